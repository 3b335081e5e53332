/*
 * Shows a ribbon date picker's drop-down as an animated, resizable, topmost calendar popup that
 * closes when it loses focus. CalculateLayout places the popup against the anchor rectangle using
 * the picker's alignment and right-to-left setting, then keeps it inside the screen's working
 * area. Attaching or detaching the view refreshes the picker's cached UI Automation children. The
 * nested view exposes the calendar table to UI Automation: row 0 holds the paging buttons, row 1
 * the weekday headers, rows 2 to 7 the day cells, and row 8 the today button.
 */
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Ribbon;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using IUiaButton = C1.Win.Accessibility.Items.IUiaButton;
using UiaButton = C1.Win.Accessibility.Items.UiaButton;

internal class RibbonDatePickerPanel : DropDownPopupBase
{
	private DatePickerDropDown _widget;

	public RibbonDatePickerPanel(DatePickerDropDown widget) : base(widget)
	{
		_fAnimate = true;
		_fSizable = true;
		_fCloseOnLoseFocus = true;
		_fTopMost = true;
		_fEaseInOut = true;
		_widget = widget;
	}

	/// <summary>
	/// Cached automation item for the picker's ribbon item; it can be null, so callers use the
	/// null-conditional call.
	/// </summary>
	private UiaItem _uiaSlicerFilter => RibbonRootItem.FindCachedItem(_widget.RibbonItem, _widget.RibbonItem);

	protected override void AttachView()
	{
		base.AttachView();

		_uiaSlicerFilter?.RefreshInnerItems();
	}

	protected override void DetachView()
	{
		base.DetachView();

		_uiaSlicerFilter?.RefreshInnerItems();
	}

	internal override XView CreateView()
	{
		return new CalendarView();
	}

	protected override Image Icon
	{
		get
		{
			_ = _source.RibbonItem.RibbonControl;
			return base.Icon;
		}
	}

	/// <summary>
	/// The border is added before positioning. For Default alignment, a popup at least as wide as
	/// the anchor is centred on it. With w=200 and an anchor at X=50 of width 100, x = 50 -
	/// (200-100)/2 = 0. A narrower popup is right-aligned in left-to-right layouts, so w=80 gives x
	/// = 150-80 = 70.
	/// </summary>
	protected override void CalculateLayout(ref int x, ref int y, ref int w, ref int h, Rectangle ret)
	{
		int border = LogicalToDeviceUnits(4);

		w += border;
		h += border;

		Rectangle cr = ret;
		Rectangle wr = Screen.FromRectangle(cr).WorkingArea;

		bool ltr = !_source.IsRightToLeft;
		switch (_source.AlignPopup)
		{
			case DropDownAlignment.Default:
				if (w >= cr.Width)
				{
					x = cr.X - ((w - cr.Width) / 2);
				}
				else if (ltr)
				{
					x = cr.Right - w;
				}
				else
				{
					x = cr.X;
				}
				break;
			case DropDownAlignment.Left:
				x = ltr ? cr.X : cr.Right - w;
				break;
			case DropDownAlignment.Center:
				x = cr.X + ((cr.Width - w) / 2);
				break;
			case DropDownAlignment.Right:
				x = ltr ? cr.Right - w : cr.X;
				break;
		}
		if (x + w > wr.Right)
		{
			x = wr.Right - w;
		}
		if (x < wr.Left)
		{
			x = wr.Left;
		}

		// Below the anchor by default, flipping above on bottom overflow. If both sides overflow,
		// the popup is pinned to the bottom of the working area.
		if (_aboveButtons)
		{
			y = cr.Top - h;
			if (y < wr.Top)
			{
				y = wr.Top;
			}
		}
		else
		{
			y = cr.Bottom;
			if (y + h > wr.Bottom)
			{
				y = cr.Top - h;
				if (y < wr.Top)
				{
					y = wr.Bottom - h;
				}
			}
		}
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);

