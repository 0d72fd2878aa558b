/*
 * Drives the opening or ending screen. Start reads the ending flags in priority order (bad, normal
 * 1, normal 2, true), then plays that ending's BGM, swaps the message sprite and points the next
 * button at "delOpeningObj". With no flag set, only the opening BGM plays, and the sprite and
 * button keep their scene values. Each frame, Update shows the next button once the message has
 * scrolled up far enough.
 */
using UnityEngine;

// オープニング・エンディング画面のボタンプレハブ制御スクリプト
public class OpEdController : MonoBehaviour {

	// Variables ----------------------------------
	// 次の画面へ進むボタンゲームオブジェクト
	public GameObject goButtonNext;
	// 次のボタンゲームオブジェクト内にあるボタンスクリプト
	protected GameButtonManager gbmButtonNext;
	// メッセージ表示用ゲームオブジェクト
	public GameObject goMessage;
	// メッセージ表示用コンポネント
	protected UISprite messageSprite;

	// メッセージ表示用ゲームオブジェクトが指定座標まで上がったら
	// 画面を進める為のボタンゲームオブジェクトを表示する処理
	void Update() {
		// Once the message's local Y reaches 195 this stays true, so SetActive(true) is repeated
		// every frame after that.
		if (goMessage.transform.localPosition.y >= 195) {
			// 表示
			goButtonNext.SetActive(true);
		}
	}

	// メッセージゲームオブジェクトを下から上にスクロールさせる用コンポーネント取得
	// ボタンゲームオブジェクトを非表示
	void Start () {
		// These components are cached first because every ending branch below writes to them.
		gbmButtonNext = (GameButtonManager)goButtonNext.GetComponent("GameButtonManager");
		messageSprite = (UISprite)goMessage.GetComponent("UISprite");

		// バッドエンドの時の処理
		if (GameinfoScript.bBadEndFlg) {
			// The else-if chain means only the first true flag counts, so a bad end overrides any
			// other ending flag.
			AudioMng.instance.playBGM("asBadEndSE");
			messageSprite.spriteName = "Text_EndBad";
			gbmButtonNext.functionName = "delOpeningObj";
			// 通常エンド①の時
		} else if (GameinfoScript.bNomalEnd1Flg) {
			AudioMng.instance.playBGM("asNormalEndSE");
			messageSprite.spriteName = "Text_EndNormal1";
			gbmButtonNext.functionName = "delOpeningObj";
			// 通常エンド②の時
		} else if (GameinfoScript.bNomalEnd2Flg) {
			AudioMng.instance.playBGM("asNormalEndSE");
			messageSprite.spriteName = "Text_EndNormal2";
			gbmButtonNext.functionName = "delOpeningObj";
			// トゥルーエンドの時
		} else if (GameinfoScript.bTrueEndFlg) {
			AudioMng.instance.playBGM("asTrueEndSE");
			messageSprite.spriteName = "Text_EndTrue";
			gbmButtonNext.functionName = "delOpeningObj";
		} else {
			// The opening case changes only the audio.
			AudioMng.instance.playBGM("asOpeningSE");
		}
	}
}
