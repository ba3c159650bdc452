using Xunit;

// the game's parts: the coin-bonus match, the survival record's save, the wave-end reward card
public class GamePartTests
{
	[Fact]
	public void TheBonusMatchIsClearedWithAGrenadeAWaveAndResetsTheBonusCount()
	{
		Game.StartAfterTutorial();
		Assert.Equal(10, GlobalData.getBonusPlayCount());
		Game.Command("call MainMenuMgr onStageButtonClick");
		for (int i = 0; i < 2; i++) Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.ID.BOMB);
		Game.Command("call ItemMgr onBackButtonClick");
		Game.Command("call MainMenuMgr onBonusButtonClick");
		GameProcess game = MatchTests.StartMatch("BonusWindowMgr onBonusStartButtonClick");
		Assert.Equal(3, game.GetStageWaves().GetTotalWave());	// cards can be dealt between them
		for (int wave = 0; wave < 3; wave++) {
			Assert.True(Game.RunUntil(() => game.GetStageWaves().GetWaveIdx() == wave && game.GetAliveEnemyCount() == 5));
			Game.Command("call GameProcess OnGrenade");
		}
		Assert.True(Game.RunUntil(() => GameResultData.mResultCode == GameResultData.RESULTCODE.GAMECLEAR));
		Game.Command("call GameProcess OnGameClear_X");
		MatchTests.BackInTheMenu();
		Assert.Equal(0, GlobalData.getBonusPlayCount());
		Assert.Equal(1, GlobalData.getGamePlayCount());
	}

	[Fact]
	public void TheSurvivalRecordIsKeptAcrossASaveAndALoad()
	{
		string save = Game.StartAfterTutorial();
		GlobalData.getGamePlayData().setMaxSurvivalPoint(1234);
		GlobalData.setBonusPlayCount(3);	// saved after the unit: it still lines up
		DataStoreHandler.save();

		Game.Start(save);
		Assert.Equal(1234, GlobalData.getGamePlayData().getMaxSurvivalPoint());
		Assert.Equal(3, GlobalData.getBonusPlayCount());
	}

	[Fact]
	public void TheFirstStagesGrenadeCardIsShownAndGivenOnce()
	{
		Game.StartAfterTutorial();
		GameProcess game = MatchTests.StartFirstStage();

		// the last grenade clears the first wave: the first stage deals a grenade card
		Game.Command("call GameProcess OnGrenade");
		Assert.True(Game.RunUntil(() => game.GetGameState() == GameProcess.GAMESTATE.SUPPLY));
		Assert.NotNull(Game.Find<PresentCardMgr>());
		Assert.True(Game.RunUntil(() => game.GetStageWaves().GetWaveIdx() == 1));
		Assert.Equal(1, game.GetPlayer().GetComponent<Player>().mStat_Grenade);
		Assert.Equal(1, GlobalData.getItemData().get(ItemDefine.ID.BOMB));
	}
}
