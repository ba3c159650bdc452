/*
 * Lists every weapon as a cell in a table view, in the handler's order, and tracks which one is
 * selected. LoadData fills the list, centres the selected index and redraws. Clicks and
 * WeaponMgr's reorder calls set the index, and selectWeapon redraws the affected cells and tells
 * WeaponMgr when the selection changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class WeaponScrollViewMgr : TableViewController<WeaponCellData> {
    #region Content_Variable
    [SerializeField]
	private GameObject Cell;
	private WeaponMgr mWeaponMgr;
	private float CellWidth;
	private float CellHeight;
	private int iCurrentIndex;
	/// <summary>
	/// -1 means no cell has been selected yet. It is not reset on reload, so reloading at the same
	/// index only redraws that cell.
	/// </summary>
	private int iPrevCurrentIndex;
	#endregion
	#region Parent private method

	protected override void Awake()
	{
		
		base.Awake();
		mWeaponMgr 	= GetComponentInParent<WeaponMgr>();
		CellWidth 	= Cell.GetComponent<WeaponCellMgr>().CELL_WIDTH;
		CellHeight	= Cell.GetComponent<WeaponCellMgr>().CELL_HEIGHT;
		iCurrentIndex = 0;
		iPrevCurrentIndex = -1;

	}

    protected override void Start()
    {
        base.Start();
        Cell.SetActive(false);
    }

    #endregion
    #region child private method
    public void LoadData()
	{
		Log.Print("###LoadData()");
		tableData = new List<WeaponCellData>();
		int weaponCount = GlobalData.getWeaponHandler().getWeaponCount();

        Log.Print("###LoadData()");
        for (int i=0; i < weaponCount ; i ++)
		{
			var myCellData = new WeaponCellData(GlobalData.getWeaponHandler().getWeaponDataOrder(i).getID());
			tableData.Add(myCellData);
    	}
		// The view is centred on the selection before UpdateContents rebuilds the cells.
		setScrollCenterByCellIndex(iCurrentIndex);
		
		UpdateContents();
		onCellClicked(iCurrentIndex);
    }

    public void updateContents()
    {
        UpdateContents();
    }

	public void reLoadData()
	{
		Log.Print("###reLoadData()");
		destoryAllCells();
		tableData.Clear();

        LoadData();
	}

	/// <summary>
	/// Swaps entries index and index+1, for example 3 and 4, then redraws both; index+1 must exist.
	/// </summary>
	public void changeNextContent(int index)
	{
		tableData.Reverse(index, 2);

		updateCell(index);
		updateCell(index+1);
	}

	override protected float CellWidthAtIndex(int index)
	{
		//request the cell's width at same index
		return CellWidth;
	}

	override protected float CellHeightAtIndex(int index)
	{
		//request the cell's height at same index
		return CellHeight;
	}

	override protected GameObject getCellObject(int index)
	{
		return Cell;
	}
	#endregion
	public void setCurrentIndex(int index)
	{
		iCurrentIndex = index;

        Log.Print("iCurrentIndex = " + iCurrentIndex);
    }
	public int getCurrentIndex()
	{
		return iCurrentIndex;
	}
	public void onCellClicked(int index)
	{
		setCurrentIndex(index);
		
		selectWeapon();
	}
	/// <summary>
	/// Only a changed index redraws the old cell and calls setCurrentWeapon. The current cell is
	/// redrawn every time, then remembered as the previous one.
	/// </summary>
	public void selectWeapon()
	{
		if(iPrevCurrentIndex != iCurrentIndex)
		{
			if(iPrevCurrentIndex != -1)
			{
				updateCell(iPrevCurrentIndex);
			}
			mWeaponMgr.setCurrentWeapon(iCurrentIndex);
		}
		updateCell(iCurrentIndex);
		iPrevCurrentIndex = iCurrentIndex;
	}

	void Update()
	{
	}
}
