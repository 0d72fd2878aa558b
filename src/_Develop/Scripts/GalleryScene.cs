/*
 * Hides the lock cover over each of five gallery slots whose PlayerPrefs flag is 1. It also shows
 * or hides the five photo objects on request, starting each photo's scale tween when it is shown.
 */
using UnityEngine;

public class GalleryScene : MonoBehaviour {
	public GameObject loc1;
	public GameObject loc2;
	public GameObject loc3;
	public GameObject loc4;
	public GameObject loc5;

	public GameObject goPhoto1;
	public GameObject goPhoto2;
	public GameObject goPhoto3;
	public GameObject goPhoto4;
	public GameObject goPhoto5;

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a slot stays locked until its flag is
	/// exactly 1.
	/// </summary>
	private int photoGetNo1;
	private int photoGetNo2;
	private int photoGetNo3;
	private int photoGetNo4;
	private int photoGetNo5;

	// Use this for initialization
	void Start () {
		photoGetNo1 = PlayerPrefs.GetInt ("photoGetNo1");
		photoGetNo2 = PlayerPrefs.GetInt ("photoGetNo2");
		photoGetNo3 = PlayerPrefs.GetInt ("photoGetNo3");
		photoGetNo4 = PlayerPrefs.GetInt ("photoGetNo4");
		photoGetNo5 = PlayerPrefs.GetInt ("photoGetNo5");

		if (photoGetNo1 == 1) {
			loc1.SetActive(false);
		}
		if (photoGetNo2 == 1) {
			loc2.SetActive(false);
		}
		if (photoGetNo3 == 1) {
			loc3.SetActive(false);
		}
		if (photoGetNo4 == 1) {
			loc4.SetActive(false);
		}
		if (photoGetNo5 == 1) {
			loc5.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// メッセージ 
	void seePhoto (int photoNo) {
		// This method is private, so it is reached by name, for example through SendMessage;
		// numbers outside 1 to 5 change nothing.
		switch(photoNo){
		case 1 :
			goPhoto1.SetActive(true);
			goPhoto1.GetComponent<TweenScale>().enabled = true;
			break;
		case 2 :
			goPhoto2.SetActive(true);
			goPhoto2.GetComponent<TweenScale>().enabled = true;
			break;
		case 3 :
			goPhoto3.SetActive(true);
			goPhoto3.GetComponent<TweenScale>().enabled = true;
			break;
		case 4 :
			goPhoto4.SetActive(true);
			goPhoto4.GetComponent<TweenScale>().enabled = true;
			break;
		case 5 :
			goPhoto5.SetActive(true);
			goPhoto5.GetComponent<TweenScale>().enabled = true;
			break;
		}
	}

	// 初期化 
	void clearPhoto () {
		goPhoto1.SetActive(false);
		goPhoto2.SetActive(false);
		goPhoto3.SetActive(false);
		goPhoto4.SetActive(false);
		goPhoto5.SetActive(false);
		// Resetting each tween after hiding lets the next seePhoto play the scale animation from
		// its start.
		goPhoto1.GetComponent<TweenScale>().Reset();
		goPhoto2.GetComponent<TweenScale>().Reset();
		goPhoto3.GetComponent<TweenScale>().Reset();
		goPhoto4.GetComponent<TweenScale>().Reset();
		goPhoto5.GetComponent<TweenScale>().Reset();
	}

}
