using UnityEngine;

/// <summary>
/// Stage list cell. It is named "StageCell_" + its cell index, the name the tutorial finds it by;
/// touching an open stage starts it.
/// </summary>
public class StageCellMgr : TableViewCell<StageCellData> {
	public float CELL_WIDTH = 200;
	public float CELL_HEIGHT = 200;

	private StageCellData mStageCellData;

	public override void UpdateContent(StageCellData itemData)
	{
		mStageCellData = itemData;
		gameObject.name = "StageCell_" + itemData.getIndex();
	}

	public void onCellClick()
	{
		// Chests and locked stages start nothing.
		if (mStageCellData != null && mStageCellData.getCellType() == 1 && mStageCellData.getState() == 0)
		{
			GetComponentInParent<StageTableViewController>().clickStage(mStageCellData.getAreaIndex(), mStageCellData.getStageNumber());
		}
	}
}
