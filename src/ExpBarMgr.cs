/*
 * Fills an exp bar image to show a card's exp as a share of the exp for its class level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpBarMgr : MonoBehaviour
{
    private Image mBarImage;


    public void updateBar(CardDataUnit card_data)
    {
        mBarImage = MainHandlerMgr.GetTransformInChildren(gameObject, "BarImage").gameObject.GetComponent<Image>();

        int max_exp = CardLevelData.getExpByClassLevel(card_data.getClassLevel());
        int current_exp = card_data.getExp();

        // For example, 50 exp out of 200 gives (1/200) * 50 = 0.25.
        mBarImage.fillAmount = (1f / max_exp) * current_exp;
    }
}
