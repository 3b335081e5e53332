using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    public partial class NormalCurve
    {
        #region Object Model

        /// <summary>
        /// Gets or sets the visible of Normal Curve
        /// </summary>
        [C1Description("NormalCurve.Visible", "Gets or sets the visible of Normal Curve")]
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                OnPropertyChanged("Visible");
            }
        }

        /// <summary>
        /// Gets or sets the Curve line style.
        /// </summary>
        [C1Description("NormalCurve.LineStyle", "Gets or sets the Curve line style.")]
        public ChartStyle LineStyle
        {
            get => _lineStyle;
            set
            {
                _lineStyle = value;
                OnPropertyChanged("LineStyle");
            }
        }
        #endregion
    }
}
