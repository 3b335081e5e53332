// Stand-in for the ComponentOne TrueDBGrid control (C1.Win.TrueDBGrid, not served): a working
// replacement on the Windows Forms DataGridView with the members the program calls.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace C1.Win.TrueDBGrid
{
    public enum RowSizingEnum { None, AllRows, IndividualRows }

    public enum MultiSelectEnum { None, Extended }

    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

    /// <summary>Asks for the style of a row before it is drawn.</summary>
    public class FetchRowStyleEventArgs : System.EventArgs
    {
        public FetchRowStyleEventArgs(int row, GridStyle cellStyle) { Row = row; CellStyle = cellStyle; }
        public int Row { get; }
        public GridStyle CellStyle { get; }
    }

    /// <summary>Colours of cells, on a Windows Forms cell style.</summary>
    public partial class GridStyle
    {
        internal GridStyle(DataGridViewCellStyle style) { CellStyle = style; }
        internal DataGridViewCellStyle CellStyle { get; }
        public Color BackColor { get => CellStyle.BackColor; set => CellStyle.BackColor = value; }
        public Color ForeColor { get => CellStyle.ForeColor; set => CellStyle.ForeColor = value; }
        public AlignHorzEnum HorizontalAlignment
        {
            get => CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ? AlignHorzEnum.Far : CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter ? AlignHorzEnum.Center : AlignHorzEnum.Near;
            set => CellStyle.Alignment = value == AlignHorzEnum.Far ? DataGridViewContentAlignment.MiddleRight : value == AlignHorzEnum.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }
    }

    /// <summary>
    /// The data side of a column: its caption (the heading), the field it shows, the value items that
    /// translate a stored value into the text shown and the drop-down list to pick a value from.
    /// </summary>
    public partial class C1DataColumn
    {
        private readonly DataGridViewColumn _column;
        internal C1DataColumn(DataGridViewColumn column) { _column = column; }
        public string Caption { get => _column.HeaderText; set => _column.HeaderText = value; }
        public string DataField { get => _column.DataPropertyName; set => _column.DataPropertyName = value; }
        public ValueItems ValueItems { get; } = new ValueItems();
        public C1TrueDBDropdown DropDown { get; set; }

        /// <summary>The text shown for a stored value: the display value of its value item, or of the drop-down's row.</summary>
        internal object Translate(object value)
        {
            if (ValueItems.Translate)
                foreach (ValueItem item in ValueItems.Values)
                    if (ValueItem.SameValue(item.Value, value))
                        return item.DisplayValue;
            if (DropDown != null && DropDown.ValueTranslate)
                return DropDown.DisplayValueOf(value) ?? value;
            return value;
        }

        /// <summary>The stored value for a text typed or picked: the value of the item showing it.</summary>
        internal object Untranslate(object text)
        {
            if (ValueItems.Translate)
                foreach (ValueItem item in ValueItems.Values)
                    if (ValueItem.SameValue(item.DisplayValue, text))
                        return item.Value;
            return text;
        }
    }

    /// <summary>The display side of a column: width, cell and heading style.</summary>
    public partial class C1DisplayColumn
    {
        private readonly DataGridViewColumn _column;
        internal C1DisplayColumn(DataGridViewColumn column, C1DataColumn dataColumn)
        {
            _column = column;
            DataColumn = dataColumn;
            Style = new GridStyle(column.DefaultCellStyle);
            HeadingStyle = new GridStyle(column.HeaderCell.Style);
        }
        public C1DataColumn DataColumn { get; }
        public GridStyle Style { get; }
        public GridStyle HeadingStyle { get; }
        /// <summary>The column's width; a width below the column's least width (C1 takes 0 for a column hardly seen, the
        /// DataGridView refuses it) is the least width.</summary>
        public int Width { get => _column.Width; set => _column.Width = System.Math.Max(value, _column.MinimumWidth); }
        public bool Visible { get => _column.Visible; set => _column.Visible = value; }
        /// <summary>The column's least width (at least 2, the grid's own least).</summary>
        public int MinWidth { get => _column.MinimumWidth; set => _column.MinimumWidth = System.Math.Max(2, value); }
        /// <summary>The cells take only the values of the column's value list (its drop-down).</summary>
        public bool DropDownList { get; set; }
        /// <summary>Sizes the column to its heading (measured here: Mono's GetPreferredWidth answers the least width; the cells
        /// are not read, their values may come from properties that throw).</summary>
        public void AutoSize()
        {
            Font font = _column.DataGridView?.Font ?? Control.DefaultFont;
            int width = TextRenderer.MeasureText(_column.HeaderText ?? string.Empty, font).Width;
            _column.Width = System.Math.Max(_column.MinimumWidth, width + 12);
        }
    }

    /// <summary>The grid's columns in display order.</summary>
    public partial class C1DisplayColumnCollection : IEnumerable<C1DisplayColumn>
    {
        private readonly C1TrueDBGrid _grid;
        internal C1DisplayColumnCollection(C1TrueDBGrid grid) { _grid = grid; }
        private List<C1DisplayColumn> Columns()
        {
            var list = new List<C1DisplayColumn>();
            foreach (DataGridViewColumn column in _grid.GridColumns)
                list.Add(_grid.DisplayColumn(column));
            list.Sort((a, b) => _grid.DisplayIndexOf(a).CompareTo(_grid.DisplayIndexOf(b)));
            return list;
        }
        public int Count => _grid.GridColumns.Count;
        public int IndexOf(C1DisplayColumn column) => Columns().IndexOf(column);
        public C1DisplayColumn this[int index] => Columns()[index];
        /// <summary>The column showing the field (or named, or captioned) name.</summary>
        public C1DisplayColumn this[string name] => Columns().Find(c => c.DataColumn.DataField == name) ?? (_grid.GridColumns[name] is DataGridViewColumn named ? _grid.DisplayColumn(named) : null)
            ?? Columns().Find(c => c.DataColumn.Caption == name);
        public IEnumerator<C1DisplayColumn> GetEnumerator() => Columns().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The grid's data columns in the order of the fields.</summary>
    public partial class C1DataColumnCollection : IEnumerable<C1DataColumn>
    {
        private readonly C1TrueDBGrid _grid;
        internal C1DataColumnCollection(C1TrueDBGrid grid) { _grid = grid; }
        public int Count => _grid.GridColumns.Count;
        public C1DataColumn this[int index] => _grid.DataColumn(_grid.GridColumns[index]);

        /// <summary>The column of the field (or named) name; null if there is none.</summary>
        public C1DataColumn this[string name]
        {
            get
            {
                foreach (DataGridViewColumn column in _grid.GridColumns)
                    if (column.DataPropertyName == name)
                        return _grid.DataColumn(column);
                DataGridViewColumn named = _grid.GridColumns[name];
                return named == null ? null : _grid.DataColumn(named);
            }
        }

        public IEnumerator<C1DataColumn> GetEnumerator()
        {
            foreach (DataGridViewColumn column in _grid.GridColumns)
                yield return _grid.DataColumn(column);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A view of the grid; this stand-in has one split holding all columns.</summary>
    public partial class Split
    {
        internal Split(C1TrueDBGrid grid) { DisplayColumns = new C1DisplayColumnCollection(grid); }
        public C1DisplayColumnCollection DisplayColumns { get; }
    }

    public class SplitCollection
    {
        private readonly Split _split;
        internal SplitCollection(C1TrueDBGrid grid) { _split = new Split(grid, true); }
        public Split this[int index] => index == 0 ? _split : throw new System.ArgumentOutOfRangeException(nameof(index));
    }

    /// <summary>Print preview window settings; kept, the stand-in does not print.</summary>
    public partial class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    /// <summary>Print settings; kept, the stand-in does not print.</summary>
    public partial class PrintInfo
    {
        public enum MeasurementDeviceEnum { Screen, MeasurementPrinter, Printer, DefaultPrinter, PrinterMetrics, High_Resolution, HostPrinter, Library, Device }
        public MeasurementDeviceEnum MeasurementDevice { get; set; }
        public string MeasurementPrinterName { get; set; }
        public System.Drawing.Printing.PageSettings PageSettings { get; set; }
    }

    public partial class C1TrueDBGrid : DataGridView
    {
        private readonly Dictionary<DataGridViewColumn, C1DisplayColumn> _displayColumns = new Dictionary<DataGridViewColumn, C1DisplayColumn>();
        private readonly Dictionary<DataGridViewColumn, C1DataColumn> _dataColumns = new Dictionary<DataGridViewColumn, C1DataColumn>();

        public C1TrueDBGrid()
        {
            Splits = new SplitCollection(this);
            Columns = new C1DataColumnCollection(this);
            EnableHeadersVisualStyles = false;
        }

        public SplitCollection Splits { get; }
        public new C1DataColumnCollection Columns { get; }
        internal DataGridViewColumnCollection GridColumns => base.Columns;
        public RowSizingEnum AllowRowSizing { get => AllowUserToResizeRows ? RowSizingEnum.AllRows : RowSizingEnum.None; set => AllowUserToResizeRows = value != RowSizingEnum.None; }
        public new MultiSelectEnum MultiSelect { get => base.MultiSelect ? MultiSelectEnum.Extended : MultiSelectEnum.None; set => base.MultiSelect = value != MultiSelectEnum.None; }
        public List<Image> Images { get; } = new List<Image>();
        public PreviewInfo PreviewInfo { get; } = new PreviewInfo();
        public PrintInfo PrintInfo { get; } = new PrintInfo();
        public bool UseCompatibleTextRendering { get; set; }
        /// <summary>
        /// The designer's saved layout (a "Blob"): its data columns (DataCols, each C1DataColumn's caption and field) are
        /// the grid's columns before it is bound (once: the designer applies it twice); the rest is kept, not read.
        /// </summary>
        public string PropBag
        {
            get => _propBag;
            set
            {
                _propBag = value;
                if (!string.IsNullOrEmpty(value))
                    foreach (XElement column in XElement.Parse(value).Elements("DataCols").Elements("C1DataColumn"))
                        if (Columns[(string)column.Attribute("DataField")] == null)
                            base.Columns.Add(new DataGridViewTextBoxColumn { Name = (string)column.Attribute("Caption"), HeaderText = (string)column.Attribute("Caption"), DataPropertyName = (string)column.Attribute("DataField") });
            }
        }
        private string _propBag;

        /// <summary>Raised for each row before it is drawn; the style given is applied to the row.</summary>
        public event FetchRowStyleEventHandler FetchRowStyle;

        internal C1DisplayColumn DisplayColumn(DataGridViewColumn column)
        {
            if (!_displayColumns.TryGetValue(column, out C1DisplayColumn display))
                _displayColumns[column] = display = new C1DisplayColumn(column, DataColumn(column));
            return display;
        }

        internal void RegisterDataColumn(DataGridViewColumn column, C1DataColumn data) => _dataColumns[column] = data;

        internal C1DataColumn DataColumn(DataGridViewColumn column)
        {
            if (!_dataColumns.TryGetValue(column, out C1DataColumn data))
                _dataColumns[column] = data = new C1DataColumn(column);
            return data;
        }

        internal int DisplayIndexOf(C1DisplayColumn display)
        {
            foreach (var pair in _displayColumns)
                if (pair.Value == display)
                    return pair.Key.DisplayIndex;
            return -1;
        }

        protected override void OnColumnRemoved(DataGridViewColumnEventArgs e)
        {
            _displayColumns.Remove(e.Column);
            _dataColumns.Remove(e.Column);
            base.OnColumnRemoved(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                object shown = DataColumn(base.Columns[e.ColumnIndex]).Translate(e.Value);
                if (!ReferenceEquals(shown, e.Value))
                {
                    e.Value = shown;
                    e.FormattingApplied = !(shown is System.IFormattable);
                }
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellParsing(DataGridViewCellParsingEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                object stored = DataColumn(base.Columns[e.ColumnIndex]).Untranslate(e.Value);
                if (!ReferenceEquals(stored, e.Value))
                {
                    e.Value = stored;
                    e.ParsingApplied = true;
                }
            }
            base.OnCellParsing(e);
        }

        protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
        {
            if (FetchRowStyle != null && e.RowIndex >= 0)
            {
                var style = new GridStyle(new DataGridViewCellStyle());
                FetchRowStyle(this, new FetchRowStyleEventArgs(e.RowIndex, style));
                Rows[e.RowIndex].DefaultCellStyle = style.CellStyle;
            }
            base.OnRowPrePaint(e);
        }

        /// <summary>
        /// Binds the grid to a data source (and member); with holdFields the columns set up before stay, else the
        /// columns follow the source's fields.
        /// </summary>
        private bool _columnsFromSource;

        public void SetDataBinding(object dataSource, string dataMember, bool holdFields)
        {
            // Columns made from the previous source are no fields to hold: the new source makes them again.
            AutoGenerateColumns = !holdFields || base.Columns.Count == 0 || _columnsFromSource;
            _columnsFromSource = AutoGenerateColumns;
            DataMember = dataMember ?? string.Empty;
            DataSource = dataSource;
        }

        /// <summary>
        /// The grid makes its columns from the source again when its handle is made or its binding context changes
        /// (a grid bound on a hidden tab): the owner lays them out as after binding, as C1's grid keeps its columns.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DataSource != null && AutoGenerateColumns)
                OnDataSourceChanged(System.EventArgs.Empty);
        }

        protected override void OnBindingContextChanged(System.EventArgs e)
        {
            base.OnBindingContextChanged(e);
            if (DataSource != null && AutoGenerateColumns && IsHandleCreated)
                OnDataSourceChanged(System.EventArgs.Empty);
        }

        /// <summary>
        /// Writes the column layout (order, width, visibility) to an XML file.
        /// </summary>
        public void SaveLayout(string filename)
        {
            using (var stream = System.IO.File.Create(filename))
                SaveLayout(stream);
        }

        /// <summary>
        /// Writes the column layout to a stream.
        /// </summary>
        public void SaveLayout(System.IO.Stream stream)
        {
            XElement root = new XElement("Layout");
            foreach (DataGridViewColumn column in base.Columns)
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name),
                    new XAttribute("DisplayIndex", column.DisplayIndex),
                    new XAttribute("Width", column.Width),
                    new XAttribute("Visible", column.Visible)));
            root.Save(stream);
        }

        /// <summary>
        /// Applies a layout written by SaveLayout to the columns of the same name.
        /// </summary>
        public void LoadLayout(string filename)
        {
            using (var stream = System.IO.File.OpenRead(filename))
                LoadLayout(stream);
        }

        /// <summary>
        /// Applies a layout written by SaveLayout from a stream.
        /// </summary>
        public void LoadLayout(System.IO.Stream stream)
        {
            foreach (XElement element in XElement.Load(stream).Elements("Column"))
            {
                DataGridViewColumn column = base.Columns[(string)element.Attribute("Name")];
                if (column == null)
                    continue;
                column.Width = (int)element.Attribute("Width");
                column.Visible = (bool)element.Attribute("Visible");
                column.DisplayIndex = System.Math.Min((int)element.Attribute("DisplayIndex"), base.Columns.Count - 1);
            }
        }
    }
}
