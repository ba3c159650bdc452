/*
 * Light flash for an explosion: Awake picks a random yaw and sets the child Light to 50, then
 * FixedUpdate fades it linearly to zero over 12 physics steps before destroying the object.
 */
using UnityEngine;

public class ExplosionArea : MonoBehaviour
{
	float mIntencity;

	int mFrame;
	int mTotalFrame;

	Light mLight;

	void Awake()
	{
		mLight = this.GetComponentInChildren<Light>();
		
		transform.localRotation = Quaternion.Euler( 0, Random.Range( 0.0f, 360.0f ), 0 );

		mIntencity = 50.0f;
		mLight.intensity = mIntencity;
		
		mFrame = 0;
		mTotalFrame = 12;
	}

	void FixedUpdate()
	{
		if ( mFrame >= mTotalFrame )
		{
			Destroy( this.gameObject );
		}
		else
		{
			// Example: frame 3 gives 50 * 9 / 12 = 37.5.
			mLight.intensity = mIntencity * (mTotalFrame-mFrame) / mTotalFrame;
		}
		++mFrame;
	}
	
	public void SetLightRange( float range )
	{
		mLight.range = range;
	}
}
