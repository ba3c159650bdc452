/*
 * Shows the level and the percent toward the next level for a level-point value. setLevelPoint
 * jumps to the value, while stepupLevelPoint lets StepupData ease the shown value there over
 * several frames.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class LevelBarMgr : MonoBehaviour {

	[SerializeField]
	Text LevelLabel;
	[SerializeField]
	Text PercentLabel;

	StepupData mData		= null;
	/// <summary>
	/// Starts at -1 so the first Update after Awake writes both labels, even when the value is 0.
	/// </summary>
	long	lPrevPoint		= -1;

	void Awake() {
		mData = new StepupData ();
	}

	public void setLevelPoint(int percent) {
		if(mData != null) {
			mData.set (percent);
		}
	}

	public void stepupLevelPoint(int percent) {
		if(mData != null) {
			mData.stepup (percent);
		}
	}

	void Update () {
		if(mData != null) {
			mData.step();
			if(lPrevPoint != mData.get()) {
				lPrevPoint				= mData.get();
				LevelLabel.text		= LevelPoint.getLevel(lPrevPoint).ToString();
				// A value equal to the total that getTotalPoint returns for 99 shows "MAX" instead
				// of a percent.
				if(LevelPoint.getTotalPoint(99) == lPrevPoint) {
					PercentLabel.text = "MAX";
				} else {
					int p	= LevelPoint.getPercent(((int)lPrevPoint));
					PercentLabel.text	= string.Format("{0}%", p);
				}
			}
		}
	}

}
