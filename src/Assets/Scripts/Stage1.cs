/*
 * Runs stage one on top of the StageObj1 base: each handler does the stage-specific work (prompt
 * arrows, item prefabs, dialogue choice) and passes the shared part to the matching base method.
 * Awake sets the stage number, starts the opening dialogue and reads the gallery flags, and Update
 * only forwards to baseUpdate. The item flags item1GetFlg to item5GetFlg, set through baseItemGet,
 * decide which arrows, prefabs and dialogue lines appear. serifProgress steps through dialogue by
 * number and hands fileName and endFlg to baseSerifProgress.
 */
using UnityEngine;

public class Stage1 : StageObj1 {

	/// <summary>
	/// Dialogue resource name chosen by serifProgress for the current step.
	/// </summary>
	private string fileName;
	/// <summary>
	/// Set to 1 on the last step of a conversation and 0 otherwise; sent as the first, string,
	/// argument to baseSerifProgress.
	/// </summary>
	private int endFlg = 0;

	// Use this for initialization
	void Awake () {
		iHintMaxPage = 2;
		objAwake();
		stageStart();
		GameinfoScript.challengeStageNum = 1;
		// Step 1 of the opening conversation; steps 2 to 7 follow through serifProgress.
		serifProgress(1);
		// Kept hidden until dialogue step 7 shows it.
		goRedAll.SetActive(false);
		keyFlg = true;
		iGallery1Flg = PlayerPrefs.GetInt("Gallery1Flg",0);	//プレーヤープレファレンスより、ゲームギャラリー開放状態を取得する
		iGallery2Flg = PlayerPrefs.GetInt("Gallery2Flg",0);	//プレーヤープレファレンスより、ギャラリー開放状態を取得する
	}
	
	// Update is called once per frame
	void Update () {
		baseUpdate();
	}

	// フッターのタブ切り替え、つまり小項目ボタンの切り替え
	// footer view change button click
	private void footerViewChangeClick(int paramViewNumber){
		// 下記のボタンが固有の処理になる
		// 条件が 小項目ボタン1のタブである かつ 持っていないアイテムがある こと
		if(paramViewNumber == 2 && !item1GetFlg){	// 小項目ボタン１
			// Tab 2 while the stick is not taken re-creates the prompt arrow at (-220,-75); once
			// it is taken, tab 2 falls through to the last branch instead.
			destroyArrow();		// 矢印の削除
			loadArrow(new Vector3(-220f,-75f,0f));		// 矢印（クリックを促すを表示する）	
		}else if(paramViewNumber == 3){	// 小項目ボタン２
			arrowOnOff(false);	// 矢印のon off
			// Itemをめくったら消す(開く)
			if(goPaper){
				goPaper.SetActive(false);			
			}
		}else if(paramViewNumber == 4 && !item5GetFlg){	// 小項目ボタン３
			arrowOnOff(false);	// 矢印のon off
			// The Paper prefab is built once under goUIPanel and only reactivated on later visits;
			// after the paper is taken, tab 4 falls through to the last branch.
			if(!goPaper){
				goPaperLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Paper", typeof(GameObject));
				goPaper = (GameObject)Instantiate(goPaperLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goPaper, goUIPanel, new Vector3(0f,0f,0f));
			}else{
				goPaper.SetActive(true);
			}
		}else{
			arrowOnOff(false);	// 矢印のon off
			// footer４つ中３つが条件に合致しなかった場合、ズームしているObjはすべて非表示にする
			if(goZmArmor){
				goZmArmor.SetActive(false);
			}
			if(goPaper){
				goPaper.SetActive(false);
			}
		}
		// The base call runs for every tab after the stage-specific part.
		baseFooterViewChangeClick(paramViewNumber);
	}

	// ドアボタン押下時の処理
	// door button click
	private void doorClick(){
		baseDoorClick();
	}

