/*
 * Declares a one-method string callback interface and an empty MonoBehaviour.
 */
using UnityEngine;

#region AidCallback
public interface IAidCallback
{
	void CallbackAction(string iJsonParameters);
}
#endregion

// タイトル画面制御スクリプト
public class TopSceneController : MonoBehaviour {
	void Start() {
	}

	void Update () {
	}
}
