/// <summary>
/// What a store action gives, in AssetDefine's numbers (MenuString.getAssetString).
/// </summary>
public class StoreMgr
{
	public enum SUB_ACTION
	{
		DIAMOND = AssetDefine.TYPE_DIAMOND,
	}
}
