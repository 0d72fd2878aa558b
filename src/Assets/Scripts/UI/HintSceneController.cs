/*
 * Shows the hint image for the stage in GameinfoScript.challengeStageNum: first the _A sprite,
 * then the _B sprite after changeMoreHint. Stages 6 and up use the second message object; lower
 * stages use the first.
 */
using UnityEngine;

public class HintSceneController : MonoBehaviour {
    public GameObject goMessage;
    UISprite UISMessage;
    public GameObject goMessage2;
    UISprite UISMessage2;
    public GameObject goMorehint;
    public GameObject goHintTitle;
    public GameObject goMorehintTitle;

    int recentChallengeStage;

    void Awake() {

        IMobileSdkAdsUnityPlugin.show(GameinfoScript.imobileSpotId);

    }

    // Use this for initialization
    void Start () {
        Aid.showDialog();
        recentChallengeStage = GameinfoScript.challengeStageNum;
        if (recentChallengeStage >= 6) {
            goMessage.SetActive(false);
            goMessage2.SetActive(true);
            UISMessage2 = (UISprite)goMessage2.GetComponent("UISprite");
            // ToString("00") pads to two digits, so stage 7 gives hint07_A and stage 12 gives
            // hint12_A.
            UISMessage2.spriteName = "hint" + recentChallengeStage.ToString("00") + "_A";
        }else{
            UISMessage = (UISprite)goMessage.GetComponent("UISprite");
            UISMessage.spriteName = "hint" + recentChallengeStage.ToString("00") + "_A";
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Relies on Start having cached the sprite for the same branch; before Start the field is null
    /// and the assignment throws.
    /// </summary>
    void changeMoreHint() {

        IMobileSdkAdsUnityPlugin.show(GameinfoScript.imobileSpotId);
        goMorehint.SetActive(false);
        goHintTitle.SetActive(false);
        goMorehintTitle.SetActive(true);

        if (recentChallengeStage >= 6) {
            UISMessage2.spriteName = "hint" + recentChallengeStage.ToString("00") + "_B";
        }else{
            UISMessage.spriteName = "hint" + recentChallengeStage.ToString("00") + "_B";
        }
    }
}
