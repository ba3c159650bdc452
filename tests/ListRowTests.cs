using Xunit;

// a list builds every row, as a user scrolls to each: the stage list's second cell starts stage 0-1
public class ListRowTests
{
	[Fact]
	public void TheStageListsSecondCellStartsStage01()
	{
		Game.StartAfterTutorial();
		GlobalData.getStageHandler().getStageData(0, 1).setState(0);	// open, as after a clear of 0-0
		Game.Command("call MainMenuMgr onStageButtonClick");
		Game.Command("call ItemMgr onGameStartButtonClick");
		Assert.Equal("", Game.Command("press Canvas/MainHandler/StagePage(Clone)/StageCell_1"));
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Assert.Equal(1, GameStartData.mStageIndex);
	}
}
