/*
 * Fills a table of 25 cells for one area, where each fifth cell is a reward box and the rest are
 * stages that take their state and rank from the stage save data. It then centers the scroll on a
 * chosen stage and lets the base controller build the visible cells. The stageCell template is
 * hidden in Start, and the base class clones it for every cell.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class StageTableViewController : TableViewController<StageCellData>
{
	[SerializeField] private GameObject stageCell;

	private float	CellWidth;
	private float	CellHeight;

	private StageSaveData			mStageSaveData;
	private int 					iAreaIndex;

	protected override void Awake()
	{
		base.Awake ();

		mStageSaveData = GlobalData.getStageHandler ();
	}

	protected override void Start() 
	{
		base.Start ();

		stageCell.SetActive (false); 
	}

	public void LoadData(int index) 
	{
		// Cell sizes are read from the template on each load, and every cell uses the same size.
		CellWidth = stageCell.GetComponent<StageCellMgr>().CELL_WIDTH;
		CellHeight = stageCell.GetComponent<StageCellMgr>().CELL_HEIGHT;

		tableData = new List<StageCellData> ();

		iAreaIndex = index;

		// With 25 cells and a box at each index where i % 5 == 4, the table holds 20 stages and 5
		// reward boxes (4, 9, 14, 19, 24).
		int stageTotalCount = 25;

		int i;
		int cell_type = 0;
		int state = 0;
		int iStageNumber = 0;
		GameResultData.RANK rank = 0;

		int firstStageState = 0;
		int firstStageNumber = 0;

		for (i = 0; i < stageTotalCount; i++) 
		{
			cell_type = getStageCellType (i);

			if(cell_type == 1)
            {
				StageDataUnit stageData = mStageSaveData.getStageData(iAreaIndex, iStageNumber);

				state = stageData.getState ();
				rank = stageData.getRank ();

				// This stores the cell index, not the stage number, of a state-0 stage; later
				// matches overwrite earlier ones, so the last such cell wins, and the default is
				// 0.
				if (state == 0) {
					firstStageNumber = i;
				}
			}
			else
			{
				// This gives the number of stage cells before box i: i = 4 gives 4, and i = 9
				// gives 8.
				int remainder = i - i / 5;

				int currentAreaIndex = mStageSaveData.getRewardAreaIndex ();
				int currentStageIndex = mStageSaveData.getRewardStageIndex ();

				// 보상 상자 상태 설정
				if (iAreaIndex < currentAreaIndex) {
					// Boxes in earlier areas are all state 2. In the current area a box is state 2
					// when it comes within one stage past the reward stage index: for i = 4
					// (remainder 4) and reward index 3, 4 <= 4 holds.
					state = 2;
				} else if (iAreaIndex == currentAreaIndex) {
					if (remainder <= currentStageIndex + 1) {
						state = 2;
					} else {
						state = 0;
					}
				} else {
					state = 0;
				}
			}

			this.tableData.Add (new StageCellData (
				i, 
				cell_type,
				state,
                iAreaIndex,
                iStageNumber,
				rank
				)
			);

			if (cell_type == 1) {
				// Only stage cells advance the number, so cells 0 to 3 are stages 0 to 3 and cell
				// 5 is stage 4.
				iStageNumber++;
			}
		}

		setScrollCenterByCellIndex (firstStageNumber);

		UpdateContents();
	}

	public void initScrollPos()
	{
		setScrollCenterByCellIndex (0);
	}

	protected override float CellWidthAtIndex(int index)
	{
		return CellWidth;
	}

	protected override float CellHeightAtIndex(int index)
	{
		return CellHeight;
	}

	protected override GameObject getCellObject (int cell_index)
	{
		return stageCell;	
	}

	private int getStageCellType(int cell_index)
	{
		// Returns 2 for a reward box and 1 for a stage.
		if (cell_index % 5 == 4) {
			return 2;
		}

		return 1;
	}

	public void clickStage(int area_index, int stage_index)
	{
		GetComponentInParent<StageMgr>().clickStage(area_index, stage_index);
	}	
}
