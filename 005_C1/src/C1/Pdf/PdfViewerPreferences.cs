using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace C1.Pdf
{
  /// <summary>
  /// Represents the viewer preferences of a <see cref="C1PdfDocument"/>.
  /// </summary>
  public partial class PdfViewerPreferences
  {
    #region object model

    /// <summary>
    /// Initializes a new instance of the <see cref="PdfViewerPreferences"/> class.
    /// </summary>
    public PdfViewerPreferences()
    {
      //Default Values
      _pageLayout = C1.Pdf.PageLayout.ViewerDefault;
      // PageMode and PageLayout are kept in fields, not in _entries, because they are written to
      // the catalog rather than to the ViewerPreferences dictionary.
      _pageMode = C1.Pdf.PageMode.Automatic;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PdfViewerPreferences"/> class.
    /// </summary>
    /// <param name="doc"></param>
    internal PdfViewerPreferences(C1PdfDocumentBase doc)
      : this()
    {
      this.Document = doc;
    }

    /// <summary>
    /// Gets or sets how the document should be displayed when opened.
    /// </summary>
    /// <value>
    /// The <see cref="PageMode"/> to display document. The default value is <see cref="PageMode.Automatic"/>.
    /// </value>
    [Description("Gets or sets how the document should be displayed when opened.")]
    [DefaultValue(PageMode.Automatic)]
    public PageMode PageMode
    {
      get { return _pageMode; }
      set { _pageMode = value; }
    }

    /// <summary>
    /// Gets or sets the page layout to be used when the document is opened.
    /// </summary>
    /// <value>
    /// The <see cref="PageLayout"/> to be used when the document is opened. The default value is <see cref="PageLayout.ViewerDefault"/>.
    /// </value>
    [Description("Gets or sets the page layout to be used when the document is opened.")]
    [DefaultValue(PageLayout.ViewerDefault)]
    public PageLayout PageLayout
    {
      get { return _pageLayout; }
      set { _pageLayout = value; }
    }

    /// <summary>
    /// Gets or sets whether to hide the viewer tool bars when the document is active.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    [Description("Gets or sets whether to hide the viewer tool bars when the document is active.")]
    [DefaultValue(false)]
    public bool HideToolBar
    {
      get { return GetBoolDictEntry(HIDE_TOOLBAR_KEY); }
      set { SetBoolDictEntry(HIDE_TOOLBAR_KEY, value); }
    }

    /// <summary>
    /// Gets or sets whether to hide the viewer menu bar when the document is active.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    [Description("Gets or sets whether to hide the viewer menu bar when the document is active.")]
    [DefaultValue(false)]
    public bool HideMenuBar
    {
      get { return GetBoolDictEntry(HIDE_MENUBAR_KEY); }
      set { SetBoolDictEntry(HIDE_MENUBAR_KEY, value); }
    }

    /// <summary>
    /// Gets or sets whether to resize the document's window to fit the size of the first displayed page.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    [Description("Gets or sets whether to resize the document's window to fit the size of the first displayed page.")]
    [DefaultValue(false)]
    public bool FitWindow
    {
      get { return GetBoolDictEntry(FIT_WINDOW_KEY); }
      set { SetBoolDictEntry(FIT_WINDOW_KEY, value); }
    }

    /// <summary>
    /// Gets or sets whether to position the document's window in the center of the screen.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    [Description("Gets or sets whether to position the document's window in the center of the screen.")]
    [DefaultValue(false)]
    public bool CenterWindow
    {
      get { return GetBoolDictEntry(CENTER_WINDOW_KEY); }
      set { SetBoolDictEntry(CENTER_WINDOW_KEY, value); }
    }

    /// <summary>
    /// Gets or sets whether to hide user interface elements in the document's window (such as scroll bars and navigation controls),
    /// leaving only the document contents displayed.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    public bool HideWindowUI
    {
      get { return GetBoolDictEntry("HideWindowUI"); }
      set { SetBoolDictEntry("HideWindowUI", value); }
    }

    /// <summary>
    /// Gets or sets whether the window's title bar should display the document title taken from the Title entry of
    /// the document information dictionary. If false, the title bar should instead display the name of the PDF file
    /// containing the document.
    /// </summary>
    /// <value>
    /// The default value is <see langword="false"/>.
    /// </value>
    public bool DisplayDocTitle
    {
      get { return GetBoolDictEntry("DisplayDocTitle"); }
      set
      {
        SetBoolDictEntry("DisplayDocTitle", value);
        // _doc is set only by the internal constructor. An instance made with the public
        // constructor throws NullReferenceException here and in the other version-raising setters.
        _doc.RiseMinVersion("1.4");
      }
    }

    /// <summary>
    /// Gets or sets the PageMode to use when exiting full-screen mode.
    /// Valid values are <see cref="PageMode.UseNone"/>, <see cref="PageMode.UseOutlines"/>
    /// and <see cref="PageMode.UseThumbs"/>. The default value is <see cref="PageMode.UseNone"/>.
    /// </summary>
    public PageMode NonFullScreenPageMode
    {
      get { return GetPageMode(GetDictEntryNative(NON_FULLSCREEN_PAGE_MODE_KEY), true); }
      // GetPageMode throws for FullScreen and UseAttachments, so those values can never be stored
      // here.
      set { SetDictEntryNative(NON_FULLSCREEN_PAGE_MODE_KEY, GetPageMode(value, true)); }
    }

    /// <summary>
    /// Gets or sets the PrintScaling to use when the Page Scaling option is set on the print dialog.
    /// Valid values are the <see cref="PrintScaling.AppDefault"/> and <see cref="PrintScaling.None"/>,
    /// the default value is <see cref="PrintScaling.AppDefault"/>.
    /// </summary>
    public PrintScaling PrintScaling
    {
      // Anything other than "/None", including an unset entry, reads as AppDefault.
      get { return GetDictEntryNative(PRINT_SCALING_KEY) == "/None" ? PrintScaling.None : PrintScaling.AppDefault; }
      set
      {
        _doc.RiseMinVersion("1.6");
        SetDictEntryNative(PRINT_SCALING_KEY, value == PrintScaling.None ? "/None" : "/AppDefault");
      }
    }

    /// <summary>
    /// Gets or sets the page duplex to use when the Duplex option is set on the print dialog.
    /// Valid values are the <see cref="Duplex.DuplexFlipShortEdge"/>, <see cref="Duplex.DuplexFlipLongEdge"/>
    /// and <see cref="Duplex.Simplex"/>, the default value is <see cref="Duplex.Simplex"/>.
    /// </summary>
    public Duplex Duplex
    {
      get
      {
        switch (GetDictEntryNative(DUPLEX_KEY))
        {
          case "/Simplex": return Duplex.Simplex;
          case "/DuplexFlipShortEdge": return Duplex.DuplexFlipShortEdge;
          case "/DuplexFlipLongEdge": return Duplex.DuplexFlipLongEdge;
          // Missing or unrecognised names read as Simplex, so an unset Duplex is indistinguishable
          // from an explicit Simplex.
          default: return Duplex.Simplex;
        }
      }
      set
      {
        _doc.RiseMinVersion("1.7");
        string val;
        switch (value)
        {
          case Duplex.Simplex: val = "/Simplex"; break;
          case Duplex.DuplexFlipShortEdge: val = "/DuplexFlipShortEdge"; break;
          case Duplex.DuplexFlipLongEdge: val = "/DuplexFlipLongEdge"; break;
          // Out-of-range values store an empty string, which equals the default and removes the
          // entry.
          default: val = string.Empty; break;
        }
        SetDictEntryNative(DUPLEX_KEY, val);
      }
    }

    /// <summary>
    /// Gets or sets whether the PDF page size should be used for selecting the input paper tray.
    /// This setting influences the <see cref="Duplex"/> setting.
    /// </summary>
    public bool? PickTrayByPDFSize
    {
      get { return GetNullableBoolDictEntry(PICK_TRAY_BY_PDF_SIZE_KEY); }
      set
      {
        SetDictEntryNative(PICK_TRAY_BY_PDF_SIZE_KEY, value);
        _doc.RiseMinVersion("1.7");
      }
    }

    /// <summary>
    /// Gets or sets the default page range for print dialog. Example value: "1, 4-8"
    /// </summary>
    public string PrintPageRange
    {
      // Rebuilds "1, 4-8" from pairs of zero-based indices. For example, "[0 0 3 7]" becomes "1,
      // 4-8". An odd item count would make items[i + 1] throw.
      get
      {
        var val = GetDictEntryNative(PRINT_PAGERANGE_KEY);
        if (string.IsNullOrEmpty(val)) return val;

        // Convert from the serialized array format: "[0x 1x 4y 8y]"
        var items = val.TrimStart('[').TrimEnd(']').Split(' ');

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < items.Length; i += 2)
        {
          // Parse failures leave 0, which shows as page 1 after the increment.
          int.TryParse(items[i].Trim(), out int start);
          int.TryParse(items[i + 1].Trim(), out int end);

          start++; end++; // Add 1 to compensate starting from 0
          if (start == end)
            sb.AppendFormat("{0}, ", start);
          else
            sb.AppendFormat("{0}-{1}, ", start, end);
        }
        return sb.ToString().TrimEnd(',', ' ');
      }
      // Each comma item is "n" or "a-b". Numbers are stored zero-based, so "1, 4-8" becomes "[0 0
      // 3 7]". Unparsable numbers become -1. A null value throws at Split, and an empty value
      // leaves the stored range unchanged.
      set
      {
        // Convert to serialized array format: "[0x 1x 4y 8y]"
        string[] items = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (items != null && items.Length > 0)
        {
          _doc.RiseMinVersion("1.7");
          StringBuilder sb = new StringBuilder("[");
          for (int i = 0; i < items.Length; ++i)
          {
            var item = items[i].Trim();
            var intervals = item.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
            int start, end;

            // Items with more than one dash fall through to the single-number branch, where
            // parsing fails and the item becomes page 0, stored as -1.
            if (intervals != null && intervals.Length == 2)
            {
              int.TryParse(intervals[0].Trim(), out start);
              int.TryParse(intervals[1].Trim(), out end);
            }
            else
            {
              int.TryParse(item, out start);
              end = start;
            }

            end--; start--; // Substract 1 as it starts counting from 0.

            sb.AppendFormat("{0} {1}", start, end);

            if (i < items.Length - 1)
              sb.Append(' ');
          }

          sb.Append("]");
          SetDictEntryNative(PRINT_PAGERANGE_KEY, sb.ToString());
        }
      }
    }

    /// <summary>
    /// Gets or sets the default number of copies for print dialog. Valid rage: 1-maxInt.
    /// </summary>
    public int NumCopies
    {
      // Returns 0 when NumCopies is unset, because the empty default does not parse.
      get
      {
        int.TryParse(GetDictEntryNative(NUM_COPIES_KEY), out int result);
        return result;
      }
      set
      {
        _doc.RiseMinVersion("1.7");
        SetDictEntryNative(NUM_COPIES_KEY, value.ToString());
      }
    }
    #endregion

    #region internal

    private const string bTRUE = "true";
    private const string bFALSE = "false";
    private const string UseNone = "/UseNone";
    private const string UseOutlines = "/UseOutlines";
    private const string UseThumbs = "/UseThumbs";
    private const string FullScreen = "/FullScreen";
    private const string UseOC = "/UseOC";
    private const string UseAttachments = "/UseAttachments";
    private const string AppDefault = "/AppDefault";
    private const string NoDuplex = "";
    private const string SinglePage = "/SinglePage";
    private const string OneColumn = "/OneColumn";
    private const string TwoColumnLeft = "/TwoColumnLeft";
    private const string TwoColumnRight = "/TwoColumnRight";
    private const string TwoPageLeft = "/TwoPageLeft";
    private const string TwoPageRight = "/TwoPageRight";

    private const string HIDE_TOOLBAR_KEY = "HideToolbar";
    private const string HIDE_MENUBAR_KEY = "HideMenubar";
    private const string FIT_WINDOW_KEY = "FitWindow";
    private const string CENTER_WINDOW_KEY = "CenterWindow";
    private const string NON_FULLSCREEN_PAGE_MODE_KEY = "NonFullScreenPageMode";
    private const string PRINT_SCALING_KEY = "PrintScaling";
    private const string DUPLEX_KEY = "Duplex";
    private const string PICK_TRAY_BY_PDF_SIZE_KEY = "PickTrayByPDFSize";
    private const string PRINT_PAGERANGE_KEY = "PrintPageRange";
    private const string NUM_COPIES_KEY = "NumCopies";

    /// <summary>
    /// Default serialized values. An empty string means the entry is absent, so Duplex,
    /// PickTrayByPDFSize, PrintPageRange and NumCopies are written only once set.
    /// </summary>
    private static readonly Dictionary<string, string> defaults = new Dictionary<string, string>()
        {
            { "HideToolbar", bFALSE },
            { "HideMenubar", bFALSE },
            { "FitWindow", bFALSE },
            { "CenterWindow", bFALSE },
            { "HideWindowUI", bFALSE },
            { "DisplayDocTitle", bFALSE },
            { "NonFullScreenPageMode", UseNone },
            { "PrintScaling", AppDefault },
            { "Duplex", NoDuplex },
            { "PickTrayByPDFSize", NoDuplex },
            { "PrintPageRange", NoDuplex },
            { "NumCopies", NoDuplex }
        };

    private Dictionary<string, string> _entries = new Dictionary<string, string>();

    internal C1PdfDocumentBase Document
    {
      set { this._doc = value; }
    }

    private string GetDictEntryNative(string entry)
    {
      string value;
      if (_entries.TryGetValue(entry, out value))
        return value;
      // Throws KeyNotFoundException for any key missing from defaults, so every key used by a
      // property must appear in that table.
      return defaults[entry];
    }

    /// <summary>
    /// Setting a value equal to its default removes the entry, so only non-default entries are
    /// written. The return value tells whether an entry is now stored.
    /// </summary>
    private bool SetDictEntryNative(string entryName, string entryValue)
    {
      if (defaults[entryName].Equals(entryValue))
      {
        _entries.Remove(entryName);
        return false;
      }
      _entries[entryName] = entryValue;
      return true;
    }

    private bool? GetNullableBoolDictEntry(string entryName)
    {
      switch (GetDictEntryNative(entryName))
      {
        case "true": return true;
        case "false": return false;
        default: return null;
      }
    }

    /// <summary>
    /// Treats both a missing entry and an unparsable stored value as false.
    /// </summary>
    private bool GetBoolDictEntry(string entryName)
    {
      var result = GetNullableBoolDictEntry(entryName);
      return result.HasValue && result.Value;
    }

    /// <summary>
    /// A null value is stored as an empty string and is compared against the default, so a key
    /// whose default is "false" keeps an explicit empty entry.
    /// </summary>
    private bool SetBoolDictEntry(string entryName, bool? entryValue)
    {
      string sval;
      if (entryValue.HasValue)
        sval = entryValue.Value ? bTRUE : bFALSE;
      else
        sval = string.Empty;

      return SetDictEntryNative(entryName, sval);
    }

    private bool SetDictEntryNative(string entryName, bool? entryValue)
    {
      return SetBoolDictEntry(entryName, entryValue);
    }

    private string GetPageMode(PageMode pm, bool nonFullScreen)
    {
      switch (pm)
      {
        case C1.Pdf.PageMode.UseNone:
          return UseNone;
        case C1.Pdf.PageMode.UseOutlines:
          return UseOutlines;
        case C1.Pdf.PageMode.UseThumbs:
          return UseThumbs;
        case C1.Pdf.PageMode.FullScreen:
          if (nonFullScreen) throw new Exception("Cannot set FullScreen for NonFullScreenPageMode.");
          return FullScreen;
        case C1.Pdf.PageMode.UseOC:
          // Choosing UseOC raises the document's minimum version to 1.5 as a side effect of the
          // lookup.
          _doc.RiseMinVersion("1.5");
          return UseOC;
        case C1.Pdf.PageMode.UseAttachments:
          if (nonFullScreen) throw new Exception("Cannot set UseAttachments for NonFullScreenPageMode.");
          _doc.RiseMinVersion("1.6");
          return UseAttachments;
        case C1.Pdf.PageMode.Automatic:
          // The null-conditional makes a null bookmark list compare as false, so it yields
          // /UseNone.
          if (this._doc.Bookmarks._list?.Count > 0)
            return UseOutlines;
          else
            return UseNone;
        default: return null;
      }
    }

    /// <summary>
    /// Reverse mapping for reading a stored name. Unknown names fall back to UseNone. When reading
    /// for non-full-screen use, names that are not allowed for it also read back as UseNone instead
    /// of throwing.
    /// </summary>
    private PageMode GetPageMode(string entryValue, bool nonFullScreen)
    {
      switch (entryValue)
      {
        case UseNone: return C1.Pdf.PageMode.UseNone;
        case UseOutlines: return C1.Pdf.PageMode.UseOutlines;
        case UseThumbs: return C1.Pdf.PageMode.UseThumbs;
        case FullScreen:
          if (nonFullScreen) return C1.Pdf.PageMode.UseNone;
          else return C1.Pdf.PageMode.FullScreen;
        case UseAttachments:
          if (!nonFullScreen) return C1.Pdf.PageMode.UseAttachments;
          else return C1.Pdf.PageMode.UseNone;
        case UseOC: return C1.Pdf.PageMode.UseOC;
        default: return C1.Pdf.PageMode.UseNone;
      }
    }

    #endregion
  }
}
