/// <summary>
/// Reward types the mission, stage and weapon tables return, in AssetDefine's numbers
/// (RewardSaveData.saveReward pays 2 as diamonds and 3 as coins).
/// </summary>
public class RewardDefine
{
	public const int DIAMOND = AssetDefine.TYPE_DIAMOND;
	public const int COIN = AssetDefine.TYPE_COIN;
}
