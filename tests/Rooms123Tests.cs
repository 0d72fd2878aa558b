/*
 * Plays rooms 1 to 3 to their clears through long message paths, checking lock digits, box colours
 * and dialogue sprites along the way. Most paths go through PathClean, which also fails the test
 * on any output to standard error, where the engine reports coroutines it cannot start. Each clear
 * ends with Play.AssertCleared, which checks ClearScene, the recorded stage and the next challenge
 * stage.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// 部屋 1〜3 をクリアまで遊ぶ（道筋は shared/clear-paths.md をコードで確かめた物）
public class Rooms123Tests
{
	/// <summary>
	/// Stops at the zoomed trunk lock so the digit sprites can be captured before they change.
	/// </summary>
	const string Room1ToLock = "serifProgress 2; serifProgress 3; serifProgress 4; serifProgress 5; serifProgress 6; serifProgress 7; closeHelp;"
		+ "footerViewChangeClick 2; zoomStartClick 1,Armor; zoomStartClick 1,Item1; itemGet Item1; zoomEndClick 1,Armor;"
		+ "footerViewChangeClick 3; footerViewChangeClick 4; zoomStartClick 1,Item5; itemGet Item5;"
		+ "footerViewChangeClick 5; footerViewChangeClick 6; cushionClick Up; zoomStartClick 1,Item4; itemGet Item4;"
		+ "zoomStartClick 1,Trunk; zoomStartClick 1,TrunkLock";
	/// <summary>
	/// From 0, with down as +1 and up as -1 wrapping below 0, these give 1, 5 and 0 - 2 = 8 for the
	/// first three digits.
	/// </summary>
	const string Room1Digits = "inputLockPanel 1,down; inputLockPanel 2,down x5; inputLockPanel 3,up x2";
	const string Room1Rest = "trunkClick Open; zoomStartClick 1,Item3; itemGet Item3; zoomEndClick 1,Trunk; serifProgress 31; serifProgress 32; wait 1";

	// 道筋を送り、スクリプトのエラー (stderr) が出ない事も確かめる
	static void PathClean(string path)
	{
		// Standard error is swapped for a StringWriter and restored in finally, so a failing path
		// does not leave it redirected for later tests.
		var err = new StringWriter();
		var old = Console.Error;
		Console.SetError(err);
		try { Play.Path(path); } finally { Console.SetError(old); }
		Assert.Equal("", err.ToString());
	}

	/// <summary>
	/// Throws a NullReferenceException if a named object is not active, since Play.Find then gives
	/// null.
	/// </summary>
	static UISprite[] Sprites(params string[] names)
	{
		return names.Select(n => Play.Find(n).GetComponent<UISprite>()).ToArray();
	}

	// 宝箱の錠 1589 ("down" で +1, "up" で -1) を合わせて本を取り、先生に話してクリア
	[Fact]
	public void Room001TrunkLockToClear()
	{
		Play.EnterRoom(1);
		PathClean(Room1ToLock);
		var digits = Sprites("ImgNum1", "ImgNum2", "ImgNum3", "ImgNum4");
		// The fourth digit going up once from 0 gives 9, completing 1589.
		PathClean(Room1Digits + "; inputLockPanel 4,up; " + Room1Rest);
		Assert.Equal(new[] { "BoxLock_Number1", "BoxLock_Number5", "BoxLock_Number8", "BoxLock_Number9" }, digits.Select(s => s.spriteName));
		Play.AssertCleared(1);
	}

	// 違う番号 (1581) では錠は開かず、本が無いので先生と話してもクリアしない
	[Fact]
	public void Room001WrongLockWordKeepsTrunkShut()
	{
		Play.EnterRoom(1);
		// Going down instead gives 1, so the code is 1581 and the trunk stays shut; this path uses
		// Play.Path, so error output is not checked.
		Play.Path(Room1ToLock + ";" + Room1Digits + "; inputLockPanel 4,down; zoomEndClick 1,TrunkLock; trunkClick Open");
		Assert.NotNull(Play.Find("Lock"));
		Assert.NotEqual("bg6_ZmTrunkOpen", Play.Sprite("Cover"));
		Play.Path("serifProgress 31; serifProgress 32; wait 1");
		Assert.Equal("Room001", Application.loadedLevelName);
		Assert.Equal(0, GameinfoScript.getClearStage());
	}

	// 色の箱 1324 (赤・紫・緑・黄) を開けてマッチ、暖炉で靴下と水晶を燃やし、燭台に火を点けてクリア
	[Fact]
	public void Room002ColourBoxFireAndCandlesToClear()
	{
		Play.EnterRoom(2);
		PathClean("serifProgress 2; serifProgress 3; serifProgress 4;"
			+ "zoomStartClick 1,Desc; itemGet Item1; zoomEndClick 1,Desc;"
			+ "zoomStartClick 1,Wood; clothClick; zoomStartClick 1,Item2; itemGet Item2; zoomEndClick 1,Wood;"
			+ "zoomStartClick 1,Trunk; trunkClick Open; zoomStartClick 1,Item4; itemGet Item4; zoomEndClick 1,Trunk;"
			+ "footerViewChangeClick 4; footerViewChangeClick 5; footerViewChangeClick 6; zoomStartClick 1,Box");
		var box = Sprites("UpperLeft", "LowerLeft", "UpperRight", "LowerRight");
		// Clicks of 1, 3, 2 and 4 set the four boxes to 1324, which the assertion below reads as
		// red, purple, green and yellow.
		PathClean("BoxClick UpperLeft; BoxClick LowerLeft x3; BoxClick UpperRight x2; BoxClick LowerRight x4;"
			+ "zoomStartClick 1,Item3; itemGet Item3;"
			+ "itemChoiceOn 4,Item3; zoomStartClick 4,Item3; matchClick Open; zoomStartClick 1,Item5; itemGet Item5;"
			+ "itemChoiceOn 5,Item5; useMatch; zoomEndClick 1,Item5;"
			+ "zoomStartClick 1,FirePlace; itemChoiceOn 2,Item2; firePlaceClick; itemChoiceOn 3,Item4; firePlaceClick; itemChoiceOn 5,Item5; firePlaceClick;"
			+ "itemChoiceOn 1,Item1; zoomStartClick 1,Item1; zoomEndClick 1,Item1; zoomStartClick 1,FirePlace; itemChoiceOn 1,Item1; firePlaceClick; zoomEndClick 1,Item1;"
			+ "footerViewChangeClick 5; footerViewChangeClick 4; footerViewChangeClick 3;"
			+ "serifProgress 31; serifProgress 32; serifProgress 33; serifProgress 34; serifProgress 35;"
			+ "zoomStartClick 1,Candlestick; magicChoiceOn 1; candleClick; wait 0.5; candleClick; wait 0.5; candleClick; wait 2.5;"
			+ "serifProgress 36; serifProgress 37; serifProgress 38; serifProgress 39; wait 1");
		Assert.Equal(new[] { "stg2_bg6ZmBoxRed", "stg2_bg6ZmBoxPurple", "stg2_bg6ZmBoxGreen", "stg2_bg6ZmBoxYellow" }, box.Select(s => s.spriteName));
		Play.AssertCleared(2);
	}

	// 10 匹のカエルを集めると先生の台詞が ED2 になり、クリア
	[Fact]
	public void Room003TenFrogsToClear()
	{
		Play.EnterRoom(3);
		PathClean("serifProgress 2; serifProgress 3; serifProgress 4;"
			+ "zoomStartClick 1,Shelf; flogGet 2; flogCommentCancel; zoomEndClick 1,Shelf;"
			+ "zoomStartClick 1,Desc; nabeClick Up; flogGet 3; flogCommentCancel; zoomEndClick 1,Desc;"
			+ "footerViewChangeClick 2; zoomStartClick 1,Armor; zoomStartClick 1,ArmorLarge; armorMaskClick Up; flogGet 9; flogCommentCancel; zoomEndClick 1,ArmorLarge; zoomEndClick 1,Armor;"
			+ "zoomStartClick 1,UnOpenDoor; flogGet 10; flogCommentCancel; zoomEndClick 1,UnOpenDoor;"
			+ "footerViewChangeClick 1; flogGet 1; zoomEndClick 1,Flog;"
			+ "footerViewChangeClick 6; zoomStartClick 1,Trunk; trunkClick Open; flogGet 7; flogCommentCancel; zoomEndClick 1,Trunk;"
			+ "zoomStartClick 1,FirePlace; magicChoiceOn 1; firePlaceClick; wait 2; flogGet 5; flogCommentCancel; zoomEndClick 1,FirePlace;"
			+ "footerViewChangeClick 5; zoomStartClick 1,Wood; flogGet 8; flogCommentCancel; zoomEndClick 1,Wood;"
			+ "footerViewChangeClick 4; zoomStartClick 1,LibraryShelf; libraryShelfClick Open; flogGet 6; flogCommentCancel; zoomEndClick 1,LibraryShelf;"
			+ "serifProgress 61; serifProgress 62; zoomEndClick 1,Flog; serifProgress 31; serifProgress 32");
		// After the frog hunt the teacher's line uses the ED2 sprite, and one more serif step and
		// a 1 s wait clear the room.
		Assert.Equal("TextChara_stg3_ED2Teacher", Play.Sprite("Serif(Clone)"));
		PathClean("serifProgress 33; wait 1");
		Play.AssertCleared(3);
	}
}
