using UnityEngine;

public class JudgeDeviceController : MonoBehaviour {

	private static bool flag4s;

	private static GameObject targetObject;		// 移動処理対象 オブジェクト
	private static Vector3 objectPosition;		// 移動後の フィールド位置
	private static Vector3 objectRotation;		// 移動後の オブジェクトの 向き
	private static Vector3 objectScale;			// 移動後の オブジェクトの 大きさ

	// Use this for initialization
	void Awake () {
		// デバイスタイプの判定
		float fHeight = Screen.height;
		float fWidth = Screen.width;
		float fHeight3to2 = (3f * fWidth) / 2f;

		// 縦横比 3:2
		if (fHeight3to2 == fHeight) {
			flag4s = true;
		}
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static bool getFlag4s() {
		return flag4s;
	}

	/**
	 * 対象オブジェクトの位置・向き・大きさ を 設定する
	 */
	public static void ObjectPositionSetting(GameObject tmpObject, Vector3 tmpPosition, Vector3 tmpRotation, Vector3 tmpScale) {

		// The values are kept in static fields, so every call overwrites the previous target and
		// values.
		targetObject = tmpObject;
		objectPosition = tmpPosition;
		objectRotation = tmpRotation;
		objectScale = tmpScale;

		// ポジション 位置
		targetObject.transform.localPosition = objectPosition;

		// 向きは 指定角度へ回転 
		targetObject.transform.localRotation = Quaternion.Euler(objectRotation);

		// 大きさ 
		targetObject.transform.localScale = objectScale;
	}
}
