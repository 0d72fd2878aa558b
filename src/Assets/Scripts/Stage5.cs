/*
 * Runs one stage scene as a Unity component. Awake sets the stage's starting lock flags, reads two
 * gallery flags from PlayerPrefs and opens the first dialogue. The private handlers take string,
 * string-array or int arguments, pass most work to base-class counterparts, then add this stage's
 * own objects. Those objects are loaded from Resources on first use, cached in base-class fields
 * and only reactivated after that, so each handler tests the cached reference before loading. Zoom
 * handlers can chain into each other: taking a stone reopens the shelf zoom, and leaving some
 * zooms opens another. serifProgress turns a dialogue step number into a text file name and end
 * flag for the base dialogue code.
 */
using System;
using System.Collections;
using UnityEngine;

public class Stage5 : StageObj5
{
	/// <summary>
	/// Text resource name passed to baseSerifProgress. It keeps its last value when a dialogue step
	/// does not set it.
	/// </summary>
	private string fileName;

	/// <summary>
	/// 0 while a dialogue continues and 1 on a closing step. It is sent as the string "0" or "1"
	/// next to fileName.
	/// </summary>
	private int endFlg;

	private void Awake()
	{
		// The lock and key flags are set after base.stageStart, so these values are the ones in
		// place when Awake returns.
		base.iHintMaxPage = 3;
		base.objAwake();
		base.stageStart();
		base.bTrunkLockFlg = true;
		base.keyFlg = true;
		base.bShelfLockFlg = true;
		base.panelViewNumber = 3;
		GameinfoScript.challengeStageNum = 5;
		// Starts dialogue step 1, the opening speaker's first text.
		this.serifProgress(1);
		// FindChild returns null if "View3" is missing, and .gameObject would then throw.
		base.goPanelView3 = base.goUIPanel.transform.FindChild("View3").gameObject;
		// Both gallery flags default to 0 and are read only here. trunkClick and inputLockPanel
		// test these copies, so a PlayerPrefs change later in the stage is not seen by them.
		base.iGallery3Flg = PlayerPrefs.GetInt("Gallery3Flg", 0);
		base.iGallery4Flg = PlayerPrefs.GetInt("Gallery4Flg", 0);
	}

	private void Update()
	{
		base.baseUpdate();
	}

