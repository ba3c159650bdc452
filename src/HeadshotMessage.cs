/*
 * Headshot popup that shows combo text, tinted from yellow toward red, and hides itself 60 fixed
 * steps after each Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadshotMessage : MonoBehaviour
{
	private int mCountdown;

    // Update is called once per frame
    void FixedUpdate()
    {
		if (mCountdown > 0) 
		{
			// At zero the object hides; calling Show again restarts the countdown.
			if (--mCountdown == 0) 
			{
				gameObject.SetActive(false);
			}
		}
    }

	public void Show(int combo)
	{
		Text text = GetComponent<Text> ();
		mCountdown = 60;
		gameObject.SetActive(true);
        Color color0 = new Color(1.0f, 1.0f, 0.0f, 1.0f);
        Color color1 = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        if (combo > 1) 
		{
			text.text = "!  " + combo;
		} 
		else 
		{
			text.text = "!";
		}

        // A combo of 5 gives a halfway orange; a combo of 10 or more gives full red.
        text.color = Color.Lerp (color0, color1, Mathf.Min (1.0f, combo / 10.0f));

		GetComponent<Animator> ().SetTrigger ("Top");
	}
}
