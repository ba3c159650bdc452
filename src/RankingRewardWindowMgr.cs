/*
 * Wires the window's child BackButton so that a click asks the MainHandler object's MainHandlerMgr
 * to destroy the reward window. Both lookups run once, in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingRewardWindowMgr : MonoBehaviour {

	private MainHandlerMgr	mMainHandler;
	private GameObject		mBackButton;
	
	void Awake () {
		mMainHandler = GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
		
		mBackButton = MainHandlerMgr.GetTransformInChildren(this.gameObject, "BackButton").gameObject;
		mBackButton.GetComponent<Button>().onClick.AddListener(new UnityEngine.Events.UnityAction(() => {
			mMainHandler.destroyRewardWindow();
		}));
	}
}
