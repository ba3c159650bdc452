/*
 * Records the Escape press on whichever object with this component last saw it. Check then invokes
 * that object's Button onClick once and clears the record.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BackButtonMgr : MonoBehaviour
{
	private static GameObject sLastBackButton = null;
	private static int sCount = 0;

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			sLastBackButton = this.gameObject;
			sCount++;
		}
	}

	public static bool Check()
	{
		bool ret = false;
		// Returns true only if a press was recorded since the last Clear, and clears the record
		// even when the object has no Button.
		if (null != sLastBackButton) {            
			if (0 < sCount) {
                GameObject backButton = sLastBackButton;

				if (null != backButton.GetComponent<Button> ()) {
					if (null != backButton.GetComponent<Button> ().onClick) {
						backButton.GetComponent<Button> ().onClick.Invoke ();
					}
				}

				ret = true;
			}

			Clear ();
		}

		return ret;
	}

	public static void Clear()
	{
		sCount = 0;
		sLastBackButton = null;
	}
}
