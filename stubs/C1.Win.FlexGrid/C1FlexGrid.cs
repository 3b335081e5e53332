// Stand-in for the grid control C1FlexGrid of the outside component library C1.Win.FlexGrid (not served
// by a registry; 013_FlexGrid holds only helpers around it): a Windows Forms DataGridView addressed the
// FlexGrid way, by grid row and column, where the first Rows.Fixed rows are the heading (the column
// captions). It holds cells of its own or shows a bound table (DataSource), named cell styles with
// colours and drop-down lists (ComboList, a cell with such a style gets a list to pick from), and raises
// CellChanged for every changed cell. Only the members its callers use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.FlexGrid
{
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
    }

    /// <summary>The border of cells; its colour is kept, the grid draws its own lines.</summary>
    public class CellBorder
    {
        public Color Color { get; set; }
    }

    /// <summary>A named style: colours, border and the choices of a drop-down list ("a|b|c").</summary>
    public class CellStyle
    {
        internal CellStyle(string name) { Name = name; }
        internal DataGridViewCellStyle GridStyle { get; } = new DataGridViewCellStyle();
        public string Name { get; }
        public Color BackColor { get => GridStyle.BackColor; set => GridStyle.BackColor = value; }
        public Color ForeColor { get => GridStyle.ForeColor; set => GridStyle.ForeColor = value; }
        public CellBorder Border { get; } = new CellBorder();
        public string ComboList { get; set; } = "";
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();

        public CellStyle Add(string name)
        {
            var style = new CellStyle(name);
            _styles[name] = style;
            return style;
        }

        public CellStyle this[string name] => _styles.TryGetValue(name, out CellStyle style) ? style : null;
        public int Count => _styles.Count;
    }

    /// <summary>A grid row; rows below Rows.Fixed hold data.</summary>
    public class Row
    {
        private readonly C1FlexGrid _grid;
        private CellStyle _style;
        internal Row(C1FlexGrid grid, int index) { _grid = grid; Index = index; }
        public int Index { get; }
        private DataGridViewRow GridRow => _grid.GridRow(Index);

        public object this[int col]
        {
            get => _grid[Index, col];
            set => _grid[Index, col] = value;
        }

        public int Height
        {
            get => GridRow?.Height ?? _grid.ColumnHeadersHeight;
            set { if (GridRow != null) GridRow.Height = Math.Max(2, value); else _grid.ColumnHeadersHeight = Math.Max(4, value); }
        }

        public bool AllowEditing
        {
            get => GridRow == null || !GridRow.ReadOnly;
            set { if (GridRow != null) GridRow.ReadOnly = !value; }
        }

        public CellStyle Style
        {
            get => _style;
            set { _style = value; if (GridRow != null) GridRow.DefaultCellStyle = value?.GridStyle; }
        }
    }

    public class Column
    {
        private readonly C1FlexGrid _grid;
        private CellStyle _style;
        internal Column(C1FlexGrid grid, int index) { _grid = grid; Index = index; }
        public int Index { get; }
        private DataGridViewColumn GridColumn => _grid.Columns[Index];

        public bool AllowEditing
        {
            get => !GridColumn.ReadOnly;
            set => GridColumn.ReadOnly = !value;
        }

        public int Width { get => GridColumn.Width; set => GridColumn.Width = value; }
        public string Caption { get => GridColumn.HeaderText; set => GridColumn.HeaderText = value; }

        public CellStyle Style
        {
            get => _style;
            set { _style = value; GridColumn.DefaultCellStyle = value?.GridStyle; }
        }
    }

    /// <summary>The grid's rows, the heading rows (Fixed) first.</summary>
    public class RowCollection : IEnumerable<Row>
    {
        private readonly C1FlexGrid _grid;
        private readonly Dictionary<int, Row> _rows = new Dictionary<int, Row>();
        private int _fixed = 1;
        internal RowCollection(C1FlexGrid grid) { _grid = grid; }

        public int Fixed
        {
            get => _fixed;
            set { _fixed = Math.Max(0, Math.Min(1, value)); _grid.ColumnHeadersVisible = _fixed > 0; }
        }

        public int Count
        {
            get => _grid.GridRows.Count + _fixed;
            set
            {
                if (_grid.DataSource == null)
                    _grid.RowCount = Math.Max(0, value - _fixed);
                _rows.Clear();
            }
        }

        public int DefaultSize
        {
            get => _grid.RowTemplate.Height;
            set => _grid.RowTemplate.Height = Math.Max(2, value);
        }

        public Row this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (!_rows.TryGetValue(index, out Row row))
                    _rows[index] = row = new Row(_grid, index);
                return row;
            }
        }

        public Row Add()
        {
            Add(1);
            return this[Count - 1];
        }

        public void Add(int count)
        {
            if (count > 0)
                _grid.GridRows.Add(count);
        }

        /// <summary>Removes count rows from index on; heading rows stay.</summary>
        public void RemoveRange(int index, int count)
        {
            for (int i = Math.Min(Count, index + count) - 1; i >= Math.Max(index, _fixed); i--)
                _grid.GridRows.RemoveAt(i - _fixed);
            _rows.Clear();
        }

        public IEnumerator<Row> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ColumnCollection : IEnumerable<Column>
    {
        private readonly C1FlexGrid _grid;
        private readonly Dictionary<int, Column> _cols = new Dictionary<int, Column>();
        internal ColumnCollection(C1FlexGrid grid) { _grid = grid; }

        public int Count
        {
            get => _grid.Columns.Count;
            set { if (_grid.DataSource == null) _grid.ColumnCount = Math.Max(0, value); _cols.Clear(); }
        }

        public Column this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                if (!_cols.TryGetValue(index, out Column col))
                    _cols[index] = col = new Column(_grid, index);
                return col;
            }
        }

        public void Add(int count)
        {
            for (int i = 0; i < count; i++)
                _grid.Columns.Add("Column" + _grid.Columns.Count, "");
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = Math.Min(Count, index + count) - 1; i >= index; i--)
                _grid.Columns.RemoveAt(i);
            _cols.Clear();
        }

        public IEnumerator<Column> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class C1FlexGrid : DataGridView
    {
        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(this);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        public new RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; } = new CellStyleCollection();

        /// <summary>Raised after the value of a cell changed, with its grid row and column.</summary>
        public event RowColEventHandler CellChanged;

        internal DataGridViewRowCollection GridRows => base.Rows;

        /// <summary>The row behind grid row index; null for a heading row.</summary>
        internal DataGridViewRow GridRow(int index) => index < Rows.Fixed ? null : base.Rows[index - Rows.Fixed];

        /// <summary>The value of a cell; in a heading row the column's caption.</summary>
        public object this[int row, int col]
        {
            get
            {
                DataGridViewRow gridRow = GridRow(row);
                if (gridRow == null)
                    return Columns[col].HeaderText;
                object value = gridRow.Cells[col].Value;
                return value is DBNull ? null : value;
            }
            set
            {
                DataGridViewRow gridRow = GridRow(row);
                if (gridRow == null)
                {
                    Columns[col].HeaderText = value?.ToString() ?? "";
                    OnCellChanged(new RowColEventArgs(row, col));
                }
                else
                    gridRow.Cells[col].Value = value;
            }
        }

        /// <summary>Gives a cell a style; a style with a ComboList makes the cell a drop-down list.</summary>
        public void SetCellStyle(int row, int col, CellStyle style)
        {
            DataGridViewRow gridRow = GridRow(row);
            if (gridRow == null)
            {
                Columns[col].HeaderCell.Style = style?.GridStyle;
                return;
            }
            DataGridViewCell cell = gridRow.Cells[col];
            bool combo = !string.IsNullOrEmpty(style?.ComboList) && DataSource == null;
            if (combo || cell is DataGridViewComboBoxCell)
            {
                DataGridViewCell replacement = combo ? new DataGridViewComboBoxCell() : (DataGridViewCell)new DataGridViewTextBoxCell();
                if (replacement is DataGridViewComboBoxCell list)
                {
                    list.Items.AddRange(style.ComboList.Split('|'));
                    if (cell.Value != null && !list.Items.Contains(cell.Value))
                        list.Items.Add(cell.Value);
                }
                replacement.Value = cell.Value;
                gridRow.Cells[col] = cell = replacement;
            }
            cell.Style = style?.GridStyle;
        }

        /// <summary>Sizes every column to its contents.</summary>
        public void AutoSizeCols()
        {
            AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        protected virtual void OnCellChanged(RowColEventArgs e) => CellChanged?.Invoke(this, e);

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                OnCellChanged(new RowColEventArgs(e.RowIndex + Rows.Fixed, e.ColumnIndex));
        }

        protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
        {
            base.OnCurrentCellDirtyStateChanged(e);
            // A pick in a drop-down list counts at once, not when the cell is left.
            if (IsCurrentCellDirty && CurrentCell is DataGridViewComboBoxCell)
                CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }
}
