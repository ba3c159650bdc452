/*
 * Removes its own GameObject on the 31st fixed step after it appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyDamageNumber : MonoBehaviour
{
	private int mFrame;

    void FixedUpdate()
    {
		if (mFrame++ >= 30) 
		{
			Destroy (this.gameObject);
		}
    }
}
