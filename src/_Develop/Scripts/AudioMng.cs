/*
 * Central sound player reached through the static instance. BGM calls swap the clip on one looping
 * source, SE calls fire one-shots on a second source, and the fire and boiling loops each get
 * their own source, created on first use. Callers pick a sound by passing the field name as a
 * string. A name with no matching case produces nothing except what the stop or replay steps below
 * cause.
 */
using UnityEngine;

public class AudioMng : MonoBehaviour {
	/// <summary>
	/// Set in Awake with no check, so the most recently awakened AudioMng replaces any earlier one.
	/// </summary>
	public static AudioMng instance;


	public AudioClip asGame;
	public AudioClip asBadEndSE;
	public AudioClip asButtletSE;
	public AudioClip asCountDownSE;
	public AudioClip asElfRoomSE;
	public AudioClip asKoutyouSE;
	public AudioClip asNormalEndSE;
	public AudioClip asOpeningSE;
	public AudioClip asTrueEndSE;
	
	public AudioClip asBoxOpenSE;
	public AudioClip asButtonSE;
	public AudioClip asCancelSE;
	public AudioClip asCushionSE;
	public AudioClip asDoorLockSE;
	public AudioClip asFireSE;
	public AudioClip asFireWoodSE;
	public AudioClip asItemGetSE;
	public AudioClip asMagicFireSE;
	public AudioClip asMagicIceSE;
	public AudioClip asMagicFlashSE;
	public AudioClip asMemoSE;
	public AudioClip asPanSE;
	public AudioClip asSafeButtonSE;
	public AudioClip asShelfLockSE;
	public AudioClip asShelfOpenSE;
	public AudioClip asStageStartSE;
	public AudioClip asStageClearSE;
	public AudioClip asTrunkLockSE;
	public AudioClip asZoomSE;
	public AudioClip asMatchBoxSE;
	public AudioClip asMatchFireSE;
	public AudioClip asMortarSE;
	public AudioClip asBoilingSE;
	public AudioClip asGorigoriSE;
	public AudioClip asIceSE;
	public AudioClip asFrogSE;
	public AudioClip asArmor2SE;
	public AudioClip asDoorKeyOpentSE;
	public AudioClip asDoorOpentSE;
	public AudioClip asKoutyouDownSE;
	public AudioClip asKeySE;
	public AudioClip asMagicSE;
	public AudioClip asMissSE;
	public AudioClip asOwlSE;
	public AudioClip asPotyanSE;
	public AudioClip asWalkSE;

	/// <summary>
	/// BGMsource and SEsource are added in Awake and must exist before playBGM or playSE is called;
	/// Firesource and Boilingsource stay null until playFire or playBoiling runs.
	/// </summary>
	AudioSource BGMsource;
	AudioSource SEsource;
	AudioSource Firesource;
	AudioSource Boilingsource;

	// --------------------------------------
	void Awake(){
		instance = this;

	    // AudioSource生成
	    if(!BGMsource)BGMsource = gameObject.AddComponent<AudioSource>();
	    if(!SEsource)SEsource = gameObject.AddComponent<AudioSource>();
	}

	// --------------------------------------
	//音停止
   public void stopSound()
	{

	}
	
	// --------------------------------------
	//BGM再生
	//@param  	string strSoundName
   public void playBGM(string strSoundName ="")
	{
		//止め
		stopSound();
		//ループする
		BGMsource.loop = true;
		BGMsource.Stop();
		// A name with no case, including the default empty string, leaves the previous clip in
		// place, so Play below restarts that clip from the beginning.
		switch (strSoundName)
		{
			// ゲームScene
		case "asGame":BGMsource.clip = asGame;
			break;
			// カウントダウン
		case "asCountDownSE":BGMsource.clip = asCountDownSE;
			break;
			//至高のドキドキ終
		case "asKoutyouSE":BGMsource.clip = asKoutyouSE;
			break;
			//小人の隠れ部屋
		case "asElfRoomSE":BGMsource.clip = asElfRoomSE;
			break;
			//銃箱
		case "asButtletSE":BGMsource.clip = asButtletSE;
			break;
			
			
			//バッドエンド
		case "asBadEndSE":BGMsource.clip = asBadEndSE;
			break;
			//ノーマルエンド
		case "asNormalEndSE":BGMsource.clip = asNormalEndSE;
			break;
			//トゥルーエンド
		case "asTrueEndSE":BGMsource.clip = asTrueEndSE;
			break;
			
			//オープニング
		case "asOpeningSE":BGMsource.clip = asOpeningSE;
			break;
			// ステージスタート
		case "asStageStartSE":
			// Loop was set true above on every call, so turning it off here only affects this
			// play; the next playBGM loops again.
			BGMsource.loop = false;
			BGMsource.clip = asStageStartSE;
			break;
		}
		
		//再生
		BGMsource.Play();
	}
	
