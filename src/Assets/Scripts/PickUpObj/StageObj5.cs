/*
 * Stage 5 state on top of GameManager, plus the balance-scale puzzle. SubTenbinAnime handles a tap
 * on a pan: SubTenbinItemSet turns the currently chosen item into a stone weight (0 when none is
 * chosen), the stone is shown and the pan's collider switched off, and MoveAnimeStandby tweens the
 * needle and pans toward one of three poses kept in VecHariRot, VecSaraPosL and VecSaraPosR.
 * SubTenbinItemTake empties a pan and re-tweens from the remaining weights. objAwake must run
 * first, since it fills the pose arrays and loads the zoom paper.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StageObj5 : GameManager
{
	// 通常変数
  protected string secretWordShelf = "8733";
  protected string strLockWord = "1246";

  // 編集モード用
  protected GameObject goZmLoad;

  // リード　通りの赤
  protected GameObject goRed;
  protected bool bRedDelFlg = false;

  // それぞれの色石
  protected GameObject goRedStone;
  protected GameObject goBlueStone;
  protected GameObject goYellowStone;
  protected GameObject goGreenStone;

  // 虹概要の紙
  protected GameObject goZmPaper;
  protected UISprite uisZmPaper;
  protected GameObject goPaper2;
  protected GameObject goPaper3;
  protected UISprite uisPaper3;
  protected GameObject goPaper4;
  protected GameObject goPaper4_1;
  protected GameObject goPaper5;

  // カエル　ズームOKになったかどうか？
  protected bool bFrogZoomFlg = false;

  // カエル　火にかけた
  protected bool bFrogFireFlg = false;

  // 書庫　コッコの発言を表示させるオブジェクト
  protected GameObject goZmLibraryShelfLockMessage;

  // ズーム判定用
  protected GameObject goZmBoxSt5;
  protected UISprite uisZmBoxSt5;

  // 箱の枠
  protected GameObject goBoxFrameSt5;
  protected UISprite uisZmBoxFrameSt5;

  // 化粧の雪
  protected GameObject goBoxSnow;

  // 各4色の番号を格納する変数
  protected int maxColorNumSt5 = 4;
  protected int iBoxColor1St5 = 0;
  protected int iBoxColor2St5 = 0;
  protected int iBoxColor3St5 = 0;
  protected int iBoxColor4St5 = 0;

  // 左 色目1
  protected GameObject goBoxColorLeft;
  protected UISprite uisBoxColorLeft;

  // 左 色目2
  protected GameObject goBoxColorLeftMiddle;
  protected UISprite uisBoxColorLeftMiddle;

  // 右 色目1
  protected GameObject goBoxColorRight;
  protected UISprite uisBoxColorRight;

  // 右 色目2
  protected GameObject goBoxColorRightMiddle;
  protected UISprite uisBoxColorRightMiddle;

  // 箱の光の妖精
  protected GameObject goSnowFairy;
  protected bool bFairyFlg = false;

  // 魔法の絵
  protected GameObject goMagicalPicture;
  protected bool bCmopFlg = false;

  // 天秤
  protected GameObject goZmTenbin;
  protected GameObject goTenbinHari;
  protected GameObject goTenbinSaraL;
  protected BoxCollider bcTenbinSaraL;
  protected GameObject goTenbinSaraR;
  protected BoxCollider bcTenbinSaraR;
  protected GameObject goStoneL;
  protected GameButtonManager gbmStoneL;
  protected UISprite uisStoneL;
  protected GameObject goStoneR;
  protected GameButtonManager gbmStoneR;
  protected UISprite uisStoneR;

  // ウェイト一個の重さ
  private float StoneWeight = 4.7f;

  private int AnimeCount;

  // それぞれの石の重さ
  private int inSaraWeightL;
  private int inSaraWeightR;

  // 天秤の回転角を保存する配列変数
  protected Vector3[] VecHariRot = new Vector3[3];

  // 天秤の皿の位置を保存する配列変数
  protected Vector3[] VecSaraPosL = new Vector3[3];
  protected Vector3[] VecSaraPosR = new Vector3[3];

  // アニメーションを動作から何秒撒き戻すかを計算するのに使用する
  protected float AnimeTimeCount;

  // 天秤のアニメーションの移動時間
  private const float AnimeiTime = 2f;

  // 天秤の皿に何を置いたか保存しておく変数
  protected string SetItemL = string.Empty;
  protected string SetItemR = string.Empty;

  // 何処に振れるかを保存しておく変数
  private int TurnVector;

  // 左右のベクトルの数を定義する
  private static Dictionary<string, int> cv;

  // ベクトルのデータを
  private const int PERIGON = 360;

  // アンスタートにある共通処理
  protected void objAwake(){

    // 施錠情報
    strLockText = "0000";
    // Written before baseAwake and baseStart so those calls see this stage's values.
    strLockWordBox = "1324";

    baseAwake();
    baseStart();

    // Resources.Load returns null if no prefab exists at this path under a Resources folder, and
    // the Instantiate below then throws.
    goZmLoad          = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmPaper", typeof(GameObject));
    goZmPaper         = (GameObject)Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
    ajustInstantiateObj(goZmPaper, goPanelZoom, new Vector3( 0, 0, 0 )); // ロード,出現場所を決める,調整位置
    uisZmPaper         = (UISprite)goZmPaper.GetComponent("UISprite");
    // The paper is created once here and kept hidden until something shows it.
    goZmPaper.SetActive(false);

    magic1IconObj = goFooter.transform.FindChild("MagicIcon").gameObject;
    Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");

    //////////////////////////////////////////////////////////////
    //__Tenbinアニメーション用__//

    VecSaraPosL[1] = new Vector3(3, -35, 0);
    VecSaraPosR[1] = new Vector3(3, 27, 0);
    // For the needle, x and y are its local position and z is its rotation angle, because
    // MoveAnimeStandby passes x and y to MoveTo and z to RotateTo.
    VecHariRot[1] = new Vector3(30, 0, 10);

    VecSaraPosL[0] = new Vector3(0, 0, 0);
    VecSaraPosR[0] = new Vector3(0, 0, 0);
    VecHariRot[0] = new Vector3(0, 0, 0);

    VecSaraPosL[2] = new Vector3(-3, 20, 0);
    VecSaraPosR[2] = new Vector3(-5, -35, 0);
    // 350 degrees is -10, the mirror of index 1's 10.
    VecHariRot[2] = new Vector3(-30, 0, 350);


  }

  //__Tenbinサブ処理__//

  protected void SubTenbinAnime(string actionType){
    // Only "SaraL" and "SaraR" do anything; any other string falls through with no effect.
    switch (actionType) {

      case "SaraL":

        // A pan that already holds a stone is not refilled; the tap then only plays the sound.
        if (SetItemL == string.Empty) {

          inSaraWeightL = SubTenbinItemSet(ref SetItemL, ref gbmStoneL, ref uisStoneL);

          // No item chosen gives weight 0; breaking here leaves the pan empty and also skips the
          // sound.
          if (inSaraWeightL == 0) { break; }

          goStoneL.SetActive(true);
          // The collider stays off until SubTenbinItemTake clears this pan, so a held stone can't
          // be swapped by tapping the pan again.
          bcTenbinSaraL.enabled = false;

          // Only a placement that leaves this side heavier moves the beam; equal or lighter keeps
          // the current pose. Example: right holds red (4) and left gets green (1): 1 > 4 is
          // false, so the beam stays tilted right.
          if (inSaraWeightL > inSaraWeightR) {
            // MoveAnimeStandby recomputes TurnVector from the weights, so this assignment is
            // replaced straight away.
            TurnVector = 1;
            MoveAnimeStandby(1);
          }
        }

        AudioMng.instance.playSE("asItemGetSE");
        break;
        
      case "SaraR":

        if (SetItemR == string.Empty) {

          inSaraWeightR = SubTenbinItemSet(ref SetItemR, ref gbmStoneR, ref uisStoneR);

          if (inSaraWeightR == 0) { break; }

          goStoneR.SetActive(true);
          bcTenbinSaraR.enabled = false;

          if (inSaraWeightL < inSaraWeightR) {
            TurnVector = 2;
            MoveAnimeStandby(2);
          }
        }

        AudioMng.instance.playSE("asItemGetSE");
        break;
    }
  }

  protected void SubMoveAnimeLoop(){
  }

  // 真ん中が一番上になるので、置かれた石の重さで傾く
  private void MoveAnimeStandby(int Type){
    // iTween.Stop with no arguments stops every running tween in the scene, so a tilt still in
    // motion is cut off before the new tweens start.
    iTween.Stop();

    // すでに動作中だった場合、動作のベクトルを求めて途中から動かす
    if (inSaraWeightL > inSaraWeightR) {
      TurnVector = 1;
    } else if (inSaraWeightL < inSaraWeightR) {
      TurnVector = 2;
    }else{
      TurnVector = 0;
    }

    // The needle's move always takes AnimeiTime (2 s). The rotation and pan moves take 2 s shifted
    // by AnimeTimeCount: minus when Type equals TurnVector or is 0, plus otherwise, and case 0
    // uses a plain 2 s. With AnimeTimeCount 0.5 that gives 1.5 s or 2.5 s; at 0 every tween takes
    // 2 s.
    switch (TurnVector) 
    {
      case 0:
        iTween.RotateTo(goTenbinHari, iTween.Hash("z", VecHariRot[Type].z, "time", AnimeiTime, "islocal", true));
        iTween.MoveTo(goTenbinHari, iTween.Hash("x", VecHariRot[Type].x, "y", VecHariRot[Type].y, "time", AnimeiTime, "islocal", true));
        iTween.MoveTo(goTenbinSaraL, iTween.Hash("x", VecSaraPosL[Type].x, "y", VecSaraPosL[Type].y, "time", AnimeiTime, "islocal", true));
        iTween.MoveTo(goTenbinSaraR, iTween.Hash("x", VecSaraPosR[Type].x, "y", VecSaraPosR[Type].y, "time", AnimeiTime, "islocal", true));
      break;

      case 1:

        //　一個 
        if (Type == 1 || Type == 0) {
          iTween.RotateTo(goTenbinHari, iTween.Hash("z", VecHariRot[Type].z, "time", AnimeiTime - AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinHari, iTween.Hash("x", VecHariRot[Type].x, "y", VecHariRot[Type].y, "time", AnimeiTime, "islocal", true));
          iTween.MoveTo(goTenbinSaraL, iTween.Hash("x", VecSaraPosL[Type].x, "y", VecSaraPosL[Type].y, "time", AnimeiTime - AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinSaraR, iTween.Hash("x", VecSaraPosR[Type].x, "y", VecSaraPosR[Type].y, "time", AnimeiTime - AnimeTimeCount, "islocal", true));

          //　二つめの場合、逆回転を止めて、同じ要領で回転をさせたい
        } else if (Type == 2) {
          iTween.RotateTo(goTenbinHari, iTween.Hash("z", VecHariRot[Type].z, "time", AnimeiTime + AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinHari, iTween.Hash("x", VecHariRot[Type].x, "y", VecHariRot[Type].y, "time", AnimeiTime, "islocal", true));
          iTween.MoveTo(goTenbinSaraL, iTween.Hash("x", VecSaraPosL[Type].x, "y", VecSaraPosL[Type].y, "time", AnimeiTime + AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinSaraR, iTween.Hash("x", VecSaraPosR[Type].x, "y", VecSaraPosR[Type].y, "time", AnimeiTime + AnimeTimeCount, "islocal", true));
        }

        break;
      case 2:

        //　一個目
        if (Type == 1) {
          iTween.RotateTo(goTenbinHari, iTween.Hash("z", VecHariRot[Type].z, "time", AnimeiTime + AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinHari, iTween.Hash("x", VecHariRot[Type].x, "y", VecHariRot[Type].y, "time", AnimeiTime, "islocal", true));
          iTween.MoveTo(goTenbinSaraL, iTween.Hash("x", VecHariRot[Type].x, "y", VecSaraPosL[Type].y, "time", AnimeiTime + AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinSaraR, iTween.Hash("x", VecHariRot[Type].x, "y", VecSaraPosR[Type].y, "time", AnimeiTime + AnimeTimeCount, "islocal", true));

        }else if(Type == 2 || Type == 0) {

          iTween.RotateTo(goTenbinHari, iTween.Hash("z", VecHariRot[Type].z, "time", AnimeiTime - AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinHari, iTween.Hash("x", VecHariRot[Type].x, "y", VecHariRot[Type].y, "time", AnimeiTime, "islocal", true));
          iTween.MoveTo(goTenbinSaraL, iTween.Hash("x", VecSaraPosL[Type].x, "y", VecSaraPosL[Type].y, "time", AnimeiTime - AnimeTimeCount, "islocal", true));
          iTween.MoveTo(goTenbinSaraR, iTween.Hash("x", VecSaraPosR[Type].x, "y", VecSaraPosR[Type].y, "time", AnimeiTime - AnimeTimeCount, "islocal", true));

        }

        break;
    }

    // 途中からの動作対応の為
    AnimeTimeCount = 0;
  }

  private void SubSetAnimeFlg(ref bool AnimeFlg ){
    // Flips the caller's flag in place through the ref parameter.
    AnimeFlg = !AnimeFlg;
  }

  /// <summary>
  /// Checks the four choice flags in order from Item1 to Item4 and uses the first one that is set.
  /// On a match it records the item on the pan and on the stone's button, sets the stone sprite,
  /// calls costItemIcon on that item's icon, hides goItemChoiceBg and clears the flag. Weights are
  /// Item3 1, Item4 2, Item1 3 and Item2 4, all distinct.
  /// </summary>
  private int SubTenbinItemSet(ref string SetItem, ref GameButtonManager gbmStone, ref UISprite uisStone){
    
    if (bItem1ChoiceFlg) {
      SetItem = "Item1"; gbmStone.strArgument = "Item1"; uisStone.spriteName = "stg5_bg3_ZmTenbinStoneYellow"; 

      costItemIcon(item1IconObj, item1IconGbm);
      goItemChoiceBg.SetActive(false);
      bItem1ChoiceFlg = false;

      return 3;

    }else if(bItem2ChoiceFlg) {
      SetItem = "Item2"; gbmStone.strArgument = "Item2";  uisStone.spriteName = "stg5_bg3_ZmTenbinStoneRed";

      costItemIcon(item2IconObj, item2IconGbm);
      goItemChoiceBg.SetActive(false);
      bItem2ChoiceFlg = false;

      return 4;

    }else if(bItem3ChoiceFlg) {
      SetItem = "Item3"; gbmStone.strArgument = "Item3";  uisStone.spriteName = "stg5_bg3_ZmTenbinStoneGreen";

      costItemIcon(item3IconObj, item3IconGbm);
      goItemChoiceBg.SetActive(false);
      bItem3ChoiceFlg = false;

      return 1;

    }else if(bItem4ChoiceFlg) {
      SetItem = "Item4"; gbmStone.strArgument = "Item4";  uisStone.spriteName = "stg5_bg3_ZmTenbinStoneBlue"; 

      costItemIcon(item4IconObj, item4IconGbm);
      goItemChoiceBg.SetActive(false);
      bItem4ChoiceFlg = false;

      return 2;

    }
    
    // No item chosen: nothing is changed, and the caller treats 0 as an empty pan.
    return 0;
  }

  //__天秤石取り出し__//
  protected void SubTenbinItemTake( int itemNo){

    // 1 empties the left pan and 2 the right; each resets its string, weight and collider so that
    // SubTenbinAnime can fill it again.
    switch (itemNo) {
      case 1:
        if (SetItemL != string.Empty) {
          goStoneL.SetActive(false);
          bcTenbinSaraL.enabled = true;
          SetItemL = string.Empty;
          inSaraWeightL = 0;
        }
        break;
      case 2:
        if (SetItemR != string.Empty) {
          goStoneR.SetActive(false);
          bcTenbinSaraR.enabled = true;
          SetItemR = string.Empty;
          inSaraWeightR = 0;
        }
        break;
    }

    // Re-tweens from what remains: both pans empty gives pose 0, otherwise the pose of the heavier
    // side. Equal non-zero weights make no call, and the beam keeps its pose. Example: left 4,
    // right 3, left stone taken out: L 0 and R 3, so pose 2.
    if (inSaraWeightL + inSaraWeightR == 0) {
      MoveAnimeStandby(0);
    }else if (inSaraWeightL > inSaraWeightR) {
      MoveAnimeStandby(1);
    }else if (inSaraWeightL < inSaraWeightR) {
      MoveAnimeStandby(2);
    }

  }

}
