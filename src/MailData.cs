/// <summary>
/// Mail reward types. A card that cannot be added is paid as coins by mail, as SaveCardDataPacket
/// does with type 3.
/// </summary>
public class MailData
{
	public static class MAIL_STORAGE
	{
		public const int MISSILE = AssetDefine.TYPE_COIN;
	}
}
