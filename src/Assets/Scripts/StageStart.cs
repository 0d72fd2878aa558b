/*
 * Shows the opening prefab or the stage-start banner when the scene starts, and loads room scenes.
 * Start shows the opening for stage 1 or after any ending; startStage1 removes it, stores opFlg 1
 * and shows the banner, while delOpeningObj clears the ending flags and returns to TopScene. The
 * gameSceneMove coroutines wait 0.7 seconds and load "Room" plus a three-digit number.
 */
using UnityEngine;
using System.Collections;

public class StageStart : MonoBehaviour {

	protected GameObject goStageStart;
	protected GameObject goStageStartTitle;
	protected UISprite uisStageStart;
	protected GameObject goStageStartLoad;

	protected int opFlg = 0;
	protected GameObject goOpLoad;
	protected GameObject goOp;

	protected GameObject goUIPanel;
	// Use this for initialization
	void Start () {
		goUIPanel = GameObject.Find("Panel");
		if(GameinfoScript.challengeStageNum == 1 || GameinfoScript.bBadEndFlg || GameinfoScript.bNomalEnd1Flg || GameinfoScript.bNomalEnd2Flg || GameinfoScript.bTrueEndFlg){
			goOpLoad = (GameObject)Resources.Load("Prefabs/Opening", typeof(GameObject));
			goOp = (GameObject)Instantiate(goOpLoad, transform.position, transform.rotation);
			ajustInstantiateObj(goOp, goUIPanel, new Vector3(0f,0f,0f));
		}else{
			stageStart();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void startStage1(){
		Destroy(goOp);
		goOp = null;
		goOpLoad = null;
		Resources.UnloadUnusedAssets();
		PlayerPrefs.SetInt("opFlg",1);
		stageStart();
	}

	//エンディングを消してタイトルへ（新しいゲームはステージ１のオープニングから）
	private void delOpeningObj(){
		Destroy(goOp);
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
		GameinfoScript.challengeStageNum = 1;
		Application.LoadLevel("TopScene");
	}

	public void stageStart(){
		AudioMng.instance.playBGM( "asStageStartSE" );
		goStageStartLoad = (GameObject)Resources.Load("Prefabs/StageStart", typeof(GameObject));
		goStageStart = (GameObject)Instantiate(goStageStartLoad, transform.position, transform.rotation);
		ajustInstantiateObj(goStageStart, goUIPanel, new Vector3(0f,0f,0f));
		// Stage 1 keeps the prefab's own title; stage 3, for example, gets sprite
		// "StageStart_Title3".
		if(GameinfoScript.challengeStageNum != 1){
			goStageStartTitle = goStageStart.transform.FindChild("Title").gameObject;
			uisStageStart = (UISprite)goStageStartTitle.GetComponent("UISprite");
			uisStageStart.spriteName = "StageStart_Title" + (GameinfoScript.challengeStageNum).ToString();
		}
	}

	/// <summary>
	/// Parents the object, resets its scale to 1 and sets its local position.
	/// </summary>
	protected void ajustInstantiateObj(GameObject ajustObj, GameObject parentObj, Vector3 pos)
	{
		ajustObj.transform.parent 		= parentObj.transform;
		ajustObj.transform.localScale 	= new Vector3(1f, 1f, 1f);
		ajustObj.transform.localPosition 	= pos;
	}

	public IEnumerator gameSceneMove() {
		yield return new WaitForSeconds(0.7f);
		// Caps the stage at 7: a stage number of 9 loads Room007.
		if(GameinfoScript.challengeStageNum > 7){
			GameinfoScript.challengeStageNum = 7;
		}
			Application.LoadLevel("Room" + (GameinfoScript.challengeStageNum).ToString("000"));
	}
	
	public IEnumerator gameSceneMove(int stageNum) {
		yield return new WaitForSeconds(0.7f);
		// Caps at 10, then loads only a stage at most one past the cleared one: with 2 cleared, 3
		// loads Room003 and 4 goes to TopScene.
		if(stageNum > 10){
			stageNum = 10;
		}
		if(stageNum <= (GameinfoScript.getClearStage() + 1)){
			GameinfoScript.challengeStageNum = stageNum;
			Application.LoadLevel("Room"+ (stageNum).ToString("000"));
		}else{
			Application.LoadLevel("TopScene");
		}
	}
}
