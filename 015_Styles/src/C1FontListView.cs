/*
 * Shows a scrollable drop-down list of font entries and tracks which one is selected.
 * FontPickerView is a borderless, vertically scrolling host whose element is a FontPickerPanel
 * column, with one FontPickerItem per entry. A selection comes from an item's Selected event or
 * from key navigation in the panel, which stores the current item and its index. The panel then
 * raises SelectionChanged, and the view raises it again with itself as sender. Styles pass from
 * the view to the panel and on to each item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.Input.Pickers.FontPicker.Styles;
using C1.Win.Input.Styles;
using C1.Win.Themes;
using C1.Framework;
using C1.Win.Util;

/// <summary>
/// Hosts one FontPickerPanel whose height drives auto-sizing, and scrolls the current item into
/// view after key presses and name changes.
/// </summary>
internal class FontPickerView : C1.Framework.XView, IStyleable, ISelectable, IFontPickerHost
{
    private FontPickerPanel _panel;
    /// <summary>
    /// Mouse moves reported at an unchanged location are dropped in OnMouseMove.
    /// </summary>
    internal System.Drawing.Point LastMouseLocation;
    /// <summary>
    /// Backing delegate behind the SelectionChanged event.
    /// </summary>
    private System.EventHandler SelectedFontFamilyChanged;
    private int _dpi;
    private bool _keyNavigating;

    public event System.EventHandler SelectionChanged
    {
        add
        {
            // The compare-exchange loop retries when another thread swapped the delegate between
            // the read and the write, so concurrent subscriptions are not lost and no lock is
            // needed.
            EventHandler @event = this.SelectedFontFamilyChanged;
            EventHandler event2;
            do
            {
                event2 = @event;
                EventHandler value2 = (EventHandler)System.Delegate.Combine(event2, value);
                @event = System.Threading.Interlocked.CompareExchange(ref this.SelectedFontFamilyChanged, value2, event2);
            }
            while ((object)@event != event2);
        }
        remove
        {
            EventHandler @event = this.SelectedFontFamilyChanged;
            EventHandler event2;
            do
            {
                event2 = @event;
                EventHandler value2 = (EventHandler)System.Delegate.Remove(event2, value);
                @event = System.Threading.Interlocked.CompareExchange(ref this.SelectedFontFamilyChanged, value2, event2);
            }
            while ((object)@event != event2);
        }
    }

    void OnPanelSelectionChanged(object sender, System.EventArgs e)
    {
        // Raises the event with the view as sender and passes the panel's event args through
        // unchanged.
        SelectedFontFamilyChanged?.Invoke(this, e);
    }

    private float _zoom = Defaults.DefaultZoom;

    public FontPickerView(FontList properties)
    {
        base.BorderStyle = System.Windows.Forms.BorderStyle.None;
        base.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.AutoSizeElement = C1.Framework.AutoSizeElement.Height;

        _panel = new FontPickerPanel();
        // Entries are added in list order, so each item's index equals its position; TrueType
        // entries get TrueTypeIcon and every other kind gets OpenTypeIcon.
        foreach (FontList.FontEntry itemInfo in properties.Entries)
        {
            if (itemInfo.Kind == FontKind.TrueType)
                _panel.AddItem(itemInfo, properties.ImageStyle, properties.TextStyle, properties.TrueTypeIcon, properties.MaxItemHeight);
            else
                _panel.AddItem(itemInfo, properties.ImageStyle, properties.TextStyle, properties.OpenTypeIcon, properties.MaxItemHeight);
        }

        // The handler is attached before the panel becomes the element, so selections made after
        // construction reach the view's subscribers.
        _panel.SelectionChanged += new System.EventHandler(OnPanelSelectionChanged);
        this.Element = _panel;
        Dpi = GetDeviceDpi();
    }

    public string SelectedName
    {
        get
        {
            return _panel.SelectedName;
        }
        set
        {
            // Assigning a name through the panel never raises SelectionChanged. An unknown name
            // clears the selection, because FindItem returns null.
            if (_panel.SelectedName != value)
            {
                _panel.SelectedName = value;
            }
            // Scrolls even when the name is unchanged. With no current item, this scrolls to the
            // first child.
            ScrollSelectedIntoView();
        }
    }

    public float Zoom
    {
        get
        {
            return _zoom;
        }
        set
        {
            // Only stored here; nothing in these classes reads it back.
            _zoom = value;
        }
    }

    public int Dpi
    {
        get
        {
            return _dpi;
        }
        set
        {
            _dpi = value;
        }
    }

    public void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        _panel.ApplyStyle(style, dpi);
    }

    public bool KeyNavigating
    {
        get
        {
            return _keyNavigating;
        }
        set
        {
            _keyNavigating = value;
        }
    }

    public void ScrollSelectedIntoView()
    {
        // With no current item, falls back to index 0 so the list shows its top.
        int index = _panel.CurrentItem == null ? 0 : _panel.CurrentItem.Index;
        ScrollIntoView(_panel.Children[index]);
    }

    protected override void OnKeyDown(KeyEventArgs kevent)
    {
        // KeyData includes modifiers, so Shift+Down or Ctrl+Up match no case and only trigger the
        // scroll below.
        switch (kevent.KeyData)
        {
            case Keys.Up:
                KeyNavigating = true;
                _panel.SelectPrevious();
                break;
            case Keys.Down:
                KeyNavigating = true;
                _panel.SelectNext();
                break;
            case Keys.PageUp:
                KeyNavigating = true;
                // Pages back by PageItemCount - 1 and clamps at 0. For example, if PageItemCount
                // were 10, a page up from index 12 would land on 3.
                _panel.SelectByOffset(false, Defaults.PageItemCount - 1, false);
                break;
            case Keys.PageDown:
                KeyNavigating = true;
                // includeFirst adds one step when nothing is selected. If PageItemCount were 10, a
                // first page down would go from -1 to 9 rather than 8.
                _panel.SelectByOffset(true, Defaults.PageItemCount - 1, true);
                break;
            case Keys.Enter:
                // Enter ends key navigation without changing the selection.
                KeyNavigating = false;
                break;
            default:
                break;
        }
        ScrollSelectedIntoView();
        base.OnKeyDown(kevent);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // Hover is evaluated again only when the pointer really moved, and base handling is
        // skipped for repeated moves at the same point.
        if (LastMouseLocation != e.Location)
        {
            base.OnMouseMove(e);
            C1.Framework.Element el = this.HitTest();
            if (el != null)
            {
                el.IsHot = true;
            }
            LastMouseLocation = e.Location;
        }
    }

    public void UpdateItems(int size, List<FontList.FontEntry> entries)
    {
        _panel.UpdateItems(size, entries);
    }

    protected override void Dispose(bool disposing)
    {
        if(disposing)
        {
            // Removing a new delegate works because delegates compare equal by target and method.
            _panel.SelectionChanged -= new System.EventHandler(OnPanelSelectionChanged);
        }
        base.Dispose(disposing);
    }

    protected override C1.Win.Accessibility.UiaItem CreateUiaItem(C1.Win.Accessibility.UiaItem parentWithoutItemsSupport = null)
    {
        var form = this.FindForm();
        // An accessibility list item is built only when the view sits on a PickerForm; anywhere
        // else none is created.
        if (form is PickerForm fd)
        {
            return new C1.Win.Accessibility.Items.UiaList(this, fd, fd, parentWithoutItemsSupport, form, null, null, null);
        }
        return null;
    }
}

/// <summary>
/// Column of font items spread to full width, keeping the current item and its index in step.
/// </summary>
class FontPickerPanel : C1.Framework.ColumnPanel, IStyledElement, IFontPickerHost, IStyleable, ISelectable, IColorPicker
{
    /// <summary>
    /// Index of the current item; -1 means no selection.
    /// </summary>
    int _index;
    /// <summary>
    /// Number of items added through AddItem, which is also the index the next item receives.
    /// </summary>
    int _count;
    FontPickerItem _currentItem;
    private System.EventHandler SelectedFontFamilyChanged;
    bool _isFinalized;

    public FontPickerPanel()
    {
        _index = -1;
        this.Style = new C1.Framework.Style { HorizontalAlignment = C1.Framework.Alignment.Spread };
    }

    public FontPickerItem CurrentItem
    {
        get { return _currentItem; }
        // Assigns without updating _index or IsPressed; SetCurrentItem is the path that keeps all
        // three consistent.
        set
        {
            _currentItem = value;
        }
    }

    public string SelectedName
    {
        get
        {
            // Returns an empty string when nothing is selected.
            if (_index <= -1)
                return string.Empty;
            return CurrentItem.SelectedName;
        }
        set
        {
            this.SetCurrentItem(this.FindItem(value), false);
        }
    }

    public event System.EventHandler SelectionChanged
    {
        add
        {
            EventHandler @event = this.SelectedFontFamilyChanged;
            EventHandler event2;
            do
            {
                event2 = @event;
                EventHandler value2 = (EventHandler)System.Delegate.Combine(event2, value);
                @event = System.Threading.Interlocked.CompareExchange(ref this.SelectedFontFamilyChanged, value2, event2);
            }
            while ((object)@event != event2);
        }
        remove
        {
            EventHandler @event = this.SelectedFontFamilyChanged;
            EventHandler event2;
            do
            {
                event2 = @event;
                EventHandler value2 = (EventHandler)System.Delegate.Remove(event2, value);
                @event = System.Threading.Interlocked.CompareExchange(ref this.SelectedFontFamilyChanged, value2, event2);
            }
            while ((object)@event != event2);
        }
    }

    protected void SubscribeItem(FontPickerItem item)
    {
        item.Selected += new System.EventHandler(this.OnItemSelected);
    }

    protected void UnsubscribeItem(FontPickerItem item)
    {
        item.Selected -= new System.EventHandler(this.OnItemSelected);
    }

    protected void OnSelectionChanged(object sender, System.EventArgs e)
    {
        this.SelectedFontFamilyChanged?.Invoke(this, e);
    }

    protected void OnItemSelected(object sender, System.EventArgs e)
    {
        // A clicked item becomes current and the change is announced.
        SetCurrentItem((FontPickerItem)sender, true);
    }

    public void SetCurrentItem(FontPickerItem item, bool firingEvent)
    {
        // Reselecting the current item is a no-op and raises no event.
        if (this._currentItem == item)
            return;
        if (this._currentItem != null)
            this._currentItem.IsPressed = false;
        _currentItem = item;
        if (_currentItem != null)
        {
            _currentItem.IsPressed = true;
            _index = _currentItem.Index;
        }
        else
            _index = -1;
        if (firingEvent)
            OnSelectionChanged(this, System.EventArgs.Empty);
    }

    public void SelectPrevious()
    {
        // Wraps to the end when at the first item or when nothing is selected. With 5 items, index
        // 0 or -1 both go to 4.
        if (_index <= 0)
        {
            _index = _count - 1;
        }
        else
            _index--;
        this.SetCurrentItem((FontPickerItem)this.Children[_index], true);
    }

    public void SelectNext()
    {
        // Wraps from the last item back to 0. From -1 the increment also lands on 0.
        if (_index == _count - 1)
        {
            _index = 0;
        }
        else
            _index++;
        this.SetCurrentItem((FontPickerItem)this.Children[_index], true);
    }

    public void SelectByOffset(bool forward, int offset, bool includeFirst = false)
    {
        if (forward)
            _index = Math.Min(_index + offset + (_index == -1 & includeFirst ? 1 : 0), _count - 1);
        else
            _index = Math.Max(_index - offset, 0);
        this.SetCurrentItem((FontPickerItem)this.Children[_index], true);
    }

    public void AddItem(FontList.FontEntry properties,
        C1.Framework.Style stylePlain, C1.Framework.Style styleBold, C1.Framework.C1Icon icon, int maxHeight)
    {
        // The new item gets _count as its index and is read back at position _count, which relies
        // on Children holding only items added here.
        Children.Add(new FontPickerItem(properties, _count, stylePlain, styleBold, icon, maxHeight));
        SubscribeItem((FontPickerItem)Children[_count]);
        _count++;
    }

    protected FontPickerItem FindItem(string name)
    {
        foreach (FontPickerItem item in Children)
        {
            // Returns the first item whose name matches exactly, or null.
            if (item.SelectedName == name)
                return item;
        }
        return null;
    }

    public void UpdateItems(int size, List<FontList.FontEntry> fonts)
    {
        for (int i = 0; i < _count; i++)
        {
            ((FontPickerItem)Children[i]).UpdateEntry(size, fonts[i]);
        }
        // Marks the panel dirty so the updated entries are laid out and drawn again.
        SetDirty(true);
    }

    public void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        FontPickerStyles fontCbs = style as FontPickerStyles;
        if (fontCbs != null)
        {
            // Applies the drop-down style to the panel, zeroes its padding so items reach the
            // edges, then scales the style for the DPI.
            fontCbs.DropDown.ApplyToStyle(this.Style);
            Style.Padding = Thickness.Empty;
            C1.Win.Util.DpiHelper.ScaleToDPI(Style, dpi);
        }
        ComboBoxItemStyle style2 = GetItemStyle(style);
        
        foreach (FontPickerItem item in Children)
        {
            // Every item receives the same drop-down item style at the same DPI.
            item.ApplyStyle(style2, dpi);
        }
    }

    protected ComboBoxItemStyle GetItemStyle(C1.Win.Themes.BaseStyle fontCbs)
    {
        return (fontCbs as FontPickerStyles).DropDown.Item;
    }

    public bool IsFinalized
    {
        get
        {
            return _isFinalized;
        }
        private set
        {
            _isFinalized = value;
        }
    }

    protected override void FinalizeUI()
    {
        // Runs only once. After it runs, items are unsubscribed from Selected, so clicks no longer
        // change the selection, and the panel is registered with ColorPickerRegistry.
        if (!IsFinalized)
        {
            IsFinalized = true;
            base.FinalizeUI();
            foreach (FontPickerItem item in Children)
            {
                UnsubscribeItem(item);
            }
            ColorPickerRegistry.Register(this);
        }
    }

    #region # IStyledElement
    /// <summary>
    /// Exposes the panel's own Style through IStyledElement.
    /// </summary>
    C1.Framework.Style IStyledElement.ElementStyle
    {
        get
        {
            return Style;
        }
        set
        {
            Style = value;
        }
    }
    #endregion
}
