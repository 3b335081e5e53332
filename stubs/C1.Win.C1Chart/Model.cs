// Stand-in for the object model of the legacy 2D chart control of the component suite, which no
// part holds: chart groups with their series (x, y and y1 data bound by "Table.Column" or added
// by hand), axes, titles, legend, labels and settings. Only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;

namespace C1.Win.C1Chart
{
    public enum Chart2DTypeEnum { XYPlot, Step }
    public enum FormatEnum { GeneralNumber, DefaultDateTime, DefaultTime, DateLong, DateMMM, DateWeekDay, HourMinute, ShortDateMonth, MonthYear }
    public enum SymbolShapeEnum { None, Dot }
    public enum LinePatternEnum { Solid }
    public enum HighlightActivationEnum { None, SeriesSelect }
    public enum PlotElementEnum { Series }
    public enum CompassEnum { North, East }
    public enum LabelCompassEnum { North }
    public enum AttachMethodEnum { DataIndexY }
    public enum ScrollBarAppearanceEnum { XP }

    /// <summary>
    /// Values of one dimension of a series: added by hand, or read from the chart's data source
    /// through DataField ("Table.Column").
    /// </summary>
    public class ChartDataArray : Collection<object>
    {
        public string DataField { get; set; }

        internal double[] GetValues(object dataSource)
        {
            IList items = this;
            if (!string.IsNullOrEmpty(DataField))
            {
                var table = FindTable(dataSource, DataField, out string column);
                if (table == null || !table.Columns.Contains(column))
                    return new double[0];
                var list = new List<object>();
                foreach (DataRow row in table.Rows)
                    list.Add(row[column]);
                items = list;
            }
            var values = new double[items.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = C1.Chart.DataUtils.ToDouble(items[i]);
            return values;
        }

        static DataTable FindTable(object dataSource, string field, out string column)
        {
            int dot = field.LastIndexOf('.');
            column = dot >= 0 ? field.Substring(dot + 1) : field;
            string tableName = dot >= 0 ? field.Substring(0, dot) : null;
            if (dataSource is DataTable)
                return (DataTable)dataSource;
            var ds = dataSource as DataSet;
            if (ds == null)
                return null;
            return tableName != null && ds.Tables.Contains(tableName) ? ds.Tables[tableName] : ds.Tables.Count > 0 && tableName == null ? ds.Tables[0] : null;
        }
    }

    public class LineStyle
    {
        public LinePatternEnum Pattern { get; set; }
        public Color Color { get; set; } = Color.Empty;
        public int Thickness { get; set; } = 1;
    }

    public class SymbolStyle
    {
        public SymbolShapeEnum Shape { get; set; } = SymbolShapeEnum.Dot;
        public int Size { get; set; } = 5;
    }

    public class FillStyle
    {
        public Color Color1 { get; set; } = Color.Empty;
        public int OutlineThickness { get; set; } = 1;
        public Color OutlineColor { get; set; } = Color.Empty;
    }

    public class DataLabel
    {
        public bool Visible { get; set; }
    }

    public class ChartDataSeries
    {
        internal ChartDataSeries(ChartGroup group)
        {
            Group = group;
        }

        public ChartGroup Group { get; }
        public ChartDataArray X { get; } = new ChartDataArray();
        public ChartDataArray Y { get; } = new ChartDataArray();
        public ChartDataArray Y1 { get; } = new ChartDataArray();
        public LineStyle LineStyle { get; } = new LineStyle();
        public SymbolStyle SymbolStyle { get; } = new SymbolStyle();
        public FillStyle FillStyle { get; } = new FillStyle();
        public DataLabel DataLabel { get; } = new DataLabel();
        public bool LegendEntry { get; set; } = true;
        public string Label { get; set; } = "";
        public object Tag { get; set; }
    }

    public class ChartDataSeriesCollection : Collection<ChartDataSeries>
    {
        readonly ChartGroup _group;

