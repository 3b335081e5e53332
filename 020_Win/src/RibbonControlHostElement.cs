/*
 * Embeds a Windows Forms control in a ribbon element through a nested GalleryHostElement, which
 * also supplies a lazily created panel when the item belongs to a RibbonGallery. The hosted
 * control's tooltip is registered with the XView that currently hosts the element, and the
 * registration moves whenever the control's parent changes. Height changes are applied either at
 * once or at the next Layout pass, through a flag and a stored height. When ApplyStyle2 finds the
 * item hidden in backstage layout inside a group or toolbar, it shrinks the element and remembers
 * its height and width so that a later style pass can restore them.
 */
using System;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using System.Drawing;

internal class RibbonControlHostElement : XRibbonElement
{
    private GalleryHostElement _host;
    private XView _toolTipView;
    /// <summary>
    /// This flag and _delayedContentHeight carry a deferred ApplyLayoutHeight request to the next
    /// Layout call.
    /// </summary>
    private bool _delayedUpdateContent;
    private int _delayedContentHeight;

    /// <summary>
    /// Remembered size for the shrunk layout: -1 in _itemHeight means no height is saved, and -1 in
    /// _itemWidth stands for an auto width.
    /// </summary>
    private bool _isWidthChanged;
    private int _itemWidth = -1;
    private int _itemHeight = -1;
    internal RibbonControlHostElement(IRibbonItem ownwer)
        : base(ownwer)
    {
        IsFactory = true;
        SetCollapsed(true, false);
        Focusable = true;
    }

    protected override void Initialize()
    {
        base.Initialize();
        _host = new GalleryHostElement(this);
        Children.Add(_host);
    }

    internal override void Dispose()
    {
        // Cleanup runs only when a control is hosted: it is released from the item, unhooked
        // through the property setter, detached from its parent and disposed, and then the helper
        // panel is disposed too.
        Control host = TextImageRelation2;
        if (host != null)
        {
            Host.ReleaseControl(host);
            TextImageRelation2 = null;
            host.Parent = null;
            host.Dispose();
            _host.DisposeHostedPanel();
        }
        base.Dispose();
    }

    public override bool IsDraggable
    {
        get
        {
            return false;
        }
    }

    internal override bool SupportsDropTarget
    {
        get
        {
            return true;
        }
    }

    internal ControlHostElement ContentElement
    {
        get { return _host; }
    }

    /// <summary>
    /// Each assignment moves the ParentChanged handler from the old control to the new one, so at
    /// most one subscription exists.
    /// </summary>
    internal Control TextImageRelation2
    {
        get { return _host.Control; }
        set
        {
            Control ctl = _host.Control;
            if (ctl != null)
            {
                ctl.ParentChanged -= HostContentParentChanged;
            }
            _host.Control = value;
            if (value != null)
            {
                value.ParentChanged += HostContentParentChanged;
            }
        }
    }

    internal override string ToolTip
    {
        get
        {
            return base.ToolTip;
        }
        set
        {
            if (base.ToolTip != value)
            {
                base.ToolTip = value;
                // The old registration is removed only when the hosting view has changed. The
                // current view then receives the new text, and it is remembered only for non-empty
                // text, so clearing the tooltip also forgets the view.
                XView newToolTipView = HostControl as XView;
                if (newToolTipView != _toolTipView && _toolTipView != null)
                {
                    _toolTipView.EffectiveTooltip.SetToolTipInt(TextImageRelation2, null);
                    _toolTipView = null;
                }
                if (newToolTipView != null)
                {
                    newToolTipView.EffectiveTooltip.SetToolTipInt(TextImageRelation2, value);
                    if (!string.IsNullOrEmpty(value))
                    {
                        _toolTipView = newToolTipView;
                    }
                    else
                    {
                        _toolTipView = null;
                    }
                }
            }
        }
    }

    public override void Layout(Graphics g)
    {
        // A deferred height is applied before base layout so that the host is laid out with it.
        if (_delayedUpdateContent)
        {
            ApplyLayoutHeight(_delayedContentHeight, true);
            _delayedUpdateContent = false;
        }
        base.Layout(g);
    }

    /// <summary>
    /// With immediate false the request is only recorded and a redraw is requested; repeated
    /// deferred calls keep only the last height.
    /// </summary>
    internal void ApplyLayoutHeight(int newHeight = -1, bool immediate = false)
    {
        if (immediate)
        {
            // An auto-sized host first takes the hosted control's current size on its auto
            // dimensions; an explicit newHeight then overrides the height, through SetHeight when
            // auto height is on.
            if (_host.AutoSize)
            {
                Rectangle r = _host.ContentBounds;
                r.Size = TextImageRelation2.Size;
                if (_host.AutoHeight)
                {
                    _host.SetHeight(r.Height);
                }
                if (_host.AutoWidth)
                {
                    _host.SetWidth(r.Width);
                }
            }
            if (newHeight != -1)
            {
                if (_host.AutoHeight)
                {
                    _host.SetHeight(newHeight);
                }
                else
                {
                    _host.Height = newHeight;
                }
            }
            _delayedUpdateContent = false;
        }
        else
        {
            _delayedUpdateContent = true;
            _delayedContentHeight = newHeight;
            Invalidate();
        }
    }

