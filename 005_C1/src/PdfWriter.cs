/*
 * Collects PDF annotations for a document and writes note annotations out as PDF objects. Before
 * output, the collections recompute each annotation's page index and let it pull data from the
 * document; the named collection also keeps a lookup by key. NoteAnnotation.WriteAnnotation writes
 * a fixed sequence of objects: the annotation dictionary, an optional page reference array, a
 * popup, a form XObject appearance, and an optional border-width object. It refers to each of
 * these by an offset from its own object number. The appearance stream is captured by pointing the
 * document's writer at a memory stream while the note draws itself, and DrawText places the text
 * one glyph at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using C1.Pdf;

internal class AnnotationCollection : List<Annotation>
{
  private C1PdfDocumentBase _doc;

  internal AnnotationCollection(C1PdfDocumentBase doc)
  {
    _doc = doc;
  }

  /// <summary>
  /// Run this before output. Afterwards each annotation's PageIndex is either its position in the
  /// document's pages or -1 if its page is no longer in the document, and its document-derived data
  /// is refreshed.
  /// </summary>
  internal void UpdatePageIndices()
  {
    foreach (Annotation note in this)
    {
      if (_doc.Pages.Contains(note.Page))
        note.PageIndex = _doc.Pages.IndexOf(note.Page);
      else
        note.PageIndex = -1;

      note.UpdateFromDocument(_doc);
    }
  }
}

internal class NamedAnnotationCollection : AnnotationCollection
{
  /// <summary>
  /// Maps an annotation key to the list index it had when it was added.
  /// </summary>
  private Dictionary<string, int> _lookup;

  internal NamedAnnotationCollection(C1PdfDocumentBase doc) : base(doc)
  {
    _lookup = new Dictionary<string, int>();
  }

  /// <summary>
  /// The stored index is Count before the add, which is the new item's position. A repeated key is
  /// ignored silently, so the first annotation with that key is kept.
  /// </summary>
  public void AddAnnotation(KeyedAnnotation note)
  {
    if (!_lookup.ContainsKey(note.Key))
    {
      _lookup.Add(note.Key, Count);
      Add((Annotation)note);
    }
  }

  internal KeyedAnnotation FindByName(string key)
  {
    if (_lookup.ContainsKey(key))
    {
      int idx = _lookup[key];
      // The range check means an index left stale by list operations that bypass the lookup
      // returns null instead of throwing.
      if (idx >= 0 && idx < Count)
        return (KeyedAnnotation)this[idx];
    }
    return null;
  }
}

#region Annotation
internal abstract class Annotation
{
  internal int ObjectNumber;  // Object index of annotation

  internal RectangleF Bounds; // Annotation rectangle on page
  internal PdfPage Page;      // Note belongs to
  internal int PageIndex;     // Index of the PDF page in document
  internal abstract void UpdateFromDocument(C1PdfDocumentBase pdfDoc);

  /// <summary>
  /// Constructor of abstract base class
  /// </summary>
  /// <param name="page">Page this annotation belongs to</param>
  /// <param name="rect">Rectangle in page coordinates of annotation</param>
  internal Annotation(PdfPage page, RectangleF rect)
  {
    Bounds = rect;
    Page = page; // Note belongs to
    // The page index stays -1 until UpdatePageIndices runs.
    PageIndex = -1; // index will be determined during output
  }

}
#endregion Annotation

#region CommentAnnotation
internal class CommentAnnotation : Annotation
{
  internal ToggleState Author;
  internal DateTime Created;          // Time of annot creation
  internal DateTime Modified;
  internal Color Color;               // Color of the popup
  internal string Contents;           // text of the annotation
  internal PdfNoteBase Note;          // This annotation is based on

  internal CommentAnnotation(string text, ToggleState author, PdfNoteBase note, PdfPage page, RectangleF rect)
    : base(page, rect)
  {
    Modified = Created = DateTime.Now;

    // Alpha 255 with red 255, green 255 and blue 0 gives an opaque yellow popup.
    Color = Color.FromArgb(255, 255, 255, 0); // Set default popup color
    Contents = text;
    Author = author;
    Note = note;
  }

  /// <summary>
  /// A comment annotation takes nothing from the document, so there is nothing to refresh.
  /// </summary>
  internal override void UpdateFromDocument(C1PdfDocumentBase pdfDoc)
  { 
  }


  internal void WriteComment(C1PdfDocumentBase pdfDoc)
  {
    ObjectNumber = pdfDoc.BeginObj("Comment annotation"); // Annotation

    pdfDoc.BeginDict();

    pdfDoc.AddDictEntry("Type", "/Annot");
    pdfDoc.AddDictEntry("Subtype", "/Text");
    // Bounds are written as left, top, right, bottom, in page units.
    pdfDoc.Write("/Rect [{0} {1} {2} {3}]\r\n", pdfDoc.FmtDouble(Bounds.Left), pdfDoc.FmtDouble(Bounds.Top),
      pdfDoc.FmtDouble(Bounds.Right), pdfDoc.FmtDouble(Bounds.Bottom));

    pdfDoc.EndDict();

    pdfDoc.EndObj();
  }
}
#endregion CommentAnnotation

#region NoteAnnotation

internal class NoteAnnotation : Annotation
{
  internal DateTime Created;              // Time of annot creation
  internal DateTime Modified;             //   ...time of last modification

  internal PdfNoteBase Note;
  internal DocumentObject Resource;
  internal bool IsGrouped;

  internal NoteAnnotation(PdfNoteBase pdfNote, PdfPage page, RectangleF rect)
    : base(page, rect)
  {
    Modified = Created = DateTime.Now;

    Note = pdfNote;
  }

  internal override void UpdateFromDocument(C1PdfDocumentBase pdfDoc)
  {
    if (Note != null)
      Note.ExportTo(pdfDoc);
  }

  internal void WriteAnnotation(C1PdfDocumentBase pdfDoc)
  {
    // An annotation that is not yet grouped writes an extra page reference object right after its
    // dictionary, which shifts every later object number by one.
    bool doClip = IsGrouped == false;

    // Base for consecutive object numbers for pop-up window and appearance stream
    ObjectNumber = pdfDoc.BeginObj(String.Format("{0} annotation", Note.SubtypeName));
    pdfDoc.BeginDict();
    // The date is written as D:yyyyMMddHHmmss followed by the offset, with the colon replaced by
    // an apostrophe and a closing apostrophe added, so an offset of +02:00 becomes +02'00'.
    pdfDoc.AddDictString("CreationDate", "D:" + Created.ToString("yyyyMMddHHmmsszzz").Replace(':', '\'') + "'", true);

    pdfDoc.Write("/Rect [{0} {1} {2} {3}]\r\n", pdfDoc.FmtDouble(Bounds.Left), pdfDoc.FmtDouble(Bounds.Top),
      pdfDoc.FmtDouble(Bounds.Right), pdfDoc.FmtDouble(Bounds.Bottom));

    Guid uuid = Guid.NewGuid();
    // A new GUID is made on every write, so the NM value differs each time the document is saved.
    pdfDoc.AddDictString("NM", uuid.ToString("D"), true);        // ...unique uuid

    pdfDoc.AddDictEntry("Subtype", String.Format("/{0}", Note.SubtypeName));
    // BS points to the thickness object written last. With ObjectNumber 10 and doClip true, the
    // objects are references 11, popup 12, form 13 and thickness 14. This relies on BeginObj
    // numbering objects consecutively in the order they are written below.
    if (Note.Thickness > 1)
      pdfDoc.AddDictEntry("BS", pdfDoc.FmtReference(ObjectNumber + (doClip ? 4 : 3)));
    if (Note.Opacity != 100f)
      pdfDoc.AddDictEntry("CA", pdfDoc.FmtDouble(Note.Opacity / 100f));

    // Only rectangle notes that are not text notes get an interior colour. Text notes use their
    // FillColor as the main colour, and all other notes use ForeColor.
    if (Note is PdfRectNote && !(Note is PdfTextNote))
      pdfDoc.AddDictEntry("IC", String.Format("[{0}]", pdfDoc.FmtColor(((PdfRectNote)Note).FillColor)));

    if (Note is PdfTextNote)
      pdfDoc.AddDictEntry("C", String.Format("[{0}]", pdfDoc.FmtColor(((PdfTextNote)Note).FillColor)));
    else
      pdfDoc.AddDictEntry("C", String.Format("[{0}]", pdfDoc.FmtColor(Note.ForeColor)));

    pdfDoc.AddDictEntry("F", "4"); // always the same

    if (!string.IsNullOrEmpty(Note.Contents))
      pdfDoc.AddDictString("Contents", Note.Contents, true);

    C1PdfDocument doc;

    // Convert points of lines to PDF coordinate system
    doc = pdfDoc as C1PdfDocument;
    // Line endpoints are converted to PDF coordinates only when the document is a C1PdfDocument;
    // otherwise no /L entry is written.
    if (doc != null && Note is PdfLineNote)
    {
      PointF begin = doc.ToPdfPoint(((PdfLineNote)Note).Begin);
      PointF end = doc.ToPdfPoint(((PdfLineNote)Note).End);
      pdfDoc.Write("/L [{0} {1} {2} {3}]\r\n", pdfDoc.FmtDouble(begin.X), pdfDoc.FmtDouble(begin.Y),
        pdfDoc.FmtDouble(end.X), pdfDoc.FmtDouble(end.Y));
    }

    pdfDoc.AddDictString("M", "D:" + Modified.ToString("yyyyMMddHHmmsszzz").Replace(':', '\'') + "'", true);

    pdfDoc.AddDictString("T", "EldeRa", true);

    pdfDoc.AddDictString("Subj", Note.Subject, true);

    PdfTextNote txt = Note as PdfTextNote;
    if (txt != null)
    {
      C1.Util.Font font = txt.Font;
      // With no font set, the appearance falls back to Helv at 12 points for both DA and DS.
      string fontName = font != null ? font.Name : "Helv";
      float fontSize = font != null ? font.Size : 12;

      pdfDoc.AddDictString("DA", string.Format("{0}/{1} {2} Tf", pdfDoc.FmtColorOperator(txt.BorderColor, false), fontName, pdfDoc.FmtDouble(fontSize)), true);

      string align;
      switch (txt.Alignment)
      {
        case C1.Util.HorizontalAlignment.Center: align = "center"; break;
        case C1.Util.HorizontalAlignment.Right: align = "right"; break;
        default: align = "left"; break;
      }
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("font: {0} {1}pt; ", fontName, fontSize.ToString("F01", System.Globalization.CultureInfo.InvariantCulture));
      // ToArgb gives eight hex digits with alpha first, and Substring(2) drops the alpha, so
      // 0xFFFF0000 becomes FF0000.
      sb.AppendFormat("text-align:{0}; color:#{1} ", align, txt.ForeColor.ToArgb().ToString("X8").Substring(2));
      pdfDoc.AddDictString("DS", sb.ToString(), true);
    }

    if (Note is PdfRectNote)
      pdfDoc.Write("/RD [{0} {0} {0} {0}]\r\n", pdfDoc.FmtDouble(0.5001530051231384));

    pdfDoc.AddDictEntry("Type", "/Annot");
    // The Popup and AP offsets must match the order of BeginObj calls below: popup first, then the
    // form.
    pdfDoc.AddDictEntry("Popup", pdfDoc.FmtReference(ObjectNumber + (doClip ? 2 : 1)));
    pdfDoc.AddDictEntry("AP", String.Format("<</N {0}>>", pdfDoc.FmtReference(ObjectNumber + (doClip ? 3 : 2))));

    pdfDoc.EndDict();
    pdfDoc.EndObj();

    // set element reference
    if (doClip)
    {
      // This object's number is ObjectNumber + 1, because it is written immediately after the
      // annotation dictionary.
      int obj = pdfDoc.BeginObj(String.Format("{0} page annotation references", PageIndex));
      List<NoteAnnotation> visibleNotes = new List<NoteAnnotation>();
      StringBuilder sb;

      // Every watermark note on the same page is marked as grouped, including this one, so the
      // later notes on that page skip this reference object and use the shorter offsets.
      foreach (NoteAnnotation wn in pdfDoc.WatermarkNotes.Cast<NoteAnnotation>())
      {
        if (wn.Page == Page)
        {
          visibleNotes.Add(wn);
          wn.IsGrouped = true;
        }
      }

      sb = new StringBuilder("[");
      for (int c = 0; c < visibleNotes.Count; c++)
      {
        // The first entry references the annotation just before this object and the popup just
        // after it. Later entries advance obj by each note's object count: 4 with a thickness
        // object, otherwise 3.
        if (c == 0)
          sb.Append(pdfDoc.FmtReference(obj - 1)).Append(' ').Append(pdfDoc.FmtReference(obj + 1));
        else
          sb.Append('\x20').Append(pdfDoc.FmtReference(obj)).Append('\x20').Append(pdfDoc.FmtReference(obj + 1));

        obj += visibleNotes[c].Note.Thickness > 1 ? 4 : 3;
      }
      sb.Append("]\r\n");
      pdfDoc.Write(sb.ToString());
      pdfDoc.EndObj();
    }


    pdfDoc.BeginObj(String.Format("{0} annotation popup", Note.SubtypeName));      // Popup annotation
    pdfDoc.BeginDict();

    RectangleF pr = pdfDoc.PageRectangle;
    float left = pr.Right;
    // The popup sits at the page's right edge, 180 by 120 units. Its bottom is the smaller of
    // 92.25 above the note's top and 120 above the page bottom; with Bounds.Top 300 and page
    // bottom 792 that gives 207.75.
    float bottom = Math.Min(Bounds.Top - 92.25f, pr.Bottom - 120f);
    RectangleF np = new RectangleF(left, bottom, 180f, 120f);
    pdfDoc.Write("/Rect [{0} {1} {2} {3}]\r\n", pdfDoc.FmtDouble(np.Left), pdfDoc.FmtDouble(np.Top),
      pdfDoc.FmtDouble(np.Right), pdfDoc.FmtDouble(np.Bottom));
    pdfDoc.AddDictEntry("Subtype", "/Popup");
    pdfDoc.AddDictEntry("Parent", pdfDoc.FmtReference(ObjectNumber));
    pdfDoc.AddDictEntry("F", "28"); // always the same
    pdfDoc.AddDictEntry("Open", Note.PopupOpen ? "true" : "false");
    pdfDoc.AddDictEntry("Type", "/Annot");

    pdfDoc.EndDict();
    pdfDoc.EndObj();

    // The form must be written after the popup, because AP refers to it at the next object number.
    outputForm(pdfDoc, false);

    // Thickness object
    if (Note.Thickness > 1)
    {
      pdfDoc.BeginObj(String.Format("{0} annotation thickness", Note.SubtypeName));
      pdfDoc.BeginDict();
      pdfDoc.AddDictEntry("W", pdfDoc.FmtDouble(Note.Thickness));
      pdfDoc.EndDict();
      pdfDoc.EndObj();
    }
  }

  /// <summary>
  /// Length is the byte count of the stream after any compression, and FlateDecode is declared only
  /// when the bytes were compressed.
  /// </summary>
  void outputForm(C1PdfDocumentBase pdfDoc, bool clip)
  {
    byte[] bytes = getStreamData(pdfDoc as C1PdfDocument);

    int n = pdfDoc.BeginObj("Form view (acrofield)");
    pdfDoc.BeginDict();

    pdfDoc.AddDictEntry("Subtype", "/Form");
    pdfDoc.AddDictEntry("Length", bytes.Length);
    if (pdfDoc.IsCompressed)
      pdfDoc.AddDictEntry("Filter", "/FlateDecode");
    // The matrix shifts the form by minus Bounds.Left and Bounds.Top, which places the BBox corner
    // at the origin.
    pdfDoc.AddDictEntry("Matrix", String.Format("[1.0 0.0 0.0 1.0 {0} {1}]", pdfDoc.FmtDouble(-Bounds.Left), pdfDoc.FmtDouble(-Bounds.Top)));

    StringBuilder sb = new StringBuilder();

    if (Note is PdfTextNote)
      sb.AppendFormat("/Font<</F{0} {1}>>/ProcSet[/PDF/Text]", pdfDoc._fonts.IndexOf(Resource), pdfDoc.FmtReference(Resource.ObjectNumber));
    else
      sb.Append("/ProcSet[/PDF]");

    sb.Append("/ExtGState<<");
    if (Note.Opacity != 100f)
      sb.AppendFormat("/R0<</CA {0}/ca {0}/AIS false/Type/ExtGState>>", pdfDoc.FmtDouble(Note.Opacity / 100f));
    int objColorSpace;
    // GetStringPart returns extra ExtGState entries and, through objColorSpace, an object number.
    // The colour space is referenced at that number plus one, and only when it is positive and a
    // conformance level is set.
    sb.Append(pdfDoc._crack.GetStringPart(out objColorSpace)).Append(">>");

    if (objColorSpace > 0 && pdfDoc.ConformanceLevel != PdfConformanceLevel.None)
      sb.AppendFormat("/ColorSpace<</DevRGBCS {0}>>", pdfDoc.FmtReference(objColorSpace + 1));

    sb.Insert(0, "<<").Append(">>");
    pdfDoc.AddDictEntry("Resources", sb.ToString());

    pdfDoc.AddDictEntry("Type", "/XObject");
    pdfDoc.AddDictEntry("BBox", String.Format("[{0} {1} {2} {3}]", pdfDoc.FmtDouble(Bounds.Left), pdfDoc.FmtDouble(Bounds.Top), pdfDoc.FmtDouble(Bounds.Right), pdfDoc.FmtDouble(Bounds.Bottom)));

    pdfDoc.AddDictEntry("FormType", 1);

    pdfDoc.EndDict();

    pdfDoc.WriteStream(n, bytes);
    pdfDoc.EndObj();
  }

  byte[] getStreamData(C1PdfDocument doc)
  {
    // do actual screen output to string
    string asString = this.asString(doc);

    // The text drawn by the note is turned back into bytes and, if the document compresses,
    // deflated through a zip stream.
    byte[] result = C1.Util.FontSubSet.GetDefaultBytes(asString);

    if (doc.IsCompressed)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        using (C1.Zip.C1ZStreamWriter so = new C1.Zip.C1ZStreamWriter(ms))
        {
          so.Write(result, 0, result.Length);
          so.Flush();
        }
        result = ms.ToArray();
      }
    }

    return result;
  }

  string asString(C1PdfDocument doc)
  {
    System.IO.MemoryStream ms = new System.IO.MemoryStream();
    System.IO.StreamWriter temp = doc._Stream;
    // The document's writer is swapped for one backed by memory, so that WriteNote's drawing
    // commands are captured instead of written to the file.
    doc._Stream = new System.IO.StreamWriter(ms);

    try
    {
      Note.WriteNote(doc, this);

      // The writer must be flushed before ms.ToArray, or buffered commands would be missing from
      // the result.
      doc._Stream.Flush();
      return C1.Util.FontSubSet.GetDefaultString(ms.ToArray());
    }
    finally
    {
      // Dispose of the new stream; it's not needed anymore.
      doc._Stream.Dispose();

      // Restore the previous stream.
      doc._Stream = temp;
      ms.Dispose();
    }
  }

  /// <summary>
  /// Writes the text line by line into the specified bounds.
  /// </summary>
  /// <param name="doc">Document to write to.</param>
  /// <param name="boundsf">Bounds of the text.</param>
  /// <param name="text">Text to write.</param>
  /// <param name="writeFontCmd">Whether the font command is written.</param>
  /// <returns>The index in text from which the text should be continued.</returns>
  internal int DrawText(C1PdfDocument doc, RectangleF boundsf, string text, bool writeFontCmd)
  {
    // Zero or negative bounds draw nothing and return 0.
    if (boundsf.Width <= 0 || boundsf.Height <= 0)
      return 0;

    C1.Util.Font font = Resource.Font;

    if (writeFontCmd)
    {
      doc.SetFont(font);
      doc.Write(doc._fontCommand);
    }

    C1.Util.StringFormat form = new C1.Util.StringFormat
    {
      LineAlignment = C1.Util.VerticalAlignment.Center,
      Alignment = (Note is PdfTextNote) ? ((PdfTextNote)Note).Alignment : C1.Util.HorizontalAlignment.Left
    };

    PointF pos = new PointF(boundsf.X, boundsf.Bottom);

    // Split text into lines and create new lines as needed
    List<KeyValuePair<int, int>> lines = doc._getLines(text, font, boundsf, form, 0);

    // The default or custom specified distance between lines
    float lineDist = doc._getLineDist(font);

    // Distance from the line top to the baseline
    double relY;
    if (Resource != null && Resource.CharHeight > 0)
    {
      int height = Resource.CharHeight;
      int posM = Resource.Baseline;
      int below = Resource.Descent;

      // The baseline offset scales lineDist by (Baseline + Descent) / (CharHeight + Descent). With
      // lineDist 14, height 1000, baseline 800 and descent 200, that gives about 11.67, which is
      // kept for a 12-point font because 12 is not above 4/3 × 11.67.
      relY = lineDist * ((float)(posM + below) / (height + below));
      if (font.Size > 4 * relY / 3)
        relY = font.Size;
    }
    else
      relY = font != null ? font.Size : 10;

    // Y-position for multiline text
    if (form.LineAlignment != C1.Util.VerticalAlignment.Top)
    {
      // the actual height of the lines
      float h = lines.Count * lineDist;

      float deltaY = boundsf.Height - h;
      // vertically align the y-position
      if (deltaY > 0)
      {
        switch (form.LineAlignment)
        {
          case C1.Util.VerticalAlignment.Center:
            // Lines start from the bottom of the bounds and are centred in the spare height. With
            // height 100 and 3 lines of 14 units, the spare height is 58, so pos.Y moves down by
            // 29.
            pos.Y -= deltaY / 2;
            break;
          case C1.Util.VerticalAlignment.Bottom:
            pos.Y -= deltaY;
            break;
        }
      }
    }

    float startX = pos.X, startY = pos.Y;

    bool isLine = false;
    int start = int.MaxValue;

    foreach (KeyValuePair<int, int> kv in lines)
    {
      if (isLine)
      {
        // ET and BT close and reopen the text object between lines, which resets the text
        // position, and the font command is repeated inside the new object.
        doc.Write("ET\r\n");
        doc.Write("BT\r\n");
        if (writeFontCmd)
          doc.Write(doc._fontCommand);
      }
      isLine = true;

      // doClip marks the line that reaches the end of the text, and clip marks a line after which
      // the next one would fall below the bottom margin. Either one makes FitLine adjust the line
      // and ends the loop.
      bool doClip = kv.Key + kv.Value >= text.Length;
      
      // will the next line fit into the bounds? (cut it)
      bool clip = (pos.Y - lineDist) < (boundsf.Y + (font != null ? font.Size : 10));

      string line = text.Substring(kv.Key, kv.Value);
      
      if (doClip || clip)
        line = doc.FitLine(line, doClip, font, boundsf.Width, form);

      float xpos = 0;
      // lookup adjust
      SortedList<float, string> xline = new SortedList<float, string>();

      string temp = "[]";
      float ph = doc.MeasureString(temp, font).Width;

      for (int i = 0; i < line.Length; i++)
      {
        string chr = line.Substring(i, 1);
        xline.Add(xpos, line.Substring(i, 1));
        // Each character's advance is the width of the character between brackets minus the width
        // of the brackets alone. xline maps each character's starting x to that character.
        xpos += doc.MeasureString(string.Format("[{0}]", chr), font).Width - ph;
      }

      // horizontally align lines
      if (form.Alignment != C1.Util.HorizontalAlignment.Left)
      {
        switch (form.Alignment)
        {
          case C1.Util.HorizontalAlignment.Center:
            pos.X += (boundsf.Width - xpos) / 2;
            break;
          case C1.Util.HorizontalAlignment.Right:
            pos.X += boundsf.Width - xpos;
            break;
        }
      }
      
      foreach (float beginGlyph in xline.Keys)
      {
        string line2 = xline[beginGlyph];

        if (beginGlyph > 0)
          pos = new PointF(beginGlyph - (float)xpos, (float)relY);
        xpos = beginGlyph;

        outputPDFString(doc, line2, pos, (float)font.Size, (float)relY);
      }

      // next line
      startY -= lineDist;
      pos.X = startX; pos.Y = startY;

      if (doClip || clip)
      {
        // The return value is the text index after the last drawn line. It stays int.MaxValue only
        // when there are no lines.
        start = kv.Key + kv.Value;
        break;
      }
    }

    return start;
  }

  // output PDF string at position with font size
  void outputPDFString(C1PdfDocumentBase doc,
                         string val, PointF pos, float size, float relY)
  {
    // ignore blank strings
    if (val == null || val.Length == 0)
      return;

    pos.Y -= relY;

    string td = $"{doc.FmtDouble(pos.X)} {doc.FmtDouble(pos.Y)} Td\r\n";
    string tj = " Tj\r\n";

    doc.Write(td);
    var bytes = doc.writeHex(val, false);
    // The string is written as hex from the first two bytes of writeHex, padded with 00 when only
    // one byte exists.
    doc.Write("<{0}{1}>", bytes[0].ToString("X2"), bytes.Length > 1 ? bytes[1].ToString("X2") : "00");
    doc.Write(tj);
  }

  internal static RectangleF GetBounds(PointF ptOrigin, PointF ptCorner)
  {
    float left = Math.Min(ptOrigin.X, ptCorner.X) - 5.5f;
    float top = Math.Min(ptOrigin.Y, ptCorner.Y) - 5.5f;
    float right = Math.Max(ptOrigin.X, ptCorner.X) + 5.5f;
    float bottom = Math.Max(ptOrigin.Y, ptCorner.Y) + 5.5f;

    // The two corners are normalised and padded by 5.5 on each side, so (10,20) and (30,5) give a
    // rectangle at (4.5,-0.5) that is 31 wide and 26 high.
    return new RectangleF(left, top, right - left, bottom - top);
  }
}
#endregion NoteAnnotation
