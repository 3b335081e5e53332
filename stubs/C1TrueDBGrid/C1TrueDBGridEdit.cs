// Stand-in for the ComponentOne TrueDBGrid (not served), continued: the edit, row and filter events as
// the grids of 049 override them, raised from the matching DataGridView events.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public enum AlignHorzEnum { General, Near, Center, Far, Justify }

    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class BeforeColEditEventArgs : CancelEventArgs
    {
        public BeforeColEditEventArgs(int colIndex, C1DisplayColumn column) { ColIndex = colIndex; Column = column; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
    }

    public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);

    public class BeforeColUpdateEventArgs : BeforeColEditEventArgs
    {
        public BeforeColUpdateEventArgs(int colIndex, C1DisplayColumn column, object oldValue) : base(colIndex, column) { OldValue = oldValue; }
        public object OldValue { get; }
    }

    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(string condition) { Condition = condition; }
        public string Condition { get; }
    }

    public class OwnerDrawCellEventArgs : EventArgs
    {
        public OwnerDrawCellEventArgs(int row, int col, Rectangle cellRect, Graphics graphics) { Row = row; Col = col; CellRect = cellRect; Graphics = graphics; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle CellRect { get; }
        public Graphics Graphics { get; }
        public bool Handled { get; set; }
    }

    public partial class CellStyle
    {
        public AlignHorzEnum HorizontalAlignment
        {
            get => CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? AlignHorzEnum.Far : CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter ? AlignHorzEnum.Center : AlignHorzEnum.Near;
            set => CellStyle.Alignment = value == AlignHorzEnum.Far ? DataGridViewContentAlignment.MiddleRight : value == AlignHorzEnum.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    public partial class FetchCellStyleEventArgs
    {
        public C1DisplayColumn Column { get; internal set; }
    }

    public partial class C1DataColumn
    {
        private string _filterText = string.Empty;
        internal bool HasEditValue;
        internal object EditValue;

        /// <summary>The text of the column's filter cell; changing it filters the grid.</summary>
        public string FilterText
        {
            get => _filterText;
            set
            {
                _filterText = value ?? string.Empty;
                (Grid as C1TrueDBGrid)?.RaiseFilterChange();
            }
        }

        public Type DataType => _column.ValueType ?? typeof(string);
        public object Tag { get => _column.Tag; set => _column.Tag = value; }
        public string CellText(int row) => Convert.ToString(Grid[_column.Index, row].FormattedValue);
    }

    public partial class C1DisplayColumn
    {
        public bool OwnerDraw { get; set; }
    }

    public partial class C1TrueDBGrid
    {
        private bool _rowDirty;
        private bool _colDirty;

        /// <summary>A cell edit was written to the row (raised when the edit ends).</summary>
        public event ColEventHandler AfterColUpdate;

        /// <summary>A changed row was written to the data source.</summary>
        public event EventHandler AfterUpdate;

        /// <summary>A cell edit is about to be written to the row; Cancel keeps the old value.</summary>
        public event BeforeColUpdateEventHandler BeforeColUpdate;

        /// <summary>Whether the user may move columns.</summary>
        public bool AllowColMove { get => AllowUserToOrderColumns; set => AllowUserToOrderColumns = value; }

        /// <summary>The text of the cell being edited changed (raised as the user types).</summary>
        public event EventHandler Change;

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            if (IsCurrentCellDirty)
                Change?.Invoke(this, EventArgs.Empty);
        }

        public object this[int row, string columnName] => base[DataColumnsByField(columnName).Index, row].Value;

        private DataGridViewColumn DataColumnsByField(string name)
        {
            foreach (DataGridViewColumn column in base.Columns)
                if (column.DataPropertyName == name || column.Name == name)
                    return column;
            throw new ArgumentException(name);
        }

        internal void RaiseFilterChange() => OnFilterChange(EventArgs.Empty);

        protected virtual void OnFilterChange(EventArgs e) => FilterChange?.Invoke(this, e);
        protected virtual void OnAfterSort(FilterEventArgs e) { }
        protected virtual void OnBeforeInsert(CancelEventArgs e) { }
        protected virtual void OnAfterInsert(EventArgs e) { }
        protected virtual void On_AddNew(EventArgs e) { }
        protected virtual void OnBeforeDelete(CancelEventArgs e) => BeforeDelete?.Invoke(this, e);
        protected virtual void OnAfterDelete(EventArgs e) => AfterDelete?.Invoke(this, e);
        protected virtual void OnBeforeColEdit(BeforeColEditEventArgs e) { }
        protected virtual void OnAfterColEdit(ColEventArgs e) { }
        protected virtual void OnBeforeColUpdate(BeforeColUpdateEventArgs e) => BeforeColUpdate?.Invoke(this, e);
        protected virtual void OnBeforeUpdate(CancelEventArgs e) => BeforeUpdate?.Invoke(this, e);
        protected virtual void OnAfterUpdate(EventArgs e) => AfterUpdate?.Invoke(this, e);
        protected virtual void OnAfterColUpdate(ColEventArgs e) => AfterColUpdate?.Invoke(this, e);
        protected virtual void OnFetchCellStyle(FetchCellStyleEventArgs e) => FetchCellStyle?.Invoke(this, e);
        protected virtual void OnValueItemError(ColEventArgs e) { }
        protected virtual void OnOwnerDrawCell(OwnerDrawCellEventArgs e) { }

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            OnBeforeInsert(new CancelEventArgs());
            base.OnUserAddedRow(e);
            On_AddNew(EventArgs.Empty);
            OnAfterInsert(EventArgs.Empty);
        }

        protected override void OnUserDeletingRow(DataGridViewRowCancelEventArgs e)
        {
            var args = new CancelEventArgs();
            OnBeforeDelete(args);
            e.Cancel |= args.Cancel;
            base.OnUserDeletingRow(e);
        }

        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            var args = new BeforeColEditEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex]));
            OnBeforeColEdit(args);
            e.Cancel |= args.Cancel;
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            base.OnCellEndEdit(e);
            if (_colDirty)
            {
                _colDirty = false;
                OnAfterColUpdate(new ColEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex])));
            }
            OnAfterColEdit(new ColEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex])));
        }

        /// <summary>An edited cell whose text changed is about to be written: its new value is the column's Value meanwhile.</summary>
        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && IsCurrentCellInEditMode
                && Convert.ToString(e.FormattedValue) != Convert.ToString(base[e.ColumnIndex, e.RowIndex].FormattedValue))
            {
                C1DataColumn data = DataColumn(base.Columns[e.ColumnIndex]);
                data.EditValue = data.Untranslate(e.FormattedValue);
                data.HasEditValue = true;
                try
                {
                    var args = new BeforeColUpdateEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex]), base[e.ColumnIndex, e.RowIndex].Value);
                    OnBeforeColUpdate(args);
                    e.Cancel |= args.Cancel;
                }
                finally
                {
                    data.HasEditValue = false;
                }
                _rowDirty |= !e.Cancel;
                _colDirty = !e.Cancel;
            }
            base.OnCellValidating(e);
        }

        protected override void OnRowValidating(DataGridViewCellCancelEventArgs e)
        {
            if (_rowDirty)
            {
                var args = new CancelEventArgs();
                OnBeforeUpdate(args);
                e.Cancel |= args.Cancel;
            }
            base.OnRowValidating(e);
        }

        protected override void OnRowValidated(DataGridViewCellEventArgs e)
        {
            base.OnRowValidated(e);
            if (_rowDirty)
            {
                _rowDirty = false;
                OnAfterUpdate(EventArgs.Empty);
            }
        }

        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnColumnHeaderMouseClick(e);
            if (SortedColumn != null)
                OnAfterSort(new FilterEventArgs(SortedColumn.DataPropertyName + (SortOrder == SortOrder.Descending ? " DESC" : "")));
        }

        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
        {
            if (e.ColumnIndex >= 0)
                OnValueItemError(new ColEventArgs(e.ColumnIndex, DisplayColumn(base.Columns[e.ColumnIndex])));
            RaiseError(e);
            e.ThrowException = false;
        }
    }
}
