// Plain stand-in for the GoDiagram renderer (Northwoods.Go, not served): a diagram of nodes and links in a
// document, shown in a GoView control that draws them with GDI+ (document coordinates scaled by DocScale and
// shifted by DocPosition), with selection, zoom and pan. Only the members the viewer (108/110) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Northwoods.Go
{
    public interface IGoCollection : IEnumerable<GoObject>
    {
        int Count { get; }
        IEnumerable<GoObject> Backwards { get; }
        void Add(GoObject obj);
        void Remove(GoObject obj);
        bool Contains(GoObject obj);
        void Clear();
    }

    /// <summary>A list of diagram objects.</summary>
    public class GoCollection : IGoCollection
    {
        private readonly List<GoObject> items = new List<GoObject>();
        public int Count => items.Count;
        public bool IsEmpty => items.Count == 0;
        public virtual void Add(GoObject obj) { if (obj != null && !items.Contains(obj)) items.Add(obj); }
        public virtual void Remove(GoObject obj) { items.Remove(obj); }
        public bool Contains(GoObject obj) => items.Contains(obj);
        public virtual void Clear() { items.Clear(); }
        public void AddRange(IEnumerable<GoObject> objs) { foreach (GoObject o in objs) Add(o); }
        public GoObject First => items.Count > 0 ? items[0] : null;
        public GoObject[] CopyArray() => items.ToArray();
        public IEnumerable<GoObject> Backwards { get { for (int i = items.Count - 1; i >= 0; i--) yield return items[i]; } }
        public IEnumerator<GoObject> GetEnumerator() => items.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal static class ListExtensions
    {
        public static List<T> ToList<T>(this List<T> list) => new List<T>(list);
    }

    /// <summary>The selected objects of a view.</summary>
    public class GoSelection : GoCollection
    {
        private readonly GoView view;
        public GoSelection(GoView view) { this.view = view; }
        public GoView View => view;
        public GoObject Primary => First;
        public override void Add(GoObject obj) { base.Add(obj); view?.RaiseSelectionChanged(obj); }
        public override void Remove(GoObject obj) { base.Remove(obj); view?.RaiseSelectionChanged(obj); }
        public override void Clear() { base.Clear(); view?.RaiseSelectionChanged(null); }
        public void Select(GoObject obj) { Clear(); Add(obj); }
        public void AddRange(IGoCollection objs) { foreach (GoObject o in objs) Add(o); }
        public void RemoveAllSelectionHandles() { view?.Invalidate(); }
        public GoObject Toggle(GoObject obj) { if (Contains(obj)) Remove(obj); else Add(obj); return obj; }
    }

    /// <summary>A layer of a document: objects drawn in their order.</summary>
    public class GoLayer : GoCollection
    {
        public GoLayer(GoDocument document) { Document = document; }
        public GoDocument Document { get; }
        public bool AllowSelect { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Identifier { get; set; }
        public override void Add(GoObject obj)
        {
            if (obj == null) return;
            obj.Layer?.Remove(obj);
            base.Add(obj);
            obj.Layer = this;
            Document?.OnChanged();
        }

        public override void Remove(GoObject obj)
        {
            base.Remove(obj);
            if (obj != null && obj.Layer == this) obj.Layer = null;
            Document?.OnChanged();
        }
    }

    /// <summary>The layers of a document.</summary>
    public class GoLayerCollection : IEnumerable<GoLayer>
    {
        private readonly List<GoLayer> layers = new List<GoLayer>();
        private readonly GoDocument document;
        internal GoLayerCollection(GoDocument document) { this.document = document; layers.Add(new GoLayer(document)); }
        public int Count => layers.Count;
        public GoLayer Default => layers[0];
        public GoLayer CreateNewLayerAfter(GoLayer dest) { var l = new GoLayer(document); layers.Insert(dest == null ? layers.Count : layers.IndexOf(dest) + 1, l); return l; }
        public GoLayer CreateNewLayerBefore(GoLayer dest) { var l = new GoLayer(document); layers.Insert(dest == null ? 0 : Math.Max(0, layers.IndexOf(dest)), l); return l; }
        public GoLayer Find(object identifier) { foreach (GoLayer l in layers) if (Equals(l.Identifier, identifier)) return l; return null; }
        public void Remove(GoLayer layer) { if (layer != Default) layers.Remove(layer); }
        public IEnumerator<GoLayer> GetEnumerator() => new List<GoLayer>(layers).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Northwoods.Go
{
    public enum GoPickInRectangleStyle { AnyIntersectsBounds, AnyContained, SelectableOnlyIntersectsBounds, SelectableOnlyContained, Intersects = AnyIntersectsBounds, SelectableOnlyIntersects = SelectableOnlyIntersectsBounds }

    public enum GoViewGridStyle { None, Dot, Cross, Line }

    /// <summary>The mouse state of an input event, in view and document coordinates.</summary>
    public class GoInputEventArgs : EventArgs
    {
        public GoInputEventArgs() { }
        public GoInputEventArgs(GoInputEventArgs evt) { if (evt != null) { ViewPoint = evt.ViewPoint; DocPoint = evt.DocPoint; Buttons = evt.Buttons; Modifiers = evt.Modifiers; Delta = evt.Delta; Clicks = evt.Clicks; } }
        public Point ViewPoint { get; set; }
        public PointF DocPoint { get; set; }
        public MouseButtons Buttons { get; set; }
        public Keys Modifiers { get; set; }
        public int Delta { get; set; }
        public int Clicks { get; set; }
        public bool Control => (Modifiers & Keys.Control) != 0;
        public bool Shift => (Modifiers & Keys.Shift) != 0;
        public bool Alt => (Modifiers & Keys.Alt) != 0;
        public bool DoubleClick => Clicks > 1;
        public MouseEventArgs MouseEventArgs => new MouseEventArgs(Buttons, Clicks, ViewPoint.X, ViewPoint.Y, Delta);
    }

    public class GoObjectEventArgs : GoInputEventArgs
    {
        public GoObjectEventArgs(GoObject obj, GoInputEventArgs evt) : base(evt) { GoObject = obj; }
        public GoObject GoObject { get; }
    }

    public class GoSelectionEventArgs : EventArgs
    {
        public GoSelectionEventArgs(GoObject obj) { GoObject = obj; }
        public GoObject GoObject { get; }
    }

    public delegate void GoObjectEventHandler(object sender, GoObjectEventArgs e);
    public delegate void GoSelectionEventHandler(object sender, GoSelectionEventArgs e);
    public delegate void GoInputEventHandler(object sender, GoInputEventArgs e);

    /// <summary>The context menu of a view or an object.</summary>
    public class GoContextMenu : ContextMenuStrip
    {
        public GoContextMenu() { }
        public GoContextMenu(GoView view) { View = view; }
        public GoView View { get; }
        public ToolStripItemCollection MenuItems => Items;
    }

    public interface IGoTool
    {
        GoView View { get; set; }
        void Start();
        void Stop();
        void DoMouseDown();
        void DoMouseMove();
        void DoMouseUp();
        void DoMouseWheel();
        void DoMouseHover();
        void DoCancelMouse();
        void DoKeyDown();
    }

    /// <summary>A mode of the view that handles the mouse.</summary>
    public class GoTool : IGoTool
    {
        public GoTool(GoView view) { View = view; }
        public GoView View { get; set; }
        public GoInputEventArgs FirstInput => View?.FirstInput;
        public GoInputEventArgs LastInput => View?.LastInput;
        public GoObject CurrentObject { get; set; }
        public bool Modal { get; set; }
        public bool Active => View != null && View.Tool == this;
        public GoSelection Selection => View?.Selection;
        public virtual void Start() { }
        public virtual void Stop() { }
        public virtual void DoMouseDown() { }
        public virtual void DoMouseMove() { }
        public virtual void DoMouseUp() { StopTool(); }
        public virtual void DoMouseWheel() { View?.DoWheel(LastInput); }
        public virtual void DoMouseHover() { }
        public virtual void DoCancelMouse() { StopTool(); }
        public virtual void DoKeyDown() { if (LastInput != null && (LastInput.Modifiers & Keys.KeyCode) == Keys.Escape) DoCancelMouse(); }
        public void StopTool() { if (View != null && View.Tool == this) View.Tool = null; }
        public GoObject PickObject(bool selectableOnly) => View?.PickObject(true, false, LastInput.DocPoint, selectableOnly);
    }

    /// <summary>The default mode: click selects the object under the mouse, a drag on the background draws a box.</summary>
    public class GoToolSelecting : GoTool
    {
        public GoToolSelecting(GoView view) : base(view) { }
        public override void DoMouseUp()
        {
            GoObject obj = View.PickObject(true, false, LastInput.DocPoint, true);
            View.DoSelect(LastInput, obj);
            if (obj != null && LastInput.Clicks > 1) View.RaiseObjectDoubleClicked(new GoObjectEventArgs(obj, LastInput));
            StopTool();
        }
    }

    /// <summary>A drag draws a box; the objects in it are selected.</summary>
    public class GoToolRubberBanding : GoTool
    {
        public GoToolRubberBanding(GoView view) : base(view) { }
        public RectangleF Box { get; protected set; }
        public virtual void DoRubberBand(RectangleF box)
        {
            View.Selection.Clear();
            foreach (GoObject o in View.PickObjectsInRectangle(true, false, box, View.DefaultPickInRectangleStyle)) View.Selection.Add(o);
        }

        public override void DoMouseMove()
        {
            if (FirstInput == null || LastInput == null) return;
            Box = Rect(FirstInput.DocPoint, LastInput.DocPoint);
            View.RubberBox = Box;
            View.Invalidate();
        }

        public override void DoMouseUp()
        {
            if (FirstInput != null && LastInput != null) { Box = Rect(FirstInput.DocPoint, LastInput.DocPoint); DoRubberBand(Box); }
            View.RubberBox = RectangleF.Empty;
            StopTool();
            View.Invalidate();
        }

        internal static RectangleF Rect(PointF a, PointF b) => RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
    }

    /// <summary>A drag draws a box that is then zoomed to.</summary>
    public class GoToolZooming : GoToolRubberBanding
    {
        public GoToolZooming(GoView view) : base(view) { }
        public override void DoRubberBand(RectangleF box)
        {
            if (box.Width <= 0 || box.Height <= 0) return;
            View.ZoomToRectangle(box);
        }
    }

    /// <summary>A drag moves the view.</summary>
    public class GoToolPanning : GoTool
    {
        private PointF start;
        public GoToolPanning(GoView view) : base(view) { }
        public bool AutoPan { get; set; }
        public override void DoMouseDown() { start = View.DocPosition; }
        public override void DoMouseMove()
        {
            if (FirstInput == null || LastInput == null) return;
            float s = View.DocScale;
            View.DocPosition = new PointF(start.X - (LastInput.ViewPoint.X - FirstInput.ViewPoint.X) / s, start.Y - (LastInput.ViewPoint.Y - FirstInput.ViewPoint.Y) / s);
        }
    }
}

namespace Northwoods.Go
{
    /// <summary>The control showing a document: draws its objects scaled by DocScale from DocPosition, handles the mouse through tools.</summary>
    public class GoView : Control
    {
        private GoDocument document = new GoDocument();
        private float docScale = 1f;
        private PointF docPosition;
        private IGoTool tool;
        private GoObject hovered;
        internal RectangleF RubberBox;

        public GoView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Selection = new GoSelection(this);
            DefaultTool = new GoToolSelecting(this);
            BackColor = Color.White;
            document.Changed += (s, e) => Invalidate();
        }

        public GoSelection Selection { get; }
        public GoDocument Document
        {
            get => document;
            set { if (document != null) document.Changed -= DocumentChanged; document = value ?? new GoDocument(); document.Changed += DocumentChanged; Selection.Clear(); OnDocumentChanged(); Invalidate(); }
        }
        private void DocumentChanged(object s, EventArgs e) { Invalidate(); }
        protected virtual void OnDocumentChanged() { }
        public GoLayer Layer => document.DefaultLayer;

        public float DocScale { get => docScale; set { float v = LimitDocScale(value); if (v != docScale) { docScale = v; UpdateScrollBars(); Invalidate(); OnPropertyChanged("DocScale"); } } }
        public PointF DocPosition { get => docPosition; set { docPosition = LimitDocPosition(value); Invalidate(); OnPropertyChanged("DocPosition"); } }

        /// <summary>The document position the view takes for the one asked for; here every position (a derived view may
        /// restrict it).</summary>
        public virtual PointF LimitDocPosition(PointF p) => p;
        public float MinimumMagnification { get; set; } = 0.0001f;
        public float MaximumMagnification { get; set; } = 10000f;
        public PointF DocumentTopLeft => ComputeDocumentBounds().Location;
        public SizeF DocumentSize => ComputeDocumentBounds().Size;
        public RectangleF DocExtent => new RectangleF(docPosition, new SizeF(ClientSize.Width / docScale, ClientSize.Height / docScale));
        public SizeF DocExtentSize => DocExtent.Size;
        public PointF DocExtentCenter { get { RectangleF r = DocExtent; return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2); } set { RectangleF r = DocExtent; DocPosition = new PointF(value.X - r.Width / 2, value.Y - r.Height / 2); } }
        public Rectangle DisplayRectangleView => ClientRectangle;

        public bool AllowCopy { get; set; } = true;
        public bool AllowDelete { get; set; } = true;
        public bool AllowDragOut { get; set; } = true;
        public bool AllowEdit { get; set; } = true;
        public bool AllowInsert { get; set; } = true;
        public bool AllowLink { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowReshape { get; set; } = true;
        public bool AllowResize { get; set; } = true;
        public bool AllowSelect { get; set; } = true;
        public bool AllowKey { get; set; } = true;
        public bool AllowMouse { get; set; } = true;
        public float ArrowMoveLarge { get; set; } = 10f;
        public float ArrowMoveSmall { get; set; } = 1f;
        public GoViewGridStyle GridStyle { get; set; }
        public bool ShowHorizontalScrollBar { get; set; }
        public bool ShowVerticalScrollBar { get; set; }
        public bool ShowsNegativeCoordinates { get; set; } = true;
        public Color NoFocusSelectionColor { get; set; } = Color.Gray;
        public Color PrimarySelectionColor { get; set; } = Color.Blue;
        public Color SecondarySelectionColor { get; set; } = Color.Blue;
        public bool DragsRealtime { get; set; }
        public GoPickInRectangleStyle DefaultPickInRectangleStyle { get; set; } = GoPickInRectangleStyle.SelectableOnlyIntersectsBounds;
        public int PortGravity { get; set; }
        public bool HidesSelection { get; set; }
        public bool ContextClickSingleSelection { get; set; } = true;
        public Size ScrollSmallChange { get; set; } = new Size(16, 16);
        public BorderStyle BorderStyle { get; set; }
        public GoContextMenu ContextMenuGo { get; set; }

        public IGoTool DefaultTool { get; set; }
        public IGoTool Tool
        {
            get => tool ?? DefaultTool;
            set { IGoTool old = tool; if (old == value) return; tool = value; old?.Stop(); value?.Start(); }
        }
        public T FindMouseTool<T>() where T : class, IGoTool => MouseTools.Find(t => t is T) as T;
        public List<IGoTool> MouseTools { get; } = new List<IGoTool>();
        public GoInputEventArgs FirstInput { get; } = new GoInputEventArgs();
        public GoInputEventArgs LastInput { get; } = new GoInputEventArgs();

        public event GoObjectEventHandler ObjectDoubleClicked;
        public event GoObjectEventHandler ObjectSingleClicked;
        public event GoObjectEventHandler ObjectContextClicked;
        public event GoInputEventHandler BackgroundContextClicked;
        public event GoInputEventHandler BackgroundSingleClicked;
        public event GoSelectionEventHandler ObjectGotSelection;
        public event GoSelectionEventHandler ObjectLostSelection;
        public event EventHandler SelectionFinished;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name)); }

        internal void RaiseSelectionChanged(GoObject obj) { if (obj != null) { if (Selection.Contains(obj)) ObjectGotSelection?.Invoke(this, new GoSelectionEventArgs(obj)); else ObjectLostSelection?.Invoke(this, new GoSelectionEventArgs(obj)); } Invalidate(); }
        internal void RaiseObjectDoubleClicked(GoObjectEventArgs e) { OnObjectDoubleClicked(e); }
        protected virtual void OnObjectDoubleClicked(GoObjectEventArgs evt) { if (!evt.GoObject.OnDoubleClick(evt, this)) ObjectDoubleClicked?.Invoke(this, evt); }
        protected virtual void OnObjectSingleClicked(GoObjectEventArgs evt) { ObjectSingleClicked?.Invoke(this, evt); }

        /// <summary>Selects the clicked object (Ctrl toggles it), or clears the selection on the background.</summary>
        internal void DoSelect(GoInputEventArgs evt, GoObject obj)
        {
            if (obj == null) { if (!evt.Control) Selection.Clear(); BackgroundSingleClicked?.Invoke(this, evt); }
            else
            {
                obj = obj.TopLevelObject.Selectable ? obj.TopLevelObject : obj;
                if (evt.Control) Selection.Toggle(obj); else Selection.Select(obj);
                OnObjectSingleClicked(new GoObjectEventArgs(obj, evt));
            }
            SelectionFinished?.Invoke(this, EventArgs.Empty);
        }

        public PointF ConvertViewToDoc(Point p) => new PointF(p.X / docScale + docPosition.X, p.Y / docScale + docPosition.Y);
        public Point ConvertDocToView(PointF p) => new Point((int)Math.Round((p.X - docPosition.X) * docScale), (int)Math.Round((p.Y - docPosition.Y) * docScale));
        public RectangleF ConvertViewToDoc(Rectangle r) { PointF a = ConvertViewToDoc(r.Location); return new RectangleF(a, new SizeF(r.Width / docScale, r.Height / docScale)); }
        public SizeF ConvertViewToDoc(Size s) => new SizeF(s.Width / docScale, s.Height / docScale);
        public Size ConvertDocToView(SizeF s) => new Size((int)(s.Width * docScale), (int)(s.Height * docScale));
        public ImageList ImageList { get; set; }
        public Rectangle ConvertDocToView(RectangleF r) { Point a = ConvertDocToView(r.Location); return new Rectangle(a, new Size((int)(r.Width * docScale), (int)(r.Height * docScale))); }

        public virtual RectangleF ComputeDocumentBounds() => document.Bounds;
        public virtual float LimitDocScale(float s) => Math.Max(MinimumMagnification, Math.Min(MaximumMagnification, s));
        public virtual void UpdateScrollBars() { }
        public virtual void HandleScroll(object sender, ScrollEventArgs e) { }

        /// <summary>Shows the whole document.</summary>
        public virtual void RescaleToFit()
        {
            RectangleF b = ComputeDocumentBounds();
            if (b.Width <= 0 && b.Height <= 0) { DocPosition = b.Location; return; }
            ZoomToRectangle(b);
        }

        internal void ZoomToRectangle(RectangleF b)
        {
            float sx = b.Width > 0 ? Math.Max(ClientSize.Width - 20, 1) / b.Width : float.MaxValue;
            float sy = b.Height > 0 ? Math.Max(ClientSize.Height - 20, 1) / b.Height : float.MaxValue;
            float s = Math.Min(sx, sy); if (float.IsInfinity(s) || s == float.MaxValue) s = 1f;
            DocScale = s;
            DocExtentCenter = new PointF(b.X + b.Width / 2, b.Y + b.Height / 2);
        }

        /// <summary>Changes the scale, keeping the document point at the given view point.</summary>
        public virtual void RescaleWithCenter(float newscale, PointF center)
        {
            Point vp = ConvertDocToView(center);
            DocScale = newscale;
            DocPosition = new PointF(center.X - vp.X / docScale, center.Y - vp.Y / docScale);
        }

        internal void DoWheel(GoInputEventArgs evt)
        {
            if (evt == null || evt.Delta == 0) return;
            RescaleWithCenter(docScale * (evt.Delta > 0 ? 1.25f : 0.8f), evt.DocPoint);
        }

        public GoObject PickObject(bool doc, bool view, PointF p, bool selectableOnly) => document.PickObject(p, selectableOnly);

        public GoCollection PickObjectsInRectangle(bool doc, bool view, RectangleF rect, GoPickInRectangleStyle style)
            => (GoCollection)PickObjectsInRectangle(doc, view, rect, style, null, int.MaxValue);

        /// <summary>The objects in or touching the rectangle, added to coll (a new collection if null), at most max.</summary>
        public IGoCollection PickObjectsInRectangle(bool doc, bool view, RectangleF rect, GoPickInRectangleStyle style, IGoCollection coll, int max)
        {
            IGoCollection result = coll ?? new GoCollection();
            bool contained = style == GoPickInRectangleStyle.AnyContained || style == GoPickInRectangleStyle.SelectableOnlyContained;
            bool selectable = style == GoPickInRectangleStyle.SelectableOnlyContained || style == GoPickInRectangleStyle.SelectableOnlyIntersectsBounds;
            foreach (GoObject o in (IEnumerable<GoObject>)document)
            {
                if (!o.Visible || (selectable && !o.Selectable)) continue;
                RectangleF b = o.Bounds;
                if (result.Count >= max) break;
                if (contained ? rect.Contains(b) : rect.IntersectsWith(b) || rect.Contains(b.Location)) result.Add(o);
            }
            return result;
        }

        /// <summary>The view drawn into a bitmap of the client size.</summary>
        public Bitmap GetBitmap()
        {
            var bmp = new Bitmap(Math.Max(ClientSize.Width, 1), Math.Max(ClientSize.Height, 1));
            using (Graphics g = Graphics.FromImage(bmp)) { g.Clear(BackColor); PaintView(g); }
            return bmp;
        }

        public Bitmap GetBitmapFromCollection(IGoCollection coll) => GetBitmap();

        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); PaintView(e.Graphics); }

        private void PaintView(Graphics g)
        {
            GraphicsState state = g.Save();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.ScaleTransform(docScale, docScale);
            g.TranslateTransform(-docPosition.X, -docPosition.Y);
            foreach (GoLayer layer in document.Layers)
            {
                if (!layer.Visible) continue;
                foreach (GoObject o in layer) { o.View = this; if (o.Visible) o.Paint(g, this); }
            }
            float w = 2f / docScale;
            using (var pen = new Pen(PrimarySelectionColor, w))
                foreach (GoObject o in Selection) if (o.Visible) { RectangleF b = o.Bounds; g.DrawRectangle(pen, b.X - w, b.Y - w, b.Width + 2 * w, b.Height + 2 * w); }
            if (!RubberBox.IsEmpty) using (var pen = new Pen(Color.Gray, 1f / docScale) { DashStyle = DashStyle.Dash }) g.DrawRectangle(pen, RubberBox.X, RubberBox.Y, RubberBox.Width, RubberBox.Height);
            g.Restore(state);
        }

        private void Fill(GoInputEventArgs evt, MouseEventArgs e)
        {
            evt.ViewPoint = e.Location; evt.DocPoint = ConvertViewToDoc(e.Location); evt.Buttons = e.Button; evt.Modifiers = ModifierKeys; evt.Delta = e.Delta; evt.Clicks = e.Clicks;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e); Focus();
            Fill(FirstInput, e); Fill(LastInput, e);
            if (e.Button == MouseButtons.Right) { DoContextClick(LastInput); return; }
            IGoTool t = tool;
            if (t == null && e.Button == MouseButtons.Left && PickObject(true, false, LastInput.DocPoint, true) == null && DefaultTool is GoToolSelecting) t = tool = new GoToolRubberBanding(this);
            (t ?? Tool).DoMouseDown();
        }

        private void DoContextClick(GoInputEventArgs evt)
        {
            GoObject obj = PickObject(true, false, evt.DocPoint, true);
            if (obj != null)
            {
                ObjectContextClicked?.Invoke(this, new GoObjectEventArgs(obj, evt));
                GoContextMenu menu = null;
                for (GoObject o = obj; o != null && menu == null; o = o.Parent) menu = o.GetContextMenu(this);
                menu?.Show(this, evt.ViewPoint);
            }
            else BackgroundContextClicked?.Invoke(this, evt);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e); Fill(LastInput, e);
            if (e.Button != MouseButtons.None) { Tool.DoMouseMove(); return; }
            DoMouseMove();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e); Fill(LastInput, e);
            if (e.Button == MouseButtons.Right) return;
            DoMouseUp();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e); Fill(LastInput, e);
            GoObject obj = PickObject(true, false, LastInput.DocPoint, true);
            if (obj != null) OnObjectDoubleClicked(new GoObjectEventArgs(obj.TopLevelObject, LastInput));
        }

        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Fill(LastInput, e); Tool.DoMouseWheel(); }

        /// <summary>Moving without a button: tells objects the mouse entered or left them.</summary>
        public virtual void DoMouseMove()
        {
            GoObject obj = PickObject(true, false, LastInput.DocPoint, false);
            if (obj != hovered) { DoObjectEnterLeave(hovered, obj, LastInput); hovered = obj; }
            DoMouseOver(LastInput);
        }

        public virtual void DoMouseUp() { Tool.DoMouseUp(); }
        public virtual void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt) { to?.OnEnterLeave(from, to, this); }
        public virtual bool DoMouseOver(GoInputEventArgs evt) => false;
        public virtual void DoToolTipObject(GoObject obj) { }

        public virtual void SelectAll() { Selection.Clear(); foreach (GoObject o in (IEnumerable<GoObject>)document) if (o.Selectable && o.Visible) Selection.Add(o); }
        public void ScrollRectangleToVisible(RectangleF r) { if (!DocExtent.Contains(r)) DocExtentCenter = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2); }
        public void UpdateView() { Invalidate(); }
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); Invalidate(); }
    }

    /// <summary>A small view of another view's whole document, with the observed view's extent as a rectangle.</summary>
    public class GoOverview : GoView
    {
        private GoView observed;
        public GoView Observed
        {
            get => observed;
            set
            {
                if (observed != null) observed.Invalidated -= ObservedChanged;
                observed = value;
                if (value != null) { Document = value.Document; value.Invalidated += ObservedChanged; }
                RescaleToFit();
            }
        }

        private void ObservedChanged(object sender, InvalidateEventArgs e) { if (observed != null && Document != observed.Document) Document = observed.Document; Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (observed == null) return;
            Rectangle r = ConvertDocToView(observed.DocExtent);
            using (var pen = new Pen(Color.Magenta, 2)) e.Graphics.DrawRectangle(pen, r);
        }
    }
}
