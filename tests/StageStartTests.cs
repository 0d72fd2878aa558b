/*
 * Tests what ClearScene shows and plays when it loads: the opening, the stage start banner or the
 * ending screen. They also check which room gameSceneMove loads. Each test calls Play.NewGame and
 * sets GameinfoScript fields before Program.Load, so the scene reads them when it loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageStartTests
{
	// ルートで鳴っている BGM
	static string Bgm()
	{
		// Returns the clip name of the first AudioSource on UI Root that is playing, or null if
		// none of them is playing.
		return GameObject.Find("UI Root").GetComponents<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name).FirstOrDefault();
	}

	// ステージ１: オープニング (BGM) -> メッセージが 195 まで上がると Next -> startStage1 でバナー -> 0.7 秒後 Room001
	[Fact]
	public void OpeningThenBannerThenRoom1()
	{
		Play.NewGame();
		Program.Load("ClearScene");
		var op = Play.Find("Opening(Clone)").GetComponent<OpEdController>();
		Assert.Equal("asOpeningSE", Bgm());
		// プレハブでは Next ボタンは隠れていて、メッセージのトゥイーンが上げきると出る
		op.goButtonNext.SetActive(false);
		// Advances one frame so the per-frame check can run while the message is still below 195.
		Engine.Frame();
		Assert.False(op.goButtonNext.activeSelf);
		op.goMessage.transform.localPosition = new Vector3(0, 195, 0);
		// Once the message is at 195, one frame is enough for the Next button to appear.
		Engine.Frame();
		Assert.True(op.goButtonNext.activeSelf);

		Program.Send("startStage1");
		Assert.Null(Play.Find("Opening(Clone)"));
		Assert.NotNull(Play.Find("StageStart(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("opFlg"));
		Play.Path("gameSceneMove; wait 0.5");
		// After 0.5 seconds the 0.7 second delay has not run out, so the scene has not changed
		// yet.
		Assert.Equal("ClearScene", Application.loadedLevelName);
		Engine.Run(0.3f);
		// After a total of 0.8 seconds the delay has passed and Room001 has loaded.
		Assert.Equal("Room001", Application.loadedLevelName);
	}

	// ステージ３: バナー StageStart_Title3 とジングル。gameSceneMove(n) は開いた部屋へ、鎖の部屋はタイトルへ
	[Fact]
	public void BannerWithJingleAndRoomByNumber()
	{
		Play.NewGame();
		GameinfoScript.setClearStage(2);
		GameinfoScript.challengeStageNum = 3;
		Program.Load("ClearScene");
		Assert.Null(Play.Find("Opening(Clone)"));
		Assert.Equal("StageStart_Title3", Play.Sprite("Title"));
		Assert.Equal("asStageStartSE", Bgm());
		// The start jingle plays once and does not loop.
		Assert.False(GameObject.Find("UI Root").GetComponent<AudioSource>().loop);

		Play.Path("gameSceneMove 4; wait 1");
		// With only stage 2 cleared, room 4 is not open yet, so the move goes back to the title.
		Assert.Equal("TopScene", Application.loadedLevelName);
		// The scene is loaded again because the previous move left ClearScene.
		Program.Load("ClearScene");
		Play.Path("gameSceneMove 2; wait 1");
		Assert.Equal("Room002", Application.loadedLevelName);
	}

	// ステージ７のクリアで 8 になっても Room007 より先へは行かない
	[Fact]
	public void StageNumberPastSevenStaysInRoom7()
	{
		Play.NewGame();
		// 8 is one past the last stage, but the move is still limited to Room007.
		GameinfoScript.challengeStageNum = 8;
		Program.Load("ClearScene");
		Play.Path("gameSceneMove; wait 1");
		Assert.Equal("Room007", Application.loadedLevelName);
	}

	// エンディング: フラグがあればエンディングの文と BGM、Next (delOpeningObj) でタイトルへ、フラグは消え、新しいゲームはオープニングから
	[Fact]
	public void EndingScreenNextReturnsToTitle()
	{
		Play.NewGame();
		GameinfoScript.challengeStageNum = 7;
		GameinfoScript.bNomalEnd2Flg = true;
		Program.Load("ClearScene");
		Assert.Null(Play.Find("StageStart(Clone)"));
		Assert.Equal("Text_EndNormal2", Play.Sprite("goMessage"));
		Assert.Equal("asNormalEndSE", Bgm());

		// Sending OnClick to the button does the same as pressing Next, and the next frame lets
		// the scene change finish.
		Play.Find("goButtonNext").SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("TopScene", Application.loadedLevelName);
		// All four ending flags must be cleared, otherwise ClearScene would show the ending screen
		// again.
		Assert.False(GameinfoScript.bBadEndFlg || GameinfoScript.bNomalEnd1Flg || GameinfoScript.bNomalEnd2Flg || GameinfoScript.bTrueEndFlg);
		Program.Load("ClearScene");
		Assert.Equal("asOpeningSE", Bgm());
	}
}
