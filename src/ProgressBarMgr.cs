using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 프로그레스 바 관리
/// </summary>
public class ProgressBarMgr : MonoBehaviour
{
	#region Public Variables
	[SerializeField]
	private int timeToComplete = 3;

	// Assign this to your radial sprite
	[SerializeField]
	private Image BarImage;
	#endregion

	// Use this for initialization
	private void Start ()
	{
		StartCoroutine (RadialProgress(timeToComplete));
	}

	/// <summary>
	/// Loops forever, filling the image over time seconds and then restarting at 0; with time 3 it
	/// adds a third per second. It moves to the last sibling every frame so it stays drawn on top.
	/// </summary>
	private IEnumerator RadialProgress (float time)
	{
		var rate = 1 / time; // calculate rate from the timeToComplete variable
		var i = 0.0f;

		while (true)
		{
			i += Time.deltaTime * rate;
			if (BarImage != null)
				BarImage.fillAmount = i;
			transform.SetAsLastSibling ();
			if (i > 1.0f)
				i = 0.0f;
			yield return 0;
		}
	}
}
