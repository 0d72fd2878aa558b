/*
 * Each frame forces the UIRoot on this object into fixed-size scaling, with its manual height
 * taken from manualHeight. That height is enlarged when the screen is proportionally taller than
 * manualWidth by manualHeight, so the full design width stays visible.
 */
using UnityEngine;

/**
 * UIRootのスケール調整をする
 */
public class NGUIUtilScalableUIRoot : MonoBehaviour {

	/** [マニュアルサイズ] 横解像度（アナログ描画） */
	public int manualWidth = 640;

	/** [マニュアルサイズ] 縦解像度（アナログ描画）*/
	public int manualHeight = 960;

	private UIRoot uiRoot_;

	public float ratio {
		get {
			if (uiRoot_) return ((float)Screen.height / uiRoot_.manualHeight);
			return 1;
		}
	}

	void Awake() {
		uiRoot_ = GetComponent<UIRoot>();
	}

	void Update() {
		if (uiRoot_==null || manualWidth<=0 || manualHeight<=0) return;

		int h = manualHeight;

		// 実機解像度の縦横比を求める
		float correction = (float)Screen.height * manualWidth / ((float)Screen.width * manualHeight);
		// E.g. 640x960 on a 1080x2160 screen gives correction 1.333, so h becomes 1280.
		if (correction>1) {
			h = (int)(h * correction);
		}

		if (uiRoot_.scalingStyle!=UIRoot.Scaling.FixedSize) {
			uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
		}
		if (uiRoot_.manualHeight!=h) {
			uiRoot_.manualHeight = h;
		}
		if (uiRoot_.minimumHeight>1) {
			uiRoot_.minimumHeight = 1;
		}
		if (uiRoot_.maximumHeight<int.MaxValue) {
			uiRoot_.maximumHeight = int.MaxValue;
		}
	}
}
