/*
 * Destroys its object on the thirteenth physics step, when the pre-increment count reaches 12.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
	int mFrame;

	void Start()
	{
		
	}
	
	void FixedUpdate()
	{
		if ( mFrame++ >= 12 )
		{
			Destroy( this.gameObject );
		}
	}
}
