/*
 * Shows one currency count as a comma-formatted label, and its plus button opens the shop window
 * for shop_type. setType has to run first because it creates the StepupData. After that, setCount
 * jumps straight to a value, and stepupCount lets Update move the label toward it a little each
 * frame.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class AssetBarMgr : MonoBehaviour {

	[SerializeField]
	Text mCountLabel;
	[SerializeField]
	int shop_type;

	[SerializeField]
	Button PlusButton;

	MainHandlerMgr mMainHandlerMgr	= null;
	StepupData	   mData		= null;

	long	lPrevCount		= 0;

	void Awake() {
		if(GameObject.Find("MainHandler") != null) {
			mMainHandlerMgr	= GameObject.Find("MainHandler").GetComponent<MainHandlerMgr>();
		}
	}

	public void onPlusButtonClick() {
		if(mMainHandlerMgr != null) {
			mMainHandlerMgr.makeShopWindow (shop_type, false, false);
		}
	}

	public void setType(int type) {
		if (type == TopMenuMgr.TYPE_BASIC_NO_PLUS_BUTTON) {
			PlusButton.gameObject.SetActive (false);
		} else {
			PlusButton.gameObject.SetActive (true);
		}

		// Created once and kept across later setType calls, so setCount or stepupCount calls made
		// before the first setType are ignored.
		if(mData == null) mData = new StepupData();
	}

	public void setCount(long count) {
		if(mData != null) {
			mData.set (count);
		}
	}

	public void stepupCount(long count) {
		if(mData != null) {
			mData.stepup (count);
		}
	}

	void Update () {
		if(mData != null) {
			mData.step();
			// The label is rewritten only when the shown value differs from the last value
			// written.
			if(lPrevCount != mData.get()) {
				mCountLabel.text		= StaticTools.getNumberCommaString(mData.get());
				mCountLabel.color		= new Color(1.0f, 1.0f, 1.0f);
				lPrevCount			= mData.get();
			}
		}
	}

}
