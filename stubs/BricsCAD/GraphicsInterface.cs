// Plain stand-in for the BricsCAD host's graphics interface (Teigha.GraphicsInterface), written for this project's
// code in the form of the AutoCAD stand-in: what 118's longitudinal-section wave transient draws with; only the
// members it calls. The host's display is not rebuilt: a draw keeps what was drawn (polygons, texts) in Primitives.
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.GraphicsInterface
{
    public enum FillType { FillAlways = 1, FillNever = 2 }

    /// <summary>The traits a drawable sets before it is drawn.</summary>
    public class DrawableTraits
    {
        public short Color { get; set; } = 7;
        public FillType FillType { get; set; } = FillType.FillNever;
        public Transparency Transparency { get; set; }
    }

    public class SubEntityTraits : DrawableTraits { }

    /// <summary>One thing drawn: a polygon's points, or a text at its position.</summary>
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
        public bool Text(Point3d position, Vector3d normal, Vector3d direction, double height, double width, double oblique, string message) =>
            Add("Text", new[] { position }, message);
    }

    public class WorldDraw
    {
        public WorldDraw() { Geometry = new WorldGeometry(this); }
        public WorldGeometry Geometry { get; }
        public SubEntityTraits SubEntityTraits { get; } = new SubEntityTraits();
        /// <summary>What was drawn, in order.</summary>
        public List<DrawnPrimitive> Primitives { get; } = new List<DrawnPrimitive>();
    }

    public class ViewportDraw
    {
        public ViewportDraw(WorldDraw wd) { Geometry = wd.Geometry; SubEntityTraits = wd.SubEntityTraits; }
        public WorldGeometry Geometry { get; }
        public SubEntityTraits SubEntityTraits { get; }
    }
}
