// Stand-in for the outside control C1Sizer (not in the tree), built on a Panel: a grid of rows
// and columns (GridDefinition) whose child controls keep their place in the bands they lie in
// (a control added to cells fills them) and follow the bands when the control is resized;
// splitter bands can be dragged. Only the members 022 and the program call.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.Sizer
{
    public class C1Sizer : Panel, ISizerControl
    {
        private readonly Dictionary<Control, RectangleF> _cells = new Dictionary<Control, RectangleF>();
        private int _splitterWidth = 4;
        private bool _initializing;

        public event C1SizerEventHandler SplitterMoving;
        public event C1SizerEventHandler SplitterMoved;

        public C1Sizer()
        {
            Style = new Style();
            Border = new Border(this);
            Gradient = new Gradient(this);
            Grid = new Grid(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Grid Grid { get; }

        public Border Border { get; }

        public Gradient Gradient { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Style Style { get; set; }

        public AutoSizeEnum AutoSizeMode { get; set; } = AutoSizeEnum.Grid;

        public int SplitterWidth
        {
            get { return _splitterWidth; }
            set { _splitterWidth = Math.Max(value, 0); ApplyLayout(); }
        }

        /// <summary>Rows, a tab, then columns, each as "percent:fixed:splitter;".</summary>
        public string GridDefinition
        {
            get { return Grid.Rows.SerializeLayout() + "\t" + Grid.Columns.SerializeLayout(); }
            set
            {
                string[] parts = (value ?? string.Empty).Split('\t');
                Grid.Rows.ParseLayout(parts[0]);
                Grid.Columns.ParseLayout(parts.Length > 1 ? parts[1] : string.Empty);
                ResetLayout();
                ApplyLayout();
            }
        }

        public Image Image { get { return Style.BackImage; } set { Style.BackImage = value; Invalidate(); } }
        public ImageAlignment ImageAlignment { get { return Style.BackImageAlignment; } set { Style.BackImageAlignment = value; Invalidate(); } }
        public ImageScaling ImageScaling { get { return Style.BackImageScaling; } set { Style.BackImageScaling = value; Invalidate(); } }

        /// <summary>Client area inside border and padding, where the bands lie.</summary>
        internal Rectangle ContentArea
        {
            get { return Grid.InsetRectangle(Grid.InsetRectangle(ClientRectangle, Style.Border), Padding); }
        }

        Size ILayoutElement.ContentSize { get { return ContentArea.Size; } }
        Rectangle ILayoutElement.ContentBounds { get { return ClientRectangle; } }
        Control.ControlCollection ILayoutElement.ChildControls { get { return Controls; } }
        void ILayoutElement.PerformLayoutPass() { Invalidate(); PerformLayout(); }

        public void BeginInit() { _initializing = true; }

        public void EndInit() { _initializing = false; ApplyLayout(); }

        /// <summary>Places the control on the cells from row and column on, as the program calls it.</summary>
        public void AddControl(Control control, int rowStart, int colStart, int rowSpan, int colSpan)
        {
            _cells[control] = new RectangleF(colStart, rowStart, Math.Max(colSpan, 1), Math.Max(rowSpan, 1));
            if (control.Parent != this)
                Controls.Add(control);
            ApplyLayout();
        }

        public void AddControl(Control control, int rowStart, int colStart) { AddControl(control, rowStart, colStart, 1, 1); }

        public Rectangle GetCellBounds(int colStart, int rowStart, int colSpan, int rowSpan)
        {
            Band c0 = Grid.Columns[colStart], c1 = Grid.Columns[Math.Min(colStart + colSpan, Grid.Columns.Count) - 1];
            Band r0 = Grid.Rows[rowStart], r1 = Grid.Rows[Math.Min(rowStart + rowSpan, Grid.Rows.Count) - 1];
            return Rectangle.FromLTRB(c0.Position, r0.Position, c1.Position + c1.Size, r1.Position + r1.Size);
        }

        public Rectangle GetCellBounds(int colStart, int rowStart) { return GetCellBounds(colStart, rowStart, 1, 1); }

        /// <summary>Column (X) and row (Y) of the cell under the point, a band's trailing splitter
        /// counting to it; -1 outside the grid.</summary>
        public Point GetCellAtPoint(int x, int y) { return new Point(Find(Grid.Columns, x), Find(Grid.Rows, y)); }

        public Point GetCellAtPoint(Point pt) { return GetCellAtPoint(pt.X, pt.Y); }

        public Control GetControlAtCell(int rowStart, int colStart)
        {
            foreach (Control c in Controls)
                if (CellsOf(c).IntersectsWith(new RectangleF(colStart, rowStart, 1, 1)))
                    return c;
            return null;
        }

        /// <summary>Moves every child onto the cells it covers.</summary>
        public void SnapToGrid()
        {
            foreach (Control c in Controls)
                c.Bounds = CellBounds(CellsOf(c));
        }

        /// <summary>Forgets the cells of the children; they are read again from their bounds.</summary>
        public void ResetLayout() { _cells.Clear(); }

        public void ApplyLayout()
        {
            if (!_initializing)
                PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            Grid.Rows.Reset();
            Grid.Columns.Reset();
            if (AutoSizeMode == AutoSizeEnum.Grid)
                SnapToGrid();
            base.OnLayout(levent);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            _cells.Remove(e.Control);
            base.OnControlRemoved(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Style.Render(e.Graphics, ClientRectangle);
            base.OnPaint(e);
            if (Grid.IsDesignMode)
                Grid.PaintGrid(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Grid.HandleMouseDown(e); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Grid.HandleMouseMove(e); }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); Grid.HandleMouseUp(e); }

        internal void zzzOnBandLButtonDown(C1SizerEventArgs e) { SplitterMoving?.Invoke(this, e); }

        internal void zzzOnBandModified(C1SizerEventArgs e)
        {
            ApplyLayout();
            SplitterMoved?.Invoke(this, e);
        }

        internal void zzzOnMouseCursor(Cursor cursor) { Cursor = cursor ?? Cursors.Default; }

        internal void zzzOnDrawXORSplitter(Rectangle area)
        {
            ControlPaint.FillReversibleRectangle(RectangleToScreen(area), Color.Black);
        }

        /// <summary>The cells of the control in band units: band index plus the share of the band where each edge lies.</summary>
        private RectangleF CellsOf(Control c)
        {
            if (!_cells.TryGetValue(c, out RectangleF cells))
            {
                Rectangle b = c.Bounds;
                float x0 = ToBand(Grid.Columns, b.Left, false), y0 = ToBand(Grid.Rows, b.Top, false);
                cells = RectangleF.FromLTRB(x0, y0, ToBand(Grid.Columns, b.Right, true), ToBand(Grid.Rows, b.Bottom, true));
                _cells[c] = cells;
            }
            return cells;
        }

        /// <summary>The bounds of the cells; cells starting outside the grid (before its first or after its last band)
        /// start in the nearest band, and end with the grid at the latest.</summary>
        private Rectangle CellBounds(RectangleF cells)
        {
            int nc = Grid.Columns.Count, nr = Grid.Rows.Count;
            float x0 = cells.X < 0 ? 0 : cells.X >= nc ? nc - 1 : cells.X, y0 = cells.Y < 0 ? 0 : cells.Y >= nr ? nr - 1 : cells.Y;
            return Rectangle.FromLTRB(FromBand(Grid.Columns, x0, false), FromBand(Grid.Rows, y0, false),
                FromBand(Grid.Columns, Math.Min(x0 + cells.Width, nc), true), FromBand(Grid.Rows, Math.Min(y0 + cells.Height, nr), true));
        }

        /// <summary>Pixel v as band index plus share of that band (an end edge counts to the band it closes).</summary>
        private static float ToBand(BandCollection bands, int v, bool end)
        {
            int i = 0;
            while (i + 1 < bands.Count && (end ? v > bands[i + 1].Position : v >= bands[i + 1].Position))
                i++;
            return i + (v - bands[i].Position) / (float)Math.Max(bands[i].Size, 1);
        }

        private static int FromBand(BandCollection bands, float u, bool end)
        {
            int i = Math.Max(0, Math.Min(end ? (int)Math.Ceiling(u) - 1 : (int)Math.Floor(u), bands.Count - 1));
            return bands[i].Position + (int)Math.Round((u - i) * bands[i].Size);
        }

        private int Find(BandCollection bands, int v)
        {
            for (int i = 0; i < bands.Count; i++)
            {
                Band b = bands[i];
                if (v >= b.Position && v < b.Position + b.Size + SplitterWidth)
                    return i;
            }
            return -1;
        }
    }
}
