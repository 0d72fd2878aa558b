// ホスト: Unity の役目だけをする。シーンを読み込み、フレームを進め、プレイヤーのタップとボタンを届ける。
// 標準入力から 1 行 1 コマンド (# 以降はコメント):
//   load SCENE / send METHOD [ARG] / click NAME / tap X Y / screen W H / wait SECONDS / show
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		Engine.levelLoaded = level => Console.WriteLine("level: " + level);
		Load(args.Length > 0 ? args[0] : "TopScene");
		string line;
		while ((line = Console.ReadLine()) != null) {
			int hash = line.IndexOf('#');
			if (hash >= 0) line = line.Substring(0, hash);
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0]) {
			case "load": Load(rest); break;
			case "send": Send(rest); break;
			case "click": Click(rest); break;
			case "tap":
				var xy = rest.Split(' ');
				Input.Tap(Number(xy[0]), Number(xy[1]));
				Engine.Frame();
				break;
			case "screen":
				var wh = rest.Split(' ');
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
				Engine.Frame();
				break;
			case "wait": Engine.Run(Number(rest)); break;
			case "show": Show(); break;
			default: Console.Error.WriteLine("unknown command: " + words[0]); break;
			}
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// 読み込んで、新しいシーンの Start まで進める
	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	// GameButtonManager と同じ形でルートへ送る: 引数なし、整数、"N,TEXT" (string[])、その他は文字列
	static void Send(string command)
	{
		var root = GameObject.Find("UI Root");
		string[] words = command.Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int n;
		int comma = arg.IndexOf(',');
		if (arg == "") root.SendMessage(words[0]);
		else if (int.TryParse(arg, out n)) root.SendMessage(words[0], n);
		else if (comma > 0 && int.TryParse(arg.Substring(0, comma), out n)) {
			root.SendMessage(words[0], new[] { n.ToString(), arg.Substring(comma + 1) });
		} else root.SendMessage(words[0], arg);
		Engine.Frame();
	}

	// NGUI がボタンのタップで送るのと同じく OnClick を送る
	static void Click(string name)
	{
		var go = Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
		if (go == null) {
			Console.Error.WriteLine("no active object: " + name);
			return;
		}
		go.SendMessage("OnClick");
		Engine.Frame();
	}

	static void Show()
	{
		foreach (var go in Engine.ActiveObjects().Where(o => o.transform.parent == null)) Print(go.transform, 0);
		var playing = Engine.ActiveObjects().SelectMany(o => o.GetComponents<AudioSource>())
			.Where(a => a.isPlaying).Select(a => a.clip.name + (a.loop ? " (loop)" : ""));
		Console.WriteLine("bgm: " + string.Join(", ", playing));
		Console.WriteLine("se: " + string.Join(", ", AudioSource.played));
		AudioSource.played.Clear();
		Console.WriteLine("ads: Aid.showDialog " + Aid.dialogCount + ", IMobileSdkAdsUnityPlugin.show " + IMobileSdkAdsUnityPlugin.showCount);
		Console.WriteLine("level: " + Application.loadedLevelName);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	static void Print(Transform t, int depth)
	{
		if (!t.gameObject.activeSelf) return;
		var sprite = t.gameObject.GetComponents<UISprite>().FirstOrDefault();
		string spriteName = sprite != null && sprite.spriteName != "" ? " [" + sprite.spriteName + "]" : "";
		Console.WriteLine(new string(' ', depth * 2) + t.name + spriteName);
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1);
	}
}
