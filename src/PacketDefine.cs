/// <summary>
/// Reply codes written first into a packet buffer: 1 for success, and 2000, 2001 and 2002 for
/// errors.
/// </summary>
public class PacketDefine
{
	public const int SUCCESS = 1;

	public const int ERROR_DEFAULT = 2000;

	public const int ERROR_SHORTAGE_DIAMOND = 2001;

	public const int ERROR_SHORTAGE_COIN = 2002;
}
