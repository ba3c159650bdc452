/// <summary>
/// Told when a timer added through TimerMonoBehaviour.addTimer runs out.
/// </summary>
public interface TimerListener {
	void onTimer(int timer_id);
}
