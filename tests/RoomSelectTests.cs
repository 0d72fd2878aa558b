/*
 * Clears stage 2, loads the room select scene and checks that rooms 1 to 3 are open with their
 * stage numbers while four stay locked. Clicking room 3 then loads Room003 after one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoomSelectTests
{
	// 解いたステージ + 1 までの部屋が開き、残りは鎖。開いた部屋を押すとその部屋へ
	[Fact]
	public void OpenRoomsUpToNextStageAndTapLoadsRoom()
	{
		Play.NewGame();
		GameinfoScript.setClearStage(2);
		Program.Load("RoomSelectScene");
		var buttons = Engine.ActiveObjects().Where(o => o.name == "OpenButton(Clone)").Select(o => o.GetComponent<BtnRoomMoveController>()).ToList();
		Assert.Equal(7, buttons.Count);
		Assert.Equal(new[] { 1, 2, 3, 0, 0, 0, 0 }, buttons.Select(b => b.stageNum));
		Assert.Equal(4, Engine.ActiveObjects().Count(o => o.name == "ButtounLock(Clone)"));

		buttons[2].SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("Room003", Application.loadedLevelName);
		Assert.Equal(3, GameinfoScript.challengeStageNum);
	}
}
