// Unity 4 の UnityEngine の代用品 (stand-in): フレーム・メッセージ・コルーチン・破棄・複製・シーン読込
// Unity 本体の代わりに、1/30 秒の固定フレームでスクリプトを動かします。ホスト (example/) が Frame() を呼びます。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// シーンのオブジェクト（作られた順）
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		static string levelToLoad;

		public static int frameCount { get; private set; }
		// シーンを読み込んだ時に呼ばれる（ホストが "level: NAME" を出す）
		public static Action<string> levelLoaded;

		// 1 フレーム進める: Start, Update, コルーチン, Invoke, OnGUI, 破棄, シーン読込
		public static void Frame()
		{
			// This loop calls no LateUpdate or FixedUpdate, which Unity calls every frame, and
			// each frame moves Time.time by exactly 1/30 s, while Unity's step follows the real
			// frame time.
			frameCount++;
			Time.time += FrameTime;
			// Start の中で作られた物も、最初の Update の前に Start する
			List<MonoBehaviour> toStart;
			while ((toStart = LiveBehaviours().FindAll(mb => !mb.started && mb.enabled)).Count > 0) {
				foreach (var mb in toStart) {
					if (mb.started || !Live(mb)) continue;
					mb.started = true;
					CallLifecycle(mb, "Start");
				}
			}
			foreach (var mb in LiveBehaviours()) {
				if (mb.started && mb.enabled && Live(mb)) CallLifecycle(mb, "Update");
			}
			foreach (var co in coroutines.ToArray()) {
				if (!co.done && Due(co.waitUntil)) Step(co);
			}
			coroutines.RemoveAll(co => co.done);
			foreach (var timer in timers.ToArray()) {
				if (Due(timer.Key)) {
					timers.Remove(timer);
					timer.Value();
				}
			}
			foreach (var mb in LiveBehaviours()) {
				if (mb.started && mb.enabled && Live(mb)) CallLifecycle(mb, "OnGUI");
			}
			Input.mouseDown = false;
			foreach (var d in destroys.ToArray()) {
				if (Due(d.Key)) {
					destroys.Remove(d);
					DestroyNow(d.Value);
				}
			}
			if (levelToLoad != null) {
				string level = levelToLoad;
				levelToLoad = null;
				Scenes.Build(level);
				Application.loadedLevelName = level;
				if (levelLoaded != null) levelLoaded(level);
			}
		}

		// 時刻 t が来たか（足し算の誤差は許す）
		static bool Due(float t) { return t <= Time.time + 1e-4f; }

		// 秒数分のフレームを進める
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < n; i++) Frame();
		}

		// 今のシーンのアクティブなオブジェクト
		public static IEnumerable<GameObject> ActiveObjects()
		{
			return objects.Where(go => !go.destroyed && go.activeInHierarchy).ToList();
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			return ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(Component c) { return !c.destroyed && !c.go.destroyed && c.go.activeInHierarchy; }

		// ---- 型とメソッドの検索 ----
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string typeName)
		{
			Type found;
			if (types.TryGetValue(typeName, out found)) return found;
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies()) {
				found = asm.GetType(typeName);
				if (found != null) break;
			}
			if (found == null) {
				try { found = Assembly.Load("Game").GetType(typeName); } catch (Exception) {}
			}
			// Unity と同じく、エンジンの型 (BoxCollider など) も名前空間なしの名前で見つかる
			if (found == null && !typeName.Contains(".")) found = typeof(Engine).Assembly.GetType("UnityEngine." + typeName);
			if (found != null) types[typeName] = found;
			return found;
		}

		// 派生クラスから基底へ、アクセス修飾子に関わらず探す。引数の型を取る物、無ければ引数なしの物
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				var methods = t.GetMethods(AllInstance).Where(m => m.Name == name).ToList();
				var withArg = methods.FirstOrDefault(m => value != null && m.GetParameters().Length == 1
					&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
				if (withArg != null) return withArg;
				var noArg = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
				if (noArg != null) return noArg;
			}
			return null;
		}

		// スクリプトの例外は表示して、その呼び出しだけを終える
		static object Call(Component target, MethodInfo m, object value)
		{
			try {
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator && target is MonoBehaviour) {
					StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
				}
				return result;
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		static void CallLifecycle(MonoBehaviour mb, string name)
		{
			var m = FindMethod(mb.GetType(), name, null);
			if (m != null) Call(mb, m, null);
		}

		internal static void CallAwake(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			CallLifecycle(mb, "Awake");
		}

		// 初めてアクティブになったコンポーネントの Awake
		internal static void AwakeTree(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray()) CallAwake(c);
			foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			bool received = false;
			if (go.activeInHierarchy && !go.destroyed) {
				foreach (var c in go.components.OfType<MonoBehaviour>().ToArray()) {
					var m = FindMethod(c.GetType(), name, value);
					if (m == null) continue;
					received = true;
					Call(c, m, value);
				}
			}
			if (!received) Console.Error.WriteLine("SendMessage " + name + " has no receiver!");
		}

		// Unity の直列化と同じく、公開 string フィールドは "" から始まる
		internal static void BlankStrings(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
			}
		}

		// ---- コルーチン・Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			if (co.owner.destroyed || co.owner.go.destroyed || !co.owner.go.activeInHierarchy) {
				co.done = true;
				return;
			}
			try {
				if (!co.routine.MoveNext()) {
					co.done = true;
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				co.done = true;
				return;
			}
			// Any yielded value other than WaitForSeconds, including a nested Coroutine, waits a
			// single frame here, whereas Unity waits for that coroutine to finish.
			var wait = co.routine.Current as WaitForSeconds;
			// null や 0 は次のフレームまで待つ
			co.waitUntil = wait != null ? Time.time + wait.seconds : Time.time + FrameTime / 2;
		}

		internal static void Invoke(MonoBehaviour owner, string name, float time)
		{
			timers.Add(new KeyValuePair<float, Action>(Time.time + time, () => {
				if (!owner) return;
				var m = FindMethod(owner.GetType(), name, null);
				if (m != null) Call(owner, m, null);
			}));
		}

		// ---- 破棄 ----
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			if (go == null) {
				var c = (Component)obj;
				// No OnDestroy is called on destroyed components or objects here, unlike Unity.
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			if (go.transform.parentTf != null) go.transform.parentTf.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (var c in go.components) c.destroyed = true;
			foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		// ---- 複製 ----
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(src, null, map);
			copy.name = src.name + "(Clone)";
			if (position != null) copy.transform.localPosition = position.Value;
			if (rotation != null) copy.transform.localRotation = rotation.Value;
			// 複製した階層の中を指す参照は複製を指す
			foreach (var pair in map) {
				var comp = pair.Value as Component;
				if (comp == null || comp is Transform) continue;
				for (var t = comp.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (var f in t.GetFields(AllInstance)) {
						var v = f.GetValue(comp) as Object;
						Object mapped;
						if (!ReferenceEquals(v, null) && map.TryGetValue(v, out mapped)) f.SetValue(comp, mapped);
					}
				}
			}
			AwakeTree(copy);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name, true) { blank = src.blank, activeFlg = src.activeFlg };
			map[src] = dst;
			map[src.transform] = dst.transform;
			var tf = dst.transform;
			tf.localPosition = src.transform.localPosition;
			tf.localScale = src.transform.localScale;
			tf.localRotation = src.transform.localRotation;
			if (parent != null) {
				tf.parentTf = parent;
				parent.children.Add(tf);
			}
			foreach (var c in src.components.Skip(1)) {
				var clone = c.Clone();
				clone.go = dst;
				var mb = clone as MonoBehaviour;
				if (mb != null) mb.awoken = mb.started = false;
				dst.components.Add(clone);
				map[c] = clone;
			}
			foreach (var child in src.transform.children.ToArray()) Copy(child.gameObject, tf, map);
			return dst;
		}

		// ---- シーン読込 ----
		internal static void LoadLevel(string name)
		{
			if (!Scenes.Has(name)) {
				Console.Error.WriteLine("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			levelToLoad = name;
		}

		// 今のシーンを全部消す
		internal static void Clear()
		{
			foreach (var go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear();
			coroutines.Clear();
			timers.Clear();
			destroys.Clear();
		}

		// 最初から（テスト用）: シーンを消して、時間・入力・PlayerPrefs・記録を戻す
		public static void Reset()
		{
			Clear();
			levelToLoad = null;
			Time.time = 0;
			frameCount = 0;
			Input.mouseDown = false;
			PlayerPrefs.DeleteAll();
			AudioSource.played.Clear();
		}
	}
}
