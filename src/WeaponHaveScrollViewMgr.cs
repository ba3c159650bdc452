using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Table of the weapons in equip order; cell size comes from the prefab's WeaponHaveCellMgr, so
/// every row is the same size.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class WeaponHaveScrollViewMgr : TableViewController<WeaponCellData> {
	#region Content_Variable
	[SerializeField]
	private GameObject Cell;
	private float CellWidth;
	private float CellHeight;
	#endregion
	
	#region property_override_method
	/// <summary>
	/// Base Awake runs first so the table is set up before the cell size is read from the prefab.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		// one cell width & hiehgt , same size
		CellWidth = Cell.GetComponent<WeaponHaveCellMgr>().CELL_WIDTH;
		CellHeight = Cell.GetComponent<WeaponHaveCellMgr>().CELL_HEIGHT;
	}
	/// <summary>
	/// The cell prefab is only a template for cloning, so it is hidden after base Start has set up
	/// the table.
	/// </summary>
	protected override void Start()
	{
        base.Start();

        //set the cell prefab to none active
        Cell.SetActive(false);
    }
    #endregion

    #region child private method
    /// <summary>
    /// Rebuilds tableData in two passes over the same equip order: first weapons with durability 0
    /// or below, levelling up or repairing, then the rest, so unusable weapons list at the top.
    /// Each pass keeps the equip order, and ids with no data are skipped in both.
    /// </summary>
    public void LoadData()
	{
		Log.Print("###LoadData()");
		//set cell Data
		tableData = new List<WeaponCellData>();


		// 무기 우선순위
		// 레벨업중 / 수리중 / 사용불가 / 파괴된 것 / etc

		WeaponSaveData weapon_handler = GlobalData.getWeaponHandler();

		int total = weapon_handler.getEquipWeaponCount();
        Log.Print("###LoadData()");

        PrefabManager.WEAPON weapon_id = PrefabManager.WEAPON.COLT1911;

		for(int i=0;i < total;i++)
		{
			weapon_id = GlobalData.getWeaponHandler().getWeaponIDByOrderIndex(i);

			WeaponDataUnit weapon_data = weapon_handler.getWeaponDataByID(weapon_id);

			if(weapon_data == null)
				continue;

			// 내구도가 0 이거나 레벨업중이거나 수리중인 것들
			if( weapon_data.getDurability() <= 0
				|| weapon_data.isDoingLevelUp()
				|| weapon_data.isRepairing())
			{
				tableData.Add(new WeaponCellData(weapon_id));
			}
		}

		for(int i=0;i < total;i++)
		{
			weapon_id = GlobalData.getWeaponHandler().getWeaponIDByOrderIndex(i);

			WeaponDataUnit weapon_data = weapon_handler.getWeaponDataByID(weapon_id);

			if(weapon_data == null)
				continue;

			// This test is the exact opposite of the first pass, so each weapon lands in exactly
			// one pass and none is listed twice.
			if( weapon_data.getDurability() > 0
				&& !weapon_data.isDoingLevelUp()
				&& !weapon_data.isRepairing())
			{
				tableData.Add(new WeaponCellData(weapon_id));
			}
		}

		//update cell and its content(cellData)
		UpdateContents();
	}

	/// <summary>
	/// Cells are destroyed and the data cleared before LoadData rebuilds them; the scroll position
	/// is set back to its current value so the list does not jump.
	/// </summary>
	public void Reload()
	{
		Log.Print("###reLoadData()");
		destoryAllCells();
		tableData.Clear();
		
		setScrollPos(getSrollPos());

		LoadData();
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
}
