using UnityEngine;
using Xunit;

// auto play chosen on the item page: offered while a ticket is held, carried through the stage list into the match
public class AutoPlayTests
{
	[Fact]
	public void ChosenAutoPlaySpendsATicketAndTheStagePlaysInAutoMode()
	{
		Game.StartAfterTutorial();
		Assert.Equal("", Game.Command("call MainMenuMgr onStageButtonClick"));
		Assert.Equal("", Game.Command("call ItemMgr onAutoPlayToggleChanged true"));
		Assert.False(Game.Find<ItemMgr>().isAutoPlay());	// no ticket yet

		// the daily mail's tickets
		Game.Command("call ItemMgr onBackButtonClick");
		Game.Command("call TopMenuMgr onMailButtonClick");
		Game.Command("call MailScrollViewMgr onReceiveAllButtonClick");
		Game.Command("call MailWindowMgr onBackButtonClick");
		int tickets = GlobalData.getAutoPlayCount();
		Assert.True(tickets > 0);

		Game.Command("call MainMenuMgr onStageButtonClick");
		Game.Command("call ItemMgr onAutoPlayToggleChanged true");
		Game.Command("call ItemMgr onGameStartButtonClick");
		Assert.Equal("", Game.Command("call StageMgr clickStage 0 0"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Assert.True(GameStartData.mAutoPlay);
		Assert.Equal(tickets - 1, GlobalData.getAutoPlayCount());
	}
}
