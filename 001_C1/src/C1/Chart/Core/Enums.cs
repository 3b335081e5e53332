// Written from its callers: the chart core's enums that no part holds, with the values the
// chart parts and the program use.
using System;

namespace C1.Chart
{
    public enum Position
    {
        None, Left, Top, Right, Bottom, Auto,
        TopLeft, TopRight, BottomLeft, BottomRight, LeftTop, LeftBottom, RightTop, RightBottom
    }

    public enum TickMark { None, Outside, Inside, Cross }

    public enum Stacking { None, Stacked, Stacked100pc }

    public enum Palette
    {
        Standard, Cocoa, Coral, Dark, Highcontrast, Light, Midnight, Modern, Organic, Slate, Zen,
        Cyborg, Superhero, Flatly, Darkly, Cerulean
    }

    public enum SeriesVisibility { Visible, Plot, Legend, Hidden }

    public enum SymbolMarker { Dot, Box, None, Auto, Circle, Square, OpenDiamond, OpenTri, OpenInvertedTri }

    public enum TextWrapping { None, NoWrap, Wrap, Truncate }

    public enum TimeUnits { None, Automatic, Millisecond, Hour, Day, Month, Year }

    public enum Orientation { Auto, Horizontal, Vertical }

    public enum MovingAverageType { Simple, Weighted, Exponential, Triangular }

    public enum LabelPosition { None, Left, Top, Right, Bottom, Center, Auto, Inside }

    public enum PieLabelPosition { None, Inside, Center, Outside, Radial, Circular, Auto }

    public enum PieLabelOverlapping { Default, Hide, Trim, WordWrap }

    public enum OverlappingLabels { Auto }

    public enum LegendScrollBars { None, Auto, Vertical }

    public enum LabelOverlapping { None, Auto, Show, ShowAll, Hide, NoOverlap, Stagger }

    [Flags]
    public enum LabelOverlappingOptions
    {
        None = 0, OutsidePlotArea = 1, ResetOnRender = 2, AddLeaderLines = 4, AllowSampling = 8,
        CutText = 16, Rotate = 32, VertOverlap = 64, Automatic = 128, Both = 256
    }

    public enum HorizontalAlignment { Left, Center, Right }

    public enum MeasureOption { X, Y, XY }

    /// <summary>
    /// What a pie animation changes on each slice.
    /// </summary>
    [Flags]
    public enum SliceAttribute { None = 0, Radius = 1 }

    [Flags]
    public enum PlotterFlags { None = 0, Lines = 1, Symbols = 2, Splines = 4, Step = 8, Candle = 16 }
}
