/// <summary>
/// Told when the receive button of a mail cell is pressed.
/// </summary>
public interface MailCellListener {
	void onRecvMail(int index);
}
