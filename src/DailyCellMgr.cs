/*
 * Fills one attendance cell with a day label, reward icon, count and completion image. The icon is
 * looked up by a path and a name from two parallel switches on reward type. Both switches cover
 * the same six types.
 */
using UnityEngine;
using UnityEngine.UI;


public class DailyCellMgr : TableViewCell<DailyCellData> {

	[SerializeField]
	private Image RewardIconImage;
	[SerializeField]
	private Text RewardCountLabel;
	[SerializeField]
	private Text DayLabel;
	[SerializeField]
	private GameObject CompleteImage;

	public float CELL_WIDTH = 200f;
	public float CELL_HEIGHT = 280f;

	private DailyCellData mDailyCellData;

	override public void UpdateContent (DailyCellData itemData)
	{
		mDailyCellData = itemData;
		
		// The index is zero-based and the label is one-based, so index 2 replaces "*00" with "3".
		int day = itemData.getIndex () + 1;
		string day_str = MenuString.loadText (19, 0);
		DayLabel.text = day_str.Replace ("*00", day.ToString ());
		
		RewardIconImage.sprite = SpriteSheetManager.GetSpriteByName( getRewardSpritePath(itemData.getRewardType ()),getRewardSpriteName (itemData.getRewardType ()));
		RewardCountLabel.text = string.Format("x {0}", itemData.getRewardCount ());
		
		int state = itemData.getState ();
		// Only state 1 (upcoming days) hides the complete image; past (-1) and today (0) both show
		// it.
		if (state == 1)
		{
			CompleteImage.SetActive (false);
			
		}
		else
		{
			CompleteImage.SetActive (true);
		}
	}

    //! 출석 보상 이미지 경로
	private string getRewardSpritePath(int reward_type)
	{
		// Must list the same types as getRewardSpriteName; DailyWindowMgr loads the sprites for
		// exactly these types.
		switch (reward_type)
		{
			case 2:
				return SpriteMgr.getAssetPath (2);
			case 3:
				return SpriteMgr.getAssetPath (3);
			case 17:
                return SpriteMgr.getPresentCardPath (17);
			case 18:
                return SpriteMgr.getPresentCardPath (18);
            case 50:
                return SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.KSG_15);
            case 51:
                return SpriteMgr.getWeaponSpritePath (PrefabManager.WEAPON.FAMAS_F1);
		}
		// Any type outside the six cases gives null for both path and name.
		return null;
	}

    //! 출석 보상 이미지 파일 이름
	private string getRewardSpriteName(int reward_type)
	{
		switch (reward_type)
		{
			case 2:
				return SpriteMgr.getAssetName (2);
			case 3:
				return SpriteMgr.getAssetName (3);
			case 17:
                return SpriteMgr.getPresentCardName (17);
			case 18:
                return SpriteMgr.getPresentCardName (18);
            case 50:
                return SpriteMgr.getWeaponSpriteName (PrefabManager.WEAPON.KSG_15);
            case 51:
                return SpriteMgr.getWeaponSpriteName (PrefabManager.WEAPON.FAMAS_F1);
		}
		return null;
	}
}
