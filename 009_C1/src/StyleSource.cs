/*
 * Builds the default theme for a drop-down calendar: CreateEmptyTheme creates a
 * DropDownCalendarStyle and fills in its common, day, navigation-arrow, title, clear-button,
 * button and text-box styles before returning it. Most colors come from SystemColors, so they
 * follow the Windows color settings, while the button and text box also use fixed black and white.
 * Every value is set in one pass, so changing a default means editing the matching assignment
 * here.
 */
using C1.Framework;
using C1.Win.Calendar.DateEdit;
using C1.Win.Calendar.UI;
using C1.Win.Input.Styles;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;


internal class StyleSource : CalendarThemeOwner
{
    /// <summary>
    /// The control is passed to CalendarThemeOwner unchanged.
    /// </summary>
    public StyleSource(Control control) : base(control) { }

    protected override C1.Win.Themes.BaseStyle CreateEmptyTheme()
    {
        DropDownCalendarStyle dropDownCalendarStyle = new DropDownCalendarStyle(this);

        // Common settings give a one-pixel window-colored frame with no background image, margins
        // or padding.
        CommonStyle common = dropDownCalendarStyle.Common;
        common.Border = new Thickness(1);
        common.BackColor = SystemColors.Window;
        common.BorderColor = SystemColors.ActiveBorder;
        common.HorizontalAlignment = Alignment.General;
        common.VerticalAlignment = Alignment.General;
        common.BackImage = null;
        common.BackImageAlignment = ImageAlignment.TopLeft;
        common.BackImageScaling = ImageScaling.None;
        common.Margins = Thickness.Empty;
        common.Padding = Thickness.Empty;

        DayTheme day = dropDownCalendarStyle.Day;

        // Ordinary days are the full baseline, with a transparent background, no border and a
        // four-value padding.
        DayStyle ordinary = day.Ordinary;
        ordinary.BackColor = Color.Transparent;
        ordinary.Border = new Thickness(0);
        ordinary.BorderColor = Color.Transparent;
        ordinary.HorizontalAlignment = Alignment.General;
        ordinary.VerticalAlignment = Alignment.General;
        ordinary.ForeColor = SystemColors.WindowText;
        ordinary.Margins = Thickness.Empty;
        ordinary.Padding = new Thickness(0, 2, 1, 2);
        // Disabled, selected, today and trailing days set only the properties listed here.
        day.Disabled.ForeColor = SystemColors.GrayText;
        DayStyle selected = day.Selected;
        selected.BackColor = SystemColors.Highlight;
        selected.ForeColor = SystemColors.HighlightText;
        DayStyle today = day.Today;
        today.Border = new Thickness(1);
        today.BorderColor = SystemColors.HotTrack;
        day.Trail.ForeColor = SystemColors.GrayText;

        // Clearing both arrow images leaves the arrows to the ArrowStyle settings below.
        NavigationButtonsTheme navigationButtons = dropDownCalendarStyle.NavigationButtons;
        navigationButtons.ImageArrowNext = null;
        navigationButtons.ImageArrowPrevious = null;
        // Only the next arrow gets a full style; the previous arrow sets only its hot fore color,
        // and both use the highlight color when hot.
        ArrowStyle arrowNext = navigationButtons.ArrowNext;
        arrowNext.BackColor = Color.Transparent;
        arrowNext.Border = new Thickness(0);
        arrowNext.BorderColor = Color.Transparent;
        arrowNext.HorizontalAlignment = Alignment.General;
        arrowNext.VerticalAlignment = Alignment.General;
        arrowNext.ForeColor = SystemColors.WindowText;
        arrowNext.BackImage = null;
        arrowNext.BackImageAlignment = ImageAlignment.TopLeft;
        arrowNext.BackImageScaling = ImageScaling.None;
        arrowNext.Margins = Thickness.Empty;
        arrowNext.Padding = new Thickness(2);
        arrowNext.Hot.ForeColor = SystemColors.Highlight;
        navigationButtons.ArrowPrevious.Hot.ForeColor = SystemColors.Highlight;

        TitleTheme titles = dropDownCalendarStyle.Titles;
        // Day titles get a one-pixel window-text border and their own four-value padding.
        DayTitleStyle day2 = titles.Day;
        day2.BackColor = Color.Transparent;
        day2.Border = new Thickness(1);
        day2.BorderColor = SystemColors.WindowText;
        day2.HorizontalAlignment = Alignment.General;
        day2.VerticalAlignment = Alignment.General;
        day2.ForeColor = SystemColors.WindowText;
        day2.Margins = Thickness.Empty;
        day2.Padding = new Thickness(2, 2, 3, 2);
        day2.BackImage = null;
        day2.BackImageAlignment = ImageAlignment.TopLeft;
        day2.BackImageScaling = ImageScaling.None;
        // Weekend titles change only their padding, which matches the ordinary day padding.
        titles.Weekend.Padding = new Thickness(0, 2, 1, 2);
        WeekTitleStyle week = titles.Week;
        week.BackColor = Color.Transparent;
        week.Border = new Thickness(1);
        week.BorderColor = SystemColors.WindowText;
        week.HorizontalAlignment = Alignment.General;
        week.VerticalAlignment = Alignment.General;
        week.Margins = Thickness.Empty;
        // Week titles use wider padding than day titles.
        week.Padding = new Thickness(3, 3, 6, 3);
        week.ForeColor = SystemColors.WindowText;
        // Month titles use no trimming, no border and a two-value padding.
        MonthTitleStyle month = titles.Month;
        month.BackColor = Color.Transparent;
        month.Border = new Thickness(0);
        month.BorderColor = Color.Transparent;
        month.HorizontalAlignment = Alignment.General;
        month.VerticalAlignment = Alignment.General;
        month.ForeColor = SystemColors.WindowText;
        month.Margins = Thickness.Empty;
        month.Padding = new Thickness(1, 0);
        month.Trimming = StringTrimming.None;
        month.BackImage = null;
        month.BackImageAlignment = ImageAlignment.TopLeft;
        month.BackImageScaling = ImageScaling.None;
        // The today caption is transparent and has no border, margins or padding.
        TodayCaptionStyle today2 = titles.Today;
        today2.BackColor = Color.Transparent;
        today2.Border = new Thickness(0);
        today2.BorderColor = Color.Transparent;
        today2.HorizontalAlignment = Alignment.General;
        today2.VerticalAlignment = Alignment.General;
        today2.ForeColor = SystemColors.WindowText;
        today2.Margins = Thickness.Empty;
        today2.Padding = Thickness.Empty;

        // The casts to InputStyles reach the Padding and Margins members through that type.
        C1.Win.Calendar.DateEdit.ButtonStyle clearButton = dropDownCalendarStyle.ClearButton;
        ((InputStyles)clearButton).Padding = new Thickness(3);
        ((InputStyles)clearButton).Margins = new Thickness(0);
        clearButton.Border = new Thickness(1);
        // Each clear-button state (default, hot, pressed, hot-pressed, disabled) sets its own
        // fore, back and border colors; pressed and hot-pressed share the same values.
        StateElementStyle @default = clearButton.Default;
        @default.BackColor = SystemColors.Control;
        @default.ForeColor = SystemColors.ControlText;
        @default.BorderColor = SystemColors.ActiveBorder;
        StateElementStyle hot = clearButton.Hot;
        hot.ForeColor = SystemColors.ControlText;
        hot.BackColor = SystemColors.GradientInactiveCaption;
        hot.BorderColor = SystemColors.Highlight;
        StateElementStyle pressed = clearButton.Pressed;
        pressed.ForeColor = SystemColors.ControlText;
        pressed.BackColor = SystemColors.GradientActiveCaption;
        pressed.BorderColor = SystemColors.HotTrack;
        StateElementStyle hotPressed = clearButton.HotPressed;
        hotPressed.ForeColor = SystemColors.ControlText;
        hotPressed.BackColor = SystemColors.GradientActiveCaption;
        hotPressed.BorderColor = SystemColors.HotTrack;
        StateElementStyle disabled = clearButton.Disabled;
        disabled.ForeColor = SystemColors.ControlDark;
        disabled.BackColor = SystemColors.ScrollBar;
        disabled.BorderColor = SystemColors.ActiveBorder;

        // The calendar button uses fixed black text and borders, with system colors for its
        // background and highlight borders.
        C1.Win.Calendar.UI.ButtonStyle button = dropDownCalendarStyle.Button;
        button.BackColor = SystemColors.Control;
        button.ForeColor = Color.Black;
        button.BorderColor = Color.Black;
        button.Hot.BackColor = SystemColors.ButtonHighlight;
        button.Hot.ForeColor = Color.Black;
        button.Hot.BorderColor = SystemColors.Highlight;
        button.HotPressed.BackColor = SystemColors.ControlDark;
        button.HotPressed.ForeColor = Color.Black;
        button.HotPressed.BorderColor = SystemColors.Highlight;

        C1.Win.Calendar.UI.TextBoxStyle textBox = dropDownCalendarStyle.TextBox;
        // The text box uses fixed black and white in both its normal and hot states, so hovering
        // does not change it.
        textBox.BackColor = Color.White;
        textBox.ForeColor = Color.Black;
        textBox.BorderColor = Color.Black;
        textBox.Hot.BackColor = Color.White;
        textBox.Hot.ForeColor = Color.Black;
        textBox.Hot.BorderColor = Color.Black;

        return dropDownCalendarStyle;
    }
}
