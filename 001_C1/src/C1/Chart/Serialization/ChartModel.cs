using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class ChartModel : ChartBaseModel
    {
        public ChartModel()
            : base()
        { }
        public ChartModel(IChart chart, bool serializeData = false)
            : base(chart)
        {
            // The base constructor has already copied the shared settings. This copies the
            // chart-level settings that Load writes back.
            this.ChartType = chart.ChartType;
            this.Stacking = chart.Stacking;
            this.Rotated = chart.GetTypedProperty<bool>("Rotated");
            this.BindingX = chart.GetTypedProperty<string>("BindingX");
            this.Binding = chart.GetTypedProperty<string>("Binding");

            // Data is saved only when serializeData is true and the chart's DataSource is not
            // null. This block comes after BindingX and Binding are assigned because GetBindings
            // reads those model properties, not the chart.
            if (serializeData && chart.GetTypedProperty<object>("DataSource") is {} dataSource)
            {
                var bindings = GetBindings(chart);
                DataSource = new DataSourceModel(dataSource, bindings);
            }

            Series = new List<SeriesModel>();
            foreach (var series in chart.Series)
            {
                Series.Add(CreateSeriesModel(series, serializeData));
            }
            Axes = new List<AxisModel>();
            // Axis order matters. Load maps the first two entries onto the chart's AxisX and
            // AxisY, and series refer to axes by their index in this list.
            foreach (var axis in chart.GetAxes())
            {
                Axes.Add(new AxisModel(axis));
            }
            this.Options = new OptionsModel(chart);

            this.DataLabel = new DataLabelModel(chart.DataLabel, chart);
        }

        /// <summary>
        /// Collects the property names read from the chart's own data source: BindingX first, then
        /// each comma-separated Binding entry with empty entries dropped, then the bindings of
        /// series that have no data source of their own. Example: BindingX "Date" and Binding
        /// "Sales,,Cost" give ["Date","Sales","Cost"]. Duplicates are kept here and removed by
        /// DataSourceModel.
        /// </summary>
        List<string> GetBindings(IChart chart)
        {
            var bindings = new List<string>();

            if (!string.IsNullOrEmpty(BindingX))
            {
                bindings.Add(BindingX);
            }
            if (!string.IsNullOrEmpty(Binding))
            {
                var measures = Binding.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (measures.Length > 0)
                {
                    bindings.AddRange(measures);
                }
            }

            foreach (var ser in chart.Series)
            {
                if (ser.DataSource == null)
                {
                    //if the data source of the series is null, the series should share the data source of the chart.
                    var serBindings = CombineValues(ser.BindingX, ser.Binding);
                    bindings.AddRange(serBindings);
                }
            }
            return bindings;
        }

        /// <summary>
        /// Derived series kinds are tested before the plain SeriesModel fallback. A new kind needs
        /// its own branch here and an XmlArrayItem on Series, or it is saved as a plain
        /// SeriesModel.
        /// </summary>
        SeriesModel CreateSeriesModel(ISeries series, bool serializeData)
        {
            if (series is IErrorBar errorBar)
            {
                return new ErrorBarModel(errorBar, serializeData);
            }
            else if (series is ITrendLine trendLine)
            {
                return new TrendLineModel(trendLine, serializeData);
            }
            else if (series is IBoxWhisker boxWhisker)
            {
                return new BoxWhiskerModel(boxWhisker, serializeData);
            }
            else if (series is IBreakEven breakEven)
            {
                return new BreakEvenModel(breakEven, serializeData);
            }
            else if (series is IWaterfall waterfall)
            {
                return new WaterfallModel(waterfall, serializeData);
            }
            else if (series is IHistogramSeries histogram)
            {
                return new HistogramModel(histogram, serializeData);
            }
            else    //default
            {
                return new SeriesModel(series, serializeData);
            }
        }

        /// <summary>
        /// Gets or sets the type of this chart.
        /// </summary>
        [DataMember]
        public ChartType ChartType { get; set; }
        /// <summary>
        /// XmlSerializer finds ShouldSerialize* methods by name, so Column is left out of the XML.
        /// The method is virtual so RadarModel can suppress ChartType entirely.
        /// </summary>
        public virtual bool ShouldSerializeChartType()
        {
            return this.ChartType != ChartType.Column;
        }

        /// <summary>
        /// Gets or sets the <see cref="Stacking"/> option for this chart.
        /// </summary>
        [DataMember]
        public Stacking Stacking { get; set; }
        /// <summary>
        /// Stacking.None is left out of the XML.
        /// </summary>
        public bool ShouldSerializeStacking()
        {
            return this.Stacking != Stacking.None;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to draw the categories on the y-axis.
        /// </summary>
        [DataMember]
        public bool Rotated { get; set; }

        /// <summary>
        /// Gets or sets the collection of series model.
        /// </summary>
        [DataMember]
        [XmlArray]
        [XmlArrayItem(Type = typeof(SeriesModel))]
        [XmlArrayItem(Type = typeof(ErrorBarModel))]
        [XmlArrayItem(Type = typeof(TrendLineModel))]
        [XmlArrayItem(Type = typeof(BoxWhiskerModel))]
        [XmlArrayItem(Type = typeof(BreakEvenModel))]
        [XmlArrayItem(Type = typeof(WaterfallModel))]
        [XmlArrayItem(Type = typeof(HistogramModel))]
        public List<SeriesModel> Series { get; set; }

        /// <summary>
        /// Gets or sets the collection of axis model.
        /// </summary>
        [DataMember]
        public List<AxisModel> Axes { get; set; }

        /// <summary>
        /// Gets or sets how to show data label.
        /// </summary>
        [DataMember]
        public DataLabelModel DataLabel { get; set; }

        /// <summary>
        /// Gets or sets the name of the property in the ItemsSource to use as the X axis value.
        /// </summary>
        [DataMember]
        public string BindingX { get; set; }

        /// <summary>
        /// Gets or sets a string containing a comma-separated list of property names from the 
        /// ItemsSource to use for Y axis values.
        /// </summary>
        [DataMember]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the options model of this chart, which hold the mutiple settings.
        /// </summary>
        [DataMember]
        public OptionsModel Options { get; set; }

        /// <summary>
        /// Gets or sets the data source which the data models of all the series bind to.
        /// </summary>
        [DataMember]
        public DataSourceModel DataSource { get; set; }

        /// <summary>
        /// Loads the settings from a given chart model.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="model"></param>
        public static void Load(IChart chart, ChartModel model)
        {
            // Shared base settings are applied before the chart-specific ones.
            ChartBaseModel.Load(chart, model);

            chart.ChartType = model.ChartType;
            chart.Stacking = model.Stacking;
            chart.SetProperty("Rotated", model.Rotated);
            chart.SetProperty("Binding", model.Binding);
            chart.SetProperty("BindingX", model.BindingX);

            // The first two saved axes go onto the chart's own AxisX and AxisY. Extra ones become
            // new axes that are reachable only through series. Example: 4 saved axes give AxisX,
            // AxisY and new axes at indexes 2 and 3.
            var axes = new List<IAxis>() { chart.AxisX, chart.AxisY };
            for (int i = 2; i < model.Axes.Count; i++)
            {
                axes.Add(new C1.Chart.Standard.Axis());
            }

            for (int i = 0; i < model.Axes.Count; i++)
            {
                AxisModel.Load(axes[i], model.Axes[i]);
            }

            var serList = new List<ISeries>();
            foreach (var ser in model.Series)
            {
                var newSerie = ser.BuildChartSeries(chart);
                if (newSerie == null) continue;
                serList.Add(newSerie);
                // Only a positive index inside the axes list is applied. An index of 0 or one out
                // of range leaves the axis the built series already has.
                if (ser.XAxisIndex > 0 && ser.XAxisIndex < axes.Count)
                {
                    newSerie.SetProperty("AxisX", axes[ser.XAxisIndex]);
                }
                if (ser.YAxisIndex > 0 && ser.YAxisIndex < axes.Count)
                {
                    newSerie.SetProperty("AxisY", axes[ser.YAxisIndex]);
                }
            }
            // The whole series collection is replaced in one assignment instead of being edited in
            // place.
            chart.Series = serList;

            OptionsModel.Load(chart, model.Options);

            DataLabelModel.Load(chart, chart.DataLabel, model.DataLabel);

            // The data source is assigned last, after bindings, axes and series have been
            // restored.
            if (model.DataSource != null)
            {
                chart.SetProperty("DataSource", model.DataSource.RestoreDataSource());
            }
        }
    }
}
