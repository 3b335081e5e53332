/*
 * Draws filled arrowheads as Teigha Solid entities. MapArrowConfig carries the shape parameters:
 * full tip angle in degrees, effective length, colour index, layer, and whether the arrow is
 * centred on its position. MapArrow combines such a configuration with a position, direction,
 * optional width and backward offset. Create builds a new Solid and Update moves the corners of an
 * existing one, and both use the same point computation.
 */
using System;

using Gips.Interface;

using Evdania.Acad;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// The defaults give a 30 degree tip, length 2 and colour index 256, the ByLayer index.
    /// </summary>
    public class MapArrowConfig : IGipsArrowConfiguration
    {
        private double angle = 30.0;
        private short colorIndex = 256;
        private double laenge = 2.0;
        private double laengeEff = 2.0;
        private string layer;
        private bool midPosition = false;

        public string Layer
        {
            get => this.layer;
            set => this.layer = value;
        }

        public double Angle
        {
            get => this.angle;
            set => this.angle = value;
        }

        public short ColorIndex
        {
            get => this.colorIndex;
            set => this.colorIndex = value;
        }

        public double Laenge
        {
            get => this.laenge;
            set => this.laenge = value;
        }

        public double LaengeEff
        {
            get => this.laengeEff;
            set => this.laengeEff = value;
        }

        public bool MidPosition
        {
            get => this.midPosition;
            set => this.midPosition = value;
        }

        /// <summary>
        /// Only ensures the layer exists in db, and reports true in every case.
        /// </summary>
        public static bool Check(IGipsArrowConfiguration config, string layer, Database db)
        {
            Evdania.Acad.Layer.CreateIfNotExists(db, layer);
            return true;
        }
    }

    public class MapArrow
    {
        private Vector3d direction;
        private double? halfWidth;
        private double offset;
        private Point3d position;
        private IGipsArrowConfiguration config;

        public Vector3d Direction
        {
            get => this.direction;
            set => this.direction = value;
        }

        /// <summary>
        /// Stored as half the width. Null means the width is derived from the configuration on the
        /// next point computation. For example, setting 1.0 stores 0.5 and reads back 1.0.
        /// </summary>
        public double? Width
        {
            get => (halfWidth.HasValue) ? halfWidth * 2 : halfWidth;
            set => halfWidth = value / 2;
        }

        public double Offset
        {
            get => this.offset;
            set => this.offset = value;
        }

        public Point3d Position
        {
            get => this.position;
            set => this.position = value;
        }

        public IGipsArrowConfiguration Config
        {
            get => this.config;
            set => this.config = value;
        }

        public MapArrow()
        {
        }

        /// <summary>
        /// dir is kept as given; it is normalised only when the points are computed.
        /// </summary>
        public MapArrow(IGipsArrowConfiguration config, Point3d pos, Vector3d dir)
        {
            this.position = pos;
            this.direction = dir;
            this.config = config;
        }

        /// <summary>
        /// The points are passed to Solid in this order: base midpoint, two base corners, tip.
        /// </summary>
        public Solid Create()
        {
            Point3d pos1;
            Point3d pos2;
            Point3d pos3;
            Point3d pos4;
            this.GetPoints(out pos1, out pos2, out pos3, out pos4);
            return new Solid(pos1, pos2, pos3, pos4);
        }

        /// <summary>
        /// Mutates state: normalizes direction and caches halfWidth; position is shifted back by
        /// the offset only while the points are built.
        /// </summary>
        private void GetPoints(out Point3d point1, out Point3d point2, out Point3d point3, out Point3d point4)
        {
            // A missing configuration is replaced by a default one and kept, so later calls use
            // the defaults as well.
            if (this.config == null)
            {
                this.config = new MapArrowConfig();
            }
            this.direction = this.direction.GetNormal();
            Point3d basePosition = this.position;
            // A positive offset pulls the tip back along the direction; zero or negative offsets
            // are ignored.
            if (offset > 0.0)
            {
                this.position -= this.direction * this.offset;
            }
            // Half width is tan(Angle/2) times LaengeEff. It is computed once and kept, so later
            // Angle or length changes have no effect unless Width is set back to null. For
            // example, Angle 30 and LaengeEff 2 give tan(15°)·2 ≈ 0.536, a width of about 1.07.
            if (this.halfWidth.HasValue != true)
            {
                this.halfWidth = new double?(Math.Tan((this.config.Angle) * Math.PI / 360.0) * this.config.LaengeEff);
            }
            Vector3d vector3d;
            // With MidPosition the tip sits half a length ahead of position, which centres the
            // arrow on it; otherwise position itself is the tip.
            if (this.config.MidPosition)
            {
                vector3d = position.GetAsVector() + (0.5 * this.config.LaengeEff) * direction;
                point4 = new Point3d(vector3d.X, vector3d.Y, position.Z);
            }
            else
            {
                point4 = position;
            }
            this.direction = this.direction.GetNormal();
            // point1 is the base midpoint, one effective length behind the tip.
            vector3d = point4.GetAsVector() + (-1.0 * this.config.LaengeEff) * this.direction;
            point1 = new Point3d(vector3d.X, vector3d.Y, this.position.Z);
            // r is the direction turned 90 degrees clockwise in the XY plane, and the base corners
            // lie halfWidth on either side of point1 along it. Every point takes the position's Z.
            Vector3d r = new Vector3d(this.direction.Y, -this.direction.X, 0.0);
            vector3d = point1.GetAsVector() + this.halfWidth.Value * r;
            point3 = new Point3d(vector3d.X, vector3d.Y, this.position.Z);
            vector3d = point1.GetAsVector() + (-1.0 * this.halfWidth.Value) * r;
            point2 = new Point3d(vector3d.X, vector3d.Y, this.position.Z);
            // Restoring position keeps repeated calls from accumulating the offset.
            this.position = basePosition;
        }

        /// <summary>
        /// Recomputes the arrow and writes its points into vertices 0 to 3 of an existing solid, in
        /// the same order Create uses.
        /// </summary>
        public void Update(Solid solid)
        {
            Point3d point;
            Point3d point2;
            Point3d point3;
            Point3d point4;
            this.GetPoints(out point, out point2, out point3, out point4);
            solid.SetPointAt(0, point);
            solid.SetPointAt(1, point2);
            solid.SetPointAt(2, point3);
            solid.SetPointAt(3, point4);
        }
    }
}
