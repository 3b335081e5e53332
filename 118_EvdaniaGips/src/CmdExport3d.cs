/*
 * Writes the project's network as a new 3D DWG: each exported node becomes a vertical cylinder,
 * and each edge becomes a 3D centreline polyline plus one extruded solid per segment. Export()
 * creates a private Database held in _db. It exports all nodes first, then all edges, and saves to
 * the same file name before and after. Every helper appends to that database's model space in its
 * own transaction, so _db must exist before any helper runs. Colours come from ColorIndex, which
 * returns an index and may also hand back a true colour through its out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Gips3d.DataAccess;
using evdania.Gui.Controls.CommonUI;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Colors = System.Drawing.Color;

namespace Evdania.Gips
{
  class CmdExport3d
  {
    GipsProject _project;
    IExport3dOptions _options;
    Database _db;

    public CmdExport3d(GipsProject project, IExport3dOptions options)
    {
      _project = project;
      _options = options;
    }
    public void Export()
    {
      // With a partial selection and nothing selected, nothing is written, not even an empty file.
      if (_options.Elementauswahl != EExport3dElementauswahl.All &&
          (_options.Objects == null || _options.Objects?.Count == 0))
        return;
      var system = _project.Daten;

      _db = new Database();

      // The default target is the network drawing name with "_3d" inserted before the extension;
      // ".dwg" is matched regardless of case.
      string dateiname = _options?.ExportFile ?? Regex.Replace(_project.Netz.DwgName, @"\.dwg", "_3d.dwg", RegexOptions.IgnoreCase);
      // The first save binds the new database to the target file before any entity is added; the
      // save after the loops writes the finished content to the same name.
      _db.SaveAs(dateiname, DwgVersion.Current);      

      // ausgewaehlte knoten und Kanten
      IEnumerable<IBusinessEntity> knoten = _options.Elementauswahl == EExport3dElementauswahl.All ?
        system.GetEnum("KnotenDO", true) :
        _options.Objects.FindAll(ent => ent is KnotenDO).ToArray();
      // The selection list is filtered by type above because this foreach casts every item to
      // KnotenDO.
      foreach (KnotenDO knot in knoten)
        Export(knot);

      IEnumerable<IBusinessEntity> kanten = _options.Elementauswahl == EExport3dElementauswahl.All ?
        system.GetEnum("KanteDO", true) :
        _options.Objects.FindAll(ent => ent is KanteDO).ToArray();
      foreach (KanteDO kante in kanten)
        Export(kante);

      _db.SaveAs(dateiname, DwgVersion.Current);      
    }

    #region Export

    /// <summary>
    /// Nodes without both plan coordinates are skipped. The cylinder base lies 0.2 below Sohlhoehe
    /// and its thickness adds those 0.2 back, so the top is at Sohlhoehe + Einbautiefe; e.g.
    /// Sohlhoehe 100 and Einbautiefe 3 give a base of 99.8, a thickness of 3.2 and a top of 103.
    /// </summary>
    void Export(KnotenDO knoten)
    {
      if (knoten.XKoordinate == null || knoten.YKoordinate == null)
        return;

      Teigha.Colors.Color trgb = null;

      try
      {
        Circle c = new Circle
        {
          Center = new Point3d(knoten.XKoordinate.Value, knoten.YKoordinate.Value, knoten.Sohlhoehe - 0.2),
          Normal = Vector3d.ZAxis,
          Diameter = 1.0,
          Thickness = knoten.Einbautiefe + 0.2,
          ColorIndex = ColorIndex(knoten, out trgb)
        };
        if (trgb != null)
          c.Color = trgb;
        SchachtDO schacht = knoten as SchachtDO;
        double diameter = 1.0;
        if (schacht != null)
        {
          // Durchmesser is in millimetres, so 1200 gives 1.2; a missing, zero or tiny value keeps
          // the 1.0 default.
          if (schacht.Durchmesser != null) diameter = schacht.Durchmesser.Value / 1000.0;
          if (diameter > 0.00001) c.Diameter = diameter;
        }

        Add2Modellspace(c);
      }
      catch (Exception ex)
      {
        // A failing node is logged and skipped, so the remaining nodes still export.
        Evdania.IO.Logger.Log.Message("Error: " + GipsProject.ObjektName(knoten) + ":");
        Evdania.IO.Logger.Log.Message(ex);
      }
    }

    /// <summary>
    /// Priority is the element's own index, then its ARGB colour, then the layer index from its
    /// configuration object. Only the ARGB case fills col, which callers then apply instead of the
    /// index. 256, which the DWG colour scheme treats as ByLayer, covers disabled element colours
    /// and missing data.
    /// </summary>
    int ColorIndex(ElementDO element, out Teigha.Colors.Color col)
    {
      col = null;
      if (_options == null)
        return 256;
      if (! _options.ElementColors )
        return 256;
      if (element.ColorIndex != null)
        return element.ColorIndex.Value;
      if (element.Color != null)
      {
        col = Drawing.GetAutoCADColor(System.Drawing.Color.FromArgb(element.Color.Value));
        return 256;
      }
      return (element as IGipsObjectExt)?.GipsObjectExt_ConfigurationObj?.LayerRef?.ColorIndex ?? 256;
    }
    /// <summary>
    /// Returns the unit vector from vertex i to vertex i+1, so i must be below Count - 1; both
    /// endpoints come back with their Z values.
    /// </summary>
    Vector3d DirectionNormal(LineString geometry, int i, out  Point3d startPt, out Point3d endPt )
    {
      Coordinate coord1 = geometry.GetCoordinateN(i);
      Coordinate coord2 = geometry.GetCoordinateN(i + 1);

      startPt = new Point3d(coord1.X, coord1.Y, coord1.Z);
      endPt = new Point3d(coord2.X, coord2.Y, coord2.Z);

      return (endPt - startPt).GetNormal();
    }
    Vector3d DirectionNormal(LineString geometry, int i)
    {
      Point3d startPt;
      Point3d endPt;
      return DirectionNormal(geometry, i, out startPt, out endPt);
    }
    /// <summary>
    /// The centreline polyline is drawn before the profile checks, so an edge with no usable
    /// profile size still leaves a 3D polyline in the drawing.
    /// </summary>
    void Export( KanteDO kante)
    {
      Teigha.Colors.Color trgb = null;
      int colorIndex = ColorIndex(kante, out trgb);

      var geometry = kante.GetGeometry() as LineString;
      if (geometry == null)
      {
        _project.Netz.GetDocument().Editor.WriteMessage(GipsProject.ObjektName(kante) + " : invalid geometry, no export.\n");
        return;
      }

      // The pipe-bottom heights at both ends are passed with the geometry by ref, so the
      // LineString used afterwards may be a different object.
      MapLine.CheckSetHoehen(kante.GetRohrSohle(true), kante.GetRohrSohle(false), ref geometry  );

      CreatePolyline3d(geometry);
      try
      {
        // Profilhoehe, like the pipe width and height, is in millimetres; streckenhohe becomes the
        // circle diameter and the overlap length at joints.
        double streckenhohe = kante is KanteProfilDO ? (kante as KanteProfilDO).Profilhoehe / 1000.0 : 1.0;
        double breite = ((kante as RohrDO) as KanteProfilDO)?.GetProfilBreiteMM() / 1000.0 ?? 0;
        double hoehe = ((kante as RohrDO) as KanteProfilDO)?.GetProfilHoeheMM() / 1000.0 ?? 0;

        if (breite < 0.0001 && hoehe < 0.0001)
          if (streckenhohe < 0.0001)
            return;
        // A rectangle is used only for a RohrDO with positive width and height whose profile type
        // is not Kreis; every other edge gets a circle.
        bool kreis = !(breite > 0.0001 && hoehe > 0.0001 && (kante as RohrDO) != null && !(kante as RohrDO != null &&
                                                   (kante as RohrDO).Profiltyp == EProfiltyp.Kreis));

        // Raising every vertex by half the profile height puts the path at the profile's
        // mid-height; e.g. hoehe 0.8 lifts it by 0.4, and with no pipe dimensions the offset is
        // zero.
        double offset = hoehe / 2.0;
        // offset points
        List<CoordinateZ> points3d = new List<CoordinateZ>();
        for (int i = 0; i < geometry.Coordinates.Length; i++)
        {
          var coord = geometry.GetCoordinateN(i);
          points3d.Add(new CoordinateZ(coord.X, coord.Y, coord.Z + offset));
        }

        Coordinate[] pointsForLine = points3d.ToArray();

        LineString extendedLs = new LineString(pointsForLine);

        // With only two vertices, the single segment is neither lengthened nor cut.
        bool slice = extendedLs.Count > 2;

        for (int i = 0; i < extendedLs.Count - 1; i++)
        {
          Point3d startPt, endPt;
          Vector3d direction = DirectionNormal(extendedLs, i, out startPt, out endPt);
          Line line = new Line(startPt, endPt);

          if (slice)
          {
            // Inner segment ends are lengthened by half of streckenhohe, so neighbouring solids
            // overlap at each joint; the slice planes below then trim that overlap.
            if (i > 0)
              line.StartPoint = startPt - direction * streckenhohe / 2.0;
            if (i + 2 < extendedLs.Count)
              line.EndPoint = endPt + direction * streckenhohe / 2.0;

          }

          Region region = GetBasicAreaFromProfile(kreis, streckenhohe, startPt, endPt, direction, hoehe, breite);

          Solid3d solid = new Solid3d();
          solid.ExtrudeAlongPath(region, line, 0.0);

          if (slice)
          {
            if (i > 0)
            {
              // The plane normal averages this segment's direction with the neighbouring one,
              // which gives a mitre cut, so both solids end on the same plane at the joint.
              Vector3d sliceNormal = (direction + DirectionNormal(extendedLs, i - 1)) / 2.0;
              Plane plane = new Plane(startPt, sliceNormal);
              solid.Slice(plane);
            }
            if (i + 2 < kante.Geometry.Count)
            {
              Vector3d sliceNormal = (direction + DirectionNormal(extendedLs, i + 1)) / 2.0;
              // The normal is negated so that the cut at the end faces the opposite way from the
              // cut at the start.
              sliceNormal *= -1;
              Plane plane = new Plane(endPt, sliceNormal);
              solid.Slice(plane);
            }
          }

          if (trgb != null)
            solid.Color = trgb;
          else
            solid.ColorIndex = colorIndex;
          Add2Modellspace(solid);

          // Only the path and the profile are disposed here; Add2Modellspace has already disposed
          // the solid.
          line.Dispose();
          region.Dispose();
        }
      }
      catch (Exception ex)
      {
        // An error stops the remaining segments of this edge and is shown to the user; segments
        // added earlier stay in the drawing.
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// Builds the cross section at start, perpendicular to the segment: either a circle of the
    /// given diameter or a breite-by-hoehe rectangle centred on the path. The source curve is
    /// disposed once the region has been made, and the method returns null when no region results.
    /// </summary>
    Region GetBasicAreaFromProfile(bool kreis, double diameter, Point3d start, Point3d end, Vector3d direction, double hoehe, double breite)
    {
      // aus kreis oder rechteck die Region machen
      DBObjectCollection objCol = new DBObjectCollection();
      if (kreis)
      {
        Circle circle = new Circle() { Diameter = diameter, Center = start, Normal = direction };
        objCol.Add(circle);
      }
      else
      {
        Point3d centerLineStart = start;
        Vector3d directionRect = end - start;

        Matrix3d matrix = Matrix3d.Identity;
        Polyline pl = new Polyline(4);
        Point2d p1 = new Point2d(-breite / 2.0, -hoehe / 2.0);
        pl.AddVertexAt(0, p1, 0, 1.0, 1.0);
        Point2d p2 = new Point2d(breite / 2.0, -hoehe / 2.0);
        pl.AddVertexAt(1, p2, 0, 1.0, 1.0);
        Point2d p3 = new Point2d(breite / 2.0, +hoehe / 2.0);
        pl.AddVertexAt(2, p3, 0, 1.0, 1.0);
        Point2d p4 = new Point2d(-breite / 2.0, +hoehe / 2.0);
        pl.AddVertexAt(3, p4, 0, 1.0, 1.0);
        pl.Normal = directionRect;
        pl.Closed = true;

        // The rectangle is moved to start, so it is centred on the raised
        // path.
        matrix = matrix * Matrix3d.Displacement(centerLineStart.GetAsVector());

        pl.TransformBy(matrix);

        objCol.Add(pl);
      }

      DBObjectCollection regions = Region.CreateFromCurves(objCol);
      objCol[0].Dispose();
      if (regions == null || (regions != null && regions.Count == 0))
        return null;
      return regions[0] as Region;
    }

    /// <summary>
    /// Each entity gets its own transaction: it is appended to model space, committed, and its
    /// managed wrapper disposed, so callers must not use ent afterwards. A null entity is ignored.
    /// </summary>
    void Add2Modellspace(Entity ent)
    {
      if (ent == null)
        return;
      using (Transaction tr = _db.TransactionManager.StartTransaction())
      {
        BlockTable table;
        table = (BlockTable)tr.GetObject(_db.BlockTableId, OpenMode.ForRead);
        BlockTableRecord btr;
        btr = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace],
            OpenMode.ForWrite);
        btr.AppendEntity(ent);

        tr.AddNewlyCreatedDBObject(ent, true);
        tr.Commit();
        ent.Dispose();
      }
    }
    void CreatePolyline3d(LineString lineString)
    {
      using (Transaction tr = _db.TransactionManager.StartTransaction())
      {
        Polyline3d p = new Polyline3d();

        BlockTable table;
        table = (BlockTable)tr.GetObject(_db.BlockTableId, OpenMode.ForRead);
        BlockTableRecord btr;
        btr = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace],
            OpenMode.ForWrite);
        // The polyline is made database-resident before its vertices are appended, and each vertex
        // is registered with the same transaction.
        btr.AppendEntity(p);

        foreach (var coord in lineString.Coordinates)
        {
          var pl = new PolylineVertex3d(new Point3d(coord.X, coord.Y, coord.Z));
          p.AppendVertex(pl);
          tr.AddNewlyCreatedDBObject(pl, true);
          pl.Dispose();
        }

        tr.AddNewlyCreatedDBObject(p, true);
        tr.Commit();
        p.Dispose();
      }
    }
    #endregion
  }
}
