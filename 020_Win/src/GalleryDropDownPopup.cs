/*
 * Runs the drop-down pane of a ribbon gallery: it sizes and places the popup against an anchor
 * rectangle and the screen's working area, and it drives keyboard focus across the gallery items
 * and the extra items below them. OnShownRefresh builds m_focusableElements and hooks
 * HotStateChanged on each listed element. OnHiddenRefresh unhooks them and empties the list, so
 * the arrow-key helpers only work between these two calls. The ActiveInstance setter is the single
 * place that moves the highlight: it clears the old element through ShowPopup, then marks the new
 * one hot without events, while IsLayoutPending keeps ElementHotStateChanged quiet.
 * TryCustomPlacement resets the pane's sizes and scroll state, and ComputePlacement computes the
 * final size, position and grip side.
 */
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Ribbon;
using Rectangle = System.Drawing.Rectangle;

internal class GalleryDropDownPopup : DropDownPopupBase
{
  /// <summary>
  /// The gallery that owns this popup; its layout flags pick the placement branch in
  /// ComputePlacement.
  /// </summary>
  private XRibbonGallery m_element;
  /// <summary>
  /// Pane taken from the gallery's ImageCell; it holds the scroll panel, gallery items, extra
  /// items, filter, separators and grip that sizing and navigation read.
  /// </summary>
  private GalleryDropDown m_paneElemenet;
  /// <summary>
  /// Hosted items panel found in OnShownRefresh; arrow navigation hands focus to it past the ends
  /// of the list, and its LastItemLostFocus event brings focus back.
  /// </summary>
  private IGalleryItemsPanel m_defaultFocusable;
  /// <summary>
  /// Element holding the keyboard highlight, or null; it is written by ActiveInstance and
  /// SelectElement and cleared by ShowPopup.
  /// </summary>
  private XRibbonElement m_focused_element;
  /// <summary>
  /// When true, ComputePlacement leaves the pane's MinWidth unchanged.
  /// </summary>
  private bool m_suppressAutoClose;
  /// <summary>
  /// Visible, enabled gallery items first, then extra items in pane order; row navigation depends
  /// on this order and on equal Top values marking one row.
  /// </summary>
  private List<XRibbonElement> m_focusableElements = new List<XRibbonElement>();

  /// <summary>
  /// Cached UI Automation item for the gallery; it can be null, so callers use ?. on it.
  /// </summary>
  private UiaItem GalleryUiaItem
  {
    get
    {
      return RibbonRootItem.FindCachedItem(this.m_element.RibbonItem, this.m_element.RibbonItem);
    }
  }

  /// <summary>
  /// The cast of ImageCell to GalleryDropDown throws if the cell is some other type, so the pane
  /// must exist in that form before the popup is built.
  /// </summary>
  public GalleryDropDownPopup(XRibbonGallery element)
    : base((XRibbonDropDownBase) element)
  {
    this.m_element = element;
    this.m_paneElemenet = (GalleryDropDown) ((XRibbonDropDownBase) element).ImageCell;
    this.IsInteractive = true;
    this.RestoreFocusOnClose = true;
    this.EnterDisabled = true;
    this.EscapeDisabled = true;
    this.HasFrame = true;
  }

