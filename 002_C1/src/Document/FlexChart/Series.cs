/*
 * SeriesColumn pairs one array of values with its DataType. A Series holds a list of these along
 * with name, chart type, visibility, symbol settings and three ChartStyles, and serves them to the
 * chart engine through ISeries: values and data types by column index, styles by name. When a
 * TrendLineCalculator is set, GetValues returns that calculator's output, computed from columns 0
 * and 1, instead of the raw columns. SeriesCollection lets the engine treat the owned Series list
 * as IList<ISeries> by casting on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using C1.Chart;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// The position of a SeriesColumn in Series.Columns is the valueIndex that ISeries.GetValues
    /// and GetDataType use to reach it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SeriesColumn
    {
        private DataType _dataType;
        private double[] _values;

        public DataType DataType { get { return _dataType; } set { _dataType = value; } }
        public double[] Values { get { return _values; } set { _values = value; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Series : OwnedObject, ISeries
    {
        /// <summary>
        /// The chart type starts as null, the nullable "none" value, so a new series carries no
        /// chart type of its own.
        /// </summary>
        public Series()
        {
            _chartType = None;
        }

        const SeriesVisibility DefaultVisibility = SeriesVisibility.Visible;
        /// <summary>
        /// Stored in the unit ChartBase.ToPixels converts from; ISeries.SymbolSize reports the
        /// rounded pixel equivalent.
        /// </summary>
        const double DefaultSymbolSize = 150;
        const SymbolMarker DefaultSymbolMarker = SymbolMarker.Auto;
        static readonly ChartType? None = null;

        #region Public fields
        private string _name;
        private ChartType? _chartType;
        private SeriesVisibility _visibility;
        private double _symbolSize = DefaultSymbolSize;
        private SymbolMarker _symbolMarker;
        public override object CreateSame()
        {
            return new Series();
        }

        /// <summary>
        /// Copies name, chart type, visibility, symbol settings, the three styles (field by field
        /// into this object's own ChartStyle instances) and the hyperlink reference. Columns and
        /// TrendLineCalculator are left as they are on this instance, and a source that is not a
        /// Series is ignored.
        /// </summary>
        public override void AssignFrom(object source)
        {
            Series srcObj = source as Series;
            if (srcObj == null) return;
            _name = srcObj._name;
            _chartType = srcObj._chartType;
            _visibility = srcObj._visibility;
            _symbolSize = srcObj._symbolSize;
            _symbolMarker = srcObj._symbolMarker;
            _style.AssignFrom(srcObj._style);
            _altStyle.AssignFrom(srcObj._altStyle);
            _symbolStyle.AssignFrom(srcObj._symbolStyle);
            _hyperlink = srcObj._hyperlink;

        }


        private ChartStyle _style = new ChartStyle();
        private ChartStyle _altStyle = new ChartStyle();
        private ChartStyle _symbolStyle = new ChartStyle();
        /// <summary>
        /// In the trend-line path of GetValues, column 0 is read as the Y values and column 1 as
        /// the X values.
        /// </summary>
        private List<SeriesColumn> _seriesColumns = new List<SeriesColumn>();

        #endregion Public fields

        #region Properties
        public SeriesCollection Owner
        {
            get
            {
                return (SeriesCollection)base.Owner;
            }
            internal set
            {
                base.Owner = value;
            }
        }
        /// <summary>
        /// Walks series to SeriesCollection to the collection's owner and casts that to Chart. It
        /// returns null when the series is in no collection or the collection has no owner.
        /// </summary>
        public Chart Chart
        {
            get
            {
                if (Owner == null)
                {
                    return null;
                }
                return (Chart)(Owner.Owner);
            }
        }
        public string Text
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public ChartType? ChartType
        {
            get
            {
                return _chartType;
            }
            set
            {
                _chartType = value;
            }
        }

        public SeriesVisibility Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }

        public double SymbolSize
        {
            get
            {
                return _symbolSize;
            }
            set
            {
                _symbolSize = value;
            }
        }

        public SymbolMarker SymbolMarker
        {
            get
            {
                return _symbolMarker;
            }
            set
            {
                _symbolMarker = value;
            }
        }


        public ChartStyle Style { get { return _style; } }
        public ChartStyle AltStyle { get { return _altStyle; } }
        public ChartStyle SymbolStyle { get { return _symbolStyle; } }
        /// <summary>
        /// Copied by reference in AssignFrom, so two series can share one hyperlink object.
        /// </summary>
        public C1Hyperlink Hyperlink { get => _hyperlink; set => _hyperlink = value; }

        public List<SeriesColumn> Columns
        {
            get
            {
                return _seriesColumns;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public TrendLineCalculator TrendLineCalculator { get; set; }
        
        private C1Hyperlink _hyperlink;
        #endregion Properties
        #region interface implementation
        /// <summary>
        /// Every series reports stacking group 0, and assigned values are discarded.
        /// </summary>
        int ISeries.StackingGroup
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        ChartType? ISeries.ChartType
        {
            get
            {
                return _chartType;
            }
            set
            {
                _chartType = value;
            }
        }
        SeriesVisibility ISeries.Visibility
        {
            get
            {
                return _visibility;
            }
            set
            {
                _visibility = value;
            }
        }
        string ISeries.Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        string ISeries.LegendGroup
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// No data label or per-series axes are supplied through the interface; each of these
        /// getters returns null.
        /// </summary>
        IDataLabel ISeries.DataLabel { get { return null; } }

        IAxis ISeries.AxisX { get { return null; } }
        IAxis ISeries.AxisY { get { return null; } }
        IChart ISeries.Chart { get { return Chart; } set { throw new NotImplementedException(); } }
        /// <summary>
        /// Converts between the stored unit and integer pixels. Setting 12 stores FromPixels(12),
        /// and reading it back rounds ToPixels of that value, so whole-pixel values survive the
        /// round trip up to rounding.
        /// </summary>
        int ISeries.SymbolSize { get { return (int)Math.Round(ChartBase.ToPixels(_symbolSize)); } set { _symbolSize = ChartBase.FromPixels(value); } }
        SymbolMarker ISeries.SymbolMarker { get { return _symbolMarker; } set { _symbolMarker = value; } }
        bool ISeries.HasCustomSymbol { get { return false; } }
        object ISeries.DataSource { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        string ISeries.Binding { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        string ISeries.BindingX { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }

        /// <summary>
        /// Trend mode takes priority over the raw columns whenever a calculator is set. Calculate
        /// runs again on every call, so asking for indices 0 and 1 runs it twice. Index 0 returns
        /// the calculated Y values, index 1 the X values, and any other index returns null.
        /// </summary>
        double[] ISeries.GetValues(int valueIndex)
        {
            if (TrendLineCalculator != null)
            {
                // X comes from column 1 only when at least two columns exist and Y from column 0
                // when at least one exists. With a single column, Calculate receives null for X.
                var x = _seriesColumns.Count >= 0 && 1 < _seriesColumns.Count ? _seriesColumns[1].Values : null;
                var y = _seriesColumns.Count >= 0 && 0 < _seriesColumns.Count ? _seriesColumns[0].Values : null;
                TrendLineCalculator.Calculate(x, y);
                if (valueIndex == 0)
                {
                    return TrendLineCalculator.YVals;
                }
                else if(valueIndex == 1)
                {
                    return TrendLineCalculator.XVals;
                }
                return null;
            }
            // Without a calculator, an index at or past the end of the list gives null. A negative
            // index is not checked and reaches the List indexer, which throws
            // ArgumentOutOfRangeException.
            if (_seriesColumns.Count < 0 || valueIndex >= _seriesColumns.Count) return null;
            return _seriesColumns[valueIndex].Values;
        }
        /// <summary>
        /// Reports the column's own DataType even in trend mode, and DataType.Object for an index
        /// past the end.
        /// </summary>
        DataType ISeries.GetDataType(int valueIndex)
        {
            if (_seriesColumns.Count < 0 || valueIndex >= _seriesColumns.Count) return DataType.Object;
            return _seriesColumns[valueIndex].DataType;
        }
        object ISeries.GetItem(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// These rendering hooks do no work: the two returning bool always give true, and the other
        /// two are empty.
        /// </summary>
        bool ISeries.OnSymbolRendering(IRenderEngine engine, int index, double x, double y)
        {
            return true;
        }
        void ISeries.OnSymbolRendered(IRenderEngine engine, int index, double x, double y)
        {
        }
        bool ISeries.OnRendering(IRenderEngine engine)
        {
            return true;
        }
        void ISeries.OnRendered(IRenderEngine engine)
        {
        }
        /// <summary>
        /// The legend shows exactly one item per series, because GetLegendItemLength returns 1.
        /// That item is named after the series whatever the index, has no group or image, and uses
        /// the main style through GetStyle(null).
        /// </summary>
        string ISeries.GetLegendItemName(int index)
        {
            return _name;
        }
        string ISeries.GetLegendItemGroup(int index)
        {
            return string.Empty;
        }
        object ISeries.GetLegendItemImageSource(int index, ref _Size size)
        {
            return null;
        }
        _Style ISeries.GetLegendItemStyle(int index)
        {
            return ((IStyleProvider)this).GetStyle(null);
        }
        int ISeries.GetLegendItemLength()
        {
            return 1;
        }
        _Rect? ISeries.GetDataRect(_Rect boudingRect)
        {
            return null;
        }

        /// <summary>
        /// The name "AltStyle" gives null when the alternate style has neither fill nor stroke
        /// color set; IsEmpty ignores width, font and pattern, so an alt style with only
        /// StrokeWidth changed still counts as empty. Otherwise the alt style is combined with the
        /// main style. "Symbol" returns the symbol style alone, without combining it, and any other
        /// name returns the main style.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            if (name == "AltStyle")
            {
                if (AltStyle == null || AltStyle.IsEmpty()) return null;
                return AltStyle.ToLibraryStyle().Combine(Style.ToLibraryStyle(), false);
            }
            if (name == "Symbol")
            {
                return SymbolStyle.ToLibraryStyle();
            }
            return Style.ToLibraryStyle();
        }
        void IStyleProvider.SetStyle(_Style style, string name)
        {
            throw new NotImplementedException();
        }
        #endregion
    }

    /// <summary>
    /// Each ISeries argument is cast to Series, so in Add, Insert or the indexer setter an
    /// implementation of ISeries that is not a Series throws InvalidCastException, while null
    /// passes through the cast.
    /// </summary>
    public class SeriesCollection : OwnedCollection<Series>, IList<ISeries>
    {
        ISeries IList<ISeries>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = (Series) value;
            }
        }

        int ICollection<ISeries>.Count
        {
            get
            {
                return this.Count;
            }
        }
        bool ICollection<ISeries>.IsReadOnly
        {
            get
            {
                return false;
            }
        }

        void ICollection<ISeries>.Add(ISeries item)
        {
            Add((Series)item);
        }

        void ICollection<ISeries>.Clear()
        {
            Clear();
        }
        bool ICollection<ISeries>.Contains(ISeries item)
        {
            return Contains((Series)item);
        }
        /// <summary>
        /// Writes Count items starting at arrayIndex without checking the array's length first; an
        /// array that is too short throws IndexOutOfRangeException partway through the copy, after
        /// earlier items have been written.
        /// </summary>
        void ICollection<ISeries>.CopyTo(ISeries[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
            {
                array[i + arrayIndex] = this[i];
            }
        }
        IEnumerator<ISeries> IEnumerable<ISeries>.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        int IList<ISeries>.IndexOf(ISeries item)
        {
            return IndexOf((Series)item);
        }
        void IList<ISeries>.Insert(int index, ISeries item)
        {
            Insert(index, (Series)item);
        }
        bool ICollection<ISeries>.Remove(ISeries item)
        {
            return Remove((Series)item);
        }
        void IList<ISeries>.RemoveAt(int index)
        {
            RemoveAt(index);
        }
    }
}
