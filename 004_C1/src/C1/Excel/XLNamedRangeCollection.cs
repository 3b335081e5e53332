using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
    /// <summary>
    /// Represents a collection of named ranges (a range of cells grouped together under one reference name).
    /// </summary>
    public class XLNamedRangeCollection : IEnumerable
    {
        internal C1XLBook owningBook;
        private List<XLNamedRange> _successors;

        internal XLNamedRangeCollection(C1XLBook book)
        {
            // Positions in this list are the name indices that formulas use, one-based, so any
            // change to the order must go through InvalidateNamedRangeFormulas.
            _successors = new List<XLNamedRange>();
            owningBook = book;
        }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _successors.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Gets the number of XLNamedRange objects in the collection.
        /// This value will include any built-in names, even if those are hidden.
        /// </summary>
        public int Count
        {
            get
            {
                return _successors.Count;
            }
        }
        
        /// <summary>
        /// Gets the book containing this collection of XLNamedRange objects.
        /// This value may be null if the XLNamedRangeCollection is not a part of an XLBook yet.
        /// </summary>
        public C1XLBook Book
        {
            get
            {
                return owningBook;
            }
        }

        /// <summary>
        /// Removes all XLNamedRange objects from the collection, including built-in names (even those that are hidden).
        /// </summary>
        public void Clear()
        {
            // removing all named ranges, so cells using named ranges no longer have valid expressions
            InvalidateNamedRangeFormulas(0, _successors.Count - 1);
            _successors.Clear();
        }
        
        /// <summary>
        /// Determines whether an XLNamedRange object (specified as a parameter) is in the collection.
        /// </summary>
        /// <param name="namedRange">The XLNamedRange object to locate in the XLNamedRangeCollection object collection.</param>
        /// <returns>True if namedRange is found in the collection; otherwise, false.</returns>
        public bool Contains(XLNamedRange namedRange)
        {
            return _successors.Contains(namedRange);
        }
        
        /// <summary>
        /// Determines whether an XLNamedRange object (specified by its name) is in the collection.
        /// </summary>
        /// <param name="name">A name (string) that specifies the XLNamedRange object to locate in the XLNamedRangeCollection object collection.</param>
        /// <returns>True if the name is found in the collection; otherwise, false.</returns>
        public bool Contains(string name)
        {
            return (IndexOf(name) != -1);
        }
        
        /// <summary>
        /// Searches for the specified XLNamedRange and returns the zero-based index of the first occurrence within the entire XLNamedRangeCollection.
        /// </summary>
        /// <param name="nr">The XLNamedRange object to locate in the XLNamedRangeCollection object.</param>
        /// <returns>The zero-based index of the first occurrence of value within the entire collection, if found; otherwise, –1.</returns>
        public int IndexOf(XLNamedRange nr)
        {
            return _successors.IndexOf(nr);
        }

        /// <summary>
        /// Searches for the specified XLNamedRange by its name and returns the zero-based index of the first occurrence within the entire XLNamedRangeCollection.
        /// </summary>
        /// <param name="name">The name of the XLNamedRange object to locate in the XLNamedRangeCollection object.</param>
        /// <returns>The zero-based index of the first occurrence of value within the entire collection, if found; otherwise, –1.</returns>
        public int IndexOf(string name)
        {
            for(int i = 0; i < _successors.Count; i++)
            {
                // Names are compared without regard to case; a null name argument throws.
                if(_successors[i].Name.ToUpper().Equals(name.ToUpper()))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes the first occurrence of a specific XLNamedRange object from the XLNamedRangeCollection object.
        /// Built-in names will be hidden when removed.
        /// </summary>
        /// <param name="nr">The XLNamedRange object to remove from the XLNamedRangeCollection object collection.</param>
        /// <returns>True if the XLNamedRange object is successfully removed; otherwise, false. This method also returns false if item was not found in the collection.</returns>
        public bool Remove(XLNamedRange nr)
        {
            int i = _successors.IndexOf(nr);
            if (i != -1)
            {
                RemoveAt(i);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Removes the item from the XLNamedRangeCollection collection with the specified name.
        /// Built-in names will be hidden when removed.
        /// </summary>
        /// <param name="name">A name (string) that specifies the XLNamedRange object to remove from the XLNamedRangeCollection object collection.</param>
        public void Remove(string name)
        {
            int ix = IndexOf(name);
            if (ix < 0)
                throw new IndexOutOfRangeException(string.Format("Named range '{0}' not found.", name));
            RemoveAt(ix);
        }
        
        /// <summary>
        /// Removes the named range at the specified index.  Built-in names will be hidden when removed.
        /// </summary>
        /// <param name="index">The zero-based index of the XLNamedRange object to remove.</param>
        public void RemoveAt(int index)
        {
            // Formulas must be fixed while the removed entry still holds its index, so the order
            // of these two lines matters.
            InvalidateNamedRangeFormulas(index, index);
            _successors.RemoveAt(index);
        }

        /// <summary>
        /// Inserts the named range to the end of the list
        /// </summary>
        public XLNamedRange Add(XLNamedRange namedRange)
        {
            return Insert(Count, namedRange);
        }
		
        /// <summary>
        /// Creates and inserts a new XLNamedRange object for a single cell range to the end of the list.
        /// </summary>
        /// <param name="name">A String value representing the name of the new named range to create</param>
        /// <param name="cellRange">An XLCellRange object representing the cell range being named.</param>
        /// <returns>An XLNamedRange object representing the newly added object</returns>
        public XLNamedRange Add(string name, XLCellRange cellRange)
        {
            return Add(name, new XLCellRange[] { cellRange });
        }
		
        /// <summary>
        /// Creates and inserts a new XLNamedRange object for an array of cell ranges to the end of the list.
        /// </summary>
        /// <remarks>To Excel 2003: multiple cell ranges are not supported; only the first cell range will be used</remarks>
        /// <param name="name">A String value representing the name of the new named range to create</param>
        /// <param name="cellRanges">An array of XLCellRange objects representing the cell ranges being named.</param>
        /// <returns>An XLNamedRange object representing the newly added object</returns>
        public XLNamedRange Add(string name, XLCellRange[] cellRanges)
        {
            // Invalid input returns null instead of throwing.
            if(string.IsNullOrEmpty(name) || cellRanges == null || cellRanges.Length == 0)
            {
                return null;
            }

            foreach (XLCellRange cr in cellRanges)
            {
                // A single null range, or an empty range that is not the default, rejects the
                // whole name.
                if (cr == null || (cr.IsEmpty && !cr.IsDefault))
                {
                    return null;
                }

                cr.Book = owningBook;
                // A range with no sheet set is spread across every sheet in the book.
                if (owningBook != null && cr.SheetFrom == -1 && !cr.IsDefault)
                {
                    cr.SheetFrom = 0;
                    cr.SheetTo = owningBook.Sheets.Count - 1;
                }
            }
            return Add(new XLNamedRange(owningBook, name, cellRanges));
        }
		
        internal XLNamedRange AddFromRangeStack(string name, Stack<FormulaToken> expression)
        {
            if (string.IsNullOrEmpty(name) || expression == null || expression.Count == 0)
            {
                return null;
            }
            return Add(new XLNamedRange(owningBook, name, expression));
        }

        /// <summary>
        /// Created and inserts a new XLNamedRange object for a cell range that references a single cell in a sheet in the book to the end of the list.
        /// </summary>
        /// <param name="name">A String value representing the name of the new named range to create</param>
        /// <param name="sheet">An XLSheet object representing the worksheet containing the cell range.  Must not be null.</param>
        /// <param name="rowIndex">The zero-based row index of the cell to be encompassed by the named range.</param>
        /// <param name="colIndex">The zero-based column index of the cell to be encompassed by the named range.</param>
        /// <returns>An XLNamedRange object representing the newly added object.</returns>
        public XLNamedRange Add(string name, XLSheet sheet, int rowIndex, int colIndex)
        {
            return Add(name, new XLCellRange(sheet, rowIndex, rowIndex, colIndex, colIndex, 0, 0, 0, 0));
        }

        /// <summary>
        /// Created and inserts a new XLNamedRange object for a cell range that references a single cell across a range of sheets in a book to the end of the list.
        /// </summary>
        /// <param name="name">A String value representing the name of the new named range to create</param>
        /// <param name="firstSheetIndex">The zero-based index of the first worksheet in the range.</param>
        /// <param name="lastSheetIndex">The zero-based index of the last worksheet in the range. 
        /// If the value is the same as firstSheetIndex, then the named range references a single cell within a single sheet.  If the value is different, then the named range references a single cell across a range of sheets.</param>
        /// <param name="rowIndex">The zero-based row index of the cell to be encompassed by the named range.</param>
        /// <param name="colIndex">The zero-based column index of the cell to be encompassed by the named range.</param>
        /// <returns>An XLNamedRange object representing the newly added object</returns>
        public XLNamedRange Add(string name, int firstSheetIndex, int lastSheetIndex, int rowIndex, int colIndex)
        {
            return Add(name, new XLCellRange(firstSheetIndex, lastSheetIndex, rowIndex, rowIndex, colIndex, colIndex, 0, 0, 0, 0));
        }
        
        /// <summary>
        /// Created and inserts a new XLNamedRange object for a cell range that references a single cell or a range of cells in a sheet in the book to the end of the list.
        /// </summary>
        /// <param name="name">A String value representing the name of the new named range to create</param>
        /// <param name="sheet">An XLSheet object representing the worksheet containing the cell range.</param>
        /// <param name="rowIndex">The zero-based row index of the top left cell to be encompassed by the named range.</param>
        /// <param name="colIndex">The zero-based column index of the top left cell to be encompassed by the named range.</param>
        /// <param name="rowCount">The number of rows in the cell range.</param>
        /// <param name="colCount">The number of columns in the cell range.</param>
        /// <returns>An XLNamedRange object representing the newly added object</returns>
        public XLNamedRange Add(string name, XLSheet sheet, int rowIndex, int colIndex, int rowCount, int colCount)
        {
            // rowCount and colCount become inclusive end indices; row 2 with 3 rows covers rows 2
            // to 4.
            return Add(name, new XLCellRange(sheet, rowIndex, rowIndex + rowCount - 1, colIndex, colIndex + colCount - 1, 0, 0, 0, 0));
        }	

        /// <summary>
        /// Inserts an XLNamedRange object into the collection at the specified index
        /// </summary>
        /// <param name="index">The location within the collection to insert the sheet.</param>
        /// <param name="namedRange">The XLNamedRange object to insert into the collection.</param>
        /// <returns>The XLNamedRange object that was added to the collection.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">The value of index is less than zero.-or-The value of index is greater than its number of elements.</exception>
        /// <exception cref="System.ArgumentException">The specified XLNamedRange has been inserted already into a different XLNamedRangeCollection</exception>
        public XLNamedRange Insert(int index, XLNamedRange namedRange)
        {
            // An empty range is still accepted when it is built-in, name-only or hidden; otherwise
            // null is returned.
            if (namedRange.IsEmpty && !namedRange.IsBuiltInName && !namedRange.IsNameOnly && !namedRange.IsHiddenName)
            {
                return null;
            }
            if (IsDuplicate(namedRange))
            {
                throw new ArgumentException(Messages.NamedRangeAlreadyInBook);
            }

            // The range takes this collection's book even if it was made for another one.
            namedRange._book = owningBook;
            // Inserting before the end does not renumber the name indices that existing formulas
            // hold.
            _successors.Insert(index, namedRange);
            return namedRange;
        }

        /// <summary>
        /// Gets the XLNamedRange with the specified index.  If the index is out of range, the null value is returned.
        /// </summary>
        public XLNamedRange this[int index]
        {
            get
            {
                if (index >= 0 && index < Count)
                {
                    return _successors[index];
                }
                return null;                
            }
        }

        /// <summary>
        /// Gets the XLNamedRange with the specified name.  If the name is not found in the collection, null is returned.
        /// </summary>
        /// <param name="name">A name (string) that specifies the XLNamedRange object to retrieve from the XLNamedRangeCollection object collection.</param>
        /// <returns></returns>
        public XLNamedRange this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i != -1)
                {
                    return _successors[i];
                }
                return null;                
            }
        }

        internal bool IsDuplicate(XLNamedRange namedRange)
        {
            // Only non-built-in names with a sheet index on a book are checked, and only the first
            // name that matches regardless of case.
            if(namedRange.Book != null && !namedRange.IsBuiltInName && namedRange.SheetIndex >= 0)
            {
                int i = IndexOf(namedRange.Name);
                if (i != -1)
                {
                    XLNamedRange nr = _successors[i];
                    if (nr.SheetIndex >= 0 && namedRange.SheetIndex >= 0)
                    {
                        if (nr.SheetIndex == namedRange.SheetIndex)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        internal XLNamedRangeCollection CloneFor(C1XLBook newBook)
        {
            XLNamedRangeCollection nc = new XLNamedRangeCollection(newBook);
            foreach (XLNamedRange nr in this)
            {
                // Entries are added to the list directly, skipping Insert's empty and duplicate
                // checks.
                nc._successors.Add(nr.Clone(newBook));
            }
            return nc;
        }

        internal void RemoveInvalid()
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] == null || !this[i].IsInUse)
                {
                    // The index goes back one step so the entry that moves into this slot is
                    // checked too.
                    RemoveAt(i--);
                }
            }
        }

        // Invalidate all formulas referring to the named ranges in the specified index range if keeping formulas
        private void InvalidateNamedRangeFormulas(int indexFirst, int indexLast)
        {
            // Out-of-range or reversed index pairs do nothing, and so does a collection with no
            // book.
            if (owningBook == null || indexFirst > indexLast || indexFirst < 0 || indexLast >= _successors.Count)
            {
                return;
            }

            // preserve formulas - scan all formulas in book and invalidate
            // this is an expensive operation, but should be rare - removing/inserting/renaming
            // named ranges is probably not very common
            if (owningBook.KeepFormulas)
            {
                foreach (XLSheet sheet in owningBook.Sheets)
                {
                    // collects the array formulas invalidated in this sheet
                    ReferenceScanner ex = new ReferenceScanner(sheet);
                    for (int r = 0; r < sheet.Rows.Count; r++)
                    {
                        XLRow row = sheet.Rows[r];
                        if (row.cells != null)
                        {
                            for (int c = 0; c < row.cells.Count; c++)
                            {
                                XLCell cell = row.cells[c];
                                if (cell != null && cell.FormulaRecord != null)
                                {
                                    // Check if this is a named formula
                                    // This invalidates formulas using indices of removed builtin names
                                    if (cell.FormulaRecord.IsNamedFormula)
                                    {
                                        // ex holds array formulas already invalidated in this
                                        // sheet; a named formula that uses one of them is dropped
                                        // too, so only cells after them in the scan are caught.
                                        foreach (CellFormula name in ex)
                                        {
                                            if (cell.FormulaRecord.UsesBuiltinName(name))
                                            {
                                                cell.FormulaRecord = null;
                                                break;
                                            }
                                        }
                                    }
                                    // This nulls formulas using the removed user named ranges
                                    if (cell.FormulaRecord != null)
                                    {
                                        bool isArray = cell.FormulaRecord.IsArrayFormula;
                                        Stack<FormulaToken> tokens = isArray ? cell.FormulaRecord.RPNArray : cell.FormulaRecord.RPNPreCalculated;
                                        foreach (FormulaToken token in tokens)
                                        {
                                            if (token is NameToken)
                                            {
                                                // idx is 1 based
                                                int idx = ((NameToken)token).Children - 1;
                                                if (indexFirst <= idx && indexLast >= idx)
                                                {
                                                    // remember the array formula being invalidated
                                                    if (isArray)
                                                    {
                                                        ex.Add(cell.FormulaRecord);
                                                    }
                                                    // invalidate this formula because name is missing
                                                    cell.FormulaRecord = null;
                                                    break;
                                                }
                                                // Names after the removed block move down by the
                                                // size of the block; removing 2..3 turns stored
                                                // index 6 (list 5) into 4.
                                                if (idx > indexLast)
                                                {
                                                    // fix names (indexes referring to other named ranges in this collection)
                                                    ((NameToken)token).Children -= (indexLast - indexFirst + 1);
                                                    // The cached sizes are cleared because a changed
                                                    // token has to be measured again.
                                                    cell.FormulaRecord.CalcSize = cell.FormulaRecord.TextSize = null;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void ResetCachesForSheet(XLSheet sheet, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                // Every entry is checked against its own book, so an entry with no book throws
                // here.
                if (this[i].Book.Sheets.Contains(sheet))
                {
                    this[i].m_cells = null;
                }
            }
        }

        internal void ShiftRangesOnInsert(XLSheet sheet, int index, int count)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Book.Sheets.Contains(sheet))
                {
                    foreach (XLCellRange cr in this[i].CellRanges)
                    {
                        cr.ShiftRows(sheet, index, count);
                    }
                    this[i].m_cells = null;
                }
            }
        }

        internal void ShiftRangesOnDelete(XLSheet sheet, int index, int count)
        {
            for (int i = 0; i < Count; i++)
            {
                // On delete, columns are shifted, while on insert rows are shifted.
                if (this[i].Book.Sheets.Contains(sheet))
                {
                    foreach (XLCellRange cr in this[i].CellRanges)
                    {
                        cr.ShiftColumns(sheet, index, count);
                    }
                    this[i].m_cells = null;
                }
            }
        }
	}
}
