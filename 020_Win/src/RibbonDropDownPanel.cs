/*
 * Shows a ribbon combo box's item list as an animated popup built around a scrollable pane.
 * Non-editable combo boxes also make the popup sizable, topmost and closed on focus loss.
 * CalculateLayout sizes the pane from the combo's page height plus its extra-items column and
 * grip, then places it beside the owner inside menus or splits, or below or above it elsewhere,
 * clamped to the screen. While the view is attached, hovering a button records it as the combo's
 * DroppedButton. Detaching unsubscribes and clears that button. Both steps refresh the cached
 * automation children. The nested view exposes the button items as a single-selection list.
 */
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

internal class RibbonDropDownPanel : DropDownPopupBase
{
	private ComboBoxElement _comboBox;
	private ScrollableDropDownPane _pane;

	public RibbonDropDownPanel(ComboBoxElement comboBox)
		: base(comboBox)
	{
		_comboBox = comboBox;
		_pane = (ScrollableDropDownPane)((XRibbonDropDownBase)comboBox).Panel;

		_fAnimate = true;
		_fEaseInOut = true;

		if (!comboBox.IsEditable)
		{
			_fSizable = true;
			_fCloseOnLoseFocus = true;
			_fTopMost = true;
		}
	}

	private UiaItem _uiaComboBox => RibbonRootItem.FindCachedItem(_comboBox.RibbonItem, _comboBox.RibbonItem);

	#region XRibbonDropDown overrides

	protected override Image Icon
	{
		get
		{
			_ = _source.RibbonItem.RibbonControl;
			return base.Icon;
		}
	}

	protected override bool ApplyScrollSettings(ref int l, ref int t, ref int r, ref int b, Rectangle bounds)
	{
		// Puts the scroll panel back at its top with vertical-only scrolling, and returns false.
		ScrollBarPanel panel = _pane.ScrollPanel;
		panel.ScrollBars = ScrollBars.Vertical;
		panel.ScrollablePanel.ScrollPosition = Point.Empty;
		panel.ContentElement.Width = -1;
		panel.Width = -1;

		return false;
	}

	// Performs layout of the pop-up. The bounds of the pop-up and the drop-down position
	// (whether it is above or below the drop-down item) are calculated.
	protected override void CalculateLayout(ref int l, ref int t, ref int r, ref int b, Rectangle bounds)
	{
		ScrollBarPanel panel = _pane.ScrollPanel;

		int pageHeight = _comboBox.GetPageHeight();
		panel.Height = pageHeight;

		// The offset collects the non-scrolling parts: the separator plus the extra-items column
		// when it has children, and the grip for separated menus.
		int offset = 0;

		if (_pane.ExtraItemsColumn.HasChildren)
		{
			offset += _pane.Separator.Height + _pane.ExtraItemsColumn.Height;
		}

		if (_comboBox.IsSeparatedMenu)
		{
			offset += _pane.GripPanel.Height;
		}

		int itemsHeight = _comboBox.GetItemsHeight();
		_pane.OwnerItem = offset + Math.Min(itemsHeight, LogicalToDeviceUnits(40));
		_pane.CurrentStyle = offset + itemsHeight;
		b = offset + pageHeight;
		int width = _pane.Width;
		panel.ContentElement.Width = width;
		r = width;

		// pop-up border
		int border = LogicalToDeviceUnits(4);
		r += border;
		b += border;

		// determine the position
		Rectangle buttonBounds = bounds;

		Rectangle ss = Screen.FromRectangle(buttonBounds).WorkingArea;
		bool moveToLeft = false;
		bool rtl = _comboBox.IsRightToLeft;

		// In a menu or split the popup starts level with the owner's top and is lifted to fit the
		// screen bottom. For example, with ss.Bottom=1000, a top of 900 and b=300, t becomes 700.
		// If even that passes the screen top, it is pinned there and the list panel shrinks to the
		// remaining height.
		if (_comboBox.IsInMenuOrSplit)
		{
			t = buttonBounds.Top;
			if (t + b > ss.Bottom)
			{
				t = ss.Bottom - b;
				if (t >= ss.Top)
				{
					moveToLeft = true;
				}
				else
				{
					t = ss.Top;
					b = ss.Bottom - t;

					panel.Height = b - offset - border;
				}
			}
		}
		else if (_aboveButtons)
		{
			t = buttonBounds.Top - b;
			moveToLeft = true;

			if (t < ss.Top)
			{
				t = ss.Top;
			}
		}
		else
		{
			t = buttonBounds.Bottom;
			if (t + b > ss.Bottom)
			{
				t = buttonBounds.Top - b;

				if (t >= ss.Top)
				{
					moveToLeft = true;
				}
				else
				{
					t = buttonBounds.Bottom;
					b = ss.Bottom - t;

					panel.Height = b - offset - border;
				}
			}
		}

		// The scroll bar is needed when the visible list height is less than the full items
		// height, or always for a separated menu. The popup then widens by the scroll bar width.
		if (b - offset - border < itemsHeight || _comboBox.IsSeparatedMenu)
		{
			// the vscroll bar needs to be shown...
			panel.ForceScrollBars = true;

			width += panel.ScrollBarVertical.Width;
			panel.Width = width;
			r = width + border;
		}
		else
		{
			panel.ForceScrollBars = false;
			panel.ScrollBars = ScrollBars.None;
		}

		if (_comboBox.IsInMenuOrSplit)
		{
			// align with left/right (depends on their RightToLeft) of the owner item
			int gap = LogicalToDeviceUnits(1);
			// Opens to the right of the owner with a one-unit gap and falls back to the left side
			// if the screen edge would be crossed. Right-to-left layouts try the opposite order.
			if (!rtl)
			{
				l = buttonBounds.Right + gap;

				if (l + r > ss.Right)
				{
					l = buttonBounds.Left - r - gap;
				}
			}
			else
			{
				l = buttonBounds.Left - r - gap;

				if (l < ss.Left)
				{
					l = buttonBounds.Right + gap;
				}
			}

		}
		else
		{
			// align with left/right (depends on their RightToLeft) of widget
			if (r < buttonBounds.Width)
			{
				r = buttonBounds.Width;
				width = r - border;
				panel.Width = width;
				if (panel.ForceScrollBars)
				{
					// to avoid weird size/pos calculations for the content element (because of
					// accounting for scrollbars width we deal with below)...
					width -= panel.ScrollBarVertical.Width;
				}
				panel.ContentElement.Width = width;
			}
			switch (_comboBox.AlignPopup)
			{
				// Default behaves like Left.
				case DropDownAlignment.Default:
				case DropDownAlignment.Left:
					l = !rtl ? buttonBounds.Left : buttonBounds.Right - r;
					break;
				case DropDownAlignment.Center:
					l = buttonBounds.Left + (buttonBounds.Width - r) / 2;
					break;
				case DropDownAlignment.Right:
					l = !rtl ? buttonBounds.Right - r : buttonBounds.Left;
					break;
			}
			if (l + r > ss.Right)
			{
				l = ss.Right - r;
			}
		}

		if (l < ss.Left)
		{
			l = ss.Left;
		}

		// The grip goes on top whenever the popup was moved to fit the screen, or is shown above
		// the button.
		_pane.GripOnTop = moveToLeft;
	}

