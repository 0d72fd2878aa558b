/*
 * Builds the room-select buttons once the scene starts. Awake caches the cleared-stage count, and
 * Start reads it. Start creates pageViewRoomNum button instances for each page and stacks them
 * vertically under goUIPanel. Rooms up to one past the clear count get a BtnRoomMoveController
 * stage number. Every later room instead gets a chain prefab laid over it.
 */
using UnityEngine;

// 間取りシーンの画面作成スクリプト
public class RoomSelectSceneController : MonoBehaviour {

	// Variables -----------------------------------
	// String definition
	#region STRING_DEFINITION
	// Prefabs/RoomSelectScene/以下のオブジェクトパス格納文字列
	const string WRS_PREFABS_OBJ_PATH = "Prefabs/RoomSelectScene/";
	// 間取りボタン画像オブジェクトパス格納文字列
	const string WRS_OPEN_BUTTON = WRS_PREFABS_OBJ_PATH + "OpenButton";
	// 間取りボタン画像オブジェクトパス格納文字列
	const string WRS_CHAIN_BUTTON = WRS_PREFABS_OBJ_PATH + "ButtounLock";
	#endregion

	// 間取りボタンの親パネル
	public GameObject goUIPanel;

	// 現在のクリア数値格納変数
	int tmpClearStageNum;
	// 部屋選択画面のスクロールページ数
	int roomSelectScrolPageNum = 1;
	// ページごとの表示部屋数
	int pageViewRoomNum = 7;

	// 各ページごとの間取りボタン作成
	void Awake() {
		// This runs in Awake so the count is set before Start lays out the buttons.
		tmpClearStageNum = GameinfoScript.getClearStage ();
	}
	void Start ()
	{
		// 格納配列カウント
		int arrayCount = 0;
		// 配列表示数カウント
		int countPageRoom = 0;
		// フラグ
		bool buttonLockFlg = false;
		// UIツリー内のY座標設定用初期化
		float setPageViewPosY = 1;

		// ボタンを敷き詰める位置設定変数
		float setButtoenPosX = 1;

		// 用意した間取りボタンプリハブ格納
		GameObject _cpLoadRoomObj = (GameObject)Resources.Load (WRS_OPEN_BUTTON, typeof(GameObject));
		// 鎖で塞がれた生成オブジェクト格納用変数
		// 間取りボタン画像オブジェクト格納
		GameObject _cpLoadButtonObj = (GameObject)Resources.Load (WRS_CHAIN_BUTTON, typeof(GameObject));

		// ページ数ごとのゲーム画面間取りボタン配置
		for(int pageViewCount = 1; pageViewCount <= roomSelectScrolPageNum; pageViewCount++) {
			// Starting from page 3, the room index is offset by (page - 1) * 7. With one page this
			// never runs, so arrayCount equals objCount.
			if(pageViewCount >= 3) {
				countPageRoom = (pageViewCount - 1) * pageViewRoomNum;
			}
			// 間取りボタン配置
			for(int objCount = 1; objCount <= pageViewRoomNum; objCount++) {
				// 配列上から数値表示のために一つ足す
				arrayCount = objCount + countPageRoom;
				// 用意した間取りボタンプリハブを生成
				GameObject _cpInstanceRoomObj = (GameObject)Instantiate(_cpLoadRoomObj, transform.position, transform.rotation);
				// クリアの数値を１増やした物と比べる
				if(arrayCount <= tmpClearStageNum + 1) {
					// クリアの数値と比べて小さい場合はフラグを立てる
					buttonLockFlg = true;
				} else {
					// クリアの数値と比べて大きい場合はフラグを下す
					buttonLockFlg = false;
				}

				// UIPageView内のObjの親に設定するかどうか
				switch(pageViewCount) {
					// パターン１
				case 1:
					// 親に設定
					_cpInstanceRoomObj.transform.parent = goUIPanel.transform;
					// Only page-1 buttons are parented to goUIPanel, which then sets their
					// localPosition frame.
					break;
				}
				// x座標に230のピクセル分を足す
				float setPanelPosX = (setButtoenPosX -1) * 230 + 115;
				// x座標が４のマスか５のマスで止まる時
				if(setButtoenPosX <= 1) {
					setButtoenPosX++;
				} else {
					setButtoenPosX = 1;
				}
				setPanelPosX = 0f;
				//　一行目の座標修正
				float setViewPosY = -45 * (setPageViewPosY -1) + 40;
				// setPageViewPosY is n for the nth button, which gives Y = 40 - 55(n-1). For
				// example, button 1 sits at 40 and button 3 at 40 - 90 - 20 = -70.
				if(setPageViewPosY > 1) {
					setViewPosY = setViewPosY - ((setPageViewPosY-1) * 10);
				}

				_cpInstanceRoomObj.transform.localPosition = new Vector3(setPanelPosX, setViewPosY, 0);
				_cpInstanceRoomObj.transform.localScale = new Vector3 (1, 1, 1);
			
				// 配置したオブジェクトの配列座標表すゲート配置
				BtnRoomMoveController _cpBtnRoomMove;

				// A room is locked when arrayCount > clear + 1. For example, with clear = 2, rooms
				// 1–3 are open and rooms 4–7 are chained.
				if(buttonLockFlg == false) {
					float setLockPosY;
					// The chain Y is 7 for the second button. Otherwise it is 7(n-1) - 64(n-2), so
					// the third button gets 14 - 64 = -50.
					if(setPageViewPosY == 2) {
						setLockPosY = 7;
					} else {
						setLockPosY = 7 * (setPageViewPosY -1) ;
						setLockPosY =  setLockPosY - ((setPageViewPosY-2)* 64);
					}
					//鎖で塞がれた生成
					GameObject _cpInstanccButtonObj = (GameObject)Instantiate(_cpLoadButtonObj, transform.position, transform.rotation);
					_cpInstanccButtonObj.transform.parent = goUIPanel.transform;
					_cpInstanccButtonObj.transform.localPosition = new Vector3(-2, setLockPosY, 0);
					_cpInstanccButtonObj.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
				} else {
					// 配置したオブジェクトの配列座標表すゲート配置用コンポーネント格納
					_cpBtnRoomMove = _cpInstanceRoomObj.GetComponent<BtnRoomMoveController>();
					// Only open rooms receive a stage number. Locked instances keep the prefab's
					// default value.
					_cpBtnRoomMove.stageNum = objCount;
				}
			// 次の配列用カウント
			setPageViewPosY++;
			}
		}
	}
}
