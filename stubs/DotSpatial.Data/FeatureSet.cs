// Part of the DotSpatial.Data stand-in: feature sets, in-memory lists of NetTopologySuite geometries
// each with a row of the set's attribute table. Extents and hits are NetTopologySuite's envelope
// and intersection tests; shapefiles are read and written with NetTopologySuite.IO.Esri.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using NtsFeature = NetTopologySuite.Features.Feature;
using NtsAttributes = NetTopologySuite.Features.AttributesTable;

namespace DotSpatial.Data
{
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }

    public interface IFeature
    {
        int Fid { get; }
        DataRow DataRow { get; set; }
        Geometry Geometry { get; set; }
        FeatureType FeatureType { get; }
        IFeatureSet ParentFeatureSet { get; }
    }

    public class Feature : IFeature
    {
        public Feature(Geometry geometry, IFeatureSet parent)
        {
            Geometry = geometry;
            ParentFeatureSet = parent;
        }

        public int Fid => ParentFeatureSet?.Features.IndexOf(this) ?? -1;
        public DataRow DataRow { get; set; }
        public Geometry Geometry { get; set; }
        public FeatureType FeatureType => FeatureSet.TypeOf(Geometry);
        public IFeatureSet ParentFeatureSet { get; }
    }

    /// <summary>The features of a set; change events are kept back while suspended.</summary>
    public class FeatureList : List<IFeature>
    {
        public bool EventsSuspended { get; private set; }
        public void SuspendEvents() { EventsSuspended = true; }
        public void ResumeEvents() { EventsSuspended = false; }
    }

    /// <summary>The extent of one shape, as the vertex index keeps it.</summary>
    public class ShapeRange
    {
        public ShapeRange(Extent extent) { Extent = extent; }
        public Extent Extent { get; }
    }

    public interface IFeatureSet : IDisposable
    {
        string Name { get; set; }
        string Filename { get; set; }
        FeatureType FeatureType { get; set; }
        DataTable DataTable { get; set; }
        FeatureList Features { get; }
        List<ShapeRange> ShapeIndices { get; }
        Dictionary<DataRow, IFeature> FeatureLookup { get; }
        ProjectionInfo Projection { get; set; }
        Extent Extent { get; }
        IFeature AddFeature(Geometry geometry);
        IFeature GetFeature(int index);
        DataColumn[] GetColumns();
        List<IFeature> Select(Extent region);
        void RemoveShapesAt(IEnumerable<int> indices);
        void InvalidateVertices();
        void InitializeVertices();
        void UpdateExtent();
        /// <summary>The number of attribute rows (one per feature).</summary>
        int NumRows();
        void Reproject(ProjectionInfo targetProjection);
        void SaveAs(string fileName, bool overwrite);
    }

    public class FeatureSet : IFeatureSet
    {
        private Extent extent = new Extent();

        public FeatureSet() : this(FeatureType.Unspecified) { }

        public FeatureSet(FeatureType featureType)
        {
            FeatureType = featureType;
            DataTable = new DataTable();
        }

        public string Name { get; set; }
        public string Filename { get; set; }
        public FeatureType FeatureType { get; set; }
        public DataTable DataTable { get; set; }
        public FeatureList Features { get; } = new FeatureList();
        public List<ShapeRange> ShapeIndices { get; } = new List<ShapeRange>();

        public int NumRows() => DataTable.Rows.Count;
        public Dictionary<DataRow, IFeature> FeatureLookup { get; } = new Dictionary<DataRow, IFeature>();
        public ProjectionInfo Projection { get; set; }
        public Extent Extent => extent;

        public IFeature AddFeature(Geometry geometry)
        {
            var feature = new Feature(geometry, this);
            DataRow row = DataTable.NewRow();
            DataTable.Rows.Add(row);
            feature.DataRow = row;
            Features.Add(feature);
            FeatureLookup[row] = feature;
            if (FeatureType == FeatureType.Unspecified)
            {
                FeatureType = TypeOf(geometry);
            }
            return feature;
        }

        public IFeature GetFeature(int index) => Features[index];

        public DataColumn[] GetColumns() => DataTable.Columns.Cast<DataColumn>().ToArray();

        public List<IFeature> Select(Extent region)
        {
            Envelope env = region.ToEnvelope();
            Geometry box = new GeometryFactory().ToGeometry(env);
            return Features.Where(f => f.Geometry != null && f.Geometry.EnvelopeInternal.Intersects(env) && f.Geometry.Intersects(box)).ToList();
        }

        public void RemoveShapesAt(IEnumerable<int> indices)
        {
            foreach (int index in indices.Distinct().OrderByDescending(i => i))
            {
                IFeature feature = Features[index];
                Features.RemoveAt(index);
                FeatureLookup.Remove(feature.DataRow);
                DataTable.Rows.Remove(feature.DataRow);
            }
            UpdateExtent();
        }

        public void InvalidateVertices()
        {
            ShapeIndices.Clear();
        }

        public void InitializeVertices()
        {
            ShapeIndices.Clear();
            ShapeIndices.AddRange(Features.Select(f => new ShapeRange(new Extent(f.Geometry.EnvelopeInternal))));
        }

        public void UpdateExtent()
        {
            extent = new Extent();
            foreach (IFeature feature in Features.Where(f => f.Geometry != null && !f.Geometry.IsEmpty))
            {
                extent.ExpandToInclude(new Extent(feature.Geometry.EnvelopeInternal));
            }
        }

        /// <summary>Moves every coordinate from the set's projection into the target one.</summary>
        public void Reproject(ProjectionInfo targetProjection)
        {
            if (Projection == null)
            {
                throw new InvalidOperationException("The feature set has no projection.");
            }
            foreach (IFeature feature in Features.Where(f => f.Geometry != null))
            {
                Coordinate[] coordinates = feature.Geometry.Coordinates;
                var xy = new double[coordinates.Length * 2];
                for (int i = 0; i < coordinates.Length; i++) { xy[2 * i] = coordinates[i].X; xy[2 * i + 1] = coordinates[i].Y; }
                DotSpatial.Projections.Reproject.ReprojectPoints(xy, null, Projection, targetProjection, 0, coordinates.Length);
                feature.Geometry.Apply(new CoordinateSetter(xy));
                feature.Geometry.GeometryChanged();
            }
            Projection = targetProjection;
            UpdateExtent();
        }

        /// <summary>
        /// Writes the set as a shapefile (.shp, .shx, .dbf). Columns of types dBASE does not hold are
        /// written as text, names longer than ten characters are cut.
        /// </summary>
        public void SaveAs(string fileName, bool overwrite)
        {
            if (File.Exists(fileName) && !overwrite)
            {
                throw new IOException($"{fileName} exists.");
            }
            // dBASE field names hold ten characters: longer ones are cut, and made unique by a number.
            var fieldNames = new Dictionary<DataColumn, string>();
            foreach (DataColumn column in DataTable.Columns)
            {
                string name = column.ColumnName.Length <= 10 ? column.ColumnName : column.ColumnName.Substring(0, 10);
                for (int n = 1; fieldNames.ContainsValue(name); n++)
                {
                    name = name.Substring(0, Math.Min(name.Length, 10 - n.ToString().Length)) + n;
                }
                fieldNames[column] = name;
            }
            var features = new List<NtsFeature>();
            foreach (IFeature feature in Features)
            {
                var attributes = new NtsAttributes();
                foreach (DataColumn column in DataTable.Columns)
                {
                    object value = feature.DataRow[column];
                    if (!DbfTypes.Contains(column.DataType))
                    {
                        // Other values (colours…) are written as their text.
                        value = value == DBNull.Value ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    attributes.Add(fieldNames[column], value == DBNull.Value ? DefaultOf(column.DataType) : value);
                }
                features.Add(new NtsFeature(feature.Geometry, attributes));
            }
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(features, fileName);
            Filename = fileName;
        }

        /// <summary>Reads a shapefile into a new set.</summary>
        public static IFeatureSet Open(string fileName)
        {
            var set = new FeatureSet { Filename = fileName, Name = Path.GetFileNameWithoutExtension(fileName) };
            NtsFeature[] features = NetTopologySuite.IO.Esri.Shapefile.ReadAllFeatures(fileName);
            foreach (NtsFeature source in features)
            {
                foreach (string name in source.Attributes.GetNames())
                {
                    if (!set.DataTable.Columns.Contains(name))
                    {
                        object value = source.Attributes[name];
                        set.DataTable.Columns.Add(name, value?.GetType() ?? typeof(string));
                    }
                }
                IFeature feature = set.AddFeature(source.Geometry);
                foreach (string name in source.Attributes.GetNames())
                {
                    feature.DataRow[name] = source.Attributes[name] ?? DBNull.Value;
                }
            }
            set.UpdateExtent();
            return set;
        }

        public static FeatureType TypeOf(Geometry geometry)
        {
            switch (geometry)
            {
                case Point _: return FeatureType.Point;
                case MultiPoint _: return FeatureType.MultiPoint;
                case LineString _:
                case MultiLineString _: return FeatureType.Line;
                case Polygon _:
                case MultiPolygon _: return FeatureType.Polygon;
                default: return FeatureType.Unspecified;
            }
        }

        private static readonly HashSet<Type> DbfTypes = new HashSet<Type>
        {
            typeof(string), typeof(bool), typeof(DateTime), typeof(byte), typeof(short), typeof(int), typeof(long),
            typeof(float), typeof(double), typeof(decimal)
        };

        private static object DefaultOf(Type type) => type == typeof(string) ? string.Empty : type.IsValueType ? Activator.CreateInstance(type) : null;

        public void Dispose()
        {
            Features.Clear();
            DataTable.Dispose();
        }

        /// <summary>Writes the reprojected values back in the order Coordinates lists them.</summary>
        private sealed class CoordinateSetter : ICoordinateSequenceFilter
        {
            private readonly double[] xy;
            private int index;

            public CoordinateSetter(double[] xy) { this.xy = xy; }

            public bool Done => false;
            public bool GeometryChanged => true;

            public void Filter(CoordinateSequence seq, int i)
            {
                seq.SetX(i, xy[2 * index]);
                seq.SetY(i, xy[2 * index + 1]);
                index++;
            }
        }
    }
}
