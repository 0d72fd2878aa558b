/*
 * Holds stage 3's state on top of GameManager: ten frog objects, each with a sprite, a BoxCollider
 * and a got flag, plus zoom images and a running frog count that starts at 0. The per-frog fields
 * are parallel by number, so frog n uses goFlogn, uisFlogn, bcFlogn and bFlognGetFlg together.
 * objAwake writes the box lock strings, runs baseAwake then baseStart, and then binds the footer's
 * magic icon.
 */
using UnityEngine;

public class StageObj3 : GameManager
{
  // ステージ3独自
  // カエル
  protected GameObject goFlog1;
  protected GameObject goFlog2;
  protected GameObject goFlog3;
  protected GameObject goFlog4;
  protected GameObject goFlog5;
  protected GameObject goFlog6;
  protected GameObject goFlog7;
  protected GameObject goFlog8;
  protected GameObject goFlog9;
  protected GameObject goFlog10;
  // カエルスプライト
  protected UISprite uisFlog1;
  protected UISprite uisFlog2;
  protected UISprite uisFlog3;
  protected UISprite uisFlog4;
  protected UISprite uisFlog5;
  protected UISprite uisFlog6;
  protected UISprite uisFlog7;
  protected UISprite uisFlog8;
  protected UISprite uisFlog9;
  protected UISprite uisFlog10;
  // カエルボックスコライダー
  protected BoxCollider bcFlog1;
  protected BoxCollider bcFlog2;
  protected BoxCollider bcFlog3;
  protected BoxCollider bcFlog4;
  protected BoxCollider bcFlog5;
  protected BoxCollider bcFlog6;
  protected BoxCollider bcFlog7;
  protected BoxCollider bcFlog8;
  protected BoxCollider bcFlog9;
  protected BoxCollider bcFlog10;

  // カエルゲットフラグ
  protected bool bFlog1GetFlg = false;
  protected bool bFlog2GetFlg = false;
  protected bool bFlog3GetFlg = false;
  protected bool bFlog4GetFlg = false;
  protected bool bFlog5GetFlg = false;
  protected bool bFlog6GetFlg = false;
  protected bool bFlog7GetFlg = false;
  protected bool bFlog8GetFlg = false;
  protected bool bFlog9GetFlg = false;
  protected bool bFlog10GetFlg = false;

  // 黄色しか選んでいないかどうか
  protected bool bFlog5OKFlg = false;

  // ロード用
  protected GameObject goZmLoad;

  // ズーム画像
  protected GameObject goZmHyouhon;
  protected GameObject goZmFlask;  
  protected GameObject goZmAquarium;
  protected GameObject goZmBook;

  // カエルの匹数
  protected int iGetFlogNum = 0;

  // 施錠情報
  protected string strLockWord = "1324";  // 紙

  // 書庫用情報
  protected string secretWordShelf = "12334";

  // 箱ズーム用の識別情報
  protected string tmpZoomtype = "Flog";

  // アンスタートにある共通処理
  protected void objAwake()
  {
    // 施錠情報
    strLockWordBox = "1441";
    // Written before baseAwake and baseStart so those calls see this stage's box values rather
    // than another stage's.
    strLockTextBox = "0000";

    baseAwake();
    baseStart();

    // This lookup runs after baseAwake and baseStart, so goFooter must be set by then; if the
    // footer has no child named MagicIcon, FindChild returns null and reading .gameObject throws.
    magic1IconObj = goFooter.transform.FindChild("MagicIcon").gameObject;
    // If the icon carries no GameButtonManager, GetComponent returns null and Magic1IconGbm stays
    // null.
    Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");

  }
}
