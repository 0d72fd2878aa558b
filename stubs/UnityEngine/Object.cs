// Unity 4 の UnityEngine の代用品 (stand-in): Object / GameObject / Component / Transform
// Unity は使えないので、ゲームのスクリプトをそのまま動かすための小さなエンジンです。
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		// 破棄されたオブジェクトは null と等しい
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull == bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Instantiate(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlg = true;
		// プレースホルダ（空のシーン・プレハブの物）なら true
		internal bool blank;
		// シーンに属するか (Resources.Load のプレハブは false)
		internal bool inScene;

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			var t = new Transform();
			t.gameObject = this;
			components.Add(t);
			if (inScene) Engine.objects.Add(this);
		}
		public GameObject(string name) : this(name, true) { }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlg; } }
		public bool activeInHierarchy {
			get { return activeFlg && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeFlg = value;
			if (value && inScene && activeInHierarchy) Engine.AwakeTree(this);
		}

		public Component GetComponent(Type type)
		{
			// Unity returns null for a missing component; only the placeholder branch below
			// differs, adding the asked-for component on the first request.
			foreach (var c in components) {
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			}
			// プレースホルダは聞かれたコンポーネントを最初の問いで付ける
			if (blank && !destroyed && !type.IsAbstract && type != typeof(Component)) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray();
		}
		public Component GetComponent(string type)
		{
			Type t = Engine.FindType(type);
			return t == null ? null : GetComponent(t);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (blank) Engine.BlankStrings(c);
			components.Add(c);
			if (inScene && activeInHierarchy) Engine.CallAwake(c);
			return c;
		}

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name)
		{
			foreach (var go in Engine.objects) {
				if (!go.destroyed && go.activeInHierarchy && go.name == name) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Transform : Component
	{
		internal Transform parentTf;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		// 親をたどった位置・大きさ（回転は位置に掛けない）
		public Vector3 position {
			get { return parentTf == null ? localPosition : parentTf.position + Vector3.Scale(parentTf.lossyScale, localPosition); }
			set { localPosition = parentTf == null ? value : Div(value - parentTf.position, parentTf.lossyScale); }
		}
		public Vector3 lossyScale {
			get { return parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale); }
		}
		public Quaternion rotation {
			get { return parentTf == null ? localRotation : parentTf.rotation * localRotation; }
			set { localRotation = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value; }
		}

		// Unity 4 と同じく、親を変えてもワールドの位置・大きさ・回転を保つ
		public Transform parent {
			get { return parentTf; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (parentTf != null) parentTf.children.Remove(this);
				parentTf = value;
				if (value != null) value.children.Add(this);
				localScale = value == null ? scale : Div(scale, value.lossyScale);
				position = pos;
				rotation = rot;
				if (value != null && gameObject.inScene && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
			}
		}

		public Transform root { get { return parentTf == null ? this : parentTf.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// 子を名前で探す。プレースホルダは最初の問いで空の子を作る
		public Transform FindChild(string childName)
		{
			foreach (var c in children) {
				if (!c.destroyed && c.name == childName) return c;
			}
			// Unity's FindChild gives null for any missing child; creating a blank child here
			// happens only on placeholder objects.
			if (!gameObject.blank) return null;
			var child = new GameObject(childName, gameObject.inScene);
			child.blank = true;
			child.transform.parent = this;
			child.transform.localPosition = Vector3.zero;
			child.transform.localScale = Vector3.one;
			return child.transform;
		}

		/// <summary>
		/// Unlike Unity, which also undoes the transform's rotation, this only subtracts the world
		/// position and divides by the world scale.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 p) { return Div(p - position, lossyScale); }

		static Vector3 Div(Vector3 a, Vector3 b)
		{
			return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		}
	}
}
