/// <summary>
/// Language ids under the names the game scene uses; the same numbers as OptionDefine.
/// </summary>
public class ApplicationData
{
	/// <summary>
	/// Every value is the OptionDefine constant itself, so the two sets cannot drift apart and
	/// either may be compared with a stored language id.
	/// </summary>
	public static class LANGUAGE
	{
		public const int KO = OptionDefine.LANGUAGE_KR;
		public const int EN = OptionDefine.LANGUAGE_EN;
		public const int JA = OptionDefine.LANGUAGE_JA;
		public const int CN_HANT = OptionDefine.LANGUAGE_CN_HANT;
		public const int ES = OptionDefine.LANGUAGE_ES;
		public const int PT_BR = OptionDefine.LANGUAGE_PT_BR;
		public const int ID = OptionDefine.LANGUAGE_ID;
		public const int ZH_HANS = OptionDefine.LANGUAGE_ZH_HANS;
		public const int IT = OptionDefine.LANGUAGE_IT;
		public const int FR = OptionDefine.LANGUAGE_FR;
		public const int DE = OptionDefine.LANGUAGE_DE;
		public const int TH = OptionDefine.LANGUAGE_TH;
		public const int TR = OptionDefine.LANGUAGE_TR;
		public const int VI = OptionDefine.LANGUAGE_VI;
		public const int HI = OptionDefine.LANGUAGE_HI;
		public const int RU = OptionDefine.LANGUAGE_RU;
	}
}