	private void footerViewChangeClick(int paramViewNumber)
	{
		// The base call runs first, then view 1, 4 or 6 gets its extra objects. Each paper is
		// loaded only while its cached field tests false under Unity's null check, so revisiting a
		// view never makes a duplicate.
		base.baseFooterViewChangeClick(paramViewNumber);
		if (paramViewNumber == 1)
		{
			if (!base.goPaper5)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/Paper5", typeof(GameObject));
				base.goPaper5 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goPaper5, base.goPanelView1, new Vector3(0f, 0f, 0f));
			}
			// bRedDelFlg records that "Red" was destroyed. Without it a second visit would call
			// FindChild on a child that no longer exists and throw.
			if (!base.bRedDelFlg)
			{
				base.goRed = base.goPanelView1.transform.FindChild("Red").gameObject;
				UnityEngine.Object.Destroy(base.goRed);
				base.goRed = null;
				base.bRedDelFlg = true;
			}
		}
		else if (paramViewNumber == 4)
		{
			if (!base.goPaper3)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/Paper3", typeof(GameObject));
				base.goPaper3 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goPaper3, base.goPanelView4, new Vector3(0f, 0f, 0f));
				// uisPaper3 is set only here, so paperClick depends on view 4 having been shown at
				// least once.
				base.uisPaper3 = (UISprite)base.goPaper3.GetComponent("UISprite");
			}
		}
		else if (paramViewNumber == 6)
		{
			if (!base.goFirePlaceWood)
			{
				this.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Wood", typeof(GameObject));
				base.goFirePlaceWood = (GameObject)UnityEngine.Object.Instantiate(this.goLoadPrefab, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goFirePlaceWood, base.goPanelView6, new Vector3(0f, 0f, 0f));
			}
			if (!base.goPaper2)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/Paper2", typeof(GameObject));
				base.goPaper2 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goPaper2, base.goPanelView6, new Vector3(0f, 0f, 0f));
			}
		}
	}

	private void doorClick()
	{
		base.baseDoorClick();
	}

	/// <summary>
	/// An item already taken returns before anything else runs, so the icon, the shelf zoom and the
	/// sound are not repeated.
	/// </summary>
	private void itemGet(string itemType)
	{
		switch (itemType)
		{
		case "Item1":
			if (base.item1GetFlg)
			{
				return;
			}
			base.iconSpriteName = "Iconitem_stg5_StoneYellow";
			UnityEngine.Object.Destroy(base.goYellowStone);
			base.goYellowStone = null;
			break;
		case "Item2":
			if (base.item2GetFlg)
			{
				return;
			}
			base.iconSpriteName = "Iconitem_stg5_StoneRed";
			// Item2 also hides its zoom object goZmItem2 before the shelf stone is destroyed.
			this.goZmItem2.SetActive(false);
			UnityEngine.Object.Destroy(base.goRedStone);
			base.goRedStone = null;
			break;
		case "Item3":
			if (base.item3GetFlg)
			{
				return;
			}
			base.iconSpriteName = "Iconitem_stg5_StoneGreen";
			UnityEngine.Object.Destroy(base.goGreenStone);
			base.goGreenStone = null;
			break;
		case "Item4":
			if (base.item4GetFlg)
			{
				return;
			}
			base.iconSpriteName = "Iconitem_stg5_StoneBlue";
			UnityEngine.Object.Destroy(base.goBlueStone);
			base.goBlueStone = null;
			break;
		}
		base.baseItemGet(itemType, base.iconSpriteName);
		// After any of the four stones is taken, the shelf zoom is reopened with item number "1",
		// the same argument form zoomStartClick parses.
		if (itemType == "Item1" || itemType == "Item2" || itemType == "Item3" || itemType == "Item4")
		{
			string[] argumentArr = new string[2]
			{
				"1",
				"LibraryShelf"
			};
			this.zoomStartClick(argumentArr);
		}
		AudioMng.instance.playSE("asItemGetSE");
	}

	private void itemChoiceOn(string[] argumentArr)
	{
		base.baseItemChoiceOn(argumentArr);
	}

	private void magicChoiceOn(int magicType)
	{
		base.baseMagicChoiceOn(magicType);
	}

	/// <summary>
	/// argumentArr[0] must be an integer string, because int.Parse throws on anything else.
	/// argumentArr[1] picks the zoom case.
	/// </summary>
	private void zoomStartClick(string[] argumentArr)
	{
		int itemNo = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		// Every stage zoom object is hidden first, so only the one chosen below is visible
		// afterwards.
		this.zmObjAllNoneActive();
		base.baseZoomStartClick(zoomType, itemNo);
		switch (zoomType)
		{
		case "Armor":
			// The Armor zoom hides goStick and shows Paper4_1. It creates Paper4_1 on first use
			// and reactivates it later.
			base.goStick.SetActive(false);
			if (!base.goPaper4_1)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/Paper4_1", typeof(GameObject));
				base.goPaper4_1 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goPaper4_1, base.goZmArmor, new Vector3(0f, 0f, 0f));
			}
			else
			{
				base.goPaper4_1.SetActive(true);
			}
			break;
		case "ArmorLarge":
			if (!base.goPaper4)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/Paper4", typeof(GameObject));
				base.goPaper4 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goPaper4, base.goZmArmorLarge, new Vector3(0f, 0f, 0f));
			}
			break;
		case "Item1":
			base.uisZmItem1Img.spriteName = "item_stg5_StoneYellow";
			this.callSerif("TextItem_StoneYellow", "SerifItem");
			break;
		case "Item2":
			base.uisZmItem2Img.spriteName = "item_stg5_StoneRed";
			this.callSerif("TextItem_StoneRed", "SerifItem");
			break;
		case "Item3":
			base.uisZmItem3Img.spriteName = "item_stg5_StoneGreen";
			this.callSerif("TextItem_StoneGreen", "SerifItem");
			break;
		case "Item4":
			base.uisZmItem4Img.spriteName = "item_stg5_StoneBlue";
			this.callSerif("TextItem_StoneBlue", "SerifItem");
			break;
		case "Owl":
		case "Snake":
		case "Cat":
		case "Mouse":
			base.goZmPaper.SetActive(true);
			// The sprite name is built from the current view. With panelViewNumber 3 and zoomType
			// "Owl" the name is "stg5_bg3_ZmMemoOwl".
			base.uisZmPaper.spriteName = "stg5_bg" + base.panelViewNumber + "_ZmMemo" + zoomType;
			this.callZmBg();
			break;
		case "Frog":
			// bFrogZoomFlg marks the Frog zoom as open for paperClick. zoomEndClick clears it
			// again.
			base.bFrogZoomFlg = true;
			base.goZmPaper.SetActive(true);
			// After the fire step has run, the Frog memo ends in "2", otherwise in "1". With
			// panelViewNumber 4 that gives "stg5_bg4_ZmMemoFrog2" or "stg5_bg4_ZmMemoFrog1".
			if (base.bFrogFireFlg)
			{
				base.uisZmPaper.spriteName = "stg5_bg" + base.panelViewNumber + "_ZmMemo" + zoomType + "2";
			}
			else
			{
				base.uisZmPaper.spriteName = "stg5_bg" + base.panelViewNumber + "_ZmMemo" + zoomType + "1";
			}
			this.callZmBg();
			break;
		case "FirePlace":
			base.goZmFirePlaceWood.SetActive(true);
			break;
		case "LibraryShelfLock":
			if (!base.goZmLibraryShelfLockMessage)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/LibraryShelfLockMessage", typeof(GameObject));
				base.goZmLibraryShelfLockMessage = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goZmLibraryShelfLockMessage, base.goZmLibraryShelfLock, new Vector3(0f, 0f, 0f));
			}
			else
			{
				base.goZmLibraryShelfLockMessage.SetActive(true);
			}
			break;
		case "Tenbin":
			if (!base.goZmTenbin)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmTenbin", typeof(GameObject));
				base.goZmTenbin = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goZmTenbin, base.goPanelZoom, new Vector3(0f, 0f, 0f));
				// Child objects under the new instance are looked up once and stored in base
				// fields. The Tenbin sub-methods of the base class reach the pans and stones
				// through those fields.
				base.goTenbinSaraL = base.goZmTenbin.transform.FindChild("tenbinLeft").gameObject;
				base.goTenbinSaraR = base.goZmTenbin.transform.FindChild("tenbinRight").gameObject;
				base.bcTenbinSaraL = base.goTenbinSaraL.GetComponent<BoxCollider>();
				base.bcTenbinSaraR = base.goTenbinSaraR.GetComponent<BoxCollider>();
				base.goStoneL = base.goTenbinSaraL.transform.FindChild("StoneL").gameObject;
				base.goStoneR = base.goTenbinSaraR.transform.FindChild("StoneR").gameObject;
				base.uisStoneL = (UISprite)base.goStoneL.GetComponent("UISprite");
				base.uisStoneR = (UISprite)base.goStoneR.GetComponent("UISprite");
				base.gbmStoneL = (GameButtonManager)base.goStoneL.GetComponent("GameButtonManager");
				base.gbmStoneR = (GameButtonManager)base.goStoneR.GetComponent("GameButtonManager");
				base.goTenbinHari = base.goZmTenbin.transform.FindChild("tenbinHari").gameObject;
			}
			else
			{
				base.goZmTenbin.SetActive(true);
			}
			this.callZmBg();
			break;
		case "Box":
			if (!base.goZmBoxSt5)
			{
				this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmBoxStage5", typeof(GameObject));
				base.goZmBoxSt5 = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goZmBoxSt5, base.goPanelZoom, new Vector3(0f, 0f, 0f));
				base.uisZmBoxSt5 = (UISprite)base.goZmBoxSt5.GetComponent("UISprite");
				base.goBoxFrameSt5 = base.goZmBoxSt5.transform.FindChild("Frame").gameObject;
				base.uisZmBoxFrameSt5 = (UISprite)base.goBoxFrameSt5.GetComponent("UISprite");
				base.goBoxColorLeft = base.goZmBoxSt5.transform.FindChild("Left").gameObject;
				base.uisBoxColorLeft = (UISprite)base.goBoxColorLeft.GetComponent("UISprite");
				base.goBoxColorLeftMiddle = base.goZmBoxSt5.transform.FindChild("LeftMiddle").gameObject;
				base.uisBoxColorLeftMiddle = (UISprite)base.goBoxColorLeftMiddle.GetComponent("UISprite");
				base.goBoxColorRight = base.goZmBoxSt5.transform.FindChild("Right").gameObject;
				base.uisBoxColorRight = (UISprite)base.goBoxColorRight.GetComponent("UISprite");
				base.goBoxColorRightMiddle = base.goZmBoxSt5.transform.FindChild("RightMiddle").gameObject;
				base.uisBoxColorRightMiddle = (UISprite)base.goBoxColorRightMiddle.GetComponent("UISprite");
				// All four colour slots start hidden, which matches a colour index of 0 in
				// BoxClick.
				base.uisBoxColorLeft.enabled = false;
				base.uisBoxColorLeftMiddle.enabled = false;
				base.uisBoxColorRight.enabled = false;
				base.uisBoxColorRightMiddle.enabled = false;
				base.goBoxSnow = base.goZmBoxSt5.transform.FindChild("Snow").gameObject;
			}
			else
			{
				base.goZmBoxSt5.SetActive(true);
			}
			this.callZmBg();
			break;
		}
		// Releases assets loaded through Resources.Load that nothing references any more, such as
		// the template prefabs once they have been instantiated.
		Resources.UnloadUnusedAssets();
	}

	private void zoomEndClick(string[] argumentArr)
	{
		int itemNo = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		base.baseZoomEndClick(zoomType, itemNo);
		// Cleared for every zoom type, so paperClick stops reacting once any zoom closes.
		base.bFrogZoomFlg = false;
		switch (zoomType)
		{
		case "Item1":
			// An item zoom opened from the shelf goes back to the shelf while that stone is still
			// there. After the stone is taken, the zoom simply closes.
			if (!base.item1GetFlg)
			{
				string[] argumentArr2 = new string[2]
				{
					"1",
					"LibraryShelf"
				};
				this.zoomStartClick(argumentArr2);
			}
			break;
		case "Item2":
			if (!base.item2GetFlg)
			{
				string[] argumentArr2 = new string[2]
				{
					"1",
					"LibraryShelf"
				};
				this.zoomStartClick(argumentArr2);
			}
			break;
		case "Item3":
			if (!base.item3GetFlg)
			{
				string[] argumentArr2 = new string[2]
				{
					"1",
					"LibraryShelf"
				};
				this.zoomStartClick(argumentArr2);
			}
			break;
		case "Item4":
			if (!base.item4GetFlg)
			{
				string[] argumentArr2 = new string[2]
				{
					"1",
					"LibraryShelf"
				};
				this.zoomStartClick(argumentArr2);
			}
			break;
		case "Armor":
			// Closing the Armor zoom shows view 2 again and hides any open dialogue window.
			base.goPanelView2.SetActive(true);
			base.goZmArmor.SetActive(false);
			if (base.goSerif)
			{
				base.goSerif.SetActive(false);
			}
			break;
		case "Owl":
		case "Snake":
		case "Cat":
		case "Frog":
		case "Mouse":
			base.goZmPaper.SetActive(false);
			// Closing the Snake memo opens the ArmorLarge zoom. The other memo types only hide the
			// paper.
			if (zoomType == "Snake")
			{
				string[] argumentArr2 = new string[2]
				{
					"1",
					"ArmorLarge"
				};
				this.zoomStartClick(argumentArr2);
			}
			break;
		case "Tenbin":
			base.goZmTenbin.SetActive(false);
			break;
		case "Box":
			base.goZmBoxSt5.SetActive(false);
			break;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The stage's zoom objects may not exist yet, so each one is hidden only after a Unity null
	/// check.
	/// </summary>
	private void zmObjAllNoneActive()
	{
		base.baseZmObjAllNoneActive();
		if (base.goZmTenbin)
		{
			base.goZmTenbin.SetActive(false);
		}
		if (base.goZmPaper)
		{
			base.goZmPaper.SetActive(false);
		}
		if (base.goZmBoxSt5)
		{
			base.goZmBoxSt5.SetActive(false);
		}
	}

	private void paperClick()
	{
		// Runs only while magic 1 is chosen and the Frog zoom is open. It switches both the zoom
		// memo and the view-4 paper to their fired sprites and sets bFrogFireFlg, so later Frog
		// zooms use the "2" sprite.
		if (base.bMagic1ChoiceFlg && base.bFrogZoomFlg)
		{
			base.uisZmPaper.spriteName = "stg5_bg4_ZmMemoFrog2";
			base.uisPaper3.spriteName = "stg5_bg4_MemoFrog2";
			AudioMng.instance.playSE("asMagicFireSE");
			base.bFrogFireFlg = true;
		}
	}

	/// <summary>
	/// Each case sets fileName and endFlg for one dialogue step, then the shared call below sends
	/// them on. Cases 1, 21, 31, 350, 41, 51, 61, 101, 104 and 105 destroy or replace the dialogue
	/// window. The closing cases 4, 22, 32, 351, 42, 52 and 62 only set endFlg to 1 and reuse the
	/// previous fileName.
	/// </summary>
	private void serifProgress(int serifNo)
	{
		switch (serifNo)
		{
		case 1:
			this.callTalkObj("Teacher");
			this.changeFace("Teacher", "Default");
			this.fileName = "TextChara_stg5_OP1Teacher";
			this.endFlg = 0;
			break;
		case 2:
			this.changeFace("Teacher", "Kiri");
			this.fileName = "TextChara_stg5_OP2Teacher";
			this.endFlg = 0;
			break;
		case 3:
			this.changeFace("Teacher", "Smile");
			this.fileName = "TextChara_stg5_OP3Teacher";
			this.endFlg = 0;
			break;
		case 4:
			this.endFlg = 1;
			break;
		case 21:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_Koutyou";
			// The step number is stored on the dialogue footer button's intArgument.
			this.gbmSerifFotter.intArgument = 21;
			this.endFlg = 0;
			this.callTalkObj("Koutyou");
			this.changeFace("Koutyou", "Think");
			break;
		case 22:
			this.endFlg = 1;
			break;
		case 31:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.callTalkObj("Teacher");
			this.fileName = "TextChara_stg5_Teacher";
			this.changeFace("Teacher", "Default");
			this.gbmSerifFotter.intArgument = 31;
			this.endFlg = 0;
			break;
		case 32:
			this.endFlg = 1;
			break;
		case 350:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_Black";
			this.gbmSerifFotter.intArgument = 350;
			this.endFlg = 0;
			this.callTalkObj("Black");
			this.changeFace("Black", "Think");
			break;
		case 351:
			this.endFlg = 1;
			break;
		case 41:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_Purple";
			this.gbmSerifFotter.intArgument = 41;
			this.endFlg = 0;
			this.callTalkObj("Purple");
			this.changeFace("Purple", "Think");
			break;
		case 42:
			this.endFlg = 1;
			break;
		case 51:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_Gold";
			this.gbmSerifFotter.intArgument = 51;
			this.endFlg = 0;
			this.callTalkObj("Gold");
			this.changeFace("Gold", "Think");
			break;
		case 52:
			this.endFlg = 1;
			break;
		case 61:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_Brother";
			this.gbmSerifFotter.intArgument = 61;
			this.endFlg = 0;
			this.callTalkObj("Brother");
			this.changeFace("Brother", "Why");
			break;
		case 62:
			this.endFlg = 1;
			break;
		case 101:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			this.fileName = "TextChara_stg5_ED1Ice";
			this.gbmSerifFotter.intArgument = 101;
			this.endFlg = 0;
			break;
		case 102:
			// Steps 102 and 103 keep the existing dialogue window and only change the text file
			// and the footer argument.
			this.fileName = "TextChara_stg5_ED2Ice";
			this.gbmSerifFotter.intArgument = 102;
			this.endFlg = 0;
			break;
		case 103:
			this.fileName = "TextChara_stg5_ED3Ice";
			this.gbmSerifFotter.intArgument = 103;
			this.endFlg = 0;
			break;
		case 104:
			UnityEngine.Object.Destroy(base.goSerif);
			base.goSerif = null;
			// Step 104 removes the dialogue window and shows the MagicalPicture instance on the UI
			// panel with a sound. The window is hidden again below, after the base call.
			this.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/MagicalPicture", typeof(GameObject));
			base.goMagicalPicture = (GameObject)UnityEngine.Object.Instantiate(this.goLoadPrefab, base.transform.position, base.transform.rotation);
			this.ajustInstantiateObj(base.goMagicalPicture, base.goUIPanel, new Vector3(0f, 0f, 0f));
			this.endFlg = 0;
			AudioMng.instance.playSE("asMagicSE");
			break;
		case 105:
			// Step 105 destroys the fairy, the picture, the dialogue window, the box zoom and the
			// zoom background, then clears their fields before starting the final speaker's lines.
			UnityEngine.Object.Destroy(base.goSnowFairy);
			UnityEngine.Object.Destroy(base.goMagicalPicture);
			UnityEngine.Object.Destroy(base.goSerif);
			UnityEngine.Object.Destroy(base.goZmBoxSt5);
			UnityEngine.Object.Destroy(base.goZoomBg);
			base.goSnowFairy = null;
			base.goMagicalPicture = null;
			base.goSerif = null;
			base.goZmBoxSt5 = null;
			base.goZoomBg = null;
			this.callTalkObj("Teacher");
			this.fileName = "TextChara_stg5_ED4Teacher";
			this.changeFace("Teacher", "Default");
			this.gbmSerifFotter.intArgument = 105;
			this.endFlg = 0;
			break;
		case 106:
			this.changeFace("Teacher", "Kiri");
			this.fileName = "TextChara_stg5_ED5Teacher";
			this.endFlg = 0;
			break;
		case 107:
			// Step 107 leaves endFlg as the previous step set it, which is 0 when it follows step
			// 106.
			this.changeFace("Teacher", "Default");
			this.fileName = "TextChara_stg5_ED6Teacher";
			break;
		case 108:
			// Step 108 starts the stageClear coroutine with 3 and returns before the shared
			// dialogue call, so no text is sent.
			base.StartCoroutine("stageClear", 3);
			return;
		}
		// A number that matches no case still reaches this point and resends the previous fileName
		// and endFlg. With endFlg 0 and file "TextChara_stg5_OP2Teacher" the array is {"0",
		// "TextChara_stg5_OP2Teacher"}.
		string[] argumentArr = new string[2] { this.endFlg.ToString(), this.fileName };
		base.baseSerifProgress(argumentArr);
		if (serifNo == 104)
		{
			// goSerif was destroyed in case 104, so this line needs baseSerifProgress to have
			// assigned a new window. Otherwise it throws.
			base.goSerif.SetActive(false);
		}
	}

	private void changeFace(string target, string expression)
	{
		base.baseChangeFace(target, expression);
	}

	private void descClick()
	{
	}

	private void armorMaskClick(string actType)
	{
		base.baseArmorMaskClick(actType);
	}

	private void nabeClick()
	{
	}

	private void libraryShelfClick(string actType)
	{
		base.baseLibraryShelfClick(actType, base.keyFlg);
		// Nothing stage-specific happens while the shelf is locked. When it is open, Close hides
		// whichever stones exist and Open shows every stone not yet taken.
		if (!base.bShelfLockFlg)
		{
			if (actType == "Close")
			{
				if (base.goYellowStone)
				{
					base.goYellowStone.SetActive(false);
				}
				if (base.goRedStone)
				{
					base.goRedStone.SetActive(false);
				}
				if (base.goGreenStone)
				{
					base.goGreenStone.SetActive(false);
				}
				if (base.goBlueStone)
				{
					base.goBlueStone.SetActive(false);
				}
			}
			else if (actType == "Open")
			{
				// Each stone is loaded under goZmLibraryShelf the first time and reactivated after
				// that. A taken stone is skipped because its item flag is set.
				if (!base.item1GetFlg)
				{
					if (!base.goYellowStone)
					{
						this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/YellowStone", typeof(GameObject));
						base.goYellowStone = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
						this.ajustInstantiateObj(base.goYellowStone, base.goZmLibraryShelf, new Vector3(0f, 0f, 0f));
					}
					else
					{
						base.goYellowStone.SetActive(true);
					}
				}
				if (!base.item2GetFlg)
				{
					if (!base.goRedStone)
					{
						this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/RedStone", typeof(GameObject));
						base.goRedStone = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
						this.ajustInstantiateObj(base.goRedStone, base.goZmLibraryShelf, new Vector3(0f, 0f, 0f));
					}
					else
					{
						base.goRedStone.SetActive(true);
					}
				}
				if (!base.item3GetFlg)
				{
					if (!base.goGreenStone)
					{
						this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/GreenStone", typeof(GameObject));
						base.goGreenStone = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
						this.ajustInstantiateObj(base.goGreenStone, base.goZmLibraryShelf, new Vector3(0f, 0f, 0f));
					}
					else
					{
						base.goGreenStone.SetActive(true);
					}
				}
				if (!base.item4GetFlg)
				{
					if (!base.goBlueStone)
					{
						this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/BlueStone", typeof(GameObject));
						base.goBlueStone = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
						this.ajustInstantiateObj(base.goBlueStone, base.goZmLibraryShelf, new Vector3(0f, 0f, 0f));
					}
					else
					{
						base.goBlueStone.SetActive(true);
					}
				}
			}
		}
	}

	private void cushionClick(string actType)
	{
		base.baseCushionClick(actType);
	}

	private void trunkClick(string actType)
	{
		base.baseTrunkClick(actType);
		// The gallery object appears only while Gallery3Flg is 1, Gallery4Flg is 0 and the trunk
		// is unlocked, all checked after the base trunk logic has run.
		if (actType == "Open" && base.iGallery3Flg == 1 && base.iGallery4Flg == 0 && !base.bTrunkLockFlg)
		{
			if (!base.goGalleryItem)
			{
				this.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleyItem4", typeof(GameObject));
				base.goGalleryItem = (GameObject)UnityEngine.Object.Instantiate(this.goLoadPrefab, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goGalleryItem, base.goZmTrunk, new Vector3(0f, 0f, 0f));
			}
			else
			{
				base.goGalleryItem.SetActive(true);
			}
		}
		else if (actType == "Close" && base.goGalleryItem)
		{
			base.goGalleryItem.SetActive(false);
		}
	}

	private void firePlaceClick()
	{
		// Requires magic 1. The burning-wood object is created at most once, because both its
		// field and bWoodFireFlg must be unset. The fire sound and the zoom fire object run on
		// every qualifying click.
		if (base.bMagic1ChoiceFlg)
		{
			if (!base.goFirePlaceWoodFire && !base.bWoodFireFlg)
			{
				this.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/WoodFire", typeof(GameObject));
				base.goFirePlaceWoodFire = (GameObject)UnityEngine.Object.Instantiate(this.goLoadPrefab, base.transform.position, base.transform.rotation);
				this.ajustInstantiateObj(base.goFirePlaceWoodFire, base.goPanelView6, new Vector3(0f, 0f, 0f));
			}
			base.bWoodFireFlg = true;
			AudioMng.instance.playFire();
			base.goZmFirePlaceFire.SetActive(true);
		}
	}

	private void inputLockPanel(string[] argumentArr)
	{
		// While Gallery3Flg is 0 this lock panel ignores all input.
		if (base.iGallery3Flg != 0)
		{
			base.baseInputLockPanel(argumentArr, base.strLockWord);
		}
	}

	private void inputLockPanelShelf(string[] argumentArr)
	{
		base.baseInputLockPanelShelf(argumentArr, base.secretWordShelf);
	}

	private void itemGetTenbin(string[] argumentArr)
	{
		// argumentArr[0] is the pan number as an integer string and argumentArr[1] is the item
		// type. The pan is emptied first, then the matching icon is shown again and its button is
		// rebound to "itemChoiceOn".
		int saraNo = int.Parse(argumentArr[0]);
		string itemType = argumentArr[1];
		base.SubTenbinItemTake(saraNo);
		switch (itemType)
		{
		case "Item1":
			base.item1IconObj.SetActive(true);
			base.item1IconGbm.functionName = "itemChoiceOn";
			break;
		case "Item2":
			base.item2IconObj.SetActive(true);
			base.item2IconGbm.functionName = "itemChoiceOn";
			break;
		case "Item3":
			base.item3IconObj.SetActive(true);
			base.item3IconGbm.functionName = "itemChoiceOn";
			break;
		case "Item4":
			base.item4IconObj.SetActive(true);
			base.item4IconGbm.functionName = "itemChoiceOn";
			break;
		}
		AudioMng.instance.playSE("asCancelSE");
	}

	private void TenbinAnime(string actionType)
	{
		base.SubTenbinAnime(actionType);
	}

	/// <summary>
	/// Each of the four slots counts up by one per click and wraps past maxColorNum back to 0,
	/// which hides the slot. If maxColorNum were 4, a slot would go 1 Red, 2 Blue, 3 RedYellow, 4
	/// Green, then back to 0 hidden.
	/// </summary>
	private void BoxClick(string clickPos)
	{
		AudioMng.instance.playSE("asSafeButtonSE");
		switch (clickPos)
		{
		case "Left":
			this.iBoxColor1++;
			if (this.iBoxColor1 > base.maxColorNum)
			{
				this.iBoxColor1 = 0;
				base.uisBoxColorLeft.enabled = false;
			}
			else
			{
				base.uisBoxColorLeft.enabled = true;
				base.uisBoxColorLeft.spriteName = this.changeSpriteName(this.iBoxColor1);
			}
			break;
		case "LeftMiddle":
			this.iBoxColor2++;
			if (this.iBoxColor2 > base.maxColorNum)
			{
				this.iBoxColor2 = 0;
				base.uisBoxColorLeftMiddle.enabled = false;
			}
			else
			{
				base.uisBoxColorLeftMiddle.enabled = true;
				base.uisBoxColorLeftMiddle.spriteName = this.changeSpriteName(this.iBoxColor2);
			}
			break;
		case "RightMiddle":
			this.iBoxColor3++;
			if (this.iBoxColor3 > base.maxColorNum)
			{
				this.iBoxColor3 = 0;
				base.uisBoxColorRightMiddle.enabled = false;
			}
			else
			{
				base.uisBoxColorRightMiddle.enabled = true;
				base.uisBoxColorRightMiddle.spriteName = this.changeSpriteName(this.iBoxColor3);
			}
			break;
		case "Right":
			this.iBoxColor4++;
			if (this.iBoxColor4 > base.maxColorNum)
			{
				this.iBoxColor4 = 0;
				base.uisBoxColorRight.enabled = false;
			}
			else
			{
				base.uisBoxColorRight.enabled = true;
				base.uisBoxColorRight.spriteName = this.changeSpriteName(this.iBoxColor4);
			}
			break;
		}
		// The code is the four indices joined as decimal digits. Slots at 1, 0, 3 and 2 give
		// "1032". It is compared after every click, so the box opens on the click that completes
		// the match.
		base.strLockTextBox = this.iBoxColor1.ToString() + this.iBoxColor2 + this.iBoxColor3 + this.iBoxColor4;
		if (base.strLockWordBox == base.strLockTextBox)
		{
			AudioMng.instance.playSE("asBoxOpenSE");
			// When the box opens, the frame changes to its open sprite, the colour slots are
			// hidden and the snow object is shown.
			base.uisZmBoxFrameSt5.spriteName = "stg5_bg3_ZmBoxOpen";
			base.goBoxColorLeft.SetActive(false);
			base.goBoxColorLeftMiddle.SetActive(false);
			base.goBoxColorRight.SetActive(false);
			base.goBoxColorRightMiddle.SetActive(false);
			base.goBoxSnow.SetActive(true);
		}
	}

	/// <summary>
	/// Indices 1 to 4 add a colour suffix. Any other value, 0 included, returns the bare prefix
	/// "stg5_bg3_ZmBox".
	/// </summary>
	private string changeSpriteName(int colorNo)
	{
		string res = "stg5_bg3_ZmBox";
		switch (colorNo)
		{
		case 1:
			res += "Red";
			break;
		case 2:
			res += "Blue";
			break;
		case 3:
			res += "RedYellow";
			break;
		case 4:
			res += "Green";
			break;
		}
		return res;
	}

	/// <summary>
	/// Coroutine. bFairyFlg is set before the first yield, so clicks during the waits cannot create
	/// a second fairy.
	/// </summary>
	private IEnumerator snowClick()
	{
		if (!base.bFairyFlg)
		{
			AudioMng.instance.playSE("asItemGetSE");
			base.bFairyFlg = true;
			this.goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/SnowFairy", typeof(GameObject));
			base.goSnowFairy = (GameObject)UnityEngine.Object.Instantiate(this.goZmLoad, base.transform.position, base.transform.rotation);
			this.ajustInstantiateObj(base.goSnowFairy, base.goPanelZoom, new Vector3(0f, 0f, 0f));
			// After 0.7 seconds the ice sound plays and the fairy's alpha tweens to 1 over 0.7
			// seconds. About 0.2 seconds later dialogue step 101 begins.
			yield return new WaitForSeconds(0.7f);
			AudioMng.instance.playSE("asIceSE");
			TweenAlpha.Begin(base.goSnowFairy, 0.7f, 1f);
			base.goSnowFairy.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			this.serifProgress(101);
		}
	}
}
