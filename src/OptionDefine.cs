/*
 * Numbers sixteen languages from 1 to 16, so 0 matches none, and gives the control and graphic
 * options a limit of 5. The two Chinese ids separate traditional (Hant) and simplified (Hans)
 * script.
 */
using UnityEngine;

public class OptionDefine {
	public const int LANGUAGE_KR = 1;
	public const int LANGUAGE_EN = 2;
	public const int LANGUAGE_JA = 3;
	public const int LANGUAGE_CN_HANT = 4;
	public const int LANGUAGE_ES = 5;
	public const int LANGUAGE_PT_BR = 6;
	public const int LANGUAGE_ID = 7;
	public const int LANGUAGE_ZH_HANS = 8;
	public const int LANGUAGE_IT = 9;
	public const int LANGUAGE_FR = 10;
	public const int LANGUAGE_DE = 11;
	public const int LANGUAGE_TH = 12;
	public const int LANGUAGE_TR = 13;
	public const int LANGUAGE_VI = 14;
	public const int LANGUAGE_HI = 15;
	public const int LANGUAGE_RU = 16;

	public const int MAX_CONTROL = 5;
	public const int MAX_GRAPHIC = 5;
}
