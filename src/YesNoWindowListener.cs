/// <summary>
/// Told which button of a yes/no window was pressed.
/// </summary>
public interface YesNoWindowListener {
	void onYesClick(int window_id);
	void onNoClick(int window_id);
}
