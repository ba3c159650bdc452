/*
 * A scroll list with one cell-data entry per character, taken in GlobalData's character order.
 * Every cell uses the same template object and a fixed width and height. When a cell's tab state
 * turns on, its data index is passed to the CharacterMgr on the parent object.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(ScrollRect))]
public class CharacterScrollViewMgr : TableViewController<CharacterCellData> {

	[SerializeField]
	private GameObject Cell;

	private float CellWidth;
	private float CellHeight;

    private int iCurrentIndex = 0;
    protected override void Awake ()
	{
        base.Awake ();
        // Cell size is read once from the template's CharacterCellMgr, so later changes to those
        // fields don't resize this list.
        CellWidth = Cell.GetComponent<CharacterCellMgr> ().CELL_WIDTH;
        CellHeight = Cell.GetComponent<CharacterCellMgr> ().CELL_HEIGHT;
        iCurrentIndex = 0;
	}
	
	protected override void Start(){
		base.Start ();
		// The template itself is hidden; getCellObject returns it for every index.
		Cell.SetActive (false);
	}

	public void LoadData ()
	{
        // The list is replaced on each call, so reloading doesn't stack duplicates; the scroll
        // position goes back to 0 before redrawing.
        tableData = new System.Collections.Generic.List<CharacterCellData> ();

        int iCount = GlobalData.getCharacterData().getCharacterCount ();
        for (int i = 0; i < iCount; ++i)
        {
            CharacterCellData _data = new CharacterCellData(GlobalData.getCharacterData().getCharacterDataOrder(i).getID());
            tableData.Add (_data);
        }
        setScrollPos (0f);

        UpdateContents ();
	}

    public void updateContents ()
    {
        UpdateContents ();
    }

	protected override float CellWidthAtIndex(int index)
	{
		return CellWidth;
	}
	
	protected override float CellHeightAtIndex(int index)
	{
		return CellHeight;
	}
		
	protected override GameObject getCellObject(int index)
	{
		return Cell;
	}

	private void setItemButtonState (GameObject itemObject, bool state)
	{
		itemObject.GetComponent<CharacterCellMgr> ().OnTabStateChanged (state);
        if (state)
        {
            // Only turning a tab on updates the current index; turning it off leaves the last
            // selection in place.
            iCurrentIndex = itemObject.GetComponent<CharacterCellMgr>().DataIndex;
            transform.parent.GetComponent<CharacterMgr>().setCurrentCharacter(iCurrentIndex);
        }    
	}

    public void log ()
    {
        tableData.ForEach (Print);
    }

    private void Print (CharacterCellData data)
    {
    }
}
