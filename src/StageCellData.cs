/// <summary>
/// One cell of the stage list. Cell type 1 is a stage (state -1 locked, 0 open), 2 a reward chest
/// (state 2 received, 0 not yet).
/// </summary>
public class StageCellData {

	private int iIndex = 0;
	private int iCellType = 0;
	private int iState = 0;
	private int iAreaIndex = 0;
	private int iStageNumber = 0;
	private GameResultData.RANK mRank = GameResultData.RANK.NOTHING;

	public StageCellData(int index, int cell_type, int state, int area_index, int stage_number, GameResultData.RANK rank)
	{
		iIndex = index;
		iCellType = cell_type;
		iState = state;
		iAreaIndex = area_index;
		iStageNumber = stage_number;
		mRank = rank;
	}

	public int getIndex()
	{
		return iIndex;
	}

	public int getCellType()
	{
		return iCellType;
	}

	public int getState()
	{
		return iState;
	}

	public int getAreaIndex()
	{
		return iAreaIndex;
	}

	public int getStageNumber()
	{
		return iStageNumber;
	}

	public GameResultData.RANK getRank()
	{
		return mRank;
	}
}
