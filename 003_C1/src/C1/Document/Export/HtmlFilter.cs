using System.ComponentModel;

namespace C1.Document.Export
{
    /// <summary>
    /// Serves as HTML export filter.
    /// </summary>
    public class HtmlFilter : HtmlFilterBase
    {
        /// <summary>
        /// Gets or sets whether the exported document is paginated.
        /// </summary>
        public bool Paged;

        internal override int GetPageCount()
        {
            // This counts the pages handed to the filter, not the pages of the whole document.
            return Pages.Count;
        }


        /// <summary>
        /// Property returns true if the current document is paginated.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsPaginated()
        {
            // Without a source, Paged decides. When the source supports both modes, Paged chooses.
            // Otherwise, the source's support for paginated mode decides.
            if (DocumentSource == null)
                return Paged;
            if (DocumentSource.Features.SupportsPaginated && DocumentSource.Features.SupportsNonPaginated)
                return Paged;
            
            return DocumentSource.Features.SupportsPaginated;
        }


        /// <summary>
        /// Returns the export provider.
        /// </summary>
        public override ExportProvider ExportProvider
        {
            get
            {
                return C1.Document.Export.ExportProvider.HtmlExportProvider;
            }
        }

        /// <summary>
        /// Gets if a non-paginated renderer can export a given range.
        /// </summary>
        /// <param name="rangeType">range</param>
        /// <returns>The value of <see cref="Paged"/>.</returns>
        public override bool CanExportRange(OutputRangeType rangeType)
        {
            // Ranges are allowed only when Paged is set, whatever the range type.
            return Paged;
        }

        /// <summary>
        /// Specifies the position of the navigator.
        /// </summary>
        public enum NavigatorPositions
        {
            /// <summary>
            /// The navigator is on the left.
            /// </summary>
            Left = 0,
            /// <summary>
            /// The navigator is on the right.
            /// </summary>
            Right = 1,
        }
    }
}
