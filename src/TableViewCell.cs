/*
 * Serves as the base for cells placed by TableViewController. It holds the data row a cell is
 * bound to and its size along each axis, and it reads or moves the cell by its edges in the
 * parent's anchored coordinates. Subclasses override UpdateContent to show a row.
 */
using UnityEngine;

public class TableViewCell<T> : ViewController
{
    /// <summary>
    /// The controller sets this index; an index outside the data leaves the cell hidden.
    /// </summary>
    public int DataIndex
    {
        get;
        set;
    }

    public float Height
    {
        // sizeDelta equals the rect height only when the vertical anchors coincide.
        get { return CachedRectTransform.sizeDelta.y; }
        set
        {
            Vector2 sizeDelta = CachedRectTransform.sizeDelta;
            sizeDelta.y = value;
            CachedRectTransform.sizeDelta = sizeDelta;
        }
    }

    public float Width
    {
        get { return CachedRectTransform.sizeDelta.x; }
        set
        {
            Vector2 sizeDelta = CachedRectTransform.sizeDelta;
            sizeDelta.x = value;
            CachedRectTransform.sizeDelta = sizeDelta;
        }
    }

    public Vector2 Top
    {
        get
        {
            // GetLocalCorners fills bottom-left, top-left, top-right, bottom-right, so
            // corners[1].y is the top edge relative to the pivot. With height 100 and pivot 0.5
            // that is 50, so anchoredPosition (0,-200) gives Top (0,-150).
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            return CachedRectTransform.anchoredPosition + new Vector2(0, corners[1].y);
        }
        set
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            // Subtracting the same offset inverts the getter, so setting Top to (0,-150) restores
            // anchoredPosition (0,-200).
            CachedRectTransform.anchoredPosition = value - new Vector2(0, corners[1].y);
        }
    }

    public Vector2 Left
    {
        get
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            // corners[1].x is the left edge offset from the pivot; only x is shifted, and y stays
            // the anchored y.
            return CachedRectTransform.anchoredPosition + new Vector2(corners[1].x, 0);
        }
        set
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            CachedRectTransform.anchoredPosition = value - new Vector2(corners[1].x, 0);
        }
    }

    public Vector2 Bottom
    {
        get
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            // corners[3] is the bottom-right corner, so its y is the bottom edge offset from the
            // pivot.
            return CachedRectTransform.anchoredPosition + new Vector2(0, corners[3].y);
        }
        set
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            CachedRectTransform.anchoredPosition = value - new Vector2(0, corners[3].y);
        }
    }

    public Vector2 Right
    {
        get
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            // corners[3].x is the right edge offset; the setter subtracts it, so a cell can be
            // placed by its right edge.
            return CachedRectTransform.anchoredPosition + new Vector2(corners[3].x, 0);
        }
        set
        {
            Vector3[] corners = new Vector3[4];
            CachedRectTransform.GetLocalCorners(corners);
            CachedRectTransform.anchoredPosition = value - new Vector2(corners[3].x, 0);
        }
    }

    /// <summary>
    /// The controller calls this each time it binds the cell to a row; the base version shows
    /// nothing.
    /// </summary>
    public virtual void UpdateContent(T itemData)
    {
    }
}
