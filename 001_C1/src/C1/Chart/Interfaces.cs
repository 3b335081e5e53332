/*
 * Declares the contracts through which chart code reaches animated charts, animated pie charts,
 * axis lists and single axes, without fixing how any of them is implemented. IAxis extends
 * IStyleProvider and gathers, in one interface, value conversion, layout and rendering, limit
 * updates, label formatting and axis grouping settings. IAxis2 extends it with margins, title
 * angle, a formatter and limit rounding, and IAxisGroupHeaderProvider extends IAxisGroupProvider
 * with a header for each group level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// Represents a chart that supports animation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAnimatedChart : IChart
    {
        /// <summary>
        /// Takes the axis type and the series along with the values, so one chart can transform
        /// values differently for each series and each axis direction.
        /// </summary>
        double[] TransformValues(double[] values, AxisType atype, ISeries ser);
        bool IsAnimating { get; }
        double Progress { get; }
        ISeries[] GetSeries();
        object DataSource { get; }
        bool AnimateAxes { get; }
        bool IsVisible(ISeries ser);
    }

    /// <summary>
    /// Represents a pie chart that supports animation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAnimatedPieChart : IPieChart
    {
        bool IsAnimating { get; }
        double Progress { get; }
        object DataSource { get; }
        /// <summary>
        /// Returns nothing, so whatever the transform changes has to be applied to the slice object
        /// passed in.
        /// </summary>
        void Transform(PieSlice slice);
        double[] TransformValues(double[] values);
    }

    /// <summary>
    /// Provides the list of the chart axes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAxesProvider
    {
        List<IAxis> GetAxes();
    }

    /// <summary>
    /// Represents a chart axis.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAxis : IStyleProvider
    {
        double Convert(double val);
        double ConvertBack(double val);
        Position Position { get; }
        AxisType AxisType { get; }
        double Origin { get; }
        bool Reversed { get; }
        bool Labels { get; }
        TickMark MajorTickMarks { get; }
        bool MajorGrid { get; }
        double MajorUnit { get; }
        TickMark MinorTickMarks { get; }
        bool MinorGrid { get; }
        double MinorUnit { get; }
        double LogBase { get; }
        bool AxisLine { get; }
        AxisLabelAlignment LabelAlignment { get; }
        double LabelAngle { get; }
        double Min { get; }
        double Max { get; }
        /// <summary>
        /// Declared as methods beside the Min and Max properties, so every implementer supplies
        /// both pairs; the interface itself does not tie their results together.
        /// </summary>
        double GetMin();
        double GetMax();
        string Format { get; }
        string Title { get; }
        int StaggeredLines { get; }
        OverlappingLabels OverlappingLabels { get; }
        double GetHeight(IRenderEngine engine, double maxWidth);
        /// <summary>
        /// Unlike most axis members, AnnoSize, HasOrigin, DesiredSize and Chart are settable
        /// through the interface, so callers can write these values back into the axis.
        /// </summary>
        _Size AnnoSize { get; set; }
        bool HasOrigin { get; set; }
        _Size DesiredSize { get; set; }
        IChart Chart { get; set; }
        _Rect Rect { get; }
        void Layout(_Rect axisRect, _Rect plotRect);
        void Render(IRenderEngine engine);
        void RenderPolar(IRenderEngine engine, IRadarChart radarChart);
        /// <summary>
        /// dataType is nullable, and labels and values default to null, so a caller that passes
        /// only the data range hands null for both lists.
        /// </summary>
        void UpdateActualLimits(DataType? dataType, double dataMin, double dataMax, List<string> labels = null, List<double> values = null);
        string FormatValue(double value);
        /// <summary>
        /// Both delegates take three doubles and return one double.
        /// </summary>
        void SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack);
        Dictionary<double, string> CustomLabels { get; set; }
        List<double> GetValues();
        IEnumerable ItemsSource { get; }
        string Binding { get; }
        string PlotAreaName { get; }
        void SetChartType(ChartType? type);
        /// <summary>
        /// All group settings here are settable through the interface, including the provider,
        /// while the group style goes through the GetGroupStyle and SetGroupStyle pair.
        /// </summary>
        string GroupNames { get; set; }
        string GroupItemsPath { get; set; }
        AxisGroupSeparator GroupSeparator { get; set; }
        IAxisGroupProvider GroupProvider { get; set; }
        AxisLabelAlignment GroupTitleAlignment { get; set; }
        _Style GetGroupStyle();
        void SetGroupStyle(_Style style);
        int GroupVisibilityLevel { get; set; }
        int TickLength { get; set; }
        bool LabelMin { get; set; }
        bool LabelMax { get; set; }
        TimeUnits TimeUnit { get; set; }
    }

    /// <summary>
    /// Represents a chart axis with extended settings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAxis2 : IAxis
    {
        bool RoundLimits { get; }
        ICustomFormatter Formatter { get; }
        double TitleAngle { get; }
        double MarginLeft { get; }
        double MarginRight { get; }
        double MarginTop { get; }
        double MarginBottom { get; }
        bool HasHeader { get; }
    }

    /// <summary>
    /// Provides axis groups with headers for each level.
    /// </summary>
    public interface IAxisGroupHeaderProvider : IAxisGroupProvider
    {
        /// <summary>
        /// Returns the header text for the given group level.
        /// </summary>
        string GetHeader(int level);
    }
}
