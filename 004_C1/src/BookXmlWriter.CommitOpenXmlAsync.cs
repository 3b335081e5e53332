/*
 * Writes the workbook as an Open XML package into a zip archive: each part is written as XML into
 * a memory buffer or temporary stream and then added as an archive entry. Fixed package parts come
 * first. Then, for each sheet, come its worksheet XML, any drawing, VML and comments parts, and a
 * per-sheet relationships part. Styles, external links, shared strings and, for the macro format,
 * binary parts follow. SheetFolder holds the name of the part being produced and is restored
 * afterwards, while SheetRelationships and ContentTypes collect entries that the workbook
 * relationships and content types, written last, depend on.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using C1.Excel;

internal partial class BookXmlWriter : IDisposable
{
	public async System.Threading.Tasks.Task CommitOpenXmlAsync(C1.Zip.C1ZipFile archive)
	{
		// The handler is attached only when the book has one, and it is detached at the end the
		// same way; C# event removal matches a new delegate by target and method, so the separate
		// instance still unsubscribes.
		if (book.HasProgressHandler)
			archive.Progress += new C1.Zip.ZipProgressEventHandler(OnZipProgress);

		// A book without sheets cannot be saved.
		if (book.Sheets.Count == 0)
			C1XLBook.ThrowError(Messages.CannotSaveEmptyBook, true);

		// isFirst becomes true only when the shared-strings part is written, and it is passed to
		// WriteRelationships at the end.
		bool isFirst = false;
		bool isSaved = false;
		zipFile = archive;

		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			WriteRootRelationships(writer);
			// Flushing before AddEntryAsync moves all pending XmlWriter output into the buffer;
			// without it the archive entry could be truncated.
			writer.Flush();
			await AddEntryAsync(archive, buffer, "_rels/.rels", 3);
		}

		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			WriteExtendedProperties(writer);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "docProps/app.xml", 3);
		}

		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			WriteCoreProperties(writer);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "docProps/core.xml", 3);
		}

		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			WriteWorkbook(writer);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "xl/workbook.xml", 3);
		}

		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			WriteThemePart(writer);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "xl/theme/theme1.xml", 3);
		}

		// tempStorage supplies the streams for sheet, drawing, comments, styles and shared-strings
		// parts, while the small relationship parts use MemoryStream.
		using (EntryStreamProvider tempStorage = new EntryStreamProvider(book))
		{
			// Write the sheets and their content
			for (int rowIndex = 0; rowIndex < book.Sheets.Count; ++rowIndex)
			{
				RelationshipList nodes;
				// sheetName keeps the incoming SheetFolder value, which is the SheetRelationships
				// key that worksheet and drawing paths are listed under. For the third sheet,
				// SheetFolder becomes "sheet3" and the entry is xl/worksheets/sheet3.xml.
				string sheetName = SheetFolder;
				SheetFolder = "sheet" + (rowIndex + 1).ToString();
				XLSheet sheet = book.Sheets[rowIndex];

				// Serialize sheet.
				nodes = null;
				using (Stream entryStream = tempStorage.CreateTempStream())
				using (XmlWriter writer = XmlWriter.Create(entryStream))
				{
					// nodes holds the sheet's relationships; the drawing, VML and comments blocks
					// below append to it, so it must be non-null before they run.
					nodes = WriteSheet(writer, sheet);
					writer.Flush();
					SheetRelationships[sheetName].Add("worksheets/" + SheetFolder + ".xml");
					await AddEntryAsync(archive, entryStream, "xl/worksheets/" + SheetFolder + ".xml", 3);
				}

				// Serialize drawing (s) if any.
				if (sheet.Shapes.Count > 0)
				{
					string entryKey = SheetFolder;
					// Counting existing "drawing" keys numbers drawings across all sheets: with
					// drawing1 and drawing2 already present, this sheet gets drawing3.
					// "vmlDrawing" keys do not start with "drawing", so they are not counted here.
					int _nDrawingCounter = 0;
					foreach (string str in SheetRelationships.Keys)
					{
						if (str.StartsWith("drawing"))
							_nDrawingCounter++;
					}
					SheetFolder = "drawing" + (_nDrawingCounter + 1).ToString();
					// Adding the key makes the next sheet's count include this drawing.
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship _rel = new Relationship(string.Format("../drawings/{0}.xml", SheetFolder), 0, 0);
					_rel.AssignLevel(nodes, -1, true);
					nodes.Add(_rel);

					RelationshipList rows = null;
					using (Stream entryStream = tempStorage.CreateTempStream())
					using (XmlWriter writer = XmlWriter.Create(entryStream))
					{
						rows = WriteDrawing(writer, sheet);
						writer.Flush();
						SheetRelationships[sheetName].Add("drawings/" + SheetFolder + ".xml");
						await AddEntryAsync(archive, entryStream, "xl/drawings/" + SheetFolder + ".xml", 3);
					}

					// The drawing's relationships part is written only when WriteDrawing returned
					// relationships.
					if (rows != null && rows.Count > 0)
					{
						using (MemoryStream buffer = new MemoryStream())
						using (XmlWriter writer = XmlWriter.Create(buffer))
						{
							WriteSimpleRelationships(writer, rows);
							writer.Flush();
							await AddEntryAsync(archive, buffer, "xl/drawings/_rels/" + SheetFolder + ".xml.rels", 3);
						}
					}

					// SheetFolder goes back to the sheet name so that later blocks, and the
					// sheet's .rels path, use "sheetN" again.
					SheetFolder = entryKey;
					entryKey = null;
					rows = null;
				}

				// Comments and print column titles each get their own VML part. A sheet with both
				// gets two consecutive numbers, for example vmlDrawing1 and vmlDrawing2.
				if (sheet.Comments.Count > 0)
				{
					string entryKey = SheetFolder;
					int _nDrawingCounter = 0;
					foreach (string str in SheetRelationships.Keys)
					{
						if (str.StartsWith("vmlDrawing"))
							_nDrawingCounter++;
					}
					SheetFolder = "vmlDrawing" + (_nDrawingCounter + 1).ToString();
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship _rel = new Relationship(string.Format("../drawings/{0}.vml", SheetFolder), 0, 0);
					_rel.AssignLevel(nodes, -1, false);
					nodes.Add(_rel);

					// The vml extension is registered once, however many VML parts are written.
					if (!ContentTypes.ContainsKey("vml"))
						ContentTypes.Add("vml", "application/vnd.openxmlformats-officedocument.vmlDrawing");

					RelationshipList rows = null;
					using (Stream entryStream = tempStorage.CreateTempStream())
					using (XmlWriter writer = XmlWriter.Create(entryStream))
					{
						rows = WriteVmlDrawing(writer, sheet, true);
						writer.Flush();
						await AddEntryAsync(archive, entryStream, "xl/drawings/" + SheetFolder + ".vml", 3);
					}

					if (rows != null && rows.Count > 0)
					{
						using (MemoryStream buffer = new MemoryStream())
						using (XmlWriter writer = XmlWriter.Create(buffer))
						{
							WriteSimpleRelationships(writer, rows);
							writer.Flush();
							await AddEntryAsync(archive, buffer, "xl/drawings/_rels/" + SheetFolder + ".vml.rels", 3);
						}
					}

					SheetFolder = entryKey;
					entryKey = null;
					rows = null;
				}

				// This VML part is written with WriteVmlDrawing's flag set to false, where the
				// comments VML uses true.
				if (sheet.HasPrintColumnTitles)
				{
					string entryKey = SheetFolder;
					int _nDrawingCounter = 0;
					foreach (string str in SheetRelationships.Keys)
					{
						if (str.StartsWith("vmlDrawing"))
							_nDrawingCounter++;
					}
					SheetFolder = "vmlDrawing" + (_nDrawingCounter + 1).ToString();
					SheetRelationships.Add(SheetFolder, new List<string>());
					Relationship _rel = new Relationship(string.Format("../drawings/{0}.vml", SheetFolder), 0, 0);
					_rel.AssignLevel(nodes, -1, false);
					nodes.Add(_rel);

					if (!ContentTypes.ContainsKey("vml"))
						ContentTypes.Add("vml", "application/vnd.openxmlformats-officedocument.vmlDrawing");

					RelationshipList rows = null;
					using (MemoryStream buffer = new MemoryStream())
					using (XmlWriter writer = XmlWriter.Create(buffer))
					{
						rows = WriteVmlDrawing(writer, sheet, false);
						writer.Flush();
						await AddEntryAsync(archive, buffer, "xl/drawings/" + SheetFolder + ".vml", 3);
					}

					if (rows != null && rows.Count > 0)
					{
						using (MemoryStream buffer = new MemoryStream())
						using (XmlWriter writer = XmlWriter.Create(buffer))
						{
							WriteSimpleRelationships(writer, rows);
							writer.Flush();
							await AddEntryAsync(archive, buffer, "xl/drawings/_rels/" + SheetFolder + ".vml.rels", 3);
						}
					}

					SheetFolder = entryKey;
					entryKey = null;
					rows = null;
				}

				// Serialize comment (s) if any.
				if (sheet.Comments.Count > 0)
				{
					// The comments part is numbered by sheet position rather than by how many
					// sheets have comments: comments on only the second sheet give
					// xl/comments2.xml.
					string relationshipId2 = "comments" + (rowIndex + 1).ToString();
					SheetRelationships[sheetName].Add(relationshipId2 + ".xml");
					nodes.Add(new Relationship(string.Format("../{0}.xml", relationshipId2), 0, 0));

					using (Stream entryStream = tempStorage.CreateTempStream())
					using (XmlWriter writer = XmlWriter.Create(entryStream))
					{
						WriteComments(writer, sheet);
						writer.Flush();
						await AddEntryAsync(archive, entryStream, "xl/" + relationshipId2 + ".xml", 3);
					}
				}

				// Serialize relationships for sheet and comments.
				if (nodes != null && nodes.Count > 0)
				{
					using (MemoryStream buffer = new MemoryStream())
					using (XmlWriter writer = XmlWriter.Create(buffer))
					{
						WriteRelationships(writer, nodes);
						writer.Flush();
						// SheetFolder has been restored to "sheetN" here, so the path is
						// xl/worksheets/_rels/sheetN.xml.rels.
						await AddEntryAsync(archive, buffer, "xl/worksheets/_rels/" + SheetFolder + ".xml.rels", 3);
					}
				}

				// Restore ID.
				SheetFolder = sheetName;
				sheetName = null;
				nodes = null;
			}

			// Serialize Styles.xml
			using (Stream entryStream = tempStorage.CreateTempStream())
			using (XmlWriter writer = XmlWriter.Create(entryStream))
			{
				WriteStyleSheet(writer);
				writer.Flush();
				await AddEntryAsync(archive, entryStream, "xl/styles.xml", 3);
			}

			// Serialize external links if any.
			int columnIndex = 0;
			// columnIndex numbers external books from 1, so the second book is written as
			// externalLink2.xml with its own relationships file.
			foreach (XLExternalBook extBook in book.ExternalBooks)
			{
				columnIndex++;
				RelationshipList nodes = null;
				using (MemoryStream buffer = new MemoryStream())
				using (XmlWriter writer = XmlWriter.Create(buffer))
				{
					nodes = WriteExternalLink(writer, extBook);
					writer.Flush();
					await AddEntryAsync(archive, buffer, string.Format("xl/externalLinks/externalLink{0}.xml", columnIndex), 3);
				}

				if (nodes != null && nodes.Count > 0)
				{
					using (MemoryStream buffer = new MemoryStream())
					using (XmlWriter writer = XmlWriter.Create(buffer))
					{
						WriteSimpleRelationships(writer, nodes);
						writer.Flush();
						await AddEntryAsync(archive, buffer, string.Format("xl/externalLinks/_rels/externalLink{0}.xml.rels", columnIndex), 3);
					}
				}
				nodes = null;
			}

			// Serialize shared strings, if any
			if (book.sharedStrings.ItemCount > 0)
			{
				using (Stream entryStream = tempStorage.CreateTempStream())
				using (XmlWriter writer = XmlWriter.Create(entryStream))
				{
					WriteSharedStrings(writer);
					writer.Flush();
					// SheetFolder is back to the value it had before the sheet loop, so shared
					// strings are listed under the same key as the worksheets.
					SheetRelationships[SheetFolder].Add("sharedStrings.xml");
					await AddEntryAsync(archive, entryStream, "xl/sharedStrings.xml", 3);
				}
				// Set only after the part has been added.
				isFirst = true;
			}
		}

		if (book.SaveFormat == FileFormat.OpenXmlMacro)
		{
			foreach (KeyValuePair<string, byte[]> entry in book.binaryParts)
			{
				// A key must split on '|' into exactly two parts, and the second part is used as
				// the archive entry name; keys in any other shape, and null or empty byte arrays,
				// are skipped.
				string[] key = entry.Key.Split(new char[] { '|' });
				byte[] value = entry.Value;
				if ((key.Length != 2) || (value == null) || (value.Length == 0))
					continue;
				string name = key[1];
				using (MemoryStream buffer = new MemoryStream(value))
					await AddEntryAsync(archive, buffer, name, 0);
			}
		}
		// SummaryBytes is stored as xl/vbaProject.bin only for the macro format and only when it
		// is non-empty; the bin content type is then registered once.
		if (book.SaveFormat == FileFormat.OpenXmlMacro && book.SummaryBytes != null && book.SummaryBytes.Length > 0)
		{
			using (MemoryStream buffer = new MemoryStream(book.SummaryBytes))
				await AddEntryAsync(archive, buffer, "xl/vbaProject.bin", 0);
			if (!ContentTypes.ContainsKey("bin"))
				ContentTypes.Add("bin", "application/vnd.ms-office.vbaProject");
		}

		// Serialize workbook relationships.
		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			// Workbook relationships come after every part so that SheetRelationships and isFirst
			// reflect everything written above.
			WriteRelationships(writer, isSaved, isFirst);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "xl/_rels/workbook.xml.rels", 3);
		}

		// Serialize content types.
		using (MemoryStream buffer = new MemoryStream())
		using (XmlWriter writer = XmlWriter.Create(buffer))
		{
			// Content types are written last because ContentTypes may have gained vml or bin
			// entries while the parts were written.
			WriteContentTypes(writer);
			writer.Flush();
			await AddEntryAsync(archive, buffer, "[Content_Types].xml", 3);
		}

		if (book.HasProgressHandler)
			archive.Progress -= new C1.Zip.ZipProgressEventHandler(OnZipProgress);
	}
}
