// Written from its callers and implementers: the chart core's interface layer, which no part
// holds. Members are those the renderers call and the chart classes implement.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IStyleProvider
    {
        _Style GetStyle(string name = null);
        void SetStyle(_Style style, string name);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IRenderEngine
    {
        void SetFill(object fill);
        void SetStroke(object stroke);
        void SetStrokeThickness(double thickness);
        void SetStrokePattern(double[] pattern);
        void SetFont(object font);
        object SetOpacity(object brush, double opacity);
        void SetClipRect(_Rect? rect);
        void DrawLine(double x1, double y1, double x2, double y2);
        void DrawLines(double[] x, double[] y);
        void DrawPolygon(double[] x, double[] y);
        void DrawRect(double x, double y, double width, double height);
        void DrawEllipse(double x, double y, double width, double height);
        void DrawImage(object image, double x, double y, double width, double height);
        _Size MeasureString(string text);
        _Size MeasureString(string text, _Size availableSize);
        void DrawString(string text, _Point position);
        void DrawString(string text, _Rect layoutRect, TextWrapping wrapping);
        void DrawStringRotated(string text, _Point position, _Point rotationCenter, double angle);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IRenderEngine2 : IRenderEngine
    {
        void DrawPieSegment(double x, double y, double radius, double startAngle, double sweepAngle);
        void DrawDonutSegment(double x, double y, double radius, double innerRadius, double startAngle, double sweepAngle);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IRenderEngine3 : IRenderEngine2
    {
        void DrawBezier(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IChartBase : IPalette
    {
        string Header { get; }
        string Footer { get; }
        ILegend Legend { get; }
        _Margin GetMargin();
        void OnRendering(IRenderEngine engine, double width, double height);
        void OnRendered(IRenderEngine engine, double width, double height);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IChart : IChartBase, IStyleProvider
    {
        ChartType ChartType { get; }
        Stacking Stacking { get; }
        IAxis AxisX { get; }
        IAxis AxisY { get; }
        IList<ISeries> Series { get; }
        ChartSelectionMode SelectionMode { get; }
        ISeries SelectedSeries { get; }
        int SelectedIndex { get; }
        ISeries CreateSeries();
        List<IAxis> GetAxes();
        IList<IPlotArea> GetPlotAreas();
        object GetOption(string optionName);
        _Margin GetPlotMargin();
        _Rect GetPlotRect();
        List<object> GetXItems();
        IDataLabel DataLabel { get; }
        bool IsRotated();
        void OnRenderingData(IRenderEngine engine);
        bool OnLabelRendering(IRenderEngine engine, ref string text, ISeries series, int index, ref double x, ref double y);
        void OnLabelRendered(IRenderEngine engine, string text, ISeries series, int index, double x, double y);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ISeries : IStyleProvider
    {
        IChart Chart { get; set; }
        ChartType? ChartType { get; }
        string Name { get; }
        SeriesVisibility Visibility { get; }
        SymbolMarker SymbolMarker { get; }
        int SymbolSize { get; }
        int StackingGroup { get; }
        double[] GetValues(int dim);
        DataType GetDataType(int dim);
        IAxis AxisX { get; }
        IAxis AxisY { get; }
        string Binding { get; set; }
        string BindingX { get; set; }
        object DataSource { get; set; }
        IDataLabel DataLabel { get; }
        bool HasCustomSymbol { get; }
        object GetItem(int index);
        _Rect? GetDataRect(_Rect currentRect);
        int GetLegendItemLength();
        string GetLegendItemName(int index);
        string GetLegendItemGroup(int index);
        _Style GetLegendItemStyle(int index);
        object GetLegendItemImageSource(int index, ref _Size desiredSize);
        bool OnRendering(IRenderEngine engine);
        void OnRendered(IRenderEngine engine);
        bool OnSymbolRendering(IRenderEngine engine, int index, double x, double y);
        void OnSymbolRendered(IRenderEngine engine, int index, double x, double y);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ILegend
    {
        Position Position { get; }
        Orientation Orientation { get; }
        string Title { get; }
        TextWrapping TextWrapping { get; }
        int ItemMaxWidth { get; }
        bool Reversed { get; }
        _Size GetDesiredSize(IRenderEngine engine, double width, double height);
        Position GetPosition(double width, double height);
        int HitTest(double x, double y);
        void Render(IRenderEngine engine, Position position, _Rect rect);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IScrollableLegend
    {
        LegendScrollBars ScrollBars { get; }
        _Size ScrollBarSize { get; }
        int ScrollPosition { get; set; }
        void ShowScrollBar(_Rect rect, int min, int max, int largeChange);
        void HideScrollBar();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ILegendItemsProvider
    {
        ChartType GetChartType(int index);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPlotArea
    {
        string Name { get; }
        int Row { get; }
        int Column { get; }
        GridLength Width { get; }
        GridLength Height { get; }
        _Rect Rect { get; set; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ILegendLabelsProvider
    {
        List<string> GetLegendLabels();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPlotter
    {
        C1.Chart.HitTester HitTester { get; set; }
        _Rect AdjustLimits(_Rect dataRect, DataType? dataTypeX, DataType? dataTypeY);
        void PlotSeries(IRenderEngine engine, ISeries series);
        void AdjustLayout();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPalette
    {
        object GetColor(int index);
        double Alpha { get; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IMetricProvider
    {
        double GetMetric(string name);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IBrushConverter
    {
        string Convert(object brush);
        object ConvertBack(string s);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDataLabelProvider
    {
        bool IsDataLabel(DataPoint point);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDataLabel
    {
        IChartBase Chart { get; set; }
        string Content { get; }
        LabelPosition Position { get; }
        bool ConnectingLine { get; }
        int Offset { get; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPieDataLabel
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface INormalCurve
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IHistogramSeries
    {
        INormalCurve NormalCurve { get; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPieChart : IChartBase
    {
        ChartSelectionMode SelectionMode { get; }
        int SelectedIndex { get; }
        IPieDataLabel DataLabel { get; }
        object GetItem(int index);
        double GetSum();
        double[] GetValues();
        string[] GetNames();
        string[] GetLegendLabels();
        bool OnLabelRendering(IRenderEngine engine, ref string text, double centerX, double centerY, int index, double radius, double offset, double startAngle, double sweepAngle);
        void OnLabelRendered(IRenderEngine engine, string text, double centerX, double centerY, int index, double radius, double offset, double startAngle, double sweepAngle);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IMultiPieChart : IPieChart
    {
        int NGroups { get; }
        double[] GetValues(int index);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IRadarChart : IChart
    {
        _Point Center { get; }
        double Radius { get; }
        _Point Convert(_Point point);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ISunburst : IPieChart
    {
        TreeItem GetTreeItem(int index);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IWaterfall : IStyleProvider
    {
        object Start { get; }
        bool ShowTotal { get; }
        bool ShowIntermediateTotal { get; }
        bool ConnectorLines { get; }
        bool IsIntermediateTotal(int index);
        double[] GetYValues();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IBoxWhisker
    {
        int GetXItemCount();
        List<BoxData> GetBoxData();
        double GapWidth { get; }
        double GroupWidth { get; }
        bool ShowInnerPoints { get; }
        bool ShowMeanLine { get; }
        bool ShowMeanMarks { get; }
        bool ShowOutliers { get; }
    }

    /// <summary>
    /// The statistics of one box of a box-and-whisker series: Values holds the seven values a
    /// box shows (minimum, first quartile, median, third quartile, maximum, mean and count).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BoxData
    {
        public object Category { get; set; }
        public List<double> Data { get; set; } = new List<double>();
        public double Min { get; set; } = double.NaN;
        public double Max { get; set; } = double.NaN;
        public double Mean { get; set; } = double.NaN;
        public double Median { get; set; } = double.NaN;
        public double FirstQuartile { get; set; } = double.NaN;
        public double ThirdQuartile { get; set; } = double.NaN;
        public List<double> InnerPoints { get; set; } = new List<double>();
        public List<double> OutlierPoints { get; set; } = new List<double>();

        public double[] Values
        {
            get { return new[] { Min, FirstQuartile, Median, ThirdQuartile, Max, Mean, Data.Count }; }
        }

        public bool IsValid()
        {
            return Data.Count > 0 && DataUtils.IsValid(Min) && DataUtils.IsValid(Max);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ITreeMap
    {
        string[] GetLegendLabels();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAxisGroupProvider
    {
    }
}

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IHitArea
    {
        object Tag { get; set; }
        bool Contains(_Point pt);
        double Distance(_Point pt);
    }
}

namespace C1.Chart
{
    /// <summary>
    /// Marks a series that shows the distribution of its values (histograms).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDistributionSeries
    {
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDrawTiledImage
    {
        void DrawTiledImage(object image, double x, double y, double width, double height);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IDrawVerticalString
    {
        _Size MeasureVerticalString(string text);
        void DrawVerticalString(string text, _Point position);
    }

    /// <summary>
    /// Arguments of the chart's render events: the engine that draws.
    /// </summary>
    public class BaseRenderEventArgs : EventArgs
    {
        public BaseRenderEventArgs(IRenderEngine engine)
        {
            Engine = engine;
        }

        public IRenderEngine Engine { get; }
    }
}
