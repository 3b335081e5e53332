/*
 * A popup fills the parent form's client area with a backstage pane and drives keyboard navigation
 * among the pane's left-side items. RefreshItems rebuilds the item list from the home button and
 * the left top and bottom panes, subscribes to ItemSelected, then picks a starting item and shows
 * its page. ReleaseItems undoes the subscriptions and clears focus. _cTargetElement is the shared
 * current item: selection events, arrow keys, Home and End all move it through
 * OnChangeFocusedElement. The nested view sends non-client mouse messages to the pane's caption
 * bar and exposes the items to UI Automation.
 */
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Ribbon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Represents the <see cref="C1BackstageView"/> popup that covers the client area of the parent form.
/// </summary>
internal class BackstageDropDownPane : DropDownPopupBase
{
    #region ** fields
    /// <summary>
    /// The constructor takes this pane from the owner's ImageCell. It supplies the home button and
    /// the left panes that are navigated, and the view holds the same pane.
    /// </summary>
    private AppMenuPane _cRibbonBackstage;
    /// <summary>
    /// The item with keyboard focus, or null. Each change clears the previous item's IsFocused
    /// flag, so through this field only one item keeps the flag at a time.
    /// </summary>
    private DropDownItem _cTargetElement = null;
    /// <summary>
    /// Cached automation item for the pane's owner. It can be null, so callers use ?. before
    /// refreshing inner items.
    /// </summary>
    private UiaItem Ui { get { return RibbonRootItem.FindCachedItem(((XRibbonDropDownPane)_cRibbonBackstage).OwnerItem, ((XRibbonDropDownPane)_cRibbonBackstage).OwnerItem); } }
    #endregion

    #region ** ctor
    /// <summary>
    /// Navigable items in order: home button, then left top pane items, then left bottom pane
    /// items. Up and Down wrap within this order.
    /// </summary>
    private List<DropDownItem> _elements = new List<DropDownItem>();

    /// <summary>
    /// Initializes a new instance of the <see cref="BackstageDropDownPane"/> for the specified application button.
    /// </summary>
    /// <param name="owner"></param>
    public BackstageDropDownPane(AppButtonDropDown owner) : base(owner)
    {
        // The view needs the same pane for its non-client handling and automation, so it is
        // assigned here in the constructor.
        this._cRibbonBackstage = (AppMenuPane)(object)owner.ImageCell;
        ((BackstageDropDownView)this.View).Pane = this._cRibbonBackstage;
        this.FillParentForm = true;
        this.CaptureKeyboard = true;
        this.KeepOwnerOpen = true;
        this.SuppressAnimation = true;
        this.ReturnFocusOnClose = true;
        this.HandleMnemonics = true;
    }
    #endregion

    #region ** overrides
    protected override bool ComputeSubmenuBounds(ref int x, ref int y, ref int width, ref int height, Rectangle screen)
    {
        // The computed placement is ignored. The popup takes the parent form's client rectangle,
        // and returning true keeps these bounds.
        this.View.AutoSizeElement = AutoSizeElement.Both;

        x = ((Control)ParentForm).ClientRectangle.X;
        y = ((Control)ParentForm).ClientRectangle.Y;
        width = ((Control)ParentForm).ClientRectangle.Width;
        height = ((Control)ParentForm).ClientRectangle.Height;

        return true;
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        if (this.Visible)
        {
            this.InitSize();
            this.UpdateLayout();
        }
    }

    /// <summary>
    /// Determines whether the popup draws a drop shadow.
    /// </summary>
    protected override bool HasDropShadow { get { return false; } }

    internal override XView CreateView()
    {
        return new BackstageDropDownView();
    }