        internal ChartDataSeriesCollection(ChartGroup group)
        {
            _group = group;
        }

        public ChartDataSeries AddNewSeries()
        {
            var s = new ChartDataSeries(_group);
            Add(s);
            return s;
        }
    }

    public class HighLight
    {
        public HighlightActivationEnum Activation { get; set; }
        public PlotElementEnum PlotElement { get; set; }
    }

    public class ChartData
    {
        readonly ChartGroup _group;

        internal ChartData(ChartGroup group)
        {
            _group = group;
            SeriesList = new ChartDataSeriesCollection(group);
        }

        public ChartDataSeriesCollection SeriesList { get; }
        public HighLight HighLight { get; } = new HighLight();

        public double MinX { get { return _group.Extent(true, true); } }
        public double MaxX { get { return _group.Extent(true, false); } }
    }

    public class ChartGroup
    {
        internal ChartGroup(C1Chart chart, int index)
        {
            Chart = chart;
            Index = index;
            ChartData = new ChartData(this);
        }

        internal C1Chart Chart { get; }
        internal int Index { get; }
        public Chart2DTypeEnum ChartType { get; set; }
        public bool Visible { get; set; } = true;
        public Color OutlineColor { get; set; }
        public ChartData ChartData { get; }

        internal Axis AxisY
        {
            get { return Index == 0 ? Chart.ChartArea.AxisY : Chart.ChartArea.AxisY2; }
        }

        internal double Extent(bool x, bool min)
        {
            double r = double.NaN;
            foreach (var s in ChartData.SeriesList)
            {
                foreach (var v in (x ? s.X : s.Y).GetValues(Chart.DataSource))
                {
                    if (!C1.Chart.DataUtils.IsValid(v))
                        continue;
                    if (double.IsNaN(r) || (min ? v < r : v > r))
                        r = v;
                }
            }
            return r;
        }

        /// <summary>
        /// Converts a point of the control to data values of this group's axes; false outside
        /// the plot area.
        /// </summary>
        public bool CoordToDataCoord(int x, int y, ref double dataX, ref double dataY)
        {
            var plot = Chart.PlotRect;
            if (!plot.Contains(x, y))
                return false;
            dataX = Chart.ChartArea.AxisX.ToData(x, plot);
            dataY = AxisY.ToData(y, plot);
            return true;
        }
    }

    public class ChartGroups
    {
        internal ChartGroups(C1Chart chart)
        {
            ChartGroupsCollection = new List<ChartGroup> { new ChartGroup(chart, 0), new ChartGroup(chart, 1) };
        }

        public List<ChartGroup> ChartGroupsCollection { get; }
        public ChartGroup this[int index] { get { return ChartGroupsCollection[index]; } }
        public ChartGroup Group1 { get { return this[1]; } }
    }

    public class AxisScrollBar
    {
        public bool Visible { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Scale { get; set; } = 1;
        public ScrollBarAppearanceEnum Appearance { get; set; }
        public StringAlignment Alignment { get; set; }
        public Dictionary<double, string> ScaleMenuItems { get; } = new Dictionary<double, string>();
    }

    public class Axis
    {
        double _min, _max;

        internal Axis(bool vertical)
        {
            Vertical = vertical;
        }

        internal bool Vertical { get; }
        public string Text { get; set; } = "";
        public bool AutoMin { get; set; } = true;
        public bool AutoMax { get; set; } = true;
        public FormatEnum AnnoFormat { get; set; }
        public bool Reversed { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

        /// <summary>
        /// Setting a limit turns its automatic choice off.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; AutoMin = false; }
        }

        public double Max
        {
            get { return _max; }
            set { _max = value; AutoMax = false; }
        }

        public void SetMinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }

