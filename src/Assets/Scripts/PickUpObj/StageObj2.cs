/*
 * Holds stage 2's scene objects, their sprites and puzzle-progress flags on top of GameManager.
 * Every flag starts false and fireNum starts at 0, so a fresh instance begins with nothing lit or
 * placed. objAwake is the shared setup hook: it writes the box lock strings, then runs baseAwake
 * followed by baseStart.
 */
using UnityEngine;

public class StageObj2 : GameManager
{
  // ステージ2独自

  // 編集モード用
  protected GameObject goZmCrystal;
  protected GameObject goZmCrystalLoad;

  // 布
  protected GameObject goCloth;
  protected GameObject goClothLoad;
  protected UISprite uisCloth;

  // 薪
  protected GameObject goFirewood;
  protected UISprite uisFirewood;

  // 靴下(取り出し前)
  protected GameObject goSocksInTrunk;
  protected UISprite uisSocksInTrunk;

  // 靴下(暖炉)
  protected GameObject goSocksInFirePlace;
  protected UISprite uisSocksInFirePlace;

  // 落ちた紙
  protected GameObject goPaper;
  protected GameObject goZmPaper;
  protected GameObject goPaperLoad;

  // マッチ
  protected GameObject goMatchInBox;
  protected UISprite uisMatchInBox;

  // 灯りの点いた燭台
  protected GameObject goCandlestickFire;

  // 魔法の絵
  protected GameObject goMagicalPicture;

  // ズーム判定用
  protected bool bItem3ZoomFlg = false;

  // マッチ箱で火を付けたフラグ
  protected bool bMatchFireFlg = false;

  // 薪組みフラグ
  protected bool bWoodSetFlg = false;

  // 靴下組みフラグ
  protected bool bSocksSetFlg = false;

  // 宝石燃やすフラグ
  protected bool bCrystalFireFlg = false;

  // 状態遷移
  protected bool bTutorialFlg = false;

  // 火の状態管理 (0：燃えていない 1：3個 2：4個 3：5個)
  protected int fireNum = 0;

  // 施錠情報
  protected string strLockWord = "1324";

  // 書庫用情報
  protected string secretWordShelf = "12334";

  // アンスタートにある共通処理
  protected void objAwake(){

    // 施錠情報
    strLockWordBox = "1324";
    // The box strings are written before baseAwake and baseStart, so anything those calls read
    // already sees this stage's values.
    strLockTextBox = "0000";

    baseAwake();
    baseStart();

  }
}
