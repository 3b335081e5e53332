using System.Windows.Media;

namespace evdania.Gui.Wpf.Styles
{
    /// <summary>
    /// Background brushes of the editing fields: required fields in the colour the Windows Forms
    /// dialogs use (049's EvdaniaUserControl.NotOptionalColor, aquamarine), optional, calculated
    /// and read-only ones in white.
    /// </summary>
    public static class ColorDefinitions
    {
        public static readonly Brush NotOptionalColor = Brushes.Aquamarine;

        public static readonly Brush OptionalColor = Brushes.White;
    }
}
