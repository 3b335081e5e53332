// Stand-in for the ComponentOne TrueDBGrid (not served), continued: column formats and filters, the
// rows of the split, hit tests and the settings the grids of 049 set, on the DataGridView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public enum CellTipEnum { NoCellTips, Anchored, Floating, DataError }

    public enum PointAtEnum { NotInGrid, AtCaption, AtSplitHeader, AtSplitSizeBox, AtRowSelect, AtRowSize, AtColumnHeader, AtColumnFooter, AtColumnSize, AtDataArea, AtGroupArea, AtGroupHeader, AtNothing, AtFilterBar }

    public enum DataViewEnum { Normal, Inverted, Form, GroupBy, MultipleLines, Hierarchical, MultipleLinesFixed }

    public class ViewRow
    {
        internal ViewRow(int index) { DataRowIndex = index; }
        /// <summary>The index of the row in the bound list.</summary>
        public int DataRowIndex { get; }
    }

    public class ViewRowCollection
    {
        private readonly DataGridView _grid;
        internal ViewRowCollection(DataGridView grid) { _grid = grid; }
        public int Count => _grid.Rows.Count - (_grid.AllowUserToAddRows ? 1 : 0);
        public ViewRow this[int index] => new ViewRow(index);
    }

    /// <summary>The indexes of the selected rows, in row order.</summary>
    public class SelectedRowCollection : IEnumerable<int>
    {
        private readonly DataGridView _grid;
        internal SelectedRowCollection(DataGridView grid) { _grid = grid; }
        private List<int> Indexes()
        {
            var list = new List<int>();
            foreach (DataGridViewRow row in ((DataGridView)_grid).SelectedRows)
                if (!row.IsNewRow)
                    list.Add(row.Index);
            list.Sort();
            return list;
        }
        public int Count => Indexes().Count;
        public int this[int index] => Indexes()[index];
        public void Clear() => _grid.ClearSelection();
        public void Add(int row) => _grid.Rows[row].Selected = true;
        public IEnumerator<int> GetEnumerator() => Indexes().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class Split
    {
        internal Split(C1TrueDBGrid grid, bool withRows) : this(grid) { Rows = new ViewRowCollection(grid); _grid = grid; }
        private readonly C1TrueDBGrid _grid;
        public ViewRowCollection Rows { get; }
        public int RecordSelectorWidth { get => _grid.RowHeadersWidth; set => _grid.RowHeadersWidth = Math.Max(value, 4); }
        public int ColumnCaptionHeight { get => _grid.ColumnHeadersHeight; set => _grid.ColumnHeadersHeight = Math.Max(value, 4); }
        /// <summary>How far the split is scrolled to the right, in pixels.</summary>
        public int HorizontalOffset { get => _grid.HorizontalScrollingOffset; set => _grid.HorizontalScrollingOffset = value; }
    }

    public partial class GridStyle
    {
        /// <summary>The back colour is inherited again.</summary>
        public void ResetBackColor() { CellStyle.BackColor = Color.Empty; }
    }

    public partial class ValueItems
    {
        /// <summary>Only values of the list may be entered.</summary>
        public bool Validate { get; set; }
    }

    public partial class C1DataColumn
    {
        /// <summary>The level of the column in a hierarchical view (0: the rows of the list itself).</summary>
        public int Level { get; set; }

        public string NumberFormat
        {
            get => _column.DefaultCellStyle.Format;
            set => _column.DefaultCellStyle.Format = value;
        }

        /// <summary>The longest text the column takes (0: no limit).</summary>
        public int DataWidth
        {
            get => _column is DataGridViewTextBoxColumn text && text.MaxInputLength != 32767 ? text.MaxInputLength : 0;
            set
            {
                if (_column is DataGridViewTextBoxColumn text)
                    text.MaxInputLength = value > 0 ? value : 32767;
            }
        }

        public bool FilterDropdown { get; set; }
        public string FilterDropdownText { get; set; }
        public string Text => Grid?.CurrentRow == null ? null : Convert.ToString(Grid[_column.Index, Grid.CurrentRow.Index].FormattedValue);
        internal DataGridViewColumn GridColumn => _column;
    }

    public partial class C1DisplayColumnCollection
    {
        public C1DisplayColumn this[C1DataColumn column] => _grid.DisplayColumn(column.GridColumn);

        public void RemoveAt(int index)
        {
            C1DisplayColumn column = this[index];
            _removed.Add(column);
            _grid.GridColumnOf(column).Visible = false;
        }
        private readonly List<C1DisplayColumn> _removed = new List<C1DisplayColumn>();

        /// <summary>Moves a column to the given display position; the columns from there on move one place on. Mono's
        /// DataGridView does not shift them: it numbers the columns anew by display index and puts a column set onto an
        /// occupied index by its column index, before or behind the other. So each column, in the new order, is set
        /// past the last one (Mono takes that index and renumbers).</summary>
        public void Insert(int index, C1DisplayColumn column)
        {
            if (_removed.Remove(column))
                _grid.GridColumnOf(column).Visible = true;
            List<C1DisplayColumn> order = Columns();
            order.Remove(column);
            order.Insert(Math.Max(0, Math.Min(index, order.Count)), column);
            foreach (C1DisplayColumn display in order)
                _grid.GridColumnOf(display).DisplayIndex = order.Count;
        }
    }

    public partial class C1TrueDBGrid
    {
        private int _bindingSuspended;

        public CellTipEnum CellTips { get => ShowCellToolTips ? CellTipEnum.Floating : CellTipEnum.NoCellTips; set => ShowCellToolTips = value != CellTipEnum.NoCellTips; }
        public bool AllowFilter { get; set; } = true;
        public bool FilterActive
        {
            get => IsCurrentCellInEditMode && CurrentCell?.RowIndex < 0;
            set { if (!value && FilterActive) EndEdit(); }
        }
        public bool AllowSort { get; set; } = true;
        public bool AllowArrows { get; set; } = true;
        public int DefColWidth { get; set; }
        public Image ErrorImage { get; set; }
        public DataViewEnum DataView { get; set; }
        public int RowPosition => CurrentCell?.RowIndex ?? -1;
        public new SelectedRowCollection SelectedRows => new SelectedRowCollection(this);

        public void SetDataBinding(object dataSource, string dataMember) => SetDataBinding(dataSource, dataMember, false);

        public List<C1DataColumn> SelectedCols
        {
            get
            {
                var list = new List<C1DataColumn>();
                foreach (DataGridViewColumn column in SelectedColumns)
                    list.Add(DataColumn(column));
                return list;
            }
        }

        internal DataGridViewColumn GridColumnOf(C1DisplayColumn display)
        {
            foreach (DataGridViewColumn column in base.Columns)
                if (DisplayColumn(column) == display)
                    return column;
            return null;
        }

        public void SuspendBinding() => _bindingSuspended++;

        public void ResumeBinding()
        {
            if (_bindingSuspended > 0 && --_bindingSuspended == 0)
                Refresh();
        }

        public void BeginInit() => SuspendLayout();

        public void EndInit() => ResumeLayout();

        public int ColContaining(int x)
        {
            HitTestInfo hit = HitTest(x, ColumnHeadersHeight + 1);
            return hit.ColumnIndex < 0 ? -1 : Splits[0].DisplayColumns.IndexOf(DisplayColumn(base.Columns[hit.ColumnIndex]));
        }

        public int SplitContaining(int x, int y) => HitTest(x, y).Type == DataGridViewHitTestType.None ? -1 : 0;

        public PointAtEnum PointAt(Point p) => PointAt(p.X, p.Y);

        public PointAtEnum PointAt(int x, int y)
        {
            switch (HitTest(x, y).Type)
            {
                case DataGridViewHitTestType.Cell: return PointAtEnum.AtDataArea;
                case DataGridViewHitTestType.ColumnHeader: return PointAtEnum.AtColumnHeader;
                case DataGridViewHitTestType.RowHeader: return PointAtEnum.AtRowSelect;
                case DataGridViewHitTestType.None: return PointAtEnum.AtNothing;
                default: return PointAtEnum.NotInGrid;
            }
        }
    }
}
