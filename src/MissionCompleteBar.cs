/*
 * Shows a short-lived notice bar with text and, for weapons, an icon. SetMission or SetWeapon
 * starts a timer of 3000 through addTimer, and when it fires onTimer runs the close callback and
 * destroys the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionCompleteBar : TimerMonoBehaviour, TimerListener {

    private const int ID_SHOW_TIMER = 1;
    [SerializeField]
    private Image IconImage;

    [SerializeField]
    private Text TextLabel;

    private OnWindowClose mCallback;

    private PrefabManager.WEAPON iWeaponID;

    public void SetMission(string str, OnWindowClose callback)
    {
        TextLabel.text = str;
        mCallback = callback;
        addTimer(ID_SHOW_TIMER, 3000,this);
    }

    public void SetWeapon(PrefabManager.WEAPON weapon_id, string str, OnWindowClose callback)
    {
        // The weapon sheet is loaded before the sprite is looked up by the same path and name.
        SpriteSheetManager.Load(SpriteMgr.getWeaponSpritePath(weapon_id));
        IconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getWeaponSpritePath(weapon_id), SpriteMgr.getWeaponSpriteName(weapon_id));

        TextLabel.text = str;
        mCallback = callback;
        addTimer(ID_SHOW_TIMER, 3000, this);
    }

    public void onTimer(int timer_id)
    {
        if(iWeaponID != PrefabManager.WEAPON.NONE)
        {
            SpriteSheetManager.RemoveSpriteByPath(SpriteMgr.getWeaponSpritePath(iWeaponID));
        }

        // The callback runs before Destroy; the bar manager uses it to free the queue slot so its
        // next bar can appear.
        if (mCallback != null)
        {
            mCallback();
        }
        Destroy(gameObject);
    }

    public delegate void OnWindowClose();
}
