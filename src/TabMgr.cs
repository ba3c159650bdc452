/*
 * Keeps the Toggle and the "TabOn" and "TabOff" children in step, so exactly the child that
 * matches the given state is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabMgr : MonoBehaviour
{
	private GameObject	mTabOff;
	private GameObject	mTabOn;

	void Awake()
	{
		mTabOff = MainHandlerMgr.GetTransformInChildren(gameObject, "TabOff").gameObject;
		mTabOn = MainHandlerMgr.GetTransformInChildren(gameObject, "TabOn").gameObject;
	}

	public void OnTabStateChanged(bool value)
	{
		GetComponent<Toggle>().isOn = value;

		if (value) {
			// Either child may be absent; a missing one is skipped and the other still switches.
			if (mTabOff != null) {
				mTabOff.SetActive (false);
			}

			if (mTabOn != null) {
				mTabOn.SetActive (true);
			}
		} else {
			if (mTabOff != null) {
				mTabOff.SetActive (true);
			}

			if (mTabOn != null) {
				mTabOn.SetActive (false);
			}
		}
	}
}
