/*
 * Defines internal enumerations for alignment, background, border, dash, gradient, chart image and
 * chart colour options, each with explicit values.
 */
namespace C1.Win.Themes.Shared
{
    internal enum AlignHorzEnum
    {
        General = 0,
        Near = 1,
        Center = 2,
        Far = 3,
        Justify = 4,
    }

    internal enum AlignVertEnum
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
    }

    /// <summary>
    /// Backed by byte rather than int, so a stored value occupies one byte.
    /// </summary>
    internal enum Alignment : byte
    {
        NotSet = 0,
        Near = 1,
        Far = 2,
        Center = 3,
        Spread = 4,
    }

    internal enum BackgroundGradient
    {
        None = 0,
        Automatic = 1,
        Silver = 2,
        Blue = 3,
        Gold = 4,
        Olive = 5,
        Vista = 6,
    }

    internal enum BackgroundPictureDrawModeEnum
    {
        Center = 0,
        Stretch = 1,
        Tile = 2,
        Fill = 3,
    }

    internal enum BorderType
    {
        None = 0,
        Flat = 1,
        Raised = 2,
        Inset = 3,
        Groove = 4,
        Fillet = 5,
        RaisedBevel = 6,
        InsetBevel = 7,
    }

    /// <summary>
    /// None takes 0 here, which shifts each dash pattern up by one compared with C1MapDashStyle,
    /// where Solid is 0 and DashDotDot is 4.
    /// </summary>
    internal enum C1GaugeBorderStyle
    {
        None = 0,
        Solid = 1,
        Dash = 2,
        Dot = 3,
        DashDot = 4,
        DashDotDot = 5,
    }

    internal enum C1MapDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
    }

    internal enum C1MapGradientStyle
    {
        None = 0,
        Horizontal = 1,
        HorizontalCenter = 2,
        Vertical = 3,
        VerticalCenter = 4,
        Diagonal = 5,
        DiagonalCenter = 6,
        DiagonalBack = 7,
        DiagonalBackCenter = 8,
        Radial = 9,
        FromCenter = 10,
    }

    internal enum Chart_AlignImageEnum
    {
        Hide = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
        Center = 5,
        Scale = 6,
        Stretch = 7,
        Tile = 8,
    }

    /// <summary>
    /// Numbering differs from BorderType: Raised is 4 here but 2 there, so casting between the two
    /// changes the meaning.
    /// </summary>
    internal enum Chart_BorderStyleEnum
    {
        NotSet = 0,
        None = 1,
        Empty = 2,
        Solid = 3,
        Raised = 4,
        Inset = 5,
        RaisedBevel = 6,
        InsetBevel = 7,
        Groove = 8,
        Fillet = 9,
        Double = 10,
        Dashed = 11,
        Opaque = 12,
    }

    internal enum Chart_ColorGeneration
    {
        /// <summary>
        /// The two negative members sit below Standard at 0, which keeps every named palette at 0
        /// or above.
        /// </summary>
        CopyCurrentToCustom = -2,
        Custom = -1,
        Standard = 0,
        Office = 1,
        GrayScale = 2,
        Apex = 3,
        Aspect = 4,
        Civic = 5,
        Concourse = 6,
        Equity = 7,
        Flow = 8,
        Foundry = 9,
        Median = 10,
        Metro = 11,
        Module = 12,
        Opulent = 13,
        Oriel = 14,
        Origin = 15,
        Paper = 16,
        Solstice = 17,
        Technic = 18,
        Trek = 19,
        Urban = 20,
        Verve = 21,
    }

    /// <summary>
    /// Same names and values as C1MapGradientStyle, so an integer cast between the two keeps each
    /// style.
    /// </summary>
    internal enum Chart_GradientStyleEnum
    {
        None = 0,
        Horizontal = 1,
        HorizontalCenter = 2,
        Vertical = 3,
        VerticalCenter = 4,
        Diagonal = 5,
        DiagonalCenter = 6,
        DiagonalBack = 7,
        DiagonalBackCenter = 8,
        Radial = 9,
        FromCenter = 10,
    }
}
