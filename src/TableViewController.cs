/*
 * Shows a long list in a ScrollRect while creating only the cells that cover the visible area,
 * kept in a linked list in consecutive data index order. A subclass fills tableData, supplies the
 * template and cell sizes, and calls UpdateContents. That call sizes the content, finds the first
 * visible cell and appends more until the view is covered. On each scroll, cells that left one
 * edge are rebound to the next or previous index and moved to the other end of the list. Positions
 * come from getCellLeftX and getCellTopY, with y growing more negative downward from -padding.top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class TableViewController<T> : ViewController
{
    [SerializeField] protected RectOffset padding;
    [SerializeField] protected bool isVertical;
    /// <summary>
    /// This is the number of cells side by side across the scroll axis. It must be at least 1
    /// because it is used as a divisor and modulus.
    /// </summary>
    [SerializeField] protected int lineMemberCount = 1;
    [SerializeField] protected float spacingX;
    [SerializeField] protected float spacingY;
    /// <summary>
    /// Enlarges the visible rect on each side, so cells slightly outside the viewport are still
    /// created and kept.
    /// </summary>
    [SerializeField] private RectOffset visibleRectPadding;

    protected List<T> tableData = new List<T>();
    /// <summary>
    /// Holds the viewport in cell coordinates: for vertical use, y is the top edge and the span
    /// runs down to y - height; for horizontal use, it runs from -x to -x + width.
    /// </summary>
    protected Rect visibleRect;

    /// <summary>
    /// Cells stay ordered by DataIndex with no gaps; the reuse and refill code reads indices from
    /// the first and last nodes.
    /// </summary>
    private LinkedList<TableViewCell<T>> cells = new LinkedList<TableViewCell<T>>();

    /// <summary>
    /// Holds the normalized position from the previous scroll event, compared with the new one to
    /// pick a direction.
    /// </summary>
    private Vector2 prevScrollPos;
    private ScrollRect cachedScrollRect;
    public ScrollRect CachedScrollRect
    {
        get
        {
            if (cachedScrollRect == null)
            {
                cachedScrollRect = GetComponent<ScrollRect>();
            }
            return cachedScrollRect;
        }
    }
    protected virtual void Awake()
    {
    }

    /// <summary>
    /// Refreshes one visible cell in place without moving it; nothing happens if that row has no
    /// live cell.
    /// </summary>
    protected virtual void updateCell(int index)
    { 
        foreach (TableViewCell<T> cell in cells)
        {
            if (cell.DataIndex == index)
            {
                cell.UpdateContent(tableData[index]);
                break;
            }
        }
    }
    
    /// <summary>
    /// Destroys every live cell and empties the list, so the next UpdateContents takes the
    /// first-load path and rebuilds from scratch.
    /// </summary>
    protected void destoryAllCells()
    {
        // remove cells that are visible at the moment
        if (cells != null && cells.First != null)
        {
            TableViewCell<T> cell = cells.First.Value;

            while (cell != null)
            {
                Destroy(cell.gameObject);
                cells.RemoveFirst();

                if (cells.First == null)
                    break;

                cell = cells.First.Value;
            }
        }
    }

    /// <summary>
    /// Sums the size of the first cell of each line plus spacing between lines along the scroll
    /// axis. For example, 25 vertical rows of height 100 with spacingY 10 give 2500 + 240 = 2740,
    /// before top and bottom padding. The cross-axis size is left as it is.
    /// </summary>
    protected void UpdateContentSize()
    {
        float length = 0;

        for (int i = 0; i < tableData.Count; i++)
        {
            if (i % lineMemberCount == 0)
            {
                if (isVertical)
                {
                    length += CellHeightAtIndex(i);
                    if (i > 0)
                        length += spacingY;
                }
                else
                {
                    length += CellWidthAtIndex(i);
                    if (i > 0)
                        length += spacingX;
                }
            }
        }

        Vector2 size = CachedScrollRect.content.sizeDelta;

        if (isVertical)
        {
            size.y = padding.top + length + padding.bottom;
        }
        else
        {
            size.x = padding.left + length + padding.right;
        }

        CachedScrollRect.content.sizeDelta = size;
    }

    protected virtual void Start()
    {
        // The scroll listener is added here, so subclasses that override Start must call
        // base.Start.
        CachedScrollRect.onValueChanged.AddListener(OnScrollPosChanged);
    }

    /// <summary>
    /// Takes a normalized 0 to 1 value; for vertical use, 1 is the top.
    /// </summary>
    public void setScrollPos(float pos)
    {
        if (isVertical)
        {
            CachedScrollRect.verticalNormalizedPosition = pos;
        }
        else
        {
            CachedScrollRect.horizontalNormalizedPosition = pos;
        }
    }

    /// <summary>
    /// Finds the normalized position that puts the cell's center at the viewport center. Content
    /// size and visible rect are refreshed first because both feed the formula.
    /// </summary>
    public void setScrollCenterByCellIndex(int cell_index)
    {
        UpdateContentSize();

        UpdateVisibleRect();

        float f = 0;

        if (isVertical)
        {
            float cellHeight = CellHeightAtIndex(cell_index);

            // len is the content offset that centers the cell: with no padding or spacing and rows
            // of 100, cell 10 has top -1000, so a 600-high view gives len = 1000 + 50 - 300 = 750.
            float len = -getCellTopY(cell_index) + cellHeight/2 - visibleRect.height/2;

            // This is inverted because vertical 1 means the top: with content 2500, f = 1 -
            // 750/1900 ≈ 0.605.
            f = 1 - (len/(CachedScrollRect.content.sizeDelta.y - visibleRect.height));
        }
        else
        {
            float cellWidth = CellWidthAtIndex(cell_index);

            f = (getCellLeftX(cell_index) + cellWidth/2 - visibleRect.width/2) / (CachedScrollRect.content.sizeDelta.x - visibleRect.width);
        }

        // Cells near either end cannot be centered, so the position is pinned to 0 or 1.
        if (f > 1)
            f = 1;
        if (f < 0)
            f = 0;

        setScrollPos (f);
    }

    public float getSrollPos()
    {
        if (isVertical)
        {
            return CachedScrollRect.verticalNormalizedPosition;
        }
        else
        {
            return CachedScrollRect.horizontalNormalizedPosition;
        }
    }

    /// <summary>
    /// Clones the template under the template's parent and binds it to the index. SetParent keeps
    /// world placement by default, which changes local values, so the size and offsets taken before
    /// reparenting are written back and local z is zeroed.
    /// </summary>
    private TableViewCell<T> CreateCellForIndex(int index)
    {
        GameObject cellObj = getCellObject(index);

        GameObject inst = Instantiate( cellObj );
        inst.SetActive(true);

        TableViewCell<T> cell = inst.GetComponent<TableViewCell<T>>();

        Vector3 scale = cell.transform.localScale;	// Prefab에서 지정한 Cell의 Scale 값을 보존해야 한다.

        Vector2 sizeDelta = cell.CachedRectTransform.sizeDelta;
        Vector2 offsetMin = cell.CachedRectTransform.offsetMin;
        Vector2 offsetMax = cell.CachedRectTransform.offsetMax;

        cell.transform.SetParent(cellObj.transform.parent);

        cell.transform.localPosition = new Vector3(cell.transform.localPosition.x, cell.transform.localPosition.y, 0);
        cell.transform.localScale = scale;

        cell.CachedRectTransform.sizeDelta = sizeDelta;
        cell.CachedRectTransform.offsetMin = offsetMin;
        cell.CachedRectTransform.offsetMax = offsetMax;

        UpdateCellForIndex(cell, index);

        return cell;
    }

    /// <summary>
    /// Returns the cell so callers can place it in the same expression.
    /// </summary>
    private TableViewCell<T> AddLast(TableViewCell<T> cell)
    {
        cells.AddLast(cell);
        return cell;
    }

    private TableViewCell<T> AddFirst(TableViewCell<T> cell)
    {
        cells.AddFirst(cell);
        return cell;
    }

    /// <summary>
    /// An index outside 0 to Count - 1 hides the cell instead of failing; reuse at the list ends
    /// relies on this. Only the size along the scroll axis is set.
    /// </summary>
    private void UpdateCellForIndex(TableViewCell<T> cell, int index)
    {
        cell.DataIndex = index;
        if (cell.DataIndex >= 0 && cell.DataIndex <= tableData.Count - 1)
        {
            cell.gameObject.SetActive(true);
            cell.UpdateContent(tableData[cell.DataIndex]);

            if (isVertical)
            {
                cell.Height = CellHeightAtIndex(cell.DataIndex);
            }
            else
            {
                cell.Width = CellWidthAtIndex(cell.DataIndex);
            }
        }
        else
        {
            cell.gameObject.SetActive(false);
        }
    }

    private void UpdateVisibleRect()
    {
        // Content anchored x is subtracted again where the rect is used, so the span starts at -x;
        // the left padding moves that start further left.
        visibleRect.x = CachedScrollRect.content.anchoredPosition.x + visibleRectPadding.left;
        // Scrolling down raises the content's anchored y, so negating it gives the viewport top in
        // cell coordinates; adding the top padding extends it upward.
        visibleRect.y = -CachedScrollRect.content.anchoredPosition.y + visibleRectPadding.top;
        // The viewport size is this object's rect plus padding on both sides.
        visibleRect.width = CachedRectTransform.rect.width + visibleRectPadding.left + visibleRectPadding.right;
        visibleRect.height = CachedRectTransform.rect.height + visibleRectPadding.top + visibleRectPadding.bottom;
    }

    protected void UpdateContents()
    {
        UpdateContentSize();

        UpdateVisibleRect();

        if (cells.Count < 1)		// 테이블 처음 로드시
        {
            if (isVertical)
            {
                for (int i = 0; i < tableData.Count; i += lineMemberCount)
                {
                    Vector2 topPos = new Vector2(getCellLeftX(i), getCellTopY(i));

                    float height = CellHeightAtIndex(i);

                    Vector2 botPos = new Vector2(topPos.x, topPos.y - height);

                    // Board에 속해있는 Cell들을 생성한다.
                    if ((topPos.y <= visibleRect.y && topPos.y >= (visibleRect.y - visibleRect.height))
                        || (botPos.y <= visibleRect.y && botPos.y >= (visibleRect.y - visibleRect.height)))
                    {
                        AddLast(CreateCellForIndex(i)).Top = topPos;
                        // Only the first visible cell is created here, and FillNextCells adds the
                        // rest below it.
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < tableData.Count; i += lineMemberCount)
                {
                    Vector2 leftPos = new Vector2(getCellLeftX(i), getCellTopY(i));

                    float width = CellWidthAtIndex(i);

                    Vector2 rightPos = new Vector2(leftPos.x + width, leftPos.y);

                    // For horizontal use, the test is the same with the left or right edge inside
                    // the span.
                    if ((leftPos.x >= -visibleRect.x && leftPos.x <= -visibleRect.x + visibleRect.width)
                        || (rightPos.x >= -visibleRect.x && rightPos.x <= -visibleRect.x + visibleRect.width))
                    {
                        AddLast(CreateCellForIndex(i)).Left = leftPos;
                        break;
                    }
                }
            }

            FillNextCells();
        }
        else            // Cell이 이미 존재하는 경우
        {
            // Cells that exist keep the first cell's index and position, and each later node gets
            // the previous index plus one and is placed again. This restores consecutive indices
            // after the data changes.
            LinkedListNode<TableViewCell<T>> node = cells.First;

            // 첫번째 Cell을 위한 데이터 갱신
            UpdateCellForIndex(node.Value, node.Value.DataIndex);
            node = node.Next;

            int index = 0;

            // 나머지 Cell들을 갱신
            while (node != null)
            {
                index = node.Previous.Value.DataIndex + 1;

                UpdateCellForIndex(node.Value, index);

                if (isVertical)
                {
                    node.Value.Top = new Vector2(getCellLeftX(index), getCellTopY(index));
                }
                else
                {
                    node.Value.Left = new Vector2(getCellLeftX(index), getCellTopY(index));
                }

                node = node.Next;
            }

            FillNextCells();
        }
    }

    /// <summary>
    /// Appends cells after the last live one until the next cell starts past the far edge of the
    /// visible rect or the data runs out; an empty list is left as it is.
    /// </summary>
    private void FillNextCells()
    {
        if (cells.Count < 1)
        {
            return;
        }

        int nextIndex = cells.Last.Value.DataIndex + 1;

        if (isVertical)
        {
            Vector2 topPos = new Vector2(getCellLeftX(nextIndex), getCellTopY(nextIndex));

            while (nextIndex < tableData.Count && topPos.y >= (visibleRect.y - visibleRect.height))
            {
                TableViewCell<T> cell = AddLast(CreateCellForIndex(nextIndex));
                cell.Top = topPos;

                // Each cell takes one index, even with several per line; getCellLeftX and
                // getCellTopY put it in its column or row.
                nextIndex = cell.DataIndex + 1;

                topPos = new Vector2(getCellLeftX(nextIndex), getCellTopY(nextIndex));
            }
        }
        else
        {
            Vector2 leftPos = new Vector2(getCellLeftX(nextIndex), getCellTopY(nextIndex)); 

            while (nextIndex < tableData.Count && leftPos.x <= -visibleRect.x + visibleRect.width)
            {
                TableViewCell<T> cell = AddLast(CreateCellForIndex(nextIndex));
                cell.Left = leftPos;

                nextIndex = cell.DataIndex + 1;

                leftPos = new Vector2(getCellLeftX(nextIndex), getCellTopY(nextIndex));
            }
        }
    }

    /// <summary>
    /// Picks the reuse direction by comparing the normalized position with the previous one: a
    /// falling vertical value (moving down the list) gives 1, a rise gives -1, and for horizontal
    /// use a fall gives 2 and a rise gives -2.
    /// </summary>
    public void OnScrollPosChanged(Vector2 scrollPos)
    {
        UpdateVisibleRect();

        if (isVertical)
        {
            ReuseCells(scrollPos.y < prevScrollPos.y ? 1 : -1);
        }
        else
        {
            ReuseCells(scrollPos.x < prevScrollPos.x ? 2 : -2);
        }

        prevScrollPos = scrollPos;
    }

    /// <summary>
    /// Recycles cells that fully left the viewport instead of creating new ones. Directions 1 and
    /// -2 move leading cells to the end, then fill any gap left. Directions -1 and 2 move trailing
    /// cells to the front.
    /// </summary>
    private void ReuseCells(int scrollDirection)
    {
        if (cells.Count < 1)
        {
            return;
        }

        int curIndex = 0;

        if (scrollDirection == 1)
        {
            TableViewCell<T> firstCell = cells.First.Value;

            // For example, with live indices 3 to 8, when cell 3's bottom rises above the view top
            // it becomes index 9 placed after 8, and cell 4 is then checked.
            while (firstCell.Bottom.y > visibleRect.y)
            {
                curIndex = cells.Last.Value.DataIndex + 1;

                UpdateCellForIndex(firstCell, curIndex);
                firstCell.Top = new Vector2(getCellLeftX(curIndex), getCellTopY(curIndex));

                AddLast(firstCell);
                cells.RemoveFirst();
                firstCell = cells.First.Value;
            }

            FillNextCells();

            return;
        }

        if (scrollDirection == -1)
        {
            TableViewCell<T> lastCell = cells.Last.Value;

            // The last cell moves to the front while its top is below the view bottom plus a
            // margin of spacingY and the top padding; the index before the first may be -1, which
            // leaves the cell hidden.
            while (lastCell.Top.y < visibleRect.y - visibleRect.height + spacingY + padding.top)
            {
                curIndex = cells.First.Value.DataIndex - 1;

                UpdateCellForIndex(lastCell, curIndex);
                lastCell.Top = new Vector2(getCellLeftX(curIndex), getCellTopY(curIndex));

                AddFirst(lastCell);
                cells.RemoveLast();
                lastCell = cells.Last.Value;
            }

            return;
        }

        if (scrollDirection == -2)
        {
            TableViewCell<T> firstCell = cells.First.Value;

            // The first cell moves to the end while its right edge is left of the visible span.
            while (firstCell.Right.x < -visibleRect.x)
            {
                curIndex = cells.Last.Value.DataIndex + 1;

                UpdateCellForIndex(firstCell, curIndex);
                firstCell.Left = new Vector2( getCellLeftX(curIndex), getCellTopY(curIndex));

                AddLast(firstCell);
                cells.RemoveFirst();
                firstCell = cells.First.Value;
            }

            FillNextCells();

            return;
        }

        if (scrollDirection == 2)
        {
            TableViewCell<T> lastCell = cells.Last.Value;

            // The last cell moves to the front while its left edge is past the span's right end
            // less spacingX and the left padding.
            while (lastCell.Left.x > -visibleRect.x + visibleRect.width - spacingX - padding.left)
            {
                curIndex = cells.First.Value.DataIndex - 1;

                UpdateCellForIndex(lastCell, curIndex);
                lastCell.Left = new Vector2( getCellLeftX(curIndex), getCellTopY(curIndex));

                AddFirst(lastCell);
                cells.RemoveLast();
                lastCell = cells.Last.Value;
            }

            return;
        }
    }

    /// <summary>
    /// Subclasses must override these three methods; the defaults return no template and zero
    /// sizes.
    /// </summary>
    protected virtual GameObject getCellObject(int index)
    {
        return null;
    }

    protected virtual float CellWidthAtIndex(int index)
    {
        return 0f;
    }

    protected virtual float CellHeightAtIndex(int index)
    {
        return 0f;
    }

    /// <summary>
    /// Returns a cell's left x. For vertical use with several columns, the column is cell_index %
    /// lineMemberCount and each earlier column adds its width plus spacingX: with 3 columns, width
    /// 100 and spacingX 10, cell 5 sits at 220. For horizontal use, each line start after 0 up to
    /// the cell adds a width plus spacing: with 2 per line, cell 5 passes indices 2 and 4, giving
    /// 220.
    /// </summary>
    protected float getCellLeftX(int cell_index)
    {
        float left = padding.left;

        int bonus_cell_index = 0;

        if (isVertical)
        {
            if (lineMemberCount > 1)
            {
                bonus_cell_index = cell_index / lineMemberCount;

                int remainder = cell_index % lineMemberCount;

                int index = 0;

                for (int i = 1; i <= remainder; i++) {

                    index = bonus_cell_index + i;

                    left += CellWidthAtIndex(index) + spacingX;
                }
            }
        }
        else
        {
            for (int i = 0; i <= cell_index; i++)
            {
                if (i > 0 && i % lineMemberCount == 0)
                {
                    left += CellWidthAtIndex(i) + spacingX;
                }
            }
        }

        return left;
    }

    protected float getCellRightX(int cell_index)
    {
        return getCellLeftX(cell_index) + CellWidthAtIndex(cell_index);
    }

    /// <summary>
    /// Starts at -padding.top and moves down. For vertical use, each line start after 0 up to the
    /// cell subtracts a height plus spacingY: with one per line, height 100, spacing 10 and top
    /// padding 20, cell 3 is at -350. For horizontal use with several rows, each earlier row in the
    /// line is subtracted.
    /// </summary>
    protected float getCellTopY(int cell_index)
    {
        float top = -padding.top;

        if (isVertical)
        {
            for (int i = 0; i <= cell_index; i++)
            {
                if (i > 0 && i % lineMemberCount == 0)
                {
                    top -= CellHeightAtIndex(i) + spacingY;
                }
            }
        } else {
            if (lineMemberCount > 1) {
                int indexVanished = cell_index / lineMemberCount;

                int remainder = cell_index % lineMemberCount;

                int index = 0;

                for (int i = 0; i < remainder; i++) {

                    index = indexVanished + i;

                    top -= CellHeightAtIndex (index) + spacingY;
                }
            }
        }


        return top;
    }

    /// <summary>
    /// Adds the cell's height below its top, giving the bottom edge in the same downward-negative
    /// coordinates.
    /// </summary>
    protected float getCellBottomY(int cell_index)
    {
        return getCellTopY(cell_index) - CellHeightAtIndex(cell_index);
    }
}
