/*
 * Shows a present card, with its sprite, an optional count label and its asset type name, all
 * chosen by the present card ID. An ID of 0 leaves the card unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class PresentCardMgr : MonoBehaviour
{
    [SerializeField]
    private Image ContentImage;

    [SerializeField]
    private Text CountLabel;

    [SerializeField]
    private Text NameLabel;

    public void UpdateContent(int present_card_id, string str_count)
    {
        if (present_card_id != 0)
        {
            LoadPresentCardSprite(present_card_id);

            ContentImage.sprite = SpriteSheetManager.GetSpriteByName(
                SpriteMgr.getPresentCardPath(present_card_id),
                SpriteMgr.getPresentCardName(present_card_id)
            );
            if (str_count != null)
            {
                CountLabel.text = str_count;
            }
            else
            {
                // Without a count, the image is moved to y = 20, taking its x and z from this
                // card's own local position.
                Vector3 position = transform.localPosition;
                position.y = 20f;
                ContentImage.transform.localPosition = position;
            }

            TextHelper.SetText(NameLabel, new Vector2(0, -80), new Vector2(200, 100), MenuString.getAssetTypeName(present_card_id), 80, "NanumGothic");
        }
    }

    /// <summary>
    /// A count above zero becomes text such as "x 3"; zero or less passes null and gets the
    /// no-count layout.
    /// </summary>
    public void UpdateContent(int present_card_id, int count)
    {
        string str_count = null;
        if (count > 0)
        {
            str_count = string.Format("x {0}", count);
        }
        UpdateContent(present_card_id, str_count);
    }

    /// <summary>
    /// The sheet is loaded before GetSpriteByName looks up the sprite in it.
    /// </summary>
    private void LoadPresentCardSprite(int present_card_id)
    {
        SpriteSheetManager.Load(SpriteMgr.getPresentCardPath(present_card_id));
    }
}
