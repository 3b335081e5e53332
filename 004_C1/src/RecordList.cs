/*
 * Keeps a book's or sheet's raw records in file order together with a cursor, position, that
 * parsers move with Advance or by deleting consumed records. Reading stores each record followed
 * by its Continue records. Writing emits every record and then drops generated ones, so inserted
 * records last for one write only. InsertRecords splits large payloads into 8224-byte pieces
 * chained as Continue records or as repeated HFPicture records.
 */
using System;
using System.Collections.ObjectModel;

#region NAMESPACES

using C1.Excel;
using System.Collections.Generic;
using System.IO;

#endregion NAMESPACES

internal class RecordList : Collection<RecordEntry>
{
	/// <summary>
	/// Each record located by FindInsertIndex is added here once.
	/// </summary>
	List<RecordEntry> _shpGrpRecords;  // records used as insert positions
	internal int position;   // position in collection
	internal RecordList()
	{
		_shpGrpRecords = new List<RecordEntry>();
	}

	public new RecordEntry this[int index]
	{
		get
		{
			return base[index];
		}
		set
		{
			base[index] = value;
		}
	}

	internal void ReadRecord(BiffReader reader)
	{
		ReadRecords(reader, int.MaxValue);
	}

	internal void ReadRecords(BiffReader reader, int maxCount)
	{
		Add(new RecordEntry(reader));
		// When a MsoDrawingGroup follows, removing index Count-2 twice drops the last two records,
		// and the reader moves on until a Bof record.
		if (reader.PeekRecordType() == BiffRecordType.MsoDrawingGroup)
		{
			// skip
			int minus2 = Math.Max(0, this.Count - 2);
			RemoveAt(minus2);
			RemoveAt(minus2);
			while (reader.RecordType != BiffRecordType.Bof)
			{
				reader.ReadRecord();
			}
			return;
		}
		int count = 0;
		// Read the CONTINUE records, if any
		while (reader.PeekRecordType() == BiffRecordType.Continue)
		{
			reader.ReadRecord();
			Add(new RecordEntry(reader));
			++count;
			if (count >= maxCount)
			{
				break;
			}
		}
	}

	internal void WriteRecords(BiffWriter writer)
	{
		foreach (RecordEntry record in this)
		{
			writer.BeginRecord(record.Type);
			writer.WriteBytes(record.Data);
			writer.EndRecord();
		}
		// delete all generated records
		int i = 0;
		while (i < Count)
		{
			if (this[i].IsGenerated)
			{
				RemoveAt(i);
			}
			else
			{
				++i;
			}
		}
	}

	// Returns RecordEntry at current position
	internal RecordEntry CurrentRecord
	{
		get
		{
			if (position < 0 || position >= Count)
			{
				return null;
			}
			else
			{
				return this[position];
			}
		}
	}

	internal RecordEntry NextRecord
	{
		get
		{
			// Null when the cursor is at or past the last record.
			if (position + 1 >= Count)
			{
				return null;
			}
			else
			{
				return this[position + 1];
			}
		}
	}

	// Returns RecordEntry following to CurrentRecord
	internal RecordEntry Advance()
	{
		position++;
		return CurrentRecord;
	}

	internal void RemoveWithContinuations(int index)
	{
		RemoveAt(index);
		while (index < Count)
		{
			if (this[index].Type == BiffRecordType.Continue)
			{
				RemoveAt(index);
			}
			else
			{
				break;
			}
		}
		// Keeps the cursor on the last record; an empty list leaves it at -1, so CurrentRecord is
		// null.
		if (position >= Count)
		{
			position = Count - 1;
		}
	}

	/// <summary>
	/// Deletes the current record together with the run behind it: pairs of ChartMsoDrawing or
	/// HFPicture records, and Continue records that do not start a shape container before an Obj or
	/// a client textbox before a Txo. E.g. [MsoDrawing, Continue] with the cursor on the Continue
	/// removes both, and the cursor lands on the record that followed.
	/// </summary>
	internal RecordEntry RemoveBackToAnchor()
	{
		int i;
		for (i = position; i > 0; --i)
		{
			bool pair = (this[i].Type == BiffRecordType.ChartMsoDrawing && this[i - 1].Type == BiffRecordType.ChartMsoDrawing)
				|| (this[i].Type == BiffRecordType.HFPicture && this[i - 1].Type == BiffRecordType.HFPicture);
			if (!pair)
			{
				if (this[i].Type != BiffRecordType.Continue)
				{
					break;
				}
				if (i + 1 < Count)
				{
					byte[] data = this[i].Data;
					if (data.Length < 4)
					{
						break;
					}
					uint header = ((uint)data[3] << 24) + ((uint)data[2] << 16) + ((uint)data[1] << 8) + (uint)data[0];
					if ((this[i + 1].Type == BiffRecordType.Obj && header == 0xF004000F)
						|| (this[i + 1].Type == BiffRecordType.Txo && header == 0xF00D0000))
					{
						break;
					}
				}
			}
			RemoveAt(i);
		}
		position = i;
		// delete record that will be parsed
		RemoveAt(position);
		// return made current record
		return CurrentRecord;
	}

