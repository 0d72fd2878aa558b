/*
 * Runs one puzzle stage: Awake sets the stage's starting state and opens the first conversation,
 * and Update hands each frame to the shared base update. The private click handlers change flags
 * inherited from StageObj6 and load prefabs from Resources on first use, attaching each under a
 * panel with ajustInstantiateObj and afterwards only reactivating it. The puzzle runs through
 * shared flags: the brown frog becomes green in leaveClick, herb and juice are mixed on the dish,
 * the feather is frozen in haneClick, and owlClick takes three items in a fixed order. After the
 * last item, owlClick sets bCmopFlg and points both footer buttons at serifProgress 31, which
 * starts the ending conversation and finally stage clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//ステージ6
public class Stage6 : StageObj6
{
	/// <summary>
	/// Text file name handed to baseSerifProgress; cases that only set endFlg leave it unchanged,
	/// so the previous conversation's name is sent again.
	/// </summary>
	string fileName;
	/// <summary>
	/// Set to 1 by the cases that close a conversation and 0 by those that show text; it is sent as
	/// its string form in the first slot of the argument array.
	/// </summary>
	int endFlg;

	public Stage6()
	{

	}

	void Awake()
	{
		iHintMaxPage = 4;

		// The assignments below run after objAwake and stageStart, so their values stand over
		// anything those two calls set.
		objAwake();
		stageStart();
		bTrunkLockFlg = false;

		//フラグ初期設定
		keyFlg = true;

		panelViewNumber = 3;

		GameinfoScript.challengeStageNum = 6;

		//会話進行（スプライト管理用スクリプトとゲーム情報スクリプトをアタッチしてないためここに記述）
		serifProgress(1);

		// Found by child name under goUIPanel, so the child must be named exactly View3.
		goPanelView3 = goUIPanel.transform.FindChild("View3").gameObject;
	}

	//更新
	void Update()
	{
		//メインゲーム共通更新
		baseUpdate();
	}


	#region OnClickメソッド

	/// <summary>
	/// Hands the switch to the base first, then does stage work on the first visit to some views:
	/// Red and Purple are each destroyed once under their flags, and view 6 gets a Wood prefab.
	/// </summary>
	private void footerViewChangeClick(int paramViewNumber)
	{
		//メインゲーム画面遷移フッタ用メソッド
		baseFooterViewChangeClick(paramViewNumber);

		if(paramViewNumber == 1)
		{
			if(!bRedDelFlg) {
				goRed = goPanelView1.transform.FindChild("Red").gameObject;
				Destroy(goRed);
				goRed = null;
				bRedDelFlg = true;
			}
		}
		else if(paramViewNumber == 4)
		{
			if(!bPurpleDelFlg) {
				goPurple = goPanelView4.transform.FindChild("Purple").gameObject;
				Destroy(goPurple);
				goPurple = null;
				bPurpleDelFlg = true;
			}
		}
		else if(paramViewNumber == 6)
		{
			// Unity's bool conversion is false for a null or destroyed object, so the Wood is
			// created only while no live instance is held.
			if(!goFirePlaceWood)
			{
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/Wood") as GameObject;
				goFirePlaceWood = (GameObject) Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				//パネルビューに追加
				ajustInstantiateObj(goFirePlaceWood, goPanelView6, new Vector3(0.0f, 0.0f, 0.0f));
			}
		}
	}

	//ドアクリック
	private void doorClick()
	{
		//メインゲーム共通ドアクリックメソッド
		baseDoorClick();
	}

	/// <summary>
	/// For each item, a second pick-up returns early; otherwise the icon sprite is chosen, the
	/// scene object removed, the pick-up recorded by baseItemGet, the zoom reopened where the item
	/// came from, and a sound played.
	/// </summary>
	private void itemGet(string itemType)
	{
		switch(itemType) {

		case "Item1":
			// Clicking the frog while it is already held plays the frog sound in place of the
			// pick-up.
			if(item1GetFlg) {
				AudioMng.instance.playSE("asFrogSE");
				return;
			}

			// The brown frog is hidden, not destroyed, because leaveClick later reuses goFlogBrown
			// to place it on the wood.
			if(!bFlogChangeFlg) {
				iconSpriteName = @"Iconitem_stg6_frogBrown";
				goFlogBrown.SetActive(false);
			}
			else {
				iconSpriteName = @"Iconitem_stg6_frogGreen";
				Destroy(goFlogGreen);
				goFlogGreen = null;
			}

			break;

		case "Item2":
			if(item2GetFlg) {
				return;
			}

			iconSpriteName = @"Iconitem_stg6_Herb2";

			Destroy(goHerb2);
			goHerb2 = null;

			break;

		case "Item3":
			if(item3GetFlg) {
				return;
			}

			iconSpriteName = @"Iconitem_stg4_Bar";

			Destroy(goZmBar);
			goZmBar = null;

			break;

		case "Item4":
			if(item4GetFlg) {
				return;
			}

			iconSpriteName = @"Iconitem_stg6_Zyueki";
            gbmBeetleJueki.functionName = string.Empty;

			Destroy(goBeetleJueki);
			goBeetleJueki = null;

			break;

		case "Item5":
			if(item5GetFlg) {
				return;
			}

			iconSpriteName = @"Iconitem_stg6_Hane";

			Destroy(goHane);
			goHane = null;

			// Once the feather is held, its zoom button calls haneClick with empty arguments, so
			// clicking the zoomed feather tries the freeze.
			gbmZmItem5.functionName = "haneClick";
			gbmZmItem5.strArgument = string.Empty;
			gbmZmItem5.intArgument = 0;

			break;

		case "Item6":
			if(item6GetFlg) {
				return;
			}

			iconSpriteName = @"Iconitem_stg6_ZyuekiHerb";

			Destroy(goJuekiOnDish);
			goJuekiOnDish = null;

			break;
		}

		//取得処理共通メソッド
		baseItemGet(itemType, iconSpriteName);

		//アイテム説明拡大表示スタート
		string[] zoomArr;
		// Reopens the view the item came from. For example, picking Item1 before the frog changes
		// reopens UnOpenDoor, and after the change reopens Wood; Item2 reopens nothing.
		if(itemType == "Item1" && !bFlogChangeFlg) {
			zoomArr = new string[2] {"1", "UnOpenDoor"};
			zoomStartClick(zoomArr);
		}
		else if(itemType == "Item1" && bFlogChangeFlg) {
			zoomArr = new string[2] {"1", "Wood"};
			zoomStartClick(zoomArr);
		}
		else if(itemType == "Item3" || itemType == "Item6") {
			zoomArr = new string[2] {"1", "Desc"};
			zoomStartClick(zoomArr);
		}
		else if(itemType == "Item4") {
			zoomArr = new string[2] {"1", "Wood"};
			zoomStartClick(zoomArr);
		}
		else if(itemType == "Item5") {
			zoomArr = new string[2] {"1", "BookAnotherColor"};
			zoomStartClick(zoomArr);
		}

		AudioMng.instance.playSE("asItemGetSE");
	}

	private void itemChoiceOn(string[] argumentArr)
	{
		//アイテム選択共通アクション------------
		baseItemChoiceOn(argumentArr);
	}
	private void magicChoiceOn(int magicType)
	{
		//魔法選択共通アクション------------
		baseMagicChoiceOn(magicType);
	}

	//蛙スプライトを変更
	private void changeFlogSprite(int flogNo)
	{
	}

	//蛙取得時のフッターボタン描画切り替え
	private void setFotterButtonForFlogGet()
	{
		uisFooterBtnLeftImg.spriteName = @"common_Cancel";
		gbmFooterBtnLeft.functionName = "flogCommentCancel";
		gbmFooterBtnLeft.strArgument = string.Empty;
		gbmFooterBtnLeft.intArgument = 0;

		uisFooterBtnRightImg.spriteName = @"common_Cancel";
		gbmFooterBtnRight.functionName = "flogCommentCancel";
		gbmFooterBtnRight.strArgument = string.Empty;
		gbmFooterBtnRight.intArgument = 0;
	}

	//クリックしてものを拡大表示
	private void zoomStartClick(string[] argumentArr)
	{
		// The array must hold at least two entries: a display number that int.Parse can read,
		// which throws otherwise, and a function name.
		int displayNumber = int.Parse(argumentArr[0]);
		string functionName = argumentArr[1];

		//拡大表示物初期化
		zmObjAllNoneActive();

		// Desc skips the base zoom start and does its own background, footer and panel setup at
		// the end of its case.
		if(functionName != "Desc") {
		baseZoomStartClick(functionName, displayNumber);
		}

		//関数別処理
		switch(functionName) {

		case "Armor":

			goStick.SetActive(false);
			break;

		case "Item1":

			// The zoomed frog follows bFlogChangeFlg, so after leaveClick the green sprite and
			// text are used.
			if(!bFlogChangeFlg) {
				uisZmItem1Img.spriteName = @"item_stg6_frogBrown";
				callSerif("TextItem_FrogBrown", "SerifItem");
			}
			else {
				uisZmItem1Img.spriteName = @"item_stg6_frogGreen";
				callSerif("TextItem_frogGreen", "SerifItem");
			}
			
			break;

		case "Item2":

			uisZmItem2Img.spriteName = @"item_stg6_Herb2";
			callSerif("TextItem_Herb2", "SerifItem");

			break;

		case "Item3":

			uisZmItem3Img.spriteName = @"item_stg4_Bar";
			callSerif("TextItem_Bar", "SerifItem");

			break;

		case "Item4":

			uisZmItem4Img.spriteName = @"item_stg6_Zyueki";
			callSerif("TextItem_Zyueki", "SerifItem");

			break;

		case "Item5":

			// After haneClick sets bHaneColdFlg, the feather zoom shows the ice sprite and text.
			if (!bHaneColdFlg)
			{

				uisZmItem5Img.spriteName = @"item_stg6_Hane";
				callSerif("TextItem_Hane", "SerifItem");

			} else {

				uisZmItem5Img.spriteName = @"item_stg6_HaneIce";
				callSerif("TextItem_HaneIce", "SerifItem");

			}
			break;

		case "Item6":

			uisZmItem6Img.spriteName = @"item_stg6_ZyuekiHerb";
			callSerif("TextItem_ZyuekiHerb", "SerifItem");

			break;

		case "UnOpenDoor":

            // The Kumonosu shows again on each visit until kumonosuClick sets bKumonosuDelFlg, and
            // a kept instance is reactivated rather than loaded again.
            if (!bKumonosuDelFlg)
            {
                if (!goKumonosu)
                {
                    goZmLoad = Resources.Load("Prefabs/GameSecne/Stage4/Kumonosu") as GameObject;
                    goKumonosu = (GameObject)Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
                    ajustInstantiateObj(goKumonosu, goZmUnOpenDoor, new Vector3(0f, 0f, 0f));
                }
                else
                {
                    goKumonosu.gameObject.SetActive(true);
                }
            }
            // The brown frog is placed at the door only while it is neither held nor already
            // changed.
            if (!item1GetFlg && !bFlogChangeFlg)
            {
                if (!goFlogBrown)
                {
                    goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/FlogBrown") as GameObject;
                    goFlogBrown = (GameObject)Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
                    ajustInstantiateObj(goFlogBrown, goZmUnOpenDoor, new Vector3(0f, 0f, 0f));
                }
                else
                {
                    goFlogBrown.gameObject.SetActive(true);
                }
            }

			break;

		case "Desc":

			//拡大表示背景用フラグを立てる
			bZoomFlg = true;

			//拡大表示物コピー
			if(!goZmDesc) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage4/ZmDescStage4") as GameObject;
				goZmDesc = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goZmDesc, goPanelZoom, new Vector3(0f, 0f, 0f));
			}
			else {
				goZmDesc.gameObject.SetActive(true);
			}

			//アイテムがまだ取得されてない場合はアイテムの画像を追加
			if(!item3GetFlg) {
				if(!goZmBar) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/Bar") as GameObject;
				goZmBar = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goZmBar, goZmDesc, new Vector3(0f, 0f, 0f));
				}
				else {
				goZmBar.gameObject.SetActive(true);
				}
			}

			//拡大表示共通メソッド
			callZmBg();
			// Desc skipped the base start, so the zoom footer and panel are set up here.
			setFotterButtonForZoom(functionName, displayNumber);
			goPanelZoom.gameObject.SetActive(true);

		break;

		case "Book":

			AudioMng.instance.playSE("asMemoSE");

			if(!goZmBook) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/ZmBook") as GameObject;
				goZmBook = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goZmBook, goPanelZoom, new Vector3(0f, 0f, 0f));
			}
			else {
				goZmBook.SetActive(true);
			}

			//拡大表示共通メソッド
			callZmBg();

			break;

		case "LibraryShelf":

			if(!goBookAnotherColor) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/BookAnotherColor") as GameObject;
				goBookAnotherColor = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goBookAnotherColor, goZmLibraryShelf, new Vector3(0f, 0f, 0f));
			}
			else {
				goBookAnotherColor.SetActive(true);
			}

			//拡大表示共通メソッド
			callZmBg();

			break;

		case "BookAnotherColor":

			if(!goZmBookAnotherColor) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/ZmBookAnotherColor") as GameObject;
				goZmBookAnotherColor = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goZmBookAnotherColor, goPanelZoom, new Vector3(0f, 0f, 0f));
				uisZmBookAnotherColor = (UISprite) goZmBookAnotherColor.GetComponent("UISprite");
			}
			else {
				goZmBookAnotherColor.SetActive(true);
			}

			//拡大表示共通メソッド
			callZmBg();

			break;

		case "Wood":

			if(!goView6LeaveCollider) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/View6LeaveCollider") as GameObject;
				goView6LeaveCollider = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goView6LeaveCollider, goZmWood, new Vector3(0f, 0f, 0f));
			}
			else {
				goView6LeaveCollider.SetActive(true);
			}

			// The beetle is shown only before its animation starts, so once beetleAnimation
			// destroys it, a later Wood zoom does not bring it back.
			if(!item4GetFlg && !bBeetleMoveFinishFlg && !bBeetleMoveingFlg) {

				if(!goBeetle) {
					goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/Beetle") as GameObject;
					goBeetle = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
					ajustInstantiateObj(goBeetle, goZmWood, new Vector3(0f, 0f, 0f));
				}
				else {
					goBeetle.SetActive(true);
				}
			}

			break;

		case "FirePlace":

			// goZmFirePlaceWood is used without a null check, so it must already exist before the
			// FirePlace zoom opens.
			goZmFirePlaceWood.SetActive(true);

			break;

		case "Owl":

			if(!goZmOwl) {
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/ZmOwl") as GameObject;
				goZmOwl = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goZmOwl, goPanelZoom, new Vector3(0f, 0f, 0f));
				uisZmOwl = (UISprite) goZmOwl.GetComponent("UISprite");
			}
			else {
				goZmOwl.SetActive(true);
			}

			//拡大表示共通メソッド
			callZmBg();

			break;

		}

		// Runs after every zoom so that prefabs loaded with Resources.Load and no longer
		// referenced can be freed.
		Resources.UnloadUnusedAssets();
	}

	//拡大表示物削除
	private void zoomEndClick(string[] argumentArr)
	{
		// Closes a zoom, then for most items returns to the zoom the item was seen in if it is
		// still there. For example, closing Item3 before taking it reopens Desc, Book always
		// returns to Desc, and BookAnotherColor returns to LibraryShelf.
		int displayNumber = int.Parse(argumentArr[0]);
		string functionName = argumentArr[1];

		//拡大表示共通メソッド
		baseZoomEndClick(functionName, displayNumber);

		//本は常時表示対象なので、現在位置に関係なく非表示
		if(goZmBookAnotherColor) {
			goZmBookAnotherColor.SetActive(false);
		}

		//関数別処理
		switch(functionName) {

		case "Owl":

			goZmOwl.SetActive(false);
			break;

		case "Armor":

			goPanelView2.SetActive(true);
			goZmArmor.SetActive(false);

			if(goSerif) {
				goSerif.SetActive(false);
			}
			break;

		case "Item1":

			// leaveClick sets item1GetFlg false after the frog changes, so the second branch sends
			// the player back to the Wood, where the green frog now sits.
			if(!item1GetFlg && !bFlogChangeFlg) {
				string[] zoomArr = new string[2] {"1", "UnOpenDoor"};
				zoomStartClick(zoomArr);
			}
			else if(!item1GetFlg && bFlogChangeFlg)
			{
				string[] zoomArr = new string[2] {"1", "Wood"};
				zoomStartClick(zoomArr);
			}

		break;

		case "Item3":

			if(!item3GetFlg) {
				string[] zoomArr = new string[2] {"1", "Desc"};
				zoomStartClick(zoomArr);
			}

		break;

		case "Item4":

			if(!item4GetFlg) {
				string[] zoomArr = new string[2] {"1", "Wood"};
				zoomStartClick(zoomArr);
			}

			break;

		case "Item5":

			if(!item5GetFlg) {
				string[] zoomArr = new string[2] {"1", "BookAnotherColor"};
				zoomStartClick(zoomArr);
			}

		break;

		case "Item6":

			if(!item6GetFlg) {
				string[] zoomArr = new string[2] {"1", "Desc"};
				zoomStartClick(zoomArr);
			}

		break;

		case "Book":

			goZmBook.SetActive(false);
			string[] zoomArr2 = new string[2] {"1", "Desc"};
			zoomStartClick(zoomArr2);

		break;

		case "BookAnotherColor":
			goZmBookAnotherColor.SetActive(false);
			string[] zoomArr3 = new string[2] {"1", "LibraryShelf"};
			zoomStartClick(zoomArr3);

			break;

		}

		Resources.UnloadUnusedAssets();
	}

	//拡大表示物をすべて非表示
	private void zmObjAllNoneActive()
	{
		// Book and Owl are hidden here; the base call hides the rest.
		if(goZmBook) {
			goZmBook.SetActive(false);
		}

		if(goZmOwl) {
			goZmOwl.SetActive(false);
		}

		//メインゲーム共通メソッド
		baseZmObjAllNoneActive();
	}

	//会話進捗
	private void serifProgress(int serifNo) {

		// Conversation steps grouped by number: 1 to 3 opening, 21 and 22, 31 to 36 teacher and
		// ending, 350 and 351, 51 and 52, 61 and 62. Each group's first case destroys the old text
		// window, opens a speaker and stores its own number on the serif footer button, and the
		// next case ends it with endFlg 1.
		switch(serifNo)
		{
		case 1:
			callTalkObj("Teacher");
			changeFace("Teacher", "Default");
			fileName = "TextChara_stg6_OP1Teacher";
			endFlg = 0;
			break;
		case 2:
			changeFace("Teacher", "Smile");
			fileName = "TextChara_stg6_OP2Teacher";
			endFlg = 0;
			break;
		case 3:
			endFlg = 1;
			break;

		case 21:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg6_Koutyou";
			gbmSerifFotter.intArgument = 21;
			endFlg = 0;
			callTalkObj("Koutyou");
			changeFace("Koutyou", "Default");
			break;
		case 22:
			endFlg = 1;
		break;

		case 31:
			Destroy(goSerif);
			goSerif = null;

			callTalkObj("Teacher");

			// bCmopFlg is set by owlClick after the third item, so case 31 plays the ending text
			// and removes the owl zoom; without it the teacher speaks normally and 32 ends the
			// talk.
			if(bCmopFlg) {
				goZoomBg.SetActive(false);

				Destroy(goZmOwl);
				goZmOwl = null;

				fileName = "TextChara_stg6_ED1Teacher";
				changeFace("Teacher", "Smile");

			}
			else {
				fileName = "TextChara_stg6_Teacher";
				changeFace("Teacher", "Kiri");
			}

			gbmSerifFotter.intArgument = 31;
			endFlg = 0;

			break;

		case 32:

			// In the ending, 32 sets no fileName, so the ED1 name and endFlg 0 go to the base
			// again while the magical picture is added over the UI.
			if(bCmopFlg) {
				goZoomBg.SetActive(false);

				goLoadPrefab = Resources.Load("Prefabs/GameSecne/Stage6/MagicalPicture") as GameObject;
				goMagicalPicture = (GameObject)Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goMagicalPicture, goUIPanel, new Vector3(0f,0f,0f));

				AudioMng.instance.playSE("asMagicSE");
			}
			else {
				endFlg = 1;
			}

			break;

		// With bCmopFlg, 33 removes the picture and moves on to the ED2 text; without it, the talk
		// ends.
		case 33:
			if(bCmopFlg) {
				Destroy(goMagicalPicture);
				goMagicalPicture = null;

				changeFace("Teacher", "Default");
				fileName = "TextChara_stg6_ED2Teacher";
				endFlg = 0;
			}
			else {
				endFlg = 1;
			}

			break;
		case 34:
			changeFace("Teacher", "Smile");
			fileName = "TextChara_stg6_ED3Teacher";
			endFlg = 0;
			break;

		case 35:
			changeFace("Teacher", "Default");
			fileName = "TextChara_stg6_ED4Teacher";
			endFlg = 0;
			break;

		case 36:
			// The last ending step frees unused assets, then starts the stageClear coroutine by
			// name with argument 3 and returns before baseSerifProgress.
			Resources.UnloadUnusedAssets();

			//ステージクリアに移行
			StartCoroutine("stageClear", 3);
			return;

		case 350:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg6_Black";
			gbmSerifFotter.intArgument = 350;
			endFlg = 0;
			callTalkObj("Black");
			changeFace("Black", "Think");
			break;
		case 351:
			endFlg = 1;
			break;

		case 51:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg6_Gold";
			gbmSerifFotter.intArgument = 51;
			endFlg = 0;
			callTalkObj("Gold");
			changeFace("Gold", "Trouble1");
			break;
		case 52:
			endFlg = 1;
		break;

		case 61:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg6_Brother";
			gbmSerifFotter.intArgument = 61;
			endFlg = 0;
			callTalkObj("Brother");
			changeFace("Brother", "Why");
			break;
		case 62:
			endFlg = 1;
		break;

		}

		//会話進捗共通メソッド
		string[] argumentArr = new string[2] {endFlg.ToString(), fileName};
		baseSerifProgress(argumentArr);

		// Runs after the base call so the text window is hidden while the magical picture from
		// case 32 is shown.
		if(serifNo == 32 && bCmopFlg) {
			goSerif.SetActive(false);
		}
	}

	//指定のキャラの表情を切り替え
	private void changeFace(string target, string expression)
	{
		//基本クラスの共通メソッド
		baseChangeFace(target, expression);
	}

	//クリックして説明を表示する
	private void descClick() {

	}

	//アーマーのマスクがクリック
	private void armorMaskClick(string actType)
	{
		//ステージ2で実装の共通メソッド
		baseArmorMaskClick(actType);

	}

	//鍋クリック処理
	private void nabeClick() {

	}

	/// <summary>
	/// keyFlg is set true in Awake and passed on every call.
	/// </summary>
	private void libraryShelfClick(string actType) {
		baseLibraryShelfClick(actType, keyFlg);
	}

	/// <summary>
	/// While the herb is not taken, lifting the cushion ("Up") shows it in view 6, loaded on first
	/// use, and lowering it ("Down") hides it.
	/// </summary>
	private void cushionClick(string actType)
	{
		baseCushionClick(actType);
		if(actType == "Up" && !item2GetFlg)
		{
			if(!goHerb2) {
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/Stage6/Herb") as GameObject;
				goHerb2 = (GameObject) Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goHerb2, goPanelView6, new Vector3(0f, 0f, 0f));
			}
			else
			{
				goHerb2.SetActive(true);
			}
		}
		else if(actType == "Down" && !item2GetFlg)
		{
			goHerb2.SetActive(false);
		}
	}

	private void trunkClick(string actType)
	{
		baseTrunkClick(actType);
	}

	//火がなかったら貼る火
	private void firePlaceClick()
	{
		// Needs magic 1 chosen and no fire yet; bWoodFireFlg stops the fire being lit twice, and
		// the zoomed fire is turned on with the one in view 6.
		if(bMagic1ChoiceFlg && !bWoodFireFlg)
		{
			if(!goFirePlaceWoodFire) {
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/WoodFire") as GameObject;
				goFirePlaceWoodFire = (GameObject) Instantiate(goLoadPrefab, this.transform.position, this.transform.rotation);
				ajustInstantiateObj(goFirePlaceWoodFire, goPanelView6, new Vector3(0f, 0f, 0f));
			}

			bWoodFireFlg = true;

			//火炎音再生
			AudioMng.instance.playFire();

			goZmFirePlaceFire.SetActive(true);
		}
	}

	private void haneClick()
	{
		// Needs magic 2 chosen; both the zoom image and the inventory icon switch to ice, and
		// bHaneColdFlg makes it one-time and unlocks the third owl step.
		if(bMagic2ChoiceFlg && !bHaneColdFlg)
		{
			AudioMng.instance.playSE("asMagicIceSE");
			uisZmItem5Img.spriteName = @"item_stg6_HaneIce";
			uisItem5Icon.spriteName = @"Iconitem_stg6_HaneIce";
			bHaneColdFlg = true;
            callSerif("TextItem_HaneIce", "SerifItem");
		}
	}

	private void bookAnotherColorClick()
	{
		AudioMng.instance.playSE("asMemoSE");
		uisZmBookAnotherColor.spriteName = @"stg6_bg4ZmShelf_ZmBookOpen";

		// The feather is an existing child named Hane of the zoomed book; it is looked up and
		// activated only while the feather is neither held nor already found.
		if(!item5GetFlg && !goHane)
		{ 

			goHane = goZmBookAnotherColor.transform.FindChild("Hane").gameObject;

			goHane.SetActive(true);
		}
	}

	#endregion

	#region コラボレーションメソッド

	/// <summary>
	/// With the brown frog chosen, places it on the wood, uses up Item1 and adds the green frog.
	/// The green frog fades to full alpha from 0.3 s to 1.5 s, and then the brown frog is hidden.
	/// </summary>
	private IEnumerator leaveClick()
	{
		if(bItem1ChoiceFlg  && !bFlogChangeFlg) {

			AudioMng.instance.playSE("asFrogSE");
			bItem1ChoiceFlg = false;

			uisFlogBrown = goFlogBrown.GetComponent("UISprite") as UISprite;
			uisFlogBrown.spriteName = "stg6_bg5ZmWood_Frog1"; 
			ajustInstantiateObj(goFlogBrown, goZmWood, new Vector3(0f, 0f, 0f));
			goFlogBrown.SetActive(true);

			costItemIcon(item1IconObj, item1IconGbm);
			// Clearing item1GetFlg lets itemGet's Item1 guard pass again, so the green frog can be
			// picked up.
			item1GetFlg = false;
			goItemChoiceBg.SetActive(false);	
			bFlogChangeFlg = true;

			goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/FlogGreen") as GameObject;
			goFlogGreen = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goFlogGreen, goZmWood, new Vector3(0f, 0f, 0f));

			yield return new WaitForSeconds(0.3f); 

			TweenAlpha.Begin(goFlogGreen, 1.2f, 1f);

			yield return new WaitForSeconds(1.2f); 

			goFlogBrown.SetActive(false);
		}
	}

	/// <summary>
	/// bBeetleMoveingFlg blocks a second start during the waits. The beetle's TweenPosition runs
	/// for 2.5 s and the beetle is destroyed; after one more second the juice appears, 3.5 s after
	/// the click.
	/// </summary>
	private IEnumerator beetleAnimation()
	{
		if(!bBeetleMoveingFlg && !bBeetleMoveFinishFlg)
		{
			AudioMng.instance.playSE("asItemGetSE");

			bBeetleMoveingFlg = true;

			tpBeetle = goBeetle.GetComponent("TweenPosition") as TweenPosition;
			tpBeetle.enabled = true;

			yield return new WaitForSeconds(2.5f); 

			Destroy(goBeetle);
			goBeetle = null;

			yield return new WaitForSeconds(1f); 

			goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/BeetleJueki") as GameObject;
			goBeetleJueki = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goBeetleJueki, goZmWood, new Vector3(0f, 0f, 0f));

			// Kept so that itemGet can clear the juice button's function name when Item4 is taken.
			gbmBeetleJueki = goBeetleJueki.GetComponent("GameButtonManager") as GameButtonManager;

			bBeetleMoveingFlg = false;
			bBeetleMoveFinishFlg = true;
		}
	}

	/// <summary>
	/// Takes items in order, raising porogressNo each time: the green frog, without checking
	/// porogressNo, then Item6 only at 2, then the frozen feather only at 3. If porogressNo is 1
	/// before the frog, it goes 1, 2, 3, 4.
	/// </summary>
	private void owlClick()
	{
		AudioMng.instance.playSE("asOwlSE");

		if(bItem1ChoiceFlg && bFlogChangeFlg) {
			AudioMng.instance.playSE("asItemGetSE");
			uisZmOwl.spriteName = "stg6_bg3_ZmOwl2";
			bItem1ChoiceFlg = false;
			costItemIcon(item1IconObj, item1IconGbm);
			goItemChoiceBg.SetActive(false);
			porogressNo++;

		}
		else if(bItem6ChoiceFlg && porogressNo == 2) {
			AudioMng.instance.playSE("asItemGetSE");
			uisZmOwl.spriteName = "stg6_bg3_ZmOwl3";
			bItem6ChoiceFlg = false;
			costItemIcon(item6IconObj, item6IconGbm);
			goItemChoiceBg.SetActive(false);
			porogressNo++;

		}
		else if(bItem5ChoiceFlg && porogressNo == 3 && bHaneColdFlg) {
			AudioMng.instance.playSE("asItemGetSE");
			uisZmOwl.spriteName = "stg6_bg3_ZmOwl4";
			bItem5ChoiceFlg = false;
			costItemIcon(item5IconObj, item5IconGbm);
			goItemChoiceBg.SetActive(false);
			porogressNo++;

			// After the last item, both footer buttons start serifProgress 31, and bCmopFlg makes
			// that conversation the ending.
			gbmFooterBtnLeft.functionName = "serifProgress";
			gbmFooterBtnLeft.strArgument = string.Empty;
			gbmFooterBtnLeft.intArgument = 31;

			uisFooterBtnRightImg.spriteName = @"common_Cancel";
			gbmFooterBtnRight.functionName = "serifProgress";
			gbmFooterBtnRight.strArgument = string.Empty;
			gbmFooterBtnRight.intArgument = 31;

			bCmopFlg = true;

		}
	}

	/// <summary>
	/// Herb (Item2) and juice (Item4) can be put on the dish in either order. With both placed and
	/// Item3 chosen, they are mixed once, and after the mix a click opens the Item6 zoom until
	/// Item6 is taken.
	/// </summary>
	private IEnumerator dishClick()
	{
		if(bItem2ChoiceFlg) {
			AudioMng.instance.playSE("asMortarSE");

			goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/HerbOnDish") as GameObject;
			goHerbOnDish = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goHerbOnDish, goZmDesc, new Vector3(0f, 0f, 0f));

			costItemIcon(item2IconObj, item2IconGbm);

			Destroy(goZmItem2);
			Destroy(item2IconObj);

			goZmItem2 = null;
			item2IconObj = null;

			bItem2ChoiceFlg = false;	
			goItemChoiceBg.SetActive(false);	
			bHerbSetFlg = true;

		}
		else if(bItem4ChoiceFlg) {
			AudioMng.instance.playSE("asMortarSE");

			goZmLoad = Resources.Load("Prefabs/GameSecne/Stage6/JuekiOnDish") as GameObject;
			goJuekiOnDish = (GameObject) Instantiate(goZmLoad, this.transform.position, this.transform.rotation);
			ajustInstantiateObj(goJuekiOnDish, goZmDesc, new Vector3(0f, 0f, 0f));

			uisJuekiOnDish = goJuekiOnDish.GetComponent("UISprite") as UISprite;

			costItemIcon(item4IconObj, item4IconGbm);

			Destroy(item4IconObj);
			Destroy(goZmItem4);

			goZmItem4 = null;
			item4IconObj = null;

			bItem4ChoiceFlg = false;	
			goItemChoiceBg.SetActive(false);	
			bJuekiSetFlg = true;

		}
		else if(bJuekiSetFlg && bHerbSetFlg && bItem3ChoiceFlg && !bMixFlg) {
			AudioMng.instance.playSE("asGorigoriSE");
			Destroy(goHerbOnDish);
			goHerbOnDish = null;
			// The juice fades out over 0.5 s, and its sprite switches to the mixed one as the fade
			// back in begins.
			TweenAlpha.Begin(goJuekiOnDish, 0.5f, 0f);
			yield return new WaitForSeconds(0.5f);
			TweenAlpha.Begin(goJuekiOnDish, 0.5f, 1f);
			uisJuekiOnDish.spriteName = "stg6_bg3ZmDesk_ZyuekiHerb"; 

			bMixFlg = true;
			goItemChoiceBg.SetActive(false);	
			bItem3ChoiceFlg = false;

			// The bar is not used up; its icon button is given itemChoiceOn with "Item3" again, so
			// it can still be chosen.
			item3IconGbm.functionName = @"itemChoiceOn";
			item3IconGbm.strArgument = @"Item3";
		}
		else if(bMixFlg && !item6GetFlg) {
			string[] zoomArr = new string[2] {"1", "Item6"};
			zoomStartClick(zoomArr);
		}
	}

	private void kumonosuClick()
	{
		// Needs magic 1 chosen; bKumonosuDelFlg keeps the UnOpenDoor zoom from recreating the
		// Kumonosu.
		if(bMagic1ChoiceFlg)
		{
			AudioMng.instance.playSE("asMagicFireSE");
			bKumonosuDelFlg = true;
			Destroy(goKumonosu);
			goKumonosu = null;
		}
	}
	#endregion

}
