/// <summary>
/// Asset types of the in-match reward cards, in AssetDefine's numbers (PresentCardMgr and SpriteMgr read them).
/// </summary>
public class AssetDefineNSharedDefine
{
	public enum ASSET
	{
		DIAMOND = AssetDefine.TYPE_DIAMOND,
		COIN = AssetDefine.TYPE_COIN,
		GRENADE = AssetDefine.TYPE_ITEM_GRENADE,
		BULLET_TIME = AssetDefine.TYPE_ITEM_BULLETTIME,
		SHIELD = AssetDefine.TYPE_ITEM_SHIELD,
		CARD_TICKET = AssetDefine.TYPE_TICKET,
		CARD_PREMIUM_TICKET = AssetDefine.TYPE_PREMIUM_TICKET,
		ALL_BULLET = AssetDefine.TYPE_BULLET,
	}
}
