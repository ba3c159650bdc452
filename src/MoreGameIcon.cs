/*
 * Renders one promoted-game tile from a MoreGamePackage and opens its store page when clicked.
 * SetItem applies the shared back texture and, if the package has a loaded texture, the package's
 * own icon. When PlatformToolsManager reports the app as installed, it also shows the got-it badge
 * and the dark overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGameIcon : MonoBehaviour
{
    [SerializeField]
    private Image BackImage;

    [SerializeField]
    private Image IconImage;

    [SerializeField]
    private Image GotItImage;

    [SerializeField]
    private Image IconDark;

    private MoreGamePackage moreGamePackage;

    public void SetItem(MoreGamePackage moreGamePackage)
    {
        this.moreGamePackage = moreGamePackage;

        Rect rect = new Rect(0, 0, MoreGameManager.Instance.itemBackBGTexture.width, MoreGameManager.Instance.itemBackBGTexture.height);
        BackImage.sprite = Sprite.Create(MoreGameManager.Instance.itemBackBGTexture, rect, new Vector2(0.5f, 0.5f));

        // Without a texture, IconImage keeps whatever sprite the prefab had.
        if (moreGamePackage.itemBGTexture != null)
        {
            rect = new Rect(0, 0, moreGamePackage.itemBGTexture.width, moreGamePackage.itemBGTexture.height);
            IconImage.sprite = Sprite.Create(moreGamePackage.itemBGTexture, rect, new Vector2(0.5f, 0.5f));
        }

        if (PlatformToolsManager.Instance.IsAppInstalled(moreGamePackage.aosPackage))
        {
            GotItImage.gameObject.SetActive(true);
            rect = new Rect(0, 0, MoreGameManager.Instance.gotItTexture.width, MoreGameManager.Instance.gotItTexture.height);
            GotItImage.sprite = Sprite.Create(MoreGameManager.Instance.gotItTexture, rect, new Vector2(0.5f, 0.5f));
        }
        else
        {
            GotItImage.gameObject.SetActive(false);
        }

        // The overlay follows the same install check as the badge; the check is simply run a
        // second time.
        IconDark.gameObject.SetActive(PlatformToolsManager.Instance.IsAppInstalled(moreGamePackage.aosPackage));
    }

    /// <summary>
    /// Requires SetItem to have run first, because moreGamePackage is null until then. Opens the
    /// store details URI built from aosPackage.
    /// </summary>
    public void OnIconClick()
    {
        Log.Print("OnIconClick() AAAAAAAAA");
        Application.OpenURL("market://details?id=" + moreGamePackage.aosPackage);
    }
}
