using UnityEngine;

namespace Tools
{
	public static class Curve
	{
		// cubic Bezier curve from p1 to p4 with control points p2 and p3, t from 0 to 1
		public static void Bezier4(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t, out Vector3 result)
		{
			float u = 1.0f - t;
			result = p1 * (u * u * u) + p2 * (3 * u * u * t) + p3 * (3 * u * t * t) + p4 * (t * t * t);
		}
	}
}
