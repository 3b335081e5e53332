using System;
using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// Specifies the direction of the chart animation.
    /// </summary>
    public enum AnimationDirection
    {
        X = 0,
        Y = 1,
        XY = 2,
        Up = 3,
        Clockwise = 4,
    }

    /// <summary>
    /// Specifies when the chart elements are animated.
    /// </summary>
    [Flags]
    public enum AnimationSettings
    {
        None = 0,
        Load = 1,
        Update = 2,
        AxesLoad = 4,
        AxesUpdate = 8,
        /// <summary>
        /// Combined flag for both axis animation triggers; All adds series load and update on top,
        /// giving 15.
        /// </summary>
        Axes = AxesLoad | AxesUpdate,
        All = Load | Update | Axes,
    }

    /// <summary>
    /// Specifies the state of the chart animation.
    /// </summary>
    public enum AnimationState
    {
        Load = 0,
        Update = 1,
        Delete = 2,
    }

    /// <summary>
    /// Specifies which chart elements are animated together.
    /// </summary>
    public enum AnimationType
    {
        All = 0,
        Series = 1,
        Points = 2,
        EaseOut = 3,
        Wipe = 4,
        Update = 5,
        Transform = 6,
    }

    /// <summary>
    /// Specifies the separator between the axis groups.
    /// </summary>
    public enum AxisGroupSeparator
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
        Grid = 3,
        Tick = 4,
        Line = 5,
    }

    /// <summary>
    /// Specifies the alignment of the axis labels.
    /// </summary>
    public enum AxisLabelAlignment
    {
        Center = 0,
        Left = 1,
        Right = 2,
        Top = 3,
        Bottom = 4,
        Near = 5,
        Outer = 6,
    }

    /// <summary>
    /// Specifies the type of the axis.
    /// </summary>
    public enum AxisType
    {
        X = 0,
        Y = 1,
    }

    /// <summary>
    /// Specifies the element of the chart.
    /// </summary>
    public enum ChartElement
    {
        PlotArea = 0,
        AxisX = 1,
        AxisY = 2,
        ChartArea = 3,
        Legend = 4,
        Header = 5,
        Footer = 6,
        Series = 7,
        SeriesSymbol = 8,
        DataLabel = 9,
        None = 10,
    }

    /// <summary>
    /// Specifies what is selected when the user clicks the chart.
    /// </summary>
    public enum ChartSelectionMode
    {
        None = 0,
        Series = 1,
        Point = 2,
        ListBox = 3,
    }

    /// <summary>
    /// Specifies the type of the visual representation of the series.
    /// </summary>
    public enum ChartType
    {
        Column = 0,
        Bar = 1,
        Line = 2,
        Scatter = 3,
        LineSymbols = 4,
        Area = 5,
        Spline = 6,
        SplineSymbols = 7,
        SplineArea = 8,
        Bubble = 9,
        Candlestick = 10,
        HighLowOpenClose = 11,
        Funnel = 12,
        Histogram = 13,
        RangedHistogram = 14,
        Step = 15,
        StepSymbols = 16,
        StepArea = 17,
        XYPlot = 18,
        Range = 19,
        Steps = Step,
    }

    /// <summary>
    /// Specifies how the content is fitted into the available space.
    /// </summary>
    public enum ContentOptions
    {
        None = 0,
        Trim = 1,
        WordWrap = 2,
        Y = 4,
        PointValues = 8,
        HideUnboundLabel = 16,
        Value = 32,
    }

    /// <summary>
    /// Specifies the appearance of the contour.
    /// </summary>
    public enum ContourAppearance
    {
        Line = 0,
        Area = 1,
        LineArea = 2,
    }

    /// <summary>
    /// Specifies the type of the data values.
    /// </summary>
    public enum DataType
    {
        Number = 0,
        Date = 1,
    }

    /// <summary>
    /// Specifies the type of the data values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum DataValueType
    {
        Number = 0,
        Date = 1,
        String = 2,
    }

    /// <summary>
    /// Specifies how date and time values are grouped on the axis.
    /// </summary>
    public enum DatetimeAxisGroupType
    {
        None = 0,
        Year = 1,
        Quarter = 2,
        Month = 3,
        Day = 4,
        Hour = 5,
    }

    /// <summary>
    /// Specifies the easing function of the animation.
    /// </summary>
    public enum Easing
    {
        Linear = 0,
        Swing = 1,
        ExpIn = 2,
        ExpOut = 3,
        ExpInOut = 4,
        BackIn = 5,
        BackOut = 6,
        BackInOut = 7,
        BounceIn = 8,
        BounceOut = 9,
        BounceInOut = 10,
        CircleIn = 11,
        CircleOut = 12,
        CircleInOut = 13,
        CubicIn = 14,
        CubicOut = 15,
        CubicInOut = 16,
        ElasticIn = 17,
        ElasticOut = 18,
        ElasticInOut = 19,
    }

    /// <summary>
    /// Specifies how the size of an element is measured.
    /// </summary>
    public enum ElementSizeType
    {
        Percentage = 0,
        Absolute = 1,
        Percent = Percentage,
        Plot = 2,
    }

    /// <summary>
    /// Specifies where an ellipsis is placed in trimmed text.
    /// </summary>
    [Flags]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum EllipsisFormat
    {
        None = 0,
        End = 1,
        Start = 2,
        /// <summary>
        /// Middle is the bitwise combination of End and Start, so a flag test for End or Start also
        /// matches Middle.
        /// </summary>
        Middle = 3,
        Path = 4,
        Word = 8,
    }

    /// <summary>
    /// Specifies how the error amount is calculated.
    /// </summary>
    public enum ErrorAmount
    {
        FixedValue = 0,
        Percentage = 1,
        StandardDeviation = 2,
        StandardError = 3,
        Custom = 4,
    }

    /// <summary>
    /// Specifies the direction of the error bars.
    /// </summary>
    public enum ErrorBarDirection
    {
        Both = 0,
        Minus = 1,
        Plus = 2,
    }

    /// <summary>
    /// Specifies the end style of the error bars.
    /// </summary>
    public enum ErrorBarEndStyle
    {
        Cap = 0,
        NoCap = 1,
    }

    /// <summary>
    /// Specifies the type of the error value.
    /// </summary>
    public enum ErrorValueType
    {
        Minus = 0,
        Plus = 1,
    }

    /// <summary>
    /// Specifies the fitting method of the trend line.
    /// </summary>
    public enum FitType
    {
        Linear = 0,
        Polynom = 1,
        Exponent = 2,
        Logarithmic = 3,
        Power = 4,
        Fourier = 5,
        /// <summary>
        /// Values from MinX onward describe constant lines at a data extreme or average rather than
        /// regression fits.
        /// </summary>
        MinX = 6,
        MinY = 7,
        MaxX = 8,
        MaxY = 9,
        AverageX = 10,
        AverageY = 11,
    }

    /// <summary>
    /// Specifies the type of the funnel chart.
    /// </summary>
    public enum FunnelChartType
    {
        Default = 0,
        Rectangle = 1,
    }

    /// <summary>
    /// Specifies how the size of a grid row or column is measured.
    /// </summary>
    public enum GridUnitType
    {
        Auto = 0,
        Pixel = 1,
        Star = 2,
    }

    /// <summary>
    /// Specifies the appearance of the histogram.
    /// </summary>
    public enum HistogramAppearance
    {
        /// <summary>
        /// Value 0 is the combined appearance, making it the default for an uninitialized field,
        /// not Histogram.
        /// </summary>
        Histogram = 1,
        FrequencyPolygon = 2,
        HistogramAndFrequencyPolygon = 0,
    }

    /// <summary>
    /// Specifies how the histogram bins are calculated.
    /// </summary>
    public enum HistogramBinning
    {
        Automatic = 0,
        BinWidth = 1,
        NumberOfBins = 2,
    }
}
