/*
 * Plays room 7 to each of its endings by sending long message paths built from shared constants.
 * Start and Boss lead to the boss fight, and Win defeats the boss. With Gallery4Flg stored, Hidden
 * leads on to the countdown, and Door ends the run. The "wait" steps advance the engine by the
 * given seconds, and AssertEnding checks that ClearScene is loaded and that only the named ending
 * flag is set.
 */
using UnityEngine;
using Xunit;

// 部屋７（Stage7）: 共通の道筋のあと、Gallery4Flg と扉の前の二つのフラグで４つのエンディングに分かれる
public class Room7Tests
{
	// 共通の始まり: 入室、粘土→氷のカギ→星皿、エルフの涙を結晶に
	const string Start = "serifProgress 2; serifProgress 3; serifProgress 4; footerViewChangeClick 1; doorClick; serifProgress 1002; serifProgress 1003; serifProgress 1004;"
		+ "footerViewChangeClick 6; footerViewChangeClick 5; zoomStartClick 1,Item4; itemGet Item4;"
		+ "footerViewChangeClick 4; footerViewChangeClick 3; zoomStartClick 1,Keys; itemChoiceOn 1,Item4; keyClick; zoomEndClick 1,Keys;"
		+ "zoomStartClick 1,Desc; nabeClick Up; zoomStartClick 1,Item3; itemGet Item3; itemChoiceOn 1,Item4; waterClick; magicChoiceOn 2; crayClick; crayClick; zoomEndClick 1,Item6;"
		+ "zoomStartClick 1,Shelf; itemChoiceOn 1,Item6; boxClick; zoomStartClick 1,Item5; itemGet Item5; zoomEndClick 1,Shelf;"
		+ "itemChoiceOn 2,Item3; zoomStartClick 2,Item3; baseMagicChoiceOn 3; elfTearClick; zoomEndClick 2,Item3;";
	// 真エンドだけ: 書庫の鍵 (3507) を開けるとロケット (Item7) が出る
	const string Shelf = "footerViewChangeClick 4; zoomStartClick 1,LibraryShelf; zoomStartClick 1,LibraryShelfLock;"
		+ "inputLockPanelShelf 1,down x3; inputLockPanelShelf 2,down x5; inputLockPanelShelf 4,up x3; libraryShelfClick Open;";
	/// <summary>
	/// Picks up the locket that the shelf lock 3507 reveals; with down as +1 and up as -1 from 0,
	/// the Shelf steps give 3, 5, 0 and 0 - 3 = 7 for digits 1 to 4.
	/// </summary>
	const string Locket = "zoomStartClick 1,Item7; itemGet Item7; zoomEndClick 1,LibraryShelf; footerViewChangeClick 3;";
	// 鎧の星皿と球の色 (54123) で階段が出る
	const string Armor = "footerViewChangeClick 2; zoomStartClick 1,Armor; zoomStartClick 1,ArmorLarge; itemChoiceOn 1,Item5; plateClick;"
		+ "sphereClick 1 x4; sphereClick 2 x2; sphereClick 3 x3; sphereClick 4 x3; sphereClick 5 x3; wait 3.5;";
	// 階段から BOSS の部屋へ、校長が攻撃を始める
	const string BossRoom = "moveBossRoom; wait 2.5; serifProgress 2001; serifProgress 2002; serifProgress 2003;";
	/// <summary>
	/// Armor comes first, so the stairs appear during its 3.5 s wait before BossRoom moves to the
	/// boss.
	/// </summary>
	const string Boss = Armor + BossRoom;
	// 結晶で校長を倒す
	const string Win = "itemChoiceOn 2,Item3; kotyoClick; wait 8; serifProgress 4001;";
	// Gallery4Flg の道: 結晶の映像、紋章の扉から隠し部屋、兄との会話の終わり (4028) でカウントダウン開始
	const string Hidden = "serifProgress 4002; serifProgress 4004; serifProgress 4005; serifProgress 4006; serifProgress 4007; serifProgress 4008;"
		+ "serifProgress 4009; serifProgress 4010; serifProgress 4011; serifProgress 4015; serifProgress 4016; serifProgress 4017;"
		+ "footerViewChangeClick 100; zoomEndClick 1,Armor; zoomStartClick 1,UnOpenDoor; itemChoiceOn 2,Item3; monsyoClick; wait 1.5; moveUnOpenRoom; wait 2.5;"
		+ "serifProgress 4020; serifProgress 4021; serifProgress 4022; serifProgress 4023; serifProgress 4024; serifProgress 4025; serifProgress 4026; serifProgress 4027; serifProgress 4028;";
	// 隠し部屋から戻って扉を開ける
	const string Door = "footerViewChangeClick 110; zoomEndClick 1,UnOpenDoor; footerViewChangeClick 1; doorClick; wait 4";

