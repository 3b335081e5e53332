/*
 * Defines the day element placed in each calendar grid cell: it stores a full date, shows only its
 * day number, and turns a left mouse release or a UI Automation Select into a new selected date.
 * When the date passes the year-range check, selection writes the date to the drop-down's
 * ShortcutKeys and then calls NotifyPressedChanged. For automation, IsSelected mirrors the pressed
 * flag, and only single selection is supported.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility.Items.BaseInterfaces;

partial class CalendarTable
{
  // non-clickable element that displays the day of month
  internal class CalendarDay : ValueElement, IUiaSelectionItemProvider
  {
    private CalendarTable _owner;
    private DateTime _date;

    public CalendarDay(CalendarTable owner)
    {
      _owner = owner;
      HitTestable = true;
      // Keyboard focus stays with the CalendarTable, which handles the navigation keys, so the day
      // only takes mouse hits.
      Focusable = false;
    }

    public DateTime Date
    {
      get { return _date; }
      set
      {
        // Value gets only the day number, so a trailing day from another month shows just its
        // number, such as 30.
        Value = value.Day; // day of month to display
        _date = value;
      }
    }

    #region ** event handlers

    public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
        DoSelect();
    }

    void DoSelect()
    {
      // select date if within valid range
      IsPressed = false;
      DateTime date = Date;
      // A date with a year outside 3 to 9997 is still accepted when its month is the displayed
      // month. For example, a trailing day in year 9998 from a neighbouring month is ignored.
      if ((date.Year > 2 && date.Year < 9998) || (date.Month == _owner._date.Month))
      {
        DatePickerDropDown owner = _owner.RibbonItem;
        owner.ShortcutKeys = date;
        owner.NotifyPressedChanged();
      }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName{get{return Date.ToString();}}

    #endregion

    #region IUiaSelectionItemProvider interface implementation
    IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer
    {
      get { return RibbonRootItem.FindCachedItem(_owner._owner.RibbonItem, _owner._owner.RibbonItem); }
    }
    void IUiaSelectionItemProvider.Select()
    {
      DoSelect();
    }
    void IUiaSelectionItemProvider.AddToSelection()
    {
      // Only single selection is offered, so adding to or removing from the selection is refused.
      throw new InvalidOperationException();
    }
    void IUiaSelectionItemProvider.RemoveFromSelection()
    {
      throw new InvalidOperationException();
    }
    bool IUiaSelectionItemProvider.IsSelected
    {
      get { return IsPressed; }
    }
    #endregion
  }
}
