// テストの補助: ホスト (example/) の Load と send でシーンを読み込み、ルートへボタンのメッセージを送る
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The helpers read and reset static game state, which is why the assembly turns off parallel test
/// runs.
/// </summary>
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
		Program.Load("Room00" + room);
	}

	// クリア後: ClearScene が読み込まれ、クリアした部屋が記録され、次のステージへ
	public static void AssertCleared(int room)
	{
		Assert.Equal("ClearScene", Application.loadedLevelName);
		Assert.Equal(room, GameinfoScript.getClearStage());
		Assert.Equal(room + 1, GameinfoScript.challengeStageNum);
	}

	// 1 行に ";" 区切りで host の send の行を並べた道筋を送る ("x3" で 3 回, "wait S")
	public static void Path(string path)
	{
		// Empty segments, such as one after a trailing ";", are dropped, and only the first two
		// words are sent, so "inputLockPanel 2,down x5" sends "inputLockPanel 2,down" five times;
		// wait seconds use the invariant culture, so "3.5" parses everywhere.
		foreach (var raw in path.Split(';').Select(s => s.Trim()).Where(s => s != "")) {
			var words = raw.Split(' ');
			if (words[0] == "wait") {
				Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
				continue;
			}
			int times = 1;
			if (words.Length > 2 && words[2].StartsWith("x")) times = int.Parse(words[2].Substring(1));
			for (int i = 0; i < times; i++) Program.Send(string.Join(" ", words.Take(2)));
		}
	}

	// アクティブなオブジェクトを名前で
	public static GameObject Find(string name)
	{
		// Gives the first active object with that name or null; Sprite then throws a
		// NullReferenceException when nothing is found.
		return Engine.ActiveObjects().FirstOrDefault(o => o.name == name);
	}

	public static string Sprite(string name)
	{
		return Find(name).GetComponent<UISprite>().spriteName;
	}
}