	// アイテムをいずれかのズーム画面で入手した時
	// item get on zoom
	private void itemGet(string itemType){
		switch(itemType){
			case "Item1":
				// Each case returns early for an item already held, so baseItemGet, the follow-ups
				// and the sound run once per item.
				if(item1GetFlg){	// すでに入手した場合処理終了
					return;
				}
				// アイテム個別処理
				iconSpriteName = "Iconitem_stg1_Stick";
				goStick.SetActive(false);
				destroyArrow();
				break;
			case "Item2":
				if(item2GetFlg){	// すでに入手した場合処理終了
					return;
				}
				// アイテム個別処理
				iconSpriteName = "Iconitem_stg1_MemoClose";
				goTalkPerson.SetActive(false);
				break;
			case "Item3":
				if(item3GetFlg){	// すでに入手した場合処理終了
					return;
				}
				// アイテム個別処理
				iconSpriteName = "Iconitem_stg1_Book";
				Destroy(goBookInTrunk);
				goBookInTrunk = null;
				break;
			case "Item4":
				if(item4GetFlg){	// すでに入手した場合処理終了
					return;
				}
				// アイテム個別処理
				iconSpriteName = "Iconitem_stg1_Pen";
				Destroy(goWingPen);
				goWingPen = null;
				break;
			case "Item5":
				if(item5GetFlg){	// すでに入手した場合処理終了
					return;
				}
				// アイテム個別処理
				iconSpriteName = "Iconitem_stg1_Paper";
				Destroy(goPaper);
				goPaper = null;
				break;
		}
		// An itemType with no case skips the switch and reaches baseItemGet with whatever
		// iconSpriteName already holds.
		baseItemGet(itemType, iconSpriteName);
		if(itemType == "Item1"){
			// The tutorial line plays only when the stick is the first of items 1, 3, 4 and 5
			// taken.
			if(!item3GetFlg && !item4GetFlg && !item5GetFlg){
				callSerif("TextItem_stg1Tutorial", "SerifItem");
			}
			setFotterButtonForZoom("Armor", 1);
		}else if(itemType == "Item3"){
			// The book lies in the trunk, so taking it reopens the Trunk zoom through button 1.
			string[] argumentArr = new string[2]{"1", "Trunk"};
			zoomStartClick(argumentArr);
		}
		AudioMng.instance.playSE( "asItemGetSE" );
	}

	private void itemChoiceOn(string[] argumentArr){
		baseItemChoiceOn(argumentArr);
	}
	
	private void zoomStartClick(string[] argumentArr){
		// argumentArr holds the button number as text, then the zoom name; int.Parse throws if the
		// first entry is not a whole number.
		int buttonNumber = int.Parse(argumentArr[0]);
		string zoomObject = argumentArr[1];
		// Every zoom object is hidden before the new zoom is shown, so only one stays visible.
		zmObjAllNoneActive();	// ズーム状態のObjを全て非表示にする
		baseZoomStartClick(zoomObject, buttonNumber);
		switch(zoomObject){
			case "Armor" :
				goAxs.SetActive(false);		// 見返しの額非表示；；
				destroyArrow();
				goPanelView2.SetActive(false);
				if(item1GetFlg){
					goStick.SetActive(false);
				}else{
					loadArrow(new Vector3(-90f,160f,0f));		// 矢印（クリックを促すを表示する）	
				}
				break;
			case "ArmorLarge" :	
				arrowOnOff(false);
				break;
			case "Item1":
				callSerif("TextItem_Stick", "SerifItem");
				if(!item1GetFlg){
					destroyArrow();
					loadArrow(new Vector3(-14f,156f,0f));

				}
				break;
			case "Item2" :
				callSerif("TextItem_Memo", "SerifItem");
				// Once the memo is held, its zoom image is wired to paperClick with "Open", making
				// it a toggle.
				if(item2GetFlg){
					gbmZmItem2.functionName = "paperClick";
					gbmZmItem2.intArgument = 0;
					gbmZmItem2.strArgument	= "Open";
				}
				break;
			case "Item3" :
				goZmTrunk.SetActive(false);
				callSerif("TextItem_Book", "SerifItem");
				break;
			case "Item4" :
				callSerif("TextItem_Pen", "SerifItem");
				break;
			case "Item5" :
				callSerif("TextItem_Paper", "SerifItem");
				break;	
			case "UnOpenDoor" :
				arrowOnOff(false);
				break;
		}
		// Releases assets no longer referenced after objects were destroyed or swapped.
		Resources.UnloadUnusedAssets();
	}

