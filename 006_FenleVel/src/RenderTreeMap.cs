/*
 * Tracks fragments, each with an offset and a computed absolute position. The list can recompute
 * those positions by walking up each fragment's parent chain, and can binary-search them.
 * FragmentEntry holds the values for one fragment, and FragmentEntryList updates, searches and
 * copies the entries. The search expects positions in ascending order.
 */
using System;
using System.Collections.Generic;
using C1.FenleVel;

internal class FragmentEntry
{
    private RenderFragment _fragment;
    private double _offset;
    private double _absolutePosition;
    private RenderState _state;

    /// <summary>
    /// Leaves _state null. Clone uses it and then fills every field from the source entry.
    /// </summary>
    private FragmentEntry() { }
    public FragmentEntry(RenderFragment fragment, double offset, double absolutePosition)
        : this()
    {
        _fragment = fragment;
        _offset = offset;
        _absolutePosition = absolutePosition;
        _state = new RenderState();
    }


    public FragmentEntry Clone()
    {
        FragmentEntry ret = new FragmentEntry();
        ret.CopyFrom(this);
        return ret;
    }
    /// <summary>
    /// Assigns the source's fragment and state as they are; no new RenderState is created here.
    /// </summary>
    public void CopyFrom(FragmentEntry source)
    {
        _fragment = source._fragment;
        _offset = source._offset;
        _absolutePosition = source._absolutePosition;
        _state = source._state;
    }

    public RenderFragment Fragment
    {
        get { return _fragment; }
        set { _fragment = value; }
    }
    public double Offset
    {
        get { return _offset; }
        set { _offset = value; }
    }
    public double AbsolutePosition
    {
        get { return _absolutePosition; }
        set { _absolutePosition = value; }
    }
    public RenderState State
    {
        get { return _state; }
        set { _state = value; }
    }
}

internal class FragmentEntryList : List<FragmentEntry>
{
    /// <summary>
    /// The position is the offset plus the fragment's own height, plus, for each ancestor, the
    /// child's top within it and that ancestor's height. Example: offset 5 and height 20, with a
    /// top of 100 inside a root of height 300, gives 5 + 20 + 100 + 300 = 425.
    /// </summary>
    public void UpdateVerticalPositions()
    {
        foreach (FragmentEntry mcf in this)
        {
            RenderFragment fragment = mcf.Fragment;
            mcf.AbsolutePosition = mcf.Offset + fragment.ActualHeight;
            while (fragment.Parent != null)
            {
                mcf.AbsolutePosition += fragment.Bounds.Top;
                fragment = fragment.Parent;
                mcf.AbsolutePosition += fragment.ActualHeight;
            }
        }
    }
    /// <summary>
    /// Uses the same walk as the vertical update, with widths and left edges instead.
    /// </summary>
    public void UpdateHorizontalPositions()
    {
        foreach (FragmentEntry mcf in this)
        {
            RenderFragment fragment = mcf.Fragment;
            mcf.AbsolutePosition = mcf.Offset + fragment.ActualWidth;
            while (fragment.Parent != null)
            {
                mcf.AbsolutePosition += fragment.Bounds.Left;
                fragment = fragment.Parent;
                mcf.AbsolutePosition += fragment.ActualWidth;
            }
        }
    }

    /// <summary>
    /// Returns true and the index once fc.EQ holds for a probed entry; otherwise returns false and
    /// the index where value would be inserted. An empty list gives 0. Example: positions 10, 20,
    /// 30 and value 25 probe index 1 and then index 2, and return index 2.
    /// </summary>
    public bool BinarySearchPosition(C1.FenleVel.Utils.FC fc, double value, out int searchedIdx)
    {
        if (Count == 0)
        {
            searchedIdx = 0;
            return false;
        }
        int low = 0;
        int high = Count - 1;
        do
        {
            // Computing the midpoint this way avoids the overflow that low + high could cause.
            int m = (high - low) / 2 + low;
            if (fc.EQ(this[m].AbsolutePosition, value))
            {
                searchedIdx = m;
                return true;
            }
            if (Math.Sign(this[m].AbsolutePosition - value) < 0)
            {
                low = m + 1;
            }
            else
            {
                high = m - 1;
            }
        } while (low <= high);
        searchedIdx = low;
        return false;
    }

    /// <summary>
    /// Each entry is cloned, so changing positions in the copy leaves the original entries
    /// unchanged.
    /// </summary>
    public FragmentEntryList CloneList()
    {
        FragmentEntryList ret = new FragmentEntryList();
        foreach (FragmentEntry old in this)
            ret.Add(old.Clone());
        return ret;
    }
}
