using System;
using System.Collections.Generic;
 
namespace C1.Excel
{
    /// <summary>
    /// Represents a row in an Excel workbook.
    /// See <see cref="XLRowCollection"/> and <see cref="XLColumn"/> classes for more information
    /// about adding rows to a workbook.
	/// </summary>
	public class XLRow : ICloneable
    {
		internal XLSheet sheet;
        internal ushort height;
        private RowColumnFlags options;
		internal XLStyle style;
		internal ushort outlineLevel;
        internal List<XLCell> cells;

        /// <summary>
		/// Initialize a new instance of the <see cref="XLRow"/> class.
		/// </summary>
        public XLRow()
        {
        }

		object ICloneable.Clone()
		{
			return Clone();
		}
        /// <overload>Clone method.</overload>
        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A new copy of this instance.</returns>
		public XLRow Clone()
		{
			// The copy stays bound to this sheet only while its cells are copied; it is detached
			// afterwards.
			var tmp = CopyToSheet(sheet);
			tmp.sheet = null;
			return tmp;
		}

		internal XLRow CopyToSheet(XLSheet sheet)
        {
			// MemberwiseClone shares the style reference; only the cell list is rebuilt, null
			// slots included.
			var newRow = (XLRow)MemberwiseClone();
			newRow.sheet = sheet;
            if (cells != null)
            {
                newRow.cells = new List<XLCell>();
                foreach (XLCell cell in cells)
                {
                    if (cell == null)
                        newRow.cells.Add(null);
                    else
                    {
                        XLCell newCell = cell.CopyToSheet(sheet);
                        newRow.cells.Add(newCell);
                    }
                }
            }
            return newRow;
        }


        /// <summary>
        /// Gets or sets a value indicating whether the row is visible.
        /// If <b>false</b>, the row is hidden.
        /// </summary>
        public bool Visible
		{
			get { return !HiddenFlag; }
			set
			{
				// Showing a row whose stored height is 0 drops the set-height flag so it falls
				// back to automatic height instead of staying zero-high.
				if (value && height == 0)
                    HeightSetFlag = false;
                HiddenFlag = !value;
			}
		}
        /// <summary>
        /// Gets or sets a value indicating whether a page break appears after the row.
        /// </summary>
        public bool PageBreak
		{
			get { return (options & RowColumnFlags.PageBreak) != 0; }
			set
			{
				if (value)
					options |= RowColumnFlags.PageBreak;
				else
					options &= ~RowColumnFlags.PageBreak;
			}
		}
        /// <summary>
        /// Gets or sets row height. 
        /// Height is specified in twentieth of a point, or a "twip".
        /// Note, that height of 0 still means that a row is visible!
        /// Set Visible property to <b>false</b> to hide the row. 
        /// Set to -1 to set the height to auto measure.
        /// </summary>
        /// <remarks>
        /// If you are using twips to specify row height, remember that the MS Excel default value of 
        /// a single-line row value is 255 twips.
        /// </remarks>
        public int Height
        {
            get
            {
                // Without the set-height flag the stored height is ignored and -1 (automatic) is
                // reported.
                if (!HeightSetFlag)
                    return -1;
                return height;
            }
            set
            {
                // -1 means automatic; any other negative is stored as 0 yet still marks the height
                // as set.
                HeightSetFlag = value != -1;
                height = (ushort)(value < 0 ? 0 : value);
            }
        }

        /// <summary>
        /// Gets or sets formatting and alignment style.
        /// </summary>
        public XLStyle Style
        {
			get { return style; }
			set { style = value; }
        }
        /// <summary>
        /// Gets the <see cref="XLSheet"/> object that owns this row
        /// </summary>
        public XLSheet Sheet
        {
			get { return sheet; }
        }

        /// <summary>
        /// Gets the <see cref="C1XLBook"/> object that owns this collection
        /// </summary>
        public C1XLBook Book
        {
            get { return sheet == null ? null : sheet.Book; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the row has a custom height.
        /// </summary>
        public bool IsCustomHeight
        {
			// height is unsigned, so the height >= 0 test always holds and the result depends only
			// on the flags.
			get { return height >= 0 && (CustomHeightFlag || HeightSetFlag); }
			set { CustomHeightFlag = value; }
        }
        /// <summary>
        /// Gets if a row holds subtotal.
        /// </summary>
        public bool IsSubtotal
        {
            get { return outlineLevel > 0; }
        }
        /// <summary>
        /// Gets or sets outline level for an outlining row.
        /// </summary>
        public int OutlineLevel
        {
			get { return outlineLevel; }
			// The value is cast to ushort with no range check.
			set { outlineLevel = (ushort)value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether additional rows of the outline are collapsed.
        /// </summary>
        public bool Collapsed
        {
			get { return (options & RowColumnFlags.Collapsed) != 0; }
			set
			{
				if (value)
					options |= RowColumnFlags.Collapsed;
				else
					options &= ~RowColumnFlags.Collapsed;
			}
        }
        /// <summary>
        /// Gets the number of cells in the row.
        /// </summary>
		public int CellCount
        {
            get
            {
				if (cells == null)
					return 0;
				return cells.Count;
            }
        }
        /// <overload>Gets an element at the specified index.</overload>
        /// <summary>
        /// Gets an element at the specified column index.
        /// </summary>
        public XLCell GetCell(int colIndex)
        {
            // A negative index is not caught here and makes the list throw.
            if (cells == null || colIndex >= cells.Count)
                return null;
            return cells[colIndex];
        }

		internal bool CustomHeightFlag
		{
			get { return (options & RowColumnFlags.CustomSize) != 0; }
			set
			{
				if (value)
					options |= RowColumnFlags.CustomSize;
				else
					options &= ~RowColumnFlags.CustomSize;
			}
		}
		internal bool HiddenFlag
		{
			get { return (options & RowColumnFlags.Hidden) != 0; }
			set
			{
				if (value)
					options |= RowColumnFlags.Hidden;
				else
					options &= ~RowColumnFlags.Hidden;
			}
		}
		internal bool HeightSetFlag
		{
			get { return (options & RowColumnFlags.SizeSet) != 0; }
			set
			{
				if (value)
					options |= RowColumnFlags.SizeSet;
				else
					options &= ~RowColumnFlags.SizeSet;
			}
		}
	}
}