  /// <summary>
  /// Assigning the current value does nothing; assigning null only clears the old highlight.
  /// </summary>
  internal XRibbonElement ActiveInstance
  {
    get => this.m_focused_element;
    set
    {
      if (value == this.m_focused_element)
        return;
      this.IsLayoutPending = true;
      // ShowPopup clears the old element's hot state and nulls the field, so it must run before
      // the new value is stored.
      this.ShowPopup();
      this.m_focused_element = value;
      if (this.m_focused_element != null)
      {
        // Patterns are tested top to bottom, so only a drop-down matching none of the earlier
        // cases reaches the general XRibbonDropDownBase case.
        switch (this.m_focused_element)
        {
          case XRibbonGalleryItem _:
            XRibbonGalleryItem xribbonGalleryItem = (XRibbonGalleryItem) this.m_focused_element;
            XRibbonElement.SetHotWithoutEvents(xribbonGalleryItem.ContentElement, true);
            // Only gallery items are scrolled into view; the other focusable elements lie in the
            // extra items panel, which is counted among the non-scrolling parts.
            this.m_paneElemenet.ScrollableContent.ScrollIntoView((Element) this.m_focused_element);
            break;
          case XRibbonButton _:
            XRibbonElement.SetHotWithoutEvents(((XRibbonButton) this.m_focused_element).MainButton, true);
            break;
          case XRibbonSplitButton _:
            XRibbonElement.SetHotWithoutEvents(((XRibbonSplitButton) this.m_focused_element).SplitButtonElement, true);
            break;
          case ComboBoxElement _:
            XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) this.m_focused_element).MainButton, true);
            ((Element) ((ComboBoxElement) this.m_focused_element).MenuImageRow).IsHot = true;
            break;
          case XRibbonDropDownBase _:
            XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) this.m_focused_element).MainButton, true);
            break;
        }
      }
      // Reset only after the new element is hot, so hot changes raised during the switch are
      // ignored by ElementHotStateChanged.
      this.IsLayoutPending = false;
    }
  }

  /// <summary>
  /// Nulling the field first means the setter never returns early and ShowPopup has nothing to
  /// clear, so the element is highlighted again even when it is already the active one.
  /// </summary>
  internal void SelectElement(XRibbonElement element)
  {
    this.m_focused_element = (XRibbonElement) null;
    this.ActiveInstance = element;
  }

  internal bool SuppressAutoClose
  {
    get => this.m_suppressAutoClose;
    set => this.m_suppressAutoClose = value;
  }

  protected override Image PopupBackgroundImage
  {
    get
    {
      _ = this.RibbonOwner.RibbonItem.RibbonControl;
      return base.PopupBackgroundImage;
    }
  }

  /// <summary>
  /// Puts the pane back to a known start (vertical scrolling, top position, sizes of -1) and
  /// recomputes item sizes; returning false claims no custom placement.
  /// </summary>
  protected override bool TryCustomPlacement(
    ref int x,
    ref int y,
    ref int width,
    ref int height,
    Rectangle parentBounds)
  {
    ScrollBarPanel scrollGroupPanel = this.m_paneElemenet.ScrollPanel;
    scrollGroupPanel.ScrollBars = ScrollBars.Vertical;
    scrollGroupPanel.ScrollablePanel.ScrollPosition = Point.Empty;
    ((Element) scrollGroupPanel).Width = -1;
    ((Element) this.m_paneElemenet).Width = -1;
    ((Element) this.m_paneElemenet).Height = -1;
    this.m_element.UpdateItemSizes();
    return false;
  }

  /// <summary>
  /// Computes the size first, then the position under one of three layouts (group hosted, menu
  /// layout, or plain drop-down), clamps to the working area and records the grip side.
  /// </summary>
  protected override void ComputePlacement(
    ref int x,
    ref int y,
    ref int width,
    ref int height,
    Rectangle parentBounds)
  {
    ScrollBarPanel scrollGroupPanel = this.m_paneElemenet.ScrollPanel;
    // fixedHeight is the height of the fixed parts that never scroll: the filter separator and panel plus
    // 3 in compact layout, the extra-items separator and panel when it has children, and the grip
    // panel when ItemKey is set.
    int fixedHeight = 0;
    if (this.m_element.HasCompactLayout)
      fixedHeight += ((Element) this.m_paneElemenet.FilterSeparator).Height + ((Element) this.m_paneElemenet.FilterPanel).Height + 3;
    if (((Element) this.m_paneElemenet.ExtraItemsPanel).HasChildren)
      fixedHeight += ((Element) this.m_paneElemenet.ExtraSeparator).Height + ((Element) this.m_paneElemenet.ExtraItemsPanel).Height;
    if (((XRibbonDropDownBase) this.m_element).ItemKey)
      fixedHeight += ((Element) this.m_paneElemenet.GripPanel).Height;
    Rectangle anchor = parentBounds;
    // Screen.WorkingArea leaves out taskbars, so every clamp below keeps the popup inside the
    // usable part of the anchor's screen.
    Rectangle workingArea = Screen.FromRectangle(anchor).WorkingArea;
    _ = this.m_element.RibbonItem;
    bool isRightToLeft = ((XRibbonElement) this.m_element).IsRightToLeft;
    // MaxDropDownHeight and ItemSize are converted to device units; ItemPanelHeight and
    // ItemPanelWidth are used as they are.
    int maxHeight = this.LogicalToDeviceUnits(this.m_element.MaxDropDownHeight);
    int itemPanelHeight = this.m_element.ItemPanelHeight;
    int itemHeight = this.LogicalToDeviceUnits(this.m_element.ItemSize.Height);
    // The scroll area is never shorter than one item.
    if (itemPanelHeight < itemHeight)
      itemPanelHeight = itemHeight;
    int minColWidth = this.m_element.ItemPanelWidth;
    // margin is 3 logical pixels in device units. It is added to both width and height after the
    // scroll panel has been sized.
    int margin = this.LogicalToDeviceUnits(3);
    // Outside a group the pane's CurrentStyle comes from a style constant; inside a group it comes
    // from the incoming height, the only place that height is read.
    if (!this.m_element.IsGroupHosted)
    {
      GalleryDropDown paneElemenet;
      if (this.m_element.IsHiddenInBackstageLayout)
      {
        paneElemenet = this.m_paneElemenet;
        // The value is fixedHeight plus the style's gallery height constant less 3, converted to device
        // units.
        paneElemenet.CurrentStyle = fixedHeight + this.LogicalToDeviceUnits(((XRibbonElement) this.m_element).ControlStyle.ConstSet[StyleConst.ExpandedMediumGalleryHeight] - 3);
      }
      else
      {
        paneElemenet = this.m_paneElemenet;
        paneElemenet.CurrentStyle = fixedHeight + this.LogicalToDeviceUnits(((XRibbonElement) this.m_element).ControlStyle.ConstSet[StyleConst.ExpandedGalleryHeight] - 3);
      }
    }
    else
    {
      // Example with a conversion that leaves values unchanged: height 200, margin 3 and padding 4
      // give innerHeight 197 and galleryHeight 189, so with a limit of 300 and fixedHeight 0
      // CurrentStyle becomes 189.
      int innerHeight = height - margin;
      int galleryHeight = innerHeight - this.LogicalToDeviceUnits(((XRibbonElement) this.m_element).ControlStyle.ConstSet[StyleConst.ExpandedGalleryPadding]) * 2;
      // In a group the value is fixedHeight plus the smaller of the height limit and the incoming height
      // less the 3-pixel margin and twice the gallery padding.
      this.m_paneElemenet.CurrentStyle = fixedHeight + Math.Min(maxHeight, galleryHeight);
    }
    // The scrolling area gets MaxDropDownHeight or the item panel height, whichever is smaller,
    // and never less than one item. For example, a limit of 300, a panel of 500 and fixedHeight of 40
    // give a height of 340 and a scroll panel of 300, so the scroll bar branch below is taken.
    height = fixedHeight + Math.Min(maxHeight, itemPanelHeight);
    // Both values end as the larger of ItemPanelWidth and the incoming width; ItemPanelWidth 250
    // and width 180 give 250 for each.
    int panelWidth = minColWidth;
    if (panelWidth < width)
      panelWidth = width;
    else
      width = panelWidth;
    ((Element) scrollGroupPanel).Height = height - fixedHeight;
    ((Element) scrollGroupPanel).Width = width;
    width += margin;
    height += margin;
    // height - fixedHeight - margin equals the Math.Min above, so this test is true exactly when
    // the height limit cut the item panel, or when ItemKey is set.
    if (((XRibbonDropDownBase) this.m_element).ItemKey || (height - fixedHeight - margin < itemPanelHeight ? 1 : 0) != 0)
    {
      // When the gallery hosts a panel, scroll bars are not forced and the content is widened by
      // the bar width plus one device pixel; otherwise the bar is forced on and only its width is
      // added.
      if (this.m_element.HostsGalleryPanel)
      {
        scrollGroupPanel.ForceScrollBars = false;
        panelWidth += ((Element) scrollGroupPanel.ScrollBarVertical).Width + this.LogicalToDeviceUnits(1);
        scrollGroupPanel.ContentElement.Width = panelWidth - margin;
      }
      else
      {
        scrollGroupPanel.ForceScrollBars = true;
        panelWidth += ((Element) scrollGroupPanel.ScrollBarVertical).Width;
      }
      ((Element) scrollGroupPanel).Width = panelWidth;
      width = panelWidth + margin;
    }
    else
    {
      // Everything fits, so no scroll bar is shown.
      scrollGroupPanel.ForceScrollBars = false;
      scrollGroupPanel.ScrollBars = ScrollBars.None;
    }
    int onePixel = this.LogicalToDeviceUnits(1);
    // The pane's MinWidth is one device pixel more than the scroll panel's width.
    if (!this.SuppressAutoClose)
    {
      this.m_paneElemenet.MinWidth = panelWidth + onePixel;
      this.SuppressAutoClose = false;
    }
    // gripOnTop becomes GripOnTop. It is true when the popup was moved to end at or above the anchor
    // instead of hanging below it.
    bool gripOnTop;
    // In a group the popup starts at the anchor's top; if it overflows the bottom its bottom is
    // aligned with the anchor's bottom, and if that passes the top edge it is pinned there without
    // shrinking. Example: anchor 500 to 560, height 400, bottom edge 800 gives y 160 and a grip on
    // top.
    if (this.m_element.IsGroupHosted)
    {
      y = anchor.Top;
      if (y + height > workingArea.Bottom)
      {
        y = anchor.Bottom - height;
        if (y >= workingArea.Top)
        {
          gripOnTop = true;
        }
        else
        {
          y = workingArea.Top;
          gripOnTop = false;
        }
      }
      else
        gripOnTop = false;
      // Left-to-right aligns with the anchor's left and shifts left to fit the right edge;
      // right-to-left aligns with the anchor's right edge.
      if (!isRightToLeft)
      {
        x = anchor.X;
        if (x + width > workingArea.Right)
          x = workingArea.Right - width;
      }
      else
        x = anchor.Right - width;
    }
    else if (this.m_element.IsMenuLayout)
    {
      // Menu layout opens beside the anchor with a one-pixel gap, on the reading side first and on
      // the other side when it would leave the working area.
      if (!isRightToLeft)
      {
        x = anchor.Right + onePixel;
        if (x + width > workingArea.Right)
          x = anchor.Left - width - onePixel;
      }
      else
      {
        x = anchor.Left - width - onePixel;
        if (x < workingArea.Left)
          x = anchor.Right + onePixel;
      }
      y = anchor.Top;
      // If the popup overflows the bottom it is raised to end at the bottom edge; if it then
      // passes the top it is pinned there and its height cut to the working area.
      if (y + height > workingArea.Bottom)
      {
        y = workingArea.Bottom - height;
        if (y >= workingArea.Top)
        {
          gripOnTop = true;
        }
        else
        {
          y = workingArea.Top;
          height = workingArea.Bottom - y;
          gripOnTop = false;
        }
      }
      else
        gripOnTop = false;
    }
    else
    {
      // The DropDownAlignment read from ShortcutKeys picks the horizontal edge; with Default, a
      // popup at least as wide as the anchor starts at the anchor's reading edge, and a narrower
      // one ends at the far edge (anchor X 100, width 300, popup 250 gives x 150).
      switch (((XRibbonDropDownBase) this.m_element).ShortcutKeys)
      {
        case DropDownAlignment.Default:
          if (!isRightToLeft)
          {
            x = width >= anchor.Width ? anchor.X : anchor.Right - width;
            break;
          }
          x = width >= anchor.Width ? anchor.Right - width : anchor.X;
          break;
        case DropDownAlignment.Left:
          x = !isRightToLeft ? anchor.X : anchor.Right - width;
          break;
        // Example: anchor X 100 and width 300 with a popup of 200 give x 100 + 50 = 150.
        case DropDownAlignment.Center:
          x = anchor.X + (anchor.Width - width) / 2;
          break;
        case DropDownAlignment.Right:
          x = !isRightToLeft ? anchor.Right - width : anchor.X;
          break;
        default:
          x = anchor.X;
          break;
      }
      if (x + width > workingArea.Right)
        x = workingArea.Right - width;
      // When StatusBarDropsOnTop is set the popup always opens above the anchor and is only pinned
      // to the top edge, not shortened.
      if (this.StatusBarDropsOnTop)
      {
        y = anchor.Top - height;
        gripOnTop = true;
        if (y < workingArea.Top)
          y = workingArea.Top;
      }
      else
      {
        // Otherwise it opens below; on overflow it tries above, and when neither fits it stays
        // below with its height cut to the room left under the anchor.
        y = anchor.Bottom;
        if (y + height > workingArea.Bottom)
        {
          y = anchor.Top - height;
          if (y >= workingArea.Top)
          {
            gripOnTop = true;
          }
          else
          {
            y = anchor.Bottom;
            height = workingArea.Bottom - y;
            gripOnTop = false;
          }
        }
        else
          gripOnTop = false;
      }
    }
    // This clamp runs last for every layout, so a popup wider than the working area keeps its left
    // edge visible.
    if (x < workingArea.Left)
      x = workingArea.Left;
    this.m_paneElemenet.GripOnTop = gripOnTop;
  }

  internal override XView CreateView()
  {
    return (XView) new GalleryDropDownPopup.GalleryPaneView();
  }

  /// <summary>
  /// Runs on each show; the list must be rebuilt here because OnHiddenRefresh empties it.
  /// </summary>
  protected override void OnShownRefresh()
  {
    if (this.m_element.ControlHost?.Control is IGalleryItemsPanel itemsPanel)
    {
      this.m_defaultFocusable = itemsPanel;
      this.m_defaultFocusable.LastItemLostFocus += new EventHandler(this.FocusableChanged);
    }
    this.m_focusableElements.Clear();
    foreach (Element child in (ArrayList) this.m_paneElemenet.GalleryItems)
    {
      // Only visible, enabled gallery items can take the highlight; each is hooked so hovering
      // scrolls it into view.
      if (child.Visible && child.Enabled && child is XRibbonGalleryItem galleryItem)
      {
        this.m_focusableElements.Add((XRibbonElement) galleryItem);
        galleryItem.HotStateChanged += new EventHandler(this.ElementHotStateChanged);
      }
    }
    foreach (Element child in (ArrayList) this.m_paneElemenet.ExtraItems)
    {
      if (child.Visible && child.Enabled)
      {
        // Buttons and drop-downs among the extra items are listed directly; a button group adds
        // each of its children, cast to XRibbonToggleButton, without the Visible and Enabled test.
        if (child is XRibbonButton || child is XRibbonDropDownBase)
        {
          XRibbonElement element = (XRibbonElement) child;
          this.m_focusableElements.Add(element);
          element.HotStateChanged += new EventHandler(this.ElementHotStateChanged);
        }
        else if (child is ButtonGroupElement buttonGroup)
        {
          foreach (XRibbonToggleButton xribbonToggleButton in (ArrayList) ((Element) buttonGroup).Children)
          {
            this.m_focusableElements.Add((XRibbonElement) xribbonToggleButton);
            xribbonToggleButton.HotStateChanged += new EventHandler(this.ElementHotStateChanged);
          }
        }
      }
    }
    base.OnShownRefresh();
    // Set after the list is built and the base refresh ran, so the pane scrolls its selection into
    // view on the next layout.
    this.m_paneElemenet.NeedsScrollIntoView = true;
    this.GalleryUiaItem?.RefreshInnerItems();
  }

  /// <summary>
  /// Undoes OnShownRefresh; handlers built from the same method and target compare equal, so these
  /// -= calls remove the ones added on show.
  /// </summary>
  protected override void OnHiddenRefresh()
  {
    if (this.m_defaultFocusable != null)
      this.m_defaultFocusable.LastItemLostFocus -= new EventHandler(this.FocusableChanged);
    base.OnHiddenRefresh();
    // Clears the highlight and the focused element before the list that held it is emptied.
    this.ShowPopup();
    for (int index = 0; index < this.m_focusableElements.Count; ++index)
      this.m_focusableElements[index].HotStateChanged -= new EventHandler(this.ElementHotStateChanged);
    this.m_focusableElements.Clear();
    ((Element) this.m_paneElemenet.ExtraItemsPanel).Width = -1;
    this.GalleryUiaItem?.RefreshInnerItems();
  }

  protected override void OnKeyDown(KeyEventArgs e)
  {
    // Read before the base handler runs, so a layout change inside it does not affect this key.
    bool isRightToLeft = this.RibbonOwner.IsRightToLeft;
    base.OnKeyDown(e);
    if (e.Handled || this.IsInDesignMode)
      return;
    switch (e.KeyCode)
    {
      // A dropped-down or text-editing combo box keeps Return; gallery items, buttons, split
      // buttons and combos are activated, and anything else (including null) falls to the Right
      // handling, which in left-to-right layout toggles a focused drop-down open.
      case Keys.Return:
        if (this.IsDropDownSplitButtonOpened() || this.IsDropDownSplitButtonFocused())
          return;
        if (!(this.m_focused_element is XRibbonGalleryItem) && !(this.m_focused_element is XRibbonButton) && !(this.m_focused_element is XRibbonSplitButton) && !(this.m_focused_element is ComboBoxElement))
          goto case Keys.Right;
        this.m_focused_element.OnActivate();
        e.Handled = true;
        return;
      // An open combo list is closed first; otherwise the popup closes and the owner element is
      // selected in whatever popup holds it, moving focus back one level.
      case Keys.Escape:
        if (this.IsDropDownSplitButtonOpened())
        {
          ((XRibbonDropDownBase) this.m_focused_element).ButtonOffsetX.CloseDropDown(false);
        }
        else
        {
          // While the combo's edit box has focus and is editing, Escape is left to it.
          if (this.IsDropDownSplitButtonFocused() && this.m_focused_element.IsEditing)
            return;
          this.CloseDropDown(false);
          XRibbonDropDownBase dropDownPane = this.RibbonOwner;
          if (dropDownPane.PopupScopeNode is RibbonDropDownView)
            ((RibbonDropDownView) dropDownPane.PopupScopeNode).SelectElement(dropDownPane);
          else if (dropDownPane.PopupScopeNode is DropDownNavigator)
            ((DropDownNavigator) dropDownPane.PopupScopeNode).SelectElement(dropDownPane);
          else if (dropDownPane.PopupScopeNode is GalleryDropDownPopup)
            ((GalleryDropDownPopup) dropDownPane.PopupScopeNode).SelectElement(dropDownPane);
        }
        e.Handled = true;
        return;
      // In left-to-right layout Left moves within a gallery row, closes an open combo list, or, in
      // a nested popup (owner form is a popup), acts as Escape; elsewhere it is left unhandled.
      // Right-to-left mirrors Right.
      case Keys.Left:
        if (!isRightToLeft)
        {
          if (this.m_focused_element is XRibbonGalleryItem)
          {
            this.MoveToPreviousPos();
            e.Handled = true;
            return;
          }
          if (this.IsDropDownSplitButtonFocused())
            return;
          if (this.IsDropDownSplitButtonOpened())
          {
            ((XRibbonDropDownBase) this.m_focused_element).ButtonOffsetX.TryClose();
            e.Handled = true;
            return;
          }
          if (!(this.GetOwnerForm() is DropDownPopupBase))
            break;
          goto case Keys.Escape;
        }
        else
        {
          if (this.m_focused_element is XRibbonGalleryItem)
          {
            this.MoveToNextPos();
            e.Handled = true;
            return;
          }
          if (this.IsDropDownSplitButtonFocused())
            return;
          if (!(this.m_focused_element is XRibbonDropDownBase focusedElement))
            break;
          focusedElement.ToggleDropDown();
          // After toggling, the opened view's first hooked element gets the highlight so the arrow
          // keys keep working inside it.
          if (focusedElement.ButtonOffsetX is RibbonDropDownView view && view.Visible && view.HookedElements.Count > 0)
            view.ActiveElement = view.HookedElements[0];
          e.Handled = true;
          return;
        }
      case Keys.Right:
        if (!isRightToLeft)
        {
          if (this.m_focused_element is XRibbonGalleryItem)
          {
            this.MoveToNextPos();
            e.Handled = true;
            return;
          }
          if (this.IsDropDownSplitButtonFocused())
            return;
          if (!(this.m_focused_element is XRibbonDropDownBase focusedElement))
            break;
          focusedElement.ToggleDropDown();
          if (focusedElement.ButtonOffsetX is RibbonDropDownView view && view.Visible && view.HookedElements.Count > 0)
            view.ActiveElement = view.HookedElements[0];
          e.Handled = true;
          return;
        }
        else
        {
          if (this.m_focused_element is XRibbonGalleryItem)
          {
            this.MoveToPreviousPos();
            e.Handled = true;
            return;
          }
          if (this.IsDropDownSplitButtonFocused())
            return;
          if (this.IsDropDownSplitButtonOpened())
          {
            ((XRibbonDropDownBase) this.m_focused_element).ButtonOffsetX.TryClose();
            e.Handled = true;
            return;
          }
          if (!(this.GetOwnerForm() is DropDownPopupBase))
            break;
          goto case Keys.Escape;
        }
      // Alt+Up closes the popup; plain Up moves a row. The key is marked handled even when nothing
      // could move.
      case Keys.Up:
        if (this.IsDropDownSplitButtonOpened())
          return;
        if (e.Modifiers.HasFlag(Keys.Alt))
        {
          this.CloseDropDown(false);
        }
        else if (this.m_focusableElements.Count > 0 || this.m_defaultFocusable != null)
          this.MoveToPreviousRow();
        e.Handled = true;
        return;
      case Keys.Down:
        if (this.IsDropDownSplitButtonOpened())
          return;
        // The focused element in the content view sees Down first; the row move runs only if it
        // left the key unhandled.
        this.ContentView.FocusedElement?.OnKeyDown(e);
        if (!e.Handled && (this.m_focusableElements.Count > 0 || this.m_defaultFocusable != null))
          this.MoveToNextRow();
        e.Handled = true;
        return;
      default:
        return;
    }
  }

  /// <summary>
  /// Control characters and space are skipped; a matching mnemonic in the pane gets the key after
  /// the current highlight is cleared, and its result decides Handled.
  /// </summary>
  protected override void OnKeyPress(KeyPressEventArgs e)
  {
    base.OnKeyPress(e);
    if (e.Handled || this.IsInDesignMode || e.KeyChar <= ' ')
      return;
    IMnemonicElement mnemonic = Element.FindMnemonic((Element) this.m_paneElemenet, e.KeyChar);
    if (mnemonic == null)
      return;
    this.ShowPopup();
    e.Handled = mnemonic.HandleMnemonic();
  }

  /// <summary>
  /// Every bounds change, whatever its source, is followed by RefreshControlBounds on the gallery.
  /// </summary>
  protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
  {
    base.SetBoundsCore(x, y, width, height, specified);
    this.m_element.RefreshControlBounds();
  }

  /// <summary>
  /// Fired when the hosted panel loses focus on its last item; keyboard focus returns to the
  /// content view and the first listed element is highlighted. With an empty list nothing changes.
  /// </summary>
  private void FocusableChanged(object sender, EventArgs e)
  {
    if (this.m_focusableElements.Count <= 0)
      return;
    ((Control) this.ContentView).Focus();
    this.ActiveInstance = this.m_focusableElements[0];
  }

  /// <summary>
  /// Scrolls a gallery item into view when it turns hot from outside ActiveInstance, such as under
  /// the mouse; non-gallery elements and hot-off changes are ignored.
  /// </summary>
  private void ElementHotStateChanged(object sender, EventArgs e)
  {
    if (this.IsLayoutPending)
      return;
    XRibbonElement xribbonElement = (XRibbonElement) sender;
    if (!((Element) xribbonElement).IsHot || !(xribbonElement is XRibbonGalleryItem))
      return;
    this.m_paneElemenet.ScrollableContent.ScrollIntoView((Element) xribbonElement);
  }

  /// <summary>
  /// Needs a focused element, which OnKeyDown ensures by calling it only for gallery items. It
  /// steps back within the row, or wraps to the row's last gallery item: with items 4, 5 and 6
  /// sharing one Top, index 4 goes to 6 and index 6 goes to 5.
  /// </summary>
  private void MoveToPreviousPos()
  {
    int y = ((Element) this.m_focused_element).Top;
    int index = this.m_focusableElements.IndexOf(this.m_focused_element);
    if (index > 0 && ((Element) this.m_focusableElements[index - 1]).Top == y)
    {
      --index;
    }
    else
    {
      while (index < this.m_focusableElements.Count - 1 && ((Element) this.m_focusableElements[index + 1]).Top == y && this.m_focusableElements[index + 1] is XRibbonGalleryItem)
        ++index;
    }
    this.ActiveInstance = this.m_focusableElements[index];
    // Every keyboard move stamps SavedFlags with the current UTC tick count.
    this.m_paneElemenet.SavedFlags = DateTime.UtcNow.Ticks;
  }

  /// <summary>
  /// Mirror of MoveToPreviousPos: it steps forward to the next gallery item on the same row or
  /// wraps to the row's first element, so index 6 goes back to 4.
  /// </summary>
  private void MoveToNextPos()
  {
    int y = ((Element) this.m_focused_element).Top;
    int index = this.m_focusableElements.IndexOf(this.m_focused_element);
    if (index < this.m_focusableElements.Count - 1 && ((Element) this.m_focusableElements[index + 1]).Top == y && this.m_focusableElements[index + 1] is XRibbonGalleryItem)
    {
      ++index;
    }
    else
    {
      while (index > 0 && ((Element) this.m_focusableElements[index - 1]).Top == y)
        --index;
    }
    this.ActiveInstance = this.m_focusableElements[index];
    this.m_paneElemenet.SavedFlags = DateTime.UtcNow.Ticks;
  }

  /// <summary>
  /// With nothing focused the target is the last element. From a gallery item it skips the rest of
  /// the row, then scans the row above backwards while the Left distance does not grow, so ties go
  /// to the earlier element; from the first row it wraps to the last element.
  /// </summary>
  private void MoveToPreviousRow()
  {
    int target = this.m_focusableElements.Count - 1;
    bool focusPanel = false;
    if (this.m_focused_element != null)
    {
      int index = this.m_focusableElements.IndexOf(this.m_focused_element) - 1;
      if (this.m_focused_element is XRibbonGalleryItem)
      {
        int top = ((Element) this.m_focused_element).Top;
        int left = ((Element) this.m_focused_element).Left;
        // Example: focused Left 120; the row above has Left 0, 60, 120, 180 at indexes 0 to 3, so
        // index 3 gives 60, index 2 gives 0 and index 1 gives 60, which stops the scan at index 2.
        while (index >= 0 && ((Element) this.m_focusableElements[index]).Top == top)
          --index;
        if (index >= 0)
        {
          top = ((Element) this.m_focusableElements[index]).Top;
          int distance = Math.Abs(((Element) this.m_focusableElements[index]).Left - left);
          target = index;
          --index;
          while (index >= 0 && ((Element) this.m_focusableElements[index]).Top == top)
          {
            int newDistance = Math.Abs(((Element) this.m_focusableElements[index]).Left - left);
            if (newDistance > distance)
              break;
            distance = newDistance;
            target = index;
            --index;
          }
        }
      }
      else if (index >= 0)
        target = index;
      else
        focusPanel = true;
    }
    if (focusPanel && this.m_defaultFocusable != null)
    {
      this.ActiveInstance = (XRibbonElement) null;
      this.m_defaultFocusable.FocusLastItem();
    }
    else if (target >= 0)
      this.ActiveInstance = this.m_focusableElements[target];
    this.m_paneElemenet.SavedFlags = DateTime.UtcNow.Ticks;
  }

  /// <summary>
  /// With nothing focused the panel's first item wins when a panel exists, else index 0; the caller
  /// only calls when the list or the panel is present. The last element returns early without
  /// wrapping or stamping.
  /// </summary>
  private void MoveToNextRow()
  {
    int target = 0;
    int count = this.m_focusableElements.Count;
    bool focusPanel = false;
    if (this.m_focused_element != null)
    {
      int index = this.m_focusableElements.IndexOf(this.m_focused_element) + 1;
      if (index >= count)
        return;
      // From a gallery item it skips the rest of the row; a non-gallery element next in the list,
      // such as the first extra item, becomes the target directly.
      if (this.m_focusableElements[index] is XRibbonGalleryItem)
      {
        int top = ((Element) this.m_focused_element).Top;
        int left = ((Element) this.m_focused_element).Left;
        while (index < count && ((Element) this.m_focusableElements[index]).Top == top && this.m_focusableElements[index] is XRibbonGalleryItem)
          ++index;
        // When no element follows the row, target stays 0 and focus wraps to the first element.
        if (index < count)
        {
          target = index;
          if (this.m_focusableElements[index] is XRibbonGalleryItem)
          {
            top = ((Element) this.m_focusableElements[index]).Top;
            int distance = Math.Abs(((Element) this.m_focusableElements[index]).Left - left);
            ++index;
            // Example: focused Left 60; the next row has Left 0, 60, 120, giving distances 60, 0
            // and 60, so the middle item is chosen.
            while (index < count && ((Element) this.m_focusableElements[index]).Top == top && this.m_focusableElements[index] is XRibbonGalleryItem)
            {
              int newDistance = Math.Abs(((Element) this.m_focusableElements[index]).Left - left);
              if (newDistance > distance)
                break;
              distance = newDistance;
              target = index;
              ++index;
            }
          }
        }
      }
      else
        target = index;
    }
    else if (this.m_defaultFocusable != null)
    {
      focusPanel = true;
      this.m_defaultFocusable.FocusFirstItem();
    }
    if (!focusPanel)
      this.ActiveInstance = this.m_focusableElements[target];
    this.m_paneElemenet.SavedFlags = DateTime.UtcNow.Ticks;
  }

  /// <summary>
  /// Clears the hot state of the focused element per type without events, and also the image cell,
  /// menu row or combo panel when ButtonOffsetX is true, then drops the focused element. Types not
  /// listed keep their hot state.
  /// </summary>
  internal void ShowPopup()
  {
    if (this.m_focused_element != null)
    {
      switch (this.m_focused_element)
      {
        case XRibbonGalleryItem xribbonGalleryItem:
          XRibbonElement.SetHotWithoutEvents(xribbonGalleryItem.ContentElement, false);
          break;
        case XRibbonButton xribbonButton:
          XRibbonElement.SetHotWithoutEvents(xribbonButton.MainButton, false);
          if (((XRibbonElement) xribbonButton).ButtonOffsetX)
          {
            ((Element) xribbonButton.ImageCell).IsHot = false;
            break;
          }
          break;
        case XRibbonSplitButton xribbonSplitButton:
          XRibbonElement.SetHotWithoutEvents(xribbonSplitButton.SplitButtonElement, false);
          XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) xribbonSplitButton).MainButton, false);
          if (((XRibbonElement) xribbonSplitButton).ButtonOffsetX)
          {
            ((Element) xribbonSplitButton.ImageCell).IsHot = false;
            break;
          }
          break;
        case ComboBoxElement comboBoxElement:
          XRibbonElement.SetHotWithoutEvents((Element) comboBoxElement, false);
          XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) comboBoxElement).MainButton, false);
          if (((XRibbonElement) comboBoxElement).ButtonOffsetX)
          {
            ((Element) comboBoxElement.MenuImageRow).IsHot = false;
            ((Element) comboBoxElement.GetComboPanel()).IsHot = false;
            break;
          }
          break;
        case XRibbonMenu xribbonMenu:
          XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) xribbonMenu).MainButton, false);
          if (((XRibbonElement) xribbonMenu).ButtonOffsetX)
          {
            ((Element) xribbonMenu.ImageCell).IsHot = false;
            break;
          }
          break;
        case XRibbonGallery _:
          XRibbonGallery xribbonGallery = (XRibbonGallery) this.m_focused_element;
          XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase) xribbonGallery).MainButton, false);
          if (((XRibbonElement) xribbonGallery).ButtonOffsetX)
          {
            ((Element) xribbonGallery.ImageCell).IsHot = false;
            break;
          }
          break;
      }
    }
    this.m_focused_element = (XRibbonElement) null;
  }

  /// <summary>
  /// True only for a focused combo box whose list is dropped down; several keys are left to it
  /// then.
  /// </summary>
  private bool IsDropDownSplitButtonOpened()
  {
    return this.m_focused_element is ComboBoxElement comboBoxElement && comboBoxElement.IsDroppedDown;
  }

  /// <summary>
  /// True when the focused combo box is editable and its edit text box has keyboard focus, so
  /// Return and the arrows stay with the text box.
  /// </summary>
  private bool IsDropDownSplitButtonFocused()
  {
    return this.m_focused_element is ComboBoxElement focusedElement && focusedElement.IsEditable && ((Control) focusedElement.EditTextBox).Focused;
  }

  /// <summary>
  /// The view made by CreateView; its UI Automation item is looked up in the cache by the owning
  /// RibbonGallery, which is null when the view has no element.
  /// </summary>
  private class GalleryPaneView : DropDownPopupBase.CalendarView
  {
    private RibbonGallery owner
    {
      get
      {
        return (RibbonGallery) ((XRibbonDropDownPane) this.Element)?.OwnerItem;
      }
    }

    /// <summary>
    /// The isOpening and parent arguments are not used; the lookup depends only on the owner and
    /// this view.
    /// </summary>
    public override UiaItem GetUiaItem(bool isOpening = false, UiaItem parent = null)
    {
      return RibbonRootItem.FindCachedItem(this.owner, this);
    }
  }
}
