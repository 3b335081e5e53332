// Stand-in for NetTopologySuite.IO.SpatiaLite (not served): reads and writes SpatiaLite's
// uncompressed geometry BLOB (start 0x00, byte order, SRID, MBR, 0x7C, class, body, end 0xFE),
// building the geometries with NetTopologySuite.
using System;
using System.IO;
using NetTopologySuite.Geometries;

namespace NetTopologySuite.IO
{
    internal static class GaiaFormat
    {
        public const byte Start = 0x00, LittleEndian = 0x01, MbrEnd = 0x7C, Entity = 0x69, End = 0xFE;
    }

    public class GaiaGeoWriter
    {
        /// <summary>XY writes two ordinates a point; with Z a third is written (class code + 1000).</summary>
        public Ordinates HandleOrdinates { get; set; } = Ordinates.XY;

        public byte[] Write(Geometry geometry)
        {
            bool z = (HandleOrdinates & Ordinates.Z) == Ordinates.Z;
            using (var stream = new MemoryStream())
            using (var w = new BinaryWriter(stream))
            {
                var env = geometry.EnvelopeInternal;
                w.Write(GaiaFormat.Start);
                w.Write(GaiaFormat.LittleEndian);
                w.Write(geometry.SRID);
                w.Write(env.IsNull ? 0 : env.MinX);
                w.Write(env.IsNull ? 0 : env.MinY);
                w.Write(env.IsNull ? 0 : env.MaxX);
                w.Write(env.IsNull ? 0 : env.MaxY);
                w.Write(GaiaFormat.MbrEnd);
                WriteGeometry(w, geometry, z);
                w.Write(GaiaFormat.End);
                w.Flush();
                return stream.ToArray();
            }
        }

        private static void WriteGeometry(BinaryWriter w, Geometry g, bool z)
        {
            w.Write(ClassOf(g) + (z ? 1000 : 0));
            switch (g)
            {
                case Point p:
                    WritePoint(w, p.Coordinate ?? new Coordinate(double.NaN, double.NaN), z);
                    break;
                case LineString l:
                    WritePoints(w, l.Coordinates, z);
                    break;
                case Polygon poly:
                    w.Write(poly.IsEmpty ? 0 : 1 + poly.NumInteriorRings);
                    if (!poly.IsEmpty)
                    {
                        WritePoints(w, poly.ExteriorRing.Coordinates, z);
                        foreach (var hole in poly.InteriorRings)
                        {
                            WritePoints(w, hole.Coordinates, z);
                        }
                    }
                    break;
                case GeometryCollection c:
                    w.Write(c.NumGeometries);
                    foreach (var part in c.Geometries)
                    {
                        w.Write(GaiaFormat.Entity);
                        WriteGeometry(w, part, z);
                    }
                    break;
                default:
                    throw new NotSupportedException(g.GeometryType);
            }
        }

        private static int ClassOf(Geometry g)
        {
            switch (g)
            {
                case Point _: return 1;
                case LineString _: return 2;
                case Polygon _: return 3;
                case MultiPoint _: return 4;
                case MultiLineString _: return 5;
                case MultiPolygon _: return 6;
                default: return 7;
            }
        }

        private static void WritePoints(BinaryWriter w, Coordinate[] coordinates, bool z)
        {
            w.Write(coordinates.Length);
            foreach (var c in coordinates)
            {
                WritePoint(w, c, z);
            }
        }

        private static void WritePoint(BinaryWriter w, Coordinate c, bool z)
        {
            w.Write(c.X);
            w.Write(c.Y);
            if (z)
            {
                w.Write(double.IsNaN(c.Z) ? 0.0 : c.Z);
            }
        }
    }

    public class GaiaGeoReader
    {
        private readonly GeometryFactory factory = new GeometryFactory();

