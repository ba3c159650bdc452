/*
 * Feeds a scrolling ranking list through the generic table view controller. LoadData picks a fixed
 * list of row records by type and copies the cell size from the template's RankingCellMgr. It then
 * refreshes the contents and sets the scroll position. Every row reports that same size and the
 * same template object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingCellData
{
    public int RankingIndex;
}


public class RankingCellMgr : TableViewCell<RankingCellData>
{
    /// <summary>
    /// The row size LoadData reads from the template; values set in the Inspector replace these
    /// defaults.
    /// </summary>
    public float CELL_WIDTH = 610.0f;
    public float CELL_HEIGHT = 80.0f;


    public override void UpdateContent(RankingCellData itemData)
    {
        
    }
}

[RequireComponent(typeof(ScrollRect))]
public class RankingScrollViewMgr : TableViewController<RankingCellData>
{
    [SerializeField]
    private GameObject   Cell;
    /// <summary>
    /// Copied from the template on each LoadData call; both are zero until then.
    /// </summary>
    private float   CellWidth;
    private float   CellHeight;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
        // The template is hidden once base Start has run.
        Cell.SetActive(false);
    }

    /// <summary>
    /// Type 1 gives 6 rows with indices 0 to 5, type 2 gives 2 rows, and type 3 gives 12 rows with
    /// 0 to 5 twice. Any other type keeps the previous tableData. UpdateContents then rebuilds the
    /// rows, and setScrollPos(1.0f) is applied.
    /// </summary>
    public void LoadData(int type)
    {
        CellWidth = Cell.GetComponent<RankingCellMgr>().CELL_WIDTH;
        CellHeight = Cell.GetComponent<RankingCellMgr>().CELL_HEIGHT;


        if (type == 1)
        {
            tableData = new List<RankingCellData>
            {
                new RankingCellData { RankingIndex = 0},
                new RankingCellData { RankingIndex = 1 },
                new RankingCellData { RankingIndex = 2 },
                new RankingCellData { RankingIndex = 3 },
                new RankingCellData { RankingIndex = 4 },
                new RankingCellData { RankingIndex = 5 },
            };

        }
        else if (type == 2)
        {
            tableData = new List<RankingCellData>
            {
                new RankingCellData { RankingIndex = 0 },
                new RankingCellData { RankingIndex = 1 }
            };
        }
        else if (type == 3)
        {
            tableData = new List<RankingCellData>
            {
                new RankingCellData { RankingIndex = 0 },
                new RankingCellData { RankingIndex = 1 },
                new RankingCellData { RankingIndex = 2 },
                new RankingCellData { RankingIndex = 3 },
                new RankingCellData { RankingIndex = 4 },
                new RankingCellData { RankingIndex = 5 },
                new RankingCellData { RankingIndex = 0 },
                new RankingCellData { RankingIndex = 1 },
                new RankingCellData { RankingIndex = 2 },
                new RankingCellData { RankingIndex = 3 },
                new RankingCellData { RankingIndex = 4 },
                new RankingCellData { RankingIndex = 5 },
            };
        }

        UpdateContents();
        setScrollPos(1.0f);
    }

    /// <summary>
    /// Every row reports the same width, copied in LoadData.
    /// </summary>
    protected override float CellWidthAtIndex(int index)
    {
        return CellWidth;
    }

    protected override float CellHeightAtIndex(int index)
    {
        return CellHeight;
    }

    /// <summary>
    /// Returns the same template object for every index.
    /// </summary>
    protected override GameObject getCellObject(int index)
    {
        return Cell;
    }
}
