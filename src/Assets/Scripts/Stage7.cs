/*
 * Runs one puzzle stage on top of StageObj7: it hands footer, zoom, item and dialogue events to
 * the base handlers and adds this stage's own objects, puzzles, boss fight and ending choice.
 * Several steps store a method name of this class in a GameButtonManager functionName field, and
 * that is how later clicks reach handlers such as elfTearClick, crayClick, locketClick,
 * brotherClick and moveUnOpenRoom. Progress is kept in inherited flags such as bEntChkFlg,
 * bBossFlg, bWinFlg, the item flags and the panel delete flags, and every handler checks them
 * first. Play moves from entry through the door, through the clay, box, star and sphere puzzles to
 * the armor stairs, then the boss room and its dialogue chains and an optional hidden room, and
 * finally back to the door, which picks an ending and loads ClearScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Stage7 : StageObj7 
{

	/// <summary> 変身フラグ </summary>
	private bool bChangeFlg;
	
	/// <summary> ラスト変身フラグ </summary>
	private bool bChangeLastFlg;
	/// <summary> ファイル名  </summary>
	private string fileName;
	
	/// <summary> 終了フラグ </summary>
	private int endFlg;
	
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
    void Awake()
    {
		//ヒントの最大ページ
		iHintMaxPage = 3;
		
		// Runs the base setup first; the lines after it then set this stage's starting values.
		objAwake();
    	stageStart();

		// All four ending flags are cleared at load, so only the escape door sequence or a
		// timed-out boss fight sets one of them later.
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
		bTrunkLockFlg = false;
		keyFlg = true;
		
		// Sets the stage's panel number to 6 and the challenge stage to 7; serifProgress(1) then
		// opens the teacher's first dialogue with endFlg 0.
		panelViewNumber = 6;
		GameinfoScript.challengeStageNum = 7;
		serifProgress(1);
		
		// View6 is looked up here because the cushion block below searches under it. The gallery
		// value read next from PlayerPrefs is 0 when the key is absent; a value of 1 later unlocks
		// the rocket, the shelf lock, the longer gold dialogue and the second normal ending.
		goPanelView6 = goUIPanel.transform.FindChild("View6").gameObject;
		
		
		//フォトギャラリー4側で使用するＦＬＡＧ
		iGallery4Flg = PlayerPrefs.GetInt("Gallery4Flg",0);
		
		
		// Cushion references are resolved only while the inherited field is still null, so a value
		// that is already assigned is kept.
		if(goCushion==null)
		{
			goCushion = goPanelView6.transform.FindChild("Cushion").gameObject;
			uisCushion = (UISprite)goCushion.GetComponent("UISprite");
			gbmCushion = (GameButtonManager)goCushion.GetComponent("GameButtonManager");
		}
		
		
	}

    void Update()
    {
		// Base per-frame work runs first; the two blocks after it only drive the boss flash frames
		// and the escape countdown flashing.
		baseUpdate();
		
		//BOSS攻撃中
		if(bBossAttackFlg)
		{
			//時間を１秒毎に計測して指定秒数を超えたらボス振動
			fBossFlahImgChangeTime += Time.deltaTime;
			// The timer adds up frame time and swaps the flash sprite every 1.2 seconds. Starting
			// from spriteNo 0, the first swap shows stg7_bg7_flash1, the next shows flash2 and
			// wraps spriteNo to 0, so the two frames alternate.
			if(fBossFlahImgChangeTime > 1.2f)
			{
				fBossFlahImgChangeTime = 0;
				spriteNo ++;
				uisFlashObj.spriteName = "stg7_bg7_flash" + spriteNo;
				if(spriteNo >= 2)
				{
					//値が規定値を超えたら０に
					spriteNo = 0;
				}
			}
		}
		
		//「赤色点滅」脱出までのカウント中
		if(bCountDownStartFlg)
		{
			// This coroutine is started on every frame while the countdown runs;
			// playFlashBgCountDown returns at once while bFlashFlg is set, so only one blink cycle
			// is active at a time.
			StartCoroutine("playFlashBgCountDown");
		}
    }
	
	/// <summary>
	/// Plaies the flash background count down.
	/// </summary>
	/// <returns>The flash background count down.</returns>
	private IEnumerator playFlashBgCountDown()
	{
		// bFlashFlg marks a cycle as running, and doorClick sets it true when it destroys the red
		// overlay, so a new call exits before touching it. One cycle is four blinks of 0.5 s on
		// and 0.5 s off, about 4 s, with the overlay at alpha 0.5.
		if(bFlashFlg)
			yield break;
		bFlashFlg = true;
		//覚醒カウントダウン中にフラッシュを加えて緊張感を出す
		TweenAlpha.Begin(goBackRed, 0.001f, 0.5f);
		for(int i = 0;i <= 3;i++)
		{
			goBackRed.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			goBackRed.SetActive(false);
			yield return new WaitForSeconds(0.5f);
		}
		bFlashFlg = false;
	}
	
	/// <summary>
	/// Footers the view change click.
	/// </summary>
	/// <param name="paramViewNumber">Parameter view number.</param>
	private void footerViewChangeClick(int paramViewNumber)
	{
		// Before the door has been entered only view 1 can be reached, and while a boss room or
		// the armor stair sequence is active every footer request is ignored.
		if(!bEntChkFlg && paramViewNumber != 1)
		{
			return;
		}
		
		//BOSSの部屋の時は何もしない。
		if(bBossFlg || bStepMiddleFlg)
		{
			return;
		}
		
		string[] argumentArr;
		
		//アーマーの変身の時はフッターボタンに一部変更がはいる
		if(paramViewNumber == 100)
		{
			paramViewNumber = 2;
			argumentArr = new string[]{"1","Armor"};
			zoomStartClick(argumentArr);
			
			bChangeFlg = true;
		}
		//最終エリアのズーム
		else if(paramViewNumber == 110)
		{
			paramViewNumber = 2;
			bChangeLastFlg = true;
		}
		
		baseFooterViewChangeClick(paramViewNumber);
			
		if(paramViewNumber == 1)
		{
			// Each panel's default placeholder child, Red here, is destroyed once per panel
			// instance. The flag is cleared wherever panels are destroyed and rebuilt, so a new
			// instance is cleaned the same way.
			if(bRedDelFlg == false)
			{
				goRed = goPanelView1.transform.FindChild("Red").gameObject;
				Destroy(goRed);
				goRed = null;
				bRedDelFlg = true;
			}
			
			// Before entry the dark cloud prefab is added to view 1; after entry the teacher
			// prefab is added instead, and each appears only until the boss is beaten.
			if(!bEntChkFlg)
			{
			
				if(!bWinFlg)
				{
					//勝利後は黒雲を表示しない
					goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Black", typeof(GameObject));
					goBlack = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
					ajustInstantiateObj(goBlack,goPanelView1,new Vector3(0,0,0));
				}
			}
			else
			{
				if(goTeacher==null && !bWinFlg)
				{
					goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Teacher", typeof(GameObject));
					goTeacher = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
					ajustInstantiateObj(goTeacher,goPanelView1,new Vector3(0,0,0));
				}
			}
			
		}
		else if(paramViewNumber == 2)
		{
			//暗闇を表示している時は削除しておく
			if(goBlack)
			{
				Destroy(goBlack);
			}
			
			if(bKoutyouDelFlg == false)
			{
				goKoutyou = goPanelView2.transform.FindChild("Kocho").gameObject;
				Destroy(goKoutyou);
				goKoutyou = null;
				bKoutyouDelFlg = true;
			}
			
			
			// The view 2 armor sprite is cached on every visit because backArmor later switches it
			// to the side sprite; the footer images are set back to the Left and Right arrows.
			goArmorView = goPanelView2.transform.FindChild("Armar").gameObject;
			uisArmorView = (UISprite)goArmorView.GetComponent("UISprite");
			uisFooterBtnRightImg.spriteName = "common_Right";
			uisFooterBtnLeftImg.spriteName = "common_Left";
		}
		else if(paramViewNumber == 3)
		{
			//bug4579対策で、使用したらシーンから削除しておく
			if(bBlackDefaultDelFlg == false)
			{
				goBlackDefault = goPanelView3.transform.FindChild("Black").gameObject;
				Destroy(goBlackDefault);
				goBlackDefault = null;
				bBlackDefaultDelFlg = true;
			}
			
			if(bTeacherDefaultDelFlg == false)
			{
				goTeacherDefault = goPanelView3.transform.FindChild("Teacher").gameObject;
				Destroy(goTeacherDefault);
				goTeacherDefault = null;
				bTeacherDefaultDelFlg = true;
			}
			
			//１回だけ
			if(goOwl==null && !item2GetFlg)
			{
				// The owl and its wood are added only while item 2 is not held; itemGet destroys
				// goOwl on pickup, so the flag keeps the owl from coming back.
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Owl", typeof(GameObject));
				goOwl = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goOwl,goPanelView3,new Vector3(0,0,0));
			
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/OwlWood", typeof(GameObject));
				goOwlWood = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goOwlWood,goPanelView3,new Vector3(0,0,0));
			
			}
			//キー（アイテム4用オブジェ）
			if(goKeys==null)
			{
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Keys", typeof(GameObject));
				goKeys = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goKeys,goPanelView3,new Vector3(0,0,0));
			}
			//他のパネルに飛んだ時はオブジェは消える。
			if(!goBoxSt7)
			{
				// Unity treats a destroyed GameObject as false, so the box is rebuilt whenever
				// view 3 has been torn down; the scene's Shelf child is removed at the same moment
				// so only the prefab box remains.
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Box", typeof(GameObject));
				goBoxSt7 = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goBoxSt7,goPanelView3,new Vector3(0,0,0));
					
				goFlask = goPanelView3.transform.FindChild("Shelf").gameObject;		
				Destroy(goFlask);	
				goFlask = null;			
			}
			
		}
		else if(paramViewNumber == 4)
		{
			if(bPurpleDelFlg == false)
			{
				goPurple = goPanelView4.transform.FindChild("Purple").gameObject;
				Destroy(goPurple);
				goPurple = null;
				bPurpleDelFlg = true;
			}
		}
		else if(paramViewNumber == 5)
		{
			if(bGoldDelFlg == false)
			{
				goGold = goPanelView5.transform.FindChild("Gold").gameObject;
				Destroy(goGold);
				goGold = null;
				bGoldDelFlg = true;
			}
			
				// The clay is placed only until item 4 is taken.
				if(goCray==null && !item4GetFlg)
				{
					goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Cray", typeof(GameObject));
					goCray = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
					ajustInstantiateObj(goCray,goPanelView5,new Vector3(0,0,0));
				}
		}
		else if(paramViewNumber == 6)
		{
			// The fireplace wood is created once per panel instance; firePlaceClick adds the fire
			// itself.
			if(!goFirePlaceWood)
			{
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Wood", typeof(GameObject));
				goFirePlaceWood = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goFirePlaceWood,goPanelView6,new Vector3(0,0,0));
			}
			
			if(bEntChkFlg)
			{
				//入室後は兄を消す
				if(!bBrotherDelFlg)
				{
					// On the first visit after entry the brother is removed and any old dark cloud
					// is destroyed, so the BlackBg6 cloud below is built fresh for this panel.
					goBrother = goPanelView6.transform.FindChild("Brother").gameObject;
					Destroy(goBrother);
					goBrother = null;
					bBrotherDelFlg = true;
					
					Destroy(goBlack);
					goBlack = null;
				}
				
				if(!goBlack && !bWinFlg)
				{
					//勝利後は黒雲を表示しない
					goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/BlackBg6", typeof(GameObject));
					goBlack = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
					ajustInstantiateObj(goBlack,goPanelView6,new Vector3(0,0,0));
				}
			}
		}
		
		
		// Runs after the base view change, so these zoom footer settings are the last ones
		// applied. For 110 the UnOpenDoor zoom opens only now, after view 2 is shown.
		if(bChangeFlg)
		{
			setFotterButtonForZoom("Armor",1);
			bChangeFlg = false;
		}
		//最終エリア
		else if(bChangeLastFlg)
		{
			setFotterButtonForZoom("UnOpenDoor",1);
			bChangeLastFlg = false;
			
			argumentArr = new string[]{"1","UnOpenDoor"};
			
			zoomStartClick(argumentArr);
		}
		
		
		
		// View8, built by moveUnOpenRoom, is dropped on any footer change that reaches this point;
		// bBossFlg blocks such changes until dialogue 4028 clears it.
		if(goPanelView8)
		{
			Destroy(goPanelView8);
			goPanelView8 = null;
		}
	}
	
	/// <summary>
	/// Doors the click.
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator doorClick()
	{
		// The first click marks entry and queues door dialogue 1001; from then on
		// footerViewChangeClick allows views other than 1.
		if(!bEntChkFlg)
		{
			serifProgress(1001);
			bEntChkFlg = true;
			baseDoorClick();
		}
		else
		{
			// Once the boss is beaten and no boss room is active, the first click runs the escape.
			// goDoor is assigned inside that block, so later clicks do nothing.
			if(bWinFlg && !bBossFlg)
			{
				//BOSS後ドアを開けた時
				if(!goDoor)
				{
					//脱出完了の時は扉を開いて白くさせる
					AudioMng.instance.playSE("asMagicSE");				
					
					//カウントダウンを削除
					Destroy(goCountDown);
					// Stopping the countdown and setting bFlashFlg keeps Update and
					// playFlashBgCountDown from touching the red overlay destroyed here.
					goCountDown = null;
					bCountDownStartFlg = false;
					
					//赤削除
					Destroy(goBackRed);
					goBackRed = null;
					bFlashFlg = true;
					
					//脱出完了時点で他のパネルを全て削除する
					if(goPanelView2)
					{
						// Views 2 to 7 are destroyed before unused assets are released, which
						// leaves only view 1 under the white fade.
						Destroy(goPanelView2);
						goPanelView2 = null;
					}
					if(goPanelView3)
					{
						Destroy(goPanelView3);
						goPanelView3 = null;
					}
					if(goPanelView4)
					{
						Destroy(goPanelView4);
						goPanelView4 = null;
					}
					if(goPanelView5)
					{
						Destroy(goPanelView5);
						goPanelView5 = null;
					}
					if(goPanelView6)
					{
						Destroy(goPanelView6);
						goPanelView6 = null;
					}
					if(goPanelView7)
					{
						Destroy(goPanelView7);
						goPanelView7 = null;
					}
					
					Resources.UnloadUnusedAssets();
					
					// The door starts from bg1_DooOpen1, and its UISpriteAnimation is enabled to
					// play the opening.
					goDoor = goPanelView1.transform.FindChild("Door").gameObject;
					uisDoor = (UISprite)goDoor.GetComponent("UISprite");
					uisDoor.spriteName = "bg1_DooOpen1";
					
					
				    UISpriteAnimation uisaDoor = (UISpriteAnimation)goDoor.GetComponent("UISpriteAnimation");
					uisaDoor.enabled = true;
				
					yield return new WaitForSeconds(2);
					//扉が開き切ってから白くさせる
					goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/White2", typeof(GameObject));
					goBackWhite = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
					ajustInstantiateObj(goBackWhite,goUIPanel,new Vector3(0,0,0));
					
					goBackWhite.SetActive(true);
					TweenAlpha.Begin(goBackWhite, 1f, 0.5f);
					
					//白が発生しきるのを待たず遷移
					yield return new WaitForSeconds(1.5f);
					
					//3件のエンディングを判定
					if(bLocketShowFlg)
					{
						//正規ルート
						GameinfoScript.bTrueEndFlg = true;
					}
					else if(iGallery4Flg==1 && !bLocketShowFlg && bUnOpenRoomEnterFlg)
					{
						//中級ルート
						GameinfoScript.bNomalEnd2Flg = true;
					}
					else
					{
						//一般ルート
						GameinfoScript.bNomalEnd1Flg = true;
					}
					
					
					// The ending was chosen above in priority order. An opened locket
					// (bLocketShowFlg, set in brotherClick) gives the true end. Gallery 4 cleared
					// plus the hidden room entered gives the second normal end. Anything else
					// gives the first. For example, gallery flag 1 and the hidden room entered,
					// with the locket never shown, sets bNomalEnd2Flg.
					Application.LoadLevel("ClearScene");
				}
			}
			else
			{
				// Any other click after entry, including one made while a boss room is active,
				// goes to the base door handler.
				baseDoorClick();
			}
			
			
		}
		
	}
	
	
	/// <summary>
	/// ->アイテム取得
	/// </summary>
	/// <param name="itemType">アイテムのタイプ</param>
	private void itemGet(string itemType)
	{
		// Each case returns early when the item is already held, which skips baseItemGet, the
		// container reopen and the pickup sound. Otherwise it sets iconSpriteName for baseItemGet
		// and removes the pickup object from the scene.
		switch(itemType)
		{
		case "Item1":
			if(item1GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_stg7_Drug";
			
			Destroy(goDrag);
			goDrag = null;
			break;
		case "Item2":
			// The owl sound plays before the held check, so it also sounds on repeat clicks.
			AudioMng.instance.playSE("asOwlSE");
			if(item2GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_Owl";
			
			Destroy(goOwl);
			goOwl = null;
			break;
			
		case "Item3":
			if(item3GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_stg7_ElfTear";
			
			Destroy(goElfTear);
			goElfTear = null;
			
			// The zoomed tear is rewired to elfTearClick, so clicking it in the item zoom can turn
			// it into a crystal.
			gbmZmItem3.functionName = "elfTearClick";
			gbmZmItem3.strArgument = string.Empty;
			gbmZmItem3.intArgument = 0;
			break;
		case "Item4":
			if(item4GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_stg7_Clay1";
			
			Destroy(goCray);
			goCray = null;
			
			// The clay zoom is rewired to crayClick, the last step of the clay chain.
			gbmZmItem4.functionName = "crayClick";
			gbmZmItem4.strArgument = string.Empty;
			gbmZmItem4.intArgument = 0;
			break;
		case "Item5":
			if(item5GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_stg7_plate";
			
			//アイテム６のアイコンを削除
			costItemIcon(item6IconObj,item6IconGbm);
			// Item 5 uses up item 6: its icon is spent, its selection and zoom are cleared, and
			// the star memo that held item 5 is removed.
			bItem6ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
			
			Destroy(goZmItem6);
			goZmItem6 = null;
			Destroy(item6IconObj);
			item6IconObj = null;
			Destroy(goStarMemo);
			goStarMemo = null;
			
			break;
		case "Item6":
			if(item6GetFlg == true)
			{
				return;
			}
			iconSpriteName = "Iconitem_stg7_KeyIce";
			
			//粘土のアイコンを削除
			costItemIcon(item4IconObj,item4IconGbm);
			// Item 6 uses up item 4, the clay, in the same way.
			bItem4ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
			
			Destroy(goZmItem4);
			goZmItem4 = null;
			Destroy(item4IconObj);
			item4IconObj = null;
			break;
			
		case "Item7":
			if(item7GetFlg == true)
			{
				return;
			}
			
			
			Destroy(goRocket);
			goRocket = null;
			
			// Item 7 marks itself held and builds its own icon here. The slot number from
			// itemGetNo positions the icon and is also passed to the icon's button.
			item7GetFlg = true;
			
			//アイコンを作成
			int itemNo = itemGetNo();
			
			
			GameObject goObj= (GameObject)Resources.Load("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item7IconObj = (GameObject)Instantiate(goObj, transform.position, transform.rotation);
			ajustInstantiateObj(item7IconObj, goHeaderItemBox, new Vector3(0,0,0));

			uisItem7Icon =  (UISprite)item7IconObj.GetComponent("UISprite");
			
			uisItem7Icon.spriteName = "Iconitem_Locket1";
			
			item7IconGbm = (GameButtonManager)item7IconObj.GetComponent("GameButtonManager");
			
			//ズームを開いたままの時はズームウィンドを閉じる
			if(goZmItem7)
			{
				// If the rocket zoom is still open, it is closed for this slot before the icon's
				// button is configured.
				baseZoomEndClick("Item7",itemNo);
			}
			
			item7IconGbm.intArgument = itemNo;
			item7IconGbm.strArgument = itemType;
			
			
			
			//アイコン位置調整
			itemIconPosition(item7IconObj,itemNo);
			
			// The zoomed locket now opens through locketClick, starting in the Zoom state.
			gbmZmItem7.functionName = "locketClick";
			gbmZmItem7.strArgument = "Zoom";
			gbmZmItem7.intArgument = 0;
			break;
		}
		
		baseItemGet(itemType, iconSpriteName);
		
		
		string[] argumentArr;
		// After a pickup, the container the item came from is reopened: Item1 goes to Trunk, Item3
		// to Desc, Item5 to Shelf and Item7 to LibraryShelf. zoomStartClick ignores this while
		// bZoomOkFlg is false.
		if(itemType == "Item1")
		{
			argumentArr = new string[]{"1","Trunk"};
			zoomStartClick(argumentArr);
		}
		else if(itemType == "Item3")
		{
			argumentArr = new string[]{"1","Desc"};
			zoomStartClick(argumentArr);
		}
		else if(itemType == "Item5")
		{
			argumentArr = new string[]{"1","Shelf"};
			zoomStartClick(argumentArr);
		}else if(itemType == "Item7")
		{
			argumentArr = new string[]{"1","LibraryShelf"};
			zoomStartClick(argumentArr);
		}
		
		AudioMng.instance.playSE("asItemGetSE");
	}
	
	/// <summary>
	/// アイテムをフォーカス表示するぜ★
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void itemChoiceOn(string[] argumentArr)
	{
		baseItemChoiceOn(argumentArr);
	}
	
	/// <summary>
	/// 魔法を選択そして消したりっ
	/// </summary>
	/// <param name="magicType">Magic type.</param>
	private void magicChoiceOn(int magicType)
	{
		baseMagicChoiceOn(magicType);
	}
	
	/// <param name="flogNo">Flog no.</param>
	private void changeFlogSprite(int flogNo)
	{

	}
	
	
	/// <summary>
	/// フッターボタンをキャンセルに変更
	/// </summary>
	private void setFotterButtonForFlogGet()
	{
		//切る
		uisFooterBtnLeftImg.spriteName = "common_Cancel";
		// Both footer buttons become Cancel and call flogCommentCancel with empty arguments.
		gbmFooterBtnLeft.functionName = "flogCommentCancel";
		gbmFooterBtnLeft.strArgument = string.Empty;
		gbmFooterBtnLeft.intArgument = 0;
		//切る
		uisFooterBtnRightImg.spriteName = "common_Cancel";
		gbmFooterBtnRight.functionName = "flogCommentCancel";
		gbmFooterBtnRight.strArgument = string.Empty;
		gbmFooterBtnRight.intArgument = 0;
	}
	
	//ロケットのオープンクローズ
	private void locketClick(string actionType)
	{
		// Each branch stores the next action in gbmZmItem7.strArgument, which gives the cycle Zoom
		// (sprite 2), then Open (sprite 3), then Close (sprite 1), then Zoom again. Any value
		// other than Open or Zoom is handled as Close.
		if(actionType == "Open")
		{
			//開く時
			AudioMng.instance.playSE("asSafeButtonSE");
			uisZmItem7Img.spriteName = "item_Locket3";
			gbmZmItem7.strArgument = "Close";
		}
		else if(actionType == "Zoom")
		{
			//タップズーム時
			uisZmItem7Img.spriteName = "item_Locket2";
			gbmZmItem7.strArgument = "Open";
		}
		else
		{
			//閉じる時
			uisZmItem7Img.spriteName = "item_Locket1";
			
				gbmZmItem7.strArgument = "Zoom";
		}
	}
	
	
	
	
	
	/// <summary>
	/// Zooms the start click.
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomStartClick(string[] argumentArr)
	{
		// Zooms are refused during the armor stair sequence and while bZoomOkFlg is false;
		// kotyoClick sets it false, and dialogue 4003 or 4017 sets it back. argumentArr needs at
		// least two entries with a numeric first one, or the indexing or int.Parse throws.
		if(bStepMiddleFlg || !bZoomOkFlg)
		{
			return;
		}
		
		int intArg = int.Parse(argumentArr[0]);
		string stringArg = argumentArr[1];
		
		
		
		// Every zoom object is hidden before the base opens the new zoom, so only the requested
		// one is shown.
		zmObjAllNoneActive();
		
		baseZoomStartClick(stringArg,intArg);
		
		
		
		switch(stringArg)
		{
		case "Armor":
			//アーマーの後ろの柄があるとアーマーの演出の時に先に表示されちゃうので消しておくぜ★
			goStick.SetActive(false);
			
			// The armor plate is built only once; goStar inside it is what plateClick turns on.
			if (goPlate == null)
			{
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ArmorPlate", typeof(GameObject));
				goPlate = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goPlate,goZmArmor,new Vector3(0,0,0));
				
				//アーマーステップ
				goStar = goPlate.transform.FindChild("Star").gameObject;
			}
				
			//バグ3425対策
			if(goPanelView3)
			{
				// Opening the Armor zoom destroys views 3 to 6 and clears their delete flags, so
				// each view is rebuilt and cleaned again on its next visit. Views 1 and 2 and
				// their flags are left as they are.
				Destroy(goPanelView3);
				goPanelView3 = null;
			}
			if(goPanelView4)
			{
				Destroy(goPanelView4);
				goPanelView4 = null;
			}
			if(goPanelView5)
			{				
				Destroy(goPanelView5);
				goPanelView5 = null;
			}
			if(goPanelView6)
			{
				Destroy(goPanelView6);
				goPanelView6 = null;
			}
			
			bBrotherDelFlg = false;
			bGoldDelFlg = false;
			bPurpleDelFlg = false;
			bTeacherDefaultDelFlg = false;
			bBlackDefaultDelFlg = false;


			break;
			
		case "ArmorLarge":
			// The large plate and its five sphere sprites are built once and cached for
			// sphereClick, which recolors them by index.
			if (goZmPlate == null)
			{
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmArmorPlate", typeof(GameObject));
				goZmPlate = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goZmPlate,goZmArmorLarge,new Vector3(0,0,0));
				
				//アーマーステップ
				goZmStar = goZmPlate.transform.FindChild("Star").gameObject;
				goSphereColor1 = goZmPlate.transform.FindChild("Sphere1").gameObject;
				uisSphereColor1 = (UISprite)goSphereColor1.GetComponent("UISprite");
				goSphereColor2 = goZmPlate.transform.FindChild("Sphere2").gameObject;
				uisSphereColor2 = (UISprite)goSphereColor2.GetComponent("UISprite");
				goSphereColor3 = goZmPlate.transform.FindChild("Sphere3").gameObject;
				uisSphereColor3 = (UISprite)goSphereColor3.GetComponent("UISprite");
				goSphereColor4 = goZmPlate.transform.FindChild("Sphere4").gameObject;
				uisSphereColor4 = (UISprite)goSphereColor4.GetComponent("UISprite");
				goSphereColor5 = goZmPlate.transform.FindChild("Sphere5").gameObject;
				uisSphereColor5 = (UISprite)goSphereColor5.GetComponent("UISprite");
			}
			break;
		
		case "Item1":
			uisZmItem1Img.spriteName = "item_stg7_Drug";
			callSerif("TextItem_Drug", "SerifItem");
			break;
		case "Item2":
			uisZmItem2Img.spriteName = "item_Owl";
			callSerif("TextItem_owl", "SerifItem");
			break;
		case "Item3":
			// The elf item shows its latest form: bItem3LastFlg, set by dialogue 4009, wins over
			// bItem3ChangeFlg, set by elfTearClick; with neither flag set it shows the plain tear.
			if(bItem3LastFlg)
			{
				uisZmItem3Img.spriteName = "item_stg7_ElfCrystal2";
				callSerif("TextItem_ElfCrystal2", "SerifItem");
			}
			else if(bItem3ChangeFlg)
			{
				uisZmItem3Img.spriteName = "item_stg7_ElfCrystal";
				callSerif("TextItem_ElfCrystal", "SerifItem");
			}
			else
			{
				uisZmItem3Img.spriteName = "item_stg7_ElfTear";
				callSerif("TextItem_ElfTear", "SerifItem");
			}
			break;
		case "Item4":
			// The clay image and text follow iCrayChangeNo; for example, stage 3 shows
			// item_stg7_Clay3 with TextItem_Clay3.
			uisZmItem4Img.spriteName = "item_stg7_Clay"+ iCrayChangeNo;
			callSerif("TextItem_Clay"+ iCrayChangeNo, "SerifItem");
			break;
		case "Item5":
			uisZmItem5Img.spriteName = "item_stg7_plate";
			callSerif("TextItem_plate", "SerifItem");
			break;
		case "Item6":
			uisZmItem6Img.spriteName = "item_stg7_KeyIce";
			callSerif("TextItem_KeyIce", "SerifItem");
			break;
		
		case "FirePlace":
			goZmFirePlaceWood.SetActive(true);
			break;
			
		case "Keys":
			
			// The zoom keys are created once and reactivated after that; keyClick hides them
			// again.
			if (goZmKeys == null)
			{
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmKeys", typeof(GameObject));
				goZmKeys = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goZmKeys,goPanelZoom,new Vector3(0,0,0));
			}
			else
			{
				goZmKeys.SetActive(true);
			}
			
			callZmBg();
			break;
		case "Desc":
			//水は使いまわすぜ★消さないぜ★
			if(goNabeWater==null)
			{
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/NabeWater", typeof(GameObject));
				goNabeWater = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goNabeWater,goZmDesc,new Vector3(0,0,0));
			}
			
			break;
		case "Shelf":
			
			//閉じた箱を生成するぜ☆
			if(goZmBoxSt7==null)
			{
				// The closed box is built once for the shelf zoom. Its door sprite is cached for
				// boxClick, and the scene's flask is removed.
				goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmBox", typeof(GameObject));
				goZmBoxSt7 = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
				ajustInstantiateObj(goZmBoxSt7,goZmShelf,new Vector3(0,0,0));
				
				goZmBoxDoor = goZmBoxSt7.transform.FindChild("ZmBoxDoor").gameObject;
				uisZmBoxDoor = (UISprite)goZmBoxDoor.GetComponent("UISprite");
				
				
				
				goZmFlask = goZmShelf.transform.FindChild("ZmFlask").gameObject;
				Destroy(goZmFlask);
				goZmFlask = null;
			}
			
			
			break;
		
		case "Item7":
			callSerif("TextItem_Roket", "SerifItem");
			
			// The rocket zoom is reused once it has been built, and its image is reset to the
			// closed locket every time it opens.
			if(goZmItem7==null)
			{
				GameObject goObj = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmRocket", typeof(GameObject));
				
				goZmItem7 = (GameObject)Instantiate(goObj,transform.position,transform.rotation);
				ajustInstantiateObj(goZmItem7,goPanelZoom,new Vector3(0,0,0));
				
				gbmZmItem7 = (GameButtonManager)goZmItem7.GetComponent("GameButtonManager");
				uisZmItem7Img = (UISprite)goZmItem7.GetComponent("UISprite");
			}
			else
			{
				goZmItem7.gameObject.SetActive(true);
			}
			
			uisZmItem7Img.spriteName = "item_Locket1";
			callZmBgItem();
			break;
		}
		
		// Unused assets are released after every zoom change, because many zoom prefabs here are
		// loaded with Resources.Load.
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// ズーム窓を閉じる
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void zoomEndClick(string[] argumentArr)
	{
		// Uses the same two-entry argument rule as zoomStartClick. On any close the pot is put
		// back down and the tear is hidden.
		int intArg = int.Parse(argumentArr[0]);
		string stringArg = argumentArr[1];
		
		baseZoomEndClick(stringArg,intArg);
		if(uisZmNabe && gbmZmNabe)
		{
			uisZmNabe.spriteName = "bg3_ZmDesk_NabeDown";
			gbmZmNabe.strArgument = "Up";
		}
		
		if(goElfTear)
		{
			goElfTear.SetActive(false);
		}
		
		switch(stringArg)
		{
		case "Owl":
			goZmOwl.SetActive(false);
			break;
		case "Armor":	
			// Closing Armor shows view 2 again and hides any open dialogue window.
			goPanelView2.SetActive(true);
			goZmArmor.SetActive(false);
			
			if(goSerif)
			{
				goSerif.SetActive(false);
			}
			break;
		case "Keys":
			goZmKeys.SetActive(false);
			break;
		case "Item1":
			string[] argumentArr2;
			if(!item1GetFlg)
			{
				// Closing an item zoom returns to its container zoom until the item is picked up,
				// matching the reopen in itemGet.
				argumentArr2 = new string[]{"1","Trunk"};
				zoomStartClick(argumentArr2);
			}
			break;
		case "Item3":
			if(!item3GetFlg)
			{
				argumentArr2 = new string[]{"1","Desc"};
				zoomStartClick(argumentArr2);
			}
			break;
		case "Item5":
			if(!item5GetFlg)
			{
				argumentArr2 = new string[]{"1","Shelf"};
				zoomStartClick(argumentArr2);
			}
			break;
		case "Item7":
			if(!item7GetFlg)
			{
				argumentArr2 = new string[]{"1","LibraryShelf"};
				zoomStartClick(argumentArr2);
			}
			break;
		}
		Resources.UnloadUnusedAssets();
		
		// The star memo is shown again after any zoom closes, as long as it still exists.
		if(goStarMemo)
		{
			goStarMemo.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// ズームSCENEのオブジェを全て非表示
	/// </summary>
	private void zmObjAllNoneActive()
	{
		// Adds the keys and trunk zooms to the base hide-all.
		baseZmObjAllNoneActive();
		
		if(goZmKeys)
		{
			goZmKeys.SetActive(false);
		}
		
		if(goZmTrunk)
		{
			goZmTrunk.SetActive(false);
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// SerifProgress
	/// </summary>
	/// <param name="serifNo">Serif no.</param>
	private void serifProgress(int serifNo)
	{
		// Dialogue steps are keyed by number. Cases set the fileName and endFlg fields, and a case
		// that leaves either unset passes the previous value on. For example, 1002 and 1003 keep
		// endFlg 0 from 1001, and case 4 passes OP3's file name with endFlg 1.
		switch(serifNo)
		{
		case 1:
	
			callTalkObj("Teacher");
			changeFace("Teacher","Kiri");
			fileName = "TextChara_stg7_OP1Teacher";
			endFlg = 0;
			break;	
		case 2:
			fileName = "TextChara_stg7_OP2Teacher_";
			endFlg = 0;
			break;	
		case 3:
			fileName = "TextChara_stg7_OP3Teacher";
			endFlg = 0;
			break;	
		case 4:
			endFlg = 1;
			break;
		
		//ファイヤプレイスのクリックで発生
		case 31:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			
			callTalkObj("Teacher");
			fileName = "TextChara_stg7_Teacher";
			changeFace("Teacher","Kiri");
			
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 31;
			endFlg = 0;
			break;	
		case 32:
			endFlg = 1;
			break;
		
		//黒の発生
		case 350:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			// The dark cloud's line and face differ before and after entry.
			if(!bEntChkFlg)
			{
				fileName = "TextChara_stg7_Black1";
				changeFace("Black","Trouble");
			}
			else
			{
				fileName = "TextChara_stg7_Black2";
				changeFace("Black","Think");
			}
			
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 350;
			endFlg = 0;
			callTalkObj("Black");
			break;	
		case 351:
			endFlg = 1;
			break;	
		
		//兄の発生
		case 61:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg7_Brother";
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 61;
			endFlg = 0;
			callTalkObj("Brother");
			changeFace("Brother","Trouble");
			break;	
		case 62:
			endFlg = 1;
			break;	
		
		//扉のクリックで発生
		case 1001:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			
			fileName = "TextItem_stg7_bg1Door";
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 1001;
			endFlg = 0;
			break;				
			
		case 1002:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			callTalkObj("Teacher");
			changeFace("Teacher","Kiri");
			fileName = "TextChara_stg7_OP4Teacher";
			break;	
			
		case 1003:
			fileName = "TextChara_stg7_OP5Teacher";
			changeFace("Teacher","Trouble");
			break;	
		case 1004:
			endFlg = 1;
			break;
		
		
		//エンディング
		case 2001:
			//紙を削除
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg7_ED01Koutyou";
			endFlg = 0;
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 2001;
			callTalkObj("Koutyou");
			changeFace("Koutyou","Think");
			break;
		case 2002:
			fileName = "TextChara_stg7_ED02Koutyou";
			changeFace("Koutyou","Angry");
			endFlg = 0;
			break;
		case 2003:
			//窮地  BOSS登場
			bossAtack();
			// 2003 starts the boss attack and ends this chain; kotyoClick has to succeed before
			// fAttackLimit runs out.
			endFlg = 1;
			break;
		
		case 3001:
			//窮地  敗北ベタ
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg7_ED03Koutyou";
			endFlg = 0;
			break;	
		case 3002:
			endFlg = 1;
			break;	
		
		case 4001:
			//扉を開ければ勝利
			Destroy(goSerif);
			goSerif = null;
			
			//クリアしたのでバトルのフラグを解除
			bBossFlg = false;
			
			// Clearing bBossFlg also stops playFlashBg and lets footer changes run again. The gold
			// figure in view 7 is removed before its dialogue starts.
			goGold = goPanelView7.transform.FindChild("Gold").gameObject;
			Destroy(goGold);
			goGold = null;


			fileName = "TextChara_stg7_ED04Gold";
			endFlg = 0;
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 4001;
			callTalkObj("Gold");
			changeFace("Gold","Trouble1");
			break;
			
		case 4002:
			//強敵戦闘終了後発生
			fileName = "TextChara_stg7_ED05Gold";
			endFlg = 0;
			changeFace("Gold","Default");
			
			// With gallery 4 cleared, the footer goes on to 4003 and the chain continues into the
			// crystal and teacher scenes; otherwise 4003 ends it.
			if(iGallery4Flg == 1)
			{
				gbmSerifFotter.intArgument = 4003;
			}
			break;	
		
		case 4003:
			//最終ターン
			if(iGallery4Flg == 1)
			{
				// Without gallery 4, 4003 closes the fight: the blocking collider from kotyoClick
				// is removed and zooms are allowed again.
				endFlg = 0;
			}
			else
			{
				Destroy(goDummyCollider);
				goDummyCollider = null;
				endFlg = 1;
				bZoomOkFlg = true;
			}
			break;	
		case 4004:
			fileName = "TextChara_stg7_ED06Gold";
			changeFace("Gold","Think");
			break;	
		case 4005:
			fileName = "TextChara_stg7_ED07Gold";
			changeFace("Gold","Trouble1");
			break;	
		case 4006:
			fileName = "TextChara_stg7_ED08Gold";
			changeFace("Gold","Trouble1");
			break;	
		case 4007:
			fileName = "TextChara_stg7_ED09Gold";
			changeFace("Gold","Surprise");
			break;	
		case 4008:
			fileName = "TextChara_stg7_ED09_1Gold";
			changeFace("Gold","Kiri");
			break;	
		case 4009:
			
			//水晶を使ったら謎のスクリーンムービーを発生
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/MagicalPicture", typeof(GameObject));
			// 4009 shows the picture prefab and upgrades item 3 to its final crystal, which
			// monsyoClick requires. The selection is cleared, and the item's icon button goes back
			// to itemChoiceOn.
			goMagicalPicture = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goMagicalPicture,goUIPanel,new Vector3(0,0,0));
			
			//アイテム３のエルフ結晶の見た目を変更
			bItem3LastFlg = true;
			uisZmItem3Img.spriteName = "item_stg7_ElfCrystal2";
			uisItem3Icon.spriteName = "Iconitem_stg7_ElfCrystal2";
			AudioMng.instance.playSE("asMagicSE");
			bItem3ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
			item3IconGbm.functionName = "itemChoiceOn";
			break;	
		
		case 4010:
			//ムービーと台詞を消す
			Destroy(goMagicalPicture);
			goMagicalPicture = null;
			
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg7_ED10Gold";
			changeFace("Gold","Trouble2");
			break;	
		
		case 4011:
			Destroy(goSerif);
			goSerif = null;
			//結晶についてのセリフ
			callSerif("TextItem_ElfCrystal2", "SerifItem");
			fileName = "TextItem_ElfCrystal2";
			// 4011 reopens the item 3 zoom over the dialogue and sets the footer number to 4014
			// rather than its own.
			goPanelZoom.gameObject.SetActive(true);
			goZmItem3.gameObject.SetActive(true);
			callZmBgItem();
			gbmSerifFotter.intArgument = 4014;
			break;	
		
		case 4015:
			//ズームは閉じる
			Destroy(goSerif);
			goSerif = null;
			// 4015 closes that zoom before the teacher appears.
			goZmItem3.SetActive(false);
			goZoomBgItem.SetActive(false);
			goPanelZoom.gameObject.SetActive(false);
			
			Destroy(goSerif);
			goSerif = null;
			//先生登場
			fileName = "TextChara_stg7_ED11Teacher";
			callTalkObj("Teacher");
			changeFace("Teacher","Trouble");
			break;	
		
		case 4016:
			fileName = "TextChara_stg7_ED11_1Teacher";
			changeFace("Teacher","Kiri");
			break;	
		
		case 4017:
			//終了
			Destroy(goDummyCollider);
			goDummyCollider = null;
			endFlg = 1;
			bZoomOkFlg = true;
			break;	
			
		case 4020:
			//兄登場
			
			if(!bBossFlg)
			{
				// When no boss room is active, 4020 returns without doing anything, not even
				// baseSerifProgress.
				return;
			}
			
			
			Destroy(goSerif);
			goSerif = null;
			fileName = "TextChara_stg7_ED12Brother";
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 4020;
			callTalkObj("Brother");
			changeFace("Brother","Dark");
			endFlg = 0;
			break;	
		
		case 4021:
			fileName = "TextChara_stg7_ED13Brother";
			changeFace("Brother","Trouble");

			break;	
		case 4022:
			fileName = "TextChara_stg7_ED14Brother";
			changeFace("Brother","Angry");
			break;	
		
		case 4023:
			fileName = "TextChara_stg7_ED14_1Brother";
			changeFace("Brother","Angry");
			break;	
		
		case 4024:
			fileName = "TextChara_stg7_ED15Brother";
			changeFace("Brother","Surprise");
			break;	

		case 4025:
			fileName = "TextChara_stg7_ED16Brother";
			changeFace("Brother","GiveUp");
			break;	
		case 4026:
			fileName = "TextChara_stg7_ED16_1Brother";
			changeFace("Brother","GiveUp");
			break;	
		case 4027:
			fileName = "TextChara_stg7_ED17Brother";
			changeFace("Brother","GiveUp");
			// The purple-red overlay from view 8 fades to alpha 0 over 0.7 s.
			TweenAlpha.Begin(goPurpuleRed, 0.7f, 0);
			break;	
		
		case 4028:
			// 4028 ends the brother scene. Clicking the brother now calls brotherClick, the fight
			// flag is cleared, the escape countdown starts, and a red overlay is created as
			// goBackRed for the countdown flashing.
			gbmBrotherView8.functionName = "brotherClick";
			
			//バトルのフラグを解除
			bBossFlg = false;
			endFlg = 1;
			//終了後にカウントダウン開始
			startCountDown();
			
			//赤のフラッシュを発生
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Red", typeof(GameObject));
			goBackRed = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goBackRed,goUIPanel,new Vector3(0,0,0));

			break;	
			
		case 4030:
			Destroy(goSerif);
			goSerif = null;
			endFlg = 0;
			callTalkObj("Brother");
			fileName = "TextChara_stg7_ED18Brother";
			changeFace("Brother","Surprise");
			
			//次のIDをセット。serif最後までよんでからアクセスするので。
			gbmSerifFotter.intArgument = 4030;
			break;	
		
		case 4031:
			fileName = "TextChara_stg7_ED19Brother";
			changeFace("Brother","Dark");
			break;	
		
		case 4032:
			fileName = "TextChara_stg7_ED20Brother";
			changeFace("Brother","GiveUp");
			break;	
		case 4033:
			endFlg = 1;
			break;	
		}
		
		string[] argumentArr;
		
		argumentArr = new string[]{endFlg.ToString(),fileName};		
		baseSerifProgress(argumentArr);
		
		//会話終了時にフッターボタンを変更
		if(serifNo == 4017 || (iGallery4Flg==0 && serifNo == 4003) || serifNo == 4028 || serifNo == 4033)
		{
			// The closing steps 4017, 4028 and 4033, and 4003 when gallery 4 is not cleared,
			// rewire both footer buttons to footerViewChangeClick. 4028 and 4033 pass 110 for the
			// UnOpenDoor zoom; the others pass 100 for the Armor zoom.
			uisFooterBtnLeftImg.spriteName = "common_Cancel";
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			gbmFooterBtnLeft.strArgument = string.Empty;
			
			if(serifNo == 4028 || serifNo == 4033)
			{
				gbmFooterBtnLeft.intArgument = 110;
				gbmFooterBtnRight.intArgument = 110;
			}
			else
			{
				gbmFooterBtnLeft.intArgument = 100;
				gbmFooterBtnRight.intArgument = 100;
			}
			
			

			//切る
			uisFooterBtnRightImg.spriteName = "common_Cancel";
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			gbmFooterBtnRight.strArgument = string.Empty;

		}
		else if(serifNo == 4009)
		{
			//ムービー中はセリフウィンドを消す。
			goSerif.SetActive(false);
		}
	}
	
	/// <summary>
	/// カウントダウンを開始して次へ
	/// </summary>
	private void startCountDown()
	{
		//3.2.1.GO!
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/CountDown", typeof(GameObject));
		// CountDown is placed at (-193, 154) under goUIPanel. Clearing bFlashFlg lets the next
		// Update start playFlashBgCountDown.
		goCountDown = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goCountDown,goUIPanel,new Vector3(-193,154,0));

		bCountDownStartFlg = true;
		bFlashFlg = false;
		
		AudioMng.instance.playBGM("asCountDownSE");
	}
	
	/// <summary>
	/// Reacts only while item 7 is selected: it runs dialogue 4030 and sets bLocketShowFlg, which
	/// makes doorClick choose the true ending.
	/// </summary>
	private void brotherClick()
	{
		//兄をクリック
		if(bItem7ChoiceFlg)
		{
			//ロケット選択状態でクリックすると発生
			serifProgress(4030);
			
			//ロケットを開いた表示
			bLocketShowFlg = true;
		}
	}
	
	/// <summary>
	/// BOSS攻撃開始
	/// </summary>
	private void bossAtack()
	{
		
		// The idle figure in view 7 is replaced by the attack sprite, which grows linearly to
		// scale 1.3 over fAttackLimit seconds while Update swaps the flash frames.
		goKoutyou = goPanelView7.transform.FindChild("Kotyou").gameObject;
		Destroy(goKoutyou);
		goKoutyou = null;
		
		bBossAttackFlg = true;
		
		goKotyouAttack = goPanelView7.transform.FindChild("KotyouAttack").gameObject;
		goKotyouAttack.SetActive(true);
		
		
		//攻撃モーションはiTweenで拡大
		iTween.ScaleTo(goKotyouAttack,iTween.Hash("x",1.3, "y",1.3, "time",fAttackLimit, "easeType","linear"));

		goFlashObj = goPanelView7.transform.FindChild("Flash").gameObject;
		goFlashObj.SetActive(true);
		uisFlashObj = (UISprite)goFlashObj.GetComponent("UISprite");
		
		AudioMng.instance.playBGM("asButtletSE");
		
		// playFlashBg blinks the red overlay, and countAttackTime enforces the time limit.
		StartCoroutine("playFlashBg");
		StartCoroutine("countAttackTime");
	}
	
	/// <summary>
	/// countAttackTime（攻撃時間を計測する）
	/// </summary>
	/// <returns>countAttackTime</returns>
	private IEnumerator countAttackTime()
	{
		// Adds frame time once per frame, so the loop ends after about fAttackLimit seconds. If
		// kotyoClick has not set bDefaetBossFlg by then, the red overlay fades to full and the bad
		// ending loads half a second later.
		while(fAttackTime <= fAttackLimit)
		{
			fAttackTime += Time.deltaTime;
			yield return 0;
		}
		
		//倒すフラグが立ってなかったら
		if(!bDefaetBossFlg)
		{
			//時間が過ぎると敗北。シーン遷移
			goBackRed.SetActive(true);
			TweenAlpha.Begin(goBackRed, 0.7f, 1);
			yield return new WaitForSeconds(0.5f);
			GameinfoScript.bBadEndFlg = true;
			Application.LoadLevel("ClearScene");
		}
		bBossAttackFlg = false;
	}
	
	/// <summary>
	/// BOSSをクリック
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator kotyoClick()
	{
		// The boss is beaten only with item 3 selected and already turned into a crystal by
		// elfTearClick. Any other click plays the miss sound and a short flash.
		if(bItem3ChoiceFlg && bItem3ChangeFlg)
		{
			//魔法をかけて倒す
			AudioMng.instance.playSE("asMagicSE");
			
			//攻撃情報をfalseに
			bDefaetBossFlg = true;
			bBossAttackFlg = false;
			
			// A dummy collider over the UI and bZoomOkFlg set to false block input during the
			// scripted win; dialogue 4003 or 4017 removes the collider and allows zooms again. The
			// gold button and the serif footer both point to dialogue 4001.
			goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/dummyCollider", typeof(GameObject));
			goDummyCollider = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
			ajustInstantiateObj(goDummyCollider,goUIPanel,new Vector3(0,0,0));
			bZoomOkFlg = false;
			
			goGold = goPanelView7.transform.FindChild("Gold").gameObject;
			GameButtonManager gbmGold = (GameButtonManager)goGold.GetComponent("GameButtonManager");
			gbmGold.intArgument = 4001;
			
			
			gbmSerifFotter.intArgument = 4001;

			//赤削除
			Destroy(goFlashObj);
			goFlashObj = null;
			
			//白に変更
			uisBackRed.spriteName = "common_White";
			// The red overlay's sprite becomes white, so playFlashBg now flashes white.
			goBackRed.SetActive(true);
			
			
			StartCoroutine("playFlashBg");
			
			// The running iTween scale is switched off and replaced by a small shake before the
			// defeat lines.
			itKotyouAttack = (iTween)goKotyouAttack.GetComponent("iTween");
			itKotyouAttack.enabled = false;
			
			iTween.ShakePosition(goKotyouAttack,iTween.Hash("x",0.01));
			yield return new WaitForSeconds(0.7f);
			
			Destroy(goSerif);
			goSerif = null;
			
			callSerif("TextChara_stg7_ED03Koutyou", "Serif");
			yield return new WaitForSeconds(1.5f);
			
			
			
			// The fall sequence waits 0.7, 1.5, 2.2, 1.3 and 2 seconds, about 7.7 s in all.
			// Clearing bFlashFlg here lets kotyouFlashBgShort start.
			bFlashFlg = false;
			StartCoroutine("kotyouFlashBgShort");
			AudioMng.instance.playSE("asKoutyouDownSE");
			
			yield return new WaitForSeconds(2.2f);
			
			goKotyouAttack.SetActive(true);
			TweenAlpha.Begin(goKotyouAttack, 1.5f, 0);
			
			yield return new WaitForSeconds(1.3f);
			
			goTalkPerson.SetActive(false);
			
			setFotterButton();
			
			Destroy(goSerif);
			goSerif = null;
			goSerifFotter.SetActive(false);
			
			Resources.UnloadUnusedAssets();
			goFooter.SetActive(true);
			
			Destroy(goKotyouAttack);
			goKotyouAttack = null;
			
			AudioMng.instance.playBGM("asKoutyouSE");
			
			//扉を出す前に１回白くする
			goZmLoad = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/White", typeof(GameObject));
			goBackWhite = (GameObject)Instantiate(goZmLoad, transform.position, transform.rotation);
			ajustInstantiateObj(goBackWhite,goUIPanel,new Vector3(0,0,0));
			goBackWhite.SetActive(true);
			TweenAlpha.Begin(goBackWhite, 2f, 0);
			// goBackWhite now points to view 7's White child; the prefab instance created above
			// stays under goUIPanel and fades to alpha 0 over 2 s.
			goBackWhite = goPanelView7.transform.FindChild("White").gameObject;
			
			yield return new WaitForSeconds(2);
			
			//勝利
			bWinFlg = true;
			bFlashFlg = true;

			if(goTeacher)
			{
				Destroy(goTeacher);
				goTeacher = null;
			}
			if(goBlack)
			{
				Destroy(goBlack);
				goBlack = null;
			}
			
			// Winning saves ClearFlg and Gallery1Flg as 1 in PlayerPrefs and clears the panel
			// delete flags, so the next visits rebuild and clean their views.
			PlayerPrefs.SetInt("ClearFlg",1);
			
			//ギャラリー１クリア
			PlayerPrefs.SetInt("Gallery1Flg",1);
			
			//次に入室した時にオブジェを存在させるためにここでbool切る
			bBrotherDelFlg = false;
			bGoldDelFlg = false;
			bPurpleDelFlg = false;
			bTeacherDefaultDelFlg = false;
			bBlackDefaultDelFlg = false;
			bRedDelFlg = false;


		}
		else
		{
			AudioMng.instance.playSE("asMissSE");
			StartCoroutine("playFlashBgShort");
		}
	}
	
	
	
	/// <summary>
	/// BOSSを点滅させる
	/// </summary>
	/// <returns>The flash background short.</returns>
	private IEnumerator kotyouFlashBgShort()
	{
		// Blinks the attack sprite six times, 0.2 s on and 0.2 s off, about 2.4 s, and leaves it
		// visible. It exits at once if bFlashFlg is already set.
		if(bFlashFlg)
			yield break;
		
		TweenAlpha.Begin(goKotyouAttack, 0.001f, 1f);//一度透明度を１に
		
		for(int i = 0;i <= 5;i++)
		{
			bFlashFlg = true;
			goKotyouAttack.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			goKotyouAttack.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			bFlashFlg = false;
		}
		goKotyouAttack.SetActive(true);
	}
	
	
	
	/// <summary>
	/// 失敗した時の点滅
	/// </summary>
	/// <returns>The flash background short.</returns>
	private IEnumerator playFlashBgShort()
	{
		// Four quick blinks of 0.05 s on and 0.05 s off, about 0.4 s, at full opacity. It does not
		// check bFlashFlg before starting.
		TweenAlpha.Begin(goBackRed, 0.001f, 1f);
		for(int i = 0;i <= 3;i++)
		{
			bFlashFlg = true;
			goBackRed.SetActive(true);
			yield return new WaitForSeconds(0.05f);
			goBackRed.SetActive(false);
			yield return new WaitForSeconds(0.05f);
			bFlashFlg = false;
		}
	}
	
	
	/// <summary>
	/// Up to seven blinks of 0.1 s on and 0.1 s off, about 1.4 s, stopping early once bBossFlg is
	/// cleared.
	/// </summary>
	private IEnumerator playFlashBg()
	{
		TweenAlpha.Begin(goBackRed, 0.001f, 1f);//一度透明度を１に
		
		for(int i = 0;i <= 6;i++)
		{
			
			
			if(!bBossFlg)
			{
				//戦いフラグがなくなった場合終了
				break;
			}
			
			bFlashFlg = true;
			
			goBackRed.SetActive(true);
			yield return new WaitForSeconds(0.1f);
			goBackRed.SetActive(false);
			yield return new WaitForSeconds(0.1f);
			bFlashFlg = false;

		}
	}

	
	
	
	/// <summary>
	/// Changes the face.
	/// </summary>
	/// <param name="target">Target.</param>
	/// <param name="expression">Expression.</param>
	private void changeFace(string target, string expression)
	{
		baseChangeFace(target, expression);
	}
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// ->ズーム窓での机オブジェクトクリック
	/// </summary>
	private void descClick()
	{
	}
	
	/// <summary>
	/// アーマーのボードを開閉
	/// </summary>
	/// <param name="actType">Act type.</param>
	private void armorMaskClick(string actType)
	{
		baseArmorMaskClick(actType);
	}
	
	
	/// <summary>
	/// なべ上げ下げ
	/// </summary>
	/// <param name="actType">Nabe type.</param>
	private void nabeClick(string actType)
	{
		// Lifting the pot while item 3 is not yet held creates a tear in the desk zoom; lowering
		// it hides the tear.
		baseNabeClick(actType);
		
		if(actType == "Up" && !item3GetFlg)
		{
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ElfTear", typeof(GameObject));
			goElfTear = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goElfTear,goZmDesc,new Vector3(0,0,0));
		}
		else if(actType == "Down" && goElfTear && !item3GetFlg)
		{
			goElfTear.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// 書斎表示開閉
	/// </summary>
	/// <param name="actType">Act type.</param>
	private void libraryShelfClick(string actType)
	{
		// keyFlg, set true in Awake, is passed to the base shelf handler. The rocket appears only
		// on Open with the shelf unlocked, gallery 4 cleared and item 7 not held; Close hides it.
		baseLibraryShelfClick(actType, keyFlg);
		if(actType == "Close")
		{
			
			if(goRocket)
			{
				goRocket.SetActive(false);
			}
		}
		else if(actType == "Open" && !bShelfLockFlg)
		{
			//ギャラリー４クリアフラグあり
			//アイテム取得してたら表示しない
			if(iGallery4Flg == 1 && !item7GetFlg)
			{
				if(!goRocket)
				{
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Rocket", typeof(GameObject));
					goRocket = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj(goRocket,goZmLibraryShelf,new Vector3(0,0,0));
				}
				else
				{
					goRocket.SetActive(true);
				}
			}
			
			
		}
	}
	
	/// <summary>
	/// 本棚パズルの答えが合っているか判定★
	/// </summary>
	/// <param name="argumentArr">Argument arr.</param>
	private void inputLockPanelShelf(string[] argumentArr)
	{
		
		//ギャラリー４クリアしてないやつはここを通さない
		if(iGallery4Flg == 0)
		{
			// Without gallery 4 cleared, the shelf lock ignores all input.
			return;
		}

		baseInputLockPanelShelf(argumentArr, secretWordShelf);
	}
	
	/// <summary>
	/// クッションクリック開閉
	/// </summary>
	/// <param name="actType">Act type.</param>
	private void cushionClick(string actType)
	{
		baseCushionClick(actType);
	}
	
	/// <summary>
	/// 罠の箱
	/// </summary>
	/// <param name="actType">Act type.</param>
	private void trunkClick(string actType)
	{
		// The drug in the trunk is created once and shown again on each Open until item 1 is
		// taken; Close hides it.
		baseTrunkClick(actType);

		//１回だけ生成
		if(actType == "Open" && !item1GetFlg)
		{
			if(!goDrag)
			{
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Drag", typeof(GameObject));
				goDrag = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goDrag,goZmTrunk,new Vector3(0,0,0));
			}
			else
			{
				goDrag.SetActive(true);
			}
		}
		else if(actType == "Close")
		{
			if(goDrag)
			{
				goDrag.SetActive(false);
			}
		}
		
	}
	
	/// <summary>
	/// 魔法のカギクリック
	/// </summary>
	private void keyClick()
	{
		//アイテム４選択
		AudioMng.instance.playSE("asKeySE");
		
		// The clay moves up one stage per step: the keys take it from 1 to 2, the water from 2 to
		// 3, and crayClick with magic 2 from 3 to 4. Each step needs item 4 selected and the exact
		// previous stage, so out-of-order clicks do nothing apart from the key sound.
		if(bItem4ChoiceFlg && iCrayChangeNo == 1)
		{
			uisZmItem4Img.spriteName = "item_stg7_Clay2";
			uisItem4Icon.spriteName = "Iconitem_stg7_Clay2";
			iCrayChangeNo++;
			
			goZmKeys.SetActive(false);
			goZmItem4.SetActive(true);
			callSerif("TextItem_Clay2", "SerifItem");
			callZmBgItem();
		}
	}
	
	/// <summary>
	/// 水クリック
	/// </summary>
	private void waterClick()
	{
		//アイテム４選択
		if(bItem4ChoiceFlg && iCrayChangeNo == 2)
		{
			
			// Closes the desk zoom and shows the clay zoom at stage 3.
			AudioMng.instance.playSE("asPotyanSE");
			uisZmItem4Img.spriteName = "item_stg7_Clay3";
			uisItem4Icon.spriteName = "Iconitem_stg7_Clay3";
			iCrayChangeNo++;
			goZmDesc.SetActive(false);
			goZmItem4.SetActive(true);
			callSerif("TextItem_Clay3", "SerifItem");
			callZmBgItem();
		}
	}
	
	/// <summary>
	/// 魔法のラストクリック
	/// </summary>
	private void crayClick()
	{
		//アイテム４選択
		if(bItem4ChoiceFlg && iCrayChangeNo == 3 && bMagic2ChoiceFlg)
		{
			AudioMng.instance.playSE("asMagicIceSE");
			uisZmItem4Img.spriteName = "item_stg7_Clay4";
			uisItem4Icon.spriteName = "Iconitem_stg7_Clay4";
			iCrayChangeNo++;
			
			callSerif("TextItem_Clay4", "SerifItem");
		}
		else
		{
			// At stage 4 any click turns the clay into item 6 and opens its zoom; itemGet uses up
			// item 4 in the same call.
			if(iCrayChangeNo == 4)
			{
				goZmItem4.SetActive(false);
				itemGet("Item6");
				string[] argumentArr;
		
				argumentArr = new string[]{"1","Item6"};
				
				zoomStartClick(argumentArr);
			}
		}
	}
	
	
	/// <summary>
	/// 箱クリック
	/// </summary>
	private void boxClick()
	{
		// The box opens only with item 6 selected. The star memo is shown and item 6's icon spent
		// once, and only while item 5 is not held.
		if(bItem6ChoiceFlg)
		{
			AudioMng.instance.playSE("asBoxOpenSE");
			uisZmBoxDoor.spriteName = "stg7_bg3ZmShelf_BoxOpen";
			
			//アイテム５を取得していなかったらアイテムを表示する。
			if(!goStarMemo && !item5GetFlg)
			{
				goStarMemo = goZmBoxSt7.transform.FindChild("StarMemo").gameObject;
				goStarMemo.SetActive(true);
				
				costItemIcon(item6IconObj,item6IconGbm);
				goItemChoiceBg.SetActive(false);
			}
		}
		else
		{
			AudioMng.instance.playSE("asShelfLockSE");
		}
	}
	
	/// <summary>
	/// 星皿クリック
	/// </summary>
	private void plateClick()
	{
		// With item 5 selected, the star appears on both armor plates, item 5 is spent,
		// bStarSetFlg unlocks the spheres, and the large plate's collider is switched off.
		// goZmPlate comes from the ArmorLarge zoom and goStar from the Armor zoom.
		if(bItem5ChoiceFlg)
		{
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			goStar.SetActive(true);
			goZmStar.SetActive(true);
			
			//アイテム５のアイコンをコストに変更
			costItemIcon(item5IconObj,item5IconGbm);
			
			bItem5ChoiceFlg = false;
			goItemChoiceBg.SetActive(false);
			
			Destroy(goZmItem5);
			goZmItem5 = null;
			Destroy(item5IconObj);
			item5IconObj = null;

			bStarSetFlg = true;
			
			bcZmPlate = goZmPlate.GetComponent<BoxCollider>();
			bcZmPlate.enabled = false;
		}
	}
	
	/// <summary>
	/// 暖炉クリック
	/// </summary>
	void firePlaceClick()
	{
		//炎の魔法を選択済みかつ、炎が付いていない場合炎を発生
		if(bMagic1ChoiceFlg && !bWoodFireFlg)
		{
			
			// Needs the fire magic selected. bWoodFireFlg makes this run only once, and the scene
			// fire is created once per panel.
			if(!goFirePlaceWoodFire)
			{
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/WoodFire", typeof(GameObject));
				goFirePlaceWoodFire = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goFirePlaceWoodFire,goPanelView6,new Vector3(0,0,0));
			}

			bWoodFireFlg = true;
			AudioMng.instance.playFire();
			goZmFirePlaceFire.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// エルフの涙クリック
	/// </summary>
	void elfTearClick()
	{
		//魔法情報を参照してエルフの涙を結晶に変換
		if(bMagic3ChoiceFlg && !bItem3ChangeFlg)
		{
			// Needs magic 3 and a tear that has not been changed yet; bItem3ChangeFlg is the flag
			// kotyoClick checks.
			AudioMng.instance.playSE("asMagicFlashSE");
			uisZmItem3Img.spriteName = "item_stg7_ElfCrystal";
			uisItem3Icon.spriteName = "Iconitem_stg7_ElfCrystal";
			
			bItem3ChangeFlg = true;

			//結晶のことのセリフ
			callSerif("TextItem_ElfCrystal", "SerifItem");
		}
	}
	
	
	/// <summary>
	/// Sphereクリック
	/// </summary>
	/// <param name="clickPos">Click position.</param>
	void sphereClick(int clickPos)
	{
		//ボードクリア後にしかスフィアを動かせて反応を得られなくする
		if(!bStarSetFlg)
		{
			// The spheres respond only after plateClick has set the star.
			return;
		}
		
		
		//色変更
		switch(clickPos)
		{
			case 1:
				// Each click moves that sphere to the next color and wraps past maxColorNumSphere
				// back to 1; with a maximum of 5, a sphere on 5 goes to 1.
				iSphereColor1++;
				if(iSphereColor1 > maxColorNumSphere)
				{
					iSphereColor1 = 1;
				}
				uisSphereColor1.spriteName = changeSpriteName(iSphereColor1);
			break;
			case 2:
				iSphereColor2++;
				if(iSphereColor2 > maxColorNumSphere)
				{
					iSphereColor2 = 1;
				}
				uisSphereColor2.spriteName = changeSpriteName(iSphereColor2);
			break;
			case 3:
				iSphereColor3++;
				if(iSphereColor3 > maxColorNumSphere)
				{
					iSphereColor3 = 1;
				}
				uisSphereColor3.spriteName = changeSpriteName(iSphereColor3);
			break;
			case 4:
				iSphereColor4++;
				if(iSphereColor4 > maxColorNumSphere)
				{
					iSphereColor4 = 1;
				}
				uisSphereColor4.spriteName = changeSpriteName(iSphereColor4);
			break;
			case 5:
				iSphereColor5++;
				if(iSphereColor5 > maxColorNumSphere)
				{
					iSphereColor5 = 1;
				}
				uisSphereColor5.spriteName = changeSpriteName(iSphereColor5);
			break;
		}
		
		//ボタン音
		AudioMng.instance.playSE("asSafeButtonSE");
		
		//組合せ準備
		strLockText = iSphereColor1.ToString() + iSphereColor2.ToString() + iSphereColor3.ToString() + iSphereColor4.ToString() + iSphereColor5.ToString();


		//合致したらゴール
		if(strLockWord == strLockText)
		{
			
			// The guess is the five color numbers joined as digits; for example, colors 2, 4, 1,
			// 5, 3 give "24153". When it equals strLockWord, the clear mark is shown and backArmor
			// runs.
			goPlateClear = goZmPlate.transform.FindChild("Clear").gameObject;
			goPlateClear.SetActive(true);
			AudioMng.instance.playSE("asSafeButtonSE");
			
			//クリア状態を見せてから演出を再生する。
			StartCoroutine("backArmor");

		}
	}
	
	
	/// <summary>
	/// Coroutine用⇒backArmor！
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator backArmor()
	{
		
		// bStepMiddleFlg blocks footer changes and zooms for the whole sequence, about 3.1 s of
		// waits, and the zoom background depth is set to 500.
		goZmArmor.SetActive(true);
		bStepMiddleFlg = true;
		
		goArmorBody = goZmArmor.transform.FindChild("Body").gameObject;
		uisArmorBody = (UISprite)goArmorBody.GetComponent("UISprite");
		
		uisZoomBg.depth = 500;
		
		yield return new WaitForSeconds(0.7f);
		goZmArmorLarge.SetActive(false);
		//背景開いて階段見せる演出に行く
		string[] zoomArr = new string[]{"1","Armor"};
		zoomStartClick(zoomArr);
		
		yield return new WaitForSeconds(0.7f);
		// The body, goAxs, plate and star fade to alpha 0 over 0.7 s. The body then returns as the
		// side sprite, and the Step prefab fades in.
		TweenAlpha.Begin(goArmorBody, 0.7f, 0);
		TweenAlpha.Begin(goAxs, 0.7f, 0);
		TweenAlpha.Begin(goPlate, 0.7f, 0);
		TweenAlpha.Begin(goStar, 0.7f, 0);
		
		AudioMng.instance.playSE("asArmor2SE");
		
		
		yield return new WaitForSeconds(0.7f);
		goAxs.SetActive(false);
		
		uisArmorBody.spriteName = "bg2_ZmWall_ArmorSide";
		TweenAlpha.Begin(goArmorBody, 0.7f, 1);
		
		yield return new WaitForSeconds(1f);
		//背景から階段出現
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Step", typeof(GameObject));
		goStep = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goStep,goZmArmor,new Vector3(0,0,0));
		TweenAlpha.Begin(goStep, 0.7f, 1);
		AudioMng.instance.playSE("asMagicSE");
		
		bStepMiddleFlg = false;
		// The view 2 sprite cached in footerViewChangeClick switches to the side view, and
		// clearing bStepMiddleFlg allows input again.
		uisArmorView.spriteName = "bg2_ArmorSide";
		
		
		bFlashFlg = false;
		
		

	}
	
	
	/// <summary>
	/// Maps color numbers 1 to 5 to the Red, Blue, Green, Pink and Yellow suffixes; any other
	/// number returns the bare base name.
	/// </summary>
	private string changeSpriteName(int colorNo)
	{
		string spriteBase = "stg7_bg2ZmWall_ZmArmor";
		switch(colorNo)
		{
		case 1:
			spriteBase = spriteBase + "Red";
			break;
		case 2:
			spriteBase = spriteBase + "Blue";
			break;
		case 3:
			spriteBase = spriteBase + "Green";
			break;
		case 4:
			spriteBase = spriteBase + "Pink";
			break;
		case 5:
			spriteBase = spriteBase + "Yellow";
			break;
		}
		
		return spriteBase;
	}
	
	
	
	/// <summary>
	/// BOSSの部屋に移動
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator moveBossRoom()
	{
		
		// Once the boss is defeated, the room cannot be entered again. bBossFlg blocks footer
		// changes until dialogue 4001 or 4028 clears it.
		if(bDefaetBossFlg)
		{
			yield break;
		}
		
		bBossFlg = true;
		AudioMng.instance.playSE("asWalkSE");
		//パネルナンバーを入れ替えて
		
		panelViewNumber = 1;
		
		//削除した上で読み込む
		if(goPanelView1)
		{
			// View 1 and views 3 to 7 are destroyed and view 2 is hidden; the delete flags are
			// cleared so rebuilt panels are cleaned again.
			Destroy(goPanelView1);
			goPanelView1 = null;
		}
		
		goPanelView2.SetActive(false);
		
		
		if(goPanelView3)
		{
			Destroy(goPanelView3);
			goPanelView3 = null;
		}
		
		if(goPanelView4)
		{
			Destroy(goPanelView4);
			goPanelView4 = null;
		}
		if(goPanelView5)
		{
			Destroy(goPanelView5);
			goPanelView5 = null;
		}
		if(goPanelView6)
		{
			Destroy(goPanelView6);
			goPanelView6 = null;
		}
		if(goPanelView7)
		{
			Destroy(goPanelView7);
			goPanelView7 = null;
		}
		
		//次に入室した時にオブジェを再生成させるためフラグを戻す
		bBrotherDelFlg = false;
		bGoldDelFlg = false;
		bPurpleDelFlg = false;
		bTeacherDefaultDelFlg = false;
		bBlackDefaultDelFlg = false;
		bRedDelFlg = false;
		
		goPanelView2.SetActive(false);
		
		
		Resources.UnloadUnusedAssets();
		// A black overlay fades in over 1 s, the zoom UI is closed and View7 is loaded behind it;
		// the overlay then fades out over 1 s and is destroyed.
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/BgBlack", typeof(GameObject));
		goBlackBg = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		
		ajustInstantiateObj(goBlackBg,goUIPanel,new Vector3(0,0,0));
		
		//画面を暗転させる
		
		TweenAlpha.Begin(goBlackBg, 1.0f, 1);
		
		yield return new WaitForSeconds(1f);
		
		//ズームを外す処理
		goZmArmor.SetActive(false);
		if(goSerif)
		{
			goSerif.SetActive(false);
		}
		
		//ズーム背景は非表示にする
		if(goZoomBg)
		{
			goZoomBg.SetActive(false);
		}
		//フッターボタンを左右矢印に戻す
		uisFooterBtnLeftImg.spriteName = "common_Left";
		uisFooterBtnRightImg.spriteName = "common_Right";
		
		
		setFotterButton();
		goPanelZoom.gameObject.SetActive(false);
		//ヘッダーの部屋の名前を切り替え
		uisPlace.spriteName = "common_header_title8";
		
		//次背景を読み込む
		goPanelView2.SetActive(false);
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View7", typeof(GameObject));
		goPanelView7 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goPanelView7,goUIPanel,new Vector3(0,0,0));
		
		//暗闇を解除
		TweenAlpha.Begin(goBlackBg, 1.0f, 0);
		
		yield return new WaitForSeconds(1f);
		
		//暗闇削除
		Destroy(goBlackBg);
		goBlackBg = null;
		
		AudioMng.instance.playBGM("asKoutyouSE");
		
		// View 7's Red child becomes goBackRed. The boss flash coroutines and the bad-end fade use
		// it, and kotyoClick turns it white.
		goBackRed = goPanelView7.transform.FindChild("Red").gameObject;
		uisBackRed = (UISprite)goBackRed.GetComponent("UISprite");
		
	}
	
	
	
	/// <summary>
	/// 紋章クリック
	/// </summary>
	/// <returns>The click.</returns>
	private IEnumerator monsyoClick()
	{
		//アイテム３情報を参照して扉を表示
		if(bItem3LastFlg && bItem3ChoiceFlg)
		{
			// The sealed door opens only with item 3 in its final form and selected. The door is
			// set up once, and clicking it afterwards calls moveUnOpenRoom.
			AudioMng.instance.playSE("asMagicSE");
			//一度だけ生成
			if(!goZmUnOpenDoorObj)
			{
				bItem3ChoiceFlg = false;
				
				goZmUnOpenDoorObj = goZmUnOpenDoor.transform.FindChild("Door").gameObject;
				// The door child is placed under the zoom panel, fades to alpha 0 over 1.2 s, and
				// is wired to moveUnOpenRoom after 1.3 s.
				ajustInstantiateObj(goZmUnOpenDoorObj,goPanelZoom,new Vector3(0,0,0));
				uisUnOpenDoorObj = (UISprite)goZmUnOpenDoorObj.GetComponent("UISprite");
				uisUnOpenDoorObj.spriteName = "bg2_ZmDoor_Open";
				
				TweenAlpha.Begin(goZmUnOpenDoorObj, 1.2f, 0);
				
				yield return new WaitForSeconds(1.3f);
				
				gbmUnOpenDoorObj = (GameButtonManager)goZmUnOpenDoorObj.GetComponent("GameButtonManager");
				gbmUnOpenDoorObj.functionName = "moveUnOpenRoom";
			}
		}
		else
		{
			AudioMng.instance.playSE("asDoorLockSE");
		}
	}
	
	
	
	/// <summary>
	/// アンオープンルームに移動
	/// </summary>
	/// <returns>The unopen room.</returns>
	private IEnumerator moveUnOpenRoom()
	{
		
		// bUnOpenRoomEnterFlg feeds the ending choice in doorClick. bBossFlg blocks footer changes
		// until dialogue 4028 clears it.
		bUnOpenRoomEnterFlg = true;
		
		bBossFlg = true;
		
		//パネルナンバーを入れ替えて
		
		panelViewNumber = 1;
		
		//削除した上で読み込む
		if(goPanelView1)
		{
			Destroy(goPanelView1);
			goPanelView1 = null;
		}
		
		goPanelView2.SetActive(false);
		
		
		if(goPanelView3)
		{
			Destroy(goPanelView3);
			goPanelView3 = null;
		}
		
		if(goPanelView4)
		{
			Destroy(goPanelView4);
			goPanelView4 = null;
		}
		if(goPanelView5)
		{
			Destroy(goPanelView5);
			goPanelView5 = null;
		}
		if(goPanelView6)
		{
			Destroy(goPanelView6);
			goPanelView6 = null;
		}
		if(goPanelView7)
		{
			Destroy(goPanelView7);
			goPanelView7 = null;
		}
		
		//次に入室した時にオブジェを再生成させるためフラグを戻す
		bBrotherDelFlg = false;
		bGoldDelFlg = false;
		bPurpleDelFlg = false;
		bTeacherDefaultDelFlg = false;
		bBlackDefaultDelFlg = false;
		bRedDelFlg = false;
		
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/BgBlack", typeof(GameObject));
		goBlackBg = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goBlackBg,goUIPanel,new Vector3(0,0,0));
		
		//画面を暗転させる
		TweenAlpha.Begin(goBlackBg, 1.0f, 1);
		
		yield return new WaitForSeconds(1f);
		
		//ズームを外す処理
		goZmUnOpenDoor.SetActive(false);
		goZmUnOpenDoorObj.SetActive(false);
		
		//次背景を読み込む
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8", typeof(GameObject));
		// View8 is loaded under the same 1 s black fade that moveBossRoom uses.
		goPanelView8 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goPanelView8,goUIPanel,new Vector3(0,0,0));
		
		//暗闇を解除
		TweenAlpha.Begin(goBlackBg, 1.0f, 0);
		
		yield return new WaitForSeconds(1f);
		
		//暗闇削除
		Destroy(goBlackBg);
		goBlackBg = null;
		
		AudioMng.instance.playBGM("asElfRoomSE");
		
		// Dialogue 4027 fades the purple-red overlay, and dialogue 4028 later rewires the
		// brother's button to brotherClick.
		goPurpuleRed = goPanelView8.transform.FindChild("PurpuleRed").gameObject;
		
		goBrotherView8 = goPanelView8.transform.FindChild("Brother").gameObject;
		
		gbmBrotherView8 = (GameButtonManager)goBrotherView8.GetComponent("GameButtonManager");
		
		//アイテム３のズームが開いていたら閉じる
		if(goZmItem3)
		{
			// An item 3 zoom that is still open is closed through zoomEndClick.
			string[] zoomArr = new string[]{"1","Item3"};
			zoomEndClick(zoomArr);
		}
		
		
		Resources.UnloadUnusedAssets();
	}
	
}
