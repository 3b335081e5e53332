// Stand-in for the ComponentOne TrueDBGrid (not served), continued: FormatText, raised for the cells of a column whose
// NumberFormat is "FormatText Event", so the program writes the text the cell shows (056's long-term event lists);
// AfterColEdit and Scroll (cancellable), as 056's EXTRAN parameter set window uses them.
using System;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public delegate void FormatTextEventHandler(object sender, FormatTextEventArgs e);

    /// <summary>The text of a cell: Value holds the cell's value as text and takes the text shown.</summary>
    public class FormatTextEventArgs : EventArgs
    {
        public FormatTextEventArgs(int row, int colIndex, C1DataColumn column, string value) { Row = row; ColIndex = colIndex; Column = column; Value = value; }
        public int Row { get; }
        public int ColIndex { get; }
        public C1DataColumn Column { get; }
        public string Value { get; set; }
    }

    public partial class C1TrueDBGrid
    {
        private FormatTextEventHandler _formatText;

        public event FormatTextEventHandler FormatText
        {
            add
            {
                if (_formatText == null)
                    CellFormatting += RaiseFormatText;
                _formatText += value;
            }
            remove { _formatText -= value; }
        }

        private void RaiseFormatText(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _formatText == null || base.Columns[e.ColumnIndex].DefaultCellStyle.Format != "FormatText Event")
                return;
            var args = new FormatTextEventArgs(e.RowIndex, e.ColumnIndex, DataColumn(base.Columns[e.ColumnIndex]), e.Value == null || e.Value is DBNull ? "" : Convert.ToString(e.Value));
            _formatText(this, args);
            e.Value = args.Value;
            e.FormattingApplied = true;
        }

        private ColEventHandler _afterColEdit;

        /// <summary>The edit of a cell has ended.</summary>
        public event ColEventHandler AfterColEdit
        {
            add
            {
                if (_afterColEdit == null)
                    CellEndEdit += (s, e) => _afterColEdit?.Invoke(this, new ColEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex])));
                _afterColEdit += value;
            }
            remove { _afterColEdit -= value; }
        }

        /// <summary>The rows were scrolled (Cancel is not taken back: the rows have moved).</summary>
        public new event CancelEventHandler Scroll;

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            Scroll?.Invoke(this, new CancelEventArgs());
        }
    }
}
