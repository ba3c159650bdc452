/*
 * Short-lived bouncing spark. Start picks a life of 10 to 99 physics steps and 2 or 3 floor
 * bounces, and Update points the spark along its XY velocity. FixedUpdate shrinks it over its last
 * five steps and then destroys it. Floor contacts shorten its life by moving the frame counter
 * forward.
 */
using UnityEngine;
using Tools;

public class Spark : PauseableObject
{
	public enum TYPE
	{
		NORMAL,	
		CRITICAL,	
		BARRIER,
		INVALID,
	}

	Rigidbody mRigidbody;
	float mScale;
	float mFrame;
	float mTotalFrame;
	int mBounceCount;
	
	void Start()
	{
		mRigidbody = GetComponent<Rigidbody>(); 
		mScale = 1.0f;
		mFrame = 0;
		mTotalFrame = Random.Range( 10, 100 );
		mBounceCount = Random.Range( 2, 4 );
	}

	void Update()
	{
		transform.rotation = Quaternion.Euler( 0, 0, Tools.Angle.GetAngle360(0, 0, mRigidbody.velocity.x,mRigidbody.velocity.y) );
	}
	
	void FixedUpdate()
	{
		if ( mFrame >= mTotalFrame )
		{
			Destroy( this.gameObject );
		}
		else if ( mFrame > mTotalFrame-5 )
		{
			// Example: total 50, scale 1 and frame 47 give 1 * 3 / 5 = 0.6.
			float inv = mScale * ( ( mTotalFrame-mFrame )/5.0f );
			transform.transform.localScale = new Vector3( inv, inv, 1 );
		}
		++mFrame;
	}
	
	/// <summary>
	/// This is the base size that the final shrink multiplies; z stays 1.
	/// </summary>
	public void SetScale( float scale )
	{
		mScale = scale;
		transform.transform.localScale = new Vector3( mScale, mScale, 1 );
	}

	void OnCollisionEnter( Collision collision )
	{
		if ( collision.gameObject.name.Equals( "Floor" ) )
		{
			// On the last bounce the frame jumps to the start of the five-step shrink, clamped at
			// 0.
			if ( --mBounceCount == 0 )
			{
				if ( mFrame < mTotalFrame-5 )
				{
					mFrame = mTotalFrame-5;
				}
			
				if ( mFrame < 0 )
				{
					mFrame = 0;
				}
			}
		}
	}
	
	void OnCollisionStay( Collision collision )
	{
		if ( collision.gameObject.name.Equals( "Floor" ) )
		{
			// Resting on the floor leaves at most 20 steps of life.
			if ( mFrame < mTotalFrame-20 )
			{
				mFrame = mTotalFrame-20;
			}
		
			if ( mFrame < 0 )
			{
				mFrame = 0;
			}
		}
	}
	
}
