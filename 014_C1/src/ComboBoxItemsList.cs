/*
 * Item list view inside the combo drop-down. Mouse movement sets the hot flag on the item under
 * the pointer, and the host form reacts to that. When the tooltip pops up, the host's hot item is
 * used to place it 3 pixels to the right of the item's screen bounds, and ItemTooltipShowing
 * subscribers may move it, change its text or cancel it. The class also reports vertical scroll
 * metrics and builds the accessibility list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Input;
using C1.Win.SuperTooltip;

internal class ComboBoxItemsList : DropDownView
{
	private const int BorderIndentation = 3;
	/// <summary>
	/// Selects the vertical scroll bar in the scroll size and percentage queries.
	/// </summary>
	private const int WmVScroll = 277;
	private DropDownListItem _itemUnderMouse;
	private readonly IItemsDropDownHost _comboDropDawnForm;

	public event EventHandler<ItemTooltipShowingEventArgs> ItemTooltipShowing;

	protected virtual void RaiseItemTooltipShowing(ItemTooltipShowingEventArgs e)
	{
		EventHandler<ItemTooltipShowingEventArgs> handler = ItemTooltipShowing;
		if (handler != null)
			handler(this, e);
	}

	internal double ScrollExtent()
	{
		return GetScrollSize(WmVScroll);
	}

	internal double GetScrollPercentage()
	{
		return GetScrollPercent(Handle, WmVScroll);
	}

	public ComboBoxItemsList(IItemsDropDownHost comboDropDawnForm)
	{
		_comboDropDawnForm = comboDropDawnForm;
		EffectiveTooltip.RoundedCorners = false;
		EffectiveTooltip.Shadow = false;

		EffectiveTooltip.Popup += EffectiveTooltipOnPopup;
		Name = "ComboBoxItemsList";
	}

	private void EffectiveTooltipOnPopup(object o, C1.Win.SuperTooltip.PopupEventArgs popupEventArgs)
	{
		// Without a hot item the popup keeps its default position and text.
		int itemIndex;
		DropDownListItem activeItem = _comboDropDawnForm.GetHotItem(out itemIndex);
		if (activeItem != null)
		{
			Rectangle itemBoundsInScreen = RectangleToScreen(GetBounds(activeItem.GetElement()));

			var ee = new ItemTooltipShowingEventArgs(itemIndex,
				popupEventArgs.Text,
				itemBoundsInScreen,
				itemBoundsInScreen.Right + BorderIndentation, itemBoundsInScreen.Top, EffectiveTooltip);
			RaiseItemTooltipShowing(ee);
			popupEventArgs.Location = new Point(ee.X, ee.Y);
			popupEventArgs.Text = ee.Text;
			// A subscriber that sets Handled cancels the popup.
			popupEventArgs.Cancel = ee.Handled;
		}
	}

	public void ShowItemTooltip()
	{
		// A tooltip shows only when tooltips are enabled and the host has a current item, using
		// that item's display text.
		if (ShowToolTips && (_comboDropDawnForm.CurrentItem != null))
		{
			EffectiveTooltip.Show(_comboDropDawnForm.CurrentItem.DisplayText, this);
		}
	}

	public void ResetHotItem()
	{
		// Clearing the remembered item makes the next mouse move set the hot flag again, even over
		// the same item.
		_itemUnderMouse = null;
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		var newItemUnderMouse = HitTest(e.Location) as DropDownListItem;
		// Hot moves only when a different item is under the pointer; empty space keeps the last
		// hot item.
		if (newItemUnderMouse != null && (!ReferenceEquals(newItemUnderMouse, _itemUnderMouse)))
		{
			if (_itemUnderMouse != null)
				_itemUnderMouse.IsHot = false;
			_itemUnderMouse = newItemUnderMouse;
			_itemUnderMouse.IsHot = true;
		}
	}

	protected override UiaItem CreateUiaItem(UiaItem parent = null)
	{
		if (_comboDropDawnForm is ComboBoxDropDownForm dd)
		{
			// An accessibility list is built only when the owner view already has its own
			// accessibility item; otherwise null is returned.
			if (dd.DropDownOwner is XViewLight v && v.GetUiaItem() != null)
				return new UiaList(this, dd, dd, v.GetUiaItem(), dd);
		}
		return null;
	}
}
