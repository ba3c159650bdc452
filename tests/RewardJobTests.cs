using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PrefabManager;

// the main-menu rewards: day change and the daily login calendar, attendance cards, mail, missions,
// level-up bonus, stage chest and the weapon-unlocked notice
public class RewardJobTests
{
	// the player comes back the next day: the save's last connect and play dates one day back, then a new start on it
	static void StartNextDay(string save)
	{
		GlobalData.setConnectTime(GlobalData.getConnectTime() - StaticTimes.ONE_DAY_TIME);
		GlobalData.setAppPlayDate(GlobalData.getAppPlayDate() - StaticTimes.ONE_DAY_TIME);
		DataStoreHandler.save();
		Game.Start(save);
	}

	// back from a stage of area 0, as GameProcess.Exit leaves it: the menu's start data for the match, its result,
	// then the "Load" scene, which goes back to the menu
	static void ReturnFromStage(int stage, GameResultData.RESULTCODE result, float exp)
	{
		GameStartDataMgr.set(GameDefine.GAMETYPE.STAGE, 0, stage, false);
		GameResultData.Init();
		GameResultData.mResultCode = result;
		GameResultData.mRank = GameResultData.RANK.RANK_A;
		GameResultData.mExp = exp;
		GameResultData.mWeaponDataList = new WeaponData[0];
		SceneManager.LoadScene("Load");
		Engine.Frames(10);
	}

	// what the mail box holds of a reward type (a start at noon or 6 pm also gets the event mails)
	static int MailSum(int type)
	{
		MailSaveData mail = GlobalData.getMailData();
		return Enumerable.Range(0, mail.getCount()).Where(i => mail.get(i).getRewardType() == type).Sum(i => mail.get(i).getRewardCount());
	}

	// a named part of a window, as the window's script finds it
	static GameObject Part(Component window, string name)
	{
		return MainHandlerMgr.GetTransformInChildren(window.gameObject, name).gameObject;
	}

	[Fact]
	public void NextDayStartGivesTheDayChangeBonuses()
	{
		string save = Game.StartAfterTutorial();
		int attendance = GlobalData.getAttendanceCount(), streak = GlobalData.getContinueAttendanceCount(), tickets = MailSum(20);
		GlobalData.setBonusPlayCount(2);
		GlobalData.getMissionHandler().addRecordCount(MissionDefine.ID_DAILY_PLAY_STAGE, 1, false);

		StartNextDay(save);
		Assert.Equal(attendance + 1, GlobalData.getAttendanceCount());
		Assert.Equal(streak + 1, GlobalData.getContinueAttendanceCount());
		Assert.Equal(tickets + 5, MailSum(20));
		Assert.Equal(10, GlobalData.getBonusPlayCount());
		Assert.Equal(0, GlobalData.getMissionHandler().getRecordCount(MissionDefine.ID_DAILY_PLAY_STAGE));
		Assert.Equal(0, StaticTimes.getDifferenceOfDate(GlobalData.getConnectTime(), Times.getNowTime()));
	}

	[Fact]
	public void DailyLoginCalendarGivesTheDaysRewardOnceADay()
	{
		string save = Game.StartAfterTutorial();
		Assert.Equal((int)WEAPON_STATE.LOCK, GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.KSG_15).getState());
		Assert.Equal(1, GlobalData.getAttendanceDays());

