/*
 * Moves a point along a four-point Bezier curve over a fixed number of frames: Step advances the
 * frame up to the total, and GetPoint evaluates Tools.Curve.Bezier4 at frame divided by total.
 */
using UnityEngine;

public class EffectCurve
{
	Vector3 mP1;
	Vector3 mP2;
	Vector3 mP3;
	Vector3 mP4;
	
	int mFrame;
	int mTotalFrame;
	
	public EffectCurve( Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, int totalframe )
	{
		mP1 = new Vector3( p1.x, p1.y, p1.z );
		mP2 = new Vector3( p2.x, p2.y, p2.z );
		mP3 = new Vector3( p3.x, p3.y, p3.z );
		mP4 = new Vector3( p4.x, p4.y, p4.z );
		
		mFrame = 0;
		mTotalFrame = totalframe;
	}
	
	public void Release()
	{
				
	}
	
	public void Step()
	{
		if ( mFrame < mTotalFrame )
		{
			++mFrame;
		}
	}
	
	public void SetFrame( int frame )
	{
		mFrame = frame;
	}
	
	public Vector3 GetPoint()
	{
		return GetPoint( mFrame );
	}

	public Vector3 GetPoint( int frame )
	{
		// When the stored frame has reached the total, the result is Vector3.zero, not the end
		// point; this also covers a total of 0 before the division.
		if ( mFrame >= mTotalFrame )
		{
			return Vector3.zero;
		}
		
		// Example: frame 5 of 20 gives parameter 0.25.
		float c = (float)frame/(float)mTotalFrame;
		
		Vector3 res = new Vector3();
		Tools.Curve.Bezier4( mP1, mP2, mP3, mP4, c, out res );
		return res;
	}
}
