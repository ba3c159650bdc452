/*
 * Reusable muzzle flash: Start hides it. On shows it for a given number of physics steps, facing
 * the main camera with its light at 4. FixedUpdate sets a new random roll and dims the light by
 * 0.7 each step until the countdown runs out.
 */
using UnityEngine;

public class MuzzleFlash : MonoBehaviour
{
	int mFrameCountdown;
	Light mLight;

	void Start()
	{
		mLight = this.GetComponentInChildren<Light>();
		
		this.gameObject.SetActive( false );
	}

	public void On( int frame )
	{
		mFrameCountdown = frame;
		
		// Turning it off and then on runs the object's disable and enable path even when it is
		// already active.
		this.gameObject.SetActive( false );
		this.gameObject.SetActive( true );
		transform.localRotation = Quaternion.Euler( 0, 0, Random.Range( 0f, 360f ) );
		transform.LookAt( GameProcess.GetInstance().GetMainCamera().transform );
		mLight.intensity = 4.0f;
		mLight.gameObject.transform.localPosition = new Vector3( 0, 1.0f, 0 );
		
	}
	
	/**
	 * FixedUpdate
	 */
	void FixedUpdate()
	{
		transform.localRotation = Quaternion.Euler( 0, 0, Random.Range( 0f, 360f ) );
		mLight.intensity *= 0.7f;
		// Example: On(3) makes the checks see 3, 2, 1 and then 0, so the flash hides on the fourth
		// step.
		if ( mFrameCountdown-- <= 0 )
		{
			this.gameObject.SetActive( false );
		}
	}
}