	/// <summary>
	/// Gallery4Flg is stored before the room loads, so it is already set when room 7 starts; any
	/// other value writes no flag.
	/// </summary>
	static void Enter(int gallery4)
	{
		Play.NewGame();
		if (gallery4 == 1) PlayerPrefs.SetInt("Gallery4Flg", 1);
		GameinfoScript.challengeStageNum = 7;
		Program.Load("Room007");
	}

	// どのエンディングのフラグが立ったか ("BadEnd" など) と、ClearScene への遷移
	static void AssertEnding(string ending)
	{
		Assert.Equal("ClearScene", Application.loadedLevelName);
		Assert.Equal(ending == "TrueEnd", GameinfoScript.bTrueEndFlg);
		Assert.Equal(ending == "NomalEnd1", GameinfoScript.bNomalEnd1Flg);
		Assert.Equal(ending == "NomalEnd2", GameinfoScript.bNomalEnd2Flg);
		Assert.Equal(ending == "BadEnd", GameinfoScript.bBadEndFlg);
	}

	// 部屋７のクリア (通常エンド１): 校長を倒すとクリアが記録され、扉を開けると ClearScene
	[Fact]
	public void NormalEnd1ClearsRoom7()
	{
		Enter(0);
		Play.Path(Start + Armor);
		// Step(Clone) confirms the Armor path opened the stairs before the fight.
		Assert.NotNull(Play.Find("Step(Clone)"));
		Play.Path(BossRoom + Win);
		Assert.Equal(1, PlayerPrefs.GetInt("ClearFlg"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gallery1Flg"));
		// Without Gallery4Flg the dialogue goes from 4002 to 4003 and straight to the door, with
		// no hidden room.
		Play.Path("serifProgress 4002; serifProgress 4003; footerViewChangeClick 100; zoomEndClick 1,Armor; footerViewChangeClick 1; doorClick; wait 4");
		AssertEnding("NomalEnd1");
	}

	// 通常エンド２: Gallery4Flg で隠し部屋に入り、カウントダウン中に扉を開ける
	[Fact]
	public void NormalEnd2ThroughHiddenRoom()
	{
		Enter(1);
		Play.Path(Start + Boss + Win + Hidden);
		// The countdown shows 30 as soon as dialogue 4028 ends.
		Assert.Equal("numberCD30", Play.Sprite("CountDown(Clone)"));
		Play.Path(Door);
		AssertEnding("NomalEnd2");
		// iBadEnd stays 0 because the door is opened before the countdown runs out.
		Assert.Equal(0, PlayerPrefs.GetInt("iBadEnd"));
	}

	// 真エンド: ロケットを兄に見せてから扉を開ける
	[Fact]
	public void TrueEndWithLocket()
	{
		Enter(1);
		Play.Path(Start + Shelf);
		Assert.NotNull(Play.Find("Rocket(Clone)"));
		// Choosing item 7 and clicking the brother adds dialogue 4031 to 4033 before the door,
		// which turns the ending into TrueEnd.
		Play.Path(Locket + Boss + Win + Hidden + "itemChoiceOn 3,Item7; brotherClick; serifProgress 4031; serifProgress 4032; serifProgress 4033;" + Door);
		AssertEnding("TrueEnd");
	}

	// バッドエンド: 校長の攻撃 (7 秒) の間に倒さないと赤くなって ClearScene。攻撃中のフラッシュは 1.2 秒ごとに替わる
	[Fact]
	public void BadEndWhenBossNotBeatenIn7Seconds()
	{
		Enter(0);
		// Waits count from the end of the Boss path: at 0.5 s the flash sprite is still empty, at
		// 1.3 s it has changed to flash2 after one 1.2 s step, at 6.5 s the room is still loaded,
		// and by 8 s ClearScene has come.
		Play.Path(Start + Boss + "wait 0.5");
		Assert.Equal("", Play.Sprite("Flash"));
		Play.Path("wait 0.8");
		Assert.Equal("stg7_bg7_flash2", Play.Sprite("Flash"));
		Play.Path("wait 5.2");
		Assert.Equal("Room007", Application.loadedLevelName);
		Play.Path("wait 1.5");
		AssertEnding("BadEnd");
		Assert.Equal(0, PlayerPrefs.GetInt("ClearFlg"));
	}

	// バッドエンド: 30 秒のカウントダウンが 00 まで進み、iBadEnd を保存、赤パネルを出して ClearScene
	[Fact]
	public void BadEndWhenCountDownRunsOut()
	{
		Enter(1);
		// After 15 s the 30 s countdown reads 15, and after 31 s it has stopped at 00, with
		// iBadEnd stored and Red(Clone) placed under Panel.
		Play.Path(Start + Boss + Win + Hidden + "wait 15");
		Assert.Equal("numberCD15", Play.Sprite("CountDown(Clone)"));
		Play.Path("wait 16");
		Assert.Equal("numberCD00", Play.Sprite("CountDown(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("iBadEnd"));
		Assert.Contains(Engine.ActiveObjects(), o => o.name == "Red(Clone)" && o.transform.parent.name == "Panel");
		Play.Path("wait 3");
		AssertEnding("BadEnd");
	}
}
