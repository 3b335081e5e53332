/*
 * Declares the contracts for a calendar drop-down and its host, along with font and style
 * providers. IDropDownHost exposes its content as an ICalendarDropDown and shares that interface's
 * ApplySettings signature of calendar settings, base style and theme flag. IDateDropDown extends
 * IDisposable, so it can be disposed through the interface itself.
 */
using System;
using System.ComponentModel;

internal interface IFontOwner
{
    System.Drawing.Font Font { get; set; }

    bool ShouldSerializeFont();

    void ResetFont();
}

internal interface IDateDropDown : IDisposable
{
    bool IsDroppedDown { get; }

    void SetDroppedDown(bool droppedDown);

    event EventHandler ValueChanged;

    DateTime GetValue();

    void SetValue(DateTime value);
}

internal interface IStyleProvider
{
    StyleSource StyleSource { get; }

    event PropertyChangedEventHandler StyleChanged;

    void ApplyStyle(object target);
}

internal interface ICalendarDropDown
{
    event EventHandler Closed;

    event EventHandler ValueCommitted;

    C1.Win.Calendar.C1CalendarView CalendarView { get; }

    bool ClearHotkeyEnabled { get; set; }

    bool ProcessChar(char c);

    void ApplySettings(C1.Win.Calendar.DateEdit.CalendarSettings settings, C1.Win.Themes.BaseStyle style, bool applyTheme);

    void CommitAndClose();

    void ClearSelection();
}

internal interface IDropDownHost
{
    ICalendarDropDown Content { get; }

    void CloseDropDown();

    void ApplySettings(C1.Win.Calendar.DateEdit.CalendarSettings settings, C1.Win.Themes.BaseStyle style, bool applyTheme);
}
