/*
 * On click, stores stageNum as the stage being challenged and loads its room scene; stage 7 loads
 * Room007.
 */
using UnityEngine;

// 間取りシーンの開いた部屋ボタンの制御スクリプト
public class BtnRoomMoveController : MonoBehaviour {

	// Variables -----------------------------------
	// このボタンの部屋のステージ番号（RoomSelectSceneController が設定）
	public int stageNum;

	// ボタンが押された時、そのステージを挑戦中にして部屋へ移動
	void OnClick() {
		GameinfoScript.challengeStageNum = stageNum;
		Application.LoadLevel("Room" + stageNum.ToString("000"));
	}
}
