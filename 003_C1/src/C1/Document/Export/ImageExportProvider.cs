namespace C1.Document.Export
{
    /// <summary>
    /// Provides information about an image-based export format supported by the
    /// <see cref="ExportProvider"/> component.
    /// </summary>
    public abstract class ImageExportProvider : ExportProvider
    {
        /// <summary>
        /// The constructor is protected, so only derived providers can create instances.
        /// </summary>
        protected ImageExportProvider()
        {
        }
    }
}
