/*
 * Drives the action buttons of the weapon detail panel for one weapon at a time. A caller passes a
 * weapon ID to updateButtons, which loads that weapon's data from the global weapon handler into
 * mWeaponData. It then picks the visible buttons from the weapon's state and fills the price,
 * order and repair labels through the set* helpers. Update refreshes the repair and level-up
 * countdown labels every frame while their timer objects are shown. Click handlers play a select
 * sound and pass the request to the parent WeaponMgr, which opens the matching window or moves the
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponButtonMgr : MonoBehaviour {

    // 무기 순차 번호.
    [SerializeField] private GameObject EquipOrder;
    [SerializeField] private Text OrderNumberLabel;

    [SerializeField] private Button UnEquipButton;

    [SerializeField] private Button EquipButton;

    [SerializeField] private Button LevelUpButton;
    [SerializeField] private GameObject LevelUpLabel;
    [SerializeField] private GameObject MaxLevelLabel;
    [SerializeField] private Text LevelUpPriceLabel;
    [SerializeField] private GameObject LevelUpTime;
    [SerializeField] private Text LevelUpTimeLabel;

    [SerializeField] private Button UnLockButton;
    [SerializeField] private Text UnLockPriceLabel;

    [SerializeField] private Button BuyButton;
    [SerializeField] private Text BuyPriceLabel;

    [SerializeField] private Button RepairButton;
    [SerializeField] private Text RepairText;
    [SerializeField] private Text RepairPercentLabel;
    [SerializeField] private Text RepairPriceLabel;
    [SerializeField] private GameObject RepairTimer;
    [SerializeField] private Text RepairTimeLabel;

    /// <summary>
    /// Found once in Awake among the parents. Every handler checks it for null, so a button outside
    /// a WeaponMgr hierarchy only plays its sound.
    /// </summary>
    private WeaponMgr mWeaponMgr;
    /// <summary>
    /// Set only by updateButtons. Update, the set* helpers and the level-up and repair handlers all
    /// read it, so updateButtons must run before any of them. Only Update guards against null.
    /// </summary>
    private WeaponDataUnit mWeaponData;

    void Awake() {
        this.mWeaponMgr = this.GetComponentInParent<WeaponMgr>();

        // Each caption is found by child name under its button, then placed by TextHelper with the
        // given position, size and font size. If a child name is missing, Find returns null and
        // the GetComponent call throws.
        TextHelper.SetText(this.UnLockButton.transform.Find("Text").GetComponent<Text>(), new Vector2(0, 30), new Vector2(200, 120), "解锁", 80);

        TextHelper.SetText(this.LevelUpButton.transform.Find("Text").GetComponent<Text>(), new Vector2(-90, 7), new Vector2(200, 80), "升级", 60);
        TextHelper.SetText(this.LevelUpButton.transform.Find("MaxLevelLabel").GetComponent<Text>(), new Vector2(-90, 7), new Vector2(200, 80), "已满级", 60);
        TextHelper.SetText(this.RepairButton.transform.Find("RepairLabel").GetComponent<Text>(), new Vector2(-90, 7), new Vector2(200, 80), "修理", 60);
        TextHelper.SetText(this.EquipOrder.transform.Find("OrederText").GetComponent<Text>(), new Vector2(0, -30), new Vector2(200, 80), "装备编号", 60);

        TextHelper.SetText(this.UnEquipButton.transform.Find("Image").GetComponent<Text>(), new Vector2(0, 10), new Vector2(200, 120), "卸除", 80);
        TextHelper.SetText(this.EquipButton.transform.Find("Image").GetComponent<Text>(), new Vector2(0, 10), new Vector2(200, 120), "装备", 80);
    }

    void OnDestroy() {
        
    }

    public void updateButtons(PrefabManager.WEAPON weapon_id)
    {
        // The data is read again on every call, so calling this after a purchase, repair or
        // level-up refreshes the whole panel.
        this.mWeaponData = GlobalData.getWeaponHandler().getWeaponDataByID(weapon_id);
        int state = this.mWeaponData.getState();
        // A state other than 1, 2 or 3 matches no case and leaves every button as it was.
        switch(state) {
            case 1:
                // 잠김상태.
                this.setButtonActive(false, false, false, false, true, false, false);
                break;
            case 2:
                // 구매상태.
                this.setButtonActive(false, false, false, false, false, true, false);
                break;
            case 3:
                // 구매했음.
                bool isEquip = this.mWeaponData.isEquip();
                float durability = this.mWeaponData.getDurability();
                bool bRepair = false;
                // Any durability below full shows the repair button. For example, 0.99 shows it
                // and 1.0 does not.
                if(durability < 1.0f) {
                    bRepair = true;
                }

                // Equipped weapons show the order badge and the unequip button, and unequipped
                // ones show the equip button instead. The level-up button shows in both cases.
                if (isEquip == true) {
                    // 장착중.
                    this.setButtonActive(true, true, false, true, false, false, bRepair);
                }
                else {
                    // 미장착.
                    this.setButtonActive(false, false, true, true, false, false, bRepair);
                }
                break;
        }
    }
    // 각종 버튼의 활성화 비활성화.
    private void setButtonActive(bool equip_oreder, bool unequip, bool equip, bool levelup, bool unlock, bool buy, bool repair) {
        // The arguments follow the parameter order: order badge, unequip, equip, level-up, unlock,
        // buy, repair. The helpers also hide their timers when turned off.
        this.setEquipOrder(equip_oreder);
        this.UnEquipButton.gameObject.SetActive(unequip);
        this.EquipButton.gameObject.SetActive(equip);
        this.setLevelUp(levelup);
        this.setUnLock(unlock);
        this.setBuy(buy);
        this.setRepair(repair);
    }

    // 장착 무기 번호 표시. << #001 >>
    private void setEquipOrder(bool state) {
        this.EquipOrder.SetActive(state);
        if(state == true) {
            // getIndex is zero-based, so index 0 is shown as 1.
            this.OrderNumberLabel.text = (this.mWeaponData.getIndex() + 1).ToString();
        }
    }
    // 무기 레벨업 버튼.
    private void setLevelUp(bool state) {
        this.LevelUpButton.gameObject.SetActive(state);
        // The timer is hidden here because Update checks only the timer's own activeSelf. Without
        // this it would keep counting down under a hidden button.
        if(state == false) {
            this.LevelUpTime.SetActive(false);
        }

        if(state == true) {
            // Level 9 is treated as the top level. The button stays visible but is not
            // interactable, and it shows the max-level label instead of a price and timer.
            if(this.mWeaponData.getLevel() == 9) {
                // 만렙나면...
                this.LevelUpButton.interactable = false;
                LevelUpLabel.SetActive(false);
                MaxLevelLabel.SetActive(true);
                this.LevelUpPriceLabel.gameObject.SetActive(false);
                this.LevelUpTime.SetActive(false);
            }
            else {
                LevelUpButton.interactable = true;
                LevelUpLabel.SetActive(true);
                MaxLevelLabel.SetActive(false);
                // The price is looked up in the level-up table by the weapon's table index and
                // then by its current level. MenuString formats the price type and amount into the
                // label.
                int weapon_level_up_index = WeaponDefine.getWeaponIndexByID(this.mWeaponData.getID());
                int PriceType = ChargeData.getWeaponLevelUp(weapon_level_up_index).getPriceType(this.mWeaponData.getLevel());
                int Price = ChargeData.getWeaponLevelUp(weapon_level_up_index).getPrice(this.mWeaponData.getLevel());
                this.LevelUpPriceLabel.gameObject.SetActive(true);
                this.LevelUpPriceLabel.text = MenuString.getAssetString(PriceType, Price);

                // The countdown text itself is filled by Update while this object is active.
                if(this.mWeaponData.isDoingLevelUp() == true) {
                    this.LevelUpTime.SetActive(true);
                }
                else {
                    this.LevelUpTime.SetActive(false);
                }
            }
        }
    }
    // 무기 잠금 해제 버튼.
    private void setUnLock(bool state) {
        this.UnLockButton.gameObject.SetActive(state);
        if(state == true) {
            // Unlock prices come from a single table indexed only by the weapon's index. Level-up
            // prices also take a level.
            int weapon_unlock_index = WeaponDefine.getWeaponIndexByID(this.mWeaponData.getID());
            int PriceType = ChargeData.getWeaponUnlock().getPriceType(weapon_unlock_index);
            int Price = ChargeData.getWeaponUnlock().getPrice(weapon_unlock_index);
            this.UnLockPriceLabel.text = MenuString.getAssetString(PriceType, Price);
        }
    }
    // 무기 구입 버튼.
    private void setBuy(bool state) {
        this.BuyButton.gameObject.SetActive(state);
        if(state == true) {
            int weapon_levelup_index = WeaponDefine.getWeaponIndexByID(this.mWeaponData.getID());
            // The buy price reuses the level-up table's entry for level 0.
            int PriceType = ChargeData.getWeaponLevelUp(weapon_levelup_index).getPriceType(0);
            int Price = ChargeData.getWeaponLevelUp(weapon_levelup_index).getPrice(0);
            this.BuyPriceLabel.text = MenuString.getAssetString(PriceType, Price);
        }
    }
    // 무기 수리 버튼.
    private void setRepair(bool state) {
        this.RepairButton.gameObject.SetActive(state);
        if(state == false) {
            this.RepairTimer.SetActive(false);
        }

        if(state == true) {
            // The repair rate feeds both the price and the shown percentage. For example, a rate
            // of 0.35 gives 35%, and because the cast truncates, 0.359 also gives 35.
            float repare_rate = WeaponDefine.getRepairRate(this.mWeaponData.getID());
            int weapon_level = this.mWeaponData.getLevel();
            int PriceType = WeaponDefine.getRepairPriceType(this.mWeaponData.getID());
            int Price = WeaponDefine.getRepairPrice(this.mWeaponData.getID(), repare_rate, weapon_level);
            RepairPriceLabel.text = MenuString.getAssetString(PriceType, Price);

            int repare_percent = (int)(repare_rate * 100);

            Log.Print("repare_percent = " + repare_percent +
                      ", mWeaponData.getDurability() = " + this.mWeaponData.getDurability());


            RepairPercentLabel.text = string.Format("{0}%", repare_percent);

            // As with level-up, Update fills RepairTimeLabel only while RepairTimer is active.
            if(this.mWeaponData.isRepairing() == true) {
                Log.Print("mWeaponData.isRepairing() == true");
                RepairTimer.SetActive(true);
            }
            else {
                RepairTimer.SetActive(false);
            }
        }
    }

    void Update() {

        if(this.RepairTimer.activeSelf == true && this.mWeaponData != null) {
            // The remaining time is recomputed each frame. Once it reaches zero or below, the
            // label keeps its last text until updateButtons changes the timer's visibility.
            long remain_time = this.mWeaponData.getRepairEndTime() - Times.getNowTime();

            if(remain_time > 0)
            {
                this.RepairTimeLabel.text = StaticTools.getTimeString(remain_time);
            }
        }

        if(this.LevelUpTime.activeSelf == true && this.mWeaponData != null) {
            long remain_time = this.mWeaponData.getLevelUpEndTime() - Times.getNowTime();

            if(remain_time > 0)
            {
                this.LevelUpTimeLabel.text = StaticTools.getTimeString(remain_time);
            }
        }
    }

    // << > 버튼
    public void onRightButtonClick() {

        // Each handler plays the select sound first, even when no WeaponMgr was found.
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null)
        {
            this.mWeaponMgr.moveRight();
        }
    }

    // << < 버튼.
    public void onLeftButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null)
        {
            this.mWeaponMgr.moveLeft();
        }
    }

    // [1] 예비 슬롯에 무기 장착하기.
    public void onUnEquipButtonClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null) {
            // This calls the same equipWeapon method as onEquipButtonClick.
            this.mWeaponMgr.equipWeapon();
        }

    }

    // [2] 예비 슬롯으로 무기 옮기기.
    public void onEquipButtonClick() {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null) {
            this.mWeaponMgr.equipWeapon();
        }
    }
    
    // [3] 레벨업 버튼.
    public void onLevelUpButtonClick() {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // Branches on the cached mWeaponData. An idle weapon opens the level-up window, and one
        // already levelling up opens the finish window instead.
        if (this.mWeaponData.isDoingLevelUp() == false) {
            if (this.mWeaponMgr != null) {
                this.mWeaponMgr.makeLevelUpWindow();
            }
        }
        else {
            // 무기 강화중일 때..
            if (this.mWeaponMgr != null) {
                this.mWeaponMgr.makeLevelUpFinishWindow();
            }
        }
    }

    // [4] 무기 잠금 해제 버튼.
    public void onUnLockButtonClick() {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null) {
            this.mWeaponMgr.makeUnlockWindow();
        }
    }

    // [5] 무기 구입 버튼.
    public void onBuyButtonClick() {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        if (this.mWeaponMgr != null) {
            this.mWeaponMgr.makeBuyWindow();
        }
    }
    
    // [6] 무기 수리 버튼.
    public void onRepairButtonClick() {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);

        // Same split as the level-up handler, driven by isRepairing on the data read by the last
        // updateButtons call.
        if (this.mWeaponData.isRepairing() == false) {
            // 무기 수리중이 아닐 때..
            if (this.mWeaponMgr != null) {
                this.mWeaponMgr.makeRepairWindow();
            }
        }
        else {
            // 무기 수리중일 때..
            if (this.mWeaponMgr != null) {
                this.mWeaponMgr.makeRepairFinishWindow();
            }
        }
    }
}