    protected override void RefreshItems()
    {
        // The list is cleared before it is filled, so repeated refreshes do not duplicate items.
        // The home button is added without an ItemSelected handler, unlike the pane items.
        _elements.Clear();
        _elements.Add((DropDownItem)this._cRibbonBackstage.HomeButton);
        this.PopulateElements(this._cRibbonBackstage.LeftTopPane.Children);
        this.PopulateElements(this._cRibbonBackstage.LeftBottomPane.Children);

        // An item already focused wins. Otherwise the first visible, enabled tab is used. Either
        // one becomes _cTargetElement and shows its page. If neither exists, _cTargetElement keeps
        // its previous value.
        var tospanel = _elelementList.FirstOrDefault(x => x.IsFocused);
        if (tospanel != null)
        {
            this.OnChangeFocusedElement(tospanel);
            tospanel.ShowPage();
        }
        else
        {
            tospanel = _elelementList.FirstOrDefault(x => x.IsTab);
            if (tospanel != null)
            {
                this.OnChangeFocusedElement(tospanel);
                tospanel.ShowPage();
            }
        }

        // The base refresh runs after the starting item is chosen. Then the automation children
        // are rebuilt from the new list.
        base.RefreshItems();
        Ui?.RefreshInnerItems();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        // The backstage view receives the same CancelEventArgs before the base closing handler
        // runs.
        var backstage = this.Owner.RibbonItem as C1BackstageView;
        backstage?.OnBackstageClosing(e);

        base.OnClosing(e);
    }