	private void zoomEndClick(string[] argumentArr){
		int buttonNumber = int.Parse(argumentArr[0]);
		string zoomObject = argumentArr[1];
		baseZoomEndClick(zoomObject, buttonNumber);
		switch(zoomObject){
			case "Armor" :
				goPanelView2.SetActive(true);
				goZmArmor.SetActive(false);
				if(!item1GetFlg){
					destroyArrow();
					// Closing the armor zoom without the stick puts the arrow back at its tab
					// position, matching footerViewChangeClick.
					loadArrow(new Vector3(-220f,-75f,0f));		// 矢印（クリックを促すを表示する）					
				}
				if(goSerif){
					goSerif.SetActive(false);
				}
				break;
			case "Item1" :
				if(!item1GetFlg){
					destroyArrow();
					loadArrow(new Vector3(-55f,160f,0f));		// 矢印（クリックを促すを表示する）
					// Leaving the stick zoom without taking it restores the Armor footer button
					// and points the arrow at (-55,160).
					setFotterButtonForZoom("Armor", 1);
				}
				break;
			case "Item2" :
				// The memo always returns to its closed image, whatever paperClick last set.
				uisZmItem2Img.spriteName = "item_stg1_MemoClose";
				if(goTalkPerson){
					goTalkPerson.SetActive(false);
				}
				break;
			case "Item3" :
				if(!item3GetFlg){
					// The book is still in the trunk, so the Trunk zoom is reopened through the
					// base only, without the arrow and dialogue handling of zoomStartClick.
					baseZoomStartClick("Trunk", 1);
				}
				break;
			case "ArmorLarge" :
				if(!item1GetFlg){
					arrowOnOff(true);
				}
				break;
		}
		Resources.UnloadUnusedAssets();
	}

	// ズーム状態のObjをすべて非アクティブにする
	private void zmObjAllNoneActive(){
		// 共通処理
		baseZmObjAllNoneActive();
	}
	
	// リサイズ用 矢印オブジェクトのアクティブ管理
	private void arrowOnOff(bool active){
		// goArrow may already be gone through destroyArrow, hence the check.
		if(goArrow){
			goArrow.SetActive(active);
		}
	}

