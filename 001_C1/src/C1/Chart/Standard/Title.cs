using _Font = C1.Chart.Standard._Font;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Renders the title for the chart.
    /// </summary>
    public class Title
    {
        /// <summary>
        /// Gets or sets the text of the title.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the title.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;

        /// <summary>
        /// Gets or sets a value indicating whether the title shows the border.
        /// </summary>
        public bool Border { get; set; }

        /// <summary>
        /// Gets the title style.
        /// </summary>
        public ChartStyle Style { get { return style; } }

        /// <summary>
        /// Gets the title border style.
        /// </summary>
        public ChartStyle BorderStyle { get { return borderStyle; } }

        /// <summary>
        /// Both styles are created once and exposed read-only, so callers edit them in place rather
        /// than replace them.
        /// </summary>
        ChartStyle style = new ChartStyle();
        ChartStyle borderStyle = new ChartStyle();
    }
}
