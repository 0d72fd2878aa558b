// ホスト: Unity の役目だけをする。シーンを読み込み、フレームを進め、プレイヤーのタップとボタンを届ける。
// 標準入力から 1 行 1 コマンド (# 以降はコメント):
//   load SCENE / send METHOD [ARG] / click NAME [N] / tap X Y / screen W H / wait SECONDS / show
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Loads the scene named by the first argument (TopScene when there is none), then reads one
	/// command per line until standard input ends.
	/// </summary>
	static void Main(string[] args)
	{
		Engine.levelLoaded = level => Console.WriteLine("level: " + level);
		Load(args.Length > 0 ? args[0] : "TopScene");
		string line;
		while ((line = Console.ReadLine()) != null) {
			int hash = line.IndexOf('#');
			if (hash >= 0) line = line.Substring(0, hash);
			// Splits into at most two parts, the command and the rest, so "click Stage Button 2"
			// gives click and "Stage Button 2".
			string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0]) {
			case "load": Load(rest); break;
			case "send": Send(rest); break;
			case "click": Click(rest); break;
			case "tap":
				var xy = rest.Split(' ');
				// A tap counts as pressed only until the end of the next frame, so that frame runs
				// now for scripts' Update to see it.
				Input.Tap(Number(xy[0]), Number(xy[1]));
				Engine.Frame();
				break;
			case "screen":
				var wh = rest.Split(' ');
				// One frame lets UIRoot's Update rescale the root to the new height.
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
				Engine.Frame();
				break;
			// Rounded to whole 1/30 s frames: wait 0.5 runs 15 frames, and wait 0.01 runs none.
			case "wait": Engine.Run(Number(rest)); break;
			case "show": Show(); break;
			default: Console.Error.WriteLine("unknown command: " + words[0]); break;
			}
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same under any locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// 読み込んで、新しいシーンの Start まで進める
	internal static void Load(string scene)
	{
		// LoadLevel only queues the scene; the first frame builds it at its end, and the second
		// runs the new objects' Start and first Update.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	// GameButtonManager と同じ形でルートへ送る: 引数なし、整数、"N,TEXT" (string[])、その他は文字列
	internal static void Send(string command)
	{
		var root = GameObject.Find("UI Root");
		string[] words = command.Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int n;
		// The argument takes the type a receiver expects: "send Go" passes nothing, "send Go 3"
		// the int 3, "send Go 2,Hi" the array {"2","Hi"}, and "send Go abc" the string abc.
		int comma = arg.IndexOf(',');
		if (arg == "") root.SendMessage(words[0]);
		else if (int.TryParse(arg, out n)) root.SendMessage(words[0], n);
		else if (comma > 0 && int.TryParse(arg.Substring(0, comma), out n)) {
			root.SendMessage(words[0], new[] { n.ToString(), arg.Substring(comma + 1) });
		} else root.SendMessage(words[0], arg);
		Engine.Frame();
	}

	// NGUI がボタンのタップで送るのと同じく OnClick を送る。N は同じ名前の N 番目 (show の順、1 から)
	static void Click(string command)
	{
		// A trailing integer is read as the index, so a name ending in a number needs one spelled
		// out: "click Stage 3 1" clicks the first Stage 3.
		int space = command.LastIndexOf(' ');
		int n;
		if (space < 0 || !int.TryParse(command.Substring(space + 1), out n)) n = 1;
		else command = command.Substring(0, space);
		var go = Shown().Where(o => o.name == command).Skip(n - 1).FirstOrDefault();
		if (go == null) {
			Console.Error.WriteLine("no active object: " + command);
			return;
		}
		go.SendMessage("OnClick");
		Engine.Frame();
	}

	static void Show()
	{
		foreach (var go in Shown()) {
			var t = go.transform;
			int depth = 0;
			for (var p = t.parent; p != null; p = p.parent) depth++;
			var sprite = go.GetComponents<UISprite>().FirstOrDefault();
			string spriteName = sprite != null && sprite.spriteName != "" ? " [" + sprite.spriteName + "]" : "";
			var pos = t.localPosition;
			string at = pos != Vector3.zero ? " at (" + Text(pos.x) + ", " + Text(pos.y) + ")" : "";
			Console.WriteLine(new string(' ', depth * 2) + t.name + spriteName + at);
		}
		var playing = Engine.ActiveObjects().SelectMany(o => o.GetComponents<AudioSource>())
			.Where(a => a.isPlaying).Select(a => a.clip.name + (a.loop ? " (loop)" : ""));
		Console.WriteLine("bgm: " + string.Join(", ", playing));
		// One-shot sounds pile up until show clears them, so each show lists only those since the
		// previous one.
		Console.WriteLine("se: " + string.Join(", ", AudioSource.played));
		AudioSource.played.Clear();
		Console.WriteLine("ads: Aid.showDialog " + Aid.dialogCount + ", IMobileSdkAdsUnityPlugin.show " + IMobileSdkAdsUnityPlugin.showCount);
		Console.WriteLine("level: " + Application.loadedLevelName);
		var uiRoot = GameObject.Find("UI Root").GetComponent<UIRoot>();
		Console.WriteLine("screen: " + Screen.width + "x" + Screen.height + ", UI Root height: " + uiRoot.manualHeight);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	// Unity 4 (Mono) の float と同じ 7 桁で
	static string Text(float f) { return f.ToString("G7", CultureInfo.InvariantCulture); }

	// show が並べる順の、表示中のオブジェクト
	static IEnumerable<GameObject> Shown()
	{
		// Roots in creation order, each followed depth-first by its active descendants.
		return Engine.ActiveObjects().Where(o => o.transform.parent == null).SelectMany(o => Tree(o.transform));
	}

	static IEnumerable<GameObject> Tree(Transform t)
	{
		// An inactive object hides its whole subtree.
		if (!t.gameObject.activeSelf) yield break;
		yield return t.gameObject;
		for (int i = 0; i < t.childCount; i++) foreach (var go in Tree(t.GetChild(i))) yield return go;
	}
}
