/*
 * Reads an Open XML spreadsheet package from a zip archive into a C1XLBook. Package-level parts
 * come first: content types, relationships, core properties, theme, styles, shared strings and
 * external links. The workbook part, binary parts, the VBA project and finally each worksheet with
 * its comments and drawings follow. State found in earlier parts lives in fields and is looked up
 * by the later readers, so the order of reads matters: relationship maps, shared strings,
 * differential formats, the default style and the image cache. Each reader walks an XmlReader
 * forward, switches on element local names, pulls attributes with MoveToNextAttribute and reports
 * the invalid-package error through CheckPackage when a structural test fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using C1.Excel;
using C1.Zip;
using GcBitmap = GrapeCity.Documents.Imaging.GcBitmap;
using Image = GrapeCity.Documents.Drawing.Image;

/// <summary>
/// Loads one package into the book passed to the constructor. A single instance keeps relationship
/// maps, shared strings and the image cache between calls. Dispose closes the archive it last kept
/// in zipFile.
/// </summary>
internal class BookLoader : IDisposable
  {
    /// <summary>
    /// Relationship targets grouped by the part that owns them. The outer key is empty for the
    /// package-level rels, "workbook" for the workbook, and otherwise a sheet file stem, a drawing
    /// stem or an external link file name. The inner map goes from relationship id to target path
    /// with %20 decoded. ReadRelationships adds the outer key with Dictionary.Add, which throws
    /// when the same key is added twice.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, string>> relationships;
    /// <summary>
    /// Content types by file extension, from the Default entries of [Content_Types].xml.
    /// </summary>
    private readonly Dictionary<string, string> defaultContentTypes;
    /// <summary>
    /// Content types by part name, from the Override entries. HasSharedStrings and the
    /// external-link scan in ReadPackageParts decide which parts to open from these keys.
    /// </summary>
    private readonly Dictionary<string, string> partContentTypes;
    /// <summary>
    /// Images already decoded, keyed by zip entry path. A picture referenced from several drawings
    /// or VML shapes is read from the archive once, and the same Image instance is shared by all of
    /// them.
    /// </summary>
    private Dictionary<string, Image> imageCache;
    /// <summary>
    /// First style met in styles.xml whose xf ended up flagged as default. ReadSheetData gives it
    /// to every cell that still has no style after its value is read.
    /// </summary>
    private XLStyle defaultStyle;
    /// <summary>
    /// Shared string table in the order of the si items, so a cell of type "s" stores an index into
    /// this list. Items that had formatted runs hold the RTF produced by RtfConverter rather than
    /// plain text.
    /// </summary>
    private List<string> sharedStrings;
    /// <summary>
    /// Archive currently being read. Readers deep in the call chain, such as the background
    /// picture, DrawingML blips and VML image data, open their image entries through it.
    /// </summary>
    private C1ZipFile zipFile;
    private C1XLBook book;
    /// <summary>
    /// Differential formats from the dxfs section of styles.xml, in document order, so a cfRule
    /// dxfId is a direct index into this list.
    /// </summary>
    private List<XLConditionalFormattingRule> differentialFormats;
    /// <summary>
    /// Running total of compressed bytes of the entries opened while a progress handler is set.
    /// Progress reported before each entry is 1 + 99 × bytesRead / FileLength.
    /// </summary>
    private long bytesRead;
    /// <summary>
    /// Compressed size of the entry opened last. ReadSheetData uses it to work out the share of the
    /// file the current sheet part represents.
    /// </summary>
    private long entryCompressedSize;
    /// <summary>
    /// Uncompressed size of the entry opened last. ReadSheetData divides the reader's line position
    /// by it to spread progress across one sheet.
    /// </summary>
    private long entrySize;

    /// <summary>
    /// Only allocates empty tables and keeps the target book. Nothing is read until LoadFile,
    /// LoadStream or one of their async forms is called.
    /// </summary>
    public BookLoader(C1XLBook book)
    {
      this.partContentTypes = new Dictionary<string, string>();
      this.defaultContentTypes = new Dictionary<string, string>();
      this.relationships = new Dictionary<string, Dictionary<string, string>>();
      this.sharedStrings = new List<string>();
      this.imageCache = new Dictionary<string, Image>();
      this.differentialFormats = new List<XLConditionalFormattingRule>();
      this.book = book;
    }

    /// <summary>
    /// Closes the archive kept after LoadStream or a direct ReadArchive call. A second call finds
    /// zipFile null and returns without doing anything.
    /// </summary>
    public void Dispose()
    {
      if (this.zipFile == null)
        return;
      this.zipFile.Close();
      this.zipFile = null;
    }

    /// <summary>
    /// True only when [Content_Types].xml has an Override for /xl/sharedStrings.xml. The value is
    /// meaningful only after ReadContentTypes has filled partContentTypes.
    /// </summary>
    public bool HasSharedStrings
    {
      get
      {
        return this.partContentTypes.ContainsKey("/xl/sharedStrings.xml");
      }
    }

    /// <summary>
    /// The file must exist; otherwise the invalid-package error is reported before any zip access.
    /// The archive is disposed by the using block once ReadArchive returns.
    /// </summary>
    public void LoadFile(string fileName, bool loadSheets)
    {
      BookLoader.CheckPackage(File.Exists(fileName));
      using (C1ZipFile zip = new C1ZipFile(fileName))
        this.ReadArchive(zip, loadSheets);
    }

    /// <summary>
    /// The archive built over the stream is not disposed here. It stays in zipFile until Dispose
    /// closes it.
    /// </summary>
    public void LoadStream(Stream stream, bool loadSheets)
    {
      this.ReadArchive(new C1ZipFile(stream), loadSheets);
    }

    /// <summary>
    /// Reports Messages.InvalidOpenXmlFile through C1XLBook.ThrowError whenever the test is false.
    /// Every structural check in this class goes through here.
    /// </summary>
    private static void CheckPackage(bool test)
    {
      if (test)
        return;
      C1XLBook.ThrowError(Messages.InvalidOpenXmlFile, true);
    }

    /// <summary>
    /// Maps zip progress into the 1 to 100 range. Adding 1 to the length keeps an empty file from
    /// dividing by zero. For example, position 500 of a 999-byte file gives 1 + 99 × 500 / 1000 =
    /// 50.5.
    /// </summary>
    private void OnZipProgress(object sender, ZipProgressEventArgs e)
    {
      this.book.ReportProgress(1f + 99L * e.PositionLong / (1f + e.FileLengthLong));
    }

    /// <summary>
    /// Forces Excel2007 compatibility for the whole load and restores the caller's mode in finally,
    /// so the mode comes back even when reading fails partway.
    /// </summary>
    public void ReadArchive(C1ZipFile file, bool loadSheets)
    {
      CompatibilityMode compatibilityMode = this.book.CompatibilityMode;
      this.book.CompatibilityMode = CompatibilityMode.Excel2007;
      try
      {
        this.book.BeginLoad();
        this.ReadArchiveContents(file, loadSheets);
        // BeginLoad always runs, but EndLoad runs only when the sheets were read as well. A load
        // without sheets ends right after the contents are read.
        if (!loadSheets)
          return;
        this.book.EndLoad();
      }
      finally
      {
        this.book.CompatibilityMode = compatibilityMode;
      }
    }

    /// <summary>
    /// The order of steps matters. ReadPackageParts fills the content types, relationship maps,
    /// theme palette, styles and shared strings that the workbook and sheet readers look up.
    /// ReadWorkbook builds the sheet list and sets SummaryText. Only then are binary parts and the
    /// VBA project copied, and the sheets are read last.
    /// </summary>
    public void ReadArchiveContents(C1ZipFile file, bool loadSheets)
    {
      // Restarts the progress byte count for this archive.
      this.bytesRead = 0L;
      // Kept so the picture and image readers called from ReadSheet can open entries in the same
      // archive.
      this.zipFile = file;
      this.ReadPackageParts(file);
      // The workbook part is opened without a null check. A package lacking xl/workbook.xml makes
      // XmlReader.Create throw.
      using (Stream entryStream = this.OpenEntry(file, "xl/workbook.xml"))
      {
        using (XmlReader reader = XmlReader.Create(entryStream))
          this.ReadWorkbook(reader);
      }
      // Keys were registered by ReadRelationships as "id|target" with null values. ToArray lets
      // the loop replace values while it iterates. For example, a key "xTabId1|ui/part.xml" opens
      // the entry ui/part.xml and stores its bytes under the same key.
      foreach (string partKey in this.book.binaryParts.Keys.ToArray())
      {
        string entryPath = partKey.Split('|')[1];
        long size;
        Stream partStream = this.OpenEntry(file, entryPath, out size);
        // A missing or zero-length entry leaves that key's value null.
        if (partStream != null && size > 0L)
        {
          using (partStream)
          {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
              partStream.CopyTo(memoryStream);
              buffer = memoryStream.ToArray();
            }
            partStream.Flush();
            this.book.binaryParts[partKey] = buffer;
          }
        }
      }
      // SummaryText is non-empty only when workbookPr carried a codeName and fileVersion had
      // already set a DocumentId. ReadWorkbook allows that only for the macro save format.
      if (!string.IsNullOrEmpty(this.book.SummaryText))
      {
        long size;
        // The bytes of vbaProject.bin are kept raw in SummaryBytes.
        Stream entryStream = this.OpenEntry(file, "xl/vbaProject.bin", out size);
        if (entryStream != null && size > 0L)
        {
          using (entryStream)
          {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
              entryStream.CopyTo(memoryStream);
              buffer = memoryStream.ToArray();
            }
            entryStream.Flush();
            this.book.SummaryBytes = buffer;
          }
        }
        else
        {
          // When the entry is absent or empty, both SummaryText and DocumentId are cleared so they
          // stay consistent with the missing data.
          this.book.SummaryText = string.Empty;
          this.book.DocumentId = Guid.Empty;
        }
      }
      // Sheets are read in index order. ReadSheet may remove the current sheet and all later ones,
      // which shortens Count and ends this loop early.
      if (!loadSheets)
        return;
      for (int sheetIndex = 0; sheetIndex < this.book.Sheets.Count; ++sheetIndex)
        this.ReadSheet(file, sheetIndex);
    }

    /// <summary>
    /// The file is opened with FileShare.Read so other readers may keep it open. The stream is
    /// disposed after the async load finishes.
    /// </summary>
    public async Task LoadFileAsync(string fileName, bool loadSheets)
    {
      BookLoader.CheckPackage(File.Exists(fileName));
      using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        await this.LoadStreamAsync(stream, loadSheets);
    }

    /// <summary>
    /// The archive is opened asynchronously but not disposed here; it stays in zipFile for Dispose.
    /// </summary>
    public async Task LoadStreamAsync(Stream stream, bool loadSheets)
    {
      C1ZipFile zip = new C1ZipFile();
      await zip.OpenAsync(stream);
      await this.ReadArchiveAsync(zip, loadSheets);
    }

    /// <summary>
    /// Same flow as ReadArchive: Excel2007 mode during the load, restored in finally, and EndLoad
    /// only when sheets are read.
    /// </summary>
    public async Task ReadArchiveAsync(C1ZipFile file, bool loadSheets)
    {
      CompatibilityMode compatibilityMode = this.book.CompatibilityMode;
      this.book.CompatibilityMode = CompatibilityMode.Excel2007;
      try
      {
        this.book.BeginLoad();
        await this.ReadArchiveContentsAsync(file, loadSheets);
        if (loadSheets)
          this.book.EndLoad();
      }
      finally
      {
        this.book.CompatibilityMode = compatibilityMode;
      }
    }

    /// <summary>
    /// Mirrors ReadArchiveContents step for step. Only the copies of binary parts and the VBA
    /// project are awaited; package parts, the workbook and every sheet are still parsed
    /// synchronously.
    /// </summary>
    public async Task ReadArchiveContentsAsync(C1ZipFile file, bool loadSheets)
    {
      this.bytesRead = 0L;
      this.zipFile = file;
      this.ReadPackageParts(file);
      using (Stream entryStream = this.OpenEntry(file, "xl/workbook.xml"))
      {
        using (XmlReader reader = XmlReader.Create(entryStream))
          this.ReadWorkbook(reader);
      }
      foreach (string partKey in this.book.binaryParts.Keys.ToArray())
      {
        string entryPath = partKey.Split('|')[1];
        long size;
        Stream partStream = this.OpenEntry(file, entryPath, out size);
        if (partStream != null && size > 0L)
        {
          using (partStream)
          {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
              await partStream.CopyToAsync(memoryStream);
              buffer = memoryStream.ToArray();
            }
            await partStream.FlushAsync();
            this.book.binaryParts[partKey] = buffer;
          }
        }
      }
      if (!string.IsNullOrEmpty(this.book.SummaryText))
      {
        long size;
        Stream entryStream = this.OpenEntry(file, "xl/vbaProject.bin", out size);
        if (entryStream != null && size > 0L)
        {
          using (entryStream)
          {
            byte[] buffer;
            using (MemoryStream memoryStream = new MemoryStream())
            {
              await entryStream.CopyToAsync(memoryStream);
              buffer = memoryStream.ToArray();
            }
            await entryStream.FlushAsync();
            this.book.SummaryBytes = buffer;
          }
        }
        else
        {
          this.book.SummaryText = string.Empty;
          this.book.DocumentId = Guid.Empty;
        }
      }
      if (!loadSheets)
        return;
      for (int sheetIndex = 0; sheetIndex < this.book.Sheets.Count; ++sheetIndex)
        this.ReadSheet(file, sheetIndex);
    }

    /// <summary>
    /// Overload for callers that do not need the uncompressed size.
    /// </summary>
    private Stream OpenEntry(C1ZipFile file, string entryPath)
    {
      long size;
      return this.OpenEntry(file, entryPath, out size);
    }

    /// <summary>
    /// Looks the entry up first with backslashes and then with forward slashes, so a name matches
    /// whichever separator the archive stored. Returns null with size -1 when neither form exists.
    /// </summary>
    private Stream OpenEntry(C1ZipFile file, string entryPath, out long size)
    {
      size = -1L;
      C1ZipEntry entry = file.Entries[entryPath.Replace('/', '\\')] ?? file.Entries[entryPath.Replace('\\', '/')];
      if (entry == null)
        return null;
      size = entry.SizeUncompressed;
      // Progress is reported before the entry is read, from the compressed bytes of the entries
      // opened earlier. With FileLength 1000 and 250 bytes already counted it reports 1 + 99 × 250
      // / 1000 = 25.75.
      if (this.book.HasProgressHandler)
      {
        this.entrySize = size;
        this.entryCompressedSize = entry.SizeCompressedLong;
        this.book.ReportProgress(1f + 99f * this.bytesRead / this.book.FileLength);
        // Counts this entry's compressed size so the next call reports past it.
        this.bytesRead += this.entryCompressedSize;
      }
      return entry.OpenReader();
    }

    /// <summary>
    /// Reads package-level parts in a fixed order. Content types come first because
    /// HasSharedStrings and the external-link scan depend on them. The theme comes before styles
    /// because ReadColor resolves theme indexes through the palette the theme sets. Shared strings
    /// come before any sheet data that indexes them.
    /// </summary>
    private void ReadPackageParts(C1ZipFile file)
    {
      // [Content_Types].xml, _rels/.rels, xl/_rels/workbook.xml.rels and xl/styles.xml are opened
      // without a null check, so each must exist. Core properties, theme and shared strings are
      // optional.
      using (Stream stream = this.OpenEntry(file, "[Content_Types].xml"))
      {
        using (XmlReader reader = XmlReader.Create(stream))
          this.ReadContentTypes(reader);
      }
      using (Stream stream = this.OpenEntry(file, "_rels/.rels"))
      {
        // The package-level relationships go under the empty key.
        using (XmlReader reader = XmlReader.Create(stream))
          this.ReadRelationships(reader, string.Empty);
      }
      using (Stream stream = this.OpenEntry(file, "xl/_rels/workbook.xml.rels"))
      {
        using (XmlReader reader = XmlReader.Create(stream))
          this.ReadRelationships(reader, "workbook");
      }
      Stream coreStream = this.OpenEntry(file, "docProps/core.xml");
      if (coreStream != null)
      {
        using (coreStream)
        {
          using (XmlReader reader = XmlReader.Create(coreStream))
            this.ReadCoreProperties(reader);
        }
      }
      Stream themeStream = this.OpenEntry(file, "xl/theme/theme1.xml");
      if (themeStream != null)
      {
        using (themeStream)
        {
          using (XmlReader reader = XmlReader.Create(themeStream))
            this.ReadTheme(reader);
        }
      }
      using (Stream stream = this.OpenEntry(file, "xl/styles.xml"))
      {
        using (XmlReader reader = XmlReader.Create(stream))
          this.ReadStyles(reader);
      }
      // The shared strings part is opened only when the content types declare it. A declared but
      // missing entry is skipped.
      if (this.HasSharedStrings)
      {
        Stream stringsStream = this.OpenEntry(file, "xl/sharedStrings.xml");
        if (stringsStream != null)
        {
          using (stringsStream)
          {
            using (XmlReader reader = XmlReader.Create(stringsStream))
              this.ReadSharedStrings(reader);
          }
        }
      }
      // External link parts are found by name among the content-type overrides and sorted, so
      // ExternalBooks is filled in name order. A string sort puts externalLink10.xml before
      // externalLink2.xml.
      string prefix = "/xl/externalLinks/";
      List<string> linkParts = new List<string>();
      foreach (string part in this.partContentTypes.Where(pair => pair.Key.Contains(prefix)).Select(pair => pair.Key))
        linkParts.Add(part);
      linkParts.Sort();
      foreach (string linkPart in linkParts)
      {
        // For "/xl/externalLinks/externalLink1.xml" the name is "externalLink1.xml". Its
        // relationships come from "xl/externalLinks/_rels/externalLink1.xml.rels" and are stored
        // under that name.
        string linkName = linkPart.Substring(prefix.Length);
        Stream relsStream = this.OpenEntry(file, prefix.Substring(1) + "_rels/" + linkName + ".rels");
        if (relsStream != null)
        {
          using (relsStream)
          {
            using (XmlReader reader = XmlReader.Create(relsStream))
              this.ReadRelationships(reader, linkName);
          }
          // Keeps the target of the last relationship listed, which becomes the external book's
          // name. With no relationships the link is skipped.
          string linkBook = string.Empty;
          foreach (KeyValuePair<string, string> keyValuePair in this.relationships[linkName])
            linkBook = keyValuePair.Value;
          if (!string.IsNullOrEmpty(linkBook))
          {
            // Drops the leading slash of the part name to form the zip entry name.
            Stream linkStream = this.OpenEntry(file, linkPart.Substring(1));
            if (linkStream != null)
            {
              XLExternalBook externalBook = new XLExternalBook(linkBook);
              using (linkStream)
              {
                using (XmlReader reader = XmlReader.Create(linkStream))
                {
                  this.ReadExternalBook(reader, externalBook);
                  this.book.ExternalBooks.Add(externalBook);
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads one sheet from another package file into the loaded book. zipFile points at that
    /// archive while its package parts and the sheet are read, and is then set back to the previous
    /// archive.
    /// </summary>
    internal void ReadSheetFromFile(string file, int index)
    {
      using (C1ZipFile zip = new C1ZipFile(file))
      {
        C1ZipFile previous = this.zipFile;
        this.zipFile = zip;
        // Package parts are read from the new archive first, so the sheet's styles, strings and
        // relationships come from it.
        this.ReadPackageParts(zip);
        this.ReadSheet(zip, index);
        this.zipFile = previous;
      }
    }

    /// <summary>
    /// Same as ReadSheetFromFile but over a stream. The temporary archive is disposed at the end of
    /// the using block.
    /// </summary>
    internal void ReadSheetFromStream(Stream stream, int index)
    {
      using (C1ZipFile zip = new C1ZipFile(stream))
      {
        C1ZipFile previous = this.zipFile;
        this.zipFile = zip;
        this.ReadPackageParts(zip);
        this.ReadSheet(zip, index);
        this.zipFile = previous;
      }
    }

    /// <summary>
    /// Loads one worksheet part: first its relationships, then the sheet XML, then its comments and
    /// drawings. Relationships must come first because ReadWorksheet resolves hyperlinks,
    /// background pictures and drawing ids through them.
    /// </summary>
    internal void ReadSheet(C1ZipFile file, int sheetIndex)
    {
      XLSheet sheet = this.book.Sheets[sheetIndex];
      // FormulaText holds the file stem ReadWorkbook took from the sheet's relationship target,
      // for example "sheet3" for worksheets/sheet3.xml. Without it the name falls back to "sheet"
      // plus the 1-based index.
      string sheetFile = !string.IsNullOrEmpty(sheet.FormulaText) ? sheet.FormulaText : "sheet" + (sheetIndex + 1).ToString();
      Stream relsStream = this.OpenEntry(file, "xl/worksheets/_rels/" + sheetFile + ".xml.rels");
      if (relsStream != null)
      {
        using (relsStream)
        {
          using (XmlReader reader = XmlReader.Create(relsStream))
            this.ReadRelationships(reader, sheetFile);
        }
      }
      // A missing sheet part removes this sheet and every sheet after it. With five sheets and
      // index 2 missing, sheets 2, 3 and 4 go, and the caller's loop ends because Count becomes 2.
      Stream sheetStream = this.OpenEntry(file, "xl/worksheets/" + sheetFile + ".xml");
      if (sheetStream == null)
      {
        while (sheetIndex < this.book.Sheets.Count)
          this.book.Sheets.RemoveAt(sheetIndex);
        return;
      }
      List<string> drawings;
      using (sheetStream)
      {
        using (XmlReader reader = XmlReader.Create(sheetStream))
          drawings = this.ReadWorksheet(reader, sheet);
      }
      // Comments are read after the worksheet so their cells already exist. A target such as
      // "../comments1.xml" becomes the entry "xl/comments1.xml".
      if (this.relationships.ContainsKey(sheetFile))
      {
        foreach (KeyValuePair<string, string> keyValuePair in this.relationships[sheetFile])
        {
          string target = keyValuePair.Value;
          if (target.StartsWith("../comments"))
          {
            Stream commentsStream = this.OpenEntry(file, "xl" + target.Substring(2));
            if (commentsStream != null)
            {
              using (commentsStream)
              {
                using (XmlReader reader = XmlReader.Create(commentsStream))
                {
                  try
                  {
                    // An XmlException inside a comments part is swallowed, keeping the comments
                    // read up to that point.
                    this.ReadComments(reader, sheet);
                  }
                  catch (XmlException)
                  {
                  }
                }
              }
            }
          }
        }
      }
      // Each drawing name is a file name returned by ReadWorksheet, such as "drawing1.xml" or
      // "vmlDrawing1.vml". Its relationships are stored under the stem ("drawing1"), which
      // ReadDrawing and ReadVmlDrawing use to look up images and links.
      foreach (string drawing in drawings)
      {
        Stream drawingRelsStream = this.OpenEntry(file, "xl/drawings/_rels/" + drawing + ".rels");
        if (drawingRelsStream != null)
        {
          using (drawingRelsStream)
          {
            using (XmlReader reader = XmlReader.Create(drawingRelsStream))
              this.ReadRelationships(reader, Path.GetFileNameWithoutExtension(drawing));
          }
        }
        using (Stream stream = this.OpenEntry(file, "xl/drawings/" + drawing))
        {
          using (XmlReader reader = XmlReader.Create(stream))
          {
            try
            {
              // The extension picks the reader: .vml parts go to ReadVmlDrawing and anything else
              // to ReadDrawing. Malformed XML in either is swallowed, keeping the shapes already
              // added.
              if (Path.GetExtension(drawing).ToLower().Equals(".vml"))
                this.ReadVmlDrawing(reader, sheet, Path.GetFileNameWithoutExtension(drawing));
              else
                this.ReadDrawing(reader, sheet, Path.GetFileNameWithoutExtension(drawing));
            }
            catch (XmlException)
            {
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads [Content_Types].xml. The root Types element must be at depth 0 with a namespace
    /// declaration as its first attribute. Default entries fill defaultContentTypes by extension,
    /// and Override entries fill partContentTypes by part name.
    /// </summary>
    private void ReadContentTypes(XmlReader reader)
    {
      while (reader.Read())
      {
        if (reader.NodeType != XmlNodeType.Element)
          continue;
        switch (reader.Name)
        {
          case "Types":
            BookLoader.CheckPackage(reader.Depth == 0);
            BookLoader.CheckPackage(reader.MoveToNextAttribute());
            BookLoader.CheckPackage(reader.Name.StartsWith("xmlns"));
            break;
          case "Default":
          {
            string extension = null;
            string contentType = null;
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                case "Extension":
                  extension = reader.Value;
                  break;
                case "ContentType":
                  contentType = reader.Value;
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            // At least one of the two attributes must be present. Dictionary.Add throws on a
            // repeated extension.
            BookLoader.CheckPackage(extension != null || contentType != null);
            this.defaultContentTypes.Add(extension, contentType);
            break;
          }
          case "Override":
          {
            string partName = null;
            string contentType = null;
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                case "PartName":
                  partName = reader.Value;
                  break;
                case "ContentType":
                  contentType = reader.Value;
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            BookLoader.CheckPackage(partName != null || contentType != null);
            // The content types also set SaveFormat. A workbook content type containing
            // ".template." selects OpenXmlTemplate, and a /xl/vbaProject.bin part selects
            // OpenXmlMacro. ReadWorkbook later requires OpenXmlMacro before it keeps a DocumentId.
            if (partName.Equals("/xl/workbook.xml"))
              this.book.SaveFormat = contentType.Contains(".template.") ? FileFormat.OpenXmlTemplate : this.book.SaveFormat;
            else if (partName.Equals("/xl/vbaProject.bin") && this.book.SaveFormat != FileFormat.OpenXmlMacro)
              this.book.SaveFormat = FileFormat.OpenXmlMacro;
            // A repeated part name makes Add throw.
            this.partContentTypes.Add(partName, contentType);
            break;
          }
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
    }

    /// <summary>
    /// Reads one .rels part into a new map registered under baseName, which must not already be a
    /// key. Ids starting with "rId" or "R" map to their decoded target. Ids containing "TabId"
    /// whose type ends in "/ui/extensibility" are registered in book.binaryParts for later loading
    /// instead.
    /// </summary>
    private void ReadRelationships(XmlReader reader, string baseName)
    {
      Dictionary<string, string> targets = new Dictionary<string, string>();
      this.relationships.Add(baseName, targets);
      while (reader.Read())
      {
        if (reader.NodeType != XmlNodeType.Element)
          continue;
        switch (reader.Name)
        {
          case "Relationships":
            BookLoader.CheckPackage(reader.Depth == 0);
            BookLoader.CheckPackage(reader.MoveToNextAttribute());
            BookLoader.CheckPackage(reader.Name.StartsWith("xmlns"));
            break;
          case "Relationship":
          {
            string target = null;
            string type = null;
            string id = null;
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                case "Id":
                  id = reader.Value;
                  break;
                case "Type":
                  type = reader.Value;
                  break;
                case "Target":
                  // Targets have "%20" turned back into spaces by DecodeUri.
                  target = this.DecodeUri(reader.Value);
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            BookLoader.CheckPackage(id != null || type != null);
            try
            {
              // Only ids with something after the prefix are stored, and the first occurrence of
              // an id wins. "rId7" is stored, while a bare "rId" is ignored.
              if (id.StartsWith("rId"))
              {
                if (id.Substring(3).Trim().Length > 0 && !targets.ContainsKey(id))
                  targets.Add(id, target);
              }
              else if (id.StartsWith("R"))
              {
                if (id.Substring(1).Trim().Length > 0 && !targets.ContainsKey(id))
                  targets.Add(id, target);
              }
              else if (id.Contains("TabId") && type.EndsWith("/ui/extensibility"))
                this.book.binaryParts.Add(id + "|" + target, null);
            }
            catch
            {
              // Any exception in the block above is turned into the invalid-package error. This
              // includes a null id or type, since the earlier check only needs one of them.
              BookLoader.CheckPackage(false);
            }
            break;
          }
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
    }

    /// <summary>
    /// Takes only the text of dc:creator from core.xml and stores it as the book's Author. Other
    /// properties are passed over.
    /// </summary>
    private void ReadCoreProperties(XmlReader reader)
    {
      bool inCreator = false;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            // The flag survives only until the next node. A text node straight after dc:creator is
            // the author, while whitespace or any other node type clears the flag.
            if (BookLoader.GetLocalName(reader, "dc") == "creator")
            {
              inCreator = true;
              continue;
            }
            BookLoader.IgnoreUnknown(reader);
            continue;
          case XmlNodeType.Text:
            if (!inCreator)
              continue;
            this.book.Author = reader.Value;
            inCreator = false;
            continue;
          default:
            inCreator = false;
            continue;
        }
      }
    }

    /// <summary>
    /// Reads sharedStrings.xml into sharedStrings, one entry per si item. The text of all t
    /// elements in the item is concatenated, and phonetic runs (rPh) are skipped.
    /// </summary>
    private void ReadSharedStrings(XmlReader reader)
    {
      // Created on the first r run in an item and dropped at the item's end, so only items with
      // formatted runs are stored as RTF.
      RtfConverter rtf = null;
      bool inItem = false;
      bool inText = false;
      bool preserveSpace = false;
      bool inPhonetic = false;
      StringBuilder stringBuilder = new StringBuilder();
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x", "d"))
            {
              // count and uniqueCount are parsed only so that malformed values report the
              // invalid-package error. Their numbers are not kept; the list grows by the items
              // actually read.
              case "sst":
                BookLoader.CheckPackage(reader.Depth == 0);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "count":
                      BookLoader.ParseInt(reader.Value);
                      break;
                    case "uniqueCount":
                      BookLoader.ParseInt(reader.Value);
                      break;
                    case "xmlns":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "siItem":
              case "si":
                // si must be a direct child of the root and cannot nest inside another item.
                BookLoader.CheckPackage(!inItem && reader.Depth == 1);
                inItem = true;
                break;
              case "text":
              case "t":
                // t may sit directly in si or inside an r run, hence depth 2 or more.
                BookLoader.CheckPackage(inItem && reader.Depth >= 2);
                while (reader.MoveToNextAttribute())
                {
                  // An xml:space attribute turns on the space padding applied when the text
                  // arrives.
                  if (BookLoader.GetLocalName(reader, "xml") == "space")
                    preserveSpace = true;
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                inText = true;
                break;
              case "phoneticPr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "fontId")
                    BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "r":
                BookLoader.CheckPackage(inItem && reader.Depth >= 2);
                if (rtf == null)
                  rtf = new RtfConverter(this.book);
                break;
              // Run properties become an XLFont that is matched against book.fontTable on name,
              // family, size, weight, slant, script, strikeout, underline and color. A match
              // reuses its index; otherwise the font is appended. The index is recorded at the
              // current text length, so the run's formatting starts at that character offset.
              case "rPr":
              {
                BookLoader.CheckPackage(rtf != null);
                int fontIndex = -1;
                XLFont font = this.ReadFont(reader);
                short index = 0;
                while (index < this.book.fontTable.Count)
                {
                  XLFont existing = this.book.fontTable[index];
                  if (existing.FontName == font.FontName && existing.FontFamily == font.FontFamily && existing.FontSize == font.FontSize && existing.Bold == font.Bold && existing.Italic == font.Italic && existing.Script == font.Script && existing.Strikeout == font.Strikeout && existing.Underline == font.Underline && existing.Color == font.Color)
                  {
                    fontIndex = index;
                    break;
                  }
                  ++index;
                }
                if (fontIndex < 0)
                {
                  fontIndex = this.book.fontTable.Count;
                  this.book.fontTable.Add(font);
                }
                // A later rPr at the same offset replaces the earlier index.
                if (rtf.FontIndexByOffset.ContainsKey(stringBuilder.Length))
                  rtf.FontIndexByOffset[stringBuilder.Length] = fontIndex;
                else
                  rtf.FontIndexByOffset.Add(stringBuilder.Length, fontIndex);
                break;
              }
              case "rPh":
                inPhonetic = true;
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.Text:
            // Text must lie inside an si item at depth 3 or more.
            BookLoader.CheckPackage(inItem && reader.Depth >= 3);
            if (inText && !inPhonetic)
            {
              // Under xml:space, text that neither starts nor ends with whitespace gets one space
              // in front. The flag is cleared so this happens once per t.
              if (preserveSpace)
              {
                preserveSpace = false;
                string text = reader.Value;
                if (!char.IsWhiteSpace(text, 0) && !char.IsWhiteSpace(text, text.Length - 1))
                  stringBuilder.Append(' ');
              }
              string value = reader.Value;
              // Decodes escapes of the form _xHHHH_ into the UTF-16 character with that hex code,
              // so "A_x0042_C" becomes "ABC". A sequence whose four characters do not parse as hex
              // is copied as written.
              for (int i = 0; i < value.Length; ++i)
              {
                int code;
                // The bound i < Length - 6 keeps i + 6 inside the string.
                if (i < value.Length - 6 && value[i] == '_' && value[i + 1] == 'x' && value[i + 6] == '_' && int.TryParse(value.Substring(i + 2, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                {
                  stringBuilder.Append((char) code);
                  // Skips the rest of the seven-character escape; the loop's own increment passes
                  // the closing underscore.
                  i += 6;
                }
                else
                  stringBuilder.Append(value[i]);
              }
            }
            break;
          case XmlNodeType.EndElement:
            switch (BookLoader.GetLocalName(reader, "x", "d"))
            {
              // At the end of an item it is stored as RTF when runs were seen and as plain text
              // otherwise. The builder and run state are then reset for the next item.
              case "si":
                if (rtf != null)
                {
                  rtf.PlainText = stringBuilder.ToString();
                  this.sharedStrings.Add(rtf.Rtf);
                }
                else
                  this.sharedStrings.Add(stringBuilder.ToString());
                stringBuilder.Remove(0, stringBuilder.Length);
                inItem = false;
                rtf = null;
                break;
              case "text":
              case "t":
                // If xml:space was set but no text node consumed the flag, a single space is added
                // for the empty t.
                if (preserveSpace)
                {
                  preserveSpace = false;
                  stringBuilder.Append(' ');
                }
                inText = false;
                break;
              case "rPh":
                inPhonetic = false;
                break;
            }
            break;
          // Whitespace-only text inside xml:space="preserve" is reported by XmlReader as
          // SignificantWhitespace and is kept verbatim.
          case XmlNodeType.SignificantWhitespace:
            stringBuilder.Append(reader.Value);
            preserveSpace = false;
            break;
        }
      }
    }

    /// <summary>
    /// Reads theme1.xml. Each color scheme is registered with SetPaletteColors and its a:-prefixed
    /// child colors are stored with SetThemeColor. The major and minor font lists become the book's
    /// script font tables.
    /// </summary>
    private void ReadTheme(XmlReader reader)
    {
      string schemeName = string.Empty;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "a"))
            {
              case "clrScheme":
                // Only a clrScheme at depth 2 is accepted. Its name attribute both labels the
                // colors that follow and registers the scheme.
                BookLoader.CheckPackage(reader.Depth == 2);
                schemeName = string.Empty;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "name")
                  {
                    schemeName = reader.Value;
                    this.book.SetPaletteColors(schemeName, null);
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "minorFont":
                // The minor font list goes to ScriptFallbackFonts and the major list to
                // ScriptFontNames.
                this.book.ScriptFallbackFonts = this.ReadThemeFonts(reader);
                break;
              case "majorFont":
                this.book.ScriptFontNames = this.ReadThemeFonts(reader);
                break;
              default:
                // Inside a named scheme, each a:-prefixed element such as a:dk1 or a:accent1 names
                // a theme color. ReadDrawingColor reads its value and consumes the element's
                // children.
                if (string.IsNullOrEmpty(schemeName) || !reader.Name.StartsWith("a:"))
                {
                  BookLoader.IgnoreUnknown(reader);
                  break;
                }
                string colorName = reader.Name.Substring(2);
                Color color = this.ReadDrawingColor(reader);
                // ReadDrawingColor returns transparent white when it finds no usable color, and
                // such colors are not stored.
                if (color != Color.FromArgb(0, 255, 255, 255))
                  this.book.SetThemeColor(colorName, schemeName, color);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            // Leaving the scheme stops later a:-elements from being taken as scheme colors.
            if (BookLoader.GetLocalName(reader, "a") == "clrScheme")
              schemeName = string.Empty;
            else
              BookLoader.IgnoreUnknown(reader);
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
    }

    /// <summary>
    /// Collects the a:font children of the current font list into a script-to-typeface map until
    /// the reader is back at the list's depth. A font without a script attribute keeps the
    /// element's empty Value and is dropped. A repeated script makes Add throw.
    /// </summary>
    private Dictionary<string, string> ReadThemeFonts(XmlReader reader)
    {
      Dictionary<string, string> dictionary = new Dictionary<string, string>();
      int depth = reader.Depth;
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element && BookLoader.GetLocalName(reader, "a") == "font")
        {
          BookLoader.CheckPackage(reader.Depth >= 3);
          string typeface = string.Empty;
          string script = reader.Value;
          while (reader.MoveToNextAttribute())
          {
            switch (reader.Name)
            {
              case "typeface":
                typeface = reader.Value;
                continue;
              case "script":
                script = reader.Value;
                continue;
              default:
                BookLoader.IgnoreUnknown(reader);
                continue;
            }
          }
          if (!string.IsNullOrWhiteSpace(script))
            dictionary.Add(script, typeface);
        }
        // Checked after every node, so reading stops on the list's end element.
        if (reader.Depth <= depth)
          break;
      }
      return dictionary;
    }

    /// <summary>
    /// Reads styles.xml after clearing the book's font table and styles. Number formats go to
    /// book.numberFormatNames, and fonts, fills and borders go to local lists indexed by position.
    /// Each cellXfs xf becomes an XLStyle appended to book.styles, indexed colors replace the
    /// palette, and dxf entries go to differentialFormats.
    /// </summary>
    private void ReadStyles(XmlReader reader)
    {
      this.book.fontTable.Clear();
      int count = 0;
      List<XLFont> fonts = new List<XLFont>();
      List<XLStyle> fills = new List<XLStyle>();
      List<XLStyle> borders = new List<XLStyle>();
      this.book.styles.Clear();
      List<Color> paletteColors = new List<Color>();
      // Starts true, so xf entries seen before any cellXfs section are treated as cell style
      // formats.
      bool inCellStyleXfs = true;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "styleSheet":
                break;
              case "numFmts":
              case "fonts":
              case "fills":
              case "borders":
              case "dxfs":
                // Section containers must sit directly under the root. Their count attributes are
                // parsed only so that bad values report the invalid-package error.
                BookLoader.CheckPackage(reader.Depth == 1);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "count")
                    BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "numFmt":
              {
                int formatId = -1;
                string formatCode = null;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "numFmtId":
                      formatId = BookLoader.ParseInt(reader.Value);
                      break;
                    case "formatCode":
                      formatCode = reader.Value;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                // Both numFmtId and formatCode are required. A later definition of the same id
                // replaces the earlier one.
                BookLoader.CheckPackage(formatId >= 0 && formatCode != null);
                if (this.book.numberFormatNames.ContainsKey((short) formatId))
                  this.book.numberFormatNames[(short) formatId] = formatCode;
                else
                  this.book.numberFormatNames.Add((short) formatId, formatCode);
                break;
              }
              case "font":
              {
                XLFont font = this.ReadFont(reader);
                // The first font in the file becomes the book's default font.
                if (fonts.Count == 0)
                  this.book.DefaultFont = font;
                fonts.Add(font);
                break;
              }
              case "fill":
                // fill and border elements may appear at depth 2 under their section, or at depth
                // 3.
                BookLoader.CheckPackage(reader.Depth == 2 || reader.Depth == 3);
                fills.Add(this.ReadFill(reader));
                break;
              case "border":
                BookLoader.CheckPackage(reader.Depth == 2 || reader.Depth == 3);
                borders.Add(this.ReadBorder(reader));
                break;
              case "cellStyleXfs":
                inCellStyleXfs = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "count")
                    count = BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "cellXfs":
                inCellStyleXfs = false;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "count")
                    count = BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              // Builds one style from an xf. fontId, fillId and borderId are positions in the
              // local lists built above, so fonts, fills and borders must precede the xf sections
              // in the file.
              case "xf":
              {
                BookLoader.CheckPackage(reader.Depth == 2);
                // An xf is skipped when fewer were declared than styles already stored.
                if (count < this.book.styles.Count)
                  break;
                // isDefault starts true for entries under cellStyleXfs. A positive numFmtId or
                // fillId clears it, while fontId 0 or borderId 0 sets it again in either section.
                // The first style that ends flagged becomes defaultStyle.
                bool isDefault = inCellStyleXfs;
                bool isEmpty = reader.IsEmptyElement;
                XLStyle style = new XLStyle(this.book);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "numFmtId":
                    {
                      int formatId = BookLoader.ParseInt(reader.Value);
                      // Id 0 keeps the style's own format. A positive id is applied only when
                      // numberFormatNames holds it.
                      if (formatId <= 0)
                        break;
                      isDefault = false;
                      if (!this.book.numberFormatNames.ContainsKey((short) formatId))
                        break;
                      style.Format = this.book.numberFormatNames[(short) formatId];
                      style.formatIndex = (short) formatId;
                      break;
                    }
                    case "fontId":
                    {
                      int fontId = BookLoader.ParseInt(reader.Value);
                      // An out-of-range fontId leaves the style's font as constructed.
                      if (fontId < 0 || fontId >= fonts.Count)
                        break;
                      isDefault |= fontId == 0;
                      style.font = fonts[fontId];
                      break;
                    }
                    case "fillId":
                    {
                      int fillId = BookLoader.ParseInt(reader.Value);
                      // Fill 0 is never applied. A fill's colors are copied only when they are not
                      // transparent, while its pattern is always copied.
                      if (fillId <= 0 || fillId >= fills.Count)
                        break;
                      isDefault = false;
                      XLStyle fill = fills[fillId];
                      if (!XLStyle.IsTransparent(fill.fillColor))
                        style.fillColor = fill.fillColor;
                      if (!XLStyle.IsTransparent(fill.patternBackColor))
                        style.patternBackColor = fill.patternBackColor;
                      style.fillPattern = fill.fillPattern;
                      break;
                    }
                    case "borderId":
                    {
                      int borderId = BookLoader.ParseInt(reader.Value);
                      isDefault |= borderId == 0;
                      // A borderId past the end of the list falls back to border 0.
                      XLStyle border = borderId >= borders.Count ? borders[0] : borders[borderId];
                      style.BorderLeft = border.BorderLeft;
                      style.BorderRight = border.BorderRight;
                      style.BorderTop = border.BorderTop;
                      style.BorderBottom = border.BorderBottom;
                      style.BorderColorLeft = border.BorderColorLeft;
                      style.BorderColorRight = border.BorderColorRight;
                      style.BorderColorTop = border.BorderColorTop;
                      style.BorderColorBottom = border.BorderColorBottom;
                      style.Diagonal = border.Diagonal;
                      style.DiagonalStyle = border.DiagonalStyle;
                      style.DiagonalColor = border.DiagonalColor;
                      break;
                    }
                    case "quotePrefix":
                      // Only the exact value "1" turns QuotePrefix on.
                      style.QuotePrefix = reader.Value.Equals("1");
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                // A non-empty xf carries alignment and protection children, which ReadCellFormat
                // reads.
                if (!isEmpty)
                  BookLoader.ReadCellFormat(reader, style);
                if (isDefault && this.defaultStyle == null)
                  this.defaultStyle = style;
                // Only cellXfs entries are stored, so a cell's s attribute indexes book.styles in
                // cellXfs order. cellStyleXfs entries serve only as default-style candidates.
                if (!inCellStyleXfs)
                {
                  this.book.styles.Add(style);
                  // Raising count along with the list keeps every following cellXfs entry from
                  // being skipped by the check above.
                  count = Math.Max(count, this.book.styles.Count);
                }
                break;
              }
              case "colors":
                BookLoader.CheckPackage(reader.Depth == 1);
                break;
              case "indexedColors":
                BookLoader.CheckPackage(reader.Depth == 2);
                break;
              case "rgbColor":
                BookLoader.CheckPackage(reader.Depth == 3);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "rgb")
                  {
                    // The rgb value is ARGB hex. "FF336699" gives alpha 255, red 51, green 102 and
                    // blue 153 through the byte masks 0xFF0000 and 0xFF00.
                    int argb = BookLoader.ParseInt(reader.Value, 16);
                    paletteColors.Add(Color.FromArgb((byte) (argb >> 24), (byte) ((argb & 16711680) >> 16), (byte) ((argb & 65280) >> 8), (byte) (argb & 255)));
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "dxf":
              {
                // Each dxf is read into a rule that only carries font, fill and border formats. It
                // is kept by position for cfRule dxfId lookups.
                XLConditionalFormattingRule conditionalFormattingRule = new XLConditionalFormattingRule();
                this.ReadDifferentialFormat(reader, conditionalFormattingRule);
                this.differentialFormats.Add(conditionalFormattingRule);
                break;
              }
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            // The palette is replaced once the indexedColors list closes, after all its rgbColor
            // entries are collected.
            if (BookLoader.GetLocalName(reader, "x") == "indexedColors")
              this.book.SetPalette(paletteColors.ToArray(), true);
            break;
        }
      }
    }

    /// <summary>
    /// Reads workbook.xml: the book view, the sheet list resolved through the workbook
    /// relationships, defined names, the code name and calculation settings. Sheets and named
    /// ranges are cleared when their sections start, so the sheet list is defined entirely by this
    /// part.
    /// </summary>
    private void ReadWorkbook(XmlReader reader)
    {
      int firstSheet = 0;
      int activeTab = 0;
      while (reader.Read())
      {
        if (reader.NodeType != XmlNodeType.Element)
        {
          BookLoader.IgnoreUnknown(reader);
          continue;
        }
        switch (BookLoader.GetLocalName(reader, "x"))
        {
          case "bookViews":
            BookLoader.CheckPackage(reader.Depth == 1);
            break;
          case "workbookView":
            // firstSheet and activeTab are applied after the loop, and only when activeTab is
            // positive.
            BookLoader.CheckPackage(reader.Depth == 2);
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                case "firstSheet":
                  firstSheet = BookLoader.ParseInt(reader.Value);
                  break;
                case "activeTab":
                  activeTab = BookLoader.ParseInt(reader.Value);
                  break;
              }
            }
            break;
          case "sheets":
            BookLoader.CheckPackage(reader.Depth == 1);
            this.book.Sheets.Clear();
            break;
          // Only the local names "name", "sheetId", "state" and "id" are used; GetLocalName strips
          // the r: prefix from r:id.
          case "sheet":
          {
            BookLoader.CheckPackage(reader.Depth == 2);
            string relationId = string.Empty;
            bool visible = true;
            string sheetName = string.Empty;
            while (reader.MoveToNextAttribute())
            {
              switch (BookLoader.GetLocalName(reader, "r", "*"))
              {
                case "name":
                  sheetName = reader.Value;
                  break;
                case "sheetId":
                  BookLoader.ParseInt(reader.Value);
                  break;
                case "state":
                  if (reader.Value.Equals("hidden"))
                    visible = false;
                  break;
                case "id":
                  if (reader.Value.StartsWith("rId"))
                    relationId = reader.Value;
                  else if (reader.Value.StartsWith("R"))
                    relationId = reader.Value;
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            // A sheet is added only when its r:id resolves through relationships["workbook"] to a
            // target containing "worksheets". Other sheet kinds are dropped here.
            if (relationId.Length <= 0)
              break;
            Dictionary<string, string> workbookRels = this.relationships["workbook"];
            if (!workbookRels.ContainsKey(relationId))
              break;
            string target = workbookRels[relationId];
            int position = target.IndexOf("worksheets");
            if (position < 0)
              break;
            XLSheet xlSheet = this.book.Sheets.Add();
            if (sheetName != string.Empty)
              xlSheet.Name = sheetName;
            xlSheet.Visible = visible;
            // Stores the file stem used by ReadSheet. Target "worksheets/sheet3.xml" gives
            // position 0 and Substring(11) "sheet3.xml", which splits to "sheet3"; 11 is the
            // length of "worksheets/".
            xlSheet.FormulaText = target.Substring(position + 11).Split('.')[0];
            break;
          }
          case "definedNames":
            BookLoader.CheckPackage(reader.Depth == 1);
            this.book.NamedRanges.Clear();
            break;
          case "definedName":
          {
            BookLoader.CheckPackage(reader.Depth == 2);
            int localSheetId = 0;
            bool hidden = false;
            string name = string.Empty;
            string comment = string.Empty;
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                case "name":
                  name = reader.Value;
                  break;
                case "comment":
                  comment = reader.Value;
                  break;
                case "hidden":
                  hidden = BookLoader.ParseBool(reader.Value);
                  break;
                case "localSheetId":
                  // Stored 1-based so that 0 means workbook scope; localSheetId "0" becomes 1.
                  localSheetId = 1 + BookLoader.ParseInt(reader.Value);
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            if (name.Length <= 0)
              break;
            // Advances to the text node that holds the formula. A name with no following node
            // reports the invalid-package error.
            BookLoader.CheckPackage(reader.Read());
            if (!XLNamedRange.IsValidName(name))
              break;
            Stack<FormulaToken> tokens = null;
            try
            {
              // The formula text is lexed into tokens. When they reduce to plain cell ranges, a
              // range name is built and added unless a duplicate exists; otherwise
              // AddFromRangeStack builds it from the tokens. The sheet scope, hidden flag and
              // comment are applied in both cases.
              tokens = CellFormula.Lex(this.book, reader.Value, WeekdayCode.Friday);
              if (tokens != null && tokens.Count > 0)
              {
                XLNamedRange namedRange;
                XLCellRange[] cellRanges = XLNamedRange.ToRanges(tokens);
                if (cellRanges != null && cellRanges.Length != 0)
                {
                  namedRange = new XLNamedRange(this.book, name, cellRanges);
                  namedRange.LocalSheetIndex = localSheetId;
                  if (!this.book.NamedRanges.IsDuplicate(namedRange))
                    this.book.NamedRanges.Add(namedRange);
                }
                else
                  namedRange = this.book.NamedRanges.AddFromRangeStack(name, tokens);
                if (namedRange != null)
                {
                  namedRange.LocalSheetIndex = localSheetId;
                  if (hidden)
                    namedRange.Flags |= NameFlags.Hidden;
                  if (comment.Length > 0)
                    namedRange.Comment = comment;
                }
              }
            }
            catch (Exception)
            {
              // Any lexing or building failure drops this defined name, and reading continues with
              // the next element.
              tokens = null;
            }
            break;
          }
          case "fileVersion":
          {
            // DocumentId is cleared first. It is set only for macro-format books whose codeName
            // parses as a GUID after trimming spaces and braces; otherwise it stays empty.
            this.book.DocumentId = Guid.Empty;
            string codeName = reader.GetAttribute("codeName");
            if (string.IsNullOrEmpty(codeName) || this.book.SaveFormat != FileFormat.OpenXmlMacro)
              break;
            try
            {
              this.book.DocumentId = new Guid(codeName.Trim(' ', '{', '}'));
            }
            catch
            {
              this.book.DocumentId = Guid.Empty;
            }
            break;
          }
          case "workbookPr":
          {
            BookLoader.CheckPackage(reader.Depth == 1);
            string codeName = reader.GetAttribute("codeName");
            // SummaryText takes the trimmed codeName only when fileVersion already set a
            // DocumentId, so fileVersion must precede workbookPr in the file.
            this.book.SummaryText = !string.IsNullOrEmpty(codeName) && this.book.DocumentId != Guid.Empty ? codeName.Trim() : string.Empty;
            // iterationEnabled records the date1904 attribute. ReadSheetData passes it to
            // ConvertFromOADate when converting date cells.
            this.book.iterationEnabled = reader.GetAttribute("date1904") == "1";
            break;
          }
          case "calcPr":
            while (reader.MoveToNextAttribute())
            {
              switch (reader.Name)
              {
                // fullCalcOnLoad accepts the words listed; any other value is parsed as a number
                // and cast to CalculationMode.
                case "fullCalcOnLoad":
                  switch (reader.Value)
                  {
                    case "false":
                    case "manual":
                      this.book.CalculationMode = CalculationMode.Manual;
                      break;
                    case "true":
                    case "auto":
                      this.book.CalculationMode = CalculationMode.Auto;
                      break;
                    case "autoNoTable":
                      this.book.CalculationMode = CalculationMode.AutoNoTable;
                      break;
                    default:
                      this.book.CalculationMode = (CalculationMode) BookLoader.ParseInt(reader.Value);
                      break;
                  }
                  break;
                case "calcMode":
                  switch (reader.Value)
                  {
                    case "manual":
                      this.book.CalculationMode = CalculationMode.Manual;
                      break;
                    case "auto":
                      this.book.CalculationMode = CalculationMode.Auto;
                      break;
                    case "autoNoTable":
                      this.book.CalculationMode = CalculationMode.AutoNoTable;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                  break;
                case "refMode":
                  if (reader.Value == "R1C1")
                    this.book.ReferenceMode = XLReferenceMode.R1C1;
                  break;
                case "calcId":
                  break;
                default:
                  BookLoader.IgnoreUnknown(reader);
                  break;
              }
            }
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            while (reader.MoveToNextAttribute())
              BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      // With no positive activeTab, the sheet collection's first and selected indexes are left as
      // they were.
      if (activeTab <= 0)
        return;
      this.book.Sheets.FirstIndex = firstSheet;
      this.book.Sheets.AddSelectedIndex(activeTab);
    }

    /// <summary>
    /// Reads one worksheet part into sheet. Flag variables mark which element's text comes next:
    /// header and footer strings, rule formulas, validation formulas and sqref. Attribute order
    /// matters in several elements. Returns the file names of the drawing parts referenced, which
    /// ReadSheet reads once the cells exist.
    /// </summary>
    private List<string> ReadWorksheet(XmlReader reader, XLSheet sheet)
    {
      XLPrintSettings printSettings = sheet.PrintSettings;
      Color gridColor = Color.Empty;
      bool inFormula = false;
      bool inSqref = false;
      bool inFormula1 = false;
      bool inFormula2 = false;
      bool inOddHeader = false;
      bool inOddFooter = false;
      bool inEvenHeader = false;
      bool inEvenFooter = false;
      bool inFirstHeader = false;
      bool inFirstFooter = false;
      bool hasFitToWidth = false;
      bool hasFitToHeight = false;
      bool hasPageSetup = false;
      int columnWidth = -1;
      int rowBreakCount = 0;
      int columnBreakCount = 0;
      // Transparent white serves as the "no color" value handed to ReadColor.
      Color defaultColor = Color.FromArgb(0, 255, 255, 255);
      List<string> drawings = new List<string>();
      sheet.SelectedCells.Clear();
      string activePane = string.Empty;
      XLCellRange activeCell = null;
      int activeCellId = 0;
      XLConditionalFormatting formatting = null;
      XLConditionalFormattingRule rule = null;
      new XLDataValidationCollection(sheet);
      XLDataValidation validation = null;
      // Cell, row and column style indexes in the sheet XML index this list, which holds the book
      // styles that are not hidden, in order.
      List<XLStyle> cellStyles = new List<XLStyle>();
      foreach (XLStyle xlStyle in sheet.Book.styles)
      {
        if (!xlStyle.IsHidden)
          cellStyles.Add(xlStyle);
      }
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x", "xm", "x14"))
            {
              // Containers need no handling here; their children are read by the same loop.
              case "worksheet":
              case "dimension":
              case "oleObject":
              case "mergeCells":
              case "hyperlinks":
              case "phoneticPr":
              case "oleObjects":
              case "ext":
              case "extLst":
                break;
              case "sheetPr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "codeName")
                    sheet.CodeName = reader.Value;
                }
                break;
              case "outlinePr":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "summaryBelow":
                      // summaryBelow and summaryRight are stored in NeedsRefresh and
                      // NeedsRepaginate; only the value "1" sets them.
                      printSettings.NeedsRefresh = reader.Value.Equals("1");
                      break;
                    case "summaryRight":
                      printSettings.NeedsRepaginate = reader.Value.Equals("1");
                      break;
                  }
                }
                break;
              case "pageSetUpPr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "fitToPage")
                    printSettings.AutoScaleEnabled = reader.Value.Equals("1");
                }
                break;
              case "tabColor":
                // Tab color uses transparent white as the auto color.
                sheet.TabColor = this.ReadColor(reader, defaultColor);
                break;
              case "sheetViews":
                BookLoader.CheckPackage(reader.Depth == 1);
                break;
              case "sheetView":
                BookLoader.CheckPackage(reader.Depth == 2);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "showZeros":
                      if (reader.Value.Equals("0"))
                        sheet.ShowZeros = false;
                      break;
                    case "showGridLines":
                      if (reader.Value.Equals("0"))
                        sheet.ShowGridLines = false;
                      break;
                    case "showRowColHeaders":
                      if (reader.Value.Equals("0"))
                        sheet.ShowHeaders = false;
                      break;
                    case "view":
                      switch (reader.Value)
                      {
                        case "pageBreakPreview":
                          sheet.ViewLayout = ViewLayout.PageBreakPreview;
                          break;
                        case "pageLayout":
                          sheet.ViewLayout = ViewLayout.PageLayout;
                          break;
                      }
                      break;
                    case "zoomScale":
                      sheet.Scale = BookLoader.ParseInt(reader.Value);
                      break;
                    case "zoomScaleNormal":
                      sheet.NormalZoomScale = BookLoader.ParseInt(reader.Value);
                      break;
                    case "tabSelected":
                      // tabSelected="1" adds the sheet to the book's selected sheets.
                      if (reader.Value.Equals("1"))
                        this.book.Sheets.AddToSelected(sheet);
                      break;
                    // defaultGridColor and colorId may come in either order. defaultGridColor="0"
                    // applies a colorId already seen, or else stores palette index 64 so that a
                    // following colorId is applied. A colorId without defaultGridColor="0" is
                    // remembered but never applied.
                    case "defaultGridColor":
                      if (BookLoader.ParseBool(reader.Value))
                        break;
                      if (gridColor != Color.Empty)
                        sheet.GridColor = gridColor;
                      else
                        gridColor = sheet.Book.ColorFromPaletteIndex(64);
                      break;
                    case "colorId":
                      if (gridColor != Color.Empty)
                        sheet.GridColor = gridColor = sheet.Book.ColorFromPaletteIndex(BookLoader.ParseInt(reader.Value));
                      else
                        gridColor = sheet.Book.ColorFromPaletteIndex(BookLoader.ParseInt(reader.Value));
                      break;
                  }
                }
                break;
              // activeCell must precede sqref in order to be matched. Each space-separated range
              // in sqref is added once, compared by text. The active index is set only when the
              // selection has no pane or belongs to the active pane, and the index is positive.
              case "selection":
              {
                string selectionPane = string.Empty;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "activeCell":
                      activeCell = new XLCellRange(sheet, reader.Value);
                      break;
                    case "activeCellId":
                      activeCellId = BookLoader.ParseInt(reader.Value);
                      break;
                    case "pane":
                      selectionPane = reader.Value;
                      break;
                    case "sqref":
                      foreach (string range in reader.Value.Split(' '))
                      {
                        bool exists = false;
                        XLCellRange cellRange = new XLCellRange(sheet, range);
                        foreach (object selectedCell in sheet.SelectedCells)
                        {
                          if (cellRange.ToString().Equals(selectedCell.ToString()))
                          {
                            exists = true;
                            break;
                          }
                        }
                        if (!exists)
                        {
                          // When the active cell equals a new range, that range's position in
                          // SelectedCells becomes the active index.
                          if (activeCell != null && activeCell.ToString().Equals(cellRange.ToString()))
                            activeCellId = sheet.SelectedCells.Count;
                          sheet.SelectedCells.Add(cellRange);
                        }
                      }
                      if ((selectionPane == string.Empty || selectionPane.Equals(activePane)) && activeCellId > 0)
                        sheet.SelectedCells.ActiveIndex = activeCellId;
                      break;
                  }
                }
                break;
              }
              // Split counts start from the sheet's current frozen values. They are applied only
              // when a state="frozen" attribute follows xSplit and ySplit in attribute order.
              case "pane":
              {
                BookLoader.CheckPackage(reader.Depth == 3);
                int frozenColumns = sheet.Columns.Frozen;
                int frozenRows = sheet.Rows.Frozen;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "xSplit":
                      frozenColumns = BookLoader.ParseInt(reader.Value);
                      break;
                    case "ySplit":
                      frozenRows = BookLoader.ParseInt(reader.Value);
                      break;
                    case "activePane":
                      activePane = reader.Value;
                      break;
                    case "state":
                      if (!reader.Value.Equals("frozen"))
                        break;
                      sheet.Columns.Frozen = frozenColumns;
                      sheet.Rows.Frozen = frozenRows;
                      break;
                    case "topLeftCell":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              }
              case "sheetFormatPr":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "defaultColWidth":
                      // Width in characters times TwipsPerChar, truncated to an integer.
                      sheet.DefaultColumnWidth = (int) (this.book.TwipsPerChar * BookLoader.ParseDouble(reader.Value));
                      break;
                    case "defaultRowHeight":
                      // Points to twips: "15" becomes 300. When it equals the standard height, the
                      // row-height options are reset to 0.
                      int defaultRowHeight = (int) (20.0 * BookLoader.ParseDouble(reader.Value));
                      sheet.DefaultRowHeight = defaultRowHeight;
                      if (defaultRowHeight == sheet.StandardRowHeight)
                        sheet.RowHeightOptions = 0;
                      break;
                    case "customHeight":
                      // customHeight sets RowHeightOptions to 13, plus 4096 when the value is
                      // true.
                      sheet.RowHeightOptions = 13;
                      if (BookLoader.ParseBool(reader.Value))
                        sheet.RowHeightOptions |= 4096;
                      break;
                    case "outlineLevelRow":
                      BookLoader.ParseInt(reader.Value);
                      break;
                    case "outlineLevelCol":
                      BookLoader.ParseInt(reader.Value);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "cols":
                BookLoader.CheckPackage(reader.Depth == 1);
                break;
              // min and max are 1-based and inclusive, and become 0-based indexes. Each property
              // present is applied to every column in the range, capped at index 18277, after
              // checking that the range is valid.
              case "col":
              {
                BookLoader.CheckPackage(reader.Depth == 2);
                int firstColumn = -1;
                int lastColumn = -1;
                bool customWidth = false;
                bool hidden = false;
                XLStyle columnStyle = null;
                int? outlineLevel = null;
                bool collapsed = false;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "min":
                      firstColumn = BookLoader.ParseInt(reader.Value) - 1;
                      break;
                    case "max":
                      lastColumn = BookLoader.ParseInt(reader.Value) - 1;
                      break;
                    case "hidden":
                      hidden = reader.Value.ToLower().Equals("true") || reader.Value.ToLower().Equals("1");
                      break;
                    case "style":
                      columnStyle = cellStyles[BookLoader.ParseInt(reader.Value)];
                      break;
                    case "width":
                      // columnWidth is declared outside the loop, so a col with customWidth or
                      // bestFit but no width attribute reuses the width of an earlier col. The
                      // value is in twips.
                      columnWidth = (int) Math.Round(this.book.TwipsPerChar * BookLoader.ParseDouble(reader.Value));
                      break;
                    case "customWidth":
                      customWidth = reader.Value.ToLower().Equals("true") || reader.Value.ToLower().Equals("1");
                      break;
                    case "bestFit":
                      // bestFit sets the same flag as customWidth.
                      customWidth = reader.Value.ToLower().Equals("true") || reader.Value.ToLower().Equals("1");
                      break;
                    case "outlineLevel":
                      outlineLevel = BookLoader.ParseInt(reader.Value.ToString());
                      break;
                    case "collapsed":
                      collapsed = BookLoader.ParseBool(reader.Value);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                if (hidden)
                {
                  BookLoader.CheckPackage(firstColumn > -1 && lastColumn > -1 && firstColumn <= lastColumn);
                  // Visibility is only ever turned off here; a col with hidden="0" changes
                  // nothing.
                  for (int column = firstColumn; column <= Math.Min(18277, lastColumn); ++column)
                    sheet.Columns[column].Visible = !hidden;
                }
                if (columnStyle != null)
                {
                  BookLoader.CheckPackage(firstColumn > -1 && lastColumn > -1 && firstColumn <= lastColumn);
                  for (int column = firstColumn; column <= Math.Min(18277, lastColumn); ++column)
                    sheet.Columns[column].Style = columnStyle;
                }
                if (customWidth)
                {
                  BookLoader.CheckPackage(firstColumn > -1 && lastColumn > -1 && firstColumn <= lastColumn);
                  for (int column = firstColumn; column <= Math.Min(18277, lastColumn); ++column)
                    sheet.Columns[column].Width = columnWidth;
                }
                if (outlineLevel.HasValue)
                {
                  BookLoader.CheckPackage(firstColumn > -1 && lastColumn > -1 && firstColumn <= lastColumn);
                  for (int column = firstColumn; column <= Math.Min(18277, lastColumn); ++column)
                    sheet.Columns[column].OutlineLevel = outlineLevel.Value;
                }
                if (collapsed)
                {
                  BookLoader.CheckPackage(firstColumn > -1 && lastColumn > -1 && firstColumn <= lastColumn);
                  for (int column = firstColumn; column <= Math.Min(18277, lastColumn); ++column)
                    sheet.Columns[column].Collapsed = collapsed;
                }
                break;
              }
              case "sheetData":
                // ReadSheetData consumes the whole sheetData element and returns on its end tag.
                this.ReadSheetData(reader, sheet, cellStyles);
                break;
              case "sheetProtection":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "sheet":
                      // Only the value "1" locks the sheet.
                      sheet.Locked = reader.Value.Equals("1");
                      break;
                    case "objects":
                    case "scenarios":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // ref "A1:C3" gives rows 0 to 2 and columns 0 to 2. A single address like "B2"
              // merges one cell with itself.
              case "mergeCell":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "ref")
                  {
                    string[] parts = reader.Value.Split(':');
                    int rowFrom;
                    int columnFrom;
                    int rowTo;
                    int columnTo;
                    BookLoader.ParseCellAddress(parts[0].Trim(), out rowFrom, out columnFrom);
                    if (parts.Length > 1)
                      BookLoader.ParseCellAddress(parts[1].Trim(), out rowTo, out columnTo);
                    else
                      BookLoader.ParseCellAddress(parts[0].Trim(), out rowTo, out columnTo);
                    sheet.MergedCells.Add(new XLCellRange(rowFrom, rowTo, columnFrom, columnTo));
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              // ref is parsed as a range and every cell in it gets the link. An r:id is resolved
              // through the sheet's relationships under its file stem. A location without an id
              // gets a leading '#'. When both are given, the location is written after the target
              // and replaces it.
              case "hyperlink":
              {
                string relationId = string.Empty;
                string location = string.Empty;
                int row = -1;
                int column = -1;
                int rowCount = 0;
                int columnCount = 0;
                while (reader.MoveToNextAttribute())
                {
                  switch (BookLoader.GetLocalName(reader, "r"))
                  {
                    case "ref":
                      BookLoader.ParseRangeAddress(reader.Value, out row, out column, out rowCount, out columnCount);
                      break;
                    case "id":
                      relationId = reader.Value;
                      break;
                    case "location":
                      location = reader.Value;
                      break;
                    case "display":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                if (relationId.Length > 0)
                {
                  BookLoader.CheckPackage(row >= 0 && column >= 0 && rowCount > 0 && columnCount > 0);
                  int sheetNumber = 1 + this.book.Sheets.IndexOf(sheet);
                  Dictionary<string, string> sheetRels = this.relationships[!string.IsNullOrEmpty(sheet.FormulaText) ? sheet.FormulaText : "sheet" + sheetNumber.ToString()];
                  BookLoader.CheckPackage(sheetRels != null && sheetRels.ContainsKey(relationId));
                  for (int r = 0; r < rowCount; ++r)
                  {
                    for (int c = 0; c < columnCount; ++c)
                      sheet[row + r, column + c].Hyperlink = sheetRels[relationId];
                  }
                }
                else if (!string.IsNullOrEmpty(location) && !location.StartsWith("#"))
                  location = "#" + location;
                if (string.IsNullOrEmpty(location))
                  break;
                BookLoader.CheckPackage(row >= 0 && column >= 0 && rowCount > 0 && columnCount > 0);
                for (int r = 0; r < rowCount; ++r)
                {
                  for (int c = 0; c < columnCount; ++c)
                    sheet[row + r, column + c].Hyperlink = location;
                }
                break;
              }
              // Starts a formatting block whose rules are collected until its end element; a block
              // with no rules is discarded there.
              case "conditionalFormatting":
                formatting = new XLConditionalFormatting();
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "sqref")
                  {
                    string[] ranges = reader.Value.Split(' ');
                    for (int i = 0; i < ranges.Length; ++i)
                      formatting.Ranges.Add(new XLRange(ranges[i], XLReferenceMode.A1));
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              // type should precede operator, because ReadRuleOperator keeps an operator only for
              // CellIs rules. dxfId copies font, fill and border from differentialFormats;
              // out-of-range ids are ignored.
              case "cfRule":
              {
                BookLoader.CheckPackage(formatting != null);
                rule = new XLConditionalFormattingRule();
                bool percent = false;
                bool bottom = false;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "type":
                      this.ReadRuleType(reader, rule);
                      break;
                    case "dxfId":
                      int dxfId = BookLoader.ParseInt(reader.Value);
                      if (dxfId < 0 || dxfId >= this.differentialFormats.Count)
                        break;
                      rule.Font = this.differentialFormats[dxfId].Font;
                      rule.Pattern = this.differentialFormats[dxfId].Pattern;
                      rule.Border = this.differentialFormats[dxfId].Border;
                      break;
                    case "priority":
                      rule.Priority = BookLoader.ParseInt(reader.Value);
                      break;
                    case "stopIfTrue":
                      rule.StopIfTrue = BookLoader.ParseBool(reader.Value);
                      break;
                    case "operator":
                      this.ReadRuleOperator(reader, rule);
                      break;
                    case "percent":
                      percent = BookLoader.ParseBool(reader.Value);
                      break;
                    case "bottom":
                      bottom = BookLoader.ParseBool(reader.Value);
                      break;
                    case "aboveAverage":
                      // aboveAverage="0" turns the rule into BelowAverage; any other value keeps
                      // the type already set.
                      if (BookLoader.ParseInt(reader.Value) == 0)
                        rule.Type = XLConditionalFormattingType.BelowAverage;
                      break;
                    case "text":
                    case "rank":
                    case "timePeriod":
                      rule.Parameter = reader.Value;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                // percent and bottom override the type: both give Bottom10Percent, percent alone
                // Top10Percent and bottom alone Bottom10.
                if (percent & bottom)
                  rule.Type = XLConditionalFormattingType.Bottom10Percent;
                else if (percent)
                  rule.Type = XLConditionalFormattingType.Top10Percent;
                else if (bottom)
                  rule.Type = XLConditionalFormattingType.Bottom10;
                // A rule whose type matched no enum name is dropped.
                if (rule.Type != XLConditionalFormattingType.Unknown)
                  formatting.Rules.Add(rule);
                break;
              }
              // The next text node becomes the rule's first formula, or its second when a first is
              // already set.
              case "formula":
                BookLoader.CheckPackage(rule != null);
                inFormula = true;
                break;
              case "x14:conditionalFormattings":
                formatting = new XLConditionalFormatting();
                break;
              case "x14:cfRule":
                BookLoader.CheckPackage(rule != null);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "type":
                      if (reader.Value.Equals("endsWith"))
                        rule.Type = XLConditionalFormattingType.Expression;
                      else if (reader.Value.Equals("cellIs"))
                        rule.Type = XLConditionalFormattingType.CellIs;
                      break;
                    case "priority":
                      rule.Priority = BookLoader.ParseInt(reader.Value);
                      break;
                    case "operator":
                      this.ReadRuleOperator(reader, rule);
                      break;
                    case "id":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "dxf":
                BookLoader.CheckPackage(rule != null);
                this.ReadDifferentialFormat(reader, rule);
                break;
              // f, as in xm:f inside extension lists, also feeds the current rule's formula text.
              case "f":
                inFormula = true;
                break;
              // The next text node lists ranges added to the current formatting block.
              case "sqref":
                inSqref = true;
                break;
              case "dataValidations":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "disablePrompts":
                      sheet.DataValidations.DisablePrompts = BookLoader.ParseBool(reader.Value);
                      break;
                    case "xWindow":
                      sheet.DataValidations.XWindow = BookLoader.ParseInt(reader.Value);
                      break;
                    case "yWindow":
                      sheet.DataValidations.YWindow = BookLoader.ParseInt(reader.Value);
                      break;
                  }
                }
                break;
              // Validation attributes are read into a new XLDataValidation, which is added when
              // its end element is reached. sqref lists space-separated A1 ranges. Enum-valued
              // attributes are parsed ignoring case, and an unknown value makes Enum.Parse throw.
              case "dataValidation":
                validation = new XLDataValidation(this.book);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "sqref":
                      string[] ranges = reader.Value.Split(' ');
                      for (int i = 0; i < ranges.Length; ++i)
                        validation.Ranges.Add(new XLRange(ranges[i], XLReferenceMode.A1));
                      break;
                    case "showErrorMessage":
                      validation.ShowErrorMessage = BookLoader.ParseBool(reader.Value);
                      break;
                    case "showInputMessage":
                      validation.ShowInputMessage = BookLoader.ParseBool(reader.Value);
                      break;
                    case "allowBlank":
                      validation.AllowBlank = BookLoader.ParseBool(reader.Value);
                      break;
                    case "showDropDown":
                      // The showDropDown value is stored in HideDropDown unchanged.
                      validation.HideDropDown = BookLoader.ParseBool(reader.Value);
                      break;
                    case "imeMode":
                      validation.IMEMode = (IMEModeType) Enum.Parse(typeof (IMEModeType), reader.Value, true);
                      break;
                    case "errorStyle":
                      validation.ErrorStyle = (XLErrorStyle) Enum.Parse(typeof (XLErrorStyle), reader.Value, true);
                      break;
                    case "errorTitle":
                      validation.ErrorTitle = reader.Value;
                      break;
                    case "error":
                      validation.Error = reader.Value;
                      break;
                    case "promptTitle":
                      validation.PromptTitle = reader.Value;
                      break;
                    case "prompt":
                      validation.Prompt = reader.Value;
                      break;
                    case "operator":
                      validation.Operator = (XLComparisonOperator) Enum.Parse(typeof (XLComparisonOperator), reader.Value, true);
                      break;
                    case "type":
                      validation.ValidationType = (XLValidationType) Enum.Parse(typeof (XLValidationType), reader.Value, true);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // The text of formula1 and formula2 becomes the validation's first and second
              // formula.
              case "formula1":
                inFormula1 = true;
                break;
              case "formula2":
                inFormula2 = true;
                break;
              // Only margins directly under the worksheet root, at depth 1, are read.
              case "pageMargins":
                if (reader.Depth != 1)
                  break;
                printSettings = sheet.PrintSettings;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "left":
                      printSettings.MarginLeft = BookLoader.ParseDouble(reader.Value);
                      break;
                    case "right":
                      printSettings.MarginRight = BookLoader.ParseDouble(reader.Value);
                      break;
                    case "top":
                      printSettings.MarginTop = BookLoader.ParseDouble(reader.Value);
                      break;
                    case "bottom":
                      printSettings.MarginBottom = BookLoader.ParseDouble(reader.Value);
                      break;
                    case "header":
                      printSettings.MarginHeader = BookLoader.ParseDouble(reader.Value);
                      break;
                    case "footer":
                      printSettings.MarginFooter = BookLoader.ParseDouble(reader.Value);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // A background picture. Its r:id resolves through the sheet relationships, a "../"
              // target becomes an "xl/" path, and the image is loaded into a GcBitmap. A load
              // failure leaves the sheet without a background.
              case "picture":
                if (reader.Depth != 1)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  if (BookLoader.GetLocalName(reader, "r") == "id")
                  {
                    int sheetNumber = 1 + this.book.Sheets.IndexOf(sheet);
                    Dictionary<string, string> sheetRels = this.relationships[!string.IsNullOrEmpty(sheet.FormulaText) ? sheet.FormulaText : "sheet" + sheetNumber.ToString()];
                    BookLoader.CheckPackage(sheetRels != null && sheetRels.ContainsKey(reader.Value));
                    string imagePath = sheetRels[reader.Value];
                    if (imagePath.StartsWith(".."))
                      imagePath = "xl" + imagePath.Substring(2);
                    long size;
                    using (Stream stream = this.OpenEntry(this.zipFile, imagePath, out size))
                    {
                      try
                      {
                        GcBitmap bitmap = new GcBitmap();
                        bitmap.Load(stream, (int) size, default(Rectangle?));
                        sheet.Background = bitmap;
                      }
                      catch
                      {
                      }
                    }
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "printOptions":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "horizontalCentered":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.CenterHorizontal = true;
                      break;
                    case "verticalCentered":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.CenterVertical = true;
                      break;
                    case "headings":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.PrintHeaders = true;
                      break;
                    case "gridLines":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.PrintGridlines = true;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // fitToWidth and fitToHeight are tracked so that, after the loop, a pageSetup that
              // omitted either sets the missing count to 1 when it was still negative.
              case "pageSetup":
                hasPageSetup = true;
                while (reader.MoveToNextAttribute())
                {
                  switch (BookLoader.GetLocalName(reader, "r"))
                  {
                    case "paperSize":
                      printSettings.PaperKind = (short) BookLoader.ParseInt(reader.Value);
                      break;
                    case "scale":
                      printSettings.ScalingFactor = BookLoader.ParseInt(reader.Value);
                      break;
                    case "firstPageNumber":
                      printSettings.StartPage = BookLoader.ParseInt(reader.Value);
                      break;
                    case "fitToWidth":
                      printSettings.FitPagesAcross = BookLoader.ParseInt(reader.Value);
                      hasFitToWidth = true;
                      break;
                    case "fitToHeight":
                      printSettings.FitPagesDown = BookLoader.ParseInt(reader.Value);
                      hasFitToHeight = true;
                      break;
                    case "orientation":
                      switch (reader.Value)
                      {
                        case "portrait":
                          printSettings.Landscape = false;
                          break;
                        case "landscape":
                          printSettings.Landscape = true;
                          break;
                      }
                      break;
                    case "blackAndWhite":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.BlackAndWhite = true;
                      break;
                    case "draft":
                      if (BookLoader.ParseBool(reader.Value))
                        printSettings.DraftQuality = true;
                      break;
                    case "pageOrder":
                      // PrintPagesInRows is true only for "overThenDown".
                      printSettings.PrintPagesInRows = reader.Value == "overThenDown";
                      break;
                    case "copies":
                      printSettings.Copies = BookLoader.ParseInt(reader.Value);
                      break;
                    case "id":
                    case "useFirstPageNumber":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "headerFooter":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "differentOddEven":
                      // differentOddEven and differentFirst are parsed only so that bad values
                      // report the invalid-package error.
                      BookLoader.ParseBool(reader.Value);
                      break;
                    case "differentFirst":
                      BookLoader.ParseBool(reader.Value);
                      break;
                    case "scaleWithDoc":
                      printSettings.ScaleWithDocument = BookLoader.ParseBool(reader.Value);
                      break;
                    case "alignWithMargins":
                      printSettings.AlignWithMargins = BookLoader.ParseBool(reader.Value);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // Each of these marks the element whose next text node becomes the matching header
              // or footer string.
              case "oddHeader":
                inOddHeader = true;
                break;
              case "oddFooter":
                inOddFooter = true;
                break;
              case "evenHeader":
                inEvenHeader = true;
                break;
              case "evenFooter":
                inEvenFooter = true;
                break;
              case "firstHeader":
                inFirstHeader = true;
                break;
              case "firstFooter":
                inFirstFooter = true;
                break;
              // count tells how many following brk elements are row breaks. Breaks are assigned to
              // rows first, and to columns once the row count is used up and a column count
              // remains.
              case "rowBreaks":
                rowBreakCount = 0;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "count":
                      rowBreakCount = BookLoader.ParseInt(reader.Value);
                      break;
                    case "manualBreakCount":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "colBreaks":
                columnBreakCount = 0;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "count":
                      columnBreakCount = BookLoader.ParseInt(reader.Value);
                      break;
                    case "manualBreakCount":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "brk":
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "id":
                      // The id minus 1 is the index. rowBreaks count="2" with ids 10 and 20 sets
                      // PageBreak on Rows[9] and Rows[19].
                      int breakIndex = BookLoader.ParseInt(reader.Value) - 1;
                      if (breakIndex < 0)
                        break;
                      if (rowBreakCount > 0)
                      {
                        sheet.Rows[breakIndex].PageBreak = true;
                        --rowBreakCount;
                        break;
                      }
                      if (columnBreakCount <= 0)
                        break;
                      sheet.Columns[breakIndex].PageBreak = true;
                      --columnBreakCount;
                      break;
                    case "max":
                    case "min":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // Drawing references are resolved now but read later by ReadSheet. Only the file
              // name of the target is kept: "../drawings/drawing1.xml" becomes "drawing1.xml".
              case "drawing":
              case "legacyDrawing":
              case "legacyDrawingHF":
                while (reader.MoveToNextAttribute())
                {
                  if (BookLoader.GetLocalName(reader, "r") == "id")
                  {
                    int sheetNumber = 1 + this.book.Sheets.IndexOf(sheet);
                    Dictionary<string, string> sheetRels = this.relationships[!string.IsNullOrEmpty(sheet.FormulaText) ? sheet.FormulaText : "sheet" + sheetNumber.ToString()];
                    BookLoader.CheckPackage(sheetRels != null && sheetRels.ContainsKey(reader.Value));
                    drawings.Add(Path.GetFileName(sheetRels[reader.Value]));
                  }
                }
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              // A formatting block is added only if it collected at least one rule.
              case "conditionalFormatting":
                if (formatting != null)
                {
                  if (formatting.Rules.Count > 0)
                    sheet.ConditionalFormattings.Add(formatting);
                  formatting = null;
                }
                break;
              case "dataValidation":
                if (validation != null)
                {
                  // EnableTextLookupForList runs before the validation joins the sheet.
                  validation.EnableTextLookupForList();
                  sheet.DataValidations.Add(validation);
                  validation = null;
                }
                break;
            }
            break;
          // Text goes to the first flag set in this order, and each flag is cleared after a single
          // text node.
          case XmlNodeType.Text:
            if (inOddHeader)
            {
              printSettings.Header = reader.Value;
              inOddHeader = false;
            }
            else if (inOddFooter)
            {
              printSettings.Footer = reader.Value;
              inOddFooter = false;
            }
            else if (inEvenHeader)
            {
              printSettings.HeaderEven = reader.Value;
              inEvenHeader = false;
            }
            else if (inEvenFooter)
            {
              printSettings.FooterEven = reader.Value;
              inEvenFooter = false;
            }
            else if (inFirstHeader)
            {
              printSettings.HeaderFirst = reader.Value;
              inFirstHeader = false;
            }
            else if (inFirstFooter)
            {
              printSettings.FooterFirst = reader.Value;
              inFirstFooter = false;
            }
            else if (inFormula)
            {
              if (rule != null)
              {
                if (string.IsNullOrEmpty(rule.FirstFormula))
                  rule.FirstFormula = reader.Value;
                else
                  rule.SecondFormula = reader.Value;
              }
              inFormula = false;
            }
            else if (inSqref)
            {
              // The text may list several ranges; each one parsed is added to the block.
              if (formatting != null)
              {
                foreach (XLRange range in XLRange.ParseMany(reader.Value, XLReferenceMode.A1))
                  formatting.Ranges.Add(range);
              }
              inSqref = false;
            }
            else if (inFormula1)
            {
              if (validation != null)
                validation.FirstFormula = reader.Value;
              inFormula1 = false;
            }
            else if (inFormula2)
            {
              if (validation != null)
                validation.SecondFormula = reader.Value;
              inFormula2 = false;
            }
            break;
        }
      }
      // These defaults are applied after every attribute is known, so attribute order in pageSetup
      // does not matter for them.
      if (hasPageSetup && !hasFitToWidth && printSettings.fitPagesAcrossCount < 0)
        printSettings.fitPagesAcrossCount = 1;
      if (hasPageSetup && !hasFitToHeight && printSettings.fitPagesDownCount < 0)
        printSettings.fitPagesDownCount = 1;
      return drawings;
    }

    /// <summary>
    /// Matches the type attribute against XLConditionalFormattingType names ignoring case, so
    /// "cellIs" gives CellIs. No match leaves Unknown, which makes the caller drop the rule.
    /// </summary>
    private void ReadRuleType(XmlReader reader, XLConditionalFormattingRule rule)
    {
      BookLoader.CheckPackage(rule != null);
      rule.Type = XLConditionalFormattingType.Unknown;
      foreach (XLConditionalFormattingType enumValue in Enum.GetValues(typeof (XLConditionalFormattingType)))
      {
        if (enumValue.ToString().ToLower().Equals(reader.Value.ToLower()))
        {
          rule.Type = enumValue;
          break;
        }
      }
    }

    /// <summary>
    /// Resets the operator to NoComparison, then sets the XLConditionalFormattingOperator whose
    /// name matches ignoring case, but only for CellIs rules. Other rule types keep NoComparison.
    /// </summary>
    private void ReadRuleOperator(XmlReader reader, XLConditionalFormattingRule rule)
    {
      BookLoader.CheckPackage(rule != null);
      rule.Operator = XLConditionalFormattingOperator.NoComparison;
      if (rule.Type != XLConditionalFormattingType.CellIs)
        return;
      foreach (XLConditionalFormattingOperator enumValue in Enum.GetValues(typeof (XLConditionalFormattingOperator)))
      {
        if (enumValue.ToString().ToLower().Equals(reader.Value.ToLower()))
        {
          rule.Operator = enumValue;
          break;
        }
      }
    }

    /// <summary>
    /// Reads the font, fill and border children of a dxf into rule until the reader is back at the
    /// dxf's depth. Running out of input first reports the invalid-package error.
    /// </summary>
    private void ReadDifferentialFormat(XmlReader reader, XLConditionalFormattingRule rule)
    {
      int depth = reader.Depth;
      while (reader.Read())
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          switch (BookLoader.GetLocalName(reader, "x"))
          {
            case "font":
              rule.Font = this.ReadFontFormatting(reader);
              break;
            case "fill":
              rule.Pattern = this.ReadPatternFormatting(reader);
              break;
            case "border":
              rule.Border = this.ReadBorderFormatting(reader);
              break;
          }
        }
        if (depth >= reader.Depth)
          return;
      }
      BookLoader.CheckPackage(false);
    }

    /// <summary>
    /// Reads a comments part into sheet.Comments, which is cleared first. Authors are collected in
    /// order and each comment takes its author by authorId. Text from t elements is accumulated,
    /// converted to RTF if any run had properties, and assigned to the comment's text box when its
    /// text element ends.
    /// </summary>
    private void ReadComments(XmlReader reader, XLSheet sheet)
    {
      int authorIndex = -1;
      int level = -1;
      XLComment comment = null;
      List<string> authors = new List<string>();
      sheet.Comments.Clear();
      RtfConverter rtf = null;
      bool preserveSpace = false;
      bool inText = false;
      StringBuilder stringBuilder = new StringBuilder();
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "comments":
                // level counts nesting of the root element; authors are accepted only at the first
                // level.
                ++level;
                break;
              case "authors":
                BookLoader.CheckPackage(reader.Depth == 1 && level == 0);
                break;
              case "author":
                // Marks that the next text node is a new author name. The comparison with
                // authors.Count below adds it exactly once.
                authorIndex = authors.Count;
                break;
              case "comment":
              {
                authorIndex = -1;
                CellReference position = null;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "ref":
                      // The address is parsed in the book's reference mode.
                      position = new CellReference(reader.Value, this.book.ReferenceMode);
                      break;
                    case "authorId":
                      authorIndex = BookLoader.ParseInt(reader.Value);
                      break;
                  }
                }
                // A comment lacking ref or authorId is not created. An authorId past the end of
                // the author list gives an empty author.
                if (authorIndex < 0 || position == null)
                  break;
                string author = authorIndex < authors.Count ? authors[authorIndex] : string.Empty;
                comment = new XLComment(position.Row, position.Column, author, string.Empty);
                sheet.Comments.Add(comment);
                break;
              }
              case "t":
                while (reader.MoveToNextAttribute())
                {
                  if (BookLoader.GetLocalName(reader, "xml") == "space")
                    preserveSpace = true;
                }
                inText = true;
                break;
              case "r":
                if (rtf == null)
                  rtf = new RtfConverter(this.book);
                break;
              case "rPr":
              {
                BookLoader.CheckPackage(rtf != null);
                int fontIndex = -1;
                XLFont font = this.ReadFont(reader);
                short index = 0;
                while (index < this.book.fontTable.Count)
                {
                  XLFont existing = this.book.fontTable[index];
                  // Unlike the shared-string matcher, this comparison also checks CharSet and does
                  // not check FontFamily.
                  if (existing.FontName.Equals(font.FontName) && existing.FontSize == font.FontSize && existing.Bold == font.Bold && existing.Italic == font.Italic && existing.Script == font.Script && existing.Strikeout == font.Strikeout && existing.Underline == font.Underline && existing.Color == font.Color && existing.CharSet == font.CharSet)
                  {
                    fontIndex = index;
                    break;
                  }
                  ++index;
                }
                if (fontIndex < 0)
                {
                  fontIndex = this.book.fontTable.Count;
                  this.book.fontTable.Add(font);
                }
                // The indexer replaces an index already recorded at the same offset.
                rtf.FontIndexByOffset[stringBuilder.Length] = fontIndex;
                break;
              }
            }
            break;
          case XmlNodeType.Text:
            if (inText)
            {
              if (preserveSpace)
              {
                preserveSpace = false;
                // Under xml:space the space is prefixed only when the text neither begins nor ends
                // with a space and does not begin with a newline.
                if (!reader.Value.StartsWith(" ") && !reader.Value.EndsWith(" ") && !reader.Value.StartsWith(Environment.NewLine))
                  stringBuilder.Append(' ');
              }
              // Environment newlines are stored as "\n".
              stringBuilder.Append(reader.Value.Replace(Environment.NewLine, "\n"));
            }
            // While inside an author element at the root level, the text node is appended as that
            // author.
            if (level == 0 && authorIndex == authors.Count)
              authors.Add(reader.Value);
            break;
          case XmlNodeType.EndElement:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "comments":
                --level;
                break;
              case "author":
                authorIndex = -1;
                break;
              // The text element ends a comment body. Runs are turned into RTF; otherwise
              // non-empty plain text is stored. The builder is cleared for the next comment.
              case "text":
                if (rtf != null)
                {
                  rtf.PlainText = stringBuilder.ToString();
                  comment.TextBox.Text = rtf.Rtf;
                  stringBuilder.Remove(0, stringBuilder.Length);
                  rtf = null;
                  break;
                }
                if (stringBuilder.Length <= 0)
                  break;
                comment.TextBox.Text = stringBuilder.ToString();
                stringBuilder.Remove(0, stringBuilder.Length);
                break;
              case "t":
                if (preserveSpace)
                {
                  preserveSpace = false;
                  stringBuilder.Append(' ');
                }
                inText = false;
                break;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Reads a DrawingML part and adds each anchored picture to sheet.Shapes. Anchors start a
    /// placeholder XLOpaqueShape, which pic, or a blip after preset geometry, replaces with an
    /// XLPictureShape. Position, line, transparency, brightness and cropping come from child
    /// elements. key is the drawing's file stem and selects its relationship map. Lengths are
    /// divided by 635 to turn EMUs into twips.
    /// </summary>
    private void ReadDrawing(XmlReader reader, XLSheet sheet, string key)
    {
      bool hasPresetGeometry = false;
      bool inBlip = false;
      bool inGroup = false;
      bool isAbsolute = false;
      int fromColumn = -1;
      int fromRow = -1;
      int fromColumnOffset = 0;
      int fromRowOffset = 0;
      int toColumn = -1;
      int toRow = -1;
      int toColumnOffset = 0;
      int toRowOffset = 0;
      XLShape shape = null;
      int positionX = 0;
      int positionY = 0;
      int childOffsetX = 0;
      int childOffsetY = 0;
      // Scale of the current group's child coordinates; chExt sets it and off and ext use it.
      double scaleX = 1.0;
      double scaleY = 1.0;
      int extentX = 0;
      int extentY = 0;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "a", "xdr"))
            {
              case "wsDr":
                break;
              case "grpSp":
                inGroup = true;
                break;
              case "absoluteAnchor":
                BookLoader.CheckPackage(reader.Depth >= 1);
                shape = new XLOpaqueShape(sheet);
                isAbsolute = true;
                break;
              case "oneCellAnchor":
                BookLoader.CheckPackage(reader.Depth >= 1);
                shape = new XLOpaqueShape(sheet);
                break;
              case "twoCellAnchor":
                BookLoader.CheckPackage(reader.Depth >= 1);
                shape = new XLOpaqueShape(sheet);
                while (reader.MoveToNextAttribute())
                {
                  if (!(reader.Name == "editAs"))
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "graphicFrame":
                BookLoader.CheckPackage(reader.Depth >= 1);
                shape = new XLOpaqueShape(sheet);
                while (reader.MoveToNextAttribute())
                {
                  if (!(reader.Name == "macro"))
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "from":
                BookLoader.CheckPackage(reader.Depth >= 2);
                // from holds col, colOff, row and rowOff children in that order, and
                // ReadElementText expects them in sequence. Offsets become twips: colOff 63500
                // gives 100.
                fromColumn = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "col"));
                fromColumnOffset = (int) Math.Round(BookLoader.ParseInt(BookLoader.ReadElementText(reader, "colOff")) / 635.0);
                fromRow = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "row"));
                fromRowOffset = (int) Math.Round(BookLoader.ParseInt(BookLoader.ReadElementText(reader, "rowOff")) / 635.0);
                break;
              case "to":
                BookLoader.CheckPackage(reader.Depth >= 2);
                // to is read the same way as from and gives the bottom-right cell and offsets used
                // by CreatePictureShape.
                toColumn = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "col"));
                toColumnOffset = (int) Math.Round(BookLoader.ParseInt(BookLoader.ReadElementText(reader, "colOff")) / 635.0);
                toRow = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "row"));
                toRowOffset = (int) Math.Round(BookLoader.ParseInt(BookLoader.ReadElementText(reader, "rowOff")) / 635.0);
                break;
              case "ext":
                // a:ext inside a transform resizes the shape from its start point by the scaled
                // extent; cx 1270000 at scale 1 gives 2000 twips. It applies only when the shape
                // already has a positive end point, and, unless the anchor is absolute, only when
                // the end does not lie past the start.
                if (!reader.Name.StartsWith("xdr:"))
                {
                  extentX = extentY = 0;
                  while (reader.MoveToNextAttribute())
                  {
                    switch (reader.Name)
                    {
                      case "cx":
                        extentX = (int) Math.Round(scaleX * BookLoader.ParseInt(reader.Value) / 635.0);
                        break;
                      case "cy":
                        extentY = (int) Math.Round(scaleY * BookLoader.ParseInt(reader.Value) / 635.0);
                        break;
                    }
                  }
                  if (shape == null || extentX <= 0 || extentY <= 0 || !(shape.EndPoint.X > 0f) || !(shape.EndPoint.Y > 0f))
                    break;
                  PointF endPoint = new PointF(shape.StartPoint.X + extentX, shape.StartPoint.Y + extentY);
                  if (isAbsolute || shape.EndPoint.X <= shape.StartPoint.X)
                    shape.EndPoint = endPoint;
                  break;
                }
                // xdr:ext belongs to a oneCellAnchor. The end cell is the start cell and the
                // extent becomes the end offsets; an absolute anchor takes the extent directly as
                // its end point.
                BookLoader.CheckPackage(reader.Depth >= 2);
                toColumn = fromColumn;
                toRow = fromRow;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "cx":
                      toColumnOffset = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    case "cy":
                      toRowOffset = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                if (isAbsolute)
                  shape.EndPoint = new Point(toColumnOffset, toRowOffset);
                break;
              // pic replaces the placeholder with a picture positioned from the anchor cells and
              // offsets read so far, so from and to must come before it.
              case "pic":
              {
                BookLoader.CheckPackage(reader.Depth >= 2);
                if (shape == null)
                  break;
                XLPictureShape picture = this.CreatePictureShape(shape, fromColumn, fromRow, fromColumnOffset, fromRowOffset, toColumn, toRow, toColumnOffset, toRowOffset);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "macro")
                    picture.Macro = reader.Value;
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                shape = picture;
                break;
              }
              case "nvPicPr":
                // nvPicPr is accepted only under a picture shape.
                BookLoader.CheckPackage(reader.Depth >= 3 && shape is XLPictureShape);
                break;
              case "cNvPr":
                BookLoader.CheckPackage(reader.Depth >= 4);
                if (shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "id":
                      shape.shapeId = BookLoader.ParseInt(reader.Value);
                      break;
                    case "name":
                      shape.ShapeName = reader.Value;
                      break;
                    case "descr":
                      shape.AlternativeText = reader.Value;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              // A click hyperlink is looked up in the drawing's relationships. Ids shorter than
              // three characters are ignored.
              case "hlinkClick":
                while (reader.MoveToNextAttribute())
                {
                  if (BookLoader.GetLocalName(reader, "r") == "id" && shape != null && this.relationships.ContainsKey(key) && reader.Value.Length >= 3)
                  {
                    Dictionary<string, string> drawingRels = this.relationships[key];
                    if (drawingRels.ContainsKey(reader.Value))
                      shape.Hyperlink = drawingRels[reader.Value];
                  }
                }
                break;
              // r:embed names the image. "../media/image1.png" becomes "xl/media/image1.png" and a
              // leading "/" is dropped. Images are decoded once and cached by path, and a decoding
              // failure leaves the picture without an image.
              case "blip":
                BookLoader.CheckPackage(reader.Depth >= 4);
                while (reader.MoveToNextAttribute())
                {
                  if (BookLoader.GetLocalName(reader, "*") != "embed")
                    continue;
                  Dictionary<string, string> drawingRels = this.relationships[key];
                  if (!drawingRels.ContainsKey(reader.Value))
                    continue;
                  string imagePath = drawingRels[reader.Value];
                  if (imagePath.StartsWith(".."))
                    imagePath = "xl" + imagePath.Substring(2);
                  else if (imagePath.StartsWith("/"))
                    imagePath = imagePath.Substring(1);
                  // A non-picture shape that declared preset geometry is converted into a picture
                  // when it carries an image.
                  if (shape is XLOpaqueShape & hasPresetGeometry)
                    shape = this.CreatePictureShape(shape, fromColumn, fromRow, fromColumnOffset, fromRowOffset, toColumn, toRow, toColumnOffset, toRowOffset);
                  XLPictureShape blipPicture = shape as XLPictureShape;
                  if (blipPicture == null)
                    continue;
                  // inBlip enables the color-change and effect children checked below.
                  inBlip = true;
                  if (this.imageCache.ContainsKey(imagePath))
                  {
                    blipPicture.image = this.imageCache[imagePath];
                    continue;
                  }
                  long size;
                  using (Stream stream = this.OpenEntry(this.zipFile, imagePath, out size))
                  {
                    try
                    {
                      byte[] imageData;
                      using (MemoryStream memoryStream = new MemoryStream())
                      {
                        stream.CopyTo(memoryStream);
                        imageData = memoryStream.ToArray();
                      }
                      Image image = Image.FromBytes(imageData, 0);
                      this.imageCache.Add(imagePath, image);
                      blipPicture.image = image;
                    }
                    catch
                    {
                    }
                  }
                }
                break;
              case "clrChange":
                BookLoader.CheckPackage(reader.Depth == 5 & inBlip);
                break;
              // clrFrom and clrTo both set Transparent, so the color read last wins.
              case "clrFrom":
              {
                BookLoader.CheckPackage(reader.Depth == 6 & inBlip);
                XLPictureShape picture = shape as XLPictureShape;
                if (picture != null)
                  picture.Transparent = this.ReadDrawingColor(reader);
                break;
              }
              case "clrTo":
              {
                BookLoader.CheckPackage(reader.Depth == 6 & inBlip);
                XLPictureShape picture = shape as XLPictureShape;
                if (picture != null)
                  picture.Transparent = this.ReadDrawingColor(reader);
                break;
              }
              case "lum":
              {
                BookLoader.CheckPackage(reader.Depth == 5 & inBlip);
                XLPictureShape picture = shape as XLPictureShape;
                if (picture == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "bright":
                      // Values are in thousandths of a percent, clamped to ±100: bright 20000
                      // gives 20.
                      float brightness = BookLoader.ParseInt(reader.Value) / 1000f;
                      picture.BrightnessInPercents = Math.Max(-100f, Math.Min(brightness, 100f));
                      break;
                    case "contrast":
                      float contrast = BookLoader.ParseInt(reader.Value) / 1000f;
                      picture.ContrastInPercents = Math.Max(-100f, Math.Min(contrast, 100f));
                      break;
                  }
                }
                break;
              }
              case "grayscl":
              {
                BookLoader.CheckPackage(reader.Depth == 5 & inBlip);
                XLPictureShape picture = shape as XLPictureShape;
                if (picture != null)
                  picture.ViewType = XLPictureViewType.GrayScale;
                break;
              }
              case "biLevel":
              {
                BookLoader.CheckPackage(reader.Depth == 5 & inBlip);
                int threshold = 0;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "thresh")
                    threshold = BookLoader.ParseInt(reader.Value);
                }
                // Black-and-white applies only to a picture already in grayscale whose threshold
                // is above 30000.
                if (shape == null || threshold <= 30000 || ((XLPictureShape) shape).ViewType != XLPictureViewType.GrayScale)
                  break;
                ((XLPictureShape) shape).ViewType = XLPictureViewType.BlackAndWhite;
                break;
              }
              case "xfrm":
                if (shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  // Rotation in 60000ths of a degree: 5400000 gives 90.
                  if (reader.Name == "rot")
                    shape.Rotation = (float) (BookLoader.ParseDouble(reader.Value) / 60000.0);
                }
                break;
              case "ln":
                if (shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "w":
                      // Line width from EMUs to twips: 12700 gives 20.
                      shape.LineWidth = (int) Math.Round(BookLoader.ParseDouble(reader.Value) / 635.0);
                      break;
                    case "cmpd":
                      shape.LineStyle = BookLoader.ParseShapeLineStyle(reader.Value);
                      break;
                  }
                }
                break;
              case "solidFill":
                if (shape == null)
                  break;
                // Any solidFill under the anchor sets LineColor, wherever it appears.
                shape.LineColor = this.ReadDrawingColor(reader);
                break;
              case "prstDash":
                if (shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    shape.DashedLineStyle = BookLoader.ParseDashStyle(reader.Value);
                }
                break;
              case "srcRect":
                if (shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    // Crop fractions in thousandths of a percent: l 25000 gives 0.25 of the width
                    // cut from the left.
                    case "l":
                      ((XLPictureShape) shape).leftClip = BookLoader.ParseInt(reader.Value) / 100000f;
                      break;
                    case "t":
                      ((XLPictureShape) shape).topClip = BookLoader.ParseInt(reader.Value) / 100000f;
                      break;
                    case "r":
                      ((XLPictureShape) shape).rightClip = BookLoader.ParseInt(reader.Value) / 100000f;
                      break;
                    case "b":
                      ((XLPictureShape) shape).bottomClip = BookLoader.ParseInt(reader.Value) / 100000f;
                      break;
                  }
                }
                break;
              // Only an absolute anchor's position is used, and it becomes the shape's start point
              // in twips.
              case "pos":
                if (!isAbsolute)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "x":
                      positionX = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    case "y":
                      positionY = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                  }
                }
                shape.StartPoint = new Point(positionX, positionY);
                break;
              // For a child of a group inside an absolute anchor, the child offset is mapped into
              // sheet space as start = pos + (off − chOff) × scale. Pos 1000, off 600, chOff 100
              // and scale 2 give 2000. A zero offset leaves the start unchanged.
              case "off":
                if (!(isAbsolute & inGroup))
                  break;
                extentX = extentY = 0;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "x":
                      extentX = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    case "y":
                      extentY = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                  }
                }
                if (extentX == 0 && extentY == 0)
                  break;
                extentX = positionX + (int) Math.Round((extentX - childOffsetX) * scaleX);
                extentY = positionY + (int) Math.Round((extentY - childOffsetY) * scaleY);
                shape.StartPoint = new Point(extentX, extentY);
                break;
              // Child offset of the group's coordinate space, subtracted when off is mapped.
              case "chOff":
                if (!inGroup || shape == null)
                  break;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "x":
                      childOffsetX = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    case "y":
                      childOffsetY = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                  }
                }
                break;
              // Scale is the current shape width divided by the child extent; a group 4000 twips
              // wide with a chExt of 2000 twips gives scaleX 2.
              case "chExt":
                if (!inGroup)
                  break;
                extentX = extentY = 0;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "cx":
                      extentX = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                    case "cy":
                      extentY = (int) Math.Round(BookLoader.ParseInt(reader.Value) / 635.0);
                      break;
                  }
                }
                if (extentX <= 0 || extentY <= 0 || shape == null)
                  break;
                scaleX = (shape.EndPoint.X - shape.StartPoint.X) / extentX;
                scaleY = (shape.EndPoint.Y - shape.StartPoint.Y) / extentY;
                break;
              // Any prst attribute marks preset geometry for the blip conversion above.
              case "prstGeom":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "prst")
                    hasPresetGeometry = true;
                }
                break;
            }
            break;
          case XmlNodeType.EndElement:
            switch (BookLoader.GetLocalName(reader, "xdr"))
            {
              case "absoluteAnchor":
                isAbsolute = false;
                break;
              case "grpSp":
                // Leaving a group keeps inGroup set only while still inside an absolute anchor.
                inGroup = isAbsolute;
                break;
              // Inside a group each picture is added when it ends. A clone with id -1 then takes
              // its place, so the next picture of the group starts from the same placement and the
              // anchor's end does not add it again.
              case "pic":
                if (inGroup && shape is XLPictureShape)
                {
                  sheet.Shapes.Add(shape);
                  shape = shape.Clone(sheet);
                  shape.shapeId = -1;
                }
                break;
              case "oneCellAnchor":
              case "twoCellAnchor":
                // A cell anchor adds its picture at its end unless the group logic already added
                // it; the slot is then cleared for the next anchor.
                BookLoader.CheckPackage(reader.Depth >= 1);
                if (shape is XLPictureShape && shape.shapeId != -1)
                  sheet.Shapes.Add(shape);
                shape = null;
                break;
              case "blip":
                inBlip = false;
                break;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Builds a picture anchored at the from cell. The start point is the from offsets. The end
    /// point is the difference of GetColumnWidth and GetRowHeight between the to and from indexes,
    /// plus the to offsets. Id and name are copied from the placeholder.
    /// </summary>
    private XLPictureShape CreatePictureShape(
      XLShape shape,
      int fromColumn,
      int fromRow,
      int fromColumnOffset,
      int fromRowOffset,
      int toColumn,
      int toRow,
      int toColumnOffset,
      int toRowOffset)
    {
      XLSheet sheet = shape.Sheet;
      XLPictureShape xlPictureShape = new XLPictureShape(sheet);
      xlPictureShape.columnIndex = fromColumn;
      xlPictureShape.rowIndex = fromRow;
      int x1 = fromColumnOffset;
      int y1 = fromRowOffset;
      xlPictureShape.StartPoint = new Point(x1, y1);
      int width = sheet.GetColumnWidth(toColumn) - sheet.GetColumnWidth(fromColumn);
      int height = sheet.GetRowHeight(toRow) - sheet.GetRowHeight(fromRow);
      int x2 = width + toColumnOffset;
      int y2 = height + toRowOffset;
      xlPictureShape.EndPoint = new Point(x2, y2);
      xlPictureShape.shapeId = shape.Id;
      xlPictureShape.ShapeName = shape.ShapeName;
      return xlPictureShape;
    }

    /// <summary>
    /// Converts a VML length to twips: "pt" × 20, "tw" as is, "in" × 1440, and a bare number is
    /// taken as points. "12.5pt" gives 250, "1in" gives 1440 and "3" gives 60. Other units such as
    /// "px" fail to parse and report the invalid-package error.
    /// </summary>
    private static int ParseVmlLength(string length)
    {
      if (length.EndsWith("pt"))
        return (int) Math.Round(20.0 * BookLoader.ParseDouble(length.Substring(0, length.Length - 2)));
      if (length.EndsWith("tw"))
        return (int) Math.Round(BookLoader.ParseDouble(length.Substring(0, length.Length - 2)));
      if (length.EndsWith("in"))
        return (int) Math.Round(1440.0 * BookLoader.ParseDouble(length.Substring(0, length.Length - 2)));
      return (int) Math.Round(20.0 * BookLoader.ParseDouble(length));
    }

    /// <summary>
    /// Reads a legacy VML drawing. Each v:shape becomes a picture shape whose style, stroke, fill,
    /// image data and client data set its geometry and content. At the shape's end, note text boxes
    /// are attached to the matching comment, header and footer pictures go to their slots by name
    /// prefix, and other pictures join sheet.Shapes. Any exception silently ends reading this
    /// drawing and keeps what was already added.
    /// </summary>
    private void ReadVmlDrawing(XmlReader reader, XLSheet sheet, string key)
    {
      string[] parts;
      int left = 0;
      int top = 0;
      int width = 0;
      int height = 0;
      int row = 0;
      int column = 0;
      bool visible = true;
      XLShape shape = null;
      string objectType = string.Empty;
      ShapeType shapeType = ShapeType.None;
      try
      {
        while (reader.Read())
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element:
              switch (BookLoader.GetLocalName(reader, "o", "v", "x"))
              {
                case "Visible":
                case "CF":
                  break;
                case "shapelayout":
                  BookLoader.CheckPackage(reader.Depth == 1);
                  break;
                case "stroke":
                  if (shape == null)
                    break;
                  while (reader.MoveToNextAttribute())
                  {
                    if (reader.Name == "linestyle")
                      shape.LineStyle = BookLoader.ParseShapeLineStyle(reader.Value);
                    else
                      BookLoader.IgnoreUnknown(reader);
                  }
                  break;
                // Shapes must be direct children of the root. Every shape starts as a picture; the
                // type attribute may swap in a fresh one or mark it as a text box.
                case "shape":
                  BookLoader.CheckPackage(reader.Depth == 1);
                  shape = new XLPictureShape(sheet);
                  while (reader.MoveToNextAttribute())
                  {
                    string prefix = reader.Value.Length >= 2 ? reader.Value.Substring(0, 2) : reader.Value;
                    switch (BookLoader.GetLocalName(reader, "o"))
                    {
                      case "id":
                        // Names starting LH, CH, RH, LF, CF or RF mark header and footer picture
                        // slots. An id of the "_x0000_s" form gives a shape id of its number minus
                        // 1024, not below 0, so "_x0000_s1026" gives 2.
                        if (prefix == "LH" || prefix == "CH" || prefix == "RH" || prefix == "LF" || prefix == "CF" || prefix == "RF")
                          shape.ShapeName = reader.Value;
                        else if (reader.Value.StartsWith("_x0000_s"))
                          shape.shapeId = Math.Max(0, BookLoader.ParseInt(reader.Value.Substring(8)) - 1024);
                        else
                          shape.ShapeName = reader.Value;
                        break;
                      case "spid":
                        if (reader.Value.StartsWith("_x0000_s"))
                          shape.shapeId = Math.Max(0, BookLoader.ParseInt(reader.Value.Substring(8)) - 1024);
                        break;
                      case "type":
                        switch (reader.Value)
                        {
                          // The picture-frame type swaps in a new picture that keeps the name and
                          // id read so far; the text-box type only records the kind.
                          case "#_x0000_t75":
                            XLPictureShape xlPictureShape = new XLPictureShape(sheet);
                            shapeType = ShapeType.PictureFrame;
                            xlPictureShape.ShapeName = shape.ShapeName;
                            xlPictureShape.shapeId = shape.Id;
                            shape = xlPictureShape;
                            break;
                          case "#_x0000_t202":
                            shapeType = ShapeType.TextBox;
                            break;
                        }
                        break;
                      case "style":
                        // style is a list of name:value pairs separated by ';', and each pair must
                        // have exactly one colon. Positions are relative to cell 0,0 until an
                        // Anchor overrides them: margin-left:10pt;width:50pt gives start x 200 and
                        // end x 1200.
                        parts = reader.Value.Split(';');
                        foreach (string item in parts)
                        {
                          string[] pair = item.Trim(' ', '\n', '\r').Split(':');
                          BookLoader.CheckPackage(pair.Length == 2);
                          switch (pair[0])
                          {
                            case "margin-left":
                              left = BookLoader.ParseVmlLength(pair[1]);
                              break;
                            case "margin-top":
                              top = BookLoader.ParseVmlLength(pair[1]);
                              break;
                            case "width":
                              width = BookLoader.ParseVmlLength(pair[1]);
                              break;
                            case "height":
                              height = BookLoader.ParseVmlLength(pair[1]);
                              break;
                            case "visibility":
                              visible = !pair[1].Equals("hidden");
                              break;
                          }
                        }
                        shape.columnIndex = 0;
                        shape.rowIndex = 0;
                        shape.StartPoint = new Point(left, top);
                        shape.EndPoint = new Point(left + width, top + height);
                        break;
                      case "fillcolor":
                        shape.ForeColor = XLStyle.ParseColor(reader.Value);
                        break;
                      case "stroked":
                        shape.LineStyle = XLShapeLineStyle.Simple;
                        shape.LineColor = Color.FromArgb(255, 0, 0, 0);
                        shape.LineWidth = 20;
                        break;
                      case "strokecolor":
                        shape.LineColor = XLStyle.ParseColor(reader.Value);
                        break;
                      case "strokeweight":
                        // strokeweight keeps the text before the first 'p' as points: "2pt" gives
                        // 40.
                        shape.LineWidth = 20 * BookLoader.ParseInt(reader.Value.Split('p')[0]);
                        break;
                      case "filled":
                      case "insetmode":
                        break;
                      default:
                        BookLoader.IgnoreUnknown(reader);
                        break;
                    }
                  }
                  break;
                case "fill":
                  while (reader.MoveToNextAttribute())
                  {
                    // color2 replaces the fill only while fillcolor left it opaque black.
                    if (reader.Name == "color2" && shape.ForeColor.Equals(Color.FromArgb(255, 0, 0, 0)))
                      shape.ForeColor = XLStyle.ParseColor(reader.Value);
                  }
                  break;
                case "imagedata":
                  while (reader.MoveToNextAttribute())
                  {
                    switch (BookLoader.GetLocalName(reader, "o"))
                    {
                      case "relid":
                        // relid resolves through the drawing's relationships; a missing id throws
                        // and ends reading via the outer catch. Images are cached by entry path,
                        // as for DrawingML pictures.
                        string imagePath = this.relationships[key][reader.Value];
                        if (imagePath.StartsWith(".."))
                          imagePath = "xl" + imagePath.Substring(2);
                        if (this.imageCache.ContainsKey(imagePath))
                        {
                          ((XLPictureShape) shape).image = this.imageCache[imagePath];
                          break;
                        }
                        long size;
                        using (Stream stream = this.OpenEntry(this.zipFile, imagePath, out size))
                        {
                          byte[] imageData;
                          using (MemoryStream memoryStream = new MemoryStream())
                          {
                            stream.CopyTo(memoryStream);
                            imageData = memoryStream.ToArray();
                          }
                          Image image = Image.FromBytes(imageData, 0);
                          this.imageCache.Add(imagePath, image);
                          ((XLPictureShape) shape).image = image;
                        }
                        break;
                      case "title":
                        XLPictureShape picture = shape as XLPictureShape;
                        if (picture == null)
                          shape.ShapeName = reader.Value;
                        else
                          picture.FileName = reader.Value;
                        break;
                      case "grayscale":
                        if (BookLoader.ParseBool(reader.Value))
                          ((XLPictureShape) shape).ViewType = XLPictureViewType.GrayScale;
                        break;
                      case "bilevel":
                        if (BookLoader.ParseBool(reader.Value) && ((XLPictureShape) shape).ViewType == XLPictureViewType.GrayScale)
                          ((XLPictureShape) shape).ViewType = XLPictureViewType.BlackAndWhite;
                        break;
                      default:
                        BookLoader.IgnoreUnknown(reader);
                        break;
                    }
                  }
                  break;
                case "ClientData":
                  while (reader.MoveToNextAttribute())
                  {
                    if (reader.Name == "ObjectType")
                      objectType = reader.Value;
                    else
                      BookLoader.IgnoreUnknown(reader);
                  }
                  break;
                // Row and Column give the cell a note belongs to; they are compared with comment
                // positions when the shape ends.
                case "Row":
                  row = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "Row"));
                  break;
                case "Column":
                  column = BookLoader.ParseInt(BookLoader.ReadElementText(reader, "Column"));
                  break;
                // Anchor holds eight comma-separated numbers: from column, its offset, from row,
                // its offset, to column, its offset, to row and its offset. Offsets are multiplied
                // by 15. "1, 15, 0, 10, 3, 15, 4, 4" starts at (225, 150) from row 0, column 1.
                // Missing fields default to 0.
                case "Anchor":
                {
                  parts = BookLoader.ReadElementText(reader, "Anchor").Split(',');
                  int fromColumn = parts.Length != 0 ? BookLoader.ParseInt(parts[0].Trim()) : 0;
                  left = parts.Length > 1 ? BookLoader.ParseInt(parts[1].Trim()) : 0;
                  int fromRow = parts.Length > 2 ? BookLoader.ParseInt(parts[2].Trim()) : 0;
                  top = parts.Length > 3 ? BookLoader.ParseInt(parts[3].Trim()) : 0;
                  int toColumn = parts.Length > 4 ? BookLoader.ParseInt(parts[4].Trim()) : 0;
                  int toColumnOffset = parts.Length > 5 ? BookLoader.ParseInt(parts[5].Trim()) : 0;
                  int toRow = parts.Length > 6 ? BookLoader.ParseInt(parts[6].Trim()) : 0;
                  int toRowOffset = parts.Length > 7 ? BookLoader.ParseInt(parts[7].Trim()) : 0;
                  if (shape == null)
                    break;
                  shape.columnIndex = fromColumn;
                  shape.rowIndex = fromRow;
                  shape.StartPoint = new Point(left * 15, top * 15);
                  int anchorWidth = sheet.GetColumnWidth(toColumn) - sheet.GetColumnWidth(fromColumn);
                  int anchorHeight = sheet.GetRowHeight(toRow) - sheet.GetRowHeight(fromRow);
                  shape.EndPoint = new Point(anchorWidth + toColumnOffset * 15, anchorHeight + toRowOffset * 15);
                  break;
                }
              }
              break;
            case XmlNodeType.EndElement:
              if (BookLoader.GetLocalName(reader, "v") != "shape")
                break;
              BookLoader.CheckPackage(reader.Depth == 1);
              // Any positive line width is replaced by a fixed width per style: simple 10, double
              // 40, and thick-thin, thin-thick or triple 80.
              if (shape != null && shape.LineWidth > 0)
              {
                switch (shape.LineStyle)
                {
                  case XLShapeLineStyle.Simple:
                    shape.LineWidth = 10;
                    break;
                  case XLShapeLineStyle.Double:
                    shape.LineWidth = 40;
                    break;
                  case XLShapeLineStyle.ThickThin:
                  case XLShapeLineStyle.ThinThick:
                  case XLShapeLineStyle.Triple:
                    shape.LineWidth = 80;
                    break;
                }
              }
              // A note text box is matched to the first comment at the same row and column whose
              // text box has no id yet. Its id, placement, fill and visibility are copied over.
              if (shapeType == ShapeType.TextBox && objectType.Equals("Note"))
              {
                foreach (XLComment xlComment in sheet.Comments)
                {
                  if (xlComment.TextBox.Id <= 0 && xlComment.RowIndex == row && xlComment.ColumnIndex == column)
                  {
                    xlComment.IsShow = visible;
                    xlComment.TextBox.shapeId = shape.Id;
                    xlComment.TextBox.rowIndex = shape.Row;
                    xlComment.TextBox.columnIndex = shape.Column;
                    xlComment.TextBox.EndPoint = shape.EndPoint;
                    xlComment.TextBox.StartPoint = shape.StartPoint;
                    xlComment.TextBox.ForeColor = shape.ForeColor;
                    xlComment.TextBox.Visible = visible;
                    break;
                  }
                }
              }
              else if (shape is XLPictureShape)
              {
                // The first two letters of the name select a header or footer picture slot; any
                // other name is added as a sheet shape.
                switch (shape.ShapeName.Length >= 2 ? shape.ShapeName.Substring(0, 2) : string.Empty)
                {
                  case "LH":
                    sheet.PrintSettings.HeaderPictureLeft = shape as XLPictureShape;
                    break;
                  case "CH":
                    sheet.PrintSettings.HeaderPictureCenter = shape as XLPictureShape;
                    break;
                  case "RH":
                    sheet.PrintSettings.HeaderPictureRight = shape as XLPictureShape;
                    break;
                  case "LF":
                    sheet.PrintSettings.FooterPictureLeft = shape as XLPictureShape;
                    break;
                  case "CF":
                    sheet.PrintSettings.FooterPictureCenter = shape as XLPictureShape;
                    break;
                  case "RF":
                    sheet.PrintSettings.FooterPictureRight = shape as XLPictureShape;
                    break;
                  default:
                    sheet.Shapes.Add(shape);
                    break;
                }
              }
              // Cleared so that attributes and children after this point cannot touch the finished
              // shape.
              shape = null;
              break;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reads an external link part into book. sheetNames are collected first, and each sheetData
    /// selects an external sheet by its index in that list. Each cell value is stored with its
    /// column span and 0-based row. Errors end reading silently.
    /// </summary>
    private void ReadExternalBook(XmlReader reader, XLExternalBook book)
    {
      int columnFirst = -1;
      int columnLast = -1;
      int row = -1;
      bool inValue = true;
      string valueType = string.Empty;
      XLExternalSheet xlExternalSheet = null;
      List<string> sheetNames = new List<string>();
      try
      {
        while (reader.Read())
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element:
              switch (BookLoader.GetLocalName(reader, "x"))
              {
                case "externalBook":
                  BookLoader.CheckPackage(reader.Depth == 1);
                  break;
                case "sheetNames":
                  BookLoader.CheckPackage(reader.Depth == 2);
                  break;
                case "sheetName":
                  while (reader.MoveToNextAttribute())
                  {
                    if (reader.Name == "val")
                      sheetNames.Add(reader.Value);
                    else
                      BookLoader.IgnoreUnknown(reader);
                  }
                  break;
                case "sheetDataSet":
                  BookLoader.CheckPackage(reader.Depth == 2);
                  break;
                case "sheetData":
                  while (reader.MoveToNextAttribute())
                  {
                    if (reader.Name == "sheetId")
                    {
                      int sheetId;
                      if (int.TryParse(reader.Value, out sheetId) && sheetId >= 0 && sheetId < sheetNames.Count)
                      {
                        xlExternalSheet = new XLExternalSheet(sheetNames[sheetId]);
                        book.Sheets.Add(xlExternalSheet);
                      }
                    }
                    else
                      BookLoader.IgnoreUnknown(reader);
                  }
                  // Each sheetData restarts the row so values wait for their own row element.
                  row = -1;
                  break;
                case "row":
                  while (reader.MoveToNextAttribute())
                  {
                    if (reader.Name == "r")
                    {
                      // Rows are 1-based in the file: r "5" gives row 4.
                      if (int.TryParse(reader.Value, out row))
                        --row;
                    }
                    else
                      BookLoader.IgnoreUnknown(reader);
                  }
                  break;
                case "cell":
                  while (reader.MoveToNextAttribute())
                  {
                    switch (reader.Name)
                    {
                      case "r":
                        // r may be one address or a range: "B3:D3" gives columns 1 to 3.
                        string[] parts = reader.Value.Split(':');
                        int cellRow;
                        int cellColumn;
                        BookLoader.ParseCellAddress(parts[0], out cellRow, out cellColumn);
                        columnFirst = columnLast = cellColumn;
                        if (parts.Length == 2)
                        {
                          BookLoader.ParseCellAddress(parts[1], out cellRow, out cellColumn);
                          columnLast = cellColumn;
                        }
                        break;
                      case "t":
                        valueType = reader.Value;
                        break;
                      default:
                        BookLoader.IgnoreUnknown(reader);
                        break;
                    }
                  }
                  break;
                case "v":
                  inValue = true;
                  break;
              }
              break;
            case XmlNodeType.Text:
              // A value is stored only inside a known sheet and row, with columnLast non-negative
              // and not above columnFirst. Both are reset after use, so each cell contributes
              // once.
              if (inValue && row >= 0 && columnFirst >= columnLast && columnLast >= 0 && xlExternalSheet != null)
              {
                object value = null;
                switch (valueType)
                {
                  // t "str" gives a string, "b" a bool, "e" an Exception holding the error text.
                  // Anything else is a double parsed with the invariant culture, or null when it
                  // does not parse.
                  case "str":
                    value = reader.Value;
                    break;
                  case "b":
                    value = BookLoader.ParseBool(reader.Value);
                    break;
                  case "e":
                    value = new Exception(reader.Value);
                    break;
                  default:
                    double number;
                    if (!string.IsNullOrEmpty(reader.Value) && double.TryParse(reader.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                      value = number;
                    break;
                }
                XLExternalData xlExternalData = new XLExternalData(columnFirst, columnLast, row, value);
                xlExternalSheet.Items.Add(xlExternalData);
                columnFirst = -1;
                columnLast = -1;
              }
              break;
            case XmlNodeType.EndElement:
              if (BookLoader.GetLocalName(reader, "x") == "v")
                inValue = false;
              break;
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Strips a namespace prefix from reader.Name when the node's prefix is one of those given; "*"
    /// strips whatever precedes the first colon. "x:row" with ("x") gives "row", and "r:id" with
    /// ("r", "*") gives "id". An unlisted prefix keeps the full name, so "a:blip" with ("x") stays
    /// "a:blip".
    /// </summary>
    internal static string GetLocalName(XmlReader reader, params string[] prefixes)
    {
      string name = reader.Name;
      for (int index = 0; index < prefixes.Length; ++index)
      {
        if (prefixes[index] == "*" && name.Contains(":"))
          name = name.Split(':')[1].Trim();
        else if (reader.Prefix == prefixes[index])
          name = name.Substring(prefixes[index].Length + 1);
      }
      return name;
    }

    /// <summary>
    /// Reads sheetData until its end element. Rows set height, style, outline and visibility, and
    /// cells take a style, a value and optionally a formula. Row and column indexes advance by one
    /// when r is absent. Progress is reported per row from the reader's line position.
    /// </summary>
    private void ReadSheetData(XmlReader reader, XLSheet sheet, List<XLStyle> cellStyles)
    {
      if (reader.IsEmptyElement)
        return;
      int depth = reader.Depth;
      string cellType = string.Empty;
      CellFormula formula = null;
      XLStyle cellStyle = null;
      XLCell cell = null;
      XLRow xlRow = null;
      int rowHeight = -1;
      int rowIndex = -1;
      int columnIndex = -1;
      // Progress for this sheet starts from the percentage already reported.
      int progressBase = this.book.lastProgressPercent;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "row":
              {
                bool hidden = false;
                bool collapsed = false;
                bool customHeight = false;
                int outlineLevel = -1;
                int styleIndex = -1;
                rowHeight = -1;
                ++rowIndex;
                columnIndex = -1;
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "r":
                      rowIndex = BookLoader.ParseInt(reader.Value) - 1;
                      break;
                    case "hidden":
                      hidden = BookLoader.ParseBool(reader.Value);
                      break;
                    case "s":
                      styleIndex = BookLoader.ParseInt(reader.Value);
                      break;
                    case "customFormat":
                      BookLoader.ParseBool(reader.Value);
                      break;
                    case "ht":
                      // Height in points becomes twips: ht "15" gives 300. Without ht the row
                      // height is set to -1.
                      rowHeight = (int) Math.Round(20.0 * BookLoader.ParseDouble(reader.Value));
                      break;
                    case "customHeight":
                      customHeight = BookLoader.ParseBool(reader.Value);
                      break;
                    case "outlineLevel":
                      outlineLevel = BookLoader.ParseInt(reader.Value);
                      break;
                    case "collapsed":
                      collapsed = BookLoader.ParseBool(reader.Value);
                      break;
                    case "spans":
                    case "thickTop":
                    case "thickBot":
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                xlRow = sheet.Rows[rowIndex];
                if (hidden)
                  xlRow.Visible = false;
                if (styleIndex != -1)
                  xlRow.style = cellStyles[styleIndex];
                if (outlineLevel != -1)
                  xlRow.OutlineLevel = outlineLevel;
                xlRow.Collapsed = collapsed;
                xlRow.IsCustomHeight = customHeight;
                xlRow.Height = rowHeight;
                if (this.book.HasProgressHandler)
                {
                  int linePosition = ((IXmlLineInfo) reader).LinePosition;
                  float fraction = 100f * this.entryCompressedSize / this.book.FileLength;
                  // fraction is this entry's share of the file in percent. An entry of 200
                  // compressed bytes in a 1000-byte file gives 20, and line position 5000 in a
                  // 10000-byte entry adds 10 to the base.
                  this.book.ReportProgress(progressBase + fraction * linePosition / this.entrySize);
                }
                break;
              }
              // An inline string takes the text of its first t child. A rich inline string whose
              // first child is r yields an empty string through ReadElementText.
              case "is":
                BookLoader.CheckPackage(reader.Depth == depth + 3 && cell != null);
                cell.SetRawValue(BookLoader.ReadElementText(reader, "t"));
                cellType = string.Empty;
                break;
              // r sets both indexes from the address, so "C5" gives row 4, column 2. Without r the
              // next column of the current row is used.
              case "c":
              {
                cell = null;
                formula = null;
                ++columnIndex;
                XLStyle style = null;
                BookLoader.CheckPackage(reader.Depth == depth + 2);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "r":
                      BookLoader.ParseCellAddress(reader.Value, out rowIndex, out columnIndex);
                      cell = sheet[rowIndex, columnIndex];
                      break;
                    case "s":
                      style = cellStyles[BookLoader.ParseInt(reader.Value)];
                      break;
                    case "t":
                      cellType = reader.Value;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                if (cell == null)
                  cell = sheet[rowIndex, columnIndex];
                if (style != null)
                  cell.Style = style;
                break;
              }
              // Formulas are read only when KeepFormulas is set. A formula with ref and si, or of
              // the array or aca kind, becomes a master added to sheet.FormatWriter. One with si
              // but no ref points to FormatWriter[si]. A dataTable formula is built from r1, r2
              // and its ref range, and anything else is kept as plain text.
              case "f":
              {
                if (!this.book.KeepFormulas)
                  break;
                BookLoader.CheckPackage(reader.Depth == depth + 3 && cell != null);
                CellRangeList ranges = null;
                WeekdayCode formulaKind = WeekdayCode.Sunday;
                bool created = false;
                bool alwaysCalculate = false;
                bool twoDimensional = false;
                bool rowInput = false;
                int firstInputRow = -1;
                int firstInputColumn = -1;
                int secondInputRow = -1;
                int secondInputColumn = -1;
                int sharedIndex = -1;
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "ref":
                      ranges = new CellRangeList(reader.Value, this.book.ReferenceMode);
                      break;
                    case "si":
                      sharedIndex = BookLoader.ParseInt(reader.Value);
                      break;
                    case "aca":
                      if (BookLoader.ParseBool(reader.Value))
                        formulaKind = WeekdayCode.Wednesday;
                      break;
                    case "ca":
                      alwaysCalculate = BookLoader.ParseBool(reader.Value);
                      break;
                    case "dt2D":
                      twoDimensional = BookLoader.ParseBool(reader.Value);
                      break;
                    case "dtr":
                      rowInput = BookLoader.ParseBool(reader.Value);
                      break;
                    case "r1":
                      try
                      {
                        CellReference reference = new CellReference(reader.Value, this.book.ReferenceMode);
                        firstInputColumn = reference.Column;
                        firstInputRow = reference.Row;
                      }
                      catch (Exception)
                      {
                      }
                      break;
                    case "r2":
                      try
                      {
                        CellReference reference = new CellReference(reader.Value, this.book.ReferenceMode);
                        secondInputColumn = reference.Column;
                        secondInputRow = reference.Row;
                      }
                      catch (Exception)
                      {
                      }
                      break;
                    case "t":
                      if (reader.Value.Equals("shared"))
                        formulaKind = WeekdayCode.Monday;
                      else if (reader.Value.Equals("array"))
                        formulaKind = WeekdayCode.Tuesday;
                      else if (reader.Value.Equals("dataTable"))
                        formulaKind = WeekdayCode.Thursday;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                // Returns from the attributes to the element so ReadElementText can read its text.
                reader.MoveToElement();
                // Followers of a shared formula reuse the master by list position, so masters must
                // appear before their followers and in si order.
                if (ranges == null && sharedIndex >= 0 && sharedIndex < sheet.FormatWriter.Count)
                {
                  formula = new CellFormula((object) this.book);
                  formula.Row2 = rowIndex;
                  formula.Column2 = columnIndex;
                  formula.Master = sheet.FormatWriter[sharedIndex];
                  created = true;
                }
                else if (formulaKind == WeekdayCode.Thursday)
                {
                  formula = new CellFormula((object) this.book);
                  if (ranges != null)
                  {
                    formula.Row1 = firstInputRow;
                    formula.Column1 = firstInputColumn;
                    if (secondInputColumn != -1 && secondInputRow != -1)
                    {
                      formula.Row2 = secondInputRow;
                      formula.Column2 = secondInputColumn;
                    }
                    if (twoDimensional)
                      formula.Flags |= CellStyleFlags.Shrink;
                    if (rowInput)
                      formula.Flags |= CellStyleFlags.Wrapped;
                    formula.Range = ranges;
                    formula.Sheet = sheet;
                    created = true;
                  }
                }
                else
                {
                  string formulaText = BookLoader.ReadElementText(reader, null);
                  // A master is its own Master, anchored at this cell. If SetFormula throws, the
                  // formula is dropped.
                  if (ranges != null && (sharedIndex >= 0 || formulaKind == WeekdayCode.Monday || formulaKind == WeekdayCode.Tuesday || formulaKind == WeekdayCode.Wednesday))
                  {
                    formula = new CellFormula((object) this.book);
                    try
                    {
                      formula.Row2 = rowIndex;
                      formula.Column2 = columnIndex;
                      formula.Master = formula;
                      formula.Range = ranges;
                      formula.Sheet = sheet;
                      formula.SetFormula(formulaText, formulaKind);
                      sheet.FormatWriter.Add(formula);
                      created = true;
                    }
                    catch (Exception)
                    {
                      formula = null;
                    }
                  }
                  else if (formulaText.Length > 0)
                  {
                    formula = new CellFormula(formulaText);
                    formula.Sheet = sheet;
                    // Text with brackets is also assigned through Formula when external books
                    // exist.
                    if (formulaText.Contains('[') && formulaText.Contains(']') && this.book.ExternalBooks.Count > 0)
                      formula.Formula = formulaText;
                  }
                }
                if (formula != null & created)
                {
                  if (alwaysCalculate)
                    formula.Flags |= CellStyleFlags.Bold;
                  // Shared and array formulas get a SharedFormulaToken pointing at the master
                  // cell. The flags gain 8192 for the array and aca kinds and 8 for shared ones.
                  if (sharedIndex >= 0 || formulaKind == WeekdayCode.Tuesday || formulaKind == WeekdayCode.Wednesday)
                  {
                    SharedFormulaToken sharedToken = new SharedFormulaToken(this.book);
                    sharedToken.ChildrenSize = formula.Master.Column2;
                    sharedToken.Children = formula.Master.Row2;
                    formula.CellTokens = new FormulaToken[1] { sharedToken };
                    formula.Flags = (CellStyleFlags) ((int) formula.Flags | (formulaKind == WeekdayCode.Tuesday || formulaKind == WeekdayCode.Wednesday ? 8192 : 8));
                  }
                  else if (formulaKind == WeekdayCode.Thursday)
                  {
                    // A data table gets a TableToken at the top-left cell of ref and is registered
                    // in sheet.ViewWriter. Every other cell of the range gets its own formula
                    // holding a clone of that token.
                    TableToken tableToken = new TableToken(this.book);
                    tableToken.ChildrenSize = ranges.Cells[0].Column;
                    tableToken.Children = ranges.Cells[0].Row;
                    formula.CellTokens = new FormulaToken[1] { tableToken };
                    sheet.ViewWriter.Add(formula);
                    for (int r = ranges.Cells[0].Row; r <= ranges.Cells[1].Row; ++r)
                    {
                      for (int c = ranges.Cells[0].Column; c <= ranges.Cells[1].Column; ++c)
                      {
                        if (tableToken.Children != r || tableToken.ChildrenSize != c)
                        {
                          CellFormula tableFormula = new CellFormula((object) sheet);
                          tableFormula.CellTokens = new FormulaToken[1] { tableToken.CloneFor(this.book) };
                          sheet[r, c].FormulaRecord = tableFormula;
                        }
                      }
                    }
                  }
                  formula.Sheet = sheet;
                  cell.FormulaRecord = formula;
                  break;
                }
                // A plain formula is attached here only when the cell has no t attribute;
                // otherwise the following v element attaches it after setting the value.
                if (cell != null && string.IsNullOrEmpty(cellType))
                  cell.FormulaRecord = formula;
                break;
              }
              case "v":
              {
                BookLoader.CheckPackage(reader.Depth == depth + 3 && cell != null);
                // The value depends on t: "s" indexes the shared strings, and an out-of-range
                // index reports the invalid-package error; "str" is literal text, "b" a boolean,
                // "e" an Exception with the error text, and anything else a double. An empty
                // number leaves the cell unset.
                string valueText = BookLoader.ReadElementText(reader, null);
                switch (cellType)
                {
                  case "s":
                    int stringIndex = BookLoader.ParseInt(valueText);
                    BookLoader.CheckPackage(stringIndex >= 0 && stringIndex < this.sharedStrings.Count);
                    cell.SetRawValue(this.sharedStrings[stringIndex]);
                    break;
                  case "str":
                    cell.SetRawValue(valueText);
                    break;
                  case "b":
                    cell.SetRawValue(BookLoader.ParseBool(valueText));
                    break;
                  case "e":
                    cell.SetRawValue(new Exception(valueText));
                    break;
                  default:
                    if (string.IsNullOrEmpty(valueText))
                      break;
                    double number = BookLoader.ParseDouble(valueText);
                    cellStyle = cell.Style;
                    // Numbers in a date-formatted style become DateTime through ConvertFromOADate
                    // with the date1904 flag kept in iterationEnabled. If conversion throws, the
                    // number is kept.
                    if (cellStyle != null && cellStyle.Format != null && cellStyle.IsDateFormat)
                    {
                      try
                      {
                        cell.SetRawValue(XLCell.ConvertFromOADate(number, this.book.iterationEnabled));
                      }
                      catch
                      {
                        cell.SetRawValue(number);
                      }
                      break;
                    }
                    cell.SetRawValue(number);
                    break;
                }
                // Cells without a style take the default style from styles.xml.
                if (cell.Style == null && this.defaultStyle != null)
                  cell.Style = this.defaultStyle;
                if (this.book.KeepFormulas && formula != null)
                  cell.FormulaRecord = formula;
                formula = null;
                // cellType must be cleared because a following c without a t attribute does not
                // reset it and would otherwise be read as the same type.
                cellType = string.Empty;
                break;
              }
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            // The end element at sheetData's depth ends the method, leaving the reader on it for
            // ReadWorksheet.
            if (reader.Depth == depth)
              return;
            break;
          case XmlNodeType.Text:
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
    }

    /// <summary>
    /// Reads the alignment and protection children of an xf into style until the xf ends. Returns
    /// whether any alignment attribute was applied; protection does not count.
    /// </summary>
    private static bool ReadCellFormat(XmlReader reader, XLStyle style)
    {
      int depth = reader.Depth;
      bool changed = false;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "alignment":
                BookLoader.CheckPackage(reader.Depth >= depth);
                while (reader.MoveToNextAttribute())
                {
                  switch (reader.Name)
                  {
                    case "horizontal":
                      style.AlignHorz = BookLoader.ParseHorizontalAlignment(reader.Value);
                      changed = true;
                      break;
                    case "vertical":
                      style.AlignVert = BookLoader.ParseVerticalAlignment(reader.Value);
                      changed = true;
                      break;
                    case "textRotation":
                      style.Rotation = BookLoader.ParseInt(reader.Value);
                      changed = true;
                      break;
                    case "shrinkToFit":
                      style.ShrinkToFit = reader.Value == "1";
                      changed = true;
                      break;
                    case "readingOrder":
                      // readingOrder is parsed, narrowed to a byte and cast to XLReadingDirection.
                      style.Direction = (XLReadingDirection) (byte) BookLoader.ParseInt(reader.Value);
                      changed = true;
                      break;
                    case "wrapText":
                      style.WordWrap = reader.Value == "1";
                      changed = true;
                      break;
                    case "indent":
                      style.Indent = BookLoader.ParseInt(reader.Value);
                      changed = true;
                      break;
                    default:
                      BookLoader.IgnoreUnknown(reader);
                      break;
                  }
                }
                break;
              case "protection":
                BookLoader.CheckPackage(reader.Depth >= depth);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "locked")
                    style.Locked = reader.Value == "1";
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            if (reader.Depth <= depth)
              return changed;
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      return changed;
    }

    /// <summary>
    /// Returns the text inside the current element, or inside a child whose name ends with name:
    /// reading "&lt;x:col&gt;3&lt;/x:col&gt;" with "col" gives "3". An empty element, an unexpected
    /// child or an end tag with no text gives "". Running out of input reports the invalid-package
    /// error.
    /// </summary>
    private static string ReadElementText(XmlReader reader, string name = null)
    {
      string text = null;
      if (string.IsNullOrEmpty(name))
        name = reader.Name;
      if (reader.IsEmptyElement)
        return string.Empty;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            // A suffix test, so "xdr:col" matches "col".
            if (name != string.Empty && !reader.Name.EndsWith(name))
              return string.Empty;
            continue;
          case XmlNodeType.Text:
            text = reader.Value;
            continue;
          case XmlNodeType.EndElement:
            if (text == null)
              return string.Empty;
            return text;
          default:
            BookLoader.IgnoreUnknown(reader);
            continue;
        }
      }
      BookLoader.CheckPackage(false);
      return string.Empty;
    }

    /// <summary>
    /// Reads the font of a conditional format and returns it at the font's end element, or null if
    /// input ends first. A bare b, i, u or strike element switches the property on, and a val
    /// attribute can switch it back off.
    /// </summary>
    private XLFontFormatting ReadFontFormatting(XmlReader reader)
    {
      XLFontFormatting formatting = new XLFontFormatting();
      int depth = reader.Depth;
      Color defaultColor = Color.FromArgb(255, 0, 0, 0);
      if (reader.IsEmptyElement)
        return formatting;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "vertAlign":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                  {
                    switch (reader.Value)
                    {
                      case "superscript":
                        formatting.Escapement = XLFontScript.Superscript;
                        break;
                      case "subscript":
                        formatting.Escapement = XLFontScript.Subscript;
                        break;
                      default:
                        BookLoader.IgnoreUnknown(reader);
                        break;
                    }
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "sz":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.FontHeight = BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "name":
              case "rFont":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.FontName = reader.Value;
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "family":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                  {
                    int family = BookLoader.ParseInt(reader.Value);
                    // A family number names a font only when no name was given: 1 gives Cambria
                    // and 2 gives Calibri.
                    if (family <= 0 || !string.IsNullOrWhiteSpace(formatting.FontName))
                      continue;
                    switch (family)
                    {
                      case 1:
                        formatting.FontName = "Cambria";
                        break;
                      case 2:
                        formatting.FontName = "Calibri";
                        break;
                    }
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "charset":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.FontCharSet = (byte) BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "color":
                formatting.FontColor = this.ReadColor(reader, defaultColor);
                break;
              case "b":
                formatting.Bold = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.Bold = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "i":
                formatting.Italic = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.Italic = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "u":
                formatting.Underline = XLUnderlineStyle.Single;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.Underline = BookLoader.ParseUnderline(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "strike":
                formatting.Strikeout = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    formatting.Strikeout = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "condense":
              case "extend":
              case "outline":
              case "shadow":
              case "scheme":
                while (reader.MoveToNextAttribute())
                {
                  if (!(reader.Name == "val"))
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            if (reader.Depth <= depth)
              return formatting;
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      return null;
    }

    /// <summary>
    /// Reads a dxf border. diagonalUp and diagonalDown set the diagonal direction, and each side
    /// and the diagonal get a style and color through ReadBorderLine. An empty border comes back
    /// with defaults; null means input ended first.
    /// </summary>
    private XLBorderFormatting ReadBorderFormatting(XmlReader reader)
    {
      XLBorderFormatting formatting = new XLBorderFormatting();
      int depth = reader.Depth;
      if (reader.IsEmptyElement)
        return formatting;
      while (reader.MoveToNextAttribute())
      {
        switch (reader.Name)
        {
          case "diagonalUp":
            formatting.Diagonal = XLDiagonalFlags.Backward;
            break;
          case "diagonalDown":
            formatting.Diagonal = XLDiagonalFlags.Forward;
            break;
        }
      }
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            XLLineStyle border;
            Color color;
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "left":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out border, out color);
                formatting.LeftBorder = border;
                formatting.LeftColor = color;
                break;
              case "right":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out border, out color);
                formatting.RightBorder = border;
                formatting.RightColor = color;
                break;
              case "top":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out border, out color);
                formatting.TopBorder = border;
                formatting.TopColor = color;
                break;
              case "bottom":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out border, out color);
                formatting.BottomBorder = border;
                formatting.BottomColor = color;
                break;
              case "diagonal":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out border, out color);
                formatting.DiagonalStyle = border;
                formatting.DiagonalColor = color;
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            if (reader.Depth == depth)
              return formatting;
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      return null;
    }

    /// <summary>
    /// Reads a dxf fill: its pattern type and its background and foreground colors, which default
    /// to transparent white when auto.
    /// </summary>
    private XLPatternFormatting ReadPatternFormatting(XmlReader reader)
    {
      XLPatternFormatting formatting = new XLPatternFormatting();
      int depth = reader.Depth;
      Color defaultColor = Color.FromArgb(0, 255, 255, 255);
      if (reader.IsEmptyElement)
        return formatting;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "patternFill":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "patternType")
                    formatting.Pattern = BookLoader.ParsePattern(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "bgColor":
                formatting.BackColor = this.ReadColor(reader, defaultColor);
                break;
              case "fgColor":
                formatting.ForeColor = this.ReadColor(reader, defaultColor);
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            if (reader.Depth == depth)
              return formatting;
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      return null;
    }

    /// <summary>
    /// Resolves a color element's attributes in order. auto="1" returns defaultColor at once, theme
    /// takes a palette color, and tint lightens or darkens the color built so far, so theme must
    /// come first. indexed takes a palette entry and rgb parses ARGB hex, so "FF0000FF" gives
    /// opaque blue. With none of these the result is transparent white.
    /// </summary>
    private Color ReadColor(XmlReader reader, Color defaultColor)
    {
      double tint = -1.0;
      int themeIndex = -1;
      Color color = Color.FromArgb(0, 255, 255, 255);
      while (reader.MoveToNextAttribute())
      {
        switch (reader.Name)
        {
          case "auto":
            if (!BookLoader.ParseBool(reader.Value))
              continue;
            return defaultColor;
          case "theme":
            themeIndex = BookLoader.ParseInt(reader.Value);
            color = this.book.GetPaletteColor(themeIndex);
            continue;
          case "tint":
            tint = BookLoader.ParseDouble(reader.Value);
            color = XLStyle.ApplyTint(color, tint);
            continue;
          case "indexed":
            color = this.book.ColorFromPaletteIndex(BookLoader.ParseInt(reader.Value));
            continue;
          case "rgb":
            uint argb = Convert.ToUInt32(reader.Value, 16);
            color = Color.FromArgb((byte) (argb >> 24), (byte) ((argb & 16711680U) >> 16), (byte) ((argb & 65280U) >> 8), (byte) (argb & 255U));
            continue;
          default:
            BookLoader.IgnoreUnknown(reader);
            continue;
        }
      }
      return color;
    }

    /// <summary>
    /// Reads one border side: the style attribute and an optional color child. An empty element
    /// keeps transparent white. An auto color yields white with alpha 254, which differs from the
    /// unset value only in alpha.
    /// </summary>
    private void ReadBorderLine(XmlReader reader, out XLLineStyle style, out Color color)
    {
      int depth = reader.Depth;
      style = XLLineStyle.None;
      Color defaultColor = Color.FromArgb(254, 255, 255, 255);
      color = Color.FromArgb(0, 255, 255, 255);
      bool isEmptyElement = reader.IsEmptyElement;
      while (reader.MoveToNextAttribute())
      {
        if (BookLoader.GetLocalName(reader, "x") == "style")
          style = BookLoader.ParseLineStyle(reader.Value);
        else
          BookLoader.IgnoreUnknown(reader);
      }
      if (isEmptyElement)
        return;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            if (BookLoader.GetLocalName(reader, "x") == "color")
            {
              BookLoader.CheckPackage(reader.Depth == depth + 1);
              color = this.ReadColor(reader, defaultColor);
              continue;
            }
            BookLoader.IgnoreUnknown(reader);
            continue;
          case XmlNodeType.EndElement:
            if (reader.Depth == depth)
              return;
            continue;
          default:
            BookLoader.IgnoreUnknown(reader);
            continue;
        }
      }
    }

    /// <summary>
    /// Reads a border from styles.xml into an XLStyle that carries only border properties; xf
    /// entries copy these by borderId.
    /// </summary>
    private XLStyle ReadBorder(XmlReader reader)
    {
      XLStyle xlStyle = new XLStyle(this.book);
      int depth = reader.Depth;
      if (reader.IsEmptyElement)
        return xlStyle;
      while (reader.MoveToNextAttribute())
      {
        switch (reader.Name)
        {
          case "diagonalUp":
            xlStyle.Diagonal = XLDiagonalFlags.Backward;
            break;
          case "diagonalDown":
            xlStyle.Diagonal = XLDiagonalFlags.Forward;
            break;
        }
      }
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            XLLineStyle lineStyle;
            Color color;
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "left":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out lineStyle, out color);
                xlStyle.BorderColorLeft = color;
                xlStyle.BorderLeft = lineStyle;
                continue;
              case "right":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out lineStyle, out color);
                xlStyle.BorderColorRight = color;
                xlStyle.BorderRight = lineStyle;
                continue;
              case "top":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out lineStyle, out color);
                xlStyle.BorderColorTop = color;
                xlStyle.BorderTop = lineStyle;
                continue;
              case "bottom":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out lineStyle, out color);
                xlStyle.BorderColorBottom = color;
                xlStyle.BorderBottom = lineStyle;
                continue;
              case "diagonal":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                this.ReadBorderLine(reader, out lineStyle, out color);
                xlStyle.DiagonalColor = color;
                xlStyle.DiagonalStyle = lineStyle;
                continue;
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                continue;
            }
          case XmlNodeType.EndElement:
            if (BookLoader.GetLocalName(reader, "x") == "border")
              return xlStyle;
            continue;
          default:
            BookLoader.IgnoreUnknown(reader);
            continue;
        }
      }
      return xlStyle;
    }

    /// <summary>
    /// Reads a fill into an XLStyle carrying colors and a pattern. The pattern defaults to Solid
    /// when patternType is absent and is set only when the fill's end element is reached, so an
    /// empty fill keeps the XLStyle default.
    /// </summary>
    private XLStyle ReadFill(XmlReader reader)
    {
      XLStyle xlStyle = new XLStyle(this.book);
      XLPattern pattern = XLPattern.Solid;
      int depth = reader.Depth;
      if (reader.IsEmptyElement)
        return xlStyle;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x"))
            {
              case "patternFill":
                BookLoader.CheckPackage(reader.Depth == depth + 1);
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "patternType")
                    pattern = BookLoader.ParsePattern(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                continue;
              case "bgColor":
                BookLoader.CheckPackage(reader.Depth == depth + 2);
                xlStyle.patternBackColor = this.ReadColor(reader, Color.FromArgb(0, 255, 255, 255));
                continue;
              case "fgColor":
                BookLoader.CheckPackage(reader.Depth == depth + 2);
                xlStyle.fillColor = this.ReadColor(reader, Color.FromArgb(0, 255, 255, 255));
                continue;
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                continue;
            }
          case XmlNodeType.EndElement:
            if (BookLoader.GetLocalName(reader, "x") == "fill")
            {
              xlStyle.fillPattern = pattern;
              return xlStyle;
            }
            continue;
          default:
            BookLoader.IgnoreUnknown(reader);
            continue;
        }
      }
      return xlStyle;
    }

    /// <summary>
    /// Reads font or run-property children into an XLFont, defaulting to Arial 10 in opaque black.
    /// An empty element returns the book's default font. Returns at the font or rPr end element, or
    /// null if input ends first.
    /// </summary>
    private XLFont ReadFont(XmlReader reader)
    {
      if (reader.IsEmptyElement)
        return this.book.DefaultFont;
      byte charset = 0;
      float size = 10f;
      string name = "Arial";
      string scheme = string.Empty;
      int family = 0;
      Color color = Color.FromArgb(255, 0, 0, 0);
      XLUnderlineStyle underline = XLUnderlineStyle.None;
      bool strikeout = false;
      bool italic = false;
      bool bold = false;
      bool superscript = false;
      bool subscript = false;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "x", "d"))
            {
              case "vertAlign":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                  {
                    switch (reader.Value)
                    {
                      case "superscript":
                        superscript = true;
                        break;
                      case "subscript":
                        subscript = true;
                        break;
                      default:
                        BookLoader.IgnoreUnknown(reader);
                        break;
                    }
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "sz":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    size = (float) BookLoader.ParseDouble(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "name":
              case "rFont":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    name = reader.Value;
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "family":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                  {
                    // Because the name starts as "Arial", a family maps to Cambria or Calibri only
                    // after a name element set a blank value. Non-numeric family values are
                    // ignored.
                    if (!int.TryParse(reader.Value, out family) || !string.IsNullOrWhiteSpace(name))
                      continue;
                    switch (family)
                    {
                      case 1:
                        name = "Cambria";
                        break;
                      case 2:
                        name = "Calibri";
                        break;
                    }
                  }
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "charset":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    charset = (byte) BookLoader.ParseInt(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "scheme":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    scheme = reader.Value;
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "color":
                color = this.ReadColor(reader, Color.FromArgb(255, 0, 0, 0));
                break;
              case "b":
                bold = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    bold = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "i":
                italic = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    italic = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "u":
                underline = XLUnderlineStyle.Single;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    underline = BookLoader.ParseUnderline(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              case "strike":
                strikeout = true;
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    strikeout = BookLoader.ParseBool(reader.Value);
                  else
                    BookLoader.IgnoreUnknown(reader);
                }
                break;
              default:
                BookLoader.IgnoreUnknown(reader);
                while (reader.MoveToNextAttribute())
                  BookLoader.IgnoreUnknown(reader);
                break;
            }
            break;
          case XmlNodeType.EndElement:
            string localName = BookLoader.GetLocalName(reader, "x", "d");
            if (localName == "font" || localName == "rPr")
            {
              XLFontScript script = XLFontScript.None;
              // Superscript wins when both are set.
              if (superscript | subscript)
                script = superscript ? XLFontScript.Superscript : XLFontScript.Subscript;
              XLFont xlFont = new XLFont(name, size, bold, italic, strikeout, script, underline, color, charset);
              if (family > 0)
                xlFont.FontFamily = family;
              if (!string.IsNullOrEmpty(scheme))
                xlFont.SchemeName = scheme;
              return xlFont;
            }
            break;
          default:
            BookLoader.IgnoreUnknown(reader);
            break;
        }
      }
      return null;
    }

    /// <summary>
    /// Reads a DrawingML color element up to its own end tag. A scheme color takes priority, with
    /// an optional tint in 100000ths (50000 gives 0.5). Next comes a six-digit sRGB value or system
    /// last color. With neither it returns transparent white, and Color.Transparent if input ends
    /// first.
    /// </summary>
    private Color ReadDrawingColor(XmlReader reader)
    {
      int alpha = 255;
      string elementName = reader.Name;
      Color schemeColor = Color.FromArgb(0, 0, 0, 0);
      string hex = string.Empty;
      string paletteName = this.book.DefaultPaletteName;
      double tint = 0.0;
      while (reader.Read())
      {
        switch (reader.NodeType)
        {
          case XmlNodeType.Element:
            switch (BookLoader.GetLocalName(reader, "a"))
            {
              case "sysClr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "lastClr")
                    hex = reader.Value;
                }
                break;
              case "srgbClr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    hex = reader.Value;
                }
                break;
              case "alpha":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    alpha = BookLoader.ParseInt(reader.Value);
                }
                break;
              case "tint":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    tint = BookLoader.ParseDouble(reader.Value) / 100000.0;
                }
                break;
              case "schemeClr":
                while (reader.MoveToNextAttribute())
                {
                  if (reader.Name == "val")
                    schemeColor = this.book.GetThemeColor(reader.Value, paletteName);
                }
                break;
            }
            break;
          case XmlNodeType.EndElement:
            if (!reader.Name.Equals(elementName))
              break;
            if (schemeColor != Color.FromArgb(0, 0, 0, 0))
            {
              if (tint != 0.0)
                return XLStyle.ApplyTint(schemeColor, tint);
              return schemeColor;
            }
            if (hex != string.Empty && hex.Length == 6)
            {
              int red = BookLoader.ParseInt(hex.Substring(0, 2), 16);
              int green = BookLoader.ParseInt(hex.Substring(2, 2), 16);
              int blue = BookLoader.ParseInt(hex.Substring(4, 2), 16);
              return Color.FromArgb((byte) alpha, (byte) red, (byte) green, (byte) blue);
            }
            return Color.FromArgb(0, 255, 255, 255);
        }
      }
      return Color.Transparent;
    }

    /// <summary>
    /// Has an empty body. Each call leaves the reader where it is, so unknown elements and
    /// attributes are passed over and reading continues with the next node.
    /// </summary>
    internal static void IgnoreUnknown(XmlReader reader)
    {
    }

    /// <summary>
    /// Only "%20" is decoded: "My%20Book.xlsx" becomes "My Book.xlsx". Other escapes stay as
    /// written.
    /// </summary>
    private string DecodeUri(string uri)
    {
      StringBuilder stringBuilder = new StringBuilder(uri);
      stringBuilder.Replace("%20", " ");
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Compared after trimming and lowercasing. Blank and "single" give Single, and unknown values
    /// give None.
    /// </summary>
    private static XLUnderlineStyle ParseUnderline(string value)
    {
      switch (value.Trim().ToLower())
      {
        case "":
        case "single":
          return XLUnderlineStyle.Single;
        case "none":
          return XLUnderlineStyle.None;
        case "singleaccounting":
          return XLUnderlineStyle.SingleAccounting;
        case "doubleaccounting":
          return XLUnderlineStyle.DoubleAccounting;
        default:
          return XLUnderlineStyle.None;
      }
    }

    /// <summary>
    /// Compared ignoring case. "centerContinuous" maps to Selection, "distributed" to value 7 of
    /// XLAlignHorz, and unknown values to Undefined.
    /// </summary>
    private static XLAlignHorz ParseHorizontalAlignment(string value)
    {
      switch (value.ToLower())
      {
        case "none":
          return XLAlignHorz.Undefined;
        case "left":
          return XLAlignHorz.Left;
        case "center":
          return XLAlignHorz.Center;
        case "right":
          return XLAlignHorz.Right;
        case "fill":
          return XLAlignHorz.Fill;
        case "justify":
          return XLAlignHorz.Justify;
        case "general":
          return XLAlignHorz.General;
        case "centercontinuous":
          return XLAlignHorz.Selection;
        case "distributed":
          return (XLAlignHorz) 7;
        default:
          return XLAlignHorz.Undefined;
      }
    }

    /// <summary>
    /// Compared ignoring case; justify and distributed both map to Justify.
    /// </summary>
    private static XLAlignVert ParseVerticalAlignment(string value)
    {
      switch (value.ToLower())
      {
        case "none":
          return XLAlignVert.Undefined;
        case "top":
          return XLAlignVert.Top;
        case "bottom":
          return XLAlignVert.Bottom;
        case "center":
          return XLAlignVert.Center;
        case "justify":
        case "distributed":
          return XLAlignVert.Justify;
        default:
          return XLAlignVert.Undefined;
      }
    }

    /// <summary>
    /// Case-sensitive mapping of fill pattern names; unknown names give None.
    /// </summary>
    private static XLPattern ParsePattern(string value)
    {
      switch (value)
      {
        case "none":
          return XLPattern.None;
        case "solid":
          return XLPattern.Solid;
        case "mediumGray":
          return XLPattern.Gray50;
        case "darkGray":
          return XLPattern.Gray75;
        case "lightGray":
          return XLPattern.Gray25;
        case "darkHorizontal":
          return XLPattern.HorizontalStripe;
        case "darkVertical":
          return XLPattern.VerticalStripe;
        case "darkDown":
          return XLPattern.ReverseDiagonalStripe;
        case "darkUp":
          return XLPattern.DiagonalStripe;
        case "darkGrid":
          return XLPattern.DiagonalCrosshatch;
        case "darkTrellis":
          return XLPattern.ThickDiagonalCrosshatch;
        case "lightHorizontal":
          return XLPattern.ThinHorizontalStripe;
        case "lightVertical":
          return XLPattern.ThinVerticalStripe;
        case "lightDown":
          return XLPattern.ThinReverseDiagonalStripe;
        case "lightUp":
          return XLPattern.ThinDiagonalStripe;
        case "lightGrid":
          return XLPattern.ThinHorizontalCrosshatch;
        case "lightTrellis":
          return XLPattern.ThinDiagonalCrosshatch;
        case "gray0625":
          return XLPattern.Gray06;
        case "gray125":
          return XLPattern.Gray12;
        default:
          return XLPattern.None;
      }
    }

    /// <summary>
    /// Case-sensitive; unknown line style names give None.
    /// </summary>
    private static XLLineStyle ParseLineStyle(string value)
    {
      switch (value)
      {
        case "none":
          return XLLineStyle.None;
        case "thin":
          return XLLineStyle.Thin;
        case "medium":
          return XLLineStyle.Medium;
        case "dashed":
          return XLLineStyle.Dashed;
        case "dotted":
          return XLLineStyle.Dotted;
        case "thick":
          return XLLineStyle.Thick;
        case "double":
          return XLLineStyle.Double;
        case "hair":
          return XLLineStyle.Hair;
        case "mediumDashed":
          return XLLineStyle.MediumDashed;
        case "dashDot":
          return XLLineStyle.ThinDashDotted;
        case "mediumDashDot":
          return XLLineStyle.MediumDashDotted;
        case "dashDotDot":
          return XLLineStyle.ThinDashDotDotted;
        case "mediumDashDotDot":
          return XLLineStyle.MediumDashDotDotted;
        case "slantDashDot":
          return XLLineStyle.SlantedMediumDashDotted;
        default:
          return XLLineStyle.None;
      }
    }

    /// <summary>
    /// "dbl" and "thinThin" both give Double; unknown compound styles default to Simple.
    /// </summary>
    private static XLShapeLineStyle ParseShapeLineStyle(string value)
    {
      switch (value)
      {
        case "sng":
          return XLShapeLineStyle.Simple;
        case "dbl":
        case "thinThin":
          return XLShapeLineStyle.Double;
        case "thickThin":
          return XLShapeLineStyle.ThickThin;
        case "thinThick":
          return XLShapeLineStyle.ThinThick;
        case "tri":
          return XLShapeLineStyle.Triple;
        default:
          return XLShapeLineStyle.Simple;
      }
    }

    /// <summary>
    /// Unknown dash names give Solid.
    /// </summary>
    private static XLShapeDashedLineStyle ParseDashStyle(string value)
    {
      switch (value)
      {
        case "solid":
          return XLShapeDashedLineStyle.Solid;
        case "sysDash":
          return XLShapeDashedLineStyle.Dash;
        case "sysDot":
          return XLShapeDashedLineStyle.Dot;
        case "sysDashDot":
          return XLShapeDashedLineStyle.DashDot;
        case "sysDashDotDot":
          return XLShapeDashedLineStyle.DashDotDot;
        case "dot":
          return XLShapeDashedLineStyle.SquareDot;
        case "dash":
          return XLShapeDashedLineStyle.ShortDash;
        case "lgDash":
          return XLShapeDashedLineStyle.LongDash;
        case "dashDot":
          return XLShapeDashedLineStyle.ShortDashDot;
        case "lgDashDot":
          return XLShapeDashedLineStyle.LongDashDot;
        case "lgDashDotDot":
          return XLShapeDashedLineStyle.LongDashDotDot;
        default:
          return XLShapeDashedLineStyle.Solid;
      }
    }

    /// <summary>
    /// Keeps only the top-left cell of an address.
    /// </summary>
    internal static void ParseCellAddress(string address, out int row, out int column)
    {
      int rowCount;
      int columnCount;
      BookLoader.ParseRangeAddress(address, out row, out column, out rowCount, out columnCount);
    }

    /// <summary>
    /// Parses an A1 address or range: "B2:D5" gives row 1, column 1, 4 rows and 3 columns, and a
    /// single cell gives counts of 1. An empty address, more than two cells or an inverted range
    /// reports the invalid-package error.
    /// </summary>
    internal static void ParseRangeAddress(string address, out int row, out int column, out int rowCount, out int columnCount)
    {
      rowCount = columnCount = row = column = 0;
      BookLoader.CheckPackage(address != null && address.Length > 0);
      CellReference[] cells = new CellRangeList(address, XLReferenceMode.A1).Cells;
      BookLoader.CheckPackage(cells.Length != 0 && cells.Length <= 2);
      column = cells[0].Column;
      row = cells[0].Row;
      rowCount = columnCount = 1;
      if (cells.Length <= 1)
        return;
      columnCount = cells[1].Column - column + 1;
      rowCount = cells[1].Row - row + 1;
      BookLoader.CheckPackage(rowCount >= 1 && columnCount >= 1);
    }

    /// <summary>
    /// Parses a timestamp in the "u" pattern after turning 'T' into a space. A value that does not
    /// parse reports the invalid-package error.
    /// </summary>
    private static DateTime ParseDate(string value)
    {
      DateTime now = DateTime.Now;
      try
      {
        now = DateTime.ParseExact(value.Replace('T', ' ').Trim(), "u", CultureInfo.InvariantCulture);
      }
      catch
      {
        BookLoader.CheckPackage(false);
      }
      return now;
    }

    /// <summary>
    /// Accepts t, true, f and false in any case. Anything else is parsed as an integer and is true
    /// only when it equals 1, so "1" gives true and "0" false.
    /// </summary>
    private static bool ParseBool(string value)
    {
      switch (value.Trim().ToLower())
      {
        case "t":
        case "true":
          return true;
        case "f":
        case "false":
          return false;
        default:
          return BookLoader.ParseInt(value) == 1;
      }
    }

    /// <summary>
    /// Values containing '.' or ',' are parsed as doubles and truncated. Values with no letters are
    /// decimal and values with letters are hex: "12" gives 12, "1A" gives 26, "1.7" gives 1 and
    /// "FF" gives 255.
    /// </summary>
    private static int ParseInt(string value)
    {
      if (value.Split('.', ',').Length > 1)
        return (int) BookLoader.ParseDouble(value);
      return value.ToUpper() == value.ToLower() ? BookLoader.ParseInt(value, 10) : BookLoader.ParseInt(value, 16);
    }

    /// <summary>
    /// Converts in the given base through a 64-bit value and casts to int, so "FFFFFFFF" in base 16
    /// gives -1. A value that does not parse reports the invalid-package error.
    /// </summary>
    private static int ParseInt(string value, int numberBase)
    {
      long number = 0;
      try
      {
        number = Convert.ToInt64(value, numberBase);
      }
      catch
      {
        BookLoader.CheckPackage(false);
      }
      return (int) number;
    }

    /// <summary>
    /// Uses the invariant culture, so "1.5" is one and a half in every locale. A value that does
    /// not parse reports the invalid-package error.
    /// </summary>
    private static double ParseDouble(string value)
    {
      double number = 0.0;
      try
      {
        number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
      }
      catch
      {
        BookLoader.CheckPackage(false);
      }
      return number;
    }
  }
