using System.ComponentModel;

namespace C1.Document.Export
{
    /// <summary>
    /// Serves as a base class for all image-based filters.
    /// </summary>
    public abstract class ImageFilter : ExportFilter
    {
        /// <summary>
        /// Returns whether this filter performs pagination.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsPaginated()
        {
            // Every page is exported as its own image, so the filter is always paginated.
            return true;
        }

        /// <summary>
        /// Gets if an image exporter can export a given range.
        /// </summary>
        /// <param name="rangeType">range</param>
        /// <returns>Always true.</returns>
        public override bool CanExportRange(OutputRangeType rangeType)
        {
            // Any range type is accepted because pages are exported individually.
            return true;
        }
    }
}
