/*
 * Keeps groups of synchronized ribbon gallery elements and gallery item elements consistent, each
 * group driven by one shared state object. GallerySync holds gallery settings in private fields.
 * ApplyTo copies all of them onto an element as it joins, and each property setter validates its
 * value, stores it and pushes it to every element in SyncElements only when it differs from the
 * stored value. Changing the shared host control moves the drop-down panel event subscriptions
 * from the old panel to the new one, and those handlers fan panel size, view and close changes out
 * to every gallery. GalleryItemSync does the same for a gallery item's text, key and text-image
 * layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

internal class GallerySync : DropDownItemBase
{
    internal GallerySync(XRibbonGallery obj)
        : base(obj)
    {
    }

    /// <summary>
    /// Copies every stored field onto the element before base.ApplyTo runs, so a gallery joining
    /// the group starts with the current shared state. Fields map to element properties as written
    /// here, e.g. _autoFocus goes to TextWrapAllowed and _dropDownWidth goes to MaxDropDownHeight.
    /// </summary>
    internal override void ApplyTo(XRibbonElement c)
    {
        XRibbonGallery o2 = (XRibbonGallery)c;
        o2.TextWrapAllowed = _autoFocus;
        o2.Text = _text;
        o2.ItemSize = _itemSize;
        o2.ItemSpacing = _itemSpacing;
        o2.VisibleItemCount = _visibleItems;
        o2.ItemOffset = _minVisibleItems;
        o2.SelectedGroupName = _description;
        o2.MaxDropDownHeight = _dropDownWidth;
        o2.ResizablePopup = _resizablePopup;
        o2.HasCompactLayout = _showBorder;
        o2.HasDescriptionLayout = _isCompact;
        c.LevelDown = _enabled;
        o2.ControlHost = _hostControl;
        base.ApplyTo(c);
    }

    /// <summary>
    /// Clears the element's ControlHost before the base detach, so the removed gallery stops
    /// referring to the shared host.
    /// </summary>
    internal override void Detach(XRibbonElement c)
    {
        ((XRibbonGallery)c).ControlHost = null;
        base.Detach(c);
    }


    #region interface
    internal bool Enabled
    {
        get { return _enabled; }
        set
        {
            // Enabled is applied through LevelDown on the base element type, so unlike the other
            // setters this loop needs no gallery cast.
            if (_enabled != value)
            {
                _enabled = value;
                foreach (XRibbonElement c in SyncElements)
                    c.LevelDown = value;
            }
        }
    }

    internal string Description
    {
        get { return _description; }
        set
        {
            if (_description != value)
            {
                _description = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).SelectedGroupName = value;
            }
        }
    }

    internal bool IsCompact
    {
        get { return _isCompact; }
        set
        {
            if (_isCompact != value)
            {
                _isCompact = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).HasDescriptionLayout = value;
            }
        }
    }

    internal bool ShowBorder
    {
        get { return _showBorder; }
        set
        {
            if (_showBorder != value)
            {
                _showBorder = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).HasCompactLayout = value;
            }
        }
    }

    internal bool AutoFocus
    {
        get { return _autoFocus; }
        set
        {
            if (_autoFocus != value)
            {
                _autoFocus = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).TextWrapAllowed = value;
            }
        }
    }

    internal string Text
    {
        get { return _text; }
        set
        {
            if (_text != value)
            {
                _text = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).Text = value;
            }
        }
    }

    internal Size ItemSize
    {
        get { return _itemSize; }
        set
        {
            // Both dimensions must be within 1..1000, and all checks run before anything is
            // stored. For example, a Size of (0, 40) throws on the width check and leaves
            // _itemSize unchanged.
            if (value.Width < 1)
               RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.ItemSize.Width", value.Width, 1);
            if (value.Height < 1)
               RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.ItemSize.Height", value.Height, 1);
            if (value.Width > 1000)
                RibbonTextHelper.ThrowValueTooLarge("RibbonGallery.ItemSize.Width", value.Width, 1000);
            if (value.Height > 1000)
                RibbonTextHelper.ThrowValueTooLarge("RibbonGallery.ItemSize.Height", value.Height, 1000);
            if (_itemSize != value)
            {
                _itemSize = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).ItemSize = value;
            }
        }
    }

    internal Size ItemSpacing
    {
        get { return _itemSpacing; }
        set
        {
            // Same pattern as ItemSize, except the lower bound is 0, so a spacing of (0, 0) is
            // accepted.
            if (value.Width < 0)
               RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.ItemSpacing.Width", value.Width, 0);
            if (value.Height < 0)
               RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.ItemSpacing.Height", value.Height, 0);
            if (value.Width > 1000)
               RibbonTextHelper.ThrowValueTooLarge("RibbonGallery.ItemSpacing.Width", value.Width, 1000);
            if (value.Height > 1000)
               RibbonTextHelper.ThrowValueTooLarge("RibbonGallery.ItemSpacing.Height", value.Height, 1000);
            if (_itemSpacing != value)
            {
                _itemSpacing = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).ItemSpacing = value;
            }
        }
    }

    internal int VisibleItems
    {
        get { return _visibleItems; }
        set
        {
            // Zero or negative values throw; an accepted value reaches each gallery as
            // VisibleItemCount.
            if (value <= 0) RibbonTextHelper.ThrowInvalidValue("RibbonGallery.VisibleItems");
            if (_visibleItems != value)
            {
                _visibleItems = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).VisibleItemCount = value;
            }
        }
    }

    internal int MinVisibleItems
    {
        get { return _minVisibleItems; }
        set
        {
            // The allowed range is 0..VisibleItems-1, checked against the current VisibleItems.
            // With the default of 3, only 0, 1 or 2 pass, so a larger minimum needs VisibleItems
            // raised first. The value is pushed as ItemOffset.
            if (value < 0)
               RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.MinVisibleItems", value, 0);
            if (value >= VisibleItems)
                RibbonTextHelper.ThrowValueTooLarge("RibbonGallery.MinVisibleItems", VisibleItems - 1, 0);

            if (_minVisibleItems != value)
            {
                _minVisibleItems = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).ItemOffset = value;
            }
        }
    }

    /// <summary>
    /// Stored in _resizablePopup and pushed to each gallery as ResizablePopup.
    /// </summary>
    internal bool ShowDropDown
    {
        get { return _resizablePopup; }
        set
        {
            if (_resizablePopup != value)
            {
                _resizablePopup = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).ResizablePopup = value;
            }
        }
    }

    /// <summary>
    /// A new index reaches each gallery through SelectItemAt. Assigning the current index again
    /// calls RefreshGalleries instead, so re-setting the selection still re-scrolls the galleries.
    /// No range check is made here.
    /// </summary>
    internal int SelectedIndex
    {
        get { return _selectedIndex; }
        set
        {
            if (_selectedIndex != value)
            {
                _selectedIndex = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).SelectItemAt(value);
            }
            else
            {
                RefreshGalleries();
            }
        }
    }
    /// <summary>
    /// Update Selected Index For Sync Elements.
    /// </summary>
    internal void RefreshGalleries()
    {
        // Only group-hosted galleries are touched. If the host control exists and is visible, the
        // gallery scrolls to its selection at once; otherwise LayoutPending is set instead of
        // scrolling a control that is not shown.
        foreach (XRibbonGallery o in SyncElements)
        {
            if (o.IsGroupHosted)
            {
                Control ctl = o.HostControl;
                if ((ctl != null) && ctl.Visible)
                {
                    o.ScrollToSelectedItem();
                }
                else
                {
                    o.LayoutPending = true;
                }
            }
        }
    }

    internal RibbonControlHost Host
    {
        get
        {
            return _hostControl;
        }
        set
        {
            // The order matters: unsubscribing must happen while _hostControl still refers to the
            // old host. Subscribing only after the field and every gallery hold the new host
            // leaves exactly one set of panel handlers attached.
            if(_hostControl != value)
            {
                //On change, clear event subscription on previous instance.
                UnsubscribeDropDownPanelEvents();
                //Change to new instance
                _hostControl = value;
                //Propagate change
                foreach(XRibbonGallery o in SyncElements)
                {
                    o.ControlHost = value;
                }

                //Subscribe to events on new instance.
                SubscribeDropDownPanelEvents();
            }
        }
    }

    internal int DropDownWidth
    {
        get { return _dropDownWidth; }
        set
        {
            // Values below 100 throw, and the default is 420. The value is pushed to each gallery
            // as MaxDropDownHeight.
            if (value < 100)
                RibbonTextHelper.ThrowValueTooSmall("RibbonGallery.MinVisibleItems", value, 100);
            if (_dropDownWidth != value)
            {
                _dropDownWidth = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGallery)c).MaxDropDownHeight = value;
            }
        }
    }
    #endregion
    #region dropdown panel
    private void UnsubscribeDropDownPanelEvents()
    {
        // Only a host whose Control implements IGalleryItemsPanel has events to detach. A null
        // host or any other control type makes this a no-op.
        IGalleryItemsPanel dropDownPanel = _hostControl?.Control as IGalleryItemsPanel;
        if (dropDownPanel != null)
        {
            dropDownPanel.DropDownClosed -= _panel_DropDownClosed;
            dropDownPanel.SelectedViewChanged -= _panel_SelectedViewChanged;
            dropDownPanel.SizeChanged -= _panel_SizeChanged;
        }
    }

    private void SubscribeDropDownPanelEvents()
    {
        // Mirrors the unsubscribe step and reads _hostControl, so it must run after the field
        // holds the new host.
        IGalleryItemsPanel dropDownPanel = _hostControl?.Control as IGalleryItemsPanel;
        if (dropDownPanel != null)
        {
            dropDownPanel.DropDownClosed += _panel_DropDownClosed;
            dropDownPanel.SelectedViewChanged += _panel_SelectedViewChanged;
            dropDownPanel.SizeChanged += _panel_SizeChanged;
        }
    }

    private void _panel_SizeChanged(object sender, EventArgs e)
    {
        // Copies the shared host control's current size onto each gallery's own ControlHost
        // control, then has the gallery recompute its item sizes. Nothing happens when the shared
        // host has no control.
        if (sender is IGalleryItemsPanel panel)
        {
            Control host = this._hostControl?.Control;
            if (host != null)
            {
                foreach (XRibbonGallery o in this.SyncElements)
                {
                    o.ControlHost.Control.Size = this._hostControl.Control.Size;
                    o.UpdateItemSizes();
                }
            }
        }
    }

    private void _panel_SelectedViewChanged(object sender, SelectedViewChangedEventArgs e)
    {
        // Each gallery scrolls to the panel's newly selected view, and its UserTag is set to the
        // panel's focused item at that moment, so all galleries carry the same item.
        IGalleryItemsPanel panel = sender as IGalleryItemsPanel;
        if (panel != null)
        {
            foreach (XRibbonGallery o in this.SyncElements)
            {
                o.ScrollItemIntoView(e.SelectedView);
                o.UserTag = panel.GetFocusedItem();
            }
        }
    }

    private void _panel_DropDownClosed(object sender, EventArgs e)
    {
        // Clears IsDroppedDown on every gallery, not just the one whose panel closed, so the
        // group's dropped-down state stays uniform.
        foreach (XRibbonGallery o in this.SyncElements)
        {
            o.IsDroppedDown = false;
        }
    }
    #endregion
    #region event
    internal event EventHandler SelectedIndexChange;

    internal event EventHandler<GalleryEventArgs> ItemHighlighted;

    internal event EventHandler<C1.Win.Ribbon.DrawItemEventArgs> ItemDrawing;

    internal event EventHandler<ElementToolTipEventArgs> ElementToolTipRequested;

    /// <summary>
    /// These getters return the event's current delegate, or null when nothing is subscribed, so
    /// code outside this class can invoke or forward it. Nothing in this class raises the events.
    /// </summary>
    internal EventHandler GetSelectedIndexChangeHandler()
    {
        return SelectedIndexChange;
    }

    internal EventHandler<GalleryEventArgs> GetItemHighlightedHandler()
    {
        return ItemHighlighted;
    }

    internal EventHandler<C1.Win.Ribbon.DrawItemEventArgs> GetItemDrawingHandler()
    {
        return ItemDrawing;
    }

    internal EventHandler<ElementToolTipEventArgs> GetElementToolTipHandler()
    {
        return ElementToolTipRequested;
    }

    #endregion

    #region top

    private string _text = string.Empty;

    private string _description = string.Empty;

    private bool _enabled = true;

    /// <summary>
    /// Item size and spacing defaults come from RibbonConst, and the setters' range checks do not
    /// apply to them.
    /// </summary>
    private Size _itemSize = RibbonConst.DEFAULT_GALLERY_ITEM_SIZE;

    private Size _itemSpacing = RibbonConst.DEFAULT_GALLERY_ITEM_SPACING;

    /// <summary>
    /// The defaults of 3 and 0 satisfy the MinVisibleItems &lt; VisibleItems rule enforced by the
    /// MinVisibleItems setter.
    /// </summary>
    private int _visibleItems = 3;

    private int _minVisibleItems = 0;

    /// <summary>
    /// Starting at -1 means the first assignment of any other index counts as a change and goes
    /// through SelectItemAt.
    /// </summary>
    private int _selectedIndex = -1;

    private bool _resizablePopup = true;

    private bool _autoFocus = true;

    private bool _showBorder;

    private bool _isCompact;

    /// <summary>
    /// Null until Host is set. Every gallery's ControlHost mirrors this reference through ApplyTo
    /// and the Host setter.
    /// </summary>
    private RibbonControlHost _hostControl;

    private int _dropDownWidth = 420;

    #endregion
}

internal class GalleryItemSync : SharedItem
{
    internal GalleryItemSync(XRibbonGalleryItem obj)
        : base(obj)
    {
    }

    /// <summary>
    /// Copies the item's layout, text and key onto the element before the base apply, so a newly
    /// attached item matches the shared state.
    /// </summary>
    internal override void ApplyToElement(XRibbonElement c)
    {
        XRibbonGalleryItem o2 = (XRibbonGalleryItem)c;
        o2.TextImageRelation2 = _imageTextRelation;
        o2.Text = _text;
        o2.ItemKey = _tag;
        base.ApplyToElement(c);
    }

    #region interface
    /// <summary>
    /// Reads and writes _tag, and an accepted value is pushed to each item as ItemKey.
    /// </summary>
    internal string IsDetaching
    {
        get { return _tag; }
        set
        {
            if (_tag != value)
            {
                _tag = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGalleryItem)c).ItemKey = value;
            }
        }
    }

    /// <summary>
    /// Stores the text-image relation and pushes it to each item as TextImageRelation2.
    /// </summary>
    internal GalleryItemTextImageRelation Header
    {
        get { return _imageTextRelation; }
        set
        {
            if (_imageTextRelation != value)
            {
                _imageTextRelation = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGalleryItem)c).TextImageRelation2 = value;
            }
        }
    }

    internal string Text
    {
        get { return _text; }
        set
        {
            // Null is turned into an empty string, so _text is never null. Setting null while the
            // text is already empty is therefore a no-op.
            if (value == null)
            {
                value = string.Empty;
            }

            if (_text != value)
            {
                _text = value;
                foreach (XRibbonElement c in SyncElements)
                    ((XRibbonGalleryItem)c).Text = value;
            }
        }
    }

    #endregion

    #region event
    internal event EventHandler MouseEntered;

    internal event MouseEventHandler MouseLeft;

    /// <summary>
    /// As with the gallery events, these return the current subscriber delegate or null, and this
    /// class never raises them.
    /// </summary>
    internal EventHandler GetMouseEnterHandler()
    {
        return MouseEntered;
    }

    internal MouseEventHandler GetMouseLeaveHandler()
    {
        return MouseLeft;
    }

    #endregion

    #region top

    private string _text = string.Empty;

    private string _tag = string.Empty;

    /// <summary>
    /// Holds the enum's default (zero) value until Header is assigned.
    /// </summary>
    private GalleryItemTextImageRelation _imageTextRelation;
    #endregion
}
