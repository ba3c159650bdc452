/*
 * Renders one row of the owned-weapon list and keeps it live. UpdateContent sets the icon and name
 * and calls setExplain. setExplain fills the level label, picks a repair or clock icon, and builds
 * a status text from durability and the repair and level-up timers. Update re-runs setExplain
 * every frame while a repair or level-up is in progress, and reloads the parent
 * WeaponHaveScrollViewMgr once when both finish. It also refreshes the row when the level no
 * longer matches the one last shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponHaveCellMgr : TableViewCell<WeaponCellData>
{
    public float CELL_WIDTH;
    public float CELL_HEIGHT;

    [SerializeField] private Image iconImage;
    [SerializeField] private Text ExplainLabel;
    [SerializeField] private Text NameLabel;
    [SerializeField] private Text LevelLabel;
    [SerializeField] private Image RepairIconImage;
    [SerializeField] private Image TimeIconImage;

    private WeaponDataUnit mWeaponData;
    /// <summary>
    /// Set while a timed job is running, so that Update reloads the list exactly once after the job
    /// ends.
    /// </summary>
    private bool bUpdateContent;
    /// <summary>
    /// The level shown by the last setExplain. Update compares against it to notice a finished
    /// upgrade.
    /// </summary>
    private int iWeaponLevel;

    public override void UpdateContent(WeaponCellData itemData) {
        // Cleared so that a reload owed from before this content change is dropped.
        bUpdateContent = false;

        if(itemData != null) {
            iconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getWeaponSpritePath(itemData.getID()), SpriteMgr.getWeaponSpriteName(itemData.getID()));
            WeaponSaveData weapon_save_data = GlobalData.getWeaponHandler();
            this.mWeaponData = weapon_save_data.getWeaponDataByID(itemData.getID());
            NameLabel.text = Weapon.GetWeaponName(this.mWeaponData.getID());
            this.setExplain();
        }
    }

    public void setExplain() {
        if(this.mWeaponData != null) {
            this.iWeaponLevel = this.mWeaponData.getLevel();
            LevelLabel.text = "等级." + this.iWeaponLevel;

            // The repair icon needs a broken weapon (durability 0 or less) with neither job
            // running. The clock icon shows whenever either job runs, and neither icon shows
            // otherwise.
            if(this.mWeaponData.getDurability() <= 0 && 
               this.mWeaponData.isDoingLevelUp() == false &&
               this.mWeaponData.isRepairing() == false) {
                RepairIconImage.gameObject.SetActive(true);
                TimeIconImage.gameObject.SetActive(false);
            }
            else {
                RepairIconImage.gameObject.SetActive(false);

                if(this.mWeaponData.isDoingLevelUp() == true || this.mWeaponData.isRepairing() == true) {
                     TimeIconImage.gameObject.SetActive(true);
                }
                else {
                     TimeIconImage.gameObject.SetActive(false);
                }
            }
            
            string explain_txt = "";
            if(this.mWeaponData.isRepairing() == false) {
                // 수리 중이 아님.
                if(this.mWeaponData.getDurability() > 0.0f)
                { 
                    // 고장나지 않았을 때..
                    string durability_txt = MenuString.loadText(6, 83);
                    // Remaining durability is shown as 100 minus the repair rate in percent. For
                    // example, a rate of 0.25 shows 75%.
                    int durability_percent = 100 - (int)(WeaponDefine.getRepairRate(this.mWeaponData.getID()) * 100);
                    explain_txt += string.Format("{0} {1}%", durability_txt, durability_percent);
                }
                else {
                    string repare_txt = MenuString.loadText(6, 80);
                    explain_txt += string.Format("<color=#ff0000>{0}</color>", repare_txt);
                }
            }
            else {
                string repaire_txt = MenuString.loadText(6, 81) ;
                // Once the end time has passed, the bracketed countdown is left out and only the
                // status text remains.
                long repair_remain_time = this.mWeaponData.getRepairEndTime() - Times.getNowTime();
                if(repair_remain_time > 0) {
                    repaire_txt += string.Format(" [ {0} ]", StaticTools.getTimeString(repair_remain_time));
                }
                    

                explain_txt += repaire_txt;
            }

            if(this.mWeaponData.isDoingLevelUp() == true) {
                // 무기 강화중 일 때..
                string levelup_txt = MenuString.loadText(6, 82);
                long levelup_remain_time = this.mWeaponData.getLevelUpEndTime() - Times.getNowTime();
                if(levelup_remain_time > 0) {
                    levelup_txt += string.Format(" [ {0} ]", StaticTools.getTimeString(levelup_remain_time));
                }
                // The level-up text always starts on a new line, after the repair or durability
                // text.
                explain_txt += string.Format("\n");
                explain_txt += levelup_txt;
            }

            this.ExplainLabel.text = explain_txt;
        }
    }

    void Update() {
        if(this.mWeaponData != null) {
            if(this.mWeaponData.isDoingLevelUp() == true || this.mWeaponData.isRepairing() == true) {
                this.bUpdateContent = true;
                this.setExplain();
            }
            else {
                if(this.bUpdateContent == true) {
                    this.bUpdateContent = false;
                    // Runs on the first frame after both jobs end. The scroll view is looked up at
                    // that point rather than cached.
                    WeaponHaveScrollViewMgr scroll_view_mgr = this.GetComponentInParent<WeaponHaveScrollViewMgr>();
                    scroll_view_mgr.Reload();
                }

                if(this.iWeaponLevel != this.mWeaponData.getLevel()) {
                    // 강화 끝났을 때..
                    this.setExplain();
                }

            }
        }
    }
}
