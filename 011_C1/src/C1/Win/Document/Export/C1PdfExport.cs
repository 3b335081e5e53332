/*
 * Exports documents to PDF through a C1PdfDocument for the Windows export dialog. The provider
 * creates a C1PdfFilter and names PdfOptionsForm as its options form. The filter copies
 * compression, font, outline, PDF/A and security settings between that form and itself in both
 * directions. Viewer preferences are kept in a private field, and Init reads that field when it
 * builds the document. If Init runs before the form's values are copied, those preferences are not
 * applied.
 */
#region Using directives


using C1.Document;
using C1.Document.Util;
using System;
using C1.Document.Export;

#endregion


#region Public API

namespace C1.Win.Document.Export
{
    /// <summary>
    /// Class exporting document in PDF format.
    /// </summary>
    public class C1PdfExportProvider : C1.Document.Export.C1PdfExportProvider
    {
        #region Overrides for ExportProvider
        /// <summary>
        /// Returns a new C1PdfFilter to be used on a Document
        /// </summary>
        /// <returns>A new C1PdfFilter to be used on a Document</returns>
        public override ExportFilter NewExporter()
        {
            return new C1PdfFilter();
        }

        /// <summary>
        /// Get the options form class.
        /// </summary>
        public override Type OptionsFormClass
        {
            get
            {
                return typeof(PdfOptionsForm);
            }
        }
        #endregion
    }

    /// <summary>
    /// Export to PDF using C1PdfDocument (C1.Win.Pdf library).
    /// </summary>
    public class C1PdfFilter : C1.Document.Export.C1PdfFilter
    {
        /// <summary>
        /// Viewer preferences are held only in this field: CopyPropertiesFromOptionsForm sets them
        /// and Init reads them. Null leaves the new document's own preferences in place.
        /// </summary>
        private C1.Pdf.PdfViewerPreferences _viewerPreferences;

        #region Options form
        /// <summary>
        /// Copies properties from options form to filter properties.
        /// </summary>
        protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
        {
            // The base class copies its shared options first, and then the PDF-specific ones
            // follow.
            base.CopyPropertiesFromOptionsForm(f);

            // The cast throws if the form is not a PdfOptionsForm, which is the form type the
            // provider reports.
            PdfOptionsForm pof = (PdfOptionsForm)f;
            this.PdfACompatible = pof.PdfACompatible;
            this.UseCompression = pof.UseCompression;
            this.UseOutlines = pof.UseOutlines;
            this.EmbedFonts = pof.EmbedFonts;
            this.PdfSecurityOptions.EncryptionType = pof.EncryptionType;
            this.PdfSecurityOptions.OwnerPassword = pof.SecurityOwnerPassword;
            this.PdfSecurityOptions.UserPassword = pof.SecurityUserPassword;
            this.PdfSecurityOptions.AllowCopyContent = pof.SecurityAllowCopyContent;
            this.PdfSecurityOptions.AllowEditAnnotations = pof.SecurityAllowEditAnnotations;
            this.PdfSecurityOptions.AllowPrint = pof.SecurityAllowPrint;
            this.PdfSecurityOptions.AllowEditContent = pof.SecurityAllowEditContent;

            // Only the reference is kept here; it reaches the document when Init next runs.
            _viewerPreferences = pof.ViewerPreferencesC1Pdf;
        }

        /// <summary>
        /// Copies properties from filter properties to options form.
        /// </summary>
        protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
        {
            base.CopyPropertiesToOptionsForm(f);

            PdfOptionsForm pof = (PdfOptionsForm)f;
            pof.UseCompression = this.UseCompression;
            pof.EmbedFonts = this.EmbedFonts;
            pof.PdfACompatible = this.PdfACompatible;
            pof.UseOutlines = this.UseOutlines;
            pof.EncryptionType = this.PdfSecurityOptions.EncryptionType;
            pof.SecurityOwnerPassword = this.PdfSecurityOptions.OwnerPassword;
            pof.SecurityUserPassword = this.PdfSecurityOptions.UserPassword;
            pof.SecurityAllowCopyContent = this.PdfSecurityOptions.AllowCopyContent;
            pof.SecurityAllowEditAnnotations = this.PdfSecurityOptions.AllowEditAnnotations;
            pof.SecurityAllowPrint = this.PdfSecurityOptions.AllowPrint;
            pof.SecurityAllowEditContent = this.PdfSecurityOptions.AllowEditContent;

            // Passing the stored reference back lets a reopened form show the earlier preferences,
            // or null if none were ever chosen.
            pof.ViewerPreferencesC1Pdf = _viewerPreferences;
        }
        #endregion

        #region Overrides for ExportFilter
        protected override void Init()
        {
            var pdf = new C1.Win.Pdf.C1PdfDocument();
            // m_pdf is assigned before InitPdfDoc is called, so that call sees the new document.
            m_pdf = pdf;
            InitPdfDoc();
            // Preferences are applied after InitPdfDoc, and only when the form supplied some.
            if (_viewerPreferences != null)
                pdf.ViewerPreferences = _viewerPreferences;
            // The graphics object wraps the same pdf instance, so drawing goes into the document
            // being exported.
            m_graphics = new C1.Win.Document.Util.C1PdfGraphics(pdf);
        }
        #endregion

        #region Overrides for ExportFilter
        /// <summary>
        /// Gets export name in the export dialog.
        /// </summary>
        public override C1.Document.Export.ExportProvider ExportProvider
        {
            // This value marks the export as the C1Pdf-based PDF export.
            get { return C1.Win.Document.Export.ExportProvider.PdfExportProviderC1Pdf; }
        }
        #endregion
    }
}

#endregion
