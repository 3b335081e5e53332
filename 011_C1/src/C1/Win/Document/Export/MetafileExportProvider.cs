using System;
using System.Drawing.Imaging;

using C1.Document.Util;
using C1.Document.Export;


namespace C1.Win.Document.Export
{
    /// <summary>
    /// Class exporting document in Emf format.
    /// </summary>
    public class MetafileExportProvider : ImageExportProvider
    {
        #region Overrides for ExportProvider
        /// <summary>
        /// Returns a new MetafileFilter to be used on a Document
        /// </summary>
        /// <returns>A new MetafileFilter to be used on a Document</returns>
        public override ExportFilter NewExporter()
        {
            return new MetafileFilter();
        }

        /// <summary>
        /// The default extension to use when saving the file.
        /// </summary>
        public override string DefaultExtension
        {
            // The extension is "zip", so the export is saved as a zip archive.
            get { return "zip"; }
        }

        /// <summary>
        /// The name of the export format
        /// </summary>
        public override string FormatName
        {
            get { return C1.Document.Strings.ExportEmf; }
        }
        /// <summary>
        /// Returns the options form class to use when configuring this export.
        /// </summary>
        public override Type OptionsFormClass
        {
            get
            {
                // This provider's options come from EmfOptionsForm rather than from a PDF or Word
                // form.
                return typeof(EmfOptionsForm);
            }
        }
        #endregion
    }
}