	private void serifProgress(int serifNo){
		// Numbers group into conversations: 1 to 7 the opening, 11 to 13, 21 to 22, 31 to 32, 35
		// to 37, 41 to 42, 51 to 52, 61 to 62. A first step destroys the old goSerif and stores
		// its own number in gbmSerifFotter.intArgument; later steps keep both.
		switch(serifNo){
			case 1:
				callTalkObj("Koutyou");
				changeFace("Koutyou","Default");
				fileName = "TextChara_stg1_OP1Koutyou";
				endFlg = 0;
				break;
			case 2:
				fileName = "TextChara_stg1_OP2Koutyou";
				endFlg = 0;
				break;
			case 3:
				callTalkObj("Teacher");
				changeFace("Teacher","Smile");
				fileName = "TextChara_stg1_OP3Teacher";
				endFlg = 0;
				break;
			case 4:
				changeFace("Teacher","Default");
				fileName = "TextChara_stg1_OP4Teacher";
				endFlg = 0;
				break;
			case 5:
				goTalkPerson.SetActive(false);
				fileName = "TextChara_stg1_OP5Boku";
				endFlg = 0;
				break;
			case 6:
				fileName = "TextChara_stg1_OP6Boku";
				endFlg = 0;
				break;
			case 7:
				fileName = "TextChara_stg1_OP6Boku";
				// Reuses the step 6 file with endFlg 1 to close the opening and reveal goRedAll.
				endFlg = 1;
				goRedAll.SetActive(true);
				break;
			case 11:	// アカちゃん1
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg1_Red1";
				gbmSerifFotter.intArgument= 11;
				endFlg = 0;
				callTalkObj("Red");
				changeFace("Red","Default");
				destroyArrow();
				break;
			case 12:	// アカちゃん2
				changeFace("Red","Why");
				fileName = "TextChara_stg1_Red2";
				endFlg = 0;
				// Marks the Red talk as heard; steps 41 and 42 read it to switch to the Purple2
				// line while the memo is missing.
				bRedTalkFlg = true;
				break;
			case 13:	// アカちゃん3
				if(!item1GetFlg){
					loadArrow(new Vector3(245f,-295f,0f));		// 矢印（クリックを促すを表示する）
				}
				fileName = "TextChara_stg1_Red2";
				endFlg = 1;
				break;
			case 21: 	// 校長先生１
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg1_Koutyou";
				gbmSerifFotter.intArgument= 21;
				endFlg = 0;
				callTalkObj("Koutyou");
				changeFace("Koutyou","Default");
				arrowOnOff(false);	// 矢印のon off
				break;
			case 22:	// 校長先生2
				fileName = "TextChara_stg1_Koutyou";
				endFlg = 1;
				if(!item1GetFlg){
					arrowOnOff(true);
				}
				break;
			case 31: 	// 教師１
				Destroy(goSerif);
				goSerif = null;
				callTalkObj("Teacher");
				// The ending line needs items 1, 3, 4 and 5; the memo is not checked.
				if(item1GetFlg && item3GetFlg && item4GetFlg && item5GetFlg){
					fileName = "TextChara_stg1_ED1Teacher";
					changeFace("Teacher","Smile");
				}else{
					fileName = "TextChara_stg1_Teacher";
					changeFace("Teacher","Default");
				}
				gbmSerifFotter.intArgument= 31;
				endFlg = 0;
				break;
			case 32:	// 教師2
				if(item1GetFlg && item3GetFlg && item4GetFlg && item5GetFlg){
					// With those four items, step 32 starts the stageClear coroutine with 3 and
					// returns before baseSerifProgress, so no further dialogue step runs.
					Resources.UnloadUnusedAssets();
					// 他処理記述起動(クリア処理後、次のシナリオ開始)
					StartCoroutine ("stageClear", 3);
					return;
				}else{
					fileName = "TextChara_stg1_Teacher";
					endFlg = 1;
				}
				break;
			case 35: 	// 黒先生１
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg1_Black1";
				gbmSerifFotter.intArgument= 35;
				endFlg = 0;
				callTalkObj("Black");
				changeFace("Black","Default");
				break;
			case 36: 	// 黒先生２
				fileName = "TextChara_stg1_Black2";
				endFlg = 0;
				changeFace("Black","Why");
				break;
			case 37:	// 黒先生３
				fileName = "TextChara_stg1_Black2";
				endFlg = 1;
				break;
			case 41: 	// 紫ボク君１
				Destroy(goSerif);
				goSerif = null;
				if(bRedTalkFlg && !item2GetFlg){
					fileName = "TextChara_stg1_Purple2";
				}else{
					fileName = "TextChara_stg1_Purple1";
				}
				gbmSerifFotter.intArgument= 41;
				endFlg = 0;
				callTalkObj("Purple");
				changeFace("Purple","Default");
				break;
			case 42:	// 紫ボク君２
				endFlg = 1;
				// Red heard and memo missing: the memo zoom opens directly and the footer switches
				// from dialogue to the Item2 button.
				if(bRedTalkFlg && !item2GetFlg){
					Destroy(goSerif);
					goSerif = null;
					fileName = "TextChara_stg1_Purple2";
					string[] argumentArr = new string[2]{"1", "Item2"};
					zoomStartClick(argumentArr);
					goSerifFotter.SetActive(false);
					goFooter.SetActive(true);
					setFotterButtonForZoom("Item2", 1);
				}else{
					fileName = "TextChara_stg1_Purple1";
				}
				break;
			case 51: 	// 金ちゃん１
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg1_Gold";
				gbmSerifFotter.intArgument= 51;
				endFlg = 0;
				callTalkObj("Gold");
				changeFace("Gold","Why");
				break;
			case 52:	// 金ちゃん２
				fileName = "TextChara_stg1_Gold";
				endFlg = 1;
				changeFace("Gold","Default");
				break;
			case 61: 	// ブラザー１
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg1_Brother";
				gbmSerifFotter.intArgument= 61;
				endFlg = 0;
				callTalkObj("Brother");
				changeFace("Brother","Default");
				break;
			case 62:	// ブラザー２
				fileName = "TextChara_stg1_Brother";
				endFlg = 1;
				break;
		}
		// Skips baseSerifProgress for exactly the step 42 case above; for example 42 with
		// bRedTalkFlg true and item2GetFlg false only opens the zoom. A number with no case still
		// arrives here and resends the previous fileName and endFlg.
		if(!(serifNo == 42 && bRedTalkFlg && !item2GetFlg)){
			string[] argumentArr = new string[2]{endFlg.ToString(), fileName};
			baseSerifProgress(argumentArr);
		}
	}

