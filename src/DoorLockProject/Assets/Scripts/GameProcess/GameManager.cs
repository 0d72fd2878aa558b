/*
 * Runs one escape-room stage. It moves between room views loaded from Resources, opens and closes
 * close-up zooms, keeps up to six inventory slots in the header, and handles dial locks, toggles,
 * hints, help, dialogue, gallery unlocks and magic effects. Most objects are built from a prefab
 * on first use, cached in a field and afterwards only shown or hidden, so whether a field is
 * non-null (Unity's implicit bool on objects) decides between Instantiate and SetActive. The
 * footer arrows are GameButtonManager components; setFotterButton, setFotterButtonForZoom and
 * showHelp rewrite their functionName, intArgument and strArgument to change what the two buttons
 * do. bZoomFlg is set by baseZoomStartClick and cleared by baseZoomEndClick, and it blocks hints
 * and help while a close-up is open. baseAwake caches the footer and header components that the
 * view, zoom and help methods use, so it has to run before them.
 */
using UnityEngine; 
using System.Collections;
using System.Collections.Generic;

// ゲームのメイン処理
public class GameManager : MonoBehaviour {
	protected   bool		bDoorOpenFlg; 				// 扉の鍵開閉フラグ 
	protected   bool		bEscapeFlg; 				// 脱出成功フラグ

	/// <summary>
	/// These six flags mark which of the six header slots is occupied, not which item is held.
	/// itemGetNo sets them and costItemIcon clears them.
	/// </summary>
	protected   bool		bItemGetFlg1; 				// アイテム取得フラグ
	protected   bool		bItemGetFlg2; 				// アイテム取得フラグ
	protected   bool		bItemGetFlg3; 				// アイテム取得フラグ
	protected   bool		bItemGetFlg4; 				// アイテム取得フラグ
	protected   bool		bItemGetFlg5; 				// アイテム取得フラグ
	protected   bool		bItemGetFlg6; 				// アイテム取得フラグ

	protected   bool		bFirstHelpFlg; 				// 最初のヘルプを見たか

	protected   bool		bLockOpenFlg; 				// 宝箱の開閉フラグ
	/// <summary>
	/// Starts locked, and only baseInputLockPanel clears it. After that, baseTrunkClick can open
	/// the cover and further dial input is ignored.
	/// </summary>
	protected   bool		bTrunkLockFlg = true; 		// 宝箱のロックフラグ
	/// <summary>
	/// Starts locked, and only baseInputLockPanelShelf clears it. Until then baseLibraryShelfClick
	/// just plays the locked sound.
	/// </summary>
	protected   bool		bShelfLockFlg = true; 		// 棚のロックフラグ

	protected   bool		bWoodFireFlg; 				// 火がついたか

	/// <summary>
	/// Upper bound of the slot scan in itemGetNo. Only six slot flags and six icon positions exist,
	/// so values above 6 find no extra slots.
	/// </summary>
	protected   int			iItemGetMax = 6; 			// アイテム毎の取得最大個数
	
	/// <summary>
	/// Loaded from PlayerPrefs key ClearFlg in baseAwake, defaulting to 0 when the key is absent.
	/// </summary>
	protected 	int			clearFlg;					// ステージクリアしたか
	/// <summary>
	/// Read only when the library-shelf zoom is first built: while it is false, the key child
	/// starts hidden. The parameter of the same name in baseLibraryShelfClick shadows this field
	/// inside that method.
	/// </summary>
	protected 	bool		keyFlg;						// おびき出し成功したか
	
	protected	int			iDoorClick;		 			// 扉の鍵のクリック数

	/// <summary>
	/// In stage 1, baseInputLockPanelShelf skips the code comparison while this is 0.
	/// </summary>
	protected	int			iGallery1Flg;				// ギャラリー１用のフラグ（おびき出し成功したか）
	protected	int			iGallery2Flg;				// ギャラリー２用のフラグ
	protected	int			iGallery3Flg;				// ギャラリー３用のフラグ
	protected	int			iGallery4Flg;				// ギャラリー４用のフラグ
	
	protected 	GameObject	goGalleryGet;				// ギャラリー取得
	protected 	GameObject	goGalleryGetButton;			// ギャラリー取得
	protected 	GameButtonManager	gbmGalleryGetButton;	// ギャラリー取得
	protected 	GameObject	goGalleryGetText;			// ギャラリー取得
	protected 	UISprite	uisGalleryGetText;			// ギャラリー取得


	protected	GameObject 	goGalleryItem;		 			// ギャラリーアイテム
	public		GameObject 	goPlace;			 			// 現在地
	protected	UISprite 	uisPlace;			 			// 現在地
	/// <summary>
	/// Parent for most objects created at run time here: room views, hint, talk character, speech
	/// bubble, help, arrow, gallery popup and the small armor.
	/// </summary>
	public		GameObject 	goUIPanel;						// Panelの親オブジェクト
	public		GameObject 	goHeaderItemBox;	 			// ヘッダーアイテム枠
	/// <summary>
	/// The z scale is 0, so icons placed by itemIconPosition are flat in z.
	/// </summary>
	protected	Vector3 	v3IconScale = new Vector3(1, 1, 0);							// アイテムのスケール値
	/// <summary>
	/// Header slot positions 1 to 6, about 100 units apart from left to right. itemIconPosition
	/// uses them for icons and baseItemChoiceOn uses them for the selection highlight.
	/// </summary>
	protected	Vector3 	v3IconPosition1 = new Vector3(-252f, 3.5f, 0);				// アイテム所持時の位置調整
	protected	Vector3 	v3IconPosition2 = new Vector3(-152f, 3.5f, 0);				// アイテム所持時の位置調整
	protected	Vector3 	v3IconPosition3 = new Vector3(-50f, 3.5f, 0);				// アイテム所持時の位置調整
	protected	Vector3 	v3IconPosition4 = new Vector3(51f, 3.5f, 0);				// アイテム所持時の位置調整
	protected	Vector3 	v3IconPosition5 = new Vector3(154f, 3.5f, 0);				// アイテム所持時の位置調整
	protected	Vector3 	v3IconPosition6 = new Vector3(252f, 3.5f, 0);				// アイテム所持時の位置調整
	/// <summary>
	/// Positions of the magic highlight under goUIPanel for magics 1 to 3, 118 units apart;
	/// baseMagicChoiceOn picks one.
	/// </summary>
	protected	Vector3 	v3MagicIconPosition1 = new Vector3(-0f, 0f, 0);				// マジック選択時の位置調整
	protected	Vector3 	v3MagicIconPosition2 = new Vector3(118f, 0f, 0);			// マジックです。
	protected	Vector3 	v3MagicIconPosition3 = new Vector3(236f, 0f, 0);			// マジックです。

	public		GameObject 	goFooter;				 		// フッター
	public		GameObject 	goFooterBtnLeft;		 		// フッターボタン左
	protected	BoxCollider 	bcFooterBtnLeft;			// Footerボタンの左右
	protected	GameButtonManager gbmFooterBtnLeft;			// FtButON
	protected	GameObject 	goFooterBtnLeftImg;				// フッターボタン左
	protected	UISprite 	uisFooterBtnLeftImg;			// フッターアイコン左

	public		GameObject 	goFooterBtnRight;		 		// フッターボタン右
	protected	BoxCollider 	bcFooterBtnRight;			// Footerボタンの左右
	protected	GameButtonManager gbmFooterBtnRight;			// FtButON
	protected	GameObject 	goFooterBtnRightImg;			// フッターボタン右
	protected	UISprite 	uisFooterBtnRightImg;		 	// フッターアイコン右

	protected	GameObject 	goItemChoiceBg; 				// アイテム選択中背景
	protected	GameObject 	goMagicChoiceBg; 				// アイテム選択中背景

	protected	GameObject[] goViewArr;						// 部屋の配列

	protected	string		iconSpriteName;					// アイコンのスプライト名

	/// <summary>
	/// Handles for item types Item1 to Item7: the header icon, its sprite and its button. The slot
	/// an item occupies is stored separately, in the icon button's intArgument.
	/// </summary>
	protected	bool		item1GetFlg;					// アイテム１取得フラグ
	protected	GameObject	item1Obj;						// アイテム１
	protected	GameObject	item1IconObj;					// アイテム１アイコン
	protected	UISprite	uisItem1Icon;					// アイテム１アイコン
	protected	GameButtonManager item1IconGbm;				// アイテム１アイコン
	protected	bool		item2GetFlg;					// アイテム２取得フラグ
	protected	GameObject	item2Obj;						// アイテム２
	protected	GameObject	item2IconObj;					// アイテム２アイコン
	protected	UISprite	uisItem2Icon;					// アイテム２アイコン
	protected	GameButtonManager item2IconGbm;				// アイテム２アイコン
	protected	bool		item3GetFlg;					// アイテム３取得フラグ
	protected	GameObject	item3Obj;						// アイテム３
	protected	GameObject	item3IconObj;					// アイテム３アイコン
	protected	UISprite	uisItem3Icon;					// アイテム３アイコン
	protected	GameButtonManager item3IconGbm;				// アイテム３アイコン
	protected	bool		item4GetFlg;					// アイテム４取得フラグ
	protected	GameObject	item4Obj;						// アイテム４
	protected	GameObject	item4IconObj;					// アイテム４アイコン
	protected	UISprite	uisItem4Icon;					// アイテム４アイコン
	protected	GameButtonManager item4IconGbm;				// アイテム４アイコン
	protected	bool		item5GetFlg;					// アイテム５取得フラグ
	protected	GameObject	item5Obj;						// アイテム５
	protected	GameObject	item5IconObj;					// アイテム５アイコン
	protected	UISprite	uisItem5Icon;					// アイテム５アイコン
	protected	GameButtonManager item5IconGbm;				// アイテム５アイコン
	protected	bool		item6GetFlg;					// アイテム６取得フラグ
	protected	GameObject	item6Obj;						// アイテム６
	protected	GameObject	item6IconObj;					// アイテム６アイコン
	protected	UISprite	uisItem6Icon;					// アイテム６アイコン
	protected	GameButtonManager item6IconGbm;				// アイテム６アイコン
	protected	bool		item7GetFlg;					// アイテム７取得フラグ
	protected	GameObject	item7Obj;						// アイテム７
	protected	GameObject	item7IconObj;					// アイテム７アイコン
	protected	UISprite	uisItem7Icon;					// アイテム７アイコン
	protected	GameButtonManager item7IconGbm;				// アイテム７アイコン

	/// <summary>
	/// baseItemChoiceOn sets the chosen flag and clears any other flag that is set and whose zoom
	/// object exists. baseZoomEndClick clears them under the same condition.
	/// </summary>
	protected	bool		bItem1ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem2ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem3ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem4ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem5ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem6ChoiceFlg;				// アイテム選択中フラグ
	protected	bool		bItem7ChoiceFlg;				// アイテム選択中フラグ

	protected	GameObject 	goZmItem7;		 				// 【ズーム】アイテム７
	protected	GameObject 	goZmItem7Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem7Img;		 			// アイテム画像
	protected	GameButtonManager 	gbmZmItem7;					// アイテム７

	protected	GameObject	magic1IconObj;					// マジック１アイコン
	protected	UISprite	uisMagic1Icon;					// マジック１アイコン
	protected	GameButtonManager Magic1IconGbm;				// マジック１アイコン
	protected	GameObject	magic2IconObj;					// マジック２アイコン
	protected	UISprite	uisMagic2Icon;					// マジック２アイコン
	protected	GameButtonManager Magic2IconGbm;				// マジック２アイコン
	protected	GameObject	magic3IconObj;					// マジック３アイコン
	protected	UISprite	uisMagic3Icon;					// マジック３アイコン
	protected	GameButtonManager Magic3IconGbm;				// マジック３アイコン

	/// <summary>
	/// After baseMagicChoiceOn exactly one of these is true. inputTarget tests them in the order 1,
	/// 2, 3.
	/// </summary>
	protected	bool		bMagic1ChoiceFlg;				// マジック選択中フラグ
	protected	bool		bMagic2ChoiceFlg;				// マジック選択中フラグ
	protected	bool		bMagic3ChoiceFlg;				// マジック選択中フラグ

	protected	GameObject	goEscapeArrow;					// 脱出用の矢印
	protected	TweenPosition	TPDoorLeft;					// 扉左のTween
	protected	TweenPosition	TPDoorRight;				// 扉右のTween

	public		GameObject 	goPanelView1;		 			// 部屋の表示

	protected	GameObject 	goPanelView2;		 			// 部屋の表示
	/// <summary>
	/// Size of the footer cycle: moving right from view iViewNum gives view 1, and moving left from
	/// view 1 gives view iViewNum. Starting from views 1 to 6, the arrows stay within 1 to 6, so
	/// views 7 and 8 need a direct call.
	/// </summary>
	protected	int 		iViewNum = 6; 		 			// 部屋の最大数

	protected	GameObject 	goPanelView3;		 			// 部屋の表示

	protected	GameObject 	goPanelView4;		 			// 部屋の表示

	protected	GameObject 	goPanelView5;		 			// 部屋の表示

	protected	GameObject 	goPanelView6;		 			// 部屋の表示
	protected	GameObject 	goCushion;		 				// 部屋内のクッション
	protected	UISprite 	uisCushion;		 				// 部屋内のクッション
	protected	GameButtonManager 	gbmCushion;					// FtButON
	protected	GameObject 	goFirePlace;		 			// 暖炉
	protected	UISprite 	uisFirePlace;		 			// 暖炉
	protected	GameObject 	goCandlestick;	 				// キャンドルスタンド

	protected	GameObject 	goPanelView7;					// 部屋の表示
	protected	GameObject 	goZmMagic;		 				// マジックチョイス時のズーム
	protected	UISprite 	uisZmMagic;		 				// マジックズーム
	protected	GameObject 	goZmPanelNUmber;				// パネルナンバーズーム
	protected	GameObject 	goZmPanelImg;		 			// パネルズーム
	protected	GameButtonManager 	gbmSafe;					// 金庫の鍵番号
	protected	UISprite 	uisPanel;		 				// パネル
	protected	bool 		safeDoorOpenFlg;	 			// 金庫Doorを開けたか

	protected	GameObject 	goPanelView8;		 			// キッチン側

