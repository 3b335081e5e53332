/*
 * Hosts a combo box's drop-down list. CreateView supplies a ComboBoxItemsList as the view, and a
 * lazily built ComboBoxItemsView holds the item elements in CurrentView. When the owner's
 * drop-down opens, _items is refilled from the element map; it is cleared on close and drives
 * keyboard navigation and hot-state updates. The active item in _activeItem is set either through
 * CurrentItem (arrow keys, focus) or by OnItemHotChanged (mouse hover). IsContentReady is raised
 * around programmatic hot changes so that the hot-changed handler only refreshes the tooltip.
 * Filtering, index lookup and prefix search read CurrentView, so they only see items after
 * ReloadItems has filled it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using C1.Framework;
using C1.Framework.Html;
using C1.Win.Input;
using C1.Win.Input.Styles;
using C1.Win.SuperTooltip;
using C1.Win.Themes;
using System.Windows.Automation.Provider;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Accessibility.Items;

internal class ComboBoxDropDownForm : DropDownPanelBase, IItemsDropDownHost, IDropDownForm, IUiaSelectionProvider
{
	/// <summary>
	/// Layout host built once in CreateRootElement; its CurrentView holds the item elements that
	/// every visible-item query walks.
	/// </summary>
	private ItemsLayoutHost style;
	private ComboBoxItemsList _dropDownPanel;
	private readonly IComboBox _owner;
	private readonly ItemElementMap _viewDescriptor;
	/// <summary>
	/// Items reachable by keyboard, refilled when the drop-down opens and emptied when it closes;
	/// while empty, Up, Down, Home and End change nothing.
	/// </summary>
	private readonly List<ComboBoxItem> _items = new List<ComboBoxItem>();
	/// <summary>
	/// Item that is hot (under the mouse or reached by keys); null when there is none.
	/// </summary>
	private ComboBoxItem _activeItem;

	public event EventHandler<ItemTooltipShowingEventArgs> ItemTooltipShowing;

	private List<ComboBoxItem> selectableItems
	{
		get { return _items; }
	}
	internal C1ComboBox OwnerComboBox
	{
		get { return _owner as C1ComboBox; }
	}
	internal ItemElementMap ElementLookup
	{
		get { return _viewDescriptor; }
	}
	internal ComboBoxItemsList ItemsList
	{
		get { return _dropDownPanel; }
	}

	public ComboBoxDropDownForm(IComboBox owner, ComboBoxControl control, IDropDownOwner dropDownOwner)
		: base(dropDownOwner)
	{
		// The element map pairs each ComboBoxItem with its display element and is disposed
		// together with this form.
		_viewDescriptor = new ItemElementMap(control);
		_owner = owner;
		Focusable = false;
		AlwaysPostChanges = true;
		NoPostOnEnter = true;
		NoCancelOnEscape = true;
		// The view is cast to the type CreateView returns, so the tooltip event can be forwarded
		// with this form as sender.
		_dropDownPanel = View as ComboBoxItemsList;
		_dropDownPanel.ItemTooltipShowing += OnItemTooltipShowing;
		Name = "ComboDropDownForm";
	}


	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			ElementLookup.Dispose();
			style.Dispose();
		}
		base.Dispose(disposing);
	}

	internal override XView CreateView()
	{
		return new ComboBoxItemsList(this);
	}

	protected override Element CreateRootElement()
	{
		// The host is created on first use only; later calls reuse it and its CurrentView.
		if (style == null)
			style = new ComboBoxItemsView();
		return style.GetElement();
	}

	public void ApplyStyleAndRefresh(BaseStyle bs, int index)
	{
		ApplyStyle(bs, index);
		// Bounds are refreshed right after styling so that new border and item metrics take effect
		// at once.
		RefreshBounds();
	}

	public override void ApplyStyle(BaseStyle bs, int index)
	{
		base.ApplyStyle(bs, index);
		// Rounded corners switch to plain borders. The list then drops its own FixedSingle border,
		// and PrepareDropDownLocation reserves 4 logical pixels of extra height for the plain
		// border.
		PlainBorders = !Corners.IsEmpty;
		style.ApplyStyle(bs, index);
		var cbStyle = (ComboBoxStyles)bs;
		BorderColor = cbStyle.DropDown.BorderColor;
		BackColor = cbStyle.DropDown.BackColor;
		ItemsList.BorderColor = cbStyle.DropDown.BorderColor;
		ItemsList.BorderStyle = PlainBorders ? BorderStyle.None : BorderStyle.FixedSingle;

		// The tooltip takes the default item colors and the drop-down border color, with a flat
		// background.
		ItemsList.EffectiveTooltip.ForeColor = cbStyle.Item.Default.ForeColor;
		ItemsList.EffectiveTooltip.BackColor = cbStyle.Item.Default.BackColor;
		ItemsList.EffectiveTooltip.BorderColor = cbStyle.DropDown.BorderColor;
		ItemsList.EffectiveTooltip.BackgroundGradient = BackgroundGradient.None;
	}


	protected override bool PrepareDropDownLocation(ref int left, ref int top, ref int width, ref int height,
		Rectangle ownerRectangle)
	{
		// The item layout is measured at the owner's item height and drop-down width, and the list
		// size comes from that content before the height is capped below.
		ItemsList.AutoSizeElement = AutoSizeElement.None;
		ItemsList.ScrollBars = ScrollBars.Vertical;
		ItemsList.RightToLeft = DropDownOwner.IsRightToLeft ? RightToLeft.Yes : RightToLeft.No;
		style.RightToLeft = DropDownOwner.IsRightToLeft;
		style.SetItemHeight(_owner.ItemHeight);
		style.Width = _owner.DropDownWidth;
		style.Layout();
		int borderWidth = PlainBorders ? this.LogicalToDeviceUnits(4) : 0;
		Size borderSize = LayoutHelper.GetValidSize(View, style.Padding.Inflate(style.Bounds.Size));
		borderSize.Height += borderWidth;
		ItemsList.ScrollSize = borderSize;
		// A DropDownWidth of -1 means the width is taken from the measured content.
		bool autoSize = _owner.DropDownWidth == -1;
		if (autoSize)
			ItemsList.Width = borderSize.Width;
		else
			ItemsList.Width = _owner.DropDownWidth;
		ItemsList.Height = borderSize.Height;
		width = ItemsList.Width;
		height = ItemsList.Height;


		Rectangle ownerRect = ownerRectangle;

		// The height cap is half of the screen's working area after removing the owner's height;
		// for example, a 1040-pixel working height and a 24-pixel owner give 508.
		int maxHeight = (Screen.FromHandle(((Control)_owner).Handle).WorkingArea.Height - ownerRect.Height) / 2;
		// With MaxDropDownItems 0 only the screen cap applies. A positive value sizes the list to
		// that many item heights plus padding, still capped. A negative value keeps the full
		// content height.
		if (_owner.MaxDropDownItems == 0)
			height = Math.Min(height, maxHeight);
		else if (_owner.MaxDropDownItems > 0)
		{
			int itemHeight = LayoutHelper.GetValidHeight(View, style.Padding.InflateHeight(style.GetDropDownItemHeight() *
			                                                                               _owner.MaxDropDownItems));
			height = Math.Min(itemHeight, maxHeight);
		}

		// The height shrank below the content, so a vertical scroll bar appears. Auto-sized lists
		// widen by the bar width; fixed-width lists narrow the item layout so items do not run
		// under the bar. Right-to-left layouts adjust according to the border mode.
		if (height < ItemsList.Height)
		{
			int scrollPanelWidth = ItemsList.ThemeScrollBars.VerticalScrollBarWidth;
			bool isRightToLeft = DropDownOwner.IsRightToLeft;
			if (isRightToLeft)
				style.Width = ItemsList.ScrollableRectangle.Width;
			if (autoSize)
			{
				width += scrollPanelWidth;
				style.Width += isRightToLeft && !PlainBorders ? scrollPanelWidth : 0;
			}
			else
				style.Width -= isRightToLeft && PlainBorders || !isRightToLeft ? scrollPanelWidth : 0;
		}

		// Items are narrowed by the plain border width so they stay inside it.
		style.Width -= borderWidth;

		style.ApplyPPI(true);

		ApplyDropDownAlign(ref left, ref top, ref width, ref height, ownerRectangle);

		return true;
	}

	protected override void OnOwnerDropDownOpened()
	{
		// The selectable items are snapshotted at open time so navigation indexes match this
		// opening, and any hot item left from before is cleared.
		selectableItems.Clear();
		foreach (var item in _viewDescriptor.GetSelectableItems())
			selectableItems.Add(item);
		ResetActiveListItem();
		ItemsList.ShowToolTips = _owner.ShowTooltip;
		base.OnOwnerDropDownOpened();
	}

	protected override void OnOwnerDropDownClosed()
	{
		base.OnOwnerDropDownClosed();
		_dropDownPanel.EffectiveTooltip?.Hide();
		ResetActiveListItem();
		// These handlers are the ones ReloadItems attached; detaching them stops closed-list items
		// from driving this form.
		foreach (DropDownListItem item in style.CurrentView)
		{
			item.IsKeyboardFocusedChanged -= ItemOnIsKeyboardFocusedChanged;
			item.IsHotChanged -= OnItemHotChanged;
		}

		selectableItems.Clear();
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		bool isRightToLeft = DropDownOwner.IsRightToLeft;
		// The base handler gets the first chance, and only keys it left unhandled are processed
		// here.
		base.OnKeyDown(e);
		if (!e.Handled)
		{
			switch (e.KeyCode)
			{
				case Keys.Return:
					CloseDropDown(true);
					e.Handled = true;
					break;

				case Keys.Escape:
					CloseDropDown(false);
					e.Handled = true;
					break;

				// Left and Right swap roles in right-to-left mode. The back arrow closes this form
				// only when it is nested in another drop-down panel. The forward arrow moves into
				// the active item's own visible drop-down, selecting its first item.
				case Keys.Left:
					if (!isRightToLeft)
					{
						if (GetParentForm() is DropDownPanelBase)
						{
							CloseDropDown(false);
							e.Handled = true;
						}
						break;
					}

					var owner = _activeItem as IDropDownOwner;
					if (owner != null)
					{
						var dropDown = owner.DropDownForm as ComboBoxDropDownForm;
						if (dropDown != null && dropDown.Visible && dropDown.selectableItems.Count > 0)
							dropDown.CurrentItem = dropDown.selectableItems[0];
					}

					e.Handled = true;
					break;

				case Keys.Right:
					if (isRightToLeft)
					{
						if (GetParentForm() is DropDownPanelBase)
						{
							CloseDropDown(false);
							e.Handled = true;
						}
						break;
					}

					else
					{
						var owner2 = _activeItem as IDropDownOwner;
						if (owner2 != null)
						{
							var dropDown = owner2.DropDownForm as ComboBoxDropDownForm;
							if (dropDown != null && dropDown.Visible && dropDown.selectableItems.Count > 0)
								dropDown.CurrentItem = dropDown.selectableItems[0];
						}
					}

					e.Handled = true;
					break;

				// Up and Down wrap around the ends; see ActivatePrevSelectableItem and
				// ActivateNextSelectableItem.
				case Keys.Up:
					if (selectableItems.Count > 0)
						ActivatePrevSelectableItem();
					e.Handled = true;
					break;

				case Keys.Down:
					if (selectableItems.Count > 0)
						ActivateNextSelectableItem();
					e.Handled = true;
					break;

				case Keys.Home:
					if (selectableItems.Count > 0)
						CurrentItem = selectableItems[0];
					e.Handled = true;
					break;

				case Keys.End:
					if (selectableItems.Count > 0)
						CurrentItem = selectableItems[selectableItems.Count - 1];
					e.Handled = true;
					break;

			}
		}
	}

	/// <summary>
	/// Returns ComboBoxItem image
	/// </summary>
	public Image GetItemImage(ComboBoxItem item)
	{
		if (item == null)
			return null;

		// When the list was never loaded, CurrentView is filled from the element map without the
		// event subscriptions that ReloadItems adds.
		if (style.CurrentView.Count == 0)
			style.CurrentView.AddRange(_viewDescriptor.GetItems().Select(x => x.GetElement()).ToArray());

		var element = _viewDescriptor.GetElement(item) as HtmlElement;
		if (element == null)
			return null;

		// Only HTML elements carry an image here; any other element yields null.
		return ElementRegistry.GetElementImage(element);
	}

	// item under mouse or active by arrow keys (item.IsHot)
	public ComboBoxItem CurrentItem
	{
		get { return _activeItem; }
		set
		{
			// Assigning the current item again does nothing. IsContentReady is raised while hot
			// flags change, so OnItemHotChanged only refreshes the tooltip instead of treating the
			// change as hover.
			if (!ReferenceEquals(value, _activeItem))
			{
				_activeItem = value;
				if (_activeItem != null)
				{
					IsContentReady = true;
					Element element = _viewDescriptor.GetElement(_activeItem);
					ItemsList.ScrollIntoView(element);
					SetHotForAllItems(element, true);
					IsContentReady = false;
				}
			}

			// A null value clears the hot flag on every selectable item.
			if (_activeItem == null)
				SetHotForAllItems(null, false);

		}
	}

	public void ReloadItems()
	{
		style.CurrentView.Clear();
		var items = _viewDescriptor.GetItems();
		// Unmeasured items are initialized only after every element is in CurrentView.
		var delayInitItems = new List<DropDownListItem>();
		foreach (var item in items)
		{
			if (!item.IsMeasured)
				delayInitItems.Add(item);

			// Every item is made visible again, which undoes any earlier filter.
			item.Visible = true;
			item.IsKeyboardFocusedChanged += ItemOnIsKeyboardFocusedChanged;
			item.IsHotChanged += OnItemHotChanged;
			style.CurrentView.Add(item.GetElement());
		}

		foreach (var item in delayInitItems)
		{
			item.OnDelayInit();
		}

		// Scaling is applied only when every item in the view was newly initialized.
		if (delayInitItems.Count == style.CurrentView.Count)
			style.ApplyPPI(false);
		// The list forgets the item last under the mouse, since the elements were replaced.
		_dropDownPanel.ResetHotItem();
	}

	public int HotItemIndex()
	{
		// The index counts visible items only, matching ItemAt and FindItemByPrefix; -1 means no
		// item is hot.
		List<DropDownListItem> items =
			style.CurrentView.Cast<DropDownListItem>().Where(x => x.Visible).ToList();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].IsHot)
				return i;
		}

		return -1;
	}

	public DropDownListItem GetHotItem(out int index)
	{
		List<DropDownListItem> items =
			style.CurrentView.Cast<DropDownListItem>().Where(x => x.Visible).ToList();
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].IsHot)
			{
				index = i;
				return items[i];
			}
		}

		index = -1;
		return null;
	}

	public void ShowItem(ComboBoxItem item)
	{
		Element element = _viewDescriptor.GetElement(item);
		SetHotForAllItems(element, true);
		ScrollToTop(element);
	}

	public void FilterItems(AutoSuggestMode mode, string prefix)
	{
		if (style.CurrentView.Count == 0)
			return;
		// Each item is reset to visible first, so an empty or null prefix restores the full list.
		// With prefix "ab", "Abc" (index 0) always stays visible, while "Cab" (index 1) stays
		// visible only in Contains mode.
		foreach (DropDownListItem item in style.CurrentView)
		{
			item.Visible = true;
			if (!string.IsNullOrEmpty(prefix))
			{
				int index = item.GetOwner().TextValue.IndexOf(prefix, StringComparison.CurrentCultureIgnoreCase);
				item.Visible = index == 0 || ((mode == AutoSuggestMode.Contains) && index >= 0);
			}
		}

		RefreshBounds();
	}

	public int VisibleItemCount()
	{
		return style.CurrentView.Cast<DropDownListItem>().Count(x => x.Visible);
	}

	public ComboBoxItem ItemAt(int index)
	{
		// The index counts visible items only; an out-of-range index makes ElementAt throw.
		return style.CurrentView.Cast<DropDownListItem>().Where(x => x.Visible).ElementAt(index).GetOwner();
	}

	public ComboBoxItem FindItemByPrefix(string prefix)
	{
		var comboItems = style.CurrentView.Cast<DropDownListItem>().Where(x => x.Visible);
		// The search starts after the hot item and then wraps to the start. With visible "Apple",
		// "Avocado" and "Banana" and prefix "a": if Apple is hot it returns Avocado; if Avocado is
		// hot it wraps back to Apple. It returns null when nothing matches.
		var result = comboItems.Skip(HotItemIndex() + 1)
			.FirstOrDefault(x => x.Text.StartsWith(prefix, true, _owner.CultureInfo));
		if (result == null)
			result = comboItems.FirstOrDefault(x => x.Text.StartsWith(prefix, true, _owner.CultureInfo));
		if (result == null)
			return null;
		return result.GetOwner();
	}
	public void ReloadAndRestoreSelection()
	{
		// After the map and view are rebuilt, the remembered active item gets its hot state and
		// scroll position back.
		_viewDescriptor.BuildPlainItems();
		ReloadItems();
		//Update Selected item
		if (_activeItem != null)
		{
			IsContentReady = true;
			Element element = _viewDescriptor.GetElement(_activeItem);
			ItemsList.ScrollIntoView(element);
			SetHotForAllItems(element, true);
			IsContentReady = false;
		}
	}

	#region IUiaSelectionProvider members
	protected override IEnumerable<UiaItem> GetInnerItems(UiaItem baseUiaItem)
	{
		UiaItem baseUiaItem1 = baseUiaItem;
		var items = new List<UiaItem>();
		// Accessibility children are the visible items only, so filtered-out entries are not
		// exposed.
		items.AddRange(style.CurrentView.Cast<DropDownListItem>().Where(x => x.Visible)
			.Select(x => x.CreateUiaItem(baseUiaItem1)));
		return items;
	}

	bool IUiaSelectionProvider.CanSelectMultiple => false;

	bool IUiaSelectionProvider.IsSelectionRequired => false;

	IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
	{
		var comboListArr = new UiaItem[] {UiaItem.FindUiaItemInCache(CurrentItem)};
		return comboListArr;
	}
	#endregion

	#region Event handlers

	private void OnItemTooltipShowing(object sender, ItemTooltipShowingEventArgs e)
	{
		// The list's tooltip event is raised again with this form as sender.
		OnItemTooltipShowing(e);
	}

	protected virtual void OnItemTooltipShowing(ItemTooltipShowingEventArgs e)
	{
		if (ItemTooltipShowing != null)
			ItemTooltipShowing(this, e);
	}

	private void OnItemHotChanged(object sender, EventArgs e)
	{
		// The first branch handles hover changes. An item that gains hot becomes the active item,
		// is scrolled into view, takes the hot flag exclusively and shows its tooltip.
		// Programmatic changes only refresh the tooltip.
		if (!IsContentReady)
		{
			var panel = (DropDownListItem) sender;
			if ((ReferenceEquals(panel, _activeItem)) && (!panel.IsHot))
			{
				IsContentReady = true;
				ResetActiveListItem();
				IsContentReady = false;
			}
			else if (panel.IsHot && !ReferenceEquals(panel, _activeItem))
			{
				_activeItem = panel.GetOwner();
				ItemsList.ScrollIntoView(panel.GetElement());
				SetHotForAllItems(panel.GetElement(), true);
				_dropDownPanel.ShowItemTooltip();
			}
		}
		else
			_dropDownPanel.ShowItemTooltip();
	}

	private void ItemOnIsKeyboardFocusedChanged(object sender, EventArgs eventArgs)
	{
		var panel = sender as DropDownListItem;
		// Keyboard focus on an item makes it current and selects its element.
		CurrentItem = panel.GetOwner();
		SelectItem(panel.GetElement());
	}


	
	#endregion

	#region Hot methods


	/// <summary>
	/// Clears the active item's hot flag and forgets it.
	/// </summary>
	private void ResetActiveListItem()
	{
		if (_activeItem != null)
			SetHotForAllItems(_viewDescriptor.GetElement(_activeItem), false);
		_activeItem = null;
	}

	private void ScrollToTop(Element item)
	{
		// A negative offset equal to the content height scrolls fully to the start before
		// ScrollIntoView brings the item into view.
		ItemsList.ScrollPosition = new Point(0, -ItemsList.ScrollSize.Height);
		ItemsList.ScrollIntoView(item);
	}

	/// <summary>
	/// Keeps at most one element hot: the selected one gets the given state and every other
	/// selectable element is cleared. Elements outside selectableItems are left as they are.
	/// </summary>
	private void SetHotForAllItems(Element selected, bool state)
	{
		foreach (ComboBoxItem comboBoxItem in selectableItems)
		{
			Element element = _viewDescriptor.GetElement(comboBoxItem);
			if (element != null)
			{
				if (ReferenceEquals(element, selected))
					selected.IsHot = state;
				else
					element.IsHot = false;
			}
		}
	}

	/// <summary>
	/// The selection moves down and wraps. With no active item, or one not in the list (IndexOf
	/// gives -1), index 0 is chosen; with 5 items and index 4 active, it wraps to 0.
	/// </summary>
	private void ActivateNextSelectableItem()
	{
		var nexIndex = 0;
		if (_activeItem != null)
		{
			var curIndex = selectableItems.IndexOf(_activeItem) + 1;
			if (curIndex < selectableItems.Count)
				nexIndex = curIndex;
		}

		CurrentItem = selectableItems[nexIndex];
	}

	/// <summary>
	/// The selection moves up and wraps. With no active item, or one not in the list (-1 - 1 = -2),
	/// the last item is chosen; from index 0 it wraps to the last.
	/// </summary>
	private void ActivatePrevSelectableItem()
	{
		var nexIndex = selectableItems.Count - 1;
		if (_activeItem != null)
		{
			var curIndex = selectableItems.IndexOf(_activeItem) - 1;
			if (curIndex >= 0)
				nexIndex = curIndex;
		}

		CurrentItem = selectableItems[nexIndex];
	}

	#endregion
}