	protected override void AttachView()
	{
		foreach (XRibbonButton button in _comboBox.EnabledButtons)
		{
			button.HotStateChanged += Button_HotStateChanged;
		}

		// Editable combo boxes get focus in their text box outside design mode, so typing
		// continues there while the list is open.
		if (!_comboBox.IsInDesignMode() && _comboBox.IsEditable)
		{
			TextBox textBox = _comboBox.EditTextBox;
			if (!textBox.Focused)
			{
				textBox.Focus();
			}
		}

		base.AttachView();
		_pane.NeedsRefresh = true;

		_uiaComboBox?.RefreshInnerItems();
	}

	protected override void DetachView()
	{
		_comboBox.DroppedButton = null;
		foreach (XRibbonButton button in _comboBox.EnabledButtons)
		{
			button.HotStateChanged -= Button_HotStateChanged;
		}

		base.DetachView();

		_uiaComboBox?.RefreshInnerItems();
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);

		// Keys are forwarded to the combo box only when it is not editable, since editable combos
		// receive keys through their text box.
		if (!e.Handled && !Initializing && !_comboBox.IsEditable)
		{
			_comboBox.HandleKeyDown(e);
		}
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		base.OnKeyPress(e);

		if (!e.Handled && !Initializing && !_comboBox.IsEditable)
		{
			_comboBox.HandleKeyPress(e);
		}
	}

	internal override XView CreateView()
	{
		return new ComboBoxView();
	}

	#endregion XRibbonDropDown overrides

	#region Implementation

	/// <summary>
	/// Ignored while the popup is updating. Only a button becoming hot sets DroppedButton; losing
	/// hot state does not clear it.
	/// </summary>
	private void Button_HotStateChanged(object sender, EventArgs e)
	{
		if (!IsUpdating)
		{
			XRibbonButton button = (XRibbonButton)sender;

			if (button.IsHot)
			{
				_comboBox.DroppedButton = button;
			}
		}
	}

	#endregion

	#region ComboBoxView

	private class ComboBoxView : DropDownPopupBase.CalendarView, ISupportUiaContainer, IUiaSelectionProvider
	{
		private RibbonComboBox ComboBox => (RibbonComboBox)((XRibbonDropDownPane)Element)?.OwnerItem;

		public override UiaItem GetUiaItem(bool includeDescendants = false, UiaItem parent = null)
		{
			return RibbonRootItem.FindCachedItem(ComboBox, this);
		}

		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem mainItem)
		{
			List<UiaItem> items = new List<UiaItem>();

			// Items that are not RibbonButton get no list entry.
			foreach (RibbonItem item in ComboBox.Items)
			{
				RibbonButton button = item as RibbonButton;
				if (button != null)
				{
					items.Add(new UiaListItem(item.XRibbonElement, button, mainItem, null, null, button, null, null, null, button));
				}
			}

			return items;
		}

		bool IUiaSelectionProvider.CanSelectMultiple => false;
		bool IUiaSelectionProvider.IsSelectionRequired => false;

		IRawElementProviderSimple[] IUiaSelectionProvider.GetSelection()
		{
			// Returns one cached item for the selected item, or null when the view has no element.
			IRawElementProviderSimple[] rc = this.Element != null ? new UiaItem[] { RibbonRootItem.FindCachedItem(ComboBox, ComboBox.SelectedItem) } : null;
			return rc;
		}
	}

	#endregion ComboBoxView
}
