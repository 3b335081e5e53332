/*
 * Exposes the radar chart type as a nullable, overridable property. Assigning a different value
 * invalidates the series so it is redrawn with the new type, while assigning the current value
 * again does nothing.
 */
using System;
using C1.Chart;
using C1.Win.Chart.Localization;
namespace C1.Win.Chart
{
    public partial class RadarSeries
    {
        #region Object model     
        /// <summary>
        /// Gets or sets the chart type.
        /// </summary>
        [C1Description("RadarSeries.ChartType", "Gets or sets the chart type.")]
        public virtual RadarChartType? ChartType
        {
            get { return _chartType; }
            set
            {
                if(_chartType != value)
                {
                    _chartType = value;
                    Invalidate();
                }                
            }
        }
        #endregion
    }
}
