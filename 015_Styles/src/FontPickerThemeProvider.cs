/*
 * Builds the fallback FontPicker theme. A new FontPickerStyles is filled from Windows system
 * colors and shared defaults for the text box states, the drop-down button, the underline and the
 * drop-down items. Windows 11 overrides are then applied, and each call returns a new style
 * object.
 */
using C1.Framework;
using C1.Win.Input.Pickers.FontPicker.Styles;
using C1.Win.Themes;
using C1.Util.Win;
using System.Drawing;
using C1.Win.Input.Pickers.Styles;

internal class FontPickerThemeProvider : BaseThemeProvider
{ 
    protected override BaseStyle CreateEmptyTheme()
    {
        FontPickerStyles style = new FontPickerStyles(this);
        style.Padding = new Thickness(3);
        style.Margins = new Thickness(3);
        style.Border = new Thickness(1);
        style.MarkEmptyColor = Color.Red;

        var textBoxDefault = style.Default;
        textBoxDefault.BackColor = SystemColors.Window;
        textBoxDefault.ForeColor = SystemColors.WindowText;
        textBoxDefault.BorderColor = Defaults.DefaultBorderColor;

        var textBoxHot = style.Hot;
        textBoxHot.BorderColor = Defaults.HotBorderColor;

        var textBoxFocused = style.Focused;
        textBoxFocused.BorderColor = SystemColors.Highlight;

        var textBoxReadonly = style.Readonly;
        textBoxReadonly.BackColor = SystemColors.Control;

        var textBoxDisabled = style.Disabled;
        textBoxDisabled.ForeColor = SystemColors.GrayText;
        textBoxDisabled.BackColor = SystemColors.Control;
        textBoxDisabled.BorderColor = Defaults.DisabledBorderColor; 

        var button = style.Button;

        var btnDefault = button.Default;
        btnDefault.BackColor = SystemColors.Window;
        btnDefault.ForeColor = SystemColors.WindowText;
        btnDefault.BorderColor = SystemColors.Window;

        var btnHot = button.Hot;
        btnHot.BackColor = SystemColors.GradientInactiveCaption;
        btnHot.BorderColor = SystemColors.HotTrack;

        var btnPressed = button.Pressed;
        btnPressed.BackColor = SystemColors.GradientActiveCaption;
        btnPressed.BorderColor = SystemColors.HotTrack;

        var btnHotPressed = button.HotPressed;
        btnHotPressed.BackColor = SystemColors.GradientActiveCaption;
        btnHotPressed.BorderColor = SystemColors.HotTrack;

        var btnDisabled = button.Disabled;
        btnDisabled.ForeColor = SystemColors.ScrollBar;
        btnDisabled.BackColor = SystemColors.ControlDark;
        btnDisabled.BorderColor = SystemColors.ActiveBorder;

        var underline = style.Underline;

        var undDefault = underline.Default;
        // The underline starts with zero width and indent, and only its focused state gets a
        // different color.
        undDefault.Width = 0;
        undDefault.Indent = 0;
        undDefault.Color = Defaults.DefaultBorderColor;

        var undFocused = underline.Focused;
        undFocused.Color = SystemColors.HotTrack; 

        var dropDown = style.DropDown;
        dropDown.BackColor = SystemColors.Menu;
        dropDown.BorderColor = SystemColors.Highlight;

        var ddItem = dropDown.Item;
        
        var ddDefault = ddItem.Default;
        ddDefault.BackColor = SystemColors.Window;
        ddDefault.ForeColor = SystemColors.WindowText;
        ddDefault.BorderColor = Color.Empty;

        var ddHot = ddItem.Hot;
        ddHot.BackColor = SystemColors.MenuHighlight;
        ddHot.ForeColor = SystemColors.HighlightText;
                    
        var ddPressed = ddItem.Pressed;
        ddPressed.BackColor = SystemColors.Highlight;
        ddPressed.ForeColor = SystemColors.HighlightText;

        var ddHotPressed = ddItem.HotPressed;
        ddHotPressed.BackColor = SystemColors.Highlight;
        ddHotPressed.ForeColor = SystemColors.HighlightText;
                   
        var ddDisabled = ddItem.Disabled;
        ddDisabled.BackColor = SystemColors.ScrollBar;
        ddDisabled.ForeColor = SystemColors.ControlDark; 

        // The Windows 11 overrides run after all defaults because several of them copy values set
        // above. The button fore color takes the text box border color assigned just before it,
        // and the disabled button takes its colors from the default button's back color.
        if (Win32.IsWin11())
        {
            style.Corners = new Corners(1);

            var borderColor = Defaults.Win11BorderColor;

            textBoxDisabled.BorderColor = borderColor;
            textBoxReadonly.BorderColor = borderColor;
            textBoxHot.BorderColor = borderColor;
            textBoxDefault.BorderColor = borderColor;
            // This later assignment wins, so the disabled text box keeps
            // Defaults.DisabledBorderColor rather than the Windows 11 border color.
            textBoxDisabled.BorderColor = Defaults.DisabledBorderColor;

            btnHot.BackColor = Defaults.Win11ButtonHotBackColor; 

            // The chained assignment gives the pressed and hot-pressed buttons the same Windows 11
            // pressed back color.
            var btnHotPressed2 = btnHotPressed.BackColor = Defaults.Win11ButtonPressedBackColor;
            btnPressed.BackColor = btnHotPressed2;

            btnDefault.ForeColor = textBoxDefault.BorderColor;

            btnDisabled.ForeColor = textBoxDisabled.BorderColor;

            // The disabled button's border and back color both become SystemColors.Window, the
            // default button back color set earlier.
            var ddBordercolor = btnDisabled.BorderColor = btnDefault.BackColor;
            btnDisabled.BackColor = ddBordercolor;
        }

        return style;
    }
}
