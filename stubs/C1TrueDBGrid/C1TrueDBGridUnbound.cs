// Stand-in for the ComponentOne TrueDBGrid (not served), continued: unbound columns (a column without a
// data field) whose cells the program fills (UnboundColumnFetch) and takes back (UnboundColumnUpdated),
// columns added by the program, the active cell, the selection and row update events, cell buttons.
using System.Drawing;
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
        /// <summary>The column of the cell.</summary>
        public C1DataColumn Column { get; internal set; }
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
                var args = new UnboundColumnFetchEventArgs(e.RowIndex, e.ColumnIndex, e.Value?.ToString()) { Column = DataColumn(base.Columns[e.ColumnIndex]) };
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
                    _unboundUpdated(this, new UnboundColumnFetchEventArgs(e.RowIndex, e.ColumnIndex, Rows[e.RowIndex].Cells[e.ColumnIndex].Value?.ToString()) { Column = DataColumn(base.Columns[e.ColumnIndex]) });
            };
        }
    }

    public partial class C1DataColumn
    {
        /// <summary>A column the program adds (Columns.Add/Insert): its caption and value type.</summary>
        public C1DataColumn(string caption, System.Type dataType)
            : this(dataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn())
        {
            _column.Name = caption;
            _column.HeaderText = caption;
            _column.ValueType = dataType;
        }

        /// <summary>The picture of the cell button (kept; the stand-in's buttons show no picture).</summary>
        public Image ButtonPicture { get; set; }
    }

    public partial class C1DataColumnCollection
    {
        /// <summary>Adds a column the program made.</summary>
        public void Add(C1DataColumn column) => Insert(_grid.GridColumns.Count, column);

        /// <summary>Inserts a column the program made at a place of the fields.</summary>
        public void Insert(int index, C1DataColumn column) => _grid.AddDataColumn(index, column);
    }

    public partial class C1DisplayColumn
    {
        /// <summary>The cells show a button (kept, as ButtonText).</summary>
        public bool Button { get; set; }

        /// <summary>The button shows in every cell, not only the current one (kept).</summary>
        public bool ButtonAlways { get; set; }
    }

    public partial class C1TrueDBGrid
    {
        private bool _selChangeHooked;
        private CancelEventHandler _selChange;

        /// <summary>The grid's caption bar (kept; the stand-in shows none).</summary>
        public string Caption { get; set; }

        /// <summary>The text of the group-by area (kept; the stand-in does not group).</summary>
        public string GroupByCaption { get; set; }

        /// <summary>A changed row is about to be written to the data source; Cancel keeps it in editing.</summary>
        public event CancelEventHandler BeforeUpdate;

        /// <summary>The selected rows or cells changed.</summary>
        public event CancelEventHandler SelChange
        {
            add
            {
                if (!_selChangeHooked)
                {
                    _selChangeHooked = true;
                    SelectionChanged += (s, e) => _selChange?.Invoke(this, new CancelEventArgs());
                }
                _selChange += value;
            }
            remove { _selChange -= value; }
        }

        internal void AddDataColumn(int index, C1DataColumn column)
        {
            DataGridViewColumn gridColumn = column.GridColumn;
            base.Columns.Insert(System.Math.Min(System.Math.Max(index, 0), base.Columns.Count), gridColumn);
            RegisterDataColumn(gridColumn, column);
        }

        /// <summary>Makes a cell the current one.</summary>
        public void SetActiveCell(int row, int col)
        {
            if (row >= 0 && row < RowCount && col >= 0 && col < base.Columns.Count && base.Columns[col].Visible)
                CurrentCell = Rows[row].Cells[col];
        }

        /// <summary>The object of the data source that a row shows (null outside the rows).</summary>
        public object GetDataBoundItem(int row) => row >= 0 && row < RowCount ? Rows[row].DataBoundItem : null;

        /// <summary>The object of the data source that the current row shows (null without one).</summary>
        public object CurrentDataBoundItem => CurrentRow?.DataBoundItem;
    }
}
