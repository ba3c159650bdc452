/*
 * Applies the result of a finished game, read from the static GameResultData, to the saved player
 * state. It copies each weapon's durability, then updates boss, stage or survival records
 * according to game_type, including rewards, missions and experience. Play counters and the weapon
 * unlock check run for every mode. It then flags the game as ended, refreshes the top menu, posts
 * a leaderboard score for survival or cleared stages, and saves.
 */
using UnityEngine;

public class GameEndPacket : PacketData
{
	public void send(GameDefine.GAMETYPE game_type, int area_index, int stage_index, DataQueue buff)
	{
		bool success = false;
		// Only the GAMECLEAR result code counts as success; every other code is a loss.
		if (GameResultData.mResultCode == GameResultData.RESULTCODE.GAMECLEAR)
		{
			success = true;
		}
		Log.Print("success = " + success.ToString());
		float mExp = GameResultData.mExp;
		float mScore = GameResultData.mScore;
		GameResultData.RANK mRank = GameResultData.mRank;
		int mWave = GameResultData.mWave;
		int mBossKill = GameResultData.mBossKill;
		float mBossHp = GameResultData.mBossHp;
		float mBossMaxHp = GameResultData.mBossMaxHp;
		bool mAdReward = GameResultData.mAdReward;
		// The survival score and leaderboard use the float score truncated to a whole number, e.g.
		// 1234.9 becomes 1234.
		long wholeScore = (long)mScore;
		StageSaveData stageHandler = GlobalData.getStageHandler();
		MissionSaveData missionHandler = GlobalData.getMissionHandler();
		WeaponSaveData weaponHandler = GlobalData.getWeaponHandler();
		for (int i = 0; i < GameResultData.mWeaponDataList.Length; i++)
		{
			if (GameResultData.mWeaponDataList[i] != null)
			{
				PrefabManager.WEAPON mWeaponIdx = GameResultData.mWeaponDataList[i].mWeaponIdx;
				WeaponDataUnit weaponDataByID = weaponHandler.getWeaponDataByID(mWeaponIdx);
				float weaponDurability = GameResultData.mWeaponDataList[i].GetWeaponDurability();
				// Durability below 0.01 is stored as exactly 0, so a weapon worn down to a tiny
				// remainder reads as broken.
				if (weaponDurability < 0.01f)
				{
					weaponDurability = 0f;
				}
				weaponDataByID.setDurability(weaponDurability);
			}
		}
		if (game_type == GameDefine.GAMETYPE.BOSS)
		{
			BossHandler bossHandler = GlobalData.getBossHandler();
			// Killing the boss ends it and counts the kill mission. Otherwise the reset timer
			// starts from now. Either way the remaining and maximum boss health are stored.
			if (mBossKill > 0)
			{
				bossHandler.endBoss();
				if (missionHandler != null)
				{
					missionHandler.addRecordCount(MissionDefine.ID_REPEAT_KILL_BOSS, 1, true);
				}
			}
			else
			{
				bossHandler.startResetTime(Times.getNowTime());
			}
			bossHandler.setNowHealth(mBossHp);
			bossHandler.setTotalHealth(mBossMaxHp);
		}
		else if (game_type == GameDefine.GAMETYPE.STAGE)
		{
			StageDataUnit stageData = stageHandler.getStageData(area_index, stage_index);
			// playCount is read before the increment, so playCount == 0 below means this is the
			// stage's first play.
			int playCount = stageData.getPlayCount();
			stageData.plusPlayCount(1);
			stageHandler.setOpenedNextStage(false);
			if (success)
			{
				// previousRank is read before setHigherRank so the one-time reward and the
				// first-S-rank mission compare against the old rank.
				GameResultData.RANK previousRank = stageData.getRank();
				stageData.setHigherRank(mRank);
				// The clear reward is given only when the stage was still at RANK_E before this
				// clear and no ad reward was taken.
				if (previousRank == GameResultData.RANK.RANK_E && !mAdReward)
				{
					int rewardType = StageDefine.getRewardType(area_index, stage_index);
					int rewardCount = StageDefine.getRewardCount(area_index, stage_index);
					GlobalData.savePresent(rewardType, rewardCount);
				}
				stageHandler.finishStage(area_index, stage_index);
				stageData.initLoseCount();
				// The S-rank mission counts only the first time a stage reaches RANK_S.
				if (mRank == GameResultData.RANK.RANK_S && previousRank != GameResultData.RANK.RANK_S)
				{
					GlobalData.getMissionHandler().addRecordCount(MissionDefine.ID_REPEAT_S_RANK, 1, true);
				}
			}
			else
			{
				stageData.addLoseCount();
			}
			missionHandler.addRecordCount(MissionDefine.ID_DAILY_PLAY_STAGE, 1, true);
			missionHandler.addRecordCount(MissionDefine.ID_REPEAT_PLAY_STAGE, 1, true);
			if (playCount == 0)
			{
				missionHandler.addRecordCount(MissionDefine.ID_REPEAT_PLAY_STAGE_10, 1, true);
			}
			if (mExp > 0f)
			{
				int previousLevel = LevelPoint.getLevel(GlobalData.getLevelPoint());
				GlobalData.calLevelPoint((long)mExp);
				// Experience is capped at the total points for MAX_PLAYER_LEVEL; the level-up flag
				// is set only when the level computed after the cap exceeds the level before.
				int totalPoint = LevelPoint.getTotalPoint(Defines.MAX_PLAYER_LEVEL);
				if (GlobalData.getLevelPoint() > totalPoint)
				{
					GlobalData.setLevelPoint(totalPoint);
				}
				if (LevelPoint.getLevel(GlobalData.getLevelPoint()) > previousLevel)
				{
					GlobalData.setLevelUp(true);
				}
			}
		}
		else if (game_type == GameDefine.GAMETYPE.SURVIVAL)
		{
			GlobalData.getGamePlayData().setNowSurvivalPoint(wholeScore);
			GlobalData.getGamePlayData().setMaxSurvivalPoint(wholeScore);
			missionHandler.addRecordCount(MissionDefine.ID_DAILY_PLAY_SURVIVAL, 1, true);
		}
		// A coin bonus game resets the bonus play counter; every other mode increments it.
		if (game_type == GameDefine.GAMETYPE.COINBONUS)
		{
			GlobalData.setBonusPlayCount(0);
		}
		else
		{
			GlobalData.addBonusPlayCount(1);
		}
		GlobalData.addDailyPlayCount(game_type);
		GlobalData.addOncePlayCount(game_type);
		GlobalData.addGamePlayCount(1);
		WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
		if (weaponUnlockHandler != null)
		{
			weaponUnlockHandler.check();
			weaponUnlockHandler.release();
			weaponUnlockHandler = null;
		}
		GlobalData.setEndGame(true);
		MainHandlerMgr.getInstance().updateTopMenu();
		buff.Clear();
		if (game_type == GameDefine.GAMETYPE.SURVIVAL)
		{
			SocialMgr.SendLeaderboardScore("LEADERBOARD_SURVIVAL_ID", wholeScore, null);
		}
		else if (game_type == GameDefine.GAMETYPE.STAGE && success)
		{
			// The stage leaderboard score is the last opened stage index minus 1, e.g. index 8
			// posts 7.
			int score = stageHandler.getLastOpenStageIndex() - 1;
			SocialMgr.SendLeaderboardScore("LEADERBOARD_STAGE_ID", score, null);
		}
		DataStoreHandler.save(null);
	}
}
