/*
 * Renders one weapon cell in a scrolling weapon list. Given a WeaponCellData, it looks up the
 * weapon's saved data and shows its name, icon, lock and equip markers and equip number. It marks
 * the cell as selected when its index matches the parent WeaponScrollViewMgr's current index.
 * Clicking the cell reports that index back to the scroll view.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponCellMgr : TableViewCell<WeaponCellData>
{
    public float CELL_WIDTH;
    public float CELL_HEIGHT;

    [SerializeField] private Image iconImage;
    [SerializeField] private Text nameLabel;
    [SerializeField] private Image lockImage;
    [SerializeField] private Image equipImage;
    [SerializeField] private GameObject equipNumberBoard;
    [SerializeField] private GameObject mSelectedImage;

    private WeaponScrollViewMgr mWeaponScrollViewMgr;
    private WeaponDataUnit mWeaponData;

    public override void UpdateContent(WeaponCellData itemData) {
        this.mWeaponScrollViewMgr = this.GetComponentInParent<WeaponScrollViewMgr>();

        this.mWeaponData = GlobalData.getWeaponHandler().getWeaponDataByID(itemData.getID());
        // When no data exists for the ID, the whole cell keeps whatever it showed before.
        if(this.mWeaponData != null) {
            nameLabel.text = Weapon.GetWeaponName(this.mWeaponData.getID());
            iconImage.sprite = SpriteSheetManager.GetSpriteByName(SpriteMgr.getWeaponSpritePath(this.mWeaponData.getID()), SpriteMgr.getWeaponSpriteName(this.mWeaponData.getID()));

            bool lock_state = false;
            bool equip_state = false;
            // State 1 shows the lock marker. Only state 3 with the equip flag set shows the equip
            // marker and its 1-based number, and every other case hides both.
            if(this.mWeaponData.getState() == 1) {
                // 무기가 잠겨있을 때..
                lock_state = true;
            }
            else if(this.mWeaponData.getState() == 3 && this.mWeaponData.isEquip() == true) {
                // 무기 장착중일 때..
                equip_state = true;
                int weapon_number = this.mWeaponData.getIndex() + 1;
                this.equipNumberBoard.GetComponentInChildren<Text>().text = weapon_number.ToString();
            }
            
            this.lockImage.gameObject.SetActive(lock_state);
            this.equipImage.gameObject.SetActive(equip_state);
            this.equipNumberBoard.SetActive(equip_state);

            // 선택된 무기 리스트의 배경 이미지 표시하기.
            if (this.mWeaponScrollViewMgr != null) {
                // Cells are compared by weapon index, not by ID, so the scroll view's current
                // index must use the same numbering as getIndex.
                if (this.mWeaponScrollViewMgr.getCurrentIndex() == this.mWeaponData.getIndex()) {
                    this.setSelectImageActive(true);
                }
                else {
                    this.setSelectImageActive(false);

                }
            }
        }
    }

    public void setSelectImageActive(bool value) {
        if(this.mSelectedImage != null) {
            this.mSelectedImage.SetActive(value);
        }
    }

    public void onCellClick() {
        // Relies on UpdateContent having run first, since mWeaponData and mWeaponScrollViewMgr are
        // set only there.
        int cell_index = this.mWeaponData.getIndex();

        this.mWeaponScrollViewMgr.onCellClicked(cell_index);

        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
    }
}