	private void changeFace(string target, string expression){
		baseChangeFace(target, expression);
	}

	// zoomの切り替え（メモ用）
	private void paperClick(string actType){
		AudioMng.instance.playSE( "asMemoSE" );
		// Each click flips the stored argument so the next click does the opposite; any other
		// actType only plays the sound.
		if(actType == "Close")		// 閉じる動作
		{
			uisZmItem2Img.spriteName = "item_stg1_MemoClose";
			gbmZmItem2.strArgument	= "Open";
		}else if(actType == "Open") // 開ける動作
		{
			uisZmItem2Img.spriteName = "item_stg1_MemoOpen";
			gbmZmItem2.strArgument	= "Close";
		}
	}
	

	// descの切り替え
	private void descClick(){

	}

	// 腕を隠す事が出来るObj
	private void armorMaskClick(string actType){
		baseArmorMaskClick(actType);
	}

	// 腕を隠すをやめる事が出来るObj
	private void nabeClick(string actType){
		baseNabeClick(actType);
	}

	// 本棚Zoom
	private void libraryShelfClick(string actType){
		baseLibraryShelfClick(actType ,true);
		if(actType == "Close"){
			if(goGalleryItem){
				goGalleryItem.SetActive(false);
			}
		}else if(actType == "Open"){
			// The gallery item shows only when the shelf is unlocked and gallery 2 was not open at
			// Awake; the prefab is built once under the shelf zoom.
			if(!bShelfLockFlg && iGallery2Flg == 0){
				if(!goGalleryItem){
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleyItem", typeof(GameObject));
					goGalleryItem = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj(goGalleryItem, goZmLibraryShelf, new Vector3(0f,0f,0f));
				}else{
					goGalleryItem.SetActive(true);
				}
			}
		}
	}


	// クッションを持ち上げて羽ペンが見つかる処理
	private void cushionClick(string actType){	
		baseCushionClick(actType);
		// Lifting the cushion builds the WingPen prefab under goPanelView6 once, then reactivates
		// it on later lifts.
		if(actType == "Up" && !item4GetFlg){
			if(!goWingPen){
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/WingPen", typeof(GameObject));
				goWingPen = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goWingPen, goPanelView6, new Vector3(0f,0f,0f));
			}else{
				goWingPen.SetActive(true);
			}
		}else if(actType == "Down" && !item4GetFlg){
			goWingPen.SetActive(false);
		}
	}

	// Trunkの開け閉め
	private void trunkClick(string actType){	
		baseTrunkClick(actType);
		// The book is built once in the trunk zoom and its UISprite cached; its depth is 1504
		// while the trunk is open and 1502 after closing.
		if(actType == "Open" && !item3GetFlg && !bTrunkLockFlg){
			if(!goBookInTrunk){
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Book", typeof(GameObject));
				goBookInTrunk = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goBookInTrunk, goZmTrunk, new Vector3(0f,0f,0f));
				uisZmItem3Img = (UISprite)goBookInTrunk.GetComponent("UISprite");
			}else{
				goBookInTrunk.SetActive(true);
			}
			uisZmItem3Img.depth = 1504;
		}else if(actType == "Close"){
			if(goBookInTrunk){
				goBookInTrunk.SetActive(false);
			}
			uisZmItem3Img.depth = 1502;
		}
	}

	// ロックパネル押下時処理（数字3つの方）-->シリトリ版
	// Lock panel click
	private void inputLockPanel(string[] argumentArr){
		// The trunk lock panel passes strLockWord to the base.
		baseInputLockPanel(argumentArr, strLockWord);
	}
	private void inputLockPanelShelf(string[] argumentArr){
		// The shelf lock panel passes its own word, secretWordShelf.
		baseInputLockPanelShelf(argumentArr, secretWordShelf);
	}

	private void firePlaceClick(){
	
	}
}
