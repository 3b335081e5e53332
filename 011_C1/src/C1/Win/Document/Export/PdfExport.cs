#region Using directives


using C1.Document;
using C1.Document.Util;
using System;
using C1.Document.Export;

#endregion

#region Pulic API

namespace C1.Win.Document.Export
{
    /// <summary>
    /// Class exporting document in PDF format.
    /// </summary>
    public class PdfExportProvider : C1.Document.Export.PdfExportProvider
    {
        #region Overrides for ExportProvider
        /// <summary>
        /// Returns a new PdfFilter to be used on a Document
        /// </summary>
        /// <returns>A new PdfFilter to be used on a Document</returns>
        public override ExportFilter NewExporter()
        {
            // Each call returns a fresh filter, so options copied into one export never leak into
            // the next.
            return new PdfFilter();
        }

        /// <summary>
        /// Get the options form class.
        /// </summary>
        public override Type OptionsFormClass
        {
            get
            {
                // The provider names only the form type; the dialog creates the form, and
                // PdfFilter casts it back to PdfOptionsForm, so this type and that cast must
                // change together.
                return typeof(PdfOptionsForm);
            }
        }
        #endregion
    }

    /// <summary>
    /// Export to PDF.
    /// </summary>
	public class PdfFilter : C1.Document.Export.PdfFilter
    {
        #region Options form
        /// <summary>
        /// Copies properties from options form to filter properties.
        /// </summary>
        protected override void CopyPropertiesFromOptionsForm(IExportOptionsFormBase f)
        {
            // The base copies the shared options first, and the PDF-specific values are layered on
            // top of them.
            base.CopyPropertiesFromOptionsForm(f);

            // The cast throws if the provider hands over any other form type; it holds only while
            // OptionsFormClass returns PdfOptionsForm.
            PdfOptionsForm pof = (PdfOptionsForm)f;
            this.PdfACompatible = pof.PdfACompatible;
            this.UseCompression = pof.UseCompression;
            this.UseOutlines = pof.UseOutlines;
            this.EmbedFonts = pof.EmbedFonts;
			// The security settings are written field by field into the filter's existing
			// PdfSecurityOptions object rather than replacing it.
			this.PdfSecurityOptions.EncryptionType = pof.EncryptionType;
			this.PdfSecurityOptions.OwnerPassword = pof.SecurityOwnerPassword;
			this.PdfSecurityOptions.UserPassword = pof.SecurityUserPassword;
			this.PdfSecurityOptions.AllowCopyContent = pof.SecurityAllowCopyContent;
			this.PdfSecurityOptions.AllowEditAnnotations = pof.SecurityAllowEditAnnotations;
			this.PdfSecurityOptions.AllowPrint = pof.SecurityAllowPrint;
			this.PdfSecurityOptions.AllowEditContent = pof.SecurityAllowEditContent;
		}

        /// <summary>
        /// Copies properties from filter properties to options form.
        /// </summary>
        protected override void CopyPropertiesToOptionsForm(IExportOptionsFormBase f)
        {
            // This mirrors CopyPropertiesFromOptionsForm; a setting added to one direction must be
            // added to the other, or it will not round-trip through the dialog.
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
		}

		#endregion

		/// <summary>
		/// Gets export name in the export dialog.
		/// </summary>
		public override C1.Document.Export.ExportProvider ExportProvider
		{
			get { return C1.Win.Document.Export.ExportProvider.PdfExportProvider; }
		}

		/// <summary>
		/// When overridden in a derived class, implements the Init method.
		/// </summary>
		protected override void Init()
		{
			// InitPdfDoc runs before the graphics object is created, so the document is ready when
			// drawing begins.
			InitPdfDoc();
            // UseDXGraphics is static and is read only here, so changing it after Init has no
            // effect on a filter that is already set up.
            m_graphics = UseDXGraphics
                ? new C1.Win.Document.Util.C1GcGraphics((GrapeCity.Documents.Drawing.GcGraphics)null)
                : new C1.Win.Document.Util.C1EldeRaGraphics(null);
		}

        /// <summary>
        /// Set this property (before creating filter) to <see langword="true"/> to use <b>DS.Documents</b> classes for rendering  
        /// (fonts, special symbols etc.).
        /// Set to <see langword="false"/> to use GDI+.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static bool UseDXGraphics { get; set; }
    }
}
#endregion
