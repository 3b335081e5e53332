// Stand-in for the ComponentOne TrueDBGrid (not served), continued: cell events, the current cell,
// values of cells and colour-button columns, as the colouring (079) calls them.
using System;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);
    public delegate void FetchCellTipsEventHandler(object sender, FetchCellTipsEventArgs e);
    public delegate void ColEventHandler(object sender, ColEventArgs e);

    /// <summary>Asks for the style of a cell before it is drawn.</summary>
    public partial class FetchCellStyleEventArgs : EventArgs
    {
        public FetchCellStyleEventArgs(int row, int col, CellStyle cellStyle) { Row = row; Col = col; CellStyle = cellStyle; }
        public int Row { get; }
        public int Col { get; }
        public CellStyle CellStyle { get; }
    }

    /// <summary>Style of one cell; Alpha is the opacity of its back colour.</summary>
    public partial class CellStyle : GridStyle
    {
        internal CellStyle(DataGridViewCellStyle style) : base(style) { }
        public int Alpha
        {
            get => CellStyle.BackColor.A;
            set => CellStyle.BackColor = System.Drawing.Color.FromArgb(value, CellStyle.BackColor);
        }
    }

    /// <summary>Asks for the tool tip of a cell.</summary>
    public class FetchCellTipsEventArgs : EventArgs
    {
        public FetchCellTipsEventArgs(int row, int colIndex) { Row = row; ColIndex = colIndex; }
        public int Row { get; }
        public int ColIndex { get; }
        public string CellTip { get; set; }
        /// <summary>The column of the cell.</summary>
        public C1DisplayColumn Column { get; internal set; }
    }

    /// <summary>State of the row for new records: none, the empty new row is current, or a new row is being edited.</summary>
    public enum AddNewModeEnum { NoAddNew, AddNewCurrent, AddNewPending }

    /// <summary>An event of a column (its cell button was clicked).</summary>
    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(int colIndex, C1DisplayColumn column) { ColIndex = colIndex; Column = column; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
    }

    public partial class C1DataColumn
    {
        private DataGridView Grid => _column.DataGridView;

        /// <summary>The value of the column's cell in the current row.</summary>
        public object Value
        {
            get => HasEditValue ? EditValue : Grid?.CurrentRow == null ? null : Grid[_column.Index, Grid.CurrentRow.Index].Value;
            set
            {
                if (Grid?.CurrentRow != null)
                    Grid[_column.Index, Grid.CurrentRow.Index].Value = value;
            }
        }

        /// <summary>The value of the column's cell in a row.</summary>
        public object CellValue(int row) => Grid[_column.Index, row].Value;

        /// <summary>Redraws the column's cell in a row.</summary>
        public void RefreshCell(int row) => Grid?.InvalidateCell(_column.Index, row);

        /// <summary>A control that edits the column's cells (kept; the cells are edited in place).</summary>
        public Control Editor { get; set; }
    }

    public partial class C1DisplayColumn
    {
        /// <summary>The column's name (its field).</summary>
        public string Name => _column.Name;

        /// <summary>The cells show a button that raises ButtonClick.</summary>
        public bool ButtonText { get; set; }

        /// <summary>FetchCellStyle is raised for the column's cells.</summary>
        public bool FetchStyle { get; set; }

        /// <summary>The cells cannot be edited.</summary>
        public bool Locked { get => _column.ReadOnly; set => _column.ReadOnly = value; }
    }

    public partial class C1TrueDBGrid
    {
        public event FetchCellStyleEventHandler FetchCellStyle;
        public event FetchCellTipsEventHandler FetchCellTips;
        public event ColEventHandler ButtonClick;
        public event EventHandler AfterDelete;

        public bool AllowAddNew { get => AllowUserToAddRows; set => AllowUserToAddRows = value; }
        public bool AllowDelete { get => AllowUserToDeleteRows; set => AllowUserToDeleteRows = value; }
        /// <summary>Whether cells may be edited.</summary>
        public bool AllowUpdate { get => !ReadOnly; set => ReadOnly = !value; }

        /// <summary>Index of the current column.</summary>
        public int Col
        {
            get => CurrentCell?.ColumnIndex ?? -1;
            set
            {
                if (CurrentCell != null)
                    CurrentCell = base[value, CurrentCell.RowIndex];
            }
        }

        /// <summary>Index of the current row.</summary>
        public int Row
        {
            get => CurrentCell?.RowIndex ?? -1;
            set => CurrentCell = base[System.Math.Max(Col, 0), value];
        }

        /// <summary>Whether the current cell is being edited; false ends the edit.</summary>
        public bool EditActive
        {
            get => IsCurrentCellInEditMode;
            set
            {
                if (value)
                    BeginEdit(true);
                else
                    EndEdit();
            }
        }

        /// <summary>Whether the current row holds changes not yet written to its data source.</summary>
        public bool DataChanged => IsCurrentRowDirty;

        public AddNewModeEnum AddNewMode
        {
            get
            {
                if (CurrentRow == null || !AllowUserToAddRows)
                    return AddNewModeEnum.NoAddNew;
                if (CurrentRow.IsNewRow)
                    return AddNewModeEnum.AddNewCurrent;
                return CurrentRow.DataBoundItem is System.Data.DataRowView view && view.IsNew ? AddNewModeEnum.AddNewPending : AddNewModeEnum.NoAddNew;
            }
        }

        /// <summary>Writes the edits of the current row into the data source.</summary>
        public void UpdateData()
        {
            EndEdit();
            if (base.DataSource != null && BindingContext != null)
                BindingContext[base.DataSource, DataMember].EndCurrentEdit();
        }

        /// <summary>
        /// Leaving the grid takes the table row being edited or added into its table, as the .NET
        /// DataGridView does when it loses the focus (Mono's keeps the row pending, so a row typed last
        /// was lost when the user went on to another control).
        /// </summary>
        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel && CurrentRow?.DataBoundItem is System.Data.DataRowView zeile && (zeile.IsNew || zeile.IsEdit))
                UpdateData();
        }

        /// <summary>Deletes the current row (a new row being added is dropped).</summary>
        public void Delete()
        {
            if (CurrentRow == null || CurrentRow.IsNewRow)
                return;
            if (AddNewMode == AddNewModeEnum.AddNewPending && BindingContext != null)
                BindingContext[base.DataSource, DataMember].CancelCurrentEdit();
            else
                Rows.Remove(CurrentRow);
        }

        /// <summary>
        /// Mono's DataGridView adds a record to the bound list as soon as the current cell enters the
        /// row for new records, and then fails on the next change of the list; the current cell enters
        /// that row only by a click there, as the user starts a new record.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (AllowUserToAddRows && rowIndex >= 0 && rowIndex == NewRowIndex && !throughMouseClick)
            {
                if (rowIndex == 0)
                    return false;
                rowIndex--;
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && DisplayColumn(base.Columns[e.ColumnIndex]).FetchStyle)
                OnFetchCellStyle(new FetchCellStyleEventArgs(e.RowIndex, e.ColumnIndex, new CellStyle(e.CellStyle)) { Column = DisplayColumn(base.Columns[e.ColumnIndex]) });
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && DisplayColumn(base.Columns[e.ColumnIndex]).OwnerDraw)
            {
                e.PaintBackground(e.ClipBounds, true);
                var args = new OwnerDrawCellEventArgs(e.RowIndex, e.ColumnIndex, e.CellBounds, e.Graphics);
                OnOwnerDrawCell(args);
                e.Handled = args.Handled;
            }
            base.OnCellPainting(e);
        }

        protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (FetchCellTips != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                var args = new FetchCellTipsEventArgs(e.RowIndex, e.ColumnIndex) { Column = DisplayColumn(base.Columns[e.ColumnIndex]) };
                FetchCellTips(this, args);
                e.ToolTipText = args.CellTip;
            }
            base.OnCellToolTipTextNeeded(e);
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (ButtonClick != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                C1DisplayColumn column = DisplayColumn(base.Columns[e.ColumnIndex]);
                if (column.ButtonText)
                    ButtonClick(this, new ColEventArgs(e.ColumnIndex, column));
            }
        }

        protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
        {
            base.OnUserDeletedRow(e);
            OnAfterDelete(EventArgs.Empty);
        }
    }
}
