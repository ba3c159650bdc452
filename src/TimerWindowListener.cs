/// <summary>
/// Told when a timer window closes.
/// </summary>
public interface TimerWindowListener {
	void onTimerWindowClose(int window_id);
}