	internal int FindInsertIndex(RecordEntry rec)
	{
		// Returns the index of rec by reference, or Count when rec is null or absent, meaning
		// append.
		int res = Count;
		if (rec == null)
		{
			return res;
		}
		for (int i = 0; i < res; ++i)
		{
			RecordEntry r = this[i];
			if (r != rec)
			{
				continue;
			}
			if (!_shpGrpRecords.Contains(r))
			{
				_shpGrpRecords.Add(r);
			}
			res = i;
			break;
		}
		return res;
	}

	internal void InsertAfterType(BiffRecordType recordType, byte[] bytes, BiffRecordType recBeg)
	{
		// Inserts before the first record of type recBeg, or at the end when there is none.
		RecordEntry rec = null;
		for (int i = 0; i < Count; ++i)
		{
			RecordEntry r = this[i];
			if (r.Type == recBeg)
			{
				rec = r;
				break;
			}
		}
		InsertRecords(recordType, bytes, rec);
	}

	// here bytes of record are specified
	internal void InsertRecords(BiffRecordType recordType, byte[] bytes, RecordEntry insertBefore)
	{
		// The cursor moves to the insertion point. Payloads over 8224 bytes are split, e.g. 20000
		// bytes give 8224, 8224 and 3552. Later pieces become Continue, while HFPicture pieces
		// keep their type behind a 14-byte header with at most 8210 data bytes. A ChartMsoDrawing
		// keeps its type for the first two pieces, because the type check happens before the first
		// piece's size is subtracted.
		int pos = FindInsertIndex(insertBefore);
		this.position = pos;
		int i, total = bytes.Length;
		const int MaxSize = 8224; //0x2020;
		if (total <= MaxSize)
		{
			RecordEntry rec = new RecordEntry(recordType, bytes);
			Insert(pos, rec);
			return;
		}
		i = total;
		while (i > 0)
		{
			using (MemoryStream mem = new MemoryStream())
			{
				using (BinaryWriter writer = new BinaryWriter(mem))
				{
					int szwritten = Math.Min(MaxSize, i);
					if (i != total && recordType == BiffRecordType.HFPicture)
					{
						// write header of the following record
						writer.Write((ushort)0x866);
						writer.Write(0);
						writer.Write(0);
						writer.Write((ushort)0);
						writer.Write((ushort)6);
						szwritten = Math.Min(MaxSize - 14, i);
					}
					byte[] data = new byte[szwritten];
					Array.Copy(bytes, total - i, data, 0, data.Length);
					writer.Write(data);
					RecordEntry rec = new RecordEntry(recordType, mem.ToArray());
					Insert(pos, rec);
					++pos;
					if (total - i > 0 || recordType != BiffRecordType.ChartMsoDrawing)
					{
						recordType = recordType != BiffRecordType.HFPicture ? BiffRecordType.Continue : recordType;
					}
					i -= szwritten;
				}
			}
		}
	}

	/// <summary>
	/// Shares the same RecordEntry objects; the cursor and the insert-position list start fresh.
	/// </summary>
	public object Clone()
	{
		RecordList coll = new RecordList();
		foreach (RecordEntry item in this)
		{
			coll.Add(item);
		}
		return coll;
	}

	/// <summary>
	/// Joins the record at index with all continuation records that follow it into one array.
	/// </summary>
	public byte[] ReadContinuedData(int index)
	{
		using (MemoryStream mem = new MemoryStream())
		{
			do
			{
				byte[] newBytes = this[index].Data;
				mem.Write(newBytes, 0, newBytes.Length);
				++index;
			} while (index < Count && this[index].Type == BiffRecordType.Continue);
			return mem.ToArray();
		}
	}
}