	/// <summary>
	/// Parent of every zoom close-up except the small armor. Hiding it hides them all at once.
	/// </summary>
	public		GameObject 	goPanelZoom;		 			// ズーム中のオブジェクトSET
	protected	GameObject 	goZoomBg;		 				// zoom背景
	protected	UISprite 	uisZoomBg;		 				// zoom背景
	protected	GameObject 	goZoomBgItem;		 			// zoom背景
	protected	GameObject 	goZmItem1;		 				// 【ズーム】アイテム１
	protected	GameObject 	goZmItem2;		 				// 【ズーム】アイテム２
	protected	GameObject 	goZmItem3;		 				// 【ズーム】アイテム３
	protected	GameObject 	goZmItem4;		 				// 【ズーム】アイテム４
	protected	GameObject 	goZmItem5;		 				// 【ズーム】アイテム５
	protected	GameObject 	goZmItem6;		 				// 【ズーム】アイテム６

	protected	GameButtonManager 	gbmZmItem1;					// アイテム１
	protected	GameButtonManager 	gbmZmItem2;					// アイテム２
	protected	GameButtonManager 	gbmZmItem3;					// アイテム３
	protected	GameButtonManager 	gbmZmItem4;					// アイテム４
	protected	GameButtonManager 	gbmZmItem5;					// アイテム５
	protected	GameButtonManager 	gbmZmItem6;					// アイテム６

	protected	GameObject 	goZmItem1Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem1Img;		 			// アイテム画像
	protected	GameObject 	goZmItem2Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem2Img;		 			// アイテム画像
	protected	GameObject 	goZmItem3Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem3Img;		 			// アイテム画像
	protected	GameObject 	goZmItem4Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem4Img;		 			// アイテム画像
	protected	GameObject 	goZmItem5Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem5Img;		 			// アイテム画像
	protected	GameObject 	goZmItem6Img;		 			// アイテム画像
	protected	UISprite 	uisZmItem6Img;		 			// アイテム画像
	/// <summary>
	/// Holds the atlas component that item zoom sprites switch to from stage 2 on, when each item
	/// zoom is first built.
	/// </summary>
	public		GameObject 	goZmItemAtlas;		 			// アイテム画像のAtlasContainer
	/// <summary>
	/// Set together with the atlas swap for the matching item zoom. Each swap is therefore done at
	/// most once per item slot.
	/// </summary>
	private		UIAtlas		newAtlas1;							// Atlas Load
	private		UIAtlas		newAtlas2;							// Atlas Load
	private		UIAtlas		newAtlas3;							// Atlas Load
	private		UIAtlas		newAtlas4;							// Atlas Load
	private		UIAtlas		newAtlas5;							// Atlas Load
	private		UIAtlas		newAtlas6;							// Atlas Load

	protected	GameObject 	goZmDesc;		 				// 【ズーム】説明
	protected	GameObject 	goZmNabe;						// 蓋
	protected	UISprite 	uisZmNabe;						// 蓋
	protected	GameButtonManager 	gbmZmNabe;					// ボタン
	protected	GameObject 	goZmArmor;		 				// 鎧
	protected	GameObject 	goStick;		 				// 鎧・槍
	protected	GameObject 	goAxs;		 					// 鎧・斧
	protected	GameObject 	goZmArmorLarge;		 			// 鎧拡大
	protected	GameObject 	goZmArmorMask;		 			// 鎧の仮面
	protected	UISprite 	uisArmorMask;		 			// 鎧の仮面
	protected	GameButtonManager 	gbmArmorMask;				// 鎧の仮面

	protected	GameObject 	goZmUnOpenDoor;		 			// 扉（未解錠）

	protected	GameObject 	goZmShelf;		 				// 【ズーム】棚
	protected	GameObject 	goZmLibraryShelf;		 		// 【ズーム】棚
	protected	GameObject 	goZmPullOut;		 			// 棚を引き出す
	protected	UISprite 	uisZmPullOut;		 			// 棚を引き出す
	protected	GameButtonManager 	gbmZmPullOut;				// 管理キー
	protected	GameObject 	goZmPullOutKey;					// 鍵の位置
	protected	BoxCollider bcZmPullOutKey;					// Colliderを操作する
	protected	GameObject 	goLibraryShelfLock;				// ロック
	protected	UISprite 	uisLibraryShelfLock;			// ロック
	protected	GameObject 	goZmLibraryShelfLock;			// 本の棚のロック

	protected	GameObject 	goZmWood;						// 【ズーム】木
	protected	GameObject 	goZmTrunk;		 				// 【ズーム】宝箱
	protected	GameObject 	goZmTrunkCover;		 			// 宝箱蓋
	protected	GameObject 	goZmTrunkLockOnCover;	 		// 宝箱蓋・ロック掛かっている
	protected	UISprite 	uisZmTrunkCover;		 		// 宝箱蓋
	protected	GameButtonManager 	gbmZmTrunkCover;			// 宝箱蓋

	protected	GameObject 	goZmTrunkLock;		 			// 【ズーム】宝箱ロック
	protected	GameObject 	goZmFirePlace;		 			// 【ズーム】暖炉
	protected	GameObject 	goZmFirePlaceWood;		 		// 【ズーム】暖炉の薪
	protected	UISprite 	uisZmFirePlaceWood;		 		// 【ズーム】暖炉の薪
	protected	GameButtonManager 	gbmZmFirePlaceWood;			// 【ズーム】暖炉の薪
	protected	GameObject 	goZmFirePlaceFire;		 		// 【ズーム】暖炉の火
	protected	UISprite 	uisZmFirePlaceWoodFire;			// 【ズーム】暖炉の火
	protected	GameButtonManager 	gbmZmFirePlaceWoodFire;		// 【ズーム】暖炉の火
	protected	GameObject 	goFirePlaceWood;		 		// 【画面】暖炉の置く木
	protected	GameObject 	goFirePlaceWoodFire;		 	// 【画面】暖炉の置いてる時の火
	protected	GameObject 	goZmCandlestick;		 		// 【ズーム】キャンドルスタンド
	/// <summary>
	/// Current digits of the trunk dial. baseInputLockPanel keeps each in 0..9 and joins them into
	/// strLockText for comparison.
	/// </summary>
	protected	int 		iLockNumber1 = 0;		 		// 【宝箱】ロック番号1
	protected	int 		iLockNumber2 = 0;		 		// 【宝箱】ロック番号2
	protected	int 		iLockNumber3 = 0;		 		// 【宝箱】ロック番号3
	protected	int 		iLockNumber4 = 0;		 		// 【宝箱】ロック番号4
	protected	GameObject 	goZmLockNum1;		 			// 【ズーム】銀の宝箱ロック置数
	protected	GameObject 	goZmLockNum2;		 			// 【ズーム】銀の宝箱ロック置数
	protected	GameObject 	goZmLockNum3;		 			// 【ズーム】銀の宝箱ロック置数
	protected	GameObject 	goZmLockNum4;		 			// 【ズーム】銀の宝箱ロック置数
	protected	UISprite 	uisZmLockNum1;			 		// 【ズーム】銀の宝箱ロック置数
	protected	UISprite 	uisZmLockNum2;			 		// 【ズーム】銀の宝箱ロック置数
	protected	UISprite 	uisZmLockNum3;			 		// 【ズーム】銀の宝箱ロック置数
	protected	UISprite 	uisZmLockNum4;			 		// 【ズーム】銀の宝箱ロック置数
	/// <summary>
	/// Digits of the book-shelf dial, kept in 0..9 by baseInputLockPanelShelf and joined into
	/// strLockShelfText.
	/// </summary>
	protected	int 		iLockShelfNumber1 = 0;		 		// 【宝箱】ロック番号1
	protected	int 		iLockShelfNumber2 = 0;		 		// 【宝箱】ロック番号2
	protected	int 		iLockShelfNumber3 = 0;		 		// 【宝箱】ロック番号3
	protected	int 		iLockShelfNumber4 = 0;		 		// 【宝箱】ロック番号4
	protected	GameObject 	goZmLockShelfNum1;		 		// 【ズーム】本の棚のロック置数
	protected	GameObject 	goZmLockShelfNum2;		 		// 【ズーム】本の棚のロック置数
	protected	GameObject 	goZmLockShelfNum3;		 		// 【ズーム】本の棚のロック置数
	protected	GameObject 	goZmLockShelfNum4;		 		// 【ズーム】本の棚のロック置数
	protected	UISprite 	uisZmLockShelfNum1;		 		// 【ズーム】本の棚のロック置数
	protected	UISprite 	uisZmLockShelfNum2;		 		// 【ズーム】本の棚のロック置数
	protected	UISprite 	uisZmLockShelfNum3;		 		// 【ズーム】本の棚のロック置数
	protected	UISprite 	uisZmLockShelfNum4;		 		// 【ズーム】本の棚のロック置数

	protected	GameObject 	goBox;							// 【ズーム】箱（色合わせ）
	protected	GameObject 	goZmBox;						// 【ズーム】箱
	protected	UISprite 	uisZmBox;						// 【ズーム】箱
	protected	GameObject 	goBoxFrame;						// 箱の枠
	protected	GameObject 	goBoxLoad;						// 箱のロード時の状態

	/// <summary>
	/// Colour index of each box window, cycling 0..maxColorNum in baseBoxClick. 0 means the window
	/// sprite is disabled.
	/// </summary>
	protected	int 		iBoxColor1;						// 箱の色
	protected	int 		iBoxColor2;						// 箱の色
	protected	int 		iBoxColor3;						// 箱の色
	protected	int 		iBoxColor4;						// 箱の色
	/// <summary>
	/// changeSpriteName has colour names for 1 to 4 only, so raising this needs matching names
	/// there.
	/// </summary>
	protected	int 		maxColorNum = 4;				// 色の最大数

	protected	GameObject 	goBoxColorUpperLeft;			// 箱の色ウィンドウ
	protected	GameObject 	goBoxColorLowerLeft;			// 箱の色ウィンドウ
	protected	GameObject 	goBoxColorUpperRight;			// 箱の色ウィンドウ
	protected	GameObject 	goBoxColorLowerRight;			// 箱の色ウィンドウ
	protected	UISprite 	uisBoxColorUpperLeft;			// 箱の色ウィンドウ
	protected	UISprite 	uisBoxColorLowerLeft;			// 箱の色ウィンドウ
	protected	UISprite 	uisBoxColorUpperRight;			// 箱の色ウィンドウ
	protected	UISprite 	uisBoxColorLowerRight;			// 箱の色ウィンドウ

	protected 	GameObject 	goStageStart;					// 開始画面
	protected 	GameObject 	goStageStartTitle;				// 開始画面
	protected 	UISprite 	uisStageStart;					// 開始画面
	protected 	GameObject 	goStageStartLoad;				// 開始画面のロード時の状態

	protected 	GameObject 	goArrow;						// 矢印
	protected 	GameObject 	goArrowLoad;					// 矢印のロード時の状態

	protected 	GameObject 	goHint;							// ヒント
	protected 	GameObject 	goHintMessage;					// メッセージ
	protected 	UISprite 	uisHintMessage;					// メッセージ
	protected 	GameObject 	goSuperHintButton;				// スーパーヒント
	protected 	GameObject 	goNextHintButton;				// 次へ
	protected 	GameButtonManager 	gbmNextHintButton;			// 次へ
	protected 	GameObject 	goBeforeHintButton;				// 前へ
	protected 	GameButtonManager 	gbmBeforeHintButton;		// 前へ

	/// <summary>
	/// Last hint page. moveHintPage clamps to it, and the Next button shows only while the current
	/// page is below it.
	/// </summary>
	protected 	int 		iHintMaxPage;					// ヒントの最大ページ数
	protected	int			nowStage;						// ステージグローバル
	/// <summary>
	/// 1-based. callHint resets it to 1 on every opening.
	/// </summary>
	protected	int			iHintPageNo = 1;				// ヒントページ

	/// <summary>
	/// Set by baseZoomStartClick and cleared by baseZoomEndClick. callHint and showHelp return
	/// early while it is true.
	/// </summary>
	protected	bool		bZoomFlg;						// ズーム中か

	/// <summary>
	/// Stage 7 hint sprites are looked up in this atlas instead of the prefab's own.
	/// </summary>
	public		GameObject	goStage7HintAtlas;				// ステージ７のヒント用Atlas
	private		UIAtlas		HintAtlas;						// ヒント用Atlas

	protected	GameObject	goLoadPrefab;					// ロードしたプレハブ
	protected	GameObject	resObj;							// 生成したオブジェクト
	protected	GameObject	goPanelObj;						// パネルオブジェクト
	private		GameObject	targtObj;						// 対象オブジェクト

	//====================魔法用==========================//
	public Camera m_camera;
	/// <summary>
	/// Spawned magic effects are parented here, and touch points are converted into its local
	/// space.
	/// </summary>
	public GameObject m_targetPanel;
	public GameObject m_targetPrefabFire;
	public GameObject m_targetPrefabIce;
	public GameObject m_targetPrefabFlush;

	// 引数のカメラから画面タッチした所にオブジェクトを置く
	protected void inputTarget() {
		// The mouse or touch point is turned into world space by m_camera, then into
		// m_targetPanel's local space, so the effect appears under the finger whatever the panel's
		// transform is. Only the first set magic flag (Fire, then Ice, then Flash) spawns
		// anything. With none selected the click does nothing, and each click adds a new instance
		// that nothing here removes.
		Vector3 screenPos = m_camera.ScreenToWorldPoint (Input.mousePosition);
		Vector3 localPos = m_targetPanel.transform.InverseTransformPoint (screenPos);
		if (bMagic1ChoiceFlg) {
			GameObject target = (GameObject)Instantiate(m_targetPrefabFire);
			// The parent is assigned first so the local values that follow are relative to the
			// panel. The prefab's own scale is copied back because assigning transform.parent
			// keeps the world scale, which would otherwise change the local scale.
			target.transform.parent = m_targetPanel.transform;
			target.transform.localPosition = localPos;
			target.transform.localRotation = Quaternion.identity;
			target.transform.localScale = m_targetPrefabFire.transform.localScale;
			AudioMng.instance.playSE("asMagicFireSE");
			
		} else if (bMagic2ChoiceFlg) {
			GameObject target = (GameObject)Instantiate(m_targetPrefabIce);
			target.transform.parent = m_targetPanel.transform;
			target.transform.localPosition = localPos;
			target.transform.localRotation = Quaternion.identity;
			target.transform.localScale = m_targetPrefabIce.transform.localScale;
			AudioMng.instance.playSE("asMagicIceSE");
			
		} else if (bMagic3ChoiceFlg) {
			GameObject target = (GameObject)Instantiate(m_targetPrefabFlush);
			target.transform.parent = m_targetPanel.transform;
			target.transform.localPosition = localPos;
			target.transform.localRotation = Quaternion.identity;
			target.transform.localScale = m_targetPrefabFlush.transform.localScale;
			AudioMng.instance.playSE("asMagicFlashSE");
		}
	}

