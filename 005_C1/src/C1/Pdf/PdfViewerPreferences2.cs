/*
 * Writes viewer preferences in two steps that share _refIndex. WriteViewerPreferences emits a
 * separate ViewerPreferences object holding only the non-default entries and records its object
 * number. WriteCatalogEntries then adds PageLayout, PageMode and a reference to that object into
 * the dictionary currently open on the document. Because of this, WriteViewerPreferences must run
 * before WriteCatalogEntries.
 */
using System;

namespace C1.Pdf
{
  public partial class PdfViewerPreferences
  {
    private C1PdfDocumentBase _doc;
    private PageLayout _pageLayout;
    private PageMode _pageMode;
    /// <summary>
    /// Object number of the written ViewerPreferences object, or -1 when there is none; -1 keeps
    /// the catalog from referencing it.
    /// </summary>
    private int _refIndex = -1;

    internal void WriteViewerPreferences()
    {
      // The setters remove entries that equal their defaults, so an empty map means nothing needs
      // writing; resetting to -1 also drops any number left from an earlier write.
      if (_entries.Count == 0)
      {
        _refIndex = -1;
        return;
      }
      _refIndex = _doc.BeginObj("ViewerPreferences");
      _doc.BeginDict();
      _doc.AddDictEntry("Type", "/ViewerPreferences");
      foreach (var pair in _entries)
      {
        _doc.AddDictEntry(pair.Key, pair.Value);
      }
      _doc.EndDict();
      _doc.EndObj();
    }

    internal void WriteCatalogEntries()
    {
      string pageLayout;
      switch (this.PageLayout)
      {
        case C1.Pdf.PageLayout.ViewerDefault: pageLayout = string.Empty; break;
        case C1.Pdf.PageLayout.SinglePage: pageLayout = SinglePage; break;
        case C1.Pdf.PageLayout.OneColumn: pageLayout = OneColumn; break;
        case C1.Pdf.PageLayout.TwoColumnLeft: pageLayout = TwoColumnLeft; break;
        case C1.Pdf.PageLayout.TwoColumnRight: pageLayout = TwoColumnRight; break;
        case C1.Pdf.PageLayout.TwoPageLeft: pageLayout = TwoPageLeft; _doc.RiseMinVersion("1.5"); break;
        case C1.Pdf.PageLayout.TwoPageRight: pageLayout = TwoPageRight; _doc.RiseMinVersion("1.5"); break;
        default: pageLayout = string.Empty; break;
      }
      if (pageLayout.Length > 0)
        _doc.AddDictEntry("PageLayout", pageLayout);
      // Automatic resolves to /UseOutlines when bookmarks exist and to /UseNone otherwise;
      // /UseNone is then left out because it is the PDF default.
      var pageMode = GetPageMode(this.PageMode, false);
      if (!string.IsNullOrEmpty(pageMode) && pageMode != UseNone)
        _doc.AddDictEntry("PageMode", pageMode);
      if (_refIndex > -1)
        _doc.AddDictEntry("ViewerPreferences", _doc.FmtReference(_refIndex));
    }
  }
}
