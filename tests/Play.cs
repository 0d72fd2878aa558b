// テストの補助: ホストと同じようにシーンを読み込み、ルートへボタンのメッセージを送る
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// 新しいゲームとして始める（PlayerPrefs と GameinfoScript を戻す）
	public static void NewGame()
	{
		Engine.Reset();
		GameinfoScript.challengeStageNum = 1;
		GameinfoScript.bBadEndFlg = GameinfoScript.bNomalEnd1Flg = GameinfoScript.bNomalEnd2Flg = GameinfoScript.bTrueEndFlg = false;
		GameinfoScript.bCountDownFlg = false;
		Screen.width = 640;
		Screen.height = 960;
	}

	// ルームセレクトから入ったように、挑戦ステージを決めて部屋を読み込む
	public static void EnterRoom(int room)
	{
		NewGame();
		GameinfoScript.challengeStageNum = room;
		Load("Room00" + room);
	}

	// クリア後: ClearScene が読み込まれ、クリアした部屋が記録され、次のステージへ
	public static void AssertCleared(int room)
	{
		Assert.Equal("ClearScene", Application.loadedLevelName);
		Assert.Equal(room, GameinfoScript.getClearStage());
		Assert.Equal(room + 1, GameinfoScript.challengeStageNum);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	// ホストの send と同じ: "N,TEXT" は string[]、整数、その他は文字列
	public static void Send(string method, object arg = null)
	{
		var root = GameObject.Find("UI Root");
		if (arg == null) root.SendMessage(method);
		else root.SendMessage(method, arg);
		Engine.Frame();
	}

	// 1 行に ";" 区切りで host の send の行を並べた道筋を送る ("x3" で 3 回, "wait S")
	public static void Path(string path)
	{
		foreach (var raw in path.Split(';').Select(s => s.Trim()).Where(s => s != "")) {
			var words = raw.Split(' ');
			if (words[0] == "wait") {
				Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				continue;
			}
			int times = 1;
			if (words.Length > 2 && words[2].StartsWith("x")) times = int.Parse(words[2].Substring(1));
			for (int i = 0; i < times; i++) {
				if (words.Length == 1) Send(words[0]);
				else if (words[1].Contains(",")) Send(words[0], words[1].Split(new[] { ',' }, 2));
				else if (int.TryParse(words[1], out int n)) Send(words[0], n);
				else Send(words[0], words[1]);
			}
		}
	}

	// アクティブなオブジェクトを名前で
	public static GameObject Find(string name)
	{
		return Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
	}

	public static string Sprite(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}
}
