/*
 * Packages a C1XLBook as an Open XML spreadsheet by writing each XML part into a C1ZipFile entry.
 * The Save and SaveAsync overloads build the zip in a fixed order: root relationships, document
 * properties, workbook and theme first, then each sheet with its drawings, VML drawings, comments
 * and relationship parts, then styles, external links, shared strings and macro binaries. The
 * workbook relationships and [Content_Types].xml are written last. SheetFolder holds the folder
 * key of the part being written, and it is swapped and restored around each nested part.
 * SheetRelationships and ContentTypes collect what those parts register along the way. The small
 * static helpers turn enum values, cell coordinates, names and dates into the strings the XML
 * needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using C1.Excel;
using C1.Zip;

internal partial class BookXmlWriter : IDisposable
{
	/// <summary>
	/// Maps a file extension to its content type, starting with the rels and xml defaults; Save
	/// adds vml and bin as those parts appear, and it is read when [Content_Types].xml is written
	/// last.
	/// </summary>
	private Dictionary<string, string> ContentTypes;
	/// <summary>
	/// Maps a folder key ("xl", "drawingN", "vmlDrawingN") to the part targets recorded under it;
	/// the key count per prefix also sets the next drawing number, so a key must never be added
	/// twice.
	/// </summary>
	private Dictionary<string, List<string>> SheetRelationships;
	/// <summary>
	/// Image links keyed by an integer index; created empty in the constructor.
	/// </summary>
	private Dictionary<int, string> ImageLinks;
	/// <summary>
	/// The zip being saved, set by Save or SaveAsync; GetRelationshipPrefix searches its entries
	/// and Dispose closes it.
	/// </summary>
	private C1ZipFile zipFile;
	private C1XLBook book;
	/// <summary>
	/// Folder key of the part now being written; each nested part saves it, replaces it and puts it
	/// back, so that after every sheet it reads "xl" again.
	/// </summary>
	private string SheetFolder;
	private int partCounter;
	/// <summary>
	/// Backing store for SheetInfos, created with the sheet count as capacity.
	/// </summary>
	private List<PageLayout2> sheetInfos;
	internal const int SpreadsheetVersionCode = 635;

	/// <summary>
	/// Namespace URIs for the package parts; WriteRootRelationships writes the package
	/// relationships URI as a literal rather than through PackageRelationshipsNamespace.
	/// </summary>
	internal const string SpreadsheetMLNamespace = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

	internal const string SpreadsheetMLX14Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";

	internal const string PackageRelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

	internal const string OfficeDocumentRelationshipsNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

	internal const string ContentTypesNamespace = "http://schemas.openxmlformats.org/package/2006/content-types";

	internal const string DrawingMLNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";

	internal const string SpreadsheetDrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing";

	internal const string ExtendedPropertiesNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/extended-properties";

	internal const string ExtLinks2021Namespace = "http://schemas.microsoft.com/office/spreadsheetml/2021/extlinks2021";

	internal const string MarkupCompatibilityNamespace = "http://schemas.openxmlformats.org/markup-compatibility/2006";

	internal const string DocPropsVTypesNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes";

	internal const string CorePropertiesNamespace = "http://schemas.openxmlformats.org/package/2006/metadata/core-properties";

	internal const string DublinCoreElementsNamespace = "http://purl.org/dc/elements/1.1/";

	internal const string DublinCoreTermsNamespace = "http://purl.org/dc/terms/";

	internal const string DcmiTypeNamespace = "http://purl.org/dc/dcmitype/";

	internal const string XmlSchemaInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";

	internal const string VmlNamespace = "urn:schemas-microsoft-com:vml";

	internal const string OfficeNamespace = "urn:schemas-microsoft-com:office:office";

	internal const string ExcelNamespace = "urn:schemas-microsoft-com:office:excel";

	/// <summary>
	/// Sets up the two default content types and an empty relationship list under the "xl" key,
	/// which is the parent folder for every worksheet, drawing, comments, external link and shared
	/// strings target recorded later.
	/// </summary>
	public BookXmlWriter(C1XLBook workbook)
	{
		ImageLinks = new Dictionary<int, string>();
		SheetRelationships = new Dictionary<string, List<string>>();
		ContentTypes = new Dictionary<string, string>();
		ContentTypes["rels"] = "application/vnd.openxmlformats-package.relationships+xml";
		ContentTypes["xml"] = "application/xml";
		book = workbook;
		SheetFolder = "xl";
		SheetRelationships[SheetFolder] = new List<string>();
		SheetInfos = new List<PageLayout2>(workbook.Sheets.Count);
	}

	/// <summary>
	/// Closes the zip only if a Save or SaveAsync call has assigned it; before that zipFile is null
	/// and nothing happens.
	/// </summary>
	public void Dispose()
	{
		zipFile?.Close();
	}

	internal List<PageLayout2> SheetInfos
	{
		get
		{
			return sheetInfos;
		}
		private set
		{
			sheetInfos = value;
		}
	}

	/// <summary>
	/// FileMode.Create overwrites any existing file; both the file stream and the zip are disposed
	/// when this method returns, after the full package is written.
	/// </summary>
	public void Save(string path)
	{
		using FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		using C1ZipFile zip = new C1ZipFile(stream, true);
		Save(zip);
	}

	/// <summary>
	/// Wraps the caller's stream in a new zip and writes the package into it; this method does not
	/// dispose the zip or the stream.
	/// </summary>
	public void Save(Stream output)
	{
		C1ZipFile zip = new C1ZipFile(output, true);
		Save(zip);
	}

	/// <summary>
	/// Maps zip progress into the book's progress range, using the larger of the book's stored file
	/// length and the zip's reported length.
	/// </summary>
	private void OnZipProgress(object sender, ZipProgressEventArgs e)
	{
		long length = Math.Max(book.FileLength, e.FileLengthLong);
		// The +2 keeps the divisor above zero for an empty length; with length 1000 and position
		// 500 this gives 1.5 + 48500 / 1002 ≈ 49.9, and at position 1000 about 98.3.
		book.ReportProgress(1.5f + 97L * e.PositionLong / (2f + length));
	}

	/// <summary>
	/// Writes every part into the given zip in a fixed order; later parts depend on lists and
	/// dictionaries that earlier steps fill.
	/// </summary>
	public void Save(C1ZipFile zip)
	{
		if (book.HasProgressHandler)
		{
			zip.Progress += OnZipProgress;
		}
		// An empty sheet collection is reported through C1XLBook.ThrowError before any part is
		// written.
		if (book.Sheets.Count == 0)
		{
			C1XLBook.ThrowError(Messages.CannotSaveEmptyBook, true);
		}
		bool macroEnabled = false;
		bool hasSharedStrings = false;
		// Stored so that GetRelationshipPrefix, called while parts are written, can search the
		// entries already added.
		zipFile = zip;
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteRootRelationships(writer);
			// Flush pushes the buffered XML into the memory stream before AddEntry reads it; the
			// writer itself is disposed only when the block ends.
			writer.Flush();
			AddEntry(zip, stream, "_rels/.rels");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteExtendedProperties(writer);
			writer.Flush();
			AddEntry(zip, stream, "docProps/app.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteCoreProperties(writer);
			writer.Flush();
			AddEntry(zip, stream, "docProps/core.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteWorkbook(writer);
			writer.Flush();
			AddEntry(zip, stream, "xl/workbook.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteThemePart(writer);
			writer.Flush();
			AddEntry(zip, stream, "xl/theme/theme1.xml");
		}
		// The provider supplies streams for the larger parts (sheets, drawings, comments, styles,
		// shared strings) and is disposed once they are all in the zip.
		using (EntryStreamProvider streams = new EntryStreamProvider(book))
		{
			for (int i = 0; i < book.Sheets.Count; i++)
			{
				// parentFolder is "xl" here, so every worksheet target is recorded under the
				// workbook's folder key.
				string parentFolder = SheetFolder;
				SheetFolder = "sheet" + (i + 1);
				XLSheet sheet = book.Sheets[i];
				RelationshipList relationships = null;
				using (Stream stream = streams.CreateTempStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					relationships = WriteSheet(writer, sheet);
					writer.Flush();
					// Records the target relative to xl, e.g. "worksheets/sheet2.xml" for the
					// second sheet.
					SheetRelationships[parentFolder].Add("worksheets/" + SheetFolder + ".xml");
					AddEntry(zip, stream, "xl/worksheets/" + SheetFolder + ".xml");
				}
				// Drawings are numbered across the whole book: counting existing keys that start
				// with "drawing" gives the next free number, so two sheets with shapes get
				// drawing1 and drawing2; "vmlDrawing" keys do not match this prefix.
				if (sheet.Shapes.Count > 0)
				{
					string savedFolder = SheetFolder;
					int drawingCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("drawing"))
						{
							drawingCount++;
						}
					}
					// Adding the new key makes the count one higher for the next sheet, which is
					// why the key is registered before any later sheet is reached.
					SheetFolder = "drawing" + (drawingCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship drawingLink = new Relationship($"../drawings/{SheetFolder}.xml", 0, 0);
					drawingLink.AssignLevel(relationships, -1, true);
					relationships.Add(drawingLink);
					RelationshipList drawingRelationships = null;
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						drawingRelationships = WriteDrawing(writer, sheet);
						writer.Flush();
						SheetRelationships[parentFolder].Add("drawings/" + SheetFolder + ".xml");
						AddEntry(zip, stream, "xl/drawings/" + SheetFolder + ".xml");
					}
					// A drawing relationships part is written only when WriteDrawing returned
					// links, so a drawing without them has no .rels entry.
					if (drawingRelationships != null && drawingRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, drawingRelationships);
						writer.Flush();
						AddEntry(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".xml.rels");
					}
					// Restores the sheet's folder key so that the worksheet .rels written below is
					// named after the sheet, not the drawing.
					SheetFolder = savedFolder;
				}
				// Comments need a VML drawing as well as the comments part; its number is the
				// count of existing "vmlDrawing" keys plus one.
				if (sheet.Comments.Count > 0)
				{
					string savedFolder = SheetFolder;
					int vmlCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("vmlDrawing"))
						{
							vmlCount++;
						}
					}
					// With three earlier VML drawings this yields "vmlDrawing4", and the key added
					// on the next line moves the following one to 5.
					SheetFolder = "vmlDrawing" + (vmlCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship vmlLink = new Relationship($"../drawings/{SheetFolder}.vml", 0, 0);
					vmlLink.AssignLevel(relationships, -1, false);
					relationships.Add(vmlLink);
					RelationshipList vmlRelationships = null;
					// The vml content type is registered once, by whichever sheet first needs a
					// VML part.
					if (!ContentTypes.ContainsKey("vml"))
					{
						ContentTypes["vml"] = "application/vnd.openxmlformats-officedocument.vmlDrawing";
					}
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						vmlRelationships = WriteVmlDrawing(writer, sheet, true);
						writer.Flush();
						AddEntry(zip, stream, "xl/drawings/" + SheetFolder + ".vml");
					}
					if (vmlRelationships != null && vmlRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, vmlRelationships);
						writer.Flush();
						AddEntry(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".vml.rels");
					}
					SheetFolder = savedFolder;
				}
				// Print column titles get their own VML drawing; a sheet with comments and print
				// titles therefore gets two consecutive VML numbers, since the comments block has
				// already added its key.
				if (sheet.HasPrintColumnTitles)
				{
					string savedFolder = SheetFolder;
					int vmlCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("vmlDrawing"))
						{
							vmlCount++;
						}
					}
					SheetFolder = "vmlDrawing" + (vmlCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship vmlLink = new Relationship($"../drawings/{SheetFolder}.vml", 0, 0);
					vmlLink.AssignLevel(relationships, -1, false);
					relationships.Add(vmlLink);
					RelationshipList vmlRelationships = null;
					if (!ContentTypes.ContainsKey("vml"))
					{
						ContentTypes["vml"] = "application/vnd.openxmlformats-officedocument.vmlDrawing";
					}
					using (MemoryStream stream = new MemoryStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						vmlRelationships = WriteVmlDrawing(writer, sheet, false);
						writer.Flush();
						AddEntry(zip, stream, "xl/drawings/" + SheetFolder + ".vml");
					}
					if (vmlRelationships != null && vmlRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, vmlRelationships);
						writer.Flush();
						AddEntry(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".vml.rels");
					}
					SheetFolder = savedFolder;
				}
				// The comments part is named by the sheet's 1-based position, so the third sheet
				// writes xl/comments3.xml, and the sheet links to it one level up from worksheets.
				if (sheet.Comments.Count > 0)
				{
					string text = "comments" + (i + 1);
					SheetRelationships[parentFolder].Add(text + ".xml");
					relationships.Add(new Relationship($"../{text}.xml", 0, 0));
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteComments(writer, sheet);
						writer.Flush();
						AddEntry(zip, stream, "xl/" + text + ".xml");
					}
				}
				// The worksheet .rels gathers the links returned by WriteSheet plus those added
				// above for drawings, VML and comments; it is skipped when the list is empty.
				if (relationships != null && relationships.Count > 0)
				{
					using MemoryStream stream = new MemoryStream();
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteRelationships(writer, relationships);
					writer.Flush();
					AddEntry(zip, stream, "xl/worksheets/_rels/" + SheetFolder + ".xml.rels");
				}
				// Back to "xl" before the next sheet, which reads it as its parent folder.
				SheetFolder = parentFolder;
			}
			// The style sheet is written after all sheets, inside the stream provider's scope.
			using (Stream stream = streams.CreateTempStream())
			{
				using XmlWriter writer = XmlWriter.Create(stream);
				WriteStyleSheet(writer);
				writer.Flush();
				AddEntry(zip, stream, "xl/styles.xml");
			}
			// External links are numbered from 1 in the order of book.ExternalBooks and recorded
			// under the workbook's folder key.
			int linkIndex = 0;
			foreach (XLExternalBook externalBook in book.ExternalBooks)
			{
				string savedFolder = SheetFolder;
				linkIndex++;
				SheetFolder = $"externalLink{linkIndex}";
				RelationshipList linkRelationships = null;
				using (MemoryStream stream = new MemoryStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					linkRelationships = WriteExternalLink(writer, externalBook);
					writer.Flush();
					// savedFolder is "xl" here, so the target is recorded relative to the
					// workbook, e.g. "externalLinks/externalLink1.xml".
					SheetRelationships[savedFolder].Add("externalLinks/" + SheetFolder + ".xml");
					AddEntry(zip, stream, $"xl/externalLinks/externalLink{linkIndex}.xml");
				}
				if (linkRelationships != null && linkRelationships.Count > 0)
				{
					using MemoryStream stream = new MemoryStream();
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteSimpleRelationships(writer, linkRelationships);
					writer.Flush();
					AddEntry(zip, stream, $"xl/externalLinks/_rels/externalLink{linkIndex}.xml.rels");
				}
				SheetFolder = savedFolder;
			}
			// The shared strings part is written only when the table has items; hasSharedStrings
			// carries that choice into the workbook relationships written later.
			if (book.sharedStrings.ItemCount > 0)
			{
				using (Stream stream = streams.CreateTempStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteSharedStrings(writer);
					writer.Flush();
					// SheetFolder has been restored to "xl" by every loop above, so this target
					// joins the workbook's list.
					SheetRelationships[SheetFolder].Add("sharedStrings.xml");
					AddEntry(zip, stream, "xl/sharedStrings.xml");
				}
				hasSharedStrings = true;
			}
		}
		// Extra binary parts are stored under keys of the form "id|path"; the path half becomes
		// the zip entry name.
		if (book.SaveFormat == FileFormat.OpenXmlMacro)
		{
			foreach (string key in book.binaryParts.Keys)
			{
				string[] parts = key.Split('|');
				byte[] data = book.binaryParts[key];
				// Keys without exactly one '|' and empty or null data are skipped, with the same
				// test as WriteRootRelationships, so an entry exists for each relationship written
				// there.
				if (parts.Length != 2 || data == null || data.Length == 0)
				{
					continue;
				}
				string entryPath = parts[1];
				using MemoryStream stream = new MemoryStream(data);
				// Position 0 because these are raw bytes with no byte order mark to skip.
				AddEntry(zip, stream, entryPath, 0);
			}
		}
		// The macro project bytes go to xl/vbaProject.bin only in macro format and only when
		// present; the bin content type is added at the same time.
		if (book.SaveFormat == FileFormat.OpenXmlMacro && book.SummaryBytes != null && book.SummaryBytes.Length != 0)
		{
			using (MemoryStream stream = new MemoryStream(book.SummaryBytes))
			{
				AddEntry(zip, stream, "xl/vbaProject.bin", 0);
			}
			if (!ContentTypes.ContainsKey("bin"))
			{
				ContentTypes["bin"] = "application/vnd.ms-office.vbaProject";
			}
		}
		// Written after every sheet, external link and shared strings step has added its targets
		// to SheetRelationships.
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteRelationships(writer, macroEnabled, hasSharedStrings);
			writer.Flush();
			AddEntry(zip, stream, "xl/_rels/workbook.xml.rels");
		}
		// Written last of all, after the vml and bin content types may have been added.
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteContentTypes(writer);
			writer.Flush();
			AddEntry(zip, stream, "[Content_Types].xml");
		}
		// Detaches the handler attached at the start, so a later save of this book does not report
		// through this zip.
		if (book.HasProgressHandler)
		{
			zip.Progress -= OnZipProgress;
		}
	}

	/// <summary>
	/// Async form of Save(string): overwrites the file and disposes the zip and stream once the
	/// package is written.
	/// </summary>
	public async Task SaveAsync(string path)
	{
		using FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		using C1ZipFile zip = new C1ZipFile(stream, true);
		await SaveAsync(zip);
	}

	/// <summary>
	/// Async form of Save(Stream); the caller's stream is neither disposed nor closed here.
	/// </summary>
	public async Task SaveAsync(Stream output)
	{
		C1ZipFile zip = new C1ZipFile(output, true);
		await SaveAsync(zip);
	}

	/// <summary>
	/// Writes the same parts in the same order and with the same folder bookkeeping as
	/// Save(C1ZipFile), but adds each entry through AddEntryAsync.
	/// </summary>
	public async Task SaveAsync(C1ZipFile zip)
	{
		if (book.HasProgressHandler)
		{
			zip.Progress += OnZipProgress;
		}
		if (book.Sheets.Count == 0)
		{
			C1XLBook.ThrowError(Messages.CannotSaveEmptyBook, true);
		}
		bool blnMacroEnabledWorkbook = false;
		bool hasSharedStrings = false;
		zipFile = zip;
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteRootRelationships(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "_rels/.rels");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteExtendedProperties(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "docProps/app.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteCoreProperties(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "docProps/core.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteWorkbook(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "xl/workbook.xml");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteThemePart(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "xl/theme/theme1.xml");
		}
		using (EntryStreamProvider streams = new EntryStreamProvider(book))
		{
			for (int i = 0; i < book.Sheets.Count; i++)
			{
				string parentFolder = SheetFolder;
				SheetFolder = "sheet" + (i + 1);
				XLSheet sheet = book.Sheets[i];
				RelationshipList relationships = null;
				using (Stream stream = streams.CreateTempStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					relationships = WriteSheet(writer, sheet);
					writer.Flush();
					SheetRelationships[parentFolder].Add("worksheets/" + SheetFolder + ".xml");
					await AddEntryAsync(zip, stream, "xl/worksheets/" + SheetFolder + ".xml");
				}
				if (sheet.Shapes.Count > 0)
				{
					string savedFolder = SheetFolder;
					int drawingCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("drawing"))
						{
							drawingCount++;
						}
					}
					SheetFolder = "drawing" + (drawingCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship drawingLink = new Relationship($"../drawings/{SheetFolder}.xml", 0, 0);
					drawingLink.AssignLevel(relationships, -1, true);
					relationships.Add(drawingLink);
					RelationshipList drawingRelationships = null;
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						drawingRelationships = WriteDrawing(writer, sheet);
						writer.Flush();
						SheetRelationships[parentFolder].Add("drawings/" + SheetFolder + ".xml");
						await AddEntryAsync(zip, stream, "xl/drawings/" + SheetFolder + ".xml");
					}
					if (drawingRelationships != null && drawingRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, drawingRelationships);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".xml.rels");
					}
					SheetFolder = savedFolder;
				}
				if (sheet.Comments.Count > 0)
				{
					string savedFolder = SheetFolder;
					int vmlCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("vmlDrawing"))
						{
							vmlCount++;
						}
					}
					SheetFolder = "vmlDrawing" + (vmlCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship vmlLink = new Relationship($"../drawings/{SheetFolder}.vml", 0, 0);
					vmlLink.AssignLevel(relationships, -1, false);
					relationships.Add(vmlLink);
					RelationshipList vmlRelationships = null;
					if (!ContentTypes.ContainsKey("vml"))
					{
						ContentTypes["vml"] = "application/vnd.openxmlformats-officedocument.vmlDrawing";
					}
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						vmlRelationships = WriteVmlDrawing(writer, sheet, true);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/drawings/" + SheetFolder + ".vml");
					}
					if (vmlRelationships != null && vmlRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, vmlRelationships);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".vml.rels");
					}
					SheetFolder = savedFolder;
				}
				if (sheet.HasPrintColumnTitles)
				{
					string savedFolder = SheetFolder;
					int vmlCount = 0;
					foreach (string key in SheetRelationships.Keys)
					{
						if (key.StartsWith("vmlDrawing"))
						{
							vmlCount++;
						}
					}
					SheetFolder = "vmlDrawing" + (vmlCount + 1);
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship vmlLink = new Relationship($"../drawings/{SheetFolder}.vml", 0, 0);
					vmlLink.AssignLevel(relationships, -1, false);
					relationships.Add(vmlLink);
					RelationshipList vmlRelationships = null;
					if (!ContentTypes.ContainsKey("vml"))
					{
						ContentTypes["vml"] = "application/vnd.openxmlformats-officedocument.vmlDrawing";
					}
					using (MemoryStream stream = new MemoryStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						vmlRelationships = WriteVmlDrawing(writer, sheet, false);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/drawings/" + SheetFolder + ".vml");
					}
					if (vmlRelationships != null && vmlRelationships.Count > 0)
					{
						using MemoryStream stream = new MemoryStream();
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteSimpleRelationships(writer, vmlRelationships);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/drawings/_rels/" + SheetFolder + ".vml.rels");
					}
					SheetFolder = savedFolder;
				}
				if (sheet.Comments.Count > 0)
				{
					string text = "comments" + (i + 1);
					SheetRelationships[parentFolder].Add(text + ".xml");
					relationships.Add(new Relationship($"../{text}.xml", 0, 0));
					using (Stream stream = streams.CreateTempStream())
					{
						using XmlWriter writer = XmlWriter.Create(stream);
						WriteComments(writer, sheet);
						writer.Flush();
						await AddEntryAsync(zip, stream, "xl/" + text + ".xml");
					}
				}
				if (relationships != null && relationships.Count > 0)
				{
					using MemoryStream stream = new MemoryStream();
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteRelationships(writer, relationships);
					writer.Flush();
					await AddEntryAsync(zip, stream, "xl/worksheets/_rels/" + SheetFolder + ".xml.rels");
				}
				SheetFolder = parentFolder;
			}
			using (Stream stream = streams.CreateTempStream())
			{
				using XmlWriter writer = XmlWriter.Create(stream);
				WriteStyleSheet(writer);
				writer.Flush();
				await AddEntryAsync(zip, stream, "xl/styles.xml");
			}
			int linkIndex = 0;
			// Walks the external books by index, numbering the links from 1 in collection order as
			// the synchronous path does.
			for (int j = 0; j < book.ExternalBooks.Count; j++)
			{
				XLExternalBook externalBook = book.ExternalBooks[j];
				string savedFolder = SheetFolder;
				linkIndex++;
				SheetFolder = $"externalLink{linkIndex}";
				RelationshipList linkRelationships = null;
				using (MemoryStream stream = new MemoryStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					linkRelationships = WriteExternalLink(writer, externalBook);
					writer.Flush();
					SheetRelationships[savedFolder].Add("externalLinks/" + SheetFolder + ".xml");
					await AddEntryAsync(zip, stream, $"xl/externalLinks/externalLink{linkIndex}.xml");
				}
				if (linkRelationships != null && linkRelationships.Count > 0)
				{
					using MemoryStream stream = new MemoryStream();
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteSimpleRelationships(writer, linkRelationships);
					writer.Flush();
					await AddEntryAsync(zip, stream, $"xl/externalLinks/_rels/externalLink{linkIndex}.xml.rels");
				}
				SheetFolder = savedFolder;
			}
			if (book.sharedStrings.ItemCount > 0)
			{
				using (Stream stream = streams.CreateTempStream())
				{
					using XmlWriter writer = XmlWriter.Create(stream);
					WriteSharedStrings(writer);
					writer.Flush();
					SheetRelationships[SheetFolder].Add("sharedStrings.xml");
					await AddEntryAsync(zip, stream, "xl/sharedStrings.xml");
				}
				hasSharedStrings = true;
			}
		}
		if (book.SaveFormat == FileFormat.OpenXmlMacro)
		{
			foreach (string key in book.binaryParts.Keys)
			{
				string[] parts = key.Split('|');
				byte[] data = book.binaryParts[key];
				if (parts.Length != 2 || data == null || data.Length == 0)
				{
					continue;
				}
				string entryPath = parts[1];
				using MemoryStream stream = new MemoryStream(data);
				await AddEntryAsync(zip, stream, entryPath, 0);
			}
		}
		if (book.SaveFormat == FileFormat.OpenXmlMacro && book.SummaryBytes != null && book.SummaryBytes.Length != 0)
		{
			using (MemoryStream stream = new MemoryStream(book.SummaryBytes))
			{
				await AddEntryAsync(zip, stream, "xl/vbaProject.bin", 0);
			}
			if (!ContentTypes.ContainsKey("bin"))
			{
				ContentTypes["bin"] = "application/vnd.ms-office.vbaProject";
			}
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteRelationships(writer, blnMacroEnabledWorkbook, hasSharedStrings);
			writer.Flush();
			await AddEntryAsync(zip, stream, "xl/_rels/workbook.xml.rels");
		}
		using (MemoryStream stream = new MemoryStream())
		{
			using XmlWriter writer = XmlWriter.Create(stream);
			WriteContentTypes(writer);
			writer.Flush();
			await AddEntryAsync(zip, stream, "[Content_Types].xml");
		}
		if (book.HasProgressHandler)
		{
			zip.Progress -= OnZipProgress;
		}
	}

	/// <summary>
	/// Adds the stream's content from the given position as a zip entry; XML parts start at 3 to
	/// skip the three-byte UTF-8 byte order mark that XmlWriter writes with default settings, and
	/// raw binary parts pass 0.
	/// </summary>
	private static void AddEntry(C1ZipFile zip, Stream stream, string entryName, int position = 3)
	{
		stream.Position = position;
		zip.Entries.Add(stream, entryName);
	}

	/// <summary>
	/// Async form of AddEntry with the same start position rule.
	/// </summary>
	private static async Task AddEntryAsync(C1ZipFile zip, Stream stream, string entryName, int position = 3)
	{
		stream.Position = position;
		await zip.Entries.AddAsync(stream, entryName);
	}

	/// <summary>
	/// Decides whether two styles share the same font entry, font color included.
	/// </summary>
	private static bool FontsEqual(XLStyle first, XLStyle second)
	{
		// Two styles with no font count as equal whatever their colors, since this returns before
		// the color check.
		if (first.Font == null && second.Font == null)
		{
			return true;
		}
		// Colors are compared in packed ARGB form, so a difference in color alone makes the fonts
		// differ.
		if (XLStyle.ToPackedArgb(first.ForeColor) != XLStyle.ToPackedArgb(second.ForeColor))
		{
			return false;
		}
		// Equal only when both fonts exist and match; one null and one non-null font gives false.
		if (first.Font != null && second.Font != null && first.font.Equals(second.font))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Equal only when pattern, fill color and pattern back color all match.
	/// </summary>
	private static bool FillsEqual(XLStyle first, XLStyle second)
	{
		if (first.fillPattern == second.fillPattern && first.fillColor == second.fillColor && first.patternBackColor == second.patternBackColor)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Equal only when all four sides, their colors and the diagonal settings match.
	/// </summary>
	private static bool BordersEqual(XLStyle first, XLStyle second)
	{
		if (first.BorderLeft == second.BorderLeft && first.BorderColorLeft == second.BorderColorLeft && first.BorderRight == second.BorderRight && first.BorderColorRight == second.BorderColorRight && first.BorderTop == second.BorderTop && first.BorderColorTop == second.BorderColorTop && first.BorderBottom == second.BorderBottom && first.BorderColorBottom == second.BorderColorBottom && first.Diagonal == second.Diagonal && first.DiagonalStyle == second.DiagonalStyle && first.DiagonalColor == second.DiagonalColor)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Unknown underline values map to "none".
	/// </summary>
	private static string GetUnderlineName(XLUnderlineStyle underline)
	{
		return underline switch
		{
			XLUnderlineStyle.Double => "double", 
			XLUnderlineStyle.DoubleAccounting => "doubleAccounting", 
			XLUnderlineStyle.Single => "single", 
			XLUnderlineStyle.SingleAccounting => "singleAccounting", 
			_ => "none", 
		};
	}

	/// <summary>
	/// XLAlignHorz.Selection is written as "centerContinuous"; values not listed fall back to
	/// "none".
	/// </summary>
	private static string GetHorizontalAlignmentName(XLAlignHorz alignment)
	{
		return alignment switch
		{
			XLAlignHorz.Left => "left", 
			XLAlignHorz.Right => "right", 
			XLAlignHorz.Center => "center", 
			XLAlignHorz.Justify => "justify", 
			XLAlignHorz.Fill => "fill", 
			XLAlignHorz.General => "general", 
			XLAlignHorz.Selection => "centerContinuous", 
			XLAlignHorz.Distributed => "distributed", 
			_ => "none", 
		};
	}

	private static string GetVerticalAlignmentName(XLAlignVert alignment)
	{
		return alignment switch
		{
			XLAlignVert.Top => "top", 
			XLAlignVert.Bottom => "bottom", 
			XLAlignVert.Center => "center", 
			XLAlignVert.Justify => "justify", 
			_ => "none", 
		};
	}

	private static string GetPatternName(XLPattern pattern)
	{
		return pattern switch
		{
			XLPattern.None => "none", 
			XLPattern.Solid => "solid", 
			XLPattern.Gray50 => "mediumGray", 
			XLPattern.Gray75 => "darkGray", 
			XLPattern.Gray25 => "lightGray", 
			XLPattern.HorizontalStripe => "darkHorizontal", 
			XLPattern.VerticalStripe => "darkVertical", 
			XLPattern.ReverseDiagonalStripe => "darkDown", 
			XLPattern.DiagonalStripe => "darkUp", 
			XLPattern.DiagonalCrosshatch => "darkGrid", 
			XLPattern.ThickDiagonalCrosshatch => "darkTrellis", 
			XLPattern.ThinHorizontalStripe => "lightHorizontal", 
			XLPattern.ThinVerticalStripe => "lightVertical", 
			XLPattern.ThinReverseDiagonalStripe => "lightDown", 
			XLPattern.ThinDiagonalStripe => "lightUp", 
			XLPattern.ThinHorizontalCrosshatch => "lightGrid", 
			XLPattern.ThinDiagonalCrosshatch => "lightTrellis", 
			XLPattern.Gray06 => "gray0625", 
			XLPattern.Gray12 => "gray125", 
			_ => "none", 
		};
	}

	private static string GetLineStyleName(XLLineStyle lineStyle)
	{
		return lineStyle switch
		{
			XLLineStyle.None => "none", 
			XLLineStyle.Thin => "thin", 
			XLLineStyle.Medium => "medium", 
			XLLineStyle.Dashed => "dashed", 
			XLLineStyle.Dotted => "dotted", 
			XLLineStyle.Thick => "thick", 
			XLLineStyle.Double => "double", 
			XLLineStyle.Hair => "hair", 
			XLLineStyle.MediumDashed => "mediumDashed", 
			XLLineStyle.ThinDashDotted => "dashDot", 
			XLLineStyle.MediumDashDotted => "mediumDashDot", 
			XLLineStyle.ThinDashDotDotted => "dashDotDot", 
			XLLineStyle.MediumDashDotDotted => "mediumDashDotDot", 
			XLLineStyle.SlantedMediumDashDotted => "slantDashDot", 
			_ => "none", 
		};
	}

	/// <summary>
	/// Values outside the listed styles give an empty string rather than a name.
	/// </summary>
	private static string GetShapeLineStyleName(XLShapeLineStyle lineStyle)
	{
		return lineStyle switch
		{
			XLShapeLineStyle.Simple => "sng", 
			XLShapeLineStyle.Double => "dbl", 
			XLShapeLineStyle.ThickThin => "thickThin", 
			XLShapeLineStyle.ThinThick => "thinThick", 
			XLShapeLineStyle.Triple => "tri", 
			_ => "", 
		};
	}

	private static string GetDashStyleName(XLShapeDashedLineStyle dashStyle)
	{
		return dashStyle switch
		{
			XLShapeDashedLineStyle.Solid => "solid", 
			XLShapeDashedLineStyle.Dash => "sysDash", 
			XLShapeDashedLineStyle.Dot => "sysDot", 
			XLShapeDashedLineStyle.DashDot => "sysDashDot", 
			XLShapeDashedLineStyle.DashDotDot => "sysDashDotDot", 
			XLShapeDashedLineStyle.SquareDot => "dot", 
			XLShapeDashedLineStyle.ShortDash => "dash", 
			XLShapeDashedLineStyle.LongDash => "lgDash", 
			XLShapeDashedLineStyle.ShortDashDot => "dashDot", 
			XLShapeDashedLineStyle.LongDashDot => "lgDashDot", 
			XLShapeDashedLineStyle.LongDashDotDot => "lgDashDotDot", 
			_ => "", 
		};
	}

	/// <summary>
	/// Lowercases only the first character, e.g. "Solid" becomes "solid"; the value must have at
	/// least one character.
	/// </summary>
	private static string LowerFirst(string value)
	{
		return value.Substring(0, 1).ToLower() + value.Substring(1);
	}

	/// <summary>
	/// Encodes spaces as %20 unless the target starts with '#', as a link inside the document does;
	/// target must be non-empty since its first character is read.
	/// </summary>
	private string EscapeSpaces(string target)
	{
		StringBuilder stringBuilder = new StringBuilder(target);
		if (stringBuilder[0] != '#')
		{
			stringBuilder.Replace(" ", "%20");
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Returns a name prefix for a relationship target, found by matching the target against the
	/// zip's current entries, or "hyperlink" when no entry matches.
	/// </summary>
	private string GetRelationshipPrefix(string target)
	{
		string text = target;
		// Leading "../" steps are removed, after backslashes become slashes, so the remaining path
		// can be matched against entry names by suffix.
		if (target.StartsWith("../") || target.StartsWith("..\\"))
		{
			text = text.Replace('\\', '/');
			while (text.StartsWith("../"))
			{
				text = text.Substring(3);
			}
		}
		bool found = false;
		// Only entries already added to the zip are searched, so the result depends on which parts
		// have been written so far.
		foreach (C1ZipEntry entry in zipFile.Entries)
		{
			if (entry.FileName.EndsWith(text))
			{
				found = true;
				break;
			}
		}
		if (found)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string source = target;
			// Keeps the last run of characters after a '.', '/' or '\' and stops at the first
			// digit or at a '.' after that run; "../media/image12.png" yields "image".
			for (int i = 0; i < source.Length; i++)
			{
				char c = source[i];
				if (char.IsDigit(c) || (c == '.' && stringBuilder.Length > 0))
				{
					break;
				}
				if (c != '.' && c != '/' && c != '\\')
				{
					stringBuilder.Append(c);
				}
				else
				{
					stringBuilder.Remove(0, stringBuilder.Length);
				}
			}
			return stringBuilder.ToString();
		}
		// Targets matching no zip entry are treated as external links.
		return "hyperlink";
	}

	/// <summary>
	/// Produces a UTC timestamp in the "yyyy-MM-ddTHH:mm:ssZ" pattern by converting to UTC,
	/// formatting with "u" and replacing its space with 'T'.
	/// </summary>
	private static string FormatUtcDate(DateTime date)
	{
		StringBuilder stringBuilder = new StringBuilder(date.ToUniversalTime().ToString("u"));
		stringBuilder.Replace(' ', 'T');
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Converts 0-based row and column to an A1-style reference in bijective base 26.
	/// </summary>
	private static string GetCellReference(int row, int column)
	{
		StringBuilder stringBuilder = new StringBuilder();
		int num = column;
		while (true)
		{
			// Each step takes the lowest letter; for column 27 the first pass gives 'B', 27/26 =
			// 1, the decrement makes it 0, and the next pass gives 'A', so the result is "AB".
			char c = (char)(num % 26 + 65);
			stringBuilder.Insert(0, new string(c, 1));
			num /= 26;
			if (num == 0)
			{
				break;
			}
			// The decrement makes the letters run from A instead of 0, so column 26 becomes "AA"
			// rather than "BA".
			num--;
		}
		stringBuilder.Append(row + 1);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Checks whether a reference begins with the name of a sheet in this workbook, taking
	/// everything before the last '!' as that name.
	/// </summary>
	private static bool HasSheetPrefix(string reference, C1XLBook workbook)
	{
		string[] parts = reference.Split('!');
		if (parts.Length >= 2)
		{
			int length = 0;
			// Adds back one separator for each part after the first, so "a!b!C1" gives a length of
			// 3 and the text "a!b".
			for (int i = 0; i < parts.Length - 1; i++)
			{
				length += parts[i].Length + ((i > 0) ? 1 : 0);
			}
			string text = reference.Substring(0, length);
			// A quoted name has its doubled quotes collapsed and its outer quotes removed, so "'My
			// Sheet'!A1" is looked up as "My Sheet".
			if (text.StartsWith("'") && text.EndsWith("'"))
			{
				text = text.Replace("''", "'");
				text = text.Trim('\'');
			}
			// A reference without '!' or with an unknown sheet name returns false.
			if (workbook.Sheets.Contains(text))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Builds the name written for a defined range: built-in names get the "_xlnm." prefix, other
	/// names have control characters and spaces rewritten.
	/// </summary>
	private static string GetDefinedName(XLNamedRange namedRange)
	{
		if (namedRange.IsBuiltInName)
		{
			return $"_xlnm.{XLNamedRange.GetBuiltInName(namedRange._builtInc)}";
		}
		int num = 0;
		StringBuilder stringBuilder = new StringBuilder(namedRange.Name);
		while (num < stringBuilder.Length)
		{
			// A control character is replaced by a "\xHH" escape, e.g. a tab becomes "\x09"; the
			// index then steps onto the escape text, which is left as is.
			if (stringBuilder[num] < ' ')
			{
				int code = stringBuilder[num];
				stringBuilder.Remove(num, 1);
				stringBuilder.Insert(num, $"\\x{code.ToString("X2")}");
			}
			else if (stringBuilder[num] == ' ' || stringBuilder[num] == '\u00a0')
			{
				// Ordinary and non-breaking spaces both become underscores, so "Sales Total" is
				// written as "Sales_Total".
				stringBuilder[num] = '_';
			}
			num++;
		}
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Writes the package-level relationships that point to the document properties, the workbook
	/// and, in macro format, the extra binary parts.
	/// </summary>
	private void WriteRootRelationships(XmlWriter writer)
	{
		// The raw newline puts the root element on its own line after the XML declaration.
		writer.WriteStartDocument(standalone: true);
		writer.WriteRaw(Environment.NewLine);
		writer.WriteStartElement(string.Empty, "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
		writer.WriteAttributeString("xmlns", "http://schemas.openxmlformats.org/package/2006/relationships");
		string[,] array = new string[3, 2]
		{
			{
				"docProps/app.xml",
				"http://schemas.openxmlformats.org/officeDocument/2006/relationships/extended-properties"
			},
			{
				"docProps/core.xml",
				"http://schemas.openxmlformats.org/package/2006/relationships/metadata/core-properties"
			},
			{
				"xl/workbook.xml",
				"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument"
			}
		};
		// Ids are numbered in reverse, so app.xml gets rId3, core.xml rId2 and workbook.xml rId1.
		int length = array.GetLength(0);
		for (int i = 0; i < length; i++)
		{
			writer.WriteStartElement("Relationship");
			writer.WriteAttributeString("Id", "rId" + (length - i));
			writer.WriteAttributeString("Type", array[i, 1]);
			writer.WriteAttributeString("Target", array[i, 0]);
			writer.WriteEndElement();
		}
		// Each binary part uses the id stored before the '|' in its key and the path after it, the
		// same path that Save uses for the zip entry.
		if (book.SaveFormat == FileFormat.OpenXmlMacro)
		{
			foreach (string key in book.binaryParts.Keys)
			{
				string[] parts = key.Split('|');
				byte[] data = book.binaryParts[key];
				// The same skip test as in Save, so no relationship points to a part that was not
				// written.
				if (parts.Length != 2 || data == null || data.Length == 0)
				{
					continue;
				}
				writer.WriteStartElement("Relationship");
				writer.WriteAttributeString("Id", parts[0]);
				writer.WriteAttributeString("Type", "http://schemas.microsoft.com/office/2006/relationships/ui/extensibility");
				writer.WriteAttributeString("Target", parts[1]);
				writer.WriteEndElement();
			}
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}
}
