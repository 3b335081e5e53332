/*
 * Checks pairs of pipes (RohrDO) in a project for geometric overlap. It turns each pipe's drawing
 * geometry into extruded 3D solids and tests those solids for interference. Go drives the pair
 * loop, and Intersect builds the solids through GetHltgData, GetRohrLineSegments and
 * Create3dSolids, then disposes them. Pairs that share a manhole are skipped, while other
 * collisions are coloured and, if requested, selected in the network view. Pairs whose test throws
 * are listed for manual checking, and a message box ends the run. Go must run first because it
 * sets the static project that HighlightInNetzplan reads.
 */
using Autodesk.AutoCAD.DatabaseServices;
namespace Evdania.Gips;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

internal class CmdIntersectionFinder
{
    /// <summary>
    /// Set by Go on each run and read by HighlightInNetzplan, which assumes it is non-null.
    /// </summary>
    private static GipsProject? _projekt;

    public static void Go(GipsProject projekt, double skalierungsFaktor, double tolerance, bool selectHaltungen, Color highlightColor)
    {
        _projekt = projekt;

        var haltungsListeGesamt = projekt.Daten.GetEnum<RohrDO>().ToList();

        Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.CmdIntersectionFinder_AnzahlRohreZuPruefen + ":" + haltungsListeGesamt.Count + "\n");

        // Clearing once up front lets the SelectElements calls for each collision build up into
        // one selection for the whole run.
        if (selectHaltungen)
        {
            _projekt.Netz.NetzansichtClearSelection();
        }