		// F4 or Alt+Up closes the popup, but only when the base handler left the key unhandled and
		// setup has finished.
		if (!e.Handled && !Initializing)
		{
			if (e.KeyData == Keys.F4 || ((e.Modifiers == Keys.Alt) && (e.KeyCode == Keys.Up)))
			{
				e.Handled = true;
				CloseDropDown();
			}
		}
	}

	#region CalendarView

	private class CalendarView : DropDownPopupBase.CalendarView, ISupportUiaContainer, IUiaTableProvider, IUiaGridProvider
	{
		const int ROW_CALENDAR = 0;
		const int ROW_DAYS = 1;
		const int ROW_MONTHS = 8;

		private RibbonDatePicker DatePicker => (RibbonDatePicker)((XRibbonDropDownPane)Element)?.OwnerItem;
		private CalendarTable CalendarPanel => (CalendarTable)Element?.Children[0];

		public CalendarView()
		{
			SmallChange = new Size(0, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Releases the capture that the base handler gave to a day cell.
			if (CapturedElement is CalendarTable.CalendarDay)
			{
				CapturedElement = null;
			}
		}

		public override UiaItem GetUiaItem(bool includeDescendants = false, UiaItem parent = null)
		{
			return RibbonRootItem.FindCachedItem(DatePicker, this);
		}

		/// <summary>
		/// Builds children by the kind of parent automation item; any other parent kind gets an
		/// empty list.
		/// </summary>
		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem mainItem)
		{
			List<UiaItem> items = new List<UiaItem>();

			if (mainItem is UiaCalendar)
			{
				items.Add(new UiaGroup(CalendarPanel.Rows[ROW_CALENDAR], this, mainItem, null, "Paging buttons"));
				items.Add(new UiaHeader(CalendarPanel.Rows[ROW_DAYS], this, mainItem, null, null, "Days of the week", null, CalendarPanel.Rows[ROW_DAYS]));

				// Rows 2 to 7 times columns 0 to 6 yield 42 day list items, each wrapping the day
				// element inside its cell.
				for (int i = 2; i < ROW_MONTHS; i++)
				{
					for (int j = 0; j <= 6; j++)
					{
						Element cell = CalendarPanel.Rows[i][j].Element;
						CalendarTable.CalendarDay selectionItem = (CalendarTable.CalendarDay)cell.Children[0];
						items.Add(new UiaListItem(selectionItem, selectionItem, mainItem, null, null, null, null, null, null, cell));
					}
				}

				// add todayButton
				CalendarTable.CalendarNavRow selectionButton = (CalendarTable.CalendarNavRow)CalendarPanel.Rows[ROW_MONTHS].Children[0].Children[0];
				items.Add(new UiaButton(selectionButton, (IUiaButton)selectionButton, mainItem));
			}
			else if (mainItem is UiaHeader)
			{
				foreach (TextElement headerItem in CalendarPanel.Rows[ROW_DAYS].Children)
				{
					items.Add(new UiaHeaderItem(headerItem, mainItem, null, null, null, null, headerItem.Text, null, headerItem));
				}
			}
			else if (mainItem is UiaGroup)
			{
				// The paging row's first container holds four buttons at indexes 0 to 3 and a text
				// element at index 4.
				ElementList pagingButtons = CalendarPanel.Rows[ROW_CALENDAR].Children[0].Children;
				items.Add(new UiaButton(pagingButtons[0], (ButtonElement)pagingButtons[0], mainItem));
				items.Add(new UiaButton(pagingButtons[1], (ButtonElement)pagingButtons[1], mainItem));
				items.Add(new UiaButton(pagingButtons[2], (ButtonElement)pagingButtons[2], mainItem));
				items.Add(new UiaButton(pagingButtons[3], (ButtonElement)pagingButtons[3], mainItem));
				items.Add(new UiaText(pagingButtons[4], mainItem));
			}

			return items;
		}

		public RowOrColumnMajor RowOrColumnMajor => RowOrColumnMajor.Indeterminate;

		public int ColumnCount
		{
			get
			{
				if (CalendarPanel is null)
					return 0;
				return CalendarPanel.Columns.Count;
			}
		}

		public int RowCount
		{
			get
			{
				if (CalendarPanel is null)
					return 0;
				// Counts every table row, including the paging, header and today rows, not only
				// day rows.
				return CalendarPanel.Rows.Count;
			}
		}

		public IRawElementProviderSimple[] GetColumnHeaders()
		{
			return RibbonRootItem.FindCachedItem(DatePicker, CalendarPanel.Rows[ROW_DAYS]).GetEmbeddedFragmentRoots();
		}

		/// <summary>
		/// Grid row 0 maps to table row 2, so GetItem(0, 3) returns the cached item for Rows[2][3].
		/// </summary>
		public IRawElementProviderSimple GetItem(int row, int column)
		{
			// all calendar days are row 2+
			return RibbonRootItem.FindCachedItem(DatePicker, CalendarPanel?.Rows[row + 2][column]?.Element);
		}

		public IRawElementProviderSimple[] GetRowHeaders()
		{
			return null;
		}
	}

	#endregion CalendarView
}