	// --------------------------------------
	//SE再生
	//@param  	string strSoundName 
   public void playSE(string strSoundName ="")
	{
		//止め
		SEsource.Stop();

		// Stop runs before the lookup, so even a name with no case stops SEsource; unmatched names
		// then play nothing.
		switch (strSoundName)
		{
		// ボタン
		case "asButtonSE":SEsource.PlayOneShot(asButtonSE);
			break;
			//キャンセル
		case "asCancelSE":SEsource.PlayOneShot(asCancelSE);
			break;
			//アイテム取得
		case "asItemGetSE":SEsource.PlayOneShot(asItemGetSE);
			break;
			
		case "asZoomSE":SEsource.PlayOneShot(asZoomSE);
			break;
			
		case "asSafeButtonSE":SEsource.PlayOneShot(asSafeButtonSE);
			break;
			//ドアロック
		case "asDoorLockSE":SEsource.PlayOneShot(asDoorLockSE);
			break;
			// 薪集める
		case "asFireWoodSE":SEsource.PlayOneShot(asFireWoodSE);
			break;
			//メモ
		case "asMemoSE":SEsource.PlayOneShot(asMemoSE);
			break;
			//パネル
		case "asPanSE":SEsource.PlayOneShot(asPanSE);
			break;
			//棚を開ける
		case "asShelfOpenSE":SEsource.PlayOneShot(asShelfOpenSE);
			break;
			// クッション
		case "asCushionSE":SEsource.PlayOneShot(asCushionSE);
			break;
			//棚ロック
		case "asTrunkLockSE":SEsource.PlayOneShot(asTrunkLockSE);
			break;
			//宝箱
		case "asBoxOpenSE":SEsource.PlayOneShot(asBoxOpenSE);
			break;
			// ファイヤ
		case "asFireSE":SEsource.PlayOneShot(asFireSE);
			break;
			//ステージクリア
		case "asStageClearSE":SEsource.PlayOneShot(asStageClearSE);
			break;
			
			
			//あんまりないと思う魔法
		case "asMagicFireSE":SEsource.PlayOneShot(asMagicFireSE);
			break;
			//アイス
		case "asMagicIceSE":SEsource.PlayOneShot(asMagicIceSE);
			break;
			//光
		case "asMagicFlashSE":SEsource.PlayOneShot(asMagicFlashSE);
			break;
			
			
		case "asMatchBoxSE":SEsource.PlayOneShot(asMatchBoxSE);
			break;
			//火の魔的な音
		case "asMatchFireSE":SEsource.PlayOneShot(asMatchFireSE);
			break;
			//薬作る凹み
		case "asMortarSE":SEsource.PlayOneShot(asMortarSE);
			break;
			//薬沸く
		case "asBoilingSE":SEsource.PlayOneShot(asBoilingSE);
			break;
			//ゴリゴリ
		case "asGorigoriSE":SEsource.PlayOneShot(asGorigoriSE);
			break;
			// アイス
		case "asIceSE":SEsource.PlayOneShot(asIceSE);
			break;
			//カエル
		case "asFrogSE":SEsource.PlayOneShot(asFrogSE);
			break;
			//棚ロック
		case "asShelfLockSE":
			SEsource.PlayOneShot(asShelfLockSE);
			break;
			//魔法
		case "asMagicSE":
			SEsource.PlayOneShot(asMagicSE);
			break;
			//かぎあけ処理
		case "asDoorKeyOpentSE":
			SEsource.PlayOneShot(asDoorKeyOpentSE);
			break;
			
		case "asArmor2SE":
			SEsource.PlayOneShot(asArmor2SE);
			break;
			
			//足音
		case "asWalkSE":
			SEsource.PlayOneShot(asWalkSE);
			break;
			//ミス
		case "asMissSE":
			SEsource.PlayOneShot(asMissSE);
			break;
			// ぽん
		case "asPotyanSE":
			SEsource.PlayOneShot(asPotyanSE);
			break;
			// ふくろう
		case "asOwlSE":
				SEsource.PlayOneShot(asOwlSE); 
			break;
			//鍵の音
		case "asKeySE":SEsource.PlayOneShot(asKeySE);
			break;
			//カウントダウン
		case "asCountDownSE":SEsource.PlayOneShot(asCountDownSE);
			break;
			//至高のドキドキ終動作中音
		case "asKoutyouDownSE":SEsource.PlayOneShot(asKoutyouDownSE);
			break;
			//ドアを開ける
		case "asDoorOpentSE":SEsource.PlayOneShot(asDoorOpentSE);
			break;
		}
	}


	/// <summary>
	/// The source is created lazily and kept on this object, so later calls reuse it; calling again
	/// while it is playing restarts the loop from the start.
	/// </summary>
	public void playFire()
	{
		if(!Firesource)Firesource = gameObject.AddComponent<AudioSource>();
		Firesource.loop = true;
		Firesource.clip = asFireSE;
		Firesource.Play();
	}

	/// <summary>
	/// Does nothing if playFire was never called, since the source is still null.
	/// </summary>
	public void stopFire()
	{
		if(Firesource){
			Firesource.Stop();
		}
	}

	/// <summary>
	/// Same pattern as playFire but on a separate source, so the fire and boiling loops can run
	/// together and be stopped independently.
	/// </summary>
	public void playBoiling()
	{
		if(!Boilingsource)Boilingsource = gameObject.AddComponent<AudioSource>();
		Boilingsource.loop = true;
		Boilingsource.clip = asBoilingSE;
		Boilingsource.Play();
	}

	/// <summary>
	/// Does nothing until playBoiling has created the source.
	/// </summary>
	public void stopBoiling()
	{
		if(Boilingsource){
			Boilingsource.Stop();
		}
	}
}
