using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// the match: a stage started from the main menu goes through the Load scene to GameProcess, whose waves
// come from the stage data; it is played through GameProcess's own handlers (shots never hit here: no
// physics, so grenades clear the waves) and left through the result, the pause menu or a game over,
// back to the menu, where GameEndPacket applies the result (a quit as a game not won)
public class MatchTests
{
	[Fact]
	public void GrenadesClearTheStageAndTheResultIsAppliedInTheMenu()
	{
		Game.StartAfterTutorial();
		Game.Command("call MainMenuMgr onStageButtonClick");
		for (int i = 0; i < 2; i++) Game.Command("call ItemMgr onBuyButtonClick " + ItemDefine.ID.BOMB);	// two more grenades, for coins
		Assert.Equal(3, GlobalData.getItemData().get(ItemDefine.ID.BOMB));
		GameProcess game = StartFirstStage();
		Assert.Equal(2, game.GetStageWaves().GetTotalWave());
		Assert.All(game.GetEnemyList(), e => Assert.Equal(PrefabManager.ENEMY.ZOMBIE_ACIDER, e.GetEnemyIdx()));

		Game.Command("call GameProcess OnGrenade");
		// the second wave (with more than one grenade left, the first stage's grenade lesson stays away)
		Assert.True(Game.RunUntil(() => game.GetStageWaves().GetWaveIdx() == 1 && game.GetAliveEnemyCount() == 10));
		Assert.Equal(new[] { 8, 2 }, new[] { PrefabManager.ENEMY.ZOMBIE_ACIDER, PrefabManager.ENEMY.ZOMBIE_FAST_RUNNER }
			.Select(id => game.GetEnemyList().Count(e => e.GetEnemyIdx() == id)));
		Game.Command("call GameProcess OnGrenade");
		Assert.True(Game.RunUntil(() => GameResultData.mResultCode == GameResultData.RESULTCODE.GAMECLEAR));
		Assert.Equal(15, GameResultData.mKill);
		GameResultData.RANK rank = GameResultData.mRank;
		long exp = (long)GameResultData.mExp;

		Game.Command("call GameProcess OnGameClear_X");
		BackInTheMenu();
		StageDataUnit stage = GlobalData.getStageHandler().getStageData(0, 0);
		Assert.Equal(1, stage.getPlayCount());
		Assert.Equal(rank, stage.getRank());
		Assert.Equal(0, GlobalData.getStageHandler().getStageData(0, 1).getState());	// opened
		Assert.Equal(exp, GlobalData.getLevelPoint());
		Assert.Equal(1, GlobalData.getGamePlayCount());
	}

	[Fact]
	public void QuittingFromThePauseMenuCountsTheGameUnwon()
	{
		string save = Game.StartAfterTutorial();
		GameProcess game = StartFirstStage();
		Game.Command("call GameProcess OnGrenade");
		Assert.Equal(0, GlobalData.getItemData().get(ItemDefine.ID.BOMB));
		Assert.True(Game.RunUntil(game.GetPlayerScript().IsControlable));
		Assert.Equal("True", Game.Command("call Player Shoot NORMAL").Trim());

		Game.Command("call GameProcess OnPauseButtonDown");
		Assert.True(game.IsPause());
		Game.Command("call GameProcess OnGameMenu_MainMenu");
		Game.Command("call YesNoWindowMgr onYesClick");
		BackInTheMenu();
		Game.Start(save);
		Assert.Equal(0, GlobalData.getItemData().get(ItemDefine.ID.BOMB));
		Assert.Equal(1, GlobalData.getStageHandler().getStageData(0, 0).getPlayCount());
		Assert.Equal(1, GlobalData.getStageHandler().getStageData(0, 0).getLoseCount());
		Assert.Equal(1, GlobalData.getGamePlayCount());
		Assert.Equal(11, GlobalData.getBonusPlayCount());
		Assert.True(GlobalData.getWeaponHandler().getWeaponDataByID(PrefabManager.WEAPON.K_9).getDurability() < 1f);	// the shot's wear
	}

	[Fact]
	public void ASurvivalGameOverRefusesAContinueWithoutDiamondsAndEndsInTheResult()
	{
		Game.StartAfterTutorial();
		GameProcess game = StartMatch("MainMenuMgr onSurvivalButtonClick", "ItemMgr onGameStartButtonClick");
		Assert.True(Game.RunUntil(() => game.GetAliveEnemyCount() >= 5));
		Game.Command("call GameProcess OnGrenade");
		Assert.True(Game.RunUntil(() => game.GetAliveEnemyCount() > 0));
		// enemies walk by physics forces, which the stand-in does not simulate: they are put where the walk ends
		Vector3 player = game.GetPlayer().transform.position;
		foreach (Enemy enemy in game.GetEnemyList().Where(e => e.GetHp() > 0)) enemy.transform.position = new Vector3(enemy.transform.position.x, 0, player.z + 0.5f);
		Assert.True(Game.RunUntil(() => GameResultData.mResultCode == GameResultData.RESULTCODE.GAMEOVER, 5000));

		long diamonds = GlobalData.getDiamondCount();
		Game.Command("call GameProcess OnGameOver_Continue");
		Assert.Equal(diamonds, GlobalData.getDiamondCount());
		Assert.NotNull(Game.Find<ShopWindowMgr>());
		Assert.Equal(GameResultData.RESULTCODE.GAMEOVER, GameResultData.mResultCode);

		Game.Command("call GameProcess OnGameOver_Result");
		Assert.Equal(GameResultData.RESULTCODE.GAMECLEAR, GameResultData.mResultCode);
		long score = (long)GameResultData.mScore;
		Game.Command("call GameProcess OnGameClear_X");
		BackInTheMenu();
		Assert.True(score > 0);
		Assert.Equal(score, GlobalData.getGamePlayData().getMaxSurvivalPoint());
		Assert.Equal(1, GlobalData.getGamePlayCount());
	}

	// a game started from the main menu's buttons and popup 17's start button, through the Load scene
	internal static GameProcess StartMatch(params string[] buttons)
	{
		foreach (string button in buttons) {
			Assert.Equal("", Game.Command("call " + button));
			Engine.Frames(5);
		}
		Assert.Equal("", Game.Command("call WeaponHaveListMgr OnGameStartButtonClick"));
		Assert.True(Game.RunUntil(() => GameProcess.GetInstance() != null && GameProcess.GetInstance().GetStageWaves() != null, 200));
		Assert.Equal(LoadMgr.GAME_SCENE_NAME, SceneManager.GetActiveScene().name);
		Engine.Frames(5);
		return GameProcess.GetInstance();
	}

	// the first stage, its first-play tutorial skipped through its buttons, until the first wave is all up
	internal static GameProcess StartFirstStage()
	{
		GameProcess game = StartMatch("MainMenuMgr onStageButtonClick", "ItemMgr onGameStartButtonClick", "StageTableViewController clickStage 0 0");
		Game.Command("call Tutorial SkipTutorial");
		Game.Command("call Tutorial SkipTutorial");
		Engine.Frames(50);	// the button step fills by itself
		Game.Command("call Tutorial OnTouchUp");
		Assert.True(Game.RunUntil(() => game.GetAliveEnemyCount() == 5));
		return game;
	}

	internal static void BackInTheMenu()
	{
		Assert.True(Game.RunUntil(() => SceneManager.GetActiveScene().name == "Menu" && MainHandlerMgr.isMainMenuStarted(), 300));
		Engine.Frames(10);
	}
}
