/*
 * Plays rooms 4, 5 and 6 through to the cleared state by driving each room with scripted Play.Path
 * steps. Each test enters the room, runs its steps in order, asserts one visible state partway
 * through, then sends the last dialogue steps and checks Play.AssertCleared. Steps that use an
 * item come after the steps that pick it up, so the order inside each path string matters.
 */
using UnityEngine;
using Xunit;

// 部屋 4〜6 をクリアまで遊ぶ（道筋は clear-paths.md のとおり、ボタンが送るものをルートへ送る）
public class Rooms456Tests
{
	// 骨・苔・種を鍋で煮て完成すると、コードが自分で serifProgress 31 を送り ED1 の台詞になる
	[Fact]
	public void Room004PotIsBrewedAndCleared()
	{
		Play.EnterRoom(4);
		// Item6 only comes from the dish, after Item4, Item5 and Item2 are placed on it, so the
		// dish part must come before the nabeClick that adds Item6 to the pot.
		Play.Path("serifProgress 2; serifProgress 3; serifProgress 4;"
			+ "zoomStartClick 1,Shelf; zoomStartClick 1,Item1; itemGet Item1; zoomEndClick 1,Shelf;"
			+ "zoomStartClick 1,Desc; zoomStartClick 1,Item5; itemGet Item5; zoomEndClick 1,Desc;"
			+ "footerViewChangeClick 2; zoomStartClick 1,UnOpenDoor; magicChoiceOn 1; kumonosuClick; zoomStartClick 1,Item2; itemGet Item2; zoomEndClick 1,UnOpenDoor;"
			+ "footerViewChangeClick 1; zoomStartClick 1,Candle; zoomStartClick 1,Item4; itemGet Item4; zoomEndClick 1,Candle;"
			+ "footerViewChangeClick 6; footerViewChangeClick 5; zoomStartClick 1,Wood; floweClick; zoomStartClick 1,Item3; itemGet Item3;"
			+ "itemChoiceOn 5,Item3; zoomStartClick 5,Item3; seedClick; zoomEndClick 5,Item3;"
			+ "footerViewChangeClick 4; footerViewChangeClick 3; zoomStartClick 1,Desc;"
			+ "itemChoiceOn 4,Item4; dishClick; itemChoiceOn 2,Item5; dishClick; wait 0.5; itemChoiceOn 3,Item2; dishClick; itemChoiceOn 2,Item5; dishClick; wait 0.5; dishClick; itemGet Item6;"
			+ "nabeClick; wait 1; itemChoiceOn 1,Item1; nabeClick; wait 0.5; itemChoiceOn 3,Item6; nabeClick; wait 0.5; itemChoiceOn 5,Item3; nabeClick; wait 4.5");
		// No step sends serifProgress 31, so this sprite shows that finishing the brew started the
		// ED1 dialogue without any further input.
		Assert.Equal("TextChara_stg4_ED1Teacher", Play.Sprite("Serif2(Clone)"));
		// These steps pick up at 32 because 31 has already been sent by the game code.
		Play.Path("serifProgress 32; serifProgress 33; serifProgress 34; wait 1");
		Play.AssertCleared(4);
	}

	// 色の箱 1324（赤・赤黄・青・緑）で蓋が開く
	[Fact]
	public void Room005ColourBoxOpensAndCleared()
	{
		// The first three serifProgress steps step through the opening dialogue before the box can
		// be zoomed.
		Play.EnterRoom(5);
		// The click counts spell the code: Left once, LeftMiddle three times, RightMiddle twice
		// and Right four times give 1, 3, 2, 4, which is 1324.
		Play.Path("serifProgress 2; serifProgress 3; serifProgress 4;"
			+ "zoomStartClick 1,Box; BoxClick Left x1; BoxClick LeftMiddle x3; BoxClick RightMiddle x2; BoxClick Right x4");
		// The Frame sprite changes only if the count on every part of the box is right, so this
		// checks the code before snowClick runs.
		Assert.Equal("stg5_bg3_ZmBoxOpen", Play.Sprite("Frame"));
		Play.Path("snowClick; wait 1; serifProgress 102; serifProgress 103; serifProgress 104; serifProgress 105;"
			+ "serifProgress 106; serifProgress 107; serifProgress 108; wait 1");
		Play.AssertCleared(5);
	}

	// 緑の蛙・樹液と薬草・凍った羽をフクロウに順に渡すと最後の姿になる
	[Fact]
	public void Room006OwlIsFedAndCleared()
	{
		Play.EnterRoom(6);
		// magicChoiceOn 1 comes before kumonosuClick, so the web on the door is clicked with that
		// magic chosen.
		Play.Path("serifProgress 2; serifProgress 3; magicChoiceOn 1;"
			+ "footerViewChangeClick 2; zoomStartClick 1,UnOpenDoor; kumonosuClick; zoomStartClick 1,Item1; itemGet Item1; zoomEndClick 1,UnOpenDoor;"
			+ "footerViewChangeClick 1; footerViewChangeClick 6; cushionClick Up; zoomStartClick 1,Item2; itemGet Item2;"
			+ "footerViewChangeClick 5; zoomStartClick 1,Wood; beetleAnimation; wait 4; zoomStartClick 1,Item4; itemGet Item4;"
			+ "itemChoiceOn 1,Item1; leaveClick; wait 2;"
			// 葉に置いた茶色の蛙は、開かずの扉をもう一度見ても木の拡大に戻らない
			+ "zoomEndClick 1,Wood; footerViewChangeClick 2; zoomStartClick 1,UnOpenDoor; zoomEndClick 1,UnOpenDoor; footerViewChangeClick 5; zoomStartClick 1,Wood");
		// Leaving the Wood zoom and coming back through UnOpenDoor must not bring back the brown
		// frog that was left on the leaf.
		Assert.Null(Play.Find("FlogBrown(Clone)"));
		// Item1 is picked up again from the Wood zoom, and the owl needs it later.
		Play.Path("zoomStartClick 1,Item1; itemGet Item1; zoomEndClick 1,Wood;"
			+ "footerViewChangeClick 4; zoomStartClick 1,LibraryShelf; zoomStartClick 1,BookAnotherColor; bookAnotherColorClick; zoomStartClick 1,Item5; itemGet Item5;"
			+ "itemChoiceOn 4,Item5; zoomStartClick 4,Item5; baseMagicChoiceOn 2; haneClick; zoomEndClick 4,Item5;"
			+ "footerViewChangeClick 3; zoomStartClick 1,Desc; zoomStartClick 1,Item3; itemGet Item3;"
			+ "itemChoiceOn 2,Item2; dishClick; itemChoiceOn 3,Item4; dishClick; itemChoiceOn 5,Item3; dishClick; wait 0.5; dishClick; itemGet Item6; zoomEndClick 1,Desc;"
			+ "zoomStartClick 1,Owl; itemChoiceOn 1,Item1; owlClick; itemChoiceOn 2,Item6; owlClick; itemChoiceOn 4,Item5; owlClick");
		// ZmOwl4 is the sprite after the third feeding, given Item1, then Item6, then Item5 in
		// that order.
		Assert.Equal("stg6_bg3_ZmOwl4", Play.Sprite("ZmOwl(Clone)"));
		Play.Path("serifProgress 31; serifProgress 32; serifProgress 33; serifProgress 34; serifProgress 35; serifProgress 36; wait 1");
		Play.AssertCleared(6);
	}
}
