using C1.Win.Input.Pickers.Styles;
using C1.Win.Input.Styles; 
using C1.Win.Themes;

namespace C1.Win.Input.Pickers.FontPicker.Styles
{
    /// <summary>
    /// Contains visual styles that define the visual appearance and behavior of the FontPicker control.
    /// </summary>
    public class FontPickerStyles : DropDownControlStyles<PickerDropDownStyle>
    {
        /// <summary>
        /// Instances are created only through a theme provider, with the picker drop-down style.
        /// </summary>
        internal FontPickerStyles(BaseThemeProvider provider) : base(provider) 
        {
            Root = "C1Input\\C1FontPicker";
            DropDown = new PickerDropDownStyle();
        }
    }
}
