using UnityEngine;

/// <summary>
/// 48 hours in milliseconds, which is 172,800,000. The product still fits in int.
/// </summary>
public class MailDefine {
	// 메일 만료일
	public const long MAIL_LIMITDAYS = 48*3600*1000;
}
