/*
 * Lays out and drives the calendar shown in a ribbon drop-down. It uses a 9-by-7 grid: a header
 * row of arrows and caption, a row of weekday names, six rows of day cells covering 42 consecutive
 * days, and a bottom Today row. Two dates are kept apart: _date is the month being shown, and the
 * owner's ShortcutKeys is the selected date. Navigation keys and day clicks change ShortcutKeys,
 * while the arrow buttons and the mouse wheel change only _date through MoveDate, which then calls
 * UpdateDays. ApplyStyles styles each day from those two dates and today, and requests auto-width
 * when fonts or padding change.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility.Items.BaseInterfaces;

// internal ribbon panel displaying calendar within ribbon popup
partial class CalendarTable : GridPanel
{ 
  #region ** fields

  // bounds of the years that can be navigated
  private const int _min = 2;
  /// <summary>
  /// Steps that would leave the years 2 to 9998 are refused. Since every step used is at most seven
  /// days, a month or a year, AddDays, AddMonths and AddYears stay clear of the DateTime limits.
  /// </summary>
  private const int _max = 9998;

  private DatePickerDropDown _owner;

  private DockPanel _topPanel;
  private HeaderText2 _caption;
  private MonthButton _prevArrow;
  private MonthButton _nextArrow;
  private YearButton _prevYearArrow;
  private YearButton _nextYearArrow;
  private RowPanel _bottomRow;
  private CalendarNavRow _today;
  private DateTime _date;

  #endregion

  #region ** initialization

  // Initializes calendar and its children.
  internal CalendarTable(DatePickerDropDown owner) : base(9, 7)
  {
    _owner = owner;
    UniformColumnWidths = true;
    ShowFocusRectangle = false;
    HitTestable = true;
    Focusable = true;

    _topPanel = new DockPanel();
    _prevArrow = new MonthButton(this, -1);
    _nextArrow = new MonthButton(this, 1);
    _prevYearArrow = new YearButton(this, -1);
    _nextYearArrow = new YearButton(this, 1);
    _caption = new HeaderText2(this);
    _bottomRow = new RowPanel();
    _today = new CalendarNavRow(this);

    // The year arrows are docked before the month arrows, and the caption fills the remaining
    // space.
    _topPanel.AddChild(_prevYearArrow, DockStyle.Left);
    _topPanel.AddChild(_nextYearArrow, DockStyle.Right);
    _topPanel.AddChild(_prevArrow, DockStyle.Left);
    _topPanel.AddChild(_nextArrow, DockStyle.Right);
    _topPanel.AddChild(_caption, DockStyle.Fill);
    _bottomRow.Children.Add(_today);

    _prevArrow.ToolTipText = Strings.Calendar.PreviousMonth;
    _nextArrow.ToolTipText = Strings.Calendar.NextMonth;
    _prevYearArrow.ToolTipText = Strings.Calendar.PreviousYear;
    _nextYearArrow.ToolTipText = Strings.Calendar.NextYear;

    // set grid
    this[0, 0].Element = _topPanel;
    this[0, 0].ColSpan = 7;

    // day headers
    for (int c = 0; c < 7; c++)
      this[1, c].Element = new TextElement();

    // day cells
    for (int r = 2; r < 8; r++)
    {
      for (int c = 0; c < 7; c++)
      {
        RowPanel cell = new RowPanel();
        // UpdateDays and ApplyStyles both cast each day cell to a RowPanel whose first child is
        // the CalendarDay.
        cell.Children.Add(new CalendarDay(this));
        this[r, c].Element = cell;
      }
    }

    // bottom cell
    this[8, 0].Element = _bottomRow;
    this[8, 0].ColSpan = 7;
  }

  #endregion

  #region ** public interface

  internal void RefreshForToday()
  {
    DateTime date = DateTime.Now.Date;

    // if blank or another date is set, setting today's date is enough
    if (_owner.IsBlank || _owner.ShortcutKeys != date)
      _owner.ShortcutKeys = date;
    // otherwise navigate calendar to show today's date
    else
    {
      // Today is already selected, so only the shown month is reset: UpdateDays(true) reloads
      // _date from the selection.
      UpdateDays(true);
      ((XRibbonDropDownBase)_owner).ButtonOffsetX.UpdateStylesAndLayout(); // auto-width correction
    }
  }

  // Resets the date and updates the calendar.
  // <param name="resetDate">True to reset the date to the selected date.</param>
  internal void UpdateDays(bool resetDate)
  {
    if (resetDate)
    {
      _date = _owner.ShortcutKeys;

      // if the date is outside bounds, reset it to today
      if (_date.Year < _min || _date.Year > _max)
        _date = DateTime.Now.Date;
    }

    // update elements
    _caption.UpdateText();

    DateTime fdate = _date;
    DateTimeFormatInfo f = _owner.DateFormat;
    // Start at the first day of the shown month and walk back to the culture's first weekday. For
    // a month that begins on a Wednesday with Sunday first, three days are stepped back, so the
    // grid opens with three trailing days.
    fdate = new DateTime(fdate.Year, fdate.Month, 1);
    DayOfWeek first = f.FirstDayOfWeek;
    while(fdate.DayOfWeek != first)
    {
      fdate = fdate.AddDays(-1);
    }
    DateTime date = fdate;

    // update day headers
    for (int c = 0; c < 7; c++ )
    {
      ((TextElement)this[1, c].Element).Text = f.GetShortestDayName(date.DayOfWeek);

      // Headers use the same consecutive days as the first grid row, so the names line up with the
      // columns for any FirstDayOfWeek.
      date = date.AddDays(1);
    }

    date = fdate;
    // Six rows of seven always cover the whole month: even 31 days starting in the last column
    // take one day in the first row plus five full rows.
    for (int r = 2; r < 8; r++)
    {
      for (int c = 0; c < 7; c++)
      {
        CalendarDay day = (CalendarDay)((RowPanel)this[r, c].Element).Children[0];
        day.Date = date;
        date = date.AddDays(1);
      }
    }
  }

  #endregion

  #region ** style handling

  protected override bool UpdateStyle(DynamicStyle style, Element elem)
  {
    XStyleSet styleSet = (XStyleSet)style.Owner;
    RibbonStyle ribbon = styleSet.RibbonStyle;
    switch (style.Name)
    {
      // day elements
      case "Day":
        style.ForeColor = ribbon.ColorSet[StyleColor.CalendarText];
        return true;

      case "DayToday":
        style.Border = ((ISupportDpi)_owner.RibbonItem).LogicalToDeviceUnits(1);
        style.BorderBrush = ribbon.ColorSet.GetBrush(StyleColor.DayTodayBorder);
        // goto case continues into Day, so the today marker also gets the normal text colour.
        goto case "Day";

      case "DayTrail":
        style.ForeColor = ribbon.ColorSet[StyleColor.CalendarTextInactive];
        return true;

      // cells for day elements
      case "DayCell":
        // Pressed is read from the cell's CalendarDay child, while hot is read from the cell
        // itself.
        if (elem.Children[0].IsPressed)
        {
          style.BackBrushProvider = ribbon.BrushSet.CreateBrushProvider(StyleBrush.CalendarPressedDay);
          return true;
        }
        else if (elem.IsHot)
        {
          style.BackBrushProvider = ribbon.BrushSet.CreateBrushProvider(StyleBrush.CalendarHotDay);
          return true;
        }
        return true;

      case "DayCellFocused":
        // The selected day's cell shows the toggled brush at rest and adds a hot border when
        // hovered.
        if (elem.Children[0].IsPressed)
        {
          style.BackBrushProvider = ribbon.BrushSet.CreateBrushProvider(StyleBrush.CalendarPressedDay);
        }
        else if (elem.IsHot)
        {
          style.Border = ((ISupportDpi)_owner.RibbonItem).LogicalToDeviceUnits(1);
          style.BorderBrush = ribbon.ColorSet.GetBrush(StyleColor.CalendarHotToggledBorder);
          style.BackBrushProvider = ribbon.BrushSet.CreateBrushProvider(StyleBrush.CalendarHotDay);
        }
        else
        {
          style.BackBrushProvider = ribbon.BrushSet.CreateBrushProvider(StyleBrush.CalendarToggledDay);
        }
        return true;
    }
    return false;
  }

  internal void ApplyStyles(XStyleSet style)
  {
    this.Style = style[XCalendarStyles.PaneGrid];

    _topPanel.Style = style[XCalendarStyles.Header];
    _caption.Style = style[XCalendarStyles.HeaderText];
    _prevArrow.ApplyStyle(style);
    _nextArrow.ApplyStyle(style);
    _prevYearArrow.ApplyStyle(style);
    _nextYearArrow.ApplyStyle(style);

    // Becomes true when any header, day element or cell changes font or padding, which can alter
    // measured widths.
    bool bChanged = false;

    // day headers
    for (int c = 0; c < 7; c++)
      if (UpdateElementStyle(this[1, c].Element, style[XCalendarStyles.DayHeader]))
        bChanged = true;

    // day elements and cells
    DateTime dselected = _owner.ShortcutKeys;
    DateTime dtoday = DateTime.Now.Date;
    for (int r = 2; r < 8; r++)
    {
      for (int c = 0; c < 7; c++)
      {
        RowPanel cell = (RowPanel)this[r, c].Element;
        CalendarDay elem = (CalendarDay)cell.Children[0];
        DateTime date = elem.Date;

        // style day elements
        if (date.Month != _date.Month)
        {
          // Days from a neighbouring month are dimmed before the today check, so today in a
          // trailing position gets no today border.
          if (UpdateElementStyle(elem, style[XCalendarStyles.DayTrail]))
            bChanged = true;
        }
        else if (date == dtoday && _owner.UpdatesEnabled)
        {
          // The today border depends on UpdatesEnabled, the same flag that shows the Today row
          // below.
          if (UpdateElementStyle(elem, style[XCalendarStyles.DayToday]))
            bChanged = true;
        }
        else
        {
          if (UpdateElementStyle(elem, style[XCalendarStyles.Day]))
            bChanged = true;
        }

        // style cells
        if (date == dselected)
        {
          // The selected date is compared with each cell's full date, so it is highlighted even in
          // a trailing position.
          if (UpdateElementStyle(cell, style[XCalendarStyles.DayCellFocused]))
            bChanged = true;
        }
        else
        {
          if (UpdateElementStyle(cell, style[XCalendarStyles.DayCell]))
            bChanged = true;
        }
      }
    }

    // bottom cell
    if (_owner.UpdatesEnabled)
    {
      _bottomRow.Visible = true;
      _bottomRow.Style = style[XCalendarStyles.BottomCell];
      _today.ApplyStyle(style);
    }
    else
      _bottomRow.Visible = false;

    if (bChanged)
    {
      // Columns and the panel are switched back to auto width so the new sizes are measured again.
      foreach (Element col in Columns)
        col.AutoWidth = true;
      AutoWidth = true;
    }
  }

  // Updates an element's style and returns true if font or padding changed.
  private bool UpdateElementStyle(Element elem, Style s)
  {
    Style ss = elem.Style;
    elem.Style = s;
    // A first assignment counts as a change only when a style is actually set.
    if (ss == null)
      return s != null;
    if (!object.Equals(ss.Font, s.Font))
      return true;
    return !object.Equals(ss.Padding, s.Padding);
  }

  #endregion

  #region ** event handlers

  public override void OnKeyDown(KeyEventArgs e)
  {
    // KeyData includes modifiers, so plain keys match their own cases and Ctrl+PageUp or
    // Ctrl+PageDown reach only the year cases. Unlisted keys return without marking the event
    // handled.
    switch (e.KeyData)
    {
      case Keys.Enter:
        _owner.NotifyPressedChanged();
        break;

      case Keys.Escape:
        _owner.NotifyRibbonOpened();
        break;

      case Keys.Left:
        DayAMonth(_owner.IsRightToLeft ? 1 : -1);    // day backward; rtl ? 1 : -1
        break;

      case Keys.Up:
        DayAMonth(-7);  // week backward
        break;

      case Keys.Right:
        DayAMonth(_owner.IsRightToLeft ? -1 : 1);    // day forward; rtl ? -1 : 1
        break;

      case Keys.Down:
        DayAMonth(7);   // week forward
        break;

      case Keys.PageUp:
        MonthAMonth(-1);  // month backward
        break;

      case Keys.PageDown:
        MonthAMonth(+1);  // month forward
        break;

      case Keys.Home:
        Home();
        break;

      case Keys.End:
        End();
        break;

      case Keys.PageUp | Keys.Control:
        YearAYear(-1);  // year backward
        break;

      case Keys.PageDown | Keys.Control:
        YearAYear(+1);  // year forward
        break;

      default:
        return;
    }
    e.Handled = true;
  }

  public override bool OnMouseWheel(MouseEventArgs e)
  {
    // With no modifiers the wheel moves by months, and with Ctrl alone it moves by years. Wheel
    // down (negative Delta) goes forward. Other modifier combinations move nothing, but the wheel
    // is still reported as handled.
    Keys keys = Control.ModifierKeys;
    if (keys == Keys.None)
    {
      MoveDate((e.Delta < 0) ? 1: -1, false);
    }
    else if (keys == Keys.Control)
    {
      MoveDate((e.Delta < 0) ? 1: -1, true);
    }
    return true;
  }

  #endregion

  #region ** navigation

  // the date whose month is displayed
  private DateTime CalendarDate
  {
    get { return _date; }
    set { _date = value; }
  }
  
  // moves the displayed month or year by the given step
  private void MoveDate(int step, bool yearOrMonth)
  {
    // The bound is checked against _date rather than the selection, so the shown month cannot
    // leave the year range.
    if (IsValidYearOrMonth(_date, step))
    {
      _date = yearOrMonth ? _date.AddYears(step) : _date.AddMonths(step);
      // UpdateDays(false) keeps the new _date instead of reloading it from the selection.
      UpdateDays(false);

      // auto-width correction
      ((XRibbonDropDownBase)_owner).ButtonOffsetX.UpdateStylesAndLayout();
    }
  }

  // move to the last day of the month
  private void End()
  {
    DateTime date = _owner.ShortcutKeys;
    if (_owner.DateFormat != null && _owner.DateFormat.Calendar != null)
    {
      // The day count comes from the culture's calendar; day 10 of a 31-day month moves by 21 to
      // day 31. Without a calendar the key does nothing.
      int days = _owner.DateFormat.Calendar.GetDaysInMonth(date.Year, date.Month);
      _owner.ShortcutKeys = date.AddDays(days - date.Day);
    }
  }

  // move to the first day of the month
  private void Home()
  {
    DateTime date = _owner.ShortcutKeys;
    // Day 10 moves by -9, landing on day 1.
    _owner.ShortcutKeys = date.AddDays(1 - date.Day);
  }

  private void YearAYear(int inc)	// year decrement/increment
  {
    DateTime date = _owner.ShortcutKeys;
    if(IsValidYearOrMonth(date, inc))
    {
      _owner.ShortcutKeys = date.AddYears(inc);
    }
  }

  private void MonthAMonth(int inc)		// month decrement/increment
  {
    DateTime date = _owner.ShortcutKeys;
    if(IsValidYearOrMonth(date, inc))
    {
      _owner.ShortcutKeys = date.AddMonths(inc);
    }
  }

  private void DayAMonth(int n)
  {
    DateTime date = _owner.ShortcutKeys;
    if(IsValidYearOrMonth(date, n))
    {
      _owner.ShortcutKeys = date.AddDays(n);
    }
  }

  /// <summary>
  /// Only the year is tested: a backward step is allowed above year 2, a forward step below year
  /// 9998, and a zero step always. A day or week step taken inside an allowed year may therefore
  /// still land in year 2 or 9998.
  /// </summary>
  static private bool IsValidYearOrMonth(DateTime date, int nStep)
  {
    int year = date.Year;
    bool retVal = true;
    if(nStep < 0)
    {
      retVal = (year > _min);
    }
    else if(nStep > 0)
    {
      retVal = (year < _max);
    }
    return retVal;
  }

  private DatePickerDropDown RibbonItem
  {
    get { return _owner; }
  }

  #endregion
}
