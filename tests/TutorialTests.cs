using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PrefabManager;

// the guided first-run menu tutorial, from a first start to its end, with the taps it waits for
public class TutorialTests
{
	// the tap the tutorial waits for: a talk (after its first 30 frames), a focus, the weapon notice; in the
	// tutorial's matches the player leaves through the pause menu (the match has its own tests)
	static void Tap(List<string> games)
	{
		if (GameProcess.GetInstance() != null) {
			games.Add(GameStartData.mGameType + " " + GameStartData.mAreaIndex + "-" + GameStartData.mStageIndex);
			Game.Command("call GameProcess OnPauseButtonDown");
			Game.Command("call GameProcess OnGameMenu_MainMenu");
			Game.Command("call YesNoWindowMgr onYesClick");
		} else if (Game.Find<WeaponEventWindowMgr>() != null) {
			Game.Command("call WeaponEventWindowMgr onOKButtonClick");
		} else if (Game.Find<Talk>() != null) {
			Engine.Frames(31);
			Game.Command("call Talk OnTouchDown");
		} else if (Game.Find<Focus>() != null) {
			Game.Command("call Focus OnTouchDownFocus");
		}
		Engine.Frames(10);
	}

	[Fact]
	public void FirstStartTutorialRunsToItsEndAndGivesTheIzh43()
	{
		string save = Game.Start();
		TutorialHandler tutorial = GlobalData.getTutorialHandler();
		long coins = GlobalData.getCoinCount();
		Assert.Equal(0, tutorial.getState());

		// a tap in the talk's first 30 frames is ignored
		Engine.Frames(1);
		Game.Command("call Talk OnTouchDown");
		Assert.Equal(0, tutorial.getState());
		Assert.NotNull(Game.Find<Talk>());

		List<int> states = new List<int> { 0 };
		List<string> games = new List<string>();
		for (int i = 0; i < 60 && !tutorial.isTutorialEnd(); i++) {
			Tap(games);
			if (tutorial.getState() != states.Last()) states.Add(tutorial.getState());
		}
		Assert.True(tutorial.isTutorialEnd());
		Assert.Equal(states.OrderBy(s => s), states);
		Assert.Equal(new[] { "STAGE 0-0", "STAGE 0-1", "BOSS 0-0" }, games);
		Assert.Equal("Menu", SceneManager.GetActiveScene().name);

		WeaponDataUnit izh = GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.IZH_43);
		Assert.Equal((int)WEAPON_STATE.OWNER, izh.getState());
		Assert.True(izh.isEquip());
		Assert.Equal(2, GlobalData.getWeaponHandler().getWeaponDataByID(WEAPON.K_9).getLevel());
		Assert.Equal(coins, GlobalData.getCoinCount());
		Assert.NotNull(Game.Find<DailyWindowMgr>());	// the first day's login reward, held back until the end

		// the finished tutorial was saved: the next start has no tutorial page
		Game.Start(save);
		Assert.True(GlobalData.getTutorialHandler().isTutorialEnd());
		Assert.Null(Game.Find<TutorialPageMgr>());
	}
}
