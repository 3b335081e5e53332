/*
 * Holds the cells of one table row, fills them from RTF cell-definition control words and then
 * from cell content, and joins their text with tabs. Reading depends on the table found through
 * the row's owner chain (ShapeKey). That table's HasBottomBorder state decides whether existing
 * cells are cleared first and whether cell content is read right after the definitions. Adding a
 * cell can raise the table's ColumnCount. The RTF, XML and text writers and the XML and text
 * readers here do nothing.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;

namespace C1.Word.Objects
{
    /// <summary>
    /// Represents a collection of rtf cells.
    /// </summary>
    public class RtfCellCollection : RtfCollection
    {
        #region ** constructors

        internal RtfCellCollection(RtfRow owner)
            : base(owner)
        {
            // Alignment starts as Undefined and changes only through the Alignment setter.
            _horizAlign = RtfHorizontalAlignment.Undefined;
        }

        #endregion

        #region ** internal props

        internal RtfRow OwnerDocument
        {
            get
            {
                return Owner as RtfRow;
            }
        }

        internal RtfTable ShapeKey
        {
            get
            {
                // Goes two owners up from the row to reach the table. The result is null when
                // there is no row owner or when that ancestor is not an RtfTable.
                return OwnerDocument == null ? null : OwnerDocument.Owner.Owner as RtfTable;
            }
        }

        internal RtfHorizontalAlignment Alignment
        {
            get
            {
                return _horizAlign;
            }

            set
            {
                _horizAlign = value;
            }
        }

        #endregion

        #region ** internal methods

        internal void ReadCells(RtfReader parser)
        {
            // The starting source position lets the loop stop if the parser's index falls back
            // below where cell reading began.
            int cIndex = parser.SourceIndex;
            for (int i = 0; i < Count; i++)
            {
                // Existing cells are filled in index order, and parsing moves to the next content
                // between cells.
                this[i].ParseRtfToken(parser);
                if (cIndex > parser.SourceIndex || !parser.ReadNextContent(false, false))
                    break;
            }
        }

        #endregion

        #region ** overrides

        internal override void ReadRtf(RtfReader parser)
        {
            int i = 0;
            // Below Set, the row is cleared so the definitions rebuild it from scratch. Otherwise
            // existing cells are updated by position.
            if (ShapeKey.HasBottomBorder < RtfCellsDefinitionState.Set)
                Clear();

            // Only control words longer than two characters that are "cellx" or start with "cl"
            // count as cell definitions. Any other token ends the loop.
            while (parser.Control.Length > 2 &&
                    (parser.Control == "cellx" ||
                     parser.Control.Substring(0, 2) == "cl"))
            {
                // With 2 existing cells and 3 definitions, the first two cells are reused and the
                // third is created, read, then appended.
                RtfCell cell = (i < Count) ? this[i] : new RtfCell(this);
                cell.ReadRtf(parser);
                if (i >= Count)
                    Add(cell);
                i++;

                // Break tokens are skipped. If input runs out, the method returns without reading
                // cell content.
                do
                {
                    if (!parser.ReadNextContent(false, false))
                        return;
                } while (parser.IsBreak);
            }

            // Cell content is read only while the state is at most TextStarted.
            if (ShapeKey.HasBottomBorder <= RtfCellsDefinitionState.TextStarted)
                ReadCells(parser);
        }

        internal override void WriteRtf(RtfWriter stream)
        {
        }

        internal override void ReadXml(XmlReader reader)
        {
        }

        internal override void WriteXml(XmlWriter writer)
        {
        }

        internal override void ReadText(TextReader reader)
        {
        }

        internal override void WriteText(TextWriter writer)
        {
        }

        /// <summary>
        /// Gets the text from all cells of row. Cells are separated by the tab char.
        /// </summary>
        public override string GetTextValue()
        {
            // For cells "a", "b" and "c" the result is "a\tb\tc". An empty row gives an empty
            // string.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < Count; i++)
            {
                if (i > 0)
                    builder.Append('\t');
                builder.Append(this[i].GetTextValue());
            }
            return builder.ToString();
        }

        /// <summary>
        /// See <see cref="C1.Word.Objects.RtfCollection.this[Int32]"/>.
        /// </summary>
        public new RtfCell this[int index]
        {
            get
            {
                return (RtfCell) base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// See <see cref="C1.Word.Objects.RtfCollection.Clone"/>.
        /// </summary>
        public override RtfCollection Clone(RtfObject owner)
        {
            if (!(owner is RtfRow))
                throw new FormatException("The owner is RTF row only.");
            // The clone is the target row's own Cells collection, emptied and refilled, not a new
            // instance.
            RtfCellCollection clone = ((RtfRow)owner).Cells;
            clone.Clear();

            for (int i = 0; i < Count; ++i)
            {
                RtfCell p = (RtfCell)this[i].Clone();
                clone.Add(p);
            }
            return clone;
        }

        internal override bool ValidateItem(RtfObject item)
        {
            // Non-cell items are rejected before the base checks run.
            if (!(item is RtfCell))
                throw new ArgumentException("Need real RTF cell object.");
            return base.ValidateItem(item);
        }

        internal override void OnItemAdded(RtfObject item)
        {
            RtfTable table = ShapeKey;
            if (table != null)
                table.ColumnCount = Math.Max(Count, table.ColumnCount);
        }
        #endregion

        #region ** fields

        private RtfHorizontalAlignment _horizAlign;
        #endregion
    }
}
