/*
 * Holds stage 6's state on top of GameManager: scene objects, sprites, a TweenPosition and
 * GameButtonManager for the beetle, and progress flags that all start false, with porogressNo
 * starting at 1. objAwake runs baseAwake then baseStart, and then binds two footer icons,
 * MagicIcon and MagicIconIce, each to its GameButtonManager.
 */
using UnityEngine;

public class StageObj6 : GameManager
{

	// 通常変数
	protected GameObject goPurple;
	protected bool bPurpleDelFlg = false;

	protected GameObject goRed;
	protected bool bRedDelFlg = false;

  protected GameObject goZmLoad;

	// くもの巣の削除していいかどうか 
	protected GameObject goKumonosu;
  protected GameObject goFlogBrown;
  protected UISprite uisFlogBrown;
	protected bool bKumonosuDelFlg = false;

  // 試験管
  protected GameObject goZmFlask;

  // 羽が冷たいかどうか
  protected bool bHaneColdFlg = false;

  // バー(本)
  protected GameObject goZmBar;
  protected GameObject goNabeFire;

  // しらゆきの本_部分的に書き換え
  protected GameObject goZmOwl;
  protected UISprite  uisZmOwl;

  // 本_別の色探し
  protected GameObject goBookAnotherColor;
  protected GameObject goZmBookAnotherColor;
  protected UISprite   uisZmBookAnotherColor;

  // チョイ見せ羽
  protected GameObject goHane;
  // 線で触ると引っ張られるので追加
  protected GameObject goView6LeaveCollider;

  // ディスプレイ アイテム３で帰られるカエル
  protected GameObject goFlogGreen;
  protected bool bFlogChangeFlg = false;

  // ディスプレイの薬草２
  protected GameObject goHerb2;

  // ディスプレイ　動く かぶと虫
  protected GameObject goBeetle;
  protected GameObject goBeetleJueki;
  protected UISprite uisBeetle;
  protected TweenPosition tpBeetle;
  protected GameButtonManager gbmBeetleJueki;

  // 薬草と樹液の入った皿
  // 薬草１　滅茶不味いゲテモノ
  protected GameObject goHerbOnDish;
  protected bool bHerbSetFlg = false;

  // 樹液 普通の樹液
  protected GameObject goJuekiOnDish;
  protected UISprite uisJuekiOnDish;
  protected bool bJuekiSetFlg = false;

  // カブトあたり動作中フラグ
  protected bool bBeetleMoveingFlg = false;
  protected bool bBeetleMoveFinishFlg = false;

  // ズーム判定用
  protected UISprite uisZmDesc;
  protected GameObject goZmBook;

  // 魔法の絵
  protected GameObject goMagicalPicture;
  protected bool bCmopFlg = false;

  // 混ぜる
  protected bool bMixFlg = false;

  // 移行確認
  protected int porogressNo = 1;

  // アンスタートにある共通処理
  protected void objAwake(){

    baseAwake();
    baseStart();

    magic1IconObj = goFooter.transform.FindChild("MagicIcon").gameObject;
    Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");

    // Follows the same pattern as the icon above. Both lookups come after baseAwake and baseStart
    // because they read goFooter, and a footer without the named child makes FindChild return
    // null, so .gameObject throws.
    magic2IconObj = goFooter.transform.FindChild("MagicIconIce").gameObject;
    Magic2IconGbm = (GameButtonManager)magic2IconObj.GetComponent("GameButtonManager");

  }
}
