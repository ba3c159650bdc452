namespace Tools
{
	// angles in degrees on a plane whose y grows downward (the screen with y flipped, or world x and -z):
	// 0 is up (-y), 90 is right (+x), turning clockwise, so world x and -z give Unity's y rotation
	public static class Angle
	{
		// direction from (x1, y1) to (x2, y2), 0..360
		public static float GetAngle360(float x1, float y1, float x2, float y2)
		{
			float angle = (float)(System.Math.Atan2(x2 - x1, y1 - y2) * 180.0 / System.Math.PI);
			if (angle < 0)
				angle += 360;
			return angle;
		}

		// the shortest turn from one angle to another, -180..180
		public static float GetAngleChange(float from, float to)
		{
			float change = (to - from) % 360;
			if (change > 180)
				change -= 360;
			else if (change < -180)
				change += 360;
			return change;
		}

		// x of the point at this angle and distance (GetAngle360 of it gives the angle back)
		public static float GetArcX(float angle, float distance)
		{
			return (float)(System.Math.Sin(angle * System.Math.PI / 180.0) * distance);
		}

		// y of the point at this angle and distance
		public static float GetArcY(float angle, float distance)
		{
			return (float)(-System.Math.Cos(angle * System.Math.PI / 180.0) * distance);
		}

		public static float GetDistance(float x1, float y1, float x2, float y2)
		{
			float dx = x2 - x1;
			float dy = y2 - y1;
			return (float)System.Math.Sqrt(dx * dx + dy * dy);
		}
	}
}