    internal override void ApplyStyle2(XStyleSet styleSet)
    {
        RibbonStyle style = styleSet.StyleSet;
        Style = styleSet[XCommonStyles.SpreadContents];
        Height = -1;
        // Restores the width saved when the element was shrunk.
        if (_isWidthChanged)
        {
            Width = _itemWidth;
        }
        if (IsInGroup || IsInToolBar)
        {
            // Example: with MediumItemHeight 22, SimplifiedEditPadding 2 and no DPI scaling, the
            // height becomes 22 - 2 * 2 = 18. The original height is saved only once, before the
            // first shrink, so repeated style passes do not overwrite it.
            if (!IsInConfigToolBar && IsHiddenInBackstageLayout)
            {
                if (_itemHeight == -1)
                {
                    _itemHeight = _host.AutoHeight ? _host.Height : TextImageRelation2.Size.Height;
                }
                Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(style.ConstSet[StyleConst.MediumItemHeight]) - 2 * ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(style.ConstSet[StyleConst.SimplifiedEditPadding]);
                // A collapsed element keeps its width; otherwise the width is saved and set to
                // zero.
                if (!IsCollapsed)
                {
                    _isWidthChanged = true;
                    _itemWidth = AutoWidth ? -1 : Width;
                    Width = 0;
                }
                ApplyLayoutHeight(-1, true);
                return;
            }
        }
        // Outside that layout a saved height is put back and then cleared, so it is restored only
        // once.
        if (_itemHeight != -1)
        {
            ApplyLayoutHeight(_itemHeight, true);
        }
        _itemHeight = -1;
    }

    protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
    {
        base.RescaleConstantsForDpi(oldDpi, newDpi);
        RibbonControlHost hostItem = RibbonItem as RibbonControlHost;
        // Item sizes are in logical units; zero or negative values are left alone, so the host
        // keeps its current size.
        if (hostItem != null && ContentElement != null)
        {
            if (hostItem.Width > 0)
                ContentElement.Width = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(hostItem.Width);
            if (hostItem.Height > 0)
                ContentElement.Height = ((ISupportDpi)RibbonItem).LogicalToDeviceUnits(hostItem.Height);
        }
    }

    /// <summary>
    /// See <see cref="Element.OnGotFocus"/> for more information.
    /// </summary>
    /// <param name="e"></param>
    public override void OnGotFocus(EventArgs e)
    {
        // Focus is passed to the hosted control before the base handling runs.
        TextImageRelation2.Focus();
        base.OnGotFocus(e);
    }

    private void HostContentParentChanged(object sender, EventArgs e)
    {
        // Nothing happens while the tooltip is empty; otherwise the registration moves from the
        // old view to the XView that now hosts the element.
        if (ToolTip.Length != 0)
        {
            if (_toolTipView != null)
            {
                _toolTipView.EffectiveTooltip.SetToolTipInt(TextImageRelation2, null);
                _toolTipView = null;
            }

            XView newView = HostControl as XView;
            if (newView != null)
            {
                newView.EffectiveTooltip.SetToolTipInt(TextImageRelation2, ToolTip);
                _toolTipView = newView;
            }
        }
    }

    private RibbonControlHost Host
    {
        get { return (RibbonControlHost)RibbonItem; }
    }

    private class GalleryHostElement : ControlHostElement
    {
        private Control _panel;
        private readonly RibbonControlHostElement _owner;
        public GalleryHostElement(RibbonControlHostElement element)
        {
            _owner = element;
        }

        /// <summary>
        /// Only the hosted control's Enabled state is synchronized with the element when styles are
        /// applied.
        /// </summary>
        public override void ApplyStyle()
        {
            if (Control != null)
            {
                Control.Enabled = IsEnabled;
            }
        }

        public void DisposeHostedPanel()
        {
            if (_panel != null)
            {
                _panel.Parent = null;
                _panel.Dispose();
            }
        }

        protected override Control HostPanel
        {
            get
            {
                // The panel is created once, and only for items whose owner is a RibbonGallery;
                // for any other item this returns null. Its Tag links the panel back to this
                // element.
                if (_owner.RibbonItem.Owner is RibbonGallery && _panel == null)
                {
                    _panel = new Panel
                    {
                        Tag = this,
                        Margin = Padding.Empty
                    };
                }
                return _panel;
            }
        }
    }
}
