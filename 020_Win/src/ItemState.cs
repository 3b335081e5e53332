/*
 * Holds the display state of one item: caption, tooltip, description, nesting depth and open, hot
 * and compact flags. ResetFrom puts it back to defaults taken from an ItemSource.
 */
#region ItemState

internal class ItemState
{
    private int _depth;
    private bool _isOpen;
    private bool _isHot;
    private bool _isCompact;
    private string _caption = string.Empty;
    private string _tooltip = string.Empty;
    private string _description = string.Empty;

    internal ItemState()
    {
    }

    internal string Caption
    {
        get { return _caption; }
        set { _caption = value; }
    }

    internal string Tooltip
    {
        get { return _tooltip; }
        set { _tooltip = value; }
    }

    internal string Description
    {
        get { return _description; }
        set { _description = value; }
    }

    internal int Depth
    {
        get { return _depth; }
        set { _depth = value; }
    }

    internal bool IsOpen
    {
        get { return _isOpen; }
        set { _isOpen = value; }
    }

    internal bool IsHot
    {
        get { return _isHot; }
        set { _isHot = value; }
    }

    internal bool IsCompact
    {
        get { return _isCompact; }
        set { _isCompact = value; }
    }

    /// <summary>
    /// Empties the three strings and clears the hot flag. The open flag is cleared only when
    /// keepOpen is false, so an open item can stay open through a reset. Depth and IsCompact are
    /// copied from source.p_h and source.p_u.
    /// </summary>
    internal void ResetFrom(ItemSource source, bool keepOpen)
    {
        _caption = string.Empty;
        _tooltip = string.Empty;
        _description = string.Empty;
        if (!keepOpen)
            _isOpen = false;
        _isHot = false;
        _depth = source.p_h;
        _isCompact = source.p_u;
    }
}

#endregion ItemState