	private int Width;
	private int Height;
	private Rect rect1;
	
	private void Update() {
	}
	
	private void Awake() {
		// The screen size is captured once. rect1 is a 1x1 rectangle whose top sits at y =
		// Screen.height, the bottom edge of the GUI area, and OnGUI draws an empty text field
		// there on every GUI pass.
		Width = Screen.width / 2;
		Height = Screen.height;
		rect1 = new Rect(0, Height, 1, 1);
	}
	
	private void OnGUI() {
		GUI.TextField(rect1, "");
	}
	//----------------------------------------------------//


	// ヒントを呼び出す
	protected void callHint() {
		// No hint over an open close-up.
		if (bZoomFlg) {
			return;
		}
		
		Aid.showDialog();
		// Every opening starts at page 1 and rereads the current stage number into nowStage, which
		// the page methods use to build sprite names.
		iHintPageNo = 1;
		nowStage = GameinfoScript.challengeStageNum;
		
		// A new hint panel is instantiated on each call and stored in goHint; delHintObj destroys
		// it.
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/Hint", typeof(GameObject));
		goHint = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
		ajustInstantiateObj(goHint, goUIPanel, new Vector3(0f, 0f, 0f));

		goHintMessage = goHint.transform.FindChild("Message").gameObject;
		uisHintMessage = (UISprite)goHintMessage.GetComponent("UISprite");
		goSuperHintButton = goHint.transform.FindChild("SuperHint").gameObject;
		goNextHintButton = goHint.transform.FindChild("Next").gameObject;
		gbmNextHintButton = (GameButtonManager)goNextHintButton.GetComponent("GameButtonManager");
		goBeforeHintButton = goHint.transform.FindChild("Back").gameObject;
		gbmBeforeHintButton = (GameButtonManager)goBeforeHintButton.GetComponent("GameButtonManager");

		// Stage 1 keeps the prefab's own message sprite. From stage 2 the name is Hint<stage>_1,
		// e.g. stage 3 gives Hint3_1. Stage 7 first points the sprite at the dedicated atlas,
		// because its names are looked up there.
		if (nowStage >= 2) {
			if (nowStage == 7) {
				HintAtlas = (UIAtlas)goStage7HintAtlas.GetComponent("UIAtlas");
				uisHintMessage.atlas = HintAtlas;
			}
			uisHintMessage.spriteName = "Hint" + nowStage + "_1";
		}
	}
	
	// スーパーヒント
	protected void showSuperHint() {
		
		// Aid.showDialog runs only when leaving page 1. The super-hint button is then hidden for
		// the rest of this hint panel's life.
		if (iHintPageNo == 1) {
			Aid.showDialog();
		}
		goSuperHintButton.SetActive(false);
		iHintPageNo++;
		// Next appears only if pages remain. For example, with iHintMaxPage 3, page 1 becomes 2
		// and Next shows because 3 > 2; with iHintMaxPage 2 it stays as the prefab set it.
		if (iHintMaxPage > iHintPageNo) {
			goNextHintButton.SetActive(true);
		}
		uisHintMessage.spriteName = "Hint" + nowStage + "_" + iHintPageNo;
	}

	// ヒントのページ移動
	protected void moveHintPage(string moveType) {
		// moveType is "Plus" or "Minus". Any other string leaves the page as it is but still
		// refreshes the sprite and the buttons.
		if (moveType == "Plus") {
			iHintPageNo++;
		} else if (moveType == "Minus") {
			iHintPageNo--;
		}
		// Out-of-range moves are undone and return before the sprite or buttons change. For
		// example, with iHintMaxPage 3, Plus on page 3 gives 4, which is reset to 3; Minus on page
		// 1 gives 0, which is reset to 1.
		if (iHintMaxPage < iHintPageNo) {
			iHintPageNo = iHintMaxPage;
			return;
		} else if (iHintPageNo <= 0) {
			iHintPageNo = 1;
			return;
		}
		
		uisHintMessage.spriteName = "Hint" + nowStage + "_" + iHintPageNo;
		
		if (iHintMaxPage > iHintPageNo) {
			goNextHintButton.SetActive(true);
		} else {
			goNextHintButton.SetActive(false);
		}
		
		// Back is offered only from page 3 up. Minus from page 3 lands on page 2 and hides Back,
		// so page 1 is reached again only by reopening the hint.
		if (iHintPageNo >= 3) {
			goBeforeHintButton.SetActive(true);
		} else {
			goBeforeHintButton.SetActive(false);
		}
	}
	
	// ヒントを閉じる
	protected void delHintObj() {
		// goHint is nulled after Destroy so no stale reference remains, and UnloadUnusedAssets can
		// then release what only the hint used.
		AudioMng.instance.playSE("asCancelSE");
		Destroy(goHint);
		goHint = null;
		Resources.UnloadUnusedAssets();
	}
	
	// Awake処理 ------------------------------------------------------------
	protected void baseAwake(){
        // Caches the footer and header components from the objects assigned in the Inspector. The
        // view, zoom and help methods all use them, so this must run before any of those.
        AudioMng.instance.playBGM("asGame");
		panelViewNumber = 1;
		
		uisPlace = (UISprite)goPlace.GetComponent("UISprite");
		uisFooterBtnLeftImg = (UISprite)goFooterBtnLeft.GetComponent("UISprite");
		uisFooterBtnRightImg = (UISprite)goFooterBtnRight.GetComponent("UISprite");
		gbmFooterBtnLeft = (GameButtonManager)goFooterBtnLeft.GetComponent("GameButtonManager");
		gbmFooterBtnRight = (GameButtonManager)goFooterBtnRight.GetComponent("GameButtonManager");

		bcFooterBtnLeft = goFooterBtnLeft.GetComponent<BoxCollider>();
		bcFooterBtnRight = goFooterBtnRight.GetComponent<BoxCollider>();

		// 0 when the key has never been saved.
		clearFlg = PlayerPrefs.GetInt("ClearFlg",0);
	}
	// Start処理 ------------------------------------------------------------
	protected void baseStart()
	{
	}
	// Update処理 -----------------------------------------------------------
	protected void baseUpdate()
	{
		// Every left click or touch goes to inputTarget, including taps on UI buttons. It only
		// spawns something while a magic is selected.
		if (Input.GetMouseButtonDown (0)) {
			inputTarget();
		}
	}
	// ゲーム開始表示
	public void stageStart() {
	}

	// ゲーム開始表示消滅
	public void stageStartDel() {
		// The start screen is destroyed and both references dropped so UnloadUnusedAssets can
		// release the prefab. Then the game BGM is started again.
		Destroy(goStageStart);
		goStageStart = null;
		goStageStartLoad = null;
		Resources.UnloadUnusedAssets();

        AudioMng.instance.playBGM("asGame");
	}
	
	// キャラ変更表示
	public void baseChangeFace(string target, string expression) {
		
		// Relies on uisFace and uisFaceDefalut cached by callTalkObj. The face becomes
		// Chara_<target>_<expression>, e.g. ("Red", "Smile") gives Chara_Red_Smile. A target not
		// in the switch leaves spriteName empty, so uisFace gets an empty name and the default
		// face is left unchanged.
		string spriteName = string.Empty;
		
		switch (target) {
		case "Black":
		spriteName = "Chara_Black_" + expression;
		uisFaceDefalut.spriteName = "Chara_Black_Defalut";
		break;
		case "Brother":
		spriteName = "Chara_Brother_" + expression;
		uisFaceDefalut.spriteName = "Chara_Brother_Defalut";
		break;
		case "Gold":
		spriteName = "Chara_Gold_" + expression;
		uisFaceDefalut.spriteName = "Chara_Gold_Defalut";
		break;
		case "Koutyou":
		spriteName = "Chara_Koutyou_" + expression;
		uisFaceDefalut.spriteName = "Chara_Koutyou_Defalut";
		break;
		case "Purple":
		spriteName = "Chara_Purple_" + expression;
		uisFaceDefalut.spriteName = "Chara_Purple_Defalut";
		break;
		case "Red":
		spriteName = "Chara_Red_" + expression;
		uisFaceDefalut.spriteName = "Chara_Red_Defalut";
		break;
		case "Teacher":
		spriteName = "Chara_Teacher_" + expression;
		uisFaceDefalut.spriteName = "Chara_Teacher_Defalut";
		break;
		}
		
		uisFace.spriteName = spriteName;
		
	}
	
	// キャラ変更表示
	protected GameObject goTalkPerson;
	protected UISprite uisTalkPerson;
	protected GameObject goFace;
	protected UISprite uisFace;
	protected GameObject goFaceDefalut;
	protected UISprite uisFaceDefalut;

	protected GameObject goEye;
	
	public void callTalkObj(string target) {
		
		// The talk prefab is instantiated once and only reactivated afterwards. It is always the
		// Teacher prefab, and each character's look comes from renaming its sprites below.
		if (!goTalkPerson) {
			
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Teacher", typeof(GameObject));
			goTalkPerson = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
			uisTalkPerson = (UISprite)goTalkPerson.GetComponent("UISprite");
			
			ajustInstantiateObj(goTalkPerson, goUIPanel, new Vector3(0f, 0f, 0f));
			goFace = goTalkPerson.transform.FindChild("Face").gameObject;
			uisFace = (UISprite)goFace.GetComponent("UISprite");
			goFaceDefalut = goTalkPerson.transform.FindChild("FaceDefalut").gameObject;
			uisFaceDefalut = (UISprite)goFaceDefalut.GetComponent("UISprite");
			
		} else {
			goTalkPerson.SetActive(true);
		}
		
		// For example, target "Gold" gives Chara_Gold_Base and Chara_Gold_Defalut.
		uisTalkPerson.spriteName = "Chara_" + target + "_Base";
		uisFaceDefalut.spriteName = "Chara_" + target + "_Defalut";
		
		// 目
		if (goEye) {
			Destroy(goEye);
			goEye = null;
		}
		
		// 目
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Eye" + target, typeof(GameObject));
		goEye = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
		ajustInstantiateObj(goEye, goTalkPerson, new Vector3(0f, 0f, 0f));
		
	}
	
	// キャラを消す
	public void destroyTalkObj() {
		
		// goFace and goEye are children of goTalkPerson, so its Destroy takes them too. All three
		// references are nulled so the next callTalkObj rebuilds the talk object instead of
		// reactivating a destroyed one.
		Destroy(goTalkPerson);
		goTalkPerson = null;
		
		Destroy(goFace);
		goFace = null;
		
		Destroy(goEye);
		goEye = null;
		
	}
	
	
	//----------------------------------------------------
	// View画面変更のとき
	//----------------------------------------------------
	protected int panelViewNumber = 1;		 			// 表示するパネルNO
	/// <summary>
	/// The arrows are pointed at the neighbouring rooms first, wrapping at the ends. With iViewNum
	/// 6, view 1 gets left 6 and right 2, and view 6 gets left 5 and right 1.
	/// </summary>
	protected void baseFooterViewChangeClick(int paramViewNumber) {
        AudioMng.instance.playSE("asWalkSE");
		panelViewNumber = paramViewNumber;
		
		gbmFooterBtnRight.intArgument = panelViewNumber + 1;
		gbmFooterBtnLeft.intArgument = panelViewNumber - 1;
		
		if (panelViewNumber == 1) {
			gbmFooterBtnLeft.intArgument = iViewNum;
		} else if (panelViewNumber == iViewNum) {
			gbmFooterBtnRight.intArgument = 1;
		}
		// For example, view 4 shows common_header_title4.
		uisPlace.spriteName = "common_header_title" + paramViewNumber.ToString();
		// Cleared so the check at the end parents only a view instantiated in this call. A
		// reactivated view is already under goUIPanel.
		goLoadPrefab = null;
		
		// Each branch instantiates its view on the first visit and reactivates it later, then
		// hides only the views next to it in the cycle. A direct jump between views that are not
		// neighbours leaves the old view active.
		if (paramViewNumber == 1){
			AudioMng.instance.stopFire();
			if (!goPanelView1) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView1 = resObj;
			} else {
				goPanelView1.SetActive(true);
			}
			if (goPanelView2) {
				goPanelView2.SetActive(false);
			}
			if (goPanelView6) {
				goPanelView6.SetActive(false);
			}
		} else if (paramViewNumber == 2) {
			AudioMng.instance.stopFire();
			// Views 2, 5 and 7 reset one arrow's handler name to footerViewChangeClick. The other
			// views leave the handler names unchanged.
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			
			if (!goPanelView2) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView2 = resObj;
			} else {
				goPanelView2.SetActive(true);
			}
			
