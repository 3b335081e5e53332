using System.Linq;
using System.Drawing;
using System.ComponentModel;

namespace C1.FenleVel
{
    /// <summary>
    /// This class deals with such data while splitting of the TableRenderObject is in progress.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class TableSplitParams : SplitParams
	{
        /// <summary>
        /// Indicates whether the columns has repeated gridlines.
        /// </summary>
        public bool ColHasRepeatedGridLines;
        /// <summary>
        /// Indicates whether the rows has repeated gridlines.
        /// </summary>
        public bool RowHasRepeatedGridLines;
        /// <summary>
        /// The table split vector index.
        /// </summary>
        public int SplitVectorIndex;
        /// <summary>
        /// The split position within the table split vector.
        /// </summary>
        public double SplitPosWithinVector;
        /// <summary>
        /// The header (the row of part of such) on the first portion of a table to be repeated on the second one.
        /// </summary>
        public TitleResolvedInfo Header;
        /// <summary>
        /// The footer (the row of part of such) on the first portion of a table to be repeated on the second one.
        /// </summary>
        public TitleResolvedInfo Footer;

        /// <summary>
        /// Specifies the area in which the split position lies.
        /// </summary>
        public enum SplitPosAreaEnum
        {
            /// <summary>
            /// The split position before the table header.
            /// </summary>
            BeforeHeader,
            /// <summary>
            /// The split position between the header and footer.
            /// </summary>
            BetweenHeaderFooter,
            /// <summary>
            /// The split position is after the table footer.
            /// </summary>
            AfterFooter
        }

        /// <summary>
        /// Indicates the split position area.
        /// </summary>
        public SplitPosAreaEnum SplitPosArea;
        /// <summary>
        /// Copies the split data from another SplitParams object.
        /// </summary>
        /// <param name="source"></param>
        public override void AssignFrom(SplitParams source)
        {
            // The base fields are copied first; the table fields are copied only when the source
            // is also a TableSplitParams, otherwise they keep their current values.
            base.AssignFrom(source);
            TableSplitParams _tableSource = source as TableSplitParams;
            if (_tableSource != null)
            {
                SplitVectorIndex = _tableSource.SplitVectorIndex;
                SplitPosWithinVector = _tableSource.SplitPosWithinVector;
                // The header and footer title objects are shared with the source, not cloned, so a
                // change made through one object is seen by both.
                Header = _tableSource.Header;
                Footer = _tableSource.Footer;
                ColHasRepeatedGridLines = _tableSource.ColHasRepeatedGridLines;
                RowHasRepeatedGridLines = _tableSource.RowHasRepeatedGridLines;
                SplitPosArea = _tableSource.SplitPosArea;
            }
        }

        /// <summary>
        /// Gets the header size.
        /// </summary>
        public double HeaderSize
        {
            get
            {
                // A missing header counts as zero size, so callers can always subtract it without
                // checking for null.
                if (Header != null)
                    return Header.Size;
                return 0;
            }
        }

        /// <summary>
        /// Gets the footer size.
        /// </summary>
        public double FooterSize
        {
            get
            {
                // A missing footer counts as zero size, for the same reason as the header.
                if (Footer != null)
                    return Footer.Size;
                return 0;
            }
        }

    }
}
