/*
 * Runs the second escape-room stage on top of StageObj2. Awake does the base setup and starts the
 * opening dialogue, and Update hands each frame to baseUpdate. UI buttons reach these methods by
 * name, and the match-box zoom button gbmZmItem3 is rewired again and again to point at itemGet,
 * matchClick, useMatch or zoomStartClick. The puzzle runs like this: the box colour code reveals
 * the match box, which holds the match bar, which useMatch lights. Wood, socks and the lit match
 * then go into the fireplace in that order, and the crystal held to the fire sets bCrystalFireFlg.
 * That flag switches dialogue 31 and 32 to the ending, the candle tutorial and stageClear. Zoom
 * objects are loaded lazily with Resources.Load, cached in base-class fields and afterwards only
 * toggled with SetActive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ２.
/// </summary>
public class Stage2 : StageObj2 {
	// ２番専用
	Vector3 pos;
	/// <summary>
	/// Text resource name passed to baseSerifProgress. Cases that do not assign it (4, 12, 22, 32
	/// and others) send the value left by the previous step.
	/// </summary>
	string fileName;
	/// <summary>
	/// Sent to baseSerifProgress as the first argument string. It is 1 in the closing step of each
	/// conversation (4, 12, 22, 35, 351…) and 0 in the steps that load a new text file.
	/// </summary>
	int endFlg;

	/// <summary>
	/// アウェイク.
	/// </summary>
	void Awake()
	{
		// The hint page count is set before objAwake and stageStart run. The lock flags, view
		// number and opening dialogue come after them.
		iHintMaxPage = 3;
		objAwake();
		stageStart();

		bTrunkLockFlg = false;
		bShelfLockFlg = false;

		panelViewNumber = 3;
		// Static field, so the current stage number stays visible outside this instance.
		GameinfoScript.challengeStageNum = 2;
		// Starts the opening conversation at step 1: the teacher talk object, a smiling face and
		// the first opening text.
		serifProgress(1);

		// goPaper is cached here so that dialogue step 35 can hide it when the candlestick takes
		// its place in view 3.
		goPanelView3 = goUIPanel.transform.FindChild("View3").gameObject;
		
		goPaper = goPanelView3.transform.FindChild("Paper").gameObject;
	}

	/// <summary>
	/// アップデート.
	/// </summary>
	void Update () {
		baseUpdate();
	}

	/// <summary>
	/// フッタービュー変更クリック.
	/// </summary>
	void footerViewChangeClick(int paramViewNumber)
	{
		// While the candle tutorial is active, footer navigation is ignored completely.
		if(bTutorialFlg)
		{
			return;
		}
		
		baseFooterViewChangeClick(paramViewNumber);
		
		// View 6 holds the fireplace. Its box prefab is instantiated on the first visit,
		// reactivated on later visits and hidden whenever another view is chosen.
		if(paramViewNumber == 6)
		{
			if(!goBox)
			{
				GameObject goBoxLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Box", typeof(GameObject));
				goBox = (GameObject)Instantiate(goBoxLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goBox, goPanelView6, new Vector3(0,0,0));
			}
			else
			{
				goBox.SetActive(true);
			}
			
			// The fireplace sprite is cached on the first visit to view 6. firePlaceClick writes
			// to uisFirePlace, so it depends on this lookup having happened.
			if(!goFirePlace)
			{
				goFirePlace = goPanelView6.transform.FindChild("FirePlace").gameObject;
				uisFirePlace = (UISprite)goFirePlace.GetComponent("UISprite");
			}
		}
		else
		{
			if(goBox)
			{
				goBox.SetActive(false);
			}
		}
		
		return;
	}
	
	/// <summary>
	/// ドアクリック.
	/// </summary>
	void doorClick()
	{
		baseDoorClick();
		return;
	}
	
	/// <summary>
	/// アイテム取得.
	/// </summary>
	void itemGet(string itemType)
	{
		// Every case returns early if the item is already held, so a repeated click cannot add it
		// twice. Each case picks the inventory icon and removes or updates the object the item was
		// picked up from.
		switch(itemType)
		{
			case "Item1":
				if(item1GetFlg){ return; }
				iconSpriteName = "Iconitem_stg2_Crystal";
				goZmDesc.gameObject.SetActive(false);
				Destroy(goZmCrystal);
				goZmCrystal = null;
				break;
			
			case "Item2":
				if(item2GetFlg){ return; }
				iconSpriteName = "Iconitem_stg2_Wood";
				// Once the wood is taken, the cloth changes to its final cover sprite.
				uisCloth.spriteName = "stg2_bg5ZmWood_Cover3";
				goZmItem2.SetActive(false);
				Destroy(goFirewood);
				goFirewood = null;
				break;
			
			case "Item3":
				if(item3GetFlg){ return; }
				iconSpriteName = "Iconitem_stg2_MatchBoxClose";
				// With the match box in the inventory, its zoom button now opens the box through
				// matchClick("Open") instead of picking it up.
				gbmZmItem3.functionName = "matchClick";
				gbmZmItem3.strArgument = "Open";
				Destroy(goMatchInBox);
				goMatchInBox = null;
				uisMatchInBox = null;
				break;
			
			case "Item4":
				if(item4GetFlg){ return; }
				iconSpriteName = "Iconitem_stg2_Socks";
				Destroy(goSocksInTrunk);
				goSocksInTrunk = null;
				break;
  
			case "Item5":
				if(item5GetFlg){ return; }
				iconSpriteName = "Iconitem_stg2_MatchBar";
				// With the match bar taken, clicking the match box zoom calls useMatch, which
				// lights the bar if it is selected.
				gbmZmItem3.functionName = "useMatch";
				gbmZmItem3.strArgument = "";
				gbmZmItem3.intArgument = 0;
				break;
		}

		baseItemGet(itemType, iconSpriteName);
		
		// After pickup, the player returns to the container the item came from: wood to Wood,
		// match box to Box, socks to Trunk, match bar to the match box zoom (Item3). The crystal
		// has no such return.
		if(itemType == "Item2")
		{
			string[] argumentArr = {"1", "Wood"};
			zoomStartClick(argumentArr);
		}
		else if(itemType == "Item3")
		{
			string[] argumentArr = {"1", "Box"};
			zoomStartClick(argumentArr);
		}
		else if(itemType == "Item4")
		{
			string[] argumentArr = {"1", "Trunk"};
			zoomStartClick(argumentArr);
		}
		else if(itemType == "Item5")
		{
			string[] argumentArr = {"1", "Item3"};
			zoomStartClick(argumentArr);
		}
		AudioMng.instance.playSE("asItemGetSE");

		return;
	}
	
	/// <summary>
	/// アイテム選択.
	/// </summary>
	void itemChoiceOn(string[] argumentArr)
	{
		baseItemChoiceOn(argumentArr);

		string itemName = argumentArr[1];
		
		// Choosing the match bar while the match box zoom is open and the bar is still unlit
		// reopens that zoom, so its button is reset to useMatch.
		if(itemName == "Item5" && (bItem3ZoomFlg && !bMatchFireFlg))
		{
			string[] argmentArr = {"1", "Item3"};
			zoomStartClick(argmentArr);
		}
	}
	
	/// <summary>
	/// マジック選択On.
	/// </summary>
	void magicChoiceOn(int magicType)
	{
		// Before any candle is lit (fireNum 0), the guide arrow points at the first candle.
		if(fireNum == 0)
		{
			destroyArrow();
			loadArrow(new Vector3(-128, 145, 0));
		}

		baseMagicChoiceOn(magicType);
		
		return;
	}

	/// <summary>
	/// ロウソククリック.
	/// </summary>
	IEnumerator candleClick()
	{
		// Only works while magic 1 is selected, and at most three flames are added. Each click
		// raises fireNum by one.
		if(bMagic1ChoiceFlg && fireNum < 3)
		{
			AudioMng.instance.playSE("asMagicFireSE");
			fireNum ++;
			
			// Example: on the first click fireNum becomes 1, the flame goes to (-10, 9) and the
			// arrow moves to (11, 210) for the next candle. On the third click no new arrow is
			// loaded.
			switch(fireNum)
			{
				case 1:
					pos = new Vector3(-10, 9, 0);
					destroyArrow();
					loadArrow(new Vector3(11, 210, 0));
					break;
				case 2:
					pos = new Vector3(134, 69, 0);
					destroyArrow();
					loadArrow(new Vector3(157, 148, 0));
					break;
				case 3:
					destroyArrow();
					pos = new Vector3(278, 1, 0);
					break;
			}
			
			GameObject goZmFireLoad = (GameObject)Resources.Load("Prefabs/GameSecne/CandlestickFire", typeof(GameObject));
			// goCandlestickFire is reassigned on every click. Earlier flames stay as children of
			// the candlestick.
			goCandlestickFire = (GameObject)Instantiate(goZmFireLoad, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goCandlestickFire, goZmCandlestick, pos);
			// The flame is made transparent almost at once, then after a 0.3 s pause it fades in
			// over 0.3 s.
			TweenAlpha.Begin(goCandlestickFire, 0.003f, 0);
			yield return new WaitForSeconds(0.3f);
			TweenAlpha.Begin(goCandlestickFire, 0.3f, 1);

			// The third flame ends the magic selection, waits 1.5 s, closes the candlestick zoom
			// and moves the dialogue to step 36.
			if(fireNum == 3)
			{
				bMagic1ChoiceFlg = false;
				destroyArrow();

				yield return new WaitForSeconds(1.5f);

				baseZoomEndClick("Candlestick", 1);
				serifProgress(36);
				goMagicChoiceBg.SetActive(false);
				magic1IconObj.SetActive(false);
			}
		}
		yield break;
	}
 	
	/// <summary>
	/// ズームスタートクリック.
	/// </summary>
	void zoomStartClick(string[] argumentArr)
	{
		// The first argument must be a numeric string, or int.Parse throws a FormatException.
		int itemNo = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		
		// During the tutorial, only the candlestick zoom may open.
		if(bTutorialFlg && zoomType != "Candlestick")
		{
			return;
		}
		
		// Every zoom object is hidden before the base class opens the new zoom, so no two zooms
		// stay visible together.
		zmObjAllNoneActive();

		baseZoomStartClick(zoomType, itemNo);

		switch(zoomType)
		{
			case "Armor":
				goStick.SetActive(false);
				break;
			
			case "Item1":
				// The unlit crystal sprite is set only while the crystal is unlit. The lit sprite
				// is assigned by firePlaceClick.
				if(!bCrystalFireFlg)
				{
					uisZmItem1Img.spriteName = "item_stg2_Crystal";
					callSerif("TextItem_Crystal", "SerifItem");
				}
				else
				{
					callSerif("TextItem_CrystalFire", "SerifItem");
				}
				break;

			case "Item2":
				uisZmItem2Img.spriteName = "item_stg2_Wood";
				callSerif("TextItem_Wood", "SerifItem");
				break;
			
			case "Item3":
				// Stays true while the match box zoom is open. zoomEndClick clears it, and
				// itemChoiceOn reads it.
				bItem3ZoomFlg = true;
				uisZmItem3Img.spriteName = "item_stg2_MatchBoxClose";
				callSerif("TextItem_MatchBox", "SerifItem");
				goZmBox.SetActive(false);

				// If the match bar has already been taken, the match box button lights the match
				// rather than opening the box.
				if(item5GetFlg)
				{
					gbmZmItem3.functionName = "useMatch";
					gbmZmItem3.strArgument = "";
					gbmZmItem3.intArgument = 0;
				}
				break;

			case "Item4":
				goZmTrunk.SetActive(false);
				uisZmItem4Img.spriteName = "item_stg2_Socks";
				callSerif("TextItem_Socks", "SerifItem");
				break;
			
			case "Item5":
				if(!bMatchFireFlg)
				{
					uisZmItem5Img.spriteName = "item_stg2_MatchBar";
					callSerif("TextItem_MatchBar", "SerifItem");
				}
				else
				{
					callSerif("TextItem_MatchBarFire", "SerifItem");
				}
				
				if(goZmItem3)
				{
					goZmItem3.SetActive(false);
				}
				break;
			
			// The crystal on the desk is created only while it has not been picked up. The
			// background is called whether or not it exists.
			case "Desc":
				if(!item1GetFlg)
				{
					if(!goZmCrystal)
					{
						goZmCrystalLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Crystal", typeof(GameObject));
						goZmCrystal = (GameObject)Instantiate(goZmCrystalLoad, this.transform.position, this.transform.rotation);
						ajustInstantiateObj(goZmCrystal, goZmDesc, new Vector3(0, 0, 0));
					}
					else
					{
						goZmCrystal.SetActive(true);
					}
				}
				
				callZmBg();
				break;
			
			// Cloth and firewood are created together, and their sprites are cached for clothClick
			// and itemGet("Item2").
			case "Wood":
				if(!goCloth)
				{
					goClothLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Cloth", typeof(GameObject));
					goCloth = (GameObject)Instantiate(goClothLoad, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goCloth, goZmWood, new Vector3(0, 0, 0));
					uisCloth = (UISprite)goCloth.GetComponent("UISprite");
					goFirewood = goCloth.transform.FindChild("Firewood").gameObject;
					uisFirewood = (UISprite)goFirewood.GetComponent("UISprite");
				}
				else
				{
					goCloth.SetActive(true);
				}
				
				callZmBg();
				break;
			
			case "Paper":
				if(!goZmPaper)
				{
					goPaperLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Paper", typeof(GameObject));
					goZmPaper = (GameObject)Instantiate(goPaperLoad, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goZmPaper, goPanelZoom, new Vector3(0, 0, 0));
				}
				else
				{
					goZmPaper.SetActive(true);
				}
				
				callZmBg();
				break;
			
			case "Box":
				if(!goZmBox)
				{
					goBoxLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/ZmBox", typeof(GameObject));
					goZmBox = (GameObject)Instantiate(goBoxLoad, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goZmBox, goPanelZoom, new Vector3(0, 0, 0));
					uisZmBox = (UISprite)goZmBox.GetComponent("UISprite");
					goBoxFrame = goZmBox.transform.FindChild("Frame").gameObject;
				}
				else
				{
					goZmBox.SetActive(true);
				}
				
				callZmBg();
				
				// 開封色
				goBoxColorUpperLeft = goZmBox.transform.FindChild("UpperLeft").gameObject;
				uisBoxColorUpperLeft = (UISprite)goBoxColorUpperLeft.GetComponent("UISprite");
				goBoxColorUpperRight = goZmBox.transform.FindChild("UpperRight").gameObject;
				uisBoxColorUpperRight = (UISprite)goBoxColorUpperRight.GetComponent("UISprite");
				goBoxColorLowerLeft = goZmBox.transform.FindChild("LowerLeft").gameObject;
				uisBoxColorLowerLeft = (UISprite)goBoxColorLowerLeft.GetComponent("UISprite");
				goBoxColorLowerRight = goZmBox.transform.FindChild("LowerRight").gameObject;
				uisBoxColorLowerRight = (UISprite)goBoxColorLowerRight.GetComponent("UISprite");
				uisBoxColorUpperLeft.enabled = false;
				uisBoxColorUpperRight.enabled = false;
				uisBoxColorLowerLeft.enabled = false;
				uisBoxColorLowerRight.enabled = false;
				break;

			case "Candlestick":
				destroyArrow();
				loadArrow(new Vector3(-115, -329, 0));

				callZmBg();
				break;
		}

		// Assets loaded in this call are released once the zoom has been set up.
		Resources.UnloadUnusedAssets();

		return;
	}
	
	/// <summary>
	/// ズームエンドクリック.
	/// </summary>
	void zoomEndClick(string[] argumentArr)
	{
		int itemNo = int.Parse(argumentArr[0]);
		string zoomType = argumentArr[1];
		
		baseZoomEndClick(zoomType, itemNo);

		// Closing any zoom clears the match-box-zoom flag.
		bItem3ZoomFlg = false;

		switch(zoomType)
		{
			case "Armor":
				goPanelView2.SetActive(true);
				goZmArmor.SetActive(false);
				if(goSerif)
				{
					goSerif.SetActive(false);
				}
				break;

			// Closing an item zoom before the item is taken returns the player to its container
			// zoom.
			case "Item2":
				if(!item2GetFlg)
				{
					string[] argmentArr = {"1", "Wood"};
					zoomStartClick(argmentArr);
				}
				break;

			// If the match box has not been taken, its button is set to pick it up (itemGet
			// "Item3"). Otherwise the button opens the box or lights the match, depending on
			// whether the bar is already taken.
			case "Item3":
				if(!item3GetFlg)
				{
					string[] argmentArr = {"1", "Box"};
					zoomStartClick(argmentArr);
					
					gbmZmItem3.functionName = "itemGet";
					gbmZmItem3.strArgument = "Item3";
					gbmZmItem3.intArgument = 0;
				}
				else
				{
					if(!item5GetFlg)
					{
						gbmZmItem3.functionName = "matchClick";
						gbmZmItem3.strArgument = "Open";
					}
					else
					{
						gbmZmItem3.functionName = "useMatch";
						gbmZmItem3.strArgument = "";
					}
					
					gbmZmItem3.intArgument = 0;
				}
				break;

			case "Item4":
				if(!item4GetFlg)
				{
					string[] argmentArr = {"1", "Trunk"};
					zoomStartClick(argmentArr);
				}
				break;
			
			// Closing the match bar zoom returns the match box button to its "open" action,
			// provided the match box zoom still exists.
			case "Item5":
				if(goZmItem3)
				{
					gbmZmItem3.functionName = "matchClick";
					gbmZmItem3.strArgument = "Open";
					gbmZmItem3.intArgument = 0;
				}
				break;
			
			case "Paper":
				goZmPaper.SetActive(false);
				break;
			
			case "Box":
				goZmBox.SetActive(false);

				// 色リセット
				iBoxColor1 = 0;
				iBoxColor2 = 0;
				iBoxColor3 = 0;
				iBoxColor4 = 0;
				break;
		}

		Resources.UnloadUnusedAssets();

		return;
	}
	
	/// <summary>
	/// ズームオブジェすべて非アクティヴ.
	/// </summary>
	void zmObjAllNoneActive()
	{
		// The paper and box zooms belong only to this stage, so they are hidden here before the
		// base class hides the shared zoom objects.
		if(goZmPaper)
		{
			goZmPaper.SetActive(false);
		}

		if(goZmBox)
		{
			goZmBox.SetActive(false);
		}
		
		baseZmObjAllNoneActive();

		return;
	}
	
	/// <summary>
	/// セリフ進行.
	/// </summary>
	void serifProgress(int serifNo)
	{
		// Dialogue steps come in groups: the first number of a group destroys the old speech
		// object, loads the speaker and the text file, and records the step in
		// gbmSerifFotter.intArgument. The next number sets endFlg to 1.
		switch(serifNo)
		{
			//1 オープニング
			case 1:
				callTalkObj("Teacher");
				changeFace("Teacher", "Smile");
				fileName = "TextChara_stg2_OP1Teacher";
				endFlg = 0;
				break;
			
			case 2:
				changeFace("Teacher", "Default");
				fileName = "TextChara_stg2_OP2Teacher";
				endFlg = 0;
				break;
			
			case 3:
				fileName = "TextChara_stg2_OP3Teacher";
				endFlg = 0;
				break;
			
			case 4:
				endFlg = 1;
				break;
			
			case 11:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Red";
				gbmSerifFotter.intArgument = 11;
				endFlg = 0;
				callTalkObj("Red");
				changeFace("Red", "Default");
				break;
			
			case 12:
				endFlg = 1;
				break;
			
			case 21:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Koutyou";
				gbmSerifFotter.intArgument = 21;
				endFlg = 0;
				callTalkObj("Koutyou");
				changeFace("Koutyou", "Default");
				break;
			
			case 22:
				endFlg = 1;
				break;
			
			//4 アイテム全て後
			case 31:
				Destroy(goSerif);
				goSerif = null;
				callTalkObj("Teacher");

				// Step 31 branches on bCrystalFireFlg. A lit crystal starts the ending text with a
				// smiling teacher, and an unlit one gives the default teacher line.
				if(bCrystalFireFlg)
				{
					fileName = "TextChara_stg2_ED1Teacher";
					changeFace("Teacher", "Smile");
				}
				else
				{
					fileName = "TextChara_stg2_Teacher";
					changeFace("Teacher", "Default");
				}

				gbmSerifFotter.intArgument = 31;
				endFlg = 0;
				break;
			
			case 32:
				// With the crystal lit, step 32 shows the magical picture and keeps the
				// conversation going. Without it, the conversation ends here.
				if(bCrystalFireFlg)
				{
					AudioMng.instance.playSE("asMagicSE");
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/MagicalPicture", typeof(GameObject));
					goMagicalPicture = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goMagicalPicture, goUIPanel, new Vector3(0, 0, 0));
					endFlg = 0;
				}
				else
				{
					endFlg = 1;
				}
				break;
			
			case 33:
				Destroy(goMagicalPicture);
				goMagicalPicture = null;
				fileName = "TextChara_stg2_ED2Teacher";
				changeFace("Teacher", "Kiri");
				endFlg = 0;
				break;
			
			case 34:
				fileName = "TextChara_stg2_ED3Teacher";
				changeFace("Teacher", "Default");
				endFlg = 0;
				break;

			// Step 35 starts the candle tutorial. The candlestick replaces the paper in view 3, an
			// arrow points at it, and the magic icon is created with its button manager cached.
			case 35:
				bTutorialFlg = true;
				endFlg = 1;
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Candlestick", typeof(GameObject));
				goCandlestick = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goCandlestick, goPanelView3, new Vector3(0, 0, 0));
				goPaper.SetActive(false);
				loadArrow(new Vector3(82, 86, 0));
				
				GameObject magic1IconLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Item/MagicIcon", typeof(GameObject));
				magic1IconObj = (GameObject)Instantiate(magic1IconLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(magic1IconObj, goUIPanel, new Vector3(0, 0, 0));
				Magic1IconGbm = (GameButtonManager)magic1IconObj.GetComponent("GameButtonManager");
				break;

			case 36:
				callTalkObj("Teacher");
				fileName = "TextChara_stg2_ED4Teacher";
				changeFace("Teacher", "Happy");
				endFlg = 0;
				break;

			case 37:
				fileName = "TextChara_stg2_ED5Teacher";
				changeFace("Teacher", "Kiri");
				endFlg = 0;
				break;

			case 38:
				fileName = "TextChara_stg2_ED6Teacher";
				changeFace("Teacher", "Default");
				endFlg = 0;
				break;

			// Returns before baseSerifProgress, so no text is shown and the stage-clear coroutine
			// starts with argument 3.
			case 39:
				Resources.UnloadUnusedAssets();
				StartCoroutine("stageClear", 3);
				return;

			// 昇給リステージ専用
			case 350:
				// This conversation is skipped completely while the tutorial runs.
				if(bTutorialFlg)
				{
					return;
				}
				
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Black";
				gbmSerifFotter.intArgument = 350;
				endFlg = 0;
				callTalkObj("Black");
				changeFace("Black", "Smile");
				break;
			
			case 351:
				endFlg = 1;
				break;

			// 昇給リステージ専用
			case 41:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Purple";
				gbmSerifFotter.intArgument = 41;
				endFlg = 0;
				callTalkObj("Purple");
				changeFace("Purple", "Default");
				break;
			
			case 42:
				endFlg = 1;
				break;
			
			// 昇給リステージ専用
			case 51:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Gold";
				gbmSerifFotter.intArgument = 51;
				endFlg = 0;
				callTalkObj("Gold");
				changeFace("Gold", "Think");
				break;
			
			case 52:
				endFlg = 1;
				break;

			// 昇給リステージ専用
			case 61:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg2_Brother";
				gbmSerifFotter.intArgument = 61;
				endFlg = 0;
				callTalkObj("Brother");
				changeFace("Brother", "Why");
				break;
			
			case 62:
				endFlg = 1;
				break;
		}
		
		// An unknown serifNo reaches this point with the previous endFlg and fileName unchanged.
		string[] argmentArr = {endFlg.ToString(), fileName};
		baseSerifProgress(argmentArr);

		// goSerif must have been set by baseSerifProgress. Hiding it keeps the magical picture
		// uncovered during step 32.
		if(serifNo == 32 && bCrystalFireFlg)
		{
			goSerif.SetActive(false);
		}

		return;
	}
	
	/// <summary>
	/// 表情変更.
	/// </summary>
	void changeFace(string target, string expression)
	{
		baseChangeFace(target, expression);
		
		return;
	}
	
	/// <summary>
	/// さつき画像クリック.
	/// </summary>
	void descClick()
	{
		return;
	}
	
	/// <summary>
	/// アーマーマスククリック.
	/// </summary>
	void armorMaskClick(string actType)
	{
		baseArmorMaskClick(actType);
		
		return;
	}
	
	/// <summary>
	/// 鍋クリック.
	/// </summary>
	void nabeClick(string actType)
	{
		baseNabeClick(actType);
		
		return;
	}
	
	/// <summary>
	/// 本棚クリック.
	/// </summary>
	void libraryShelfClick(string actType)
	{
		baseLibraryShelfClick(actType, false);
		
		return;
	}
	
	/// <summary>
	/// 布クリック.
	/// </summary>
	void clothClick()
	{
		// Before the wood is taken, clicking lifts the cloth and raises the firewood depth to 1305
		// so that it draws above the cloth. uisCloth exists only after the Wood zoom has been
		// opened.
		if(!item2GetFlg)
		{
			AudioMng.instance.playSE("asCushionSE");
			uisCloth.spriteName = "stg2_bg5ZmWood_Cover2";
			uisFirewood.depth = 1305;
		}
	}
	
	/// <summary>
	/// クッションクリック.
	/// </summary>
	void cushionClick(string actType)
	{
		baseCushionClick(actType);
		
		return;
	}
	
	/// <summary>
	/// タンスクリック.
	/// </summary>
	void trunkClick(string actType)
	{
		baseTrunkClick(actType);

		// 引き出しかつ未取得かつ鍵取得済みなら
		if(actType == "Open" && !item4GetFlg && !bTrunkLockFlg)
		{
			if(!goSocksInTrunk)
			{
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Socks", typeof(GameObject));
				goSocksInTrunk = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goSocksInTrunk, goZmTrunk, new Vector3(0, 0, 0));
				uisSocksInTrunk = (UISprite)goSocksInTrunk.GetComponent("UISprite");
			}
			else
			{
				goSocksInTrunk.SetActive(true);
			}
			
			uisSocksInTrunk.depth = 1304;
		}
		else if(actType == "Close")
		{
			if(goSocksInTrunk)
			{
				goSocksInTrunk.SetActive(false);
				uisSocksInTrunk.depth = 1302;
			}
		}
	}
	
	/// <summary>
	/// マッチクリック.
	/// </summary>
	void matchClick(string actType)
	{
		AudioMng.instance.playSE("asMatchBoxSE");
		// Opening the box before the bar is taken shows the open sprite and rewires the button to
		// zoom to the match bar, passing Item5 and 1. Closing restores the closed sprite and the
		// "open" action.
		if(actType == "Open")
		{
			if(!item5GetFlg)
			{
				uisZmItem3Img.spriteName = "item_stg2_MatchBoxOpen";
				gbmZmItem3.functionName = "zoomStartClick";
				gbmZmItem3.strArgument = "Item5";
				gbmZmItem3.intArgument = 1;
			}
		}
		else if(actType == "Close")
		{
			uisZmItem3Img.spriteName = "item_stg2_MatchBoxClose";
			gbmZmItem3.functionName = "matchClick";
			gbmZmItem3.strArgument = "Open";
		}
	}
	
	/// <summary>
	/// マッチ使う.
	/// </summary>
	void useMatch()
	{
		// Has an effect only while the match bar is selected. The bar is lit, the match box is
		// consumed (icon and zoom destroyed), and the view moves from the box zoom to the match
		// bar zoom.
		if(bItem5ChoiceFlg)
		{
			// 火をつける
			uisItem5Icon.spriteName = "Iconitem_stg2_MatchBarFire";
			uisZmItem5Img.spriteName = "item_stg2_MatchBarFire";

			bMatchFireFlg = true;
			costItemIcon(item3IconObj, item3IconGbm);
			baseZoomEndClick("Item3", 1);
			Destroy(goZmItem3);
			Destroy(item3IconObj);
			goZmItem3 = null;
			item3IconObj = null;
			
			string[] argmentArr = {"1", "Item5"};
			zoomStartClick(argmentArr);

			callSerif("TextItem_MatchBarFire", "SerifItem");
			AudioMng.instance.playSE("asMatchFireSE");
		}
	}

	/// <summary>
	/// 暖炉クリック.
	/// </summary>
	void firePlaceClick()
	{
		// 薪
		if(bItem2ChoiceFlg)
		{
			// The order is enforced by flags: the wood comes first, then the socks and the match,
			// each requiring bWoodSetFlg. The crystal requires the wood to be burning
			// (bWoodFireFlg) and the crystal to be unlit.
			bWoodSetFlg = true;
			goZmFirePlaceWood.SetActive(true);
			costItemIcon(item2IconObj, item2IconGbm);
			goItemChoiceBg.SetActive(false);
			bItem2ChoiceFlg = false;
			Destroy(goZmItem2);
			Destroy(item2IconObj);
			goZmItem2 = null;
			item2IconObj = null;
			
			uisFirePlace.enabled = true;

			AudioMng.instance.playSE("asFireWoodSE");

			// 暖炉の木を読み込んでおく
			if(!goFirePlaceWood)
			{
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Wood", typeof(GameObject));
				goFirePlaceWood = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goFirePlaceWood, goPanelView6, new Vector3(0, 0, 0));
			}
		}
		// 靴下
		else if(bItem4ChoiceFlg && bWoodSetFlg)
		{
			bSocksSetFlg = true;
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/SocksInFirePlace", typeof(GameObject));
			goSocksInFirePlace = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goSocksInFirePlace, goZmFirePlace, new Vector3(0, 0, 0));
			uisSocksInFirePlace = (UISprite)goSocksInFirePlace.GetComponent("UISprite");
			
			costItemIcon(item4IconObj, item4IconGbm);
			goItemChoiceBg.SetActive(false);
			bItem4ChoiceFlg = false;
			Destroy(goZmItem4);
			Destroy(item4IconObj);
			goZmItem4 = null;
			item4IconObj = null;
			
			AudioMng.instance.playSE("asCushionSE");
		}
		// マッチ
		else if(bItem5ChoiceFlg && bWoodSetFlg)
		{			
			// The fire starts only with the socks in place and a lit match. A lit match without
			// socks shows a hint line instead.
			if(bSocksSetFlg && bMatchFireFlg)
			{
				uisSocksInFirePlace.spriteName = "stg2_bg6_FirePlace_SocksFire";
				
				costItemIcon(item5IconObj, item5IconGbm);
				goItemChoiceBg.SetActive(false);
				bItem5ChoiceFlg = false;
				Destroy(goZmItem5);
				Destroy(item5IconObj);
				goZmItem5 = null;
				item5IconObj = null;
				
				// The burning sprites are swapped by fireWood after 0.7 s, but bWoodFireFlg is set
				// at once, so the crystal step is available immediately.
				Invoke("fireWood", 0.7f);
				bWoodFireFlg = true;
				
				AudioMng.instance.playFire();
				
				// 薪の火を読み込んでおく
				if(!goFirePlaceWoodFire)
				{
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/WoodFire", typeof(GameObject));
					goFirePlaceWoodFire = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goFirePlaceWoodFire, goPanelView6, new Vector3(0, 0, 0));
				}
			}
			else if(bMatchFireFlg && !bSocksSetFlg)
			{
				Destroy(goSerif);
				goSerif = null;
				callSerif("TextItem_stg2FirePlace", "SerifItem");
			}
		}
		// 水晶
		else if(bItem1ChoiceFlg && bWoodFireFlg && !bCrystalFireFlg)
		{
			// Lighting the crystal closes the fireplace zoom, changes both crystal sprites and
			// opens the crystal zoom. bCrystalFireFlg then steers dialogue 31 and 32 to the
			// ending.
			goZmFirePlace.SetActive(false);
			bCrystalFireFlg = true;

			uisItem1Icon.spriteName = "Iconitem_stg2_CrystalFire";
			uisZmItem1Img.spriteName = "item_stg2_CrystalFire";
			
			string[] argmentArr = {"1", "Item1"};
			zoomStartClick(argmentArr);
			
			callSerif("TextItem_CrystalFire", "SerifItem");
			AudioMng.instance.playSE("asMagicFireSE");
		}
	}
	
	/// <summary>
	/// ファイアウッド.
	/// </summary>
	void fireWood()
	{
		// Runs through Invoke from firePlaceClick. It replaces the fireplace wood and fire sprites
		// with their burning versions.
		uisZmFirePlaceWood.spriteName = "bg6_FirePlace_WoodFire";
		uisFirePlace.spriteName = "bg6_Fire";
	}
	
	/// <summary>
	/// 錠前パネル入力.
	/// </summary>
	void inputLockPanel(string[] argumentArr)
	{
		// グローバルからロックなワードを取得
		baseInputLockPanel(argumentArr, strLockWord);
	}
	
	/// <summary>
	/// 錠前パネル入力.
	/// </summary>
	void inputLockPanelShelf(string[] argumentArr)
	{
		// Shelf lock input is checked against secretWordShelf, while the other lock uses
		// strLockWord.
		baseInputLockPanelShelf(argumentArr, secretWordShelf);
	}

	/// <summary>
	/// 宝箱クリック.
	/// </summary>
	protected void BoxClick(string clickPos)
	{
		// The base class updates the iBoxColor values for the clicked corner. Their decimal
		// strings are then joined in order: for example 1, 3, 0, 2 gives "1302", which is compared
		// with strLockWordBox.
		baseBoxClick(clickPos);

		strLockTextBox = (iBoxColor1.ToString() + iBoxColor2.ToString() + iBoxColor3.ToString() + iBoxColor4.ToString());
		
		if(strLockWordBox == strLockTextBox)
		{
			AudioMng.instance.playSE("asBoxOpenSE");
			// When the code matches, the open-box sprite is shown, the frame and all four colour
			// quadrants are hidden, and the match box is spawned inside. itemGet("Item3") later
			// destroys it.
			uisZmBox.spriteName = "stg2_bg6ZmBoxOpen";
			goBoxFrame.SetActive(false);
			goBoxColorLowerRight.SetActive(false);
			goBoxColorLowerLeft.SetActive(false);
			goBoxColorUpperRight.SetActive(false);
			goBoxColorUpperLeft.SetActive(false);
			
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage2/Match", typeof(GameObject));
			goMatchInBox = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goMatchInBox, goZmBox, new Vector3(0, 0, 0));
			uisMatchInBox = (UISprite)goMatchInBox.GetComponent("UISprite");
		}
	}
}
