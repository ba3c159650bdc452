/*
 * Lays out the top menu for one of three types and feeds GlobalData level, coin and diamond values
 * into child bars found by name. setType chooses which children show, shifts the left edge, passes
 * the type to both currency bars and refreshes the mail mark. Each set method makes its bar jump
 * to the current value, and each stepup method lets the bar ease there over frames. The button
 * handlers play the select sound and open the mail, option or more-games windows.
 */
using System.Collections;
using UnityEngine;

public class TopMenuMgr : MonoBehaviour {

	public const int TYPE_ALL						= 0;
	public const int TYPE_BASIC						= 1;
	public const int TYPE_BASIC_NO_PLUS_BUTTON		= 2;

	MainHandlerMgr mMainHandler;

	/// <summary>
	/// Remembered so that setMark without an argument can reuse it; it stays 0 (TYPE_ALL) until
	/// setType is first called.
	/// </summary>
	int iCurrentType;

	void Start() {
		mMainHandler = MainHandlerMgr.getInstance();

		Transform transform = MainHandlerMgr.GetTransformInChildren (gameObject, "MoreGameButton");
		transform.gameObject.SetActive(false);
	}

	public void setType(int type) {
		iCurrentType = type;

		GameObject LevelBar		= MainHandlerMgr.GetTransformInChildren(gameObject, "LevelBar").gameObject;
		GameObject buttonGroup	= MainHandlerMgr.GetTransformInChildren(gameObject, "Buttons").gameObject;
		// The two basic types hide the level bar and buttons and move the left edge to 100.
		// TYPE_ALL shows them with an offset of 0. Any other value leaves the layout alone but is
		// still passed on below.
		if(type == TYPE_BASIC || type == TYPE_BASIC_NO_PLUS_BUTTON) {
			LevelBar.SetActive(false);
			buttonGroup.SetActive(false);

			RectTransform rt = GetComponent<RectTransform>();
			Vector3 offsetMin = rt.offsetMin;
			offsetMin.x = 100;
			rt.offsetMin = offsetMin;
		} else if(type == TYPE_ALL) {
			LevelBar.SetActive(true);
			buttonGroup.SetActive(true);

			RectTransform rt = GetComponent<RectTransform>();
			Vector3 offsetMin = rt.offsetMin;
			offsetMin.x = 0;
			rt.offsetMin = offsetMin;
		}
		// The currency bars hide their plus button only for TYPE_BASIC_NO_PLUS_BUTTON. This call
		// also creates their StepupData, which setCount and stepupCount need.
		MainHandlerMgr.GetTransformInChildren(gameObject, "CoinBar").gameObject.GetComponent<AssetBarMgr>().setType(type);
		MainHandlerMgr.GetTransformInChildren(gameObject, "DiamondBar").gameObject.GetComponent<AssetBarMgr>().setType(type);

		setMark(type);
	}

	public void onMailButtonClick() {
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

		if(mMainHandler != null) {
			mMainHandler.setTopMenuType(1);
			mMainHandler.makeMailWindow();
		}
	}

	public void onMoreGameButtonClick() {
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        StartCoroutine(MoreGame());
	}

    public IEnumerator MoreGame()
    {
		// 네이티브 로드
        yield return StartCoroutine(MoreGameManager.Instance.Initialize());
		// 리스트가 없으면 마켓이동
        if (MoreGameManager.Instance.moreGamePackages.Count <= 0)
        {
			// An empty package list opens OpenMoregame instead of showing a popup.
			PlatformToolsManager.Instance.OpenMoregame();
		}
        else
        {
			PopupWindowData popupData = new PopupWindowData(13);
			PopupWindowHandler.getInstance().addWindow(popupData, 
				(GameObject window) =>
				{
					// The close callback first removes the popup by its index, then calls destory
					// on the page manager.
					window.GetComponent<MoreGamePageManager>().SetMoreGame(()=>{
						PopupWindowHandler.getInstance().deleteWindow(popupData.iIndex);
						window.GetComponent<MoreGamePageManager>().destory();
					});
				}
			);
		}
    }

	public void onOptionButtonClick() {
		GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

		if(mMainHandler != null) {
			mMainHandler.makeOptionWindow();
		}
	}

	public void setLevel() {
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "LevelBar").gameObject;
		if(obj != null) {
			// The cast drops any fractional part of the level point, so 12.7 becomes 12.
			int nLevel	= (int)GlobalData.getLevelPoint();
			obj.GetComponent<LevelBarMgr>().setLevelPoint(nLevel);
		}
	}

	public void stepupLevel() {
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "LevelBar").gameObject;
		if(obj != null) {
			int nLevel	= (int)GlobalData.getLevelPoint();
			obj.GetComponent<LevelBarMgr>().stepupLevelPoint(nLevel);
		}
	}

	public void setCoinCount()
	{
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "CoinBar").gameObject;
		long nCoin		= GlobalData.getCoinCount();
		
		// Jumps the coin bar straight to the current coin count.
		obj.GetComponent<AssetBarMgr>().setCount(nCoin);
	}
	
	public void stepupCoinCount()
	{
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "CoinBar").gameObject;
		long nCoin		= GlobalData.getCoinCount();
		
		// Lets the coin bar ease from its shown value toward the new count.
		obj.GetComponent<AssetBarMgr>().stepupCount(nCoin);
	}
	
	public void setDiamondCount()
	{
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "DiamondBar").gameObject;
		long nDia		= GlobalData.getDiamondCount();
		
		obj.GetComponent<AssetBarMgr>().setCount(nDia);
	}
	
	public void stepupDiamondCount()
	{
		GameObject obj	= MainHandlerMgr.GetTransformInChildren(gameObject, "DiamondBar").gameObject;
		long nDia		= GlobalData.getDiamondCount();
		
		obj.GetComponent<AssetBarMgr>().stepupCount(nDia);
	}

	public void setMark() {
		setMark (iCurrentType);
	}

	public void setMark(int type) {
		// Nothing changes until the tutorial ends, so the mark keeps its state during the
		// tutorial.
		if (!GlobalData.getTutorialHandler().isTutorialEnd()) {
			return;
		}
		bool hasMail = false;
		// The mark shows only for TYPE_ALL with at least one mail; every other type clears it.
		if (type == TYPE_ALL && GlobalData.getMailData().getCount() > 0) {
			hasMail = true;
		}
		MainHandlerMgr.GetTransformInChildren(gameObject, "MailButton").gameObject.GetComponent<MarkMgr>().set(hasMail, true);
	}

    
}
