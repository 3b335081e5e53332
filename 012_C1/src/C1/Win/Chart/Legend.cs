using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    public partial class Legend
    {
        #region Object model
        /// <summary>
        /// Gets the legend style.
        /// </summary>
        [C1Description("Legend.Style", "Gets the legend style.")]
        public ChartStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets the legend group header style.
        /// </summary>
        [C1Description("Legend.GroupHeaderStyle", "Gets the legend group header style.")]
        public ChartStyle GroupHeaderStyle
        {
            get { return _groupHeaderStyle; }
        }

        /// <summary>
        /// Gets the legend title style.
        /// </summary>
        [C1Description("Legend.TitleStyle", "Gets the legend title style.")]
        public ChartStyle TitleStyle
        {
            get { return _titleStyle; }
        }

        public ChartStyle BorderStyle
        {
            get { return _borderStyle; }
        }
        #endregion
    }
}
