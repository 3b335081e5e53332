using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    [Serializable]
    [DataContract]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial class RadarModel : ChartModel
    {
        public RadarModel()
            : base()
        { }
        /// <summary>
        /// The base constructor saves everything a ChartModel saves. The radar chart's own
        /// ChartType is read by property name into RadarChartType because its type is
        /// RadarChartType, not ChartType.
        /// </summary>
        public RadarModel(IRadarChart chart, bool serializeData = false)
            : base(chart, serializeData)
        {
            StartAngle = chart.StartAngle;
            Reversed = chart.Reversed;
            RadarChartType = chart.GetTypedProperty<RadarChartType>("ChartType");
        }

        /// <summary>
        /// Gets or sets the starting angle of the radar chart.
        /// </summary>
        [DataMember]
        public double StartAngle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to draw slices in a clockwise direction.
        /// </summary>
        [DataMember]
        public bool Reversed { get; set; }

        /// <summary>
        /// Gets or sets the radar chart type.
        /// </summary>
        [DataMember]
        public RadarChartType RadarChartType { get; set; }
        /// <summary>
        /// The inherited ChartType is never written for radar charts. The radar type is kept in
        /// RadarChartType instead.
        /// </summary>
        public override bool ShouldSerializeChartType()
        {
            return false;
        }

        /// <summary>
        /// Load the RadarModel to the RadarChart.
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="model"></param>
        public static void Load(IRadarChart chart, RadarModel model)
        {
            // ChartModel.Load runs first. ChartType is then set by name last, so the radar type is
            // the value that remains on the chart.
            ChartModel.Load(chart, model);
            chart.StartAngle = model.StartAngle;
            chart.SetProperty("Reversed", model.Reversed);
            chart.SetTypedProperty("ChartType", model.RadarChartType);
        }
    }
}
