/// <summary>
/// Result codes of the shop packets. The buy packet answers 2001 with a message when the coin
/// shop's diamond price cannot be paid; the shop then offers the diamond shop.
/// </summary>
public class NetWork
{
	public enum ERROR_RESULT_CODE
	{
		ERROR_RESULT_CODE_MAX_PURCHASE_RECEIPT = 2001,
	}
}
