/// <summary>
/// Ids of the reward icons SpriteMgr draws. The callers pass reward types, so each id is the
/// AssetDefine number of its reward. The weapon and equipment-card pictures are the match's grenade
/// and bullet time cards (52 is the bullet card, written bare in SpriteMgr).
/// </summary>
public class GotchaPresentData
{
	public const int CLASS_ID_DIA = AssetDefine.TYPE_DIAMOND;
	public const int CLASS_ID_COIN = AssetDefine.TYPE_COIN;
	public const int CLASS_ID_AD = AssetDefine.TYPE_ADS;
	public const int CLASS_ID_CRITICAL_UP = AssetDefine.TYPE_ITEM_CRITICAL;
	public const int CLASS_ID_EXP_UP = AssetDefine.TYPE_ITEM_EXPUP;
	public const int CLASS_ID_SHIELD = AssetDefine.TYPE_ITEM_SHIELD;
	public const int CLASS_ID_MAGAZINE = AssetDefine.TYPE_ITEM_MAGAZINE;
	public const int CLASS_ID_PRESENT1 = AssetDefine.TYPE_TICKET;
	public const int CLASS_ID_PRESENT2 = AssetDefine.TYPE_PREMIUM_TICKET;
	public const int CLASS_ID_TICKET = AssetDefine.TYPE_AUTOPLAY;	// "auto_ticket"
	public const int CLASS_ID_CARD = AssetDefine.TYPE_CARD;
	public const int CLASS_ID_WEAPON = AssetDefine.TYPE_ITEM_GRENADE;
	public const int CLASS_ID_EQUIPMENT_CARD = AssetDefine.TYPE_ITEM_BULLETTIME;
}
