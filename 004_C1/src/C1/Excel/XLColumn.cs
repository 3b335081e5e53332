using System;
using System.Collections.Generic;

namespace C1.Excel
{
    /// <summary>
    /// Represents a column in an Excel workbook.
    /// See <see cref="XLColumnCollection"/> and <see cref="XLRow"/> classes for more information
    /// about adding columns to a workbook.
	/// </summary>
	public class XLColumn : ICloneable
    {
		internal XLSheet sheet;
		internal ushort width;
        private RowColumnFlags options;
		internal XLStyle style;
		internal ushort outlineLevel;

        /// <summary>
		/// Initialize a new instance of the <see cref="XLColumn"/> class.
		/// </summary>
        public XLColumn()
        {
        }
		object ICloneable.Clone()
		{
			return this.Clone();
		}

        /// <overload>Clone method.</overload>
        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A new copy of this instance.</returns>
        public XLColumn Clone()
		{
			// MemberwiseClone shares the style reference; the copy has no sheet.
			var tmp = (XLColumn)MemberwiseClone();
			tmp.sheet = null;
			return tmp;
		}

        /// <summary>
        /// Creates a copy of this instance and parameter list of <see cref="XLCell"/> objects belonging to this column.
        /// </summary>
        /// <param name="cells">Returns the array of <see cref="XLCell"/> objects from this column.</param>
        /// <returns>A new copy of the <see cref="XLColumn"/> object.</returns>
        public XLColumn Clone(out XLCell[] cells)
		{
			var tmp = (XLColumn)MemberwiseClone();
			var cs = new List<XLCell>();
			if (Sheet != null)
			{
				int ix = Sheet.Columns.IndexOf(this);
				for (int r = 0; r < Sheet.Rows.Count; r++)
				{
					XLRow row = Sheet.Rows[r];
					// Rows shorter than the column index add a null, so the array has one entry
					// per row and lines up with the row order.
					if (row != null && row.cells != null && ix < row.cells.Count)
					{
						cs.Add(row.cells[ix]);
					}
					else
                    {
						cs.Add(null);
                    }
				}
			}
			// The array holds the sheet's own cell objects, not copies; Insert with cells clones
			// them.
			cells = cs.ToArray();
			tmp.sheet = null;
			return tmp;
		}

        /// <summary>
        /// Gets or sets a value indicating whether the column is visible.
        /// If <b>false</b>, the column is hidden.
        /// </summary>
        public bool Visible
		{
			get { return !HiddenFlag; }
			set
			{
				if (value && width == 0)
					WidthSetFlag = false;
				HiddenFlag = !value;
			}
		}
        /// <summary>
        /// Gets or sets a value indicating whether a page break appears after the column.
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
        /// Gets or sets column width. 
        /// Width define how many chars from the standard font to display in this column.
        /// Set to -1 to set the width to default.
        /// </summary>
        /// <remarks>
        /// If you are using characters to specify the column width, remember that the MS Excel 
        /// default value is 8.43 characters using a standard font. 
        /// The column width value in this property is calculated as ((width in characters) * 256).
        /// </remarks>
        public int Width
        {
            get
            {
                // Without an owning book no conversion is possible and -1 is returned even for a
                // set width.
                if (WidthSetFlag || CustomWidthFlag)
                {
					if (Book != null)
					{
						// The stored value is in 1/256 units and is scaled by the book's
						// TwipsPerChar; this get and the set below use the same factor and round,
						// so values can differ slightly on a round trip.
						int chars = (int)Math.Round(this.width * Book.TwipsPerChar / 256f, 0);
						return chars;
					}
				}
				return -1;
            }
            set
            {
                // Any negative value, or a column with no book, leaves the width unset (default).
                WidthSetFlag = false;
                if (value < 0)
                    CustomWidthFlag = false;
                if (value >= 0 && Book != null)
                {
					this.width = (ushort)Math.Round(value * 256f / Book.TwipsPerChar, 0);
					WidthSetFlag = true;
                }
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
        /// Gets the <see cref="XLSheet"/> object that owns this column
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
        /// Gets if a column holds subtotal.
        /// </summary>
        public bool IsSubtotal
        {
            get { return outlineLevel > 0; }
        }
        /// <summary>
        /// Gets or sets outline level for an outlining column.
        /// </summary>
        public int OutlineLevel
        {
			get { return outlineLevel; }
			set { outlineLevel = (ushort)value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether additional columns of the outline are collapsed.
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
		internal bool CustomWidthFlag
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
		internal bool WidthSetFlag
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