        /// <summary>
        /// Sets the automatic limits from the data range: the range widened to whole major units.
        /// </summary>
        internal void Update(double dataMin, double dataMax)
        {
            if (!C1.Chart.DataUtils.IsValid(dataMin, dataMax))
            {
                dataMin = 0;
                dataMax = 1;
            }
            if (dataMin == dataMax)
            {
                dataMin -= 0.5;
                dataMax += 0.5;
            }
            double unit = Unit(dataMax - dataMin);
            if (AutoMin) _min = Math.Floor(dataMin / unit) * unit;
            if (AutoMax) _max = Math.Ceiling(dataMax / unit) * unit;
        }

        internal static double Unit(double range)
        {
            double raw = range / 6, pow = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / pow;
            return (f < 1.5 ? 1 : f < 3.5 ? 2 : f < 7.5 ? 5 : 10) * pow;
        }

        internal double ToPixel(double v, RectangleF plot)
        {
            double rel = _max > _min ? (v - _min) / (_max - _min) : 0;
            if (Reversed) rel = 1 - rel;
            return Vertical ? plot.Bottom - rel * plot.Height : plot.Left + rel * plot.Width;
        }

        internal double ToData(double p, RectangleF plot)
        {
            double rel = Vertical ? (plot.Bottom - p) / plot.Height : (p - plot.Left) / plot.Width;
            if (Reversed) rel = 1 - rel;
            return _min + rel * (_max - _min);
        }

        internal string Format(double v)
        {
            switch (AnnoFormat)
            {
                case FormatEnum.GeneralNumber: return v.ToString("G");
                case FormatEnum.DefaultDateTime: return DateTime.FromOADate(v).ToString("g");
                case FormatEnum.DefaultTime: return DateTime.FromOADate(v).ToString("t");
                case FormatEnum.DateLong: return DateTime.FromOADate(v).ToString("D");
                case FormatEnum.DateMMM: return DateTime.FromOADate(v).ToString("MMM");
                case FormatEnum.DateWeekDay: return DateTime.FromOADate(v).ToString("ddd");
                case FormatEnum.HourMinute: return DateTime.FromOADate(v).ToString("HH:mm");
                case FormatEnum.ShortDateMonth: return DateTime.FromOADate(v).ToString("dd.MM.");
                case FormatEnum.MonthYear: return DateTime.FromOADate(v).ToString("MM.yyyy");
            }
            return v.ToString();
        }
    }

    public class Area
    {
        public Axis AxisX { get; } = new Axis(false);
        public Axis AxisY { get; } = new Axis(true);
        public Axis AxisY2 { get; } = new Axis(true);
    }

    public class Title
    {
        public bool Visible { get; set; } = true;
        public string Text { get; set; } = "";
    }

    public class Legend
    {
        public bool Visible { get; set; }
        public CompassEnum Compass { get; set; } = CompassEnum.East;
    }

    public class ChartToolTip
    {
        public bool Enabled { get; set; }
        public PlotElementEnum PlotElement { get; set; }
    }

    public class Interaction
    {
        public bool Enabled { get; set; }
        public string RotateData { get; set; }
        public string ScaleData { get; set; }
        public string TranslationData { get; set; }
        public string ZoomData { get; set; }
    }

    public class AttachMethodData
    {
        public int GroupIndex { get; set; }
        public int SeriesIndex { get; set; }
        public int PointIndex { get; set; }
        public double Y { get; set; }
    }

    public class Label
    {
        public string Text { get; set; } = "";
        public LabelCompassEnum Compass { get; set; }
        public AttachMethodEnum AttachMethod { get; set; }
        public AttachMethodData AttachMethodData { get; } = new AttachMethodData();
        public bool Visible { get; set; } = true;
    }

    public class LabelsCollection : Collection<Label>
    {
        public Label AddNewLabel()
        {
            var l = new Label();
            Add(l);
            return l;
        }
    }

    public class ChartLabels
    {
        public LabelsCollection LabelsCollection { get; } = new LabelsCollection();
    }

    public class ShowTooltipEventArgs : EventArgs
    {
        public string TooltipText { get; set; }
    }

    public delegate void ShowTooltipEventHandler(object sender, ShowTooltipEventArgs e);
}
