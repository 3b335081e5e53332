// Plain stand-in for the AutoCAD host's graphics interface (Autodesk.AutoCAD.GraphicsInterface), written for this
// project's code: the transients 119's longitudinal-section wave draws and the text measuring of its labels; only
// the members it calls. The host's display is not rebuilt: a transient added to or updated in the
// TransientManager is drawn at once into a WorldDraw that keeps what was drawn (polygons, texts) in Primitives.
using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public enum FillType { FillAlways = 1, FillNever = 2 }

    public enum TransientDrawingMode { DirectTopmost = 0, DirectShortTerm = 1, Highlight = 2, Main = 3, Contrast = 4, Sprite = 5 }

    /// <summary>Anything the display draws.</summary>
    public abstract class Drawable : Autodesk.AutoCAD.Runtime.RXObject, IDisposable
    {
        /// <summary>The drawable's box in drawing units; none when it has no extent.</summary>
        public virtual Extents3d? Bounds => null;
        /// <summary>The drawable's object in the drawing (none for a transient).</summary>
        public virtual ObjectId Id => ObjectId.Null;
        public virtual bool IsPersistent => false;

        protected virtual int SubSetAttributes(DrawableTraits traits) => 0;
        protected virtual bool SubWorldDraw(WorldDraw wd) => true;
        protected virtual void SubViewportDraw(ViewportDraw vd) { }
        protected virtual int SubViewportDrawLogicalFlags(ViewportDraw vd) => 0;

        /// <summary>Draws the drawable as the display does: attributes first, then the world draw (the viewport
        /// draw when the world draw asks for it by returning false).</summary>
        internal void Draw(WorldDraw wd)
        {
            SubSetAttributes(new DrawableTraits());
            if (!SubWorldDraw(wd))
                SubViewportDraw(new ViewportDraw(wd));
        }

        public virtual void Dispose() { }
    }

    /// <summary>A drawable shown over the drawing without being in its database.</summary>
    public abstract class Transient : Drawable
    {
        /// <summary>The transient that gets the point input (the host hands it the cursor's points).</summary>
        public static Transient CapturedDrawable { get; set; }

        protected virtual void OnPointInput(PointInputEventArgs e) { }

        /// <summary>What the host does on a point input: the captured transient's OnPointInput.</summary>
        public static void RaisePointInput(PointInputEventArgs e) { CapturedDrawable?.OnPointInput(e); }
    }

    public class PointInputEventArgs : EventArgs
    {
        public PointInputEventArgs(InputPointContext context) { Context = context; }
        public InputPointContext Context { get; }
        public bool Handled { get; set; }
    }

    /// <summary>The traits a drawable sets before it is drawn.</summary>
    public class DrawableTraits
    {
        public short Color { get; set; } = 7;
        public FillType FillType { get; set; } = FillType.FillNever;
        public Transparency Transparency { get; set; }
        public ObjectId LayerId { get; set; }
        public double Thickness { get; set; }
    }

    public class SubEntityTraits : DrawableTraits { }

    /// <summary>One thing drawn: a polygon or polyline's points, or a text at its position.</summary>
    public class DrawnPrimitive
    {
        public string Kind { get; internal set; }
        public Point3d[] Points { get; internal set; }
        public string Text { get; internal set; }
        public short Color { get; internal set; }
        public FillType FillType { get; internal set; }
    }

    /// <summary>The geometry calls of a draw; each call is kept with the traits in force.</summary>
    public class WorldGeometry
    {
        private readonly WorldDraw owner;
        internal WorldGeometry(WorldDraw owner) { this.owner = owner; }

        private bool Add(string kind, IEnumerable<Point3d> points, string text = null)
        {
            owner.Primitives.Add(new DrawnPrimitive
            {
                Kind = kind,
                Points = new List<Point3d>(points).ToArray(),
                Text = text,
                Color = owner.SubEntityTraits.Color,
                FillType = owner.SubEntityTraits.FillType
            });
            return false;
        }

        public bool Polygon(Point3dCollection points) => Add("Polygon", points);
        public bool Polyline(Point3dCollection points, Vector3d normal, IntPtr subEntityMarker) => Add("Polyline", points);
        public bool WorldLine(Point3d start, Point3d end) => Add("Line", new[] { start, end });
        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message) =>
            Add("Text", new[] { position }, message);
    }

    public class WorldDraw
    {
        public WorldDraw()
        {
            Geometry = new WorldGeometry(this);
        }
        public WorldGeometry Geometry { get; }
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
        public bool RegenAbort => false;
        /// <summary>What was drawn, in order.</summary>
        public List<DrawnPrimitive> Primitives { get; } = new List<DrawnPrimitive>();
    }

    public class ViewportDraw
    {
        internal ViewportDraw(WorldDraw wd) { Geometry = wd.Geometry; SubEntityTraits = wd.SubEntityTraits; }
        public WorldGeometry Geometry { get; }
        public SubEntityTraits SubEntityTraits { get; }
    }

    /// <summary>The transients shown now, each with what its last draw produced.</summary>
    public class TransientManager
    {
        private readonly Dictionary<Drawable, WorldDraw> shown = new Dictionary<Drawable, WorldDraw>();

        public static TransientManager CurrentTransientManager { get; } = new TransientManager();

        private static WorldDraw Draw(Drawable drawable)
        {
            WorldDraw wd = new WorldDraw();
            drawable.Draw(wd);
            return wd;
        }

        public bool AddTransient(Drawable drawable, TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers)
        {
            if (drawable == null || shown.ContainsKey(drawable))
                return false;
            shown[drawable] = Draw(drawable);
            return true;
        }

        public void UpdateTransient(Drawable drawable, IntegerCollection viewportNumbers)
        {
            if (drawable != null && shown.ContainsKey(drawable))
                shown[drawable] = Draw(drawable);
        }

        public bool EraseTransient(Drawable drawable, IntegerCollection viewportNumbers) => drawable != null && shown.Remove(drawable);

        public void EraseTransients(TransientDrawingMode mode, int subDrawingMode, IntegerCollection viewportNumbers) { shown.Clear(); }

        /// <summary>The primitives of the last draw of a shown transient, or null when it is not shown.</summary>
        public List<DrawnPrimitive> GetDrawn(Drawable drawable) => shown.TryGetValue(drawable, out WorldDraw wd) ? wd.Primitives : null;
    }

    /// <summary>A font as a text style names it: type face, bold, italic, character set, pitch and family.</summary>
    public struct FontDescriptor
    {
        public FontDescriptor(string typeFace, bool bold, bool italic, int characterSet, int pitchAndFamily)
        {
            TypeFace = typeFace;
            Bold = bold;
            Italic = italic;
            CharacterSet = characterSet;
            PitchAndFamily = pitchAndFamily;
        }
        public string TypeFace { get; }
        public bool Bold { get; }
        public bool Italic { get; }
        public int CharacterSet { get; }
        public int PitchAndFamily { get; }
    }

    /// <summary>A text style for measuring: the box a string takes in drawing units, measured with GDI+ in the
    /// style's font (text size = cap height, stretched by XScale).</summary>
    public class TextStyle
    {
        public FontDescriptor Font { get; set; }
        public double TextSize { get; set; } = 1.0;
        public double XScale { get; set; } = 1.0;
        public double ObliquingAngle { get; set; }

        public Extents2d ExtentsBox(string text, bool bRaw, bool bPenups, object context)
        {
            if (string.IsNullOrEmpty(text))
                return new Extents2d(0, 0, 0, TextSize);
            const float emSize = 100f;
            FontStyle style = (Font.Bold ? FontStyle.Bold : FontStyle.Regular) | (Font.Italic ? FontStyle.Italic : FontStyle.Regular);
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (System.Drawing.Font font = new System.Drawing.Font(string.IsNullOrEmpty(Font.TypeFace) ? "Arial" : Font.TypeFace, emSize, style, GraphicsUnit.Pixel))
            {
                SizeF size = g.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
                // The cap height of a common font is about 0.7 of its em size.
                double scale = TextSize / (emSize * 0.7);
                return new Extents2d(0, 0, size.Width * scale * XScale, TextSize);
            }
        }
    }
}
