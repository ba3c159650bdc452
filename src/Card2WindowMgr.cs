/*
 * Card detail window for a card the player has: setCardID places two copies of the same card side
 * by side, the first at the saved class level and level, the second at class level 4, level 40,
 * each with the description for its levels and a title. Both copies use one scale worked out from
 * the first frame. The back button destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Card2WindowMgr : MonoBehaviour {
    [SerializeField]
    private Text Card1ExplainLabel;
    [SerializeField]
    private Text Card2ExplainLabel;

    public void setCardID(CardDefine.CARD_ID card_id, CardDataUnit card_data)
    {
        GameObject frontCardImage = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Card1BackImage").gameObject;

        GameObject cardPrefab = Resources.Load("Prefabs/Card/Card") as GameObject;
        GameObject cardPrefabInstance = Instantiate(cardPrefab, frontCardImage.transform);
        // card_data must not be null; CardBookMgr opens this window only when a save entry exists.
        int class_level = card_data.getClassLevel();
        int level = card_data.getLevel();

        CardMgr cardMgr = cardPrefabInstance.GetComponent<CardMgr>();
        cardMgr.UpdateContent(card_id, class_level, level);
        cardMgr.setDark(false);

        float buffer = (frontCardImage.GetComponent<RectTransform>().sizeDelta.x - 8) / 159;

        cardPrefabInstance.transform.localScale = new Vector2(buffer, buffer);
        cardPrefabInstance.SetActive(true);

        Card1ExplainLabel.text = MenuString.getCardText(card_id, class_level, level);


        // The locals are reused for the second card, and they are overwritten only after the first
        // card and its description have been set.
        class_level = 4;
        level = 40;

        frontCardImage = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Card2BackImage").gameObject;

        GameObject cardPrefabInstance2 = Instantiate(cardPrefab, frontCardImage.transform);
        CardMgr cardMgr2 = cardPrefabInstance2.GetComponent<CardMgr>();
        cardMgr2.UpdateContent(card_id, class_level, level);
        cardMgr2.setDark(false);

        // Reuses the scale from Card1BackImage, so both frames are expected to have the same
        // width.
        cardPrefabInstance2.transform.localScale = new Vector2(buffer, buffer);
        cardPrefabInstance2.SetActive(true);

        Card2ExplainLabel.text = MenuString.getCardText(card_id, class_level, level);

        // 标题
        Text card1_titleLabel = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Card1TitleLabel").GetComponent<Text>();
        // The two titles sit at x -300 and x 150, one for each card.
        TextHelper.SetText(card1_titleLabel, new Vector2(-300,10), new Vector2(200, 120), "持有卡片", 80, "NanumGothic");

        Text card2_titleLabel = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Card2TitleLabel").GetComponent<Text>();
        TextHelper.SetText(card2_titleLabel, new Vector2(150,10), new Vector2(200, 120), "满级卡片", 80, "NanumGothic");
    }

    public void onBackButtonClick()
    {
        Destroy(this.gameObject);
    }
}
