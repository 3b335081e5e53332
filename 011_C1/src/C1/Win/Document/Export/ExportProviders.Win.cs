using C1.Document.Export;
using C1.Document;
using C1.Win.Document.Export;
using C1.Win.Document;


namespace C1.Win.Document.Export
{
  /// <summary>
  /// Export provider for unique code support the framework Win
  /// </summary>
  public abstract class ExportProvider : C1.Document.Export.ExportProvider
  {
    /// <summary>
    /// initialize HTML export provider
    /// </summary>
    public static readonly HtmlExportProvider HtmlExportProvider = new HtmlExportProvider();
    /// <summary>
    /// initialize Metafile export provider
    /// </summary>
    public static readonly MetafileExportProvider MetafileExportProvider = new MetafileExportProvider();
    /// <summary>
    /// initialize Pdf export provider
    /// </summary>
    public static readonly PdfExportProvider PdfExportProvider = new PdfExportProvider();
    /// <summary>
    /// initialize C1Pdf Pdf export provider
    /// </summary>
    public static readonly C1PdfExportProvider PdfExportProviderC1Pdf = new C1PdfExportProvider();
    /// <summary>
    /// initialize Rtf export provider
    /// </summary>
    public static readonly RtfExportProvider RtfExportProvider = new RtfExportProvider();
    /// <summary>
    /// initialize Docx export provider
    /// </summary>
    public static readonly DocxExportProvider DocxExportProvider = new DocxExportProvider();
    /// <summary>
    /// initialize Excel export provider
    /// </summary>
    public static readonly XlsExportProvider XlsExportProvider = new XlsExportProvider();
        /// <summary>
    /// initialize Excel 2007 export provider
    /// </summary>
    public static readonly XlsxExportProvider XlsxExportProvider = new XlsxExportProvider();
    /// <summary>
    /// initialize Csv export provider
    /// </summary>
    public static readonly C1.Document.Export.CsvExportProvider CsvExportProvider = new C1.Document.Export.CsvExportProvider();
    /// <summary>
    /// initialize Bmp export provider
    /// </summary>
    public static readonly BmpExportProvider BmpExportProvider = new BmpExportProvider();
    /// <summary>
    /// initialize Png export provider
    /// </summary>
    public static readonly PngExportProvider PngExportProvider = new PngExportProvider();
    /// <summary>
    /// initialize Jpeg export provider
    /// </summary>
    public static readonly JpegExportProvider JpegExportProvider = new JpegExportProvider();
    /// <summary>
    /// initialize Gif export provider
    /// </summary>
    public static readonly GifExportProvider GifExportProvider = new GifExportProvider();
    /// <summary>
    /// initialize Tiff export provider
    /// </summary>
    public static readonly TiffExportProvider TiffExportProvider = new TiffExportProvider();

  }
}
