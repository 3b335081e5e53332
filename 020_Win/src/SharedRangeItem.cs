/// <summary>
/// Adds text and a width range to SharedItem for MenuLabelItem elements. The range is exposed
/// through the int members IsDetaching (minimum) and Header (maximum), which hide the base members
/// of the same names. Each setter adjusts the other bound so that the minimum never exceeds a
/// non-zero maximum, then pushes the change to every element.
/// </summary>
class SharedRangeItem : C1.Win.Ribbon.SharedItem
{
    string _text = string.Empty;
    int _minSize;
    int _maxSize;

    /// <summary>
    /// The base constructor calls this class's ApplyToElement, so the first element receives the
    /// empty text and zero widths.
    /// </summary>
    internal SharedRangeItem(MenuLabelItem tb) : base(tb)
    { }

    internal override void ApplyToElement(C1.Win.Ribbon.XRibbonElement part)
    {
        MenuLabelItem tb = (MenuLabelItem)part;
        tb.Text = this._text;
        tb.MinWidth = this._minSize;
        tb.MaxWidth = this._maxSize;
        base.ApplyToElement(part);
    }

    internal string Text
    {
        get { return this._text; }
        set
        {
            if (this._text != value)
            {
                this._text = value;
                foreach (MenuLabelItem tb in base.SyncElements)
                {
                    tb.Text = value;
                }
            }
        }
    }

    /// <summary>
    /// Negative values are ignored. Example: with a maximum of 20, setting 30 first raises Header
    /// to 30, then stores 30 as the minimum. A zero on either side skips that adjustment.
    /// </summary>
    internal new int IsDetaching
    {
        get
        {
            return this._minSize;
        }
        set
        {
            if (this._minSize != value && value >= 0)
            {
                if (value != 0 && this.Header != 0 && value > this.Header)
                {
                    this.Header = value;
                }
                this._minSize = value;
                foreach (MenuLabelItem tb in base.SyncElements)
                {
                    tb.MinWidth = value;
                }
            }
        }
    }

    /// <summary>
    /// Negative values are ignored. Example: with a minimum of 10, setting 5 first lowers
    /// IsDetaching to 5. That nested call leaves Header alone, because 5 is not above the current
    /// maximum.
    /// </summary>
    internal new int Header
    {
        get
        {
            return this._maxSize;
        }
        set
        {
            if (this._maxSize != value && value >= 0)
            {
                if (value != 0 && this.IsDetaching != 0 && value < this.IsDetaching)
                {
                    this.IsDetaching = value;
                }
                this._maxSize = value;
                foreach (MenuLabelItem tb in base.SyncElements)
                {
                    tb.MaxWidth = value;
                }
            }
        }
    }
}
