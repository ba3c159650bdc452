/*
 * Card detail window for a card with no save entry: setCardID shows the card dimmed at class level
 * 4, level 40, with the description for those levels and a title. The back button destroys the
 * window.
 */
using UnityEngine;
using UnityEngine.UI;

public class Card1WindowMgr : MonoBehaviour {
    [SerializeField]
    private Text CardExplainLabel;

    public void setCardID(CardDefine.CARD_ID card_id)
    {
        GameObject frontCardImage = MainHandlerMgr.GetTransformInChildren(this.gameObject, "CardBackImage").gameObject;

        GameObject cardPrefab = Resources.Load("Prefabs/Card/Card") as GameObject;
        GameObject cardPrefabInstance = Instantiate(cardPrefab, frontCardImage.transform);
        // Fixed values for this preview; the same pair feeds the description, so the picture and
        // the text agree.
        int class_level = 4;
        int level = 40;

        CardMgr cardMgr = cardPrefabInstance.GetComponent<CardMgr>();
        cardMgr.UpdateContent(card_id, class_level, level);
        cardMgr.setDark(true);

        // Fits the card to its frame: the frame width minus 8, divided by 159; e.g. a frame 167
        // wide gives 1.0, one 326 wide gives 2.0.
        float buffer = (frontCardImage.GetComponent<RectTransform>().sizeDelta.x - 8) / 159;

        cardPrefabInstance.transform.localScale = new Vector2(buffer, buffer);
        cardPrefabInstance.SetActive(true);

        // 卡片说明
        CardExplainLabel.text = MenuString.getCardText(card_id, class_level, level);

        // 标题
        Text titleLabel = MainHandlerMgr.GetTransformInChildren(this.gameObject, "TitleLabel").GetComponent<Text>();
        TextHelper.SetText(titleLabel, new Vector2(0,10), new Vector2(200, 100), "满级卡片", 80, "NanumGothic");
    }

    public void onBackButtonClick()
    {
        Destroy(this.gameObject);
    }
}
