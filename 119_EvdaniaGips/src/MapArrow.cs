/*
 * Builds an AutoCAD Solid arrowhead from a position, a direction and an arrow configuration.
 * GetPoints computes four points: the tip, the base center one effective length behind the tip,
 * and two base corners half a width to either side. It stores the half width, so Width reads and
 * writes double that value.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using System;

namespace Evdania.Gips;



  public class MapArrow
  {
    private Vector3d direction;
    /// <summary>
    /// Null means not yet known. The first point computation then fills it from the configuration's
    /// angle and length and keeps it.
    /// </summary>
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
    /// Example: setting Width to 3 stores 1.5 and reading returns 3. Setting null clears the half
    /// width, so the next build recomputes it.
    /// </summary>
    public double? Width
    {
      get
      {
        double? nullable = this.halfWidth;
        
        return (nullable.HasValue ? new double?(nullable.GetValueOrDefault() * 2.0) : nullable);
      }
      set => this.halfWidth = value.HasValue ? new double?(value.GetValueOrDefault() / 2.0) : new double?();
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

    public MapArrow(IGipsArrowConfiguration config, Point3d pos, Vector3d dir)
    {
      this.position = pos;
      this.direction = dir;
      this.config = config;
    }

    /// <summary>
    /// Each call normalizes Direction; Position is moved back by Offset only while the points are
    /// built.
    /// </summary>
    public Solid Create()
    {
      Point3d point1;
      Point3d point2;
      Point3d point3;
      Point3d point4;
      this.GetPoints(out point1, out point2, out point3, out point4);
      return new Solid(point1, point2, point3, point4);
    }

    private void GetPoints(out Point3d point1, out Point3d point2, out Point3d point3, out Point3d point4)
    {
      // A missing configuration is replaced by default settings, and that default is kept on the
      // instance.
      if (this.config == null)
        this.config = new MapArrowConfig();
      this.direction = this.direction.GetNormal();
      Point3d basePosition = this.position;
      // Only a positive offset moves the arrow back along the direction. The original position is
      // restored at the end.
      if (this.offset > 0.0)
        this.position -= this.direction * this.offset;
      double? nullable1 = this.halfWidth;
      // With the defaults (30 degrees, LaengeEff 2) this gives tan(15°)·2 ≈ 0.536 as half width.
      // The angle is in degrees.
      if (!nullable1.HasValue)
        this.halfWidth = new double?(System.Math.Tan(this.config.Angle * 0.5 / 180.0 * System.Math.PI) * this.config.LaengeEff);
      Vector3d vector;
      // With MidPosition the tip lies half a length ahead of the position, which centers the arrow
      // on it. Otherwise the position is the tip.
      if (this.config.MidPosition)
      {
        vector = this.position.GetAsVector();
        Vector3d vector3d = 0.5 * this.config.LaengeEff * this.direction;
        vector = vector + vector3d;
        double x = vector.X;
        double y = vector.Y;
        double z = this.position.Z;
        point4 = new Point3d(x, y, z);
      }
      else
      {
        point4 = this.position;
      }
      this.direction = this.direction.GetNormal();
      vector = point4.GetAsVector();
      // Example: position (0,0,0), direction (1,0,0), defaults and no offset give tip (0,0,0) and
      // base center (-2,0,0).
      Vector3d vector3d1 = -1.0 * this.config.LaengeEff * this.direction;
      vector = vector + vector3d1;
      double x1 = vector.X;
      double y1 = vector.Y;
      double z1 = this.position.Z;
      point1 = new Point3d(x1, y1, z1);
      // This vector is perpendicular to the direction in the XY plane. For direction (1,0,0) it is
      // (0,-1,0), so point3 is (-2,-0.536,0) and point2 is (-2,0.536,0).
      Vector3d perpendicular = new Vector3d(this.direction.Y, -this.direction.X, 0.0);
      vector = point1.GetAsVector();
      nullable1 = this.halfWidth;
      double halfWidthPoint3 = nullable1.Value;
      Vector3d vector3d3 = halfWidthPoint3 * perpendicular;
      vector = vector + vector3d3;
      double x2 = vector.X;
      double y2 = vector.Y;
      // Every point takes the Z of the (possibly offset) position, so the arrowhead lies flat at
      // that height.
      double z2 = this.position.Z;
      point3 = new Point3d(x2, y2, z2);
      vector = point1.GetAsVector();
      nullable1 = this.halfWidth;
      double halfWidthPoint2 = nullable1.Value;
      Vector3d vector3d4 = -1.0 * halfWidthPoint2 * perpendicular;
      vector = vector + vector3d4;
      double x3 = vector.X;
      double y3 = vector.Y;
      double z3 = this.position.Z;
      point2 = new Point3d(x3, y3, z3);
      this.position = basePosition;
    }

    /// <summary>
    /// Recomputes the points onto an existing solid, with the same side effect on Direction as
    /// Create.
    /// </summary>
    public void Update(Solid solid)
    {
      Point3d point1;
      Point3d point2;
      Point3d point3;
      Point3d point4;
      this.GetPoints(out point1, out point2, out point3, out point4);
      // Vertex indices 0 to 3 receive the same point order that Create passes to the Solid
      // constructor.
      solid.SetPointAt((short) 0, point1);
      solid.SetPointAt((short) 1, point2);
      solid.SetPointAt((short) 2, point3);
      solid.SetPointAt((short) 3, point4);
    }
  }
