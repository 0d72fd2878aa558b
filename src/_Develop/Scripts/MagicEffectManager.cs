using UnityEngine;

/**
 *  魔法演出
 */
public class MagicEffectManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Requires a child named "MagicLight". The object is destroyed after 2 seconds, before one
		// 3-second spin finishes.
		GameObject goMagicLight = gameObject.transform.FindChild("MagicLight").gameObject;

		// エフェクト : くるくるまわる
		iTween.RotateTo(goMagicLight,
		                iTween.Hash("z", -700f, "time", 3f,  "looptype", iTween.LoopType.loop, "isLocal",true,
		            "easeType", "linear")
		);

		// 演出終了後、魔法エフェクト 削除
		Destroy(gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
