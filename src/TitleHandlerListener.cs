/// <summary>
/// Told when the title handler reaches a state (TITLE_FINISH).
/// </summary>
public interface TitleHandlerListener {
	void onTitleHandler(int state);
}
