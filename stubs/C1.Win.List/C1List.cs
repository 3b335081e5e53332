// Stand-in for the list control C1List of the outside component library C1.Win.List (not served by a
// registry; 016_C1WinList holds only its split collection): a Windows Forms DataGridView showing the rows
// of a bound table (DataSource, DataMember) or the items added one by one (DataMode AddItem, the columns
// of an item separated by ';'). In the CheckBox and Simple selection modes a click selects or deselects
// one row; SelectedIndices lists the selected rows. Print preview settings and the designer's layout
// are kept, not used. Only the members its callers use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.List
{
    public enum DataModeEnum { Normal, AddItem }

    public enum SelectionModeEnum { One, Simple, Extended, CheckBox }

    /// <summary>Print preview window settings; kept, the stand-in does not print.</summary>
    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class C1List : DataGridView
    {
        private SelectionModeEnum _selectionMode = SelectionModeEnum.One;
        private bool _extendRightColumn;

        public C1List()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            ReadOnly = true;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            base.MultiSelect = false;
        }

        public DataModeEnum DataMode { get; set; }
        public List<Image> Images { get; } = new List<Image>();
        public PreviewInfo PreviewInfo { get; } = new PreviewInfo();
        /// <summary>The designer's saved layout; kept, not read.</summary>
        public string PropBag { get; set; }
        public long MatchEntryTimeout { get; set; }

        public bool AllowColMove { get => AllowUserToOrderColumns; set => AllowUserToOrderColumns = value; }
        public bool AllowSort { get; set; } = true;
        public bool ColumnHeaders { get => ColumnHeadersVisible; set => ColumnHeadersVisible = value; }
        public Color DeadAreaBackColor { get => BackgroundColor; set => BackgroundColor = value; }
        public Color RowSubDividerColor { get => GridColor; set => GridColor = value; }

        /// <summary>The last column fills the width left.</summary>
        public bool ExtendRightColumn
        {
            get => _extendRightColumn;
            set { _extendRightColumn = value; SetFill(); }
        }

        public new SelectionModeEnum SelectionMode
        {
            get => _selectionMode;
            set { _selectionMode = value; base.MultiSelect = value != SelectionModeEnum.One; }
        }

        /// <summary>The indices of the selected rows, in row order.</summary>
        public IList<int> SelectedIndices
        {
            get
            {
                var indices = new List<int>();
                foreach (DataGridViewRow row in SelectedRows)
                    indices.Add(row.Index);
                indices.Sort();
                return indices;
            }
        }

        /// <summary>Adds a row in AddItem mode; ';' separates its columns.</summary>
        public void AddItem(string item)
        {
            if (DataMode != DataModeEnum.AddItem)
                throw new InvalidOperationException("AddItem nur im DataMode AddItem.");
            string[] cells = item.Split(';');
            while (Columns.Count < cells.Length)
                Columns.Add("Column" + Columns.Count, "");
            Rows.Add(cells);
            if (Rows.Count == 1)
                ClearSelection();
        }

        /// <summary>The text shown in a cell.</summary>
        public string GetItemText(int row, int col)
        {
            return Rows[row].Cells[col].FormattedValue?.ToString() ?? "";
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            base.OnColumnAdded(e);
            e.Column.SortMode = AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            SetFill();
        }

        private void SetFill()
        {
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].AutoSizeMode = ExtendRightColumn && i == Columns.Count - 1 ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.NotSet;
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (_selectionMode != SelectionModeEnum.One)
                ClearSelection();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            if ((_selectionMode == SelectionModeEnum.CheckBox || _selectionMode == SelectionModeEnum.Simple)
                && e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.Cell && Enabled)
            {
                Focus();
                Rows[hit.RowIndex].Selected = !Rows[hit.RowIndex].Selected;
                return;
            }
            base.OnMouseDown(e);
        }
    }
}
