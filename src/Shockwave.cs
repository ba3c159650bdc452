/*
 * Growing ring record: Init sets the centre, the starting size and the growth per step.
 * FixedUpdate adds the growth until the size reaches 1.5, then destroys the object.
 */
using UnityEngine;

public class Shockwave : MonoBehaviour
{
	float mX;
	float mY;
	float mSpeed;
	
	float mSize;
	
	void FixedUpdate()
	{
		if ( mSize >= 1.5f )
		{
			Destroy( this.gameObject );
			return;
		}
		
		mSize += mSpeed;
	}
	
	public void Init( float x, float y, float size, float speed )
	{
		mX = x;
		mY = y;
		mSpeed = speed;
		
		mSize = size;

		// A zero or negative speed becomes 0.001, so the size keeps growing and the object is
		// eventually destroyed.
		if ( mSpeed <= 0 )
		{
			mSpeed = 0.001f;
		}
	}
	
	public float GetX()
	{
		return mX;
	}
	public float GetY()
	{
		return mY;
	}
	public float GetSize()
	{
		return mSize;
	}
}
