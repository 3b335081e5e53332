/*
 * Serializes the shapes, comments, header/footer pictures and images of a workbook or worksheet as
 * Office drawing containers, split across BIFF records in a RecordList. A DrawingWriter wraps one
 * record list and either a C1XLBook or an XLSheet, and SaveDrawing picks the book path or the
 * sheet path from that source. The book path writes the drawing group: shape counts, one id
 * cluster per sheet that has drawings, and a store of deduplicated images. The sheet path writes
 * an MsoDrawing and Obj record per comment or shape, plus text and note records for comments.
 * Container lengths that span several records are written as placeholders and patched once the
 * total payload is known. The book path stores the image lists it wrote on the book, and the sheet
 * path reads them back when writing picture shapes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Drawing;
using C1.Excel;

internal class DrawingWriter
{
	/// <summary>
	/// Placeholder for a container length that ends with its own record; FixupDelayedSerializer
	/// replaces it with the bytes left in that record after the length field.
	/// </summary>
	private const int DirPushSize = -1;
	/// <summary>
	/// Placeholder for a container length whose record is followed by an 8-byte ClientTextbox
	/// record; FixupDelayedSerializer adds 8 bytes on top of what DirPushSize would give.
	/// </summary>
	private const int FollowedSize = -2;

	/// <summary>
	/// Record list that receives the new records; InsertRecords and InsertAfterType add to it and
	/// CurrentRecord gives the last one inserted.
	/// </summary>
	private RecordList _shapeMgr;
	private object _source;
	private XLShape _currentShape;
	/// <summary>
	/// Highest shape id seen so far. Only WriteDrawingGroupRecord raises it by scanning every
	/// sheet; the sheet path of SaveDrawing then counts up from it for shapes that have no id.
	/// </summary>
	private int _maxShapeId;

	internal DrawingWriter(RecordList shapeMgr, object source)
	{
		_shapeMgr = shapeMgr;
		_source = source;
	}

	/// <summary>
	/// Returns the source itself when it is a book, the owning book when it is a sheet, and null
	/// for any other source.
	/// </summary>
	internal C1XLBook Book
	{
		get
		{
			if (_source is C1XLBook)
				return _source as C1XLBook;
			else if (_source is XLSheet)
				return (_source as XLSheet).Book;
			else
				return null;
		}
	}

	/// <summary>
	/// Non-null only when the writer was built for a worksheet.
	/// </summary>
	internal XLSheet Sheet
	{
		get
		{
			return (_source is XLSheet) ? (_source as XLSheet) : null;
		}
	}

	internal XLShape CurrentShape
	{
		get
		{
			return _currentShape;
		}
	}

	/// <summary>
	/// Does nothing without a record list. For a book it rebuilds the drawing group record and, if
	/// any sheet prints column titles, a header/footer picture group. For a sheet it writes
	/// header/footer pictures first, then comments and shapes, then note records, and finally
	/// patches container lengths.
	/// </summary>
	internal void SaveDrawing()
	{
		if (_shapeMgr == null)
			return;

		if (_source is C1XLBook)
		{
			// drawingsCount counts comments and shapes on all sheets; comboCount counts opaque
			// MsoDrawing records kept from loading.
			int drawingsCount = 0, comboCount = 0;
			//calculate virtual drawings and comboboxes count
			bool headerFooterPictures = false;
			foreach (XLSheet sheet in ((C1XLBook)_source).Sheets)
			{
				if (sheet.OpaqueRecords != null)
				{
					foreach (RecordEntry rec in sheet.OpaqueRecords)
						if (rec.Type == BiffRecordType.MsoDrawing)
							comboCount++;
				}
				if (sheet.HasPrintColumnTitles)
					headerFooterPictures = true;
				drawingsCount += sheet.Comments.Count;
				drawingsCount += sheet.Shapes.Count;
			}
			// When the only drawings are opaque ones and the list already holds a drawing group,
			// comboCount is cleared so that the existing group record is kept as it is.
			if (drawingsCount == 0 && comboCount > 0)
			{
				foreach (RecordEntry rec in _shapeMgr)
				{
					if (rec.Type == BiffRecordType.MsoDrawingGroup)
						comboCount = 0;
				}
			}

			// Replaces the group record: the first MsoDrawingGroup found is removed and a freshly
			// written one is inserted.
			if (drawingsCount > 0 || comboCount > 0)
			{
				//remove old records if any
				foreach (RecordEntry rec in _shapeMgr)
				{
					if (rec.Type == BiffRecordType.MsoDrawingGroup)
					{
						_shapeMgr.Remove(rec);
						// The break ends the enumeration right after Remove, so the loop never
						// moves on over the changed list.
						break;
					}
				}
				//create and add new record
				using (MemoryStream stm = new MemoryStream())
				{
					using (BinaryWriter writer = new BinaryWriter(stm))
					{
						WriteDrawingGroupRecord(writer, false);
						_shapeMgr.InsertRecords(BiffRecordType.MsoDrawingGroup, stm.ToArray(), null);
					}
				}
			}
			if (headerFooterPictures)
			{
				using (MemoryStream stm = new MemoryStream())
				{
					using (BinaryWriter writer = new BinaryWriter(stm))
					{
						// A 14-byte prefix comes before the drawing group data: type, two zero
						// ints, a zero ushort and a kind of 2 for a group, against 1 for a sheet
						// drawing further down.
						writer.Write((ushort)0x0866);			// record type
						writer.Write((int)0);
						writer.Write((int)0);
						writer.Write((ushort)0);
						writer.Write((ushort)0x0002);			// drawing group

						WriteDrawingGroupRecord(writer, true);
						// The header/footer group is placed after the MsoDrawingGroup record, so
						// it follows the group record inserted above.
						_shapeMgr.InsertAfterType(BiffRecordType.HeaderFooterPicture, stm.ToArray(), BiffRecordType.MsoDrawingGroup);
					}
				}
			}
		}

		else if (_source is XLSheet)
		{
			// Next free id for comment text boxes, starting at 1; header/footer pictures continue
			// numbering from it.
			int beginEnd = 1;
			XLSheet sheet = _source as XLSheet;

			List<XLShape> shapes = new List<XLShape>();

			//calculate virtual drawings and comboboxes count
			int comboCount = 0;
			if (sheet.OpaqueRecords != null)
			foreach (RecordEntry rec in sheet.OpaqueRecords)
			{
				// A TextObject record resets the count, so only the MsoDrawing bytes after the
				// last TextObject add to the payload size passed to FixupDelayedSerializer.
				if (rec.Type == BiffRecordType.TextObject)
					comboCount = 0;
				if (rec.Type == BiffRecordType.MsoDrawing)
					comboCount += rec.Data.Length;
			}

			//add Comments
			if (sheet.Comments.Count > 0)
			{
				// Comment text boxes go into the shape list before the sheet's own shapes, so
				// index i below a comment count identifies a comment. Ids rise strictly: stored
				// ids 0, 5 and 0 become 1, 5 and 6.
				for (int i = 0; i < sheet.Comments.Count; i++)
				{
					XLComment comment = sheet.Comments[i];

					//ensure unique id values
					if (comment.TextBox.shapeId <= 0)
						comment.TextBox.shapeId = beginEnd;
					beginEnd = Math.Max(beginEnd, comment.TextBox.shapeId);
					// Options receives the same id as the text box, tying the note record to its
					// shape.
					comment.TextBox.shapeId = comment.Options = beginEnd;
					beginEnd++;

					shapes.Add(comment.TextBox as XLShape);
				}
			}

			//add Shapes
			for (int i = 0; i < sheet.Shapes.Count; i++)
			{
				shapes.Add(sheet.Shapes[i]);
			}

			// Only image-bearing header/footer slots are collected; the six slots are checked in
			// the fixed order header left, center, right, then footer left, center, right.
			if (sheet.HasPrintColumnTitles)
			{
				int payloadSize = 0;
				List<object> pictures = new List<object>();
				//make sure we don't have excessive Writers in memory
				Dictionary<RecordEntry, List<int>> sizesToSaveLater = new Dictionary<RecordEntry, List<int>>();
				XLPrintSettings ps = sheet.PrintSettings;
				if (ps != null)
				{
					if (ps.HeaderPictureLeft is XLPictureShape && ((XLPictureShape)ps.HeaderPictureLeft).Image != null)
						pictures.Add(ps.HeaderPictureLeft);
					if (ps.HeaderPictureCenter is XLPictureShape && ((XLPictureShape)ps.HeaderPictureCenter).Image != null)
						pictures.Add(ps.HeaderPictureCenter);
					if (ps.HeaderPictureRight is XLPictureShape && ((XLPictureShape)ps.HeaderPictureRight).Image != null)
						pictures.Add(ps.HeaderPictureRight);
					if (ps.FooterPictureLeft is XLPictureShape && ((XLPictureShape)ps.FooterPictureLeft).Image != null)
						pictures.Add(ps.FooterPictureLeft);
					if (ps.FooterPictureCenter is XLPictureShape && ((XLPictureShape)ps.FooterPictureCenter).Image != null)
						pictures.Add(ps.FooterPictureCenter);
					if (ps.FooterPictureRight is XLPictureShape && ((XLPictureShape)ps.FooterPictureRight).Image != null)
						pictures.Add(ps.FooterPictureRight);
				}

				using (MemoryStream stm = new MemoryStream())
				{
					using (BinaryWriter writer = new BinaryWriter(stm))
					{
						writer.Write((ushort)0x0866);			// record type
						writer.Write((int)0);
						writer.Write((int)0);
						writer.Write((ushort)0);
						writer.Write((ushort)0x0001);			// drawing

						// All pictures share one stream and one record; only the first opens the
						// drawing and group containers.
						List<int> sizesToSave = new List<int>();
						for (int i = 0; i < pictures.Count; i++)
						{
							_currentShape = (XLShape)pictures[i];
							// Pictures get consecutive ids from beginEnd, so their ids come after
							// those of the comment text boxes.
							_currentShape.shapeId = beginEnd + i;
							WriteShapeRecords(writer, sizesToSave, i == 0, true);
						}

						payloadSize += (int)stm.Length;
						_shapeMgr.InsertRecords(BiffRecordType.HeaderFooterPicture, stm.ToArray(), null);
						// Placeholder offsets are keyed by the record just inserted, which is why
						// the insert must come before this line.
						sizesToSaveLater.Add(_shapeMgr.CurrentRecord, sizesToSave);
					}
				}
				FixupDelayedSerializer(sizesToSaveLater, payloadSize);
			}

			if (shapes.Count > 0)
			{
				int payloadSize = 0;
				//make sure we don't have excessive Writers in memory
				Dictionary<RecordEntry, List<int>> sizesToSaveLater = new Dictionary<RecordEntry, List<int>>();
				List<XLComment> commentsToSerialize = new List<XLComment>();

				// Each shape becomes an MsoDrawing record with its drawing data and an Obj record
				// with its object data, both tied to the shape's anchor. Shapes that hold text
				// also get a ClientTextbox record.
				for (int i = 0; i < shapes.Count; i++)
				{
					_currentShape = shapes[i];

					// assure unique ids for shapes
					if (_currentShape.Id == -1)
					{
						// In a writer built for a sheet, WriteDrawingGroupRecord never runs, so
						// new ids here start at 1 and rise by one.
						_maxShapeId++;
						_currentShape.shapeId = _maxShapeId;
					}
					using (MemoryStream stm = new MemoryStream())
					{
						using (BinaryWriter writer = new BinaryWriter(stm))
						{
							List<int> sizesToSave = new List<int>();
							// Only the first shape (i == 0) opens the sheet's drawing and group
							// containers; later shapes append just their own container.
							WriteShapeRecords(writer, sizesToSave, i == 0, false);

							payloadSize += (int)stm.Length;
							// Record lengths are summed in payloadSize so FixupDelayedSerializer
							// can size containers that span all these records.
							_shapeMgr.InsertRecords(BiffRecordType.MsoDrawing, stm.ToArray(), _currentShape.Anchor);
							sizesToSaveLater.Add(_shapeMgr.CurrentRecord, sizesToSave);
						}
					}
					using (MemoryStream stm = new MemoryStream())
					{
						using (BinaryWriter writer = new BinaryWriter(stm))
						{
							WriteShapeHeader(writer);
							_shapeMgr.InsertRecords(BiffRecordType.Obj, stm.ToArray(), _currentShape.Anchor);
						}
					}

					if (_currentShape.SupportsText)
					{
						using (MemoryStream stm = new MemoryStream())
						{
							using (BinaryWriter writer = new BinaryWriter(stm))
							{
								// The 8-byte ClientTextbox record (version, type, zero length)
								// that FollowedSize reserves room for in the shape container's
								// length.
								writer.Write((ushort)0);
								writer.Write((ushort)0xF00D);		// ClientTextbox
								writer.Write(0);

								payloadSize += (int)stm.Length;
								_shapeMgr.InsertRecords(BiffRecordType.MsoDrawing, stm.ToArray(), _currentShape.Anchor);
							}
						}
						// save note if its found among shapes
						if (i < sheet.Comments.Count)
						{
							// Relies on comments having been added to the shape list first; the
							// note is written after all shapes, and its text records come right
							// away through AddATRD.
							XLComment note = sheet.Comments[i];
							commentsToSerialize.Add(note);
							AddATRD(note);
						}
					}
				}
				// serialize notes
				foreach (XLComment note in commentsToSerialize)
				{
					using (MemoryStream stm2 = new MemoryStream())
					{
						BiffWriter rec = new BiffWriter(stm2, -1L);
						note.WriteRecord(rec);
						byte[] data = stm2.ToArray();
						// The leading 4 header bytes that BiffWriter wrote are dropped, because
						// InsertRecords is given only the payload.
						byte[] data2 = new byte[data.Length - 4];
						Array.Copy(data, 4, data2, 0, data2.Length);
						_shapeMgr.InsertRecords(BiffRecordType.Note, data2, null);
					}
				}
				// The kept opaque MsoDrawing bytes are added so that container lengths also cover
				// drawing data that is not rewritten here.
				FixupDelayedSerializer(sizesToSaveLater, payloadSize + comboCount);
			}
		}
	}

	/// <summary>
	/// Writes a comment's text as a TextObject record followed by two Continue records: the text
	/// itself, then its formatting runs. All three use the text box's anchor.
	/// </summary>
	private void AddATRD(XLComment XLComment)
	{
		var tb = XLComment.TextBox;
		RecordEntry anchor = tb.Anchor;
		RtfConverter xls = new RtfConverter(Book);
		string text = tb.Text;
		// Text starting with an RTF header is parsed as rich text; any other text is used as plain
		// text.
		if (text.StartsWith("{\\rtf1"))
			xls.Rtf = text;
		else
			xls.PlainText = text;
		// A run at offset 0 with font 0 is added when the converter produced none, so the run list
		// below always has at least one entry.
		if (xls.FontIndexByOffset.Count == 0)
			xls.FontIndexByOffset.Add(0, 0);

		// Horizontal alignment goes into bits 1-3, vertical alignment into bits 4-6, and Locked
		// sets bit 9.
		int flags = 0;
		flags |= (short)((short)tb.HorizAlign << 1);
		flags |= (short)((short)tb.VertAlign << 4);
		flags |= (tb.Locked) ? 0x0200 : 0;

		using (MemoryStream ms_new = new MemoryStream())
		{
			using (BinaryWriter bw_new = new BinaryWriter(ms_new))
			{
				bw_new.Write((ushort)flags);
				bw_new.Write((ushort)((short)tb.Orientation));
				bw_new.Write((ushort)0);
				bw_new.Write((ushort)0);
				bw_new.Write((ushort)0);
				// Text length and run-table size: each run takes 8 bytes, plus an 8-byte
				// terminating run. Two runs give 24.
				bw_new.Write((ushort)(xls.PlainText.Length));
				bw_new.Write((ushort)((xls.FontIndexByOffset.Count + 1) * 8));
				bw_new.Write((int)0);
				_shapeMgr.InsertRecords(BiffRecordType.TextObject, ms_new.ToArray(), anchor);
			}
		}
		using (MemoryStream stm = new MemoryStream())
		{
			BiffWriter rec = new BiffWriter(stm, -1L);
			rec.BeginRecord(BiffRecordType.Continue);
			rec.WriteRichText(Book, xls.PlainText);
			rec.EndRecord();
			byte[] data = stm.ToArray();
			// The text is written as a BiffWriter Continue record, and its first 6 bytes are cut
			// before the rest is stored as the Continue payload.
			byte[] data2 = new byte[data.Length - 6];
			Array.Copy(data, 6, data2, 0, data2.Length);
			_shapeMgr.InsertRecords(BiffRecordType.Continue, data2, anchor);
		}

		using (MemoryStream ms_new = new MemoryStream())
		{
			using (BinaryWriter bw_new = new BinaryWriter(ms_new))
			{
				foreach (int idx in xls.FontIndexByOffset.Keys)
				{
					// When the first run does not start at offset 0, an 8-byte zero run is written
					// first.
					if (ms_new.Length == 0 && idx != 0)
					{
						bw_new.Write((uint)0);
						bw_new.Write((uint)0);
					}
					bw_new.Write((ushort)idx);
					bw_new.Write((ushort)xls.FontIndexByOffset[idx]);
					bw_new.Write((uint)0);
				}
				// Terminating run: offset equal to the text length and font 0x7FFF.
				bw_new.Write((ushort)(xls.PlainText.Length));
				bw_new.Write((ushort)0x7FFF);
				bw_new.Write((uint)0);
				_shapeMgr.InsertRecords(BiffRecordType.Continue, ms_new.ToArray(), anchor);
			}
		}
	}

	//Fills virtual OBJ record sizes with actual
	private void FixupDelayedSerializer(Dictionary<RecordEntry, List<int>> sizesToSave, int commonSize)
	{
		// Each key is a record written with length placeholders, and each offset in its list
		// points to one placeholder. The MemoryStream wraps rec.Data, so the writes patch that
		// array in place.
		foreach (RecordEntry rec in sizesToSave.Keys)
		{
			List<int> offsetSizes = sizesToSave[rec];
			using (MemoryStream stm = new MemoryStream(rec.Data))
			{
				using (BinaryReader stmReader = new BinaryReader(stm))
				using (BinaryWriter stmWriter = new BinaryWriter(stm))
				{
					foreach (int size in offsetSizes)
					{
						stmReader.BaseStream.Position = size;
						int size_val = stmReader.ReadInt32();
						stmWriter.BaseStream.Position = size;
						// -1 becomes the bytes after the field to the record's end. For a 30-byte
						// record with the field at offset 4, that is 30-4-4 = 22. -2 gives 8 more
						// (30), and any other stored value v gives commonSize - offset - 4 + v.
						if (size_val == DirPushSize)
							stmWriter.Write((int)stm.Length - size - 4);
						else if (size_val == FollowedSize)
							stmWriter.Write((int)stm.Length - size + 4);
						else
							stmWriter.Write((int)(commonSize - size - 4 + size_val));
					}
					// After each record its length is taken off commonSize, so later records
					// measure against the payload still ahead of them.
					commonSize -= (int)stm.Length;
				}
			}
		}
	}

	/// <summary>
	/// Writes the Obj record payload. It starts with a common object block whose type code follows
	/// the shape kind: text-like shapes anchored as comments get a different code from other
	/// text-like shapes. Pictures, comments and opaque shapes then add their own sub-blocks, and
	/// four zero bytes close the payload.
	/// </summary>
	internal void WriteShapeHeader(BinaryWriter writer)
	{
		// common object data
		writer.Write((ushort)0x0015);
		// 0x12 = 18 bytes follow: type, id and flags (2 bytes each), then the two halves of
		// ClassId and a zero int (4 bytes each).
		writer.Write((ushort)0x0012);
		switch (_currentShape.ShapeKind)
		{
			case ShapeType.Rectangle:
			case ShapeType.RoundRectangle:
			case ShapeType.TextBox:
				writer.Write((ushort)(_currentShape.AnchorKind == AnchorType.Comment ? 0x0019 : 0x0006));
				break;
			case ShapeType.PictureFrame:
				writer.Write((ushort)0x0008);
				break;
			default:
				writer.Write((ushort)0x001E);
				break;
		}
		writer.Write((ushort)_currentShape.Id);
		writer.Write((ushort)(short)_currentShape.Flags);
		// ClassId is split into its high 32 bits, then its low 32 bits.
		long classId = _currentShape.ClassId;
		writer.Write((int)(classId >> 32));
		writer.Write((int)(classId & 0xFFFFFFFFL));
		writer.Write(0);
		if (_currentShape is XLPictureShape)
		{
			// clipboard format
			writer.Write((ushort)0x0007);
			writer.Write((ushort)0x0002);
			writer.Write((ushort)0xFFFF);
			// IndexOf gives -1 when the image is absent, so the flag below is 1 only for the first
			// image in imagesPrimary.
			int imageIndex = Book.imagesPrimary.IndexOf(((XLPictureShape)_currentShape).Image);
			// picture option flags
			writer.Write((ushort)0x0008);
			writer.Write((ushort)0x0002);
			writer.Write((ushort)(imageIndex == 0 ? 1 : 0));
		}
		else if (_currentShape is XLCommentShape)
		{
			// note data
			writer.Write((ushort)0x000D);
			// 0x16 = 22 bytes: four fixed ints, a zero ushort and the int 16.
			writer.Write((ushort)0x0016);
			writer.Write(3994718396u);
			writer.Write(1143117574);
			writer.Write(1399022503);
			writer.Write(2401036528u);
			writer.Write((ushort)0);
			writer.Write(16);
		}
		else if (_currentShape is XLOpaqueShape)
		{
			// Opaque shapes write back each stored property as id, byte length and raw bytes.
			Dictionary<ShapeProperty, byte[]> props = ((XLOpaqueShape)_currentShape).ForeColor;
			foreach (ShapeProperty key in props.Keys)
			{
				byte[] value = props[key];
				writer.Write((ushort)(short)key);
				writer.Write((ushort)value.Length);
				writer.Write(value);
			}
		}
		// end
		writer.Write(0);
	}

	/// <summary>
	/// Writes the drawing group: a DggContainer with shape counts and id clusters, a
	/// BStoreContainer with one BSE entry per distinct image, default properties and menu colors.
	/// headerFooter counts only print header/footer pictures and starts numShapes at 1. Lengths are
	/// written as placeholders whose offsets go to sizesToPatch and are fixed at the end.
	/// </summary>
	private void WriteDrawingGroupRecord(BinaryWriter writer, bool headerFooter)
	{
		int numShapes = headerFooter ? 1 : 0;
		int numDrawings = 0;
		List<int> sizesToPatch = new List<int>();
		// Shape count per drawing, keyed by the index of drawings counted so far. A sheet with no
		// shapes leaves its slot at 0, and the next sheet overwrites it.
		Dictionary<int, int> shapesPerDrawing = new Dictionary<int, int>();
		// The same image used twice is stored once, with a reference count, as the dictionary
		// compares images.
		Dictionary<GrapeCity.Documents.Drawing.Image, int> extraImageRefs = new Dictionary<GrapeCity.Documents.Drawing.Image, int>();
		List<GrapeCity.Documents.Drawing.Image> extraImages = new List<GrapeCity.Documents.Drawing.Image>();

		foreach (XLSheet sheet in Book.Sheets)
		{
			shapesPerDrawing[numDrawings] = 0;
			if (!headerFooter)
			{
				foreach (XLShape shape in sheet.Shapes)
				{
					_maxShapeId = Math.Max(shape.Id, _maxShapeId);
					XLPictureShape pic = shape as XLPictureShape;
					if (pic != null && pic.Image != null)
					{
						if (extraImageRefs.ContainsKey(pic.Image))
							extraImageRefs[pic.Image]++;
						else
						{
							extraImages.Add(pic.Image);
							extraImageRefs.Add(pic.Image, 1);
						}
					}
					shapesPerDrawing[numDrawings]++;
					numShapes++;
				}
				foreach (XLComment comment in sheet.Comments)
				{
					_maxShapeId = Math.Max(comment.TextBox.Id, _maxShapeId);
					shapesPerDrawing[numDrawings]++;
					numShapes++;
				}

				if (sheet.OpaqueRecords != null)
				{
					foreach (RecordEntry rec in sheet.OpaqueRecords)
					{
						if (rec.Type == BiffRecordType.MsoDrawing)
						{
							foreach (XLShape shape in rec.Shapes)
							{
								_maxShapeId = Math.Max(shape.Id, _maxShapeId);
								shapesPerDrawing[numDrawings]++;
								numShapes++;
							}
						}
					}
				}
			}
			else
			{
				XLPrintSettings ps = sheet.PrintSettings;
				if (ps != null)
				{
					List<GrapeCity.Documents.Drawing.Image> images = new List<GrapeCity.Documents.Drawing.Image>();
					if (ps.HeaderPictureLeft is XLPictureShape && ((XLPictureShape)ps.HeaderPictureLeft).Image != null)
					{
						images.Add(((XLPictureShape)ps.HeaderPictureLeft).Image);
						// The header/footer path also raises the max id to at least the number of
						// images collected so far on this sheet.
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.HeaderPictureLeft).Id, images.Count), _maxShapeId);
					}
					if (ps.HeaderPictureCenter is XLPictureShape && ((XLPictureShape)ps.HeaderPictureCenter).Image != null)
					{
						images.Add(((XLPictureShape)ps.HeaderPictureCenter).Image);
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.HeaderPictureCenter).Id, images.Count), _maxShapeId);
					}
					if (ps.HeaderPictureRight is XLPictureShape && ((XLPictureShape)ps.HeaderPictureRight).Image != null)
					{
						images.Add(((XLPictureShape)ps.HeaderPictureRight).Image);
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.HeaderPictureRight).Id, images.Count), _maxShapeId);
					}
					if (ps.FooterPictureLeft is XLPictureShape && ((XLPictureShape)ps.FooterPictureLeft).Image != null)
					{
						images.Add(((XLPictureShape)ps.FooterPictureLeft).Image);
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.FooterPictureLeft).Id, images.Count), _maxShapeId);
					}
					if (ps.FooterPictureCenter is XLPictureShape && ((XLPictureShape)ps.FooterPictureCenter).Image != null)
					{
						images.Add(((XLPictureShape)ps.FooterPictureCenter).Image);
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.FooterPictureCenter).Id, images.Count), _maxShapeId);
					}
					if (ps.FooterPictureRight is XLPictureShape && ((XLPictureShape)ps.FooterPictureRight).Image != null)
					{
						images.Add(((XLPictureShape)ps.FooterPictureRight).Image);
						_maxShapeId = Math.Max(Math.Max(((XLPictureShape)ps.FooterPictureRight).Id, images.Count), _maxShapeId);
					}
					foreach (var image in images)
					{
						if (extraImageRefs.ContainsKey(image))
							extraImageRefs[image]++;
						else
						{
							extraImages.Add(image);
							extraImageRefs.Add(image, 1);
						}
						shapesPerDrawing[numDrawings]++;
					}
				}
			}
			// Only sheets that have drawings take a cluster index, so cluster i matches the i-th
			// such sheet.
			if (shapesPerDrawing[numDrawings] > 0)
				numDrawings++;
		}

		writer.Write((ushort)0x000F);
		writer.Write((ushort)0xF000);			// DggContainer
		// 0x32 is stored so that the end-of-method patch yields endPosition - offset - 4, the
		// bytes after this field.
		sizesToPatch.Add((int)writer.BaseStream.Position);
		writer.Write((int)0x32);				// data len
		writer.Write((ushort)0x0000);
		writer.Write((ushort)0xF006);			// Dgg

		using (MemoryStream stm = new MemoryStream())
		{
			using (BinaryWriter writer2 = new BinaryWriter(stm))
			{
				// max shape id, number of id clusters, total num shapes, num drawings
				writer2.Write((int)Math.Max(_maxShapeId, numShapes));
				// Writes the cluster count (drawings plus one) and the shape total (shapes plus
				// one group shape per drawing). Then comes one pair per drawing: its id, and its
				// shape count plus one.
				writer2.Write((int)(numDrawings + 1));
				writer2.Write((int)(numShapes + numDrawings));
				writer2.Write((int)numDrawings);
				for (int i = 0; i < numDrawings; i++)
				{
					writer2.Write((int)(1 + i));
					writer2.Write((int)(1 + shapesPerDrawing[i]));	// number of shapes in the block
				}
				writer.Write((int)stm.Length);
				writer.Write((byte[])stm.ToArray());
			}
		}

		// serialize blip store
		if (extraImages.Count > 0)
		{
			// The entry count goes into the upper 12 bits of the header, and 0xF into the version
			// bits.
			writer.Write((ushort)((extraImages.Count << 4) | 0x000F));
			writer.Write((ushort)0xF001);			// BStoreContainer
			sizesToPatch.Add((int)writer.BaseStream.Position);

			writer.Write((int)(headerFooter ? 0x1A : 0x00));
			for (int i = 0; i < extraImages.Count; i++)
			{
				// serialize blip stores
				int offset = (int)writer.BaseStream.Position;
				// Entries follow the order of extraImages, which is stored on the book below and
				// used later to look up image indexes.
				GrapeCity.Documents.Drawing.Image image = extraImages[i];
				ImageFormat format = BookXmlWriter.GetImageFormat(image);
				byte[] imageData = BookXmlWriter.GetImageBytes(image, format);
				int size = imageData.Length;

				writer.Write((ushort)((GetImageTypeCode(format) << 4) + 2));
				writer.Write((ushort)0xF007);			// BSE
				// Written as minus the image size minus the entry offset; the patch turns it into
				// size + 61. A 1000-byte image gives 1061: 36 bytes of entry plus a 1025-byte
				// image record.
				sizesToPatch.Add((int)writer.BaseStream.Position);
				writer.Write((int)-size - offset);
				writer.Write((byte)GetImageTypeCode(format));	// type
				writer.Write((byte)GetImageTypeCode(format));	// type
				// A new GUID is made per entry and written both in the entry and in the image
				// record it holds.
				Guid guid = Guid.NewGuid();
				writer.Write((byte[])guid.ToByteArray()); 		// uid guid
				writer.Write(((ushort)0xFF));					// tag

				// This second placeholder patches to size + 25, the image record length including
				// its 8-byte header (1025 for a 1000-byte image).
				sizesToPatch.Add((int)writer.BaseStream.Position);
				writer.Write((int)-size - offset + 12);			// size
				writer.Write((int)extraImageRefs[image]);		// ref count
				writer.Write((int)0);							// offset in stream
				writer.Write((byte)0);			// unused
				writer.Write((byte)0);
				byte flags = 0x0;
				// Flag 0x04 is set only for images used by more than one shape.
				if (extraImageRefs[image] > 1)
					flags |= 0x04;
				writer.Write((byte)flags);
				writer.Write((byte)0);			// unused

				// The record type is 0xF018 plus the type code: 0xF01D for JPEG and 0xF01E for
				// PNG. Its length is the image bytes plus 17 (16-byte GUID and 1 tag byte).
				writer.Write((ushort)GetBlipCode((byte)GetImageTypeCode(format)));
				writer.Write((ushort)(0xF018 | GetImageTypeCode(format)));
				writer.Write((int)(imageData.Length + 17));
				writer.Write((byte[])guid.ToByteArray());
				writer.Write((byte)0xFF);
				writer.Write((byte[])imageData);
			}
		}

		// default shape properties
		if (!headerFooter)
		{
			// Default shape properties are written only for the main group, not for the
			// header/footer one.
			writer.Write((ushort)0x0033);
			writer.Write((ushort)0xF00B);			// OPT
			writer.Write((int)0x12);				//len
			writer.Write((ushort)0xBF);
			writer.Write((int)0x80008);             // 524296
			writer.Write((ushort)0x181);            // 385
			writer.Write((int)134217793);

			writer.Write((ushort)0x1C0);            // 448
			writer.Write((int)134217792);
		}

		writer.Write((ushort)0x0040);
		writer.Write((ushort)0xF11E);			// SplitMenuColors
		writer.Write((int)0x10);				//len
		if (headerFooter)
		{
			writer.Write((int)0xffff);
			writer.Write((int)0);
			writer.Write((int)0x808080);
		}
		else
		{
			writer.Write((int)134217741);
			writer.Write((int)134217740);
			writer.Write((int)134217751);
		}
		writer.Write((int)0x100000F7);

		// WriteShapeHeader and WriteShapeRecords read these lists back, so they reflect the most
		// recent call of this method for each kind.
		if (headerFooter)
			Book.imagesSecondary = extraImages;
		else
			Book.imagesPrimary = extraImages;

		long endPosition = writer.BaseStream.Length;
		foreach (int offset in sizesToPatch)
		{
			BinaryReader r = new BinaryReader(writer.BaseStream);
			r.BaseStream.Position = offset;
			int size = r.ReadInt32();
			writer.BaseStream.Position = offset;
			// A negative placeholder v becomes -v - offset + 0x41. A non-negative one becomes
			// endPosition - offset - 0x36 + v, measured from this stream's end.
			writer.Write(size < 0 ? -size - offset + 0x41 : (int)endPosition - offset - 0x0036 + size);
		}
	}

	/// <summary>
	/// Writes one shape's drawing data for the sheet source into writer and records placeholder
	/// offsets in sizesToPatch. With first set it also opens the sheet's DgContainer, Dg, group
	/// container and group shape. drawingOnly selects header/footer pictures: fixed container
	/// lengths, a size-only anchor, and no ClientData.
	/// </summary>
	private void WriteShapeRecords(BinaryWriter writer, List<int> sizesToPatch, bool first, bool drawingOnly)
	{
		XLSheet sheet = _source as XLSheet;
		// Shapes kept in opaque MsoDrawing records count too, because they share this drawing.
		int attachedShapes = drawingOnly ? sheet.PrintColumnTitleCount : sheet.Shapes.Count + sheet.Comments.Count;
		int sheetIndex = Book.Sheets.Count;

		if (sheet.OpaqueRecords != null)
		{
			foreach (RecordEntry buff in sheet.OpaqueRecords)
			{
				if (buff.Type == BiffRecordType.MsoDrawing)
					attachedShapes += buff.Shapes.Count;
			}
		}

		// Derived from the number of sheets in the book and written in the Dg record.
		int defaultFormat = 0x400 + sheetIndex;
		int cfStyles = 0;
		byte[] hyperlink = null;
		// Property id → value. A SortedList writes ids in ascending order, and Add throws on an id
		// already added by CreateProperties.
		SortedList shapeFmts = new SortedList();

		if (_currentShape != null)
		{
			if (drawingOnly)
			{
				// inverse logic for list of images here
				List<GrapeCity.Documents.Drawing.Image> extraImages = Book.imagesPrimary;
				// imagesPrimary is swapped for imagesSecondary while properties are built, so a
				// header/footer picture resolves against the header/footer image list. The primary
				// list is then restored.
				Book.imagesPrimary = Book.imagesSecondary;
				_currentShape.CreateProperties(shapeFmts);
				Book.imagesPrimary = extraImages;
				if (!shapeFmts.ContainsKey((ushort)0x007F))
					shapeFmts.Add((ushort)0x007F, 0x01000100);
			}
			else
			{
				_currentShape.CreateProperties(shapeFmts);
			}

			// Opaque shapes keep their stored line properties; other shapes with a line width set
			// property 0x01FF.
			if (_currentShape.LineWidth > 0 && !(_currentShape is XLOpaqueShape))
			{
				int lineFlags = _currentShape.LineWidth > 0 ? 0x180018 : 0x180010;
				if (shapeFmts.ContainsKey((ushort)0x01FF))
					shapeFmts[(ushort)0x01FF] = lineFlags;
				else
					shapeFmts.Add((ushort)0x01FF, lineFlags);
			}
			if (_currentShape is XLPictureShape)
			{
				// Complex properties store the byte length of their UTF-16 text plus terminator as
				// the value, so "Pic1" gives 2*(1+4) = 10. cfStyles sums these lengths so the
				// property count can be recovered later.
				int val = 2 * (1 + ((XLPictureShape)_currentShape).FileName.Length);
				shapeFmts.Add((ushort)0x0105, val);
				cfStyles += val;
			}
			if (_currentShape.ShapeName != string.Empty)
			{
				int val = 2 * (1 + _currentShape.ShapeName.Length);
				shapeFmts.Add((ushort)0x0380, val);
				cfStyles += val;
			}
			if (!drawingOnly && _currentShape.AlternativeText != string.Empty)
			{
				int val = 2 * (1 + _currentShape.AlternativeText.Length);
				shapeFmts.Add((ushort)0x0381, val);
				cfStyles += val;
			}
			// For a hyperlink, its encoded bytes count as a complex value, and 0x03BF is added
			// unless already present.
			if (_currentShape.Hyperlink != string.Empty)
			{
				hyperlink = HyperlinkData.EncodeSimple(_currentShape.Hyperlink);
				cfStyles += hyperlink.Length;
				ushort tag = (ushort)0x0382;
				shapeFmts.Add(tag, hyperlink.Length);
				if (!shapeFmts.ContainsKey((ushort)0x03BF))
					shapeFmts.Add((ushort)0x03BF, 0x00080008);
			}
		}

		if (first)
		{
			writer.Write((ushort)0x000F);
			writer.Write((ushort)0xF002);			// DgContainer
			sizesToPatch.Add((int)writer.BaseStream.Position);
			writer.Write((int)0);					// data len

			// sheet drawing
			writer.Write((ushort)0x0010);			// 	ver 0    imv 1
			writer.Write((ushort)0xF008);			// Dg
			writer.Write((int)0x08);				//len
			// attachedShapes + 1 includes the group shape.
			writer.Write((int)(attachedShapes + 1));// shapes following
			writer.Write((int)defaultFormat);

			writer.Write((ushort)0x000F);
			writer.Write((ushort)0xF003);			// SpgrContainer
			sizesToPatch.Add((int)writer.BaseStream.Position);
			writer.Write((int)0);					// data len
		}

		writer.Write((ushort)0x000F);
		writer.Write((ushort)0xF004);			// SpContainer
		if (first)
		{
			// The first shape's outer container length is written directly and not registered for
			// later patching.
			if (drawingOnly)
				writer.Write((int)writer.BaseStream.Position - 10);		// data len
			else
				writer.Write((int)writer.BaseStream.Position + 4);		// data is a patch to be copied to OBJ record
		}
		else
		{
			// 40 bytes = Sp record (16) + OPT header (8) + size-only anchor (16), plus 6 bytes per
			// property and the complex data.
			if (drawingOnly)
				writer.Write((int)40 + cfStyles + (shapeFmts.Count * 6));
			else
			{
				// Registered for FixupDelayedSerializer; text shapes use FollowedSize because
				// their ClientTextbox record follows separately.
				sizesToPatch.Add((int)writer.BaseStream.Position);
				writer.Write(_currentShape != null && _currentShape.SupportsText ? FollowedSize : DirPushSize);				// data len
			}
		}

		// The group shape opens the group, and then the current shape's own container starts, with
		// the same length rules as for later shapes.
		if (first)
		{
			writer.Write((ushort)0x0001);
			writer.Write((ushort)0xF009);			// Spgr
			writer.Write((int)0x00000010);			// len
			for (int i = 0; i < 16; i++)
				writer.Write((byte)0x00);

			writer.Write((ushort)0x02);
			writer.Write((ushort)0xF00A);			// Sp
			writer.Write((int)0x08);				// len
			writer.Write((ushort)0x0400);
			writer.Write((int)0x00050000);
			writer.Write((ushort)0x00);

			if (_currentShape != null)
			{
				writer.Write((ushort)0x000F);
				writer.Write((ushort)0xF004);		// SpContainer
				if (drawingOnly)
					writer.Write((int)40 + cfStyles + (shapeFmts.Count * 6));
				else
				{
					sizesToPatch.Add((int)writer.BaseStream.Position);
					writer.Write(_currentShape.SupportsText ? FollowedSize : DirPushSize);	// data len
				}
			}
		}

		if (_currentShape == null)
			return;

		// serialize current shape's properties
		writer.Write((ushort)((((ushort)_currentShape.ShapeKind) << 4) + 0x2));
		// The header carries the shape kind in its upper 12 bits and version 2; the id is ORed
		// into 0x0400, so id 3 gives 0x0403.
		writer.Write((ushort)0xF00A);			// Sp
		writer.Write((int)0x08);				// len
		writer.Write((ushort)(0x0400 | _currentShape.Id)); // shape id
		writer.Write((int)0xA000000);			// a long with grouping flags
		writer.Write((ushort)0x00);

		using (MemoryStream stm = new MemoryStream())
		{
			using (BinaryWriter writer2 = new BinaryWriter(stm))
			{
				// serialize shape properties to a separate mem stream
				foreach (ushort prop in shapeFmts.Keys)
				{
					// 0x0104 is written with bit 0x4000 set, and the text and hyperlink properties
					// with 0xC000; their complex data follows the fixed 6-byte entries in the same
					// order as the lengths were added.
					switch (prop)
					{
						case 0x0104:
							writer2.Write((ushort)(prop | 0x4000));
							break;
						case 0x0105:
						case 0x0380:
						case 0x0381:
						case 0x0382:
							writer2.Write((ushort)(prop | 0xC000));
							break;
						default:
							writer2.Write((ushort)prop);
							break;
					}
					writer2.Write((int)shapeFmts[prop]);
				}
				if (_currentShape is XLPictureShape)
				{
					writer2.Write(System.Text.Encoding.Unicode.GetBytes(((XLPictureShape)_currentShape).FileName));
					writer2.Write((ushort)0x00);
				}
				if (_currentShape.ShapeName != string.Empty)
				{
					writer2.Write(System.Text.Encoding.Unicode.GetBytes(_currentShape.ShapeName));
					writer2.Write((ushort)0x00);
				}
				if (!drawingOnly && _currentShape.AlternativeText != string.Empty)
				{
					writer2.Write(System.Text.Encoding.Unicode.GetBytes(_currentShape.AlternativeText));
					writer2.Write((ushort)0x00);
				}
				if (hyperlink != null && hyperlink.Length > 0)
					writer2.Write((byte[])hyperlink);

				// Property count = (bytes - complex bytes) / 6. Four entries and a 10-byte name
				// give (34 - 10) / 6 = 4.
				int scBytesSp = (int)stm.Length;
				//shape property table
				writer.Write((ushort)((((scBytesSp - cfStyles) / 6) << 4) | 0x0003));
				writer.Write((ushort)0xF00B);		// OPT
				writer.Write((int)scBytesSp);
				writer.Write((byte[])stm.ToArray());
			}
		}

		writer.Write((ushort)0x00);				// no children
		writer.Write((ushort)0xF010);			// ClientAnchor
		// Header/footer pictures anchor by size only, with width and height converted from twips
		// to pixels.
		if (drawingOnly)
		{
			RectangleF r = _currentShape.Rectangle;
			writer.Write((int)0x08);			// len
			writer.Write(C1XLBook.TwipsToPixels(r.Width));
			writer.Write(C1XLBook.TwipsToPixels(r.Height));
		}
		else
		{
			// Indexes are clamped to the book's limits, or to the Excel 2007 limits when the sheet
			// has no book.
			int maxRow = (sheet.Book != null ? sheet.Book.MaxRowCount : C1XLBook.GetMaxRows(CompatibilityMode.Excel2007)) - 1;
			int maxCol = (sheet.Book != null ? sheet.Book.MaxColumnCount : C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007)) - 1;

			// row/col & offset from the top/left for the shape start
			int pixelMinus = 0;
			// The start cell is found by searching from the first column/row for StartPoint plus
			// the width/height of the shape's Column/Row. The remainders returned through out
			// become ratio offsets within the start cell.
			int left = sheet.GetColumnWidth(_currentShape.Column);
			int top = sheet.GetRowHeight(_currentShape.Row);
			// row/col & offset from the top/left for the shape end
			int right = (int)(_currentShape.EndPoint.X + left);
			int bottom = (int)(_currentShape.EndPoint.Y + top);
			ushort col1 = (ushort)Math.Min(sheet.FindColumnAt(0, (int)(_currentShape.StartPoint.X + left), out left), maxCol);
			ushort row1 = (ushort)Math.Min(sheet.FindRowAt(0, (int)(_currentShape.StartPoint.Y + top), out top), maxRow);
			ushort left1 = sheet.GetColumnRatioFromWidth(col1, left);
			ushort top1 = sheet.GetRowRatioFromHeight(row1, top);

			// The end cell is searched from the start cell after subtracting the start cell's
			// size, and its remainder becomes the end ratio.
			right -= sheet.GetColumnWidth(col1);
			bottom -= sheet.GetRowHeight(row1);
			ushort col2 = (ushort)Math.Min(sheet.FindColumnAt(col1, right, out pixelMinus), maxCol);
			ushort row2 = (ushort)Math.Min(sheet.FindRowAt(row1, bottom, out top), maxRow);
			ushort right1 = sheet.GetColumnRatioFromWidth(col2, pixelMinus);
			ushort bottom1 = sheet.GetRowRatioFromHeight(row2, top);

			// 18 bytes: anchor kind, then column, offset, row and offset for both the start and
			// the end cell.
			writer.Write((int)18);							// len
			writer.Write((short)_currentShape.AnchorKind);
			writer.Write((ushort)col1);
			writer.Write((ushort)left1);
			writer.Write((ushort)row1);
			writer.Write((ushort)top1);
			writer.Write((ushort)col2);
			writer.Write((ushort)right1);
			writer.Write((ushort)row2);
			writer.Write((ushort)bottom1);
		}
		if (!drawingOnly)
		{
			// footer
			writer.Write((ushort)0x0000);
			writer.Write((ushort)0xF011);			// ClientData
			writer.Write((int)0x0000);				// len
		}
	}

	/// <summary>
	/// Maps an image type code to the header value of its image record; 0 maps to 0, and any code
	/// outside 0 and 2-7 throws ArgumentException.
	/// </summary>
	internal static ushort GetBlipCode(byte mimeType)
	{
		switch (mimeType)
		{
			case 0:
				return 0;
			case 2:		// Emf
				return 0x3D40;
			case 3:		// Wmf
				return 0x2160;
			case 4:		// Pict
				return 0x5420;
			case 5:		// Jpeg
				return 0x46A0;
			case 6:		// Png
				return 0x6E00;
			case 7:		// Dib
				return 0x7A80;
			default:
				throw new ArgumentException();
		}
	}

	/// <summary>
	/// JPEG maps to 5; every other format maps to 6, which GetBlipCode treats as PNG.
	/// </summary>
	internal static byte GetImageTypeCode(ImageFormat format)
	{
		if (format == ImageFormat.Jpeg)
			return 5;
		return 6;
	}

	/// <summary>
	/// Encodes the image in the format BookXmlWriter.GetImageFormat picks for it.
	/// </summary>
	internal static byte[] EncodeImage(GrapeCity.Documents.Drawing.Image im)
	{
		return EncodeImageAs(im, BookXmlWriter.GetImageFormat(im));
	}

	/// <summary>
	/// Returns the image bytes from BookXmlWriter.GetImageBytes in the given format.
	/// </summary>
	internal static byte[] EncodeImageAs(GrapeCity.Documents.Drawing.Image im, ImageFormat format)
	{
		return BookXmlWriter.GetImageBytes(im, format);
	}
}
