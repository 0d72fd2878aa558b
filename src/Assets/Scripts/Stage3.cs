/*
 * Runs one stage of a click-driven scene: Awake sets up the stage and opens dialogue step 1, and
 * each click handler calls its base counterpart before adding stage-specific steps. Ten numbered
 * collectibles share one lifecycle: setFlog(n) creates the object once under its panel and caches
 * its UISprite and BoxCollider, and flogGet(n) then marks it collected, moves it into the aquarium
 * zoom and raises iGetFlogNum. setFlog(n) must run before flogGet(n) for the same number, because
 * flogGet uses those cached references. zoomStartClick and zoomEndClick show and hide zoom views
 * and the uncollected objects inside them. serifProgress steps through numbered dialogue, and
 * iGetFlogNum reaching 10 selects the ending text.
 */
using UnityEngine;
using System.Collections;

public class Stage3 : StageObj3 {
	/// <summary>
	/// Text resource name sent to baseSerifProgress; steps that only set endFlg leave it as the
	/// previous step set it.
	/// </summary>
	private string fileName;
	/// <summary>
	/// Sent to baseSerifProgress as a string; steps that close a conversation set 1 and steps that
	/// load text set 0.
	/// </summary>
	private int endFlg;

	/// <summary>
	/// The lock flags and view number are assigned after objAwake and stageStart, so these are the
	/// values that hold once setup finishes.
	/// </summary>
	void Awake(){
		iHintMaxPage = 3;
		
		objAwake();
		stageStart();

		bTrunkLockFlg = false;
		bShelfLockFlg = false;

		panelViewNumber = 3;

		GameinfoScript.challengeStageNum = 3;

		serifProgress (1);

		// setFlog parents objects 2 and 3 under this child, so it must be found before those
		// objects are placed.
		goPanelView3 = goUIPanel.transform.FindChild("View3").gameObject;

		// GetInt returns 0 when the key is missing. These two values decide whether the box
		// appears in view 6 and whether BoxClick places the gallery item.
		iGallery2Flg = PlayerPrefs.GetInt("Gallery2Flg", 0);
		iGallery3Flg = PlayerPrefs.GetInt("Gallery3Flg", 0);
	}

	void Update(){
		baseUpdate();
	}

	// フッターメニュークリック
	private void footerViewChangeClick(int paramViewNumber){
		baseFooterViewChangeClick(paramViewNumber);
		if(paramViewNumber == 1){
			setFlog(1);
		}else if(paramViewNumber == 6){
			// The box appears only when gallery flag 2 is set and flag 3 is not. The goBox null
			// check stops a second copy on later visits.
			if(iGallery2Flg == 1 && iGallery3Flg == 0 && goBox == null){
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/Stage2/Box") as GameObject;
				goBox= Instantiate( goLoadPrefab , transform.position , transform.rotation) as GameObject;
				ajustInstantiateObj(goBox , goPanelView6 , new Vector3(0f, 0f, 0f));
			}
			// The wood is created on the first visit to view 6 and kept from then on.
			if(goFirePlaceWood == null){
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/Wood") as GameObject;
				goFirePlaceWood= Instantiate( goLoadPrefab , transform.position , transform.rotation) as GameObject;
				ajustInstantiateObj(goFirePlaceWood , goPanelView6 , new Vector3(0f, 0f, 0f));
			}

		}
	}

	// オブジェクトクリック
	private void doorClick(){
		baseDoorClick();
	}

	private void itemGet(string itemType){
	}
	
	private void itemChoiceOn(string[] argumentArr){	
		baseItemChoiceOn(argumentArr);
	}

	private void magicChoiceOn(int magicType){
		baseMagicChoiceOn(magicType);
	}

	private void changeFlogSprite(int flogNo){
	}
	
