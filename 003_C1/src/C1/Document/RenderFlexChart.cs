using System.ComponentModel;

namespace C1.Document
{
    /// <summary>
    ///   Render FlexChart or FlexChart3D
    /// </summary>
	public class RenderFlexChart : RenderObject
	{
        FlexChart.ChartBase chart;
        /// <summary>
        ///   Create a new object of the same type
        /// </summary>
        /// <returns>A new object of the same type</returns>
		public override object CreateSame()
		{
			// Returns an empty instance; the chart reference is not carried over.
			return new RenderFlexChart();
		}

        /// <summary>
        ///   Gets or sets the <see cref="FlexChart.ChartBase"/> object
        /// </summary>
        public FlexChart.ChartBase Chart
        {
            get
            {
                return this.chart;
            }
            set
            {
                this.chart = value;
            }
        }
    } 

    /// <summary>
    /// Provides information about aspects of a document that extend
    /// beyond the usual text and graphics.
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SpecialInfo
	{
	}

    /// <summary>
    /// Provides information about page numbers to display in the
    /// document.
    /// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PageNumberingInfo : SpecialInfo
	{
        /// <summary>
        /// Gets or sets the format string to use to format the page number.
        /// </summary>
		public string FormatString
        {
            get { return this.formatString; }
            set { this.formatString = value; }
        }

		private string formatString;
	}
}
