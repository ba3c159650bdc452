/*
 * Keeps one progress-bar instance made from the Prefabs/ProgressBar resource under the parent
 * given to SetProgressBar, so SetProgressBar should be called before makeProgressBar.
 */
using UnityEngine;

/// <summary>
/// 프로그레스 매니저
/// </summary>
public class ProgressManager : MonoBehaviour
{
	#region Public Variables
	private static UnityEngine.Transform mParent = null;

	public static GameObject mProgressBar = null;
	#endregion

	#region protected Variables
	#endregion

	#region Private Variables
	#endregion

	// Use this for initialization
	public static void SetProgressBar (Transform parent)
	{
		mParent = parent;
	}

	public static void makeProgressBar ()
	{
		// Repeated calls reuse the existing instance while it still exists.
		if (mProgressBar == null)
		{
			mProgressBar = Instantiate (Resources.Load ("Prefabs/ProgressBar") as GameObject, mParent); ;
			mProgressBar.SetActive (true);
		}
	}

	public static void destoryProgressBar ()
	{
		// Destroy takes effect at the end of the frame. After that, Unity's null comparison treats
		// the object as null, so makeProgressBar can create a new one.
		Destroy (mProgressBar);
	}
}
