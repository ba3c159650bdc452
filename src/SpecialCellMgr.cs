using UnityEngine;
using UnityEngine.UI;

public class SpecialCellMgr : TableViewCell<ShopCellData>
{
    public float CELL_WIDTH;
    public float CELL_HEIGHT;

    private ShopCellData mShopCellData;

    private void Start()
    {
        TextHelper.SetText(base.transform.Find("ItemBoard/Text").GetComponent<Text>(), new Vector2(0f, -100f), new Vector2(200f, 120f), "购买会员", 80, "NanumGothic");
    }

    public override void UpdateContent(ShopCellData itemData)
    {
        this.mShopCellData = itemData;
    }

    public void onSpeicalClick()
    {
        GlobalData.getOptionData().playEffect(MenuSound.SOUND.SOUND_SELECT);
        if (this.mShopCellData != null && this.mShopCellData.mListener != null)
        {
            this.mShopCellData.mListener.onBuyItem(this.mShopCellData.iShopType, this.mShopCellData.iIndex);
        }
    }
}
