// Stand-in for the shapefile reader Catfood.Shapefile (outside code, not served): the members 081's parcel import
// (CmdFlurstueckeDalsanex) calls. A shapefile is read with NetTopologySuite's Esri reader (its .shp and .dbf); each
// feature is a Shape with its attributes as metadata, a polygon's rings are its parts, in the file's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;

namespace Catfood.Shapefile
{
    /// <summary>The shape types of the shapefile format (their codes in the file).</summary>
    public enum ShapeType { Null = 0, Point = 1, PolyLine = 3, Polygon = 5, MultiPoint = 8 }

    public struct PointD
    {
        public PointD(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>A feature of the file: its type and its attributes.</summary>
    public class Shape
    {
        private readonly Dictionary<string, string> metadata;

        internal Shape(ShapeType type, Dictionary<string, string> metadata)
        {
            Type = type;
            this.metadata = metadata;
        }

        public ShapeType Type { get; }

        /// <summary>The attribute's value as text; null when the file has no such attribute.</summary>
        public string GetMetadata(string name) => metadata.TryGetValue(name, out string value) ? value : null;
    }

    /// <summary>A polygon feature: each ring (outer and holes, of each polygon) a part.</summary>
    public class ShapePolygon : Shape
    {
        internal ShapePolygon(Dictionary<string, string> metadata, IEnumerable<LineString> rings) : base(ShapeType.Polygon, metadata)
        {
            Parts = rings.Select(r => r.Coordinates.Select(c => new PointD(c.X, c.Y)).ToArray()).ToList();
        }

        public List<PointD[]> Parts { get; }
    }

    /// <summary>The features of a shapefile (.shp with its .dbf), read when it is opened.</summary>
    public class Shapefile : IEnumerable<Shape>, IDisposable
    {
        private readonly List<Shape> shapes = new List<Shape>();

        /// <param name="connectionStringTemplate">The attribute table's database connection (OLE DB); the reader reads the .dbf itself.</param>
        public Shapefile(string path, string connectionStringTemplate)
        {
            foreach (var feature in NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(path))
            {
                var metadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in feature.Attributes.GetNames())
                    metadata[name] = Convert.ToString(feature.Attributes[name]);
                Geometry g = feature.Geometry;
                if (g is Polygon || g is MultiPolygon)
                    shapes.Add(new ShapePolygon(metadata, Enumerable.Range(0, g.NumGeometries).Select(i => (Polygon)g.GetGeometryN(i))
                        .SelectMany(p => new LineString[] { p.ExteriorRing }.Concat(p.InteriorRings))));
                else
                    shapes.Add(new Shape(g is Point ? ShapeType.Point : g is MultiPoint ? ShapeType.MultiPoint : g is null || g.IsEmpty ? ShapeType.Null : ShapeType.PolyLine, metadata));
            }
        }

        /// <summary>The file is read whole when it is opened and holds nothing open: its features are let go.</summary>
        public void Dispose() => shapes.Clear();

        public IEnumerator<Shape> GetEnumerator() => shapes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