        public Geometry Read(byte[] blob)
        {
            if (blob.Length < 44 || blob[0] != GaiaFormat.Start || blob[38] != GaiaFormat.MbrEnd
                || blob[blob.Length - 1] != GaiaFormat.End)
            {
                throw new ArgumentException("Not a SpatiaLite geometry BLOB.", nameof(blob));
            }
            var r = new Reader(blob, blob[1] == GaiaFormat.LittleEndian) { Position = 2 };
            int srid = r.Int();
            r.Position = 39;
            var geometry = ReadGeometry(r);
            geometry.SRID = srid;
            return geometry;
        }

        private Geometry ReadGeometry(Reader r)
        {
            int code = r.Int();
            if (code > 1000000)
            {
                throw new NotSupportedException("Compressed SpatiaLite geometries are not read.");
            }
            int dims = code / 1000;
            int ordinates = dims == 0 ? 2 : dims == 3 ? 4 : 3;
            bool hasZ = dims == 1 || dims == 3;
            switch (code % 1000)
            {
                case 1:
                    return factory.CreatePoint(ReadCoordinate(r, ordinates, hasZ));
                case 2:
                    return factory.CreateLineString(ReadCoordinates(r, ordinates, hasZ));
                case 3:
                    return ReadPolygon(r, ordinates, hasZ);
                case 4:
                    return factory.CreateMultiPoint(ReadParts<Point>(r));
                case 5:
                    return factory.CreateMultiLineString(ReadParts<LineString>(r));
                case 6:
                    return factory.CreateMultiPolygon(ReadParts<Polygon>(r));
                case 7:
                    return factory.CreateGeometryCollection(ReadParts<Geometry>(r));
                default:
                    throw new NotSupportedException("SpatiaLite geometry class " + code);
            }
        }

        private T[] ReadParts<T>(Reader r) where T : Geometry
        {
            var parts = new T[r.Int()];
            for (int i = 0; i < parts.Length; i++)
            {
                if (r.Byte() != GaiaFormat.Entity)
                {
                    throw new ArgumentException("Broken SpatiaLite collection entity.");
                }
                parts[i] = (T)ReadGeometry(r);
            }
            return parts;
        }

        private Polygon ReadPolygon(Reader r, int ordinates, bool hasZ)
        {
            int rings = r.Int();
            if (rings == 0)
            {
                return factory.CreatePolygon();
            }
            var shell = factory.CreateLinearRing(ReadCoordinates(r, ordinates, hasZ));
            var holes = new LinearRing[rings - 1];
            for (int i = 0; i < holes.Length; i++)
            {
                holes[i] = factory.CreateLinearRing(ReadCoordinates(r, ordinates, hasZ));
            }
            return factory.CreatePolygon(shell, holes);
        }

        private static Coordinate[] ReadCoordinates(Reader r, int ordinates, bool hasZ)
        {
            var result = new Coordinate[r.Int()];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = ReadCoordinate(r, ordinates, hasZ);
            }
            return result;
        }

        private static Coordinate ReadCoordinate(Reader r, int ordinates, bool hasZ)
        {
            double x = r.Double(), y = r.Double();
            double z = ordinates > 2 && hasZ ? r.Double() : double.NaN;
            if (ordinates == 4 || (ordinates == 3 && !hasZ))
            {
                r.Double(); // M is not kept
            }
            return double.IsNaN(z) ? new Coordinate(x, y) : new CoordinateZ(x, y, z);
        }

        private class Reader
        {
            private readonly byte[] data;
            private readonly bool little;
            public int Position;

            public Reader(byte[] data, bool little)
            {
                this.data = data;
                this.little = little;
            }

            public byte Byte() => data[Position++];

            private byte[] Take(int n)
            {
                var b = new byte[n];
                Array.Copy(data, Position, b, 0, n);
                Position += n;
                if (little != BitConverter.IsLittleEndian)
                {
                    Array.Reverse(b);
                }
                return b;
            }

            public int Int() => BitConverter.ToInt32(Take(4), 0);

            public double Double() => BitConverter.ToDouble(Take(8), 0);
        }
    }
}