    protected override void ReleaseItems()
    {
        base.ReleaseItems();

        // The flag is cleared so the next RefreshItems does not pick a stale item as the already
        // focused one.
        if (_cTargetElement != null)
        {
            _cTargetElement.IsFocused = false;
            _cTargetElement = null;
        }
        // Only the handlers are removed here. _elements itself is emptied at the next refresh.
        foreach (var item1 in _elements)
        {
            item1.ItemSelected -= _item_ItemSelected;
        }
        Ui?.RefreshInnerItems();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // Right opens the target tab's page in left-to-right layout and Left does so in
        // right-to-left. Neither key moves focus.
        var isRtl = this.Owner.IsRightToLeft;
        base.OnKeyDown(e);
        if (!e.Handled)
        {
            // No keyboard navigation happens while the popup is being moved.
            if (!this.IsMoving)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        if (OnKeyPressEnter())
                        {
                            e.Handled = true;
                        }
                        break;
                    case Keys.Space:
                        if (OnKeyPressEnter())
                        {
                            e.Handled = true;
                            return;
                        }
                        break;
                    case Keys.Left:
                        if (isRtl && ForwardFocusToSelectedElement())
                        {
                            e.Handled = true;
                        }
                        break;
                    case Keys.Escape:
                        // Closing with Escape turns off focus return before calling base.Close.
                        this.ReturnFocusOnClose = false;
                        base.Close(false);
                        e.Handled = true;
                        return;
                    case Keys.Right:
                        if (!isRtl && ForwardFocusToSelectedElement())
                        {
                            e.Handled = true;
                        }
                        break;
                    case Keys.Up:
                        if (OnKeyPressUp())
                        {
                            e.Handled = true;
                        }
                        break;
                    case Keys.Down:
                        if (OnKeyPressDown())
                        {
                            e.Handled = true;
                        }
                        break;
                    case Keys.Home:
                        if (OnKeyPressHome())
                        {
                            e.Handled = true;
                        }

                        break;
                    case Keys.End:
                        if (OnKeyPressEnd())
                        {
                            e.Handled = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);

        if (!e.Handled && !this.IsMoving)
        {
            // Control characters and space are never looked up as mnemonics. Space is handled as a
            // key in OnKeyDown.
            if (e.KeyChar > ' ')
            {
                // The search covers the whole pane, not only the navigable list.
                var el = Element.FindMnemonic(_cRibbonBackstage, e.KeyChar);
                if (el != null)
                {
                    e.Handled = el.HandleMnemonic();
                }
            }
        }
    }
    #endregion

    #region ** private properties
    /// <summary>
    /// Keeps the items that are Element instances and are visible and enabled. It is re-evaluated
    /// on every enumeration, and all navigation indices come from this filtered view, not from
    /// _elements.
    /// </summary>
    private IEnumerable<DropDownItem> _elelementList => _elements.Where(x =>
    {
        var element = x as Element;
        return element != null && element.Visible && element.Enabled;
    });
    #endregion

    #region ** private methods
    private void PopulateElements(ElementList elements)
    {
        // Only DropDownItem children are collected and subscribed. Other children are skipped.
        foreach (var elem in elements as IEnumerable)
        {
            var tabItem = elem as DropDownItem;
            if (tabItem != null)
            {
                tabItem.ItemSelected += _item_ItemSelected;
                _elements.Add(tabItem);
            }
        }
    }

    private void _item_ItemSelected(object sender, EventArgs e)
    {
        // A menu item first notifies the pane. Then the sender becomes the target and the old
        // target's flag is cleared. The sender's own IsFocused is not set here, and a sender that
        // is not a DropDownItem leaves the target null.
        var btn = sender as BackstageMenuItem;
        if (btn != null)
        {
            _cRibbonBackstage.OnItemPerformingSelected(btn);
        }

        var tp = sender as DropDownItem;
        if (_cTargetElement != tp)
        {
            if (_cTargetElement != null)
            {
                _cTargetElement.IsFocused = false;
            }
            _cTargetElement = tp;
        }
    }

    /// <summary>
    /// A button target is activated. Then an unselected tab target also shows its page, and only
    /// that case returns true, so a plain button activation leaves the key unhandled.
    /// </summary>
    private bool OnKeyPressEnter()
    {
        (_cTargetElement as XRibbonButton)?.OnActivate();
        return this.OnKeyClickSelectedElement();
    }

    private bool ForwardFocusToSelectedElement()
    {
        return this.OnKeyClickSelectedElement();
    }

    private bool OnKeyPressHome()
    {
        if (_cTargetElement == null)
        {
            return false;
        }

        // Home is refused while the target is the selected tab.
        if (_cTargetElement != null
            && _cTargetElement.IsTab
            && _cTargetElement.IsSelected)
        {
            return false;
        }

        // An unselected tab target shows its page and keeps focus. Only otherwise does focus move
        // to the first item, and the result is false when that item is already the target.
        return !this.OnKeyClickSelectedElement()
         && this.OnChangeFocusedElement(_elelementList.FirstOrDefault(), true);
    }

    private bool OnKeyPressEnd()
    {
        if (_cTargetElement == null)
        {
            return false;
        }

        if (_cTargetElement != null
            && _cTargetElement.IsTab
            && _cTargetElement.IsSelected)
        {
            return false;
        }

        // Mirrors Home but moves to the last item.
        return !this.OnKeyClickSelectedElement()
         && this.OnChangeFocusedElement(_elelementList.LastOrDefault(), true);
    }

    private bool OnKeyPressDown()
    {
        // Down wraps. With three items and the target at index 2, idx becomes 3, which is past 2,
        // so focus goes to index 0. A target missing from the filtered list gives -1 + 1 = 0.
        if (!_elelementList.Any())
        {
            return false;
        }

        if (_cTargetElement != null
            && _cTargetElement.IsTab
            && _cTargetElement.IsSelected)
        {
            return false;
        }

        // With no target, Down starts at the first item and Up starts at the last.
        if (_cTargetElement == null)
        {
            this.OnChangeFocusedElement(_elelementList.First(), true);
            return true;
        }

        var ordered = _elelementList.ToList();
        var idx = ordered.IndexOf(_cTargetElement) + 1;
        if (idx > ordered.Count - 1)
        {
            idx = 0;
        }
        return this.OnChangeFocusedElement(ordered[idx], true);
    }

    private bool OnKeyPressUp()
    {
        if (!_elelementList.Any())
        {
            return false;
        }

        if (_cTargetElement != null
            && _cTargetElement.IsTab
            && _cTargetElement.IsSelected)
        {
            return false;
        }

        if (_cTargetElement == null)
        {
            this.OnChangeFocusedElement(_elelementList.Last(), true);
            return true;
        }

        var ordered = _elelementList.ToList();
        // Up wraps. A target at index 0 gives -1, which becomes Count - 1. A target missing from
        // the list gives -2, which also becomes the last index.
        var idx = ordered.IndexOf(_cTargetElement) - 1;
        if (idx < 0)
        {
            idx = ordered.Count - 1;
        }
        return this.OnChangeFocusedElement(ordered[idx], true);
    }

    private bool OnKeyClickSelectedElement()
    {
        // Counts as handled only for a tab that is not yet selected. A selected tab, a non-tab or
        // a null target returns false.
        if (_cTargetElement != null
            && _cTargetElement.IsTab
            && !_cTargetElement.IsSelected)
        {
            _cTargetElement.ShowPage();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false when targetElement is already the target. Otherwise it clears the old flag,
    /// stores the new target and, for key navigation, scrolls it into view.
    /// </summary>
    private bool OnChangeFocusedElement(DropDownItem targetElement, bool ensureVisible = false)
    {
        if (targetElement != _cTargetElement)
        {
            if (_cTargetElement != null)
            {
                _cTargetElement.IsFocused = false;
            }

            _cTargetElement = targetElement;

            if (ensureVisible)
            {
                _cRibbonBackstage.EnsureVisible((Element)targetElement);
            }

            var el = targetElement as BackstageMenuItem;
            // An item already focused keeps its flag. A menu item in that state instead notifies
            // the pane, the same way a selection does.
            if (targetElement.IsFocused && el != null)
            {
                _cRibbonBackstage.OnItemPerformingSelected(el);
            }
            else
            {
                targetElement.IsFocused = true;
            }
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    /// <summary>
    /// The view that hosts the backstage pane and passes non-client mouse messages to its caption bar.
    /// </summary>
    internal class BackstageDropDownView : DropDownPopupBase.CalendarView, ISupportUiaContainer
    {
        /// <summary>
        /// Standard Windows non-client message identifiers used in WndProc.
        /// </summary>
        private const int WM_NCHITTEST = 0x0084;
        private const int WM_NCMOUSEMOVE = 0x00A0;
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int WM_NCLBUTTONUP = 0x00A2;

        private AppMenuPane _pane;

        /// <summary>
        /// The pane's owner item cast to C1BackstageView. It is null while Pane is unset.
        /// </summary>
        private C1BackstageView BackstageView
        {
            get { return (C1BackstageView)((XRibbonDropDownPane)this.Pane)?.OwnerItem; }
        }

        internal void RaiseMouseEnter()
        {
            this.OnMouseEnter(EventArgs.Empty);
        }

        internal AppMenuPane Pane
        {
            get { return _pane; }
            set { _pane = value; }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Each non-client mouse message goes to the caption bar first. When the caption
                // bar reports it handled, default processing is skipped.
                case WM_NCLBUTTONUP:
                    if (this.Pane.CaptionBar.HandleNcLButtonUp(ref m))
                    {
                        return;
                    }
                    break;
                case WM_NCLBUTTONDOWN:
                    if (this.Pane.CaptionBar.HandleNcLButtonDown(ref m))
                    {
                        return;
                    }
                    break;
                case WM_NCMOUSEMOVE:
                    if (this.Pane.CaptionBar.HandleNcMouseMove(ref m))
                    {
                        return;
                    }
                    break;
                case WM_NCHITTEST:
                    {
                        // For WM_NCHITTEST, LParam holds screen coordinates, which are converted
                        // to client space to hit-test elements.
                        int x = C1.Util.Win.Win32.GET_X_LPARAM(m.LParam);
                        int y = C1.Util.Win.Win32.GET_Y_LPARAM(m.LParam);
                        Point pt = this.PointToClient(new Point(x, y));
                        Element hit = this.HitTest(pt);
                        if (this.Pane.IsTransparentElement(hit))
                        {
                            // The result -1 is HTTRANSPARENT, so hits on elements the pane marks
                            // transparent pass to the window beneath.
                            m.Result = new IntPtr(-1);
                            return;
                        }
                        if (this.Pane.CaptionBar.HandleNcHitTest(ref m))
                        {
                            return;
                        }
                        break;
                    }
            }
            base.WndProc(ref m);
        }

        public override UiaItem GetUiaItem(bool create = false, UiaItem parent = null)
        {
            // The create and parent arguments are not used. The cached item for the backstage view
            // is always returned.
            return RibbonRootItem.FindCachedItem(this.BackstageView, this);
        }

        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
        {
            // The home button and top pane are built directly. Then the items from
            // LeftBottomPaneItems are appended in order.
            var items = new List<UiaItem>()
            {
                new UiaButton((ISupportUia)this.Pane.HomeButton, (IUiaButton)this.Pane.HomeButton, parent, null, null, null, null, null),
                new UiaPane((ISupportUia)this.Pane.LeftTopPane, (ISupportUiaContainer)(PaneAccessibilityHost)(object)this.Pane.LeftTopPane, parent, null, null, null, null, null, null, this.Pane.LeftTopPane)
            };
            RibbonRootItem.CreateUiaItemsFromCollection(parent, this.BackstageView.LeftBottomPaneItems, items);
            return items;
        }
    }
}
