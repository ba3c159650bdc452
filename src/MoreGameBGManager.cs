/*
 * Turns MoreGameManager's main background texture into a full-size, center-pivoted sprite and
 * assigns it to this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGameBGManager : MonoBehaviour
{
    public void SetMoreGame()
    {
        Rect rect = new Rect(0, 0, MoreGameManager.Instance.mainBGTexture.width, MoreGameManager.Instance.mainBGTexture.height);
        GetComponent<Image>().sprite = Sprite.Create(MoreGameManager.Instance.mainBGTexture, rect, new Vector2(0.5f, 0.5f));
    }
}
