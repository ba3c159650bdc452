/*
 * Fills a character table cell from a CharacterCellData and controls how the cell looks when
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterCellMgr : TableViewCell<CharacterCellData>
{
    public float CELL_WIDTH;
    public float CELL_HEIGHT;

    [SerializeField]
    private Image iconImage;

    [SerializeField]
    private Text nameLabel;

    [SerializeField]
    private Image lockImage;

    [SerializeField]
    private Image equipImage;

    private GameObject mSelectedImage;

    void Awake()
    {
        mSelectedImage = MainHandlerMgr.GetTransformInChildren(gameObject, "SelectedImage").gameObject;
    }

    /// <summary>
    /// When the ID has no character data, the cell keeps whatever it showed before. A character
    /// state of 1 shows the lock image, and any other state hides it.
    /// </summary>
    public override void UpdateContent(CharacterCellData itemData)
    {
        CharacterDataUnit character_data = GlobalData.getCharacterData().getCharacterDataByID(itemData.getID());
        if (character_data != null)
        {
            nameLabel.text = character_data.getName();
            iconImage.sprite = SpriteSheetManager.GetSpriteByName(CharacterImageMgr.getSpritePath(character_data.getID()), CharacterImageMgr.getImageName(character_data.getID()));

            bool lock_state = false;
            bool equip_state = false;
            if (character_data.getState() == 1)
            {
                lock_state = true;
            }

            lockImage.gameObject.SetActive(lock_state);
            equipImage.gameObject.SetActive(equip_state);
        }
    }

    /// <summary>
    /// The CellContent toggle and the selected image are set together, so both always show the same
    /// state.
    /// </summary>
    public void OnTabStateChanged(bool value)
    {
        MainHandlerMgr.GetTransformInChildren(gameObject, "CellContent").gameObject.GetComponent<Toggle>().isOn = value;
        OnSelectImageActive(value);
    }

    public void OnSelectImageActive(bool value)
    {
        if (mSelectedImage != null)
            mSelectedImage.SetActive(value);
    }
}
