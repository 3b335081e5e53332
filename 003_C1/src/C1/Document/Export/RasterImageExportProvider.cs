namespace C1.Document.Export
{
    /// <summary>
    /// Provides information about a raster image-based export format supported by the
    /// <see cref="ExportProvider"/> component.
    /// </summary>
    public abstract class RasterImageExportProvider : ImageExportProvider
    {
        /// <summary>
        /// The constructor is protected, so only derived providers can create instances.
        /// </summary>
        protected RasterImageExportProvider()
        {
        }
    }
}
