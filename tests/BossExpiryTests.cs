using UnityEngine;
using Xunit;

// the boss raid on the main menu: the boss icon shows while a boss is due, and a raid whose time is over
// ends there (one attempt used, saved) and closes the boss window
public class BossExpiryTests
{
	[Fact]
	public void ARaidThatIsOverEndsOnTheMainMenu()
	{
		string save = Game.StartAfterTutorial();
		BossHandler boss = GlobalData.getBossHandler();
		Assert.Equal(1, boss.getBossCount());
		Assert.NotNull(Game.Find<BossButtonMgr>());

		// with the boss window open, a raid started a little more than its time ago
		Assert.Equal("", Game.Command("call MainMenuMgr onBossButtonClick"));
		Assert.NotNull(Game.Find<BossWindowMgr>());
		Assert.True(boss.startBoss(Times.getNowTime() - BossHandler.BOSS_TIME - 1000L));
		Engine.Frames(5);

		Assert.Equal(0, boss.getBossCount());
		Assert.Equal(0L, boss.getEndTime());
		Assert.Null(Game.Find<BossButtonMgr>());
		Assert.Null(Game.Find<BossWindowMgr>());
		Game.Start(save);
		Assert.Equal(0, GlobalData.getBossHandler().getBossCount());
	}
}
