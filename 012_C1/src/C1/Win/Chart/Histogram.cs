/*
 * Supplies the histogram's named sub-styles. The frequency-polygon style repaints the series when
 * it is replaced. The style lookup routes the normal-curve and frequency-polygon names first and
 * falls back to the base series style for anything else.
 */
using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    public partial class Histogram
    {
        #region Object model
        /// <summary>
        /// Gets or sets the <see cref="FrequencyPolygonStyle"/> property.
        /// </summary>
        [C1Description("Histogram.FrequencyPolygonStyle", "Gets or sets the FrequencyPolygonStyle property.")]
        public ChartStyle FrequencyPolygonStyle
        {
            get
            {
                return _ofsStyle;
            }
            set
            {
                _ofsStyle = value;
                Invalidate();
            }
        }
        #endregion

        #region Overrides
        protected override _Style GetStyle(string name = null)
        {
            // A hidden normal curve, or one that yields no style, gives null rather than the base
            // style.
            if (name != null && name == "NormalCurve" && NormalCurve != null)
            {
                var s = ((IStyleProvider)NormalCurve).GetStyle(null);
                if (s != null && NormalCurve.Visible)
                    return s;
                return null;
            }
            if (name == "FrequencyPolygon" && FrequencyPolygonStyle!=null)
                return FrequencyPolygonStyle.ToStyle();

            return base.GetStyle(name);
        }
        #endregion
    }
}
