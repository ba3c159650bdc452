using UnityEngine;

/// <summary>
/// Root of the stage list page (Prefabs/Stage/StagePage). The list shows the last opened area; a
/// touched stage starts its game, in auto play if it was chosen on the item page.
/// </summary>
public class StageMgr : MonoBehaviour {

	private MainHandlerMgr mMainHandler;

	void Awake()
	{
		mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
	}

	void Start()
	{
		GetComponentInChildren<StageTableViewController>().LoadData(GlobalData.getStageHandler().getLastOpenAreaIndex());
	}

	public void clickStage(int area_index, int stage_index)
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		mMainHandler.startStageGame(GameDefine.GAMETYPE.STAGE, area_index, stage_index, mMainHandler.GetComponentInChildren<ItemMgr>().isAutoPlay());
	}

	public void onBackButtonClick()
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
		mMainHandler.destroyStage();
	}
}
