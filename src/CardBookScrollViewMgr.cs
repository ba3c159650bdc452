/*
 * Card-book table view: at wake it reads the cell size from the cell template, and at start it
 * hides the template. LoadData builds one row for each card id from 1 to 49 not marked deleted,
 * dims a row when the player has no save entry for that card, then sets the scroll position and
 * redraws. Every row uses the same size and the same template.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class CardBookScrollViewMgr : TableViewController<CardBookCellData> {
    [SerializeField]
    private GameObject Cell;

    private float CellWidth;
    private float CellHeight;

    protected override void Awake() {
        base.Awake();
        // Width and height come from the template's public fields, so CellWidthAtIndex and
        // CellHeightAtIndex return the same size for every index.
        CellWidth = Cell.GetComponent<CardBookCellMgr>().CARDBOOK_CELL_WIDTH;
        CellHeight = Cell.GetComponent<CardBookCellMgr>().CARDBOOK_CELL_HEIGHT;
    }

    protected override void Start() {
        base.Start();
        Cell.SetActive(false);
    }

    public void LoadData(CardBookCellListener listener) {
        Log.Print("CardBookScrollViewMgr : CellWidth = " + CellWidth + ", CellHeight = " + CellHeight);

        CardSaveData privateCardData = GlobalData.getCardData();

        tableData = new List<CardBookCellData>();

        CardDefine.CARD_ID cardID = CardDefine.CARD_ID.NO_CARD;
        bool bDark = false;

        // Ids are i + 1, so i = 0 gives card 1 and i = 48 gives card 49; deleted ids are skipped
        // and leave no row.
        for (int i = 0; i < 49; i++)
        {
            cardID = (CardDefine.CARD_ID)(1 + i);

            if(CardDefine.isDeleted(cardID)) { continue; }

            bDark = true;
            if (privateCardData.getCardDataByCardID (cardID) != null) {
                bDark = false;
            }

            // Every row uses the fixed class level 4 and level 40, whatever the player's saved
            // levels are; ownership changes only the dimming.
            tableData.Add(new CardBookCellData(cardID, 4, 40, bDark, listener));
        }

        setScrollPos(1);
        UpdateContents ();
    }

    protected override float CellWidthAtIndex(int index) {
        return this.CellWidth;
    }

    protected override float CellHeightAtIndex(int index) {
        return this.CellHeight;
    }

    protected override GameObject getCellObject(int index) {
        return this.Cell;
    }
}
