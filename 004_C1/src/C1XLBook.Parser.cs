/*
 * Walks a book's or sheet's list of raw BIFF records once, turning drawing, object, note,
 * image-data and text records into shape objects and images on the owning book and sheet.
 * LoadShapes drives the walk through the RecordList cursor: each record is either stepped over
 * with Advance or, once consumed, deleted with RemoveBackToAnchor, so the list keeps only records
 * still meant for writing. ParseDrawing reads the sub-records of one drawing record, creating the
 * current shape, its anchor, its properties and any embedded images. ReadShapeProperties then
 * fills that same _currentShape from the following object record. Comment shapes built while
 * parsing wait in _commentsShapes until a note record with a matching id claims them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using C1.Zip;
#region NAMESPACES
using C1.Excel;
using GrapeCity.Documents.Drawing;
using Image = GrapeCity.Documents.Drawing.Image;
using ImageFormat = C1.Excel.ImageFormat;

#endregion NAMESPACES

internal class ShapeLoader
{
	/// <summary>
	/// Comment shapes built from text records, pending until a Note record whose options' low 10
	/// bits equal the shape's Id attaches them to a comment; a claimed shape is removed from this
	/// list.
	/// </summary>
	List<XLCommentShape> _commentsShapes = new List<XLCommentShape>();
	RecordList _recordsOrigCollection;
	/// <summary>
	/// Raw sub-record bytes keyed by property, refilled on each ReadShapeProperties call and copied
	/// into an opaque shape only while that shape's ForeColor is still empty.
	/// </summary>
	Dictionary<ShapeProperty, byte[]> _objRecords = new Dictionary<ShapeProperty, byte[]>();
	/// <summary>
	/// Shape most recently created by ParseDrawing; later sub-records, ReadShapeProperties and
	/// image-data records all write into it, so the record order decides which shape receives which
	/// data.
	/// </summary>
	XLShape _currentShape;
	object _shapesParent; // book or sheet to access its properties/methods

	internal ShapeLoader(RecordList shapeRecord, object shapesParent)
	{
		_recordsOrigCollection = shapeRecord;
		_shapesParent = shapesParent;
	}

	/// <summary>
	/// Resolves the book from either parent kind; any other parent gives null.
	/// </summary>
	internal C1XLBook Book
	{
		get
		{
			if (_shapesParent is C1XLBook)
			{
				return _shapesParent as C1XLBook;
			}
			else if (_shapesParent is XLSheet)
			{
				return (_shapesParent as XLSheet).Book;
			}
			else
			{
				return null;
			}
		}
	}

	/// <summary>
	/// Null when the parent is a book, so the paths below that touch Sheet.Shapes, Sheet.Comments
	/// or Sheet.PrintSettings need a sheet parent.
	/// </summary>
	internal XLSheet Sheet
	{
		get
		{
			if (_shapesParent is XLSheet)
			{
				return _shapesParent as XLSheet;
			}
			else
			{
				return null;
			}
		}
	}

	internal XLShape CurrentShape
	{
		get { return _currentShape; }
	}

	internal void LoadShapes()
	{
		// The loop ends when the cursor leaves the list and CurrentRecord returns null; every case
		// either advances the cursor or removes the current record, which keeps the loop moving.
		if (_recordsOrigCollection == null || _recordsOrigCollection.Count == 0)
		{
			return;
		}

		// Decides whether consumed records are deleted (RemoveBackToAnchor) or kept (Advance); it
		// starts true when the book already holds images and becomes true after any drawing parses
		// successfully.
		bool hasShapesParts = Book.imagesPrimary.Count > 0;
		bool firstDrawing = true;
		while (_recordsOrigCollection.CurrentRecord != null)
		{
			RecordEntry currRecord = _recordsOrigCollection.CurrentRecord;
			using (var mem = new MemoryStream(currRecord.Data))
			{
				var reader = new BiffReader(mem, _recordsOrigCollection);
				switch (reader.RecordType)
				{
					case BiffRecordType.Obj:
						// An object record is consumed only when shape data is present and
						// ReadShapeProperties recognised a shape; otherwise it stays in the list
						// for writing.
						if (hasShapesParts && ReadShapeProperties(reader))
						{
							_recordsOrigCollection.RemoveBackToAnchor();
						}
						else
						{
							_recordsOrigCollection.Advance();
						}
						break;
					case BiffRecordType.MsoDrawingSelection:
						_recordsOrigCollection.RemoveBackToAnchor();
						break;
					case BiffRecordType.Continue:
					case BiffRecordType.ChartMsoDrawing:
					case BiffRecordType.MsoDrawing:
					case BiffRecordType.HFPicture:
						if (reader.RecordType == BiffRecordType.Continue)
						{
							if (!hasShapesParts)
							{
								_recordsOrigCollection.Advance();
								break;
							}
							RecordEntry next = _recordsOrigCollection.NextRecord;
							// The first four bytes are read little-endian, e.g. bytes 0F 00 04 F0
							// give 0xF004000F; with no next record or fewer than four bytes the
							// check is skipped and the record is parsed like a drawing.
							if (next != null && currRecord.Data.Length >= 4)
							{
								byte[] bin = currRecord.Data;
								uint header = ((uint)bin[3] << 24) + ((uint)bin[2] << 16)
									+ ((uint)bin[1] << 8) + (uint)bin[0];
								// continue record is parsed only when it starts a shape container before OBJ
								// or a client textbox before TXO
								if (!((next.Type == BiffRecordType.Obj && header == 0xF004000F)
									|| (next.Type == BiffRecordType.Txo && header == 0xF00D0000)))
								{
									_recordsOrigCollection.Advance();
									break;
								}
							}
						}
						else if (reader.RecordType == BiffRecordType.HFPicture && currRecord.Data.Length >= 14)
						{
							reader.ReadBytes(14);
						}

						// On success the record and the paired or continuation records behind it
						// are deleted, and shape data is marked present so following Obj, Txo and
						// Continue records are consumed as well.
						if (ParseDrawing(reader, reader.RecordType == BiffRecordType.HFPicture))
						{
							_recordsOrigCollection.RemoveBackToAnchor();
							firstDrawing = false;
							hasShapesParts = true;
							break;
						}
						if (hasShapesParts)
						{
							_recordsOrigCollection.RemoveBackToAnchor();
						}
						else
						{
							_recordsOrigCollection.Advance();
						}
						// An object record right after a drawing that did not parse is deleted or
						// stepped over here, so it never reaches ReadShapeProperties.
						currRecord = _recordsOrigCollection.CurrentRecord;
						if (currRecord != null && currRecord.Type == BiffRecordType.Obj)
						{
							if (hasShapesParts)
							{
								_recordsOrigCollection.RemoveBackToAnchor();
							}
							else
							{
								_recordsOrigCollection.Advance();
							}
						}
						break;
					case BiffRecordType.Note:
						{
							// The low 10 bits of the note's options select the comment shape, e.g.
							// options 0x0402 match Id 2; on a match every record saved in that
							// shape's FillColor is deleted, and position drops for each one before
							// the cursor so it still points at the same next record. The break is
							// required because the list is changed inside the foreach.
							bool found = false;
							XLComment comment = new XLComment(reader);
							foreach (XLCommentShape commentShape in _commentsShapes)
							{
								if (commentShape.Id == (0x3FF & comment.Options))
								{
									comment.TextBox = commentShape;
									Sheet.Comments.Add(comment);
									_commentsShapes.Remove(commentShape);
									_recordsOrigCollection.RemoveBackToAnchor();
									foreach (RecordEntry record in commentShape.FillColor)
									{
										int index = _recordsOrigCollection.IndexOf(record);
										if (index >= 0)
										{
											_recordsOrigCollection.RemoveAt(index);
											if (index < _recordsOrigCollection.position)
											{
												_recordsOrigCollection.position--;
											}
										}
									}
									found = true;
									break;
								}
							}
							if (!found)
							{
								_recordsOrigCollection.Advance();
							}
						}
						break;
					case BiffRecordType.ImData:
						{
							// Two 16-bit fields are skipped, then a 32-bit byte count gives the
							// image data length.
							reader.ReadInt16();
							reader.ReadInt16();
							int length = reader.ReadInt32();
							Image image = null;
							using (var stream = new MemoryStream(reader.ReadBytes(length)))
							{
								image = Image.FromStream(stream, false, 0);
							}
							if (image != null)
							{
								// Each decoded image is appended to the primary images; a picture
								// shape still current takes it and is added to the sheet if it is
								// not already there.
								Book.imagesPrimary.Add(image);
								if (_currentShape is XLPictureShape)
								{
									((XLPictureShape)_currentShape).image = image;
									if (!Sheet.Shapes.Contains(_currentShape))
									{
										Sheet.Shapes.Add(_currentShape);
									}
								}
							}
							_recordsOrigCollection.Advance();
						}
						break;
					case BiffRecordType.Txo:
						// With shape data present the text record and all its continuation records
						// are deleted; otherwise it is kept and the flag is cleared.
						if (hasShapesParts)
						{
							_recordsOrigCollection.RemoveWithContinuations(_recordsOrigCollection.position);
							break;
						}
						_recordsOrigCollection.Advance();
						hasShapesParts = false;
						break;
					default:
						_recordsOrigCollection.Advance();
						// Any other record ends the run of shape data, but only once a drawing has
						// parsed, so images loaded beforehand keep the flag for records ahead of
						// the first drawing.
						if (!firstDrawing)
						{
							hasShapesParts = false;
						}
						break;
				}
			}
		}
	}

	/// <summary>
	/// Reads object sub-records (16-bit type, 16-bit length) until End, resetting the stream to
	/// start plus length after each so unread bytes are skipped. Returns true when a Cmo sub-record
	/// filled the current shape or a zero-length Button sub-record was handled, and false on
	/// LbsData.
	/// </summary>
	internal bool ReadShapeProperties(BiffReader reader)
	{
		bool result = false;
		_objRecords.Clear();
		try
		{
			while (true)
			{
				ShapeProperty type = (ShapeProperty)reader.ReadInt16();
				int length = reader.ReadInt16();
				long position = reader.StreamPosition;
				switch (type)
				{
					case ShapeProperty.Cmo:
						reader.ReadInt16();
						if (_currentShape != null)
						{
							_currentShape.shapeId = reader.ReadInt16();
							_currentShape.Flags = (ShapeFlags)reader.ReadInt16();
							// The first 32-bit read forms the high half of ClassId and the second
							// the low half.
							_currentShape.ClassId = ((long)reader.ReadInt32() << 32) + reader.ReadInt32();
							result = true;
						}
						break;
					case ShapeProperty.Button:
						// A zero-length Button sub-record holds a fixed anchor layout; kind 8
						// builds a picture from the last primary image (null when none), numbers
						// it one past the sheet's shape count and adds it to the sheet at once.
						if (length == 0)
						{
							byte kind = (byte)reader.ReadInt16();
							reader.ReadInt16();
							reader.ReadInt16();
							short startCol = reader.ReadInt16();
							short startColOffset = reader.ReadInt16();
							short startRow = reader.ReadInt16();
							short startRowOffset = reader.ReadInt16();
							short endCol = reader.ReadInt16();
							short endColOffset = reader.ReadInt16();
							short endRow = reader.ReadInt16();
							short endRowOffset = reader.ReadInt16();
							reader.ReadInt16();
							if (kind == 8)
							{
								// picture
								XLSheet sheet = _shapesParent as XLSheet;
								int count = Book.imagesPrimary.Count;
								Image image = null;
								if (count > 0)
								{
									image = Book.imagesPrimary[count - 1];
								}
								XLPictureShape picture;
								_currentShape = picture = new XLPictureShape(Sheet, image);
								_currentShape.shapeId = 1 + Sheet.Shapes.Count;
								Sheet.Shapes.Add(_currentShape);
								_currentShape.columnIndex = startCol;
								_currentShape.rowIndex = startRow;
								_currentShape.StartPoint = new Point(startColOffset, startRowOffset);
								// The end point is the span between the two cells plus the end
								// offsets, e.g. column widths 300 and 100 with end offset 20 give
								// 220.
								int width = sheet.GetColumnWidth(endCol) - sheet.GetColumnWidth(startCol);
								int height = sheet.GetRowHeight(endRow) - sheet.GetRowHeight(startRow);
								width += endColOffset;
								height += endRowOffset;
								_currentShape.EndPoint = new Point(width, height);
								// After 6 skipped bytes, two colour bytes and two more bytes are
								// read and discarded before line colour, dash style and width.
								reader.StreamPosition += 6;
								XLStyle.ColorFromIndex(reader.ReadByte());
								XLStyle.ColorFromIndex(reader.ReadByte());
								reader.ReadByte();
								reader.ReadByte();
								picture.LineColor = XLStyle.ColorFromIndex(reader.ReadByte());
								picture.DashedLineStyle = (XLShapeDashedLineStyle)reader.ReadByte();
								picture.LineWidth = reader.ReadByte();
								reader.ReadByte();
								reader.ReadInt16();
								reader.ReadInt16();
							}
							// Any zero-length Button returns here, so no later sub-records are
							// read; the finally block still runs.
							return true;
						}
						_objRecords.Add(type, reader.ReadBytes(length));
						break;
					case ShapeProperty.Macro:
					case ShapeProperty.Gmo:
					case ShapeProperty.Cbls:
					case ShapeProperty.Rbo:
					case ShapeProperty.Sbs:
					case ShapeProperty.Nts:
					case ShapeProperty.SbsFmla:
					case ShapeProperty.GboData:
					case ShapeProperty.EdoData:
					case ShapeProperty.RboData:
					case ShapeProperty.CblsData:
					case ShapeProperty.CblsFmla:
						// these records are related to opaque shape
						_objRecords.Add(type, reader.ReadBytes(length));
						break;
					case ShapeProperty.LbsData:
						return false;
					case ShapeProperty.End:
						return result;
				}
				reader.StreamPosition = position + length;
			}
		}
		finally
		{
			// Runs on every exit, returns and exceptions alike; because only an empty ForeColor is
			// filled, an opaque shape keeps the bytes of the first object record that reached it.
			if (_objRecords.Count > 0 && _currentShape is XLOpaqueShape && ((XLOpaqueShape)_currentShape).ForeColor.Count == 0)
			{
				// copy records to _currentShape
				foreach (ShapeProperty key in _objRecords.Keys)
				{
					((XLOpaqueShape)_currentShape).ForeColor.Add(key, _objRecords[key]);
				}
				_objRecords.Clear();
			}
		}
	}

	/// <summary>
	/// Walks the sub-records of one drawing record, each with an 8-byte header (16-bit opt, 16-bit
	/// id, 32-bit length), while recLength tracks the bytes left. Sub-records whose opt has all
	/// four low bits set are containers and are entered rather than skipped. New shapes are
	/// gathered in newShapes and reach the sheet only when result ends true; records under 8 bytes
	/// and unsupported kinds return false.
	/// </summary>
	private bool ParseDrawing(BiffReader reader, bool headerFooter)
	{
		if (reader.RecordSize < 8)
		{
			return false;
		}

		// Format set by the last blip store entry read; it decides how the following image bytes
		// are prefixed and whether they may be compressed.
		ImageFormat textboxData = ImageFormat.Png;
		List<XLShape> newShapes = new List<XLShape>();

		int recLength = reader.RecordSize;
		int parsed = 0;
		bool result = false;
		// Cleared so sub-records that come before a new shape in this record find no shape to
		// write into.
		_currentShape = null;
		while (recLength > 0 && reader.StreamPosition < reader.RecordSize)
		{
			// When the reader is behind the start of the last sub-record, recLength is recomputed
			// from the bytes actually left.
			if (parsed > reader.StreamPosition)
			{
				recLength = (int)(reader.RecordSize - reader.StreamPosition);
			}
			parsed = (int)reader.StreamPosition;
			ushort opt = reader.ReadUInt16();
			ushort opId = reader.ReadUInt16();
			int length = reader.ReadInt32();

			recLength -= 8;

			//for converting picture
			if (opId >= 0xF018 && opId <= 0xF117)
			{
				bool isCompressed = false;
				reader.ReadBytes(16);
				int len = length - 16;

				if (textboxData == ImageFormat.Unknown)
				{
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					reader.ReadInt32();
					byte gvsp = reader.ReadByte();
					reader.ReadByte();
					if (gvsp != 0xFE)
					{
						isCompressed = true;
					}
					len -= 34;
				}
				else
				{
					reader.ReadByte();
					--len;
				}

				Image image;
				using (var stream = new MemoryStream())
				{
					long available = reader.RecordSize - reader.StreamPosition;
					if (len < 0)
					{
						len = 0;
					}
					else if (len > available)
					{
						len = (int)Math.Max(0, available);
					}
					byte[] data = reader.ReadBytes(len);
					// Bitmap data gets a 14-byte file header: "BM", total size len+14, four zero
					// bytes, and a pixel offset built from the data's first dword and the dword at
					// byte 32, e.g. 40 and 0 give 40+0+14 = 54.
					if (textboxData == ImageFormat.Bmp && data.Length >= 36)
					{
						stream.WriteByte((byte)'B');
						stream.WriteByte((byte)'M');

						int sz = len + 14;
						stream.WriteByte((byte)(sz & 0xFF));
						stream.WriteByte((byte)((sz >> 8) & 0xFF));
						stream.WriteByte((byte)((sz >> 16) & 0xFF));
						stream.WriteByte((byte)((sz >> 24) & 0xFF));
						stream.WriteByte((byte)0x00);
						stream.WriteByte((byte)0x00);
						stream.WriteByte((byte)0x00);
						stream.WriteByte((byte)0x00);

						int r1 = (int)data[0] + (int)(data[1] << 8) + (int)(data[2] << 16) + (int)(data[3] << 24);
						int r2 = (int)data[32] + (int)(data[33] << 8) + (int)(data[34] << 16) + (int)(data[35] << 24);
						int r3 = r1 + 4 * r2 + 14;
						stream.WriteByte((byte)(r3 & 0xFF));
						stream.WriteByte((byte)((r3 >> 8) & 0xFF));
						stream.WriteByte((byte)((r3 >> 16) & 0xFF));
						stream.WriteByte((byte)((r3 >> 24) & 0xFF));
					}
					stream.Write(data, 0, data.Length);
					stream.Position = 0;
					try
					{
						if (isCompressed)
						{
							C1ZStreamReader decompressionStream = new C1ZStreamReader(stream);
							using (var outStream = new MemoryStream())
							{
								decompressionStream.CopyTo(outStream);

								image = Image.FromBytes(outStream.ToArray(), 0);
							}
						}
						else
						{
							image = Image.FromBytes(stream.ToArray(), 0);
						}
					}
					catch
					{
						image = null;
					}
				}

				if (image != null)
				{
					result = true;
					// Keep header/footer images in separate collection
					if (headerFooter)
					{
						// Header/footer images fill the slot reserved by the blip store entry when
						// the last one is null, otherwise they are appended.
						int lastIndx = Book.imagesSecondary.Count;
						if (lastIndx > 0 && Book.imagesSecondary[lastIndx - 1] == null)
						{
							Book.imagesSecondary[lastIndx - 1] = image;
						}
						else
						{
							Book.imagesSecondary.Add(image);
						}
					}
					else
					{
						// Walks back from the end filling every trailing null slot with this
						// image, e.g. [a, null, null] becomes [a, img, img]; with no trailing null
						// the image is appended.
						int i = 0, lastIndx = Book.imagesPrimary.Count;
						for (int j = lastIndx; j > 0; --j)
						{
							if (Book.imagesPrimary[j - 1] != null)
							{
								break;
							}
							Book.imagesPrimary[j - 1] = image;
							++i;
						}
						if (i == 0)
						{
							Book.imagesPrimary.Add(image);
						}
						// update Image of XLPictureShape in case it hasn't been assigned yet
						if (_currentShape is XLPictureShape && (_currentShape as XLPictureShape).Image == null)
						{
							(_currentShape as XLPictureShape).image = image;
						}
					}
				}
			}
			else if (opId == 0xF007 && 36 <= recLength && 36 <= length)
			{
				// blip store entry
				long currPos = reader.StreamPosition;
				// The blip store entry consumes 36 bytes and reserves a null image slot; setting
				// length to 0 stops the skip step below, so the next iteration parses the embedded
				// image sub-record.
				ImageFormat imgFmt = ToImageFormat(reader.ReadByte());
				reader.ReadByte();
				textboxData = imgFmt;
				reader.ReadBytes(16);
				reader.ReadInt16();
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadByte();
				reader.ReadByte();
				reader.ReadByte();
				reader.ReadByte();
				// reserve a slot for the image that follows
				if (headerFooter)
				{
					Book.imagesSecondary.Add(null);
				}
				else
				{
					Book.imagesPrimary.Add(null);
				}
				recLength -= (int)(reader.StreamPosition - currPos);
				length = 0;
			}
			else if (opId == 0xF010 && recLength >= length && length >= 18)
			{ // Client anchor
				long currPos = reader.StreamPosition;
				XLSheet parent = _shapesParent as XLSheet;
				short nCFlags = reader.ReadInt16(); // specifies how the shape is anchored to document
				if (_currentShape != null)
				{
					// The low three bits of the flags give the anchor kind.
					_currentShape.AnchorKind = (AnchorType)(nCFlags & 0x7);
				}
				int nCTLcol = reader.ReadInt16(); // start column
				int nCTLxOff = reader.ReadInt16(); // offset at start column
				int nCTLrw = reader.ReadInt16(); // start row
				int nCTLyOff = reader.ReadInt16(); // offset at start row
				int nCBRcol = reader.ReadInt16(); // end column
				int nCBRxOff = reader.ReadInt16(); // offset at end column
				int nCBRrw = reader.ReadInt16(); // end row
				int nCBRyOff = reader.ReadInt16(); // offset at end row
				if (_currentShape != null)
				{
					_currentShape.columnIndex = nCTLcol;
					_currentShape.rowIndex = nCTLrw;
					// Start offsets are converted through the sheet's ratio helpers, and the end
					// point is the cell span plus the converted end offsets; length is reduced by
					// the bytes read so the skip step below passes only the rest.
					int x = parent.GetColumnWidthFromRatio(nCTLcol, nCTLxOff); // calculate start offset x
					int y = parent.GetRowHeightFromRatio(nCTLrw, nCTLyOff); // calculate start offset y
					_currentShape.StartPoint = new Point(x, y);
					x = parent.GetColumnWidth(nCBRcol) - parent.GetColumnWidth(nCTLcol); // calculate size of parts of the end cell
					y = parent.GetRowHeight(nCBRrw) - parent.GetRowHeight(nCTLrw);
					x += parent.GetColumnWidthFromRatio(nCBRcol, nCBRxOff); // calculates end offset x
					y += parent.GetRowHeightFromRatio(nCBRrw, nCBRyOff); // calculates end offset y
					_currentShape.EndPoint = new Point(x, y); // set size
				}
				long subRecSz = reader.StreamPosition - currPos;
				recLength -= (int)subRecSz;
				length -= (int)subRecSz;
			}
			else if (opId == 0xF010 && recLength >= length && length == 8)
			{
				long currPos = reader.StreamPosition;
				int x = reader.ReadInt32();
				int y = reader.ReadInt32();
				// anchor's specific
				if (_currentShape != null)
				{
					_currentShape.StartPoint = new Point(0, 0);
					// This 8-byte anchor form holds two 32-bit pixel sizes, converted to twips,
					// with the start at the origin.
					_currentShape.EndPoint = new Point(C1XLBook.PixelsToTwips(x), C1XLBook.PixelsToTwips(y));
				}
				long subRecSz = reader.StreamPosition - currPos;
				recLength -= (int)subRecSz;
				length -= (int)subRecSz;
			}
			else
			{
				if (opId == 0xF00F && 24 <= recLength && 16 <= length)
				{
					return false; // unsupported
				}
				if (opId == 0xF00B || opId == 0xF122)
				{
					int textLeng = 0;
					int delta = 0;
					int curLength = 0;
					Dictionary<ushort, int> propDict = new Dictionary<ushort, int>();
					// Property table: a property with the top bit clear stores its 32-bit value,
					// and the first occurrence wins; one with the top bit set adds its size to
					// delta for data placed after the table. Sizes of 0x105, 0x380 and 0x381 add
					// to textLeng, and 0x382 sets curLength, which triggers hyperlink reading.
					while (length >= 6 + delta && recLength >= 6 + delta)
					{
						ushort subRecId = reader.ReadUInt16();
						length -= 6;
						recLength -= 6;
						if ((subRecId & 0x8000) == 0)
						{
							if (!propDict.ContainsKey(subRecId))
							{
								propDict.Add(subRecId, reader.ReadInt32());
							}
						}
						else
						{
							int subRecSz = reader.ReadInt32();
							int propId = subRecId & 0xFFF;
							if (propId == 0x105 || propId == 0x380 || propId == 0x381)
							{
								textLeng += subRecSz;
							}
							else if (propId == 0x382)
							{
								curLength = subRecSz;
							}
							delta += subRecSz;
						}
					}

					if (_currentShape != null && opId == 0xF00B)
					{
						if (headerFooter)
						{
							// For header/footer drawings the two image lists are swapped while
							// ParseProperties runs, so it resolves against header/footer images,
							// then restored.
							List<Image> tmpImages = Book.imagesPrimary;
							Book.imagesPrimary = Book.imagesSecondary;
							_currentShape.ParseProperties(propDict);
							Book.imagesPrimary = tmpImages;
						}
						else
						{
							_currentShape.ParseProperties(propDict);
						}

						if (_currentShape is XLCommentShape)
						{
							var revCommShape = (XLCommentShape)_currentShape;
							// A visible comment shape leaves the pending list and newShapes, and
							// the shape stored in its TextColor, the shape it was built around,
							// becomes current again.
							if (revCommShape.Visible)
							{
								// filter out comment shape
								if (_commentsShapes.Contains(revCommShape))
								{
									_commentsShapes.Remove(revCommShape);
								}

								if (newShapes.Contains(_currentShape))
								{
									newShapes.Remove(_currentShape);
								}
								_currentShape = (_currentShape as XLCommentShape).TextColor;
							}
						}
						else
						{
							result = !(_currentShape is XLOpaqueShape);
						}
					}

					// complex property data
					while (delta > 0 && recLength > 0)
					{
						int count = delta > recLength ? recLength : delta;
						long nextPos = reader.StreamPosition + count;
						if (count % 2 == 0)
						{
							if (textLeng > 0)
							{
								string[] parts = reader.ReadChars(true, textLeng / 2).Split('\0');
								if (_currentShape is XLPictureShape)
								{
									(_currentShape as XLPictureShape).FileName = parts[0];
									_currentShape.ShapeName = parts.Length >= 2 ? parts[1] : string.Empty;
									_currentShape.AlternativeText = parts.Length >= 3 ? parts[2] : string.Empty;
								}
								else if (_currentShape != null)
								{
									_currentShape.AlternativeText = parts.Length >= 2 ? parts[1] : string.Empty;
									_currentShape.ShapeName = parts.Length >= 1 ? parts[0] : string.Empty;
								}
							}
							if (_currentShape != null && curLength > 0)
							{
								_currentShape.Hyperlink = HyperlinkData.ReadTarget(reader);
							}
						}
						if (_currentShape is XLOpaqueShape && opId == 0xF122)
						{
							(_currentShape as XLOpaqueShape).TextColor = reader.ReadBytes(count);
						}
						reader.StreamPosition = nextPos;
						delta -= count;
						length -= count;
						recLength -= count;
					}

					// Header/footer shapes go to the print settings instead of the sheet's shape
					// list.
					if (_currentShape != null && headerFooter)
					{
						Sheet.PrintSettings.TryAssignPicture(_currentShape as XLPictureShape);
					}
					else if (!(_currentShape is XLCommentShape) && _currentShape != null && !newShapes.Contains(_currentShape))
					{
						newShapes.Add(_currentShape);
					}
				}
				else if (opId == 0xF00A)
				{
					// The shape type is opt shifted right by four, e.g. opt 0x04B2 gives 0x4B.
					ShapeType lShapeType = (ShapeType)(opt >> 4);
					switch (lShapeType)
					{
						case ShapeType.PictureFrame:
							_currentShape = new XLPictureShape(Sheet);
							break;
						case ShapeType.HostControl: // Host Control (Drawing object of a control)...
							return false;	// unsupported
						case ShapeType.None:
							_currentShape = null;
							break;
						default:
							XLOpaqueShape opaqueshape = new XLOpaqueShape(Sheet);
							_currentShape = opaqueshape;
							opaqueshape.SetShapeType(lShapeType);
							if (_currentShape.SupportsText)
							{
								// Looks ahead for a Txo record, counting non-continuation records;
								// the search stops when an Obj is not first or an MsoDrawing is
								// not second. A found Txo wraps the shape in a comment shape read
								// from the Txo and its continuations, which becomes current and
								// pending; FillColor saves the records from the cursor through the
								// Txo and its continuations, so the Note handler can delete them
								// later. A read failure stops the search.
								int recordCount = 0;
								for (int i = _recordsOrigCollection.position + 1; i < _recordsOrigCollection.Count; ++i)
								{
									if (_recordsOrigCollection[i].Type == BiffRecordType.Txo)
									{
										_currentShape.Anchor = _recordsOrigCollection[i];
									}
									if (_recordsOrigCollection[i].Type != BiffRecordType.Continue)
									{
										++recordCount;
										if (_recordsOrigCollection[i].Type == BiffRecordType.Txo)
										{
											XLCommentShape comment = new XLCommentShape(Sheet, (string)null);
											comment.TextColor = _currentShape;
											using (var stream = new MemoryStream(_recordsOrigCollection.ReadContinuedData(i)))
											{
												var textReader = new BiffReader(stream, _recordsOrigCollection[i].Type);
												try
												{
													comment.ReadRecord(textReader);
												}
												catch (Exception)
												{
													comment = null;
												}
											}
											if (comment == null)
											{
												break;
											}
											_commentsShapes.Add(comment);
											_currentShape = comment;
											// save records of the comment shape
											int j = _recordsOrigCollection.position;
											while (j < _recordsOrigCollection.Count
												&& (j <= i || _recordsOrigCollection[j].Type == BiffRecordType.Continue))
											{
												comment.FillColor.Add(_recordsOrigCollection[j]);
												++j;
											}
											if (j < _recordsOrigCollection.Count)
											{
												comment.Anchor = _recordsOrigCollection[j];
											}
											break;
										}
										if ((recordCount != 1 && _recordsOrigCollection[i].Type == BiffRecordType.Obj)
											|| (recordCount != 2 && _recordsOrigCollection[i].Type == BiffRecordType.MsoDrawing))
										{
											break;
										}
									}
								}
							}
							break;
					} // end switch

					ushort shapeFlag1 = reader.ReadUInt16();
					if (_currentShape != null)
					{
						// The shape id is the low 10 bits of the flags; the shape is registered on
						// the block source's current record unless that id is already there.
						int val = 0x3FF & shapeFlag1;
						if (val == Sheet.Shapes.Count + 1)
						{
							_currentShape.shapeId = 1 + Sheet.Shapes.Count;
						}
						else
						{
							_currentShape.shapeId = val;
						}
						if (reader.BlockSource != null && !reader.BlockSource.CurrentRecord.Shapes.Contains(_currentShape.shapeId))
						{
							reader.BlockSource.CurrentRecord.Shapes.Add(_currentShape);
						}
					}
					reader.ReadInt32(); // Shape option flags
					reader.ReadUInt16();
					// Flags and option fields are 8 bytes, taken off both counters.
					length -= 8;
					recLength -= 8;
				}
				else if (opId == 0xF00D)
				{
					// Result becomes true when the sheet's last shape is a comment shape.
					int count = Sheet.Shapes.Count;
					if (count > 0 && Sheet.Shapes[count - 1] is XLCommentShape)
					{
						result = true;
					}
				}
				else if (opId == 0xF012)
				{
					// Both counters drop by 24 so the skip step passes 24 fewer bytes.
					length -= 24; // strange layout of record
					recLength -= 24;
				}
				else if (opId == 0xF002 && length > 0 && recLength == length)
				{
					// When this sub-record fills the rest of the record, parsing continues into
					// its contents without the skip step.
					continue;
				}
			}
			// containers are not skipped: their children are parsed
			if ((opt & 15) != 15 && recLength >= 0)
			{
				// The skip is capped at recLength so it never passes the end of the record.
				int count = length > recLength ? recLength : length;
				if (count > 0)
				{
					reader.StreamPosition += count;
					recLength -= count;
				}
			}
		}

		// Shapes are added only on success, and only if not already present.
		if (result)
		{
			// add all parsed shapes to the sheet shapes
			foreach (XLShape xl in newShapes)
			{
				if (!Sheet.Shapes.Contains(xl))
				{
					Sheet.Shapes.Add(xl);
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Maps the blip type byte; any value not listed, such as 0, 1 or 4, becomes Gif.
	/// </summary>
	internal static ImageFormat ToImageFormat(byte val)
	{
		switch (val)
		{
			case 2:
			case 3:
				return ImageFormat.Unknown;
			case 5:
				return ImageFormat.Jpeg;
			case 6:
				return ImageFormat.Png;
			case 7:
				return ImageFormat.Bmp;
			default:
				return ImageFormat.Gif;
		}
	}
}
