/*
 * Drop-down panel that lists a split button's visible, enabled items and tracks one hot item for
 * mouse, keyboard and accessibility. When the owner opens, the panel copies those items into
 * OpenItems and subscribes to each content element's HotStateChanged; when it closes, it clears
 * the hot state and unsubscribes. The hot item is kept in _hotItem and exposed through the
 * IsContentReady property, which hides the base boolean of the same name. While the form changes
 * hot flags itself, it sets that base flag to true so that ContentElement_HotChanged ignores the
 * events this causes. Arrow, Home and End keys move the hot item, Enter clicks it, and Right or
 * Left open a child drop-down or close back to the parent, mirrored for right-to-left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input;
using C1.Win.Themes;

internal class SplitDropDownForm : DropDownPanelBase, DropDownContent, IUiaSelectionProvider
{
  /// <summary>
  /// Created on the first call to CreateRootElement; the members that use it assume that call has
  /// already happened.
  /// </summary>
  private IDropDownView _view;
  private readonly List<DropDownEditor> _drawDropDownFormItems = new List<DropDownEditor>();
  private readonly DropDownEditor _button;
  private DropDownEditor _hotItem;

  public SplitDropDownForm(DropDownEditor ownerItem) : base(ownerItem)
  {
    _button = ownerItem;
    Focusable = true;
    AlwaysPostChanges = true;
    NoPostOnEnter = true;
    NoCancelOnEscape = true;
    Name = "SplitDropDownForm";
  }

  /// <summary>
  /// Setting the current value again does nothing, and setting null only stores it. A non-null item
  /// becomes the only hot element across the open items and their sub-items, is scrolled into view,
  /// and is reported to the accessibility host. The base flag guards all of this so that the
  /// resulting hot events are ignored.
  /// </summary>
  internal new DropDownEditor IsContentReady
  {
    get => _hotItem;
    set
    {
      if (value != _hotItem)
      {
        _hotItem = value;
        if (_hotItem != null)
        {
          base.IsContentReady = true;
          ManageHotState(((IDropDownOwnerExtended)_hotItem).ContentElement, setHot: true);
          _view.EnsureVisible(((IDropDownOwnerExtended)_hotItem).ContentElement);
          // Reports the new hot item so the accessibility host follows keyboard moves.
          On_HotItem_Changed(_hotItem);
          base.IsContentReady = false;
        }
      }
    }
  }

  public List<DropDownEditor> OpenItems => _drawDropDownFormItems;

  /// <summary>
  /// Replaces the view's content with each item's content element, in the given order.
  /// </summary>
  public void SetContentElements(IEnumerable<DropDownEditor> items)
  {
    _view.ContentItems.Clear();
    _view.ContentItems.AddRange(items.Select(x => ((IDropDownOwnerExtended)x).ContentElement).ToArray());
  }

  public override void ApplyStyle(BaseStyle style, int nDevDpi)
  {
    base.ApplyStyle(style, nDevDpi);
    _view.ApplyStyle(style, nDevDpi);
  }

  /// <summary>
  /// Lays the content out at its natural size to get the panel size, with the drop-down padding
  /// added. ScrollOffset is the height capped at 72; for example, a panel 300 high gets 72, and one
  /// 50 high gets 50.
  /// </summary>
  protected override bool PrepareDropDownLocation(ref int x, ref int y, ref int width, ref int height, Rectangle rSource)
  {
    View.AutoSizeElement = AutoSizeElement.All;
    _view.RightToLeft = base.DropDownOwner.IsRightToLeft;
    var panel = _view.ScrollHost;
    panel.ScrollPosition = Point.Empty;
    panel.Width = -1;
    panel.Height = -1;
    panel.Layout();
    var outerSize = _view.DropDownPadding.Inflate(panel.Bounds).Size;
    _view.ScrollButtons.Size = outerSize;
    width = outerSize.Width;
    height = outerSize.Height;
    _view.ScrollOffset = Math.Min(height, 72);
    _view.ScrollPosition = panel.Height;

    var rect = rSource;
    var workArea = Screen.FromRectangle(rect).WorkingArea;
    var rtl = base.DropDownOwner.IsRightToLeft;
    // Side mode opens next to the source rectangle with the tops aligned, and flips to the other
    // side when it would leave the work area. If it would run off the bottom, it moves up. If it
    // is still taller than the work area, it is pinned to the top and its height shrinks; for
    // example, with the work area bottom at 1040, source top 900 and height 300, y becomes 740.
    if (base.DropDownOwner.StickDropDownToSideBorder)
    {
      if (!rtl)
      {
        x = rect.Right; // open to the right
        if (x + width > workArea.Right)
          x = rect.Left - width;
      }
      else
      {
        x = rect.Left - width; // open to the left
        if (x < workArea.Left)
          x = rect.Right;
      }
      
      y = rect.Top;
      if (y + height > workArea.Bottom)
      {
        y = workArea.Bottom - height;
        if (y < workArea.Top)
        {
          y = workArea.Top;
          height = workArea.Bottom - y;
          _view.ScrollButtons.Height = height;
        }
      }
    }
    else
    {
      // Below mode aligns the right edge with the source (the left edge in right-to-left) and
      // opens below it. If there is no room, it opens above. If neither fits, it stays below and
      // its height is cut to the space left.
      x = rtl ? rect.X : rect.Right - width;
      if (x + width > workArea.Right)
        x = workArea.Right - width;
      y = rect.Bottom;
      if (y + height > workArea.Bottom)
      {
        y = rect.Top - height;
        if (y < workArea.Top)
        {
          y = rect.Bottom;
          height = workArea.Bottom - y;
          _view.ScrollButtons.Height = height;
        }
      }
    }

    // The final left clamp applies in both modes, after any flip.
    if (x < workArea.Left)
      x = workArea.Left;

    return true;
  }

  /// <summary>
  /// Only visible, enabled items are listed and subscribed, and any earlier hot item is cleared
  /// before the base open logic runs.
  /// </summary>
  protected override void OnOwnerDropDownOpened()
  {
    OpenItems.Clear();
    foreach (SplitButtonItem item in _button.Items)
    {
      if (item.Visible && item.Enabled)
      {
        OpenItems.Add((DropDownEditor)item);
        (((IDropDownOwnerExtended)item).ContentElement as ItemContentElement).HotStateChanged += ContentElement_HotChanged;
      }
    }
    ManageHotState();
    base.OnOwnerDropDownOpened();
  }

  protected override void OnOwnerDropDownClosed()
  {
    // OpenItems is unchanged until the Clear below, so exactly the items subscribed on open are
    // unsubscribed.
    base.OnOwnerDropDownClosed();
    ManageHotState();
    foreach (DropDownEditor item in OpenItems)
    {
      (((IDropDownOwnerExtended)item).ContentElement as ItemContentElement).HotStateChanged -= ContentElement_HotChanged;
    }
    OpenItems.Clear();
  }

  /// <summary>
  /// Clears the previous hot item first, so the setter never sees the new item as a repeat.
  /// </summary>
  internal void SelectItem(DropDownEditor item)
  {
    ManageHotState();
    IsContentReady = item;
  }

  protected override void OnKeyDown(KeyEventArgs e)
  {
    // Read before the base handler runs.
    bool rtl = base.DropDownOwner.IsRightToLeft;
    base.OnKeyDown(e);
    if (!e.Handled)
    {
      switch (e.KeyCode)
      {
        case Keys.Enter:
          IsContentReady?.PerformClick();
          e.Handled = true;
          break;
        case Keys.Escape:
        case Keys.F4:
          // Escape and F4 close the whole chain of drop-downs, not just this one.
          CloseAllForms();
          e.Handled = true;
          break;
        // In left-to-right mode, Left closes only when this form is nested under another drop-down
        // panel. In right-to-left mode it opens the hot item's child drop-down, the same as Right
        // does in left-to-right mode.
        case Keys.Left:
          if (!rtl)
          {
            if (GetParentForm() is DropDownPanelBase)
            {
              CloseAllForms();
              e.Handled = true;
            }
            break;
          }
          IsContentReady?.PerformClick();
          // Matches only when the hot item owns a visible SplitDropDownForm with at least one
          // item; that item becomes hot so keyboard focus continues into the child.
          if (IsContentReady is IDropDownOwner { DropDownForm: SplitDropDownForm { Visible: true, OpenItems.Count: > 0 } itemDropDown })
            itemDropDown.IsContentReady = itemDropDown.OpenItems[0];
          e.Handled = true;
          break;
        case Keys.Right:
          if (!rtl)
          {
            IsContentReady?.PerformClick();
            if (IsContentReady is IDropDownOwner { DropDownForm: SplitDropDownForm { Visible: true, OpenItems.Count: > 0 } childDropDown })
              childDropDown.IsContentReady = childDropDown.OpenItems[0];
            e.Handled = true;
          }
          else if (GetParentForm() is DropDownPanelBase)
          {
            CloseAllForms();
            e.Handled = true;
          }
          break;
        case Keys.Up:
          // Up, Down, Home and End are marked handled even when there are no items.
          if (OpenItems.Count > 0)
            MoveUp();
          e.Handled = true;
          break;
        case Keys.Down:
          if (e.Modifiers == Keys.Alt)
            CloseAllForms();
          if (OpenItems.Count > 0)
            MoveDown();
          e.Handled = true;
          break;
        case Keys.Home:
          if (OpenItems.Count > 0)
            MoveToFirst();
          e.Handled = true;
          break;
        case Keys.End:
          if (OpenItems.Count > 0)
            MoveToLast();
          e.Handled = true;
          break;
      }
    }
  }

  protected override void OnKeyPress(KeyPressEventArgs e)
  {
    base.OnKeyPress(e);
    // Only characters above space are tried as mnemonics, searched within the view's element tree.
    if (!e.Handled && e.KeyChar > ' ')
    {
      IMnemonicElement mn = Element.FindMnemonic(_view.GetElement(), e.KeyChar);
      if (mn != null)
      {
        // The hot item is cleared before the mnemonic acts.
        ManageHotState();
        e.Handled = mn.HandleMnemonic();
      }
    }
  }

  protected override Element CreateRootElement()
  {
    // Reused after the first call, so the panel keeps one view for its lifetime.
    _view ??= new SplitButtonDropDownPanel(base.DropDownOwner);
    return _view.GetElement();
  }

  /// <summary>
  /// Uses the owner's own content element when the owner provides one. It lays out the host's
  /// element tree first if that element is dirty, so the returned bounds are current. The host must
  /// implement IView.
  /// </summary>
  protected override Rectangle GetOwnerBounds()
  {
    Control host = base.DropDownOwner.HostControl;
    var view = host as IView;
    Element element = view.Element;
    IDropDownOwnerExtended ownerEx = base.DropDownOwner as IDropDownOwnerExtended;
    if (ownerEx != null)
      element = ownerEx.ContentElement;
    if (element.IsDirty)
    {
      using (Graphics gr = host.CreateGraphics())
        view.Element?.Layout(gr);
    }
    return view.GetBounds(element);
  }

  internal override XView CreateView()
  {
    return new DropDownXView(this);
  }

  // manage hot state of items
  private void ManageHotState(Element element, bool setHot, IEnumerable<DropDownEditor> collection = null)
  {
    // With setHot true, this visits every item in the collection and, recursively, each item's
    // sub-items; it makes the matching element hot and clears all others. With setHot false, it
    // clears only the given element.
    if (setHot)
    {
      collection ??= OpenItems;
      foreach (DropDownEditor item in collection)
      {
        ManageHotState(element, true, item.Items);

				var itemElement = ((IDropDownOwnerExtended)item).ContentElement;
				if (itemElement == element)
					element.IsHot = true;
				else
					itemElement.IsHot = false;
      }
    }
    else
    {
      element.IsHot = false;
    }
  }

  private void ContentElement_HotChanged(object sender, EventArgs e)
  {
    // Skips hot events that this form causes itself while the base flag is set.
    if (!base.IsContentReady)
    {
      ItemContentElement panel = (ItemContentElement)sender;

      // The current hot item lost hot (for example, the mouse left it), so tracking is cleared
      // under the guard.
      if (panel == IsContentReady && !panel.IsHot)
      {
        base.IsContentReady = true;
        ManageHotState();
        base.IsContentReady = false;
        return;
      }

      // Another item became hot through the mouse. It is stored in _hotItem directly rather than
      // through the property, so the other items' hot flags are not reset.
      if (panel.IsHot && panel != IsContentReady)
      {
        _hotItem = panel.GetItem();
        _view.EnsureVisible(panel.AsElement());
        On_HotItem_Changed(_hotItem);
      }
    }
  }

  private void ManageHotState()
  {
    if (IsContentReady != null)
    {
      ManageHotState(((IDropDownOwnerExtended)IsContentReady).ContentElement, setHot: false);
    }
    // The hot item is cleared even when none was set.
    _hotItem = null;
  }

  private void MoveToFirst()
  {
    IsContentReady = OpenItems[0];
    _view.Flags = DateTime.UtcNow.Ticks;
  }

  private void MoveToLast()
  {
    IsContentReady = OpenItems[OpenItems.Count - 1];
    _view.Flags = DateTime.UtcNow.Ticks;
  }

  private void MoveDown()
  {
    // Wraps to the first item. For example, with 3 items and index 2 hot, current is 3, which is
    // not less than 3, so index becomes 0; with no hot item, index is 0.
    int index = 0;
    if (IsContentReady != null)
    {
      int current = OpenItems.IndexOf(IsContentReady) + 1;
      if (current < OpenItems.Count)
        index = current;
    }
    IsContentReady = OpenItems[index];
    _view.Flags = DateTime.UtcNow.Ticks;
  }

  private void MoveUp()
  {
    // Wraps to the last item. For example, with index 0 hot, current is -1, so the last item is
    // chosen; with no hot item, the last item is also chosen.
    int index = OpenItems.Count - 1;
    if (IsContentReady != null)
    {
      int current = OpenItems.IndexOf(IsContentReady) - 1;
      if (current >= 0)
        index = current;
    }
    IsContentReady = OpenItems[index];
    _view.Flags = DateTime.UtcNow.Ticks;
  }

  private DropDownHost Host => _button.Accessibility.Host;

  /// <summary>
  /// Null is forwarded to the host as well.
  /// </summary>
  private void On_HotItem_Changed(DropDownEditor item)
  {
    if (item == null)
    {
      Host.SetCurrentItem(item);
      return;
    }
    Host.SetCurrentItem(item);
  }

  protected override IEnumerable<UiaItem> GetInnerItems(UiaItem uiaObject)
  {
    List<UiaItem> items = new List<UiaItem>();
    // One automation item is created per open item, in list order.
    items.AddRange(OpenItems.Select(x => new DropDownItemAutomation(uiaObject, x, this)));
    return items;
  }

  #region IUiaSelectionProvider Members

  /// <summary>
  /// Single selection, and an empty selection is allowed.
  /// </summary>
  bool IUiaSelectionProvider.CanSelectMultiple => false;
  bool IUiaSelectionProvider.IsSelectionRequired => false;

  IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
  {
    // Always returns a one-element array built from the hot item's cached UIA item.
    IRawElementProviderSimple[] result = {UiaItem.FindUiaItemInCache(IsContentReady)};
    return result;
  }

  #endregion IUiaSelectionProvider Members

}
