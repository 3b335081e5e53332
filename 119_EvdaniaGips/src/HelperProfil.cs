using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
  internal partial class HelperProfil
  {
    private void dbgPrint(Entity ent)
    {
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Database db = doc.Database;
      Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = db.TransactionManager;

      using (doc.LockDocument())
      {
        using (var trans = tm.StartTransaction())
        {
          var btr = (BlockTableRecord)trans.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForWrite);
          btr.AppendEntity(ent);
          trans.AddNewlyCreatedDBObject(ent, true);
          trans.Commit();
        }
      }
    }

    /// <summary>
    /// Konvertiert eine Linie in ein Profil, dabei wird die Breite an allen eindeutigen Höhen
    /// der Punkte in y-Richtung bewertet.
    /// </summary>
    /// <param name="profil">Das Profil</param>
    /// <param name="pointsorg">Die Profilpunkte Key=x,Value=y</param>
    /// <param name="bClosed">Ob das Sonderprofil geschlossen ist.</param>
    /// <returns>true => Erfolgreich, false => nicht erfolgreich</returns>
    public bool ConvertPolyLineToProfil(SonderprofilDO profil, List<Tuple<double, double /* Key=x,Value=y */ >> pointsorg, bool bClosed)
    {
      // All later steps work on points shifted so the smallest x and y are 0; only Realprofil
      // keeps the original coordinates.
      var points = CleanPoints(pointsorg);
      double maxSampleHeight = double.MaxValue;
      if (!bClosed)
      {
        // An open profile can only hold water up to its lower rim, so sampling stops at the lower
        // of the two outermost end heights; closed profiles sample every height.
        maxSampleHeight = GetMaxSampleHeight(points.OrderBy(cp => cp.Item2).ToList());
      }
      // GetSampleHeights SampleHeight über Tuple.Item2
      var sampleHeights = GetSampleHeights(points.OrderBy(cp => cp.Item2).ToList(), maxSampleHeight);
      // Table rows follow ascending height because of this sort.
      sampleHeights.Sort();

      // The overall x extent is used as the half-length of each sample line, so lines spanning
      // -breite to +breite always cross the shifted profil, whose x lies in 0..breite.
      double breite = Math.Abs(points.Max(cp => cp.Item1) - points.Min(cp => cp.Item1));
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Database db = doc.Database;
      Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = db.TransactionManager;

      using (doc.LockDocument())
      {
        using (var trans = tm.StartTransaction())
        {
          var btr = (BlockTableRecord)trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
          var polyline2d = CreatePolyline2d(trans, btr, points);
          var lines = CreateLines(trans, btr, sampleHeights, breite);
          // Each row pairs a sample height with the width of the polyline at that height.
          List<EvdaniaKeyValuePair<double, double>> result = lines.Select(line => new EvdaniaKeyValuePair<double, double>(line.EndPoint.Y, GetBreiteForHeight(polyline2d, line))).ToList();
          profil.Tabelle.Clear();
          foreach (var pair in result)
          {
            // Höhen, die sich erst nach dem Runden auf 4 Nachkommastellen gleichen, werden nur einmal übernommen
            if (!profil.Tabelle.Any(tupel => tupel.Key == Math.Round(pair.Key, 4)))
              profil.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(pair.Key, 4), pair.Value));
          }

          // The table holds absolute widths and heights from the drawing, not values scaled to a
          // unit size.
          profil.Normiert = false;
          profil.Geschlossen = bClosed;
          profil.Realprofil = ToLineString(pointsorg, bClosed);
          // The helper polyline and lines exist only for intersection; they are erased before the
          // transaction ends, and the transaction is never committed, so the drawing is left
          // unchanged.
          polyline2d.Erase();
          polyline2d.Dispose();
          lines.ForEach(ent => ent.Erase());
          lines.ForEach(ent => ent.Dispose());
        }
      }
      return true;
    }

    /// <summary>
    /// Konvertiert eine Linie in ein offenes Gerinneprofil, dabei werden die Punkte
    /// direkt als Höhe/Breite übernommen.
    /// </summary>
    /// <param name="profil">Das Profil</param>
    /// <param name="pointsorg">Die Profilpunkte Key=x,Value=y</param>
    /// <returns>true => Erfolgreich, false => nicht erfolgreich</returns>
    public bool ConvertPolyLineToGerinne(OffenesSonderprofilDO profil, List<Tuple<double, double /* Key=x,Value=y */ >> pointsorg)
    {
      var points = CleanPoints(pointsorg);
      profil.Tabelle.Clear();
      foreach (var item in points)
      {
        // Each cleaned point becomes one row directly (height rounded to 4 places, x as value), in
        // input order and without removing duplicates.
        profil.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(item.Item2, 4), item.Item1));
      }
      profil.Normiert = false;
      profil.Geschlossen = false;
      return true;
    }

    /// <summary>
    /// Gibt die kleinere Höhe der beiden äußeren Endpunkte (in x-Richtung) zurück
    /// </summary>
    /// <param name="points">Punkte bereits nach Höhe geordnet</param>
    /// <returns></returns>
    private double GetMaxSampleHeight(List<Tuple<double, double /* Key=x,Value=y */ >> points)
    {
      // The parameter order by height is ignored; points are reordered by x to find the leftmost
      // and rightmost ends. Throws on an empty list.
      var filteredPoints = points.OrderBy(p => p.Item1);
      var first = filteredPoints.First().Item2;
      var last = filteredPoints.Last().Item2;
      return Math.Min(first, last);
    }

    /// <summary>
    /// One hit means the line only touches a vertex, so the width is 0; with more hits the width is
    /// the largest x distance between any two, e.g. hits at x 1, 3, 4 give 3.
    /// </summary>
    private double CalcBreite(Point3dCollection p3dc)
    {
      if (p3dc.Count == 1)
        return 0;
      if (p3dc.Count == 2)
        return Math.Abs(p3dc[0].X - p3dc[1].X);
      return p3dc.Cast<Point3d>().Aggregate(double.MinValue, (current, outer) => p3dc.Cast<Point3d>().Select(inner => Math.Abs(outer.X - inner.X)).Concat(new[] { current }).Max());
    }

    private List<Line> CreateLines(Transaction trans, BlockTableRecord btr, IEnumerable<double> sampleHeights, double lineLength)
    {
      var lines = new List<Line>();
      foreach (double sampleHeight in sampleHeights)
      {
        // The line is horizontal at the sample height with z 0, matching the polyline plane.
        Line l = new Line(new Point3d(-lineLength, sampleHeight, 0.0), new Point3d(lineLength, sampleHeight, 0.0));
        lines.Add(l);

        // Add the new object to block table record and transaction
        btr.AppendEntity(l);
        trans.AddNewlyCreatedDBObject(l, true);
      }
      return lines;
    }

    private Polyline2d CreatePolyline2d(Transaction trans, BlockTableRecord btr, IEnumerable<Tuple<double, double /* Key=x,Value=y */ >> pointsorg)
    {
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Database db = doc.Database;
      Polyline2d poly = new Polyline2d();

      // Add the new object to transaction and block table record
      btr.AppendEntity(poly);
      trans.AddNewlyCreatedDBObject(poly, true);

      // Each vertex is disposed right after being added, since the transaction now holds it.
      pointsorg.Select(p => new Vertex2d(new Point3d(p.Item1, p.Item2, 0), 0, 0, 0, 0)).ToList().ForEach(vertex =>
        {
          poly.AppendVertex(vertex);
          trans.AddNewlyCreatedDBObject(vertex, true);
          vertex.Dispose();
        });

      // Closing the polyline lets open profiles also be intersected as a loop from the last point
      // back to the first.
      poly.Closed = true;
      return poly;
    }

    /// <summary>
    /// Berechnet alle eindeutigen Höhen aus der Liste Punkte bis zu einer Maximalen Höhe
    /// </summary>
    /// <param name="points">Punkte welche analysiert werden sollen</param>
    /// <param name="sampleUpToHeight">Die Maximalhöhe bis zu welcher berechnet werden soll</param>
    /// <returns>Eine Liste der eindeutigen y-Werte</returns>
    private List<double> GetSampleHeights(IEnumerable<Tuple<double, double /* Key=x,Value=y */ >> points, double sampleUpToHeight)
    {
      var result1 = new List<double>();
      foreach (var point in points)
      {
        // Exact double equality is used, so heights differing by tiny amounts are kept separately
        // here and only merged later by rounding.
        if (!result1.Contains(point.Item2) && point.Item2 <= sampleUpToHeight)
        {
          double tempy = point.Item2;
          result1.Add(tempy);
        }
      }

      return result1;
    }

    /// <summary>
    /// Gleicht die Punkte an, so das flache, schräge oder senkrechte Linien funktionieren.
    /// </summary>
    /// <param name="points">Die eingelesenen Punkte</param>
    /// <returns>Die auf den Ursprung verschobenen Punkte</returns>
    private List<Tuple<double, double /* Key=x,Value=y */ >> CleanPoints(List<Tuple<double, double /* Key=x,Value=y */ >> points)
    {
      // For an empty list the minima stay at double.MaxValue; the result is then empty and
      // callers' Max/Min calls will throw.
      double minX = double.MaxValue;
      double minY = double.MaxValue;

      foreach (var item in points)
      {
        minX = Math.Min(minX, item.Item1);
        minY = Math.Min(minY, item.Item2);
      }

      return points.Select(item => new Tuple<double, double /* Key=x,Value=y */ >(item.Item1 - minX, item.Item2 - minY)).ToList();
    }
  }
}