        // idx1Ref grows together with idx1, so the inner loop starts at the outer index and, after
        // the equality skip, only visits idx2 > idx1. Each unordered pair is tested once; with 3
        // pipes the pairs are (0,1), (0,2) and (1,2).
        int idx1Ref = 0;
        int anzHltgKollisionen = 0;
        var problems = new List<string>();
        for (int idx1 = idx1Ref; idx1 < haltungsListeGesamt.Count; idx1++)
        {
            for (int idx2 = idx1Ref; idx2 < haltungsListeGesamt.Count; idx2++)
            {
                if (idx1 == idx2) continue;
                var rohr1 = haltungsListeGesamt.ToList()[idx1];
                var rohr2 = haltungsListeGesamt.ToList()[idx2];
                var testResult = Intersect(rohr1, rohr2, tolerance, skalierungsFaktor);
                // A null result means the test threw, so both names are recorded for manual
                // checking, each only once, instead of counting as a collision.
                if (testResult is null)
                {
                    if(!problems.Contains(GipsProject.ObjektName(rohr1))) problems.Add(GipsProject.ObjektName(rohr1));
                    if (!problems.Contains(GipsProject.ObjektName(rohr2))) problems.Add(GipsProject.ObjektName(rohr2));
                }
                else if ((bool)testResult)
                {
                    // Overlap is expected where pipes meet at a shared manhole, so such pairs are
                    // neither highlighted nor counted.
                    if (CheckJoinInCommonSchacht(rohr1, rohr2)) continue; //gemeinsamen Schacht gefunden -> OK
                    HighlightInNetzplan(rohr1, rohr2, selectHaltungen, highlightColor);
                    Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.CmdIntersectionFinder_SichDurchdringendeHaltungen + ": " + rohr1.Name + " und " + rohr2.Name + ".\n");
                    ++anzHltgKollisionen;
                }
            }
            idx1Ref++;
        }

        string message;
        if (anzHltgKollisionen == 0) message = Properties.Resources.CmdIntersectionFinder_KeineSichDurchdringendeHaltungenMeldung;
        else message = Properties.Resources.CmdIntersectonFinder_SichDurchdringedeHaltungenGefundenMeldung;
        // Problem pipes add a hint to the dialog text and are listed by name on the command line.
        if (problems.Count > 0)
        {
            message = message + "\n" + Properties.Resources.CmdIntersectionFinder_ManuellePruefungFuerProbleme;
            Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.CmdIntersectionFinder_ManuellePruefungErforderlich + $" : {problems.Count} \n");
            problems.ForEach(name => Drawing.MdiActiveDocument.Editor.WriteMessage(name + "\n"));
        }
        MessageBox.Show(message, "GIPS");

    }

    /// <summary>
    /// Hier wird geprpft ob die beiden Haltungen sich eigentlich einen Schacht teilen sollten
    /// </summary>
    private static bool CheckJoinInCommonSchacht(RohrDO rohr1, RohrDO rohr2)
    {
        // Any equal pair of non-null manhole references counts as shared, in either direction, so pipes
        // joined end to start are matched as well as those with the same top or bottom manhole.
        if (rohr1.SchachtObenRef != null && rohr1.SchachtObenRef == rohr2.SchachtObenRef) return true;
        if (rohr1.SchachtObenRef != null && rohr1.SchachtObenRef == rohr2.SchachtUntenRef) return true;
        if (rohr1.SchachtUntenRef != null && rohr1.SchachtUntenRef == rohr2.SchachtObenRef) return true;
        if (rohr1.SchachtUntenRef != null && rohr1.SchachtUntenRef == rohr2.SchachtUntenRef) return true;
        return false;
    }

    private static void VisualisiereProfile(IEnumerable<RohrDO> rohre)
    {
        foreach (var rohr in rohre)
        {
            // Height arrives in millimetres and is divided by 1000 below, while width is passed as
            // returned; a missing or zero dimension skips the pipe.
            double? breite = rohr.GetProfilBreite();
            double? hoehe = rohr.GetProfilHoeheMM();
            if (hoehe is null || breite is null) continue;
            if (hoehe.Value.Equals(0.0)) continue;
            if (breite.Value.Equals(0.0)) continue;
            var lineSegments = GetRohrLineSegments(rohr);
            var solids3d = Create3dSolids(lineSegments, (int)rohr.Profiltyp, hoehe.Value / 1000.0, breite.Value);
            var db = Drawing.MdiActiveDocument.Database;
            // The solids are appended to model space and then registered with the transaction
            // before the commit makes them part of the drawing.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var bt = (BlockTable?)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var btr = (BlockTableRecord?)tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                foreach (var solid3d in solids3d)
                {
                    btr.AppendEntity(solid3d);
                }

                foreach (var solid3d in solids3d)
                {
                    // Each solid is registered with the transaction before Dispose is called on
                    // it.
                    tr.AddNewlyCreatedDBObject(solid3d, true);
                    solid3d?.Dispose();
                }
                tr.Commit();
            }

        }

    }

    private static void HighlightInNetzplan(RohrDO rohr1, RohrDO rohr2, bool selectHaltungen, Color highlightColor)
    {
        var colors = new Dictionary<ModellObjektDO, EvdaniaColor>();
        Color color = highlightColor;
        // Both pipes of the pair get the same colour in a single Einfaerben call.
        colors.Add(rohr1, new EvdaniaColor(color));
        colors.Add(rohr2, new EvdaniaColor(color));

        _projekt!.Netz.Einfaerben(colors); //highlight
        var elements = new List<ModellObjektDO> { rohr1, rohr2 };//make selectable
        if (selectHaltungen)
        {
            _projekt.Netz.SelectElements(elements, false); //make selectable 
        }
    }

    private static List<LineSegment3d> GetRohrLineSegments(RohrDO rohr)
    {
        var db = Drawing.MdiActiveDocument.Database;
        // The pipe's drawing entity is found through its stored handle. Only Line and Polyline3d
        // entities yield segments; any other type gives an empty list, so Intersect builds no
        // solids and reports no collision.
        var objId = Drawing.ObjectIdFromHandle(db, rohr.Handle);
        var tm = db.TransactionManager;
        var result = new List<LineSegment3d>();

        using (var tr = tm.StartTransaction())
        {
            DBObject dbObject = tr.GetObject(objId, OpenMode.ForRead);
            
            if (dbObject is Autodesk.AutoCAD.DatabaseServices.Line lineElement)
            {
                //Die Länge um das Überdrücken von Gliedern etc. zu verbessern
                double startOffset = 0.0;
                double endeOffset = 0.0;
                // Each end is pulled back by half the manhole diameter (mm to m), or by 0.5 when
                // there is no manhole or no diameter, so the solid stops short of the manhole
                // where connected pipes meet. A 1000 mm manhole gives 0.5.
                if (rohr.SchachtObenRef is SchachtDO schachtOben)
                {
                    if (schachtOben.Durchmesser.HasValue)
                    {
                        startOffset = schachtOben.Durchmesser.Value / 1000.0 / 2.0;
                    }
                    else
                    {
                        startOffset = 0.5;
                    }
                }
                else
                {
                    startOffset = 0.5;
                }

                if (rohr.SchachtUntenRef is SchachtDO schachtUnten)
                {
                    if (schachtUnten.Durchmesser.HasValue)
                    {
                        endeOffset = schachtUnten.Durchmesser.Value / 1000.0 / 2.0;
                    }
                    else
                    {
                        endeOffset = 0.5;
                    }
                }
                else
                {
                    endeOffset = 0.5;
                }

                Vector3d direction = lineElement.EndPoint - lineElement.StartPoint;
                double totalOffset = startOffset + endeOffset;
                var dirNorm = direction.DivideBy(direction.Length);
                var direction2 = dirNorm.MultiplyBy(startOffset);
                // A 10 m line with offsets 0.5 and 0.4 gives a segment from 0.5 to 9.6 along the
                // line, 9.1 long. If the line is shorter than totalOffset, the multiplier turns
                // negative and the segment points backwards.
                var direction3 = dirNorm.MultiplyBy(direction.Length - (totalOffset)); //verkürze um diese beiden strecken
                result.Add(new LineSegment3d(lineElement.StartPoint + direction2, lineElement.StartPoint + direction2 + direction3));
            }
            else if (dbObject is Autodesk.AutoCAD.DatabaseServices.Polyline3d polyLine3dElement)
            {
                // Vertices are read in order, and each consecutive pair becomes one segment with
                // no end shortening, so n vertices give n-1 segments.
                var points = new List<PolylineVertex3d>();
                foreach (ObjectId vrtxId in polyLine3dElement)
                {
                    points.Add((PolylineVertex3d)tr.GetObject(vrtxId, OpenMode.ForRead));
                }
                for (int i = 1; i < points.Count; i++)
                {
                    Point3d p1 = points[i - 1].Position;
                    Point3d p2 = points[i].Position;
                    result.Add(new LineSegment3d(p1, p2));
                }
            }
            tr.Commit();
        }
        return result;
    }

    private static void GetHltgData(RohrDO rohr, out int typ, out double breite, out double hoehe)
    {
        // Height is converted from millimetres to metres, while width is taken as GetProfilBreite
        // returns it. Missing values stay 0, which makes Intersect return false.
        typ = (int)rohr.Profiltyp;
        breite = hoehe = 0.0;
        //convert mm to m
        if (rohr.GetProfilBreite().HasValue)
        {
            breite = rohr.GetProfilBreite()!.Value;
        }

        if (rohr.GetProfilHoeheMM().HasValue)
        {
            hoehe = rohr.GetProfilHoeheMM()!.Value / 1000.0;
        }
    }

    /// <summary>
    /// Funktion prueft, ob sich Haltungen rohr1 und rohr2 "geometrisch schneiden" 
    /// dh. die zwei geometriesegmente ueberschneiden sich
    /// </summary>
    /// <param name="tolerance">Die Toleranz in mm</param>
    /// <returns>null falls descision fehlschlaegt</returns>
    private static bool? Intersect(RohrDO rohr1, RohrDO rohr2, double tolerance, double scale)
    {
        bool? result = false;
        GetHltgData(rohr1, out int typ1, out double breite1, out double hoehe1);
        GetHltgData(rohr2, out int typ2, out double breite2, out double hoehe2);
        // A pipe without a usable profile is treated as not colliding rather than as a problem.
        if (hoehe1.Equals(0.0) || hoehe2.Equals(0.0) || breite1.Equals(0.0) || breite2.Equals(0.0)) return false;
        List<Solid3d> solids1 = null;
        List<Solid3d> solids2 = null;

        try
        {
            var lines1 = GetRohrLineSegments(rohr1);
            var lines2 = GetRohrLineSegments(rohr2);
            // The tolerance in mm is converted to metres and added to both dimensions before
            // scaling. Height 0.3 m, tolerance 50 mm and scale 1 give a profile 0.35 m high.
            solids1 = Create3dSolids(lines1, typ1, ((hoehe1 + tolerance / 1000.0) * scale), ((breite1 + tolerance / 1000) * scale));
            solids2 = Create3dSolids(lines2, typ2, ((hoehe2 + (tolerance / 1000.0)) * scale), ((breite2 + tolerance / 1000) * scale));

            if (solids1 == null || solids2 == null)
            {
                result = true;
            }

            // Every solid of one pipe is tested against every solid of the other, returning true
            // at the first interference; the finally block still disposes all solids.
            for (int i1 = 0; i1 < solids1?.Count; i1++)
            {
                var solid1 = solids1[i1];
                for (int i2 = 0; i2 < solids2?.Count; i2++)
                {
                    var solid2 = solids2[i2];
                    if (solid1.CheckInterference(solid2))
                    {
                        return true;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, including one from building the geometry, turns the result into null
            // so that Go lists the pair for manual checking.
            Console.WriteLine(ex);
            result = null;
        }

        finally
        {
            // These solids are never added to a database, so they are disposed here on every exit
            // path.
            if (solids1 != null)
            {
                foreach (var solid in solids1)
                {
                    if (solid != null && !solid.IsDisposed)
                    {
                        solid.Dispose();
                    }
                }
            }

            if (solids2 != null)
            {
                foreach (var solid in solids2)
                {
                    if (solid != null && !solid.IsDisposed)
                    {
                        solid.Dispose();
                    }
                }
            }
        }

        return result;
    }

    private static List<Solid3d> Create3dSolids(List<LineSegment3d> rohrSegments, int iTyp, double dHoehe, double dBreite)
    {
        List<Solid3d> solids = new List<Solid3d>();

        foreach (var rohrSegment in rohrSegments)
        {
            DBObjectCollection? curves = new DBObjectCollection();
            // The profile centre is lifted by half the height along the world Z axis, so the
            // segment runs along the bottom of the profile rather than through its middle.
            Point3d centerPoint = rohrSegment.StartPoint + Vector3d.ZAxis * dHoehe / 2;
            Vector3d vctr = rohrSegment.EndPoint - rohrSegment.StartPoint;
            // Profile type 1 becomes a circle of diameter dHoehe; every other type becomes a
            // rectangle dBreite wide and dHoehe high.
            if (iTyp == 1)
            {
                Circle circle = new Circle
                {
                    Radius = dHoehe / 2,
                    Normal = rohrSegment.Direction,
                    Center = centerPoint
                };
                curves.Add(circle);
            }
            else
            {
                //Eier
                Matrix3d m = Matrix3d.Identity;
                Polyline pline = new Polyline(4);
                Point2d pt1 = new Point2d(-dBreite / 2, -dHoehe / 2);
                pline.AddVertexAt(0, pt1, 0.0, 1, 1);
                Point2d pt2 = new Point2d(dBreite / 2, -dHoehe / 2);
                pline.AddVertexAt(1, pt2, 0.0, 1, 1);
                Point2d pt3 = new Point2d(dBreite / 2, dHoehe / 2);
                pline.AddVertexAt(2, pt3, 0.0, 1, 1);
                Point2d pt4 = new Point2d(-dBreite / 2, dHoehe / 2);
                pline.AddVertexAt(3, pt4, 0.0, 1, 1);
                // The rectangle is drawn around the origin, turned to face along the segment, then
                // moved to the centre point.
                pline.Normal = vctr;
                pline.Closed = true;
                m = m * Matrix3d.Displacement(centerPoint.GetAsVector());
                pline.TransformBy(m);

                curves.Add(pline);
            }

            //eigentliche Erstellung
            var regions = Autodesk.AutoCAD.DatabaseServices.Region.CreateFromCurves(curves);
            // A segment whose curves do not yield exactly one region gets no solid and is skipped
            // without notice. Otherwise the region is extruded along its normal by the segment
            // length.
            if (regions != null && regions.Count == 1)
            {
                var solidLine = new Solid3d();
                solidLine.Extrude((Autodesk.AutoCAD.DatabaseServices.Region?)regions[0], vctr.Length, 0.0);
                solids.Add(solidLine);

                // Only the first region and the first curve are disposed here, since each segment
                // adds just one curve and exactly one region is required.
                regions[0]?.Dispose();
                curves[0]?.Dispose();
            }
        }

        return solids;

    }
}
