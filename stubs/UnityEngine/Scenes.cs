// Unity 4 の UnityEngine の代用品 (stand-in): シーンとプレハブのプレースホルダ
// シーン・プレハブのファイルと絵は無いので、空のオブジェクトにスクリプトだけを載せた物を作ります。
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Scenes
	{
		// 各シーンのルートに載るスクリプト（AudioMng が最初）
		static readonly string[] common = { "AudioMng", "UIRoot", "NGUIUtilScalableUIRoot", "JudgeDeviceController" };
		static readonly Dictionary<string, string[]> scenes = new Dictionary<string, string[]> {
			{ "TopScene", new[] { "TopSceneController" } },
			{ "RoomSelectScene", new[] { "RoomSelectSceneController" } },
			{ "ClearScene", new[] { "StageStart" } },
			{ "Room001", new[] { "Stage1" } },
			{ "Room002", new[] { "Stage2" } },
			{ "Room003", new[] { "Stage3" } },
			{ "Room004", new[] { "Stage4" } },
			{ "Room005", new[] { "Stage5" } },
			{ "Room006", new[] { "Stage6" } },
			{ "Room007", new[] { "Stage7" } },
			{ "HintScene", new[] { "HintSceneController" } },
			{ "GalleryScene", new[] { "GallerySceneController", "GalleryScene" } },
		};
		// スクリプトを載せたプレハブ
		static readonly Dictionary<string, string[]> prefabScripts = new Dictionary<string, string[]> {
			{ "Prefabs/Opening", new[] { "OpEdController" } },
			{ "Prefabs/GameSecne/Stage7/CountDown", new[] { "CountDown" } },
			{ "Prefabs/RoomSelectScene/OpenButton", new[] { "BtnRoomMoveController" } },
		};
		// シーンに置かれない、プレハブを指すフィールド（魔法のエフェクト）
		static readonly string[] magicPrefabFields = { "m_targetPrefabFire", "m_targetPrefabIce", "m_targetPrefabFlush" };
		static readonly string[] magicScripts = { "MagicEffectManager", "RenderFrontThanNGUI" };

		internal static bool Has(string name) { return scenes.ContainsKey(name); }

		internal static string[] PrefabScripts(string path)
		{
			string[] list;
			return prefabScripts.TryGetValue(path, out list) ? list : new string[0];
		}

		// シーンを作る: ルート "UI Root" と子 "Panel"、ルートにスクリプト、空のフィールドにプレースホルダ
		internal static void Build(string name)
		{
			Engine.Clear();
			var root = new GameObject("UI Root", true) { blank = true, activeFlg = false };
			var panel = root.transform.FindChild("Panel");
			var scripts = new List<Component>();
			foreach (var script in common) scripts.Add(root.AddComponent(Engine.FindType(script)));
			foreach (var script in scenes[name]) scripts.Add(root.AddComponent(Engine.FindType(script)));
			foreach (var c in scripts) FillFields(c, panel);
			root.SetActive(true);
		}

		internal static GameObject Prefab(string name, string[] scripts)
		{
			var prefab = new GameObject(name, false) { blank = true };
			foreach (var script in scripts) FillFields(prefab.AddComponent(Engine.FindType(script)), prefab.transform);
			return prefab;
		}

		static void FillFields(Component c, Transform parent)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) {
					f.SetValue(c, "");
				} else if (f.FieldType == typeof(AudioClip)) {
					f.SetValue(c, new AudioClip { name = f.Name });
				} else if (Array.IndexOf(magicPrefabFields, f.Name) >= 0) {
					f.SetValue(c, Prefab(f.Name, magicScripts));
				} else if (f.FieldType == typeof(GameObject)) {
					f.SetValue(c, Placeholder(f.Name, parent));
				} else if (typeof(Component).IsAssignableFrom(f.FieldType)) {
					f.SetValue(c, Placeholder(f.Name, parent).GetComponent(f.FieldType));
				}
			}
		}

		static GameObject Placeholder(string name, Transform parent)
		{
			var go = new GameObject(name, parent.gameObject.inScene) { blank = true };
			go.transform.parent = parent;
			return go;
		}
	}
}
