using System.Drawing.Drawing2D;

namespace C1.Win.FenleVel
{
	// wrapper to C1PrintDocument to get page image
	/// <summary>
	/// Defines a logical Preview Page Document derived from PreviewPageDocBase, 
	/// representing data contained in a C1PrintDocument page
	/// or multiple pages.
	/// </summary>
	public class PreviewPageC1Doc : PreviewPageDocBase
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="PreviewPageC1Doc"/> class.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="pageIdx">Index of the page.</param>
        /// <param name="smoothingMode">The smoothing mode.</param>
		public PreviewPageC1Doc(C1.FenleVel.C1PrintDocument doc, int pageIdx, SmoothingMode smoothingMode)
			: base(doc, pageIdx, smoothingMode)
		{
        }

	}
}
