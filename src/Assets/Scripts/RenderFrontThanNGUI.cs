using UnityEngine;

public class RenderFrontThanNGUI : MonoBehaviour {

	[SerializeField] int _RenderQueue = 4000;

	
	// Use this for initialization
	void Start () {
		// 自身の MeshRenderer.material に対して描画キューを設定
		this.renderer.material.renderQueue = this._RenderQueue;

		// 子階層 GameObjectの MeshRenderer も対応
		var trs = transform;
		// Only direct children are covered, not grandchildren. Children without a renderer are
		// skipped.
		for (int i = 0; i < trs.childCount; i++) {
			var childObj = trs.GetChild(i).gameObject;
			if (childObj.renderer == null) continue;
			childObj.renderer.material.renderQueue = _RenderQueue;
		}
	}
}
