/*
 * Fills the weapon stat panel. Awake finds the Level, Damage, Magazine, FireRate, Reload, Bullet
 * and Unlock children by name, initialises their gauges and sets their captions. updateWeaponData
 * reads the weapon prefab's stats at level 9, level 1 and the given level, and turns each into a
 * gauge value from 1 to 50 through the get*GraphValue helpers. It passes the three values to each
 * gauge, then shows either the level bar or the unlock progress, along with the coloured name, the
 * type and the nickname. Awake must run before updateWeaponData, which uses the cached child
 * objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponDataMgr : MonoBehaviour {
    // 공격력, 탄창용량, 발사속도, 재장전시간, 탄수 5가지 항목의 그래프.
    private GameObject mLevel;
    private GameObject mDamage;			    // 공격력.
    private GameObject mMagazine;	    	// 탄창용량.
    private GameObject mFireRate;		    // 발사속도.
    private GameObject mReload;		    	// 재장전시간.
    private GameObject mBullet;		    	// 탄수.

    [SerializeField] private Text NameLabel;			    // 무기 이름.
    [SerializeField] private Text NickNameLabel;		    // 무기 별명.
    [SerializeField] private Text UnlockConditionLabel;	// 잠금 해제 조건
    /// <summary>
    /// Shown in place of the level bar for locked weapons.
    /// </summary>
    private GameObject mUnlock;			    // 잠금 해제 표시.
    
    public void Awake() {
        this.mLevel = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Level").gameObject;
        // makeLevelBar runs once here. After that, updateWeaponData only calls updateLevel on the
        // bar.
        this.mLevel.GetComponent<WeaponLevelMgr>().makeLevelBar();
        TextHelper.SetText(this.mLevel.GetComponentInChildren<Text>(), new Vector2(30, 0), new Vector2(200, 120), "等级", 80);

        this.mDamage = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Damage").gameObject;
        this.mDamage.GetComponent<GuageMgr>().init();
        TextHelper.SetText(this.mDamage.GetComponentInChildren<Text>(), new Vector2(0, 0), new Vector2(200, 120), "伤害", 80);

        this.mMagazine = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Magazine").gameObject;
        this.mMagazine.GetComponent<GuageMgr>().init();
        TextHelper.SetText(this.mMagazine.GetComponentInChildren<Text>(), new Vector2(0, 0), new Vector2(200, 120), "弹匣", 80);

        this.mFireRate = MainHandlerMgr.GetTransformInChildren(this.gameObject, "FireRate").gameObject;
        this.mFireRate.GetComponent<GuageMgr>().init();
        TextHelper.SetText(this.mFireRate.GetComponentInChildren<Text>(), new Vector2(0, 0), new Vector2(200, 120), "射速", 80);

        this.mReload = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Reload").gameObject;
        this.mReload.GetComponent<GuageMgr>().init();
        TextHelper.SetText(this.mReload.GetComponentInChildren<Text>(), new Vector2(0, 0), new Vector2(200, 120), "装填", 80);

        this.mBullet = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Bullet").gameObject;
        this.mBullet.GetComponent<GuageMgr>().init();
        TextHelper.SetText(this.mBullet.GetComponentInChildren<Text>(), new Vector2(0, 0), new Vector2(200, 120), "子弹", 80);

        this.mUnlock = MainHandlerMgr.GetTransformInChildren(this.gameObject, "Unlock").gameObject;
        TextHelper.SetText(this.mUnlock.GetComponentInChildren<Text>(), new Vector2(30, 0), new Vector2(200, 120), "解锁", 80);
    }
    
    public void updateWeaponData(PrefabManager.WEAPON weapon_id, int level, bool islock) {

        // Stats come from the weapon prefab's Weapon component, not from saved data, so only the
        // level argument ties them to the player's weapon.
        Weapon weaponInfo = PrefabManager.GetInstance().GetWeaponPrefab(weapon_id).GetComponent<Weapon>();

        // 무기의 대미지 그래프 표시.
        int max_info_value = this.getAttackGraphValue((int)weaponInfo.GetStat_Attack(9));
        int default_info_value = this.getAttackGraphValue((int)weaponInfo.GetStat_Attack(1));
        int mod_info_value = this.getAttackGraphValue((int)weaponInfo.GetStat_Attack(level));
        this.mDamage.GetComponent<GuageMgr>().setGuage(max_info_value, default_info_value, mod_info_value);

        // 무기의 탄창 수 그래프.
        max_info_value = this.getMagazineGraphValue((int)weaponInfo.GetStat_Magazine(9));
        default_info_value = this.getMagazineGraphValue((int)weaponInfo.GetStat_Magazine(1));
        mod_info_value = this.getMagazineGraphValue((int)weaponInfo.GetStat_Magazine(level));
        this.mMagazine.GetComponent<GuageMgr>().setGuage(max_info_value, default_info_value, mod_info_value);

        // 무기의 발사속도 그래프.
        max_info_value = this.getFireRateGraphValue((int)weaponInfo.GetStat_Cooldown(9));
        default_info_value = this.getFireRateGraphValue((int)weaponInfo.GetStat_Cooldown(1));
        mod_info_value = this.getFireRateGraphValue((int)weaponInfo.GetStat_Cooldown(level));
        this.mFireRate.GetComponent<GuageMgr>().setGuage(max_info_value, default_info_value, mod_info_value);

        // 무기의 재장전 속도 그래프.
        max_info_value = this.getReloadGraphValue((int)weaponInfo.GetStat_Reload(9));
        default_info_value = this.getReloadGraphValue((int)weaponInfo.GetStat_Reload(1));
        mod_info_value = this.getReloadGraphValue((int)weaponInfo.GetStat_Reload(level));
        this.mReload.GetComponent<GuageMgr>().setGuage(max_info_value, default_info_value, mod_info_value);

        // 무기의 발사 가능한 탄수 그래프.
        max_info_value = this.getBulletCountGraphValue((int)weaponInfo.GetStat_Bullet(9));
        default_info_value = this.getBulletCountGraphValue((int)weaponInfo.GetStat_Bullet(1));
        mod_info_value = this.getBulletCountGraphValue((int)weaponInfo.GetStat_Bullet(level));
        this.mBullet.GetComponent<GuageMgr>().setGuage(max_info_value, default_info_value, mod_info_value);

        // The level bar and the unlock block exclude each other, so only one is active after this
        // call.
        if(islock == false) {
            // 잠긴 무기가 아닐 때..
            this.mLevel.SetActive(true);
            this.mUnlock.SetActive(false);
            this.mLevel.GetComponent<WeaponLevelMgr>().updateLevel(level);
        }
        else {
            this.mLevel.SetActive(false);
            this.mUnlock.SetActive(true);
            // A new WeaponUnlockHandler is created on every call to read the progress counts. Its
            // long counts are cast to int for the text.
            WeaponUnlockHandler weaponUnlockHandler = new WeaponUnlockHandler();
            long currentAmount = weaponUnlockHandler.getCount(weapon_id);
            long totalAmount = weaponUnlockHandler.getTotalCount(weapon_id);
            string unlockConditionString = MenuString.getUnlockString(weapon_id, (int)currentAmount, (int)totalAmount);
            this.UnlockConditionLabel.text = unlockConditionString;
        }

        //< 무기 이름 (무기 타입) > 표시.
        string weapon_name_txt = string.Format("<color=#5ed8dd>{0}</color><color=#e1cd45> ({1})</color>", Weapon.GetWeaponName(weapon_id),
            Weapon.GetWeaponTypeName(weapon_id));
        // The name uses Unity rich-text colour tags, so NameLabel needs rich text enabled to show
        // the colours.
        TextHelper.SetText(this.NameLabel, new Vector2(0, 10), new Vector2(200, 60), weapon_name_txt, 60);

        // 무기 별명.
        string weapon_nickname_txt = MenuString.getWeaponNickNameString(weapon_id);
        this.NickNameLabel.text = weapon_nickname_txt;
    }

    // 무기 그래프 값을 계산한다.
    public int getAttackGraphValue(int value) {
        // Raw attack is divided by 2.8 and clamped to 1 to 50. For example, 70 gives 25, 200 gives
        // 71 which is capped at 50, and 2 gives 0 which is raised to 1.
        int graph_value = (int)(value / 2.8f);
        if(graph_value > 50) {
            graph_value = 50;
        }
        if(graph_value <= 1) {
            graph_value = 1;
        }
        return graph_value;
    }
    // 탄창 수 그래프.
    public int getMagazineGraphValue(int value) {
        // Magazine size is divided by 1.2. For example, 30 gives 25, and any value from 60 up
        // reaches 50.
        int graph_value = (int)(value / 1.2f);
        if(graph_value > 50) {
            graph_value = 50;
        }
        if(graph_value <= 1) {
            graph_value = 1;
        }
        return graph_value;
    }
    // 발사 간격 그래프.
    public int getFireRateGraphValue(int value) {
        // This scale is inverse, so a smaller cooldown gives a longer bar. A value of 7 gives 25,
        // any value up to 3 reaches the cap of 50, and 0 divides to infinity, which also clamps to
        // 50.
        float graph_value = 50 * (3.5f / value);
        if(graph_value >= 50.0f) {
            graph_value = 50.0f;
        }
        if(graph_value <= 1.0f) {
            graph_value = 1.0f;
        }
        return (int)graph_value;
    }
    // 재장전 속도 그래프.
    public int getReloadGraphValue(int value) {
        // Also inverse, with 10 as the full-bar point. A value of 20 gives 25, values from 1 to 10
        // give 50, and 500 or more gives 1.
        float graph_value = 50 * (10.0f / value);
        if(graph_value >= 50.0f) {
            graph_value = 50.0f;
        }
        if(graph_value <= 1.0f) {
            graph_value = 1.0f;
        }
        return (int)graph_value;
    }
    // 탄수.
    public int getBulletCountGraphValue(int value) {

        // A count of -1 is special-cased to a full bar before any scaling.
        if(value == -1) {
            return 50;
        }

        // Otherwise the count is divided by 4. For example, 100 gives 25, and 200 or more reaches
        // 50.
        float graph_value = value / 4.0f;
        if(graph_value > 50.0f) {
            graph_value = 50.0f;
        }
        if(graph_value <= 1.0f) {
            graph_value = 1.0f;
        }
        return (int)graph_value;
    }
}
