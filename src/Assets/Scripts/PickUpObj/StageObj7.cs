/*
 * Holds stage 7's state on top of GameManager: many scene objects with sprites, colliders and
 * buttons, delete flags paired with character objects, boss-fight timings and flags, and a
 * five-sphere color ordering puzzle. Flags start false except bZoomOkFlg, which starts true.
 * objAwake runs baseAwake then baseStart, and then binds three footer icons, MagicIcon,
 * MagicIconIce and MagicIconFlash, to the Magic1 to Magic3 pairs in that order.
 */
using UnityEngine;

public class StageObj7 : GameManager
{
  protected int iCrayChangeNo = 1;
  /// <summary>
  /// Equals the number of sphere objects and of the color ids 1 to 5 used by iSphereColor1 to
  /// iSphereColor5.
  /// </summary>
  protected int maxColorNumSphere = 5;
  protected float fAttackLimit = 7f;

	// 通常変数
  protected string strLockWord = "54123";

  // 魔法の指輪、チェンジが終わったかどうか
  protected bool bItem3ChangeFlg = false;
  protected bool bItem3LastFlg = false;

	/// <summary>
	/// Each character object from here down is paired with a delete flag that starts false.
	/// </summary>
	protected GameObject goPurple;
	protected bool bPurpleDelFlg = false;

	protected GameObject goRed;
	protected bool bRedDelFlg = false;

	protected GameObject goGold;
	protected bool bGoldDelFlg = false;

	protected GameObject goKoutyou;
	protected bool bKoutyouDelFlg = false;

	protected GameObject goBrother;
	protected bool bBrotherDelFlg = false;

	protected GameObject goBlackDefault;
	protected bool bBlackDefaultDelFlg = false;

	protected GameObject goTeacherDefault;
	protected bool bTeacherDefaultDelFlg = false;


	// visw8専用
	protected GameObject goPurpuleRed;

	protected GameObject goBrotherView8;
	protected GameButtonManager gbmBrotherView8;

	protected GameObject goBlack;
  protected UISprite uisBlack;

	protected GameObject goTeacher;

	// ロード用
	protected GameObject goZmLoad;

	// ドア君
	protected GameObject goDoor;
	protected UISprite uisDoor;

	// プレート君
	protected GameObject goPlate;
	protected GameObject goZmPlate;
	protected BoxCollider bcZmPlate;

	// 星君
	protected GameObject goStar;
	protected GameObject goZmStar;

	// 未開封のドアー_マート君
	protected GameObject goZmUnOpenDoorObj;
	protected UISprite   uisUnOpenDoorObj;
	protected GameButtonManager gbmUnOpenDoorObj;

  // 鎧
  protected GameObject goArmorView;
  protected UISprite   uisArmorView;

	// フクロウ部分的に書き換え 特殊
	protected GameObject goOwl;
	protected GameObject goOwlWood;
	protected GameObject goZmOwl;
	protected UISprite uisZmOwl;

  // エルフの涙（ズーム字幕）
  protected GameObject goElfTear;

	// しらゆきの本_箱を作る
	protected GameObject goKeys;
	protected GameObject goZmKeys;

	protected GameObject goNabeWater;

	// しらゆきの本_綺麗にする（字幕変化）
	protected GameObject goBoxSt7;
	protected GameObject goZmBoxSt7;
	protected GameObject goZmBoxDoor;
	protected UISprite uisZmBoxDoor;

  // 試験管用
  protected GameObject goFlask;
  protected GameObject goZmFlask;

	// 星
	protected GameObject goStarMemo;

	// 本_別の色探し
	protected GameObject goBookAnotherColor;
	protected GameObject goZmBookAnotherColor;
	protected UISprite uisZmBookAnotherColor;

	// チョイ見せ羽
	protected GameObject goHane;

	// ロケット君
	protected GameObject goRocket;
  protected GameObject goZmRocket;
	protected UISprite   uisZmRocket;

	// ねこ部分的に書き換え
	protected GameObject goCray;
	protected UISprite   uisCray;

	// ドラゴン部分的に書き換え
	protected GameObject goDrag;

	// 黒幕君
	protected GameObject goBlackBg;

  // 校長攻撃
  protected GameObject goKotyouAttack;
  /// <summary>
  /// Holds an iTween component reference for the attack, kept apart from the GameObject above.
  /// </summary>
  protected iTween itKotyouAttack;

