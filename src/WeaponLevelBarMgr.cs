/*
 * Shows one level bar as filled or empty by toggling its LevelFull and LevelEmpty children, which
 * are found by name on each call.
 */
using UnityEngine;

public class WeaponLevelBarMgr : MonoBehaviour {
	public void Turn(bool isOn)
	{
		GameObject empty = MainHandlerMgr.GetTransformInChildren(gameObject, "LevelEmpty").gameObject;
		GameObject full = MainHandlerMgr.GetTransformInChildren(gameObject, "LevelFull").gameObject;

		if(isOn)
		{
			empty.SetActive(false);
			full.SetActive(true);
		}
		else
		{
			empty.SetActive(true);
			full.SetActive(false);
		}
	}
}
