/*
 * Fills a card visual from a card id, class level and level. The sprite sheets are loaded before
 * any sprite is looked up in them. A card_id of 0 leaves the visual unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardMgr : MonoBehaviour
{
	[SerializeField]
	private Image BackImage;

	[SerializeField]
	private Image ContentImage;

	[SerializeField]
	private Image FrameImage;

	[SerializeField]
	private Image ClassImage;

	[SerializeField]
	private Image PassiveImage;

	[SerializeField]
	private Text NameLabel;

	[SerializeField]
	private Text LevelLabel;

	[SerializeField]
	private Image DarkImage;

	public void UpdateContent(CardDefine.CARD_ID card_id, int card_level, int level)
	{
		if (card_id != 0)
		{
			// Sheets must be loaded first because GetSpriteByName reads sprites from those sheets.
			// The back and frame sprites come from the same frame sheet.
			LoadCardSprite(card_id, card_level);
			BackImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getCardFramePath(card_level), SpriteMgr.getCardBackName(card_level));
			ContentImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getCardContentPath(card_id), SpriteMgr.getCardContentName(card_id));
			FrameImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getCardFramePath(card_level), SpriteMgr.getCardFrameName(card_level));
			ClassImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getCardClassPath(card_level), SpriteMgr.getCardClassName(card_level));
			setLevel(level);
			NameLabel.text = CardDefine.getCardName(card_id);
			// The passive marker is shown only for cards with a possession effect.
			PassiveImage.gameObject.SetActive(CardDefine.isPossessionEffect(card_id));
			setDark(state: false);
		}
	}

	public void setDark(bool state)
	{
		DarkImage.gameObject.SetActive(state);
	}

	public void setLevel(int level)
	{
		LevelLabel.text = "" + level;
	}

	public void LoadCardSprite(CardDefine.CARD_ID card_id, int class_level)
	{
		SpriteSheetManager.Load(SpriteMgr.getCardClassPath(class_level));
		SpriteSheetManager.Load(SpriteMgr.getCardFramePath(class_level));
		SpriteSheetManager.Load(SpriteMgr.getCardContentPath(card_id));
	}
}
