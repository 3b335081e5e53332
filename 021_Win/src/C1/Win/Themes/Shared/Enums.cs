using C1.Win.Ribbon.Internal;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace C1.Win.Themes.Shared
{
    /// <summary>Specifies the visual style of a background frame and edges, when a user hovers over a tab, sheet, etc.</summary>
    internal enum TabStyle
    {
        /// <summary>Edges of a background frame appear square, and the custom gradient background is used.</summary>
        Classic = 0,
        /// <summary>Edges of a background frame appear square, and the custom background color is used.</summary>
        Sloping = 1,
        /// <summary>Edges of a background frame are rounded, and the custom background is used.</summary>
        Rounded = 2,
        /// <summary>Edges of a background frame appear square and the custom background color is used.</summary>
        Rectangle = 3,
        /// <summary>Edges of a background frame are rounded and white, and the background color is light blue.</summary>
        Office2007 = 4,
        /// <summary>Edges of a background frame are rounded flat, and the background color is light blue.</summary>
        Office2010 = 5,
        /// <summary>Edges of a background frame are rounded sharp, and the background color is light blue.</summary>
        Office365 = 6
    }

    /// <summary>Specifies the direction of text in a control.</summary>    
    internal enum TextDirection: byte
    {
        /// <summary>Text is displayed horizontally</summary>
        Normal = 0,
        /// <summary>Text is displayed vertically, starting at the lower left and reading up.</summary>
        Up = 1,
        /// <summary>Text is displayed vertically, starting at the top right and reading down.</summary>
        Down = 2
    }

    /// <summary>Defines the visual style to apply.</summary>
    [TypeConverter(typeof(SerializableEnumConverter))]
    internal enum ThemeVisualStyle
    {
        /// <summary>Specified when MessageTextArea or <see cref="RibbonControl.Theme"/> is set manually.</summary>
        Custom,
        /// <summary>Applies the System theme.</summary>
        System,
        /// <summary>Applies the Office2007Blue theme.</summary>
        Office2007Blue,
        /// <summary>Applies the Office2007Black theme.</summary>
        Office2007Black,
        /// <summary>Applies the Office2007Silver theme.</summary>
        Office2007Silver,
        /// <summary>Applies the Office2010Blue theme.</summary>
        Office2010Blue,
        /// <summary>Applies the Office2010Black theme.</summary>
        Office2010Black,
        /// <summary>Applies the Office2010Silver theme.</summary>
        Office2010Silver,
        /// <summary>Applies the Windows7 theme.</summary>
        Windows7,
        /// <summary>Applies the WinXPBlue theme.</summary>
        WinXPBlue,
        /// <summary>Applies the WinXPSilver theme.</summary>
        WinXPSilver,
        /// <summary>Applies the WinXPOlive theme.</summary>
        WinXPOlive,
        /// <summary>Applies the Royale theme.</summary>
        Royale,
        /// <summary>Applies the Yahoo theme.</summary>
        Yahoo,
        /// <summary>Applies the Aero theme.</summary>
        Aero,
        /// <summary>Applies the Office2003Blue theme.</summary>
        Office2003Blue,
        /// <summary>Applies the Office2003Olive theme.</summary>
        Office2003Olive,
        /// <summary>Applies the Office2003Silver theme.</summary>
        Office2003Silver,
        /// <summary>Applies the OfficeXP theme.</summary>
        OfficeXP,
        /// <summary>Applies the Classic theme.</summary>
        Classic,
        /// <summary>Applies the WindowsXP theme.</summary>
        WindowsXP,
    }

    /// <summary>Defines base shape for thumb of ScrollBar controls.</summary>
    [Browsable(true)]
    internal enum ThumbType
    {
        /// <summary>
        /// Rectangle shape (classic ScrollBar theme in appearance).
        /// </summary>
        Rectangle,

        /// <summary>
        /// Rounded shape (Visual Studio theme in appearance).
        /// </summary>
        Rounded,
    }

    /// <summary>Defines the expand button style of the <see cref="C1TreeView"/> control.</summary>
    [Browsable(true), TypeConverter(typeof(SerializableEnumConverter))]
    internal enum TreeViewExpandButtonStyle
    {
        /// <summary>
        /// A button is looks like system-default button.
        /// </summary>
        System,
        /// <summary>
        /// A button is same tree style as Visual Studio 2015 (Dark Theme).
        /// </summary>
        VS2015,
        /// <summary>
        /// A button is same tree style as Windows 10.
        /// </summary>
        Windows10,
        /// <summary>
        /// A button is same tree style as Windows 11 (White Theme).
        /// </summary>
        Windows11White,
        /// <summary>
        /// A button is same tree style as Windows 11 (Black Theme).
        /// </summary>
        Windows11Black,
        /// <summary>
        /// A button is same tree style as Office 365 (White Theme).
        /// </summary>
        Office365White,
        /// <summary>
        /// A button is same tree style as Office 365 (Black Theme).
        /// </summary>
        Office365Black,
    }
    
    /// <summary>Specifies style of <see cref="C1.Win.Calendar.WeekTab"/>.</summary>
    internal enum WeekTabStyle
    {
        /// <summary>A <see cref="C1.Win.Calendar.WeekTab"/> has same style as Microsoft Office 2007 Outlook's tab <see cref="C1.Win.Calendar.WeekTab"/>.</summary>
        Office2007,
        /// <summary>A <see cref="C1.Win.Calendar.WeekTab"/> has rounded edge same as Microsoft Office 2016 Outlook's tab <see cref="C1.Win.Calendar.WeekTab"/>.</summary>
        Office2016
    }

    /// <summary>Defines the style of the Tile ScrollBar.</summary>
    internal enum Tile_ScrollBarStyle
    {
        /// <summary>
        /// Uses the default style of the Tile ScrollBar.
        /// </summary>
        Default,
        /// <summary>
        /// Uses the System style of the Tile ScrollBar.
        /// </summary>
        System,
        /// <summary>
        /// Uses the Windows11 style of the Tile ScrollBar.
        /// </summary>
        Windows11,
    }

    /// <summary>
    /// Specifies the border style of <see cref="C1TreeView"/> control.
    /// </summary>
    internal enum TreeViewBorderStyleEnum
    {
        /// <summary>
        /// Columns header only border.
        /// </summary>
        ColumnsHeaderOnly,
        /// <summary>
        /// None of border.
        /// </summary>
        None,
        /// <summary>
        /// Columns and line border.
        /// </summary>
        ColumnsLineOnly,
        /// <summary>
        /// Full border.
        /// </summary>
        Full
    }
}
