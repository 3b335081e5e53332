// Plain stand-in for more of the AutoCAD host API, written for 119's terrain model (118's Hoehenmodell compiled for
// AutoCAD): where a plane meets a line segment, 3D polylines from points, and the raster image that the model's
// picture is placed in a drawing with. Only the members it calls.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Geometry
{
    public partial class Plane
    {
        /// <summary>The point where the segment meets the plane: none when it runs parallel or ends before it.</summary>
        public Point3d[] IntersectWith(LineSegment3d segment)
        {
            Vector3d d = segment.StartPoint.GetVectorTo(segment.EndPoint);
            double den = Normal.DotProduct(d);
            if (Math.Abs(den) <= 1e-12)
                return new Point3d[0];
            double t = Normal.DotProduct(segment.StartPoint.GetVectorTo(PointOnPlane)) / den;
            if (t < -1e-9 || t > 1 + 1e-9)
                return new Point3d[0];
            return new[] { segment.StartPoint + d * t };
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Poly3dType { SimplePoly = 0, QuadSplinePoly = 1, CubicSplinePoly = 2 }

    public partial class Polyline3d
    {
        /// <summary>A polyline through the points (the stand-in draws every type as straight segments).</summary>
        public Polyline3d(Poly3dType polyType, Point3dCollection vertices, bool closed)
        {
            foreach (Point3d p in vertices)
                AppendVertex(new PolylineVertex3d(p));
            Closed = closed;
        }
    }

    [Flags]
    public enum ImageDisplayOptions { Show = 1, ShowUnAligned = 2, Clip = 4, Transparent = 8 }

    /// <summary>The definition of a raster image: the picture file, filed in the drawing's image dictionary.</summary>
    public class RasterImageDef : DBObject
    {
        private const string ImageDictionaryName = "ACAD_IMAGE_DICT";

        /// <summary>The image dictionary in the drawing's named objects dictionary, or a null id when there is none.</summary>
        public static ObjectId GetImageDictionary(Database database)
        {
            var named = (DBDictionary)database.Get(database.NamedObjectsDictionaryId);
            return named.Contains(ImageDictionaryName) ? named.GetAt(ImageDictionaryName) : ObjectId.Null;
        }

        public static ObjectId CreateImageDictionary(Database database)
        {
            var named = (DBDictionary)database.Get(database.NamedObjectsDictionaryId);
            return named.SetAt(ImageDictionaryName, new DBDictionary());
        }

        public string SourceFileName { get; set; }
        public bool IsLoaded { get; private set; }

        /// <summary>Loads the picture file; a missing file is an error, as in the host.</summary>
        public void Load()
        {
            if (!System.IO.File.Exists(SourceFileName))
                throw new System.IO.FileNotFoundException("eFileNotFound", SourceFileName);
            IsLoaded = true;
        }
    }

    /// <summary>A raster image placed in the drawing: its definition and where its corner and edges lie.</summary>
    public class RasterImage : Entity
    {
        internal override string DxfName => "IMAGE";
        public ObjectId ImageDefId { get; set; }
        public bool ShowImage { get; set; }
        public CoordinateSystem3d Orientation { get; set; }
        public double Rotation { get; set; }
        public bool ImageTransparency { get; set; }
        public ImageDisplayOptions DisplayOptions { get; set; }

        public void AssociateRasterDef(RasterImageDef imageDef)
        {
            ImageDefId = imageDef.ObjectId;
        }
    }
}
