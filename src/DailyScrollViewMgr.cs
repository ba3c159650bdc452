/*
 * Builds seven attendance reward cells on Start and scrolls to today's cell. The reward type and
 * count for each day come from AttendanceDefine, using the day index and the finish count.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(ScrollRect))]
public class DailyScrollViewMgr : TableViewController<DailyCellData> {

	[SerializeField]
	private GameObject Cell;

	private float CellWidth;
	private float CellHeight;

    protected override void Awake ()
	{
        base.Awake ();
        CellWidth = Cell.GetComponent<DailyCellMgr> ().CELL_WIDTH;
        CellHeight = Cell.GetComponent<DailyCellMgr> ().CELL_HEIGHT;
	}
	
	protected override void Start(){
		base.Start ();
		Cell.SetActive (false);

		LoadData ();
	}

    //! 일일 보상 데이터 생성
	public void LoadData ()
	{
		int iFinishCount = GlobalData.getAttendanceFinishCount ();
		int iMax = 7;
		int iState = 0;
		// The attendance day count is one-based. For example, 3 gives index 2, which marks days
		// 0–1 as past (-1), day 2 as current (0) and days 3–6 as upcoming (1).
		int iTodayIndex = GlobalData.getAttendanceDays () - 1;
		Log.Print ("attendance_day = " + iTodayIndex);

		// 일일보상 데이터 만듬
		for (int i = 0; i < iMax; ++i)
		{
			// With a day count of 0 the index is -1, so every cell falls through to upcoming.
			if (iTodayIndex == i)
			{
				iState = 0;		// 획득중
			}
			else if (iTodayIndex > i)
			{
				iState = -1;	// 획득일이 지난것
			}
			else
			{
				iState = 1;		// 미획득일때 , present 타입에 따라서 보상 타입 다름
			}

			tableData.Add (new DailyCellData (i, AttendanceDefine.getRewardType (i, iFinishCount), AttendanceDefine.getRewardCount (i, iFinishCount), iState));
		}

		// Scrolling uses the same index that marked the current cell.
		setScrollCenterByCellIndex (iTodayIndex);	// 획득일로 스크롤을 옮김.
		UpdateContents ();
	}

    //! 각 셀의 간격 설정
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
}
