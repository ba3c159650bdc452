// static 값은 사용신청서에 설정되어있는 게임 고유 ID와 동일
public class Defines {
	// 부여 게임 ID
	public const int GAME_ID = 1332;

	// App명
	public const string APP_NAME = "Pixel Zombie Hunter";

	// URL
	public const string URL_REFUND		   = "http://www.studio.example/refundkr.html";
	public const string URL_REVIEW		   = "market://details?id=com.example.pixelgame";
	public const string URL_FANPAGE		   = "https://www.facebook.com/examplestudiopage";
	public const string URL_VELROVO_DOOR   = "http://rewards.studio.example:33364/GameData/GameReward.aspx";
	public const string URL_VELROVO_ZENDESK_KR = "https://support.studio.example/hc/ko";
	public const string URL_VELROVO_ZENDESK_EN = "https://support.studio.example/hc/en-us";

	// COLOR
	public const int COLOR_WHITE = 0xFFFFFF;
	/// <summary>
	/// These integers pack a color as 0xRRGGBB with red in the high byte and no alpha channel.
	/// </summary>
	public const int COLOR_BLACK = 0x000000;
	public const int COLOR_RED = 0xFF0000;
	public const int COLOR_GREEN = 0x00FF00;
	public const int COLOR_BLUE = 0x0000FF;
	public const int COLOR_YELLOW = 0xFFFF00;
	public const int COLOR_GRAY = 0x808080;
	public const int COLOR_NAVY = 0x000080;
	/// <summary>
	/// Each named color is a triple of R, G and B floats in the 0..1 range, and each BACK triple is
	/// paired with a FRAME triple. Every FRAME channel is lower than its BACK channel, for example
	/// sky blue 0.4156/0.7372/0.9764 against 0.2784/0.6078/0.8745.
	/// </summary>
	public const float COLOR_LIGHTRED_BACK_R = 1f;
	public const float COLOR_LIGHTRED_BACK_G = 0.4235f;
	public const float COLOR_LIGHTRED_BACK_B = 0.4235f;
	public const float COLOR_LIGHTRED_FRAME_R = 0.9372f;
	public const float COLOR_LIGHTRED_FRAME_G = 0.2078f;
	public const float COLOR_LIGHTRED_FRAME_B = 0.2509f;
	public const float COLOR_YELLOW_BACK_R = 0.9607f;
	public const float COLOR_YELLOW_BACK_G = 0.7490f;
	public const float COLOR_YELLOW_BACK_B = 0.2705f;
	public const float COLOR_YELLOW_FRAME_R = 0.945f;
	public const float COLOR_YELLOW_FRAME_G = 0.6274f;
	public const float COLOR_YELLOW_FRAME_B = 0.2274f;
	public const float COLOR_SKYBLUE_BACK_R = 0.4156f;
	public const float COLOR_SKYBLUE_BACK_G = 0.7372f;
	public const float COLOR_SKYBLUE_BACK_B = 0.9764f;
	public const float COLOR_SKYBLUE_FRAME_R = 0.2784f;
	public const float COLOR_SKYBLUE_FRAME_G = 0.6078f;
	public const float COLOR_SKYBLUE_FRAME_B = 0.8745f;
	public const float COLOR_LIGHTGREEN_BACK_R = 0.5529f;
	public const float COLOR_LIGHTGREEN_BACK_G = 0.8156f;
	public const float COLOR_LIGHTGREEN_BACK_B = 0.3372f;
	public const float COLOR_LIGHTGREEN_FRAME_R = 0.4627f;
	public const float COLOR_LIGHTGREEN_FRAME_G = 0.7411f;
	public const float COLOR_LIGHTGREEN_FRAME_B = 0.247f;

	// Bonus
	public const int BONUS_TOTAL_COUNT = 10;

	// 광고 보상 - 타입과 수량
	public const int ADS_REWARD_TYPE = 2;
	/// <summary>
	/// Read together with ADS_REWARD_TYPE: the type code comes from that constant and the amount
	/// from this one.
	/// </summary>
	public const int ADS_REWARD_COUNT = 3;

	/// <summary>
	/// IZH_43 is entry 2 of WeaponDefine.getWeaponIDByDefaultIndex, so
	/// WeaponDefine.getWeaponIndexByID returns 2 for the tutorial weapon.
	/// </summary>
	public const PrefabManager.WEAPON TUTORIAL_WEAPON_ID = PrefabManager.WEAPON.IZH_43;

	// PageID
	public const int PAGE_MAINMENU = 1;
	/// <summary>
	/// Page ids start at 1, so 0 names no page.
	/// </summary>
	public const int PAGE_WEAPON = 2;

	public const int MAX_PLAYER_LEVEL = 99;

	// 상점 제외
	public const int MAX_D_LEVEL_CARD_REWARD = 1000;
	/// <summary>
	/// The caps rise by card class from D to S. Each one doubles the one before it up to A at 8000,
	/// and S stops at 15000 instead of doubling again.
	/// </summary>
	public const int MAX_C_LEVEL_CARD_REWARD = 2000;
	public const int MAX_B_LEVEL_CARD_REWARD = 4000;
	public const int MAX_A_LEVEL_CARD_REWARD = 8000;
	public const int MAX_S_LEVEL_CARD_REWARD = 15000;
}
