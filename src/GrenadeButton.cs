/*
 * Shows the grenade count on the button and dims the button to 40% opacity when the count is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class GrenadeButton : MonoBehaviour
{	
	public void SetGrenadeCount(int count)
	{
		Text text = GetComponentInChildren<Text> ();
		text.text = "" + count;
		if (count == 0) 
		{
			GetComponent<CanvasGroup>().alpha = 0.4f;
		} 
		else 
		{
			GetComponent<CanvasGroup>().alpha = 1.0f;
		}
	}
}
