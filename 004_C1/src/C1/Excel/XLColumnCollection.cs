using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
    /// <summary>
    /// Represents the collection of columns in a <see cref="XLSheet"/>.
    /// </summary>
	public class XLColumnCollection : IEnumerable
	{
        private XLSheet _sheet;
		private List<XLColumn> _cols;
		private ushort _frozen;

        internal XLColumnCollection(XLSheet sheet)
		{
			_sheet = sheet;
			_cols	= new List<XLColumn>();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)_cols).GetEnumerator();
		}
        /// <summary>
        /// Gets a value indicating the number of items in the collection.
        /// </summary>
		public int Count
		{
			get { return _cols.Count; }
		}
        /// <summary>
        /// Gets the <see cref="C1XLBook"/> object that owns this collection
        /// </summary>
        public C1XLBook Book
        {
            get { return _sheet.Book; }
        }
        /// <summary>
        /// Gets the <see cref="XLSheet"/> object that owns this collection.
        /// </summary>
        public XLSheet Sheet
        {
            get { return _sheet; }
        }
        /// <summary>
        /// Removes all the columns from a worksheet.
        /// </summary>
		public void Clear()
		{
			// Cells live in the rows, so every row's cell list is dropped along with the columns.
			foreach (XLRow row in _sheet.Rows)
			{
				row.cells = null;
			}
			_cols.Clear();
			this._frozen = 0;
		}
        /// <summary>
        /// Appends a new column to the end of the collection.
        /// </summary>
        /// <returns>The <see cref="XLColumn"/> object added to the collection.</returns>
        public XLColumn Add()
		{
            return this.Insert(this.Count);
		}
        /// <summary>
        /// Appends an existing column to the end of the collection.
        /// </summary>
        /// <param name="col">The <see cref="XLColumn"/> object to be appended to the end of the collection.</param>
        /// <returns>The <see cref="XLColumn"/> object added to the collection.</returns>
		public XLColumn Add(XLColumn col)
		{
            return this.Insert(this.Count, col);
		}
        /// <summary>
        /// Inserts an item at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <returns>The <see cref="XLColumn"/> object inserted at the specified position.</returns>
		public XLColumn Insert(int index)
		{
            return this.Insert(index, new XLColumn());
		}

        /// <summary>
        /// Determines whether a column is in the collection.
        /// </summary>
        /// <param name="col">The column to search for.</param>
        /// <returns><b>true</b> if col is found in the collection; otherwise, <b>false</b>.</returns>
		public bool Contains(XLColumn col)
		{
			return _cols.Contains(col);
		}

        /// <summary>
        /// Searches for the specified column and returns the zero-based index of the first occurrence 
        /// within the collection.
        /// </summary>
        /// <param name="col">The column to locate in the collection. The element can be null.</param>
        /// <returns>The zero-based index of the first occurrence of col within the entire collection, 
        /// if found; otherwise, -1.</returns>
		public int IndexOf(XLColumn col)
		{
			return _cols.IndexOf(col);
		}

        /// <summary>
        /// Removes an item at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        /// <returns>The <see cref="XLColumn"/> object removed from collection.</returns>
		public XLColumn RemoveAt(int index)
		{
            // An out-of-range index is passed to the list so that it throws its own exception
            // instead of the growing indexer being used.
            if (index < 0 || index >= this.Count)
            {
                // generate exception for proper message:
                _cols.RemoveAt(index);
            }
            return this.Remove(this[index]);
		}

        /// <summary>
        /// Inserts a item at a specific position in the collection. 
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <param name="col">The <see cref="XLColumn"/> object to insert into the collection.</param>
        /// <returns>The <see cref="XLColumn"/> object inserted at the specified position.</returns>
		public XLColumn Insert(int index, XLColumn col)
		{
			return Insert(index, col, null);
		}

        /// <summary>
        /// Inserts a item and specific cells at a specific position in the collection. 
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <param name="col">The <see cref="XLColumn"/> object to insert into the collection.</param>
        /// <param name="cells">Array of <see cref="XLCell"/> objects inserted at a specific position.</param>
        /// <returns>The <see cref="XLColumn"/> object inserted at the specified position.</returns>
		public XLColumn Insert(int index, XLColumn col, XLCell[] cells)
		{
			// check max count constraint:
			C1XLBook book = Book;
			// Without an owning book the limit falls back to 0x100 columns (256).
			int maxCount = book != null ? book.MaxColumnCount : 0x100;
			if (this.Count >= maxCount)
			{
				throw new ArgumentException(String.Format(Messages.MaxColumnsExceeded, maxCount));
			}
			// Any column still held by a sheet is rejected, including one already held by this
			// sheet.
			if (col.sheet != null && col.sheet.Columns.Contains(col))
			{
				throw new ArgumentException(Messages.ColumnBelongsToAnotherSheet);
			}

			// While a book is loading, stored indexes are already final and are not shifted.
			if (book != null && !book.isLoadingValue)
			{
				// correct named ranges:
				book.NamedRanges.ShiftRangesOnDelete(_sheet, index, 1);
                foreach (XLCellRange range in _sheet.MergedCells)
                {
					range.ShiftColumns(_sheet, index, 1);
                }
                // correct links:
				book.linkManager.OnColInserted(_sheet, index, 1);
				// conditionalFormattings:
				_sheet.ConditionalFormattings.OnColumnChanged(_sheet, index, 1);
			}

			int cnt = cells != null ? cells.Length : 0;
			// Every row gets a new cell slot, and rows are created as needed to take every
			// supplied cell; with 3 cells and 5 rows all 5 rows receive a slot.
			for (int i = 0; i < Math.Max(cnt, _sheet.Rows.Count); i++)
			{
				XLCell cell = null;
				if (i < cnt && cells[i] != null)
				{
					// Supplied cells are cloned, so the caller's array stays apart from the sheet.
					cell = cells[i].Clone();
				}
				XLRow r = _sheet.Rows[i];
				if (r.cells == null)
				{
					r.cells = new List<XLCell>();
				}
				// Short rows are padded with nulls up to index so the Insert below lands on the
				// column's position.
				while (r.cells.Count <= index)
				{
					r.cells.Add(null);
				}
				r.cells.Insert(index, cell);
			}
			col.sheet = _sheet;
			_cols.Insert(index, col);
			return col;
		}

        /// <summary>
        /// Removes the first occurrence of a specific column from collection.
        /// </summary>
        /// <param name="col">The column to remove from collection</param>
        /// <returns>The <see cref="XLColumn"/> object removed from collection.</returns>
		public XLColumn Remove(XLColumn col)
		{
			C1XLBook book = Book;
			int index = IndexOf(col);
			if (book != null)
			{
				// correct named ranges:
				book.NamedRanges.ShiftRangesOnDelete(_sheet, index + 1, -1);
			}

			var toDelete = new List<XLCellRange>();
            foreach (XLCellRange range in _sheet.MergedCells)
            {
				// Merged ranges on one sheet that cover only this column are deleted after the
				// loop; the rest shift left.
				if (range.SheetCount == 1 && range.ColumnFrom == index && range.ColumnTo == index)
					toDelete.Add(range);
				else
					range.ShiftColumns(_sheet, index + 1, -1);
            }
            foreach (var range in toDelete)
            {
				_sheet.MergedCells.Remove(range);
            }
			if (book != null)
			{
				// correct links:
				book.linkManager.OnColInserted(_sheet, index + 1, -1);
				// conditionalFormattings:
				_sheet.ConditionalFormattings.OnColumnChanged(_sheet, index + 1, -1);
			}
			// remove cells:
            foreach (XLRow row in _sheet.Rows)
            {
                var list = row.cells;
                // Rows shorter than index have no cell for this column and are left as they are.
                if (list != null && index < list.Count)
                    list.RemoveAt(index);
            }
            _cols.Remove(col);
			return col;
		}

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at the specified index.</returns>
		public XLColumn this[int index]
		{
			get
			{
				// Reading past the end appends empty columns and can throw at the maximum column
				// count.
				while (this.Count <= index)
				{
					this.Add();
				}
				return (XLColumn)_cols[index];
			}
		}
        /// <summary>
        /// Gets or sets the zero-based index of first unfrozen column of the collection.
        /// </summary>
        public int Frozen
		{
			get { return _frozen; }
			// Negative values are clamped to 0 before the value is cast to ushort.
			set { _frozen = (ushort)Math.Max(0, value); }
		}

		internal XLColumnCollection CopyToSheet(XLSheet sheet)
		{
			XLColumnCollection cc = new XLColumnCollection(sheet);
			cc.Frozen = Frozen;
			for (int i = 0; i < this.Count; i++)
			{
				XLColumn c = this[i].Clone();
				c.sheet = sheet;
				cc._cols.Add(c);
			}
			return cc;
		}

        internal void ReadColumnRecord(BiffReader reader)
		{
			int first = reader.ReadUInt16();
			int last = reader.ReadUInt16();
			ushort width = reader.ReadUInt16();
			int style = reader.ReadWord();
			int options = reader.ReadUInt16();

			// The last column is capped at 255, the highest index a 256-column sheet has.
			if (last > 255)
				last = 255;
			// Records that cover to the end of the sheet from below column 100 with no options and
			// style 15 are ignored.
			if (last == 255 && first < 100 && options == 0 && style == 15)
			{
				return; // skip "ordinary" entries
			}

			XLStyle fmt = _sheet.Book.styles[style];
			for (int i = first; i <= last; i++)
			{
				var col = _sheet.Columns[i];
				col.width = width;
				col.WidthSetFlag = width != _sheet.DefaultColumnWidthValue;
				// Option bits: 0x0001 hidden, 0x0002 custom width, 0x0F00 outline level, 0x1000
				// collapsed.
				col.CustomWidthFlag = (options & 0x0002) != 0;
				col.HiddenFlag = (options & 0x0001) != 0;
				col.Collapsed = (options & 0x1000) != 0;
				col.outlineLevel = (ushort)((options & 0x0F00) >> 8);
				col.Style = fmt;
			}
		}

		internal void WriteColumns(BiffWriter writer)
		{
			for (int i = 0; i < Count; i++)
			{
				XLColumn col = this[i];
				// Only columns with a width, hidden state, style or outline level produce a
				// record.
				if (col.Width >= 0 || !col.Visible || col.Style != null || col.OutlineLevel != 0)
				{
					int taken = col.Width < 0 ? _sheet.DefaultColumnWidthValue : col.width;
					if (!col.CustomWidthFlag)
						col.CustomWidthFlag = taken != _sheet.DefaultColumnWidthValue;
					// Widths of 65534 and above are written as 65533.
					if (taken >= 65534)
						taken = 65533;
					int options = 0;
					if (col.HiddenFlag)
					{
						options |= 0x0001;
					}
					if (col.CustomWidthFlag)
					{
						options |= 0x0002;
					}
					if (col.Collapsed)
					{
						options |= 0x1000;
					}
					if (col.outlineLevel > 0)
					{
						options |= col.outlineLevel << 8;
					}
					int dp = Book.RegisterStyle(col.Style);
					writer.BeginRecord(BiffRecordType.COLINFO);
					// Each record covers a single column: first and last are both i.
					writer.WriteUInt16((ushort)i);
					writer.WriteUInt16((ushort)i);
					writer.WriteUInt16((ushort)taken);
					writer.WriteUInt16((ushort)dp);
					writer.WriteUInt16((ushort)options);
					writer.WriteUInt16(0);
					writer.EndRecord();
				}
			}
		}
	}
}
