/*
 * Holds stage 4's state on top of GameManager: scene objects with their sprites, and a chain of
 * step flags that all start false. objAwake runs baseAwake then baseStart, and only after that
 * binds the footer's magic icon and its GameButtonManager.
 */
using UnityEngine;

public class StageObj4 : GameManager
{
  // ステージ4独自

  // ロード用
  protected GameObject goZmLoad;

  // ズーム画像
  protected GameObject goZmCandle;

  // 右の蝋燭
  protected GameObject goCandleRight;
  protected UISprite uisCandleRight;

  // 生えた蝋燭
  protected GameObject goCandleBorn;
  protected GameObject goZmCandleBorn;

  // クモノス
  protected GameObject goKumonosu;

  // 蝋燭の燃え残り
  protected GameObject goKoke;

  // クモノス消去済み
  //(自分が蝋燭になると、クモノスタップできなくなるので)
  protected bool bKumonosuDelFlg = false;

  // 生えてきた根っこ
  protected GameObject goZmBorn;

  // 触角
  protected GameObject goZmHorn;

  // ねっこ台に置く
  protected GameObject goZmBornOnDish;
  protected UISprite uisBornOnDish;

  // 蝋燭の燃え残り置く
  protected GameObject goZmKokeOnDish;
  protected UISprite uisKokeOnDish;

  // 鍋の火のオブジェ(触角投入用)
  public GameObject goViewHorn;

  // 試験管
  protected GameObject goZmFlask;

  // バー
  protected GameObject goZmBar;

  // 鍋の中の水
  protected GameObject goNabeWater;
  protected UISprite uisNabeWater;

  // 火と煙(火種投入用)
  protected GameObject goSmoke;
  protected GameObject goNabeFire;
  protected GameObject goNabeKiraKira;

  // 種
  protected GameObject goZmFlower;
  protected UISprite uisZmFlower;
  protected GameObject goSeed;

  // 種の解説
  protected UISprite uisZmDesc;

  // 本(プロローグ用)
  protected GameObject goZmBook;

  // 種が生えたフラグ
  protected bool bFlowerOpenFlg = false;

  // 鍋が煮たったフラグ
  protected bool bBoilingFlg = false;

  // 触角を入れたフラグ
  protected bool bHornInNabeFlg = false;

  // 種を入れたフラグ
  protected bool bSeedInNabeFlg = false;

  // ねっこ投入フラグ
  protected bool bBornOnDishFlg = false;

  // ねっこ打ち壊しフラグ
  protected bool bBreakBornFlg = false;

  // 混ぜるフラグ
  protected bool bMixFlg = false;

  // 種火炙りフラグ
  protected bool bSeedFireFlg = false;

  // 潰した種投入フラグ
  protected bool bMixNabeFlg = false;

  // 本演出フラグ
  protected bool bCmopFlg = false;

  // アンスタートにある共通処理
  protected void objAwake(){

    baseAwake();
    baseStart();

    // Must follow baseAwake and baseStart, since goFooter is read here; a footer without a
    // MagicIcon child makes FindChild return null and .gameObject throw.
    magic1IconObj = goFooter.transform.FindChild("MagicIcon").gameObject;
    Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");

  }
}
