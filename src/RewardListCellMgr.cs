/*
 * One row of a reward list. The first set overload shows a sprite for an asset type. The second
 * places a card instance inside the icon slot and hides the icon image behind it.
 */
using UnityEngine;
using UnityEngine.UI;


public class RewardListCellMgr : MonoBehaviour {
	[SerializeField]
	private Image IconImge;
	[SerializeField]
	private Text TextMessage;

	private GameObject mCard;

	public void set( int icon_type , string str_msg ) {
		IconImge.sprite = SpriteSheetManager.GetSpriteByName( SpriteMgr.getAssetPath(icon_type) , SpriteMgr.getAssetName(icon_type) );
		TextMessage.text = str_msg;
	}

	public void set( CardDataUnit card_data, string str_msg) {
		GameObject card = Resources.Load("Prefabs/Card/Card") as GameObject;
		mCard = GameObject.Instantiate(card, IconImge.transform);

		CardDefine.CARD_ID card_id = card_data.getCardID();
		int class_level = card_data.getClassLevel();
		int level = card_data.getLevel();
		mCard.GetComponent<CardMgr>().UpdateContent(card_id, class_level, level);
		// Scales the card from 159 units wide to fit the icon slot minus an 8-unit margin. A slot
		// 167 wide gives (167-8)/159 = 1.0.
		float scale = (IconImge.GetComponent<RectTransform>().sizeDelta.x - 8.0f) / 159.0f;
		mCard.transform.localScale = new Vector2(scale, scale);
		mCard.SetActive(true);
		// Alpha 0 keeps the slot's Image but makes it invisible, so only the card shows.
		IconImge.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

		TextMessage.text = str_msg;
	}
}
