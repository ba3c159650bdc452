/// <summary>
/// Told when a reward window closes.
/// </summary>
public interface RewardWindowListener {
	void onRewardWindowClose(int window_id);
}
