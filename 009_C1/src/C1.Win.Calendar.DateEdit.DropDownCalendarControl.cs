/*
 * Builds the date editor's drop-down: a docked panel with a calendar view on top and a Clear
 * button below, plus a view that hosts the panel and routes keys and mnemonics to it. A date
 * picked in the calendar reaches the owner's Value in one of two ways: at once through the
 * selection-changed handler when sync is on, or later when the popup commits. A commit happens on
 * Enter or when the calendar asks to close after a mouse press. ApplySettings sets the sync flag,
 * seeds the initial selection from the settings or the owner's value, and can resize the panel.
 * The host toggles the Clear hotkey underline on Alt, and it resets that hotkey and the selection
 * when the drop-down closes.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.CalendarView;
using C1.Framework;
using C1.Win.Calendar;
using C1.Win.Calendar.DateEdit;
using C1.Win.Themes;
using System;
using System.Collections.Generic;
using C1.Win.Calendar.Localization.Strings;
using C1.Win.Calendar.UI;
using DockStyle = System.Windows.Forms.DockStyle;

/// <summary>
/// The Clear button is docked to the bottom and the calendar host fills what remains; both are
/// exposed to UI Automation.
/// </summary>
internal class CalendarDropDown : DockPanel, ICalendarDropDown, ISupportUiaContainer
{
	#region Privates
	private C1DateEdit _owner;
	private ControlHostElement _calendarHost;
	private ButtonElement _clearButtonElement;
	/// <summary>
	/// True only between a mouse down and mouse up on the calendar, so a ClosePopup request commits
	/// only when a mouse press caused it.
	/// </summary>
	private bool _wasPanelClick;
	/// <summary>
	/// When true, each selection change writes straight to the owner's Value; when false, the value
	/// is written only on commit or clear.
	/// </summary>
	private bool _syncValueWithSelection;
	private C1CalendarView _calendarView;
	// Events
	private EventHandler _click;
	private EventHandler _valueChanged;

	#endregion

	public CalendarDropDown(C1DateEdit owner)
			: base(new Style())
	{
		_owner = owner;
		// Limits selection to one date, so the first entry of SelectedDates is the value that gets
		// committed.
		CalendarView = new C1CalendarView(false, (CalendarThemeOwner)owner.ThemeOwner)
		{
			AutoSize = true,
			MaxSelectionCount = 1,
			IsInDropDown = true,
			SelectionRule = SelectionRule.EnumerationSameDay
		};
		CalendarView.SelectionChanged += CalendarView_SelectionChanged;
		CalendarView.ClosePopup += CalendarView_ClosePopup;
		CalendarView.MouseDown += CalendarView_MouseDown;
		CalendarView.MouseUp += CalendarView_MouseUp;
		_calendarHost = new CalendarHostElement(CalendarView);
		_clearButtonElement = new ButtonElement(new object[] { CalendarUIStrings.Clear });
		// Every button state gets a centered style so the text stays centered when hot, pressed or
		// disabled.
		_clearButtonElement.Style = new Style()
		{
			HorizontalAlignment = Alignment.Center
		};
		_clearButtonElement.Style.Hot = new Style()
		{
			HorizontalAlignment = Alignment.Center
		};
		_clearButtonElement.Style.Pressed = new Style()
		{
			HorizontalAlignment = Alignment.Center
		};
		_clearButtonElement.Style.HotPressed = new Style()
		{
			HorizontalAlignment = Alignment.Center
		};
		_clearButtonElement.Style.Disabled = new Style()
		{
			HorizontalAlignment = Alignment.Center
		};
		// The hotkey underline starts hidden; ClearHotkeyEnabled switches it to Show.
		_clearButtonElement.GetTextElement().Style = new Style()
		{
			HotkeyPrefix = HotkeyPrefix.Hide,
			FontPadding = true
		};
		_clearButtonElement.Click += ClearButtonElement_Click;
		AddChild(_clearButtonElement, DockStyle.Bottom);
		AddChild(_calendarHost, DockStyle.Fill);

	}

	private void CalendarView_MouseUp(object sender, MouseEventArgs e)
	{
		_wasPanelClick = false;
	}

	private void CalendarView_MouseDown(object sender, MouseEventArgs e)
	{
		_wasPanelClick = true;
	}

	public C1CalendarView CalendarView
	{
		get { return _calendarView; }
		private set { _calendarView = value; }
	}

	/// <summary>
	/// Does nothing unless the owner is dropped down. With sync off it always writes the selection
	/// to Value. With sync on it writes only when a date is selected and differs from Value: a
	/// selection of 5 May with a Value of 4 May is written, while an empty selection is left alone.
	/// </summary>
	public void CommitAndClose()
	{
		if (!_owner.DroppedDown)
			return;
		DateTime[] date = CalendarView.SelectedDates;
		// A null SelectedDates array gives a null value here.
		DateTime? value = date?.FirstOrDefault();
		if (!_syncValueWithSelection || (value.HasValue && !value.Equals(_owner.Value)))
			SetValueFromSelectedDates();
		_owner.DroppedDown = false;
	}

	private void SetValueFromSelectedDates()
	{
		DateTime[] date = CalendarView.SelectedDates;
		// An empty selection clears the owner through ClearFromPopup with DBNull instead of
		// assigning Value.
		if (date.Length != 0)
			_owner.Value = date[0];
		else
			_owner.ClearFromPopup(DBNull.Value);
	}

	private void CalendarView_SelectionChanged(object sender, EventArgs e)
	{
		if (_syncValueWithSelection)
			SetValueFromSelectedDates();
	}

	private void CalendarView_ClosePopup(object sender, EventArgs e)
	{
		if (_wasPanelClick)
			CommitAndClose();
	}

	#region ICalendarDropDown

	event EventHandler ICalendarDropDown.Cleared
	{
		add { _click += value; }
		remove { _click -= value; }
	}

	private void ClearButtonElement_Click(object sender, EventArgs e)
	{
		ClearSelection();
	}

	/// <summary>
	/// Raises Cleared, empties the calendar and closes the popup; with sync off,
	/// SetValueFromSelectedDates sees the empty array and clears the owner.
	/// </summary>
	public void ClearSelection()
	{
		if (_click != null)
			_click(this, EventArgs.Empty);
		CalendarView.SelectedDates = new DateTime[] { };
		if (!_syncValueWithSelection)
			SetValueFromSelectedDates();
		_owner.DroppedDown = false;
	}

	event EventHandler ICalendarDropDown.ValueChanged
	{
		add { _valueChanged += value; }
		remove { _valueChanged -= value; }
	}

	protected void RaiseValueChanged()
	{
		if (_valueChanged != null)
			_valueChanged(this, EventArgs.Empty);
	}

	public bool ClearHotkeyEnabled
	{
		get
		{
			return _clearButtonElement.GetTextElement().Style.HotkeyPrefix == HotkeyPrefix.Show;
		}
		set
		{
			// Invalidates the text only on a real change, which avoids needless repaints.
			if (ClearHotkeyEnabled != value)
			{
				var text = _clearButtonElement.GetTextElement();
				text.Style.HotkeyPrefix = value
					? HotkeyPrefix.Show
					: HotkeyPrefix.Hide;
				text.Invalidate();
			}
		}
	}

	bool ICalendarDropDown.ProcessMnemonic(char charCode)
	{
		// The calendar gets the first chance at the mnemonic; Clear fires only while its underline
		// is shown.
		if (CalendarView.ProcessMnemonic(charCode))
			return true;
		if (Control.IsMnemonic(charCode, _clearButtonElement.Text) && ClearHotkeyEnabled)
		{
			ClearButtonElement_Click(this, EventArgs.Empty);
			return true;
		}
		return false;
	}

	void ICalendarDropDown.ApplySettings(CalendarSettings settings, BaseStyle style, bool needResize)
	{
		// Settings and style are applied inside one Begin/EndUpdate batch, and a null argument
		// skips its part.
		if (settings != null || style != null)
		{
			CalendarView.BeginUpdate();
			ApplySettings(settings);
			ApplyStyle(style);
			CalendarView.EndUpdate();
		}

		if (needResize)
		{
			// The host is sized from the calendar's preferred size before the panel lays itself
			// out again.
			_calendarHost.Size = CalendarView.GetPreferredSize(CalendarView.Size);
			Layout();
		}
	}

	private void ApplySettings(CalendarSettings settings)
	{
		if (settings == null)
			return;
		_syncValueWithSelection = settings.SyncValueWithSelection;
		CalendarView.ShowToolTips = settings.ShowToolTips;
		CalendarView.CurrentMonthDisplayOffset = settings.CurrentMonthDisplayOffset;
		CalendarView.CurrentCulture = _owner.CultureInfo;
		CalendarView.CalendarType = settings.CalendarType;
		if (settings.ShouldSerializeMinDate())
			CalendarView.MinDate = settings.MinDate;
		if (settings.ShouldSerializeMaxDate())
			CalendarView.MaxDate = settings.MaxDate;

		// The seed is DefaultSelectedDate when ShowDefaultDate is set, else today when the owner
		// has no value, else the owner's DateTime. Any other value type leaves the selection
		// unchanged.
		DateTime? defaultDate = null;

		if (settings.ShowDefaultDate && settings.DefaultSelectedDate != null)
		{
			defaultDate = settings.DefaultSelectedDate;
		}
		else if (ValuesHelper.IsNullValue(_owner.Value))
		{
			defaultDate = DateTime.Now;
		}
		else if (_owner.Value is DateTime)
		{
			defaultDate = (DateTime)_owner.Value;
		}
		if (defaultDate != null)
		{
			// Sync is off while the seed is set, so a SelectionChanged raised here cannot write
			// the seed back into the owner's Value.
			_syncValueWithSelection = false;
			CalendarView.SelectedDates = new[] { defaultDate.Value };
			_syncValueWithSelection = settings.SyncValueWithSelection;
		}

		CalendarView.CalendarDimensions = settings.CalendarDimensions;
		CalendarView.MaxColumns = settings.MaxColumns;
		CalendarView.FirstDayOfWeek = settings.FirstDayOfWeek;
		CalendarView.CaptionFormat = settings.CaptionFormat;
		CalendarView.DayNameLength = settings.DayNameLength;
		CalendarView.BoldedDates = settings.BoldedDates;
		CalendarView.AnnuallyBoldedDates = settings.AnnuallyBoldedDates;
		CalendarView.DisabledDates = settings.DisabledDates;
		CalendarView.ShowToday = settings.ShowToday;
		CalendarView.TodayFormat = settings.TodayFormat;
		_clearButtonElement.Text = settings.ClearText;
		CalendarView.CalendarWeekRule = settings.CalendarWeekRule;
		CalendarView.ShowWeekNumbers = settings.ShowWeekNumbers;
		CalendarView.RightToLeft = settings.RightToLeft;
		CalendarView.RightToLeftLayout = settings.RightToLeftLayout;
		CalendarView.TitleNavigation = settings.TitleNavigation;
		_clearButtonElement.Visible = settings.ShowClearButton;
		CalendarView.PeriodSelectionType = settings.PeriodSelectionType;
		CalendarView.VerticalOrientationLayout = settings.VerticalOrientationLayout;
		CalendarView.MonthTitlePosition = settings.MonthTitlePosition;
		CalendarView.DayTitlePosition = settings.DayTitlePosition;
	}

	private void ApplyStyle(BaseStyle baseStyle)
	{
		if (!(baseStyle is DropDownCalendarStyle style))
			return;

		var common = style.Common;
		// The panel has no border and leaves 4-pixel spacing between the button and the calendar.
		Style.Border = 0;
		Style.BorderColor = common.BorderColor;
		Style.BackColor = common.BackColor;
		Style.ChildSpacing = new Size(4, 4);

		var clearButtonStyle = _clearButtonElement.Style;
		style.ClearButton.ApplyToStyle(clearButtonStyle);
		var border = clearButtonStyle.Border;
		// The base border is copied to the Hot, Pressed and HotPressed states so the border
		// matches across these states.
		clearButtonStyle.Pressed.Border = clearButtonStyle.HotPressed.Border = clearButtonStyle.Hot.Border = clearButtonStyle.Border = border;
		if (_clearButtonElement.Visible)
			_clearButtonElement.SetDirty();
	}

	#endregion

	/// <summary>
	/// The host's ApplyStyle has an empty body, so styling the host does not change the hosted
	/// calendar.
	/// </summary>
	class CalendarHostElement : ControlHostElement
	{
		public CalendarHostElement(Control control)
			: base(control)
		{
		}

		public override void ApplyStyle()
		{

		}
	}

	/// <summary>
	/// The UI Automation children are the calendar's item followed by the Clear button.
	/// </summary>
	IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
	{
		var list = new List<UiaItem>()
			{
				CalendarView.GetUiaItem(true, parent),
				new UiaButton(_clearButtonElement, _clearButtonElement, parent, "Clear button")
			};
		return list;
	}
}

/// <summary>
/// Hosts the CalendarDropDown as its element and forwards keys, mnemonics and settings to it.
/// </summary>
internal class CalendarDropDownHost : XView, IDropDownHost
{
	#region Fields
	/// <summary>
	/// Set on the first Alt key-down and cleared on key-up, so held-key repeats toggle the hotkey
	/// only once.
	/// </summary>
	private bool _altDown;
	private readonly ICalendarDropDown _content;
	#endregion

	public CalendarDropDownHost(C1DateEdit owner)
	{
		Name = "Drop down calendar panel";
		BorderStyle = BorderStyle.None;
		ScrollBars = ScrollBars.None;
		var content = new CalendarDropDown(owner);
		ICalendarDropDown capiContent = content;
		_content = content;
		Element = (Element)capiContent;
	}

	public ICalendarDropDown Content => _content;

	/// <summary>
	/// Runs when the drop-down closes: it hides the Clear underline, empties the calendar selection
	/// and forgets any held Alt.
	/// </summary>
	void IDropDownHost.ResetSettings()
	{
		Content.ClearHotkeyEnabled = false;
		Content.CalendarView.ClearSelection();
		_altDown = false;
	}

	void IDropDownHost.ApplySettings(CalendarSettings setting, BaseStyle style, bool needResize)
	{
		Content.ApplySettings(setting, style, needResize);
		// The view takes the element's size after the settings may have resized it.
		Size = Element.Size;
	}

	protected override bool ProcessMnemonic(char charCode)
	{
		return Content.ProcessMnemonic(charCode) || base.ProcessMnemonic(charCode);
	}

	protected override void OnKeyDown(KeyEventArgs e)
	{
		base.OnKeyDown(e);
		switch (e.KeyCode)
		{
			case Keys.Enter:
				// Enter commits only when the calendar is not in EditingMode.
				if (!Content.CalendarView.EditingMode)
					Content.CommitAndClose();
				break;
			case Keys.Menu:
				if (!_altDown)
				{
					_altDown = true;
					Content.ClearHotkeyEnabled = !Content.ClearHotkeyEnabled;
				}
				break;
		}
		// Every key is still passed to the calendar after this view's own handling.
		Content.CalendarView.ProcessKeyDown(e.KeyCode);
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		base.OnKeyUp(e);
		if (e.KeyCode == Keys.Menu)
			_altDown = false;

		Content.CalendarView.ProcessKeyUp(e.KeyCode);
	}
	protected override UiaItem CreateUiaItem(UiaItem parent = null)
	{
		// The pane's children come from the content's GetInnerItems.
		return new UiaPane(this, (ISupportUiaContainer)Content, parent,
			FindForm(), null, null,
			(IUiaDockProvider)null);
	}
}
