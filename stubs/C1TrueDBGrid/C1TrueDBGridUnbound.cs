// Stand-in for the ComponentOne TrueDBGrid (not served), continued: unbound columns (a column without a
// data field) whose cells the program fills (UnboundColumnFetch) and takes back (UnboundColumnUpdated).
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public delegate void UnboundColumnFetchEventHandler(object sender, UnboundColumnFetchEventArgs e);

    /// <summary>The row and column of an unbound cell and its value (as text: "True"/"False" for check boxes).</summary>
    public class UnboundColumnFetchEventArgs : System.EventArgs
    {
        public UnboundColumnFetchEventArgs(int row, int col, string value) { Row = row; Col = col; Value = value; }
        public int Row { get; }
        public int Col { get; }
        public string Value { get; set; }
    }

    public partial class C1TrueDBGrid
    {
        private UnboundColumnFetchEventHandler _unboundFetch;
        private UnboundColumnFetchEventHandler _unboundUpdated;
        private bool _unboundHooked;

        /// <summary>Asks for the value of an unbound cell when it is shown.</summary>
        public event UnboundColumnFetchEventHandler UnboundColumnFetch { add { HookUnbound(); _unboundFetch += value; } remove { _unboundFetch -= value; } }

        /// <summary>Hands on the value the user gave an unbound cell.</summary>
        public event UnboundColumnFetchEventHandler UnboundColumnUpdated { add { HookUnbound(); _unboundUpdated += value; } remove { _unboundUpdated -= value; } }

        private bool IsUnbound(int column, int row) =>
            column >= 0 && row >= 0 && row < RowCount && string.IsNullOrEmpty(base.Columns[column].DataPropertyName) && !Rows[row].IsNewRow;

        private void HookUnbound()
        {
            if (_unboundHooked)
                return;
            _unboundHooked = true;
            CellFormatting += (s, e) =>
            {
                if (_unboundFetch == null || !IsUnbound(e.ColumnIndex, e.RowIndex))
                    return;
                var args = new UnboundColumnFetchEventArgs(e.RowIndex, e.ColumnIndex, e.Value?.ToString());
                _unboundFetch(this, args);
                e.Value = base.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? (object)(args.Value == "True") : args.Value;
                e.FormattingApplied = true;
            };
            CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
                    CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            CellValueChanged += (s, e) =>
            {
                if (_unboundUpdated != null && IsUnbound(e.ColumnIndex, e.RowIndex))
                    _unboundUpdated(this, new UnboundColumnFetchEventArgs(e.RowIndex, e.ColumnIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString()));
            };
        }
    }
}
