/*
 * Checks each pair of pipes in a project for overlapping 3D profile bodies and reports the
 * crossing pairs that share no end manhole. Go walks the unordered pairs and calls Intersect for
 * each one. Intersect reads each pipe's axis from the drawing through GetRohrLineSegments,
 * extrudes solids along it with Create3dSolids, tests them for interference and then disposes
 * them. Pairs whose test throws are listed for manual checking. Go stores the project in the
 * static _projekt, and HighlightInNetzplan reads it, so Go must set it before any highlighting.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Evdania.Business.Framework;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObjectId = Teigha.DatabaseServices.ObjectId;
using DBObject = Teigha.DatabaseServices.DBObject;
using Polyline3d = Teigha.DatabaseServices.Polyline3d;
using Polyline = Teigha.DatabaseServices.Polyline;
using Line = Teigha.DatabaseServices.Line;
using Circle = Teigha.DatabaseServices.Circle;
using Region = Teigha.DatabaseServices.Region;
using Transaction = Teigha.DatabaseServices.Transaction;


namespace Evdania.Gips
{
    class CmdIntersectionFinder
    {

        /// <summary>
        /// Assigned at the start of Go and read by HighlightInNetzplan.
        /// </summary>
        static GipsProject _projekt;

        /// <summary>
        /// tolerance is divided by 1000 and added to both profile dimensions before they are
        /// multiplied by skalierungsFaktor. When selectHaltungen is true, the net view selection is
        /// replaced by the pipes found.
        /// </summary>
        public static void Go(GipsProject projekt, double skalierungsFaktor, double tolerance, bool selectHaltungen, Color highlightColor)
        {
            _projekt = projekt;

            var rohre = ((EvdaniaSystem)projekt.Daten).GetEnum<RohrDO>().ToList();
            Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.CmdIntersectionFinder_AnzahlRohreZuPruefen + ":" + rohre.Count + "\n");

            if (selectHaltungen)
            {
                // Clearing first means that afterwards only the crossing pipes found in this run
                // are selected.
                _projekt.Netz.NetzansichtClearSelection();
            }

            // i is the index of the current outer pipe; the pipes are read by index rather than
            // through r1.
            int i = 0;
            int schneid = 0;
            List<string> listOk = new List<string>();
            foreach (var r1 in rohre)
            {
                // Starting at i and skipping i itself tests each unordered pair exactly once. With
                // 4 pipes that gives 6 pairs: (0,1), (0,2), (0,3), (1,2), (1,3) and (2,3).
                for (int secondInd = i; secondInd < rohre.Count; secondInd++)
                {
                    if (i != secondInd)
                    {
                        RohrDO rohr1 = rohre.ToList()[i];
                        RohrDO rohr2 = rohre.ToList()[secondInd];

                        bool? result = Intersect(rohr1, rohr2, tolerance, skalierungsFaktor);
                        // A null result means the geometric test threw an exception. Both pipe
                        // names are recorded for manual review, and the Contains checks keep each
                        // name in the list only once.
                        if (result == null)
                        {
                            if (!listOk.Contains(GipsProject.ObjektName(rohr1)))
                            {
                                listOk.Add(GipsProject.ObjektName(rohr1));
                            }
                            if (!listOk.Contains(GipsProject.ObjektName(rohr2)))
                            {
                                listOk.Add(GipsProject.ObjektName(rohr2));
                            }

                        }
                        else
                            if (result.Value == true)
                        {
                            // Pipes that meet at a shared manhole touch there by design, so only
                            // crossings between pipes without a common manhole are highlighted and
                            // counted.
                            if (CheckJoinInCommonSchacht(rohr1, rohr2) == false)
                            {
                                HighlightInNetzplan(rohr1, rohr2, selectHaltungen, highlightColor);
                                Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.CmdIntersectionFinder_SichDurchdringendeHaltungen + ": " + rohr1.Name + " und " + rohr2.Name + ".\n");
                                schneid++;
                            }

                        }
                    }
                }
                i++;
            }

            string meldung;
            // schneid counts the reported pairs. It decides between the "none found" text and the
            // "found" text.
            if (schneid == 0)
                meldung = Properties.Resources.CmdIntersectionFinder_KeineSichDurchdringendeHaltungenMeldung;
            else
                meldung = Properties.Resources.CmdIntersectonFinder_SichDurchdringedeHaltungenGefundenMeldung;

            // If any pair could not be tested, a hint is added to the dialog text and the affected
            // pipe names are written to the command line.
            if (listOk.Count > 0)
            {
                meldung += "\n" + Properties.Resources.CmdIntersectionFinder_ManuellePruefungFuerProbleme;
                Drawing.MdiActiveDocument.Editor.WriteMessage($"{Properties.Resources.CmdIntersectionFinder_ManuellePruefungErforderlich} : { listOk.Count} \n");
                listOk.ForEach(name =>
                {
                    Drawing.MdiActiveDocument.Editor.WriteMessage(name + "\n");
                });
            }
            MessageBox.Show(meldung, "GIPS");


        }

        /// <summary>
        /// True when any end manhole of one pipe is also an end manhole of the other. The
        /// references are compared with ==, and a missing manhole never counts as a common one.
        /// </summary>
        private static bool CheckJoinInCommonSchacht(RohrDO rohr1, RohrDO rohr2)
        {
            if (rohr1.SchachtObenRef != null && rohr1.SchachtObenRef == rohr2.SchachtObenRef)
            {
                return true;
            }
            if (rohr1.SchachtObenRef != null && rohr1.SchachtObenRef == rohr2.SchachtUntenRef)
            {
                return true;
            }
            if (rohr1.SchachtUntenRef != null && rohr1.SchachtUntenRef == rohr2.SchachtObenRef)
            {
                return true;
            }
            if (rohr1.SchachtUntenRef != null && rohr1.SchachtUntenRef == rohr2.SchachtUntenRef)
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// For each pipe with a nonzero height and width, builds the same profile solids as the
        /// intersection test and adds them to model space, using one transaction per pipe. No
        /// tolerance or scale is applied here. The height is converted from millimetres by dividing
        /// it by 1000, while the width is used as returned.
        /// </summary>
        static void VisualisiereProfile(IEnumerable<RohrDO> rohre)
        {

            foreach (RohrDO r in rohre)
            {
                double? dBreite = r.GetProfilBreite();
                double? dHoehe_mm = r.GetProfilHoeheMM();
                if (dHoehe_mm != null && dBreite != null)
                {
                    if (dHoehe_mm.Value != 0.0 && dBreite.Value != 0.0)
                    {
                        List<Solid3d> solids = Create3dSolids(GetRohrLineSegments(r), (int)r.Profiltyp, dHoehe_mm.Value / 1000.0, dBreite.Value);

                        var curDb = Drawing.MdiActiveDocument.Database;
                        using (Transaction tr = curDb.TransactionManager.StartTransaction())
                        {
                            BlockTable bt = tr.GetObject(curDb.BlockTableId,
                                                                OpenMode.ForRead) as BlockTable;
                            BlockTableRecord btr =
                                tr.GetObject(bt[BlockTableRecord.ModelSpace],
                                                OpenMode.ForWrite) as BlockTableRecord;

                            // All solids are appended to model space before any of them is
                            // registered with the transaction.
                            foreach (Solid3d solid in solids)
                            {
                                btr.AppendEntity(solid);
                            }

                            foreach (Solid3d solid in solids)
                            {
                                tr.AddNewlyCreatedDBObject(solid, true);
                                solid?.Dispose();
                            }

                            tr.Commit();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gives both pipes the same highlight color in the net view. rohr1 and rohr2 must be
        /// different objects, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        static void HighlightInNetzplan(RohrDO rohr1, RohrDO rohr2, bool selectHaltungen, Color highlightColor)
        {
            Dictionary<ModellObjektDO, Evdania.Basestructures.EvdaniaColor> dict = new Dictionary<ModellObjektDO, Evdania.Basestructures.EvdaniaColor>();
            Color c = highlightColor;
            dict.Add(rohr1, new Evdania.Basestructures.EvdaniaColor(c));
            dict.Add(rohr2, new Evdania.Basestructures.EvdaniaColor(c));
            _projekt.Netz.Einfaerben(dict);

            List<ModellObjektDO> rohrDOs = new List<ModellObjektDO> { rohr1, rohr2 };
            if (selectHaltungen)
            {
                _projekt.Netz.SelectElements(rohrDOs, false);
            }

        }


        /// <summary>
        /// Resolves the pipe's drawing handle to its entity. A Line gives one segment, trimmed at
        /// each end by the radius of the manhole there. A Polyline3d gives one untrimmed segment
        /// for each consecutive vertex pair. Any other entity type gives an empty list.
        /// </summary>
        private static List<LineSegment3d> GetRohrLineSegments(RohrDO rohr)
        {
            var db = Drawing.MdiActiveDocument.Database;
            var id = Drawing.ObjectIdFromHandle(db, rohr.Handle);

            var tm = db.TransactionManager;
            List<LineSegment3d> rohrSegments = new List<LineSegment3d>();

            using (Transaction tr = tm.StartTransaction())
            {
                DBObject dbo = tr.GetObject(id, OpenMode.ForRead);
                if (dbo is Line l)
                {
                    // Manhole diameters are in millimetres, so the radius in drawing units is
                    // diameter / 1000 / 2; for example, 1000 mm gives 0.5. A missing manhole or a
                    // missing diameter falls back to a radius of 0.5.
                    double dStartschachtRadius = 0.0;
                    double dEndschachtRadius = 0.0;

                    SchachtDO startschacht = rohr.SchachtObenRef as SchachtDO;
                    if (startschacht != null)
                    {
                        if (startschacht.Durchmesser != null)
                        {
                            dStartschachtRadius = (startschacht.Durchmesser.Value / 1000.0) / 2.0;
                        }
                        else
                        {
                            dStartschachtRadius = 0.5;
                        }
                    }
                    else
                    {
                        dStartschachtRadius = 0.5;
                    }
                    SchachtDO endschacht = rohr.SchachtUntenRef as SchachtDO;
                    if (endschacht != null)
                    {
                        if (endschacht.Durchmesser != null)
                        {
                            dEndschachtRadius = (endschacht.Durchmesser.Value / 1000.0) / 2.0;
                        }
                        else
                        {
                            dEndschachtRadius = 0.5;
                        }
                    }
                    else
                    {
                        dEndschachtRadius = 0.5;
                    }

                    // The segment starts dStartschachtRadius along the unit direction and has the
                    // length v.Length minus both radii. For a line of length 10 with radii 0.5 and
                    // 0.6, it runs from 0.5 to 9.4 along the line, a length of 8.9.
                    var v = l.EndPoint - l.StartPoint;
                    var totalLength = dStartschachtRadius + dEndschachtRadius;

                    var vn = v.DivideBy(v.Length);
                    var pipeStart = vn.MultiplyBy(dStartschachtRadius);
                    var pipeEnd = vn.MultiplyBy(v.Length - totalLength);

                    rohrSegments.Add(new LineSegment3d(l.StartPoint + pipeStart, l.StartPoint + pipeStart + pipeEnd));
                }
                else
                {
                    if (dbo is Polyline3d poly3D)
                    {
                        List<PolylineVertex3d> vertices = new List<PolylineVertex3d>();

                        // The vertices are opened in the same transaction that opened the
                        // polyline.
                        foreach (ObjectId vertId in poly3D)
                        {
                            vertices.Add((PolylineVertex3d)tr.GetObject(vertId, OpenMode.ForRead));
                        }

                        // n vertices give n−1 segments; fewer than two vertices give no segments.
                        for (int i = 1; i < vertices.Count; i++)
                        {
                            Point3d p1 = vertices[i - 1].Position;
                            Point3d p2 = vertices[i].Position;

                            rohrSegments.Add(new LineSegment3d(p1, p2));
                        }
                    }
                }

                tr.Commit();
            }

            return rohrSegments;
        }

        /// <summary>
        /// Returns the profile type as an int, the width unchanged, and the height converted from
        /// millimetres by dividing it by 1000. A missing width or height is returned as 0.
        /// </summary>
        private static void GetHltgData(RohrDO rohr, out int typ, out double breite, out double hoehe)
        {
            typ = (int)rohr.Profiltyp;

            breite = hoehe = 0.0;
            if (rohr.GetProfilBreite() != null)
            {
                breite = rohr.GetProfilBreite().Value;
            }
            if (rohr.GetProfilHoeheMM() != null)
            {
                hoehe = rohr.GetProfilHoeheMM().Value / 1000.0;
            }
        }

        /// <summary>
        /// Returns false when either pipe lacks a profile dimension or when no solids interfere. It
        /// returns true as soon as any solid of rohr1 interferes with any solid of rohr2, and null
        /// when building or testing the geometry throws.
        /// </summary>
        private static bool? Intersect(RohrDO rohr1, RohrDO rohr2, double tolerance, double scale)
        {
            bool? bResult = false;

            GetHltgData(rohr1, out int haltungsTyp1, out double breite1, out double hoehe1);
            GetHltgData(rohr2, out int haltungsTyp2, out double breite2, out double hoehe2);
            // A zero dimension, including a missing one mapped to 0 by GetHltgData, makes the pair
            // count as not intersecting rather than as unknown.
            if (breite1.Equals(0) || breite2.Equals(0) || hoehe1.Equals(0) || hoehe2.Equals(0))
                return false;

            List<Solid3d> cyls1 = null, cyls2 = null;
            try
            {
                var rohrSegments_rohr1 = GetRohrLineSegments(rohr1);
                var rohrSegments_rohr2 = GetRohrLineSegments(rohr2);

                // Each dimension is enlarged by the tolerance and then scaled. For example, a
                // height of 300 mm (0.3) with a tolerance of 10 and a scale of 1 becomes 0.31.
                cyls1 = Create3dSolids(rohrSegments_rohr1, haltungsTyp1, (hoehe1 + tolerance / 1000.0) * scale, (breite1 + tolerance / 1000.0) * scale);
                cyls2 = Create3dSolids(rohrSegments_rohr2, haltungsTyp2, (hoehe2 + tolerance / 1000.0) * scale, (breite2 + tolerance / 1000.0) * scale);

                if (cyls1 == null || cyls2 == null)
                    bResult = true;
                else
                {
                    // If either pipe produced no solids, the loops do not run and the result stays
                    // false. The early return still passes through the finally block, so the
                    // solids are disposed.
                    for (int i = 0; i < cyls1?.Count; i++)
                    {
                        var s1 = cyls1[i];
                        for (int j = 0; j < cyls2?.Count; j++)
                        {
                            var s2 = cyls2[j];
                            if (s1.CheckInterference(s2))
                                return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The exception is written to the console, and null marks the pair for manual
                // checking in Go.
                bResult = null;
            }
            finally
            {
                // This runs on every exit path. Each solid is disposed unless it is null or
                // already disposed.
                if (cyls1 != null)
                    foreach (var s in cyls1)
                    {
                        if (s != null && !s.IsDisposed)
                            s.Dispose();
                    }

                if (cyls2 != null)
                    foreach (var s in cyls2)
                    {
                        if (s != null && !s.IsDisposed)
                            s.Dispose();
                    }
            }

            return bResult;
        }

        /// <summary>
        /// For each segment, builds a closed cross-section at the segment start that faces along
        /// the segment, turns it into a region and extrudes it by the segment length. Type 1 gives
        /// a circle with diameter dHoehe, and the width is ignored. Every other type gives a
        /// dBreite × dHoehe rectangle.
        /// </summary>
        private static List<Solid3d> Create3dSolids(List<LineSegment3d> rohrSegments, int iTyp, double dHoehe, double dBreite)
        {
            List<Solid3d> soliden = new List<Solid3d>();

            foreach (var segment in rohrSegments)
            {
                DBObjectCollection objColl1 = new DBObjectCollection();

                // The profile centre is raised by half the height along world Z. For a horizontal
                // segment, this puts the bottom of the profile on the segment line.
                var p1_seg = segment.StartPoint + Vector3d.ZAxis * dHoehe / 2.0;
                var v_seg = segment.EndPoint - segment.StartPoint;

                if (iTyp == 1)
                {
                    var crcl = new Circle
                    {
                        Radius = dHoehe / 2.0,
                        Normal = segment.Direction,
                        Center = p1_seg
                    };

                    objColl1.Add(crcl);
                }
                else
                {
                    // The rectangle is built around the 2D origin and given the segment direction
                    // as its normal, then moved to the raised start point by a pure displacement.
                    Matrix3d mxPoly = Matrix3d.Identity;

                    //prep profile geometry
                    Polyline acPoly = new Polyline(4);
                    var p1 = new Point2d(-dBreite / 2.0, -dHoehe / 2.0);
                    acPoly.AddVertexAt(0, p1, 0, 1.0, 1.0);
                    var p2 = new Point2d(dBreite / 2.0, -dHoehe / 2.0);
                    acPoly.AddVertexAt(1, p2, 0, 1.0, 1.0);
                    var p3 = new Point2d(dBreite / 2.0, dHoehe / 2.0);
                    acPoly.AddVertexAt(2, p3, 0, 1.0, 1.0);
                    var p4 = new Point2d(-dBreite / 2.0, dHoehe / 2.0);
                    acPoly.AddVertexAt(3, p4, 0, 1.0, 1.0);
                    acPoly.Normal = v_seg;
                    acPoly.Closed = true;

                    mxPoly *= Matrix3d.Displacement(p1_seg.GetAsVector());
                    acPoly.TransformBy(mxPoly);

                    objColl1.Add(acPoly);
                }

                DBObjectCollection objColl2 = Region.CreateFromCurves(objColl1);
                // A solid is created only when exactly one region results; otherwise the segment
                // adds nothing to the list.
                if (objColl2 != null && objColl2.Count == 1)
                {
                    Solid3d sol3d = new Solid3d();
                    sol3d.Extrude((Region)objColl2[0], v_seg.Length, 0);
                    soliden.Add(sol3d);

                    // The region and the profile curve are disposed once the extrusion exists. The
                    // returned solids belong to the caller: Intersect disposes them, and
                    // VisualisiereProfile adds them to the database.
                    objColl2[0].Dispose();
                    objColl1[0].Dispose();
                }
            }

            return soliden;
        }
    }
}