	/// <summary>
	/// Both footer buttons point to flogCommentCancel with empty arguments, so either one dismisses
	/// the message.
	/// </summary>
	private void setFotterButtonForFlogGet(){
		
		uisFooterBtnLeftImg.spriteName = "common_Cancel";
		gbmFooterBtnLeft.functionName="flogCommentCancel";
		gbmFooterBtnLeft.strArgument = "";
		gbmFooterBtnLeft.intArgument = 0;
		
		uisFooterBtnRightImg.spriteName = "common_Cancel";
		gbmFooterBtnRight.functionName="flogCommentCancel";
		gbmFooterBtnRight.strArgument = "";
		gbmFooterBtnRight.intArgument = 0;
	}
	
	/// <summary>
	/// Removes the message and restores the zoom footer for the zoom type that was stored last, at
	/// depth 1.
	/// </summary>
	private void flogCommentCancel(){
		Destroy(goSerif);
		goSerif = null;
		setFotterButtonForZoom(tmpZoomtype , 1);
	}
	
	/// <summary>
	/// Opening the aquarium zoom and hiding it straight away ensures the parent exists, so the
	/// collected object can be moved under it without showing the zoom.
	/// </summary>
	private void flogGet(int flogNo){
		zoomAquarium();								// 水槽表示
		goZmAquarium.SetActive(false);				// 非表示
		switch(flogNo){
		case 1:
			// In every case except 4, the case sets its own flag, so a repeat call returns here
			// before iGetFlogNum is raised again.
			if(bFlog1GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			// Only case 1 changes tmpZoomtype; the other cases keep the zoom type stored by the
			// last zoomStartClick.
			tmpZoomtype = "Flog";
			ajustInstantiateObj(goFlog1 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog1GetFlg = true;
			uisFlog1.spriteName = "stg3_bg3ZmTank_Frog01";
			iGetFlogNum = iGetFlogNum + 1;
			// Turning off the collider stops the collected object from starting another collect.
			bcFlog1.enabled = false;
			break;
		case 2:
			if(bFlog2GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog2.spriteName = "stg3_bg3ZmTank_Frog02";
			ajustInstantiateObj(goFlog2 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog2GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog2.enabled = false;
			break;
		case 3:
			if(bFlog3GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog3.spriteName = "stg3_bg3ZmTank_Frog03";
			uisFlog3.depth =1501;
			ajustInstantiateObj(goFlog3 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog3GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog3.enabled = false;
			break;
		case 4:
			// This case does not set bFlog4GetFlg; serifProgress sets it once step 62 has run.
			if(bFlog4GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog4.spriteName =  "stg3_bg3ZmTank_Frog04";
			ajustInstantiateObj(goFlog4 , goZmAquarium , new Vector3(0f, 0f, 0f));
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog4.enabled = false;
			break;
		case 5:
			// Object 5 also needs bFlog5OKFlg, which firePlaceClick sets only after its fire
			// sequence finishes.
			if(bFlog5GetFlg == true || bFlog5OKFlg == false){return;}		// 既に獲得していたら処理を抜ける
			uisFlog5.spriteName = "stg3_bg3ZmTank_Frog05";
			ajustInstantiateObj(goFlog5 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog5GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog5.enabled = false;
			break;
		case 6:
			if(bFlog6GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog6.spriteName = "stg3_bg3ZmTank_Frog06";
			ajustInstantiateObj(goFlog6 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog6GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog6.enabled = false;
			break;
		case 7:
			if(bFlog7GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog7.spriteName = "stg3_bg3ZmTank_Frog07";
			ajustInstantiateObj(goFlog7 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog7GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog7.enabled = false;
			break;
		case 8:
			if(bFlog8GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog8.spriteName = "stg3_bg3ZmTank_Frog08";
			ajustInstantiateObj(goFlog8 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog8GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog8.enabled = false;
			break;
		case 9:
			if(bFlog9GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog9.spriteName = "stg3_bg3ZmTank_Frog09";
			ajustInstantiateObj(goFlog9 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog9GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog9.enabled = false;
			break;
		case 10:
			if(bFlog10GetFlg == true){return;}		// 既に獲得していたら処理を抜ける
			uisFlog10.spriteName = "stg3_bg3ZmTank_Frog10";
			ajustInstantiateObj(goFlog10 , goZmAquarium , new Vector3(0f, 0f, 0f));
			bFlog10GetFlg = true;
			iGetFlogNum = iGetFlogNum + 1;
			bcFlog10.enabled = false;
			// Object 10 also hides the zoom background.
			goZoomBg.SetActive(false);
			break;
		}
		
		// A number outside 1 to 10 matches no case, so only the message, footer and sound below
		// run.
		callSerif("TextItem_stg3Frog" , "SerifItem");					// セリフを表示
        // Objects 1 and 4 return straight to the zoom footer. All others get the footer where both
        // buttons cancel the message.
        if (flogNo == 1 || flogNo ==4)
        {
		    setFotterButtonForZoom(tmpZoomtype , 1);
        }
        else
        {
			setFotterButtonForFlogGet();
        }
		AudioMng.instance.playSE("asItemGetSE");
	}

	/// <summary>
	/// Each case creates its object once from a prefab and otherwise only reactivates it. The
	/// parents are view 1 for 1, view 3 for 2 and 3, the aquarium for 4, the fireplace zoom for 5,
	/// view 4 for 6, view 6 for 7, view 5 for 8, view 2 for 9, and the unopened-door zoom for 10.
	/// </summary>
	private void setFlog(int flogNo){
		switch(flogNo){
		case 1:
			if(goFlog1 == null){						// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog1") as GameObject;	
				goFlog1 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog1 , goPanelView1 , new Vector3(0f, 0f, 0f));
				// These cached components are what flogGet changes later, so they are filled only
				// on first creation.
				uisFlog1 = goFlog1.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog1 = goFlog1.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog1.SetActive(true);
			}
			break;
		case 2:
			if(goFlog2 == null){						// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog2") as GameObject;	
				goFlog2 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog2 , goPanelView3 , new Vector3(0f, 0f, 0f));
				uisFlog2 = goFlog2.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog2 = goFlog2.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog2.SetActive(true);
			}
			break;
		case 3:
			if(goFlog3 == null){						// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog3") as GameObject;	
				goFlog3 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog3 , goPanelView3 , new Vector3(0f, 0f, 0f));
				uisFlog3 = goFlog3.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog3 = goFlog3.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog3.SetActive(true);
			}
			break;
		case 4:
			// Object 4 is parented to the aquarium, so the aquarium is created first and then
			// hidden.
			zoomAquarium();								// 水槽表示
			goZmAquarium.SetActive(false);				// 非表示
			if(goFlog4 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog4") as GameObject;	
				goFlog4 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog4 , goZmAquarium , new Vector3(0f, 0f, 0f));
				uisFlog4 = goFlog4.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog4 = goFlog4.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog4.SetActive(true);
			}
			break;
		case 5:
			if(goFlog5 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog5") as GameObject;	
				goFlog5 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog5 , goZmFirePlace , new Vector3(0f, 0f, 0f));
				uisFlog5 = goFlog5.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog5 = goFlog5.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog5.SetActive(true);
			}
			break;
		case 6:
			if(goFlog6 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog6") as GameObject;	
				goFlog6 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog6 , goPanelView4 , new Vector3(0f, 0f, 0f));
				uisFlog6 = goFlog6.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog6 = goFlog6.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog6.SetActive(true);
			}
			break;
		case 7:
			if(goFlog7 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog7") as GameObject;	
				goFlog7 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog7 , goPanelView6 , new Vector3(0f, 0f, 0f));
				uisFlog7 = goFlog7.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog7 = goFlog7.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog7.SetActive(true);
			}
			break;
		case 8:
			if(goFlog8 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog8") as GameObject;	
				goFlog8 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog8 , goPanelView5 , new Vector3(0f, 0f, 0f));
				uisFlog8 = goFlog8.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog8 = goFlog8.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog8.SetActive(true);
			}
			break;
		case 9:
			if(goFlog9 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog9") as GameObject;	
				goFlog9 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog9 , goPanelView2 , new Vector3(0f, 0f, 0f));
				uisFlog9 = goFlog9.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog9 = goFlog9.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog9.SetActive(true);
			}
			break;
		case 10:
			if(goFlog10 == null){							// 配置されていなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Flog10") as GameObject;	
				goFlog10 = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goFlog10 , goZmUnOpenDoor , new Vector3(0f, 0f, 0f));
				uisFlog10 = goFlog10.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				bcFlog10 = goFlog10.GetComponent("BoxCollider") as BoxCollider;
			}else{											// 既に配置されていれば表示させるだけ
				goFlog10.SetActive(true);
			}
			break;
		}
	}
	
	/// <summary>
	/// The aquarium is created once under the zoom panel. Later calls only reactivate it.
	/// </summary>
	private void zoomAquarium(){
		if(goZmAquarium == null){
			goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/ZmAquarium") as GameObject;	
			goZmAquarium = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
			ajustInstantiateObj(goZmAquarium , goPanelZoom , new Vector3(0f, 0f, 0f));
		}else{
			goZmAquarium.SetActive(true);		
		}
		// Collected objects are reactivated here because zoomEndClick and the click handlers
		// deactivate several of them.
		if(bFlog1GetFlg == true){goFlog1.SetActive(true);}
		if(bFlog2GetFlg == true){goFlog2.SetActive(true);}
		if(bFlog3GetFlg == true){goFlog3.SetActive(true);}
		if(bFlog4GetFlg == true){goFlog4.SetActive(true);}
		if(bFlog5GetFlg == true){goFlog5.SetActive(true);}
		if(bFlog6GetFlg == true){goFlog6.SetActive(true);}
		if(bFlog7GetFlg == true){goFlog7.SetActive(true);}
		if(bFlog8GetFlg == true){goFlog8.SetActive(true);}
		if(bFlog9GetFlg == true){goFlog9.SetActive(true);}
		if(bFlog10GetFlg == true){goFlog10.SetActive(true);}
		callZmBg();
	}
	
	/// <summary>
	/// argumentArr[0] is parsed with int.Parse, which throws on non-numeric text; argumentArr[1]
	/// selects the case and is kept in tmpZoomtype for flogCommentCancel.
	/// </summary>
	private void zoomStartClick(string[] argumentArr){	// オブジェクトクリック時の挙動
		int clickDepth = int.Parse(argumentArr[0]);			// クリックされた深さ
		string zoomType = argumentArr[1];					// function名
		tmpZoomtype = zoomType;
		zmObjAllNoneActive();								// 詳細表示中のzmObjを消去
		// "Desc" skips the base handler and sets up its own footer and zoom panel below.
		if(zoomType != "Desc"){
			baseZoomStartClick(zoomType , clickDepth);					// オブジェクトクリック時の挙動
		}
		switch(zoomType){
		case "ArmorLarge":
			// Object 9 is shown again only while the armor mask argument is "Down" and the object
			// is not yet collected.
			if(gbmArmorMask.strArgument == "Down" && bFlog9GetFlg == false){
				goFlog9.SetActive(true);								// 囲いキリン
			}
			goPanelView2.SetActive(true);
			break;
		case "Armor":
			goStick.SetActive(false);								// 鎧クリック時に　キリンフィギュア木から落下を無効にする
			break;
		case "Aquarium":
			zoomAquarium();
			break;
		case "Desc":
			bZoomFlg = true;
			if(goZmDesc == null){														// ZmDescが存在しなければ
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/ZmDescStage3") as GameObject;	
				goZmDesc = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goZmDesc , goPanelZoom , new Vector3(0f, 0f, 0f));

				// The pot child's sprite and button are cached so zoomEndClick can reset them
				// after leaving the view.
				goZmNabe = goZmDesc.transform.FindChild("ZmNabe").gameObject;
				uisZmNabe = goZmNabe.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				gbmZmNabe = goZmNabe.GetComponent("GameButtonManager") as GameButtonManager;		// function名の変更のためのインスタンス生成
			}else{																		// 存在したら
				goZmDesc.gameObject.SetActive(true);
			}
			callZmBg();
			setFotterButtonForZoom(zoomType , clickDepth);				// 詳細時のフッターボタン設定
			goPanelZoom.gameObject.SetActive(true);
			break;
		case "Book":											// 本棚の隙間から本をクリック
			AudioMng.instance.playSE("asMemoSE");				// メモ読み上げ音→終わり際
			if(goZmBook == null){								// goZmBookに入っているか確認
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/ZmBook") as GameObject;	
				goZmBook = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goZmBook , goPanelZoom , new Vector3(0f, 0f, 0f));
			}else{
				goZmBook.SetActive(true);
			}
			callZmBg();
			break;
		case "Shelf":
			if(goZmHyouhon == null){											// 標本ビンのインスタンスが生成されていなかったら
				goZmLoad = Resources.Load("Prefabs/GameSecne/Stage3/Hyouhon") as GameObject;
				goZmHyouhon = Instantiate( goZmLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goZmHyouhon , goZmShelf , new Vector3(0f, 0f, 0f));
			}else{			
				goZmHyouhon.SetActive(true);
			}

			// Object 2 is placed or reshown each time the shelf zoom opens, and the flask child is
			// hidden.
			setFlog(2);
			goZmFlask = goZmShelf.transform.FindChild("ZmFlask").gameObject;
			goZmFlask.SetActive(false);
			break;
		case "LibraryShelf":
			// Object 6 is reshown only when the pull-out argument is "Close" and the object is not
			// yet collected.
			if(gbmZmPullOut.strArgument == "Close" && bFlog6GetFlg == false){
			 	goFlog6.SetActive(true);
			}
			break;
		case "FirePlace":
			goZmFirePlaceWood.SetActive(true);
			break;
		case "Wood":
			// Objects 8 and 10 are placed only until they are collected.
			if(bFlog8GetFlg == false){
				setFlog(8);
			}
			break;
		case "UnOpenDoor":
			if(bFlog10GetFlg == false){
				setFlog(10);
			}
			break;

		// The box zoom is created once from the Stage2 prefab, and its frame child is cached for
		// BoxClick.
		case "Box":
			if(goZmBox == null){								// 箱のインスタンスが生成されていなかったら
				goBoxLoad = Resources.Load("Prefabs/GameSecne/Stage2/ZmBox") as GameObject;	
				goZmBox = Instantiate( goBoxLoad , transform.position , transform.rotation) as GameObject;	
				ajustInstantiateObj(goZmBox , goPanelZoom , new Vector3(0f, 0f, 0f));

				uisZmBox = goZmBox.GetComponent("UISprite") as UISprite;				// spriteNameの変更のためのインスタンス生成
				goBoxFrame = goZmBox.transform.FindChild("Frame").gameObject;
			}else{			
				goZmBox.SetActive(true);
			}
			callZmBg();
			// The four color children are looked up again on every opening, and their sprites are
			// disabled each time.
			goBoxColorUpperLeft = goZmBox.transform.FindChild("UpperLeft").gameObject;
			uisBoxColorUpperLeft = goBoxColorUpperLeft.GetComponent("UISprite") as UISprite;
			goBoxColorUpperRight = goZmBox.transform.FindChild("UpperRight").gameObject;
			uisBoxColorUpperRight = goBoxColorUpperRight.GetComponent("UISprite") as UISprite;
			goBoxColorLowerLeft = goZmBox.transform.FindChild("LowerLeft").gameObject;
			uisBoxColorLowerLeft = goBoxColorLowerLeft.GetComponent("UISprite") as UISprite;
			goBoxColorLowerRight = goZmBox.transform.FindChild("LowerRight").gameObject;
			uisBoxColorLowerRight = goBoxColorLowerRight.GetComponent("UISprite") as UISprite;
			
			uisBoxColorUpperLeft.enabled = false;
			uisBoxColorUpperRight.enabled = false;
			uisBoxColorLowerLeft.enabled = false;
			uisBoxColorLowerRight.enabled = false;

			break;
		}
		// Unused assets are unloaded after every zoom change.
		Resources.UnloadUnusedAssets();
	}
	
	private void zoomEndClick(string[] argumentArr){
		int clickDepth = int.Parse( argumentArr[0] );
		string clickedFunction = argumentArr[1];
		// The base handler runs before the stage-specific cleanup below.
		baseZoomEndClick(clickedFunction , clickDepth);
		
		// Unity objects convert to false when null or destroyed, so this block runs only after the
		// desk zoom has been built. Closing Book leaves the pot as it is, because that path
		// reopens the desk.
		if(uisZmNabe && gbmZmNabe){			// なべのクリックがまずいので横やり
			if(clickedFunction != "Book"){
                uisZmNabe.spriteName = "bg3_ZmDesk_NabeDown";
                gbmZmNabe.strArgument = "Up";
			}
		}
		// Objects that live in scene views are hidden when any zoom closes. Object 3 stays visible
		// when Book closes, because the desk reopens.
		if(goFlog2){goFlog2.SetActive(false);}
		if(goFlog3 && clickedFunction != "Book"){goFlog3.SetActive(false);}
		if(goFlog6){goFlog6.SetActive(false);}
		if(goFlog7){goFlog7.SetActive(false);}
		if(goFlog8){goFlog8.SetActive(false);}
		if(goFlog9){goFlog9.SetActive(false);}
		
		
		switch(clickedFunction){
		case "Armor":
			goPanelView2.SetActive(true);
			goZmArmor.SetActive(false);
			if(goSerif){goSerif.SetActive(false);}
			break;
		case "Aquarium":
			goZmAquarium.SetActive(false);
			break;
		case "Flog":
			if(goSerif){goSerif.SetActive(false);}
			break;
		// Closing the book hides it and reopens the desk zoom at depth 1 through zoomStartClick.
		case "Book":	// なぜかそのままだと戻らない
			goZmBook.SetActive(false);
			string[] zoomArgumentArr = {"1" , "Desc"};
			zoomStartClick(zoomArgumentArr);
			break;
		}
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// The box is stage-specific, so it is hidden here; all other zoom objects are left to the
	/// base.
	/// </summary>
	private void zmObjAllNoneActive(){
		if(goZmBox){goZmBox.SetActive(false);}
		baseZmObjAllNoneActive();		// baseへ
	}
	/// <summary>
	/// Steps are grouped by speaker: 1 to 4 opening, 11 to 12, 21 to 22, 31 to 33 closing, 350 to
	/// 351, 41 to 42, 51 to 52, and 61 to 63. Each group's first step destroys the old message and
	/// stores its own number in the footer button's intArgument. A number with no case reuses the
	/// previous endFlg and fileName.
	/// </summary>
	private void serifProgress(int serifNo){
		switch(serifNo){
		case 1:
			callTalkObj("Teacher");
			changeFace("Teacher" , "Kiri");
			fileName = "TextChara_stg3_OP1Teacher";
			endFlg = 0;
			break;
		case 2:
			changeFace("Teacher" , "Trouble");
			fileName = "TextChara_stg3_OP2Teacher";
			endFlg = 0;
			break;
		case 3:
			changeFace("Teacher" , "Kiri");
			fileName = "TextChara_stg3_OP3Teacher";
			endFlg = 0;
			break;
		case 4:
			endFlg = 1;
			break;
		case 11:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg3_Red";
			gbmSerifFotter.intArgument = 11;
			endFlg = 0;
			callTalkObj("Red");
			changeFace("Red" , "Smile");
			break;
		case 12:
			endFlg = 1;
			break;
		case 21:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg3_Koutyou";
			gbmSerifFotter.intArgument = 21;
			endFlg = 0;
			callTalkObj("Koutyou");
			changeFace("Koutyou" , "Default");
			break;
		case 22:
			endFlg = 1;
			break;
		
		case 31:
			Destroy(goSerif);
			goSerif = null;
			callTalkObj("Teacher");
			// With all 10 collected, step 31 loads ED1 and step 32 continues with ED2. With 9
			// collected, step 32 sets endFlg to 1 instead.
			if(iGetFlogNum >= 10){
				fileName = "TextChara_stg3_ED1Teacher";
				changeFace("Teacher" , "Smile");
			}else{
				fileName = "TextChara_stg3_Teacher";
				changeFace("Teacher" , "Smile");
			}
			gbmSerifFotter.intArgument = 31;
			endFlg = 0;
			break;
		case 32:
			if(iGetFlogNum >= 10){
			changeFace("Teacher" , "Happy");
			fileName = "TextChara_stg3_ED2Teacher";
			endFlg = 0;
			}else{
				endFlg = 1;
			}
			break;
		// Step 33 returns before baseSerifProgress and starts the stageClear coroutine with
		// argument 3.
		case 33:
			Resources.UnloadUnusedAssets();
			StartCoroutine("stageClear" , 3);
			return;
		case 350:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg3_Black";
			gbmSerifFotter.intArgument = 350;
			endFlg = 0;
			callTalkObj("Black");
			changeFace("Black" , "Think");
			break;
		case 351:
			endFlg = 1;
			break;
		case 41:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg3_Purple";
			gbmSerifFotter.intArgument = 41;
			endFlg = 0;
			callTalkObj("Purple");
			changeFace("Purple" , "Default");
			break;
		case 42:
			endFlg = 1;
			break;
		case 51:
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg3_Gold";
			gbmSerifFotter.intArgument = 51;
			endFlg = 0;
			callTalkObj("Gold");
			changeFace("Gold" , "Think");
			break;
		case 52:
			endFlg = 1;
			break;
		case 61:
			Destroy(goSerif);
			goSerif = null;
			// On the first visit, object 4 is placed and collected here. The message flogGet
			// creates is destroyed so the dialogue replaces it. Later visits load the second text.
			if(bFlog4GetFlg == false){
				fileName = "TextChara_stg3_Brother1";
				setFlog(4);
				flogGet(4);
				Destroy(goSerif);
				goSerif = null;
			}else{
				fileName = "TextChara_stg3_Brother2";
			}
			gbmSerifFotter.intArgument = 61;
			endFlg = 0;
			callTalkObj("Brother");
			changeFace("Brother" , "Default");
			break;
		case 62:
			endFlg = 1;
			break;
		case 63:
			endFlg = 1;
			break;
		}
		string[] argumentArr = {endFlg.ToString() , fileName};
		baseSerifProgress(argumentArr);
		// After the base step runs, step 62 records object 4 as collected and shows the item
		// message with the zoom footer for "Flog".
		if(serifNo == 62 && bFlog4GetFlg == false){
			bFlog4GetFlg = true;
			callSerif("TextItem_stg3Frog" , "SerifItem");					// セリフを表示
			setFotterButtonForZoom("Flog" , 1);
		}
	}

	private void changeFace(string target , string expression){
		baseChangeFace(target , expression);
	}
	
	private void descClick(){
	}
	
	/// <summary>
	/// "Up" places object 9 while it is uncollected, and "Down" hides it again. The null check
	/// covers a "Down" that arrives before any "Up".
	/// </summary>
	private void armorMaskClick(string actType){
		baseArmorMaskClick(actType);
		if(actType == "Up" && bFlog9GetFlg == false){
				setFlog(9);
		}else if(actType == "Down" && goFlog9 && bFlog9GetFlg == false){
			goFlog9.SetActive(false);
		}
	}
	
	/// <summary>
	/// Object 3 is placed on "Up" and hidden on "Down", but only until it is collected.
	/// </summary>
	private void nabeClick(string actType){
		baseNabeClick(actType);
		if(actType == "Up" && bFlog3GetFlg == false){
			setFlog(3);
		}else if(actType == "Down" && goFlog3 && bFlog3GetFlg == false){
			goFlog3.SetActive(false);
		}
	}

	private void libraryShelfClick(string actType){		// 本棚クリック時処理
		// keyFlg is passed through to the base handler. Object 6 appears on "Open" and hides on
		// "Close" while it is uncollected.
		baseLibraryShelfClick(actType , keyFlg);
		if(actType == "Open" && bFlog6GetFlg == false){
			setFlog(6);
		}else if(actType == "Close" && goFlog6 && bFlog6GetFlg == false){
			goFlog6.SetActive(false);
		}
	}
	
	private void cushionClick(string actType){			// クッションクリック時処理
		baseCushionClick(actType);
	 }
	/// <summary>
	/// Object 7 is placed on "Open" and hidden on "Close" while it is uncollected.
	/// </summary>
	private void trunkClick(string actType){
		baseTrunkClick(actType);
		if(actType == "Open" && bFlog7GetFlg == false){
			setFlog(7);
		}else if(actType == "Close" && goFlog7 && bFlog7GetFlg == false){
			goFlog7.SetActive(false);
		}
	}

	/// <summary>
	/// Runs only when magic 1 is chosen and the wood is not yet lit. bWoodFireFlg is set before the
	/// waits, so clicks made during them do nothing.
	/// </summary>
	IEnumerator firePlaceClick(){
		if(bMagic1ChoiceFlg == true && bWoodFireFlg == false){

			if(goFirePlaceWoodFire == null){
				goLoadPrefab = Resources.Load("Prefabs/GameSecne/WoodFire") as GameObject;
				goFirePlaceWoodFire= Instantiate( goLoadPrefab , transform.position , transform.rotation) as GameObject;
				ajustInstantiateObj(goFirePlaceWoodFire , goPanelView6 , new Vector3(0f, 0f, 0f));
			}
			bWoodFireFlg = true;
			AudioMng.instance.playFire();
			if(bFlog5GetFlg == false){				// 獲得していなければ
				goZmFirePlaceFire.SetActive(true);
				// Object 5 appears 1.0 s after the fire starts. Its sprite changes and bFlog5OKFlg
				// enables flogGet(5) 0.7 s later, 1.7 s in total.
				yield return new WaitForSeconds(1.0f);
				setFlog(5);
				yield return new WaitForSeconds(0.7f);
				uisFlog5.spriteName = "stg3_bg6ZmFirePlace_Frog05_2";
				bFlog5OKFlg = true;
			}
		}
	}
	
	protected void BoxClick(string clickPos){		// 箱クリック処理
		baseBoxClick(clickPos);
		// The four color values are joined as digits, so 1, 3, 2 and 4 give "1324", which is then
		// compared with strLockWordBox.
		strLockTextBox = iBoxColor1.ToString() + iBoxColor2.ToString() + iBoxColor3.ToString() + iBoxColor4.ToString();
		if(strLockWordBox == strLockTextBox){
			uisZmBox.spriteName = "stg2_bg6ZmBoxOpen";
			goBoxFrame.SetActive(false);
			goBoxColorLowerRight.SetActive(false);
			goBoxColorLowerLeft.SetActive(false);
			goBoxColorUpperRight.SetActive(false);
			goBoxColorUpperLeft.SetActive(false);
			// The gallery item is offered only while gallery flag 3 is 0. It is created once under
			// the box zoom and reshown after that.
			if(iGallery3Flg == 0){
				if(goGalleryItem == null){		// 配置されていなかったら
					goLoadPrefab = Resources.Load("Prefabs/GalleryScene/GalleyItem3") as GameObject;
					goGalleryItem= Instantiate( goLoadPrefab , transform.position , transform.rotation) as GameObject;
					ajustInstantiateObj(goGalleryItem , goZmBox , new Vector3(0f, 0f, 0f));
				}else{				// すでに配置されていたら
					goGalleryItem.SetActive(true);
				}
			}
		}
	}
}
