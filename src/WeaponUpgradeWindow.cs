/*
 * A popup that compares a weapon's stats before and after its level-up. set treats the weapon's
 * current level as the new one and one level lower, never below 1, as the previous one. It fills
 * the damage, magazine, fire rate and reload labels for both levels from the weapon definitions.
 * Start then gives each of the eight stat labels a caption and rescales it. The back and confirm
 * buttons close the window the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponUpgradeWindow : MonoBehaviour {
    [SerializeField]
    private WeaponBoardMgr Weapon;
    [SerializeField]
    private WeaponLevelMgr LevelBar;
    [SerializeField]
    private Text PrevDamageLabel;
    [SerializeField]
    private Text PrevMagazineLabel;
    [SerializeField]
    private Text PrevFireRateLabel;
    [SerializeField]
    private Text PrevReloadLabel;
    [SerializeField]
    private Text NowDamageLabel;
    [SerializeField]
    private Text NowMagazineLabel;
    [SerializeField]
    private Text NowFireRateLabel;
    [SerializeField]
    private Text NowReloadLabel;


    public delegate void OnWindowClose();
    private OnWindowClose mCallback;


    public void set(PrefabManager.WEAPON weapon_id) {

        // 무기 정보를 가진 데이터를 가져온다.
        WeaponDataUnit weapon_data = (GlobalData.getWeaponHandler()).getWeaponDataByID(weapon_id);
        Log.Print("weapon_id = " + weapon_id + ", weapon_data.getLevel()" + weapon_data.getLevel());

        if (Weapon != null) {
            // Durability 1.0 draws the weapon board as fully repaired.
            Weapon.updateWeapon(weapon_id, 1.0f);
            RectTransform rt = (RectTransform)Weapon.GetComponent<RectTransform>();
            Vector2 offset = rt.offsetMax;
            // Sets the board's top edge offset to 150 and moves it to z -5000 in local space.
            offset.y = 150;
            rt.offsetMax = offset;
            Vector3 pos = rt.localPosition;
            pos.z = -5000;
            rt.localPosition = pos;
        }
        if (LevelBar != null) {
            LevelBar.makeLevelBar();
            LevelBar.updateLevel(weapon_data.getLevel());
        }

        // 이전 레벨의 무기에 대한 스텟 값을 구한다.
        int level = weapon_data.getLevel() - 1;
        // Because of this clamp, a level-1 weapon shows level-1 stats on both sides.
        if (level < 1)
            level = 1;
        if (PrevDamageLabel != null) {
            PrevDamageLabel.text = WeaponDefine.getDamage(weapon_data.getID(), level).ToString();
        }
        if (PrevMagazineLabel != null) {
            PrevMagazineLabel.text = WeaponDefine.getMagazine(weapon_data.getID(), level).ToString();
        }
        if (PrevFireRateLabel != null) {
            PrevFireRateLabel.text = WeaponDefine.getFireRate(weapon_data.getID(), level).ToString();
        }
        if (PrevReloadLabel != null) {
            PrevReloadLabel.text = WeaponDefine.getReload(weapon_data.getID(), level).ToString();
        }

        // 레벨업 된 결과 무기에 대한 스텟을 구한다.
        int iLevelUpResult = weapon_data.getLevel();
        if (NowDamageLabel != null) {
            NowDamageLabel.text = WeaponDefine.getDamage(weapon_data.getID(), iLevelUpResult).ToString();
        }
        if (NowMagazineLabel != null) {
            NowMagazineLabel.text = WeaponDefine.getMagazine(weapon_data.getID(), iLevelUpResult).ToString();
        }
        if (NowFireRateLabel != null) {
            NowFireRateLabel.text = WeaponDefine.getFireRate(weapon_data.getID(), iLevelUpResult).ToString();
        }
        if (NowReloadLabel != null) {
            NowReloadLabel.text = WeaponDefine.getReload(weapon_data.getID(), iLevelUpResult).ToString();
        }

        // TitleImage and Button are looked up by name across the whole scene, not under this
        // window.
        Text TitleLabel = GameObject.Find("TitleImage").GetComponent<Text>();
        TextHelper.SetText(TitleLabel, new Vector2(0, 320), new Vector2(200, 120), "升级成功", 80, "NanumGothic");
        Text ButtonText = GameObject.Find("Button").transform.Find("Text").GetComponent<Text>();
        TextHelper.SetText(ButtonText, new Vector2(0, 10), new Vector2(200, 80), "确定", 60, "NanumGothic");
        // The level caption is the Text child of the level bar.
        Text LevelText = LevelBar.transform.Find("Text").GetComponent<Text>();
        TextHelper.SetText(LevelText, new Vector2(0, 5), new Vector2(200, 80), "等级", 60, "NanumGothic");
    }

    public void SetClose(OnWindowClose callback) {
        mCallback = callback;
    }

    /// <summary>
    /// Back does exactly what confirm does: it runs the callback and then destroys the window.
    /// </summary>
    public void onBackButtonClick() {
        if (mCallback != null) {
            mCallback();
        }

        Destroy(this.gameObject);
    }

    public void onConfirmButtonClick() {
        if (mCallback != null) {
            mCallback();
        }

        Destroy(this.gameObject);
    }

    // Use this for initialization
    void Start() {
        // Each value label's parent holds its stat caption. All eight value labels get a caption
        // and the same scaling.
        ReSetData(PrevMagazineLabel.transform, "弹匣");
        ReSetData(PrevDamageLabel.transform, "伤害");
        ReSetData(PrevFireRateLabel.transform, "射速");
        ReSetData(PrevReloadLabel.transform, "装填");
        ReSetData(NowMagazineLabel.transform, "弹匣");
        ReSetData(NowDamageLabel.transform, "伤害");
        ReSetData(NowFireRateLabel.transform, "射速");
        ReSetData(NowReloadLabel.transform, "装填");
    }

    /// <summary>
    /// Puts the caption on the parent's Text, scales the parent to 0.75 and the value label to 0.4,
    /// and moves the value 280 units left and 5 up. The move is relative, so calling this twice
    /// moves the label twice.
    /// </summary>
    private void ReSetData(Transform tf, string text) {
        Text Label = tf.parent.GetComponent<Text>();
        TextHelper.SetText(Label, new Vector2(0f, 0f), new Vector2(100f, 35f), text, 35, "NanumGothic");

        tf.parent.localScale = new Vector2(0.75f, 0.75f);
        tf.localScale = new Vector2(0.4f, 0.4f);
        tf.localPosition = new Vector2(tf.localPosition.x - 280, tf.localPosition.y + 5);
    }
}
