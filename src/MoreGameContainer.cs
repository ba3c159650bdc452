/*
 * Fills a promotion panel from textures held by the MoreGameManager singleton. It sets the close,
 * more and start button sprites, then adds up to 12 game icons picked at random, without repeats,
 * from moreGamePackages. SetMoreGame stores a callback that both the close and start buttons run
 * after setting VelrovoCommon.isFirstShowMoreGame to true. The more button hands off to
 * PlatformToolsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoreGameContainer : MonoBehaviour
{
    public delegate void OnWindowClose();

    [SerializeField]
    private Image CloseButtonImage;

    [SerializeField]
    private Image MoreButtonImage;

    [SerializeField]
    private Image StartButtonImage;

    [SerializeField]
    private GameObject GameIcons;

    private OnWindowClose mCallback;

    public void SetMoreGame(OnWindowClose callback)
    {
        mCallback = callback;
        Rect rect = new Rect(0, 0, MoreGameManager.Instance.closeBGTexture.width, MoreGameManager.Instance.closeBGTexture.height);
        CloseButtonImage.sprite = Sprite.Create(MoreGameManager.Instance.closeBGTexture, rect, new Vector2(0.5f, 0.5f));
        rect = new Rect(0, 0, MoreGameManager.Instance.moreBGTexture.width, MoreGameManager.Instance.moreBGTexture.height);
        MoreButtonImage.sprite = Sprite.Create(MoreGameManager.Instance.moreBGTexture, rect, new Vector2(0.5f, 0.5f));
        rect = new Rect(0, 0, MoreGameManager.Instance.startBGTexture.width, MoreGameManager.Instance.startBGTexture.height);
        StartButtonImage.sprite = Sprite.Create(MoreGameManager.Instance.startBGTexture, rect, new Vector2(0.5f, 0.5f));

        int[] check;

        // The slot count is capped at 12. With 20 packages there are 12 icons; with 5, all 5
        // appear in random order; with none, no icon is created.
        if (MoreGameManager.Instance.moreGamePackages.Count >= 12)
        {
            check = new int[12];
        }
        else
        {
            check = new int[MoreGameManager.Instance.moreGamePackages.Count];
        }

        // Rejection sampling: a draw equal to an earlier pick decrements i, so the same slot is
        // drawn again. Earlier picks are all distinct, so a draw matches at most one of them. The
        // loop ends because check.Length never exceeds the package count.
        for (int i = 0; i < check.Length; i++)
        {
            check[i] = Random.Range(0, MoreGameManager.Instance.moreGamePackages.Count);

            for (int j = 0; j < i; j++)
            {
                if (check[i] == check[j])
                {
                    i--;
                }
            }
        }

        for (int i = 0; i < check.Length; i++)
        {
            // Each icon is a new prefab instance parented under GameIcons. Existing children are
            // left in place.
            GameObject game = Instantiate(Resources.Load("Prefabs/Velrovo/MoreGameIcon") as GameObject, GameIcons.transform);
            game.GetComponent<MoreGameIcon>().SetItem(MoreGameManager.Instance.moreGamePackages[check[i]]);
        }
    }

    public void OnCloseButtonClick()
    {
        // The flag is set before the callback runs, so the callback already sees true.
        VelrovoCommon.isFirstShowMoreGame = true;

        if (mCallback != null)
        {
            mCallback();
        }
    }

    public void OnStartButtonClick()
    {
        OnCloseButtonClick();
    }

    public void OnMoreButtonClick()
    {
        PlatformToolsManager.Instance.OpenMoregame();
    }
}
