using System;

using C1.Document.Export;

namespace C1.Win.Document.Export
{
  /// <summary>
  /// Export provider for exporting to Tagged Image File Format.
  /// </summary>
  public class TiffExportProvider : RasterImageExportProvider
  {
    /// <summary>
    /// Creates new instance of a corresponding export filter <see cref="TiffFilter"/>.
    /// </summary>
    /// <returns>The export filter.</returns>
    public override ExportFilter NewExporter()
    {
      // A new filter per call, so settings on one export do not carry into another.
      return new TiffFilter();
    }

    /// <summary>
    /// Extension for generated file name.
    /// </summary>
    public override string DefaultExtension
    {
      get { return "tiff"; }
    }

    /// <summary>
    /// The human-readable name of the specific file format.
    /// </summary>
    public override string FormatName
    {
      get { return C1.Document.Strings.ExportTiff; }
    }

    /// <summary>
    /// Class of the options form.
    /// </summary>
    public override System.Type OptionsFormClass
    {
      get
      {
        // Must match the class TiffFilter casts its options form to, or copying options throws.
        return typeof(TiffOptionsForm);
      }
    }
  }
}
