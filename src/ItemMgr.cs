using UnityEngine;

/// <summary>
/// The page before a game (Prefabs/Item/ItemPage). Its start button opens the stage list for a
/// stage game and starts any other game type at once.
/// </summary>
public class ItemMgr : MonoBehaviour {

	private MainHandlerMgr mMainHandler;
	private GameDefine.GAMETYPE iGameType;

	void Awake()
	{
		mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
	}

	public void setGameType(GameDefine.GAMETYPE game_type)
	{
		iGameType = game_type;
	}

	public void onGameStartButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

		// A stage game goes on through the stage list (StageMgr.clickStage).
		if (iGameType == GameDefine.GAMETYPE.STAGE)
		{
			mMainHandler.makeStage();
		}
		else
		{
			mMainHandler.startStageGame(iGameType, 0, 0, false);
		}
	}

	public void onBackButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		mMainHandler.destroyItem();
		mMainHandler.setTopMenuType(0);
		mMainHandler.makeMainMenu();
	}
}
