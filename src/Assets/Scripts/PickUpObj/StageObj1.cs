/*
 * Stage 1's fields on top of GameManager: objects, a speech flag, and lock and shelf strings.
 * objAwake is the shared setup hook and runs baseAwake before baseStart.
 */
using UnityEngine;

public class StageObj1 : GameManager {

	// ステージ1独自

	// ネズミ戦
	public GameObject goRedAll;

	protected GameObject goWingPen;
	protected GameObject goPaper;
	protected GameObject goPaperLoad;
	protected GameObject goBookInTrunk;    // 茶色の本(編集モード用)

	// 赤本のセリフ表示変更用
	protected bool bRedTalkFlg = false;

	// 編集モード用
	protected GameObject zmItem1Arrow;

    // 施錠情報
    protected string strLockWord = "1589";

    // 書庫用情報
    protected string secretWordShelf = "6425";

	// アンスタートにある共通処理
	protected void objAwake () {

        baseAwake();
        baseStart();
	}
}
