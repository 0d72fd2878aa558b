using UnityEngine;

/**
 * ボタンを押した際の 共通の挙動
 * 
 * 	GameButtonManager.cs
 * 
 * 		・Top ダイアログ画面 : 	Top / TopDialogController.cs
 * 							GameManager / TitleScene.cs
 * 
 * 		・ギャラリー画面 :	Prefabs / GallerySceneNEW / UIPanelDialog.cs
 * 				GallerySceneNEW / GallerySceneController.cs
 * 
 * 		・ステージ欄画面 : de/_Prefabs / GalleryStageScene / UIPanelDialog.cs
 * 				GalleryStageScene / GallerySceneController.cs
 * 
 * 
 * 		・開始ボタン押下時 ： - (GameStartButton)
 * 
 * 		・終了ボタン押下時 ： - (GameEndButton)
 */

public class GameButtonManager :  MonoBehaviour {
	
	public string functionName;
	public int intArgument;
	public string strArgument;
	public bool arrFlg;
	
	// --------------------------------------
	void OnClick()
	{
		// An empty name sends nothing. Receivers must sit on the root object of this button's
		// hierarchy.
		if(functionName == string.Empty) return;
		GameObject rootObj = gameObject.transform.root.gameObject;

		// An intArgument of 0 counts as "no number", so 0 can never be sent alone. arrFlg forces
		// the two-element string array, with the number as text.
		if((intArgument != 0 && strArgument != string.Empty) || arrFlg == true){
			string[] obj = new string[]{intArgument.ToString(),strArgument};
			rootObj.SendMessage(functionName, obj);
		}else if (intArgument != 0)
		{
			rootObj.SendMessage(functionName,intArgument);
		}else if (strArgument != string.Empty)
		{
			rootObj.SendMessage(functionName, strArgument);
		}else
		{
			rootObj.SendMessage(functionName);
		}
	}
}
