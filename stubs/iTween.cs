// iTween の代用品 (stand-in): MoveTo / RotateTo / ScaleTo / ShakePosition / Stop を時間で動かす
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate, Scale, Shake }

	Kind kind;
	bool launched;
	Vector3 start, target;
	float time = 1f, elapsed;
	bool local;
	LoopType loopType = LoopType.none;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }

	// 全部の iTween を止める
	public static void Stop()
	{
		foreach (var go in Engine.ActiveObjects()) Stop(go);
	}
	public static void Stop(GameObject target)
	{
		foreach (var c in target.GetComponents<iTween>()) Destroy(c);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.launched = true;
		if (args.ContainsKey("time")) tween.time = Convert.ToSingle(args["time"]);
		if (args.ContainsKey("islocal")) tween.local = (bool)args["islocal"];
		if (args.ContainsKey("looptype")) tween.loopType = (LoopType)args["looptype"];
		tween.start = tween.Current();
		// 揺れは振れ幅、それ以外は行き先（指定の無い軸は今のまま）
		Vector3 rest = kind == Kind.Shake ? Vector3.zero : tween.start;
		tween.target = new Vector3(Value("x", rest.x), Value("y", rest.y), Value("z", rest.z));
		float Value(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	}

	Vector3 Current()
	{
		switch (kind) {
		case Kind.Rotate: return (local ? transform.localRotation : transform.rotation).eulerAngles;
		case Kind.Scale: return transform.localScale;
		default: return local || kind == Kind.Shake ? transform.localPosition : transform.position;
		}
	}

	void Update()
	{
		if (!launched) return;
		elapsed += Time.deltaTime;
		// Progress is linear and keys such as easetype, delay and oncomplete are ignored, while
		// iTween eases (easeOutExpo by default) and honors them; pingPong here plays once.
		float t = time > 0 ? elapsed / time : 1f;
		if (t >= 1f && loopType == LoopType.loop) {
			elapsed -= time;
			t -= 1f;
		}
		bool done = t >= 1f;
		if (done) t = 1f;
		switch (kind) {
		case Kind.Move:
			if (local) transform.localPosition = Vector3.Lerp(start, target, t);
			else transform.position = Vector3.Lerp(start, target, t);
			break;
		case Kind.Rotate:
			var rot = Quaternion.Euler(Vector3.Lerp(start, target, t));
			if (local) transform.localRotation = rot;
			else transform.rotation = rot;
			break;
		case Kind.Scale:
			transform.localScale = Vector3.Lerp(start, target, t);
			break;
		case Kind.Shake:
			// 揺らして、終わったら元の位置へ戻す
			float s = done ? 0f : (elapsed * 30f % 2f < 1f ? 1f : -1f);
			transform.localPosition = start + target * s;
			break;
		}
		if (done) Destroy(this);
	}
}
