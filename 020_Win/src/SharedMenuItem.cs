/// <summary>
/// Extends the shared drop-down item with menu-specific settings. ApplyToElement copies them onto
/// each XRibbonMenu before the base registers it, and each setter pushes a change to all menus in
/// the base's SyncElements. MaxItems and MinItems clamp their input before storing it.
/// </summary>
class SharedMenuItem : DropDownItemBase
{
    int _thickness;
    int _textPadding;
    bool _parentMenuPopup;
    C1.Win.Ribbon.ItemSize _imageSize;
    string _text = string.Empty;
    bool _syncFloatingText = true;
    bool _syncCaption = true;

    internal SharedMenuItem(C1.Win.Ribbon.XRibbonMenu item)
        : base(item)
    { }

    /// <summary>
    /// The part must be an XRibbonMenu, or the cast throws. ItemDimension is not copied here;
    /// CachedItemSize is set only when ItemDimension changes.
    /// </summary>
    internal override void ApplyToElement(C1.Win.Ribbon.XRibbonElement part)
    {
        C1.Win.Ribbon.XRibbonMenu m = (C1.Win.Ribbon.XRibbonMenu)part;
        m.Text = this._text;
        m.LayoutMode = this._thickness;
        m.LayoutFlags = this._textPadding;
        ((C1.Win.Ribbon.XRibbonDropDownBase)m).p_c = this._parentMenuPopup;
        m.ArrowVisible = this._syncCaption;
        m.p_q = _syncFloatingText;
        base.ApplyToElement(part);
    }

    /// <summary>
    /// Backed by _syncFloatingText and written to each menu's p_q.
    /// </summary>
    internal bool ShowText
    {
        get
        {
            return _syncFloatingText;
        }
        set
        {
            if (this._syncFloatingText != value)
            {
                this._syncFloatingText = value;
                // Each element is cast to XRibbonMenu by foreach, so the list must hold only
                // menus.
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.p_q = value;
                }
            }
        }
    }

    /// <summary>
    /// Null is not normalised; it is compared and pushed as is.
    /// </summary>
    internal string Text
    {
        get { return this._text; }
        set
        {
            if (this._text != value)
            {
                this._text = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.Text = value;
                }
            }
        }
    }

    internal C1.Win.Ribbon.ItemSize ItemDimension
    {
        get
        {
            return this._imageSize;
        }
        set
        {
            if (this._imageSize != value)
            {
                this._imageSize = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.CachedItemSize = value;
                }
            }
        }
    }

    /// <summary>
    /// Capped at 2000 with no lower bound; for example, 5000 is stored as 2000. It is backed by
    /// _thickness and written to LayoutMode.
    /// </summary>
    internal int MaxItems
    {
        get { return this._thickness; }
        set
        {
            if (value > 2000)
                value = 2000;
            if (this._thickness != value)
            {
                this._thickness = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.LayoutMode = value;
                }
            }
        }
    }

    /// <summary>
    /// Floored at 0 with no upper bound; for example, -3 is stored as 0. It is written to
    /// LayoutFlags.
    /// </summary>
    internal int MinItems
    {
        get { return this._textPadding; }
        set
        {
            if (value < 0)
                value = 0;
            if (this._textPadding != value)
            {
                this._textPadding = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.LayoutFlags = value;
                }
            }
        }
    }

    /// <summary>
    /// Pushed to each menu's p_c through its XRibbonDropDownBase view.
    /// </summary>
    internal bool ShowDropDown
    {
        get { return this._parentMenuPopup; }
        set
        {
            if (this._parentMenuPopup != value)
            {
                this._parentMenuPopup = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    ((C1.Win.Ribbon.XRibbonDropDownBase)m).p_c = value;
                }
            }
        }
    }

    /// <summary>
    /// Backed by _syncCaption and written to each menu's ArrowVisible.
    /// </summary>
    internal bool ShowIcon
    {
        get { return this._syncCaption; }
        set
        {
            if (this._syncCaption != value)
            {
                this._syncCaption = value;
                foreach (C1.Win.Ribbon.XRibbonMenu m in base.SyncElements)
                {
                    m.ArrowVisible = value;
                }
            }
        }
    }
}
