/*
 * Wave banner that shows the wave number with a "Center" animation and hides itself after 60 fixed
 * steps.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveMessage : MonoBehaviour
{
    private int mCountdown;

    // Update is called once per frame
    void FixedUpdate()
    {
		if (mCountdown > 0) 
		{
			if (--mCountdown == 0) 
			{
				gameObject.SetActive(false);
			}
		}
    }

	public void Show(int wave)
	{
		// Each Show resets the countdown, so a new wave restarts the full 60 steps.
		mCountdown = 60;
		gameObject.SetActive(true);
		GetComponent<Text> ().text = "@ " + wave;
		GetComponent<Animator> ().SetTrigger ("Center");
	}
}
