/*
 * Runs a 30-second countdown, shown by swapping a UISprite's sprite name each second and mirroring
 * the remaining seconds into the shared GameinfoScript.CountNo. Elapsed time accumulates only
 * while GameinfoScript.bCountDownFlg is set, so other code can pause it through that static flag.
 * When 31 seconds have elapsed it records a bad end in PlayerPrefs, fades in a red panel and then
 * loads ClearScene.
 */
using System.Collections;
using UnityEngine;

/**
 * カウントダウン
 */
public class CountDown : MonoBehaviour {

	/// <summary>
	/// Holds elapsed seconds, not remaining ones; the remaining count shown is 30 minus its whole
	/// part.
	/// </summary>
	private float value;

	private GameObject goRedPanel;

	void Awake() {
		//カウンダウン開始

		GameinfoScript.bCountDownFlg = true;
		// Start derives value from this, so with 30 here the count begins at 0 seconds elapsed.
		GameinfoScript.CountNo = 30;

	}

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UISprite>().spriteName = "numberCD" + GameinfoScript.CountNo.ToString();

		// Turns a remaining count into elapsed time: CountNo 30 gives 0, and CountNo 20 would give
		// 10.
		value = 30 - GameinfoScript.CountNo;
	}
	
	// Update is called once per frame
	void Update () {
		//カウンとフラグが立っとき秒を進める
		if (GameinfoScript.bCountDownFlg) {
			// Time.deltaTime is the frame's duration in seconds, so value tracks real play time
			// while the flag is set.
			value += Time.deltaTime;
		}

		//カウント処理
		countDownSecond();
	}

	/**
	 * カウントダウン表示
	 */
	private void countDownSecond() {

		//画像差し替えを一秒ずつ実施
		//30
		if(value > 0 && value < 1){
			// The first band needs value strictly above 0, so at exactly 0 no band matches and the
			// sprite set in Start stays.
			gameObject.GetComponent<UISprite>().spriteName = "numberCD30";
			GameinfoScript.CountNo = 30;
		}
		//29
		if(value >= 1 && value < 2){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD29";
			GameinfoScript.CountNo = 29;
		}
		//28
		if(value >= 2 && value < 3){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD28";
			GameinfoScript.CountNo = 28;
		}
		//27
		if(value >= 3 && value < 4){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD27";
			GameinfoScript.CountNo = 27;
		}
		//26
		if(value >= 4 && value < 5){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD26";
			GameinfoScript.CountNo = 26;
		}
		//25
		if(value >= 5 && value < 6){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD25";
			GameinfoScript.CountNo = 25;
		}
		//24
		if(value >= 6 && value < 7){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD24";
			GameinfoScript.CountNo = 24;
		}
		//23
		if(value >= 7 && value < 8){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD23";
			GameinfoScript.CountNo = 23;
		}
		//22
		if(value >= 8 && value < 9){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD22";
			GameinfoScript.CountNo = 22;
		}
		//21
		if(value >= 9 && value < 10){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD21";
			GameinfoScript.CountNo = 21;
		}
		//20
		if(value >= 10 && value < 11){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD20";
			GameinfoScript.CountNo = 20;
		}
		//19
		if(value >= 11 && value < 12){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD19";
			GameinfoScript.CountNo = 19;
		}
		//18
		if(value >= 12 && value < 13){
			// Example: value 12.4 falls in the 12 to 13 band, giving sprite numberCD18 and CountNo
			// 18, which is 30 minus 12.
			gameObject.GetComponent<UISprite>().spriteName = "numberCD18";
			GameinfoScript.CountNo = 18;
		}
		//17
		if(value >= 13 && value < 14){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD17";
			GameinfoScript.CountNo = 17;
		}
		//16
		if(value >= 14 && value < 15){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD16";
			GameinfoScript.CountNo = 16;
		}
		//15
		if(value >= 15 && value < 16){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD15";
			GameinfoScript.CountNo = 15;
		}
		//14
		if(value >= 16 && value < 17){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD14";
			GameinfoScript.CountNo = 14;
		}
		//13
		if(value >= 17 && value < 18){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD13";
			GameinfoScript.CountNo = 13;
		}
		//12
		if(value >= 18 && value < 19){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD12";
			GameinfoScript.CountNo = 12;
		}
		//11
		if(value >= 19 && value < 20){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD11";
			GameinfoScript.CountNo = 11;
		}
		//10
		if(value >= 20 && value < 21){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD10";
			GameinfoScript.CountNo = 10;
		}
		//9
		if(value >= 21 && value < 22){
			// From 9 down, the sprite names use two digits, such as numberCD09.
			gameObject.GetComponent<UISprite>().spriteName = "numberCD09";
			GameinfoScript.CountNo = 9;
		}
		//8
		if(value >= 22 && value < 23){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD08";
			GameinfoScript.CountNo = 8;
		}
		//7
		if(value >= 23 && value < 24){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD07";
			GameinfoScript.CountNo = 7;
		}
		//6
		if(value >= 24 && value < 25){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD06";
			GameinfoScript.CountNo = 6;
		}
		//5
		if(value >= 25 && value < 26){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD05";
			GameinfoScript.CountNo = 5;
		}
		//4
		if(value >= 26 && value < 27){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD04";
			GameinfoScript.CountNo = 4;
		}
		//3
		if(value >= 27 && value < 28){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD03";
			GameinfoScript.CountNo = 3;
		}
		//2
		if(value >= 28 && value < 29){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD02";
			GameinfoScript.CountNo = 2;
		}
		//1
		if(value >= 29 && value < 30){
			gameObject.GetComponent<UISprite>().spriteName = "numberCD01";
			GameinfoScript.CountNo = 1;
		}
		//0
		if(value >= 30  && value < 31){
			// This band keeps 00 on screen for the final second before the bad end triggers.
			gameObject.GetComponent<UISprite>().spriteName = "numberCD00";
			GameinfoScript.CountNo = 0;
		}

		//時間に達したらBadEnd行き
		if(value >= 31){
			// Resetting value to 0 and clearing the flag keeps value at 0, which matches no band
			// and is below 31. This block and the coroutine therefore run only once, unless the
			// flag is set again.
			value = 0;
			GameinfoScript.bCountDownFlg = false;

			PlayerPrefs.SetInt("iBadEnd", 1);

			StartCoroutine(WaitForBadEnd());
		}
	}


	// ---------------------------------------------------
	// 赤パネルを出してBad End
	// ---------------------------------------------------
	private IEnumerator WaitForBadEnd() {
		GameObject goPanel;			//　親パネル取得	

		goPanel = GameObject.Find("Panel"); 				//　親パネル取得	
		// The red panel is parented to the object named Panel, which GameObject.Find locates only
		// if it is active in the scene.
		goRedPanel = Instantiate(Resources.Load("Prefabs/GameSecne/Stage7/Red")) as GameObject;
		goRedPanel.transform.parent = goPanel.transform;
		goRedPanel.transform.localPosition = new Vector3(0, 0, 0);
		// Scaled slightly past 1 and given depth 5000 so NGUI draws it above lower-depth widgets.
		goRedPanel.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f); 
		goRedPanel.GetComponent<UISprite>().depth= 5000;
		
		TweenAlpha.Begin(goRedPanel, 2.0f, 1.0f);
		// The fade lasts 2 seconds, so this leaves half a second at full red before the scene
		// change.
		yield return new WaitForSeconds(2.5f); 
		
		GameinfoScript.bBadEndFlg = true;
		Application.LoadLevel("ClearScene");	

	}
}
