/*
 * Writes the shield count as "x N" into its child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShieldCount : MonoBehaviour
{	
	public void SetShieldCount(int count)
	{
		Text text = GetComponentInChildren<Text> ();
		text.text = "x " + count;
	}
}
