// Stand-in for the outside control C1Sizer (not in the tree), built on a Panel: a grid of rows
// and columns (GridDefinition) whose child controls keep the cells they cover and follow them
// when the control is resized; splitter bands can be dragged. Only the members 022 and the
// program call.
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
        private readonly Dictionary<Control, Rectangle> _cells = new Dictionary<Control, Rectangle>();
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

        public void AddControl(Control control, int colStart, int rowStart, int colSpan, int rowSpan)
        {
            _cells[control] = new Rectangle(colStart, rowStart, Math.Max(colSpan, 1), Math.Max(rowSpan, 1));
            if (control.Parent != this)
                Controls.Add(control);
            ApplyLayout();
        }

        public void AddControl(Control control, int colStart, int rowStart) { AddControl(control, colStart, rowStart, 1, 1); }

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

        public Control GetControlAtCell(int colStart, int rowStart)
        {
            foreach (Control c in Controls)
                if (CellsOf(c).Contains(colStart, rowStart))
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

        private Rectangle CellsOf(Control c)
        {
            if (!_cells.TryGetValue(c, out Rectangle cells))
            {
                Rectangle b = c.Bounds;
                Point p0 = GetCellAtPoint(b.Left, b.Top), p1 = GetCellAtPoint(b.Right - 1, b.Bottom - 1);
                int c0 = Math.Max(p0.X, 0), r0 = Math.Max(p0.Y, 0);
                int c1 = p1.X < 0 ? Grid.Columns.Count - 1 : p1.X, r1 = p1.Y < 0 ? Grid.Rows.Count - 1 : p1.Y;
                cells = new Rectangle(c0, r0, Math.Max(c1 - c0, 0) + 1, Math.Max(r1 - r0, 0) + 1);
                _cells[c] = cells;
            }
            return cells;
        }

        private Rectangle CellBounds(Rectangle cells)
        {
            int col = Math.Max(Math.Min(cells.X, Grid.Columns.Count - 1), 0), row = Math.Max(Math.Min(cells.Y, Grid.Rows.Count - 1), 0);
            return GetCellBounds(col, row, cells.Width, cells.Height);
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
