// Plain stand-in for the GoDiagram renderer (Northwoods.Go, not served): the document and its objects
// (shapes, texts, groups, nodes, ports and links), each drawing itself with GDI+ in document coordinates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Northwoods.Go
{
    /// <summary>The model of a diagram: its objects in layers.</summary>
    public class GoDocument : IGoCollection
    {
        public GoDocument() { Layers = new GoLayerCollection(this); }
        public GoLayerCollection Layers { get; }
        public GoLayer DefaultLayer => Layers.Default;
        public string Name { get; set; }
        public bool Modifiable { get; set; } = true;
        public bool UndoManager { get; set; }
        public event EventHandler Changed;
        internal void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public virtual void Add(GoObject obj) { DefaultLayer.Add(obj); }
        public virtual void Remove(GoObject obj) { obj?.Layer?.Remove(obj); }
        public void Clear() { foreach (GoLayer l in Layers) l.Clear(); OnChanged(); }
        void IGoCollection.Remove(GoObject obj) { Remove(obj); }
        public bool Contains(GoObject obj) => obj?.Document == this;
        public IEnumerable<GoObject> Backwards { get { var all = new List<GoObject>((IEnumerable<GoObject>)this); all.Reverse(); return all; } }
        public int Count { get { int n = 0; foreach (GoLayer l in Layers) n += l.Count; return n; } }
        public SizeF Size => Bounds.Size;
        public static RectangleF ComputeBounds(IGoCollection coll, GoView view)
        {
            RectangleF r = RectangleF.Empty; bool first = true;
            foreach (GoObject o in coll) { r = first ? o.Bounds : RectangleF.Union(r, o.Bounds); first = false; }
            return r;
        }
        public PointF TopLeft => Bounds.Location;

        private RectangleF? bounds;

        /// <summary>The set bounds, else the union of the bounds of all visible objects.</summary>
        public RectangleF Bounds
        {
            set => bounds = value;
            get
            {
                if (bounds.HasValue) return bounds.Value;
                RectangleF r = RectangleF.Empty; bool first = true;
                foreach (GoObject o in this)
                {
                    if (!o.Visible) continue;
                    RectangleF b = o.Bounds;
                    r = first ? b : RectangleF.Union(r, b); first = false;
                }
                return r;
            }
        }

        public GoLayerCollectionObjectEnumerator GetEnumerator() => new GoLayerCollectionObjectEnumerator(this);
        IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator() { foreach (GoLayer l in Layers) foreach (GoObject o in l) yield return o; }
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<GoObject>)this).GetEnumerator();

        /// <summary>The topmost selectable object at a document point.</summary>
        public GoObject PickObject(PointF p, bool selectableOnly)
        {
            GoObject found = null;
            foreach (GoObject o in (IEnumerable<GoObject>)this)
            {
                if (!o.Visible || (selectableOnly && !o.Selectable)) continue;
                GoObject hit = o.Pick(p, selectableOnly);
                if (hit != null) found = hit;
            }
            return found;
        }
    }

    /// <summary>Walks all objects of all layers of a document.</summary>
    public struct GoLayerCollectionObjectEnumerator : IEnumerator<GoObject>, IEnumerable<GoObject>
    {
        private readonly List<GoObject> items;
        private int index;
        internal GoLayerCollectionObjectEnumerator(GoDocument doc)
        {
            items = new List<GoObject>(); index = -1;
            foreach (GoObject o in (IEnumerable<GoObject>)doc) items.Add(o);
        }
        public GoObject Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
        public void Dispose() { }
        public GoLayerCollectionObjectEnumerator GetEnumerator() => this;
        IEnumerator<GoObject> IEnumerable<GoObject>.GetEnumerator() => this;
        IEnumerator IEnumerable.GetEnumerator() => this;
    }

    /// <summary>Walks the objects of one layer.</summary>
    public struct GoLayerEnumerator : IEnumerator<GoObject>
    {
        private readonly List<GoObject> items; private int index;
        internal GoLayerEnumerator(IEnumerable<GoObject> objs) { items = new List<GoObject>(objs); index = -1; }
        public GoObject Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
        public void Dispose() { }
    }

    /// <summary>Walks the links of a node.</summary>
    public struct GoNodeLinkEnumerator : IEnumerator<IGoLink>, IEnumerable<IGoLink>
    {
        private readonly List<IGoLink> items; private int index;
        internal GoNodeLinkEnumerator(IEnumerable<IGoLink> links) { items = new List<IGoLink>(links); index = -1; }
        public IGoLink Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
        public void Dispose() { }
        public GoNodeLinkEnumerator GetEnumerator() => this;
        IEnumerator<IGoLink> IEnumerable<IGoLink>.GetEnumerator() => this;
        IEnumerator IEnumerable.GetEnumerator() => this;
    }

    /// <summary>Base of every diagram object: bounds in document coordinates, visibility, selection.</summary>
    public class GoObject
    {
        private RectangleF bounds = new RectangleF(0, 0, 10, 10);
        private bool visible = true;
        public GoLayer Layer { get; internal set; }
        public GoGroup Parent { get; internal set; }
        public GoDocument Document => Layer?.Document ?? Parent?.Document;
        public GoView View { get; internal set; }
        public object UserObject { get; set; }
        public int UserFlags { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Movable { get; set; } = true;
        public bool Resizable { get; set; } = true;
        public bool Reshapable { get; set; } = true;
        public bool Deletable { get; set; } = true;
        public bool Copyable { get; set; } = true;
        public bool Editable { get; set; }
        public bool Printable { get; set; } = true;
        public bool DragsNode { get; set; }
        public virtual bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool CanView() => Visible && (Parent == null || Parent.CanView());
        public GoObject TopLevelObject { get { GoObject o = this; while (o.Parent != null) o = o.Parent; return o; } }
        public bool IsTopLevel => Parent == null;

        public virtual RectangleF Bounds { get => bounds; set { RectangleF old = bounds; bounds = value; OnBoundsChanged(old); Changed(); } }
        public float Left { get => Bounds.X; set => Position = new PointF(value, Top); }
        public float Top { get => Bounds.Y; set => Position = new PointF(Left, value); }
        public float Width { get => Bounds.Width; set => Size = new SizeF(value, Height); }
        public float Height { get => Bounds.Height; set => Size = new SizeF(Width, value); }
        public float Right => Bounds.Right;
        public float Bottom => Bounds.Bottom;
        public SizeF Size { get => Bounds.Size; set => Bounds = new RectangleF(Bounds.Location, value); }
        public PointF Position { get => Bounds.Location; set => Bounds = new RectangleF(value, Bounds.Size); }
        public PointF Center
        {
            get => new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y + Bounds.Height / 2);
            set => Position = new PointF(value.X - Bounds.Width / 2, value.Y - Bounds.Height / 2);
        }

        /// <summary>The point the object is placed by: its centre.</summary>
        public virtual PointF Location { get => Center; set => Center = value; }

        /// <summary>Spot numbers as GoDiagram counts them: the corners and middles of the bounds.</summary>
        public const int NoSpot = 0, TopLeft = 2, MiddleTop = 32, TopRight = 4, MiddleRight = 64, BottomRight = 8,
            MiddleBottom = 128, BottomLeft = 16, MiddleLeft = 256, Middle = 1, MiddleCenter = 1;

        /// <summary>The document point of a spot of the bounds.</summary>
        public virtual PointF GetSpotLocation(int spot)
        {
            RectangleF b = Bounds;
            float x = b.X + b.Width / 2, y = b.Y + b.Height / 2;
            if (spot == TopLeft || spot == MiddleLeft || spot == BottomLeft) x = b.X;
            if (spot == TopRight || spot == MiddleRight || spot == BottomRight) x = b.Right;
            if (spot == TopLeft || spot == MiddleTop || spot == TopRight) y = b.Y;
            if (spot == BottomLeft || spot == MiddleBottom || spot == BottomRight) y = b.Bottom;
            return new PointF(x, y);
        }

        /// <summary>Moves the object so that its spot lies at the point.</summary>
        public virtual void SetSpotLocation(int spot, PointF p)
        {
            PointF cur = GetSpotLocation(spot);
            Position = new PointF(Position.X + p.X - cur.X, Position.Y + p.Y - cur.Y);
        }

        public void SetSpotLocation(int spot, GoObject obj, int otherSpot) { SetSpotLocation(spot, obj.GetSpotLocation(otherSpot)); }
        public void SetSizeKeepingLocation(SizeF size) { PointF c = Location; Size = size; Location = c; }
        public bool AutoRescales { get; set; } = true;
        public GoObject SelectionObject => this;

        public virtual string ToolTipText { get; set; }
        public virtual string GetToolTip(GoView view) => ToolTipText;
        public virtual GoContextMenu GetContextMenu(GoView view) => null;
        public virtual bool OnDoubleClick(GoInputEventArgs evt, GoView view) => false;
        public virtual bool OnSingleClick(GoInputEventArgs evt, GoView view) => false;
        public virtual bool OnHover(GoInputEventArgs evt, GoView view) => false;
        public virtual bool OnEnterLeave(GoObject from, GoObject to, GoView view) => false;
        public virtual void OnGotSelection(GoSelection sel) { }
        public virtual void OnLostSelection(GoSelection sel) { }
        protected virtual void OnBoundsChanged(RectangleF old) { }
        public virtual bool ContainsPoint(PointF p) => Bounds.Contains(p);
        public virtual GoObject Pick(PointF p, bool selectableOnly) => Visible && ContainsPoint(p) && (!selectableOnly || Selectable) ? this : null;
        public void Remove() { if (Parent != null) Parent.Remove(this); else Layer?.Remove(this); }
        public virtual void Changed() { Document?.OnChanged(); }
        public bool IsInDocument => Document != null;

        /// <summary>Draws the object on a graphics whose transform maps document to view coordinates.</summary>
        public virtual void Paint(Graphics g, GoView view) { }
    }

    /// <summary>An object made of child objects.</summary>
    public class GoGroup : GoObject, IEnumerable<GoObject>
    {
        private readonly List<GoObject> children = new List<GoObject>();
        private bool layingOut;
        public int Count => children.Count;
        public GoObject this[int i] => children[i];
        public virtual void Add(GoObject obj)
        {
            if (obj == null || children.Contains(obj)) return;
            obj.Parent = this; children.Add(obj); LayoutChildrenSafe(obj);
        }
        public virtual bool Remove(GoObject obj) { bool r = children.Remove(obj); if (r) obj.Parent = null; return r; }
        public void Clear() { foreach (GoObject c in children.ToArray()) Remove(c); }
        public IEnumerator<GoObject> GetEnumerator() => new List<GoObject>(children).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public virtual void LayoutChildren(GoObject childchanged) { }
        private void LayoutChildrenSafe(GoObject child) { if (layingOut) return; layingOut = true; try { LayoutChildren(child); } finally { layingOut = false; } }

        /// <summary>The union of the children's bounds.</summary>
        public override RectangleF Bounds
        {
            get
            {
                RectangleF r = RectangleF.Empty; bool first = true;
                foreach (GoObject c in children) { if (!c.Visible) continue; r = first ? c.Bounds : RectangleF.Union(r, c.Bounds); first = false; }
                return first ? base.Bounds : r;
            }
            set
            {
                RectangleF old = Bounds;
                float dx = value.X - old.X, dy = value.Y - old.Y;
                foreach (GoObject c in children) c.Position = new PointF(c.Left + dx, c.Top + dy);
                base.Bounds = value;
                LayoutChildrenSafe(null);
            }
        }

        public override GoObject Pick(PointF p, bool selectableOnly)
        {
            if (!Visible) return null;
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (children[i].Visible && children[i].ContainsPoint(p)) return selectableOnly && !children[i].Selectable ? (Selectable ? this : null) : (Selectable && selectableOnly ? this : children[i]);
            }
            return null;
        }

        public override void Paint(Graphics g, GoView view) { foreach (GoObject c in children) if (c.Visible) c.Paint(g, view); }
    }

    /// <summary>A figure with a pen and a brush.</summary>
    public class GoShape : GoObject
    {
        public Pen Pen { get; set; } = new Pen(Color.Black, 1f);
        public Brush Brush { get; set; }
        public Color PenColor { get => Pen?.Color ?? Color.Empty; set => Pen = new Pen(value, PenWidth); }
        public float PenWidth { get => Pen?.Width ?? 0; set => Pen = new Pen(PenColor.IsEmpty ? Color.Black : PenColor, value); }
        public Color BrushForeColor { get => BrushColor; set => BrushColor = value; }
        public Color BrushColor
        {
            get => (Brush as SolidBrush)?.Color ?? Color.Empty;
            set => Brush = value.IsEmpty ? null : new SolidBrush(value);
        }

        protected static float Width1(Pen pen, GoView view) => Math.Max(pen.Width, 1f / Math.Max(view?.DocScale ?? 1f, 0.0001f));
        public override void Paint(Graphics g, GoView view)
        {
            RectangleF b = Bounds;
            if (Brush != null) g.FillRectangle(Brush, b);
            if (Pen != null) using (var p = new Pen(Pen.Color, Width1(Pen, view))) g.DrawRectangle(p, b.X, b.Y, b.Width, b.Height);
        }
    }

    public class GoRectangle : GoShape { }

    public class GoEllipse : GoShape
    {
        public override void Paint(Graphics g, GoView view)
        {
            RectangleF b = Bounds;
            if (Brush != null) g.FillEllipse(Brush, b);
            if (Pen != null) using (var p = new Pen(Pen.Color, Width1(Pen, view))) g.DrawEllipse(p, b);
        }
    }

    /// <summary>A triangle with its tip at the top.</summary>
    public class GoTriangle : GoShape
    {
        private PointF? a, b, c;
        public PointF A { get => a ?? new PointF(Bounds.X + Bounds.Width / 2, Bounds.Y); set { a = value; Fit(); } }
        public PointF B { get => b ?? new PointF(Bounds.Right, Bounds.Bottom); set { b = value; Fit(); } }
        public PointF C { get => c ?? new PointF(Bounds.X, Bounds.Bottom); set { c = value; Fit(); } }
        private void Fit()
        {
            if (a == null || b == null || c == null) return;
            PointF p = a.Value, q = b.Value, r = c.Value;
            float x0 = Math.Min(p.X, Math.Min(q.X, r.X)), y0 = Math.Min(p.Y, Math.Min(q.Y, r.Y));
            base.Bounds = RectangleF.FromLTRB(x0, y0, Math.Max(p.X, Math.Max(q.X, r.X)), Math.Max(p.Y, Math.Max(q.Y, r.Y)));
        }
        public override RectangleF Bounds
        {
            get => base.Bounds;
            set
            {
                RectangleF old = base.Bounds;
                if (a != null && b != null && c != null && old.Width > 0 && old.Height > 0)
                {
                    Func<PointF, PointF> map = pt => new PointF(value.X + (pt.X - old.X) * value.Width / old.Width, value.Y + (pt.Y - old.Y) * value.Height / old.Height);
                    a = map(a.Value); b = map(b.Value); c = map(c.Value);
                }
                base.Bounds = value;
            }
        }
        public override void Paint(Graphics g, GoView view)
        {
            RectangleF b = Bounds;
            PointF[] pts = { A, B, C };
            if (Brush != null) g.FillPolygon(Brush, pts);
            if (Pen != null) using (var p = new Pen(Pen.Color, Width1(Pen, view))) g.DrawPolygon(p, pts);
        }
    }

    /// <summary>A figure of straight lines through points.</summary>
    public class GoDrawing : GoShape
    {
        protected List<PointF> points = new List<PointF>();
        public int PointsCount => points.Count;
        public PointF GetPoint(int i) => points[i];
        public void SetPoint(int i, PointF p) { points[i] = p; Changed(); }
        public void AddPoint(PointF p) { points.Add(p); Changed(); }
        public void ClearPoints() { points.Clear(); Changed(); }
        public PointF[] CopyPointsArray() => points.ToArray();
        public void SetPoints(PointF[] pts) { points.Clear(); points.AddRange(pts); Changed(); }

        /// <summary>Turns the points about a point by the angle in degrees.</summary>
        public void Rotate(PointF center, float angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            for (int i = 0; i < points.Count; i++)
            {
                float dx = points[i].X - center.X, dy = points[i].Y - center.Y;
                points[i] = new PointF((float)(center.X + dx * cos - dy * sin), (float)(center.Y + dx * sin + dy * cos));
            }
            Changed();
        }

        public GoDrawing Copy() { var d = (GoDrawing)MemberwiseClone(); d.points = new List<PointF>(points); d.Parent = null; d.Layer = null; return d; }
        public override RectangleF Bounds
        {
            get
            {
                if (points.Count == 0) return base.Bounds;
                float x0 = float.MaxValue, y0 = float.MaxValue, x1 = float.MinValue, y1 = float.MinValue;
                foreach (PointF p in points) { x0 = Math.Min(x0, p.X); y0 = Math.Min(y0, p.Y); x1 = Math.Max(x1, p.X); y1 = Math.Max(y1, p.Y); }
                return new RectangleF(x0, y0, x1 - x0, y1 - y0);
            }
            set
            {
                RectangleF old = Bounds;
                float dx = value.X - old.X, dy = value.Y - old.Y;
                for (int i = 0; i < points.Count; i++) points[i] = new PointF(points[i].X + dx, points[i].Y + dy);
                base.Bounds = value;
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (points.Count < 2 || Pen == null) return;
            using (var p = new Pen(Pen.Color, Width1(Pen, view)) { DashStyle = Pen.DashStyle }) g.DrawLines(p, points.ToArray());
        }
    }

    /// <summary>A line through points (the shape of a link).</summary>
    public class GoStroke : GoDrawing
    {
        public bool ToArrow { get; set; }
        public bool FromArrow { get; set; }
        public GoStrokeStyle Style { get; set; }

        /// <summary>Whether the point lies within a few view pixels of a segment.</summary>
        public override bool ContainsPoint(PointF p)
        {
            float tol = 4f / Math.Max(View?.DocScale ?? 1f, 0.0001f) + (Pen?.Width ?? 0) / 2;
            for (int i = 1; i < points.Count; i++) if (Distance(p, points[i - 1], points[i]) <= tol) return true;
            return false;
        }

        private static float Distance(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }
    }

    public enum GoStrokeStyle { Line, Bezier, RoundedLine }

    /// <summary>A text in a font, drawn at its position.</summary>
    public class GoText : GoObject
    {
        private string text = string.Empty;
        public string Text { get => text; set { text = value ?? string.Empty; Changed(); } }
        public string FamilyName { get; set; } = "Tahoma";
        public float FontSize { get; set; } = 8f;
        public bool Bold { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Color BackgroundColor { get; set; } = Color.Empty;
        public bool TransparentBackground { get; set; } = true;
        public int Alignment { get; set; }
        public bool Multiline { get; set; }
        public bool Wrapping { get; set; }
        public bool AutoResizes { get; set; } = true;
        public Font Font { get => new Font(FamilyName, FontSize, Bold ? FontStyle.Bold : FontStyle.Regular); set { if (value != null) { FamilyName = value.FontFamily.Name; FontSize = value.Size; Bold = value.Bold; } } }

        public override RectangleF Bounds
        {
            get
            {
                RectangleF b = base.Bounds;
                if (!AutoResizes) return b;
                SizeF s = Measure();
                return new RectangleF(b.X, b.Y, s.Width, s.Height);
            }
            set => base.Bounds = value;
        }

        private SizeF Measure()
        {
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            using (var f = new Font(FamilyName, FontSize, Bold ? FontStyle.Bold : FontStyle.Regular))
                return g.MeasureString(text.Length == 0 ? " " : text, f);
        }

        public override void Paint(Graphics g, GoView view)
        {
            if (text.Length == 0) return;
            RectangleF b = Bounds;
            if (!TransparentBackground && !BackgroundColor.IsEmpty) using (var br = new SolidBrush(BackgroundColor)) g.FillRectangle(br, b);
            using (var f = new Font(FamilyName, FontSize, Bold ? FontStyle.Bold : FontStyle.Regular))
            using (var br = new SolidBrush(TextColor))
                g.DrawString(text, f, br, b.Location);
        }
    }

    public interface IGoPort
    {
        GoObject GoObject { get; }
        IGoNode Node { get; }
    }

    public enum GoPortStyle { None, Object, Ellipse, Triangle, Rectangle, Diamond, Plus, Times, PlusTimes, RightTriangle, Square }

    /// <summary>The place of a node where links end.</summary>
    public class GoPort : GoShape, IGoPort
    {
        internal readonly List<IGoLink> links = new List<IGoLink>();
        public GoObject GoObject => this;
        public IGoNode Node => Parent as IGoNode;
        public GoPortStyle Style { get; set; } = GoPortStyle.None;
        public GoObject PortObject { get; set; }
        public int LinksCount => links.Count;
        public IEnumerable<IGoLink> Links => links;
        public int FromSpot { get; set; } = NoSpot;
        public int ToSpot { get; set; } = NoSpot;
        public bool IsValidFrom { get; set; } = true;
        public bool IsValidTo { get; set; } = true;
        public override void Paint(Graphics g, GoView view) { if (Style != GoPortStyle.None) base.Paint(g, view); }
    }

    public interface IGoNode
    {
        GoObject GoObject { get; }
        GoNodeLinkEnumerator Links { get; }
        GoNodeLinkEnumerator SourceLinks { get; }
        GoNodeLinkEnumerator DestinationLinks { get; }
    }

    /// <summary>A node: a group of objects with ports.</summary>
    public class GoNode : GoGroup, IGoNode
    {
        public GoObject GoObject => this;
        public virtual string Text { get; set; }
        public virtual GoText Label { get; set; }
        private IEnumerable<GoPort> Ports { get { foreach (GoObject o in this) if (o is GoPort p) yield return p; } }
        private IEnumerable<IGoLink> AllLinks(bool from, bool to)
        {
            foreach (GoPort p in Ports)
                foreach (IGoLink l in p.links)
                    if ((from && l.FromPort == p) || (to && l.ToPort == p)) yield return l;
        }
        public GoNodeLinkEnumerator Links => new GoNodeLinkEnumerator(AllLinks(true, true));
        public GoNodeLinkEnumerator SourceLinks => new GoNodeLinkEnumerator(AllLinks(false, true));
        public GoNodeLinkEnumerator DestinationLinks => new GoNodeLinkEnumerator(AllLinks(true, false));
        protected override void OnBoundsChanged(RectangleF old) { foreach (IGoLink l in AllLinks(true, true)) l.CalculateRoute(); }
        public override void Changed() { foreach (IGoLink l in AllLinks(true, true)) l.CalculateRoute(); base.Changed(); }
    }

    /// <summary>A node of a shape with a port in its middle and a label below.</summary>
    public class GoBasicNode : GoNode
    {
        private GoShape shape;
        private GoText label;
        private readonly GoPort port;
        public GoBasicNode()
        {
            shape = new GoEllipse { Bounds = new RectangleF(0, 0, 20, 20), Brush = new SolidBrush(Color.White) };
            Add(shape);
            port = new GoPort { Bounds = new RectangleF(5, 5, 10, 10), Pen = null, Selectable = false };
            Add(port);
        }
        public GoShape Shape
        {
            get => shape;
            set { if (shape != null) Remove(shape); shape = value; if (value != null) { value.Parent = null; InsertFirst(value); } LayoutChildren(null); }
        }
        private void InsertFirst(GoObject o) { var rest = new List<GoObject>(this); Clear(); base.Add(o); foreach (GoObject c in rest) base.Add(c); }
        public override GoText Label { get => label; set { if (label != null) Remove(label); label = value; if (value != null) Add(value); LayoutChildren(null); } }
        public GoPort Port => port;
        public override string Text { get => label?.Text; set { if (label == null) Label = new GoText(); label.Text = value; LayoutChildren(label); } }
        public Brush Brush { get => shape?.Brush; set { if (shape != null) shape.Brush = value; } }
        public Pen Pen { get => shape?.Pen; set { if (shape != null) shape.Pen = value; } }
        public override PointF Location { get => shape?.Center ?? Center; set { PointF c = Location; Bounds = new RectangleF(Bounds.X + value.X - c.X, Bounds.Y + value.Y - c.Y, Bounds.Width, Bounds.Height); } }
        public override void LayoutChildren(GoObject childchanged)
        {
            if (shape == null) return;
            if (port != null) port.Center = shape.Center;
            if (label != null) label.Position = new PointF(shape.Center.X - label.Width / 2, shape.Bottom);
        }
    }

    /// <summary>A node shown as an image with a label.</summary>
    public class GoIconicNode : GoBasicNode { }

    public interface IGoLink
    {
        GoObject GoObject { get; }
        IGoPort FromPort { get; set; }
        IGoPort ToPort { get; set; }
        IGoNode FromNode { get; }
        IGoNode ToNode { get; }
        void CalculateRoute();
    }

    public enum GoLinkAdjustingStyle { Calculate, Scale, Stretch, End }

    /// <summary>A link: a stroke from one port to another.</summary>
    public class GoLink : GoStroke, IGoLink
    {
        private IGoPort from, to;
        public GoObject GoObject => this;
        public IGoPort FromPort { get => from; set { Detach(from); from = value; Attach(value); CalculateRoute(); } }
        public IGoPort ToPort { get => to; set { Detach(to); to = value; Attach(value); CalculateRoute(); } }
        public IGoNode FromNode => from?.Node;
        public IGoNode ToNode => to?.Node;
        public GoLinkAdjustingStyle AdjustingStyle { get; set; }
        public bool Orthogonal { get; set; }
        public object AbstractLink { get; set; }
        private void Detach(IGoPort p) { (p as GoPort)?.links.Remove(AbstractLink as IGoLink ?? this); }
        private void Attach(IGoPort p) { if (p is GoPort gp && !gp.links.Contains(AbstractLink as IGoLink ?? this)) gp.links.Add(AbstractLink as IGoLink ?? this); }
        public virtual void CalculateRoute()
        {
            if (from?.GoObject == null || to?.GoObject == null) return;
            points.Clear(); points.Add(from.GoObject.Center); points.Add(to.GoObject.Center);
        }

        public override void Paint(Graphics g, GoView view)
        {
            base.Paint(g, view);
            if (ToArrow && points.Count >= 2 && Pen != null)
            {
                PointF a = points[points.Count - 2], b = points[points.Count - 1];
                PointF m = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
                double ang = Math.Atan2(b.Y - a.Y, b.X - a.X); float len = 8f / Math.Max(view?.DocScale ?? 1f, 0.0001f);
                PointF[] tri = { m, new PointF((float)(m.X - len * Math.Cos(ang - 0.4)), (float)(m.Y - len * Math.Sin(ang - 0.4))), new PointF((float)(m.X - len * Math.Cos(ang + 0.4)), (float)(m.Y - len * Math.Sin(ang + 0.4))) };
                using (var br = new SolidBrush(Pen.Color)) g.FillPolygon(br, tri);
            }
        }
    }

    /// <summary>A link with labels at its ends and in its middle.</summary>
    public class GoLabeledLink : GoGroup, IGoLink
    {
        private GoObject midLabel, fromLabel, toLabel;
        public GoLabeledLink() { RealLink = new GoLink { AbstractLink = this }; Add(RealLink); }
        public GoLink RealLink { get; }
        public GoObject GoObject => this;
        public IGoPort FromPort { get => RealLink.FromPort; set { RealLink.FromPort = value; LayoutChildren(null); } }
        public IGoPort ToPort { get => RealLink.ToPort; set { RealLink.ToPort = value; LayoutChildren(null); } }
        public IGoNode FromNode => RealLink.FromNode;
        public IGoNode ToNode => RealLink.ToNode;
        public Pen Pen { get => RealLink.Pen; set => RealLink.Pen = value; }
        public Color PenColor { get => RealLink.PenColor; set => RealLink.PenColor = value; }
        public float PenWidth { get => RealLink.PenWidth; set => RealLink.PenWidth = value; }
        public Brush Brush { get => RealLink.Brush; set => RealLink.Brush = value; }
        public bool ToArrow { get => RealLink.ToArrow; set => RealLink.ToArrow = value; }
        public bool FromArrow { get => RealLink.FromArrow; set => RealLink.FromArrow = value; }
        public bool Orthogonal { get => RealLink.Orthogonal; set => RealLink.Orthogonal = value; }
        public GoStrokeStyle Style { get => RealLink.Style; set => RealLink.Style = value; }
        public GoLinkAdjustingStyle AdjustingStyle { get => RealLink.AdjustingStyle; set => RealLink.AdjustingStyle = value; }
        public int PointsCount => RealLink.PointsCount;
        public PointF GetPoint(int i) => RealLink.GetPoint(i);
        public bool Highlight { get; set; }
        public Pen HighlightPen { get; set; }
        public Color HighlightPenColor { get => HighlightPen?.Color ?? Color.Empty; set => HighlightPen = new Pen(value, HighlightPenWidth); }
        public float HighlightPenWidth { get; set; } = 6f;
        public float ToArrowLength { get; set; } = 10f;
        public float ToArrowShaftLength { get; set; } = 8f;
        public float ToArrowWidth { get; set; } = 8f;
        public bool ToArrowFilled { get; set; } = true;
        public bool SuspendsUpdates { get; set; }
        public GoObject MidLabel { get => midLabel; set { SetLabel(ref midLabel, value); } }
        public GoObject FromLabel { get => fromLabel; set { SetLabel(ref fromLabel, value); } }
        public GoObject ToLabel { get => toLabel; set { SetLabel(ref toLabel, value); } }
        private void SetLabel(ref GoObject field, GoObject value) { if (field != null) Remove(field); field = value; if (value != null) Add(value); LayoutChildren(null); }
        public void CalculateRoute() { RealLink.CalculateRoute(); LayoutChildren(null); }
        public override bool ContainsPoint(PointF p) => RealLink.ContainsPoint(p) || (midLabel?.Visible == true && midLabel.ContainsPoint(p));
        public override GoObject Pick(PointF p, bool selectableOnly) => Visible && ContainsPoint(p) ? this : null;
        /// <summary>The highlight pen below the link, then the link.</summary>
        public override void Paint(Graphics g, GoView view)
        {
            if (Highlight && HighlightPen != null && RealLink.PointsCount >= 2)
                using (var p = new Pen(HighlightPen.Color, Math.Max(HighlightPen.Width, 1f / Math.Max(view?.DocScale ?? 1f, 0.0001f)))) g.DrawLines(p, RealLink.CopyPointsArray());
            base.Paint(g, view);
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            if (RealLink.PointsCount < 2) return;
            PointF a = RealLink.GetPoint(0), b = RealLink.GetPoint(RealLink.PointsCount - 1);
            if (midLabel != null) midLabel.Center = new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);
            if (fromLabel != null) fromLabel.Center = a;
            if (toLabel != null) toLabel.Center = b;
        }
    }
}
