/*
 * Shows a one-shot animated effect: Play turns it on, fires the animator's Play trigger and adds a
 * random yaw, and FixedUpdate hides it again.
 */
using UnityEngine;

public class BulletTimeShot : MonoBehaviour
{
	Animator mAnimator;
	
	int mFrame;

	void Awake()
	{
		mAnimator = GetComponent<Animator>();
	}
	
	public void Play()
	{
		this.gameObject.SetActive( true );
		mFrame = 0;
		mAnimator.SetTrigger( "Play" );

		transform.Rotate( 0, Random.Range(0,360), 0 );
	}

	void FixedUpdate()
	{
		// The post-increment check first passes at 11, so the object hides on the twelfth physics
		// step after Play.
		if ( mFrame++ > 10 )
		{
			this.gameObject.SetActive( false );
		}
	}
}
