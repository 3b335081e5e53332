using GrapeCity.Documents.Imaging;
using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
    /// <summary>
    ///  Provides methods for working with cell - the smallest element of a spreadsheet.
    /// </summary>
    public class XLCell : ICloneable
    {
        private static DateTime PRE_LEAP_YEAR_DATE = new DateTime(1900, 3, 1);

        /// <summary>
        /// Creates a copy of the <see cref="XLCell"/> instance.
        /// </summary>
        /// <returns>An <see cref="XLCell"/> that copies the <see cref="C1XLBook"/>'s instance<c>Value</c> and <c>Style</c>.</returns>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a copy of the <see cref="XLCell"/> instance.
        /// </summary>
        /// <returns>The instance of <see cref="XLCell"/> that copies the <see cref="C1XLBook"/>'s instance <c>Value</c> and <c>Style</c> returned by ICLoneable implementation.</returns>
        public XLCell Clone() {
            return this.CopyToSheet(null);
        }

        internal XLCell CopyToSheet(XLSheet sheet)
        {
            // The memberwise copy shares the value, so cloneable values and the style are copied
            // separately below.
            XLCell clone = (XLCell)this.MemberwiseClone();
            if (this.value is ICloneable)
            {
                clone.value = ((ICloneable)this.value).Clone();
            }
            if (this.style != null)
            {
                clone.Style = this.style.CloneForBook(sheet != null ? sheet.Book : null);
            }
            // The formula is copied only when a target sheet with a workbook exists. A plain Clone
            // therefore drops the formula and keeps the cached value.
            clone.FormulaRecord = null;
            if (this.FormulaRecord != null && sheet != null && sheet.Workbook != null)
            {
                clone.FormulaRecord = this.FormulaRecord.Clone(sheet);
                var book = sheet.Book;
                if (book != null && !book.linkManager.Contains(this.FormulaRecord))
                {
                    book.linkManager.Add(clone.FormulaRecord);
                }
            }
            return clone;
        }

        /// <summary>
        /// Gets or sets the value of the cell.
        /// </summary>
        /// <remarks>
        /// Cell data can be one of the following: <BR/> <LI/>A string starting with an equal (=) sign will be interpreted as a formula.<LI/>Numeric value.<LI/>Text as string.<LI/>Boolean value.<LI/>Hyperlink as string.<LI/>Object implementing the GrapeCity.Documents.Drawing.IImageFactory interface. Typically this is an instance of GrapeCity.Documents.Drawing.Image or GrapeCity.Documents.Imaging.GcBitmap.<LI/>Nothing for empty cells.
        /// </remarks>
        public object Value
        {
            get
            {
                LinkedCellData data = this.value as LinkedCellData;
                if (data == null)
                {
                    return this.value;
                }
                else
                {
                    return data.Value;
                }
            }
            set
            {
                LinkedCellData data = this.value as LinkedCellData;
                if (data != null)
                {
                    // When a formula holds the value, any array formula it belongs to is cleared
                    // before the value is replaced.
                    if (this.value is CellFormula)
                    {
                        this.ClearArrayFormula(this.FormulaRecord);
                    }
                    data.Value = value;
                }
                else
                {
                    this.value = value;
                }
            }
        }

        /// <summary>
        /// Gets or set the cells style.
        /// </summary>
        public XLStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        /// <summary>
        /// Gets or sets the cell hyperlink.
        /// </summary>
        /// <remarks>Getter will return a null string if a cell is without hyperlink.
        /// Setter will remove a hyperlink from a cell if value passed in null or an empty string.
        /// </remarks>
        public string Hyperlink
        {
            get
            {
                LinkedCellData data = this.value as LinkedCellData;
                if (data == null)
                {
                    return null;
                }
                return data.Name;
            }
            set
            {
                LinkedCellData data = this.value as LinkedCellData;
                if (data != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        // remove hyperlink
                        this.value = data.Value;
                    }
                    else
                    {
                        data.Name = value;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Adding a hyperlink wraps the current value. An empty cell takes the link
                        // text as its value.
                        this.value = new CustomProperty
                        {
                            Name = value,
                            Value = this.value != null ? this.value : value
                        };
                    }
                }
            }
        }

        /// <summary>
        ///   Gets or sets the cell formula.
        /// </summary>
        /// <remarks>
        ///   In some cases the returned formula may not be compatible with
        ///   Excel, including:
        ///   - When the formula uses an undocumented function.
        ///   - When the formula references a name defined using a macro.
        /// 
        ///   If <see cref="C1XLBook.KeepFormulas"/> is disabled only the
        ///   calculated cell result will be available.
        /// </remarks>
        public string Formula {
          get {
            if( this.FormulaRecord == null ) {
              return string.Empty;
            }
            else {
              return this.FormulaRecord.Formula;
            }
          }
          set {
            ClearArrayFormula(this.FormulaRecord);
            // Leading '=' characters and spaces are stripped, and blank text removes the formula.
            string text = (value ?? string.Empty).TrimStart(new char[] { '=', ' ' });
            this.FormulaRecord = ((string.IsNullOrEmpty(text)) ? null : new CellFormula(text));
          }
        }

        internal CellFormula FormulaRecord {
          get {
            var formula = this.value as CellFormula;
            return (formula != null) ? formula : null;
          }
          set {
            if (value == null) {
              // When the formula is discarded keep the current value.
              this.value = this.Value;
            }
            else {
              // The new formula takes over the current value as its cached result before it
              // replaces the stored value.
              value.Value = this.Value;
              this.value = value;
            }
          }
        }

        private void ClearArrayFormula(CellFormula formula)
        {
          if( formula != null && formula.SharedIndex >= 0 ) {
            // Clear array: Mark other cells within this array as unused by
            // setting FormulaRecord to null.
            if( formula.Range != null ) {
              CellReference[] bounds = formula.Range.Cells;
              // Walks every cell of the array range and detaches the formula from all cells except
              // this one. Each detached cell keeps its current value.
              for( int i = bounds[0].Row; i <= bounds[1].Row; i++ ) {
                for( int j = bounds[0].Column; j <= bounds[1].Column; j++ ) {
                  XLCell other = formula.Sheet[i, j];
                  if( other != null && other != this ) {
                    other.FormulaRecord = null;
                  }
                }
              }
            }
            // Remove array formula from the sheet's array formula collection.
            formula.Sheet.FormatWriter.Remove(formula);
          }
        }

        /// <summary>
        /// Sets cells value and style.
        /// </summary>
        /// <param name="value">The value of a cell.</param>
        /// <param name="style">This <see cref="XLStyle"/> object</param>
        /// <remarks>
        /// Cell data can be one of the following: <BR/> <LI/>Numeric value.<LI/>Text as string.<LI/>Boolean value.<LI/>Hyperlink as string.<LI/>Object implementing the Nevron.Graphics.IImageFactory interface. Typically this is an instance of GrapeCity.Documents.Drawing.Image or GrapeCity.Documents.Imaging.GcBitmap.<LI/>Nothing for empty cells.
        /// </remarks>
        public void SetValue(object value, XLStyle style)
        {
            // A leading apostrophe marks text. It is removed from the value and recorded as
            // QuotePrefix on the style, which is changed in place.
            if (style != null && value != null && value.ToString().StartsWith("'"))
            {
                // This is required to set text format to be sure that data will remain in text format
                value = value.ToString().Substring(1);
                style.QuotePrefix = true;
            }
            this.Value = value;
            this.Style = style;
        }

        /// <summary>
        /// Gets the formatted value of the cell.
        /// </summary>
        /// <value>The string representation of the cell value.</value>
        /// <remarks>Cell data can be one of the following: <BR/> <LI/>Numeric value.<LI/>Text as string.<LI/>Boolean value.<LI/>Formula with its recent value.<LI/>Nothing for empty cells.<LI/>Hyperlink as string.<LI/>Object implementing the Nevron.Graphics.IImageFactory interface. Typically this is an instance of GrapeCity.Documents.Drawing.Image or GrapeCity.Documents.Imaging.GcBitmap.</remarks>
        public string Text
        {
            get
            {
                object value = this.Value;
                // Text-like values go through GetFlatValue so that RTF strings become plain text.
                if (value is string || value is System.Text.StringBuilder || value is System.Enum || value is char)
                {
                    return this.GetFlatValue();
                }
                else if (value is Exception)
                {
                    return ((Exception)value).Message;
                }
                else if (value == null)
                {
                    return string.Empty;
                }
                else if (value is DateTime)
                {
                    return ((DateTime)value).ToShortDateString();
                }
                else if (value is float || value is decimal || value is double)
                {
                    //return convert data to string considering all significant digits
                    return Convert.ToDouble(value).ToString("G15");
                }
                else if (
                        value is int ||
                        value is long ||
                        value is short ||
                        value is sbyte ||
                        value is bool ||
                        value is uint ||
                        value is ulong ||
                        value is ushort ||
                        value is byte
                    )
                {
                    // Integers and booleans are formatted through double, so true shows as "1".
                    return Convert.ToDouble(value).ToString();
                }
                return string.Empty;
            }
        }

        internal string DisplayText
        {
            get
            {
                return this.GetFlatValue(true);
            }
        }

        internal void SetRawValue(object rawValue)
        {
            this.value = rawValue;
        }

        private string GetFlatValue(bool richText = false)
        {
            object value = this.Value;
            if (value is string || value is System.Text.StringBuilder || value is System.Enum || value is char)
            {
                string text = value != null ? value.ToString() : string.Empty;
                // Strings that start with the RTF header are converted. The rich form is kept only
                // when it contains font runs.
                if (text.StartsWith("{\\rtf")) // That's a flag of RTF data.
                {
                    RtfConverter converter = new RtfConverter(new C1XLBook());
                    converter.Rtf = text;
                    if (richText)
                    {
                        return converter.FontIndexByOffset.Count > 0 ? converter.Rtf : text;
                    }
                    else
                    {
                        return converter.PlainText;
                    }
                }
                else
                {
                    return text;
                }
            }
            return this.Text;
        }

        internal static void ReadCellRecord(XLSheet sheet, BiffReader reader)
        {
            switch (reader.RecordType)
            {
                case BiffRecordType.q:
                case BiffRecordType.v:
                case BiffRecordType.z:
                case BiffRecordType.r:
                case BiffRecordType.s:
                case BiffRecordType.ab:
                case BiffRecordType.aa:
                    XLCell.ReadCell(sheet, reader);
                    break;
                case BiffRecordType.t:
                case BiffRecordType.u:
                    XLCell.ReadMultipleCells(sheet, reader);
                    break;
            }
        }

        internal static int WriteRowBlock(XLSheet sheet, BiffWriter writer, int row, int column)
        {
            // A run of at least two blank cells becomes one MULBLANK-style record. Otherwise, a
            // run of at least two RK integers becomes one record. A single cell falls back to
            // WriteCell. The return value is the number of columns used up.
            int greatest = XLCell.CountBlankCells(sheet, row, column);
            if (greatest > 1)
            {
                writer.BeginRecord(BiffRecordType.u);
                writer.WriteInt16((short)row);
                writer.WriteInt16((short)column);
                for (int offset = 0; offset < greatest; offset++)
                {
                    XLCell cell = sheet.GetCell(row, column + offset);
                    // The style index falls back from the cell to the row and then to the column,
                    // and the first non-zero index is used.
                    int styleIndex = cell != null ? sheet.Book.RegisterStyle(cell.Style) : 0;
                    if (styleIndex == 0)
                    {
                        styleIndex = sheet.Book.RegisterStyle(sheet.Rows[row].Style);
                    }
                    if (styleIndex == 0)
                    {
                        styleIndex = sheet.Book.RegisterStyle(sheet.Columns[column + offset].Style);
                    }
                    writer.WriteUInt16((ushort)styleIndex);
                }
                writer.WriteInt16((short)(column + greatest - 1));
                writer.EndRecord();

                return greatest;
            }
            else
            {
                int rkCount = XLCell.CountRkCells(sheet, row, column);
                if (rkCount > 1)
                {
                    writer.BeginRecord(BiffRecordType.t);
                    writer.WriteInt16((short)row);
                    writer.WriteInt16((short)column);
                    for (int offset = 0; offset < rkCount; offset++)
                    {
                        XLCell cell = sheet.GetCell(row, column + offset);

                        // Look up xf index             
                        int styleIndex = cell != null ? sheet.Book.RegisterStyle(cell.Style) : 0;
                        if (styleIndex == 0)
                        {
                            styleIndex = sheet.Book.RegisterStyle(sheet.Rows[row].Style);
                        }
                        if (styleIndex == 0)
                        {
                            styleIndex = sheet.Book.RegisterStyle(sheet.Columns[column + offset].Style);
                        }

                        // Each entry holds the style index followed by the RK value.
                        writer.WriteUInt16((ushort)styleIndex);
                        // Builds a 30-bit integer RK value: the number is shifted left by two and
                        // bit 1 is set to mark it as an integer. Example: 5 becomes (5 << 2) | 2 =
                        // 22. Only integers that pass IsRkInteger reach this line.
                        int rk = (Convert.ToInt32(Convert.ToDouble(cell.Value)) << 2) | 2;
                        writer.WriteInt32(rk);
                    }

                    writer.WriteInt16((short)(column + rkCount - 1));
                    writer.EndRecord();
                    return rkCount;
                }
                else
                {
                    XLCell.WriteCell(sheet, writer, row, column);
                    return 1;
                }
            }
        }

        private static int CountBlankCells(XLSheet sheet, int row, int column)
        {
          int offset;
          for( offset = column; offset < sheet.Columns.Count; offset++ ) {
            XLCell cell = sheet.GetCell(row, offset);
            if( cell != null && cell.value != null ) {
              break;
            }
          }
          return offset - column;
        }

        private static int CountRkCells(XLSheet sheet, int row, int column)
        {
            int offset = column;
            for (; offset < sheet.Columns.Count; offset++)
            {
                XLCell cell = sheet.GetCell(row, offset);
                // A cell with a hyperlink ends the run, because only WriteCell emits the hyperlink
                // record.
                if (cell == null || !cell.IsRkValue || cell.Hyperlink != null)
                {
                    break;
                }
            }
            return offset - column;
        }

        private bool IsRkValue
        {
            get
            {
                if (this.FormulaRecord != null)
                {
                    return false;
                }
                object value = this.Value;
                return (value is byte || value is sbyte || value is short || value is ushort ||
                    value is int || value is uint || value is long || value is ulong || value is float || value is double ||
                    value is decimal) && XLCell.IsRkInteger(Convert.ToDouble(value));
            }
        }
        private static bool IsRkInteger(double number)
        {
            // Round-trips the number through the RK integer encoding. The test fails for fractions
            // and for values outside the 30-bit range, where the shift drops high bits. Example:
            // 3.5 truncates to 3, which gives 14 and then 3, so 3 != 3.5 and the test is false.
            int test = (((int)number << 2) | 2);
            return number == (test >> 2);
        }

        private static void WriteCell(XLSheet sheet, BiffWriter writer, int row, int column)
        {
            XLRow rowData = sheet.Rows[row];
            if (rowData.cells == null || column >= rowData.cells.Count)
            {
                return;
            }
            XLCell cell = rowData.cells[column];
            if (cell == null)
            {
                return;
            }

            if (cell.Hyperlink != null && cell.Hyperlink.Length > 0)
            {
                // Look ahead on the current row to get the number of columns which
                // share this hyperlink.
                int viewedColumns = 1;
                // The hyperlink is written once, as a rectangle. Neighbours with the same link are
                // cleared while they are counted, so they do not emit their own records later.
                for (int progress = column + 1; progress < sheet.Columns.Count; progress++)
                {
                    if (!cell.Hyperlink.Equals(sheet[row, progress].Hyperlink))
                    {
                        break;
                    }
                    sheet[row, progress].Hyperlink = null;
                    viewedColumns++;
                }
                // Look ahead on the consecutive rows to get the number of columns
                // which share this hyperlink.
                int viewedRows = 1;
                for (int progress = row + 1; progress < sheet.Rows.Count; progress++)
                {
                    bool flag = true;
                    int count = 0;
                    for (int progress2 = column; progress2 < column + viewedColumns; progress2++)
                    {
                        if(cell.Hyperlink.Equals(sheet[progress, progress2].Hyperlink))
                        {
                            count++;
                        }
                    }

                    // A row joins the rectangle only if every column in the span matched. The
                    // cells of a partial row keep their links.
                    flag = count == viewedColumns ? true : false;

                    if (!flag)
                    {
                        break;
                    }
                    for (int progress2 = column; progress2 < column + viewedColumns; progress2++)
                    {
                        sheet[progress, progress2].Hyperlink = null;
                    }
                    viewedRows++;
                }
                HyperlinkData link = new HyperlinkData(row, column, viewedRows, viewedColumns, cell.Hyperlink);
                writer.BeginRecord(BiffRecordType.af);
                link.Write(writer);
                writer.EndRecord();
            }

            var value = cell.Value;
            // A cell with no storable data, no style and no formula gets no record at all. Images
            // and shapes count as having no data.
            if ((value == null || value == DBNull.Value || value.Equals(string.Empty) || value is GrapeCity.Documents.Drawing.Image || value is GcBitmap || value is XLShape) &&
              cell.Style == null && cell.FormulaRecord == null)
            {
                // no data/style
                return;
            }

            int styleIndex = sheet.Book.RegisterStyle(cell.Style);
            if (styleIndex == 0)
            {
                styleIndex = sheet.Book.RegisterStyle(sheet.Rows[row].Style);
            }
            if (styleIndex == 0)
            {
                styleIndex = sheet.Book.RegisterStyle(sheet.Columns[column].Style);
            }

            if (cell.FormulaRecord != null)
            {
                if (cell.FormulaRecord.Sheet == null)
                {
                    cell.FormulaRecord.Sheet = sheet;
                }
                if (!cell.FormulaRecord.IsParsed)
                {
                    try
                    {
                        // Assigning the formula text back to itself forces it to be parsed again
                        // against the sheet. If parsing fails, the formula is dropped from the
                        // cell and the exception is passed on to the caller.
                        cell.FormulaRecord.Formula = cell.FormulaRecord.Formula;
                    }
                    catch (Exception)
                    {
                        cell.FormulaRecord = null;
                        throw;
                    }
                }
                byte[] tokens = cell.FormulaRecord.Bytes;
                if (tokens != null)
                {
                    writer.BeginRecord(BiffRecordType.v);
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);

                    // The formula result is packed into 8 bytes. Strings, booleans, errors and
                    // empty results use a type byte and end in 0xFFFF, while numbers and dates
                    // fill all 8 bytes with a double.
                    string stringResult = null;
                    switch (value)
                    {
                        case string _:
                        case System.Text.StringBuilder _:
                        case Enum _:
                        case char _:
                            stringResult = value.ToString();
                            writer.WriteByte(0);
                            writer.WriteByte(0);
                            writer.WriteInt32(0);
                            writer.WriteUInt16(0xFfff);
                            break;
                        case bool bl:
                            writer.WriteByte(1);
                            writer.WriteByte(0);
                            writer.WriteByte((byte)(bl ? 1 : 0));
                            writer.WriteInt16(0);
                            writer.WriteByte(0);
                            writer.WriteUInt16(0xFfff);
                            break;
                        case Exception ex:
                            value = (byte)XLCell.ErrorToCode(ex);
                            writer.WriteByte(2);
                            writer.WriteByte(0);
                            writer.WriteByte((byte)value);
                            writer.WriteInt16(0);
                            writer.WriteByte(0);
                            writer.WriteUInt16(0xFfff);

                            break;
                        default:
                            if (value == null)
                            {
                                writer.WriteByte(3);
                                writer.WriteByte(0);
                                writer.WriteInt32(0);
                                writer.WriteUInt16(0xFfff);
                            }
                            else if (value is DateTime dt)
                            {
                                double serialized = XLCell.ToOADateValue(dt);
                                writer.WriteDouble(serialized);
                            }
                            else
                            {
                                writer.WriteDouble(Convert.ToDouble(value));
                            }
                            break;
                    }

                    CellStyleFlags flags = cell.FormulaRecord.Flags;
                    if (sheet.Book != null && sheet.Book.CalculationMode != CalculationMode.Auto)
                    {
                        // Outside automatic calculation mode an extra flag bit is set. It reuses
                        // the CellStyleFlags.Bold value as its bit, and the bit is shown here as
                        // it stands.
                        flags |= CellStyleFlags.Bold;
                    }
                    // Only the low byte of the flags goes into the formula record's option word.
                    // The upper bits are written separately into the shared-formula record below.
                    ushort options = (ushort)((int)flags & 0xff);
                    writer.WriteUInt16(options);
                    writer.WriteInt32(0);
                    writer.WriteBytes(tokens);
                    writer.EndRecord();

                    byte[] extraData = cell.FormulaRecord.MasterRecord;
                    if (extraData != null)
                    {
                        writer.BeginRecord(cell.FormulaRecord.IsArray ? BiffRecordType.x : BiffRecordType.w);
                        writer.WriteBytes(extraData);
                        writer.EndRecord();
                    }
                    else if (cell.FormulaRecord.IsDataTable)
                    {
                        writer.BeginRecord(BiffRecordType.y);
                        CellReference[] bounds = cell.FormulaRecord.Range.Cells;
                        writer.WriteUInt16((ushort)bounds[0].Row);
                        if (bounds.Length == 1)
                        {
                            writer.WriteUInt16((ushort)bounds[0].Row);
                        }
                        else
                        {
                            writer.WriteUInt16((ushort)bounds[1].Row);
                        }
                        writer.WriteByte((byte)bounds[0].Column);
                        if (bounds.Length == 1)
                        {
                            writer.WriteByte((byte)bounds[0].Column);
                        }
                        else
                        {
                            writer.WriteByte((byte)bounds[1].Column);
                        }
                        // The shared-formula record takes the formula flags shifted down by 16
                        // bits, ORed with the options already written.
                        options = (ushort)(options | (ushort)((int)cell.FormulaRecord.Flags >> 16));
                        writer.WriteUInt16(options);
                        writer.WriteUInt16((ushort)cell.FormulaRecord.Row1);
                        writer.WriteUInt16((ushort)cell.FormulaRecord.Column1);
                        writer.WriteUInt16((ushort)cell.FormulaRecord.Row2);
                        writer.WriteUInt16((ushort)cell.FormulaRecord.Column2);
                        writer.EndRecord();
                    }
                    if (stringResult != null)
                    {
                        writer.BeginRecord(BiffRecordType.ad);
                        writer.WriteString(stringResult);
                        writer.EndRecord();
                    }
                    return;
                }
            }

            // Since a empty cell containes no data, we write a blank cell record.
            if (value == null || value == DBNull.Value || value.Equals(string.Empty) || value is GcBitmap  || value is GrapeCity.Documents.Drawing.Image || value is XLShape)
            {
                writer.BeginRecord(BiffRecordType.z);
                writer.WriteUInt16((ushort)row);
                writer.WriteUInt16((ushort)column);
                writer.WriteUInt16((ushort)styleIndex);
                writer.EndRecord();
                return;
            }

            string text = value as string;
            if (text != null)
            {
                int stringIndex = sheet.Book.sharedStrings.IndexOf(text);
                if (stringIndex > -1)
                {
                    writer.BeginRecord(BiffRecordType.q); // Shared string
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);
                    writer.WriteInt32(stringIndex);
                    writer.EndRecord();
                    return;
                }
                writer.BeginRecord(BiffRecordType.ab); // Plain string
                writer.WriteUInt16((ushort)row);
                writer.WriteUInt16((ushort)column);
                writer.WriteUInt16((ushort)styleIndex);
                writer.WriteString(text);
                writer.EndRecord();
                return;
            }

            switch (value)
            {
                case byte _:
                case sbyte _:
                case short _:
                case ushort _:
                case int _:
                case uint _:
                case long _:
                case ulong _:
                case float _:
                case double _:
                case decimal _:
                    if (value is float)
                    {
                        // Treat float numbers separately.
                        // We can lost accuracy here, but
                        // that's actually what we need, since
                        // we want to show cell's origin appearance,
                        // rather than extended float presentation.
                        value = Convert.ToDecimal(value);
                    }
                    double number = Convert.ToDouble(value);

                    // Check specific double values that are not supported
                    // by Excel application.
                    if (double.IsNaN(number) || double.IsInfinity(number))
                    {
                        // Currently we can provide 7 (#DIV/0!) and 42 (#N/A!) errors.
                        // Store error value to show in Excel.
                        int errc = double.IsNaN(number) ? 42 : 7;
                        writer.BeginRecord(BiffRecordType.aa);
                        writer.WriteUInt16((ushort)row);
                        writer.WriteUInt16((ushort)column);
                        writer.WriteUInt16((ushort)styleIndex);
                        writer.WriteByte((byte)errc);
                        writer.WriteByte(1);
                        writer.EndRecord();

                    }
                    else if (XLCell.IsRkInteger(number))
                    {
                        // And then we handle only ordinary integer numbers,
                        // which are supported and can be shown by Excel directly.

                        // NOTE: Since Excel supprts integer values only in the range from -536870912 to 536870911,
                        // we limit shareble integers with that range as Excel do.
                        int it1 = (((int)number << 2) | 2);
                        writer.BeginRecord(BiffRecordType.s); // RK value
                        writer.WriteUInt16((ushort)row);
                        writer.WriteUInt16((ushort)column);
                        writer.WriteUInt16((ushort)styleIndex);
                        writer.WriteInt32(it1);
                        writer.EndRecord();
                    }
                    else
                    {
                        writer.BeginRecord(BiffRecordType.r); // Number
                        writer.WriteUInt16((ushort)row);
                        writer.WriteUInt16((ushort)column);
                        writer.WriteUInt16((ushort)styleIndex);
                        writer.WriteDouble(number);
                        writer.EndRecord();
                    }
                    break;
                case bool bl:
                    byte boolValue = (byte)(bl ? 1 : 0);
                    writer.BeginRecord(BiffRecordType.aa);
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);
                    writer.WriteByte(boolValue);
                    writer.WriteByte(0);
                    writer.EndRecord();
                    break;
                case DateTime dt:
                    double serialized = XLCell.ToOADateValue(dt);
                    writer.BeginRecord(BiffRecordType.r); // Numeric cell type
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);
                    writer.WriteDouble(serialized);
                    writer.EndRecord();
                    break;
                case Exception ex:
                    byte errorCode = XLCell.ErrorToCode(ex);
                    writer.BeginRecord(BiffRecordType.aa);
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);
                    writer.WriteByte(errorCode);
                    writer.WriteByte(1);
                    writer.EndRecord();
                    break;
                default:
                    // other types
                    XLStyle style = cell.Style;
                    IFormattable fm = value as IFormattable;
                    if (fm != null && style != null && style.Format != null && style.Format.Length > 0)
                    {
                        value = fm.ToString(style.Format, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                        switch (value)
                        {
                            case System.Text.StringBuilder _:
                            case Enum _:
                            case char _:
                                value = value.ToString();
                                break;
                            default:
                                value = string.Empty;
                                break;
                        }
                    writer.BeginRecord(BiffRecordType.ab); // plain text
                    writer.WriteUInt16((ushort)row);
                    writer.WriteUInt16((ushort)column);
                    writer.WriteUInt16((ushort)styleIndex);
                    writer.WriteString((string)value);
                    writer.EndRecord();
                    break;
            }
        }

        private static void ReadCell(XLSheet sheet, BiffReader reader)
        {
            C1XLBook book = sheet.Book;
            int row = reader.ReadUInt16();
            int column = reader.ReadUInt16();
            int styleIndex = reader.ReadWord();

            object value = null;
            CellFormula formula = null;

            switch (reader.RecordType)
            {
                case BiffRecordType.ab:
                    value = reader.ReadString();
                    break;
                case BiffRecordType.q:
                    int stringIndex = reader.ReadInt32();
                    if (stringIndex > -1 && stringIndex < book.sharedStrings.ItemCount)
                    {
                        value = book.sharedStrings[stringIndex];
                    }
                    break;
                case BiffRecordType.r:
                    value = reader.ReadDouble2();
                    break;
                case BiffRecordType.s:
                    value = reader.ReadRkNumber();
                    break;
                case BiffRecordType.v:
                    byte resultType = reader.ReadByte();
                    reader.ReadByte();
                    byte resultValue = reader.ReadByte();
                    reader.ReadBytes(3);
                    ushort resultMarker = reader.ReadUInt16();
                    if (resultMarker != 65535)
                    {
                        // When the marker is not 0xFFFF, the 8 result bytes form a double. The
                        // reader is rewound to offset 6, just past row, column and style, to read
                        // those bytes again as a number.
                        reader.StreamPosition = 6;
                        value = reader.ReadDouble2();
                    }
                    else
                    {
                        switch (resultType)
                        {
                            case 0:
                                value = string.Empty;
                                break;
                            case 1:
                                value = resultValue != 0;
                                break;
                            case 2:
                                value = XLCell.ErrorFromCode(resultValue);
                                break;
                            case 3:
                                value = null;
                                break; // leave empty
                        }
                    }
                    formula = new CellFormula(sheet, reader);
                    if (formula.IsSharedOrArray)
                    {
                        // This is a normal array
                        formula.Row2 = row;
                        formula.Column2 = column;
                        if (formula.IsMaster)
                        {
                            // This is a tagged array, ie. <ctrl>+<shift>+<enter> in Excel
                            sheet.FormatWriter.Add(formula);
                        }
                    }
                    else if (formula.IsDataTable)
                    {
                        // This is a shared formula
                        sheet.ViewWriter.Add(formula);
                    }
                    // A string result is not stored in the formula record itself. It follows in
                    // the next STRING record, so that record has to be read before the cell is
                    // set.
                    if (resultMarker == 65535 && resultType == 0)
                    {
                        // This is a string cell, we need to read the STRING record.
                        reader.ReadRecord();
                        if (reader.RecordType == BiffRecordType.ad)
                        {
                            value = reader.ReadString();
                        }
                    }
                    break;
                case BiffRecordType.aa:
                    byte boolOrError = reader.ReadByte();
                    byte isError = reader.ReadByte();
                    if (isError == 0)
                    {
                        value = boolOrError != 0;
                    }
                    else
                    {
                        value = XLCell.ErrorFromCode(boolOrError);
                    }
                    break;
            }
            XLCell.SetCellData(sheet, row, column, styleIndex, value, formula);
        }

        private static void ReadMultipleCells(XLSheet sheet, BiffReader reader)
        {
            const int RK_ENTRY_SIZE = 6;
            const int BLANK_ENTRY_SIZE = 2;

            int row = reader.ReadUInt16();
            int column = reader.ReadUInt16();

            bool isBlank = false;
            double[] values = null;
            int count;
            ushort[] styleIndexes;

            switch (reader.RecordType)
            {
                case BiffRecordType.t:
                    // Six bytes are the row, the column and the trailing last-column field. Each
                    // entry after them is 6 bytes: a 2-byte style plus a 4-byte RK value.
                    count = (reader.DataLength - 6) / RK_ENTRY_SIZE;

                    styleIndexes = new ushort[count];
                    values = new double[count];
                    for (int i = 0; i < count; i++)
                    {
                        styleIndexes[i] = reader.ReadWord();
                        values[i] = reader.ReadRkNumber();
                    }
                    break;
                case BiffRecordType.u:
                    count = (reader.DataLength - 6) / BLANK_ENTRY_SIZE;

                    styleIndexes = new ushort[count];
                    for (int i = 0; i < count; i++)
                    {
                        styleIndexes[i] = reader.ReadWord();
                    }
                    isBlank = true;
                    break;
                default:
                    return;
            }

            // index of the last column
            reader.ReadInt16();

            object value = null;
            for (int i = 0; i < count; i++)
            {
                if (values != null)
                {
                    value = values[i];
                }

                // Blank cells without a style are skipped.
                if ((!isBlank) || value != null || styleIndexes[i] != 0)
                {
                    XLCell.SetCellData(sheet, row, column + i, styleIndexes[i], value, null);
                }
            }
        }

        private static void SetCellData(XLSheet sheet, int row, int column, int styleIndex, object value, CellFormula formula)
        {
            // An out-of-range style index gives no style instead of throwing.
            XLStyle style = styleIndex < sheet.Book.styles.Count ? sheet.Book.styles[styleIndex] : null;

            if (value is double)
            {
                double number = (double)value;
                if (style != null && style.Format != null && style.IsDateFormat == true)
                {
                    try
                    {
                        // Doubles whose style has a date format are stored as DateTime. The book's
                        // iterationEnabled flag is passed as the 1904 flag.
                        value = XLCell.ConvertFromOADate(number, sheet.Book.iterationEnabled);
                    }
                    catch
                    {
                        // If the number cannot be converted to a date, the original one is kept.
                    }
                }
            }
            var cell = sheet[row, column];
            cell.Value = value;
            cell.Style = style;
            // With KeepFormulas off, the formula is discarded and only the cached result stays in
            // the cell.
            cell.FormulaRecord = sheet.Book.KeepFormulas ? formula : null;
        }

        internal static Exception ErrorFromCode(byte code)
        {
            switch (code)
            {
                case 0x0: return new Exception("#NULL!");
                case 0x7: return new Exception("#DIV/0!");
                case 0xf: return new Exception("#VALUE!");
                case 0x17: return new Exception("#REF!");
                case 0x1d: return new Exception("#NAME?");
                case 0x24: return new Exception("#NUM!");
                case 0x2A: return new Exception("#N/A!");
                // Unknown codes are read as #N/A!.
                default: return new Exception("#N/A!");
            }
        }
        internal static byte ErrorToCode(Exception error)
        {
            // Matching is by substring, in the order shown. Any message that matches none of the
            // checks maps to #N/A (0x2a).
            string message = error.Message.ToUpper();
            if (message.IndexOf("NULL") >= 0)
            {
                return 0x0;
            }
            else if (message.IndexOf("DIV") >= 0)
            {
                return 0x7;
            }
            else if (message.IndexOf("VALUE") >= 0)
            {
                return 0xf;
            }
            else if (message.IndexOf("REF") >= 0)
            {
                return 0x17;
            }
            else if (message.IndexOf("NAME") >= 0)
            {
                return 0x1d;
            }
            else if (message.IndexOf("NUM") >= 0)
            {
                return 0x24;
            }
            else
            {
                message.IndexOf("N/A");
                return 0x2a;
            }
        }
        internal static DateTime ConvertFromOADate(double number, bool date1904)
        {
            DateTime result = DateTime.FromOADate(number);
            // Date1904 workbooks count days from 1904, so the result is moved forward by four
            // years plus one day. Dates before 1904 are left untouched.
            if (date1904 == true && result.Year >= 1904)
            {
                result = result.AddYears(4);
                result = result.AddDays(1);
            }
            // Serial numbers before 1 March 1900 are one day off, because the spreadsheet counts a
            // 29 February 1900 that DateTime does not have. One day is added here, and
            // ToOADateValue undoes the shift when writing.
            if (result < PRE_LEAP_YEAR_DATE)
            {
                result = result.AddDays(1);
            }
            return result;
        }
        internal static double ToOADateValue(DateTime date)
        {
            double result = date.ToOADate();
            // This is the reverse of the adjustment in ConvertFromOADate. Serials at or below 1.0
            // are left as they are, so the dates around the base day are not shifted below it.
            if (date < PRE_LEAP_YEAR_DATE && result > 1.0)
            {
                result -= 1.0;
            }
            return result;
        }

        private object value;
        private XLStyle style;
    }

    /// <summary>Represents the a collection of <see cref="XLCellRange"/>.</summary>
    /// <remarks>You can get an instance of this class by casting corresponding properties (ConditionalFormattingRangesCollection)
    /// to <see cref="XLCellRange"/>.</remarks>
    public class XLCellRangeCollection : System.Collections.IEnumerable
    {

        /// <summary>
        ///  Creates an instance of <see cref="XLCellRangeCollection"/> specifying its sheet.
        /// </summary>
        /// <param name="sheet"> An instance of an <see cref="XLSheet"/> which new 
        /// collection belongs to. This is used in FXLSheet.Cell to get an access to the sheet's parameters.</param>
        /// <param name="isConditionalRange"> Set that prameter to true for the Conditional Formating Ranges</param>
        internal XLCellRangeCollection(XLSheet sheet, bool isConditionalRange = false)
        {
            this.m_isConditionalRange = isConditionalRange;
            this.m_array = new List<XLCellRange>();
            this.parent = sheet;
        }
        internal XLCellRangeCollection(C1XLBook book)
        {
            this.m_array = new List<XLCellRange>();
            this.parent = book;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.m_array.GetEnumerator();
        }

        /// <summary>
        /// Gets the count of  cell ranges currently in the container.
        /// </summary>
        /// <example>
        /// This example shows the usage of <see cref="XLSheet.MergedCells"/> to merge cells.
        /// Two regions of the sheet are merged, those related to
        /// the diagonal starting from the A11 (zero-related indexes) cell.
        /// Both merged regions are 2x2 cells in size.
        /// To check if cells are merged both the Count and CellRange.Merged properties are used.
        /// <code lang="VB">
        /// ' - Set up the data.
        /// Dim c As Integer
        /// For r = 0 To 17
        /// 	For c = 0 To 11
        /// 		Sheets(0)(r,c).Value = "R" + r.ToString() + "C" + c.ToString()
        /// 	Next
        /// Next
        /// ' - Prepare objects used for merging: 
        /// ' - merge1 represents 2x2 are at the first diagonal cell,
        /// ' - merge2 represent 2x2 are the second diagonal cell.
        /// Dim merge1, merge2 As XLCellRange
        /// merge1 = Sheets(0).GetCellRange(10,10,11,11)
        /// merge2 = Sheets(0).GetCellRange(12,12,13,13)
        /// ' - Merge ranges created above.
        /// Sheets(0).MergedCells.Add(merge1)
        /// ' - The count must be equal to 1.
        /// Dim count As Integer
        /// count = Sheets(0).MergedCells.Count
        /// Console.WriteLine("A count of currently merged cells is following - " + count.ToString())
        /// Sheets(0).MergedCells.Add(merge2)
        /// ' - The count must be equal to 2. Also both 
        /// ' cell ranges must be merged.
        /// count = Sheets(0).MergedCells.Count
        /// Console.WriteLine("Another count of currently merged cells is following - " + count.ToString())
        /// If merge1.Merged = True And merge2.Merged = True Then
        /// 	Console.WriteLine("Both ranges are merged.")
        /// End If
        /// </code>
        /// <code lang="C#">
        /// // - Set up the data.
        /// for(int r = 0; r < 18; r++)
        /// 	for(int c = 0; c < 12; c++)
        /// 		theBook.Sheets[0][r, c].Value = "R" + r.ToString() + "C" + c.ToString();
        /// // - Prepare objects used for merging: 
        /// // - merge1 represents 2x2 are at the first diagonal cell,
        /// // - merge2 represent 2x2 are the second diagonal cell.
        /// XLCellRange merge1 = theBook.Sheets[0].GetCellRange(10, 10, 2, 2);
        /// XLCellRange merge2 = theBook.Sheets[0].GetCellRange(12, 12, 2, 2);
        /// // - Merge ranges created above.
        /// theBook.Sheets[0].MergedCells.Add(merge1);
        /// // - The count must be equal to 1.
        /// int count = theBook.Sheets[0].MergedCells.Count;
        /// Console.Write("A count of currently merged cells is following - " + count.ToString());
        /// theBook.Sheets[0].MergedCells.Add(merge2);
        /// // - The count must be equal to 2. Also both 
        /// // cell ranges must be merged.
        /// count = theBook.Sheets[0].MergedCells.Count;
        /// Console.Write("Another count of currently merged cells is following - " + count.ToString());
        /// if(merge1.Merged == true && merge2.Merged == true)
        /// 	Console.WriteLine("Both ranges are merged.");
        /// </code>
        /// </example>
        public int Count
        {
            get
            {
                return this.m_array.Count;
            }
        }

        /// <summary>
        /// Gets the instance of a <see cref="XLSheet"/> class which cell ranges collection belongs to.
        /// Use this property to get an access to sheet's cells.
        /// </summary>
        public XLSheet Sheet
        {
            get
            {
                return this.parent is XLSheet ? (XLSheet)this.parent : null;
            }
        }

        /// <summary>
        /// Gets the instance of a <see cref="C1XLBook"/> class which cell ranges collection belongs to.
        /// Use this property to get an access to book's sheets and its IDocumentPropeterties.
        /// </summary>
        public C1XLBook Book
        {
            get
            {
                return parent is C1XLBook ? (C1XLBook)parent : (parent is XLSheet ? ((XLSheet)parent).Book : null);
            }
        }

        /// <summary>
        /// Gets or sets the index of current (selected) cell range in the collection. The selected area
        /// in the Excel document will be highlighted using this object.
        /// </summary>
        /// <remarks>
        /// If value is set greater than or equal to <see cref="XLCellRangeCollection.Count"/>, the last index is returned.
        /// </remarks>
        public int ActiveIndex
        {
            get
            {
                // Reads are clamped to the range 0 to Count-1, so an empty collection reports 0.
                return Math.Max(0, Math.Min(this.m_currInd, Count - 1));
            }
            set
            {
                if (this.m_currInd != value)
                {
                    this.m_currInd = value;
                }
            }
        }

        /// <summary>
        /// Remove all items from the collection.
        /// </summary>
        public void Clear()
        {
            this.m_array.Clear();
        }

        /// <summary>
        /// Verifies if collection contains the cell range.
        /// </summary>
        /// <param name="cr">Object to include in search.</param>
        /// <returns>True if the collection contains this cell range, otherwise false.</returns>
        public bool Contains(XLCellRange cr)
        {
            return this.m_array.Contains(cr);
        }

        /// <summary>
        /// Returns the index of the specified cell range.
        /// </summary>
        /// <param name="cr">Object to include in search.</param>
        /// <returns>zero-based index of the cell range in the collection.</returns>
        public int IndexOf(XLCellRange cr)
        {
            return this.m_array.IndexOf(cr);
        }

        /// <summary>
        /// Remove the specified cell range from the collection.
        /// </summary>
        /// <param name="cr">Cell range to remove.</param>
        public void Remove(XLCellRange cr)
        {
            this.m_array.Remove(cr);
        }

        /// <summary>
        /// Removes the cell range at the specified index from the collection.
        /// </summary>
        /// <param name="index">The 0 based zero-based index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            this.m_array.RemoveAt(index);
        }

        /// <summary>
        /// Add cell range to collection.
        /// </summary>
        /// <param name="cr">Cell range to add.</param>
        /// <returns>Added cell range.</returns>
        public XLCellRange Add(XLCellRange cr)
        {
            return this.Insert(Count, cr);
        }

        /// <summary>
        /// Gets the XLCellRange at the specified index.
        /// </summary>
        public XLCellRange this[int index]
        {
            get
            {
                return this.m_array[index];
            }
        }

        /// <summary>
        /// Add cell range.
        /// </summary>
        /// <param name="rowIndex"> Cell range's top row index.</param>
        /// <param name="colIndex"> Cell range's top column index.</param>
        /// <param name="rowCount"> Cell range's row count.</param>
        /// <param name="colCount">Cell range's column count.</param>
        /// <returns>Added cell range.</returns>
        public XLCellRange Add(int rowIndex, int colIndex, int rowCount, int colCount)
        {
            // A zero or negative size adds nothing and returns null.
            if (rowCount <= 0 || colCount <= 0)
            {
                return null;
            }
            XLCellRange cr = new XLCellRange(rowIndex, rowIndex + rowCount - 1, colIndex, colIndex + colCount - 1);
            var sheetIndex = this.Book.Sheets.IndexOf(this.Sheet);
            cr.SheetFrom = cr.SheetTo = sheetIndex;
            cr.Book = this.Book;
            return this.Add(cr);
        }

        /// <summary>
        /// Insert cell range into collection.
        /// </summary>
        /// <param name="index">Index to insert cell range at.</param>
        /// <param name="cr">Cell range to insert.</param>
        /// <returns>Inserted cell range.</returns>
        public XLCellRange Insert(int index, XLCellRange cr)
        {
            // Empty ranges are never stored, and null is returned.
            if (cr.IsEmpty)
            {
                return null;
            }
            if (this.parent is C1XLBook)
            {
                cr.Book = (C1XLBook)this.parent;
            }
            else if (this.parent is XLSheet)
            {
                int sheetIndex = -1;
                var book = ((XLSheet)this.parent).Book;
                if (book != null)
                {
                    cr.Book = book;
                    sheetIndex = book.Sheets.IndexOf((XLSheet)this.parent);
                }
                cr.SheetTo = cr.SheetFrom = sheetIndex;
            }

            // Only the merged-cells collection resolves overlaps. Existing ranges that meet the
            // new one are trimmed. A range is removed when it is fully covered, or when the trim
            // leaves only a single cell.
            if (this.Sheet != null && this.Sheet.MergedCells == this) //In this case we need to check if there were other cells in this range
            {
                var removingList = new List<XLCellRange>();
                var currInd = Sheet.MergedCells.Count - 1;
                var flag = false;
                // Scans from the end of the list. When there are more than 65535 ranges, the scan
                // stops after the first hit once a range ends more than 50 rows above the new one.
                // This relies on ranges being added in roughly row order.
                for (int i = currInd; i >= 0; i--)
                {
                    XLCellRange crtn = Sheet.MergedCells[i];
                    if (crtn.Intersects(cr))
                    {
                        flag = true;
                        if (!cr.Contains(crtn))
                        {
                            crtn.SubtractRange(cr);
                            if (crtn.ColumnCount > 1 || crtn.RowCount > 1)
                            {
                                continue;
                            }
                        }
                        removingList.Add(crtn);
                    }
                    else
                    {
                        // With very many merged ranges, stop once the ranges lie far above this one
                        if (!flag && crtn.RowFrom <= cr.RowTo) 
                        {
                            flag = true;
                        }
                        else if (flag && (currInd > 65535) && (cr.RowFrom - crtn.RowTo > 50))
                        {
                            break;
                        }
                    }
                }
                foreach (XLCellRange crtn in removingList)
                {
                    int removedAt = this.m_array.IndexOf(crtn);
                    this.m_array.Remove(crtn);
                    // The insert position is moved back by one for each range removed before it, so
                    // the new range still lands near where the caller asked.
                    if (removedAt >= 0 && removedAt < index)
                    {
                        index--;
                    }
                }
            }


            if (!this.m_isConditionalRange && cr.Book != null &&
                cr.SheetFrom >= 0 && cr.SheetTo >= 0 &&
                cr.RowCount != this.Book.MaxRowCount &&
                cr.ColumnCount != this.Book.MaxColumnCount)
            {
                // Reading the bottom-right cell through the sheet indexer creates that cell if it
                // does not exist yet. The result is not used for anything else.
                for (int j = cr.SheetFrom; j <= cr.SheetTo; j++)
                {
                    var cell = this.Book.Sheets[j][cr.RowTo, cr.ColumnTo];
                }
            }
            this.m_array.Insert(index, cr);
            return cr;
        }

        internal XLCellRangeCollection CopyForSheet(XLSheet sheet)
        {
            XLCellRangeCollection copy = new XLCellRangeCollection(sheet, false);
            foreach (XLCellRange cr in this)
            {
                // Ranges are cloned so the copy can be changed without touching the source sheet.
                copy.m_array.Add(cr.Clone());
            }
            return copy;
        }

        private object parent;
        private List<XLCellRange> m_array;
        private int m_currInd;
        private bool m_isConditionalRange;
    }
}
