using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static PrefabManager;

// the menu's way into a match (main menu → item page → stage list → carried weapons → the match) and the
// values worked out for the menu code, each where it changes a result: the "no rank" of a stage never
// cleared, the item ids, the reward types' items, the day length, the shop types and the upgrade missions
public class MenuRuleTests
{
	// past the tutorial: stage button, the item page's start, the stage list's first cell (stage 0-0),
	// then the start of the carried-weapon list that opens before every match
	static void StartStage00()
	{
		Assert.Equal("", Game.Command("call MainMenuMgr onStageButtonClick"));
		Assert.NotNull(Game.Find<ItemMgr>());
		Assert.Equal("", Game.Command("call ItemMgr onGameStartButtonClick"));
		Assert.NotNull(Game.Find<StageMgr>());
		Assert.Equal("", Game.Command("call Canvas/MainHandler/StagePage(Clone)/StageCell_0 onCellClick"));
		Engine.Frames(2);
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Engine.Frames(5);
	}

	// back from the match through the Load scene to the main menu
	static void BackToMenu()
	{
		Engine.Frames(5);
		Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == "Menu" && MainHandlerMgr.isMainMenuStarted()));
		Engine.Frames(5);
	}

	static StageDataUnit Stage00()
	{
		return GlobalData.getStageHandler().getStageData(0, 0);
	}

	[Fact]
	public void StageListStartsTheMatchWithTheCarriedItems()
	{
		Game.StartAfterTutorial();
		ItemDataUnit items = GlobalData.getItemData();
		items.plusItemValue(ItemDefine.BULLETCOUNT, 2);		// 1 grenade from the start; 2 bullet times
		items.plusItemValue(ItemDefine.SHIELDCOUNT, 5);		// 5 shields, 3 of them taken along
		items.plusItemValue(ItemDefine.MAGAZINECOUNT, 1);	// a +10% magazine, used up by the start
		int bullets = WeaponDefine.getBulletCount(WEAPON.K_9, GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.K_9).getLevel());

		StartStage00();
		Assert.Equal(GameDefine.GAMETYPE.STAGE, GameStartData.mGameType);
		Assert.Equal(0, GameStartData.mAreaIndex);
		Assert.Equal(0, GameStartData.mStageIndex);
		Assert.Equal(1, GameStartData.mPlayer.BombCount);
		Assert.Equal(2, GameStartData.mPlayer.BulletCount);
		Assert.Equal(3, GameStartData.mPlayer.ShieldCount);
		Assert.Equal(WEAPON.K_9, GameStartData.mWeapon[0].ID);
		Assert.Equal(bullets + bullets / 10, GameStartData.mWeapon[0].BulletCount);
		Assert.Equal(0, items.get(ItemDefine.MAGAZINECOUNT));
		Assert.Equal(LoadMgr.GAME_SCENE_NAME, SceneManager.GetActiveScene().name);
	}

	// a stage never cleared holds RANK.NOTHING (= RANK_E, RANK_NONE): its first clear pays the stage's
	// reward and any rank replaces it
	[Fact]
	public void FirstClearPaysTheStageRewardAndRanksTheStage()
	{
		Game.StartAfterTutorial();
		long coins = GlobalData.getCoinCount();
		Assert.Equal(GameResultData.RANK.NOTHING, Stage00().getRank());

		StartStage00();
		Assert.Equal("", Game.Command("call GameProcess GameClear"));	// no kill: rank D
		Assert.Equal("", Game.Command("call GameProcess OnGameClear_X"));
		BackToMenu();
		Assert.Equal(GameResultData.RANK.RANK_D, Stage00().getRank());
		Assert.Equal(coins + StageDefine.getRewardCount(0, 0), GlobalData.getCoinCount());	// 500 coins
	}

	// mailed item rewards 11..16 go to grenade, critical, bullet time, exp up, shield and magazine
	[Fact]
	public void MailedItemRewardsGoToTheirItems()
	{
		Game.StartAfterTutorial();
		ItemDataUnit items = GlobalData.getItemData();
		int[] before = new int[ItemDefine.MAX_ITEM + 1];
		for (int id = 1; id <= ItemDefine.MAX_ITEM; id++) before[id] = items.get(id);
		for (int type = 11; type <= 16; type++) GlobalData.getMailData().add(type, type - 10, 1, 0);

		Assert.Equal("", Game.Command("call TopMenuMgr onMailButtonClick"));
		Assert.Equal("", Game.Command("call MailScrollViewMgr onReceiveAllButtonClick"));
		Assert.Equal(before[ItemDefine.BOOMCOUNT] + 1, items.get(ItemDefine.BOOMCOUNT));
		Assert.Equal(before[ItemDefine.CRITICALCOUNT] + 2, items.get(ItemDefine.CRITICALCOUNT));
		Assert.Equal(before[ItemDefine.BULLETCOUNT] + 3, items.get(ItemDefine.BULLETCOUNT));
		Assert.Equal(before[ItemDefine.EXPUP] + 4, items.get(ItemDefine.EXPUP));
		Assert.Equal(before[ItemDefine.SHIELDCOUNT] + 5, items.get(ItemDefine.SHIELDCOUNT));
		Assert.Equal(before[ItemDefine.MAGAZINECOUNT] + 6, items.get(ItemDefine.MAGAZINECOUNT));
	}

	// ONE_DAY_TIME: at a day change a membership with a day or more left goes on; with less it ends
	[Fact]
	public void MembershipEndsAtTheDayChangeWithLessThanADayLeft()
	{
		string save = Game.StartAfterTutorial();
		GlobalData.setMembershipIndex(0);
		foreach (long hoursLeft in new long[] { 36, 12 }) {
			GlobalData.setMembershipExpiredDate(Times.getNowTime() + hoursLeft * 3600000L);
			GlobalData.setConnectTime(GlobalData.getConnectTime() - StaticTimes.ONE_DAY_TIME);	// the player comes back the next day
			DataStoreHandler.save();
			Game.Start(save);
			Assert.Equal(hoursLeft == 36, GlobalData.getMembershipExpiredDate() != 0);
		}
		Assert.Equal(0, GlobalData.getMembershipReceiveCount());
	}

	// SHOP_COIN: the shop's coin tab lists the coin table's offer, its first entry: 10,000 free coins for a rewarded video
	[Fact]
	public void ShopCoinTabGivesTheCoinTablesOffer()
	{
		Game.StartAfterTutorial();
		long coins = GlobalData.getCoinCount(), diamonds = GlobalData.getDiamondCount();

		Assert.Equal("", Game.Command("call MainMenuMgr onShopButtonClick"));
		MainHandlerMgr.GetTransformInChildren(Game.Find<ShopWindowMgr>().gameObject, "CoinTab").GetComponent<Toggle>().isOn = true;
		Assert.Equal("", Game.Command("call ShopCellMgr onAdButtonClick"));
		Engine.Frames(5);
		Assert.Equal(coins + 10000, GlobalData.getCoinCount());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
	}

	// MISSION_INDEX: a finished upgrade counts the daily upgrade mission (6), one to level 9 also the
	// top-level achievement (28)
	[Fact]
	public void FinishedUpgradeToLevel9CountsBothUpgradeMissions()
	{
		Game.StartAfterTutorial();
		MissionSaveData missions = GlobalData.getMissionHandler();
		WeaponDataUnit k9 = GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.K_9);
		while (k9.getLevel() < 8) k9.upgradeLevel();	// levels the K-9 reached earlier

		k9.setLevelUpEndTime(Times.getNowTime() - 1);	// its upgrade to 9 has waited its time
		Engine.Frames(3);
		Assert.Equal(9, k9.getLevel());
		Assert.Equal(1, missions.getRecordCount(MissionDefine.ID_DAILY_UPGRADE_WEAPON));
		Assert.Equal(1, missions.getRecordCount(MissionDefine.ID_ACHIEVEMENT_WEAPON_MAXLEVEL));
	}
}
