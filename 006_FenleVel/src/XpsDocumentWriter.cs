/*
 * Builds an XPS package, either in memory or in a named file, and exposes the writers for a
 * document sequence, a fixed document and its pages. Calls must nest: AddDocumentSequence,
 * AddDocument, AddPage, then BeginPage, the page XML, images and fonts, EndPage, and then
 * CommitPage, CommitDocument and CommitSequence in that order. The order matters because each Add
 * reads the writer the step before it stored, and each Commit clears that writer. Outline entries
 * collected by AddOutlineEntry are written as the document structure when CommitDocument runs.
 * CloseDocument ends writing, WritableDocument reopens the same package for reading, and Dispose
 * releases the package and its PackageStore registration.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.IO.Packaging;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Documents.Serialization;
using System.Windows.Xps.Packaging;
using System.Xml;

internal class XpsDocumentWriter : IDisposable
{
  /// <summary>
  /// Empty means the writer works on a memory stream; CloseDocument and WritableDocument test it to
  /// decide whether the package is closed and later reopened from disk.
  /// </summary>
  string fileName = string.Empty;

  /// <summary>
  /// The package exists only in the memory stream, so it stays open after CloseDocument and
  /// WritableDocument reuses it.
  /// </summary>
  public XpsDocumentWriter() {
    stream = new MemoryStream();
    package = Package.Open(stream, System.IO.FileMode.OpenOrCreate);
    document = new XpsDocument(package);
  }

  /// <summary>
  /// With this constructor CloseDocument closes the package, and WritableDocument reopens the file
  /// in Open mode.
  /// </summary>
  public XpsDocumentWriter(string Filename) {
    fileName = Filename;
    package = Package.Open(fileName);
    document = new XpsDocument(package);
  }

  public void Dispose() {
    Dispose(true);
  }

  /// <summary>
  /// CloseDocument runs first so the document is flushed before the package closes; the later
  /// checks cover a memory package still open after closing and a package that WritableDocument
  /// registered.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    if (disposing) {
      CloseDocument();
      if (package != null) {
        package.Close();
        package = null;
      }
      if (packageUri != null) {
        PackageStore.RemovePackage(packageUri);
        packageUri = null;
      }
    }
  }
  XpsDocument document = null;
  /// <summary>
  /// Set once CloseDocument has run, so repeated calls, including the one from Dispose, do nothing.
  /// </summary>
  bool closed;
  System.IO.Packaging.Package package = null;
  System.IO.Stream stream = null;
  IXpsFixedDocumentSequenceWriter sequenceWriter = null;
  IXpsFixedDocumentWriter documentWriter = null;
  IXpsFixedPageWriter pageWriter = null;
  XpsStructure documentStructure = null;
  List<OutlineEntry> outlineEntries = null;
  Uri packageUri = null;
  /// <summary>
  /// Static and increased on each registration, so every reopened package in the process gets a
  /// distinct Uri key in PackageStore.
  /// </summary>
  static int documentCounter = 0;

  #region Public Methods
  public XpsDocument Document {
    get {
      return document;
    }
  }

  public XpsDocument WritableDocument {
    get {
      // Ends writing first, then opens the package again as an XpsDocument registered in
      // PackageStore under a fresh Uri; later reads return that same document because document is
      // no longer null.
      CloseDocument();
      if (document == null) {
        // Null only in the file case, where CloseDocument has already closed the package.
        if(package == null) {
          package = Package.Open(fileName, System.IO.FileMode.Open);
        }

        packageUri = new Uri(string.Format("http://xps.example/in.memory.document{0}", documentCounter++), UriKind.Absolute);
        PackageStore.AddPackage(packageUri, package);
        document = new XpsDocument(package, System.IO.Packaging.CompressionOption.Maximum, packageUri.ToString());
      }
      return document;
    }
  }

  public IXpsFixedDocumentSequenceWriter SequenceWriter {
    get {
      return sequenceWriter;
    }
  }

  public IXpsFixedDocumentWriter DocumentWriter {
    get {
      return documentWriter;
    }
  }

  public IXpsFixedPageWriter PageWriter {
    get {
      return pageWriter;
    }
  }

  public XmlWriter PageXmlWriter {
    get {
      return pageWriter.XmlWriter;
    }
  }

  public void CloseDocument() {
    if(!closed) {
      document.Close();
      document = null;
      package.Flush();
      if (!string.IsNullOrEmpty(fileName)) { // Close the package if and only if we've saved the document
        package.Close();
        package = null;
      }
      closed = true;
    }
  }

  public IXpsFixedDocumentSequenceWriter AddDocumentSequence() {
    sequenceWriter = document.AddFixedDocumentSequence();
    return sequenceWriter;
  }

  public void CommitSequence() {
    sequenceWriter.Commit();
    sequenceWriter = null;
  }

  public IXpsFixedDocumentWriter AddDocument() {
    documentWriter = sequenceWriter.AddFixedDocument();
    return documentWriter;
  }

  /// <summary>
  /// The outline is written before the document writer commits, because WriteDocumentStructure adds
  /// its part through DocumentWriter.
  /// </summary>
  public void CommitDocument() {
    WriteDocumentStructure();
    documentWriter.Commit();
    documentWriter = null;
  }

  public IXpsFixedPageWriter AddPage() {
    pageWriter = documentWriter.AddFixedPage();
    return pageWriter;
  }

  public void CommitPage() {
    pageWriter.Commit();
    pageWriter = null;
  }

  public XpsImage AddImageData(XpsImageType Type, byte[] Buffer, int Count) {
    //Adds an image stream to the page. Use a XpsImage object within FixedPage to load the image XML. 
    XpsImage image = pageWriter.AddImage(Type);
    // The first Count bytes of Buffer go to the image part unchanged, and the part is committed at
    // once; AddImageResource must still link its Uri to the page.
    var s = image.GetStream();
    s.Write(Buffer, 0, Count);
    image.Commit();
    return image;
  }

  public XpsImage AddImage(XpsImageType Type, byte[] Buffer) {
    return this.AddImageData(Type, Buffer, Buffer.Length);
  }

  public void AddImageResource(XpsImage image) {
    pageWriter.AddResource(typeof(XpsImage), image.Uri);
  }

  public XpsFont AddFontData(bool isEmbedded, bool isObfuscated, byte[] buffer, int count) {
    //Adds a font stream to the page. Use a XpsFont object within FixedPage to load the font XML. 
    XpsFont font = pageWriter.AddFont(isEmbedded, isObfuscated);
    if (isEmbedded) {
      byte[] key; // Hash key buffer.

      // For embedded fonts the first 32 bytes are replaced by the key computed from them, and the
      // rest of the buffer is copied unchanged from offset 32. With a count of 1000, for example,
      // bytes 32 to 999 follow the 32 key bytes.
      key = GenerateFontObfuscationKey(font, buffer, count);
      font.GetStream().Write(key, 0, key.Length);
      font.GetStream().Write(buffer, key.Length, count - key.Length);
    }
    else {
      font.GetStream().Write(buffer, 0, count);
    }
    font.Commit();
    return font;
  }

  public XpsFont AddFont(bool isEmbedded, bool isObfuscated, byte[] buffer) {
    return AddFontData(isEmbedded, isObfuscated, buffer, buffer.Length);
  }

  public void AddFontResource(XpsFont font) {
    pageWriter.AddResource(typeof(XpsFont), font.Uri);
  }

  public void BeginPage(double width, double height) {
    //Opens a <FixedPage> element
    var writer = pageWriter.XmlWriter;
    // The element stays open until EndPage, so all page content must be written between the two
    // calls.
    writer.WriteStartElement("FixedPage", null);
    writer.WriteAttributeString("Width", ConvertToString(width));
    writer.WriteAttributeString("Height", ConvertToString(height));
    writer.WriteAttributeString("xmlns", "http://schemas.microsoft.com/xps/2005/06");
    writer.WriteAttributeString("xml", "lang", null, "en-US");
  }

  public void EndPage() {
    //Closes the <FixedPage> element
    this.pageWriter.XmlWriter.WriteEndElement();
  }
  #endregion Public methods

  #region Private methods
  static string ConvertToString(double value) {
    return StringParser.ConvertToStringInvar(value);
  }

  byte[] GenerateFontObfuscationKey(XpsFont font, byte[] buffer, int count) {
    /*
     * A.6.1 The GUID is expressed in "32 lower-case hexadecimal digit" format.
     * For example, 12345678-9abc-def0-1234-56789abcdef0 would be expressed as
     * 123456789abcdef0123456789abcdef0.
     */
    if (32 > count) return null;
    // The GUID comes from the font part name, which is the text between the last slash and the
    // last dot. For a Uri ending in /F/name.ext the start is 3 and the dot at 7 gives a length of
    // 4, so the result is name, which the Guid constructor must accept or it throws.
    string filename = font.Uri.ToString();
    int fileNameStart = filename.LastIndexOf('/') + 1;
    int fileNameEnd = filename.LastIndexOf('.') - fileNameStart;

    filename = filename.Substring(fileNameStart, fileNameEnd);

    var fontGuid = new Guid(filename);
    // Format N drops the hyphens and gives exactly 32 hex digits, so the loop below reads 16 bytes
    // in string order.
    var fontGuidString = fontGuid.ToString("N");

    /*
     * A.6.1 When the font is deobfuscated , the GUID is read in big-endian and written out in
     * little-endian as a *16 bit integer. The first two bytes of the GUID must
     * be written out in reverse order, as must the 3rd and 4th, the 5th and
     * 6th, and so on.
     */

    /* 
     * We use the De-obfuscation Algorithm. See http://msdn.microsoft.com/en-us/library/ms535851.aspx
     **/

    //Read the bytes of the GUID.
    var guidBuffer = new byte[16];
    for (int i = 0; i < guidBuffer.Length; i++) {
      guidBuffer[i] = Convert.ToByte(fontGuidString.Substring(i * 2, 2), 16);
    }

    //Generate the 32-byte key
    var keyBuffer = new byte[32];
    for (int i = 0; i < 32; i++) {
      // Byte i is combined with GUID byte 15 minus i mod 16, so the GUID is applied in reverse and
      // repeats after 16 bytes: byte 0 uses guidBuffer[15], byte 15 uses guidBuffer[0], and byte
      // 16 uses guidBuffer[15] again.
      int reverseIndex = guidBuffer.Length - (i % guidBuffer.Length) - 1;
      keyBuffer[i] = (byte)(buffer[i] ^ guidBuffer[reverseIndex]);
    }
    return keyBuffer;
  }

  //Outline
  public void AddOutlineEntry(int OutlineLevel, string Description, int PageNumber) {
    // Entries build up across pages and are kept until the next CommitDocument writes them.
    if (outlineEntries == null)
      outlineEntries = new List<OutlineEntry>();
    outlineEntries.Add(new PageOutlineEntry(OutlineLevel, Description, PageNumber));
  }

  void WriteDocumentStructure() {
    // With no entries, no document structure part is added.
    if (outlineEntries == null || outlineEntries.Count == 0) return;
    if (documentStructure == null)
      documentStructure = DocumentWriter.AddDocumentStructure();
    var writer = new XmlTextWriter(documentStructure.GetStream(), null);
    writer.WriteStartElement("DocumentStructure", "http://schemas.microsoft.com/xps/2005/06/documentstructure");
    writer.WriteStartElement("DocumentStructure.Outline");

    writer.WriteStartElement("DocumentOutline");
    writer.WriteAttributeString("xml", "lang", null, "en-US");
    foreach (var outline in outlineEntries) {
      writer.WriteStartElement("OutlineEntry");
      writer.WriteAttributeString("OutlineLevel", outline.Level.ToString());
      writer.WriteAttributeString("Description", outline.Description);
      if (outline is PageOutlineEntry) {
        var target = documentStructure.RelativeUri(SequenceWriter.Uri);
        // Each target points at the sequence part with a one-based page fragment, so a PageNumber
        // of 0 becomes #1.
        var attr = string.Format("{0}#{1}", target, ((PageOutlineEntry)outline).PageIndex + 1);
        writer.WriteAttributeString("OutlineTarget", attr);
      }
      writer.WriteEndElement();
    }
    writer.WriteEndElement();

    writer.WriteEndElement();
    writer.WriteEndElement();
    writer.Flush();
    documentStructure.Commit();
    documentStructure = null;
    // Clearing the list and the structure reference lets the next document start with its own
    // outline.
    outlineEntries.Clear();
  }
  #endregion Private Methods

  private abstract class OutlineEntry {
    public int Level;
    public string Description;

    public OutlineEntry(int OutlineLevel, string Description) {
      Level = OutlineLevel;
      this.Description = Description;
    }
  }

  private class PageOutlineEntry : OutlineEntry {
    public int PageIndex;

    public PageOutlineEntry(int OutlineLevel, string Description, int PageIndex) : base(OutlineLevel, Description) {
      this.PageIndex = PageIndex;
    }
  }

}
