/*
 * Runs one puzzle stage. Awake sets up the stage, and baseUpdate does most of the work each frame.
 * Handlers for zooms, item pick-ups and the desk puzzle build their objects from Resources prefabs
 * the first time they are needed, then hide and show the cached instances after that. Shared
 * boolean flags order the puzzle: the pot boils first, then takes the horn, the mixed paste and
 * the fired seed. Setting bCmopFlg changes the Teacher dialogue, and serifProgress(34) then starts
 * stageClear. Handlers can also be reached through button components: itemGet writes the name
 * "seedClick" into gbmZmItem3.functionName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Stage4 : StageObj4 {

	/// <summary>
	/// Name of the text resource sent to baseSerifProgress. Cases that only set endFlg leave it
	/// alone, so the previous file name is sent again with the end flag.
	/// </summary>
	private string fileName;
	/// <summary>
	/// Sent as the first argument of baseSerifProgress as "0" or "1". Every case that ends a
	/// conversation sets 1, and every case that loads a new text file sets 0.
	/// </summary>
	private int endFlg;
	void Awake(){
		// The hint has three pages for this stage.
		iHintMaxPage = 3;
		objAwake();
		stageStart ();
		// 不可視オブジェクト表示フラグ
		bTrunkLockFlg = false;
		bShelfLockFlg = false;
		// 表示番号
		panelViewNumber = 3;
		// Records 4 in the static challenge stage number so that other code can read which stage
		// is being played.
		GameinfoScript.challengeStageNum = 4;
		// 最初のセリフ
		serifProgress(1);
		// Looked up after the opening dialogue has started. If goUIPanel has no "View3" child,
		// FindChild returns null and reading .gameObject throws.
		goPanelView3 = goUIPanel.transform.FindChild("View3").gameObject;
	}

	void Update () {
		// ステージ大部分の共通処理をbaseUpdateで行う。
		baseUpdate();
	}
	
	// パネル・フッター遷移共通処理
	private void footerViewChangeClick(int paramViewNumber){
		baseFooterViewChangeClick(paramViewNumber);
		if( paramViewNumber == 1 ){
			// Builds the candle once. After Item4 is taken, goCandleBorn is null again, but
			// item4GetFlg stops the candle from being built a second time. The scene's own
			// CandleRight is destroyed and a new one is made after CandleBorn.
			if(!goCandleBorn && !item4GetFlg){
				// 暗転外
				goCandleRight = goPanelView1.transform.FindChild("CandleRight").gameObject;
				Destroy(goCandleRight);
				goCandleRight = null;
				// 暗転内
				goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/CandleBorn",typeof(GameObject));
				goCandleBorn = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
				ajustInstantiateObj(goCandleBorn,goPanelView1,new Vector3(0,0,0));

				goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/CandleRight",typeof(GameObject));
				goCandleRight = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
				ajustInstantiateObj(goCandleRight,goPanelView1,new Vector3(0,0,0));
			}
		}else if( paramViewNumber == 6 ){
			// The wood in view 6 is created on the first visit and kept after that.
			if (!goFirePlaceWood ){
				// 暗転内
				goLoadPrefab = (GameObject)Resources.Load( "Prefabs/GameSecne/Wood",typeof(GameObject));
				goFirePlaceWood = (GameObject)Instantiate(goLoadPrefab, transform.position ,transform.rotation);
				ajustInstantiateObj(goFirePlaceWood,goPanelView6,new Vector3(0,0,0));
			}
		}
	}
	
	// doorClick
	private void doorClick(){
		baseDoorClick();
	}
	
	// アイテムGET
	private void itemGet(string itemType){
		switch(itemType){
			case "Item1":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item1GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_Horn";
				// The horn is a child of goZmBorn, which zoomStartClick creates for "Shelf". The
				// reference is cached here if the zoom never set it.
				if(!goZmHorn){
					goZmHorn = goZmBorn.transform.FindChild("Horn").gameObject;
				}
				// Destroy takes effect only at the end of the frame, so the horn is deactivated
				// first to hide it at once.
				goZmHorn.SetActive(false);
				Destroy(goZmHorn);
				Destroy(goViewHorn);
				goZmHorn = null;
				goViewHorn = null;
				break;
			case "Item2":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item2GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_Koke";
				goZmItem2.SetActive(false);
				Destroy(goKoke);
				goKoke = null;
				break;
			case "Item3":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item3GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_FlowerSeed";
				Destroy(goSeed);
				goSeed = null;
				// Once the seed is picked up, clicking the Item3 zoom image calls seedClick with
				// no arguments. That is how fire magic turns the seed into the form the pot needs.
				gbmZmItem3.functionName = "seedClick";
				gbmZmItem3.intArgument = 0;
				gbmZmItem3.strArgument = string.Empty;
				break;
			case "Item4":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item4GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_Born";
				// Both candle objects are destroyed: the one in view 1 and the one inside the
				// candle zoom. goZmCandle stays cached but is hidden.
				Destroy(goCandleBorn);
				Destroy(goZmCandleBorn);
				goCandleBorn = null;
				goZmCandleBorn = null;
				goZmCandle.SetActive(false);
				break;
			case "Item5":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item5GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_Bar";
				Destroy(goZmBar);
				goZmBar = null;
				break;
			case "Item6":
				// アイテムを既に取得している場合は当該部分の処理だけ終了
				if( item6GetFlg ){ return; }
				// フッターアイコン設定
				iconSpriteName = "Iconitem_stg4_KokeBorn";
				Destroy(goZmKokeOnDish);
				Destroy(goZmBornOnDish);
				goZmKokeOnDish = null;
				goZmBornOnDish = null;
				break;
		}
		// baseItemGet receives the icon chosen above, so it must run after the switch.
		baseItemGet(itemType , iconSpriteName );
		if( itemType == "Item1" ){
			string[] argumentArr = new string[]{ "1" , "Shelf" };
			zoomStartClick(argumentArr);
		}else if( itemType == "Item2" ){
			string[] argumentArr = new string[]{ "1" , "UnOpenDoor" };
			zoomStartClick(argumentArr);
		}else if( itemType == "Item4" ){
			string[] argumentArr = new string[]{ "1" , "Candle" };
			zoomStartClick(argumentArr);
		}else if( itemType == "Item5" || itemType == "Item6" ){
			string[] argumentArr = new string[]{ "1" , "Desc" };
			zoomStartClick(argumentArr);
		}
		// This plays only for a first pick-up, because duplicate pick-ups returned earlier.
		AudioMng.instance.playSE("asItemGetSE");
	}
	
	// item選択
	private void itemChoiceOn(string[] argumentArr){
		baseItemChoiceOn(argumentArr);
	}
	
	// magic選択
	private void magicChoiceOn(int magicType){
		baseMagicChoiceOn(magicType);
	}
	
	// flog画面切り替え処理
	private void changeFlogSprite(int flogNo){
	}
	
	// flog画面説明コメント表示時のフッターボタン
	private void setFotterButtonForFlogGet(){
		// 左側
		uisFooterBtnLeftImg.spriteName = "common_Cancel";
		gbmFooterBtnLeft.functionName = "flogCommentCancel";
		gbmFooterBtnLeft.strArgument = string.Empty;
		gbmFooterBtnLeft.intArgument = 0;
		// 右側
		uisFooterBtnRightImg.spriteName = "common_Cancel";
		gbmFooterBtnRight.functionName = "flogCommentCancel";
		gbmFooterBtnRight.strArgument = string.Empty;
		gbmFooterBtnRight.intArgument = 0;
	}

	// ズーム開始クリック
	private void zoomStartClick(string[] argumentArr){
		int paramViewNumber = int.Parse(argumentArr[0]);
		string paramCallZmName = argumentArr[1];
		// パネルズームで表示しているオブジェクトをすべて非表示に
		zmObjAllNoneActive();
		if( paramCallZmName != "Desc" ){
			// オブジェクト名は出さない
			baseZoomStartClick(paramCallZmName,paramViewNumber);
		}
		switch(paramCallZmName){
			case "Armor":
				// Opening the Armor zoom hides goStick.
				goStick.SetActive(false);
				break;
		    case "Item1":
		        uisZmItem1Img.spriteName = "item_stg4_Horn";
				// 台詞呼び出し
				callSerif("TextItem_Horn","SerifItem" );
		        break;
		    case "Item2":
		        uisZmItem2Img.spriteName = "item_stg4_Koke";
				// 台詞呼び出し
				if(bMixFlg){
					callSerif("TextItem_KokeBorn","SerifItem" );
				}else{
					callSerif("TextItem_Koke","SerifItem" );
				}
		        break;
		    case "Item3":
				// seedClick changes this sprite once the seed is fired, so resetting it only while
				// bSeedFireFlg is false keeps the fired look on later views.
				if( !bSeedFireFlg ){
					// 魔法かけると変化するため初回ズーム時のみSpriteを変化
					uisZmItem3Img.spriteName = "item_stg4_FlowerSeed";
				}
				// 台詞呼び出し
				callSerif("TextItem_FlowerSeed","SerifItem" );
		        break;
		    case "Item4":
		        uisZmItem4Img.spriteName = "item_stg4_Born";
				// 台詞呼び出し
				callSerif("TextItem_Born","SerifItem" );
		        break;
		    case "Item5":
		        uisZmItem5Img.spriteName = "item_stg4_Bar";
				// 台詞呼び出し
				callSerif("TextItem_Bar","SerifItem" );
		        break;
		    case "Item6":
		        uisZmItem6Img.spriteName = "item_stg4_KokeBorn";
				// 台詞呼び出し
				callSerif("TextItem_KokeBorn","SerifItem" );
		        break;
		    case "Candle":
		    	// On first open, the child ZmCandleBorn is cached so that itemGet("Item4") can
		    	// destroy it later.
		    	if(!goZmCandle){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmCandle",typeof(GameObject));
					goZmCandle = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goZmCandle,goPanelZoom,new Vector3(0,0,0));
					goZmCandleBorn = goZmCandle.transform.FindChild("ZmCandleBorn").gameObject;
				}else{
					goZmCandle.gameObject.SetActive(true);
				}
				callZmBg();
		        break;
		    case "UnOpenDoor":
		    	// The web appears until kumonosuClick sets bKumonosuDelFlg. The moss appears until
		    	// Item2 is owned. Both are reactivated on later visits instead of rebuilt.
		    	if(!bKumonosuDelFlg){
		    		if(!goKumonosu){
						goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/Kumonosu",typeof(GameObject));
						goKumonosu = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
						ajustInstantiateObj(goKumonosu,goZmUnOpenDoor,new Vector3(0,0,0));
					}else{
						goKumonosu.gameObject.SetActive(true);
					}
				}
				if(!item2GetFlg){
		    		if(!goKoke){
						goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/Koke",typeof(GameObject));
						goKoke = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
						ajustInstantiateObj(goKoke,goZmUnOpenDoor,new Vector3(0,0,0));
					}else{
						goKoke.gameObject.SetActive(true);
					}
				}
		        break;
		    case "Desc":
		    	bZoomFlg = true;
		    	if(!goZmDesc){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmDescStage4",typeof(GameObject));
					goZmDesc = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goZmDesc,goPanelZoom,new Vector3(0,0,0));
				}else{
					goZmDesc.gameObject.SetActive(true);
				}
				// The bar appears only until Item5 is picked up.
				if(!item5GetFlg){
					if(!goZmBar){
						goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/Bar",typeof(GameObject));
						goZmBar = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
						ajustInstantiateObj(goZmBar,goZmDesc,new Vector3(0,0,0));
					}else{
						goZmBar.gameObject.SetActive(true);
					}
				}		    	
				// goNabeWater and uisNabeWater are cached and only reactivated, so the water
				// sprite set by nabeClick stays the same across visits.
				if(!goNabeWater){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/NabeWater",typeof(GameObject));
					goNabeWater = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goNabeWater,goZmDesc,new Vector3(0,0,0));
					uisNabeWater = (UISprite)goNabeWater.GetComponent( "UISprite" );
				}else{
					goNabeWater.gameObject.SetActive(true);
				}
				callZmBg();
				// ズーム画面左右のボタンをセットする
				setFotterButtonForZoom( paramCallZmName , paramViewNumber );

				goPanelZoom.gameObject.SetActive(true);
				// zoomEndClick always stops the boiling sound, so it is started again here if the
				// pot is already boiling.
				if(bBoilingFlg){
					AudioMng.instance.playBoiling();
				}
		        break;
		    case "Book":
		    	AudioMng.instance.playSE("asMemoSE");
				if(!goZmBook){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmBook",typeof(GameObject));
					goZmBook = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goZmBook,goPanelZoom,new Vector3(0,0,0));
				}else{
					goZmBook.SetActive(true);
				}
				callZmBg();
		        break;
		    case "Shelf":
				if(!goZmBorn){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmBorn",typeof(GameObject));
					goZmBorn = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goZmBorn,goZmShelf,new Vector3(0,0,0));
				}else{
					goZmBorn.SetActive(true);
				}
				// The flask child is looked up and hidden on every Shelf visit, after the bones
				// are shown.
				goZmFlask = goZmShelf.transform.FindChild("ZmFlask").gameObject;
				goZmFlask.SetActive(false);
		        break;
		    case "Wood":
				if(!goZmFlower){
					goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/Flower",typeof(GameObject));
					goZmFlower= (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
					ajustInstantiateObj(goZmFlower,goZmWood,new Vector3(0,0,0));
					uisZmFlower = (UISprite)goZmFlower.GetComponent( "UISprite" );
				}else{
					goZmFlower.gameObject.SetActive(true);
				}
		        break;
		    case "FirePlace":
				// This expects goZmFirePlaceWood to exist already.
				goZmFirePlaceWood.SetActive(true);
		        break;
		}

		// Runs after every zoom so that prefab assets loaded above and no longer referenced can be
		// freed.
		Resources.UnloadUnusedAssets();
	}

	// ズーム終了クリック
	private void zoomEndClick(string[] argumentArr){
		int paramViewNumber = int.Parse(argumentArr[0]);
		string paramCallZmName = argumentArr[1];
		
		baseZoomEndClick(paramCallZmName,paramViewNumber);

		AudioMng.instance.stopBoiling();

		switch(paramCallZmName){
			case "Armor":
				goPanelView2.SetActive(true);
				goZmArmor.SetActive(false);
				if( goSerif ){
					goSerif.SetActive(false);
				}
				break;
		    case "Item1":
		    	if(!item1GetFlg){
					string[] argumentArr2 = new string[]{ "1" , "Shelf" };
					zoomStartClick(argumentArr2);
		    	}
		        break;
		    case "Item2":
		    	if(!item2GetFlg){
					string[] argumentArr2 = new string[]{ "1" , "UnOpenDoor" };
					zoomStartClick(argumentArr2);
		    	}
		        break;
		    case "Item5":
		    	if(!item5GetFlg){
					string[] argumentArr2 = new string[]{ "1" , "Desc" };
					zoomStartClick(argumentArr2);
		    	}
		        break;
		    case "Candle":
				goZmCandle.gameObject.SetActive(false);
		        break;
		    case "Book":
				goZmBook.SetActive(false);
				string[] argumentArr3 = new string[]{ "1" , "Desc" };
				zoomStartClick(argumentArr3);
		        break;
		}

		Resources.UnloadUnusedAssets();
	}

	// ズーム画面の不可視化
	private void zmObjAllNoneActive(){
		// 表示されているズームを非表示にする。
		if(goZmCandle){
			goZmCandle.gameObject.SetActive(false);
		}
		if(goZmBook){
			goZmBook.SetActive(false);
		}
		baseZmObjAllNoneActive();
	}
	
	// セリフ進行処理
	private void serifProgress(int serifNo){
		switch(serifNo){
			case 1:
				callTalkObj("Teacher");
				changeFace("Teacher","Default");
				fileName = "TextChara_stg4_OP1Teacher";
				endFlg = 0;
				break;
			case 2:
				changeFace("Teacher","Smile");
				fileName = "TextChara_stg4_OP2Teacher";
				endFlg = 0;
				break;
			case 3:
				changeFace("Teacher","Default");
				fileName = "TextChara_stg4_OP3Teacher";
				endFlg = 0;
				break;
			case 4:
				endFlg = 1;
				break;

			case 11:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Red";
				gbmSerifFotter.intArgument = 11;
				endFlg = 0;
				callTalkObj("Red");
				changeFace("Red","Why");
				break;
			case 12:
				endFlg = 1;
				break;
			case 21:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Koutyou";
				gbmSerifFotter.intArgument = 21;
				endFlg = 0;
				callTalkObj("Koutyou");
				changeFace("Koutyou","Default");
				break;
			case 22:
				endFlg = 1;
				break;
			case 31:
				Destroy(goSerif);
				goSerif = null;
				callTalkObj("Teacher");
				// For 31, bCmopFlg picks the ending script. When it is false, 31 loads the normal
				// Teacher text and 32 ends it. When it is true, 31 to 33 load ED1, ED2 and ED3,
				// then 34 clears the stage.
				if( bCmopFlg ){
					// The zoom background is hidden so that the ending dialogue is shown without
					// it.
					goZoomBg.SetActive(false);
					fileName = "TextChara_stg4_ED1Teacher";
					changeFace("Teacher","Smile");
				}else{
					fileName = "TextChara_stg4_Teacher";
					changeFace("Teacher","Default");
				}
				gbmSerifFotter.intArgument = 31;
				endFlg = 0;
				break;
			case 32:
				if( bCmopFlg ){
					changeFace("Teacher","Happy");
					fileName = "TextChara_stg4_ED2Teacher";
					endFlg = 0;
				}else{
					endFlg = 1;
				}
				break;
			case 33:
				if( bCmopFlg ){
					changeFace("Teacher","Default");
					fileName = "TextChara_stg4_ED3Teacher";
					endFlg = 0;
				}else{
					endFlg = 1;
				}
				break;
			case 34:
				Resources.UnloadUnusedAssets();
				// Starts stageClear with 3 and skips baseSerifProgress, so no further dialogue
				// step is sent.
				StartCoroutine("stageClear", 3);
				// endFlgを0に出来なかった影響で、フッター戻る押しただけで続きへ行ってしまうので、
				// その対策でreturnを追加
				return;

			case 350:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Black";
				gbmSerifFotter.intArgument = 350;
				endFlg = 0;
				callTalkObj("Black");
				changeFace("Black","Default");
				break;
			case 351:
				endFlg = 1;
				break;
				
			case 41:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Purple";
				gbmSerifFotter.intArgument = 41;
				endFlg = 0;
				callTalkObj("Purple");
				changeFace("Purple","Default");
				break;
			case 42:
				endFlg = 1;
				break;

			case 51:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Gold";
				gbmSerifFotter.intArgument = 51;
				endFlg = 0;
				callTalkObj("Gold");
				changeFace("Gold","Think");
				break;
			case 52:
				endFlg = 1;
				break;

			case 61:
				Destroy(goSerif);
				goSerif = null;
				fileName = "TextChara_stg4_Brother";
				gbmSerifFotter.intArgument = 61;
				endFlg = 0;
				callTalkObj("Brother");
				changeFace("Brother","Default");
				break;
			case 62:
				endFlg = 1;
				break;
			case 63:
				endFlg = 1;
				break;
		}
		
		// The end flag goes first and the text resource second, as baseSerifProgress reads them.
		string[] argumentArr = new string[]{ endFlg.ToString() , fileName };
		baseSerifProgress(argumentArr);
	}
	
	// 表情変更
	private void changeFace(string target,string expression){
		baseChangeFace(target,expression);
	}
	
	// 机クリック
	private void descClick(){
	}
	
	// 甲冑マスククリック
	private void armorMaskClick(string actType){
		baseArmorMaskClick(actType);
	}
	
	// ナベクリック
	private IEnumerator nabeClick(){
		if(bMagic1ChoiceFlg && !bBoilingFlg){
			AudioMng.instance.playSE("asMagicFireSE");
			goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/NabeFire",typeof(GameObject));
			goNabeFire = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
			ajustInstantiateObj(goNabeFire,goZmDesc,new Vector3(0,0,0));
			yield return new WaitForSeconds(1);
			uisNabeWater.spriteName = "stg4_bg3ZmDesk_NabeWater2";
			// The pot counts as boiling only after the one-second wait, and the smoke and loop
			// sound start at the same point.
			bBoilingFlg = true;
			goSmoke = goNabeWater.transform.FindChild("Smoke").gameObject;
			goSmoke.SetActive(true);
			AudioMng.instance.playBoiling();
	    }else  if(bItem1ChoiceFlg && bBoilingFlg){
			AudioMng.instance.playSE("asPotyanSE");
			TweenAlpha.Begin(goNabeWater, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			uisNabeWater.spriteName = "stg4_bg3ZmDesk_NabeWater3";
			TweenAlpha.Begin(goNabeWater, 0.5f, 1);
			// The footer icon is handled by costItemIcon before its object is destroyed. The
			// selection flag is cleared so the item can't be used again.
			costItemIcon( item1IconObj, item1IconGbm );
			Destroy(goZmItem1);
			Destroy(item1IconObj);
			goZmItem1 = null;
			item1IconObj = null;
			bItem1ChoiceFlg = false;
			bHornInNabeFlg = true;
			goItemChoiceBg.SetActive(false);
	    }else  if(bItem6ChoiceFlg && bBoilingFlg && bHornInNabeFlg ){
			AudioMng.instance.playSE("asPotyanSE");
			TweenAlpha.Begin(goNabeWater, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			uisNabeWater.spriteName = "stg4_bg3ZmDesk_NabeWater4";
			TweenAlpha.Begin(goNabeWater, 0.5f, 1);
			costItemIcon( item6IconObj, item6IconGbm );
			Destroy(goZmItem6);
			Destroy(item6IconObj);
			goZmItem6 = null;
			item6IconObj = null;
			bItem6ChoiceFlg = false;
			// bMixNabeFlg is the condition the seed step needs.
			bMixNabeFlg = true;
			goItemChoiceBg.SetActive(false);
	    }else  if(bItem3ChoiceFlg && bSeedFireFlg && bBoilingFlg && bMixNabeFlg && bHornInNabeFlg){
			AudioMng.instance.playSE("asPotyanSE");
			TweenAlpha.Begin(goNabeWater, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			uisNabeWater.spriteName = "stg4_bg3ZmDesk_NabeWater5";
			TweenAlpha.Begin(goNabeWater, 0.5f, 1);
			costItemIcon( item3IconObj, item3IconGbm );
			Destroy(goZmItem3);
			Destroy(item3IconObj);
			goZmItem3 = null;
			item3IconObj = null;
			bItem3ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
			bSeedInNabeFlg = true;
			yield return new WaitForSeconds(1);
			goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/NabeKiraKira",typeof(GameObject));
			goNabeKiraKira = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
			ajustInstantiateObj(goNabeKiraKira,goZmDesc,new Vector3(0,0,0));
			// Setting the completion flag before serifProgress(31) makes that call take the ending
			// branch.
			bCmopFlg = true;
			yield return new WaitForSeconds(3);
			// The desk zoom is destroyed after the three-second sparkle wait. goZmDesc is set to
			// null so that a later Desc zoom would build it again.
			Destroy(goZmDesc);
			goZmDesc = null;
			serifProgress(31);
	    }
	}
	
	// すり鉢クリック
	private IEnumerator dishClick(){
		if(bItem4ChoiceFlg){
			AudioMng.instance.playSE("asMortarSE");
			goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmBornOnDish",typeof(GameObject));
			goZmBornOnDish = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
			ajustInstantiateObj(goZmBornOnDish,goZmDesc,new Vector3(0,0,0));
			uisBornOnDish = (UISprite)goZmBornOnDish.GetComponent( "UISprite" );
			costItemIcon( item4IconObj, item4IconGbm );
			Destroy(goZmItem4);
			Destroy(item4IconObj);
			goZmItem4 = null;
			item4IconObj = null;
			bItem4ChoiceFlg = false;
			bBornOnDishFlg = true;
			goItemChoiceBg.SetActive(false);
	    }else  if(bBornOnDishFlg && bItem5ChoiceFlg){
			AudioMng.instance.playSE("asGorigoriSE");
			TweenAlpha.Begin(goZmBornOnDish, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			uisBornOnDish.spriteName= "stg4_bg3ZmDesk_Born2";
			TweenAlpha.Begin(goZmBornOnDish, 0.5f, 1);
			bBreakBornFlg = true;
			bBornOnDishFlg = false;
	    }else if(bBreakBornFlg && bItem2ChoiceFlg){
			AudioMng.instance.playSE("asMortarSE");
			goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/ZmKokeOnDish",typeof(GameObject));
			goZmKokeOnDish = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
			ajustInstantiateObj(goZmKokeOnDish,goZmDesc,new Vector3(0,0,0));
			uisKokeOnDish = (UISprite)goZmKokeOnDish.GetComponent( "UISprite" );
			costItemIcon( item2IconObj, item2IconGbm );
			Destroy(goZmItem2);
			Destroy(item2IconObj);
			goZmItem2 = null;
			item2IconObj = null;
			bItem2ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
	    }else if( goZmKokeOnDish && bItem5ChoiceFlg){
			TweenAlpha.Begin(goZmKokeOnDish, 0.5f, 0);
			yield return new WaitForSeconds(0.5f);
			TweenAlpha.Begin(goZmKokeOnDish, 0.5f, 1);
			uisKokeOnDish.spriteName = "stg4_bg3ZmDesk_Koke2";
			// bMixFlg also makes the Item2 zoom show the mixed-paste text.
			bMixFlg = true;
			goItemChoiceBg.SetActive(false);
			// The ground bones are removed once they are mixed into the moss.
			Destroy(goZmBornOnDish);
			goZmBornOnDish = null;
			bItem5ChoiceFlg = false;
	    }else if(bMixFlg){
			string[] zoomArr = new string[]{"1","Item6"};
			zoomStartClick(zoomArr);
	    }
	}

	// 種クリック
	private void seedClick(){
		// Fire magic changes both the zoom image and the footer icon. It sets bSeedFireFlg, which
		// the last pot step needs and which stops zoomStartClick from restoring the unfired
		// sprite.
		if(bMagic1ChoiceFlg){
		    AudioMng.instance.playSE("asMagicFireSE");
			uisZmItem3Img.spriteName = "item_stg4_FlowerSeed2";
			uisItem3Icon.spriteName = "iconitem_stg4_FlowerSeed2";
			bSeedFireFlg = true;
		}
	}
	
	// LibraryShelf共通
	private void libraryShelfClick(string actType){
		baseLibraryShelfClick(actType,keyFlg);
	}
	
	// クッションクリック
	private void cushionClick(string actType){
		baseCushionClick(actType);
	}
	
	// トランククリック
	private void trunkClick(string actType){
		baseTrunkClick(actType);
	}
	
	// 暖炉火起こし
	private void firePlaceClick(){
		// The fire lights only once, and bWoodFireFlg blocks repeats. The wood-fire object in view
		// 6 is created only if it is missing, while the zoomed fire is shown every time this
		// branch runs.
		if(bMagic1ChoiceFlg && !bWoodFireFlg){
			if(!goFirePlaceWoodFire){
				// 暗転内
				goLoadPrefab = (GameObject)Resources.Load( "Prefabs/GameSecne/WoodFire",typeof(GameObject));
				goFirePlaceWoodFire = (GameObject)Instantiate(goLoadPrefab, transform.position ,transform.rotation);
				ajustInstantiateObj(goFirePlaceWoodFire,goPanelView6,new Vector3(0,0,0));
			}
			bWoodFireFlg = true;
			AudioMng.instance.playFire();
			goZmFirePlaceFire.SetActive(true);
		}
	}
	
	// 蜘蛛の巣消し
	private void kumonosuClick(){
		// The flag stops zoomStartClick from showing the web again on later UnOpenDoor visits.
		if(bMagic1ChoiceFlg){
		    AudioMng.instance.playSE("asMagicFireSE");
			bKumonosuDelFlg = true;
			Destroy(goKumonosu);
			goKumonosu = null;
		}
	}
	
	// 花開かせ
	private void floweClick(){
		// The flower opens only once. The seed is created as a child of the flower, and
		// itemGet("Item3") later destroys it.
		if(bMagic1ChoiceFlg && !bFlowerOpenFlg){
			bFlowerOpenFlg = true;
			AudioMng.instance.playSE("asItemGetSE");
			uisZmFlower.spriteName = "stg4_bg5ZmWood_FlowerOpen";
			if(!goSeed){
				goZmLoad = (GameObject)Resources.Load( "Prefabs/GameSecne/Stage4/Seed",typeof(GameObject));
				goSeed = (GameObject)Instantiate(goZmLoad, transform.position ,transform.rotation);
				ajustInstantiateObj(goSeed,goZmFlower,new Vector3(0,0,0));
			}

		}
		
	}
}
