using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the ways into a match besides the stage list: pre-game items bought on the item page, the
// coin bonus game and the boss raid with its paid re-entry, from a start past the
// tutorial through the handlers the buttons are wired to
public class PlayEntryTests
{
	// the carried-weapon list opens before every match: its start button
	static void StartFromWeaponList()
	{
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Engine.Frames(5);
	}

	[Fact]
	public void ItemsAreBoughtWithCoinsAndRefusedWithoutEnough()
	{
		Game.StartAfterTutorial();
		ItemDataUnit items = GlobalData.getItemData();
		long coins = GlobalData.getCoinCount();
		Assert.Equal("", Game.Command("call MainMenuMgr onStageButtonClick"));

		// a grenade (1500 coins) and a stamina level (700 coins times the level it is at)
		Assert.Equal("", Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.BOOMCOUNT));
		Assert.Equal("", Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.HEALTHLEVEL));
		Assert.Equal(2, items.get(ItemDefine.BOOMCOUNT));
		Assert.Equal(2, items.getLevel(ItemDefine.HEALTHLEVEL));
		Assert.Equal(coins - 1500 - 700, GlobalData.getCoinCount());

		// the exp-up item costs 3000, more than is left: refused, the message with Yes to the coin shop
		GlobalData.calCoinCount(2999 - GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.EXPUP));
		Assert.Equal(0, items.get(ItemDefine.EXPUP));
		Assert.Equal(2999, GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call YesNoWindowMgr onYesClick"));
		Assert.NotNull(Game.Find<ShopWindowMgr>());

		// a stamina level at its cap is refused before any coins are taken
		items.calItemValue(ItemDefine.HEALTHLEVEL, ItemDefine.MAX_HEALTH_LEVEL - items.get(ItemDefine.HEALTHLEVEL));
		GlobalData.plusCoinCount(1000000);
		coins = GlobalData.getCoinCount();
		Assert.Equal("", Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.HEALTHLEVEL));
		Assert.Equal(ItemDefine.MAX_HEALTH_LEVEL, items.get(ItemDefine.HEALTHLEVEL));
		Assert.Equal(coins, GlobalData.getCoinCount());
	}

	[Fact]
	public void CoinBonusLeadsToTheStagesUnderTenPlaysAndStartsFromTen()
	{
		string save = Game.StartAfterTutorial();
		GlobalData.setBonusPlayCount(9);	// 9 games since the last bonus game
		Assert.Equal("", Game.Command("call MainMenuMgr onBonusButtonClick"));
		Assert.Equal("", Game.Command("call BonusWindowMgr onBonusStartButtonClick"));
		Assert.NotNull(Game.Find<ItemMgr>());
		Assert.Null(Game.Find<MainMenuMgr>());
		Assert.Null(Game.Find<BonusWindowMgr>());
		Assert.Equal(GameDefine.GAMETYPE.NONE, GameStartData.mGameType);

		GlobalData.setBonusPlayCount(10);	// one more game later
		DataStoreHandler.save();
		Game.Start(save);
		Assert.Equal("", Game.Command("call MainMenuMgr onBonusButtonClick"));
		Assert.Equal("", Game.Command("call BonusWindowMgr onBonusStartButtonClick"));
		StartFromWeaponList();
		Assert.Equal(GameDefine.GAMETYPE.COINBONUS, GameStartData.mGameType);
		Assert.Equal(0, GlobalData.getBonusPlayCount());
		Assert.Equal(LoadMgr.GAME_SCENE_NAME, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BossIsFreeThenItsReEntryCosts10DiamondsAndIsRefusedWithoutThem()
	{
		string save = Game.StartAfterTutorial();
		BossHandler boss = GlobalData.getBossHandler();
		long diamonds = GlobalData.getDiamondCount();
		Assert.Equal("", Game.Command("call MainMenuMgr onBossButtonClick"));
		Assert.Equal("", Game.Command("call BossWindowMgr onBossStartClick"));
		StartFromWeaponList();
		Assert.Equal(GameDefine.GAMETYPE.BOSS, GameStartData.mGameType);
		Assert.InRange(boss.getEndTime() - Times.getNowTime(), BossHandler.BOSS_TIME - 60000, BossHandler.BOSS_TIME);
		Assert.Equal(diamonds, GlobalData.getDiamondCount());

		// the raid left from the pause menu, unfinished: 5 minutes of paid re-entry
		Assert.True(Game.RunUntil(() => GameProcess.GetInstance() != null && GameProcess.GetInstance().GetStageWaves() != null, 200));
		Game.Command("call GameProcess OnPauseButtonDown");
		Game.Command("call GameProcess OnGameMenu_MainMenu");
		Game.Command("call YesNoWindowMgr onYesClick");
		MatchTests.BackInTheMenu();
		Assert.True(boss.isResetTime(Times.getNowTime()));
		GlobalData.calDiamondCount(9 - diamonds);	// 9 diamonds left
		DataStoreHandler.save();
		Game.Start(save);
		Assert.Equal("", Game.Command("call MainMenuMgr onBossButtonClick"));
		Assert.Equal("", Game.Command("call BossWindowMgr onBossStartClick"));
		Assert.Equal("", Game.Command("call YesNoWindowMgr onYesClick"));
		Engine.Frames(2);
		Assert.Equal(9, GlobalData.getDiamondCount());
		Assert.Null(Game.Find<WeaponHaveListMgr>());
		Assert.Equal(GameDefine.GAMETYPE.NONE, GameStartData.mGameType);

		GlobalData.plusDiamondCount(91);	// diamonds the player has since come by
		Assert.Equal("", Game.Command("call BossWindowMgr onBossStartClick"));
		Assert.Equal("", Game.Command("call YesNoWindowMgr onYesClick"));
		StartFromWeaponList();
		Assert.Equal(90, GlobalData.getDiamondCount());
		Assert.Equal(GameDefine.GAMETYPE.BOSS, GameStartData.mGameType);
		Assert.Equal(LoadMgr.GAME_SCENE_NAME, SceneManager.GetActiveScene().name);
	}
}
