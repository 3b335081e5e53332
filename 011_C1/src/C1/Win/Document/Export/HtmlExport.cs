#region Using directives

using System;
using System.Linq;

using C1.Document.Util;
using C1.Document;
using C1.Document.Export;
using C1.Document.Reports;
using System.Xml;

#endregion

#region Pulic API

namespace C1.Win.Document.Export
{
    /// <summary>
    /// Export to HTML.
    /// </summary>
    public class HtmlExportProvider : C1.Document.Export.HtmlExportProvider
    {
        #region Overrides for ExportProvider
        /// <summary>
        /// Returns a HtmlFilter to be used on a Document
        /// </summary>
        /// <returns>Returns a new HtmlFilter to be used on a Document</returns>
        public override ExportFilter NewExporter()
        {
            return new HtmlFilter();
        }

        /// <summary>
        /// Get the options form class.
        /// </summary>
        public override Type OptionsFormClass
        {
            get
            {
                return typeof(HtmlOptionsForm);
            }
        }
        #endregion
    }

    /// <summary>
    /// Export to HTML.
    /// </summary>
    public class HtmlFilter : C1.Document.Export.HtmlFilter
    {
        #region Options form
        /// <summary>
        /// Copies properties from filter properties to options form.
        /// </summary>
        protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
        {
            // The base sets the shared options first, and the HTML-specific fields follow.
            base.CopyPropertiesToOptionsForm(f);

            HtmlOptionsForm hof = (HtmlOptionsForm)f;
            // Paged shows the effective pagination from IsPaginated(), which is not necessarily
            // the stored Paged value.
            hof.Paged = IsPaginated();
            // The user may switch pagination only when the source supports both modes, or when
            // there is no source yet to ask; otherwise the mode is fixed by the source.
            hof.PagedEnabled = DocumentSource == null || (DocumentSource.Features.SupportsPaginated && DocumentSource.Features.SupportsNonPaginated);
            hof.ShowNavigator = this.ShowNavigator;
            hof.SingleFile = this.SingleFile;
        }

        /// <summary>
        /// Copies properties from options form to filter properties.
        /// </summary>
        protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
        {
            // The form's Paged value is stored as given; when the choice was disabled it still
            // holds the value set by CopyPropertiesToOptionsForm.
            base.CopyPropertiesFromOptionsForm(f);

            HtmlOptionsForm hof = (HtmlOptionsForm)f;
            this.Paged = hof.Paged;
            this.ShowNavigator = hof.ShowNavigator;
            this.SingleFile = hof.SingleFile;
        }
        #endregion

        #region Overrides for OleObjectsExportFilter
        /// <summary>
        /// Gets an instance of the <see cref="C1.Document.Export.ExportProvider"/> enumeration, 
        /// representing the ExportProvider.
        /// </summary>
        public override C1.Document.Export.ExportProvider ExportProvider
        {
            get { return C1.Win.Document.Export.ExportProvider.HtmlExportProvider; }
        }
        #endregion

        #region Overrides for ExportFilter
        /// <summary>
        /// This adds nothing to the base Init and is kept as an override point.
        /// </summary>
        protected override void Init()
        {
            base.Init();
        }
        #endregion

        /// <summary>
        /// The extra false is passed to the Win graphics constructor on top of the values the base
        /// supplies.
        /// </summary>
        protected override C1.Document.Util.C1HtmlGraphics CreateGraphics(XmlWriter doc, C1Page page, string imageFolder, bool singleFile, bool drawSpecialSymbols = false)
        {
            return new C1.Win.Document.Util.C1HtmlGraphics(doc, page, imageFolder, singleFile, drawSpecialSymbols, false);
        }
    }
}
#endregion
