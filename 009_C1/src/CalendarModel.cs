/*
 * Declares the contracts between a calendar control, its display model and its selection model,
 * plus the day and month objects they hand out. ICalendarControl exposes both an ICalendarInfo and
 * an ICalendarSelection, and ICalendarInfo offers a second route to selection through its own
 * Selection property. ICalendarInfo and ICalendarSelection each declare PropertyChanged, so
 * listeners can follow changes on either model. Days are passed as ICalendarDay values and grouped
 * in ICalendarMonth, which can be indexed by position or by date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

internal interface ICalendarControl
{
    ICalendarInfo Info { get; }

    ICalendarSelection Selection { get; }

    bool IsActive { get; set; }

    System.Windows.Forms.Control OwnerControl { get; }

    bool ProcessChar(char c);

    void UpdateView(bool invalidate = true);

    C1.Framework.Element HitTest(System.Drawing.Point point);

    ICalendarDay GetDayAt(System.Drawing.Point point);

    bool MoveFocus(bool forward);

    void BeginUpdate();

    void EndUpdate();

    MonthViewElement GetMonthElement(DateTime date);
}

internal interface ICalendarSelection
{
    DateTime[] GetDates(DateTime from, DateTime to);

    C1.CalendarView.WorkDays WorkDays { get; set; }

    CalendarDayCollection Days { get; }

    DateTime MinDate { get; set; }

    DateTime MaxDate { get; set; }

    int MaxDateCount { get; set; }

    DateTime[] BoldedDates { get; set; }

    DateTime[] AnnuallyBoldedDates { get; set; }

    DateTime[] MonthlyBoldedDates { get; set; }

    DateTime[] DisabledDates { get; set; }

    DayOfWeek FirstDayOfWeek { get; set; }

    CalendarWeekRule CalendarWeekRule { get; set; }

    ICalendarDay GetDay(DateTime date);

    /// <summary>
    /// Overload taking an existing day instead of a date, alongside GetDay(DateTime).
    /// </summary>
    ICalendarDay GetDay(ICalendarDay day);

    int GetWeekNumber(DateTime date);

    DateTime GetFirstDayOfWeek(DateTime date);

    void Select(DateTime date);

    void SelectMonth(ICalendarMonth month);

    void SelectRange(DateTime from, DateTime to);

    void Deselect(DateTime date);

    void ToggleSelection(DateTime date);

    /// <summary>
    /// Deselect comes in a single-date form and a whole-month form, matching Select and
    /// SelectMonth.
    /// </summary>
    void Deselect(ICalendarMonth month);

    bool HasSelection { get; }

    event PropertyChangedEventHandler PropertyChanged;
}

internal interface ICalendarInfo
{
    DateTime DisplayDate { get; set; }

    DateTime GetMonthStart(DateTime date);

    bool ShowTodayMarker { get; set; }

    DateTime GetMonthEnd(DateTime date);

    void Navigate(NavigationUnit unit);

    C1.CalendarView.SelectionRule SelectionRule { get; }

    string TodayText { get; }

    string DayFormat { get; set; }

    int MonthColumns { get; set; }

    string TitleFormat { get; set; }

    int GetMonthIndex(DateTime date);

    int GetDayIndex(DateTime date);

    DateTime[] SelectedDates { get; }

    /// <summary>
    /// The flag decides whether events are raised, and the bool reports the outcome.
    /// </summary>
    bool UpdateSelection(bool raiseEvents);

    bool ContainsDate(ICalendarMonth[] months, DateTime date);

    int MonthRows { get; set; }

    DateTime GetNextMonth(DateTime date);

    DateTime GetPreviousMonth(DateTime date);

    bool HasEras { get; }

    CalendarYear CurrentYear { get; }

    DateTime AddMonths(DateTime date, int months);

    C1.Globalization.EraInfo GetEraInfo(int era);

    DateTime AddYears(DateTime date, int years);

    bool IsSameMonth(DateTime first, DateTime second);

    DateTime AddDays(DateTime date, int days);

    DateTime GetYearStart(int year);

    Dictionary<int, CalendarYear> Years { get; }

    int GetYear(DateTime date);

    DateTime Today { get; set; }

    bool ShowWeekNumbers { get; set; }

    bool ShowHeader { get; set; }

    bool ShowNavigationButtons { get; set; }

    bool ShowWeekDays { get; set; }

    bool ShowAdjacentDays { get; set; }

    bool ShowToolTips { get; set; }

    bool AllowSelection { get; set; }

    int MaxSelectionCount { get; set; }

    C1.CalendarView.Position NavigationButtonsPosition { get; set; }

    C1.CalendarView.Position TodayButtonPosition { get; set; }

    C1.CalendarView.SelectionType SelectionType { get; set; }

    int FirstMonthOffset { get; set; }

    ICalendarDay FocusedDay { get; }

    ICalendarDay HotDay { get; }

    ICalendarMonth[] GetMonths(DateTime date);

    CalendarYear[] GetYears();

    CalendarYear[] GetDecades();

    int GetDaysInMonth(DateTime date);

    int GetMinYear();

    int GetMaxYear();

    int GetEra(DateTime date);

    ICalendarSelection Selection { get; }

    event PropertyChangedEventHandler PropertyChanged;

    event EventHandler<C1.Win.Calendar.BeforeDayTooltipShowEventArgs> BeforeDayTooltipShow;

    void OnBeforeDayTooltipShow(C1.Win.Calendar.BeforeDayTooltipShowEventArgs e);

    event EventHandler<C1.Win.Calendar.DayFormattingEventArgs> DayFormatting;

    /// <summary>
    /// Takes the day together with a style and theme owner; it pairs with the DayFormatting event,
    /// as OnBeforeDayTooltipShow pairs with BeforeDayTooltipShow.
    /// </summary>
    void OnDayFormatting(ICalendarDay day, C1.Framework.Style style, CalendarThemeOwner themeOwner);
}

internal interface ICalendarDay
{
    string Text { get; }

    DateTime Date { get; }

    /// <summary>
    /// Settable, using DayKind to tell current-month days from Previous and Next ones.
    /// </summary>
    DayKind Kind { get; set; }

    bool IsSelected { get; set; }

    bool IsBold { get; set; }

    bool IsToday { get; }

    bool IsDisabled { get; set; }

    bool IsWeekend { get; }

    void CopyFrom(ICalendarDay day);
}

internal interface ICalendarMonth
{
    int Count { get; }

    /// <summary>
    /// Position indexer, used with Count; the next indexer looks a day up by date.
    /// </summary>
    ICalendarDay this[int index] { get; }

    ICalendarDay this[DateTime day] { get; }

    bool Contains(ICalendarDay day);

    DateTime[] Dates { get; }

    bool IsPartial { get; }

    ICalendarDay FirstDay { get; }

    ICalendarDay LastDay { get; }
}
