namespace Tools
{
	public static class Rand
	{
		// true percent times in 100 (StaticTools.isProbability)
		public static bool CheckPercent(int percent)
		{
			return StaticTools.isProbability(percent);
		}
	}
}
