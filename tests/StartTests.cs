using System.IO;
using UnityEngine;
using Xunit;

// the start: logo and title to the main menu with its first-run popups, then a second start on that save
public class StartTests
{
	[Fact]
	public void FirstStartReachesTheMainMenuAndASecondStartLoadsItsSave()
	{
		string save = Game.Start();
		Assert.True(MainHandlerMgr.isMainMenuStarted());
		Assert.Equal(1, VelrovoSave.GetTitleShowCount());
		Assert.NotNull(Game.Find<TopMenuMgr>());
		Assert.NotNull(Game.Find<MainMenuMgr>());
		Assert.NotNull(Game.Find<TutorialPageMgr>());
		Assert.Contains("MainMenuMgr", Game.Command("show"));
		Assert.True(File.Exists(Path.Combine(save, DataStoreHandler.FILE_UNKNOWN_NAME)));

		GlobalData.plusCoinCount(777);
		long coins = GlobalData.getCoinCount();
		DataStoreHandler.save();

		Game.Start(save);
		Assert.True(Game.RunUntil(() => MainHandlerMgr.getInstance() != null && MainHandlerMgr.isMainMenuStarted()));
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call TopMenuMgr onOptionButtonClick"));
		Assert.NotNull(Game.Find<OptionWindowMgr>());
	}
}
