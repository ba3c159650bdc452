using UnityEngine;

/// <summary>
/// The page before a game (Prefabs/Item/ItemPage). Its start button opens the stage list for a
/// stage game and starts any other game type at once, in auto play if the player chose it.
/// </summary>
public class ItemMgr : MonoBehaviour {

	private MainHandlerMgr mMainHandler;
	private GameDefine.GAMETYPE iGameType;
	private bool bAutoPlay;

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
			mMainHandler.startStageGame(iGameType, 0, 0, bAutoPlay);
		}
	}

	// The auto-play toggle: auto play can be chosen only while the player holds a ticket.
	public void onAutoPlayToggleChanged(bool value)
	{
		bAutoPlay = value && GlobalData.getAutoPlayCount() > 0;
	}

	public bool isAutoPlay()
	{
		return bAutoPlay;
	}

	// An item button buys one of its item (a level item goes one level up). Without enough coins
	// the message shows and Yes opens the coin shop.
	public void onBuyButtonClick(int item_id)
	{
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

		DataQueue queue = new DataQueue(255);
		BuyItemPacket packet = new BuyItemPacket();
		packet.send(item_id, GlobalData.getItemData().getLevel(item_id), queue);

		if (queue.GetInt() == 1)
		{
			mMainHandler.updateTopMenu();
		}
		else
		{
			string str = queue.GetString();

			PopupWindowData data = new PopupWindowData(8);
			PopupWindowHandler.getInstance().addWindow(data, (window) =>
			{
				window.GetComponent<YesNoWindowMgr>().set(8, str, null, (script, button) =>
				{
					if (button == YesNoWindowMgr.BUTTON.BUTTON_YES)
					{
						mMainHandler.makeShopWindow(2, false, false, null);
					}
				});
			});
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
