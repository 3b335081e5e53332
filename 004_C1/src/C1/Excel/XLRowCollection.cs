using System;
using System.Collections.Generic;
using System.Collections;
 
namespace C1.Excel
{
    /// <summary>
    /// Represents the collection of rows in a <see cref="XLSheet"/>.
    /// </summary>
	public class XLRowCollection : IEnumerable
	{
		private XLSheet _sheet;
		private List<XLRow> _rows;
		private int _frozen;
		internal XLRowCollection(XLSheet sheet)
		{
			_sheet = sheet;
            _rows	= new List<XLRow>();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)_rows).GetEnumerator();
		}

        /// <summary>
        /// Gets the <see cref="C1XLBook"/> object that owns this collection
        /// </summary>
        public C1XLBook Book
        {
            get { return _sheet.Book; }
        }
        /// <summary>
        /// Gets a value indicating the number of items in the collection.
        /// </summary>
        public int Count
		{
			get { return _rows.Count; }
		}
        /// <summary>
        /// Gets the <see cref="XLSheet"/> object that owns this collection.
        /// </summary>
        public XLSheet Sheet
        {
            get { return _sheet; }
        }
        /// <summary>
		/// Removes all the rows from a worksheet.
        /// </summary>
		public void Clear()
		{
			_rows.Clear();
			_frozen = 0;
		}
        /// <summary>
        /// Appends a new row to the end of the collection.
        /// </summary>
        /// <returns>The <see cref="XLRow"/> object added to the collection.</returns>
		public XLRow Add()
		{
            return this.Insert(this.Count);
		}
        /// <summary>
        /// Appends an existing row to the end of the collection.
        /// </summary>
        /// <param name="row">The <see cref="XLRow"/> object to be appended to the end of the collection.</param>
        /// <returns>The <see cref="XLRow"/> object added to the collection.</returns>
		public XLRow Add(XLRow row)
		{
            return this.Insert(this.Count, row);
		}
        /// <summary>
        /// Inserts an item at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <returns>The <see cref="XLRow"/> object inserted at the specified position.</returns>
		public XLRow Insert(int index)
		{
            return this.Insert(index, new XLRow());
		}

        /// <summary>
        /// Determines whether a row is in the collection.
        /// </summary>
        /// <param name="row">The row to search for.</param>
        /// <returns><b>true</b> if row is found in the collection; otherwise, <b>false</b>.</returns>
		public bool Contains(XLRow row)
		{
			return _rows.Contains(row);
		}

        /// <summary>
        /// Searches for the specified row and returns the zero-based index of the first occurrence 
        /// within the collection.
        /// </summary>
        /// <param name="row">The row to locate in the collection. The element can be null.</param>
        /// <returns>The zero-based index of the first occurrence of row within the entire collection, 
        /// if found; otherwise, -1.</returns>
		public int IndexOf(XLRow row)
		{
			return _rows.IndexOf(row);
		}

        /// <summary>
        /// Removes an item at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <returns>The <see cref="XLRow"/> object removed from collection.</returns>
		public XLRow RemoveAt(int index)
		{
            // An out-of-range index is passed to the list so that it throws its own
            // ArgumentOutOfRangeException; the indexer below would otherwise grow the collection
            // instead of failing.
            if (index < 0 || index >= this.Count)
            {
                // generate exception for proper message:
                _rows.RemoveAt(index);
            }
            return this.Remove(this[index]);
		}
        /// <summary>
        /// Inserts a item at a specific position in the collection. 
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <param name="row">The <see cref="XLRow"/> object to insert into the collection.</param>
        /// <returns>The <see cref="XLRow"/> object inserted at the specified position.</returns>
		public XLRow Insert(int index, XLRow row)
		{
			C1XLBook book = Book;
			// Without an owning book the limit falls back to 0x10000 rows (65536).
			int maxCount = book != null ? book.MaxRowCount : 0x10000;
			if (this.Count >= maxCount)
			{
                throw new ArgumentException(String.Format(Messages.MaxRowsExceeded, 
					maxCount));
			}
			// A row may move only if its old sheet no longer holds it; a row still listed anywhere
			// is rejected, with a message that tells this sheet apart from another.
			if (row.sheet != null && row.sheet.Rows.Contains(row))
			{
				throw new ArgumentException(
					(row.sheet != _sheet) ? Messages.RowBelongsToAnotherSheet : Messages.RowAlreadyInSheet);
			}
			// While a book is loading, stored indexes are already final, so ranges, links, shapes
			// and comments are not shifted.
			if (book != null && !book.isLoadingValue)
			{
				// correct named ranges:
				book.NamedRanges.ShiftRangesOnInsert(_sheet, index, 1);
                foreach (XLCellRange range in _sheet.MergedCells)
                {
					range.ShiftRows(_sheet, index, 1);
                }
                // correct links:
				book.linkManager.OnRowInserted(_sheet, index, 1);
				// conditionalFormattings:
				_sheet.ConditionalFormattings.OnRowChanged(_sheet, index, 1);
				// shapes:
                foreach (XLShape shape in _sheet.Shapes)
                {
					// Anchors at or below the insertion point move down one row; an anchor at
					// index 5 with an insert at 5 becomes 6.
					if (shape.rowIndex >= index)
						shape.rowIndex++;
                }
				// comments:
                foreach (XLComment comment in _sheet.Comments)
                {
					if (comment.rowIndex >= index)
						comment.rowIndex++;
                }
			}

			row.sheet = _sheet;
			// make sure the sheet has a column for each cell up to the last non-empty one:
			if (row.cells != null)
			{
				// Trailing null cells are ignored: for cells [a, null, null] the sheet needs only
				// one column.
				int i = row.cells.Count;
				while (i > 0 && row.cells[i - 1] == null)
				{
					i--;
				}
				while (_sheet.ColumnCollection.Count < i)
				{
					_sheet.ColumnCollection.Add();
				}
			}
			_rows.Insert(index, row);
			return row;
		}

        /// <summary>
        /// Removes the first occurrence of a specific row from collection.
        /// </summary>
        /// <param name="row">The row to remove from collection</param>
        /// <returns>The <see cref="XLRow"/> object removed from collection.</returns>
		public XLRow Remove(XLRow row)
		{
			C1XLBook book = Book;
			int index = IndexOf(row);
			if (index < 0)
				return row;
			if (book != null)
			{
				// correct named ranges:
				book.NamedRanges.ShiftRangesOnInsert(_sheet, index + 1, -1);
			}
			// remove formulas of the removed cells:
			for (int i = 0; i < row.CellCount; i++)
			{
				// Formulas of the removed cells are taken out of the link manager so no link
				// points to a row that is gone.
				XLCell cell = row.cells != null ? row.cells[i] : null;
				if (cell != null)
				{
					CellFormula formula = cell.FormulaRecord;
					if (formula != null && book.linkManager.Contains(formula))
					{
						book.linkManager.Remove(formula);
					}
				}
			}
			// Merged ranges that span only this row on one sheet are gathered first and deleted
			// after the loop, since removing them during the foreach would break the enumeration.
			var toDelete = new List<XLCellRange>();
            foreach (XLCellRange range in _sheet.MergedCells)
            {
				if (range.SheetCount == 1 && range.RowFrom == index && range.RowTo == index)
					toDelete.Add(range);
				else
					range.ShiftRows(_sheet, index + 1, -1);
            }
            foreach (var range in toDelete)
            {
				_sheet.MergedCells.Remove(range);
            }
			if (book != null)
			{
				// correct links:
				book.linkManager.OnRowInserted(_sheet, index + 1, -1);
				// conditionalFormattings:
				_sheet.ConditionalFormattings.OnRowChanged(_sheet, index + 1, -1);
				// shapes:
                foreach (XLShape shape in _sheet.Shapes)
                {
					// Strictly greater: an anchor on the removed row itself keeps its index.
					if (shape.rowIndex > index)
						shape.rowIndex--;
                }
				// comments:
                foreach (XLComment comment in _sheet.Comments)
                {
					if (comment.rowIndex > index)
						comment.rowIndex--;
                }
			}

            _rows.Remove(row);
			return row;
		}

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at the specified index.</returns>
        public XLRow this[int index]
		{
			get
			{
				// Reading past the end appends empty rows, so this getter can grow the collection
				// and can throw once the maximum row count is reached.
				while (this.Count <= index)
				{
					this.Add();
				}
				return (XLRow)_rows[index];
			}
		}

        /// <summary>
        /// Gets or sets the zero-based index of first unfrozen row of the collection.
        /// </summary>
        public int Frozen
		{
			get
			{
				return _frozen;
			}
			set
			{
                // Negative values are clamped to 0.
                _frozen = Math.Max(0, value);
			}
		}

		internal XLRowCollection CopyToSheet(XLSheet sheet)
		{
			XLRowCollection rc = new XLRowCollection(sheet);
			rc.Frozen = this.Frozen;
			for (int i = 0; i < this.Count; i++)
			{
				XLRow r = this[i].CopyToSheet(sheet);
				// Rows go straight into the list, bypassing Insert, so no ranges or links are
				// shifted and no limit check runs during a copy.
				rc._rows.Add(r);
			}
			return rc;
		}

		internal void ReadRowRecord(BiffReader reader)
		{
			// parse record:
			ushort rowIndex = reader.ReadUInt16();
			ushort x1 = reader.ReadUInt16();
			ushort x2 = reader.ReadUInt16();
			ushort rowHeight = reader.ReadUInt16();
			reader.ReadInt32();
			ushort wOptions = reader.ReadUInt16();
			ushort xfStyle = reader.ReadWord();

			// The indexer creates any missing rows up to rowIndex.
			XLRow row = _sheet.Rows[rowIndex];

			// A height with bit 0x8000 set is left unapplied and the row keeps its default height.
			if ((rowHeight & 0x8000) == 0)
			{
				row.height = rowHeight;
				row.HeightSetFlag = rowHeight != _sheet.RowHeightDefault;
			}
			// Option bits: 0x0F outline level, 0x10 collapsed, 0x20 hidden, 0x40 custom height,
			// 0x80 style present.
			row.OutlineLevel = (ushort)(wOptions & 0x0F);
			row.Collapsed = (wOptions & 0x10) != 0;
			row.HiddenFlag = (wOptions & 0x20) != 0;
			row.IsCustomHeight = (wOptions & 0x40) != 0;
			if ((wOptions & 0x80) != 0)
			{
				// The full word is tried as a style index first; if it is out of range only its
				// low 12 bits are used.
				if (xfStyle > 0 && xfStyle < Book.styles.Count)
				{
					row.Style = Book.styles[xfStyle];
				}
				else
				{
					xfStyle &= 0x0FFF;
					if (xfStyle > 0 && xfStyle < Book.styles.Count)
					{
						row.Style = Book.styles[xfStyle];
					}
				}
			}
		}

		internal void WriteRows(BiffWriter writer)
		{
			for (int i = 0; i < Count; i++)
			{
				WriteRow(writer, i);
			}
		}
		internal void WriteRow(BiffWriter writer, int index)
		{
			var row = _sheet.Rows[index];
			var colCount = _sheet.Columns.Count;
			// A row with no columns, no style, automatic height and visibility produces no record.
			if (colCount == 0 && row.Style == null
				&& row.Height < 0 && row.Visible)
            {
				return;
            }

			bool isCustomHeight = row.IsCustomHeight;
			// By default the sheet default height is written with bit 0x8000 set; the bit is
			// cleared when a custom height is used or when the sheet default differs from the
			// standard height.
			int height = _sheet.RowHeightDefault | 0x8000;
			if (isCustomHeight && row.height != _sheet.RowHeightDefault)
			{
				height = (ushort) (row.height & 0x7FFF);
			}
			else if (_sheet.RowHeightDefault != _sheet.StandardRowHeight)
			{
				height &= 0x7FFF;
				isCustomHeight = true;
			}
            else
            {
				isCustomHeight = false;
            }

			// Bit 0x100 is always set in the written options.
			int options = 0x100;
			if (!row.Visible)
			{
				options |= 0x20;
			}
			if (row.Collapsed)
			{
				options |= 0x10;
			}
			if (isCustomHeight)
			{
				options |= 0x40;
			}
			if (row.style != null)
			{
				options |= 0x80;
			}
			if (row.outlineLevel > 0)
			{
				options |= row.outlineLevel;
			}
			int dp = Book.RegisterStyle(row.Style);
			// The record is skipped when its options equal the sheet's row options and the row has
			// no stored height.
			if (options != _sheet.RowHeightOptions || row.height > 0)
			{
				writer.BeginRecord(BiffRecordType.ROW);
				writer.WriteUInt16((ushort)(index));
				writer.WriteUInt16(0);
				writer.WriteUInt16((ushort)colCount);
				writer.WriteUInt16((ushort)height);
				writer.WriteUInt32(0);
				writer.WriteUInt16((ushort)options);
				writer.WriteUInt16((ushort)dp);
				writer.EndRecord();
			}
		}
	}
}