  // 校長攻撃flash画像
  protected GameObject goFlashObj;
  protected UISprite   uisFlashObj;

  // 校長攻撃スピード
  protected float fAttackTime = 0f;

  // 校長撃破フラグ
  protected bool bDefaetBossFlg = false;

  // 校長背景赤
  protected GameObject goBackRed;
  protected UISprite   uisBackRed;

  // 校長背景白
  protected GameObject goBackWhite;

  // 校長戦突入フラグ
  protected bool bBossFlg = false;

  // 校長戦攻撃
  protected bool bBossAttackFlg = false;

  // 校長戦攻撃変更スピード
  protected float fBossFlahImgChangeTime;

  // 校長戦フラッシュ中フラグ
  protected bool bFlashFlg = false;

  // 主人公勝利前動作フラグ
  protected bool bWinFlg = false;

  //　中間ステップ終了フラグ
  protected bool bStepMiddleFlg = false;


	// ズーム画像表示用
	protected UISprite uisZmDesc;
	protected GameObject goZmBook;

  // 魔法の絵
  protected GameObject goMagicalPicture;
  protected bool bCmopFlg = false;

	// チェックポイント終了フラグ
	protected bool bEntChkFlg = false;

	// ロケットの鍵表示フラグ
	protected bool bLocketShowFlg = false;

	// 初めて隠し扉に入る時に正解のズームが表示されてしまうので、入った時にフラグを立てる
	protected bool bUnOpenRoomEnterFlg = false;

	// 薬草と樹液の入った皿
	// 薬草１　滅茶不味いゲテモノ
	protected GameObject goHerbOnDish;
	protected bool bHerbSetFlg = false;

	// 樹液 普通の樹液
	protected GameObject goJuekiOnDish;
  protected bool bJuekiSetFlg = false;

  // 鎧関係
  protected GameObject goArmorBody;
  protected UISprite uisArmorBody;

	// 混ぜる
	protected bool bMixFlg = false;

	// 忍者の部屋並び替え問題
	protected GameObject goSphereColor1;
	protected GameObject goSphereColor2;
	protected GameObject goSphereColor3;
	protected GameObject goSphereColor4;
	protected GameObject goSphereColor5;

	// 並び替おわったかどうかのスプライト
	protected UISprite uisSphereColor1;
	protected UISprite uisSphereColor2;
	protected UISprite uisSphereColor3;
	protected UISprite uisSphereColor4;
	protected UISprite uisSphereColor5;

	// 付け終わったかどうか
	protected bool bStarSetFlg = false;

  // 色判定用　（１：赤　２：青 3 : 水色　4：黄色　5：緑） でやる
  protected int iSphereColor1 = 1;
  /// <summary>
  /// Each sphere starts with the color id that matches its own number, so the initial order reads
  /// 1, 2, 3, 4, 5.
  /// </summary>
  protected int iSphereColor2 = 2;
  protected int iSphereColor3 = 3;
  protected int iSphereColor4 = 4;
  protected int iSphereColor5 = 5;

  // プレートのNextPlateの画像を解除
  protected GameObject goPlateClear;

  // 鎧関係
  protected int spriteNo = 1;

	// 書庫用情報
	protected string secretWordShelf = "3507";

  // 次のステップへの移行
  protected bool bZoomOkFlg = true;

  // オブジェ殲滅ダミーコライダー
  protected GameObject goDummyCollider;

  // 階段、カウントダウン
  protected GameObject goStep;
  protected GameObject goCountDown;

  // カウントダウンスタートフラグ
  protected bool bCountDownStartFlg = false;

	// アンスタートにある共通処理
	protected void objAwake(){

		baseAwake();
		baseStart();

		// These lookups read goFooter, so they must follow baseAwake and baseStart; if a named
		// child is absent, FindChild returns null and .gameObject throws.
		magic1IconObj = goFooter.transform.FindChild("MagicIcon").gameObject;
		Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");

		magic2IconObj = goFooter.transform.FindChild("MagicIconIce").gameObject;
		Magic2IconGbm = (GameButtonManager)magic2IconObj.GetComponent("GameButtonManager");

		// The third icon fills the Magic3 pair; StageObj6 binds only the first two, and StageObj3,
		// 4 and 5 bind only the first.
		magic3IconObj = goFooter.transform.FindChild("MagicIconFlash").gameObject;
		Magic3IconGbm = (GameButtonManager)magic3IconObj.GetComponent("GameButtonManager");

	}

}
