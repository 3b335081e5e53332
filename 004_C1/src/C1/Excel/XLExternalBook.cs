using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace C1.Excel
{
    /// <summary>
    /// A collection of <see cref="XLExternalBook"/> objects which represent external workbooks.
    /// </summary>
    public class XLExternalBookCollection : System.Collections.IEnumerable
    {
        private C1XLBook _book;
        private readonly List<XLExternalBook> _exbooks;

        /// <summary>
        /// The collection starts empty and keeps the parent book so clones can be rebound to
        /// another book.
        /// </summary>
        internal XLExternalBookCollection(C1XLBook book)
        {
            _book = book;
            _exbooks = new List<XLExternalBook>();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _exbooks.GetEnumerator();
        }

        /// <summary>
        /// The parent XLSX book.
        /// </summary>
        public C1XLBook Book
        {
            get { return _book; }
        }

        /// <summary>
        /// The number of external books in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _exbooks.Count;
            }
        }

        /// <summary>
        /// Adds an external book
        /// </summary>
        /// <param name="exBook">External workbook.</param>
        /// <returns>The external book.</returns>
        public XLExternalBook Add(XLExternalBook exBook)
        {
            // Appending goes through Insert, so a file name already present returns the existing
            // book instead of adding a second one.
            return this.Insert(this.Count, exBook);
        }

        /// <summary>
        /// Inserts the specified external content into a given location in the external content collection.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="fileName">File name of the external book.</param>
        /// <returns>The external book.</returns>
        public XLExternalBook Insert(int index, string fileName)
        {
            return Insert(index, new XLExternalBook(fileName));
        }

        /// <summary>
        /// Returns whether the collection contains an external book.
        /// </summary>
        /// <param name="exBook">External book.</param>
        /// <returns>True if the collection contains the book.</returns>
        public bool Contains(XLExternalBook exBook)
        {
            return _exbooks.Contains(exBook);
        }

        /// <summary>
        /// Returns whether the collection contains an external book with the given file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>True if the collection contains a book with the given fileName.</returns>
        public bool Contains(string fileName)
        {
            return this.IndexOf(fileName) > -1;
        }

        /// <summary>
        /// Gets the index of the specified external book.
        /// </summary>
        /// <param name="sheet">External book.</param>
        /// <returns>Index.</returns>
        public int IndexOf(XLExternalBook sheet)
        {
            return _exbooks.IndexOf(sheet);
        }

        /// <summary>
        /// Remove an external book from the <see cref="XLExternalBookCollection"/>. 
        /// </summary>
        /// <param name="exBook">External book.</param>
        public void Remove(XLExternalBook exBook)
        {
            // Removal is checked before the list changes; the check has no body, so removal always
            // proceeds.
            CheckIfCanAddOrRemove(exBook);
            _exbooks.Remove(exBook);
        }

        /// <summary>
        /// Remove an external book from the <see cref="XLExternalBookCollection"/>. 
        /// </summary>
        /// <param name="index">Index.</param>
        public void RemoveAt(int index)
        {
            CheckIfCanAddOrRemove(_exbooks[index]);
            _exbooks.RemoveAt(index);
        }

        /// <summary>
        /// Remove all external books from the <see cref="XLExternalBookCollection"/>.
        /// </summary>
        public void Clear()
        {
            // Every book is checked before any is cleared, so a failing check would leave the
            // whole list untouched.
            foreach (var exBook in _exbooks)
                CheckIfCanAddOrRemove(exBook);
            
            _exbooks.Clear();
        }

        /// <summary>
        /// Adds an external book.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>The external book.</returns>
        public XLExternalBook Add(string fileName)
        {
            return Add(new XLExternalBook(fileName));
        }

        /// <summary>
        /// Remove an external book from the <see cref="XLExternalBookCollection"/>.
        /// </summary>
        /// <param name="fileName"></param>
        public void Remove(string fileName)
        {
            int index = IndexOf(fileName);
            // A missing file name throws rather than being ignored, unlike List.Remove.
            if (index < 0)
            {
                throw new IndexOutOfRangeException();
            }
            RemoveAt(index);
        }

        /// <summary>
        /// Inserts the specified external content into a given location in the external content collection.
        /// </summary>
        /// <param name="exBook">External book.</param>
        /// <param name="index">Index.</param>
        /// <returns>The external book.</returns>
        public XLExternalBook Insert(int index, XLExternalBook exBook)
        {
            // Books are unique by file name, compared case-insensitively. On a duplicate the
            // existing instance is returned, the passed object is not stored, and the index is
            // ignored.
            int exBookIndex = IndexOf(exBook.FileName);
            if (exBookIndex != -1)
            {
                return _exbooks[exBookIndex];
            }
            _exbooks.Insert(index, exBook);

            return exBook;
        }

        /// <summary>
        /// Gets the index of the external book with the given file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Index, or -1 if there is no such book.</returns>
        public int IndexOf(string fileName)
        {
            foreach (var exBook in _exbooks)
            {
                // The culture-invariant, case-insensitive comparison treats "Data.xls" and
                // "DATA.XLS" as the same book.
                if (string.Compare(exBook.FileName, fileName, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // This second IndexOf search is by reference and finds the same item the loop
                    // has just matched.
                    return _exbooks.IndexOf(exBook);
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the external book at the specified index location in the <see cref="XLExternalBookCollection"/> collection.
        /// </summary>
        /// <param name="index">Index.</param>
        public XLExternalBook this[int index]
        {
            get
            {
                return _exbooks[index];
            }
        }

        /// <summary>
        /// Gets the <see cref="XLExternalBook"/> with the specified file name in the <see cref="XLExternalBookCollection"/> collection.
        /// </summary>
        /// <param name="fileName"></param>
        public XLExternalBook this[string fileName]
        {
            get
            {
                int index = IndexOf(fileName);
                if (index < 0)
                {
                    throw new IndexOutOfRangeException();
                }
                return _exbooks[index];
            }
        }

        internal XLExternalBookCollection CloneForBook(C1XLBook book)
        {
            // Each book is deep-cloned, so editing sheets or cached items in the copy never
            // affects this collection.
            XLExternalBookCollection res = new XLExternalBookCollection(book);
            for (int i = 0; i < Count; i++)
            {
                XLExternalBook exBook = this[i].Clone();
                res._exbooks.Add(exBook);
            }
            return res;
        }


       
        private void CheckIfCanAddOrRemove(XLExternalBook externalBook)
        {

        }

    }

    /// <summary>
    /// External book class.
    /// </summary>
    public class XLExternalBook
    {
        private string _fileName;
        private List<XLExternalSheet> _sheets;

        /// <summary>
        /// Cretes an external book.
        /// </summary>
        public XLExternalBook(string fileName)
        {
            Sheets = new List<XLExternalSheet>();
            FileName = fileName;
        }

        /// <summary>
        /// File name of the external book, a filename or a path to a document.
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            private set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// External sheets in the external book.
        /// </summary>
        public List<XLExternalSheet> Sheets
        {
            get
            {
                return _sheets;
            }
            private set
            {
                _sheets = value;
            }
        }

        /// <summary>
        /// Read sheets of the external book to the external book object using the book name and path.
        /// </summary>
        public int ReadSheets(string path = null)
        {
            // With a path, the file name is resolved against that path's directory, so a file path
            // is expected rather than a folder. Without one, FileName is used as it stands.
            string name = string.IsNullOrWhiteSpace(path) ? FileName : Path.Combine(Path.GetDirectoryName(path), FileName);
            // A missing file is not an error; the current sheet count is returned unchanged.
            if (File.Exists(name))
            {
                using (var book = new C1XLBook())
                {
                    book.Load(name, false);
                    foreach (XLSheet sheet in book.Sheets)
                    {
                        // Sheets are appended and never replaced, so a second call duplicates the
                        // sheet names.
                        Sheets.Add(new XLExternalSheet(sheet.Name));
                    }
                }
            }
            return Sheets.Count;
        }

        internal void WriteTo(BiffWriter bw)
        {
            byte bIsGlobal = 0;
            string raw = FileName.Replace("\\", "\u0003").Trim();
            int bookNameLen = raw.Length + 1;
            // A file under the executing assembly's directory is stored relative to it, with type
            // byte 6.
            string baseDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).Replace("\\", "\u0003");

            if (raw.StartsWith("http://") || raw.StartsWith("https://"))
            {
                // URLs get type 5 and one more length unit for the explicit length written after
                // the type byte.
                bookNameLen += 1;
                bIsGlobal = 5;
            }
            else if (raw.StartsWith(baseDir))
            {
                raw = raw.Substring(baseDir.Length);
                bookNameLen = raw.Length + 2;
                bIsGlobal = 6;

            }
            else if (raw.Contains("\u0003Custom Office Templates\u0003"))
            {
                int i = raw.IndexOf("\u0003Custom Office Templates\u0003");
                raw = raw.Substring(i + 24);
                bookNameLen = raw.Length + 2;
                bIsGlobal = 8;
            }
            else if (bookNameLen > 3 && raw[0] == '\u0003' && raw[1] == '\u0003')
            {
                // A leading double separator, as in a network path, becomes "@" followed by the
                // rest, with type 1.
                raw = "@" + raw.Substring(2);
                bIsGlobal = 1;
            }
            else if (raw.IndexOf(":\u0003") == 1 && char.IsLetter(raw, 0))
            {
                // A drive path such as "C:\x" becomes "C" followed by "x": the colon and separator
                // are dropped, which shortens the name by one.
                raw = raw[0] + raw.Substring(3);
                bookNameLen--;
                bIsGlobal = 1;
            }
            else if (bookNameLen > 2 && raw[0] == '\u0003')
            {
                // A rooted path without a drive loses its first separator and takes type 2. The
                // length stays the same because the type byte fills that slot.
                raw = raw.Substring(1);
                bIsGlobal = 2;
            }
            else if (raw.StartsWith("..\u0003"))
            {
                // A "..\" prefix becomes type 4, which replaces the three characters with one byte
                // and so shortens the length by 2.
                raw = raw.Substring(3);
                bookNameLen -= 2;
                bIsGlobal = 4;
            }

            bw.BeginRecord(BiffRecordType.XTI_EXTERNAL);
            // Sheet count comes first, then the encoded book name, then one string for each sheet.
            bw.WriteInt16((short)Sheets.Count);

            // Any non-ASCII character switches the whole name to 16-bit characters. The padding
            // zero bytes below widen the prefix and type bytes to match.
            bool isMultyByte = Encoding.UTF8.GetBytes(raw).Length > raw.Length;

            bw.WriteUInt16((ushort)bookNameLen);
            bw.WriteByte((byte)(isMultyByte ? 1 : 0));
            bw.WriteByte(1);

            if (isMultyByte)
            {
                bw.WriteByte(0);
            }
            if (bIsGlobal != 0)
            {
                bw.WriteByte(bIsGlobal);
                if (isMultyByte)
                {
                    bw.WriteByte(0);
                }

                if (bIsGlobal == 5)
                {
                    if (isMultyByte)
                    {
                        bw.WriteUInt16((ushort)raw.Length);
                    }
                    else bw.WriteByte((byte)(raw.Length));
                }
            }
            bw.WriteChars(raw, isMultyByte);

            for (int i = 0; i < Sheets.Count; i++)
            {
                bw.WriteString(Sheets[i].SheetName);
            }

            bw.EndRecord();

            for (int i = 0; i < Sheets.Count; i++)
            {
                XLExternalSheet sheet = Sheets[i];
                // Sheets without cached items get no XCT/CRT records, but their index still counts
                // in the XCT sheet index.
                if (sheet.Items.Count == 0) continue;

                bw.BeginRecord(BiffRecordType.XCT);
                bw.WriteInt16((short)sheet.Items.Count);
                bw.WriteInt16((short)i);
                bw.EndRecord();

                for (int j = 0; j < sheet.Items.Count; j++)
                {
                    var cell = sheet.Items[j];

                    bw.BeginRecord(BiffRecordType.CRT);
                    // Columns are truncated to one byte and rows to 16 bits, so values beyond
                    // those ranges wrap.
                    bw.WriteByte((byte)cell.ColumnFirst);
                    bw.WriteByte((byte)cell.ColumnLast);
                    bw.WriteUInt16((ushort)cell.Row);
                    object val = cell.Value;
                    // Numbers are stored as a type byte of 1 followed by an 8-byte double; long
                    // values can lose precision.
                    if (val is double || val is float || val is long || val is int)
                    {
                        bw.WriteByte(1);
                        bw.WriteDouble(Convert.ToDouble(val));
                    }
                    else if (val is string || val is StringBuilder || val is Enum || val is char)
                    {
                        bw.WriteByte(2);
                        bw.WriteString(val.ToString());
                    }
                    else if (val is bool)
                    {
                        bool b = (bool)val;
                        // Booleans and errors are padded with zeros to the same 8-byte payload as
                        // a double.
                        bw.WriteByte(4);
                        bw.WriteByte((byte)(b ? 1 : 0));
                        bw.WriteUInt32(0);
                        bw.WriteUInt16(0);
                        bw.WriteByte(0);
                    }
                    else if (val is Exception)
                    {
                        bw.WriteByte(0x10);
                        bw.WriteByte(XLCell.ErrorToCode((Exception)val));
                        bw.WriteUInt32(0);
                        bw.WriteUInt16(0);
                        bw.WriteByte(0);
                    }
                    
                    // A value of any other type, including null, writes a record with no value
                    // field.
                    bw.EndRecord();
                }
            }
        }

        internal XLExternalBook Clone()
        {
            // The clone gets its own sheet list, so adding sheets to the copy leaves the source
            // unchanged.
            XLExternalBook res = (XLExternalBook)MemberwiseClone();
            res.Sheets = new List<XLExternalSheet>();
            for (int j = 0; j < Sheets.Count; j++)
            {
                res.Sheets.Add(Sheets[j].Clone());
            }
            return res;
        }
    }

    ///<summary>
    /// External book sheet object.
    /// </summary>
    public class XLExternalSheet
    {
        private string _sheetName;
        private List<XLExternalData> _items;

        /// <summary>
        /// Creates an external sheet.
        /// </summary>
        /// <param name="sheetName"></param>
        public XLExternalSheet(string sheetName)
        {
            Items = new List<XLExternalData>();
            SheetName = sheetName;
        }

        /// <summary>
        /// Name of the sheet.
        /// </summary>
        public string SheetName
        {
            get
            {
                return _sheetName;
            }
            private set
            {
                _sheetName = value;
            }
        }

        /// <summary>
        /// External data items of the sheet.
        /// </summary>
        public List<XLExternalData> Items
        {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
            }
        }

        internal XLExternalSheet Clone()
        {
            XLExternalSheet res = (XLExternalSheet)MemberwiseClone();
            // The items list is copied; XLExternalData is a struct, so items are copied by value.
            res.Items = new List<XLExternalData>();
            for (var i = 0; i < Items.Count; i++)
            {
                res.Items.Add(Items[i].Clone());
            }
            return res;
        }
    }

    /// <summary>
    /// Description of an external book data object.
    /// </summary>
    public struct XLExternalData
    {
        private int _row;
        private int _colFirst;
        private int _colLast;
        private object _value;

        /// <summary>
        /// Creates an external data item.
        /// </summary>
        public XLExternalData(int colFirst, int colLast, int row, object value)
        {
            ColumnFirst = colFirst;
            ColumnLast = colLast;
            Row = row;
            Value = value;
        }
        /// <summary>
        /// First column of the external data.
        /// </summary>
        public int ColumnFirst
        {
            get { return _colFirst; }
            private set { _colFirst = value; }
        }

        /// <summary>
        /// Last column of the external data.
        /// </summary>
        public int ColumnLast
        {
            get { return _colLast; }
            private set { _colLast = value; }
        }

        /// <summary>
        /// Row of the external data.
        /// </summary>
        public int Row
        {
            get { return _row; }
            private set { _row = value; }
        }

        /// <summary>
        /// Value of the external data.
        /// </summary>
        public object Value
        {
            get { return _value; }
            private set { _value = value; }
        }

        internal XLExternalData Clone()
        {
            return ((XLExternalData)(MemberwiseClone()));
        }
    }
}
