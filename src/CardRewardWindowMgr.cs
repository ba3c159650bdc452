/*
 * Shows a reward window that lists reward cards and runs an optional callback when OK closes it.
 */
using UnityEngine;

public class CardRewardWindowMgr : MonoBehaviour
{
    public delegate void OnWindowClose();

    private int iCount;

    private int[] iRewardType;
    private int[] iRewardCount;

    private int iIndex;

    private OnWindowClose mCallback;

    void Start ()
    {
    }

    public void setTotalCount(int count)
    {
        iCount = count;
        iRewardType = new int[iCount];
        iRewardCount = new int[iCount];
        iIndex = 0;
    }

    public void addCardReward(int reward_type, int reward_count)
    {
        Transform card_board = MainHandlerMgr.GetTransformInChildren(gameObject, "CardBoard");
        // Each call loads the PresentCard prefab from Resources and adds a new card under
        // CardBoard, so rewards appear in the order they were added.
        GameObject preset_card_prefab = Instantiate(Resources.Load("Prefabs/Card/PresentCard") as GameObject, card_board);

        preset_card_prefab.GetComponent<PresentCardMgr>().UpdateContent(reward_type, reward_count);
        preset_card_prefab.SetActive(true);
    }

    public void SetClose(OnWindowClose callback)
    {
        mCallback = callback;
    }

    public void onOKButtonClick()
    {
        // The callback runs before the window destroys itself, and it is skipped when none was
        // set.
        if(mCallback != null)
        {
            mCallback();
        }

        Destroy(gameObject);
    }
}
