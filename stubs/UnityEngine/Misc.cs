// Unity 4 の UnityEngine の代用品 (stand-in): 時間・入力・画面・PlayerPrefs・Resources・音・描画の最小限
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		// 固定フレームなので 0 にはならない
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static bool mouseDown;
		public static Vector3 mousePosition { get; private set; }

		// ホストのタップ: 次の 1 フレームだけ押された事になる
		public static void Tap(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			mouseDown = true;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Ints only, kept in memory for this run; Unity also stores floats and strings and keeps
		/// them on disk.
		/// </summary>
		static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
		public static IEnumerable<KeyValuePair<string, int>> All { get { return ints; } }
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		// パスごとのプレースホルダのプレハブ（毎回同じ物）
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			// The type argument is ignored and a placeholder is built for any path, so this never
			// returns null, unlike Unity when no asset is found.
			if (!prefabs.TryGetValue(path, out prefab)) {
				prefab = Scenes.Prefab(path.Substring(path.LastIndexOf('/') + 1), Scenes.PrefabScripts(path));
				prefabs[path] = prefab;
			}
			return prefab;
		}

		public static void UnloadUnusedAssets() {}
	}

	public sealed class Camera : Behaviour
	{
		// 画面をワールドの平面へ写す（正射影: 画面の高さが 2）
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2f / Screen.height;
			return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, 0);
		}
	}

	public sealed class AudioClip : Object {}

	public sealed class AudioSource : Behaviour
	{
		// 鳴らした効果音（ホストの show で表示して消す）
		public static readonly List<string> played = new List<string>();

		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, even for a finished non-looping clip, unlike Unity.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { if (oneShot != null) played.Add(oneShot.name); }
	}

	public sealed class Material
	{
		public int renderQueue = 3000;
	}

	public sealed class Renderer : Component
	{
		Material mat;
		Renderer matOwner;

		// Unity と同じく、複製ごとに自分のマテリアルを持つ
		public Material material {
			get {
				if (mat == null || matOwner != this) {
					mat = new Material { renderQueue = mat == null ? 3000 : mat.renderQueue };
					matOwner = this;
				}
				return mat;
			}
		}
	}

	public sealed class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public static class GUI
	{
		public static string TextField(Rect position, string text) { return text; }
	}
}
