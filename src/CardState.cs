namespace CardState
{
	/// <summary>
	/// Card states under the names the reward list uses; the same numbers as CardDefine.STATE_*.
	/// </summary>
	public class CardState
	{
		public const int ATTENDANCE = CardDefine.STATE_ATTENDANCE_READY;
	}
}
