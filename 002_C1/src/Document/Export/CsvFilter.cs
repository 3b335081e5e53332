/*
 * Turns a rendered document's page fragments into a CSV grid, placing cells by position rather
 * than by structure. InternalExport first runs CollectPages, which walks the pages in range,
 * passes each fragment through the DrawObject overloads and records each drawn piece as a
 * CellEntry. Entry coordinates are in twips, offset by a running origin that container objects
 * shift and then restore. Each non-inline entry also adds its top, bottom, left and right edges to
 * sorted break lists, and an edge close to one already listed is dropped. Save then walks the
 * entries in insertion order, maps each onto a row and column break, and writes line breaks,
 * separators and quoted text; CollectPages must run before Save, because Save reads the lists that
 * CollectPages creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using C1.Drawing;
using C1.Framework;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using C1.Report;
using C1.Util;
using C1.Word;
using C1.Word.Objects;
using Font = C1.Util.Font;

namespace C1.Document.Export
{
  /// <summary>
  /// Exports a report or C1Document to a comma-separated values (CSV) file.
  /// </summary>
  public class CsvFilter : StructureFilter
  {
    /// <summary>
    /// Allowed range is 0 to 20, enforced by the Tolerance setter. It feeds CalcTwipsRatio and the
    /// per-item tolerance in RegisterAttributes, so raising it widens both the edge merging done
    /// while collecting and the snapping done in Save.
    /// </summary>
    private int _tolerance = 10;
    /// <summary>
    /// Starts true and is cleared as soon as a RenderValue with a non-empty Format is drawn;
    /// ApplyFormats reads it to choose between GetFormat for every item and SetFormat only for
    /// items that carry a format.
    /// </summary>
    private bool _unitIsSelected = true;

    /// <summary>
    /// Initializes a new instance of the <see cref="CsvFilter"/> class.
    /// </summary>
    public CsvFilter()
    {
    }

    /// <summary>
    /// Returns false: CollectPages stacks every page's items into one continuous sequence of rows,
    /// with no page division in the output.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool IsPaginated()
    {
      return false;
    }

    #region ** fields

    private string _sheetName;
    private float _fontScaling = 1.0f;

    /// <summary>
    /// Set by CollectPages for each page before its fragments are drawn; DrawObject records its
    /// PageIndex for each object, and ReplaceIfContains reads its page number and count.
    /// </summary>
    private C1Page _activePage;

    /// <summary>
    /// Kept in the order items were drawn. Save writes them in exactly this order, so the drawing
    /// order decides the order of cells within a row.
    /// </summary>
    private List<CellEntry> _exportedItems;
    /// <summary>
    /// Maps each render object to the index of the page where it was first drawn. An object found
    /// here is skipped, so an object split over several fragments or pages is drawn only once.
    /// </summary>
    private Dictionary<RenderObject, int> _drawnObjects;

    /// <summary>
    /// Running origin in twips that is added to every new item's coordinates. DrawContent shifts it
    /// into a container and restores it in a finally block, so nested children end up with absolute
    /// positions.
    /// </summary>
    private int _currItemX;
    private int _currItemY;
    private int _lastColumnIndex;
    private int _lastRowIndex;
    private int _pageWidth;
    private int _pageHeight;
    /// <summary>
    /// Created empty by CollectPages; GetHyperlinkTarget looks up "#name" link targets in it.
    /// </summary>
    private Dictionary<string, CellEntry> _bookmarks;
    // The following lists keep breaks (horizontal and vertical) of the csv file.
    private List<int> _horizBreaks;
    /// <summary>
    /// Sorted column boundaries in twips, filled by RegisterOffset; Save snaps each item's Left
    /// onto one of these, just as it snaps Top onto the horizontal breaks.
    /// </summary>
    private List<int> _vertBreaks;
    /// <summary>
    /// Counts only inserted items whose grid position and spans are set; items created with the
    /// default index of -1 are not counted.
    /// </summary>
    private int _itemCount;
    #endregion ** fields

    #region ** augmented precision constants

    // minimum delta, used when comparing coordinates after rounding to twips
    private const int minDelta = 20;
    private const int PointsPerInch = 72;
    private const double MillimetersFactor = 25.2;
    internal const float DefaultScale = 1f;
    internal const float MinimumScale = 1f;

    #endregion ** augmented precision constants

    #region ** properties

    /// <summary>
    /// Gets or sets the name of the Excel sheet to be generated.
    /// </summary>
    public string SheetName
    {
      get { return _sheetName; }
      set { _sheetName = value; }
    }

    /// <summary>
    /// Gets or sets the font scaling factor.
    /// </summary>
    public float FontScaling
    {
      get { return _fontScaling; }
      set { _fontScaling = value; }
    }

    /// <summary>
    /// Gets or sets the maximum expansion/reduction (percentage) allowed for autoSize columns.
    /// </summary>
    public int Tolerance
    {
      get { return _tolerance; }
      set { 
            // Values from 0 to 20 inclusive are accepted; anything outside throws
            // ArgumentException naming the Tolerance parameter, and the stored value is left
            // unchanged.
            if (value < 0 || value > 20)
                throw new ArgumentException(Strings.XlsFilterInvalidToleranceValue, "Tolerance");
          _tolerance = value; 
      }
    }

    public override ExportProvider ExportProvider
    {
      get { return ExportProvider.CsvExportProvider; }
    }

    private float CalcTwipsRatio
    {
      // Half the tolerance plus 0.8. At the default of 10 this gives 5.8, at 0 it gives 0.8 and at
      // 20 it gives 10.8; it scales minDelta both in Save and in RegisterOffset.
      get { return _tolerance / 2f + 0.8f; }
    }

    #endregion ** properties

    #region ** IFilter impl

    protected override void InternalExport(IExecutionContext context)
    {
      // Rebuilds every list from scratch before writing, so repeated exports do not accumulate
      // items from an earlier run.
      CollectPages();

      Save(this.GetMainStream());
    }

    public void Save(Stream stream)
    {
      // The field separator follows the current culture's list separator, so a culture that uses
      // ";" produces semicolon-separated output. The same string decides when a cell must be
      // quoted.
      var separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
      // Encoding.UTF8 makes the StreamWriter emit a byte-order mark first. The writer is only
      // flushed at the end and never disposed, so the caller's stream stays open.
      var sw = new StreamWriter(stream, System.Text.Encoding.UTF8);
      // Stays -1 until the first written item, which marks that no line breaks may be written
      // before it.
      var lastTop = -1;
      var currentRow = 0;
      var currentColumn = 0;
      // Snap tolerance in twips for matching an item to a break. With the default tolerance, 20 *
      // 5.8 = 116, so an item up to 116 twips past a break still falls on that break's row or
      // column.
      var tol = (int) (minDelta * CalcTwipsRatio);
      foreach (var item in _exportedItems)
      {
        // Items with no value, such as borders, rectangles and lines, write nothing and do not
        // move the current row or column; they serve only to add breaks.
        if (item.Value == null)
          continue;
        var row = currentRow;
        // The search starts at the current row, so rows never go backwards. The chosen row is the
        // first break the item lies above or lies within tol of. Example with breaks [0, 400,
        // 800], tol 116 and Top 450 from row 0: 450 is not above 0 and is 450 away; it is not
        // above 400 but only 50 away, so row 1. If no break matches, the row stays where it was.
        for (var i = currentRow; i < _horizBreaks.Count; i++)
        {
          var y = _horizBreaks[i];
          if (item.Top < y || Math.Abs(y - item.Top) <= tol)
          {
            row = i;
            break;
          }
        }
        // Moving to a new row resets the column search so that it starts again from the leftmost
        // break.
        if (currentRow != row)
          currentColumn = 0;
        var column = currentColumn;
        // Same snapping as for rows, applied to Left and the vertical breaks and starting from the
        // current column; an item that maps to the column already reached is written right after
        // the previous text, with no separator between them.
        for (var i = currentColumn; i < _vertBreaks.Count; i++)
        {
          var x = _vertBreaks[i];
          if (item.Left < x || Math.Abs(x - item.Left) <= tol)
          {
            column = i;
            break;
          }
        }
        // Before the first written item no newline is emitted, and its row is forced to 0, so
        // output never starts with blank lines.
        if (lastTop >= 0)
        {
          // One newline per row advanced, so rows with no text still appear as empty lines.
          for (; currentRow < row; currentRow++)
          {
            sw.WriteLine();
          }
        }
        else
        {
          row = 0;
        }
        // One separator per column advanced, which leaves empty fields for skipped columns, the
        // first row included.
        for (; currentColumn < column; currentColumn++)
        {
          sw.Write(separator);
        }
        // The raw value becomes text here; the quoting check below is made on this text, not on
        // the stored value.
        var content = RenderItemValue(item);
        // A cell containing the list separator, a double quote or a line break is wrapped in quotes,
        // and each embedded quote is doubled. For example, ab"c becomes "ab""c".
        if (content.Contains(separator) || content.Contains("\"") || content.Contains("\n") || content.Contains("\r"))
        {          
          sw.Write('"');
          sw.Write(content.Replace("\"", "\"\""));
          sw.Write('"');
        }
        else
        {
          sw.Write(content);
        }
        // These become the starting points for the next item's searches, which is what keeps rows
        // and columns moving only forward.
        currentRow = row;
        currentColumn = column;
        lastTop = item.Top;
      }
      sw.Flush();
    }

    /// <summary>
    /// Chooses the text by the value's runtime type, in this order: numbers, DateTime, bool,
    /// Exception, RTF, then plain strings. Any other type yields an empty string.
    /// </summary>
    private string RenderItemValue(CellEntry item)
    {
      if (item == null || item.Value == null)
        return string.Empty;
      var content = item.Value;
      var text = string.Empty;
      var format = item.Format;
      if (content is byte || content is sbyte || content is short || content is ushort
          || content is int || content is uint || content is long || content is ulong
          || content is float || content is double || content is decimal)
      {
        // A float passes through decimal before double, which keeps the float's own short digits:
        // 0.1f becomes 0.1 instead of 0.100000001490116.
        if (content is float)
        {
          content = Convert.ToDecimal(content);
        }
        var value = Convert.ToDouble(content);
        // Numbers are rendered with the item's Format and the current culture, so the same value
        // can appear differently under another culture.
        text = Utils.FormatValueC1Report(format, System.Globalization.CultureInfo.CurrentCulture, (object)value);
      }
      else if (content is DateTime)
      {
        text = ((DateTime)content).ToString(format);
      }
      else if (content is bool)
      {
        // Booleans are written as the literals TRUE and FALSE, whatever the culture.
        text = (bool)content ? "TRUE" : "FALSE";
      }
      else if (content is Exception)
      {
        text = ((Exception)content).Message;
      }
      else if (item.IsRtf)
      {
        // The RTF text is loaded into a Word document and saved back as plain text, which drops
        // the formatting and keeps only the characters; both directions use UTF-8 bytes.
        var doc = new C1.Word.C1WordDocument();
        using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(content.ToString())))
        {
          doc.LoadFromRtf(ms);
        }

        using (var ms = new MemoryStream())
        {
          doc.SaveToText(ms);
          text = Encoding.UTF8.GetString(ms.ToArray());
        }
      }
      else if (content is string)
      {
        text = content.ToString();
      }
      return text;
    }

    #endregion ** IFilter impl

    #region ** generate items

    /// <summary>
    /// Resets the item list, break lists, bookmarks and drawn-object map, then draws each page's
    /// fragments in order, or in reverse when the range is inverted.
    /// </summary>
    internal void CollectPages()
    {
      _bookmarks = new Dictionary<string, CellEntry>();
      _drawnObjects = new Dictionary<RenderObject, int>();
      _exportedItems = new List<CellEntry>();
      _horizBreaks = new List<int>();
      _vertBreaks = new List<int>();
      DocumentInfo di;
      if (DocumentInfo == null)
        di = Document.DocumentInfo;
      else
        di = DocumentInfo;
      var range = Range;
      for (var j = 0; j < Pages.Count; j++)
      {
        // An inverted range walks the page list from the end; j always counts upward, so every
        // page is visited exactly once either way.
        var i = (range != null && range.Inverted) ? (Pages.Count - j - 1) : j;
        _activePage = Pages[i];
        // Pages outside the range are skipped after the index mapping, so an inverted range still
        // only exports its own pages.
        if (range != null && !range.Contains(_activePage.PageNo))
          continue;
        // Every page after the first starts 300 twips (15 points) below the lowest horizontal
        // break recorded so far, so its rows follow the previous page's rows with a gap. The first
        // page starts wherever the origin currently is.
        if (_activePage.PageIndex > 0)
        {
          _currItemY = (_horizBreaks.Count > 0 ? _horizBreaks[_horizBreaks.Count-1] : 0) + 300;
        }
        foreach (RenderFragment fragment in _activePage.Fragments)
        {
          // Each top-level fragment goes through the dispatcher, which recurses into containers
          // and skips objects already drawn.
          this.DrawObject(fragment);
        }
      }
    }

    #endregion ** generate items

    #region ** format conversion

    /// <summary>
    /// Escapes backslash, slash and space with a backslash; backslashes are doubled first so the
    /// escapes added afterwards are not doubled again. Example: "a b/c" becomes "a\ b\/c".
    /// </summary>
    private static string ChangeBookmarkName(string a)
    {
      var sb = new StringBuilder(a);
      sb.Replace(@"\", @"\\");
      sb.Replace(@"/", @"\/");
      sb.Replace(@" ", @"\ ");
      return sb.ToString();
    }

    /// <summary>
    /// Turns a .NET format string into a spreadsheet-style mask for the given value type and
    /// culture. Standard numeric letters become digit masks; for DateTime or untyped values, date
    /// letters become culture patterns that are then escaped and rewritten token by token.
    /// </summary>
    private static string XlsFormatter(string a, Type b, System.Globalization.CultureInfo c)
    {
      // An empty format gives "d" (short date) for DateTime values and an empty mask for
      // everything else.
      if (a == null || a.Length == 0)
      {
        return (b == typeof(DateTime)) ? "d" : string.Empty;
      }

      // Untyped values and DateTime go through the date branch below; an explicit digit count such
      // as "D5" clears this flag and sends the format down the numeric path instead.
      var isEmpty = (b == null || b == typeof(object) || b == typeof(DateTime));
      var numberFormat = c.NumberFormat;
      var dateFormat = c.DateTimeFormat;
      var digits = numberFormat.NumberDecimalDigits;
      if (a.StartsWith("c") || a.StartsWith("C"))
      {
        digits = numberFormat.CurrencyDecimalDigits;
      }

      var mask = string.Empty;
      // Default decimal part taken from the culture: two digits give ".00".
      if (digits >= 0)
      {
        mask = "." + new string('0', digits);
      }
      // A letter followed by digits, such as "N3", uses the digits as the precision and keeps only
      // the letter. If the digits do not parse as an int, the mask stays empty and the format is
      // left unchanged.
      if (alphaNumeric.Match(a).Success)
      {
        mask = string.Empty;
        if (int.TryParse(a.Substring(1), out digits))
        {
          a = a.Substring(0, 1);
          isEmpty = false;
          mask = "." + new string('0', digits);
        }
      }

      switch (a)
      {
        case "C":
        case "c":
          // "C" and "c" build a positive;negative currency mask using the culture's patterns and
          // the decimal mask.
          return XlsGetCurrencyFormat(numberFormat, mask);
        case "N":
        case "n":
          // "N3" gives "#,##0.000"; with no decimal digits it is just "#,##0".
          return string.Format("#,##0{0}", digits > 0 ? mask : string.Empty);
        case "P":
        case "p":
          // "P2" gives "0.00%".
          return string.Format("0{0}%", mask);
        case "E":
        case "e":
          // With no precision the result is "000000E+000"; "E3" gives "0.000E+00".
          return (mask.Length <= 0) ? "000000E+000" : string.Format("0{0}E+00", mask);
        case "X":
        case "x":
          return string.Empty;
      }
      if (!isEmpty)
      {
        switch (a)
        {
          case "D":
          case "d":
            // "D5" gives "00000"; "D0" still gives "0", because at least one digit is always kept.
            return new string('0', Math.Max(1, digits));
          case "f":
          case "F":
            // "F2" gives "0.00".
            return string.Format("0{0}", mask);
          case "g":
          case "G":
            return string.Empty;
        }
      }
      if (isEmpty)
      {
        // Standard single-letter date formats are replaced by the culture's full patterns; a
        // custom pattern falls through this switch unchanged and is only escaped.
        switch (a)
        {
          case "D":
            a = dateFormat.LongDatePattern;
            break;

          case "d":
            a = dateFormat.ShortDatePattern;
            break;

          case "t":
            a = dateFormat.ShortTimePattern;
            break;

          case "T":
            a = dateFormat.LongTimePattern;
            break;

          case "f":
            a = string.Format("{0} {1}", dateFormat.LongDatePattern, dateFormat.ShortTimePattern);
            break;

          case "F":
            a = string.Format("{0} {1}", dateFormat.LongDatePattern, dateFormat.LongTimePattern);
            break;

          case "g":
            a = string.Format("{0} {1}", dateFormat.ShortDatePattern, dateFormat.ShortTimePattern);
            break;

          case "G":
            a = string.Format("{0} {1}", dateFormat.ShortDatePattern, dateFormat.LongTimePattern);
            break;

          case "M":
          case "m":
            a = dateFormat.MonthDayPattern;
            break;

          case "R":
          case "r":
            a = dateFormat.RFC1123Pattern;
            break;

          case "s":
            a = dateFormat.SortableDateTimePattern;
            break;

          case "u":
            a = dateFormat.UniversalSortableDateTimePattern;
            break;

          case "U":
            a = dateFormat.FullDateTimePattern;
            break;

          case "Y":
          case "y":
            a = dateFormat.YearMonthPattern;
            break;
        }
        // Backslashes, slashes and spaces in the pattern are escaped here, before the token
        // rewriting below.
        a = ChangeBookmarkName(a);
      }

      if (isEmpty)
      {
        // Lowercased once, so both tests below see the original pattern rather than the partly
        // rewritten one.
        var temp = a.ToLower();
        // A seconds letter, an "a" or a colon outside quotes and brackets marks a time pattern.
        // ".ff" is replaced before ".f" so that two fraction digits become ".00" rather than
        // ".0f".
        if (IndexOfUnquoted(temp, 's', 'a', ':') > -1)
        {
          a = ReplaceUnquoted(a, ".ff", ".00");
          a = ReplaceUnquoted(a, ".f", ".0");
          if (a.IndexOf('t') > -1)
          {
            a = ReplaceUnquoted(a, "h", "H");
          }
        }
        // Date patterns have their month, day and year letters recased as shown.
        if (IndexOfUnquoted(temp, 'd', 'y', '/') > -1)
        {
          a = ReplaceUnquoted(a, "M", "m");
          a = ReplaceUnquoted(a, "d", "D");
          a = ReplaceUnquoted(a, "y", "Y");
        }
        // "tt" is replaced before "t"; in the other order "tt" would come out as "A/PA/P".
        a = ReplaceUnquoted(a, "tt", "AM/PM");
        a = ReplaceUnquoted(a, "t", "A/P");
        // The culture with LCID 1041 gets a "[$-411]" locale prefix; 0x411 in hex equals 1041.
        if (c.LCID == 1041)
        {
          a = "[$-411]" + a;
        }
      }
      // Single-quoted literals become double-quoted ones, the quoting form used in the target
      // mask.
      a = a.Replace("'", "\"");
      return a;
    }

    /// <summary>
    /// Builds "positive;negative" with "$" as a placeholder for the symbol, then swaps in the
    /// culture's real symbol. With group sizes of 3, a mask of ".00" and both patterns 0 (which hit
    /// the defaults), the result is "$#,##0.00;($#,##0.00)".
    /// </summary>
    private static string XlsGetCurrencyFormat(System.Globalization.NumberFormatInfo nfi, string fmt)
    {
      var result = string.Empty;
      // Grouping is used only when the culture's first group size is positive; otherwise the
      // number part is a plain "0".
      var numberPart = ((nfi.CurrencyGroupSizes.Length != 0) && (nfi.CurrencyGroupSizes[0] > 0)) ? "#,##0" : "0";
      numberPart = numberPart + fmt;
      switch (nfi.CurrencyPositivePattern)
      {
        case 1:
          result = numberPart + "$;";
          break;

        case 2:
          result = "$ " + numberPart + ";";
          break;

        case 3:
          result = numberPart + " $;";
          break;

        default:
          result = "$" + numberPart + ";";
          break;
      }
      switch (nfi.CurrencyNegativePattern)
      {
        case 1:
          result = result + "-$" + numberPart;
          break;

        case 2:
          result = result + "$-" + numberPart;
          break;

        case 3:
          result = result + "$" + numberPart + "-";
          break;

        case 4:
          result = result + "(" + numberPart + "$)";
          break;

        case 5:
          result = result + "-" + numberPart + "$";
          break;

        case 6:
          result = result + numberPart + "-$";
          break;

        case 7:
          result = result + numberPart + "$-";
          break;

        case 8:
          result = result + "-" + numberPart + " $";
          break;

        case 9:
          result = result + "-$ " + numberPart;
          break;

        case 10:
          result = result + numberPart + " $-";
          break;

        case 11:
          result = result + "$ " + numberPart + "-";
          break;

        case 12:
          result = result + "$ -" + numberPart;
          break;

        case 13:
          result = result + numberPart + "- $";
          break;

        case 14:
          result = result + "($ " + numberPart + ")";
          break;

        case 15:
          result = result + "(" + numberPart + " $)";
          break;

        default:
          result = result + "($" + numberPart + ")";
          break;
      }
      // A symbol other than "$" is quoted wherever the placeholder occurs; a symbol of "€" turns
      // "$#,##0" into "\"€\"#,##0".
      if (nfi.CurrencySymbol != "$")
      {
        result = result.Replace("$", "\"" + nfi.CurrencySymbol + "\"");
      }

      return result;
    }

    /// <summary>
    /// Characters whose presence outside quotes and brackets marks a mask as time-based; the next
    /// array does the same for dates.
    /// </summary>
    private static char[] timeChars = new char[] { 's', 'a', ':' };
    private static char[] dateChars = new char[] { 'd', 'y', '/' };
    /// <summary>
    /// Matches a bracketed currency tag and captures the symbol up to the first dash, so "[$abc-9]"
    /// is replaced by "'abc'".
    /// </summary>
    private static Regex currencyWithoutDigits = new Regex(@"\[\$([^\-\]]+)[^\]]*\]", RegexOptions.Compiled);
    /// <summary>
    /// A single letter followed only by digits, such as "N2" or "C0".
    /// </summary>
    private static Regex alphaNumeric = new Regex("^[A-Za-z][0-9]+$", RegexOptions.Compiled);
    /// <summary>
    /// Any remaining bracketed section, such as a colour or condition, which ConvertMasksToString
    /// removes.
    /// </summary>
    private static Regex specialAttributes = new Regex(@"\[[^\]]*\]", RegexOptions.Compiled);
    /// <summary>
    /// A trailing fraction part such as " ?/?" or " ??/100", which is replaced by four optional
    /// decimals.
    /// </summary>
    private static Regex fractionsRegex = new Regex(@" \?+/[0-9\?]+$", RegexOptions.Compiled);
    /// <summary>
    /// Optional sign, digits with at most one point, optional percent. It also matches "" and ".",
    /// which is why callers reject a lone decimal separator and empty text.
    /// </summary>
    private static readonly Regex XlsValueConverterRegex = new Regex(@"^((?'sign'\+|\-|)(?'num'\d*\.?\d*)(?'unit'%)?)$",
      RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
    /// <summary>
    /// Like the plain number pattern but allowing a "$" before the sign or after the number;
    /// GetValidDoubleValue strips signs and parentheses before testing against it.
    /// </summary>
    private static readonly Regex CurrencyConverterRegex = new Regex(@"^((?'cur'\$|)(?'sign'\+|\-|)(?'num'\d*\.?\d*)(?'unit'\$|)?)()$",
      RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
    /// <summary>
    /// Month/day/year digits with one- or two-digit month and day; the year group is optional, so a
    /// trailing slash with no year still matches.
    /// </summary>
    private static readonly Regex DateConverterRegex = new Regex(@"^((?'month'\d{1,2})/(?'day'\d{1,2})/(?'year'\d{2,4})?)$",
      RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
    /// <summary>
    /// The same date followed by hour:minute:second, where the seconds group is optional.
    /// </summary>
    private static readonly Regex TimeConverterRegex = new Regex(@"^((?'month'\d{1,2})/(?'day'\d{1,2})/(?'year'\d{2,4}) (?'hour'\d{1,2}):(?'minute'\d{1,2}):(?'second'\d{1,2})?)$",
      RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);

    /// <summary>
    /// Converts a spreadsheet-style mask back into a .NET format string. "General" in any case,
    /// null or empty give an empty string; otherwise currency tags, brackets, fractions and padding
    /// characters are removed first, and then time and date tokens are recased.
    /// </summary>
    private static string ConvertMasksToString(string format, System.Globalization.CultureInfo info)
    {
      if (string.IsNullOrEmpty(format) || format.ToUpper().Equals("GENERAL"))
      {
        return string.Empty;
      }

      // Currency tags must become quoted literals before the bracket-stripping step, which would
      // otherwise delete them completely.
      format = currencyWithoutDigits.Replace(format, "'$1'");
      format = specialAttributes.Replace(format, string.Empty);
      format = fractionsRegex.Replace(format, ".####");
      format = ReplaceUnquoted(format, "*", string.Empty);
      format = ReplaceUnquoted(format, "\\", string.Empty);
      // "_(" and the other paired spacers are removed together with the character after the
      // underscore; a lone "_" is removed last and leaves its following character in place.
      format = ReplaceUnquoted(format, "_(", string.Empty);
      format = ReplaceUnquoted(format, "_)", string.Empty);
      format = ReplaceUnquoted(format, "_-", string.Empty);
      format = ReplaceUnquoted(format, "_", string.Empty);
      format = ReplaceUnquoted(format, "@", string.Empty);

      // The detection below reads this lowercase copy taken before any recasing, so later
      // replacements cannot change which branches run.
      var formatLower = format.ToLower();
      var ind = IndexOfUnquoted(formatLower, timeChars);
      if (ind > -1)
      {
        // In a time mask, hours become 24-hour "H", and ".00" is turned into ".ff" before ".0" is
        // turned into ".f", so two fraction digits are not matched as one.
        format = ReplaceUnquoted(format, "h", "H");
        format = ReplaceUnquoted(format, "S", "s");
        format = ReplaceUnquoted(format, ".00", ".ff");
        format = ReplaceUnquoted(format, ".0", ".f");

        // When the mask also has date parts, only an "M" right after a colon is a minute, so
        // months elsewhere are kept; a pure time mask has no months and every "M" becomes "m".
        if (IndexOfUnquoted(formatLower, dateChars) > -1)
        {
          format = ReplaceUnquoted(format, ":MM", ":mm");
          format = ReplaceUnquoted(format, ":M", ":m");
        }
        else
        {
          format = ReplaceUnquoted(format, "M", "m");
        }

        // AM/PM markers become "tt" and "t"; if either is present, hours switch back to 12-hour
        // "h".
        format = ReplaceUnquotedIgnoreCase(format, "am/pm", "tt", true);
        format = ReplaceUnquotedIgnoreCase(format, "a/p", "t", true);
        if (format.IndexOf('t') > -1)
          format = ReplaceUnquoted(format, "H", "h");

        // Only the first section before a semicolon is kept, since a .NET date/time format has no
        // positive;negative sections.
        var semicolonPos = format.IndexOf(';');
        if (semicolonPos > -1)
        {
          format = format.Substring(0, semicolonPos);
        }
      }

      // Worked example "m/d/yy h:mm": the time step gives "m/d/yy H:mm", "m" to "M" gives "M/d/yy
      // H:MM", and the ":MM" fix below restores "M/d/yy H:mm".
      ind = IndexOfUnquoted(formatLower, dateChars);
      if (ind > -1)
      {
        format = ReplaceUnquoted(format, "m", "M");
        format = ReplaceUnquoted(format, "D", "d");
        format = ReplaceUnquoted(format, "Y", "y");

        ind = IndexOfUnquoted(formatLower, timeChars);
        if (ind > -1)
        {
          format = ReplaceUnquoted(format, ":MM", ":mm");
          format = ReplaceUnquoted(format, ":M", ":m");
        }

        var semicolonPos = format.IndexOf(';');

        if (semicolonPos > -1)
        {
          format = format.Substring(0, semicolonPos);
        }
      }

      // Double-quoted literals become single-quoted ones, the form .NET date and number formats
      // accept.
      format = format.Replace("\"", "'");
      return format;
    }

    internal static string ReplaceUnquoted(string source, string substr, string rep)
    {
      return ReplaceUnquotedIgnoreCase(source, substr, rep, false);
    }

    /// <summary>
    /// Replaces substr outside double quotes, single quotes and backslash escapes. Characters that
    /// take part in a match do not change the quote state. Example: ReplaceUnquoted("h \"h\"", "h",
    /// "H") gives "H \"h\"".
    /// </summary>
    internal static string ReplaceUnquotedIgnoreCase(string source, string substr, string rep, bool caseInsensetive)
    {
      // A case-sensitive call with no occurrence at all returns the input string itself without
      // scanning it.
      if (!caseInsensetive && source.IndexOf(substr) < 0)
      {
        return source; // perf
      }

      var quoted = false;
      var special = false;
      var escaped = false;
      var sb = new StringBuilder();

      for (var i = 0; i < source.Length; i++)
      {
        var current = source[i];
        var empty = !quoted && !special && !escaped;
        var len = substr.Length;
        // String.Compare with a bool uses the current culture. Near the end of the string fewer
        // than len characters remain, so the compare cannot report a match there.
        if (empty && String.Compare(source, i, substr, 0, len, caseInsensetive) == 0)
        {
          // Skips the rest of the matched text; the loop's own increment moves past its last
          // character.
          i += len - 1;
          sb.Append(rep);
        }
        else
        {
          sb.Append(current);
          // Only a backslash that is not itself escaped sets the flag, so "\\\\" leaves the next
          // character unescaped.
          escaped = !escaped && current == '\\';
          // A single quote toggles the literal state only outside double quotes, and a double
          // quote toggles only outside single quotes, so each kind can hold the other.
          if (current == '\'' && !quoted)
          {
            special = !special;
          }
          if (current == '"' && !special)
          {
            quoted = !quoted;
          }
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns the index of the first of chars found outside quotes, escapes and [...] brackets, or
    /// -1 if there is none. In "[h]:mm", searching for ':' gives 3, because the "h" inside the
    /// brackets is skipped.
    /// </summary>
    internal static int IndexOfUnquoted(string source, params char[] chars)
    {
      var quoted = false;
      var special = false;
      var escaped = false;
      var bracket = false;
      for (var i = 0; i < source.Length; i++)
      {
        var current = source[i];
        var empty = !quoted && !special && !escaped && !bracket;
        if (empty)
        {
          foreach (var archar in chars)
          {
            if (current == archar)
              return i;
          }
        }
        escaped = !escaped && current == '\\';
        if (current == '\'' && !quoted)
        {
          special = !special;
        }
        if (current == '"' && !special)
        {
          quoted = !quoted;
        }
        // Brackets are tracked only outside quotes, so a quoted "[" does not start a bracketed
        // section.
        if (current == '[' && !quoted && !special)
        {
          bracket = true;
        }
        if (current == ']' && !quoted && !special)
        {
          bracket = false;
        }
      }
      return -1;
    }

    #endregion ** format conversion

    #region ** drawing

    /// <summary>
    /// No output range type is supported by this export.
    /// </summary>
    public override bool CanExportRange(OutputRangeType rangeType)
    {
      return false;
    }

    private static float TwipToPt(double t)
    {
      return (float)Unit.Convert(Utils.ToTwips(t, 96d), UnitTypeEnum.Twip, 96d);
    }

    private static float ConvertPt(UnitTypeEnum unit, double t)
    {
      return (float)Unit.Convert(t, unit, 96d);
    }

    /// <summary>
    /// A Unit whose string conversion is null yields defaultValue; any other Unit is converted to
    /// points.
    /// </summary>
    private static float ConvertPt(Unit unit, double defaultValue)
    {
      if ((string)unit != null)
        return (float)unit.Convert(UnitTypeEnum.Point);
      return (float)defaultValue;
    }

    /// <summary>
    /// Returns the fragment's bounds in twips. ConvertValuePt maps any non-positive coordinate or
    /// size to 0.
    /// </summary>
    private RectangleF GetBounds(RenderFragment renderObject)
    {
      if (renderObject == null)
      {
        return RectangleF.Empty;
      }
      var rc = renderObject.Bounds;
      var left = ConvertValuePt(rc.Left, 0);
      var top = ConvertValuePt(rc.Top, 0);
      var width = ConvertValuePt(rc.Width, 0);
      var height = ConvertValuePt(rc.Height, 0);
      return new RectangleF((float)left, (float)top, (float)width, (float)height);
    }

    /// <summary>
    /// Converts each part of the position to points, with unset parts becoming 0.
    /// </summary>
    private RectangleF GetC1Bounds(C1Position position)
    {
      if (position == null)
        return RectangleF.Empty;
      var left = ConvertPt(position.X, 0);
      var top = ConvertPt(position.Y, 0);
      var width = ConvertPt(position.Width, 0);
      var height = ConvertPt(position.Height, 0);
      return new RectangleF(left, top, width, height);
    }

    /// <summary>
    /// A fragment, when given, takes precedence; without one the object's C1Position is used, and a
    /// missing or different kind of position gives an empty rectangle.
    /// </summary>
    private RectangleF GetBounds(RenderObject renderObject, RenderFragment renderObjectF = null)
    {
      if (renderObjectF != null)
      {
        return this.GetBounds(renderObjectF);
      }
      return this.GetC1Bounds(renderObject?.Position as C1Position);
    }

    /// <summary>
    /// Any value not greater than defaultValue (NaN included) returns defaultValue; otherwise the
    /// value is converted from the document's units to twips and rounded. With points as the unit,
    /// 10.3 gives 206.
    /// </summary>
    private int ConvertValuePt(double value, int defaultValue)
    {
      if (!(value > defaultValue))
        return defaultValue;
      return (int)Math.Round(Unit.Convert(value, Document.MeasurementUnits, UnitTypeEnum.Twip));
    }

    /// <summary>
    /// Expands page and date placeholders in place. When [Page] or [Pages] was replaced, expression
    /// glue is stripped as well: "\"Page \" &amp; [Page]" on page 3 becomes "\"Page \" &amp; 3",
    /// then "\"Page \"3", then "Page 3".
    /// </summary>
    private void ReplaceIfContains(StringBuilder builder, C1Hyperlink link)
    {
      var pageNo = _activePage.PageNo;
      var pageCount = _activePage.PageCount;
      var length = builder.Length;
      var pageField = "[Page]";
      var pagesField = "[Pages]";
      builder.Replace(pagesField, pageCount.ToString());
      builder.Replace(pageField, pageNo.ToString());
      // A change in length is how the code tells that a [Page] or [Pages] replacement happened.
      if (length != builder.Length)
      {
        builder.Replace(" & ", string.Empty);
        builder.Replace("&", string.Empty);
        builder.Replace("\"", string.Empty);
      }
      var pageNoField = "[PageNo]";
      var pageCountField = "[PageCount]";
      builder.Replace(pageNoField, pageNo.ToString());
      builder.Replace(pageCountField, pageCount.ToString());
      // Both date placeholders get the current local date and time, in the current culture's short
      // formats.
      builder.Replace("[GeneratedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
      builder.Replace("[PrintedDateTime]", DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString());
    }

    private CellEntry GetBorderedItem(RenderFragment renderFragment)
    {
      var renderObject = renderFragment.RenderObject;
      var row = GetBounds(renderFragment);
      // Bounds are truncated to whole twips before the item is created.
      return GetBorderedItem(
        renderObject.Style,
        (int)row.Left,
        (int)row.Top,
        (int)row.Width,
        (int)row.Height);
    }

    private CellEntry GetBorderedItem(Style style, int x, int y, int width, int itemHeightTwips)
    {
      // A zero width or height creates no item; negative sizes cannot reach this point because
      // ConvertValuePt clamps them to 0.
      if ((width == 0) || (itemHeightTwips == 0))
        return null;

      // No value, so the item is never written; it exists only to add grid breaks and to give
      // children a border-adjusted origin.
      var item = new CellEntry(style, null, this._currItemX + x, this._currItemY + y, width, itemHeightTwips);
      AddBordersOffsets(item, style);
      InsertItem(item);
      return item;
    }

    private CellEntry AddLineItem(ILine lineStyle, int x, int y, int width, int itemHeightTwips)
    {
      // A valueless item for a straight line; its only effect is to add the line's edges as
      // breaks.
      var item = new CellEntry(null, null, this._currItemX + x, this._currItemY + y, width, itemHeightTwips);
      InsertItem(item);
      return item;
    }

    private CellEntry GetTextItem(string text, Style style, int x, int y, int width, int itemHeightTwips)
    {
      // A null text becomes "", so the item still counts as having a value and takes up a cell in
      // Save.
      var item = new CellEntry(style, (text != null) ? text : string.Empty, this._currItemX + x, this._currItemY + y, width, itemHeightTwips);
      item.IsVisible = true;
      InsertItem(item);
      return item;
    }

    private CellEntry GetPlainTextItem(string text, Style style, int x, int y, int itemHeightTwips)
    {
      var measuredFont = new Font(style.FontName, style.FontSize);
      // Twenty times the measured text width gives the width in twips; unlike GetTextItem, x and y
      // are used as given, without the current origin.
      var width = (int)Math.Round((double)(minDelta * MeasureString(text, measuredFont).Width));
      var item = new CellEntry(style, text, x, y, width, itemHeightTwips);
      item.IsVisible = true;
      InsertItem(item);
      return item;
    }

    /// <summary>
    /// With a fragment, the area becomes an empty bordered item, and its child fragments are drawn
    /// relative to the item's top-left corner plus half its border width. A zero-sized area creates
    /// no item, and its children are skipped.
    /// </summary>
    private void DrawContent(RenderArea renderObject, RenderFragment renderFragment = null)
    {
      // A fragment must belong to the object being drawn; a mismatch throws before any state is
      // changed.
      if ((renderFragment != null) && (renderObject != renderFragment.RenderObject))
      {
        throw new Exception(InconsistentRenderFragmentErrorMsg);
      }
      if (renderFragment != null)
      {
        var prevX = _currItemX;
        var prevY = _currItemY;
        // The finally block restores the origin even after the early returns or an exception, so
        // siblings drawn later are not shifted.
        try
        {
          var item = GetBorderedItem(renderFragment);
          if (item == null)
          {
            return;
          }
          _currItemX = item.Left + item.BorderLeftOffset;
          _currItemY = item.Top + item.BorderTopOffset;

          if (renderFragment.ChildFragments != null)
          {
            var count = renderFragment.ChildFragments.Count;
            for (var i = 0; i < count; i++)
            {
              var child = renderFragment.ChildFragments[i];
              this.DrawObject(child.RenderObject, child);
            }
          }
          return;
        }
        finally
        {
          _currItemX = prevX;
          _currItemY = prevY;
        }
      }
      // Without a fragment the children are dispatched with no fragment either, so they get no
      // bounds of their own.
      foreach (var item in renderObject.ChildObjects)
      {
        DrawObject(item);
      }
    }

    /// <summary>
    /// A section shifts the origin by its own bounds but creates no item, so it adds no breaks by
    /// itself.
    /// </summary>
    private void DrawContent(RenderSection renderObject, RenderFragment renderObjectF = null)
    {
      if ((renderObjectF != null) && (renderObject != renderObjectF.RenderObject))
      {
        throw new Exception(InconsistentRenderFragmentErrorMsg);
      }
      if (renderObjectF != null)
      {
        var prevX = _currItemX;
        var prevY = _currItemY;
        try
        {
          var bounds = GetBounds(renderObjectF);
          _currItemX += (int)bounds.Left;
          _currItemY += (int)bounds.Top;

          if (renderObjectF.ChildFragments != null)
          {
            var count = renderObjectF.ChildFragments.Count;
            for (var i = 0; i < count; i++)
            {
              var child = renderObjectF.ChildFragments[i];
              this.DrawObject(child.RenderObject, child);
            }
          }
          return;
        }
        finally
        {
          this._currItemX = prevX;
          this._currItemY = prevY;
        }
      }
      foreach (var item in renderObject.ChildObjects)
      {
        DrawObject(item);
      }
    }

    /// <summary>
    /// Maps the style to paragraph settings: Near alignment keeps the default, a colour with
    /// non-zero alpha wins over the brush for the background, and the writing mode is applied after
    /// rotation, so it takes precedence.
    /// </summary>
    private RtfParagraph GetRtfParagraph(Style style)
    {
      var paragraph = new RtfParagraph();
      paragraph.Font = GetFont(style);
      switch (style.TextAlignHorz)
      {
        case AlignHorzEnum.Near:
          break;
        case AlignHorzEnum.Center:
          paragraph.Alignment = RtfHorizontalAlignment.Center;
          break;
        case AlignHorzEnum.Far:
          paragraph.Alignment = RtfHorizontalAlignment.Right;
          break;
        case AlignHorzEnum.Justify:
        case AlignHorzEnum.JustifyChars:
          paragraph.Alignment = RtfHorizontalAlignment.Justify;
          break;
      }
      var backColor = style.BackColor;
      if (backColor.A > 0)
      {
        paragraph.BackFilling = backColor;
      }
      else if (style.Brush != null)
      {
        paragraph.BackFilling = GetColor(style.Brush);
      }
      if (style.Rotation != 0)
      {
        // Only rotations within half a degree of 90 or 270 change the text flow. The writing mode
        // below overrides any rotation.
        if ((float)Math.Abs(style.Rotation - 90) < 0.5f)
        {
          paragraph.TextFlow = RtfTextFlow.LeftToRightBottomToTopRotated;
        }
        if ((float)Math.Abs(style.Rotation - 270) < 0.5f)
        {
          paragraph.TextFlow = RtfTextFlow.RightToLeftTopToBottomRotated;
        }
      }
      switch (style.WritingMode)
      {
        case WritingMode.VerticalLeftToRight:
          paragraph.TextFlow = RtfTextFlow.LeftToRightBottomToTopRotated;
          break;
        case WritingMode.VerticalRightToLeft:
          paragraph.TextFlow = RtfTextFlow.RightToLeftTopToBottomRotated;
          break;
      }
      paragraph.WordWrap = style.WordWrap;
      return paragraph;
    }

    /// <summary>
    /// Text colour and background are set only when their alpha is non-zero; a brush serves as the
    /// background only when the back colour is fully transparent.
    /// </summary>
    private RtfString GetRtfString(string text, Style style)
    {
      var font = GetFont(style);
      var rtfString = new RtfString(text, font);
      if (style != null)
      {
        if (style.ForeColor.A > 0)
          rtfString.ForeColor = style.ForeColor;
        if (style.BackColor.A > 0)
          rtfString.BackColor = style.BackColor;
        else if (style.Brush != null)
          rtfString.BackColor = GetColor(style.Brush);
        switch (style.TextPosition)
        {
          case TextPositionEnum.Subscript:
            rtfString.Subscript = true;
            break;
          case TextPositionEnum.Superscript:
            rtfString.Superscript = true;
            break;
        }
      }
      return rtfString;
    }

    /// <summary>
    /// With a fragment that has child fragments, only the children are drawn and the bordered item
    /// stays empty. Otherwise the paragraph's text and value runs are built into RTF and stored on
    /// the item, which Save later converts back to plain text.
    /// </summary>
    private void DrawObject(RenderParagraph paragraph, RenderFragment renderFragment = null)
    {
      CellEntry item = null;
      C1WordDocument doc;
      RtfParagraph para;

      if (renderFragment != null)
      {
        // The bordered item is created from the fragment's bounds and origin; without a fragment
        // item stays null, and the RTF built below is discarded.
        item = this.GetBorderedItem(renderFragment);
        if (renderFragment.ChildFragments != null)
        {
          for (var i = 0; i < renderFragment.ChildFragments.Count; i++)
          {
            var fragment = renderFragment.ChildFragments[i];
            DrawObject(fragment.RenderObject, fragment);
          }
          return;
        }
      }

      doc = new C1WordDocument();
      para = GetRtfParagraph(paragraph.Style);

      foreach (var content in paragraph.Content)
      {
        RtfString runstr;
        string text;
        Style style;
        C1Hyperlink hlink;
        if ((content is RenderParagraphValue) || (content is RenderParagraphText))
        {
          text = "";
          if (content is RenderParagraphValue)
          {
            hlink = ((RenderParagraphValue)content).Hyperlink;
            style = ((RenderParagraphValue) content).Style;
            text = ((RenderParagraphValue) content).Text;
          }
          else
          {
            hlink = ((RenderParagraphText)content).Hyperlink;
            style = ((RenderParagraphText)content).Style;
            text = ((RenderParagraphText)content).Text;
          }

          if (!string.IsNullOrEmpty(text))
          {
            // Tabs, placeholders and line breaks are normalised first, so the split below sees
            // only '\n'.
            text = ConvertAndReflectContent(text, hlink);
            var count = false;
            // An empty run goes between consecutive pieces, so "a\nb" becomes the runs "a", "",
            // "b".
            foreach (var phrase in text.Split(new[] {'\n'}))
            {
              if (count)
              {
                para.Add(new RtfString(""));
              }
              runstr = GetRtfString(phrase, style);
              para.Add(runstr);
              count = true;
            }
          }
        }
      }
      if (item != null)
      {
        doc.Add(para);
        item.Value = doc.ToRtfText();
      }
    }

    private void DrawObject(RenderTextBase renderObject, RenderFragment renderFragment = null)
    {
      // Only RenderValue is handled; other text objects add no item.
      if (renderObject is RenderValue)
      {
        var value = renderObject as RenderValue;
        // The item first holds the displayed text; the code below may replace it with a number.
        var item = DrawObject(value.Text, renderObject, renderFragment);
        if ((item != null) && !string.IsNullOrEmpty(value.Format))
        {
          // A formatted value switches ApplyFormats to SetFormat mode for the rest of the export.
          this._unitIsSelected = false;
          item.Format = value.Format;
          var content = value.Value;
          // A numeric raw value replaces the displayed text as a double, and Save formats it again
          // with item.Format.
          if (content is byte || content is sbyte || content is int || content is short ||
                         content is int || content is long || content is uint || content is ushort ||
                         content is uint || content is ulong || content is decimal || content is float || content is double)
          {
            item.Value = Convert.ToDouble(content);
            return;
          }
          var text = content.ToString();

          if (!string.IsNullOrWhiteSpace(text))
          {
            var decimalSeparator = System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator;
            double parsed;
            // Otherwise the raw value's text is parsed with invariant rules when it looks numeric:
            // "1234.50" becomes 1234.5. "40%" passes the pattern but fails TryParse, so it stays
            // text.
            if (XlsValueConverterRegex.Match(text).Success && !text.Equals(decimalSeparator)
                && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out parsed))
            {
              item.Value = parsed;
            }
          }
        }
        return;
      }
    }

    /// <summary>
    /// Returns the new text item, or null when no fragment supplies its bounds.
    /// </summary>
    private CellEntry DrawObject(string content, RenderObject renderObject, RenderFragment renderFragment = null)
    {
      if (renderFragment != null)
      {
        var bounds = GetBounds(renderFragment);
        return GetTextItem(content, renderObject.Style, (int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);
      }
      return null;
    }

    private void DrawObject(RenderRtf rtf, RenderFragment renderFragment)
    {
      // The RTF markup is stored as the item's text; if it begins with "{\rtf", IsRtf is true and
      // Save writes its plain text.
      DrawObject(rtf.Rtf, rtf.Style, renderFragment);
    }

    private void DrawObject(string content, Style style, RenderFragment renderFragment = null)
    {
      if (renderFragment != null)
      {
        var bounds = GetBounds(renderFragment);
        GetTextItem(content, style, (int)bounds.Left, (int)bounds.Top, (int)bounds.Width, (int)bounds.Height);
        return;
      }
    }

    private void DrawObject(RenderShape renderObject, RenderFragment renderFragment = null)
    {
      // With a fragment these bounds are in twips; without one they come from the object's
      // position, in points.
      var bounds = this.GetBounds(renderObject, renderFragment);
      if ((renderFragment != null) && ((bounds.Width > 0f) && (bounds.Height > 0f)))
      {
        var shapeType = renderObject.ShapeType;
        // Only plain or rectangle shapes with a negative ZOrder and no background image become
        // empty bordered items that add grid lines; other shapes with a fragment add nothing.
        if (((shapeType == default(ShapeType)) || (shapeType == ShapeType.Rectangle)) &&
            ((renderObject.ZOrder < 0) && (renderObject.Style.BackgroundImage == null)))
        {
          GetBorderedItem(renderFragment);
        }
      }
      else if (renderObject.ShapeType == ShapeType.Line)
      {
        var shape = (LineShape)renderObject.Shape;
        var lineStyle = renderObject.Style.ShapeLine;
        if (shape.LineSlant == LineSlantEnum.NoSlant)
        {
          if (bounds.Width == 0f)
          {
            // A vertical line's width comes from its stroke width; a width of at most 1 in
            // document units, or a missing line style, gives 1 twip.
            var itemWidth = lineStyle != null ? ConvertValuePt(lineStyle.Width, 1) : 1;
            AddLineItem(lineStyle, (int)bounds.Left, (int)bounds.Top, itemWidth, (int)bounds.Height);
          }
          else if (bounds.Height == 0f)
          {
            var itemHeight = lineStyle != null ? ConvertValuePt(lineStyle.Width, 1) : 1;
            AddLineItem(lineStyle, (int)bounds.Left, (int)bounds.Top, (int)bounds.Width, itemHeight);
          }
        }
      }
    }

    private void DrawObject(RenderFragment renderFragment)
    {
      DrawObject(renderFragment.RenderObject, renderFragment);
    }

    /// <summary>
    /// Central dispatcher: type checks run in this order and the first match wins. Objects are
    /// recorded before drawing, so recursion through containers never draws one twice.
    /// </summary>
    private void DrawObject(RenderObject renderObject, RenderFragment renderFragment = null)
    {
      if (renderObject == null)
        return;
      if ((renderFragment != null) && (renderObject != renderFragment.RenderObject))
      {
        throw new Exception(InconsistentRenderFragmentErrorMsg);
      }
      if (_drawnObjects.ContainsKey(renderObject))
        return;
      _drawnObjects.Add(renderObject, _activePage.PageIndex);
      if (renderObject is RenderParagraph)
      {
        DrawObject((RenderParagraph)renderObject, renderFragment);
        return;
      }
      if (renderObject is RenderRtf)
      {
        DrawObject((RenderRtf)renderObject, renderFragment);
        return;
      }
      if (renderObject is RenderTextBase)
      {
        DrawObject((RenderTextBase)renderObject, renderFragment);
        return;
      }
      if (renderObject is RenderShape)
      {
        DrawObject((RenderShape)renderObject, renderFragment);
        return;
      }
      if (renderObject is RenderArea)
      {
        DrawContent((RenderArea)renderObject, renderFragment);
        return;
      }
      if (renderObject is RenderSection)
      {
        DrawContent((RenderSection)renderObject, renderFragment);
        return;
      }
      // An object of an unhandled type drawn with a fragment is unmarked again, so a later
      // fragment of it may be dispatched; images and fragmentless calls stay marked.
      if (!(renderObject is RenderImage) && renderFragment != null)
      {
        _drawnObjects.Remove(renderObject);
      }
    }

    private string ConvertAndReflectContent(string text, C1Hyperlink hlink)
    {
      if (text == null || text.Length == 0) return "";
      var sb = new StringBuilder(text);
      // A tab becomes eight spaces before the other replacements.
      sb.Replace("\t", new string(' ', 8));
      ReplaceIfContains(sb, hlink);
      // The platform newline is first collapsed to a single '\r', so that after every '\r' becomes
      // '\n', each such break yields exactly one '\n'.
      sb.Replace(Environment.NewLine, "\r");
      sb.Replace('\r', '\n');
      return sb.ToString();
    }

    /// <summary>
    /// Stores half of the left and top border widths in twips; children start at the border's
    /// centre line, not at its outer edge. A 2-point border gives 20 twips.
    /// </summary>
    private void AddBordersOffsets(CellEntry item, Style style)
    {
      var border = style.Borders.Left;
      if (border != null)
      {
        if (border.Width > 0d)
          item.BorderLeftOffset = ConvertValuePt(border.Width / 2.0, 0);
      }
      border = style.Borders.Top;
      if (border != null)
      {
        if (border.Width > 0d)
          item.BorderTopOffset = ConvertValuePt(border.Width / 2.0, 0);
      }
    }

    /// <summary>
    /// Inserts the value of the registration offset into the list.
    /// </summary>
    /// <param name="list"></param>
    /// <param name="offset">value to register</param>
    /// <param name="tolerance">can't be 0</param>
    private void RegisterOffset(List<int> list, int offset, int tolerance)
    {
      // An offset already present is left as it is; otherwise ~ind is the position that keeps the
      // list sorted.
      var ind = list.BinarySearch(offset);
      if (ind < 0)
      {
        var zero = ~ind;
        // Checks the neighbours just below and at the insertion point. With the default tolerance
        // and tol 2, the merge distance is (int)(20 * 2 * 5.8) = 232 twips, so an edge within 231
        // twips of either neighbour is dropped and the existing break is kept.
        for (var i = Math.Max(0, zero - 1); i < Math.Min(list.Count, zero + 1); ++i)
        {
          // some of the items in the list are close, ignore
          if (Math.Abs(list[i] - offset) < (int)(minDelta * tolerance * CalcTwipsRatio))
            return;
        }
        list.Insert(zero, offset);
        list.Sort();
      }
    }

    private CellEntry GetLastItem()
    {
      // Returns the most recently inserted item, or null when none exist.
      if (_exportedItems.Count > 0)
        return _exportedItems[_exportedItems.Count - 1];
      return null;
    }

    private void InsertItem(CellEntry item)
    {
      _exportedItems.Add(item);
      // Grid counters are updated only for items with placement set; the constructor starts both
      // indices at -1.
      if (item.ColumnIndex >= 0 && item.RowIndex >= 0 && item.ColumnSpan > 0 && item.RowSpan > 0)
      {
        _itemCount++;
        _lastColumnIndex = item.ColumnIndex;
        _lastRowIndex = item.RowIndex;
      }
      // Inline items are stored but add no breaks.
      if (item.IsInline)
        return;
      RegisterAttributes(item);
    }

    private void RegisterAttributes(CellEntry item)
    {
      var relatedItems = new List<CellEntry>();
      // Walks back from the entry before the new one, collecting a run of inline non-string
      // entries; it stops at the first non-inline or string-valued entry.
      for (var i = _exportedItems.Count - (item != null ? 2 : 1); i >= 0; i--)
      {
        var ritem = _exportedItems[i];
        if ((!ritem.IsInline) || (ritem.Value is string))
          break;
        relatedItems.Add(ritem);
      }
      if (item != null)
        relatedItems.Add(item);
      foreach (var ritem in relatedItems)
      {
        // Collected entries are all inline and are skipped here, so the edges registered are the
        // new item's.
        if (!ritem.IsInline) 
        {
          // Wide tolerance is twice Tolerance (20 by default); normal tolerance is a quarter (2 by
          // default); both are at least 1.
          var tol = ritem.UseWideTolerance ? Math.Max(1, 2 * Tolerance) : Math.Max(1, Tolerance / 4);
          RegisterOffset(_horizBreaks, ritem.Top, tol);
          RegisterOffset(_horizBreaks, ritem.BottomEdge, tol);
          // Column edges are added only for items not yet placed past the first column; new items
          // have -1 and qualify.
          if (ritem.ColumnIndex <= 0)
          {
            RegisterOffset(_vertBreaks, ritem.Left, tol);
            RegisterOffset(_vertBreaks, ritem.RightEdge, tol);
          }
        }
      }
    }

    /// <summary>
    /// Keeps a stack of visible, value-less merged items; the next item that lies wholly inside the
    /// top one's span hides that container and pops it. Only the top of the stack is compared.
    /// </summary>
    private void HideNestedMergedItems()
    {
      var containers = new Stack<CellEntry>();
      for (var i = 0; i < _exportedItems.Count; i++)
      {
        var item = _exportedItems[i];
        var container = containers.Count > 0 ? containers.Peek() : null;
        if (container != null && item.ColumnIndex >= container.ColumnIndex && item.LastColumn <= container.LastColumn
            && item.RowIndex >= container.RowIndex && item.LastRow <= container.LastRow)
        {
          container.IsVisible = false;
          containers.Pop();
        }
        if (item.ColumnSpan > 1 || item.RowSpan > 1)
        {
          if (item.IsVisible && item.IsEmpty)
            containers.Push(item);
        }
      }
    }

    /// <summary>
    /// Applies one of the two strategies to each item, as chosen by the _unitIsSelected flag.
    /// </summary>
    private void ApplyFormats()
    {
      for (var i = 0; i < _exportedItems.Count; i++)
      {
        var item = _exportedItems[i];
        if (_unitIsSelected)
          GetFormat(item);
        else if (!string.IsNullOrEmpty(item.Format))
          SetFormat(item);
      }
    }

    /// <summary>
    /// Empty targets give null. "#name" targets are resolved through _bookmarks into "#name!" plus
    /// letters from the bookmark's RowIndex and ColumnIndex + 1; an unknown bookmark gives null,
    /// and other targets are returned unchanged.
    /// </summary>
    private string GetHyperlinkTarget(CellEntry item)
    {
      if (item.LinkTarget == null || item.LinkTarget.Length == 0)
        return null;
      var target = item.LinkTarget;
      if (target.StartsWith("#"))
      {
        var name = target.Substring(1);
        if (_bookmarks.ContainsKey(name))
        {
          var bookmark = _bookmarks[name];
          return "#" + name + "!" + GetColumnName(bookmark.RowIndex) + (bookmark.ColumnIndex + 1).ToString();
        }
        return null;
      }
      return target;
    }
    #endregion ** drawing

    #region ** value formatting

    #region ** common utilities

    /// <summary>
    /// Zero-based letters with at most two characters: 0 is "A", 25 "Z", 26 "AA", 27 "AB", 52 "BA",
    /// covering 0 to 701 ("ZZ").
    /// </summary>
    internal static string GetColumnName(int pos)
    {
      char firstChar = (char)(pos % 26 + 65);
      int secondChar = pos / 26;

      if (secondChar == 0)
        return firstChar.ToString();

      return ((char)(secondChar + 64)).ToString() + firstChar.ToString();
    }

    private void SetMargins(C1PageSettings pageSettings)
    {
      if (pageSettings == null)
      {
        return;
      }
      // Page size in points times 20 gives twips.
      _pageWidth = (int)Math.Round((double)(minDelta * ConvertPt(pageSettings.Width, 0d)));
      _pageHeight = (int)Math.Round((double)(minDelta * ConvertPt(pageSettings.Height, 0d)));
      ConvertPt(pageSettings.LeftMargin, 0d);
      ConvertPt(pageSettings.TopMargin, 0d);
      ConvertPt(pageSettings.RightMargin, 0d);
      ConvertPt(pageSettings.BottomMargin, 0d);
    }

    /// <summary>
    /// Strips all whitespace and, for number types, checks that only digits and recognised
    /// separators and symbols remain, returning "" if anything else is present. With ',' groups of
    /// 3, '.' decimals, two decimal digits and symbol "$", "$1,234.50" becomes "$1234.50" and "12a"
    /// becomes "".
    /// </summary>
    internal static string NormalizeNumericText(string content, Type format)
    {
      if (string.IsNullOrEmpty(content))
      {
        return string.Empty;
      }
      var trimContent = content.Trim();
      var sb = new StringBuilder();
      foreach (var ch in trimContent)
      {
        if (!char.IsWhiteSpace(ch))
        {
          sb.Append(ch);
        }
      }
      if (sb.Length > 0)
      {
        // Date text has the current culture's separators turned into the invariant "/" and ":"
        // before the date patterns are tested.
        if (format == typeof(DateTime))
        {
          var dateSeparator = System.Globalization.DateTimeFormatInfo.InvariantInfo.DateSeparator;
          var timeSeparator = System.Globalization.DateTimeFormatInfo.InvariantInfo.TimeSeparator;
          sb.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.DateSeparator, dateSeparator);
          sb.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator, timeSeparator);
        }
        if ((format == typeof(decimal)) || (format == typeof(double)) || (format == typeof(float)))
        {	// check specific
          var length = 1;
          var notdigitCounter = 0;
          var signPos = 0;
          string groupSep = null;
          string realDecSep = null;
          var symbol = "$";
          // Text with a "$" wrapped in parentheses is rewritten as a negative: "($12)" becomes
          // "-$12".
          if (trimContent.IndexOf(symbol) != -1 && (trimContent.StartsWith("(") && trimContent.EndsWith(")")))
          {
            sb.Remove(0, sb.Length);
            sb.Append('-').Append(trimContent.Substring(1, trimContent.Length - 2));
          }
          for (var ind = 0; ind < sb.Length; ++ind)
          {
            if (ind == 0)
            {
              if (sb[ind] == '+' || sb[ind] == '-')
              {
                // A leading sign moves the allowed symbol position to 1, so "-$5" is accepted,
                // unless the text is only two characters long.
                signPos = sb.Length > 2 ? 1 : 0;
                continue;
              }
            }
            // Symbols are accepted only at signPos or right at the end; each match skips its full
            // length.
            if (!char.IsWhiteSpace(sb[ind]) && !char.IsDigit(sb[ind]))
            {
              length = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol.Length;
              if (sb.Length - length >= 0)
              {
                if (ind == signPos || ind == sb.Length - length)
                {
                  if (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol)
                  {
                    ind += length - 1;
                    continue;
                  }
                }
              }
              length = symbol.Length;
              if (sb.Length - length >= 0)
              {
                if (ind == signPos || ind == sb.Length - length)
                {
                  if (sb.ToString(ind, length) == symbol)
                  {
                    ind += length - 1;
                    continue;
                  }
                }
              }
              length = System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol.Length;
              if (sb.Length - length >= 0)
              {
                if (ind == signPos || ind == sb.Length - length)
                {
                  if (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol)
                  {
                    ind += length - 1;
                    continue;
                  }
                }
              }
              length = System.Globalization.NumberFormatInfo.InvariantInfo.PercentSymbol.Length;
              if (sb.Length - length >= 0)
              {
                if (ind == signPos || ind == sb.Length - length)
                {
                  if (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.InvariantInfo.PercentSymbol)
                  {
                    ind += length - 1;
                    continue;
                  }
                }
              }

              if ((groupSep != null) && (ind <= sb.Length - groupSep.Length) && (sb.ToString(ind, groupSep.Length) == groupSep))
              {
                ind += groupSep.Length - 1;
                continue;
              }
              length = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator.Length;
              if ((realDecSep == null) && (groupSep == null) && (ind <= sb.Length - length)
                && (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator))
              {
                var grsizes = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSizes;

                if (((grsizes != null) && (grsizes.Length == 1)) && (grsizes[0] > 0))
                {
                  var len = 1 + grsizes[0];
                  // A group separator is accepted first only within the first group width plus
                  // one, and only when a full group later it reaches the end or another separator;
                  // otherwise it may be a misplaced decimal point.
                  if (ind < len)
                  {
                    // Well. It could be group separator.
                    // But may be it is a mistake at a decimal separator.
                    if (
                      (ind + len == sb.Length)
                      || ((ind + len < sb.Length)
                          && ((sb.ToString(ind + len, length) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)
                              || (sb.ToString(ind + len, length) == System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator))))
                    {
                      groupSep = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator;
                      ind += length - 1;
                      continue;
                    }
                  }
                }
              }
              length = System.Globalization.NumberFormatInfo.InvariantInfo.CurrencyGroupSeparator.Length;
              if ((realDecSep == null) && (groupSep == null) && (ind <= sb.Length - length)
                  && (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.InvariantInfo.CurrencyGroupSeparator))
              {
                var grsizes = System.Globalization.NumberFormatInfo.InvariantInfo.CurrencyGroupSizes;
                if (((grsizes != null) && (grsizes.Length == 1)) && (grsizes[0] > 0))
                {
                  var len = 1 + grsizes[0];
                  if (ind < len)
                  {
                    // Well. It could be group separator.
                    // But may be it is a mistake at a decimal separator.
                    if (
                      (ind + len == sb.Length)
                      || ((ind + len < sb.Length)
                          && ((sb.ToString(ind + len, length) == System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator)
                              || (sb.ToString(ind + len, length) == System.Globalization.NumberFormatInfo.InvariantInfo.CurrencyGroupSeparator))))
                    {
                      groupSep = System.Globalization.NumberFormatInfo.InvariantInfo.CurrencyGroupSeparator;
                      ind += length - 1;
                      continue;
                    }
                  }
                }
              }
              //another decimal separator
              length = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.Length;

              if ((realDecSep == null) && (ind <= sb.Length - length) && (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
              {
                var dec = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalDigits;
                // After grouping, a decimal separator counts only if at most the culture's decimal
                // digits follow it.
                if ((groupSep == null) || ((dec > 0) && (ind + dec + 1 >= sb.Length)))
                {
                  realDecSep = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                  ind += length - 1;
                  continue;
                }
              }
              //another decimal separator
              length = System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator.Length;

              if ((realDecSep == null) && (ind <= sb.Length - length) && (sb.ToString(ind, length) == System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator))
              {
                var dec = System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalDigits;
                if ((groupSep == null) || ((dec > 0) && (ind + dec + 1 >= sb.Length)))
                {
                  realDecSep = System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator;
                  ind += length - 1;
                  continue;
                }
              }

              // Any other non-digit character is counted, and any count above zero rejects the
              // whole text.
              notdigitCounter++;
            }
          }

          if (notdigitCounter != 0)
          {
            return string.Empty;
          }

          // Normalised output uses '%', '$' and the invariant '.' separator, with grouping
          // removed, ready for the invariant patterns.
          sb.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol, "%");
          sb.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol, "$");
          if (!string.IsNullOrEmpty(groupSep) && (groupSep != realDecSep) && (groupSep != System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
          {
            sb.Replace(groupSep, string.Empty);
          }
          if (!string.IsNullOrEmpty(realDecSep) && (realDecSep != System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator))
          {
            sb.Replace(realDecSep, System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator);
          }
          sb.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator);
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Strings have line breaks normalised and, for decimal, group separators removed; a double is
    /// formatted as current-culture currency. Any other value type gives empty text before
    /// normalising.
    /// </summary>
    private string GetTextValue(CellEntry cell, Type type)
    {
      if (cell.Value == null)
        return string.Empty;
      var sb = new StringBuilder();
      if (cell.Value is string)
      {
        sb.Append(cell.Value.ToString());
        if (type == typeof(decimal))
          sb.Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator, string.Empty);
        sb.Replace("\r\n", "\n");
      }
      else if (cell.Value is double)
      {
        sb.Append(((double)cell.Value).ToString("c"));
      }
      return NormalizeNumericText(sb.ToString(), type);
    }

    /// <summary>
    /// Returns a mask or format name for numeric-looking text and sets content to the parsed
    /// number. "007" gives "000" and 7; "40%" gives "0%" and 0.4; "12.345" gives "0.000"; text with
    /// a "$" falls through to the currency test below.
    /// </summary>
    private string GetValidDoubleValue(CellEntry cell, out double content)
    {
      content = 0;
      var format = string.Empty;
      var dec = System.Globalization.NumberFormatInfo.InvariantInfo.NumberDecimalSeparator;
      var strContent = GetTextValue(cell, typeof(decimal)).TrimEnd();
      if (strContent.Length > 0)
      {
        try
        {
          if (XlsValueConverterRegex.Match(strContent).Success && !strContent.Equals(dec))
          {
            bool isdecimal = strContent.IndexOf(dec) > -1;
            strContent = strContent.TrimEnd();
            var isPercent = strContent[strContent.Length - 1] == '%';
            if (!isdecimal)
            {
              if (strContent[0]=='0')
                format = isPercent ? new string('0', strContent.Length - 1) + "%" : new string('0', strContent.Length);
              else
                format = isPercent ? "0%" : "0";
            }
            else
            {
              var decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
              strContent = strContent.Replace(dec, decimalSeparator);
              var tmp = strContent.Split(new[] { decimalSeparator }, StringSplitOptions.RemoveEmptyEntries);
              // Fraction digits decide the mask's decimals; if the split does not give exactly two
              // parts, two decimals are used.
              var dig = new string('0', tmp.Length != 2 ? 2 : tmp[1].TrimEnd(new[] { '%' }).Length);
              format = isPercent ? string.Format("0.{0}%", dig) : string.Format("0.{0}", dig);
            }
            if (isPercent)
              strContent = strContent.Substring(0, strContent.Length - 1);
            content = Convert.ToDouble(strContent);
            if (isPercent)
              content = content / 100;
          }
          if (format == string.Empty)
          {
            var dollar = "$";
            var symbol = cell.Value != null ? cell.Value.ToString() : string.Empty;
            // Signs and parentheses are trimmed only for the pattern test; a lone "." or "$." is
            // rejected.
            if (CurrencyConverterRegex.Match(strContent.Trim(new[] { '-', '+', '(', ')' })).Success && !strContent.Equals(dec) && !strContent.Equals(dollar + dec))
            {
              var sb = new StringBuilder(strContent.Trim());
              sb.Replace(dollar, string.Empty).Replace("$", string.Empty);
              sb.Replace(dec, System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
              content = Convert.ToDouble(sb.ToString());
              // "currencyUSA" when the stored value text contains "$", otherwise "currency" for
              // the current culture's symbol.
              format = symbol.IndexOf('$') != -1 ? "currencyUSA" : "currency";   //(defualt en-us currency)
            }
          }
        }
        catch (FormatException)
        {
          format = string.Empty;
        }
      }
      return format;
    }

    /// <summary>
    /// Returns "date" for month/day/year text, "M/D/YY H:mm" when a time follows it, or ""
    /// otherwise.
    /// </summary>
    private string GetValidOADateValue(CellEntry cell)
    {
      var format = string.Empty;
      var strContent = GetTextValue(cell, typeof(DateTime));
      if (strContent.Length > 0)
      {
        try
        {
          if (DateConverterRegex.Match(strContent).Success)        // Short Date
            format = "date";
          else if (TimeConverterRegex.Match(strContent).Success)   // Short Date Long Time
            format = "M/D/YY H:mm";
        }
        catch (FormatException)
        {
          format = string.Empty;
        }
      }
      return format;
    }

    private static string GetCurrencySymbol(System.Globalization.NumberFormatInfo nfi)
    {
      // The invariant culture's generic currency sign is mapped to "$".
      if (nfi.CurrencySymbol == System.Globalization.CultureInfo.InvariantCulture.NumberFormat.CurrencySymbol)
      {
        return "$";
      }

      var symbol = new StringBuilder(nfi.CurrencySymbol);
      for (var i = 0; i < symbol.Length; i++)
      {
        // Symbols containing a non-ASCII character or a period are wrapped in quotes so that they
        // are read as literal text.
        if (symbol[i] > 127 || symbol[i] == '.')
        { // UTF8
          symbol.Insert(0, '"').Append('"');
          return symbol.ToString();
        }
      }
      return nfi.CurrencySymbol;
    }

    /// <summary>
    /// Builds the number part from the group sizes: [3] gives "#,##0" and [3,2] gives "#,##,##0",
    /// followed by the currency decimals. With positive and negative patterns 0, this gives
    /// "$#,##0.00;($#,##0.00)".
    /// </summary>
    internal static string BuildCurrencyExcelFormat(System.Globalization.NumberFormatInfo nfi)
    {
      var sb = new StringBuilder();
      foreach (var groupSize in nfi.CurrencyGroupSizes)
      {
        if (sb.Length > 0)
        {
          sb.Insert(0, new string('#', groupSize));
        }
        else
        {
          sb.Append('#', groupSize - 1).Append('0');
        }
        sb.Insert(0, ',');
      }
      sb.Insert(0, '#');
      if (nfi.CurrencyDecimalDigits > 0)
      {
        sb.Append('.').Append('0', nfi.CurrencyDecimalDigits);
      }
      var number = sb.ToString();
      var pattern = nfi.CurrencyPositivePattern;
      switch (pattern)
      {
        case 0:
          sb.Insert(0, GetCurrencySymbol(nfi));
          break;

        case 1:
          sb.Append(GetCurrencySymbol(nfi));
          break;

        case 2:
          sb.Insert(0, ' ').Insert(0, GetCurrencySymbol(nfi));
          break;

        case 3:
          sb.Append(' ').Append(GetCurrencySymbol(nfi));
          break;
      }
      // The semicolon separates the positive and negative sections; negative patterns escape the
      // minus sign with a backslash.
      sb.Append(';');
      pattern = nfi.CurrencyNegativePattern;
      switch (pattern)
      {
        case 0:
          sb.Append('(').Append(GetCurrencySymbol(nfi)).Append(number).Append(')');
          break;

        case 1:
          sb.Append('\\').Append('-').Append(GetCurrencySymbol(nfi)).Append(number);
          break;

        case 2:
          sb.Append(GetCurrencySymbol(nfi)).Append('\\').Append('-').Append(number);
          break;

        case 3:
          sb.Append(GetCurrencySymbol(nfi)).Append(number).Append('\\').Append('-');
          break;

        case 4:
          sb.Append('(').Append(number).Append(GetCurrencySymbol(nfi)).Append(')');
          break;

        case 5:
          sb.Append('\\').Append('-').Append(number).Append(GetCurrencySymbol(nfi));
          break;

        case 6:
          sb.Append(number).Append('\\').Append('-').Append(GetCurrencySymbol(nfi));
          break;

        case 7:
          sb.Append(number).Append(GetCurrencySymbol(nfi)).Append('\\').Append('-');
          break;

        case 8:
          sb.Append('\\').Append('-').Append(number).Append(' ').Append(GetCurrencySymbol(nfi));
          break;

        case 9:
          sb.Append('\\').Append('-').Append(GetCurrencySymbol(nfi)).Append(' ').Append(number);
          break;

        case 10:
          sb.Append(number).Append(' ').Append(GetCurrencySymbol(nfi)).Append('\\').Append('-');
          break;

        case 11:
          sb.Append(GetCurrencySymbol(nfi)).Append(' ').Append(number).Append('\\').Append('-');
          break;

        case 12:
          sb.Append(GetCurrencySymbol(nfi)).Append(' ').Append('\\').Append('-').Append(number);
          break;

        case 13:
          sb.Append(number).Append('\\').Append('-').Append(' ').Append(GetCurrencySymbol(nfi));
          break;

        case 14:
          sb.Append('(').Append(GetCurrencySymbol(nfi)).Append(' ').Append(number).Append(')');
          break;

        case 15:
          sb.Append('(').Append(number).Append(' ').Append(GetCurrencySymbol(nfi)).Append(')');
          break;
      }
      return sb.ToString();
    }
    #endregion ** common utilities

    /// <summary>
    /// Format names mentioning currency, date or percent go through GetFormat; otherwise the value
    /// is replaced by a double only when the text parses as a number.
    /// </summary>
    private void SetFormat(CellEntry item)
    {
      if (item.Value == null)
        return;
      var dateOrCurrency = item.Format.ToLower();
      if (dateOrCurrency.Contains("currency") || dateOrCurrency.Contains("date") || dateOrCurrency.Contains("percent"))
      {
        GetFormat(item);
        return;
      }
      double parsed;
      var format = GetValidDoubleValue(item, out parsed);
      if (!string.IsNullOrWhiteSpace(format))
      {
        item.Value = parsed;
      }
    }

    /// <summary>
    /// Only string values are examined, trying the date patterns before the number patterns. The
    /// chosen format only decides whether content is stored; it is never written to the item, and a
    /// date match keeps the original string because only the number path parses.
    /// </summary>
    private void GetFormat(CellEntry item)
    {
      if (item.Value == null)
        return;
      var content = item.Value;
      var format = "";
      if (format.Length == 0 && item.Value is string)
      {
        // we're here just to get formats for numbers and dates 
        // in case the original values were strings.
        format = GetValidOADateValue(item);
        if (format == "")
        {
          double parsed;
          format = GetValidDoubleValue(item, out parsed);
          content = parsed;
        }
      }
      if (format != null && format.Length > 0)
      {
        var formatLower = format.ToLower();
        if (formatLower.IndexOf("percent") > -1)
        {
          format = "0.00" + System.Globalization.NumberFormatInfo.CurrentInfo.PercentSymbol;
        }
        else if (formatLower.IndexOf("currencyusa") > -1)
        {
          format = BuildCurrencyExcelFormat(System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
        }
        else if (formatLower.IndexOf("currency") > -1)
        {
          format = BuildCurrencyExcelFormat(System.Globalization.NumberFormatInfo.CurrentInfo);
        }
        else if (formatLower.IndexOf("long date") <= -1 && formatLower.IndexOf("date") <= -1
          && formatLower.IndexOf("#") == -1 && formatLower.IndexOf("0") == -1 && formatLower.IndexOf("mm") == -1)
        {
          format = "";
        }
      }
      if (format != null && format.Length > 0)
      {
        item.Value = content;
      }
    }

    #endregion ** value formatting

    /// <summary>
    /// One exported piece: position and size in twips, an optional value, and grid placement that
    /// starts unset at -1.
    /// </summary>
    private class CellEntry
    {
      private object _value;
      private string _linkTarget;
      private int _left;
      private int _top;
      private int _width;
      private int _height;
      private int _columnIndex;
      private int _rowIndex;
      private int _columnSpan;
      private int _rowSpan;

      internal CellEntry(Style style, object value, int left, int top, int width, int height)
      {
        CellStyle = style;
        IsVisible = true;
        _columnIndex = _rowIndex = -1;
        Left = left;
        Top = top;
        Width = width;
        Height = height;
        Value = value;
      }

      public Style CellStyle { get; set; }

      public object Value
      {
        get { return _value; }
        // Null, strings and booleans are stored as they are; images and exceptions are ignored,
        // leaving the previous value in place. Anything else is converted to double, so 2.5m is
        // stored as 2.5, and a value that cannot be converted raises ArgumentException.
        set
        {
          if (value == null || value is string || value is bool)
          {
            _value = value;
            return;
          }
          if (!(value is IImage) && !(value is Exception))
          {
            try
            {
              _value = Convert.ToDouble(value);
            }
            catch
            {
              throw new ArgumentException("Not Comma Separate Values.");
            }
          }
        }
      }

      public string LinkTarget
      {
        // Never returns null; an unset target reads as "".
        get { return _linkTarget != null ? _linkTarget : string.Empty; }
        set { _linkTarget = value; }
      }

      public int Left
      {
        get { return _left; }
        set { _left = value; }
      }

      public int Top
      {
        get { return _top; }
        set { _top = value; }
      }

      public int Width
      {
        get { return _width; }
        // Negative sizes are clamped to 0, so RightEdge and BottomEdge never lie before Left and
        // Top.
        set { _width = Math.Max(0, value); }
      }

      public int Height
      {
        get { return _height; }
        set { _height = Math.Max(0, value); }
      }

      public int RightEdge
      {
        get { return Math.Max(_left, _left + _width); }
      }

      public int BottomEdge
      {
        get { return Math.Max(_top, _top + _height); }
      }

      public int BorderLeftOffset { get; set; }

      public int BorderTopOffset { get; set; }

      public string Format { get; set; }

      public bool IsRtf
      {
        // True for string values that begin with "{\rtf"; RenderItemValue relies on it to convert
        // the value to plain text.
        get { return Value is string && ((string)Value).StartsWith("{\\rtf"); }
      }

      public bool UseWideTolerance { get; set; }

      public bool IsInline { get; set; }

      public int ColumnIndex
      {
        get { return _columnIndex; }
        set { _columnIndex = value; }
      }

      public int RowIndex
      {
        get { return _rowIndex; }
        set { _rowIndex = value; }
      }

      public bool IsVisible { get; set; }

      public bool IsEmpty
      {
        get { return _value == null; }
      }

      public bool IsImage
      {
        get { return _value is IImage; }
      }

      public int ColumnSpan
      {
        // Reads as at least 1 even when unset, so LastColumn equals ColumnIndex for a single cell;
        // index 2 with a span of 3 gives LastColumn 4.
        get { return Math.Max(1, _columnSpan); }
        set { _columnSpan = value; }
      }

      public int RowSpan
      {
        get { return Math.Max(1, _rowSpan); }
        set { _rowSpan = value; }
      }

      public int LastColumn
      {
        get { return ColumnIndex + ColumnSpan - 1; }
      }

      public int LastRow
      {
        get { return RowIndex + RowSpan - 1; }
      }
    }
  }
}
