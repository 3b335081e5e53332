// Stand-in for the print document's table (outside code, no part holds it): RenderTable with its rows,
// columns, cells (text or an area of render objects) and row groups (styles, header rows repeated on each
// page). Indexing a cell beyond the table's end adds the rows and columns up to it.
using System.Collections.Generic;

namespace C1.FenleVel
{
    public enum StretchColumnEnum { None, Expand, Yes }

    public enum TableHeaderEnum { None, Default, All }

    public enum TableFooterEnum { None, Default }

    public enum TableSizingModeEnum { Default, Fixed, Auto }

    public class RenderTable : RenderObject
    {
        public RenderTable()
        {
            Rows = new TableRowCollection(this);
            Cols = new TableColCollection();
            Cells = new TableCellCollection(this);
            RowGroups = new TableVectorGroupCollection(this);
        }

        public RenderTable(int rowCount, int colCount) : this()
        {
            Ensure(rowCount - 1, colCount - 1);
        }

        public TableRowCollection Rows { get; }
        public TableColCollection Cols { get; }
        public TableCellCollection Cells { get; }
        public TableVectorGroupCollection RowGroups { get; }
        /// <summary>Style of every cell (padding, cell text values).</summary>
        public Style CellStyle { get; } = new Style();
        public TableSizingModeEnum ColumnSizingMode { get; set; }

        internal void Ensure(int row, int col)
        {
            while (Rows.Count <= row)
                Rows.List.Add(new TableRow());
            while (Cols.Count <= col)
                Cols.List.Add(new TableCol());
        }
    }

    public class TableRow
    {
        internal readonly List<TableCell> Cells = new List<TableCell>();
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
    }

    public class TableCol
    {
        internal Style Style { get; } = new Style();
        public Unit Width { get; set; }
        public StretchColumnEnum Stretch { get; set; }
    }

    public class TableCell
    {
        private RenderArea _area;
        internal TableCell(RenderTable table) { Table = table; }

        internal RenderTable Table { get; }
        public string Text { get; set; }
        public Style Style { get; } = new Style();

        /// <summary>The render objects shown in the cell (in place of its text).</summary>
        public RenderArea Area
        {
            get
            {
                if (_area == null)
                    _area = new RenderArea { Parent = Table };
                return _area;
            }
        }

        internal bool HasArea => _area != null && _area.Children.Count > 0;
    }

    public class TableRowCollection
    {
        private readonly RenderTable _table;
        internal readonly List<TableRow> List = new List<TableRow>();

        internal TableRowCollection(RenderTable table) { _table = table; }

        public int Count => List.Count;

        public TableRow this[int index]
        {
            get
            {
                _table.Ensure(index, 0);
                return List[index];
            }
        }

        /// <summary>Inserts count empty rows before index; the rows from there on move down.</summary>
        public void Insert(int index, int count)
        {
            for (int i = 0; i < count; i++)
                List.Insert(index, new TableRow());
        }
    }

    public class TableColCollection
    {
        internal readonly List<TableCol> List = new List<TableCol>();

        public int Count => List.Count;

        public TableCol this[int index]
        {
            get
            {
                while (List.Count <= index)
                    List.Add(new TableCol());
                return List[index];
            }
        }
    }

    public class TableCellCollection
    {
        private readonly RenderTable _table;

        internal TableCellCollection(RenderTable table) { _table = table; }

        public TableCell this[int row, int col]
        {
            get
            {
                _table.Ensure(row, col);
                var cells = _table.Rows.List[row].Cells;
                while (cells.Count <= col)
                    cells.Add(new TableCell(_table));
                return cells[col];
            }
        }

        /// <summary>The cell if it was made, else null (no rows or columns are added).</summary>
        internal TableCell Find(int row, int col)
        {
            var cells = _table.Rows.List[row].Cells;
            return col < cells.Count ? cells[col] : null;
        }
    }

    /// <summary>
    /// A run of rows that share a style; header groups repeat at the top of each page the table spans, the rows
    /// of a footer group stay on one page.
    /// </summary>
    public class TableVectorGroup
    {
        internal TableRow First;
        internal int Count;
        public Style Style { get; } = new Style();
        public TableHeaderEnum Header { get; set; }
        public TableFooterEnum Footer { get; set; }
        /// <summary>Rows of the table that stay on the page before the group when it moves to the next page.</summary>
        public int MinVectorsBefore { get; set; }
    }

    public class TableVectorGroupCollection
    {
        private readonly RenderTable _table;
        internal readonly List<TableVectorGroup> List = new List<TableVectorGroup>();

        internal TableVectorGroupCollection(RenderTable table) { _table = table; }

        /// <summary>The group of count rows from index on (made on first use).</summary>
        public TableVectorGroup this[int index, int count]
        {
            get
            {
                var first = _table.Rows[index];
                _table.Ensure(index + count - 1, 0);
                foreach (var g in List)
                    if (g.First == first && g.Count == count)
                        return g;
                var group = new TableVectorGroup { First = first, Count = count };
                List.Add(group);
                return group;
            }
        }

        /// <summary>For each row the groups it belongs to.</summary>
        internal List<TableVectorGroup>[] ByRow()
        {
            var rows = _table.Rows.List;
            var index = new Dictionary<TableRow, int>();
            var result = new List<TableVectorGroup>[rows.Count];
            for (int r = 0; r < rows.Count; r++)
            {
                index[rows[r]] = r;
                result[r] = new List<TableVectorGroup>();
            }
            foreach (var g in List)
                if (index.TryGetValue(g.First, out int start))
                    for (int r = start; r < start + g.Count && r < rows.Count; r++)
                        result[r].Add(g);
            return result;
        }
    }
}
