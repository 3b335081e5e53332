using GrapeCity.Documents.Drawing;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Document.Export
{
    /// <summary>
    /// An abstract base class for exporters dealing with graphics.
    /// </summary>
    public abstract class GraphicsFilter : ExportFilter
    {
        /// <summary>
        /// This method is called when export is started.
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// This method is called when export is ended, can perform clean up actions.
        /// </summary>
        protected abstract void Deinit();

        /// <summary>
        /// To be overridden in derived classes. Perform export cleanup.
        /// </summary>
        protected abstract void ExportFinished();

        /// <summary>
        /// Performs export of the specified page.
        /// </summary>
        /// <param name="page">The page to export.</param>
        protected abstract void ExportPage(C1Page page);

        /// <summary>
        /// Returns whether this filter performs pagination.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool IsPaginated()
        {
            return true;
        }

        /// <summary>
        /// Main export method, the same source for all filters.
        /// </summary>
        protected override void InternalExport(IExecutionContext context)
        {
            // Init runs before the try, so Deinit runs only when Init has returned or thrown
            // partway. Deinit must cope with partly initialized state.
            Init();
            try
            {
                // Range works with 1-based page numbers over the Pages list, from 1 to
                // Pages.Count.
                int pageCount = Range.GetPageCount(1, Pages.Count);
                int docPageCounter = 1;
                IEnumerator<int> enumerator = Range.GetEnumerator(1, Pages.Count);

                while (enumerator.MoveNext())
                {
                    // This converts the 1-based page number to a 0-based list index.
                    ExportPage(Pages[enumerator.Current - 1]);
                    // Progress is the fraction of pages done; for example, the 3rd of 10 pages
                    // reports 0.3. Cancellation throws here, which skips ExportFinished but still
                    // runs Deinit.
                    context.LongOperationThrowIfCancelled((double) (docPageCounter) / pageCount);
                    docPageCounter++;
                }
                // This runs only after every page in the range has been exported.
                ExportFinished();
            }
            finally
            {
                Deinit();
            }
        }

    }
}
