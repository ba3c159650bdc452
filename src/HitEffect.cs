/*
 * Hit light that starts at 35 and is multiplied by 0.8 each physics step (17.92 after three
 * steps), destroying itself on the sixteenth step.
 */
using UnityEngine;

public class HitEffect : MonoBehaviour
{
	float mIntencity;

	int mFrame;
	int mTotalFrame;

	Light mLight;

	void Start()
	{
		mLight = this.GetComponentInChildren<Light>();
		
		mIntencity = 35.0f;
		mLight.intensity = mIntencity;
		
		mFrame = 0;
		mTotalFrame = 15;
	}

	void FixedUpdate()
	{
		if ( mFrame >= mTotalFrame )
		{
			Destroy( this.gameObject );
		}
		else
		{
			mLight.intensity *= 0.8f;
		}
		++mFrame;
	}
}
