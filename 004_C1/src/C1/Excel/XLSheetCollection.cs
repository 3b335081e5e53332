using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
    /// <summary>
    /// Represents the collection of sheets in a <see cref="C1XLBook"/>.
    /// </summary>
	public class XLSheetCollection : IEnumerable
	{
		private C1XLBook _book;
		private readonly List<XLSheet> _worksheets;
		private int _firstSheetIndex;
		internal readonly List<int> selectedIndexes;

		internal XLSheetCollection(C1XLBook book)
		{
			_book = book;
			_worksheets = new List<XLSheet>();
			selectedIndexes = new List<int>();
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			// The enumerator comes straight from the list, so changing the collection while
			// iterating throws.
			return _worksheets.GetEnumerator();
		}

        /// <summary>
        /// Gets the <see cref="C1XLBook"/> object that owns this collection
        /// </summary>
        public C1XLBook Book
        {
            get { return _book; }
        }

        /// <summary>
        /// Gets a value indicating the number of items in the collection.
        /// </summary>
        public int Count
		{
			get { return _worksheets.Count; }
		}

        /// <summary>
        /// Appends a new sheet to the end of the collection.
        /// </summary>
        /// <returns>The <see cref="XLSheet"/> object added to the collection.</returns>
		public XLSheet Add()
		{
			return Insert(Count);
		}

        /// <summary>
		/// Appends an existing sheet to the end of the collection.
        /// </summary>
        /// <param name="sheet">The <see cref="XLSheet"/> object to be appended to the end of the collection.</param>
        /// <returns>The <see cref="XLSheet"/> object added to the collection.</returns>
		public XLSheet Add(XLSheet sheet)
		{
			return Insert(Count, sheet);
		}

        /// <summary>
        /// Inserts a new sheet at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <returns>The <see cref="XLSheet"/> object inserted at the specified position.</returns>
		public XLSheet Insert(int index)
		{
			return Insert(index, new XLSheet(Book));
		}

        /// <summary>
        /// Determines whether a sheet is in the collection.
        /// </summary>
        /// <param name="sheet">The sheet to search for.</param>
        /// <returns><b>true</b> if sheet is found in the collection; otherwise, <b>false</b>.</returns>
		public bool Contains(XLSheet sheet)
		{
			return _worksheets.Contains(sheet);
		}

        /// <summary>
        /// Determines whether a sheet is in the collection.
        /// </summary>
        /// <param name="sheetName">The sheet to search for.</param>
		/// <returns><b>true</b> if sheetName is found in the collection; otherwise, <b>false</b>.</returns>
		public bool Contains(string sheetName)
		{
			return IndexOf(sheetName) > -1;
		}

        /// <summary>
		/// Searches for the specified sheet and returns the zero-based index of the first occurrence 
        /// within the collection.
        /// </summary>
        /// <param name="sheet">The sheet to locate in the collection. The element can be null.</param>
        /// <returns>The zero-based index of the first occurrence of sheet within the entire collection, 
        /// if found; otherwise, -1.</returns>
		public int IndexOf(XLSheet sheet)
		{
			return _worksheets.IndexOf(sheet);
		}

        /// <summary>
        /// Removes the first occurrence of a specific sheet from collection.
        /// </summary>
        /// <param name="sheet">The sheet to remove from collection</param>
		public void Remove(XLSheet sheet)
		{
			this.OnSheetRemoved(sheet);
			_worksheets.Remove(sheet);
			// Each change re-clamps the selected indexes to the new sheet count.
			this.OnSelectionChanged();
		}

        /// <summary>
        /// Removes an item at a specific position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
		public void RemoveAt(int index)
		{
			// Named ranges and links are updated before the sheet leaves the list.
			this.OnSheetRemoved(_worksheets[index]);
			_worksheets.RemoveAt(index);
			this.OnSelectionChanged();
		}

        /// <summary>
        /// Removes all the sheets from the collection.
        /// </summary>
		public void Clear()
		{
            foreach (XLSheet sheet in _worksheets)
            {
				OnSheetRemoved(sheet);
            }
			_worksheets.Clear();
			OnSelectionChanged();
        }

        /// <summary>
        /// Appends a new sheet with specific name to the end of the collection.
        /// </summary>
        /// <param name="name">The name to assign to new sheet.</param>
        /// <returns>A new sheet added to the collection.</returns>
		public XLSheet Add(string name)
        {
            XLSheet sheet = new XLSheet(_book);
            sheet.Name = name;
            return Add(sheet);
        }

        /// <summary>
        /// Removes a sheet in the collection by its name.
        /// </summary>
        /// <param name="name">The name of the sheet to remove.</param>
        public void Remove(string name)
        {
            int i = IndexOf(name);
            if (i < 0)
                throw new IndexOutOfRangeException(String.Format(Messages.SheetNotFound, name));
            RemoveAt(i);
			OnSelectionChanged();
        }

        /// <summary>
        /// Inserts a sheet at a specific position in the collection. 
        /// </summary>
        /// <param name="index">The zero-based index at which an item should be inserted.</param>
        /// <param name="sheet">The <see cref="XLSheet"/> object to insert into the collection.</param>
        /// <returns>The <see cref="XLSheet"/> object inserted at the specified position.</returns>
		public XLSheet Insert(int index, XLSheet sheet)
		{
			// A sheet from another book is rejected only while that book still holds it.
			if (!Object.ReferenceEquals(sheet.Book, Book) && sheet.Book != null 
				&& sheet.Book.Sheets.Contains(sheet))
			{
				throw new ArgumentException(Messages.SheetBelongsToAnotherBook);
			}
			if (Contains(sheet))
			{
				throw new ArgumentException(Messages.SheetAlreadyInBook);
			}
			// Name uniqueness uses IndexOf, which ignores case and any leading "[n]" prefix.
			if (Contains(sheet.Name))
			{
				throw new ArgumentException(Messages.SheetNamesMustBeUnique);
			}
			sheet.Workbook = Book;
			_worksheets.Insert(index, sheet);

            // A merged range with sheet bound 0 is read as unset and bound to the sheet's new
            // index, so a range really on sheet 0 is rebound too when the sheet is inserted
            // elsewhere.
            foreach (XLCellRange mc in sheet.MergedCells)
            {
				// fix incomplete sheet references:
				if (mc.SheetFrom == 0)
					mc.SheetFrom = index;
				if (mc.SheetTo == 0)
					mc.SheetTo = index;
			}

			OnSelectionChanged();
			return sheet;
		}

        /// <summary>
		/// Searches for the specified sheet name and returns the zero-based index of the first occurrence 
        /// within the collection.
        /// </summary>
        /// <param name="name">The name of the sheet to locate in the collection.</param>
        /// <returns>The zero-based index of the first occurrence of sheet within the entire collection, 
        /// if found; otherwise, -1.</returns>
        public int IndexOf(string name)
        {
			if (name.StartsWith("[")) // begins with External Reference ID?
			{
				var nameSplit = name.Split(new char[] { '[', ']' });
				if (nameSplit.Length >= 3 && int.TryParse(nameSplit[1], out int externalReference))
                {
					// The "[n]" prefix is dropped by length: for "[12]Data" this skips 2 + 2
					// characters and leaves "Data".
					name = name.Substring(2 + externalReference.ToString().Length); // skip "[x]"...
                }
            }
            foreach (XLSheet sheet in _worksheets)
            {
				if (string.Compare(sheet.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					return _worksheets.IndexOf(sheet);
				}
            }
            return -1;
        }

        /// <summary>
        /// Gets or sets the zero-based index of the first sheet in the collection to display on screen.
        /// </summary>
        public int FirstIndex
		{
			get { return _firstSheetIndex; }
			set
			{
				_firstSheetIndex = value;
				OnSelectionChanged();
			}
		}

        /// <summary>
        /// Gets or sets the zero-based index of the selected sheet.
        /// </summary>
        /// <remarks>This property is obsolete. Use <see cref="SelectedIndexes"/> instead.</remarks>
        [Obsolete]
		public int SelectedIndex
		{
			get { return GetSelectedIndex(); }
			set
			{
				selectedIndexes.Clear();
				selectedIndexes.Add(value);
				OnSelectionChanged();
			}
		}

        /// <summary>
        /// Gets or sets the zero-based indexes of the selected sheets.
        /// </summary>
        public IReadOnlyList<int> SelectedIndexes
        {
            get { return selectedIndexes; }
            set
            {
                selectedIndexes.Clear();
                selectedIndexes.AddRange(value);
                OnSelectionChanged();
            }
        }

        /// <summary>
        /// Gets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get.</param>
        /// <returns>The element at the specified index.</returns>
		public XLSheet this[int index]
		{
			get { return (XLSheet)_worksheets[index]; }
		}

        /// <summary>
        /// Gets an element at the specified sheet name.
        /// </summary>
        /// <param name="name">The name of the sheet to get.</param>
        /// <returns>The element at the specified sheet name</returns>
		public XLSheet this[string name]
		{
            get
            {
                int i = IndexOf(name);
                if (i < 0)
                    throw new IndexOutOfRangeException(string.Format(Messages.SheetNotFound, name));
                return (XLSheet)_worksheets[i];
            }
		}

		internal XLSheetCollection CopyToBook(C1XLBook book)
		{
			XLSheetCollection tmp = new XLSheetCollection(book);
			// Sheets are copied straight into the list, bypassing Insert, so no name or ownership
			// checks run and the selection is not clamped.
			tmp.selectedIndexes.AddRange(selectedIndexes);
			for (int i = 0; i < Count; i++)
			{
				XLSheet sheet = this[i].CloneForBook(book);
				tmp._worksheets.Add(sheet);
			}
			return tmp;
		}

		private void OnSheetRemoved(XLSheet sheet)
		{
			if (sheet == null || sheet.Book == null)
				return;
            // i only advances when nothing is removed, because removal shifts the next range into
            // position i.
            for (int i = 0; i < sheet.Book.NamedRanges.Count; )
            {
                XLNamedRange name = sheet.Book.NamedRanges[i];
				if (name.OnSheetRemoved(sheet))
				{
					sheet.Book.NamedRanges.Remove(name);
				}
				else
				{
                    i++; // continue...
				}
            }
			// Sheet removal is passed to the link manager as an insertion of -1.
			sheet.Book.linkManager.OnSheetInserted(sheet, -1);
		}

		internal int GetSelectedIndex()
		{
			if (selectedIndexes.Count > 0)
				return selectedIndexes[0];
			// With no selection the first sheet counts as selected.
			return 0;
		}

        /// <summary>
        /// Determines whether the specified sheet is selected in a tabs bar.
        /// </summary>
        /// <param name="sheet">The sheet name to test.</param>
		/// <returns><b>true</b> if shee is selected in a tabs bar; otherwise <b>false</b>.</returns>
		public bool IsSelected(XLSheet sheet)
		{
			int i = IndexOf(sheet);
			if (i >= 0)
			{
				if (selectedIndexes.Contains(i))
					return true;
				if (i == 0 && selectedIndexes.Count == 0)
					return true;
			}
			return false;
		}

        /// <summary>
        /// Selects the specified sheet.
        /// </summary>
        /// <param name="sheet">The sheet name to select.</param>
		public void AddToSelected(XLSheet sheet)
		{
			AddSelectedIndex(IndexOf(sheet));
		}

		internal void AddSelectedIndex(int sheetIndex)
		{
			if (sheetIndex >= 0)
			{
				if (!selectedIndexes.Contains(sheetIndex))
				{
					selectedIndexes.Add(sheetIndex);
					OnSelectionChanged();
				}
			}
		}

		private void OnSelectionChanged()
		{
			// FirstIndex is clamped into 0..Count-1; with no sheets it becomes -1.
			if (this._firstSheetIndex < 0)
				_firstSheetIndex = 0;
			else if (_firstSheetIndex > Count - 1)
				_firstSheetIndex = Count - 1;

			List<int> allSelected = new List<int>();
			for (int i = 0; i < selectedIndexes.Count; i++)
			{
				int sel = selectedIndexes[i];
				// Selections before the first shown sheet are moved up to it and those past the
				// end down to the last sheet; duplicates made by this are dropped, so [0, 7] with
				// FirstIndex 2 and 5 sheets becomes [2, 4].
				if (sel < _firstSheetIndex)
					sel = this._firstSheetIndex;
				else if (sel > Count - 1)
					sel = Count - 1;
				if (!allSelected.Contains(sel))
					allSelected.Add(sel);
			}
			selectedIndexes.Clear();
			selectedIndexes.AddRange(allSelected);
		}
	}
}
