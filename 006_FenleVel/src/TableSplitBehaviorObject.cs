/*
 * Identifies one row or column of a table as a split-behavior object. Two instances are equal when
 * they refer to the same vector collection and the same ordinal, which keeps their hash codes
 * consistent for use as dictionary keys. GetPageBounds narrows a table fragment's page bounds to
 * the strip occupied by that vector.
 */
using System;
using C1.FenleVel;

internal class TableSplitBehaviorObject : ISplitBehaviorObject
{
    public TableSplitBehaviorObject(int ordinal, TableVectorCollection vectors)
    {
        _ordinal = ordinal;
        _vectors = vectors;
    }
    public override bool Equals(object obj)
    {
        TableSplitBehaviorObject tobj = obj as TableSplitBehaviorObject;
        if (tobj == null)
            return base.Equals(obj);
        return object.ReferenceEquals(_vectors, tobj._vectors) && _ordinal == tobj._ordinal;
    }

    public override int GetHashCode()
    {
        return _vectors.GetHashCode() ^ _ordinal;
    }
    #region ISplitBehaviorObject Members

    RenderObject ISplitBehaviorObject.RenderObject
    {
        get { return _vectors.Owner; }
    }

    RectangleD ISplitBehaviorObject.GetPageBounds(RenderFragment renderObj)
    {
        RenderTableFragment tableFragment = renderObj as RenderTableFragment;
        RectangleD rect = renderObj.BoundsOnPage;
        // Vectors owned by the headers owner are treated as rows, and all others as columns. For
        // example, with heights [10,20,30], rows [4,5,6] and ordinal 5, Y moves down by 10 and
        // Height becomes 20. If the ordinal is not on this fragment, the size stays 0 and the
        // offset is the full extent.
        if (object.ReferenceEquals(_vectors, tableFragment._headersOwner))
        {
            rect.Height = 0;
            int i;
            for (i = 0; i < tableFragment._heights.Length; i++)
            {
                if (tableFragment._rows[i] == _ordinal)
                    break;
                rect.Y += tableFragment._heights[i];
            }
            if (i < tableFragment._heights.Length)
                rect.Height = tableFragment._heights[i];
        }
        else
        {
            rect.Width = 0;
            int i;
            for (i = 0; i < tableFragment._widths.Length; i++)
            {
                if (tableFragment._cols[i] == _ordinal)
                    break;
                rect.X += tableFragment._widths[i];
            }
            if (i < tableFragment._widths.Length)
                rect.Width = tableFragment._widths[i];
        }
        return rect;
    }

    #endregion

    private TableVectorCollection _vectors;
    private int _ordinal;
}
