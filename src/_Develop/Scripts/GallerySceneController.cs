/*
 * Builds a 2x2 gallery grid under goUIPanel at start. Each of the four slots whose PlayerPrefs
 * flag is 1 gets an unlocked photo prefab; the others get a shared lock prefab. galleryDetail and
 * delGalleryDetailObj open and close an enlarged view whose image is picked by gallery number.
 * Every created object is placed through ajustInstantiateObj.
 */
using UnityEngine;

public class GallerySceneController : MonoBehaviour {

	public GameObject goUIPanel;

	private GameObject goGalleryDetail;
	private GameObject goGalleryDetailImg;
	private UISprite uisGalleryDetailImg;

	private GameObject goGalleryLock1;
	private GameObject goGalleryLock2;
	private GameObject goGalleryLock3;
	private GameObject goGalleryLock4;
	private GameObject goGalleryIcon1;
	private GameObject goGalleryIcon2;
	private GameObject goGalleryIcon3;
	private GameObject goGalleryIcon4;

	private int iGallery1Flg;
	private int iGallery2Flg;
	private int iGallery3Flg;
	private int iGallery4Flg;

	private GameObject goLoadPrefab;
	private GameObject goLoadPrefabLock;

	/// <summary>
	/// Grid slots 1 and 2 are on the top row and 3 and 4 below, with 2 and 4 shifted 190.6 to the
	/// right.
	/// </summary>
	private Vector3 IconLock1Pos = new Vector3(0, 30f, 0);
	private Vector3 IconLock2Pos = new Vector3(190.6f, 30f, 0);
	private Vector3 IconLock3Pos = new Vector3(0, -168.83f, 0);
	private Vector3 IconLock4Pos = new Vector3(190.6f, -168.83f, 0);

	/// <summary>
	/// Opened icons and locks use the same 0.65 scale on x and y.
	/// </summary>
	private Vector3 iconScale = new Vector3(0.65f, 0.65f, 0);
	private Vector3 iconLockScale = new Vector3(0.65f, 0.65f, 0);

	// Use this for initialization
	void Start () {
		//旧コードなので、無理やり獲得データを取り込む
		iGallery1Flg = PlayerPrefs.GetInt("Gallery1Flg", 0);
		// A missing key reads as 0, so slots default to the lock prefab.
		iGallery2Flg = PlayerPrefs.GetInt("Gallery2Flg", 0);
		iGallery3Flg = PlayerPrefs.GetInt("Gallery3Flg", 0);
		iGallery4Flg = PlayerPrefs.GetInt("Gallery4Flg", 0);
		
		//ロック状態のプレファブの取得
		goLoadPrefabLock = (GameObject)Resources.Load("Prefabs/GalleryScene/Photo1_Lock",typeof(GameObject));

		//Galleryの1つ目が開いているのなら
		if(iGallery1Flg == 1){
			//開いている画像のプレファブを取ってくる
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/Photo1",typeof(GameObject));
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryIcon1 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			// Instantiate places the copy at this object's position, which ajustInstantiateObj
			// then replaces with a local position under goUIPanel.
			ajustInstantiateObj(goGalleryIcon1, goUIPanel, IconLock1Pos, iconScale);
		}else{
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryLock1 = (GameObject)Instantiate(goLoadPrefabLock, transform.position, transform.rotation);
			// The single lock prefab loaded above is reused for every locked slot.
			ajustInstantiateObj(goGalleryLock1, goUIPanel, IconLock1Pos, iconLockScale);
		}

		//Galleryの２つ目が開いているのなら
		if(iGallery2Flg == 1){
			//開いている画像のプレファブを取ってくる
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/Photo2",typeof(GameObject));
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryIcon2 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryIcon2, goUIPanel, IconLock2Pos, iconScale);
		}else{
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryLock2 = (GameObject)Instantiate(goLoadPrefabLock, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryLock2, goUIPanel, IconLock2Pos, iconLockScale);
		}

		//Galleryの３つ目が開いているのなら
		if(iGallery3Flg == 1){
			//開いている画像のプレファブを取ってくる
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/Photo3",typeof(GameObject));
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryIcon3 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryIcon3, goUIPanel, IconLock3Pos, iconScale);
		}else{
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryLock3 = (GameObject)Instantiate(goLoadPrefabLock, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryLock3, goUIPanel, IconLock3Pos, iconLockScale);
		}

		//Galleryの４つ目が開いているのなら
		if(iGallery4Flg == 1){
			//開いている画像のプレファブを取ってくる
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/Photo4",typeof(GameObject));
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryIcon4 = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryIcon4, goUIPanel, IconLock4Pos, iconScale);
		}else{
			//取得プレファブを出力してGallery格納タグの子にする
			goGalleryLock4 = (GameObject)Instantiate(goLoadPrefabLock, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryLock4, goUIPanel, IconLock4Pos, iconLockScale);
		}

	}
	
	/// <summary>
	/// Parenting must come first: setting transform.parent keeps the world pose, and only
	/// afterwards are localScale and localPosition written relative to parentObj. For example,
	/// IconLock2Pos puts a slot 190.6 right of the panel's origin.
	/// </summary>
	protected void ajustInstantiateObj(GameObject ajustObj, GameObject parentObj, Vector3 pos, Vector3 scale){
		ajustObj.transform.parent = parentObj.transform;
		ajustObj.transform.localScale = scale;
		ajustObj.transform.localPosition = pos;

	}
	void Update () {
	}

	/**
	*	ギャラリー詳細表示
	*	@param int
	*	@returns void
	*/
	void galleryDetail(int GalleryNo)
	{
		// Each call loads and creates a new detail object and overwrites goGalleryDetail.
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryDetail",typeof(GameObject));
		goGalleryDetail = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);

		//調整
		ajustInstantiateObj(goGalleryDetail, goUIPanel, new Vector3(0,0,0), new Vector3(0.65f, 0.65f, 0));
		// Needs a child named Img directly under the detail prefab, since FindChild with a plain
		// name searches only immediate children.
		goGalleryDetailImg = goGalleryDetail.transform.FindChild("Img").gameObject;
		
		//2枚目以降はギャラリーの画像を差し替える
		if(GalleryNo >= 2){
			// Gallery 1 keeps the prefab's own sprite. Galleries 2, 3 and 4 switch to GalleryB,
			// GalleryC and GalleryD, and any higher number falls through the switch unchanged.
			uisGalleryDetailImg = (UISprite)goGalleryDetailImg.GetComponent("UISprite");
			
			switch(GalleryNo){
			case 2: uisGalleryDetailImg.spriteName = "GalleryB";
				break;
			case 3: uisGalleryDetailImg.spriteName = "GalleryC";
				break;
			case 4: uisGalleryDetailImg.spriteName = "GalleryD";
				break;
			}
		}
	}
	
	/**
	*	ギャラリー詳細表示解除
	*	@param void
	*	@returns void
	*/
	void delGalleryDetailObj()
	{
		// Destroy takes effect at the end of the frame; the field is cleared so nothing keeps
		// using the destroyed object.
		Destroy(goGalleryDetail);
		goGalleryDetail = null;
		// Asks Unity to free loaded assets that nothing in the scene still references.
		Resources.UnloadUnusedAssets();
	}
}
