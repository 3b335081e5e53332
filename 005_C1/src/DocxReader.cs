/*
 * Builds a C1WordDocument from a docx package by streaming its XML parts through XmlReader.
 * ReadPackage reads the parts in a fixed order: content types, relationships, core properties,
 * styles, theme, fonts and numbering, then word/document.xml last. That way the style, font, list,
 * theme color and relationship maps are filled before the body refers to them. The body is parsed
 * by recursive descent: the section, paragraph, run, table, row, cell and shape readers each take
 * the reader positioned on their start tag, read forward, and return a model object for the caller
 * to attach. Fields carry shared state across these calls, and malformed input surfaces as
 * FormatException through CheckFormat.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using C1.Zip;
using C1.Util;
using C1.Word;
using C1.Word.Objects;
using C1.Word.Canvas;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using Color = System.Drawing.Color;
using Font = C1.Util.Font;
using FontStyle = C1.Util.FontStyle;
using ContentAlignment = C1.Util.ContentAlignment;
using ShapeLineStyle = C1.Word.Canvas.ShapeLineStyle;

internal class DocxReader
{
    /// <summary>
    /// Namespace URIs made available to other code. The readers in this class match elements and
    /// attributes by their prefix text through ReadLocalNameStrippingPrefixes, not by namespace
    /// URI.
    /// </summary>
    internal const string RelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
    internal const string WordprocessingNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

    // path segment kinds of a shape path
    private const int PathMoveTo = 0x4000;
    private const int PathClose = 0x6001;
    private const int PathEnd = 0x8000;
    private const int PathLineTo = 0xAC00;
    private const int PathCurveTo = 0xAD00;
    /// <summary>
    /// Codes written into ShapePointTypes by both shape path parsers. In the VML parser a run of
    /// line points adds its plain point count, and a run of curves adds PathCurveCount ORed with
    /// the curve count. For example, two curves are stored as 0x2002, followed in both cases by
    /// PathLineTo.
    /// </summary>
    private const int PathCurveCount = 0x2000;

    /// <summary>
    /// Relationship maps keyed by part name. The empty key holds _rels/.rels, "document" holds the
    /// main part, and a header or footer part's base name is added once its own rels are read. Each
    /// inner map goes from relationship id to target path.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _dictRels;
    /// <summary>
    /// Content type per file extension, filled from the Default entries of [Content_Types].xml.
    /// </summary>
    private Dictionary<string, string> _dictContentTypeExtension;
    /// <summary>
    /// Content type per part name (for example "/word/document.xml"), filled from the Override
    /// entries of [Content_Types].xml.
    /// </summary>
    private Dictionary<string, string> _dictContentTypeFilename;
    /// <summary>
    /// Theme colors keyed by slot name without the "a:" prefix, such as "accent1", plus bg1, bg2,
    /// tx1 and tx2 aliases. ReadThemes fills it, and ReadThemeColor looks up schemeClr references
    /// in it.
    /// </summary>
    private Dictionary<string, Color> _dictThemeColors;
    /// <summary>
    /// Spans of the table currently being read. Each value packs the row span into the high 32 bits
    /// and the column span into the low 20 bits, so (2 &lt;&lt; 32) | 3 means two rows by three
    /// columns. ReadTable swaps in a fresh map for every table.
    /// </summary>
    private Dictionary<RtfCell, long> _rowSpans;
    /// <summary>
    /// Bookmark names pushed at each bookmarkStart and popped at each bookmarkEnd. A popped name is
    /// used only when no start with the end's id can be found near the end.
    /// </summary>
    private Stack<string> _bookmarkStack;
    /// <summary>
    /// The open package, kept so that image and header/footer parts can be opened on demand while
    /// word/document.xml is being parsed.
    /// </summary>
    private C1ZipFile _zip;
    /// <summary>
    /// Font name from the last rFonts ascii attribute seen in styles.xml before the run-property
    /// defaults end. ReadStyleRunProperties uses it as the family of any run that names none,
    /// before falling back to the document's current font.
    /// </summary>
    private string _fileName;
    /// <summary>
    /// Culture taken from the last lang element read directly by ReadStyles; it starts as the
    /// current UI culture. An unknown culture name throws from the CultureInfo constructor.
    /// </summary>
    private CultureInfo _culture;
    private C1WordDocument _doc;

    /// <summary>
    /// Key of _dictRels used to resolve relationship ids. It is "document" while the body is read
    /// and is switched to a header or footer part's base name while that part is read, so its image
    /// and hyperlink ids resolve against its own rels.
    /// </summary>
    private string _filenameOfMainContent;   //word/document.xml.rels

    /// <summary>
    /// Only creates the empty maps and binds the target document. Nothing is read until LoadFile,
    /// LoadFileAsync, LoadStreamAsync or ReadPackage is called.
    /// </summary>
    public DocxReader(C1WordDocument document)
    {
        _dictContentTypeFilename = new Dictionary<string, string>();
        _dictContentTypeExtension = new Dictionary<string, string>();
        _dictRels = new Dictionary<string, Dictionary<string, string>>();
        _dictThemeColors = new Dictionary<string, Color>();
        _bookmarkStack = new Stack<string>();
        _rowSpans = new Dictionary<RtfCell, long>();
        _culture = CultureInfo.CurrentUICulture;
        _doc = document;
        _filenameOfMainContent = "document";
    }

    public async Task LoadFileAsync(string path)
    {
        // The file is opened for reading with shared read access and stays open until the whole
        // package has been parsed.
        using (var file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            await LoadStreamAsync(file);
    }

    // parse docx from stream
    public async Task LoadStreamAsync(Stream content)
    {
        // Only opening the archive is awaited. ReadPackage then parses synchronously, and the
        // archive is disposed when it returns.
        using (var zip = new C1ZipFile())
        {
            await zip.OpenAsync(content);
            ReadPackage(zip);
        }
    }

    // parse docx from file path
    public void LoadFile(string path)
    {
        // Synchronous path: the zip library opens the file itself and is disposed once parsing
        // ends.
        using (C1ZipFile zf = new C1ZipFile(path))
        {
            ReadPackage(zf);
        }
    }

    // parse docx from C1ZipFile
    public void ReadPackage(C1ZipFile zip)
    {
        // Stored before any part is read, because GetPictureFromRelation and ReadHeaderFooter open
        // further entries while word/document.xml is being parsed.
        _zip = zip;

        Stream res;
        // [Content_Types].xml, both rels parts, styles.xml and document.xml are opened without a
        // null check. A missing one leaves GetEntryStream returning null, and XmlReader.Create
        // then throws, so these parts are required. The parts opened inside a null check below are
        // optional.
        using (res = GetEntryStream(zip, "[Content_Types].xml"))
        using (XmlReader read = XmlReader.Create(res))
        {
            ReadContentTypeElements(read);  //[Content_Types].xml
        }

        //Relationships
        using (res = GetEntryStream(zip, "_rels/.rels"))
        using (XmlReader read = XmlReader.Create(res))
        {
            // Package-level relationships are stored under the empty key. The relationship lookups
            // in this class never pick that key while a non-empty one exists.
            ReadRelationshipElements(read, string.Empty);  //_rels/.rels
        }

        using (res = GetEntryStream(zip, "word/_rels/document.xml.rels"))
        using (XmlReader read = XmlReader.Create(res))
        {
            // Main document relationships go under "document", the initial value of
            // _filenameOfMainContent. Image, hyperlink and header/footer ids met in the body are
            // resolved here.
            ReadRelationshipElements(read, "document");  //word/_rels/document.xml.rels
        }

        // Core properties are optional; without them _doc.Info is left as it was.
        res = GetEntryStream(zip, "docProps/core.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader read = XmlReader.Create(res))
            {
                ReadDocumentPropertyElements(read);        //docProps/core.xml
            }
        }

        // settings.xml and webSettings.xml are opened and closed without reading a node, so none
        // of their values reach the document.
        res = GetEntryStream(zip, "word/settings.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader.Create(res))
            {
            }
        }

        res = GetEntryStream(zip, "word/webSettings.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader.Create(res))
            {
            }
        }

        // Styles must be read before the body, because pStyle, tblStyle and basedOn find styles by
        // id in _doc._styles._colStyles.
        using (res = GetEntryStream(zip, "word/styles.xml"))
        using (XmlReader read = XmlReader.Create(res))
        {
            ReadStyles(read);         //word/styles.xml
        }

        // Only theme1.xml is read, and it supplies the slot colors that schemeClr references in
        // the theme are resolved against.
        res = GetEntryStream(zip, "word/theme/theme1.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader read = XmlReader.Create(res))
            {
                ReadThemes(read);               //word/theme/theme1.xml
            }
        }

        // The font table comes after the styles, so its fonts are registered after the default
        // font from the style defaults has been set.
        res = GetEntryStream(zip, "word/fontTable.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader read = XmlReader.Create(res))
            {
                ReadFonts(read);         //word/fontTable.xml
            }
        }

        // Numbering builds the list table that numId values in paragraphs point to. Without this
        // part, _listTables is left untouched.
        res = GetEntryStream(zip, "word/numbering.xml");
        if (res != null)
        {
            using (res)
            using (XmlReader read = XmlReader.Create(res))
            {
                ReadListTable(read);        //word/numbering.xml
            }
        }

        // The body is read last so that every lookup table above is ready when paragraphs, tables
        // and shapes refer to it.
        using (res = GetEntryStream(zip, "word/document.xml"))
        using (XmlReader read = XmlReader.Create(res))
        {
            ReadMainDocument(read);        //word/document.xml
        }
    }

    // Get the stream from zip file
    private static Stream GetEntryStream(C1ZipFile zip, string path)
    {
        // Convenience overload for callers that need only the stream and not the uncompressed
        // size.
        long unused;
        return GetEntryStream(zip, path, out unused);
    }

    // Get the stream from zip file
    private static Stream GetEntryStream(C1ZipFile zip, string path, out long length)
    {
        length = -1;
        // Callers pass paths mixing both separators, for example "word\" joined to a
        // "media/image1.png" target. Trying the backslash form and then the slash form finds the
        // entry whichever separator the archive stores.
        var ze = zip.Entries[path.Replace('/', '\\')] ?? zip.Entries[path.Replace('\\', '/')];
        if (ze != null)
        {
            // On a miss, length stays -1 and the method returns null; the caller owns and disposes
            // the stream it gets back.
            length = ze.SizeUncompressed;
            return ze.OpenReader();
        }
        return null;
    }

    /// <summary>
    /// Reads every Default and Override entry of [Content_Types].xml into the two content type
    /// maps. Other elements, including the Types root, are passed over.
    /// </summary>
    private void ReadContentTypeElements(XmlReader reader)
    {
        //  [Content_Types].xml
        //  <Default Extension="jpeg" ContentType="image/jpeg"/>
        //  <Override PartName="/word/document.xml" ContentType="application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml"/>
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    case "Types":   //Node is <Types>
                        break;
                    case "Default":   //Node is <Default Extension="rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>
                        {
                            string extensionName = null;
                            string contentType = null;
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "Extension":
                                        extensionName = reader.Value;
                                        break;
                                    case "ContentType":
                                        contentType = reader.Value;
                                        break;
                                }
                            }
                            CheckFormat(extensionName != null || contentType != null);
                            // Keys must be unique. A repeated extension makes Dictionary.Add throw
                            // ArgumentException, which is not converted into the reader's
                            // FormatException.
                            _dictContentTypeExtension.Add(extensionName, contentType);
                        }
                        break;
                    case "Override":   //Node is <Override PartName="/word/_rels/document.xml.rels" ContentType="application/vnd.openxmlformats-package.relationships+xml"/>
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
                                }
                            }
                            CheckFormat(partName != null || contentType != null);
                            // The part name keeps its leading slash, for example
                            // "/word/document.xml", so lookups must use that form.
                            _dictContentTypeFilename.Add(partName, contentType);
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fills one id-to-target map from a rels part and registers it in _dictRels under filename.
    /// TargetMode is read past, so an external target is stored as a plain string just like an
    /// internal part path.
    /// </summary>
    private void ReadRelationshipElements(XmlReader reader, string filename)
    {
        //_rels\.rels
        //<Relationships xmlns="http://schemas.openxmlformats.org/package/2006/relationships">
        //    <Relationship Id="rId1" Type="http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument" Target="word/document.xml"/>
        //</Relationships>

        string id, type, target;
        Dictionary<string, string> rels = new Dictionary<string, string>();
        // Registered before reading, so the map exists even when the part holds no Relationship
        // elements. Registering the same filename twice makes _dictRels.Add throw.
        _dictRels.Add(filename, rels);
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.Name)
                {
                    case "Relationships":
                        // The root must be at depth 0 with xmlns as its first attribute; any other
                        // layout fails the load.
                        CheckFormat(reader.Depth == 0);    //Must be root
                        CheckFormat(reader.MoveToNextAttribute());
                        CheckFormat(reader.Name == "xmlns");    //First attribute must be 'RelationNamespace'
                        break;
                    case "Relationship":
                        id = type = target = null;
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
                                    target = reader.Value;
                                    break;
                                case "TargetMode":
                                    break;
                            }
                        }
                        CheckFormat(id != null || type != null);
                        // A duplicate Id in one rels part makes Dictionary.Add throw, and the
                        // catch turns that into the reader's FormatException.
                        try
                        {
                            rels.Add(id, target);
                        }
                        catch
                        {
                            CheckFormat(false);
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Copies core.xml metadata into _doc.Info with one flag per property. An element raises its
    /// flag, and the next text node is copied into the matching Info member and clears that flag.
    /// Elements are matched by qualified name, so the cp, dc and dcterms prefixes must be exactly
    /// the ones listed.
    /// </summary>
    private void ReadDocumentPropertyElements(XmlReader reader)
    {
        //  <cp:coreProperties xmlns:cp="http://schemas.openxmlformats.org/package/2006/metadata/core-properties" xmlns:dc="http://purl.org/dc/elements/1.1/" xmlns:dcterms="http://purl.org/dc/terms/" xmlns:dcmitype="http://purl.org/dc/dcmitype/" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
        //      <dc:title>Title</dc:title>
        //      <dc:subject>Subject</dc:subject>
        //      <dc:creator>Creator</dc:creator>
        //      <cp:keywords>Keywords</cp:keywords>
        //      <dc:description>Description</dc:description>
        //      <cp:revision>3</cp:revision>
        //      <dcterms:created xsi:type="dcterms:W3CDTF">2011-12-26T02:40:00Z</dcterms:created>
        //      <dcterms:modified xsi:type="dcterms:W3CDTF">2011-12-26T03:38:00Z</dcterms:modified>
        //  </cp:coreProperties>

        bool readTitle = false;
        bool readSubject = false;
        bool readAuthor = false;
        bool readKeywords = false;
        bool readDescription = false;
        bool readOperator = false;
        bool readCreationDate = false;
        bool readModifiedDate = false;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (reader.Name)
                    {
                        case "dc:creator":
                            readAuthor = true;
                            break;
                        case "dc:title":
                            readTitle = true;
                            break;
                        case "dc:subject":
                            readSubject = true;
                            break;
                        case "cp:keywords":
                            readKeywords = true;
                            break;
                        case "dc:description":
                            readDescription = true;
                            break;
                        case "cp:lastModifiedBy":
                            readOperator = true;
                            break;
                        case "dcterms:created":
                            readCreationDate = true;
                            break;
                        case "dcterms:modified":
                            readModifiedDate = true;
                            break;

                        default:
                            break;
                    }
                    break;
                // When more than one flag is raised, the first in this chain receives the text.
                // The order is author, title, subject, keywords, description, last modifier,
                // creation date, then modified date.
                case XmlNodeType.Text:
                    if (readAuthor)
                    {
                        _doc.Info.Author = reader.Value;
                        readAuthor = false;
                    }
                    else if (readTitle)
                    {
                        _doc.Info.Title = reader.Value;
                        readTitle = false;
                    }
                    else if (readSubject)
                    {
                        _doc.Info.Subject = reader.Value;
                        readSubject = false;
                    }
                    else if (readKeywords)
                    {
                        // Keywords split on commas and semicolons, and the pieces keep their
                        // spaces. For example, "alpha, beta;gamma" yields "alpha", " beta" and
                        // "gamma".
                        _doc.Info.Keywords = reader.Value.Split(',', ';');
                        readKeywords = false;
                    }
                    else if (readDescription)
                    {
                        _doc.Info.Comment = reader.Value;
                        readDescription = false;
                    }
                    else if (readOperator)
                    {
                        _doc.Info.Operator = reader.Value;
                        readOperator = false;
                    }
                    else if (readCreationDate)
                    {
                        // ParseDate accepts only whole-second UTC values; any other form raises
                        // FormatException and aborts the whole load.
                        _doc.Info.CreationTime = ParseDate(reader.Value);
                        readCreationDate = false;
                    }
                    else if (readModifiedDate)
                    {
                        _doc.Info.RevisionTime = ParseDate(reader.Value);
                        readModifiedDate = false;
                    }
                    break;

                // Whitespace, end tags and every other node kind clear all flags, so a flag raised
                // by an element lasts only until the next node that is neither an element nor
                // text.
                default:
                    readAuthor = readTitle = readSubject = readKeywords = readCreationDate = readModifiedDate = false;
                    readDescription = readOperator = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Resolves a relationship id to a decoded image. It picks the rels map of the part being read,
    /// prefixes the target with the word folder, copies the entry into memory and decodes it.
    /// Returns null when the entry is missing, empty or cannot be decoded. An id absent from the
    /// chosen map throws KeyNotFoundException from the dictionary indexer.
    /// </summary>
    private GrapeCity.Documents.Drawing.Image GetPictureFromRelation(string id)
    {
        string image = string.Empty;      //_rels\.rels
        // Selects the key equal to _filenameOfMainContent when present, otherwise the first
        // non-empty key in enumeration order. After ReadPackage the "document" key always exists,
        // so the package-level map under "" is not chosen.
        foreach (string doc in _dictRels.Keys)
        {
            if (!string.IsNullOrEmpty(doc))
            {
                if (string.IsNullOrEmpty(image) || doc.ToLower().Equals(_filenameOfMainContent))
                {
                    image = doc;
                }
            }
        }
        Dictionary<string, string> rels = _dictRels[image];
        // Targets in document-level rels are relative to the word folder. For example,
        // "media/image1.png" becomes word\media/image1.png, and GetEntryStream retries it with one
        // uniform separator.
        string target = @"word\" + rels[id];

        using (var res = GetEntryStream(_zip, target))
        {
            if (res == null)
            {
                return null;
            }

            byte[] bufs;
            // The entry is copied into memory first because the image decoder takes a byte array.
            using (var ms = new MemoryStream())
            {
                res.CopyTo(ms);
                bufs = ms.ToArray();
            }

            if (bufs.Length > 0)
            {
                // Decoding failures are swallowed, so one unreadable image drops only that
                // picture, not the load.
                try
                {
                    return GrapeCity.Documents.Drawing.Image.FromBytes(bufs);
                }
                catch (Exception) { }
            }
            return null;
        }
    }

    /// <summary>
    /// Collects the colors of each named a:clrScheme into _dictThemeColors, keyed by the child
    /// element's local name. The first definition of a name wins and transparent results are not
    /// stored. lt1, lt2, dk1 and dk2 are also stored as bg1, bg2, tx1 and tx2, so schemeClr
    /// references using either naming resolve.
    /// </summary>
    private void ReadThemes(XmlReader reader)
    {
        string colorType = string.Empty;
        // Cleared first so that reading a second package with the same reader does not keep the
        // earlier theme's entries.
        _dictThemeColors.Clear();
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    if (reader.Name == "a:clrScheme")
                    {
                        // '//a:theme/a:themeElements/a:clrScheme'
                        CheckFormat(reader.Depth == 2);

                        // colorType holds the scheme's name and serves as the "inside a scheme"
                        // flag. A scheme without a name attribute therefore contributes no colors.
                        colorType = string.Empty;
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == "name")
                            {
                                colorType = reader.Value;
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(colorType) && reader.Name.StartsWith("a:"))
                    {
                        string name = reader.Name.Substring(2);
                        Color val = ReadThemeColor(reader);
                        // The ContainsKey check keeps the first value for a slot. Because each
                        // base slot is stored once, its alias is also added only once and cannot
                        // collide.
                        if (!RtfColor.IsTransparent(val) && !_dictThemeColors.ContainsKey(name))
                        {
                            _dictThemeColors.Add(name, val);
                            switch (name)
                            {
                                case "lt1":
                                    _dictThemeColors.Add("bg1", val);
                                    break;

                                case "lt2":
                                    _dictThemeColors.Add("bg2", val);
                                    break;

                                case "dk1":
                                    _dictThemeColors.Add("tx1", val);
                                    break;

                                case "dk2":
                                    _dictThemeColors.Add("tx2", val);
                                    break;
                            }
                        }
                    }
                    break;

                // The scheme's end clears colorType, so a: elements after it, such as font or
                // format schemes, are ignored.
                case XmlNodeType.EndElement:
                    if (reader.Name == "a:clrScheme")
                    {
                        colorType = string.Empty;
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Walks styles.xml with `style` pointing at the style most recently opened. Child elements
    /// such as name, basedOn, pPr, rPr and the table properties modify that style until the next
    /// w:style start. Outside any style, the rFonts, sz and lang elements of the document defaults
    /// are read directly, and the default font is applied when rPrDefault ends.
    /// </summary>
    private void ReadStyles(XmlReader reader)
    {
        // word/styles.xml

        string id = string.Empty;
        float defFontSize = 0;
        RtfStyle style = null;

        string type = string.Empty;
        string styleId = string.Empty;

        // Both collections are emptied so that the styles in this part replace any earlier ones;
        // ReadFonts refills the font collection afterwards.
        _doc._styles._colFonts.Clear();
        _doc._styles._colStyles.Clear();
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    string name = ReadWordLocalName(reader);
                    switch (name)
                    {
                        case "docDefaults":
                            break;

                        case "rPrDefault":
                            {
                                id = string.Empty;
                                // A defaults block starts with no font and a 12 pt size, so only
                                // the values inside it count. Its inner rPr is not handed to
                                // ReadStyleRunProperties, because style is still null while the
                                // defaults come before the first w:style, which lets the rFonts
                                // and sz cases below see its children.
                                defFontSize = 12f;
                            }
                            break;

                        // Only the ascii family is kept. Within an open style the run properties
                        // are consumed by ReadStyleRunProperties, so in practice this case sees
                        // the defaults block.
                        case "rFonts":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "ascii")
                                {
                                    id = reader.Value;
                                }
                            }
                            break;

                        //half-point values
                        case "sz":
                        // sz and szCs hold half-points, so val 24 gives 12 pt. Whichever of the
                        // two appears later in the block wins.
                        case "szCs":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    defFontSize = CalucInt32(reader.Value) / 2f;
                                }
                            }
                            break;

                        case "lang":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // Any lang element read directly by this loop replaces
                                    // _culture; an unknown culture name throws from the
                                    // CultureInfo constructor.
                                    _culture = new CultureInfo(reader.Value);
                                }
                            }
                            break;

                        // A style object is created only when both type and styleId are present.
                        // Other style types leave style null, so their children are ignored until
                        // the next w:style.
                        case "style":
                            type = styleId = string.Empty;
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "type":
                                        type = reader.Value;
                                        break;
                                    case "default":
                                        CalucInt32(reader.Value);
                                        break;
                                    case "styleId":
                                        styleId = reader.Value;
                                        break;
                                }
                            }
                            if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(styleId))
                            {
                                // style is reset before the new one is created, so a skipped type
                                // cannot route its children into the previous style.
                                style = null;
                                switch (type)
                                {
                                    case "paragraph":
                                        style = new RtfParagraphStyle(_doc._styles._colStyles);
                                        break;
                                    case "character":
                                        style = new RtfCharacterStyle(_doc._styles._colStyles);
                                        break;
                                    case "table":
                                        style = new RtfTableStyle(_doc._styles._colStyles);
                                        break;
                                    case "numbering":
                                        style = new RtfListStyle(_doc._styles._colStyles);
                                        break;
                                }
                                if (style != null)
                                {
                                    // The style is added to the collection before it is named.
                                    // Later lookups by id, such as basedOn, pStyle and tblStyle,
                                    // go through the collection indexer with the styleId.
                                    _doc._styles._colStyles.Add(style);
                                    style.Name = styleId;
                                }
                                type = string.Empty;
                            }
                            break;

                        case "name":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && style != null)
                                {
                                    style.Title = reader.Value;
                                }
                            }
                            break;

                        case "uiPriority":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && style != null)
                                {
                                    // uiPriority is parsed as an integer and stored in
                                    // style.ShapeKey; a non-numeric value fails the load.
                                    style.ShapeKey = CalucInt32(reader.Value);
                                }
                            }
                            break;

                        case "basedOn":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && style != null)
                                {
                                    // The parent is looked up among the styles already added, so
                                    // it can be found only if it appears earlier in styles.xml
                                    // than the style that names it.
                                    RtfStyle basedStyle = _doc._styles._colStyles[reader.Value];
                                    style.BasedOn = basedStyle;
                                }
                            }
                            break;

                        case "pPr":
                            if (style is RtfParagraphStyle)
                            {
                                // Paragraph properties of a paragraph style are read into the
                                // style's template paragraph. The alignment that ReadParagraph
                                // also reports is not kept by this overload.
                                ReadParagraph(reader, ((RtfParagraphStyle)style).Paragraph, false);
                            }
                            break;

                        case "rPr":
                            if (style is RtfParagraphStyle)
                            {
                                ReadStyleRunProperties(reader, ((RtfParagraphStyle)style).String);
                                // _doc._media is overwritten with each style's run font, so after
                                // the loop it holds the font of the last paragraph or character
                                // style that had run properties.
                                _doc._media = (((RtfParagraphStyle)style).String).Font;
                            }
                            else if (style is RtfCharacterStyle)
                            {
                                ReadStyleRunProperties(reader, ((RtfCharacterStyle)style).String);
                                _doc._media = ((RtfCharacterStyle)style).String.Font;
                            }
                            break;

                        // tblInd goes through CalucFloat, so a bare twip value of 360 becomes 18
                        // points; zero or negative results are not stored on the table style.
                        case "tblInd":
                            float indentation = 0;
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "w")
                                {
                                    indentation = CalucFloat(reader.Value);
                                }
                            }
                            if (style is RtfTableStyle && indentation > 0)
                            {
                                ((RtfTableStyle)style).Table.HasRightBorder = indentation;
                            }
                            break;

                        case "tblCellMar":
                            if (style is RtfTableStyle)
                            {
                                // Default cell margins of a table style are read into its template
                                // cell, in points, for example 108 twips becomes 5.4.
                                ReadTableCellMar(reader, ((RtfTableStyle)style).Cell);
                            }
                            break;

                        case "tblBorders":
                            if (style is RtfTableStyle)
                            {
                                // Border definitions of a table style land on its template table
                                // through the same reader used for tables, cells and pages.
                                ReadTableBorders(reader, ((RtfTableStyle)style).Table);
                            }
                            break;

                        default:
                            break;
                    }

                    break;

                case XmlNodeType.EndElement:
                    name = ReadWordLocalName(reader);
                    switch (name)
                    {
                        case "docDefaults":
                            break;

                        // When the defaults block ends, the collected ascii family and size become
                        // the document font without reapplying anything else.
                        case "rPrDefault":
                            if (!string.IsNullOrEmpty(id))
                            {
                                // A size of zero cannot survive here because rPrDefault starts at
                                // 12. The family is also kept in _fileName for runs that name no
                                // font.
                                defFontSize = (defFontSize == 0) ? 12f : defFontSize;
                                _doc.SetFont(new Font(id, defFontSize), false);
                                _fileName = id;
                            }
                            else if (defFontSize != 0)
                            {
                                // Without an ascii font but with a size, the document font falls
                                // back to the fixed family in this line at that size.
                                _doc.SetFont(new Font("Times New Roman", defFontSize), false);
                            }
                            break;
                    }


                    break;
            }
        }
    }

    /// <summary>
    /// Registers every font of fontTable.xml. Each w:font builds an RtfFont from its name, panose,
    /// charset and family. At the font's end tag the font goes through SetFont and the previous
    /// current font is restored, so the net current font is unchanged. Reading stops at the end of
    /// w:fonts.
    /// </summary>
    private void ReadFonts(XmlReader reader)
    {
        //  <w:fontTable xmlns:w="http://schemas.openxmlformats.org/wordprocessingml/2006/main">
        //  <w:font w:name="Calibri">
        //      <w:panose1 w:val="020F0502020204030204"/>
        //      <w:charset w:val="00"/>
        //      <w:family w:val="swiss"/>
        //      <w:pitch w:val="variable"/>
        //  </w:font>
        //  </w:fontTable>
        RtfFont font = null;
        // The font collection is emptied again, replacing anything SetFont added while the style
        // defaults were applied.
        _doc._styles._colFonts.Clear();
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    string name = ReadWordLocalName(reader);
                    switch (name)
                    {
                        case "fonts":
                            break;
                        case "font":
                            font = new RtfFont();
                            while (reader.MoveToNextAttribute())
                                switch (ReadWordLocalName(reader))
                                {
                                    case "name":
                                        // The font name is stored in OwnerDocument, and it is what
                                        // the cast to Font at the end tag uses.
                                        font.OwnerDocument = reader.Value;
                                        break;
                                    default:
                                        break;
                                }
                            break;
                        case "panose1":
                            // panose1, charset, family and sig must appear inside a w:font;
                            // outside one they fail the load.
                            CheckFormat(font != null);
                            while (reader.MoveToNextAttribute())
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        font.Panose = reader.Value;
                                        break;
                                    default:
                                        break;
                                }
                            break;
                        case "charset":
                            CheckFormat(font != null);
                            while (reader.MoveToNextAttribute())
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        // charset is hexadecimal, so "80" becomes 128 and "00"
                                        // becomes 0; a non-hex value throws from Convert.ToByte.
                                        font.CharSet = Convert.ToByte(reader.Value, 16);
                                        break;
                                    case "characterSet":
                                        break;
                                    default:
                                        break;
                                }
                            break;
                        case "family":
                            CheckFormat(font != null);
                            while (reader.MoveToNextAttribute())
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        font.Family = reader.Value;
                                        break;
                                    default:
                                        break;
                                }
                            break;
                        case "sig":
                            CheckFormat(font != null);
                            break;
                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    name = ReadWordLocalName(reader);

                    switch (name)
                    {
                        case "font":
                            CheckFormat(font != null);
                            Font oldFont = _doc.CurrentFont;
                            // Setting and then restoring the current font passes this font through
                            // SetFont while leaving the document's current font as it was before.
                            _doc.SetFont((Font)font, false);
                            _doc.SetFont(oldFont, false);
                            font = null;
                            break;

                        case "fonts":
                            // Returning at the end of w:fonts ends the method without reading the
                            // rest of the part.
                            return;
                    }
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the document's list table from numbering.xml in one forward pass. Each abstractNum
    /// becomes an RtfListTemplate with its lvl children as RtfListLevel entries. Each later num
    /// element links its numId to the template of its abstractNumId through the repository map,
    /// which holds the first template read per abstract id.
    /// </summary>
    private void ReadListTable(XmlReader reader)
    {
        int numId = -1;
        RtfListTable table = null;
        RtfListTemplate template = null;
        RtfListLevel level = null;

        Dictionary<int, RtfListTemplate> repository = new Dictionary<int, RtfListTemplate>();
        // Reset before reading, so a numbering part without a numbering root leaves the document
        // with no list table.
        _doc._styles._listTables = null;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    string name = ReadWordLocalName(reader);
                    switch (name)
                    {
                        case "numbering":
                            // The list table is created at the numbering root, so every
                            // abstractNum must appear inside that root.
                            table = new RtfListTable(_doc._styles);
                            _doc._styles._listTables = table;
                            break;

                        case "abstractNum":
                            CheckFormat(table != null);
                            template = new RtfListTemplate(table);

                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "abstractNumId":
                                        // The id goes through CalucNumber, which reads digits-only
                                        // text as decimal and anything else as hexadecimal; "12"
                                        // gives 12 and "1A" gives 26. Only an abstractNum that
                                        // carries this attribute is added to the table.
                                        template.OwnerDocument = CalucNumber(reader.Value, true);

                                        if (!repository.ContainsKey(template.OwnerDocument))
                                        {
                                            repository.Add(template.OwnerDocument, template);
                                        }

                                        table.Add(template);
                                        break;
                                }
                            }
                            break;

                        case "multiLevelType":
                            CheckFormat(table != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && table != null)
                                {
                                    // IsHybrid is a property of the whole table, so the last
                                    // multiLevelType read decides it for every list.
                                    table.IsHybrid = reader.Value.Equals("hybridMultilevel");
                                }
                            }
                            break;

                        case "tmpl":
                            CheckFormat(template != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && template != null)
                                {
                                    // The template id is usually hexadecimal text such as eight
                                    // hex digits; CalucNumber switches to base 16 as soon as a
                                    // non-digit appears.
                                    template.TemplateId = CalucNumber(reader.Value, true);
                                }
                            }
                            break;

                        case "lvl":
                            CheckFormat(template != null);
                            // Each lvl creates a level, but only one with an ilvl attribute joins
                            // the template. The ilvl number itself is validated and discarded, so
                            // levels keep their document order.
                            level = new RtfListLevel(template);
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "ilvl":
                                        CalucNumber(reader.Value, true);
                                        template.Add(level);
                                        break;

                                    case "tplc":
                                        break;
                                }
                            }
                            break;

                        case "start":
                            CheckFormat(level != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && level != null)
                                {
                                    // start is read with CalucNumber, so a start value written
                                    // only with digits is decimal.
                                    level.StartAt = CalucNumber(reader.Value, true);
                                }
                            }
                            break;

                        case "numFmt":
                            CheckFormat(level != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && level != null)
                                {
                                    // numFmt values are mapped by SetListType; unknown formats
                                    // become RtfListType.None.
                                    level.ListType = SetListType(reader.Value);
                                }
                            }
                            break;

                        case "lvlText":
                            CheckFormat(level != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && level != null)
                                {
                                    // The level text keeps its placeholders, such as "%1.",
                                    // unchanged.
                                    level.LevelText = reader.Value;
                                }
                            }
                            break;

                        case "lvlJc":
                            CheckFormat(level != null);
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val" && level != null)
                                {
                                    level.Alignment = SetHorizontalAlignment(reader.Value);
                                }
                            }
                            break;

                        case "pPr":
                            CheckFormat(level != null);
                            // Level paragraph properties go into the level's paragraph,
                            // level.OwnerDocument. The hanging indent that ReadParagraph stores in
                            // HasHorizontalGrid becomes the document-wide ListLevelIndent; the
                            // last positive value read wins.
                            ReadParagraph(reader, level.OwnerDocument, false);
                            if (level.OwnerDocument.HasHorizontalGrid > 0)
                            {
                                _doc.ListLevelIndent = level.OwnerDocument.HasHorizontalGrid;
                            }
                            break;

                        case "rPr":
                            CheckFormat(level != null);

                            if (level == null) break;
                            // Run properties of a level, such as the bullet font, are read into
                            // level.ShapeKey.
                            ReadStyleRunProperties(reader, level.ShapeKey);
                            break;

                        case "numPicBullet":
                            // Picture bullet definitions are skipped whole so their inner elements
                            // do not reach the cases above.
                            SkipElement(reader);
                            break;

                        case "num":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "numId":
                                        // numId keeps the id of the enclosing num, so the
                                        // abstractNumId child that follows binds to it.
                                        numId = CalucNumber(reader.Value, true);
                                        break;
                                }
                            }
                            break;

                        case "abstractNumId":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        int abstractId = CalucNumber(reader.Value, true);
                                        // The link is made only for a positive numId whose
                                        // abstract template was already read; abstractNum blocks
                                        // must come before the num entries that use them.
                                        if (numId > 0 && repository.ContainsKey(abstractId))
                                        {
                                            repository[abstractId].ShapeKey = numId;
                                        }
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    name = ReadWordLocalName(reader);
                    switch (name)
                    {
                        // Closing a level or template clears it, so level and template children
                        // found outside their parent fail CheckFormat.
                        case "lvl":
                            level = null;
                            break;

                        case "abstractNum":
                            template = null;
                            break;
                    }
                    break;
            }
        }
    }

    // read main document
    private void ReadMainDocument(XmlReader reader)
    {
        // Finds w:body and hands the reader to ReadSection with the main section. ReadSection
        // returns at the body's end tag, and this loop then runs on to the end of the part.
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (ReadWordLocalName(reader))
                {
                    case "document":
                        // The root must be at depth 0 or 1 and the body no deeper than 2; deeper
                        // nesting fails the load.
                        CheckFormat(reader.Depth <= 1);
                        break;

                    case "body":
                        CheckFormat(reader.Depth <= 2);
                        // read section
                        ReadSection(reader, _doc.MainSection);
                        break;
                }
            }
        }
    }

    // read headers and footers
    private void ReadHeaderFooter(RtfSection section, string entryName, string doc)
    {
        // Loads one header or footer part on demand. It resolves the reference id against the
        // current rels map and registers the part's own rels under its base name. It then points
        // _filenameOfMainContent at that name while the XML is read and resets it to "document"
        // afterwards. A target "header1.xml" gives the entry word\header1.xml, the base name
        // "header1" and the rels entry word/_rels/header1.xml.rels.
        string filename = string.Empty;      //_rels\.rels
        // Same selection as in GetPictureFromRelation: the key matching _filenameOfMainContent,
        // else the first non-empty key.
        foreach (string d in _dictRels.Keys)
        {
            if (!string.IsNullOrEmpty(d))
            {
                if (string.IsNullOrEmpty(filename) || d.ToLower().Equals(_filenameOfMainContent))
                {
                    filename = d;
                }
            }
        }
        Dictionary<string, string> rels = _dictRels[filename];
        // An id missing from the selected map throws KeyNotFoundException from the indexer.
        string target = rels[entryName];
        string res = @"word\" + target;
        string name = Path.GetFileNameWithoutExtension(res);

        using (Stream strm = GetEntryStream(_zip, string.Format("word/_rels/{0}.xml.rels", name)))
        {
            if (strm != null)
            {
                using (XmlReader read = XmlReader.Create(strm))
                {
                    ReadRelationshipElements(read, name);
                }

                // Switched only when the part has its own rels; otherwise ids inside the part keep
                // resolving against the document map.
                _filenameOfMainContent = name;
            }
        }

        // The part itself must exist. A null stream makes XmlReader.Create throw.
        using (Stream strm = GetEntryStream(_zip, res))
        {
            using (XmlReader read = XmlReader.Create(strm))
            {
                ReadHeaderFooter(read, section, doc);
            }
        }

        // Reset to "document" in every case, so body content after this reference resolves against
        // the main rels again.
        _filenameOfMainContent = "document";
    }

    // read headers and footers
    private void ReadHeaderFooter(XmlReader reader, RtfSection section, string kind)
    {
        // Fills the section's header or footer with the content of one part. The hdr or ftr root
        // element, not the kind argument, picks which one receives content. Content met before the
        // root is dropped because currentHeaderFooter is still null.
        RtfHeaderFooter currentHeaderFooter = null;
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                switch (ReadWordLocalName(reader))
                {
                    case "hdr":
                        currentHeaderFooter = section.Header;
                        break;
                    case "ftr":
                        currentHeaderFooter = section.Footer;
                        break;
                    // Structured document tags, for example page number blocks, are read whole and
                    // added as one item.
                    case "sdt":
                        RtfSdtContent content = ReadStructuredDocumentTag(reader, section);
                        if (content != null && currentHeaderFooter != null)
                        {
                            currentHeaderFooter.Add(content);
                        }
                        break;
                    default:
                        // Any other element goes through ReadBookmark. Elements it does not handle
                        // return null without consuming anything, so the loop still visits their
                        // children on the following reads.
                        RtfObject obj = ReadBookmark(reader, currentHeaderFooter);
                        if (obj is IDocumentContent && currentHeaderFooter != null)
                        {
                            currentHeaderFooter.Content.Add(obj);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Reads the children of w:tabs until its end tag and returns the left or start stop positions
    /// in points. Other stop kinds, such as center, right or decimal, are dropped.
    /// </summary>
    private float[] ReadTabStops(XmlReader reader)
    {
        List<float> tabstops = new List<float>();
        while (reader.Read())
        {
            switch (reader.NodeType)
            {

                case XmlNodeType.Element:
                    if (ReadWordLocalName(reader) == "tab")
                    {
                        string oper = string.Empty;
                        while (reader.MoveToNextAttribute())
                        {
                            switch (ReadWordLocalName(reader))
                            {
                                case "val":
                                    // val is stored before pos is checked, so a tab only counts
                                    // when val precedes pos among its attributes.
                                    oper = reader.Value.Trim().ToLower();
                                    break;

                                case "pos":
                                    // pos is in twips: pos="720" adds 36 points.
                                    float val = (float)(CalucDouble(reader.Value) / 20);
                                    if (oper.Equals("left") || oper.Equals("start"))
                                    {
                                        tabstops.Add(val);
                                    }
                                    break;
                            }
                        }
                    }
                    break;

                case XmlNodeType.EndElement:
                    if (ReadWordLocalName(reader) == "tabs")
                    {
                        return tabstops.ToArray();
                    }
                    break;
            }
        }
        // Reached only when the stream ends before the tabs end tag; the stops collected so far
        // are returned.
        return tabstops.ToArray();
    }

    /// <summary>
    /// Overload for callers that do not need the paragraph's jc alignment.
    /// </summary>
    private RtfSection ReadParagraph(XmlReader reader, RtfParagraph paragraph, bool forTableCell = false)
    {
        RtfHorizontalAlignment align;
        return ReadParagraph(reader, paragraph, forTableCell, out align);
    }
    // read content of a paragraph
    private RtfSection ReadParagraph(XmlReader reader, RtfParagraph paragraph, bool forTableCell, out RtfHorizontalAlignment alignment)
    {
        // Reads a pPr block into paragraph, reporting jc through the out parameter as Undefined
        // when absent. When the block holds sectPr and the paragraph belongs directly to a
        // section, that section receives the properties and a new RtfSection is returned so the
        // caller starts a new one. Otherwise returns null at the pPr end tag.
        alignment = RtfHorizontalAlignment.Undefined;
        // An empty <w:pPr/> has no end tag and nothing to read, so it returns at once.
        if (reader.IsEmptyElement) return null;

        // The pPr depth is the stop condition: the first end tag at or above it ends the block.
        int currentDepth = reader.Depth;

        RtfListText listText = null;
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        case "numPr":
                            // numPr creates the list marker immediately. ilvl and numId are
                            // normally empty elements, so the next end tag seen is numPr's own,
                            // where RefreshContent finalises the marker.
                            listText = new RtfListText(paragraph);
                            paragraph.Add(listText);
                            break;

                        case "ilvl":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val" && listText != null)
                                {
                                    // Stored exactly as written, zero-based in the file.
                                    listText.ListLevel = CalucInt32(reader.Value);
                                }
                            break;

                        case "numId":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val" && listText != null)
                                {
                                    listText.ListId = CalucInt32(reader.Value);
                                }
                            break;

                        case "spacing":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "before":
                                        // Spacing values are twips converted by CalucFloat, so
                                        // before="240" gives 12 points and line="276" gives 13.8.
                                        paragraph.SpacesBefore = CalucFloat(reader.Value);
                                        break;
                                    case "after":
                                        paragraph.SpacesAfter = CalucFloat(reader.Value);
                                        break;
                                    case "line":
                                        paragraph.SpaceBetweenLines = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            break;

                        case "pStyle":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // The style is found by its styleId. Only a paragraph style is
                                    // applied, and its paragraph font becomes the document's
                                    // current font, which later runs without rFonts or sz fall
                                    // back to.
                                    RtfStyle style = _doc._styles._colStyles[reader.Value];
                                    if (style is RtfParagraphStyle)
                                    {
                                        paragraph.Style = (RtfParagraphStyle)style;
                                        _doc.SetFont(paragraph.Style.Paragraph.Font, false);
                                    }
                                }
                            }
                            break;

                        case "jc":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    alignment = SetHorizontalAlignment(reader.Value);
                                }
                            }
                            break;

                        case "tabs":
                            // ReadTabStops consumes the reader up to the tabs end tag.
                            paragraph.TabIndents = ReadTabStops(reader);
                            break;

                        case "ind":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "leftChars":
                                        // leftChars is an integer count, while left and right are
                                        // twips converted by CalucFloat, for example 720 becomes
                                        // 36.
                                        paragraph.LeftChars = CalucInt32(reader.Value);
                                        break;
                                    case "left":
                                        paragraph.LeftIndent = CalucFloat(reader.Value);
                                        break;
                                    case "right":
                                        paragraph.RightIndent = CalucFloat(reader.Value);
                                        break;
                                    case "hanging":
                                        // The hanging indent in points is kept in
                                        // HasHorizontalGrid; ReadListTable reads it from there for
                                        // list levels.
                                        paragraph.HasHorizontalGrid = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            break;

                        case "sectPr":
                            // Only a paragraph owned directly by a section can start a new
                            // section. In a cell, shape or header the sectPr is passed over and
                            // its children are visited by this loop.
                            RtfSection section = paragraph.Owner as RtfSection;
                            if (section != null)
                            {
                                ReadSectionProperties(reader, section);
                                // Returns while the reader is still inside pPr. The rest of the
                                // paragraph is then read by the caller's loop, which attaches
                                // later content to the new section.
                                return new RtfSection(((RtfObject)paragraph).OwnerDocument.MainSection);
                            }
                            break;

                        case "rPr":
                            RtfString stringFormat = new RtfString(paragraph);
                            ReadStyleRunProperties(reader, stringFormat);
                            // The paragraph mark's font and color replace the paragraph's only
                            // when they differ. The built font always has a family and size
                            // because ReadStyleRunProperties falls back to the current font.
                            if (!stringFormat.Font.Equals(paragraph.Font))
                            {
                                paragraph.Font = stringFormat.Font;
                            }
                            if (!stringFormat.ForeColor.Equals(paragraph.ForeColor))
                            {
                                paragraph.ForeColor = stringFormat.ForeColor;
                            }
                            break;

                        default:
                            break;
                    }

                    break;

                case XmlNodeType.EndElement:
                    // Any end tag inside pPr finalises a pending list marker, normally the numPr
                    // end.
                    if (listText != null)
                    {
                        listText.RefreshContent(_doc, forTableCell);
                        listText = null;
                    }
                    if (reader.Depth <= currentDepth)
                    {
                        return null;
                    }
                    break;
            }
        }

        return null;
    }

    // read characters and breaks
    private RtfObject ReadParagraphContent(XmlReader reader, RtfObject obj, bool forTableCell = false)
    {
        // Reads a w:p element into a new RtfParagraph owned by obj. pPr goes through
        // ReadParagraph; runs, hyperlinks, bookmarks, tables, pictures and drawings go through
        // ReadBookmark. At the paragraph's end tag it applies the collected alignment, also
        // merging it into a parent cell, and pushes a paragraph-level lang onto every string.
        // Returns a new RtfSection instead when pPr carries sectPr for a section.
        int currentDepth = reader.Depth;

        RtfParagraph paragraph = new RtfParagraph(obj);
        // An empty <w:p/> has no end tag to stop at, so an empty paragraph is returned without
        // reading on.
        if (reader.IsEmptyElement) return paragraph;

        // The defaults come from the document's current culture and alignment; the jc of a table
        // or row updates the latter. A pPr block replaces the alignment with its own jc, or with
        // Undefined when it has none.
        CultureInfo culture = _doc.CurrentCulture;
        RtfHorizontalAlignment alignment = _doc.CurrentAlignment;

        RtfListText listText = null;
        while (reader.Read())
        {
            // A numPr outside pPr is handled before the node-type switch because both its start
            // tag and its end tag matter: the start creates a list marker and the end finalises
            // it.
            if (ReadWordLocalName(reader) == "numPr")
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    listText = new RtfListText(paragraph);
                    paragraph.Add(listText);
                    continue;
                }
                else
                {
                    listText.RefreshContent(_doc, false);
                    listText = null;
                    continue;
                }
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        // The sdt wrapper itself is ignored, and its children are read by this
                        // loop as if they belonged to the paragraph directly.
                        case "sdt":
                            break;

                        case "pPr":
                            RtfSection newSection = ReadParagraph(reader, paragraph, forTableCell, out alignment);
                            // A section returned from pPr ends the paragraph early; the caller
                            // continues reading the paragraph's remaining nodes.
                            if (newSection != null)
                            {
                                return newSection;
                            }
                            break;

                        case "shd":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "color":
                                        CalucColor(reader.Value, 255);
                                        break;

                                    case "after":
                                        paragraph.BackFilling = CalucColor(reader.Value, 255);
                                        break;
                                }
                            }
                            break;

                        case "rPr":
                            RtfString stringFormat = new RtfString(paragraph);
                            ReadStyleRunProperties(reader, stringFormat);
                            // Run properties placed directly in the paragraph contribute only
                            // their background, which is the last of the shd fill or the highlight
                            // color.
                            paragraph.BackFilling = stringFormat.BackColor;
                            break;

                        case "lang":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // GetCultureInfo throws for an unknown name, and this handler
                                    // does not catch it.
                                    culture = CultureInfo.GetCultureInfo(reader.Value);
                                }
                            break;

                        case "jc":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    alignment = SetHorizontalAlignment(reader.Value);
                                }
                            break;

                        case "ilvl":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // Level numbers read here are stored one higher than in
                                    // ReadParagraph, so val 0 becomes 1.
                                    listText.ListLevel = CalucInt32(reader.Value) + 1;
                                }
                            break;

                        case "numId":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    listText.ListId = CalucInt32(reader.Value);
                                }
                            break;

                        case "oMath":
                            // Math (oMath) blocks are skipped whole, so their inner runs add no
                            // text.
                            SkipElement(reader);
                            break;

                        default:
                            // Drawing canvases go to the paragraph's owner when it implements
                            // IFieldContent and are dropped otherwise. An RtfParagraphContent,
                            // which a field run produces, is flattened into the paragraph item by
                            // item. Other paragraph content is added as it is.
                            RtfObject child = ReadBookmark(reader, paragraph);
                            if (child != null)
                            {
                                if (child is RtfDrawingCanvas)
                                {
                                    IFieldContent parent = paragraph.Owner as IFieldContent;
                                    if (parent == null) break;

                                    parent.Add(child);
                                }
                                else if (child is RtfParagraphContent)
                                {
                                    foreach (RtfObject item in (RtfParagraphContent)child)
                                    {
                                        paragraph.Add(item);
                                    }
                                }
                                else if (child is IParagraphContent)
                                {
                                    paragraph.Add(child);
                                }
                            }
                            break;
                    }

                    break;

                case XmlNodeType.EndElement:
                    // The paragraph's own end tag is the first end tag at or above its depth,
                    // because nested readers consume their elements.
                    if (reader.Depth <= currentDepth)
                    {
                        if (alignment != RtfHorizontalAlignment.Undefined)
                        {
                            paragraph.Alignment = alignment;
                            // When the paragraph sits in a cell, its alignment replaces the cell's
                            // horizontal part while UnionAlignment keeps the vertical part;
                            // MiddleLeft with Center gives MiddleCenter.
                            RtfCell parentCell = paragraph.Owner as RtfCell;
                            if (parentCell != null)
                            {
                                // if alignment for text is DEFINED, we need OVERRIDE cell alignment.
                                parentCell.Alignment = UnionAlignment(parentCell.Alignment, alignment);
                            }
                        }

                        // A paragraph-level lang that differs from the document culture is applied
                        // to every string directly in Content, replacing cultures set by the runs'
                        // own lang.
                        if (culture != _doc.CurrentCulture)
                        {
                            foreach (object item in paragraph.Content)
                            {
                                if (item is RtfString)
                                {
                                    ((RtfString)item).Culture = culture;
                                }
                            }
                        }
                        return paragraph;
                    }
                    break;
            }
        }

        // Running out of nodes before the paragraph's end tag means the XML was cut short.
        CheckFormat(false);
        return null;
    }

    // read text properties such as fonts and fore colors
    private void ReadStyleRunProperties(XmlReader reader, RtfString stringFormat)
    {
        // Collects rPr children into stringFormat and builds its Font when the rPr end tag is
        // reached. Colors, underline, scripts, culture and background are set as they are read. An
        // empty <w:rPr/> returns at once and leaves the string's font untouched.
        if (reader.IsEmptyElement) return;

        // The rPr depth is the stop condition; the first end tag at or above it finishes the
        // block.
        int currentDepth = reader.Depth;

        string familyName = string.Empty;
        float emSize = 0;
        bool isBold = false;
        bool isItalic = false;
        bool isStrikeOut = false;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        case "rFonts":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    // ascii always wins. hAnsi and eastAsia are used only when no
                                    // family has been taken yet, so the first of them in attribute
                                    // order fills in when ascii is missing.
                                    case "ascii":
                                        familyName = reader.Value;
                                        break;
                                    case "hAnsi":
                                        if (!string.IsNullOrEmpty(familyName)) break;
                                        familyName = reader.Value;
                                        break;
                                    case "eastAsia":
                                        if (!string.IsNullOrEmpty(familyName)) break;
                                        familyName = reader.Value;
                                        break;
                                    case "hint":
                                        // The hint attribute marks the run as East Asian only when
                                        // its value is exactly "eastAsia".
                                        stringFormat.IsEastAsia = (reader.Value.Equals("eastAsia"));
                                        break;
                                }
                            }
                            break;

                        case "sz":   // half-point values
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    emSize = CalucInt32(reader.Value) / 2f;
                                }
                            }
                            break;

                        case "szCs":   // half-point values
                            while (reader.MoveToNextAttribute())
                            {
                                // szCs counts only while no size is set, so a block with just szCs
                                // 22 gives 11 pt. An sz that comes after it still overwrites that
                                // value.
                                if (ReadWordLocalName(reader) == "val" && emSize == 0)
                                {
                                    emSize = CalucInt32(reader.Value) / 2f;
                                }
                            }
                            break;

                        case "bCs":
                        case "b":
                            // b and bCs share one flag, so the later of the two decides;
                            // ReadOnOffValue treats a missing val as on.
                            isBold = ReadOnOffValue(reader);
                            break;

                        case "iCs":
                        case "i":
                            isItalic = ReadOnOffValue(reader);
                            break;

                        case "strike":
                            isStrikeOut = ReadOnOffValue(reader);
                            break;

                        case "u":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // Unknown underline names become None through
                                    // SetUnderlineStyle.
                                    stringFormat.Underline = SetUnderlineStyle(reader.Value);
                                }
                            break;

                        // Only subscript and superscript set a flag; "baseline" leaves both as
                        // they were.
                        case "vertAlign":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    switch (reader.Value.Trim().ToLower())
                                    {
                                        case "subscript":
                                            stringFormat.Subscript = true;
                                            break;
                                        case "superscript":
                                            stringFormat.Superscript = true;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            break;

                        case "spacing":   // character spanning
                            if (string.IsNullOrEmpty(reader.Value)) continue;

                            stringFormat.Expand = CalucInt32(reader.Value) / 20f;
                            break;
                        case "vanish":
                            // Hidden text is kept but given a fully transparent white fore color.
                            stringFormat.ForeColor = Color.FromArgb(0, 255, 255, 255);
                            break;
                        // The color comes from six hex digits; "auto" and other values give
                        // transparent white through CalucColor.
                        case "color":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    stringFormat.ForeColor = CalucColor(reader.Value, 255);
                                }
                            break;

                        // Only fill is used as the run background; the shading pattern and its
                        // color are read past.
                        case "shd":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                    case "color":
                                        break;

                                    case "fill":
                                        stringFormat.BackColor = CalucColor(reader.Value, 255);
                                        break;
                                }
                            }
                            break;

                        case "lang":
                            // "x-none" marks no language and is skipped, and a name GetCultureInfo
                            // rejects is ignored, leaving the culture unchanged.
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val" && !reader.Value.Equals("x-none"))
                                {
                                    try
                                    {
                                        stringFormat.Culture = CultureInfo.GetCultureInfo(reader.Value);
                                    }
                                    catch
                                    { }
                                }
                            break;

                        case "highlight":
                            while (reader.MoveToNextAttribute())
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    // Highlight uses the named-color overload: "yellow" gives
                                    // opaque yellow, and names outside its short list give
                                    // transparent white.
                                    stringFormat.BackColor = CalucColor(reader.Value);
                                }
                            break;

                        default:
                            break;
                    }

                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        // Bold, italic and strikeout combine into one style, so a run marked with
                        // both b and i gets Bold | Italic.
                        FontStyle style = FontStyle.Regular;
                        if (isBold)
                        {
                            style |= FontStyle.Bold;
                        }
                        if (isItalic)
                        {
                            style |= FontStyle.Italic;
                        }
                        if (isStrikeOut)
                        {
                            style |= FontStyle.Strikeout;
                        }

                        // A missing family falls back to the default ascii font from styles.xml,
                        // then to the current font's name.
                        if (string.IsNullOrEmpty(familyName))
                        {
                            familyName = string.IsNullOrEmpty(_fileName) ? _doc.CurrentFont.Name : _fileName;
                        }
                        // A missing size falls back to the current font's size, or 12 when there
                        // is no current font.
                        if (emSize == 0)
                        {
                            emSize = (_doc.CurrentFont != null) ? _doc.CurrentFont.Size : 12f;
                        }
                        stringFormat.Font = new Font(familyName, emSize, style);
                        return;
                    }
                    break;
            }
        }
        // The stream ended before the rPr end tag.
        CheckFormat(false);
    }

    // read text and line breaks
    private RtfObject ReadString(XmlReader reader, RtfObject obj)
    {
        // Reads a w:r into an RtfString, gathering text, tabs and a symbol into sb and formatting
        // from rPr. It also assembles complex fields: fldChar begin, instrText, separate and end
        // build an RtfField and the strings around it into an RtfParagraphContent. A page break,
        // picture, drawing or embedded object ends the run early and is returned instead of text.
        int currentDepth = reader.Depth;

        // A fresh string and buffer are used for each call; a field swaps in a new RtfString after
        // the field so later text is formatted separately.
        RtfString stringFormat = new RtfString(obj);
        StringBuilder sb = new StringBuilder();
        bool isLineBreak = false;

        RtfInnerContent content = null;
        // The nearest ITocHolder ancestor holds a field that spans runs. fldChar separate and end
        // move its ShapeKey state to Sext2 and Sext3.
        ITocHolder group = (ITocHolder)obj.FindAncestor(typeof(ITocHolder));
        RtfField tocField = (group != null) ? group.TocField : null;
        // isInstructField is true between fldChar begin and separate, and isInstrText from the
        // first instrText until fldChar end. While isInstrText is set, this method keeps reading
        // past its run into the following runs.
        bool isInstructField = false;
        bool isInstrText = false;

        // A w:sym contributes one character in its own font, appended after the run's text.
        string symbolFontFamily = string.Empty;
        int symbolChar = -1;
        // startIndex is set by xml:space="preserve" on t or instrText; it keeps spaces and is
        // passed on to ConvertSmartQuotes.
        bool startIndex = false;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        case "r": //a element of run
                            // Reached for the runs that follow when a field keeps this method
                            // reading past its own run; each new run starts with an empty buffer.
                            sb.Remove(0, sb.Length);
                            break;

                        case "rPr":
                            // Formatting read here applies to the whole run, including any text
                            // gathered before the rPr.
                            ReadStyleRunProperties(reader, stringFormat);
                            break;

                        case "hyperlink":
                            // Hyperlinks are reached only while a field keeps this method reading
                            // past its run. With a field active, the link is appended to the
                            // collected content and returned at once.
                            if (tocField == null) break;

                            RtfHyperlink link = ReadHyperlink(reader, content);
                            content.Add(link);
                            return content;

                        case "br":
                            // A br without type="page" marks a line break that is emitted when the
                            // run ends. A page break returns immediately.
                            isLineBreak = true;

                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "type" && reader.Value == "page")
                                {
                                    return new RtfPageBreak(obj);
                                }
                            }
                            break;

                        case "tab":
                            sb.Append('\t');
                            break;

                        case "sym":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "font":
                                        symbolFontFamily = reader.Value;
                                        break;

                                    case "char":
                                        // The symbol code is hexadecimal, so char="F0B7" gives
                                        // 61623.
                                        symbolChar = CalucInt32(reader.Value, 16);
                                        break;
                                }
                            }
                            break;

                        case "t":
                            while (reader.MoveToNextAttribute())
                                if (ReadLocalNameStrippingPrefixes(reader, new string[] { "xml" }) == "space" && reader.Value.ToLower().Equals("preserve"))
                                {
                                    // Once seen, preserve stays in force for the rest of this
                                    // call.
                                    startIndex = true;
                                }
                            break;

                        case "fldChar":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "fldCharType")
                                {
                                    switch (reader.Value)
                                    {
                                        case "begin":
                                            isInstructField = true;
                                            break;

                                        // separate ends the instruction part, and later text is
                                        // the field's displayed result.
                                        case "separate":
                                            if (tocField != null)
                                            {
                                                tocField.ShapeKey = SextState.Sext2;
                                            }
                                            isInstructField = false;
                                            break;

                                        // end clears isInstrText so that the run containing it can
                                        // return the assembled content.
                                        case "end":
                                            if (tocField != null)
                                            {
                                                tocField.ShapeKey = SextState.Sext3;
                                            }
                                            isInstrText = false;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                            break;

                        case "instrText":
                            isInstrText = true;
                            while (reader.MoveToNextAttribute())
                                if (ReadLocalNameStrippingPrefixes(reader, new string[] { "xml" }) == "space" && reader.Value.ToLower().Equals("preserve"))
                                {
                                    startIndex = true;
                                }
                            break;

                        case "pict":
                            // The picture or canvas replaces the run's text, and the reader is
                            // left at the pict end tag inside the run.
                            return ParseShapeImage(reader, obj, false);

                        case "drawing":
                        case "mc:AlternateContent":
                            // After a drawing, the reader is advanced until it leaves the run, so
                            // the caller resumes after the run's end tag.
                            RtfDrawingCanvas canvas = ReadDrawingShape(reader, obj);
                            do
                            {
                                reader.Read();
                            } while (reader.Depth > currentDepth);
                            return canvas;

                        case "object":
                            // A null result means the object held nothing to show, and the run
                            // keeps being read.
                            RtfObject embedded = ParseEmbeddedObject(reader, obj);
                            if (embedded != null)
                            {
                                return embedded;
                            }
                            break;

                        default:
                            break;
                    }
                    break;

                case XmlNodeType.SignificantWhitespace:
                    // Unless preserve was seen, one space already at the end of the buffer is
                    // removed before the whitespace is added, so "a " followed by " " gives "a ".
                    if (!startIndex && sb.Length > 0 && sb[sb.Length - 1] == ' ')
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                    sb.Append(RtfString.ConvertSmartQuotes(reader.Value, true));
                    break;

                case XmlNodeType.Text:
                    // In instruction mode the first word picks the field type. For example, " PAGE
                    // \* MERGEFORMAT " gives PAGE and an RtfPageField. An unknown instruction
                    // clears tocField, and its text falls through to the buffer.
                    if (isInstructField && isInstrText)
                    {
                        string instr = string.Empty;
                        string[] words = reader.Value.Trim().Split(' ');
                        instr = words[0];
                        switch (instr)
                        {
                            case "AUTONUM":
                                tocField = new RtfNumField(obj);
                                break;
                            case "SEQ":
                                tocField = new RtfSequenceField(obj);
                                break;
                            case "PAGE":
                                tocField = new RtfPageField(obj);
                                break;
                            case "NUMPAGES":
                                tocField = new RtfNumPagesField(obj);
                                break;
                            case "DATE":
                                tocField = new RtfDateField(obj);
                                break;
                            case "TIME":
                                tocField = new RtfPageField(obj);
                                break;
                            case "FILENAME":
                                tocField = new RtfFileNameField(obj);
                                break;
                            case "PAGEREF":
                                tocField = new RtfPageRefField(obj);
                                break;
                            case "TOC":
                                tocField = new RtfTocField(obj);
                                if (group != null)
                                {
                                    // A TOC field is also stored on the holder, so later runs and
                                    // hyperlinks of the same table of contents find it through
                                    // FindAncestor.
                                    group.TocField = ((RtfTocField)tocField);
                                }
                                break;
                            default:
                                tocField = null;
                                break;
                        }

                        if (tocField != null)
                        {
                            // Fields that accept arguments load them from all words of the
                            // instruction, including the field name itself.
                            if (tocField is IResolvable)
                            {
                                ((IResolvable)tocField).LoadFromArray(words);
                            }
                            tocField.ShapeKey = SextState.Sext1;
                            // Text gathered before the field becomes its own string in content,
                            // ahead of the field.
                            content = new RtfParagraphContent(obj);
                            if (sb.Length > 0)
                            {
                                stringFormat.Text = sb.ToString();
                                sb.Remove(0, sb.Length);
                                content.Add(stringFormat);
                            }
                            // The field's paragraph takes the run's font and color so that the
                            // generated text matches the run.
                            if (tocField.ParagraphOwner != null)
                            {
                                tocField.ParagraphOwner.Font = stringFormat.Font;
                                tocField.ParagraphOwner.ForeColor = stringFormat.ForeColor;
                            }
                            content.Add(tocField);
                            // A fresh string receives the text that follows. The break skips
                            // appending the instruction text itself.
                            stringFormat = new RtfString(obj);
                            break;
                        }
                    }
                    sb.Append(RtfString.ConvertSmartQuotes(reader.Value, startIndex));
                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        // A run that finished a field returns the assembled content. While an
                        // instruction is still open, no value is returned and the loop continues
                        // into the next run.
                        if (content != null && !isInstrText) return content;

                        // The symbol uses its own family but keeps the run's size and style.
                        if (symbolChar >= 0)
                        {
                            if (!string.IsNullOrEmpty(symbolFontFamily))
                            {
                                Font font = stringFormat.Font;
                                stringFormat.Font = new Font(symbolFontFamily, font.Size, font.Style);
                            }
                            sb.Append((char)symbolChar);
                        }

                        stringFormat.Text = sb.ToString();
                        if (isLineBreak)
                        {
                            // A run holding only a br returns a line break. With text, the break
                            // is added to the owning paragraph first, so it lands before the text
                            // the caller adds next.
                            if (sb.Length == 0)
                            {
                                return new RtfLineBreak(obj);
                            }
                            (obj as RtfParagraph)?.Content.Add(new RtfLineBreak(obj));
                        }

                        if (isInstructField || isInstrText)
                        {
                            // Inside an open field, only text gathered in instruction mode is
                            // added to the field content.
                            if (content != null && isInstructField && stringFormat.Text.Length > 0)
                            {
                                content.Add(stringFormat);
                            }
                        }
                        else
                        {
                            return stringFormat;
                        }
                    }
                    break;
            }
        }
        // The stream ended inside a run.
        CheckFormat(false);
        return null;
    }

    // read hyperlink
    private RtfHyperlink ReadHyperlink(XmlReader reader, RtfObject obj)
    {
        // Reads the hyperlink's attributes, then reads its content as if it were a paragraph and
        // moves that paragraph's children, fore color and back filling onto the link. anchor gives
        // an in-document target; an r:id resolves through the current rels map and overrides it.
        string id = string.Empty;

        RtfHyperlink hyperlink = new RtfHyperlink(obj);
        while (reader.MoveToNextAttribute())
        {
            // Both the w and r prefixes are stripped, so w:anchor, w:history and r:id reach the
            // cases below.
            switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "w", "r" }))
            {
                case "anchor":
                    hyperlink.Target = reader.Value;
                    break;

                case "history":
                    hyperlink.OwnerDocument = (CalucInt32(reader.Value) == 1);
                    break;

                case "id":
                    id = reader.Value;
                    break;
            }
        }

        if (!string.IsNullOrEmpty(id))
        {
            string image = string.Empty;
            // Same key selection as in GetPictureFromRelation, so a link in a header resolves
            // against that header's rels.
            foreach (string doc in _dictRels.Keys)
            {
                if (!string.IsNullOrEmpty(doc))
                {
                    if (string.IsNullOrEmpty(image) || doc.ToLower().Equals(_filenameOfMainContent))
                    {
                        image = doc;
                    }
                }
            }
            Dictionary<string, string> rels = _dictRels[image];
            // The relationship target, typically an external address, replaces any anchor; an
            // unknown id throws KeyNotFoundException.
            hyperlink.Target = rels[id];
        }

        // ReadParagraphContent records the hyperlink's depth, so it stops at the hyperlink's own
        // end tag.
        RtfParagraph paragraph = ReadParagraphContent(reader, obj, false) as RtfParagraph;
        if (paragraph != null)
        {
            hyperlink.ForeColor = paragraph.ForeColor;
            hyperlink.BackColor = paragraph.BackFilling;
            foreach (RtfObject child in paragraph.Content)
            {
                hyperlink.Content.Add(child);
            }
        }
        return hyperlink;
    }

    // read table
    private RtfTable ReadTable(XmlReader reader, RtfObject obj)
    {
        // Reads w:tbl. tblPr gives width, indent, alignment, style, borders and cell margins,
        // tblGrid column widths go into table.ShapeKey, and each w:tr is read by ReadTableRow. At
        // the table's end the spans collected in _rowSpans are applied as merges, and the grid
        // widths fill cells that have no width.
        string name = ReadWordLocalName(reader);
        if (!name.Equals("tbl")) return null;

        RtfTable table = new RtfTable(obj);
        // _rowSpans holds the spans of the table being read. A nested table read from inside a
        // cell gets its own map, and the outer table's map is restored when it ends.
        Dictionary<RtfCell, long> outerSpans = _rowSpans;
        _rowSpans = new Dictionary<RtfCell, long>();

        bool isTblPr = false;
        bool isTblCellMar = false;
        RtfHorizontalAlignment curJust = RtfHorizontalAlignment.Undefined;

        while (reader.Read())
        {
            name = ReadWordLocalName(reader);
            switch (name)
            {
                // tblPr and tblCellMar only toggle flags at their start and end tags; their
                // children are handled by the second switch.
                case "tblPr":
                    isTblPr = reader.NodeType == XmlNodeType.Element;
                    continue;

                case "tblCellMar":
                    isTblCellMar = isTblPr ? reader.NodeType == XmlNodeType.Element : false;
                    continue;

                case "tblGrid":
                    continue;

                default:
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            break;
                        case XmlNodeType.EndElement:
                            // Nested tables are consumed by ReadTableCell through ReadBookmark, so
                            // the first tbl end tag seen here is this table's own.
                            if (name.Equals("tbl"))
                            {
                                // Spans are applied only now, when every row exists. A gridSpan 2
                                // stored as (1 << 32) | 2 gives ApplyMerge(1, 2), and a restart
                                // grown over three rows gives (3 << 32) | 1 and ApplyMerge(3, 1).
                                foreach (RtfCell spanCell in _rowSpans.Keys)
                                {
                                    long span = _rowSpans[spanCell];
                                    // Cells already merged into another cell are skipped, so a
                                    // covered cell does not start a merge of its own.
                                    if (!spanCell.IsMerged)
                                    {
                                        int rowSpan = (int)(span >> 32);
                                        int columnSpan = (int)(span & 0xfffff);
                                        if (rowSpan > 1 || columnSpan > 1)
                                        {
                                            spanCell.ApplyMerge(rowSpan, columnSpan, true);
                                        }
                                    }
                                }
                                // Grid widths are copied by column index into the first row that
                                // has visible, unmerged cells without a width, and then the loop
                                // stops. With a grid of 100 and 200 and a first row of two
                                // width-less cells, both cells take those widths.
                                if (table.ShapeKey.Count > 0)
                                {
                                    int assigned = 0;
                                    for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                                    {
                                        for (int columnIndex = 0; columnIndex < table.ShapeKey.Count; columnIndex++)
                                        {
                                            RtfCell gridCell = table[rowIndex, columnIndex];
                                            if (gridCell != null && gridCell.IsVisible && gridCell.Merge == 0 && gridCell.Width == 0f)
                                            {
                                                gridCell.Width = table.ShapeKey[columnIndex];
                                                assigned++;
                                            }
                                        }
                                        if (assigned > 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // The outer table's span map is restored before returning, so a
                                // nested table does not disturb the spans of the cell that
                                // contains it.
                                _rowSpans = outerSpans;
                                return table;
                            }
                            continue;
                        default:
                            continue;
                    }
                    break;
            }

            switch (name)
            {
                case "tblBorders":   // render four borders and two gridlines of a table
                    // Borders count only inside tblPr; ReadTableBorders reads up to the tblBorders
                    // end tag.
                    if (!isTblPr) continue;
                    ReadTableBorders(reader, table);
                    break;

                case "tblW":
                    while (reader.MoveToNextAttribute())
                    {
                        switch (ReadWordLocalName(reader))
                        {
                            case "w":
                                // The width goes through CalucFloat, so w="5000" gives 250; a
                                // later type="auto" resets it to 0.
                                table.OwnerDocument = CalucFloat(reader.Value);
                                break;
                            case "type":
                                if (reader.Value.Equals("auto"))
                                {
                                    table.OwnerDocument = 0f;
                                }
                                break;
                        }
                    }
                    break;

                case "tblInd":   // indents from margin
                    while (reader.MoveToNextAttribute())
                    {
                        switch (ReadWordLocalName(reader))
                        {
                            case "w":
                                // The indent is kept as the raw number from the file without unit
                                // conversion, so w="108" stays 108.
                                table.HasRightBorder = (float)CalucDouble(reader.Value);
                                break;
                            case "type":
                                if (reader.Value.Equals("auto"))
                                {
                                    table.HasRightBorder = 0f;
                                }
                                break;
                        }
                    }
                    break;

                case "left":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "w" && isTblCellMar)
                        {
                            // Inside tblCellMar, left and right set the document's LeftIndent and
                            // RightIndent as raw numbers, not values on this table.
                            _doc.LeftIndent = (float)CalucDouble(reader.Value);
                        }
                    }
                    break;

                case "right":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "w" && isTblCellMar)
                        {
                            _doc.RightIndent = (float)CalucDouble(reader.Value);
                        }
                    }
                    break;

                case "jc":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "val")
                        {
                            // jc also updates _doc.CurrentAlignment, which paragraphs read later
                            // take as their starting alignment.
                            _doc.CurrentAlignment = SetHorizontalAlignment(reader.Value);
                            table.Alignment = UnionAlignment(table.Alignment, _doc.CurrentAlignment);
                        }
                    }
                    break;

                case "tblStyle":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "val")
                        {
                            // The as cast leaves the style null when the id names a style that is
                            // not a table style.
                            table.Style = _doc._styles._colStyles[reader.Value] as RtfTableStyle;
                        }
                    }
                    break;

                case "gridCol":   // in bundle
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "w")
                        {
                            // Each gridCol is one grid column width in points, so w="2880" adds
                            // 144.
                            table.ShapeKey.Add(CalucFloat(reader.Value));
                        }
                    }
                    break;

                case "tr":
                    // The table's justification is not passed on; the row reads its own jc.
                    RtfRow row = ReadTableRow(reader, table, curJust);
                    if (row == null) continue;
                    table.Rows.Add(row);
                    break;

                default:
                    break;
            }
        }
        // The stream ended inside the table.
        CheckFormat(false);
        return null;
    }
    // read table row
    private RtfRow ReadTableRow(XmlReader reader, RtfTable parent, RtfHorizontalAlignment tableAligment = RtfHorizontalAlignment.Undefined)
    {
        // Reads w:tr into a row. The cell margins in tblPrEx give top and bottom cell spacing,
        // trHeight gives the height, jc is merged into the row alignment, and each w:tc is read by
        // ReadTableCell. Returns null when the reader is not on a tr.
        string name = ReadWordLocalName(reader);
        if (!name.Equals("tr")) return null;

        RtfRow row = new RtfRow(parent.Rows);
        bool isTblPrEx = false;
        bool isTblCellMar = false;

        while (reader.Read())
        {
            name = ReadWordLocalName(reader);
            switch (name)
            {
                // tblPrEx and its tblCellMar only toggle flags; the top and bottom cases below
                // apply only inside both.
                case "tblPrEx":
                    isTblPrEx = reader.NodeType == XmlNodeType.Element;
                    continue;

                case "tblCellMar":
                    isTblCellMar = isTblPrEx ? reader.NodeType == XmlNodeType.Element : false;
                    continue;

                // The trPr wrapper is passed over, and its children such as trHeight and jc are
                // handled below.
                case "trPr":
                    continue;

                default:
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            break;
                        case XmlNodeType.EndElement:
                            // The row ends at the first tr end tag, because nested tables inside
                            // cells are consumed by ReadTableCell.
                            if (name.Equals("tr"))
                            {
                                return row;
                            }
                            continue;
                        default:
                            continue;
                    }
                    break;
            }

            switch (name)   //The element is start.
            {
                case "top":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "w" && isTblCellMar)
                        {
                            // Cell spacing keeps the raw number from the file, for example w="55"
                            // stays 55.
                            row.TopCellSpacing = (float)CalucDouble(reader.Value);
                        }
                    }
                    break;

                case "bottom":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "w" && isTblCellMar)
                        {
                            row.BottomCellSpacing = (float)CalucDouble(reader.Value);
                        }
                    }
                    break;

                case "trHeight":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            // Row height in twips converted to points, so val="360" gives 18.
                            row.Height = CalucFloat(reader.Value);
                        }
                    break;

                case "jc":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            // Like the table's jc, this also changes the document's current
                            // alignment, which later paragraphs start from.
                            _doc.CurrentAlignment = SetHorizontalAlignment(reader.Value);
                            row.Alignment = UnionAlignment(row.Alignment, _doc.CurrentAlignment);
                        }
                    break;

                case "tc":
                    RtfCell cell = ReadTableCell(reader, row);
                    if (cell == null) continue;
                    row.Cells.Add(cell);
                    break;

                default:
                    break;
            }
        }
        // The stream ended inside the row.
        CheckFormat(false);
        return null;
    }
    // read table cell
    private RtfCell ReadTableCell(XmlReader reader, RtfRow row)
    {
        // Reads w:tc into a cell. tcPr supplies borders, margins, width, spans, vertical alignment
        // and shading, and block or inline children go through ReadBookmark into cell.Content.
        // Spans are only recorded in _rowSpans here; ReadTable applies them when the whole table
        // has been read.
        string name = ReadWordLocalName(reader);
        if (!name.Equals("tc")) return null;

        RtfCell cell = new RtfCell(row.Cells);

        bool isTcPr = false;
        while (reader.Read())
        {
            name = ReadWordLocalName(reader);
            switch (name)
            {
                // Properties below that check isTcPr count only while inside tcPr.
                case "tcPr":
                    isTcPr = reader.NodeType == XmlNodeType.Element;
                    continue;

                case "tblCellMar":
                    continue;

                case "tblGrid":
                    isTcPr = reader.NodeType == XmlNodeType.Element;
                    continue;

                default:
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            break;
                        case XmlNodeType.EndElement:
                            // The cell ends at the first tc end tag, because nested tables consume
                            // their own cells.
                            if (name.Equals("tc"))
                            {
                                return cell;
                            }
                            continue;
                        default:
                            continue;
                    }
                    break;
            }

            switch (name)   //The element is start.
            {
                case "tcBorders":
                    if (!isTcPr)
                        continue;
                    ReadTableBorders(reader, cell);
                    break;

                case "tcMar":
                    if (!isTcPr)
                        continue;
                    // Per-cell margins override the table style's defaults, in points: 108 becomes
                    // 5.4.
                    ReadTableCellMar(reader, cell);
                    break;

                case "tcW":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "w")
                        {
                            // The width is taken only inside tcPr, and w="1440" gives 72 points; a
                            // later type="auto" resets it to 0.
                            if (!isTcPr)
                                break;
                            cell.Width = CalucFloat(reader.Value);
                        }
                        else if (ReadWordLocalName(reader) == "type")
                        {
                            if (reader.Value.Equals("auto"))
                            {
                                cell.Width = 0;
                            }
                        }
                    break;

                case "gridSpan":

                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            int val = CalucInt32(reader.Value);
                            if (val > 0)
                            {
                                // gridSpan 3 is stored as (1 << 32) | 3, meaning one row by three
                                // columns. Dictionary.Add throws if the cell already has an entry,
                                // so gridSpan must come before vMerge, as it does in tcPr.
                                _rowSpans.Add(cell, 1L << 32 | val);
                            }
                        }
                    break;

                case "vMerge":
                    bool isRestart = false;
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            // A vMerge without val, or with any value other than "restart",
                            // continues the merge from the row above.
                            isRestart = reader.Value.Equals("restart");
                        }
                    if (isRestart)
                    {
                        // A restart on a cell that already has a gridSpan entry keeps that entry,
                        // which already has a row span of 1.
                        if (_rowSpans.ContainsKey(cell)) continue;

                        _rowSpans.Add(cell, 1L << 32 | 1L);
                    }
                    else
                    {
                        // A continuation finds the span entry that starts in the same grid column
                        // and whose start row plus current row span equals the row count of
                        // cell.OwnerDocument, then grows that row span by one. With a restart in
                        // row 0 and the count at 1, 0 + 1 matches and the span becomes 2; at count
                        // 2, 0 + 2 matches and it becomes 3.
                        int cellColumn = GetGridColumn(row.Cells, cell);
                        foreach (var pair in _rowSpans)
                        {
                            int rowIndex = pair.Key.Row.Index;
                            long longGvalue = pair.Value;
                            int gvalue1 = (int)(longGvalue >> 32);
                            if (rowIndex + gvalue1 == cell.OwnerDocument.Rows.Count && GetGridColumn(pair.Key.Row.Cells, pair.Key) == cellColumn)
                            {
                                int gvalue2 = (int)(longGvalue & 0xfffff);
                                // The column span in the low bits is carried over unchanged.
                                _rowSpans[pair.Key] = ((long)(gvalue1 + 1) << 32) | (long)gvalue2;
                                // The loop stops right after the update, so the enumerator is not
                                // advanced after the dictionary has changed.
                                break;
                            }
                        }
                    }
                    break;

                case "vAlign":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            switch (reader.Value.Trim().ToLower())
                            {
                                case "center":
                                    // vAlign replaces only the vertical part of the cell
                                    // alignment. TopRight with center gives MiddleRight, and any
                                    // left or unset value gives MiddleLeft; "top" matches no case
                                    // and leaves the alignment as it was.
                                    switch (cell.Alignment)
                                    {
                                        case ContentAlignment.TopCenter:
                                        case ContentAlignment.BottomCenter:
                                            cell.Alignment = ContentAlignment.MiddleCenter;
                                            break;
                                        case ContentAlignment.TopRight:
                                        case ContentAlignment.BottomRight:
                                            cell.Alignment = ContentAlignment.MiddleRight;
                                            break;
                                        default:
                                            cell.Alignment = ContentAlignment.MiddleLeft;
                                            break;
                                    }
                                    break;
                                case "bottom":
                                    switch (cell.Alignment)
                                    {
                                        case ContentAlignment.TopCenter:
                                        case ContentAlignment.MiddleCenter:
                                            cell.Alignment = ContentAlignment.BottomCenter;
                                            break;
                                        case ContentAlignment.TopRight:
                                        case ContentAlignment.MiddleRight:
                                            cell.Alignment = ContentAlignment.BottomRight;
                                            break;
                                        default:
                                            cell.Alignment = ContentAlignment.BottomLeft;
                                            break;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    break;

                case "shd":   // BackShading
                    while (reader.MoveToNextAttribute())
                        switch (ReadWordLocalName(reader))
                        {
                            case "val":
                            case "color":
                                break;

                            case "fill":
                                // The fill is six hex digits; "auto" gives transparent white.
                                cell.BackFilling = CalucColor(reader.Value, 255);
                                break;
                        }
                    break;

                case "hyperlink":
                case "tbl":
                case "pict":
                case "bookmarkStart":
                case "bookmarkEnd":
                case "p":
                case "r":
                    // ReadBookmark handles each name listed here, so cell content keeps its
                    // document order, including bookmark markers.
                    RtfObject obj = ReadBookmark(reader, cell);
                    cell.Content.Add(obj);
                    break;

                default:
                    break;
            }
        }
        CheckFormat(false);
        return null;
    }

    // read shape, group, xml-shape, vml-shape, image, etc.
    private RtfObject ReadBookmark(XmlReader reader, RtfObject obj)
    {
        // Dispatches on the element's name to the matching reader and returns its result, and
        // creates bookmark start and end markers itself. Any other element returns null without
        // moving the reader, so callers walk into its children on their next reads.
        switch (ReadWordLocalName(reader))
        {
            case "p":
                return ReadParagraphContent(reader, obj, false);
            case "pict":
                return ParseShapeImage(reader, obj, false);
            case "hyperlink":
                return ReadHyperlink(reader, obj);
            case "r":
                return ReadString(reader, obj);
            case "tbl":
                return ReadTable(reader, obj);
            case "drawing":
                return ReadDrawingShape(reader, obj);
            case "bookmarkStart":
                // The bookmark id is kept in OwnerDocument; bookmarkEnd uses it to find its start.
                RtfBookmarkStart start = new RtfBookmarkStart(obj);
                while (reader.MoveToNextAttribute())
                {
                    switch (ReadWordLocalName(reader))
                    {
                        case "id":
                            start.OwnerDocument = CalucInt32(reader.Value);
                            break;

                        case "name":
                            start.Name = reader.Value;
                            // The name is pushed so that a bookmarkEnd whose start cannot be found
                            // by id still gets a name.
                            _bookmarkStack.Push(start.Name);
                            break;
                    }
                }
                return start;

            case "bookmarkEnd":
                RtfBookmarkEnd end = new RtfBookmarkEnd(obj);
                while (reader.MoveToNextAttribute())
                    if (ReadWordLocalName(reader) == "id")
                    {
                        end.OwnerDocument = CalucInt32(reader.Value);
                    }
                // The end's name comes from the start with the same id, searched first in the
                // paragraph, then in the paragraph's owner when that owner is a collection or a
                // section. Failing that, it takes the name on top of the stack.
                RtfBookmarkStart obj1 = null;
                if (obj is RtfParagraph)
                {
                    obj1 = GetBookmark(((RtfParagraph)obj).Content, end.OwnerDocument);
                    if (obj1 == null)
                    {
                        obj = ((RtfParagraph)obj).Owner;
                    }
                }

                if (obj1 == null && obj is RtfCollection)
                {
                    obj1 = GetBookmark((RtfCollection)obj, end.OwnerDocument);
                }

                if (obj1 == null && obj is RtfSection)
                {
                    obj1 = GetBookmark(((RtfSection)obj).Content, end.OwnerDocument);
                }

                // The stack is popped for every end, whether or not the start was found by id, so
                // pushes and pops stay paired.
                string bookmarkName = _bookmarkStack.Count > 0 ? _bookmarkStack.Pop() : string.Empty;
                if (obj1 != null)
                {
                    end.Name = obj1.Name;
                }
                else
                {
                    end.Name = bookmarkName;
                }

                return end;

            default:
                break;
        }
        return null;
    }

    /// <summary>
    /// Searches a collection and one level of nested IRtfContent for the start with the given id;
    /// deeper nesting is not searched. Returns null for a null collection or when nothing matches.
    /// </summary>
    private RtfBookmarkStart GetBookmark(RtfCollection collection, int id)
    {
        if (collection == null) return null;

        foreach (object item in collection)
        {
            if (item is RtfBookmarkStart && ((RtfBookmarkStart)item).OwnerDocument == id)
            {
                return (RtfBookmarkStart)item;
            }
            else if (item is IRtfContent)
            {
                foreach (object innerItem in (IRtfContent)item)
                {
                    if (innerItem is RtfBookmarkStart && ((RtfBookmarkStart)innerItem).OwnerDocument == id)
                    {
                        return (RtfBookmarkStart)innerItem;
                    }
                }
            }
        }
        return null;
    }

    // read properties that is about section like a columns of document
    private void ReadSectionProperties(XmlReader reader, RtfSection section)
    {
        // Reads a w:sectPr into section: page size and margins in points, page borders, break
        // type, columns, and header/footer references, which load those parts immediately. At the
        // sectPr end, columns are padded with defaults up to the count given by cols num.
        int currentDepth = reader.Depth;
        // Stays 0 unless cols carries num, and a col element then fails the check below.
        int columnNumber = 0;

        while (reader.Read())
        {
            string w = ReadWordLocalName(reader);
            XmlNodeType nodeType = reader.NodeType;

            switch (nodeType)
            {
                case XmlNodeType.Element:
                    switch (w)
                    {
                        case "pgSz":
                            double width = 0;
                            double height = 0;
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        width = CalucFloat(reader.Value);
                                        break;
                                    case "h":
                                        height = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            // Sizes are twips converted by CalucFloat, so w="12240" and h="15840"
                            // give a 612 by 792 point page.
                            section.PageSize = new SizeF((float)width, (float)height);
                            break;

                        case "pgMar":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "top":
                                        // Margins are twips converted to points, so top="1440"
                                        // gives 72.
                                        section.TopMargin = CalucFloat(reader.Value);
                                        break;
                                    case "right":
                                        section.RightMargin = CalucFloat(reader.Value);
                                        break;
                                    case "bottom":
                                        section.BottomMargin = CalucFloat(reader.Value);
                                        break;
                                    case "left":
                                        section.LeftMargin = CalucFloat(reader.Value);
                                        break;
                                    case "header":
                                        section.HeaderY = CalucFloat(reader.Value);
                                        break;
                                    case "footer":
                                        section.FooterY = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            break;
                        case "pgBorders":
                            // Page borders reuse the table border reader, with sizes in eighths of
                            // a point.
                            ReadTableBorders(reader, section);
                            break;
                        case "type":
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "val")
                                {
                                    switch (reader.Value)
                                    {
                                        case "evenPage":
                                            section.SectionBreak = RtfSectionBreak.Even;
                                            break;
                                        case "continuous":   // no break
                                            section.SectionBreak = RtfSectionBreak.None;

                                            break;
                                        case "oddPage":
                                            section.SectionBreak = RtfSectionBreak.Odd;
                                            break;
                                        // nextPage and other values leave SectionBreak as it was.
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                        case "cols":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "num":
                                        columnNumber = CalucInt32(reader.Value);
                                        break;
                                    case "space":
                                        // The spacing between columns, in points, is kept in
                                        // section.OwnerDocument.
                                        section.OwnerDocument = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            break;
                        case "col":
                            RtfColumn column = new RtfColumn();
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        column.OwnerDocument = CalucFloat(reader.Value);
                                        break;
                                    case "space":
                                        column.RightSpacing = CalucFloat(reader.Value);
                                        break;
                                }
                            }
                            // Each col must fit within the num given before it: with num 2, a
                            // third col fails the load, as does any col when num is missing.
                            CheckFormat(section.Columns.Count < columnNumber);   // column width, column space are necessary
                            section.Columns.Add(column);
                            break;
                        case "headerReference":
                        case "footerReference":
                            while (reader.MoveToNextAttribute())
                            {
                                // The r prefix is stripped so that r:id matches.
                                switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "r" }))
                                {
                                    case "type":
                                        break;
                                    case "id":
                                        // The part is loaded right away, with its rels resolved
                                        // against the "document" map. The reference type is not
                                        // used, so every reference loads into the section's single
                                        // Header or Footer.
                                        ReadHeaderFooter(section, reader.Value, w == "headerReference" ? "hdr" : "ftr");
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        // Pads up to num when cols gave only a count and no col elements, so
                        // num="3" alone yields three default columns.
                        while (section.Columns.Count < columnNumber) // in case of that column width and column space were not specified
                        {
                            section.Columns.Add(new RtfColumn());
                        }
                        return;
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Reads a w:sdt block into RtfSdtContent. sdtPr supplies the id, run formatting and the
    /// docPart gallery and unique values, sdtEndPr supplies end formatting, and sdtContent children
    /// become breaks or go through ReadBookmark.
    /// </summary>
    private RtfSdtContent ReadStructuredDocumentTag(XmlReader reader, RtfSection section)
    {
        RtfSdtContent content = new RtfSdtContent(section);
        int currentDepth = reader.Depth;
        // readSdtDocPart marks being inside sdtPr and readSdtProperties being inside docPartObj;
        // the gallery and unique values are stored only when both are set.
        bool readSdtProperties = false;
        bool readSdtEndProperties = false;
        bool readSdtContent = false;
        bool readSdtDocPart = false;

        while (reader.Read())
        {
            string name = ReadWordLocalName(reader);
            // These wrappers only toggle flags at their start and end tags; their children are
            // handled by the second switch.
            switch (name)
            {
                case "sdtPr":
                    readSdtDocPart = reader.NodeType == XmlNodeType.Element;
                    continue;
                case "sdtEndPr":
                    readSdtEndProperties = reader.NodeType == XmlNodeType.Element;
                    continue;
                case "sdtContent":
                    readSdtContent = reader.NodeType == XmlNodeType.Element;
                    continue;
                case "docPartObj":
                    readSdtProperties = readSdtDocPart ? reader.NodeType == XmlNodeType.Element : false;
                    continue;
                default:
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            break;
                        case XmlNodeType.EndElement:
                            // The block ends at the first end tag at or above the sdt's depth.
                            if (reader.Depth <= currentDepth)   //The element is end.
                            {
                                return content;
                            }
                            continue;
                        default:
                            continue;
                    }
                    break;
            }
            switch (name)   //The element is start.
            {
                case "rPr":
                    if (readSdtDocPart)
                    {
                        // Run properties inside sdtPr format the tag's own text, and those in
                        // sdtEndPr format its end text.
                        ReadStyleRunProperties(reader, content.SdtText);
                    }
                    else if (readSdtEndProperties)
                    {
                        ReadStyleRunProperties(reader, content.SdtEndText);
                    }
                    break;
                case "id":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val")
                        {
                            int id;
                            // The id is read only inside sdtPr, and TryParse skips values that are
                            // not decimal integers.
                            if (readSdtDocPart && int.TryParse(reader.Value, out id))
                            {
                                content.Id = id;
                            }
                        }
                    break;
                case "docPartGallery":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val" && readSdtDocPart & readSdtProperties)
                        {
                            content.PartGallery = reader.Value;
                        }
                    break;

                case "docPartUnique":
                    while (reader.MoveToNextAttribute())
                        if (ReadWordLocalName(reader) == "val" && readSdtDocPart & readSdtProperties)
                        {
                            content.PartUnique = reader.Value;
                        }
                    break;

                // A br without a type, or with an unknown one, becomes a line break.
                case "br":
                    RtfBreak br = null;
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "type")
                        {
                            switch (reader.Value)
                            {
                                case "page":
                                    br = new RtfPageBreak(section);
                                    break;
                                case "column":
                                    br = new RtfColumnBreak(section);
                                    break;
                                default:
                                    br = new RtfLineBreak(section);
                                    break;
                            }
                        }
                    }
                    if (br == null)
                    {
                        br = new RtfLineBreak(section);
                    }
                    content.Add(br);
                    break;

                default:
                    RtfObject obj = ReadBookmark(reader, content);
                    // Only objects inside sdtContent are kept; ReadBookmark results found
                    // elsewhere are dropped.
                    if (obj != null && readSdtContent)
                    {
                        // Once the content's TOC field has reached Sext3 at its fldChar end, later
                        // children are dropped.
                        if (content.TocField != null && ((RtfField)content.TocField).ShapeKey == SextState.Sext3)
                            continue;

                        content.Add(obj);
                    }
                    break;
            }
        }
        return content;
    }
    /// <summary>
    /// Reads the body into sections. sectPr, sdt blocks and breaks are handled here, and everything
    /// else goes through ReadBookmark. A paragraph whose pPr holds sectPr returns a new section,
    /// which is appended to the main section's content and receives what follows. Returns whichever
    /// section is current when the body ends.
    /// </summary>
    private RtfSection ReadSection(XmlReader reader, RtfSection section = null)
    {
        int currentDepth = reader.Depth;
        if (section == null)   // Create a empty section.
        {
            section = new RtfSection();
            // A new section created here is owned by the main section, which stands for the body.
            section.Owner = _doc.MainSection;   // 'document' has a 'body' element in docx format.
        }
        while (reader.Read())
        {
            string name = ReadWordLocalName(reader);
            XmlNodeType type = reader.NodeType;
            switch (type)
            {
                case XmlNodeType.Element:
                    switch (name)
                    {
                        case "body":
                            CheckFormat(reader.Depth == 2);
                            break;

                        case "sectPr":
                            // The body's final sectPr applies to the section current at that
                            // point, which is the last one.
                            ReadSectionProperties(reader, section);
                            break;

                        case "sdt":
                            RtfSdtContent content = ReadStructuredDocumentTag(reader, section);
                            if (content != null)
                            {
                                section.Add(content);
                            }
                            break;
                        case "br":
                            RtfBreak br = null;
                            while (reader.MoveToNextAttribute())
                            {
                                if (ReadWordLocalName(reader) == "type")
                                {
                                    switch (reader.Value)
                                    {
                                        case "page":
                                            br = new RtfPageBreak(section);
                                            break;
                                        case "column":
                                            br = new RtfColumnBreak(section);
                                            break;
                                        default:
                                            br = new RtfLineBreak(section);
                                            break;
                                    }
                                }
                            }
                            if (br == null)
                            {
                                br = new RtfLineBreak(section);
                            }
                            section.Add(br);
                            break;

                        default:
                            // A paragraph ending a section passes that section's properties to the
                            // current section, and the returned new section becomes current from
                            // here on.
                            RtfObject obj = ReadBookmark(reader, section);

                            // a paragraph that holds section properties starts a new section.
                            if (obj is RtfSection)
                            {
                                // New sections are added to the main section's content rather than
                                // chained, so the main section holds its own content and the later
                                // sections side by side.
                                _doc.MainSection.Content.Add(obj);
                                section = (RtfSection)obj;
                            }
                            else if (obj is IDocumentContent)
                            {
                                section.Content.Add(obj);
                            }
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    // The body's end tag is the first end tag at or above its depth, because
                    // nested readers consume their own elements.
                    if (reader.Depth <= currentDepth)
                    {
                        return section;
                    }
                    break;
            }
        }
        return section;
    }

    // skip the current element with all its children
    private void SkipElement(XmlReader reader)
    {
        // Advances to the element's own end tag by depth. An empty element has no end tag and is
        // left where it is.
        if (reader.IsEmptyElement) return;

        int currentDepth = reader.Depth;
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.EndElement && reader.Depth <= currentDepth)
            {
                return;
            }
        }
    }

    #region * Drawing Shape

    /// <summary>
    /// Embedded objects are read by the VML shape parser with the embedded flag set.
    /// </summary>
    private RtfObject ParseEmbeddedObject(XmlReader reader, RtfObject obj)
    {
        return ParseShapeImage(reader, obj, true);
    }

    // read vml shapes, groups, images and text boxes
    private RtfObject ParseShapeImage(XmlReader reader, RtfObject obj, bool isEmbedded = false)
    {
        // Parses VML (group, shapetype, shape, line, rect, oval, imagedata, textbox) into an
        // RtfDrawingCanvas. shapetype attributes carry over to the shapes declared after it, and
        // imagedata, wrap, textbox, fill and text box paragraphs attach to the most recent shape.
        // When the canvas holds exactly one shape with a picture, that picture, sized to the
        // shape, is returned instead of the canvas.
        int currentDepth = reader.Depth;
        RtfDrawingCanvas canvas = new RtfDrawingCanvas(obj);
        bool isTextBoxContent = false;
        // shapeType, filled and stroked start out as the defaults and are updated by each
        // shapetype read; later shapes inherit their current values.
        ExtendedCode shapeType = ExtendedCode.Unknown;
        bool filled = false;
        bool stroked = true;
        RtfShape shape = null;

        while (reader.Read())
        {
            // txbxContent only toggles the flag, so paragraph elements are taken as text box
            // content only between its start and end tags.
            if (ReadLocalNameStrippingPrefixes(reader, "v", "w") == "txbxContent")
            {
                isTextBoxContent = reader.NodeType == XmlNodeType.Element;
                continue;
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    break;
                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        // A lone picture shape is returned as a plain picture, sized from the
                        // shape's style width and height.
                        if (canvas.Shapes.Count == 1 && canvas.Shapes[0].Picture != null)
                        {
                            RtfPicture content = canvas.Shapes[0].Picture;
                            content.Width = canvas.Shapes[0].ShapeWidth;
                            content.Height = canvas.Shapes[0].ShapeHeight;
                            return content;
                        }
                        return canvas;
                    }
                    continue;
                default:
                    continue;
            }

            // The v, o and w prefixes are stripped, so v:shape and w:pict-level names reach the
            // same cases.
            string name = ReadLocalNameStrippingPrefixes(reader, "v", "o", "w");
            switch (name)
            {
                case "group":
                    while (reader.MoveToNextAttribute())
                    {
                        switch (ReadLocalNameStrippingPrefixes(reader, "o"))
                        {
                            case "id":
                                // An id not starting with "_x", or of 8 characters or fewer,
                                // becomes the canvas name. Otherwise the tail after the eighth
                                // character is parsed: "_x123456789A" (12 characters) gives
                                // hexadecimal "789A", which is 30874. "_x12345678901" gives
                                // decimal 78901.
                                if (!reader.Value.ToLower().StartsWith("_x") || reader.Value.Length <= 8)
                                {
                                    canvas.Name = reader.Value;
                                }
                                else if (reader.Value.Length == 12)
                                {
                                    canvas.Id = CalucInt32(reader.Value.Substring(8), 16);
                                }
                                else
                                {
                                    canvas.Id = CalucInt32(reader.Value.Substring(8));
                                }
                                break;

                            case "spid":
                                if (reader.Value.ToLower().StartsWith("_x") && reader.Value.Length > 8)
                                {
                                    if (reader.Value.Length == 12)
                                    {
                                        canvas.Id = CalucInt32(reader.Value.Substring(8), 16);
                                    }
                                    else
                                    {
                                        canvas.Id = CalucInt32(reader.Value.Substring(8));
                                    }
                                }
                                break;

                            // margin-left and margin-top set the canvas origin, and width and
                            // height are added to it, so they must follow the margins to be
                            // offset. Values go through CalucFloat: "10pt" gives 10 and "1in"
                            // gives 72.
                            case "style":
                                foreach (string item in reader.Value.Split(';'))
                                {
                                    string[] pair = item.Split(':');
                                    if (pair.Length < 2) continue;
                                    switch (pair[0].Trim().ToLower())
                                    {
                                        case "margin-left":
                                            canvas.Left = CalucFloat(pair[1]);
                                            break;
                                        case "margin-top":
                                            canvas.Top = CalucFloat(pair[1]);
                                            break;
                                        case "width":
                                            canvas.Right = canvas.Left + CalucFloat(pair[1]);
                                            break;
                                        case "height":
                                            canvas.Bottom = canvas.Top + CalucFloat(pair[1]);
                                            break;
                                        case "mso-position-horizontal-relative":
                                            // An unknown horizontal relation falls back to Column,
                                            // and an unknown vertical relation falls back to Para.
                                            switch (pair[1].Trim().ToLower())
                                            {
                                                case "margin":
                                                    canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Margin;
                                                    break;
                                                case "page":
                                                    canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Page;
                                                    break;
                                                case "paragraph":
                                                    canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Para;
                                                    break;
                                                default:
                                                    canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Column;
                                                    break;
                                            }
                                            break;
                                        case "mso-position-vertical-relative":
                                            switch (pair[1].Trim().ToLower())
                                            {
                                                case "column":
                                                    canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Column;
                                                    break;
                                                case "margin":
                                                    canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Margin;
                                                    break;
                                                case "page":
                                                    canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Page;
                                                    break;
                                                default:
                                                    canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Para;
                                                    break;
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                    break;

                case "shapetype":
                    while (reader.MoveToNextAttribute())
                    {
                        switch (ReadLocalNameStrippingPrefixes(reader, "o"))
                        {
                            case "id":
                                if (reader.Value.ToLower().StartsWith("_x") && reader.Value.Length > 8)
                                {
                                    // The number after the eighth character is decimal, so
                                    // "_x0000_t202" gives 202.
                                    shapeType = (ExtendedCode)CalucInt32(reader.Value.Substring(8));
                                }
                                break;
                            case "spt":
                                // spt sets the type directly and overrides a value taken from the
                                // id when it comes later.
                                shapeType = (ExtendedCode)CalucInt32(reader.Value);
                                break;
                            case "filled":
                                // Only "t" means true; "true" or "1" count as false.
                                filled = reader.Value.ToLower().Equals("t");
                                break;
                            case "stroked":
                                stroked = reader.Value.ToLower().Equals("t");
                                break;
                        }
                    }
                    break;

                case "shape":
                case "line":
                case "rect":
                case "oval":
                    // The element name forces the type for line, rect and oval regardless of the
                    // preceding shapetype; shape keeps the shapetype's value.
                    if (name.Equals("line") && shapeType != ExtendedCode.Line)
                    {
                        shapeType = ExtendedCode.Line;
                    }
                    else if (name.Equals("rect") && shapeType != ExtendedCode.Rectangle)
                    {
                        shapeType = ExtendedCode.Rectangle;
                    }
                    else if (name.Equals("oval") && shapeType != ExtendedCode.Ellipse)
                    {
                        shapeType = ExtendedCode.Ellipse;
                    }
                    // The shape is added to the canvas before its attributes are read, so the
                    // later elements in this loop attach to it.
                    shape = new RtfShape(canvas, shapeType);
                    shape.ShapeFilling = filled;
                    if (!stroked)
                    {
                        // An unstroked shape is given a fully transparent outline color.
                        shape.ForeColor = Color.FromArgb(0, 255, 255, 255);
                    }
                    canvas.Shapes.Add(shape);
                    while (reader.MoveToNextAttribute())
                    {
                        // Attributes here are matched by their full name, prefix included.
                        switch (reader.Name)
                        {
                            case "id":
                                if (reader.Value.ToLower().StartsWith("_x") && reader.Value.Length > 8)
                                {
                                    if (reader.Value.Length == 12)
                                    {
                                        shape.Id = CalucInt32(reader.Value.Substring(8), 16);
                                    }
                                    else
                                    {
                                        shape.Id = CalucInt32(reader.Value.Substring(8));
                                    }
                                }
                                break;

                            case "spid":
                                if (reader.Value.ToLower().StartsWith("_x") && reader.Value.Length > 8)
                                {
                                    if (reader.Value.Length == 12)
                                    {
                                        canvas.Id = CalucInt32(reader.Value.Substring(8), 16);
                                    }
                                    else
                                    {
                                        canvas.Id = CalucInt32(reader.Value.Substring(8));
                                    }
                                }
                                break;

                            case "type":
                                // type references a shapetype as "#" plus its id, so
                                // "#_x0000_t202" yields "202" from the ninth character on, which
                                // gives 202.
                                shape.DrawingType = (ExtendedCode)CalucInt32(reader.Value.Substring(9));
                                break;

                            case "style":
                                foreach (string item in reader.Value.Split(';'))
                                {
                                    string[] pair = item.Split(':');
                                    if (pair.Length < 2) continue;
                                    switch (pair[0].Trim().ToLower())
                                    {
                                        case "left":
                                        case "margin-left":
                                            shape.ShapeLeft = CalucFloat(pair[1]);
                                            break;
                                        case "top":
                                        case "margin-top":
                                            shape.ShapeTop = CalucFloat(pair[1]);
                                            break;
                                        case "rotation":
                                            // The degrees are multiplied by the factor in this
                                            // line and converted to radians, so 90 gives about
                                            // 294912.
                                            shape.ShapeRotation = (float)(CalucDouble(pair[1]) * 187746.796875 / 180 * Math.PI);
                                            break;
                                        case "width":
                                            shape.ShapeWidth = CalucFloat(pair[1]);
                                            break;
                                        case "height":
                                            shape.ShapeHeight = CalucFloat(pair[1]);
                                            break;
                                        case "flip":
                                            string flip = pair[1].Trim().ToLower();
                                            if (flip.Contains("x"))
                                            {
                                                shape.IsFlipHorizontal = true;
                                            }
                                            if (flip.Contains("y"))
                                            {
                                                shape.IsFlipVertical = true;
                                            }
                                            break;
                                        case "mso-wrap-style":
                                            switch (pair[1].Trim().ToLower())
                                            {
                                                case "none":
                                                    shape.IsWrapText = false;
                                                    break;
                                                case "tight":
                                                    // tight wrapping turns text wrap off when the shape
                                                    // fits its text; this reads IsFitShapeToText as it
                                                    // stands at this point.
                                                    shape.IsWrapText = !shape.IsFitShapeToText;
                                                    break;
                                                default:
                                                    shape.IsWrapText = true;
                                                    break;
                                            }
                                            break;
                                        case "visibility":
                                            shape.IsHidden = pair[1].Trim().ToLower().Equals("hidden");
                                            break;
                                    }
                                }
                                break;

                            case "from":
                                // Line end points go through CalucFloat, so from="10pt,20pt" puts
                                // the start at 10, 20.
                                string[] from = reader.Value.Split(',');
                                if (from.Length == 2)
                                {
                                    shape.ShapeLeft = CalucFloat(from[0]);
                                    shape.ShapeTop = CalucFloat(from[1]);
                                }
                                break;

                            case "to":
                                string[] to = reader.Value.Split(',');
                                if (to.Length == 2)
                                {
                                    shape.ShapeRight = CalucFloat(to[0]);
                                    shape.ShapeBottom = CalucFloat(to[1]);
                                }
                                break;

                            // Turns a VML path such as "m0,0l100,0,100,100xe" into type codes and
                            // integer points. Here it gives the types PathMoveTo, PathLineTo, 2,
                            // PathLineTo, PathClose, PathEnd and the points (0,0), (100,0),
                            // (100,100). The predefined type is cleared so that the explicit path
                            // is used.
                            case "path":
                                {
                                    shape.DrawingType = ExtendedCode.Unknown;
                                    int pointCount = 0;
                                    // lineCount and curveCount are -1 outside a run of that kind
                                    // and count the points or curves while one is open.
                                    int lineCount = -1;
                                    int curveCount = -1;
                                    Stack<int> numbers = new Stack<int>();
                                    List<PointF> points = new List<PointF>();
                                    List<int> types = new List<int>();
                                    StringBuilder digits = new StringBuilder();
                                    string path = reader.Value.Trim();
                                    for (int i = 0; i < path.Length; i++)
                                    {
                                        char ch = path[i];
                                        // Digits collect into one number; every other character,
                                        // comma or command, ends it.
                                        if (char.IsDigit(ch))
                                        {
                                            digits.Append(ch);
                                            continue;
                                        }

                                        int number;
                                        // An empty number, for example between two command
                                        // letters, counts as 0 and is still pushed.
                                        if (!int.TryParse(digits.ToString(), out number))
                                        {
                                            number = 0;
                                        }
                                        digits.Remove(0, digits.Length);
                                        numbers.Push(number);
                                        // Once 2 × pointCount numbers are stacked, they are popped
                                        // as x/y pairs and reinserted at the front, which restores
                                        // the original order.
                                        if (pointCount > 0 && numbers.Count == 2 * pointCount)
                                        {
                                            if (lineCount >= 0)
                                            {
                                                lineCount += pointCount;
                                            }
                                            else if (curveCount >= 0)
                                            {
                                                // A curve needs three points, so each completed
                                                // group of three counts as one curve.
                                                curveCount += pointCount / 3;
                                            }
                                            List<PointF> segment = new List<PointF>();
                                            for (int j = 0; j < pointCount; j++)
                                            {
                                                int y = numbers.Pop();
                                                int x = numbers.Pop();
                                                segment.Insert(0, new PointF(x, y));
                                            }
                                            points.AddRange(segment);
                                        }

                                        // A comma only separates numbers and does not close a run.
                                        if (ch == ',') continue;

                                        // A run of lines or curves is closed before the next
                                        // command is recorded, writing its count entry and
                                        // PathLineTo after the command that started it.
                                        if (lineCount > 0)
                                        {
                                            types.Add(lineCount);
                                            types.Add(PathLineTo);
                                            lineCount = -1;
                                        }
                                        else if (curveCount > 0)
                                        {
                                            types.Add(PathCurveCount | curveCount);
                                            types.Add(PathLineTo);
                                            curveCount = -1;
                                        }
                                        switch (ch)
                                        {
                                            case 'm':
                                                types.Add(PathMoveTo);
                                                pointCount = 1;
                                                // A move starts a new subpath, so numbers left over
                                                // from the previous command are discarded.
                                                numbers.Clear();
                                                break;
                                            case 'x':
                                                types.Add(PathClose);
                                                pointCount = 0;
                                                break;
                                            case 'e':
                                                types.Add(PathEnd);
                                                pointCount = 0;
                                                break;
                                            // Later coordinate pairs belong to this line run until
                                            // the next command letter.
                                            case 'l':
                                                types.Add(PathLineTo);
                                                lineCount = 0;
                                                pointCount = 1;
                                                break;
                                            case 'c':
                                                types.Add(PathCurveTo);
                                                curveCount = 0;
                                                pointCount = 3;
                                                break;
                                        }
                                    }

                                    int count = points.Count;
                                    // Each point is truncated to an integer; the two arrays
                                    // together describe the path.
                                    shape.ShapePointTypes = types.ToArray();
                                    shape.ShapePoints = new int[count, 2];
                                    for (int idxPoint = 0; idxPoint < count; idxPoint++)
                                    {
                                        shape.ShapePoints[idxPoint, 0] = (int)points[idxPoint].X;
                                        shape.ShapePoints[idxPoint, 1] = (int)points[idxPoint].Y;
                                    }
                                }
                                break;

                            case "filled":
                                // Only "t" means true.
                                shape.IsFilled = reader.Value.ToLower().Equals("t");
                                break;

                            case "fillcolor":
                                // The named-color overload is used here: "#FF0000" and "red" both
                                // give opaque red, while other names give transparent white.
                                shape.BackColor = CalucColor(reader.Value);
                                break;

                            case "strokecolor":
                                shape.ForeColor = CalucColor(reader.Value);
                                break;

                            case "strokeweight":
                                // The weight in points is multiplied by 12700 and rounded, so
                                // "1pt" gives 12700 and "0.75pt" gives 9525.
                                shape.LineWidth = (int)Math.Round((double)(CalucFloat(reader.Value) * 12700f));
                                break;
                        }
                    }
                    break;

                case "imagedata":
                    string image = string.Empty;
                    string title = string.Empty;
                    while (reader.MoveToNextAttribute())
                    {
                        switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "r", "o" }))
                        {
                            case "id":
                                image = reader.Value;
                                break;
                            case "title":
                                title = reader.Value;
                                break;
                        }
                    }
                    // Without an r:id, or when the image cannot be loaded, the element is passed
                    // over and reading continues.
                    if (string.IsNullOrEmpty(image)) continue;
                    GrapeCity.Documents.Drawing.Image pic = GetPictureFromRelation(image);
                    if (pic == null) continue;
                    // The picture belongs to the most recent shape; the title comes from o:title.
                    shape.Picture = new RtfPicture(obj, pic) { Title = title };
                    break;

                case "wrap":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "type" && shape != null)
                        {
                            // Wrap applies to the most recent shape, and only when one exists.
                            shape.DrawingShape.Wrap = GetShapeWrapType(reader.Value);
                        }
                    }
                    break;

                case "textbox":
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case "style":
                                foreach (string item in reader.Value.Split(';'))
                                {
                                    string[] pair = item.Split(':');
                                    // Style keys are compared exactly, without trimming or
                                    // lowercasing.
                                    switch (pair[0])
                                    {
                                        case "mso-fit-shape-to-text":
                                            // A bare mso-fit-shape-to-text with no value counts as
                                            // true.
                                            shape.IsFitShapeToText = pair.Length >= 2 ? pair[1].Equals("t") : true;
                                            break;
                                        case "layout-flow":
                                            if (pair.Length > 1)
                                            {
                                                if (pair[1].Equals("vertical-ideographic"))
                                                {
                                                    // vertical-ideographic gives top to bottom; any
                                                    // other value containing "vertical" gives bottom to
                                                    // top.
                                                    shape.TextFlow = RtfTextFlow.TopToBottom;
                                                }
                                                else if (pair[1].Contains("vertical"))
                                                {
                                                    shape.TextFlow = RtfTextFlow.BottomToTop;
                                                }
                                            }
                                            break;
                                        case "mso-layout-flow-alt":
                                            if (pair.Length > 1 && pair[1].Equals("bottom-to-top"))
                                            {
                                                shape.TextFlow = RtfTextFlow.BottomToTop;
                                            }
                                            break;
                                    }
                                }
                                break;

                            case "inset":
                                {
                                    // Insets apply only when the shape's drawing is a text box.
                                    TextBoxShape textBox = shape.DrawingShape as TextBoxShape;
                                    if (textBox == null) break;

                                    int index = 0;
                                    foreach (string item in reader.Value.Split(','))
                                    {
                                        // index advances even when a value fails to parse, so the
                                        // four positions stay aligned as left, top, right and
                                        // bottom.
                                        index++;
                                        int factor = 635;
                                        string number;
                                        // Points are multiplied by 635, so "3.6pt" gives 2286.
                                        // Millimetres use (int)(635 × 2.8346456693), which is
                                        // 1799, and values with no unit use 635.
                                        if (item.EndsWith("pt"))
                                        {
                                            number = item.Substring(0, item.Length - 2);
                                        }
                                        else if (item.EndsWith("mm"))
                                        {
                                            number = item.Substring(0, item.Length - 2);
                                            factor = (int)(factor * 2.8346456693);
                                        }
                                        else
                                        {
                                            number = item;
                                        }

                                        double value;
                                        // Only digits and a decimal point are accepted, so a value
                                        // with spaces, such as " 3.6pt", is skipped.
                                        if (double.TryParse(number, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                                        {
                                            switch (index)
                                            {
                                                case 1:
                                                    textBox.TextMarginLeft = (int)Math.Round(value * factor);
                                                    break;
                                                case 2:
                                                    textBox.TextMarginTop = (int)Math.Round(value * factor);
                                                    break;
                                                case 3:
                                                    textBox.TextMarginRight = (int)Math.Round(value * factor);
                                                    break;
                                                case 4:
                                                    textBox.TextMarginBottom = (int)Math.Round(value * factor);
                                                    break;
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                    break;

                case "p":
                    // Paragraphs count only inside txbxContent and only when the last shape is a
                    // text box; others are walked through as plain nodes.
                    if (!isTextBoxContent) continue;
                    TextBoxShape boxshape = shape.DrawingShape as TextBoxShape;
                    if (boxshape == null) continue;

                    RtfParagraph paragraph = ReadParagraphContent(reader, shape, false) as RtfParagraph;
                    if (paragraph == null) continue;

                    boxshape.Content.Add(paragraph);
                    break;

                case "fill":
                    while (reader.MoveToNextAttribute())
                    {
                        if (ReadWordLocalName(reader) == "opacity" && shape != null)
                        {
                            double opacity = CalucDouble(reader.Value);
                            // Opacity is scaled by 65536 and rounded, so "0.5" gives 32768.
                            shape.FillOpacity = (int)Math.Round(65536d * opacity);
                        }
                    }
                    break;

                case "OLEObject":
                    // The OLE object description is skipped, so only the preview image from
                    // imagedata remains.
                    SkipElement(reader);
                    break;

                default:
                    break;
            }
        }
        CheckFormat(false);
        return null;
    }

    /// <summary>
    /// Reads a w:drawing or mc:AlternateContent into an RtfDrawingCanvas. It reads the anchor
    /// position, extent, docPr id and name, shapes through ReadWordOpenXmlShape, and pictures
    /// attached to the last shape. It returns the canvas at its own end tag, or null when an inner
    /// end tag with the same qualified name as the start comes first.
    /// </summary>
    private RtfDrawingCanvas ReadDrawingShape(XmlReader reader, RtfObject obj)
    {
        int currentDepth = reader.Depth;
        string fileName = reader.Name;
        float width = -1;
        float height = -1;
        RtfDrawingCanvas canvas = new RtfDrawingCanvas(obj);
        // These flags tell posOffset whether its value belongs to the horizontal or the vertical
        // position.
        bool isPositionH = false;
        bool isPositionV = false;
        // Pictures attach to the shape most recently created by wsp, inline or wrapTight.
        RtfShape lastShape = null;

        while (reader.Read())
        {
            // This first switch also sees end tags, so the positionH and positionV flags are
            // cleared when those elements close.
            switch (ReadLocalNameStrippingPrefixes(reader, "mc", "a", "w", "wp", "wpc", "wps"))
            {
                case "positionH":
                    isPositionH = reader.NodeType == XmlNodeType.Element;
                    break;
                case "positionV":
                    isPositionV = reader.NodeType == XmlNodeType.Element;
                    break;
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadLocalNameStrippingPrefixes(reader, "mc", "a", "a14", "pic", "w", "wp", "wpc", "wps", "wp14"))
                    {
                        case "simplePos":   // x="0" y="0"
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "x":
                                        // Offsets and sizes are divided by 12600, so a value of
                                        // 1260000 gives 100.
                                        canvas.Left = CalucInt32(reader.Value) / 12600f;
                                        break;

                                    case "y":
                                        canvas.Top = CalucInt32(reader.Value) / 12600f;
                                        break;
                                }
                            }
                            break;

                        case "positionH":
                            isPositionH = reader.NodeType == XmlNodeType.Element;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "relativeFrom")
                                {
                                    switch (reader.Value.ToLower())
                                    {
                                        case "margin":
                                            canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Margin;
                                            break;

                                        case "page":
                                            canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Page;
                                            break;

                                        // A character-relative horizontal position is treated as
                                        // paragraph-relative.
                                        case "character":
                                            canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Para;
                                            break;

                                        case "column":
                                            canvas.HorizontalPositionRelation = RtfCanvasRelationEnum.Column;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                        case "positionV":
                            isPositionV = reader.NodeType == XmlNodeType.Element;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "relativeFrom")
                                {
                                    switch (reader.Value.ToLower())
                                    {
                                        case "margin":
                                            canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Margin;
                                            break;

                                        case "page":
                                            canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Page;
                                            break;

                                        // Both paragraph-relative and line-relative vertical
                                        // positions map to Para.
                                        case "paragraph":
                                        case "line":
                                            canvas.VerticalPositionRelation = RtfCanvasRelationEnum.Para;
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                            break;

                        case "posOffset":
                            if (isPositionH)
                            {
                                // The value is the element's text, so the reader steps onto the
                                // text node; "126000" gives 10.
                                reader.Read();
                                canvas.HorizontalPosition = CalucInt32(reader.Value) / 12600f;
                            }
                            else if (isPositionV)
                            {
                                reader.Read();
                                canvas.VerticalPosition = CalucInt32(reader.Value) / 12600f;
                            }
                            break;

                        case "extent":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "cx":
                                        width = CalucInt32(reader.Value) / 12600f;
                                        // Right and bottom are computed from left and top, so
                                        // simplePos must come before extent, which is the order
                                        // anchor elements use.
                                        canvas.Right = canvas.Left + width;
                                        break;

                                    case "cy":
                                        height = CalucInt32(reader.Value) / 12600f;
                                        canvas.Bottom = canvas.Top + height;
                                        break;
                                }
                            }
                            break;

                        case "docPr":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "id":
                                        canvas.Id = CalucInt32(reader.Value);
                                        break;
                                    case "name":
                                        canvas.Name = reader.Value;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        case "wsp":
                            // A wordprocessing shape is read whole; a null result is passed over.
                            RtfShape shape = ReadWordOpenXmlShape(reader, canvas);
                            if (shape == null) continue;

                            canvas.Shapes.Add(shape);
                            lastShape = shape;
                            break;
                        case "inline":
                            // An inline object gets a placeholder shape with a transparent
                            // outline. Its distance attributes are stored as raw integers into the
                            // paddings.
                            lastShape = new RtfShape(canvas);
                            lastShape.ForeColor = Color.FromArgb(0, 255, 255, 255);
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "distT":
                                        lastShape.TopPadding = CalucInt32(reader.Value);
                                        break;

                                    case "distB":
                                        lastShape.BottomPadding = CalucInt32(reader.Value);
                                        break;

                                    case "distL":
                                        lastShape.LeftPadding = CalucInt32(reader.Value);
                                        break;

                                    case "distR":
                                        lastShape.RightPadding = CalucInt32(reader.Value);
                                        break;
                                }
                            }
                            canvas.Shapes.Add(lastShape);
                            break;
                        case "cNvPr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    CalucInt32(reader.Value);
                                }
                            }
                            break;

                        case "srgbClr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                    CalucColor(reader.Value, 255);
                            }
                            break;

                        case "pic":
                            // A picture with no shape before it is ignored.
                            if (lastShape == null) continue;
                            lastShape.Picture = ReadPicture(reader, lastShape);
                            break;

                        case "Fallback":
                            // Only the Choice branch of alternate content is read; the Fallback,
                            // usually VML, is skipped so the object is not read twice.
                            SkipElement(reader);
                            break;

                        case "wrapTight":
                            // A tight wrap adds an empty shape for later pictures to attach to,
                            // and its wrap polygon is skipped.
                            lastShape = new RtfShape(canvas);
                            canvas.Shapes.Add(lastShape);
                            SkipElement(reader);
                            break;

                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        return canvas;
                    }
                    else if (reader.Name.Equals(fileName))
                    {
                        // An inner element closing with the same qualified name as the start means
                        // the content was not a usable drawing.
                        return null;
                    }
                    break;
            }
        }
        CheckFormat(false);
        return null;
    }

    /// <summary>
    /// Reads a wps:wsp shape. Non-visual properties give the id and name, the transform offset and
    /// extent give bounds in points (divided by 12700), and the custom geometry becomes
    /// PathSegments. Fill and line colors come from srgbClr or schemeClr, and bodyPr and
    /// txbxContent set text box layout and paragraphs. At the shape's end the segments are
    /// flattened into ShapePointTypes and ShapePoints.
    /// </summary>
    private RtfShape ReadWordOpenXmlShape(XmlReader reader, RtfObject obj)
    {
        int currentDepth = reader.Depth;
        RtfShape shape = new RtfShape(obj);
        // The outline starts transparent, and an ln with a width makes it black.
        shape.ForeColor = Color.FromArgb(0, 255, 255, 255);
        string name = string.Empty;
        // The flags mark being inside txbx, pathLst, bodyPr, txbxContent and ln, which the cases
        // below depend on.
        bool isTxBox = false;
        bool isPath = false;
        bool isBodyPr = false;
        bool isTextBoxContent = false;
        bool isLn = false;
        // pointIndex is the next slot to fill in the last segment; it resets with every new
        // segment.
        int pointIndex = 0;
        List<PathSegment> segments = new List<PathSegment>();

        while (reader.Read())
        {
            // These containers are handled in the first switch at both their start and end tags.
            string xmlNamespace = ReadLocalNameStrippingPrefixes(reader, new string[] { "a", "w", "wp", "wps", "wne" });
            switch (xmlNamespace)
            {
                case "spPr":
                    // At the spPr end the type is chosen from the name prefix taken from cNvPr:
                    // "Rectangle 5" gives Rectangle. Names without one of these English prefixes
                    // keep the current type.
                    if (reader.NodeType == XmlNodeType.Element) break;
                    if (name.StartsWith("Line "))
                    {
                        shape.DrawingType = ExtendedCode.Line;
                    }
                    else if (name.StartsWith("Rectangle "))
                    {
                        shape.DrawingType = ExtendedCode.Rectangle;
                    }
                    else if (name.StartsWith("Oval "))
                    {
                        shape.DrawingType = ExtendedCode.Ellipse;
                    }
                    else if (name.StartsWith("Arc "))
                    {
                        shape.DrawingType = ExtendedCode.Arc;
                    }
                    else if (name.StartsWith("Text Box "))
                    {
                        shape.DrawingType = ExtendedCode.TextBox;
                    }
                    continue;

                case "pathLst":
                    isPath = reader.NodeType == XmlNodeType.Element;
                    continue;

                case "txbx":
                    isTxBox = reader.NodeType == XmlNodeType.Element;
                    // Text box content makes the shape a TextBox unless its type is already known.
                    if (isTxBox && shape.DrawingType == ExtendedCode.Unknown)
                    {
                        shape.DrawingType = ExtendedCode.TextBox;
                    }
                    continue;
                case "txbxContent":
                    isTextBoxContent = isTxBox && reader.NodeType == XmlNodeType.Element;
                    continue;

                case "style":
                    // Skip leaves the reader on the next sibling, and the node-type switch below
                    // handles that sibling in the same pass.
                    reader.Skip();
                    break;
                case "ln":
                    isLn = reader.NodeType == XmlNodeType.Element;
                    if (!isLn) continue;
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case "w":
                                shape.ForeColor = Color.FromArgb(255, 0, 0, 0);
                                // The line width is kept as the raw integer from the file.
                                shape.LineWidth = CalucInt32(reader.Value);
                                break;
                            case "cmpd":
                                // The compound type picks the line style; unknown values become
                                // Simple.
                                shape.DrawingShape.LineStyle = GetShapeLineStyle(reader.Value);
                                break;
                        }
                    }
                    continue;
            }

            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "a", "a14", "w", "wp", "wps", "wne" }))
                    {
                        case "cNvPr":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "id":
                                        shape.Id = CalucInt32(reader.Value);
                                        break;
                                    case "name":
                                        name = reader.Value;
                                        break;
                                }
                            }
                            break;

                        case "cNvSpPr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "txBox")
                                {
                                    // cNvSpPr txBox="1" marks the shape as a text box container.
                                    isTxBox = CalucInt32(reader.Value) == 1;
                                }
                            }
                            break;

                        case "off":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "x":
                                        // Offsets are divided by 12700 into points, so x="127000"
                                        // gives 10.
                                        shape.ShapeLeft = CalucInt32(reader.Value) / 12700f;
                                        break;
                                    case "y":
                                        shape.ShapeTop = CalucInt32(reader.Value) / 12700f;
                                        break;
                                }
                            }
                            break;
                        case "ext":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "cx":
                                        // Extent is added to the offset, so off must come before
                                        // ext, as it does in xfrm.
                                        shape.ShapeRight = shape.ShapeLeft + CalucInt32(reader.Value) / 12700f;
                                        break;
                                    case "cy":
                                        shape.ShapeBottom = shape.ShapeTop + CalucInt32(reader.Value) / 12700f;
                                        break;
                                }
                            }
                            break;

                        case "moveTo":
                            // Each path command creates a segment sized for its points, one for
                            // moveTo, lnTo and close and three for cubicBezTo; the following pt
                            // elements fill it.
                            segments.Add(new PathSegment { Kind = PathMoveTo, Points = new PointF[1] });
                            pointIndex = 0;
                            break;

                        case "lnTo":
                            segments.Add(new PathSegment { Kind = PathLineTo, Points = new PointF[1] });
                            pointIndex = 0;
                            break;

                        case "cubicBezTo":
                            segments.Add(new PathSegment { Kind = PathCurveTo, Points = new PointF[3] });
                            pointIndex = 0;
                            break;

                        case "close":
                            segments.Add(new PathSegment { Kind = PathClose, Points = new PointF[1] });
                            pointIndex = 0;
                            break;

                        case "pt":
                            int x = 0;
                            int y = 0;
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "x":
                                        x = CalucInt32(reader.Value);
                                        break;
                                    case "y":
                                        y = CalucInt32(reader.Value);
                                        break;
                                }
                            }
                            if (isPath && segments.Count > 0)
                            {
                                PathSegment segment = segments[segments.Count - 1];
                                // Points beyond the segment's capacity are ignored.
                                if (segment.Points.Length == 0 || pointIndex >= segment.Points.Length) break;

                                segment.Points[pointIndex] = new PointF(x, y);
                                pointIndex++;
                            }
                            break;

                        case "srgbClr":
                            while (reader.MoveToNextAttribute())
                                if (reader.Name == "val")
                                {
                                    // Inside ln the color sets the outline, and elsewhere it sets
                                    // the fill.
                                    if (isLn)
                                    {
                                        shape.ForeColor = CalucColor(reader.Value, 255);
                                    }
                                    else
                                    {
                                        shape.BackColor = CalucColor(reader.Value, 255);
                                    }
                                }
                            break;

                        case "schemeClr":
                            // ReadColor resolves the scheme name to a color and applies lumMod and
                            // shade.
                            Color schemeColor = ReadColor(reader);
                            if (isLn)
                            {
                                shape.ForeColor = schemeColor;
                            }
                            else
                            {
                                shape.BackColor = schemeColor;
                            }
                            break;

                        case "hiddenLine":
                            // The hidden-line extension is skipped, so its colors do not override
                            // the outline.
                            SkipElement(reader);
                            break;

                        case "bodyPr":
                            isBodyPr = true;
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "anchor":
                                        // Only "ctr" centres text vertically, and every other
                                        // anchor clears it.
                                        shape.MiddleAnchor = reader.Value.Equals("ctr");
                                        break;

                                    case "vert":
                                        switch (reader.Value)
                                        {
                                            case "horz":
                                                shape.TextFlow = RtfTextFlow.LeftToRight;
                                                break;

                                            case "eaVert":
                                                shape.TextFlow = RtfTextFlow.TopToBottom;
                                                break;

                                            case "vert270":
                                                shape.TextFlow = RtfTextFlow.BottomToTop;
                                                break;

                                            default:
                                                break;
                                        }
                                        break;

                                    case "rot":
                                        // The rotation is stored as the raw number from the
                                        // attribute.
                                        shape.ShapeRotation = (float)CalucDouble(reader.Value);
                                        break;

                                    case "wrap":
                                        // Only square wrapping turns text wrap on.
                                        shape.IsWrapText = (reader.Value.Equals("square"));
                                        break;

                                    case "lIns":
                                        // Insets are divided by 20 with integer division, so
                                        // lIns="91440" gives 4572.
                                        shape.LeftPadding = CalucInt32(reader.Value) / 20;
                                        break;

                                    case "tIns":
                                        shape.TopPadding = CalucInt32(reader.Value) / 20;
                                        break;

                                    case "rIns":
                                        shape.RightPadding = CalucInt32(reader.Value) / 20;
                                        break;

                                    case "bIns":
                                        shape.BottomPadding = CalucInt32(reader.Value) / 20;
                                        break;

                                    default:
                                        break;
                                }
                            }
                            break;
                        case "spAutoFit":
                            // The autofit elements count only after bodyPr has been seen.
                            if (!isBodyPr) continue;
                            shape.IsFitShapeToText = true;
                            break;

                        case "noAutofit":
                            if (!isBodyPr) continue;
                            shape.IsFitShapeToText = false;
                            break;
                        case "prstTxWarp":
                            if (!isBodyPr) continue;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "prst" && reader.Value.Equals("textNoShape"))
                                {
                                    // A textNoShape preset turns text wrapping off.
                                    shape.IsWrapText = false;
                                }
                            }
                            break;
                        case "p":
                            // Paragraphs are read only inside txbxContent within txbx, and only
                            // when the drawing is a text box.
                            if (!isTextBoxContent) continue;
                            TextBoxShape boxshape = shape.DrawingShape as TextBoxShape;
                            if (boxshape == null) continue;

                            RtfParagraph paragraph = ReadParagraphContent(reader, shape, false) as RtfParagraph;
                            if (paragraph == null) continue;

                            boxshape.Content.Add(paragraph);
                            break;
                        case "pic":
                            // A picture inside the shape also sets its DrawingType to Picture.
                            shape.Picture = ReadPicture(reader, shape);
                            break;
                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        // Flattens the segments. Each segment writes its kind, except that a close
                        // writes the previous kind. Then a line adds its point count and point, a
                        // curve adds PathCurveCount | 1 and three points, a move adds its point,
                        // and a close appends PathClose. PathEnd is added last. moveTo, lnTo,
                        // close gives PathMoveTo, PathLineTo, 1, PathLineTo, PathClose, PathEnd.
                        if (segments.Count > 0)
                        {
                            int previousKind = 0;
                            List<int> ptsTypeArray = new List<int>();
                            List<PointF> ptsArray = new List<PointF>();
                            foreach (PathSegment item in segments)
                            {
                                ptsTypeArray.Add(item.Kind == PathClose ? previousKind : item.Kind);
                                if (item.Points.Length != 0)
                                {
                                    switch (item.Kind)
                                    {
                                        case PathClose:
                                            break;

                                        case PathMoveTo:
                                            ptsArray.AddRange(item.Points);
                                            break;

                                        case PathLineTo:
                                            ptsTypeArray.Add(item.Points.Length);
                                            ptsArray.AddRange(item.Points);
                                            break;

                                        case PathCurveTo:
                                            ptsTypeArray.Add(PathCurveCount | 1);
                                            ptsArray.AddRange(item.Points);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                                if (item.Kind == PathClose)
                                {
                                    ptsTypeArray.Add(item.Kind);
                                }
                                previousKind = item.Kind;
                            }
                            ptsTypeArray.Add(PathEnd);

                            int count = ptsArray.Count;
                            shape.ShapePointTypes = ptsTypeArray.ToArray();

                            shape.ShapePoints = new int[count, 2];
                            for (int idxPoint = 0; idxPoint < count; ++idxPoint)
                            {
                                shape.ShapePoints[idxPoint, 0] = (int)ptsArray[idxPoint].X;
                                shape.ShapePoints[idxPoint, 1] = (int)ptsArray[idxPoint].Y;
                            }
                        }
                        return shape;
                    }
                    break;
            }
        }
        CheckFormat(false);
        return null;
    }

    /// <summary>
    /// Reads a pic:pic element. cNvPr name becomes the title, blip r:embed gives the image id, and
    /// xfrm ext gives the size (divided by 12600) while the offset (divided by 12700) goes to the
    /// parent. At the end the image is loaded and returned as an RtfPicture, and the parent's type
    /// becomes Picture. Returns null when no blip was found.
    /// </summary>
    private RtfPicture ReadPicture(XmlReader reader, RtfShape parent)
    {
        int currentDepth = reader.Depth;
        // Once ln is seen, a later noFill turns off the parent's border instead of its fill.
        bool isLn = false;

        string title = string.Empty;
        string image = string.Empty;
        double width = 0;
        double height = 0;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "w", "a", "a14", "pic" }))
                    {
                        case "cNvPr":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "id":
                                        CalucInt32(reader.Value);
                                        break;
                                    case "name":
                                        title = reader.Value;
                                        break;
                                }
                            }
                            break;

                        case "blip":
                            while (reader.MoveToNextAttribute())
                                if (ReadLocalNameStrippingPrefixes(reader, new string[] { "r" }) == "embed")
                                {
                                    image = reader.Value;
                                }
                            break;
                        case "ext":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "a" }))
                                {
                                    case "uri":
                                        // The uri is parsed as a GUID only to validate it; a value
                                        // that is not a GUID throws.
                                        new Guid(reader.Value);
                                        break;
                                    case "cx":
                                        width = CalucDouble(reader.Value) / 12600;
                                        // The parent keeps a size it already has, so an extent
                                        // read earlier wins; the picture itself still takes this
                                        // size.
                                        if (parent.ShapeWidth > 0) break;

                                        parent.ShapeWidth = (float)width;
                                        break;

                                    case "cy":
                                        height = CalucDouble(reader.Value) / 12600;
                                        if (parent.ShapeHeight > 0) break;

                                        parent.ShapeHeight = (float)height;
                                        break;
                                }
                            }
                            break;
                        case "useLocalDpi":
                            while (reader.MoveToNextAttribute())
                                if (reader.Name == "val")
                                {
                                    CalucInt32(reader.Value);
                                }
                            break;

                        case "off":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "x":
                                        // Offsets are divided by 12700 into points.
                                        parent.ShapeLeft = CalucInt32(reader.Value) / 12700f;
                                        break;

                                    case "y":
                                        parent.ShapeTop = CalucInt32(reader.Value) / 12700f;
                                        break;
                                }
                            }
                            break;

                        case "noFill":
                            if (isLn)
                            {
                                parent.ShapeBorder = false;
                            }
                            else
                            {
                                parent.ShapeFilling = false;
                            }
                            break;
                        case "ln":
                            isLn = true;
                            break;
                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        if (!string.IsNullOrEmpty(image))
                        {
                            // The picture is created even when loading returns null, with the size
                            // and title read here.
                            GrapeCity.Documents.Drawing.Image pic = GetPictureFromRelation(image);
                            RtfPicture content = new RtfPicture(parent, pic);
                            content.Width = (float)width;
                            content.Height = (float)height;
                            content.Title = title;
                            parent.DrawingType = ExtendedCode.Picture;
                            return content;
                        }
                        // No blip means nothing to show, and the caller gets null.
                        return null;
                    }
                    break;
            }
        }
        CheckFormat(false);
        return null;
    }

    #endregion * Drawing Shape

    /// <summary>
    /// Reads the side, inside and diagonal borders of a container such as tblBorders, tcBorders or
    /// pgBorders into obj until the container's end tag, matched by qualified name. Sizes are
    /// eighths of a point, so sz="4" gives 0.5. A none style also sets the width to -1, and auto
    /// color gives opaque black. Returns false only when the stream ends first.
    /// </summary>
    private bool ReadTableBorders(XmlReader reader, RtfBorderObject obj)
    {
        string tableBorderName = reader.Name;
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        case "top":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.TopBorderStyle = GetBorderStyle(reader.Value);
                                        // A width of -1 marks the side as having no border, in
                                        // addition to the None style.
                                        if (obj.TopBorderStyle == RtfBorderStyle.None)
                                        {
                                            obj.TopBorderWidth = -1f;
                                        }
                                        break;
                                    case "sz":
                                        obj.TopBorderWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "space":
                                        // space is kept as the raw number from the file.
                                        obj.TopSpace = (float)CalucDouble(reader.Value);
                                        break;
                                    case "color":
                                        // Hex colors become opaque, and values that are neither
                                        // auto nor six hex digits give transparent white.
                                        obj.TopBorderColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case "bottom":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.BottomBorderStyle = GetBorderStyle(reader.Value);
                                        if (obj.BottomBorderStyle == RtfBorderStyle.None)
                                        {
                                            obj.BottomBorderWidth = -1f;
                                        }
                                        break;
                                    case "sz":
                                        obj.BottomBorderWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "space":
                                        obj.BottomSpace = (float)CalucDouble(reader.Value);
                                        break;
                                    case "color":
                                        obj.BottomBorderColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        case "left":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.LeftBorderStyle = GetBorderStyle(reader.Value);
                                        if (obj.LeftBorderStyle == RtfBorderStyle.None)
                                        {
                                            obj.LeftBorderWidth = -1f;
                                        }
                                        break;
                                    case "sz":
                                        obj.LeftBorderWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "space":
                                        obj.LeftSpace = (float)CalucDouble(reader.Value);
                                        break;
                                    case "color":
                                        obj.LeftBorderColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        case "right":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.RightBorderStyle = GetBorderStyle(reader.Value);
                                        if (obj.RightBorderStyle == RtfBorderStyle.None)
                                        {
                                            obj.RightBorderWidth = -1f;
                                        }
                                        break;
                                    case "sz":
                                        obj.RightBorderWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "space":
                                        obj.RightSpace = (float)CalucDouble(reader.Value);
                                        break;
                                    case "color":
                                        obj.RightBorderColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        // Inside borders set the grid lines between rows and columns; they have no
                        // space value.
                        case "insideH":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.HorizontalGridStyle = GetBorderStyle(reader.Value);
                                        break;
                                    case "sz":
                                        obj.HorizontalGridWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "color":
                                        obj.HorizontalGridColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case "insideV":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        obj.VerticalGridStyle = GetBorderStyle(reader.Value);
                                        break;
                                    case "sz":
                                        obj.VerticalGridWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "color":
                                        obj.VerticalGridColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        // Diagonal borders require obj to be an RtfDiagonalObject, and any other
                        // object makes the cast throw InvalidCastException.
                        case "tr2bl":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        ((RtfDiagonalObject)obj).ForwardDiagonalStyle = GetBorderStyle(reader.Value);
                                        break;
                                    case "sz":
                                        ((RtfDiagonalObject)obj).ForwardDiagonalWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "color":
                                        ((RtfDiagonalObject)obj).ForwardDiagonalColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        case "tl2br":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "val":
                                        ((RtfDiagonalObject)obj).BackwardDiagonalStyle = GetBorderStyle(reader.Value);
                                        break;
                                    case "sz":
                                        ((RtfDiagonalObject)obj).BackwardDiagonalWidth = (float)CalucDouble(reader.Value) / 8;
                                        break;
                                    case "color":
                                        ((RtfDiagonalObject)obj).BackwardDiagonalColor = reader.Value.Equals("auto") ? Color.FromArgb(255, 0, 0, 0) : CalucColor(reader.Value, 255);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    // The end is recognised by the same qualified name as the start, so a child
                    // with that name would end the read early.
                    if (reader.Name.Equals(tableBorderName))
                    {
                        return true;
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Reads top, bottom, left and right margin widths into the cell's paddings until the
    /// container's end tag. Widths are twips converted to points, so 108 gives 5.4, and type="auto"
    /// resets a side to 0. Returns false only when the stream ends first.
    /// </summary>
    private bool ReadTableCellMar(XmlReader reader, RtfCell obj)
    {
        // The container's qualified name, such as w:tcMar or w:tblCellMar, is the end marker.
        string tableCellName = reader.Name;
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadWordLocalName(reader))
                    {
                        case "top":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        obj.TopPadding = CalucFloat(reader.Value);
                                        break;
                                    case "type":
                                        if (reader.Value.Equals("auto"))
                                        {
                                            obj.TopPadding = 0;
                                        }
                                        break;
                                }
                            }
                            break;
                        case "bottom":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        obj.BottomPadding = CalucFloat(reader.Value);
                                        break;
                                    case "type":
                                        if (reader.Value.Equals("auto"))
                                        {
                                            obj.BottomPadding = 0;
                                        }
                                        break;
                                }
                            }
                            break;
                        case "left":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        obj.LeftPadding = CalucFloat(reader.Value);
                                        break;
                                    case "type":
                                        if (reader.Value.Equals("auto"))
                                        {
                                            obj.LeftPadding = 0;
                                        }
                                        break;
                                }
                            }
                            break;
                        case "right":
                            while (reader.MoveToNextAttribute())
                            {
                                switch (ReadWordLocalName(reader))
                                {
                                    case "w":
                                        obj.RightPadding = CalucFloat(reader.Value);
                                        break;
                                    case "type":
                                        if (reader.Value.Equals("auto"))
                                        {
                                            obj.RightPadding = 0;
                                        }
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }   //switch(reader.LocalName)
                    break;  //switch(reader.NodeType)

                case XmlNodeType.EndElement:    //If the element is end.
                    if (reader.Name.Equals(tableCellName))
                    {
                        return true;
                    }
                    break;
            }   //switch(reader.NodeType)
        }   //while(reader.Read())
        return false;
    }

    // read scheme color element like a 'a:schemeClr'
    private Color ReadColor(XmlReader reader)
    {
        // Resolves an a:schemeClr element. val picks an index through DetemineColor into the
        // static ThemeColors table, not _dictThemeColors. lumMod and shade children adjust it by
        // (lumMod − shade) / 100000, so lumMod 75000 alone gives 0.75 for RenderColorAdjustment.
        int currentDepth = reader.Depth;

        string colorStringValue = string.Empty;
        int lum = 0;
        int tint = 0;
        double adjustment = 0;

        while (reader.MoveToNextAttribute())
        {
            if (reader.Name == "val")
            {
                colorStringValue = reader.Value.Trim();
            }
        }
        int type = C1WordDocument.DetemineColor(colorStringValue);
        reader.MoveToElement();   //Because the next of next line need FIRST element.
        if (reader.IsEmptyElement)
        {
            // A scheme color without child modifiers is returned unadjusted.
            return C1WordDocument.ThemeColors[type];
        }
        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "a" }))
                    {
                        case "shade":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                {
                                    tint = CalucInt32(reader.Value);
                                }
                            }
                            break;
                        case "lumMod":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                {
                                    lum = CalucInt32(reader.Value);
                                }
                            }
                            break;
                        default:
                            // Other modifiers, such as lumOff or tint, are not applied.
                            continue;
                    }
                    break;

                case XmlNodeType.EndElement:
                    if (reader.Depth <= currentDepth)
                    {
                        Color Z = C1WordDocument.ThemeColors[type];
                        adjustment = (double)lum / 100000;
                        adjustment += -(double)tint / 100000;
                        // With no modifiers, or when they cancel out, the base color is returned
                        // unchanged.
                        if (adjustment != 0)
                        {
                            Z = C1WordDocument.RenderColorAdjustment(Z, adjustment);
                        }
                        return Z;
                    }
                    break;
            }
        }
        // Reached only when the stream ends inside the element.
        return Color.FromArgb(0, 255, 255, 255);
    }

    // read theme color element that holds 'a:srgbClr', 'a:sysClr' or 'a:schemeClr'
    private Color ReadThemeColor(XmlReader reader)
    {
        // Reads one theme slot, such as a:accent1, until its end tag. srgbClr val or sysClr
        // lastClr give a hex color, and alpha replaces the default 255. A schemeClr found in
        // _dictThemeColors wins over the hex value, and tint adjusts only that scheme color.
        // Anything unresolved gives transparent white.
        int alpha = 255;
        string refColor = reader.Name;
        // Starts as empty black so that RtfColor.IsEmpty can tell whether a scheme reference was
        // found.
        Color color = Color.FromArgb(0, 0, 0, 0);
        string colorStringValue = string.Empty;
        double adjustment = 0;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    switch (ReadLocalNameStrippingPrefixes(reader, new string[] { "a" }))
                    {
                        case "sysClr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "lastClr")
                                {
                                    colorStringValue = reader.Value;
                                }
                            }
                            break;
                        case "srgbClr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                {
                                    colorStringValue = reader.Value;
                                }
                            }
                            break;
                        case "alpha":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                {
                                    alpha = CalucInt32(reader.Value);
                                }
                            }
                            break;
                        case "tint":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val")
                                {
                                    adjustment = CalucDouble(reader.Value) / 100000;
                                }
                            }
                            break;
                        case "schemeClr":
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "val" && _dictThemeColors.ContainsKey(reader.Value))
                                {
                                    color = _dictThemeColors[reader.Value];
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    break;

                case XmlNodeType.EndElement:
                    // The slot ends at the first end tag with the slot's own qualified name.
                    if (reader.Name.Equals(refColor))   //Is end of color element
                    {
                        if (!RtfColor.IsEmpty(color))
                        {
                            if (adjustment != 0)
                            {
                                return RtfColor.ApplyTint(color, adjustment);
                            }
                            return color;
                        }
                        else if (colorStringValue != string.Empty && colorStringValue.Length == 6)
                        {
                            // The hex value must have exactly six digits, for example "1F497D".
                            return CalucColor(colorStringValue, alpha);
                        }
                        else
                        {
                            return Color.FromArgb(0, 255, 255, 255);
                        }
                    }
                    break;
            }
        }
        return Color.FromArgb(0, 255, 255, 255);
    }

    // reads the val attribute of an on/off element; a missing val means on
    private static bool ReadOnOffValue(XmlReader reader)
    {
        // Values other than 0, false and off count as on, after trimming and lowercasing, so
        // "true", "1" and "on" all give true.
        bool value = true;
        while (reader.MoveToNextAttribute())
        {
            if (ReadWordLocalName(reader) == "val")
            {
                string v = reader.Value.Trim().ToLower();
                value = !(v == "0" || v == "false" || v == "off");
            }
        }
        return value;
    }

    // grid column where the given cell starts, counting the column spans of the cells before it
    private int GetGridColumn(System.Collections.IEnumerable cells, RtfCell cell)
    {
        int column = 0;
        foreach (RtfCell item in cells)
        {
            if (item == cell) break;
            long span;
            // Cells with a span entry add their column span and others add 1: with cells A
            // (gridSpan 2), B and C, C starts at column 3. If the cell is not in the list, the
            // total width of the row is returned.
            column += _rowSpans.TryGetValue(item, out span) ? (int)(span & 0xfffff) : 1;
        }
        return column;
    }

    /// <summary>
    /// Reader checks and the number parsers all fail through here with the same FormatException
    /// message.
    /// </summary>
    private static void CheckFormat(bool expression)
    {
        if (!expression)
        {
            throw new FormatException("Incorrect format of Word Open XML file (*.docx).");
        }
    }

    /// <summary>
    /// Strips only the w prefix, so r:id and other prefixed names are returned unchanged.
    /// </summary>
    internal static string ReadWordLocalName(XmlReader reader)
    {
        return ReadLocalNameStrippingPrefixes(reader, new string[] { "w" });
    }

    /// <summary>
    /// Removes a listed prefix and its colon, so with "wp" listed, "wp:extent" becomes "extent".
    /// Names in other prefixes, or without one, come back unchanged. Matching compares prefix text,
    /// not namespace URIs.
    /// </summary>
    internal static string ReadLocalNameStrippingPrefixes(XmlReader reader, params string[] f)
    {
        string lname = reader.Name;
        for (int i = 0; i < f.Length; i++)
        {
            if (reader.Prefix == f[i])
            {
                lname = lname.Substring(f[i].Length + 1);
            }
        }
        return lname;
    }

    // read list table
    private static RtfListType SetListType(string values)
    {
        // numFmt values are compared after trimming and lowercasing, and unknown formats map to
        // None.
        switch (values.Trim().ToLower())
        {
            case "decimal":
                return RtfListType.ArabicNumeral;
            case "bullet":
                return RtfListType.Bullet;
            case "lowerroman":
                return RtfListType.LowerRomanNumeral;
            case "lowerletter":
                return RtfListType.LowerLetter;
            case "upperroman":
                return RtfListType.UpperRomanNumeral;
            case "upperletter":
                return RtfListType.UpperLetter;
            case "none":
                return RtfListType.None;
            case "aiueofullwidth":
                return RtfListType.FullWidthBullet;
            case "decimalenclosedcircle":
                return RtfListType.EnclosedCircle;
            case "ordinal":
                return RtfListType.OrdinalNumber;
            case "ordinalText":
                return RtfListType.OrdinalTextNumber;
            case "cardinalText":
                return RtfListType.CardinalTextNumber;
            case "decimalZero":
                return RtfListType.ZeroArabicNumeral;
            default:
                return RtfListType.None;
        }
    }

    /// <summary>
    /// Maps a compound line type; unknown values fall back to Simple.
    /// </summary>
    private static ShapeLineStyle GetShapeLineStyle(string value)
    {
        switch (value)
        {
            case "sng":
                return ShapeLineStyle.Simple;
            case "dbl":
                return ShapeLineStyle.Double;
            case "thickThin":
                return ShapeLineStyle.ThickThin;
            case "thinThick":
                return ShapeLineStyle.ThinThick;
            case "tri":
                return ShapeLineStyle.Triple;
            default:
                return ShapeLineStyle.Simple;
        }
    }

    /// <summary>
    /// Maps preset dash names case-sensitively; unknown names fall back to Solid.
    /// </summary>
    private static ShapeDashedLineStyle GetShapeDashedLineStyle(string name)
    {
        switch (name)
        {
            case "solid":
                return ShapeDashedLineStyle.Solid;
            case "sysDash":
                return ShapeDashedLineStyle.Dash;
            case "sysDot":
                return ShapeDashedLineStyle.Dot;
            case "sysDashDot":
                return ShapeDashedLineStyle.DashDot;
            case "sysDashDotDot":
                return ShapeDashedLineStyle.DashDotDot;
            case "dot":
                return ShapeDashedLineStyle.SquareDot;
            case "dash":
                return ShapeDashedLineStyle.ShortDash;
            case "lgDash":
                return ShapeDashedLineStyle.LongDash;
            case "dashDot":
                return ShapeDashedLineStyle.ShortDashDot;
            case "lgDashDot":
                return ShapeDashedLineStyle.LongDashDot;
            case "lgDashDotDot":
                return ShapeDashedLineStyle.LongDashDotDot;
            default:
                return ShapeDashedLineStyle.Solid;
        }
    }

    /// <summary>
    /// Maps a VML wrap type; unknown values, including none, give Default.
    /// </summary>
    private static ShapeWrapType GetShapeWrapType(string name)
    {
        switch (name)
        {
            case "around":
                return ShapeWrapType.Around;
            case "through":
                return ShapeWrapType.Through;
            case "tight":
                return ShapeWrapType.Tight;
            default:
                return ShapeWrapType.Default;
        }
    }

    //Horizontal align of paragraph in Docx is like following.
    //"start" "center" "end" "both" "mediumKashida" "distribute" "numTab" "highKashida" "lowKashida" "thaiDistribute"
    private static RtfHorizontalAlignment SetHorizontalAlignment(string values)
    {
        // The comparison ignores case. start, end, distribute and the other values fall to
        // Undefined, which callers treat as no alignment given.
        switch (values.ToLower())
        {
            case "auto":
            case "none":
                return RtfHorizontalAlignment.Undefined;

            case "left":
                return RtfHorizontalAlignment.Left;

            case "right":
                return RtfHorizontalAlignment.Right;

            case "center":
                return RtfHorizontalAlignment.Center;

            case "both":
            case "justify":
                return RtfHorizontalAlignment.Justify;

            default:
                return RtfHorizontalAlignment.Undefined;
        }
    }

    /// <summary>
    /// Replaces the horizontal part of a content alignment while keeping the vertical part where a
    /// case lists it: BottomRight with Left gives BottomLeft, and MiddleLeft with Center gives
    /// MiddleCenter. A parent not listed under a case, including one already in the requested
    /// column, gives the top row, and Justify or Undefined give TopLeft.
    /// </summary>
    private static ContentAlignment UnionAlignment(ContentAlignment parent, RtfHorizontalAlignment child)
    {
        switch (child)
        {
            case RtfHorizontalAlignment.Left:
                switch (parent)
                {
                    case ContentAlignment.MiddleCenter:
                    case ContentAlignment.MiddleRight:
                        return ContentAlignment.MiddleLeft;
                    case ContentAlignment.BottomCenter:
                    case ContentAlignment.BottomRight:
                        return ContentAlignment.BottomLeft;
                    default:
                        return ContentAlignment.TopLeft;
                }

            case RtfHorizontalAlignment.Center:
                switch (parent)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopRight:
                        return ContentAlignment.TopCenter;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleRight:
                        return ContentAlignment.MiddleCenter;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomRight:
                        return ContentAlignment.BottomCenter;
                    default:
                        return ContentAlignment.TopCenter;
                }

            case RtfHorizontalAlignment.Right:
                switch (parent)
                {
                    case ContentAlignment.TopLeft:
                    case ContentAlignment.TopCenter:
                        return ContentAlignment.TopRight;
                    case ContentAlignment.MiddleLeft:
                    case ContentAlignment.MiddleCenter:
                        return ContentAlignment.MiddleRight;
                    case ContentAlignment.BottomLeft:
                    case ContentAlignment.BottomCenter:
                        return ContentAlignment.BottomRight;
                    default:
                        return ContentAlignment.TopRight;
                }
            default:
                return ContentAlignment.TopLeft;
        }
    }

    //Docx underline styles are like followings.
    //"single" "dotted" "dottedHeavy" "dash" "dashedHeavy" "double" "wave" "wavyHeavy" "wavyDouble" "none"
    //"words" "thick" "dashLong" "dashLongHeavy" "dotDash" "dashDotHeavy" "dotDotDash" "dashDotDotHeavy" "hidden"
    private static RtfUnderlineStyle SetUnderlineStyle(string values)
    {
        // The input is lowercased before matching; unknown styles map to None.
        switch (values.ToLower())
        {
            case "none":
                return RtfUnderlineStyle.None;

            case "single":
                return RtfUnderlineStyle.Single;

            case "words":
                return RtfUnderlineStyle.ByWord;

            case "double":
                return RtfUnderlineStyle.Double;

            case "dotted":
                return RtfUnderlineStyle.Dotted;

            case "hidden":
                return RtfUnderlineStyle.Hidden;

            case "thick":
                return RtfUnderlineStyle.Thick;

            case "dash":
                return RtfUnderlineStyle.Dash;

            case "dashedHeavy":
                return RtfUnderlineStyle.DashedHeavy;

            case "dashLong":
                return RtfUnderlineStyle.DashLong;

            case "dashLongHeavy":
                return RtfUnderlineStyle.DashLongHeavy;

            case "dot":
                return RtfUnderlineStyle.Dotted;

            case "dotDash":
                return RtfUnderlineStyle.DotDash;

            case "dashDotHeavy":
                return RtfUnderlineStyle.DotDashHeavy;

            case "dotDotDash":
                return RtfUnderlineStyle.DotDotDash;

            case "dashDotDotHeavy":
                return RtfUnderlineStyle.DotDotDashHeavy;

            case "wave":
                return RtfUnderlineStyle.Wave;

            case "wavyDouble":
                return RtfUnderlineStyle.WavyDouble;

            case "wavyHeavy":
                return RtfUnderlineStyle.WavyHeavy;

            default:
                return RtfUnderlineStyle.None;
        }
    }

    /// <summary>
    /// Border names are compared case-sensitively, and unknown names give Undefined rather than
    /// None.
    /// </summary>
    private static RtfBorderStyle GetBorderStyle(string val)
    {
        switch (val)
        {
            case "none":
                return RtfBorderStyle.None;
            case "single":
                return RtfBorderStyle.Single;
            case "doubleThick":
                return RtfBorderStyle.DoubleThick;
            case "shadowed":
                return RtfBorderStyle.Shadowed;
            case "dotted":
                return RtfBorderStyle.Dotted;
            case "dashed":
                return RtfBorderStyle.Dashed;
            case "dashSmallGap":
                return RtfBorderStyle.DashSmall;
            case "hairline":
                return RtfBorderStyle.Hairline;
            case "triple":
                return RtfBorderStyle.Triple;
            case "double":
                return RtfBorderStyle.Double;

            case "dotDash":
                return RtfBorderStyle.DotDash;
            case "dotDotDash":
                return RtfBorderStyle.DotDotDash;

            case "thickThinSmallGap":
                return RtfBorderStyle.ThickThin;
            case "thinThickSmallGap":
                return RtfBorderStyle.ThinThick;
            case "thinThickThinSmallGap":
                return RtfBorderStyle.ThinThickThin;
            case "thickThinMediumGap":
                return RtfBorderStyle.ThickThinMedium;
            case "thinThickMediumGap":
                return RtfBorderStyle.ThinThickMedium;
            case "thinThickThinMediumGap":
                return RtfBorderStyle.ThinThickThinMedium;
            case "thickThinLargeGap":
                return RtfBorderStyle.ThickThinLarge;
            case "thinThickLargeGap":
                return RtfBorderStyle.ThinThickLarge;
            case "thinThickThinLargeGap":
                return RtfBorderStyle.ThinThickThinLarge;

            case "wavy":
                return RtfBorderStyle.Wavy;
            case "doubleWave":
                return RtfBorderStyle.DoubleWavy;
            case "dashDotStroked":
                return RtfBorderStyle.DashDotStroked;
            case "threeDEmboss":
                return RtfBorderStyle.Emboss;
            case "threeDEngrave":
                return RtfBorderStyle.Engrave;
            default:
                return RtfBorderStyle.Undefined;
        }
    }

    private static DateTime ParseDate(string val)
    {
        DateTime result = DateTime.Now;
        try
        {
            // Replacing T with a space yields the universal sortable form that the "u" pattern
            // expects. Only whole-second UTC values ending in Z parse, and anything else fails the
            // load.
            result = DateTime.ParseExact(val.Replace('T', ' ').Trim(), "u", CultureInfo.InvariantCulture);
        }
        catch
        {
            CheckFormat(false);
        }
        return result;
    }

    /// <summary>
    /// Converts a length to points by its unit suffix: pt as is, in × 72, pc × 12, mm × 72 / 25.4,
    /// cm × 72 / 2.54, and tw or a bare number as twips / 20. "2.54cm" and "1440" both give 72. A
    /// bare value must be an integer, so "12.5" fails the load, and empty input gives 0.
    /// </summary>
    private static float CalucFloat(string val)
    {
        if (string.IsNullOrEmpty(val)) return 0;

        if (val.EndsWith("pt"))
        {
            return (float)CalucDouble(val.Substring(0, val.Length - 2).Trim());
        }
        else if (val.EndsWith("in"))
        {
            return (float)(72 * CalucDouble(val.Substring(0, val.Length - 2).Trim()));
        }
        else if (val.EndsWith("pc"))
        {
            return (float)(12 * CalucDouble(val.Substring(0, val.Length - 2).Trim()));
        }
        else if (val.EndsWith("mm"))
        {
            return (float)(72 * CalucDouble(val.Substring(0, val.Length - 2).Trim()) / 25.4);
        }
        else if (val.EndsWith("cm"))
        {
            return (float)(72 * CalucDouble(val.Substring(0, val.Length - 2).Trim()) / 2.54);
        }
        else if (val.EndsWith("tw"))
        {
            return CalucInt32(val.Substring(0, val.Length - 2).Trim()) / 20f;
        }
        else   // twips without unit
        {
            return CalucInt32(val, 10) / 20f;
        }
    }

    // Adjust culc factors
    private static Int32 CalucInt32(string val)
    {
        // Tries a normal parse first and then a base-10 Convert, whose failure goes through
        // CheckFormat.
        Int32 value;
        if (Int32.TryParse(val, out value))
        {
            return value;
        }
        return CalucInt32(val, 10);
    }

    // Culc decimal value, or hexadecimal value when the text holds other characters than digits
    private static Int32 CalucNumber(string val, bool detectBase)
    {
        // Switches to hexadecimal as soon as any character other than a digit or a leading minus
        // appears: "12" gives 12, "1A" gives 26 and "-3" gives -3.
        Int32 fromBase = 10;
        for (int i = 0; i < val.Length; i++)
        {
            if (!char.IsDigit(val, i) && (i != 0 || val[0] != '-'))
            {
                fromBase = 16;
                break;
            }
        }
        return CalucInt32(val, fromBase);
    }

    // Culc Hexa, Octal, Decimal value
    private static Int32 CalucInt32(string val, Int32 fromBase)
    {
        Int32 value = 0;
        try
        {
            // With base 16, Convert accepts two's complement, so "FFFFFFFF" gives -1. Any failure
            // becomes the reader's FormatException.
            value = Convert.ToInt32(val, fromBase);
        }
        catch
        {
            CheckFormat(false);
        }
        return value;
    }

    // Culc Double value
    private static double CalucDouble(string val)
    {
        // Parsed with the invariant culture, so "1.5" reads the same under every system locale.
        double value = 0;
        try
        {
            value = Convert.ToDouble(val, CultureInfo.InvariantCulture);
        }
        catch
        {
            CheckFormat(false);
        }
        return value;
    }

    /// <summary>
    /// Fixed color per index 0 to 9, with white for any other index.
    /// </summary>
    private static Color GetThemeColor(int val)
    {
        switch (val)
        {
            case 0: return Color.FromArgb(255, 255, 255, 255);
            case 1: return Color.FromArgb(255, 0, 0, 0);
            case 2: return Color.FromArgb(255, 238, 236, 225);
            case 3: return Color.FromArgb(255, 31, 73, 125);
            case 4: return Color.FromArgb(255, 79, 129, 189);
            case 5: return Color.FromArgb(255, 192, 80, 77);
            case 6: return Color.FromArgb(255, 155, 187, 89);
            case 7: return Color.FromArgb(255, 128, 100, 162);
            case 8: return Color.FromArgb(255, 75, 172, 198);
            case 9: return Color.FromArgb(255, 247, 150, 70);
            default: return Color.FromArgb(255, 255, 255, 255);
        }
    }

    private static Color CalucColor(string colorString)
    {
        // Only the part before any "[" is used, trimmed and lowercased, so "Red [x]" gives opaque
        // red.
        switch (colorString.Split('[')[0].Trim().ToLower())
        {
            case "red":
                return Color.FromArgb(255, 255, 0, 0);
            case "green":
                return Color.FromArgb(255, 0, 255, 0);
            case "blue":
                return Color.FromArgb(255, 0, 0, 255);
            case "cian":
                return Color.FromArgb(255, 0, 255, 255);
            case "yellow":
                return Color.FromArgb(255, 255, 255, 0);
            case "magenta":
                return Color.FromArgb(255, 255, 0, 255);
            case "white":
                return Color.FromArgb(255, 255, 255, 255);
            case "black":
                return Color.FromArgb(255, 0, 0, 0);
            default:
                // Color in #RRGGBB form
                if (colorString.StartsWith("#"))
                {
                    // "#RRGGBB" goes to the hex overload with full opacity; anything else,
                    // including "auto", gives transparent white.
                    return CalucColor(colorString.Substring(1), 255);
                }

                // Color is transparent or none
                return Color.FromArgb(0, 255, 255, 255);
        }
    }

    private static Color CalucColor(string val, int alpha)
    {
        // Exactly six hex digits give a color with the given alpha: "4F81BD" gives (alpha, 79,
        // 129, 189). Other lengths give transparent white.
        if (!string.IsNullOrEmpty(val) && val.Length == 6)
        {
            int red = CalucInt32(val.Substring(0, 2), 16);
            int green = CalucInt32(val.Substring(2, 2), 16);
            int blue = CalucInt32(val.Substring(4, 2), 16);

            // alpha is truncated to a byte.
            return Color.FromArgb((byte)alpha, (byte)red, (byte)green, (byte)blue);
        }
        else // None, Auto or other values
        {
            return Color.FromArgb(0, 255, 255, 255);
        }
    }

    // a segment of a shape path with its points
    private class PathSegment
    {
        /// <summary>
        /// One of the Path* constants.
        /// </summary>
        internal int Kind;
        /// <summary>
        /// Sized by the kind, three for a curve and one otherwise, and filled by the pt elements
        /// that follow the command.
        /// </summary>
        internal PointF[] Points;
    }
}
