using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    #region PieModel
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class PieModel : ChartBaseModel
    {
        public PieModel()
            : base()
        { }

        /// <summary>
        /// Creates a PieModel Object base on the given chart.
        /// </summary>
        /// <param name="chart">Any IPieChart instance.</param>
        /// <param name="serializeData">Whether or not serialize the DataSource.</param>
        public PieModel(IPieChart chart, bool serializeData = false)
            : base(chart)
        {
            // The base constructor has already copied the shared settings. These are the
            // pie-specific values that Load writes back.
            InnerRadius = chart.InnerRadius;
            Offset = chart.Offset;
            StartAngle = chart.StartAngle;
            Reversed = chart.Reversed;
            Binding = chart.GetTypedProperty<string>("Binding");
            BindingName = chart.GetTypedProperty<string>("BindingName");
            DataLabel = new PieDataLabelModel(chart.DataLabel, chart);

            // Data is saved only when requested, the chart's DataSource is not null and at least
            // one binding is set. This runs after Binding and BindingName are assigned because
            // GetBindings reads them. Sunburst charts also pass their ChildItemsPath so nested
            // rows are saved. Other pies pass null and get flat rows.
            if (serializeData && chart.GetTypedProperty<object>("DataSource") is {} dataSource)
            {
                var bindings = GetBindings();
                if (bindings.Count > 0)
                {
                    var childItemsPath = (chart as ISunburst)?.GetTypedProperty<string>("ChildItemsPath");
                    DataSource = new DataSourceModel(dataSource, bindings, childItemsPath);
                }
            }
        }

        /// <summary>
        /// BindingName comes first, then each comma-separated Binding entry with empty entries
        /// dropped. Example: BindingName "Country" and Binding "Sales,Cost" give
        /// ["Country","Sales","Cost"].
        /// </summary>
        List<string> GetBindings()
        {
            var bindings = new List<string>();

            if (!string.IsNullOrEmpty(BindingName))
            {
                bindings.Add(BindingName);
            }
            if (!string.IsNullOrEmpty(Binding))
            {
                var measures = Binding.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (measures.Length > 0)
                {
                    bindings.AddRange(measures);
                }
            }
            return bindings;
        }

        /// <summary>
        /// Gets or sets the inner radius of the chart.
        /// </summary>
        [DataMember]
        public double InnerRadius { get; set; }

        /// <summary>
        /// Gets or sets offset of the pie chart.
        /// </summary>
        [DataMember]
        public double Offset { get; set; }

        /// <summary>
        /// Gets or sets the starting angle of the first slice of the pie chart.
        /// </summary>
        [DataMember]
        public double StartAngle { get; set; }

        /// <summary>
        /// Gets or sets the data label of the pie chart.
        /// </summary>
        [DataMember]
        public PieDataLabelModel DataLabel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to draw the chart slices in a reverse way.
        /// </summary>
        [DataMember]
        public bool Reversed { get; set; }

        /// <summary>
        /// Gets or sets a string containing a comma-separated list of property names from the 
        /// ItemsSource to use for pie sectors values.
        /// </summary>
        [DataMember]
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the name of the property in the ItemsSource  to use for the pie sectors names.
        /// </summary>
        [DataMember]
        public string BindingName { get; set; }

        /// <summary>
        /// Saved rows of the pie's data source. This is null when data was not serialized or no
        /// binding was set.
        /// </summary>
        [DataMember]
        public DataSourceModel DataSource { get; set; }

        /// <summary>
        /// Load the PieModel to the PieChart.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="model"></param>
        public static void Load(IPieChart chart, PieModel model)
        {
            // Shared base settings are applied before the pie-specific ones.
            ChartBaseModel.Load(chart, model);

            chart.SetProperty("InnerRadius", model.InnerRadius);
            chart.SetProperty("Offset", model.Offset);
            chart.SetProperty("StartAngle", model.StartAngle);
            chart.SetProperty("Reversed", model.Reversed);
            chart.SetProperty("Binding", model.Binding);
            chart.SetProperty("BindingName", model.BindingName);

            // A null DataLabel is handled inside Load by falling back to default label settings.
            PieDataLabelModel.Load(chart, model.DataLabel);

            // A SunburstModel supplies its ChildItemsPath so nested rows are rebuilt under that
            // key. A plain PieModel passes null and gets flat rows.
            if (model.DataSource != null)
            {
                var childItemsPath = (model as SunburstModel)?.ChildItemsPath;
                chart.SetProperty("DataSource", model.DataSource.RestoreDataSource(childItemsPath));
            }
        }
    }
    #endregion PieModel

    #region PieLabelModel
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class PieDataLabelModel : DataLabelBaseModel
    {
        public PieDataLabelModel()
        { }
        /// <summary>
        /// The style keys "_" and "_Border" match those used by Load. dataLabel must implement
        /// IStyleProvider, or the cast throws InvalidCastException.
        /// </summary>
        public PieDataLabelModel(IPieDataLabel dataLabel, IPieChart pieChart)
        {
            Border = dataLabel.Border;
            ConnectingLine = dataLabel.ConnectingLine;
            Offset = dataLabel.Offset;
            Content = dataLabel.Content;
            Position = dataLabel.Position;

            Style = ((IStyleProvider)dataLabel).GetStyle("_").StyleToString(pieChart, pieChart as IFontConverter);
            BorderStyle = ((IStyleProvider)dataLabel).GetStyle("_Border").StyleToString(pieChart, null);
        }

        /// <summary>
        /// Gets or sets a value determines the position relative to the pie chart.
        /// </summary>
        [DataMember]
        public PieLabelPosition Position { get; set; }
        /// <summary>
        /// Auto is omitted from the XML.
        /// </summary>
        public bool ShouldSerializePosition()
        {
            return Position != PieLabelPosition.Auto;
        }

        /// <summary>
        /// A null model falls back to a fresh PieDataLabelModel, which resets the label to default
        /// settings.
        /// </summary>
        public static void Load(IPieChart chart, PieDataLabelModel pieDataLabelModel)
        {
            var dataLabel = chart.DataLabel;
            if (pieDataLabelModel == null)
            {
                pieDataLabelModel = new PieDataLabelModel();
            }

            dataLabel.Border = pieDataLabelModel.Border;
            dataLabel.ConnectingLine = pieDataLabelModel.ConnectingLine;
            dataLabel.Content = pieDataLabelModel.Content;
            dataLabel.Offset = pieDataLabelModel.Offset;
            dataLabel.Position = pieDataLabelModel.Position;

            dataLabel.SetStyle(pieDataLabelModel.Style.StyleFromString(chart as IFontConverter), "_");
            dataLabel.SetStyle(pieDataLabelModel.BorderStyle.StyleFromString(null), "_Border");
        }
    }
    #endregion PieLabelModel
}
