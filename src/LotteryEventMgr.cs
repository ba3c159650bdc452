/*
 * Shows the result of one card draw. startEvent shows the drawn card, spawns an opening treasure
 * chest as a child of this window and fills in the description and button text. The OK handler
 * removes the chest's effect and then calls the callback stored by SetClose, which does the actual
 * closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LotteryEventMgr : MonoBehaviour
{
    public delegate void OnWindowClose();

    [SerializeField]
    private Text CardExplain;

    /// <summary>
    /// Set by startEvent. While it is null, the OK handler skips the effect cleanup.
    /// </summary>
    private GameObject mLotteryBox;

    private OnWindowClose mCallback;

    public void SetClose(OnWindowClose callback)
    {
        mCallback = callback;
    }

    public void onOKButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (mLotteryBox != null)
        {
            mLotteryBox.GetComponent<LotteryBoxMgr>().destoryEffect();
        }

        if (mCallback != null)
        {
            mCallback();
        }
    }        

    public void startEvent(int type, CardDataUnit card_data)
    {
        // 이미지 설정
        MainHandlerMgr.GetTransformInChildren(gameObject, "Card").gameObject.
            GetComponent<CardMgr>().UpdateContent(card_data.getCardID(), card_data.getClassLevel(), card_data.getLevel());            

        GameObject prefabs;

        // Type 1 gets the blue chest; any other value, including 2, gets the brown one.
        if (type == 1)
        {
            prefabs = Resources.Load("Prefabs/Lottery/Polygonal Treasure Chest Blue") as GameObject;
        }
        else
        {
            prefabs = Resources.Load("Prefabs/Lottery/Polygonal Treasure Chest Brown") as GameObject;
        }

        // Parented under this window, so it is destroyed along with it, and the scale, position
        // and rotation below are local to the window.
        mLotteryBox = Instantiate(prefabs, transform);

        float fMapCardSize = 300;
        mLotteryBox.transform.localScale = new Vector3(fMapCardSize, fMapCardSize, fMapCardSize);
        mLotteryBox.transform.localPosition = new Vector3(-1.3f, -115, -200);
        mLotteryBox.transform.localRotation = Quaternion.Euler(10,200 ,3);        
        // Sets the Animator's "Open" parameter and spawns the drop effect at once, without waiting
        // for the animation to play.
        mLotteryBox.GetComponent<Animator>().SetBool("Open", true);
        mLotteryBox.GetComponent<LotteryBoxMgr>().SpawnDrops();

        // 설명글 적용
        CardExplain.text = MenuString.getCardText(card_data.getCardID(), card_data.getClassLevel(), card_data.getLevel());

        // 버튼 텍스트 설정
        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(gameObject, "OKButton").
            Find("Text").GetComponent<Text>(),
            new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");
    }
}