			if (goPanelView1) {
				goPanelView1.SetActive(false);
			}
			if (goPanelView3) {
				goPanelView3.SetActive(false);
			}
		} else if (paramViewNumber == 3){
			AudioMng.instance.stopFire();
			if (!goPanelView3) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView3 = resObj;
			} else {
				goPanelView3.SetActive(true);
			}
			if (goPanelView2) {
				goPanelView2.SetActive(false);
			}
			if (goPanelView4) {
				goPanelView4.SetActive(false);
			}
		} else if (paramViewNumber == 4){
			AudioMng.instance.stopFire();
			if (!goPanelView4) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView4 = resObj;
			} else {
				goPanelView4.SetActive(true);
			}
			if (goPanelView3) {
				goPanelView3.SetActive(false);
			}
			if (goPanelView5) {
				goPanelView5.SetActive(false);
			}
		} else if (paramViewNumber == 5){
			AudioMng.instance.stopFire();
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			if (!goPanelView5) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView5 = resObj;
			} else {
				goPanelView5.SetActive(true);
			}
			if (goPanelView4) {
				goPanelView4.SetActive(false);
			}
			if (goPanelView6) {
				goPanelView6.SetActive(false);
			}
		} else if (paramViewNumber == 6){
			AudioMng.instance.stopFire();
			// The fire sound is stopped on every view change and is played again only in view 6,
			// and only once bWoodFireFlg is set.
			if (bWoodFireFlg) {
				AudioMng.instance.playFire();
			}
			if (!goPanelView6) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView6 = resObj;
			} else {
				goPanelView6.SetActive(true);
			}
			
			// The cushion handles used by baseCushionClick are looked up once, on the first visit
			// to view 6.
			if (!goCushion) {
				goCushion = goPanelView6.transform.FindChild("Cushion").gameObject;
				uisCushion = (UISprite)goCushion.GetComponent("UISprite");
				gbmCushion = (GameButtonManager)goCushion.GetComponent("GameButtonManager");
			}
			
			if (goPanelView1) {
				goPanelView1.SetActive(false);
			}
			if (goPanelView5) {
				goPanelView5.SetActive(false);
			}
		} else if (paramViewNumber == 7){
			AudioMng.instance.stopFire();
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			if (!goPanelView7) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView7 = resObj;
			} else {
				goPanelView7.SetActive(true);
			}
			if (goPanelView6) {
				goPanelView6.SetActive(false);
			}
			if (goPanelView8) {
				goPanelView8.SetActive(false);
			}
		} else if (paramViewNumber == 8){
			AudioMng.instance.stopFire();
			if (!goPanelView8) {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View" + paramViewNumber.ToString(), typeof(GameObject));
				resObj = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
				goPanelView8 = resObj;
			} else {
				goPanelView8.SetActive(true);
			}
			if (goPanelView7) {
				goPanelView7.SetActive(false);
			}
		}
		
		// Any open close-up is hidden when the room changes. bZoomFlg is not reset here.
		goPanelZoom.gameObject.SetActive(false);
		
		// Only a view created in this call is reparented under goUIPanel, scaled to 1 and centred.
		if (goLoadPrefab) {
			ajustInstantiateObj(resObj, goUIPanel, new Vector3(0f, 0f, 0f));
		}
	}
	
	// クリア -----------------------------------------------------------
	protected IEnumerator stageClear(int exclusionNo) {
		// This is a coroutine, so it has to be started with StartCoroutine. It destroys each of
		// views 1 to 6 except exclusionNo, which is kept; passing 0 removes all six. Views 7 and 8
		// are not touched.
		if (goPanelView1 && exclusionNo !=1 ) {
			Destroy(goPanelView1);
			goPanelView1 = null;
		} 
		if (goPanelView2 && exclusionNo !=2 ) {
			Destroy(goPanelView2);
			goPanelView2 = null;
		} 
		if (goPanelView3 && exclusionNo !=3 ) {
			Destroy(goPanelView3);
			goPanelView3 = null;
		} 
		if (goPanelView4 && exclusionNo !=4 ) {
			Destroy(goPanelView4);
			goPanelView4 = null;
		} 
		if (goPanelView5 && exclusionNo !=5 ) {
			Destroy(goPanelView5);
			goPanelView5 = null;
		} 
		if (goPanelView6 && exclusionNo !=6 ) {
			Destroy(goPanelView6);
			goPanelView6 = null;
		} 
		Resources.UnloadUnusedAssets();

		// The best cleared stage only rises. With a record of 3, challenge stage 2 writes nothing
		// and challenge stage 4 writes 4.
		int tmpClearStage = GameinfoScript.getClearStage();
		if (tmpClearStage <= GameinfoScript.challengeStageNum) {
			GameinfoScript.setClearStage(GameinfoScript.challengeStageNum);
		}
		
		// After 0.7 s the challenge stage is advanced by one before ClearScene loads, so the next
		// challenge is the following stage.
		yield return new WaitForSeconds(0.7f);
		
		GameinfoScript.challengeStageNum++;
		Application.LoadLevel("ClearScene");
	}
	
	// 扉クリック
	protected void baseDoorClick() {
		AudioMng.instance.playSE("asDoorLockSE");
	}
	
	protected void ajustInstantiateObj(GameObject ajustObj, GameObject parentObj, Vector3 pos) {
		// The parent is assigned first because localScale and localPosition are relative to it.
		// Scale is forced to 1 because assigning transform.parent keeps the world scale. This is
		// also used to move objects that already exist, such as the choice highlights, to a new
		// parent and position.
		ajustObj.transform.parent = parentObj.transform;
		ajustObj.transform.localScale = new Vector3(1f, 1f, 1f);
		ajustObj.transform.localPosition = pos;
	}
	
	//----------------------------------------------------
	// ズーム
	//----------------------------------------------------
	protected void baseZoomStartClick (string zoomType, int itemNo) {
		// Marks a zoom as open, so callHint and showHelp return early until baseZoomEndClick
		// clears the flag.
		AudioMng.instance.playSE("asZoomSE");
		bZoomFlg = true;
		
		// The depth goes back to 500 on every zoom because ArmorLarge raises it to 1001. uisZoomBg
		// exists only after callZmBg has run once.
		if (uisZoomBg) {
			uisZoomBg.depth = 500;
		}
		switch (zoomType) {
		// Item zooms share one pattern: build once from Zoom/ZmItemN under goPanelZoom, cache the
		// button and sprite, and show the item background through callZmBgItem rather than the
		// scenery background.
		case "Item1" :
			if (!goZmItem1) {
				GameObject loadZmItem1 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem1", typeof(GameObject));
				goZmItem1 = (GameObject)Instantiate(loadZmItem1, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem1, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				gbmZmItem1 = (GameButtonManager)goZmItem1.GetComponent("GameButtonManager");
				uisZmItem1Img = (UISprite)goZmItem1.GetComponent("UISprite");
				
				// From stage 2 on, the sprite uses the atlas in goZmItemAtlas; stage 1 keeps the
				// prefab's atlas. The check sits inside the creation branch, so it runs only when
				// the zoom is first built.
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas1) {
					newAtlas1 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem1Img.atlas = newAtlas1;
				}
			} else {
				goZmItem1.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
		case "Item2" :
			if (!goZmItem2) {
				GameObject loadZmItem2 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem2", typeof(GameObject));
				goZmItem2 = (GameObject)Instantiate(loadZmItem2, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem2, goPanelZoom, new Vector3(0f, 0f, 0f));

				gbmZmItem2 = (GameButtonManager)goZmItem2.GetComponent("GameButtonManager");
				uisZmItem2Img = (UISprite)goZmItem2.GetComponent("UISprite");
				
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas2) {
					newAtlas2 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem2Img.atlas = newAtlas2;
				}	
			} else {
				goZmItem2.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
		case "Item3" :
			if (!goZmItem3) {
				GameObject loadZmItem3 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem3", typeof(GameObject));
				goZmItem3 = (GameObject)Instantiate(loadZmItem3, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem3, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				gbmZmItem3 = (GameButtonManager)goZmItem3.GetComponent("GameButtonManager");
				uisZmItem3Img = (UISprite)goZmItem3.GetComponent("UISprite");
				
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas3) {
					newAtlas3 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem3Img.atlas = newAtlas3;
				}
			} else {
				goZmItem3.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
		
		case "Item4" :
			if (!goZmItem4) {
				GameObject loadZmItem4 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem4", typeof(GameObject));
				goZmItem4 = (GameObject)Instantiate(loadZmItem4, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem4, goPanelZoom, new Vector3(0f, 0f, 0f));

				gbmZmItem4 = (GameButtonManager)goZmItem4.GetComponent("GameButtonManager");
				uisZmItem4Img = (UISprite)goZmItem4.GetComponent("UISprite");
				
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas4) {
					newAtlas4 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem4Img.atlas = newAtlas4;
				}
			} else {
				goZmItem4.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
		case "Item5" :
			if (!goZmItem5) {
				GameObject loadZmItem5 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem5", typeof(GameObject));
				goZmItem5 = (GameObject)Instantiate(loadZmItem5, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem5, goPanelZoom, new Vector3(0f, 0f, 0f));

				gbmZmItem5 = (GameButtonManager)goZmItem5.GetComponent("GameButtonManager");
				uisZmItem5Img = (UISprite)goZmItem5.GetComponent("UISprite");
				
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas5) {
					newAtlas5 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem5Img.atlas = newAtlas5;
				}
			} else {
				goZmItem5.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
		
		case "Item6" :
			if (!goZmItem6) {
				GameObject loadZmItem6 = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmItem6", typeof(GameObject));
				goZmItem6 = (GameObject)Instantiate(loadZmItem6, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmItem6, goPanelZoom, new Vector3(0f, 0f, 0f));

				gbmZmItem6 = (GameButtonManager)goZmItem6.GetComponent("GameButtonManager");
				uisZmItem6Img = (UISprite)goZmItem6.GetComponent("UISprite");
				
				if (GameinfoScript.challengeStageNum > 1 && !newAtlas6) {
					newAtlas6 = (UIAtlas)goZmItemAtlas.GetComponent("UIAtlas");
					uisZmItem6Img.atlas = newAtlas6;
				}
			} else {
				goZmItem6.gameObject.SetActive(true);
			}
			callZmBgItem();
			break;
			
		// Scenery close-ups use callZmBg. The pot-lid button is cached here for baseNabeClick.
		case "Desc" :
			if (!goZmDesc) {
				GameObject loadZmDesc = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmDesc", typeof(GameObject));
				goZmDesc = (GameObject)Instantiate(loadZmDesc, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmDesc, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmNabe = goZmDesc.transform.FindChild("ZmNabe").gameObject;
				uisZmNabe = (UISprite)goZmNabe.GetComponent("UISprite");
				gbmZmNabe = (GameButtonManager)goZmNabe.GetComponent("GameButtonManager");
			} else {
				goZmDesc.gameObject.SetActive(true);
			}
			callZmBg();
			break;
		
		case "Shelf" :
			if (!goZmShelf) {
				GameObject loadZmShelf = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmShelf", typeof(GameObject));
				goZmShelf = (GameObject)Instantiate(loadZmShelf, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmShelf, goPanelZoom, new Vector3(0f, 0f, 0f));
			} else {
				goZmShelf.gameObject.SetActive(true);
			}
			callZmBg();
			break;
			
		
		case "LibraryShelf" :
			if (!goZmLibraryShelf) {
				GameObject loadZmLibraryShelf = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmLibraryShelf", typeof(GameObject));
				goZmLibraryShelf = (GameObject)Instantiate(loadZmLibraryShelf, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmLibraryShelf, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmPullOut = goZmLibraryShelf.transform.FindChild("ZmPullOut").gameObject;
				uisZmPullOut = (UISprite)goZmPullOut.GetComponent("UISprite");
				gbmZmPullOut = (GameButtonManager)goZmPullOut.GetComponent("GameButtonManager");


				// The ZmPullOutKey child is cached as the shelf lock sprite for
				// baseLibraryShelfClick. It is hidden only when the zoom is first built while
				// keyFlg is false; later visits do not check keyFlg again.
				goLibraryShelfLock = goZmLibraryShelf.transform.FindChild("ZmPullOutKey").gameObject;
				uisLibraryShelfLock = (UISprite)goLibraryShelfLock.GetComponent("UISprite");
				
				if (!keyFlg) {
					goLibraryShelfLock.SetActive(false);
				}
			} else {
				goZmLibraryShelf.gameObject.SetActive(true);
			}
			callZmBg();
			break;
			
		case "Wood" :
			if (!goZmWood) {
				GameObject loadZmWood = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmWood", typeof(GameObject));
				goZmWood = (GameObject)Instantiate(loadZmWood, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmWood, goPanelZoom, new Vector3(0f, 0f, 0f));
			} else {
				goZmWood.gameObject.SetActive(true);
			}
			callZmBg();
			break;
			
		
		case "Trunk" :
			callZmBg();
			if (!goZmTrunk) {
				GameObject loadZmTrunk = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmTrunk", typeof(GameObject));
				goZmTrunk = (GameObject)Instantiate(loadZmTrunk, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmTrunk, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmTrunkCover = goZmTrunk.transform.FindChild("Cover").gameObject;
				uisZmTrunkCover = (UISprite)goZmTrunkCover.GetComponent("UISprite");
				gbmZmTrunkCover = (GameButtonManager)goZmTrunkCover.GetComponent("GameButtonManager");
				
				goZmTrunkLockOnCover = goZmTrunk.transform.FindChild("Lock").gameObject;
				// If the trunk is already unlocked when this zoom is first built, the padlock on
				// the cover starts hidden.
				if (!bTrunkLockFlg) {
					goZmTrunkLockOnCover.SetActive(false);
				}
			} else {
				goZmTrunk.gameObject.SetActive(true);
			}
			break;
		
		case "TrunkLock" :
			
			callZmBg();
			
			// The dial zoom hides goZmTrunk below, so the trunk zoom has to be built first. The
			// four digit sprites are cached for baseInputLockPanel.
			if (!goZmTrunkLock) {
				GameObject loadZmTrunkLock = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmTrunkLock", typeof(GameObject));
				goZmTrunkLock = (GameObject)Instantiate(loadZmTrunkLock, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmTrunkLock, goPanelZoom, new Vector3(0f, 0f, 0f));

				goZmLockNum1 = goZmTrunkLock.transform.FindChild("ImgNum1").gameObject;
				goZmLockNum2 = goZmTrunkLock.transform.FindChild("ImgNum2").gameObject;
				goZmLockNum3 = goZmTrunkLock.transform.FindChild("ImgNum3").gameObject;
				goZmLockNum4 = goZmTrunkLock.transform.FindChild("ImgNum4").gameObject;
				uisZmLockNum1 = (UISprite)goZmLockNum1.GetComponent("UISprite");
				uisZmLockNum2 = (UISprite)goZmLockNum2.GetComponent("UISprite");
				uisZmLockNum3 = (UISprite)goZmLockNum3.GetComponent("UISprite");
				uisZmLockNum4 = (UISprite)goZmLockNum4.GetComponent("UISprite");
			} else {
				goZmTrunkLock.gameObject.SetActive(true);
			}
			goZmTrunk.SetActive(false);
			break;
		
		case "FirePlace" :
			callZmBg();
			if (!goZmFirePlace) {
				GameObject loadZmFirePlace = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmFirePlace", typeof(GameObject));
				goZmFirePlace = (GameObject)Instantiate(loadZmFirePlace, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmFirePlace, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmFirePlaceWood = goZmFirePlace.transform.FindChild("Wood").gameObject;
				uisZmFirePlaceWood = (UISprite)goZmFirePlaceWood.GetComponent("UISprite");
				gbmZmFirePlaceWood = (GameButtonManager)goZmFirePlaceWood.GetComponent("GameButtonManager");
				
				goZmFirePlaceFire = goZmFirePlace.transform.FindChild("Fire").gameObject;
				uisZmFirePlaceWoodFire = (UISprite)goZmFirePlaceFire.GetComponent("UISprite");
				gbmZmFirePlaceWoodFire = (GameButtonManager)goZmFirePlaceFire.GetComponent("GameButtonManager");
			} else {
				goZmFirePlace.gameObject.SetActive(true);
			}
			break;
			
		case "Armor" :
			// Unlike the other zooms, the armor goes under goUIPanel rather than goPanelZoom, and
			// view 2 is hidden instead. Hiding goPanelZoom does not hide it, which is why
			// baseZoomEndClick hides it when in view 2. No background is shown.
			goPanelView2.SetActive(false);
			if (!goZmArmor) {
				GameObject loadZmArmor = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmArmorStg1", typeof(GameObject));
				goZmArmor = (GameObject)Instantiate(loadZmArmor, this.transform.position,this.transform.rotation);						
				
				goStick = goZmArmor.transform.FindChild("Stick").gameObject;
				goAxs = goZmArmor.transform.FindChild("Axs").gameObject;
				
				ajustInstantiateObj(goZmArmor, goUIPanel, new Vector3(0f, 0f, 0f));
			} else {
				goZmArmor.SetActive(true);
			}
			break;
			
		case "ArmorLarge" :
			callZmBg();
			// Needs the small armor from the Armor case, which is hidden here. Depth 1001 puts the
			// background above its default 500.
			goZmArmor.SetActive(false);
			goPanelView2.SetActive(false);
			if (!goZmArmorLarge) {
				GameObject loadZmArmorLarge = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmArmor", typeof(GameObject));
				goZmArmorLarge = (GameObject)Instantiate(loadZmArmorLarge, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmArmorLarge, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmArmorMask = goZmArmorLarge.transform.FindChild("Mask").gameObject;
				uisArmorMask = (UISprite)goZmArmorMask.GetComponent("UISprite");
				gbmArmorMask = (GameButtonManager)goZmArmorMask.GetComponent("GameButtonManager");
			} else {
				goZmArmorLarge.gameObject.SetActive(true);
			}
			uisZoomBg.depth = 1001;
			break;
		
		case "UnOpenDoor" :
			if (!goZmUnOpenDoor) {
				GameObject loadZmUnOpenDoor = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmUnOpenDoor", typeof(GameObject));
				goZmUnOpenDoor = (GameObject)Instantiate(loadZmUnOpenDoor, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmUnOpenDoor, goPanelZoom, new Vector3(0f, 0f, 0f));
			} else {
				goZmUnOpenDoor.gameObject.SetActive(true);
			}
			// The header shows title 7 while the door is viewed; baseZoomEndClick sets it back to
			// title 2.
			uisPlace.spriteName = "common_header_title7";
			break;
		
		case "LibraryShelfLock" :
			// Opened from the shelf close-up, which it hides, so goZmLibraryShelf must already
			// exist. The four dial sprites are cached for baseInputLockPanelShelf.
			goZmLibraryShelf.gameObject.SetActive(false);
			
			if (!goZmLibraryShelfLock) {
				GameObject loadZmLibraryShelfLock = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmLibraryShelfLock", typeof(GameObject));
				goZmLibraryShelfLock = (GameObject)Instantiate(loadZmLibraryShelfLock, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmLibraryShelfLock, goPanelZoom, new Vector3(0f, 0f, 0f));
				
				goZmLockShelfNum1 = goZmLibraryShelfLock.transform.FindChild("ImgNum1").gameObject;
				goZmLockShelfNum2 = goZmLibraryShelfLock.transform.FindChild("ImgNum2").gameObject;
				goZmLockShelfNum3 = goZmLibraryShelfLock.transform.FindChild("ImgNum3").gameObject;
				goZmLockShelfNum4 = goZmLibraryShelfLock.transform.FindChild("ImgNum4").gameObject;
				uisZmLockShelfNum1 = (UISprite)goZmLockShelfNum1.GetComponent("UISprite");
				uisZmLockShelfNum2 = (UISprite)goZmLockShelfNum2.GetComponent("UISprite");
				uisZmLockShelfNum3 = (UISprite)goZmLockShelfNum3.GetComponent("UISprite");
				uisZmLockShelfNum4 = (UISprite)goZmLockShelfNum4.GetComponent("UISprite");
			} else {
				goZmLibraryShelfLock.gameObject.SetActive(true);
			}
			callZmBg();
			break;
			
		case "Candlestick" :
			if (!goZmCandlestick) {
				GameObject loadZmCandlestick = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmCandlestick", typeof(GameObject));
				goZmCandlestick = (GameObject)Instantiate(loadZmCandlestick, this.transform.position,this.transform.rotation);				
				ajustInstantiateObj(goZmCandlestick, goPanelZoom, new Vector3(0f, 0f, 0f));
			} else {
				goZmCandlestick.gameObject.SetActive(true);
			}
			break;
			
		case "Magic1" :
		case "Magic2" :
		case "Magic3" :
			// The three magics share one zoom object, and only the sprite and the caption passed
			// to callSerif differ. Magic1 falls to the else branch and shows Fire.
			if (!goZmMagic) {
				GameObject loadZmMagic = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmMagic", typeof(GameObject));
				goZmMagic = (GameObject)Instantiate(loadZmMagic, this.transform.position,this.transform.rotation);
				ajustInstantiateObj(goZmMagic, goPanelZoom, new Vector3(0f, 0f, 0f));
				uisZmMagic = (UISprite)goZmMagic.GetComponent("UISprite");
			} else {
				goZmMagic.gameObject.SetActive(true);
			}
			if (zoomType == "Magic2") {
				uisZmMagic.spriteName = "Item_Ice";
				callSerif("TextItem_Ice", "SerifItem");
			} else if (zoomType == "Magic3") {
				uisZmMagic.spriteName = "Item_Flash";
				callSerif("TextItem_Flash", "SerifItem");
			} else {
				uisZmMagic.spriteName = "Item_Fire";
				callSerif("TextItem_Fire", "SerifItem");
			}
			callZmBgItem();
			break;
		}
		
		// Both footer buttons now close this zoom, carrying zoomType and itemNo back to
		// zoomEndClick.
		setFotterButtonForZoom(zoomType, itemNo);
		goPanelZoom.gameObject.SetActive(true);
	}
	
	// ズームをやめる
	private GameObject goZmBgLoad;								// zoomBGロード時
	protected void baseZoomEndClick(string zoomType, int itemNo) {
		// The room footer is restored and the zoom panel hidden first. The switch below can then
		// reopen a parent zoom (trunk, shelf or armor), which sets the cancel footer again.
		AudioMng.instance.playSE("asCancelSE");
		bZoomFlg = false;
		uisFooterBtnLeftImg.spriteName = "common_Left";
		uisFooterBtnRightImg.spriteName = "common_Right";
		
		setFotterButton();
		
		goPanelZoom.gameObject.SetActive(false);
		
		// In view 2 the Armor zooms hid the room, so it is shown again and the small armor is
		// hidden.
		if (panelViewNumber == 2) {
			goPanelView2.SetActive(true);
			if (goZmArmor) {
				goZmArmor.SetActive(false);
			}
		} 
		
		// 選択中解除
		if (bItem1ChoiceFlg && goZmItem1) {
			baseItemChoiceOff(goItemChoiceBg, item1IconGbm);
			bItem1ChoiceFlg = false;
			goZmItem1.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem2ChoiceFlg && goZmItem2) {
			baseItemChoiceOff(goItemChoiceBg, item2IconGbm);
			bItem2ChoiceFlg = false;
			goZmItem2.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem3ChoiceFlg && goZmItem3) {
			baseItemChoiceOff(goItemChoiceBg, item3IconGbm);
			bItem3ChoiceFlg = false;
			goZmItem3.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem4ChoiceFlg && goZmItem4) {
			baseItemChoiceOff(goItemChoiceBg, item4IconGbm);
			bItem4ChoiceFlg = false;
			goZmItem4.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem5ChoiceFlg && goZmItem5) {
			baseItemChoiceOff(goItemChoiceBg, item5IconGbm);
			bItem5ChoiceFlg = false;
			goZmItem5.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem6ChoiceFlg && goZmItem6) {
			baseItemChoiceOff(goItemChoiceBg, item6IconGbm);
			bItem6ChoiceFlg = false;
			goZmItem6.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
		}
		if (bItem7ChoiceFlg && goZmItem7) {
			baseItemChoiceOff(goItemChoiceBg, item7IconGbm);
			bItem7ChoiceFlg = false;
			goZmItem7.gameObject.SetActive(false);
		}
		
		// Both kinds of background are hidden, not destroyed, so the next zoom reuses them.
		if (goZoomBg) {
			goZoomBg.SetActive(false);
		}
		
		if (goZoomBgItem) {
			goZoomBgItem.SetActive(false);
		}
		
		switch (zoomType) {
		case "Item1" :
			goZmItem1.gameObject.SetActive(false);
			goSerif.SetActive(false);
			break;
		case "Item2" :
			goZmItem2.gameObject.SetActive(false);
			goSerif.SetActive(false);
			break;
		case "Item3" :
			goZmItem3.gameObject.SetActive(false);
			
			// セリフ
			if (goSerif) {
				goSerif.SetActive(false);
			}
			break;
		case "Item4" :
			goZmItem4.SetActive(false);
			goSerif.SetActive(false);
			break;
			
		case "Item5" :
			goZmItem5.SetActive(false);
			goSerif.SetActive(false);
			break;
		case "Item6" :
			goZmItem6.SetActive(false);
			goSerif.SetActive(false);
			break;
		case "Item7" :
			goZmItem7.SetActive(false);
			goSerif.SetActive(false);
			break;
		case "Desc" :
			goZmDesc.gameObject.SetActive(false);
			break;	
		case "Shelf" :
			goZmShelf.gameObject.SetActive(false);
			break;	
		case "LibraryShelf" :
			goZmLibraryShelf.gameObject.SetActive(false);
			break;	
		case "Wood" :
			goZmWood.gameObject.SetActive(false);
			break;	
		case "Trunk" :
			goZmTrunk.SetActive(false);
			break;	
		case "TrunkLock" :
			// Closing the dial returns to the trunk close-up, not the room. baseZoomStartClick
			// sets bZoomFlg again and shows goPanelZoom.
			goZmTrunkLock.gameObject.SetActive(false);
			baseZoomStartClick("Trunk", 1);
			break;	
			
		case "ArmorLarge" :
			// Returns to the small armor, which sits under goUIPanel and so stays visible with
			// goPanelZoom hidden. The footer becomes a cancel for "Armor", while bZoomFlg stays
			// false.
			goZmArmorLarge.gameObject.SetActive(false);
			goZmArmor.SetActive(true);
			setFotterButtonForZoom("Armor", 1);
			break;	
		
		case "UnOpenDoor" :
			uisPlace.spriteName = "common_header_title2";
			goZmUnOpenDoor.SetActive(false);
			break;	
		
		case "LibraryShelfLock" :
			// Closing the shelf dial reopens the shelf close-up in the same way as the trunk dial.
			goZmLibraryShelfLock.SetActive(false);
			baseZoomStartClick("LibraryShelf", 1);
			break;	
		
		case "FirePlace" :
			goZmFirePlace.SetActive(false);
			break;	
		
		case "Candlestick" :
			goZmCandlestick.SetActive(false);
			break;	
			
		case "Magic1" :
		case "Magic2" :
		case "Magic3" :
			// Every magic is deselected and the magic highlight hidden. The closed magic's icon
			// button goes back to baseMagicChoiceOn so the next tap selects it again.
			goZmMagic.SetActive(false);
			goSerif.SetActive(false);
			
			goMagicChoiceBg.SetActive(false);
			bMagic1ChoiceFlg = false;
			bMagic2ChoiceFlg = false;
			bMagic3ChoiceFlg = false;
			
			if (zoomType == "Magic1") {
				Magic1IconGbm.intArgument = 1;
				Magic1IconGbm.functionName = "baseMagicChoiceOn";
				Magic1IconGbm.strArgument = string.Empty;
			} else if (zoomType == "Magic2") {
				Magic2IconGbm.intArgument = 2;
				Magic2IconGbm.functionName = "baseMagicChoiceOn";
				Magic2IconGbm.strArgument = string.Empty;
			} else if (zoomType == "Magic3") {
				Magic3IconGbm.intArgument = 3;
				Magic3IconGbm.functionName = "baseMagicChoiceOn";
				Magic3IconGbm.strArgument = string.Empty;
			}
			break;				
		}
	}
	
	// ズーム用の背景
	protected void callZmBg() {
		// Built once under goPanelZoom and then only reactivated. uisZoomBg is cached here for the
		// depth changes in baseZoomStartClick.
		if (!goZoomBg) {
			goZmBgLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmBg", typeof(GameObject));
			goZoomBg = (GameObject)Instantiate(goZmBgLoad, this.transform.position,this.transform.rotation);				
			ajustInstantiateObj(goZoomBg, goPanelZoom, new Vector3(0f, 0f, 0f));
			
			uisZoomBg = (UISprite)goZoomBg.GetComponent("UISprite");
		} else {
			goZoomBg.SetActive(true);
		}
	}
	
	protected void callZmBgItem() {
		// Same lazy pattern for the item background. It shares goZmBgLoad with callZmBg, so that
		// field holds whichever prefab was loaded last.
		if (!goZoomBgItem) {
			goZmBgLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmBgItem", typeof(GameObject));
			goZoomBgItem = (GameObject)Instantiate(goZmBgLoad, this.transform.position,this.transform.rotation);				
			ajustInstantiateObj(goZoomBgItem, goPanelZoom, new Vector3(0f, 0f, 0f));
		} else {
			goZoomBgItem.SetActive(true);
		}
	}
	
	// ズーム用の背景の削除
	protected void destroyZmBg() {
		// After this, the next callZmBg builds a fresh background and caches uisZoomBg again.
		Destroy(goZoomBg);
		goZoomBg = null;
		goZmBgLoad = null;
	}
	
	//ズーム用のフッターをセット
	public void setFotterButton() {
		// Rebuilds both arrows from panelViewNumber, wrapping at the ends: with iViewNum 6, view 1
		// gives left 6 and right 2, and view 6 gives left 5 and right 1. A value below 1 (left) or
		// above iViewNum (right) leaves that arrow with no handler and argument 0.
		uisFooterBtnLeftImg.spriteName = "common_Left";
		gbmFooterBtnLeft.strArgument = string.Empty;
		if (panelViewNumber == 1) {
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			gbmFooterBtnLeft.intArgument = iViewNum;
		} else if (panelViewNumber >= 2) {
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			gbmFooterBtnLeft.intArgument = panelViewNumber - 1;
		} else {
			gbmFooterBtnLeft.functionName = string.Empty;
			gbmFooterBtnLeft.intArgument = 0;
		}
		
		uisFooterBtnRightImg.spriteName = "common_Right";
		gbmFooterBtnRight.strArgument = string.Empty;
		if (panelViewNumber == iViewNum) {
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			gbmFooterBtnRight.intArgument = 1;
		} else if (panelViewNumber < iViewNum) {
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			gbmFooterBtnRight.intArgument = panelViewNumber + 1;
		} else {
			gbmFooterBtnRight.functionName = string.Empty;
			gbmFooterBtnRight.intArgument = 0;
		}
	}
	
	// ズーム用のフッターをセット
	public void setFotterButtonForZoom(string zoomType, int itemNo) {
		// Both arrows become cancel buttons with the same handler and arguments, so either side
		// ends the same zoom.
		uisFooterBtnLeftImg.spriteName = "common_Cancel";
		gbmFooterBtnLeft.functionName = "zoomEndClick";
		gbmFooterBtnLeft.strArgument = zoomType;
		gbmFooterBtnLeft.intArgument = itemNo;
		
		uisFooterBtnRightImg.spriteName = "common_Cancel";
		gbmFooterBtnRight.functionName = "zoomEndClick";
		gbmFooterBtnRight.strArgument = zoomType;
		gbmFooterBtnRight.intArgument = itemNo;
	}
	
	
	protected void baseZmObjAllNoneActive() {
		// Hides each listed zoom that has been built, and nothing is destroyed. The candlestick
		// zoom, the small armor, the backgrounds and goPanelZoom itself are left as they are.
		if (goZmItem1) {
			goZmItem1.SetActive(false);
		}
		if (goZmItem2) {
			goZmItem2.SetActive(false);
		}
		if (goZmItem3) {
			goZmItem3.SetActive(false);
		}
		if (goZmItem4) {
			goZmItem4.SetActive(false);
		}
		if (goZmItem5) {
			goZmItem5.SetActive(false);
		}
		if (goZmItem6) {
			goZmItem6.SetActive(false);
		}
		if (goZmItem7) {
			goZmItem7.SetActive(false);
		}
		if (goZmFirePlace) {
			goZmFirePlace.SetActive(false);
		}
		if (goZmLibraryShelf) {
			goZmLibraryShelf.SetActive(false);
		}
		if (goZmLibraryShelfLock) {
			goZmLibraryShelfLock.SetActive(false);
		}
		if (goZmShelf) {
			goZmShelf.SetActive(false);
		}
		if (goZmDesc) {
			goZmDesc.SetActive(false);
		}
		if (goZmWood) {
			goZmWood.SetActive(false);
		}
		if (goZmUnOpenDoor) {
			goZmUnOpenDoor.SetActive(false);
		}
		if (goZmMagic) {
			goZmMagic.SetActive(false);
		}
		if (goZmTrunkLock) {
			goZmTrunkLock.SetActive(false);
		}
		if (goZmTrunk) {
			goZmTrunk.SetActive(false);
		}
		if (goZmArmorLarge) {
			goZmArmorLarge.SetActive(false);
		}
	}
	
	// アイテム取得 ----------------------------------------------
	protected void baseItemGet(string itemType, string spriteName) {
		// The first free header slot is reserved before anything else. For example, with slots 1
		// and 2 taken the item goes to slot 3 at (-50, 3.5). With all six taken itemGetNo returns
		// 0, no position case matches, and the icon stays at the header box centre.
		int itemNo = itemGetNo();
		
		// Only Item1 to Item6 have cases. Any other itemType still takes the slot reserved above
		// and plays the pickup sound.
		switch (itemType) {
		case "Item1" :
			// 取得フラグオン
			item1GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem1Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item1IconObj = (GameObject)Instantiate(loadItem1Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item1IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			uisItem1Icon = (UISprite)item1IconObj.GetComponent("UISprite");
			uisItem1Icon.spriteName = spriteName;
			item1IconGbm = (GameButtonManager)item1IconObj.GetComponent("GameButtonManager");

			// 該当のアイテムがあったら
			if (goZmItem1) {
				baseZoomEndClick("Item1", itemNo);
			}
			
			// アイテムアイコンの押下時
			item1IconGbm.intArgument = itemNo;
			item1IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item1IconObj, itemNo);
			break;
			
		case "Item2" :
			// 取得フラグオン
			item2GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem2Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item2IconObj = (GameObject)Instantiate(loadItem2Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item2IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			item2IconGbm = (GameButtonManager)item2IconObj.GetComponent("GameButtonManager");
			uisItem2Icon = (UISprite)item2IconObj.GetComponent("UISprite");
			uisItem2Icon.spriteName = spriteName;
			
			// 該当のアイテムがあったら
			if (goZmItem2) {
				baseZoomEndClick("Item2", itemNo);
			}
			
			// アイテムアイコンの押下時
			item2IconGbm.intArgument = itemNo;
			item2IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item2IconObj, itemNo);
			break;
		case "Item3" :
			// 取得フラグオン
			item3GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem3Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item3IconObj = (GameObject)Instantiate(loadItem3Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item3IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			uisItem3Icon = (UISprite)item3IconObj.GetComponent("UISprite");
			uisItem3Icon.spriteName = spriteName;
			item3IconGbm = (GameButtonManager)item3IconObj.GetComponent("GameButtonManager");

			// 該当のアイテムがあったら
			if (goZmItem3) {
				baseZoomEndClick("Item3", itemNo);
			}
			
			// アイテムアイコンの押下時
			item3IconGbm.intArgument = itemNo;
			item3IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item3IconObj, itemNo);
			break;
		case "Item4" :
			// 取得フラグオン
			item4GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem4Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item4IconObj = (GameObject)Instantiate(loadItem4Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item4IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			uisItem4Icon = (UISprite)item4IconObj.GetComponent("UISprite");
			uisItem4Icon.spriteName = spriteName;
			item4IconGbm = (GameButtonManager)item4IconObj.GetComponent("GameButtonManager");

			// 該当のアイテムがあったら
			if (goZmItem4) {
				baseZoomEndClick("Item4", itemNo);
			}
			
			// アイテムアイコンの押下時
			item4IconGbm.intArgument = itemNo;
			item4IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item4IconObj, itemNo);
			break;
			
		case "Item5" :
			// 取得フラグオン
			item5GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem5Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item5IconObj = (GameObject)Instantiate(loadItem5Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item5IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			uisItem5Icon = (UISprite)item5IconObj.GetComponent("UISprite");
			uisItem5Icon.spriteName = spriteName;
			item5IconGbm = (GameButtonManager)item5IconObj.GetComponent("GameButtonManager");

			// 該当のアイテムがあったら
			if (goZmItem5) {
				baseZoomEndClick("Item5", itemNo);
			}
			
			// アイテムアイコンの押下時
			item5IconGbm.intArgument = itemNo;
			item5IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item5IconObj, itemNo);
			break;
		case "Item6" :
			// 取得フラグオン
			item6GetFlg = true;
				
			// アイテムをアイテムウィンドウに表示
			GameObject loadItem6Icon = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item6IconObj = (GameObject)Instantiate(loadItem6Icon, this.transform.position,this.transform.rotation);
			ajustInstantiateObj(item6IconObj, goHeaderItemBox, new Vector3(0f, 0f, 0f));

			uisItem6Icon = (UISprite)item6IconObj.GetComponent("UISprite");
			uisItem6Icon.spriteName = spriteName;
			item6IconGbm = (GameButtonManager)item6IconObj.GetComponent("GameButtonManager");

			// 該当のアイテムがあったら
			if (goZmItem6) {
				baseZoomEndClick("Item6", itemNo);
			}
			
			// アイテムアイコンの押下時
			item6IconGbm.intArgument = itemNo;
			item6IconGbm.strArgument = itemType;
			
			// 位置
			itemIconPosition(item6IconObj, itemNo);
			break;
		}
		AudioMng.instance.playSE("asItemGetSE");
	}
	
	//マジック用------------------------------------------------------------------
	protected void baseMagicChoiceOn(int magicType) {
		// The magic highlight is created once and reused. It is parented and positioned only
		// inside a matching case, so a magicType outside 1 to 3 leaves it where it was.
		if (!goMagicChoiceBg) {
			GameObject loadMagicChoiceBg = (GameObject)Resources.Load("Prefabs/GameSecne/Item/MagicChoiceBg", typeof(GameObject));
			goMagicChoiceBg = (GameObject)Instantiate(loadMagicChoiceBg, this.transform.position,this.transform.rotation);			
		} else {
			goMagicChoiceBg.SetActive(true);
		}
		
		// Exactly the chosen flag is left set. The chosen icon's button becomes a deselect
		// (baseMagicChoiceOff) and the other two go back to select; those two are null-checked, so
		// only the chosen icon's button has to exist.
		switch (magicType) {
		
		case 1:
			bMagic1ChoiceFlg = true;
			bMagic2ChoiceFlg = false;
			bMagic3ChoiceFlg = false;
			ajustInstantiateObj(goMagicChoiceBg, goUIPanel, v3MagicIconPosition1);
			Magic1IconGbm.functionName = "baseMagicChoiceOff";
			Magic1IconGbm.intArgument = 1;
			Magic1IconGbm.strArgument = string.Empty;
			
			if (Magic2IconGbm) {
				Magic2IconGbm.intArgument = 2;
				Magic2IconGbm.functionName = "baseMagicChoiceOn";
				Magic2IconGbm.strArgument = string.Empty;
			}
			
			if (Magic3IconGbm) {
				Magic3IconGbm.intArgument = 3;
				Magic3IconGbm.functionName = "baseMagicChoiceOn";
				Magic3IconGbm.strArgument = string.Empty;
			}
			
			break;
			
		case 2:
			bMagic2ChoiceFlg = true;
			bMagic1ChoiceFlg = false;
			bMagic3ChoiceFlg = false;
			ajustInstantiateObj(goMagicChoiceBg, goUIPanel, v3MagicIconPosition2);
			Magic2IconGbm.functionName = "baseMagicChoiceOff";
			Magic2IconGbm.intArgument = 2;
			Magic2IconGbm.strArgument = string.Empty;
			
			if (Magic1IconGbm) {
				Magic1IconGbm.intArgument = 1;
				Magic1IconGbm.functionName = "baseMagicChoiceOn";
				Magic1IconGbm.strArgument = string.Empty;
			}
			
			if (Magic3IconGbm) {
				Magic3IconGbm.intArgument = 3;
				Magic3IconGbm.functionName = "baseMagicChoiceOn";
				Magic3IconGbm.strArgument = string.Empty;
			}
			
			break;
		
		case 3:
			ajustInstantiateObj(goMagicChoiceBg, goUIPanel, v3MagicIconPosition3);
			bMagic3ChoiceFlg = true;
			bMagic1ChoiceFlg = false;
			bMagic2ChoiceFlg = false;
			Magic3IconGbm.functionName = "baseMagicChoiceOff";
			Magic3IconGbm.intArgument = 3;
			Magic3IconGbm.strArgument = string.Empty;
			
			if (Magic1IconGbm) {
				Magic1IconGbm.intArgument = 1;
				Magic1IconGbm.functionName = "baseMagicChoiceOn";
				Magic1IconGbm.strArgument = string.Empty;
			}
			
			if (Magic2IconGbm) {
				Magic2IconGbm.intArgument = 2;
				Magic2IconGbm.functionName = "baseMagicChoiceOn";
				Magic2IconGbm.strArgument = string.Empty;
			}
			
			break;
		}
		
		AudioMng.instance.playSE("asButtonSE");
	}
	
	private void baseMagicChoiceOff(int magicType) {

		// The shared highlight is hidden and only this magic's flag cleared, so inputTarget stops
		// spawning its effect. The button goes back to baseMagicChoiceOn.
		goMagicChoiceBg.SetActive(false);
		switch (magicType) {
		case 1:
			bMagic1ChoiceFlg = false;
			Magic1IconGbm.functionName = "baseMagicChoiceOn";
			Magic1IconGbm.intArgument = 1;
			Magic1IconGbm.strArgument = string.Empty;
			break;
		case 2:
			bMagic2ChoiceFlg = false;
			Magic2IconGbm.functionName = "baseMagicChoiceOn";
			Magic2IconGbm.intArgument = 2;
			Magic2IconGbm.strArgument = string.Empty;
			break;
		case 3:
			bMagic3ChoiceFlg = false;
			Magic3IconGbm.functionName = "baseMagicChoiceOn";
			Magic3IconGbm.intArgument = 3;
			Magic3IconGbm.strArgument = string.Empty;
			break;
		}
		
	}
	
	//アイテム専用------------------------------------------------------------------
	protected void baseItemChoiceOn(string[] argumentArr) {
		// argumentArr[0] is the header slot as a number string and argumentArr[1] the item type
		// such as "Item3". int.Parse throws if the slot is not numeric.
		int intArgus1 = int.Parse(argumentArr[0]);
		string strArgus2 = argumentArr[1];
		
		if (!goItemChoiceBg) {
			GameObject loadItemChoiceBg = (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemChoiceBg", typeof(GameObject));
			goItemChoiceBg = (GameObject)Instantiate(loadItemChoiceBg, this.transform.position,this.transform.rotation);			
		} else {
			goItemChoiceBg.SetActive(true);
		}
		
		// View 2 is shown again because the Armor zooms hide it.
		if (panelViewNumber == 2) {
			goPanelView2.SetActive(true);
		}
		
		// 選択中解除
		if (bItem1ChoiceFlg && goZmItem1) {
			if (strArgus2 != "Item1") {
				baseItemChoiceOff(goItemChoiceBg, item1IconGbm);
				bItem1ChoiceFlg = false;
			}
		}
		if (bItem2ChoiceFlg && goZmItem2) {
			if (strArgus2 != "Item2") {
				baseItemChoiceOff(goItemChoiceBg, item2IconGbm);
				bItem2ChoiceFlg = false;
			}
		}
		if (bItem3ChoiceFlg && goZmItem3) {
			if (strArgus2 != "Item3") {
				baseItemChoiceOff(goItemChoiceBg, item3IconGbm);
				bItem3ChoiceFlg = false;
			}
		}
		if (bItem4ChoiceFlg && goZmItem4) {
			if (strArgus2 != "Item4") {
				baseItemChoiceOff(goItemChoiceBg, item4IconGbm);
				bItem4ChoiceFlg = false;
			}
		}
		if (bItem5ChoiceFlg && goZmItem5) {
			if (strArgus2 != "Item5") {
				baseItemChoiceOff(goItemChoiceBg, item5IconGbm);
				bItem5ChoiceFlg = false;
			}
		}
		if (bItem6ChoiceFlg && goZmItem6) {
			if (strArgus2 != "Item6") {
				baseItemChoiceOff(goItemChoiceBg, item6IconGbm);
				bItem6ChoiceFlg = false;
			}
		}
		
		if (bItem7ChoiceFlg && goZmItem7) {
			if (strArgus2 != "Item7") {
				baseItemChoiceOff(goItemChoiceBg, item7IconGbm);
				bItem7ChoiceFlg = false;
			}
		}
		
		// The chosen icon's button now calls zoomStartClick with the same slot and type, so a
		// second tap on a selected icon opens its zoom.
		switch (strArgus2) {
		case "Item1" :
			bItem1ChoiceFlg = true;
			item1IconGbm.functionName = "zoomStartClick";
			item1IconGbm.intArgument = intArgus1;
			item1IconGbm.strArgument = strArgus2;
			break;
		case "Item2" :
			bItem2ChoiceFlg = true;
			item2IconGbm.functionName = "zoomStartClick";
			item2IconGbm.intArgument = intArgus1;
			item2IconGbm.strArgument = strArgus2;
			break;
		case "Item3" :
			bItem3ChoiceFlg = true;
			item3IconGbm.functionName = "zoomStartClick";
			item3IconGbm.intArgument = intArgus1;
			item3IconGbm.strArgument = strArgus2;
			break;
		case "Item4" :
			bItem4ChoiceFlg = true;
			item4IconGbm.functionName = "zoomStartClick";
			item4IconGbm.intArgument = intArgus1;
			item4IconGbm.strArgument = strArgus2;
			break;
		case "Item5" :
			bItem5ChoiceFlg = true;
			item5IconGbm.functionName = "zoomStartClick";
			item5IconGbm.intArgument = intArgus1;
			item5IconGbm.strArgument = strArgus2;
			break;
		case "Item6" :
			bItem6ChoiceFlg = true;
			item6IconGbm.functionName = "zoomStartClick";
			item6IconGbm.intArgument = intArgus1;
			item6IconGbm.strArgument = strArgus2;
			break;
		case "Item7" :
			bItem7ChoiceFlg = true;
			item7IconGbm.functionName = "zoomStartClick";
			item7IconGbm.intArgument = intArgus1;
			item7IconGbm.strArgument = strArgus2;
			break;
		}
		
		goItemChoiceBg.SetActive(true);
		// The highlight moves under the header box onto the chosen slot. A slot outside 1 to 6
		// leaves its parent and position as they were.
		switch (intArgus1) {
		case 1:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition1);
			break;
		case 2:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition2);
			break;
		case 3:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition3);
			break;
		case 4:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition4);
			break;
		case 5:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition5);
			break;
		case 6:
			ajustInstantiateObj(goItemChoiceBg, goHeaderItemBox, v3IconPosition6);
			break;
		}
		AudioMng.instance.playSE("asButtonSE");
	}
	// -----------------------------------------------------------------------
	//アイテムなし用------------------------------------------------------------------
	protected void baseItemChoiceOff(GameObject targetObj, GameButtonManager targetGbm) {
		// The icon's button goes back to itemChoiceOn so its next tap selects again. There is one
		// shared highlight, and it is hidden whichever icon it was on.
		targetGbm.functionName = "itemChoiceOn";
		goItemChoiceBg.gameObject.SetActive(false);
	}

	// -----------------------------------------------------------------------
	// itemGetNoチェック
	// -----------------------------------------------------------------------
	protected int itemGetNo() {
		// Scans slots 1 to iItemGetMax and claims the first free one. For example, with slots 1
		// and 3 taken it marks slot 2 and returns 2; with all six taken it returns 0 and changes
		// nothing. A slot freed in the middle is reused before later ones.
		for (int wLoopCnt = 1; wLoopCnt <= iItemGetMax; wLoopCnt++) {
			switch(wLoopCnt) {
			case 1:
				if (!bItemGetFlg1) {
					bItemGetFlg1 = true;
					return wLoopCnt;
				}
				break;
			case 2:
				if (!bItemGetFlg2) {
					bItemGetFlg2 = true;
					return wLoopCnt;
				}
				break;
			case 3:
				if (!bItemGetFlg3) {
					bItemGetFlg3 = true;
					return wLoopCnt;
				}
				break;
			case 4:
				if (!bItemGetFlg4) {
					bItemGetFlg4 = true;
					return wLoopCnt;
				}
				break;
			case 5:
				if (!bItemGetFlg5) {
					bItemGetFlg5 = true;
					return wLoopCnt;
				}
				break;
			case 6:
				if (!bItemGetFlg6) {
					bItemGetFlg6 = true;
					return wLoopCnt;
				}
				break;
			}
		}
		return 0;
	}
	
	// -----------------------------------------------------------------------
	// アイテムの位置調整
	// -----------------------------------------------------------------------
	protected void itemIconPosition(GameObject targetObj, int itemNo) {
		// Slot 0 or above 6 leaves the position unchanged; the scale is reset in every case.
		switch (itemNo) {
		case 1:
			targetObj.transform.localPosition = v3IconPosition1;
			break;
		case 2:
			targetObj.transform.localPosition = v3IconPosition2;
			break;
		case 3:
			targetObj.transform.localPosition = v3IconPosition3;
			break;
		case 4:
			targetObj.transform.localPosition = v3IconPosition4;
			break;
		case 5:
			targetObj.transform.localPosition = v3IconPosition5;
			break;
		case 6:
			targetObj.transform.localPosition = v3IconPosition6;
			break;
		}
		targetObj.transform.localScale = v3IconScale;
	}
	
	// -----------------------------------------------------------------------
	// アイテム選択をかける
	// -----------------------------------------------------------------------
	protected void chgItemChoiceBg(bool bActive, int itemNo) {
		goItemChoiceBg.gameObject.SetActive(bActive);
	}

	protected void ofItemIconChoiceOtherBg(int itemNo) {
		goItemChoiceBg.gameObject.SetActive(false);
	}

	// -----------------------------------------------------------------------
	// 使ったアイテム処理
	// -----------------------------------------------------------------------
	protected void costItemIcon(GameObject targetObj, GameButtonManager targetGbm) {
		// Hides the icon and frees its header slot, read from the button's intArgument, so
		// itemGetNo can hand the slot out again. For example, an icon in slot 2 clears
		// bItemGetFlg2. The icon is only deactivated, and the item*GetFlg field stays set.
		int itemNo = targetGbm.intArgument;
		targetObj.gameObject.SetActive(false);
		
		switch (itemNo) {
		case 1:
			bItemGetFlg1 = false;
			break;
		case 2:
			bItemGetFlg2 = false;
			break;
		case 3:
			bItemGetFlg3 = false;
			break;
		case 4:
			bItemGetFlg4 = false;
			break;
		case 5:
			bItemGetFlg5 = false;
			break;
		case 6:
			bItemGetFlg6 = false;
			break;
		}
	}
	
	
	//-----------------------------------------------------------------
	// 会話----------------------------------------
	//-----------------------------------------------------------------
	protected GameObject goSerifFotter;
	protected GameObject goSerifFotterBtn;
	protected GameButtonManager gbmSerifFotter;
	protected GameObject goSerif;
	protected UISprite uisSerif;

	protected void baseSerifProgress(string[] argumentArr) {
		// argumentArr[0] equal to 1 ends the conversation; any other number shows the sprite named
		// by argumentArr[1]. int.Parse throws if argumentArr[0] is not numeric.
		int endFlg = int.Parse(argumentArr[0]);
		
		// 会話の終了処理
		if (endFlg == 1) {
			// When the conversation ends, the speaker is hidden rather than destroyed. In stage 1
			// the help is shown the first time instead of restoring the footer, and the bubble is
			// destroyed so the next callSerif chooses its prefab again.
			goTalkPerson.SetActive(false);
			if (GameinfoScript.challengeStageNum == 1 && !bFirstHelpFlg) {
				// ここでヘルプ
				showHelp();
			} else {
				setFotterButton();
			}

			Destroy(goSerif);
			goSerif = null;
			goSerifFotter.SetActive(false);
			
			Resources.UnloadUnusedAssets();
			goFooter.SetActive(true);
			return;
		}
		
		// The footer stays hidden for the whole conversation and is shown again when it ends.
		goFooter.SetActive(false);
		
		string fileName = argumentArr[1];

		if (!goSerifFotter) {
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/FooterSerif", typeof(GameObject));
			goSerifFotter = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
			ajustInstantiateObj(goSerifFotter, goUIPanel, new Vector3(0f, 0f, 0f));
			
			goSerifFotterBtn = goSerifFotter.transform.FindChild("FooterBtn").gameObject;
			gbmSerifFotter = (GameButtonManager)goSerifFotterBtn.GetComponent("GameButtonManager");
		} else {
			goSerifFotter.SetActive(true);
		}
		
		// The footer button's intArgument counts the lines shown. It is not reset here, not even
		// when the conversation ends.
		gbmSerifFotter.intArgument ++;
		callSerif(fileName, "Serif");
		setFotterButtonForZoom("Item1", 1);
	}
	
	protected void callSerif(string fileName, string loadPrefab) {
		// The prefab is chosen only when the bubble is first built. In stages 4 to 6 "Serif"
		// becomes Serif2, in stage 7 Serif3, and other names such as "SerifItem" are used as
		// given. Once built, the bubble is reused and only its sprite changes.
		if (!goSerif) {
			if (GameinfoScript.challengeStageNum >= 4 && GameinfoScript.challengeStageNum <= 6) {
				if (loadPrefab == "Serif") {
					loadPrefab = "Serif2";
				}
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
				goSerif = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);
				
				ajustInstantiateObj(goSerif, goUIPanel, new Vector3(0f, 0f, 0f));
				uisSerif = (UISprite)goSerif.GetComponent("UISprite");
			} else if (GameinfoScript.challengeStageNum == 7) {
				if (loadPrefab == "Serif") {
					loadPrefab = "Serif3";
				}
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
				goSerif = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);
				
				ajustInstantiateObj(goSerif, goUIPanel, new Vector3(0f, 0f, 0f));
				uisSerif = (UISprite)goSerif.GetComponent("UISprite");
			} else {
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
				goSerif = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);
				
				ajustInstantiateObj(goSerif, goUIPanel, new Vector3(0f, 0f, 0f));
				uisSerif = (UISprite)goSerif.GetComponent("UISprite");
			}
		} else {
			goSerif.SetActive(true);
		}
		
		uisSerif.spriteName = fileName;
	}

	//-----------------------------------------------------------------
	// ヘルプ ---------------------------------------
	//-----------------------------------------------------------------
	private GameObject HelpPanel;
	private GameObject resHelpPanel;
	private GameObject UIPanel;

	public void showHelp() {
		
		// Returns early during a zoom. Otherwise a new help panel is created on each call and both
		// footer buttons become cancels that call closeHelp.
		if (bZoomFlg) {
			return;
		}
		
		HelpPanel = (GameObject)Resources.Load("Prefabs/GameSecne/HelpPanel", typeof(GameObject));
		resHelpPanel = (GameObject)Instantiate(HelpPanel, this.transform.position,this.transform.rotation);		
		ajustInstantiateObj(resHelpPanel, goUIPanel, new Vector3(0f, 0f, 0f));
		
		uisFooterBtnLeftImg.spriteName = "common_Cancel";			
		gbmFooterBtnLeft.functionName = "closeHelp";
		gbmFooterBtnLeft.strArgument = string.Empty;
		gbmFooterBtnLeft.intArgument = 0;
		
		uisFooterBtnRightImg.spriteName = "common_Cancel";			
		gbmFooterBtnRight.functionName = "closeHelp";
		gbmFooterBtnRight.strArgument = string.Empty;
		gbmFooterBtnRight.intArgument = 0;
		
	}
	
	public void closeHelp() {
		
		// The first close in stage 1 marks the help as seen and places a pointer arrow at (245,
		// -295). Later closes skip this.
		if (GameinfoScript.challengeStageNum == 1 && !bFirstHelpFlg) {
			bFirstHelpFlg = true;
			loadArrow(new Vector3(245f, -295f, 0f));
		}
		
		AudioMng.instance.playSE("asCancelSE");
		// HelpPanel held only the loaded prefab, so nulling it after destroying the instance lets
		// UnloadUnusedAssets release it.
		Destroy(resHelpPanel);	
		HelpPanel = null;
		Resources.UnloadUnusedAssets();
		
		setFotterButton();
	}

	//-----------------------------------------------------------------
	// 鎧変数 ---------------------------------------
	//-----------------------------------------------------------------
	public void baseArmorMaskClick(string actType) {
		// A toggle: the button's strArgument is flipped to the opposite action, so clicks
		// alternate between Up and Down. Any other actType only plays the sound.
		AudioMng.instance.playSE("asFireWoodSE");
		if (actType == "Up") {
			uisArmorMask.spriteName = "bg2_ZmWall_ZmArmorFaceUp";
			gbmArmorMask.strArgument = "Down";
		} else if (actType == "Down") {
			uisArmorMask.spriteName = "bg2_ZmWall_ZmArmorFaceDown";
			gbmArmorMask.strArgument = "Up";
		}
	}
	
	//-----------------------------------------------------------------
	// 鍋変数 ---------------------------------------
	//-----------------------------------------------------------------
	public void baseNabeClick(string actType) {
		// Same toggle pattern as the armor mask, for the pot lid.
		AudioMng.instance.playSE("asPanSE");
		if (actType == "Up") {
			uisZmNabe.spriteName = "bg3_ZmDesk_NabeUp";
			gbmZmNabe.strArgument = "Down";
		} else if (actType == "Down") {
			uisZmNabe.spriteName = "bg3_ZmDesk_NabeDown";
			gbmZmNabe.strArgument = "Up";
		}
	}
	
	//-----------------------------------------------------------------
	// 図鑑変数 ---------------------------------------
	//-----------------------------------------------------------------
	public void baseLibraryShelfClick(string actType, bool keyFlg) {
		
		// While bShelfLockFlg is set, only the locked sound plays. Once unlocked, Open shows the
		// pulled-out drawer and Close hides it, and each flips the button's argument and the lock
		// sprite.
		if (bShelfLockFlg) {
			AudioMng.instance.playSE("asShelfLockSE");
			return;
		} else {
			AudioMng.instance.playSE("asShelfOpenSE");
			if (actType == "Close") {
				goZmPullOut.SetActive(false);
				gbmZmPullOut.strArgument = "Open";
				uisLibraryShelfLock.spriteName = "bg4_ZmShelf_Lock";
			} else if (actType == "Open") {
				goZmPullOut.SetActive(true);
				gbmZmPullOut.strArgument = "Close";
				uisLibraryShelfLock.spriteName = "bg4_ZmShelf_OpenLock";
			}
		}
	}
	
	public void baseCushionClick(string actType) {
		// Same toggle pattern, for the cushion in view 6.
		AudioMng.instance.playSE("asCushionSE");
		if (actType == "Up") {
			uisCushion.spriteName = "bg6_CushionUp";
			gbmCushion.strArgument = "Down";
		} else if (actType == "Down") {
			uisCushion.spriteName = "bg6_CushionDown";
			gbmCushion.strArgument = "Up";
		}
	}
	
	public void baseTrunkClick(string actType) {
		
		// While locked, only the locked sound plays. Once unlocked, Open shows the open sprite and
		// hides the padlock, and Close shows the closed sprite; each flips the button's argument.
		if (bTrunkLockFlg) {
			AudioMng.instance.playSE("asTrunkLockSE");
			return;
		} else {
			AudioMng.instance.playSE("asBoxOpenSE");
			if (actType == "Close") {
				uisZmTrunkCover.spriteName = "bg6_ZmTrunkClose";
				gbmZmTrunkCover.strArgument = "Open";
				if (bTrunkLockFlg) {
					goZmTrunkLockOnCover.SetActive(true);
				}
			} else if (actType == "Open") {
				uisZmTrunkCover.spriteName = "bg6_ZmTrunkOpen";
				gbmZmTrunkCover.strArgument = "Close";
				goZmTrunkLockOnCover.SetActive(false);
			}
		}
	}
	
	// ロック
	public void baseInputLockPanel(string[] argumentArr, string strLockWord) {
		
		// Ignored once the trunk is unlocked, so the dials stay on the solved code.
		if (!bTrunkLockFlg) {
			return;
		}
		
		AudioMng.instance.playSE("asSafeButtonSE");
		int intMaxLock = 9;
		
		// argumentArr[0] picks dial 1 to 4. argumentArr[1] is "down" (add 1, 9 wraps to 0) or "up"
		// (subtract 1, 0 wraps to 9); other values change no digit, but the code is still checked.
		int intArgument = int.Parse(argumentArr[0]);
		string strArgument = argumentArr[1];
		
		if (strArgument == "down") {
			switch (intArgument) {
			case 1:
				iLockNumber1 ++;
				if (iLockNumber1 > intMaxLock) {iLockNumber1 = 0;}
				uisZmLockNum1.spriteName = "BoxLock_Number" + iLockNumber1.ToString();
				break;
			case 2:
				iLockNumber2 ++;
				if (iLockNumber2 > intMaxLock) {iLockNumber2 = 0;}
				uisZmLockNum2.spriteName = "BoxLock_Number" + iLockNumber2.ToString();
				break;
			case 3:
				iLockNumber3 ++;
				if (iLockNumber3 > intMaxLock) {iLockNumber3 = 0;}
				uisZmLockNum3.spriteName = "BoxLock_Number" + iLockNumber3.ToString();
				break;
			case 4:
				iLockNumber4 ++;
				if (iLockNumber4 > intMaxLock) {iLockNumber4 = 0;}
				uisZmLockNum4.spriteName = "BoxLock_Number" + iLockNumber4.ToString();
				break;
			}
		} else if (strArgument == "up") {
			switch (intArgument) {
			case 1:
				iLockNumber1 --;
				if (iLockNumber1 < 0) {iLockNumber1 = intMaxLock;}
				uisZmLockNum1.spriteName = "BoxLock_Number" + iLockNumber1.ToString();
				break;
			case 2:
				iLockNumber2 --;
				if (iLockNumber2 < 0) {iLockNumber2 = intMaxLock;}
				uisZmLockNum2.spriteName = "BoxLock_Number" + iLockNumber2.ToString();
				break;
			case 3:
				iLockNumber3 --;
				if (iLockNumber3 < 0) {iLockNumber3 = intMaxLock;}
				uisZmLockNum3.spriteName = "BoxLock_Number" + iLockNumber3.ToString();
				break;
			case 4:
				iLockNumber4 --;
				if (iLockNumber4 < 0) {iLockNumber4 = intMaxLock;}
				uisZmLockNum4.spriteName = "BoxLock_Number" + iLockNumber4.ToString();
				break;
			}
		}
		
		// Digits are joined left to right into a four-character string and compared with
		// strLockWord; for example, 3, 0, 7, 1 gives "3071". Each dial sprite is
		// BoxLock_Number<digit>.
		strLockText = iLockNumber1.ToString() + iLockNumber2.ToString() + iLockNumber3.ToString() + iLockNumber4.ToString();
		if (strLockWord == strLockText) {
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// On a match the trunk unlocks and the dial zoom is replaced by the trunk zoom. The
			// item in item2IconObj, if it exists, is consumed and its header slot freed.
			bTrunkLockFlg = false;
			goZmTrunkLock.SetActive(false);
			baseZoomStartClick("Trunk", 1);
			
			// アイテムを消費
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			if (item2IconObj) {
				costItemIcon(item2IconObj, item2IconGbm);
			}
		}
	}
	
	// ロック
	protected string strLockText = "0000";
	protected string strLockShelfText = "0000";
	
	public void baseInputLockPanelShelf(string[] argumentArr, string strLockWord) {
		
		// Ignored once the shelf is unlocked.
		if (!bShelfLockFlg) {
			return;
		}
		
		AudioMng.instance.playSE("asSafeButtonSE");
		int intMaxLock = 9;
		
		int intArgument = int.Parse(argumentArr[0]);
		string strArgument = argumentArr[1];
		
		if (strArgument == "down") {
			switch (intArgument) {
			case 1:
				iLockShelfNumber1 ++;
				if (iLockShelfNumber1 > intMaxLock) {iLockShelfNumber1 = 0;}
				uisZmLockShelfNum1.spriteName = "BoxLock_Number" + iLockShelfNumber1.ToString();
				break;
			case 2:
				iLockShelfNumber2 ++;
				if (iLockShelfNumber2 > intMaxLock) {iLockShelfNumber2 = 0;}
				uisZmLockShelfNum2.spriteName = "BoxLock_Number" + iLockShelfNumber2.ToString();
				break;
			case 3:
				iLockShelfNumber3 ++;
				if (iLockShelfNumber3 > intMaxLock) {iLockShelfNumber3 = 0;}
				uisZmLockShelfNum3.spriteName = "BoxLock_Number" + iLockShelfNumber3.ToString();
				break;
			case 4:
				iLockShelfNumber4 ++;
				if (iLockShelfNumber4 > intMaxLock) {iLockShelfNumber4 = 0;}
				uisZmLockShelfNum4.spriteName = "BoxLock_Number" + iLockShelfNumber4.ToString();
				break;
			}
		} else if (strArgument == "up") {
			switch (intArgument) {
			case 1:
				iLockShelfNumber1 --;
				if (iLockShelfNumber1 < 0) {iLockShelfNumber1 = intMaxLock;}
				uisZmLockShelfNum1.spriteName = "BoxLock_Number" + iLockShelfNumber1.ToString();
				break;
			case 2:
				iLockShelfNumber2 --;
				if (iLockShelfNumber2 < 0) {iLockShelfNumber2 = intMaxLock;}
				uisZmLockShelfNum2.spriteName = "BoxLock_Number" + iLockShelfNumber2.ToString();
				break;
			case 3:
				iLockShelfNumber3 --;
				if (iLockShelfNumber3 < 0) {iLockShelfNumber3 = intMaxLock;}
				uisZmLockShelfNum3.spriteName = "BoxLock_Number" + iLockShelfNumber3.ToString();
				break;
			case 4:
				iLockShelfNumber4 --;
				if (iLockShelfNumber4 < 0) {iLockShelfNumber4 = intMaxLock;}
				uisZmLockShelfNum4.spriteName = "BoxLock_Number" + iLockShelfNumber4.ToString();
				break;
			}
		}
		// In stage 1 the dials still turn, but the code is not compared while iGallery1Flg is 0,
		// so the right digits do nothing before then.
		if (iGallery1Flg == 0 && GameinfoScript.challengeStageNum == 1) {
			return;
		}
		strLockShelfText = iLockShelfNumber1.ToString() + iLockShelfNumber2.ToString() + iLockShelfNumber3.ToString() + iLockShelfNumber4.ToString();
		
		// On a match the shelf unlocks and its zoom reopens. The key's BoxCollider inside that
		// zoom is then disabled, so the key no longer responds to taps.
		if (strLockWord == strLockShelfText) {
			bShelfLockFlg = false;
			goZmLibraryShelfLock.SetActive(false);
			baseZoomStartClick("LibraryShelf", 1);
							
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			goZmPullOutKey = goZmLibraryShelf.transform.FindChild("ZmPullOutKey").gameObject;
			bcZmPullOutKey = goZmPullOutKey.GetComponent<BoxCollider>();
			bcZmPullOutKey.enabled = false;
		}
	}
	
	// 矢印
	protected void loadArrow(Vector3 pos) {
		// A new arrow is created on every call and overwrites the reference, so destroyArrow
		// removes only the latest one.
		goArrowLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Arrow", typeof(GameObject));
		goArrow = (GameObject)Instantiate(goArrowLoad, this.transform.position,this.transform.rotation);	
		ajustInstantiateObj(goArrow, goUIPanel, pos);
	}
	
	protected void destroyArrow() {
		if (goArrow) {
			Destroy(goArrow);
			goArrowLoad = null;
			goArrow = null;
		}
	}
	
	// ギャラリー取得
	protected void galleryGet(int galleryNo) {
		// Shows a popup whose message sprite is GalleryGetText_<no> and whose button carries the
		// number, and destroys the gallery item. For numbers 2 to 4 the unlock is saved in
		// PlayerPrefs as Gallery<no>Flg and mirrored in the field; other numbers are shown but not
		// saved here.
		AudioMng.instance.playSE("asItemGetSE");
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
		goGalleryGet = (GameObject)Instantiate(goLoadPrefab, this.transform.position,this.transform.rotation);				
		ajustInstantiateObj(goGalleryGet, goUIPanel, new Vector3(0f, 0f, 0f));
		
		goGalleryGetButton = goGalleryGet.transform.FindChild("Button").gameObject;
		gbmGalleryGetButton = (GameButtonManager)goGalleryGetButton.GetComponent("GameButtonManager");
		gbmGalleryGetButton.intArgument = galleryNo;
		goGalleryGetText = goGalleryGet.transform.FindChild("Message").gameObject;
		uisGalleryGetText = (UISprite)goGalleryGetText.GetComponent("UISprite");
		uisGalleryGetText.spriteName = "GalleryGetText_" + galleryNo.ToString();

		Destroy(goGalleryItem);
		goGalleryItem = null;
		
		switch(galleryNo) {
		case 2:
			PlayerPrefs.SetInt("Gallery2Flg",1);
			iGallery2Flg = 1;
			break;
		case 3:
			PlayerPrefs.SetInt("Gallery3Flg",1);
			iGallery3Flg = 1;
			break;
		case 4:
			PlayerPrefs.SetInt("Gallery4Flg",1);
			iGallery4Flg = 1;
			break;
		}
		
	}

	//ギャラリー取得表示消滅
	protected void delGalleryGetObj() {		
		// Dropping the reference lets UnloadUnusedAssets release the popup's assets.
		Destroy(goGalleryGet);
		goGalleryGet = null;
		Resources.UnloadUnusedAssets();
	}
	
	
	//------------------------------------------
	// 色ボックス
	//------------------------------------------
	protected void baseBoxClick(string clickPos) {
		// Each tap moves that window's colour through 1 to 4 and then to 0, which disables the
		// sprite. For example, 4 becomes 5, exceeds maxColorNum and resets to 0. Unknown positions
		// only play the sound.
		AudioMng.instance.playSE("asSafeButtonSE");
		switch (clickPos) {
		case "UpperLeft":
			iBoxColor1 ++;
			if (iBoxColor1 > maxColorNum) {
				iBoxColor1 = 0;
				uisBoxColorUpperLeft.enabled = false;
			} else {
				uisBoxColorUpperLeft.enabled = true;
				uisBoxColorUpperLeft.spriteName = changeSpriteName(iBoxColor1);
			}
			break;
		case "LowerLeft":
			iBoxColor2 ++;
			if (iBoxColor2 > maxColorNum) {
				iBoxColor2 = 0;
				uisBoxColorLowerLeft.enabled = false;
			} else {
				uisBoxColorLowerLeft.enabled = true;
				uisBoxColorLowerLeft.spriteName = changeSpriteName(iBoxColor2);
			}
			break;
		case "UpperRight":
			iBoxColor3 ++;
			if (iBoxColor3 > maxColorNum) {
				iBoxColor3 = 0;
				uisBoxColorUpperRight.enabled = false;
			} else {
				uisBoxColorUpperRight.enabled = true;
				uisBoxColorUpperRight.spriteName = changeSpriteName(iBoxColor3);
			}
			break;
		case "LowerRight":
			iBoxColor4 ++;
			if (iBoxColor4 > maxColorNum) {
				iBoxColor4 = 0;
				uisBoxColorLowerRight.enabled = false;
			} else {
				uisBoxColorLowerRight.enabled = true;
				uisBoxColorLowerRight.spriteName = changeSpriteName(iBoxColor4);
			}
			break;
		}
	}
	protected string strLockWordBox = string.Empty;		// 箱のロックスタンバイ用
	protected string strLockTextBox = "0000";		// 箱のロック判定用
	
	protected string changeSpriteName(int colorNo) {
		// Returns stg2_bg6ZmBox plus the colour name, e.g. 3 gives stg2_bg6ZmBoxPurple. 0 or any
		// number outside 1 to 4 returns the bare prefix.
		string res = "stg2_bg6ZmBox";
		switch (colorNo) {
		case 1:
			res += "Red";
			break;
		case 2:
			res += "Green";
			break;
		case 3:
			res += "Purple";
			break;
		case 4:
			res += "Yellow";
			break;
		}
		return res;
	}
	
	protected void monsyoClick() {
		AudioMng.instance.playSE("asDoorLockSE");
	}
	
	
}