		// day 2: the KSG-15, carried at once; day 3: 250 diamonds by mail
		StartNextDay(save);
		Assert.Equal(2, GlobalData.getAttendanceDays());
		Assert.NotNull(Game.Find<DailyWindowMgr>());
		WeaponDataUnit ksg = GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.KSG_15);
		Assert.Equal((int)WEAPON_STATE.OWNER, ksg.getState());
		Assert.True(ksg.isEquip());
		Assert.Equal("", Game.Command("call DailyWindowMgr onOKButtonClick"));
		Assert.Null(Game.Find<DailyWindowMgr>());

		StartNextDay(save);
		Assert.Equal(3, GlobalData.getAttendanceDays());
		Assert.Equal(250, MailSum(2));

		// the same day again: no calendar window, nothing more
		Game.Start(save);
		Assert.Equal(3, GlobalData.getAttendanceDays());
		Assert.Equal(250, MailSum(2));
		Assert.Null(Game.Find<DailyWindowMgr>());
	}

	[Fact]
	public void AttendanceCardsRollOnTheDayChangeAndMailTheirRewards()
	{
		string save = Game.StartAfterTutorial();
		CardSaveData cards = GlobalData.getCardData();
		cards.add(MakeCardData.make(CardDefine.CARD_ID.ATTENDANCE_COIN));
		cards.add(MakeCardData.make(CardDefine.CARD_ID.ATTENDANCE_DIAMOND));
		int coins = CardDefine.getRewardCount(CardDefine.CARD_ID.ATTENDANCE_COIN, 0, 1);
		int diamonds = CardDefine.getRewardCount(CardDefine.CARD_ID.ATTENDANCE_DIAMOND, 0, 1);

		StartNextDay(save);
		int eventCoins = MailSum(3);
		Game.Command("call DailyWindowMgr onOKButtonClick");
		Engine.Frames(2);
		Assert.True(GlobalData.getCardData().isAttendance());
		Assert.NotNull(Game.Find<RewardListWindowMgr>());
		Assert.Equal("", Game.Command("call RewardListWindowMgr onConfirmButtonClick"));
		Assert.Null(Game.Find<RewardListWindowMgr>());
		Assert.False(GlobalData.getCardData().isAttendance());
		Assert.Equal(coins, MailSum(3) - eventCoins);
		Assert.Equal(diamonds, MailSum(2));
	}

	[Fact]
	public void MailIsTakenOneByOneOrAllAtOnceUntilTheBoxIsEmpty()
	{
		Game.StartAfterTutorial();
		new EventAlarmHandler().setEventAlarmReward(EventAlarmHandler.ID_EVENT1);	// the noon mail: 3000 coins and a card ticket
		long coins = GlobalData.getCoinCount();
		int autoplay = GlobalData.getAutoPlayCount(), tickets = GlobalData.getCardTicketCount();
		int coinMail = MailSum(3), ticketMail = MailSum(17), autoplayMail = MailSum(20);
		Assert.Equal(5, GlobalData.getMailData().get(0).getRewardCount());

		Assert.Equal("", Game.Command("call TopMenuMgr onMailButtonClick"));
		Assert.Equal("", Game.Command("call Canvas/MainHandler/MailWindow(Clone)/Board/ScrollView/Cell(Clone) onReceiveButtonClick"));	// the first mail: 5 auto-play tickets
		Assert.Equal(autoplay + 5, GlobalData.getAutoPlayCount());
		Assert.Equal(coins, GlobalData.getCoinCount());

		Assert.Equal("", Game.Command("call MailScrollViewMgr onReceiveAllButtonClick"));
		Assert.Equal(0, GlobalData.getMailData().getCount());
		Assert.Equal(coins + coinMail, GlobalData.getCoinCount());
		Assert.Equal(tickets + ticketMail, GlobalData.getCardTicketCount());
		Assert.Equal(autoplay + autoplayMail, GlobalData.getAutoPlayCount());

		// the empty box: "no mail" shows, receive-all is hidden and takes nothing
		MailScrollViewMgr list = Game.Find<MailScrollViewMgr>();
		Assert.False(Part(list, "ReceiveAllButton").activeSelf);
		Assert.Equal("", Game.Command("call MailScrollViewMgr onReceiveAllButtonClick"));
		Assert.Equal(coins + coinMail, GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call MailWindowMgr onBackButtonClick"));
		Assert.Null(Game.Find<MailWindowMgr>());
	}

	// the first row of the mission list
	static MissionCellMgr TopRow()
	{
		return Engine.Objects.SelectMany(go => go.GetComponents<MissionCellMgr>()).First(cell => cell.gameObject.activeInHierarchy && cell.DataIndex == 0);
	}

	[Fact]
	public void MissionAndAchievementRewardsArePaidOnlyWhenFinished()
	{
		Game.StartAfterTutorial();
		MissionSaveData missions = GlobalData.getMissionHandler();
		long coins = GlobalData.getCoinCount(), diamonds = GlobalData.getDiamondCount();

		// 3 of the day's 10 stages: the top row offers no claim, and claim-all is hidden
		missions.addRecordCount(MissionDefine.ID_DAILY_PLAY_STAGE, 3, false);
		Assert.Equal("", Game.Command("call MainMenuMgr onMissionButtonClick"));
		Assert.False(Part(TopRow(), "mReadyButtonImage").activeSelf);
		Assert.False(Part(Game.Find<MissionScrollViewMgr>(), "ReceiveAllButton").activeSelf);
		Assert.Equal("", Game.Command("call MissionWindowMgr onBackButtonClick"));

		// all 10 stages, and a weapon at its top level (an achievement): the top row's claim, then claim-all
		missions.addRecordCount(MissionDefine.ID_DAILY_PLAY_STAGE, 7, false);
		missions.addRecordCount(MissionDefine.ID_ACHIEVEMENT_WEAPON_MAXLEVEL, 1, false);
		Assert.Equal("", Game.Command("call MainMenuMgr onMissionButtonClick"));
		Assert.True(Part(TopRow(), "mReadyButtonImage").activeSelf);
		TopRow().onRecvButtonClick();	// its claim button
		Engine.Frame();
		Assert.Equal(diamonds + MissionDefine.getRewardCount(MissionDefine.ID_DAILY_PLAY_STAGE, 0), GlobalData.getDiamondCount());
		Assert.True(missions.getMissionDataByID(MissionDefine.ID_DAILY_PLAY_STAGE).getRecvState());
		Assert.Equal("", Game.Command("call RewardWindowMgr onConfirmClick"));
		// the claimed row's button, tapped again, pays nothing more
		Engine.Objects.SelectMany(go => go.GetComponents<MissionCellMgr>()).First(cell => cell.gameObject.activeInHierarchy && Part(cell, "mCompleteButtonImage").activeSelf).onRecvButtonClick();
		Assert.Equal(diamonds + MissionDefine.getRewardCount(MissionDefine.ID_DAILY_PLAY_STAGE, 0), GlobalData.getDiamondCount());

		Game.Command("call MissionScrollViewMgr onReceiveAllButtonClick");
		Assert.Single(Game.Find<RewardListWindowMgr>().GetComponentsInChildren<RewardListCellMgr>());
		Assert.Equal("", Game.Command("call RewardListWindowMgr onConfirmButtonClick"));
		Assert.Equal(coins + MissionDefine.getRewardCount(MissionDefine.ID_ACHIEVEMENT_WEAPON_MAXLEVEL, 0), GlobalData.getCoinCount());
		Assert.True(missions.getMissionDataByID(MissionDefine.ID_ACHIEVEMENT_WEAPON_MAXLEVEL).getRecvState());
		Assert.Equal(0, missions.getCompleteCount());
	}

	[Fact]
	public void LevelUpAfterAStageGivesTheLevelBonus()
	{
		Game.StartAfterTutorial();
		long coins = GlobalData.getCoinCount();

		// too little experience for level 2: no level-up window, no bonus
		ReturnFromStage(0, GameResultData.RESULTCODE.GAMEOVER, 100);
		Assert.Equal(1, LevelPoint.getLevel(GlobalData.getLevelPoint()));
		Assert.Null(Game.Find<LevelUpWindowMgr>());
		Assert.Equal(coins, GlobalData.getCoinCount());

		ReturnFromStage(0, GameResultData.RESULTCODE.GAMEOVER, LevelPoint.getTotalPoint(1));
		Assert.Equal(2, LevelPoint.getLevel(GlobalData.getLevelPoint()));
		Assert.NotNull(Game.Find<LevelUpWindowMgr>());
		Assert.Equal(coins + new LevelUpHandler().getRewardCoinCount(2), GlobalData.getCoinCount());
		Assert.Equal("", Game.Command("call LevelUpWindowMgr onConfirmButtonClick"));
		Assert.Null(Game.Find<LevelUpWindowMgr>());
	}

	[Fact]
	public void EveryFourthStageClearedOpensTheStageChestOnce()
	{
		Game.StartAfterTutorial();
		StageSaveData stages = GlobalData.getStageHandler();
		long diamonds = GlobalData.getDiamondCount();
		for (int stage = 0; stage < 3; stage++)
			ReturnFromStage(stage, GameResultData.RESULTCODE.GAMECLEAR, 0);
		Assert.Null(Game.Find<StageRewardWindowMgr>());
		Assert.Equal(diamonds, GlobalData.getDiamondCount());

		ReturnFromStage(3, GameResultData.RESULTCODE.GAMECLEAR, 0);
		Assert.NotNull(Game.Find<StageRewardWindowMgr>());
		Assert.Equal(diamonds + StageDefine.getStageRewardCount(0, 4), GlobalData.getDiamondCount());
		Assert.Equal(4, stages.getRewardStageIndex());
		Assert.Equal("", Game.Command("call StageRewardWindowMgr onConfirmClick"));
		Assert.Null(Game.Find<StageRewardWindowMgr>());

		// the fourth stage played again: no second chest
		ReturnFromStage(3, GameResultData.RESULTCODE.GAMECLEAR, 0);
		Assert.Null(Game.Find<StageRewardWindowMgr>());
		Assert.Equal(diamonds + StageDefine.getStageRewardCount(0, 4), GlobalData.getDiamondCount());
	}

	[Fact]
	public void WeaponsUnlockedByTheLevelAreAnnouncedOneByOne()
	{
		string save = Game.StartAfterTutorial();
		WeaponSaveData weapons = GlobalData.getWeaponHandler();
		Assert.Equal((int)WEAPON_STATE.LOCK, weapons.getWeaponDataByID(WEAPON.IZH_43).getState());
		GlobalData.calLevelPoint(LevelPoint.getTotalPoint(6));	// level 7: the IZH-43 (level 3) and the Glock 18 (level 7)
		DataStoreHandler.save();

		Game.Start(save);
		weapons = GlobalData.getWeaponHandler();
		foreach (WEAPON id in new[] { WEAPON.IZH_43, WEAPON.GLOCK18 }) {
			Assert.Equal((int)WEAPON_STATE.UNLOCK, weapons.getWeaponDataByID(id).getState());
			Assert.Contains(Game.Find<WeaponEventWindowMgr>().GetComponentsInChildren<UnityEngine.UI.Text>(), text => text.text == Weapon.GetWeaponName(id));
			Assert.Equal("", Game.Command("call WeaponEventWindowMgr onOKButtonClick"));
			Engine.Frame();
		}
		Assert.Null(Game.Find<WeaponEventWindowMgr>());
		Assert.Equal((int)WEAPON_STATE.LOCK, weapons.getWeaponDataByID(WEAPON.UZI).getState());	// level 15
	}
}
