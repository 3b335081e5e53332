/*
 * Builds the Today row at the bottom of the calendar: a small sample box styled like the today
 * marker, followed by localized text that names today's date. ApplyStyle sets the styles, the
 * sample size and the text, so the row shows nothing meaningful until it has been called. Clicking
 * calls back into the table's RefreshForToday.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;

partial class CalendarTable
{
  // button displaying demo of today's date and its effect when mouse enters this button
  internal class CalendarNavRow : ButtonElement
  {
    private CalendarTable _owner;
    private RowPanel _demoDay;
    private TextElement _demoText;

    internal CalendarNavRow(CalendarTable owner)
    {
      _owner = owner;
      _demoDay = new RowPanel();
      _demoText = new TextElement();
      Children.Add(_demoDay);
      Children.Add(_demoText);
    }

    #region ** style handling

    protected override bool UpdateStyle(DynamicStyle style, Element elem)
    {
      XStyleSet styleSet = (XStyleSet)style.Owner;
      StyleColorSet colors = styleSet.RibbonStyle.ColorSet;
      
      // Only the DayToday style is handled here: a border of one logical pixel, scaled to device
      // units for the current DPI. Any other style name returns false.
      if (style.Name == "DayToday")
      {
        style.Border = ((ISupportDpi)_owner.RibbonItem.RibbonItem).LogicalToDeviceUnits(1);
        style.BorderBrush = colors.GetBrush(StyleColor.DayTodayBorder);
        return true;
      }
      return false;
    }

    internal void ApplyStyle(XStyleSet s)
    {
      RibbonStyle ribbon = s.RibbonStyle;

      Style = s[XCalendarStyles.TodayDemo];

      _demoDay.Style = s[XCalendarStyles.DayToday];
      _demoDay.Size = new Size(24, 15);

      _demoText.Style = s[XCalendarStyles.TodayDemoText];
      string format = _owner.RibbonItem.Format;
      DateTime today = DateTime.Now.Date;
      // An empty Format falls back to the thread culture's short date; otherwise the custom format
      // is applied to today's date at midnight.
      format = (format.Length == 0) ? today.ToShortDateString() : today.ToString(format);
      // The formatted date is inserted into the localized Today template.
      _demoText.Text = string.Format(Strings.Calendar.Today, format);
    }

    #endregion

    #region ** event handlers

    protected override void OnClick()
    {
      _owner.RefreshForToday();
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName { get { return "Today"; } }

    #endregion
  }
}
