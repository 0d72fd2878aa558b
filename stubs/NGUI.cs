// NGUI の代用品 (stand-in): ゲームのスクリプトが使うコンポーネントとメンバーだけ
using UnityEngine;

/// <summary>
/// Empty here; NGUI's UIAtlas holds the sprite data.
/// </summary>
public class UIAtlas : MonoBehaviour {}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public UIAtlas atlas;
	public int depth;
	public float alpha = 1f;
}

public class UISpriteAnimation : MonoBehaviour {}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	// NGUI と同じく、画面の高さが 2 になるようにルートの大きさを合わせる
	void Update()
	{
		int height = scalingStyle == Scaling.FixedSize ? manualHeight
			: Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
		float s = height > 0 ? 2f / height : 1f;
		transform.localScale = new Vector3(s, s, s);
	}
}

// 時間に沿って from から to へ動かす（有効な間だけ）
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	protected float factor;

	void Update()
	{
		// Always plays once and then disables itself; NGUI's UITweener also offers loop and
		// ping-pong styles and a start delay.
		factor += duration > 0 ? Time.deltaTime / duration : 1f;
		if (factor >= 1f) factor = 1f;
		Apply(factor);
		if (factor >= 1f) enabled = false;
	}

	public void Reset() { factor = 0f; Apply(0f); }

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Apply(float t)
	{
		var sprite = GetComponent<UISprite>();
		if (sprite != null) sprite.alpha = Mathf.Lerp(from, to, t);
	}

	// オブジェクトのスプライトを alpha まで duration かけてフェードする
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		var tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		var sprite = go.GetComponent<UISprite>();
		tween.from = sprite != null ? sprite.alpha : 1f;
		tween.to = alpha;
		tween.duration = duration;
		tween.factor = 0f;
		tween.enabled = true;
		if (duration <= 0f) tween.Apply(1f);
		return tween;
	}
}
