/*
 * Provides the header parts of the calendar: repeat buttons that step the displayed month or year,
 * and a caption for the displayed month and year. Each button keeps a signed step, _inc, which
 * picks its previous or next style, glyph and automation name and is passed straight to the
 * owner's MoveDate. Month buttons pass false and year buttons pass true for the year flag. The
 * glyph is drawn by a child element whose PrevNextArrow style is recoloured for the pressed, hot
 * or normal state. ApplyStyle must run before layout to give each button its style and size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility.Items.BaseInterfaces;

partial class CalendarTable
{
  // button rendering the prev/next arrow in month navigation
  private class MonthButton : RepeatButtonElement
  {
    private CalendarTable _owner;
    private Element _arrow;
    /// <summary>
    /// Negative for the previous-month button and positive for the next one; the value is also the
    /// number of months MoveDate adds.
    /// </summary>
    private int _inc;

    internal MonthButton(CalendarTable owner, int inc)
    {
      _owner = owner;
      _inc = inc;
      _arrow = new Element();
      Children.Add(_arrow);
    }

    protected override bool UpdateStyle(DynamicStyle style, Element elem)
    {
      XStyleSet styleSet = (XStyleSet)style.Owner;
      RibbonStyle ribbon = styleSet.RibbonStyle;
      
      if (style.Name == "PrevNextArrow")
      {
        StyleColor color;
        // Pressed is checked before hot, so a held button keeps the pressed colour while the
        // pointer is over it.
        if (IsPressed)
          color = StyleColor.CalendarArrowGlyphPressed;
        else if (IsHot)
          color = StyleColor.CalendarArrowGlyphHot;
        else
          color = StyleColor.CalendarArrowGlyph;
        // The glyph is tinted with the chosen colour and mirrored according to the style's
        // RightToLeft.
        style.BackImage = (Image)ribbon.GlyphSet.GetColored((_inc < 0) ? StyleGlyph.PrevMonthArrow : StyleGlyph.NextMonthArrow, ribbon.ColorSet[color], style.RightToLeft);
        return true;
      }
      return false;
    }

    internal void ApplyStyle(XStyleSet s)
    {
      RibbonStyle ribbon = s.RibbonStyle;
      Size size;
      if (_inc < 0)
      {
        Style = s[XCalendarStyles.PrevButton];
        size = ribbon.GlyphSet.GetSize(StyleGlyph.PrevMonthArrow);
      }
      else
      {
        Style = s[XCalendarStyles.NextButton];
        size = ribbon.GlyphSet.GetSize(StyleGlyph.NextMonthArrow);
      }
      // The button's size is the glyph size grown by its own style, while the arrow child keeps
      // the bare glyph size.
      Size = Style.Inflate(size);
      _arrow.Style = s[XCalendarStyles.PrevNextArrow];
      _arrow.Size =  size;
    }

    #region ** event handlers

    protected override void OnClick()
    {
      // Moves only the displayed month; the selected date in ShortcutKeys stays unchanged.
      _owner.MoveDate(_inc, false);
    }

    protected override void OnStateChanged(ElementFlags flags)
    {
      base.OnStateChanged(flags);

      // mirror hot state
      if (IsHot != ((flags & ElementFlags.Hot) != 0))
        _arrow.IsHot = IsHot;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
      get { return _inc <= 0 ? "PrevMontArrow" : "NextMontArrow"; }
    }

    #endregion
  }

  // button rendering the prev/next arrow in year navigation
  private class YearButton : RepeatButtonElement
  {
    private CalendarTable _owner;
    private Element _arrow;
    /// <summary>
    /// Sign selects previous or next year; the value is the number of years MoveDate adds.
    /// </summary>
    private int _inc;

    internal YearButton(CalendarTable owner, int inc)
    {
      _owner = owner;
      _inc = inc;
      _arrow = new Element();
      Children.Add(_arrow);
    }

    protected override bool UpdateStyle(DynamicStyle style, Element elem)
    {
      XStyleSet styleSet = (XStyleSet)style.Owner;
      RibbonStyle ribbon = styleSet.RibbonStyle;

      if (style.Name == "PrevNextArrow")
      {
        StyleColor color;
        if (IsPressed)
          color = StyleColor.CalendarArrowGlyphPressed;
        else if (IsHot)
          color = StyleColor.CalendarArrowGlyphHot;
        else
          color = StyleColor.CalendarArrowGlyph;
        style.BackImage = (Image)ribbon.GlyphSet.GetColored((_inc < 0) ? StyleGlyph.PrevYearArrow : StyleGlyph.NextYearArrow, ribbon.ColorSet[color], style.RightToLeft);
        return true;
      }
      return false;
    }

    internal void ApplyStyle(XStyleSet s)
    {
      RibbonStyle ribbon = s.RibbonStyle;
      Size size;
      if (_inc < 0)
      {
        Style = s[XCalendarStyles.PrevButton];
        size = ribbon.GlyphSet.GetSize(StyleGlyph.PrevYearArrow);
      }
      else
      {
        Style = s[XCalendarStyles.NextButton];
        size = ribbon.GlyphSet.GetSize(StyleGlyph.NextYearArrow);
      }
      Size = Style.Inflate(size);
      _arrow.Style = s[XCalendarStyles.PrevNextArrow];
      _arrow.Size =  size;
    }

    #region ** event handlers

    protected override void OnClick()
    {
      // Passing true makes MoveDate add years rather than months to the displayed date.
      _owner.MoveDate(_inc, true);
    }

    protected override void OnStateChanged(ElementFlags flags)
    {
      base.OnStateChanged(flags);

      // mirror hot state
      if (IsHot != ((flags & ElementFlags.Hot) != 0))
        _arrow.IsHot = IsHot;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName
    {
      get { return _inc <= 0 ? "PrevYearArrow" : "NextYearArrow"; }
    }

    #endregion
  }

  // non-clickable caption to display the current month and year
  private class HeaderText2 : TextElement
  {
    private CalendarTable _owner;

    internal HeaderText2(CalendarTable owner)
    {
      _owner = owner;
    }

    internal void UpdateText()
    {
      // The "Y" standard format gives the year-month pattern of the drop-down's DateFormat, so the
      // caption follows that culture rather than the thread culture.
      Text = _owner.CalendarDate.ToString("Y", _owner.RibbonItem.DateFormat);
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override string UiaName{get{return Text;}}
  }
}
