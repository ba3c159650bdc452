/*
 * Shows a card level-up screen. startEvent fills two pairs of source-card views, a result card and
 * an experience bar from three card records. Update then moves the bar forward one step per frame
 * until the drawn experience reaches the target. startEvent must run first, because it sets
 * mExpBar, mDestCardData, mDestCard and the experience counters that stepExpBar reads. The
 * animation runs on a working card, mDestCardData, whose total experience is rewritten on every
 * step, so the shown card can change level or class level partway through. The OK button only
 * plays a sound and calls the callback stored by SetClose, and that callback does the closing.
 */
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class CardLevelUpEventMgr : MonoBehaviour
{
    /// <summary>
    /// Signature of the callback that OnOKButtonClick invokes. It takes no arguments and returns
    /// nothing.
    /// </summary>
    public delegate void OnWindowClose();

    [SerializeField]
    private Text Card1Explain;

    [SerializeField]
    private Text Card2Explain;

    /// <summary>
    /// Found under the child "ExpBar" in startEvent. While it is null, Update does nothing.
    /// </summary>
    private GameObject mExpBar;

    /// <summary>
    /// Experience currently drawn. It starts at the higher-ranked card's total and rises by
    /// iExpUnit per frame, clamped to iDestExp.
    /// </summary>
    private int iDrawExp;
    /// <summary>
    /// Target total experience, taken from levelup_card.
    /// </summary>
    private int iDestExp;
    /// <summary>
    /// Per-frame increment: one fortieth of the gap between start and target, at least 1 and at
    /// most 120.
    /// </summary>
    private int iExpUnit;
    /// <summary>
    /// Working card built from have_card's ID, with 0 as the second constructor argument and
    /// iDrawExp as the total. Its total is overwritten on each step, and its level getters are read
    /// back for display.
    /// </summary>
    private CardDataUnit mDestCardData;

    private GameObject mDestCard;

    private OnWindowClose mCallback;

    /// <summary>
    /// Holds a single callback, so a later call replaces the earlier one.
    /// </summary>
    public void SetClose(OnWindowClose callback)
    {
        mCallback = callback;
    }

    public void OnOKButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // Without a stored callback, the click only plays the sound.
        if (mCallback != null)
        {
            mCallback();
        }
    }

    public void startEvent(CardDataUnit lottery_card, CardDataUnit have_card, CardDataUnit levelup_card)
    {
        // Set Text
        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(gameObject, "CardLeveUpImage").GetComponent<Text>(),
                           new Vector2(0, 300), new Vector2(600, 120), "卡片升级", 80, "NanumGothic");
        TextHelper.SetText(MainHandlerMgr.GetTransformInChildren(gameObject, "OKButton").GetComponentInChildren<Text>(),
                           new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");

        // Update Card Data
        if (lottery_card.getClassLevel() > have_card.getClassLevel() ||
            (lottery_card.getClassLevel() == have_card.getClassLevel() &&
            lottery_card.getLevel() > have_card.getLevel()))
        {
            // Swaps so that lottery_card holds the lower-ranked card, compared first by class
            // level and then by level. For example, a drawn card of class level 2 against an owned
            // one of class level 1 is swapped. On equal rank nothing is swapped.
            CardDataUnit temp = lottery_card;
            lottery_card = have_card;
            have_card = temp;
        }

        // Card1 and LeftCard both show the lower-ranked card; Card2 and RightCard below both show
        // the higher-ranked one.
        MainHandlerMgr.GetTransformInChildren(gameObject, "Card1").gameObject.
            GetComponent<CardMgr>().UpdateContent(lottery_card.getCardID(), lottery_card.getClassLevel(), lottery_card.getLevel());
        MainHandlerMgr.GetTransformInChildren(gameObject, "LeftCard").gameObject.
            GetComponent<CardMgr>().UpdateContent(lottery_card.getCardID(), lottery_card.getClassLevel(), lottery_card.getLevel());
        MainHandlerMgr.GetTransformInChildren(gameObject, "Card2").gameObject.
            GetComponent<CardMgr>().UpdateContent(have_card.getCardID(), have_card.getClassLevel(), have_card.getLevel());
        MainHandlerMgr.GetTransformInChildren(gameObject, "RightCard").gameObject.
            GetComponent<CardMgr>().UpdateContent(have_card.getCardID(), have_card.getClassLevel(), have_card.getLevel());

        iDrawExp = have_card.getTotalExp();
        iDestExp = levelup_card.getTotalExp();
        // Example: a start of 1000 and a target of 3000 give 2000 / 40 = 50 per frame, so the bar
        // fills in 40 frames. Any gap below 80, including a negative one, yields 1.
        iExpUnit = Mathf.Max((iDestExp - iDrawExp) / 40, 1);

        // Qualified as UnityEngine.Debug because the System.Diagnostics import also brings a Debug
        // type into scope.
        UnityEngine.Debug.Log("==============");
        UnityEngine.Debug.Log("iDestExp = " + iDestExp + ", iDrawExp = " + iDrawExp + ", iExpUnit = " + iExpUnit);

        // 급속으로 차오르는 일을 방지
        if (iExpUnit > 120)
        {
            // Example: a gap of 10000 gives a raw unit of 250, which becomes 120, so the fill
            // takes 84 frames instead of 40.
            iExpUnit = 120;
        }

        // Starting the working card at iDrawExp makes the bar and Card3 first show the starting
        // state.
        mDestCardData = new CardDataUnit(have_card.getCardID(), 0, iDrawExp);

        mExpBar = MainHandlerMgr.GetTransformInChildren(gameObject, "ExpBar").gameObject;

        mExpBar.GetComponent<ExpBarMgr>().updateBar(mDestCardData);

        mDestCard = MainHandlerMgr.GetTransformInChildren(gameObject, "Card3").gameObject;
        mDestCard.GetComponent<CardMgr>().UpdateContent(mDestCardData.getCardID(),
                mDestCardData.getClassLevel(), mDestCardData.getLevel());

        // Card1Explain is optional in the inspector. When set, it describes have_card, which after
        // the swap is the higher-ranked card.
        if (Card1Explain != null)
        {
            Card1Explain.text = MenuString.getCardText(have_card.getCardID(),
            have_card.getClassLevel(), have_card.getLevel());
        }
    }

    /// <summary>
    /// Advances the animation by one frame: it adds iExpUnit, writes the new total into the working
    /// card, and refreshes the bar, Card3 and the optional second description.
    /// </summary>
    private void stepExpBar()
    {
        // Class level before the step, kept to detect whether this step crosses a class boundary.
        int iDupCLevel = mDestCardData.getClassLevel();

        iDrawExp += iExpUnit;
        // The clamp makes the last step land exactly on the target, so Update's iDrawExp <
        // iDestExp test stops further steps.
        if (iDrawExp > iDestExp)
        {
            iDrawExp = iDestExp;
        }

        mDestCardData.setTotalExp(iDrawExp);
        mExpBar.GetComponent<ExpBarMgr>().updateBar(mDestCardData);

        // A class-level change redraws the whole card through UpdateContent. Otherwise only the
        // level number is refreshed through setLevel.
        if (iDupCLevel != mDestCardData.getClassLevel())
        {
            mDestCard.GetComponent<CardMgr>().UpdateContent(mDestCardData.getCardID(),
                    mDestCardData.getClassLevel(), mDestCardData.getLevel());
        }
        else
        {
            mDestCard.GetComponent<CardMgr>().setLevel(mDestCardData.getLevel());
        }

        if (Card2Explain != null)
        {
            Card2Explain.text = MenuString.getCardText(mDestCardData.getCardID(),
                mDestCardData.getClassLevel(), mDestCardData.getLevel());
        }
    }

    private void Update()
    {
        // iDrawExp only grows and is clamped, so the animation stops by itself at iDestExp. If the
        // target is at or below the start, no step runs at all.
        if (mExpBar != null && mExpBar.activeSelf && iDrawExp < iDestExp)
        {
            stepExpBar();
        }
    }
}
