// Stand-in for the ComponentOne TrueDBGrid (not served), continued: what the result viewer (085) calls: column
// aggregates and footers, the even-row, heading and footer styles, record selectors, grouping by columns, row
// values by index, the row under a point, and the filter, delete, column resize, column update and error events.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.TrueDBGrid
{
    public delegate void CancelEventHandler(object sender, CancelEventArgs e);
    public delegate void ColResizeEventHandler(object sender, ColResizeEventArgs e);
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    /// <summary>The aggregate a column shows in its footer.</summary>
    public enum AggregateEnum { None, Sum, Average, Count, Min, Max, Std, StdPop, Var, VarPop, Custom }

    /// <summary>A column was resized; Cancel keeps the old width.</summary>
    public class ColResizeEventArgs : CancelEventArgs
    {
        public ColResizeEventArgs(int colIndex, C1DisplayColumn column) { ColIndex = colIndex; Column = column; }
        public int ColIndex { get; }
        public C1DisplayColumn Column { get; }
    }

    /// <summary>A data error of the grid; Handled suppresses the message, Continue goes on.</summary>
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
        public bool Continue { get; set; }
    }

    public partial class C1DataColumn
    {
        /// <summary>The aggregate of the column's footer.</summary>
        public AggregateEnum Aggregate { get; set; }

        /// <summary>The footer text; shown in the grid's footer row when ColumnFooters is on.</summary>
        public string FooterText { get; set; } = string.Empty;
    }

    public partial class Split
    {
        public GridStyle HeadingStyle => new GridStyle(_grid.ColumnHeadersDefaultCellStyle);

        public bool RecordSelectors { get => _grid.RowHeadersVisible; set => _grid.RowHeadersVisible = value; }
    }

    public partial class GridStyle
    {
        public Font Font { get => CellStyle.Font; set => CellStyle.Font = value; }
    }

    public partial class C1TrueDBGrid
    {
        /// <summary>Rows alternate between the grid's style and EvenRowStyle.</summary>
        public bool AlternatingRows { get; set; }

        public GridStyle EvenRowStyle => new GridStyle(AlternatingRowsDefaultCellStyle);

        /// <summary>Footers (the columns' FooterText) are shown below the rows.</summary>
        public bool ColumnFooters { get; set; }

        public GridStyle FooterStyle { get; } = new GridStyle(new DataGridViewCellStyle());

        /// <summary>The filter bar; not drawn (filters go through the columns' filter texts).</summary>
        public bool FilterBar { get; set; }

        /// <summary>FetchRowStyle is raised for each row when on.</summary>
        public bool FetchRowStyles { get; set; }

        /// <summary>The columns of the group-by view.</summary>
        public List<C1DataColumn> GroupedColumns { get; } = new List<C1DataColumn>();

        public event EventHandler FilterChange;
        public event CancelEventHandler BeforeDelete;
        public event ColResizeEventHandler ColResize;
        public event ErrorEventHandler Error;

        /// <summary>The bound item (for a table a DataRowView) of a row.</summary>
        public object this[int row] => row >= 0 && row < Rows.Count ? Rows[row].DataBoundItem : null;

        /// <summary>The value of a cell, by row and column index.</summary>
        public new object this[int row, int col] { get => base[col, row].Value; set => base[col, row].Value = value; }

        /// <summary>Shows the bound data again.</summary>
        public void Rebind()
        {
            Refresh();
        }

        /// <summary>Shows the bound data again; the columns are kept either way (they follow the source).</summary>
        public void Rebind(bool holdFields)
        {
            Rebind();
        }

        /// <summary>The row at a y position of the grid; -1 if there is none.</summary>
        public int RowContaining(int y)
        {
            return HitTest(0, y).RowIndex;
        }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            ColResize?.Invoke(this, new ColResizeEventArgs(e.Column.Index, DisplayColumn(e.Column)));
        }

        internal void RaiseError(DataGridViewDataErrorEventArgs e)
        {
            if (Error != null)
            {
                var args = new ErrorEventArgs(e.Exception);
                Error(this, args);
            }
        }
    }

    public partial class C1DataColumnCollection
    {
        public int IndexOf(C1DataColumn column)
        {
            int index = 0;
            foreach (C1DataColumn c in this)
            {
                if (ReferenceEquals(c, column))
                    return index;
                index++;
            }
            return -1;
        }
    }

    public partial class C1DataColumn
    {
        /// <summary>Draws the column's cells again.</summary>
        public void RefreshCell()
        {
            _column.DataGridView?.InvalidateColumn(_column.Index);
        }
    }
}
