/*
 * Boss button: fills an HP bar with the boss's remaining health fraction and, each frame, counts
 * down to the boss end time. Once that time passes it ends the boss, saves, and hides the button's
 * parent if no boss is running at that moment. The boss handler comes from global data at wake and
 * is fetched again each frame while it is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossButtonMgr : MonoBehaviour {
    [SerializeField]
    private Image HpBar;
    [SerializeField]
    private Text BossCount;

    private BossHandler mBossHandler;

    void Awake() {
        mBossHandler = GlobalData.getBossHandler();
        // set reads health from the handler, so it is called only once a handler exists.
        if (mBossHandler != null) set();
    }

    public void set()
    {
        float nowHealth = mBossHandler.getNowHealth();
        float totalHealth = mBossHandler.getTotalHealth();
        // The bar stays full when total health is zero or less, which also avoids dividing by
        // zero; e.g. 300 of 1200 gives 0.25.
        float buffer = 1; // 100%

        if (totalHealth > 0)
        {
            buffer = nowHealth / totalHealth;
        }
        HpBar.fillAmount = buffer;
    }

    void Update()
    {
        if (mBossHandler == null)
        {
            mBossHandler = GlobalData.getBossHandler();
        }

        if (mBossHandler != null && mBossHandler.getBossCount() > 0 && mBossHandler.getEndTime() > 0)
        {
            if (mBossHandler.getEndTime() < Times.getNowTime())
            {
                mBossHandler.endBoss();
                DataStoreHandler.save(null);

                // A boss can still be running after endBoss; only when none is does the parent get
                // hidden and the frame stop here.
                if (!mBossHandler.isBoss(Times.getNowTime()))
                {
                    this.transform.parent.gameObject.SetActive(false);
                    return;
                }
            }
            else
            {
                long buffer = mBossHandler.getEndTime() - Times.getNowTime();
                if (buffer < 0) buffer = 1800000;

                string time = StaticTools.getTimeString(buffer);

                BossCount.text = time;
            }
        }
    }
}
