/*
 * Wraps editor prompts of the BricsCAD document behind a GipsMap into calls that return project
 * data objects, coordinates, polyline geometry or yes/no answers. Single-pick methods default
 * their prompt text, append a colon, let the map run the pick and resolve the returned id through
 * map.Projekt.Daten. Multi-picks and polyline picks run the editor directly and read entities in
 * short transactions. Polyline helpers read points, area and closed state, sample arc segments
 * into points, or rewrite bulged segments as straight vertices in the drawing. GetKantePolyline
 * and GetLeitungPolyline chain a keyword choice, a pick or a jig, and a direction check.
 * GetFreePolylineByUserSelection repeats picks until the polyline carries no data object whose
 * handle still resolves in the drawing.
 */
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Bricscad.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Bricscad.ApplicationServices;
using System.Windows.Media;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Interop;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gips.Core.Interface;
using NetTopologySuite.Geometries;
using MessageBox = System.Windows.MessageBox;
using Evdania.IO.Logger;
using Evdania.Basestructures.Extensions;
using Evdania.Gips.UI.frmGeknickterVerlauf;

namespace Evdania.Gips
{
    /// <summary>
    /// Each instance works against the one GipsMap given at construction and keeps no other state,
    /// so calls need no set order beyond what each prompt needs.
    /// </summary>
    public class Selection : ISelection
    {
        /// <summary>
        /// The map supplies the document, database, project data and the single-pick routines; it
        /// is stored without a null check, so a null map surfaces on the first call that
        /// dereferences it.
        /// </summary>
        protected GipsMap map;

        public Selection(GipsMap map)
        {
            this.map = map;
        }

        /// <summary>
        /// Benutzer soll abbrechen? Wenn ja, wird true zurückgegeben
        /// </summary>
        /// <returns></returns>
        public bool Abbrechen()
        {
            // The only keyword offered is the Nein resource, so the prompt can be answered with
            // that keyword or ended otherwise.
            PromptKeywordOptions pko = new PromptKeywordOptions("\n" + Properties.Resources.FrageAbbruchMitEsc);
            pko.Keywords.Add(Resources.Nein);
            // Returns true for every StringResult other than the Nein keyword, so only an explicit
            // Nein answer continues the operation.
            return map.GetDocument().Editor.GetKeywords(pko).StringResult != Resources.Nein;
        }

        /// <summary>
        /// Returns true for Ja, false for Nein, and null both for the Esc keyword and for any
        /// prompt status other than OK, so callers cannot tell an Esc keyword from a cancelled
        /// prompt.
        /// </summary>
        public bool? FrageJaNeinAbbrechen(string question)
        {
            PromptKeywordOptions pko = new PromptKeywordOptions(question);
            // Each keyword has a fixed global name and a resource display text; the switch below
            // compares against the global names "Ja", "Nein" and "Esc", not the display texts.
            pko.Keywords.Add("Ja", Resources.Ja);
            pko.Keywords.Add("Nein", Resources.Nein);
            pko.Keywords.Add("Esc", Resources.Abbrechen);
            PromptResult pr = map.GetDocument().Editor.GetKeywords(pko);
            if (pr.Status != PromptStatus.OK) return null;
            switch (pr.StringResult)
            {
                case "Ja":
                    return true;
                case "Nein":
                    return false;
                case "Esc":
                    return null;
            }
            // Reached only if StringResult matches none of the three names, and treated like a
            // cancel.
            return null;
        }

        /// <summary>
        /// Fails with a message for a missing layer or one that is frozen, locked or off; only the
        /// second case is also written to the command line of the current document, which may
        /// differ from the map's document whose transaction reads the layer table.
        /// </summary>
        public bool CheckLayer(string layer, out string meldung)
        {
            meldung = "";
            using (Transaction acTrans = map.GetDocument().TransactionManager.StartTransaction())
            {
                LayerTable acLyrTbl = acTrans.GetObject(map.AcadDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                // Has is checked first, so an unknown name never reaches the indexer below.
                if (acLyrTbl.Has(layer))
                {
                    LayerTableRecord ltr = acTrans.GetObject(acLyrTbl[layer], OpenMode.ForRead) as LayerTableRecord;
                    if (ltr.IsFrozen || ltr.IsLocked || ltr.IsOff)
                    {
                        meldung = "Layer " + layer + ". " + Resources.LayerIsFrozenLockedOrOff;
                        Bricscad.ApplicationServices.Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
                        return false;
                    }
                }
                else
                {
                    meldung = "Layer " + layer + " not found.";
                    return false;
                }
            }
            return true;
        }

        public IsyStammKnotenTypeDO GetIsyKnotenByUser(string message)
        {
            // An empty or null message is replaced by a resource text; every message, default or
            // given, then gets a trailing colon, so callers pass text without one.
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteIsyKnotenWaehlen; });
            }
            message = message + ":";

            int? iDbj;
            IsyStammKnotenTypeDO iSchacht = null;
            // The map runs the pick restricted to IsyKnoten and returns the picked data object id
            // in iDbj; without a value the method returns null.
            map.GetIsSingleSelected<EvdaniaObjektDO>(out iDbj, SelectionType.IsyKnoten, message);
            if (iDbj.HasValue)
            {
                IBusinessEntity objekt = map.Projekt.Daten.GetById(iDbj.Value);
                // A KnotenDO is mapped to its counterpart by name, first an IsySchachtDO of the
                // same name in the project data, then a FindKnotenHE lookup by the node's system
                // and name; any other picked object is returned only if it already is an
                // IsyStammKnotenTypeDO, otherwise null.
                if (objekt is KnotenDO)
                {
                    iSchacht = map.Projekt.Daten.GetByName<IsySchachtDO>(objekt.Name);
                    if (iSchacht == null)
                        iSchacht = ISYLtg.CStammdatenType.FindKnotenHE((ExtranSystem)objekt.EvdaniaSystem, objekt.Name, 0);
                }
                else
                    iSchacht = objekt as IsyStammKnotenTypeDO;
                return iSchacht;
            }
            return null;
        }

        public EvdaniaObjektDO GetIsyKanteByUser(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteIsyKanteWaehlen; });
            }
            message = message + ":";
            int? eId;
            // Same default-message and colon handling as GetIsyKnotenByUser; the pick is
            // restricted to IsyKante and the resolved object is returned only if it is an
            // EvdaniaObjektDO.
            map.GetIsSingleSelected<EvdaniaObjektDO>(out eId, SelectionType.IsyKante, message);
            if (eId.HasValue)
                return map.Projekt.Daten.GetById(eId.Value) as EvdaniaObjektDO;
            return null;
        }

        public KnotenDO GetKnotenByUser(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteEinSchachtelementWaehlen; });
            }
            message = message + ":";

            int? eId;
            // Uses the GetIsSingleSelected overload with a bool, passing true where GetKanteByUser
            // passes false; an object of another type resolves to null through the as cast.
            map.GetIsSingleSelected<KnotenDO>(out eId, true, message);
            if (eId.HasValue)
                return map.Projekt.Daten.GetById(eId.Value) as KnotenDO;
            return null;
        }

        public KanteDO GetKanteByUser(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteEineHaltungWaehlen; });
            }
            message = message + ":";
            int? eId;
            // Uses the same default prompt resource as GetHaltungByUser; the result is null when
            // the pick yields no id or the id belongs to something other than a KanteDO.
            map.GetIsSingleSelected<KanteDO>(out eId, false, message);
            if (eId.HasValue)
                return map.Projekt.Daten.GetById(eId.Value) as KanteDO;
            return null;
        }

        public List<T> GetObjectsByUser<T>(bool immediateReturn, out PromptStatus ps, string message = null,
            Predicate<T> match = null) where T : BusinessEntity
        {
            // Picks objects in the editor of Drawing.MdiActiveDocument, resolves each picked
            // entity to its data object and keeps those of type T that pass match; ps reports the
            // prompt status, since a cancelled prompt and a pick that matched nothing both return
            // an empty list.
            List<T> list = new List<T>();
            PromptSelectionOptions pso = new PromptSelectionOptions();
            // With immediateReturn the prompt ends after one pick, and a pick in empty space also
            // ends it instead of starting a window.
            if (immediateReturn)
            {
                pso.SingleOnly = true;
                pso.SinglePickInSpace = true;
            }

            // A default message is set only in single-pick mode; a multi-pick without message
            // keeps the editor's own prompt.
            if (!String.IsNullOrEmpty(message)) pso.MessageForAdding = message;
            else if (immediateReturn) pso.MessageForAdding = Properties.Resources.BitteObjektWaehlen;

            PromptSelectionResult psr = Drawing.MdiActiveDocument.Editor.GetSelection(pso);
            ps = psr.Status;
            if (psr.Status == PromptStatus.OK)
            {
                foreach (ObjectId id in psr.Value.GetObjectIds())
                {
                    GipsXData gid = new GipsXData();
                    ObjectId eId;
                    int did = 0;
                    short pClass = -1;
                    string handle;
                    // GetMainEntity resolves the picked entity to its data object id in did;
                    // entities for which it returns false are skipped.
                    if (gid.GetMainEntity(id, out pClass, out handle, out did, out eId))
                    {
                        // The as cast drops objects of a type other than T, and an id unknown to
                        // the project gives null as well; both are skipped.
                        T so = map.Projekt.Daten.GetById(did) as T;
                        if (so != null)
                        {
                            // Several picked entities resolving to the same data object add it
                            // once; e.g. two entities both resolving to id 42 give one list entry.
                            // Contains uses T's equality.
                            if (!list.Contains(so))
                            {
                                // A null match accepts every object of type T.
                                if (match == null)
                                    list.Add(so);
                                else if (match(so))
                                    list.Add(so);
                            }
                        }
                    }
                }
            }
            return list;
        }

        public List<T> GetObjectsByUser<T>(bool immediateReturn, string message = null,
            Predicate<T> match = null) where T : BusinessEntity
        {
            PromptStatus ps;
            // Discards the prompt status, so with this overload an empty result cannot be told
            // apart from a cancel.
            return GetObjectsByUser(immediateReturn, out ps, message, match);
        }

        /// <summary>
        /// Restriction passed to map.GetIsSingleSelected; this class uses IsyKnoten, IsyKante,
        /// HaltungOnly, KeineEinschraenkung and GipsEinzugsflaeche.
        /// </summary>
        public enum SelectionType { KeineEinschraenkung, Knoten, Kante, Flaeche, IsyKnoten, IsyKante, GipsEinzugsflaeche, FlaecheAgg, HaltungOnly }

        public RohrDO GetHaltungByUser(string message, bool nurHaltung = true)
        {
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteEineHaltungWaehlen; });
            }
            message = message + ":";
            int? eId;
            // nurHaltung true restricts the pick to HaltungOnly, false lifts the restriction; in
            // both cases only a RohrDO is returned and anything else gives null.
            map.GetIsSingleSelected<RohrDO>(out eId, nurHaltung ? SelectionType.HaltungOnly : SelectionType.KeineEinschraenkung, message);
            if (eId.HasValue)
                return map.Projekt.Daten.GetById(eId.Value) as RohrDO;
            return null;
        }

        public GipsEinzugsflaecheDO GetEinzugsflaecheByUser(string message)
        {
            if (String.IsNullOrEmpty(message))
            {
                ResourceSwitcher.Use(() => { message = Resources.BitteEineEinzugsflaecheAuswaehlen; });
            }
            message = message + ":";

            int? eId;
            // Restricted to GipsEinzugsflaeche; a non-matching type resolves to null through the
            // cast.
            map.GetIsSingleSelected<GipsEinzugsflaecheDO>(out eId, SelectionType.GipsEinzugsflaeche, message);
            if (eId.HasValue)
                return map.Projekt.Daten.GetById(eId.Value) as GipsEinzugsflaecheDO;
            return null;
        }

        public ElementDO GetElementByUser()
        {
            short pClass;
            string handle;
            int did = -1;
            ElementDO element = null;

            // Repeats the map's pick until it yields an ElementDO or the pick returns false; an id
            // that is not an ElementDO re-prompts without any message, and a false pick returns
            // null.
            bool vorhanden = map.GetObjectByUser(out pClass, out handle, out did);
            while (vorhanden)
            {
                element = map.Projekt.Daten.GetById<ElementDO>(did);
                if (element != null) break;
                vorhanden = map.GetObjectByUser(out pClass, out handle, out did);

            }
            if (!vorhanden) return null;
            return element;
        }

        public bool GetKoordinateByUser(ref double? xCoord, ref double? yCoord, ref double? zCoord, string message)
        {
            bool gefunden = false;

            // Makes the map's document the active one before its editor is taken, so the prompt
            // runs in the drawing the map belongs to.
            Drawing.MdiActiveDocument = map.GetDocument();
            Editor ed = Drawing.MdiActiveDocument.Editor;

            PromptPointOptions ppo = null;
            if (String.IsNullOrEmpty(message))
                ppo = new PromptPointOptions("\n" + Properties.Resources.BittePositionFuerPunktWaehlen);
            else
                ppo = new PromptPointOptions("\n" + message);

            // When both x and y are given, the prompt draws a rubber band from that point; a
            // missing z puts the base point at height 0, e.g. (100, 200, null) gives base point
            // (100, 200, 0).
            if (xCoord.HasValue && yCoord.HasValue)
            {
                ppo.BasePoint = new Point3d(xCoord.Value, yCoord.Value, zCoord.HasValue ? zCoord.Value : 0);
                ppo.UseBasePoint = true;
            }

            PromptPointResult ppr = null;
            map.SetFocusAutoCAD();

            ppr = ed.GetPoint(ppo);

            // Only an OK result overwrites the three ref values; on any other status they keep
            // their input and the method returns false.
            if (ppr.Status == PromptStatus.OK)
            {
                xCoord = ppr.Value.X;
                yCoord = ppr.Value.Y;
                zCoord = ppr.Value.Z;
                gefunden = true;
            }



            return gefunden;
        }

        public bool GetKoordinateByUser(ref double? xCoord, ref double? yCoord, string message)
        {
            // 2D variant of the method above: same flow without z, the base point always at height
            // 0 and the prompt text built inside ResourceSwitcher.Use.
            bool gefunden = false;

            Drawing.MdiActiveDocument = map.GetDocument();
            Editor ed = Drawing.MdiActiveDocument.Editor;

            PromptPointOptions ppo = null;
            ResourceSwitcher.Use(() =>
            {
                if (String.IsNullOrEmpty(message))
                    ppo = new PromptPointOptions("\n" + Properties.Resources.BittePositionFuerPunktWaehlen);
                else
                    ppo = new PromptPointOptions("\n" + message);
            });

            if (xCoord.HasValue && yCoord.HasValue)
            {
                ppo.BasePoint = new Point3d(xCoord.Value, yCoord.Value, 0);
                ppo.UseBasePoint = true;
            }

            PromptPointResult ppr = null;
            map.SetFocusAutoCAD();

            ppr = ed.GetPoint(ppo);

            // Z of the picked point is dropped.
            if (ppr.Status == PromptStatus.OK)
            {
                xCoord = ppr.Value.X;
                yCoord = ppr.Value.Y;
                gefunden = true;
            }

            return gefunden;
        }

        /// <summary>
        /// gets polyline bounding area from given polyline object id
        /// returns 0, if area not determinable
        /// sets flags isMPolygon and hasBulges to indicate if polyline is a mpolygon or has bulges
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="hasBulges"></param>
        /// <param name="isMPolygon"></param>
        /// <returns></returns>
        public double PolylineArea(ObjectId eId, out bool hasBulges, out bool isMPolygon)
        {
            hasBulges = false; isMPolygon = false;
            double area = 0;
            // An invalid id returns 0 without opening a transaction, so 0 covers both a zero area
            // and an undeterminable one.
            if (!eId.IsValid)
                return area;
            using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                var dbObject = acTrans.GetObject(eId, OpenMode.ForRead);

                // The type tests run in the order lightweight Polyline, MPolygon, Polyline2d; only
                // the first reports bulges, only the second sets isMPolygon, and any other entity
                // keeps area 0 with both flags false.
                Polyline acPoly = dbObject as Polyline;
                if (acPoly != null)
                {
                    area = acPoly.Area;
                    hasBulges = acPoly.HasBulges;
                }
                else
                {
                    MPolygon acPolyM = dbObject as MPolygon;
                    if (acPolyM != null)
                    {
                        area = acPolyM.Area;
                        isMPolygon = true;
                    }
                    else
                    {
                        Polyline2d acPoly2d = dbObject as Polyline2d;
                        if (acPoly2d != null)
                        {
                            area = acPoly2d.Area;
                        }
                    }

                }
                // The object was only read, so the commit just ends the transaction.
                acTrans.Commit();
            }
            return area;
        }

        /// <summary>
        /// removes bulges of polyline with given object id
        /// creates vertices at closest possible distance - give also max tolerance and minimum tolerance as function parameters
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="abstand"></param>
        /// <param name="unschaerfe"></param>
        /// <returns></returns>
        public ObjectId PolylineRemoveBulges(ObjectId eId, double abstand, double unschaerfe, out double area)
        {
            // The out area stays 0 when the id is not a lightweight Polyline; the polyline is
            // edited in place, so the same id is returned, while an invalid id gives
            // ObjectId.Null.
            area = 0;
            ObjectId result = eId;
            if (eId.IsValid == false)
                return ObjectId.Null;

            // The document is locked because the polyline may be opened for write below.
            using (Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
                {
                    Polyline poly = acTrans.GetObject(eId, OpenMode.ForRead) as Polyline;
                    if (poly != null)
                    {
                        // Collects every original vertex followed, for each bulged segment, by the
                        // points placed along its arc, all in drawing order.
                        List<Point3d> pts = new List<Point3d>();
                        for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            bool isLast = (i == poly.NumberOfVertices - 1);
                            // The segment after the last vertex closes back to vertex 0, so its
                            // end distance is taken as the full length.
                            int iNext = isLast ? 0 : i + 1;

                            pts.Add(poly.GetPoint3dAt(i));

                            // Bulges under 0.000001 in absolute value count as straight segments
                            // and get no extra points.
                            if (Math.Abs(poly.GetBulgeAt(i)) > 0.000001)
                            {
                                // GetDistAtPoint on the vertex itself gives the curve distance
                                // where the segment starts.
                                double distStart = poly.GetDistAtPoint(poly.GetPoint3dAt(i));
                                double distEnd = isLast ? poly.Length : poly.GetDistAtPoint(poly.GetPoint3dAt(iNext));

                                // Points are placed every abstand along the curve from the segment
                                // start and stop once within unschaerfe of the segment end; e.g.
                                // distStart 10, distEnd 13.5, abstand 1, unschaerfe 0.1 adds
                                // points at 11, 12 and 13, as 14 is past 13.4. A bulged segment no
                                // longer than abstand plus unschaerfe gets no points.
                                for (int j = 1; distStart + (j * abstand) < distEnd - unschaerfe; j++)
                                {
                                    pts.Add(poly.GetPointAtDist(distStart + (j * abstand)));
                                }
                            }

                        }

                        // The polyline is rewritten only if at least one point was added;
                        // otherwise every bulge stays as it is.
                        if (pts.Count > poly.NumberOfVertices)
                        {
                            poly.UpgradeOpen();
                            int i = 0;
                            // The existing vertex slots take the first entries of pts, which
                            // include inserted points, and every slot gets bulge 0; the remaining
                            // entries are appended, so the final vertex order equals pts. E.g.
                            // vertices A, B with one point P added after A give pts A, P, B; the
                            // slots become A, P and B is appended.
                            for (i = 0; i < poly.NumberOfVertices; i++)
                            {
                                poly.SetPointAt(i, new Point2d(pts[i].X, pts[i].Y));
                                poly.SetBulgeAt(i, 0);
                            }
                            for (int j = i; j < pts.Count; j++)
                            {
                                // The index j equals the current vertex count, so each call
                                // appends; start and end widths are set to 0.
                                poly.AddVertexAt(j, new Point2d(pts[j].X, pts[j].Y), 0, 0, 0);
                            }
                        }
                        // Area is read after the rewrite, so it measures the straightened outline.
                        area = poly.Area;
                    }
                    acTrans.Commit();
                }
            }
            return result;
        }



        /// <summary>
        /// Samples a lightweight polyline into 2D points: a line segment contributes its start
        /// point, an arc segment its start point plus points at tenths of its parameter range, and
        /// the end point of the last handled segment closes the list.
        /// </summary>
        public List<Point2d> PolylineBulgeSampler(Polyline pline)
        {
            var points = new List<Point2d>();

            Curve2d segment = null;

            for (int i = 0; i < pline.NumberOfVertices; i++)
            {
                // Segment types other than Line and Arc add no point and are only logged.
                var segmentType = pline.GetSegmentType(i);

                switch (segmentType)
                {
                    case SegmentType.Line:
                        segment = pline.GetLineSegment2dAt(i);
                        points.Add(segment.StartPoint);
                        break;
                    case SegmentType.Arc:

                        segment = pline.GetArcSegment2dAt(i);


                        // Additions in decimal are exact within its precision, so only the
                        // division by 10 rounds and the stepping does not drift as summed doubles
                        // would.
                        var firstParameter = (decimal)segment.GetParameterOf(segment.StartPoint);
                        var lastParameter = (decimal)segment.GetParameterOf(segment.EndPoint);
                        var interval = decimal.Divide(decimal.Subtract(lastParameter, firstParameter), 10);
                        points.Add(segment.StartPoint);


                        // The loop starts one interval past the start and stops before the last
                        // parameter, so an arc normally gives its start plus nine interior points;
                        // e.g. parameters 0 to 1.5 give interval 0.15 and points at 0.15, 0.30, up
                        // to 1.35. The arc's end is the next segment's start.
                        var paramCounter = decimal.Add(firstParameter, interval);
                        while (paramCounter < lastParameter)
                        {
                            if (paramCounter > lastParameter)
                            {
                                MessageBox.Show("Warning: Parameter not on polyline segment.");
                            }
                            var point = segment.EvaluatePoint(decimal.ToDouble(paramCounter));
                            points.Add(point);
                            paramCounter = decimal.Add(paramCounter, interval);
                        }
                        break;
                    default:
                        Log.Message("Polylinie enthält unbekannten Segmenttyp: " + segmentType.ToString());
                        break;
                }
            }

            // Adds the end of the last handled segment; for a closed polyline whose closing
            // segment is a line or arc this repeats the first point.
            points.Add(segment.EndPoint);

            return points;
        }
        /// <summary>
        /// gets polyline (or polyline2d) information from given polyline object id
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="points"></param>
        /// <param name="area"></param>
        /// <param name="handle"></param>
        /// <param name="closed"></param>
        /// <returns>false, if unknown object or data missing</returns>
        public bool PolylineInfoWSampledBulges(ObjectId eId, out List<Tuple<double, double>> points, out double area,
            out long? handle, out bool closed)
        {
            // All out values are set first, so an invalid id returns false with points and handle
            // null.
            area = 0; handle = null; points = null; closed = false;
            if (eId.IsValid == false)
                return false;
            points = new List<Tuple<double, double>>();
            // The handle comes from the id, so it is set even when the entity later turns out not
            // to be a polyline.
            handle = eId.Handle.Value;
            using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                bool is3d2poly = false;
                bool aborted = false;

                try
                {
                    var dbObject = acTrans.GetObject(eId, OpenMode.ForRead);
                    // Other entity types return false; the finally block still commits the
                    // transaction.
                    if (!(dbObject is Polyline) && !(dbObject is Polyline2d)) return false;

                    Polyline poly = null;

                    if (dbObject is Polyline)
                    {
                        poly = dbObject as Polyline;
                    }
                    else
                    {
                        // A Polyline2d is copied into a new lightweight Polyline outside the
                        // database so the same sampler and Area work on it; passing false to
                        // ConvertFrom leaves the object id with the source.
                        poly = new Polyline();
                        poly.ConvertFrom((dbObject as Polyline2d), false);
                        is3d2poly = true;
                    }


                    // An open polyline whose first and last vertices coincide returns false
                    // without points.
                    if (poly.Closed == false)
                        if (poly.GetPoint3dAt(0).Equals(poly.GetPoint3dAt(poly.NumberOfVertices - 1)))
                            return false;

                    // Points are XY only, one tuple per sampled point, so arcs appear as chains of
                    // short segments.
                    var points2D = PolylineBulgeSampler(poly);
                    points.AddRange(points2D.Select(point => new Tuple<double, double>(point.X, point.Y)));

                    area = poly.Area;
                    closed = poly.Closed;

                    // Only the temporary converted polyline is disposed; a Polyline read through
                    // the transaction is left to the transaction.
                    if (is3d2poly)
                        if (!poly.IsDisposed)
                            poly.Dispose();
                }
                catch (Exception)
                {
                    acTrans.Abort();
                    aborted = true;
                }
                finally
                {
                    // Commit runs in finally unless the catch block has aborted the transaction;
                    // after an exception the method still returns true with whatever points were
                    // collected.
                    if (!aborted)
                        acTrans.Commit();
                }


            }

            return true;
        }

        /// <summary>
        /// gets polyline (or polyline2d) information from given polyline object id
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="points"></param>
        /// <param name="area"></param>
        /// <param name="handle"></param>
        /// <param name="closed"></param>
        /// <returns>false, if unknown object or data missing</returns>
        public bool PolylineInfo(ObjectId eId, out List<Tuple<double, double>> points, out double area,
            out long? handle, out bool closed)
        {
            // Unlike PolylineInfoWSampledBulges, returns the raw vertices without sampling, so an
            // arc between two vertices is reduced to its end points.
            area = 0; handle = null; points = null; closed = false;
            if (eId.IsValid == false)
                return false;
            points = new List<Tuple<double, double>>();
            handle = eId.Handle.Value;
            using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                try
                {
                    var dbObject = acTrans.GetObject(eId, OpenMode.ForRead);
                    if (dbObject is Polyline)
                    {
                        Polyline poly = dbObject as Polyline;
                        for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            Point3d p = poly.GetPoint3dAt(i);
                            points.Add(new Tuple<double, double>(p.X, p.Y));
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                    }
                    else if (dbObject is Polyline2d)
                    {
                        Polyline2d poly2d = dbObject as Polyline2d;
                        // A Polyline2d yields its vertices as object ids that each need opening in
                        // the transaction; entries that are not Vertex2d are skipped.
                        foreach (ObjectId subEntId in poly2d)
                        {
                            Vertex2d vertex2d = acTrans.GetObject(subEntId, OpenMode.ForRead) as Vertex2d;
                            if (vertex2d != null)
                            {
                                points.Add(new Tuple<double, double>(vertex2d.Position.X, vertex2d.Position.Y));
                            }
                        }
                        area = poly2d.Area;
                        closed = poly2d.Closed;
                    }
                    else
                    {
                        // Other entity types return false with an empty points list and the handle
                        // set; the transaction is disposed without Commit.
                        return false;
                    }

                    acTrans.Commit();
                }
                catch (Exception)
                {
                    // After an exception the method still returns true, with the points read up to
                    // that moment and area and closed possibly still at their defaults.
                    acTrans.Abort();
                }


            }

            return true;
        }
        /// <summary>
        /// Converts the tuples to PointF by casting to float, which keeps about seven significant
        /// digits, so large drawing coordinates lose precision; e.g. 5432109.87 becomes 5432110.
        /// </summary>
        public bool PolylineInfo(ObjectId eId, out List<System.Drawing.PointF> points, out double area, out long? handle, out bool closed)
        {
            var points2D = new List<Tuple<double, double>>();
            var result = PolylineInfo(eId, out points2D, out area, out handle, out closed);

            // points2D is replaced by the out value, so the null-conditional handles the null list
            // returned for an invalid id and yields a null points list.
            points = points2D?.Select(p2d => new System.Drawing.PointF((float)p2d.Item1, (float)p2d.Item2)).ToList();
            return result;
        }

        public ObjectId GetPolylineByUserSelection(string message, bool allowEmptySelection, bool withPolyline2d)
        {
            // Single-entity pick accepting a lightweight Polyline and optionally a Polyline2d,
            // each by exact type since the second AddAllowedClass argument is true; the result's
            // ObjectId is returned whatever the status, so callers check it before use.
            PromptEntityOptions peo = new PromptEntityOptions(message);
            peo.AllowNone = allowEmptySelection;
            // SetRejectMessage has to come before AddAllowedClass, which throws otherwise.
            ResourceSwitcher.Use(() => { peo.SetRejectMessage(Resources.AusgewaehltesObjektKeinePolylinie + " " + Resources.BitteGeschlossenePolylinieAuswaehlen); });
            peo.AddAllowedClass(typeof(Polyline), true);
            if (withPolyline2d) peo.AddAllowedClass(typeof(Polyline2d), true);
            return Drawing.MdiActiveDocument.Editor.GetEntity(peo).ObjectId;
        }

        public ObjectId GetPolylineByUserSelection(string message, out double area, out bool hasBulges, bool withPolyline2d, bool withMPolygon, bool with3dPolyline = false)
        {
            // Single-object pick through a DXF-name selection filter; area and hasBulges come from
            // PolylineArea unless with3dPolyline is set, in which case they stay 0 and false.
            ObjectId id = ObjectId.Null;
            area = 0;
            hasBulges = false;
            PromptSelectionOptions pso = new PromptSelectionOptions();
            pso.SingleOnly = true;
            if (!String.IsNullOrEmpty(message))
                pso.MessageForAdding = message;

            // The DXF name POLYLINE covers both heavy 2D and 3D polylines, so this filter and
            // polyline3DFilter accept the same set.
            TypedValue[] polylineAndPolyline2dFilter = new TypedValue[]
            {
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.Start, "lwpolyline"),
            new TypedValue((int)DxfCode.Start, "polyline"),
            new TypedValue((int)DxfCode.Operator, "or>")
            };

            TypedValue[] polylineAndMPolygonFilter = new TypedValue[]
            {
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.Start, "lwpolyline"),
            new TypedValue((int)DxfCode.Start, "mpolygon"),
            new TypedValue((int)DxfCode.Operator, "or>")
            };

            TypedValue[] polyline3DFilter = new TypedValue[]
            {
            new TypedValue((int)DxfCode.Operator, "<or"),
            new TypedValue((int)DxfCode.Start, "lwpolyline"),
            new TypedValue((int)DxfCode.Start, "polyline"),
            new TypedValue((int)DxfCode.Operator, "or>")
            };

            TypedValue[] polylineFilter = new TypedValue[]
            {
            new TypedValue((int)DxfCode.Start, "LWPOLYLINE")
                };

            SelectionFilter filter = null;

            // Flags are checked in the order withPolyline2d, withMPolygon, with3dPolyline, so an
            // earlier flag wins; e.g. withPolyline2d and withMPolygon both true still excludes
            // MPolygons.
            if (withPolyline2d)
                filter = new SelectionFilter(polylineAndPolyline2dFilter);
            else if (withMPolygon)
                filter = new SelectionFilter(polylineAndMPolygonFilter);
            else if (with3dPolyline)
                filter = new SelectionFilter(polyline3DFilter);
            else
                filter = new SelectionFilter(polylineFilter);

            PromptSelectionResult psr = Drawing.MdiActiveDocument.Editor.GetSelection(pso, filter);
            // Any status other than OK or Cancel shows a message box and prompts again, so only a
            // successful pick or a cancel leaves the loop.
            while (psr.Status != PromptStatus.OK && psr.Status != PromptStatus.Cancel)
            {
                ResourceSwitcher.Use(() => { MessageBox.Show(Resources.BittePolylinieAuswaehlen); });
                psr = Drawing.MdiActiveDocument.Editor.GetSelection(pso, filter);
            }

            bool isMPolygon = false;
            // With SingleOnly only the first id is used; on cancel the id stays ObjectId.Null and
            // area 0.
            if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
            {
                id = psr.Value.GetObjectIds()[0];
                if (!with3dPolyline)
                    area = PolylineArea(id, out hasBulges, out isMPolygon);
            }
            return id;
        }

        public Polyline GetKantePolyline(Point2d start, Point2d end, FrmGeknickterVerlauf.EAuswahl? auswahl, out bool cancelled)
        {
            // Gets the course of an edge between start and end as a new Polyline, taken over from
            // a picked free polyline or drawn with a jig; a given auswahl skips the keyword
            // prompt.
            cancelled = false;
            Polyline line = null;

            Drawing.MdiActiveDocument = map.GetDocument();
            Editor ed = Drawing.MdiActiveDocument.Editor;

            // A cancelled keyword prompt sets cancelled and leaves auswahl null, so neither branch
            // below runs and null is returned.
            if (!auswahl.HasValue)
            {
                PromptKeywordOptions pko = new PromptKeywordOptions("\n" + Resources.Option_MeldungGeknickterVerlauf);
                pko.Keywords.Add(Resources.Option_KeinePolylinie);
                pko.Keywords.Add(Resources.Opton_PolylinieAuswaehlen);
                pko.Keywords.Add(Resources.Option_PolylinieNeu);
                PromptResult pr = ed.GetKeywords(pko);
                if (pr.Status == PromptStatus.Cancel)
                    cancelled = true;
                if (pr.StringResult == Resources.Opton_PolylinieAuswaehlen)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen;
                else if (pr.StringResult == Resources.Option_KeinePolylinie)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen;
                else if (pr.StringResult == Resources.Option_PolylinieNeu)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren;
                else
                    cancelled = true;
            }

            // GeometrieLoeschen, and any preset value other than the two handled here, returns
            // null with cancelled false.
            if (auswahl == FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen)
            {
                double area;
                // The pick is limited to polylines not already linked to a data object, without
                // MPolygons; bulges are straightened there before the copy.
                ObjectId id = GetFreePolylineByUserSelection(this, out area, false);
                using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // CopyFrom fills a new Polyline outside the database, so later vertex
                        // edits do not touch the picked drawing entity.
                        Polyline poly = acTrans.GetObject(id, OpenMode.ForRead) as Polyline;
                        if (poly != null)
                        {
                            line = new Polyline();
                            line.CopyFrom(poly);
                        }
                        // Endpoints must match start and end within 0.001; if they match only the
                        // other way round the vertices are reversed, otherwise a message is
                        // written and the result is null.
                        if (start.GetDistanceTo(new Point2d(line.StartPoint.X, line.StartPoint.Y)) > 0.001
                         || end.GetDistanceTo(new Point2d(line.EndPoint.X, line.EndPoint.Y)) > 0.001)
                        {
                            if (end.GetDistanceTo(new Point2d(line.StartPoint.X, line.StartPoint.Y)) <= 0.001
                            && start.GetDistanceTo(new Point2d(line.EndPoint.X, line.EndPoint.Y)) <= 0.001)
                            {
                                Polyline revPoly = new Polyline();
                                // Inserting each vertex at index 0 reverses the order: A, B, C
                                // gives [A], then [B, A], then [C, B, A]; bulges and widths of the
                                // copy are not carried over.
                                for (int i = 0; i < line.NumberOfVertices; i++)
                                {
                                    revPoly.AddVertexAt(0, line.GetPoint2dAt(i), 0, 0, 0);
                                }
                                line = revPoly;
                            }
                            else
                            {
                                ed.WriteMessage(Resources.GeknickterVerlaufCheckFailed);
                                line = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions are logged and swallowed, and the commit in finally still
                        // runs; line keeps whatever value it had at that point.
                        Log.Message(ex);
                    }
                    finally
                    {
                        acTrans.Commit();
                    }
                }
            }
            else if (auswahl == FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren)
            {
                // The jig result is used as is and gets no endpoint check.
                line = Evdania.Gips.Acad.KantePolylineJig.RunPolylineJig(start, end);
            }
            if (line != null)
            {
                // The result is always forced open.
                line.Closed = false;
                // Walking backwards keeps lower indices valid after RemoveVertexAt; a vertex
                // closer than 0.001 to its predecessor is dropped, e.g. A, B, B', C with B' 0.0005
                // from B becomes A, B, C.
                for (int i = line.NumberOfVertices - 1; i >= 1; i--)
                {
                    if (line.GetPoint2dAt(i).GetDistanceTo(line.GetPoint2dAt(i - 1)) < 0.001)
                        line.RemoveVertexAt(i);
                }
            }

            return line;
        }

        public LineString GetLeitungPolyline(Point2d start, Point2d end,
            FrmGeknickterVerlauf.EAuswahl? auswahl, out bool cancelled)
        {
            // Same choice flow as GetKantePolyline but yields a NetTopologySuite LineString: a
            // picked lightweight polyline or a jig gives 2D coordinates, a picked 3D polyline
            // gives CoordinateZ values.
            cancelled = false;
            LineString line = null;

            Drawing.MdiActiveDocument = map.GetDocument();
            Editor ed = Drawing.MdiActiveDocument.Editor;

            if (!auswahl.HasValue)
            {
                PromptKeywordOptions pko = new PromptKeywordOptions("\n" + Resources.Option_MeldungGeknickterVerlauf);
                pko.Keywords.Add(Resources.Option_KeinePolylinie);
                pko.Keywords.Add(Resources.Opton_PolylinieAuswaehlen);
                pko.Keywords.Add(Resources.Option_PolylinieNeu);
                PromptResult pr = ed.GetKeywords(pko);
                if (pr.Status == PromptStatus.Cancel)
                    cancelled = true;
                if (pr.StringResult == Resources.Opton_PolylinieAuswaehlen)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen;
                else if (pr.StringResult == Resources.Option_KeinePolylinie)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen;
                else if (pr.StringResult == Resources.Option_PolylinieNeu)
                    auswahl = FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren;
                else
                    cancelled = true;
            }

            if (auswahl == FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen)
            {
                Curve curve = null;
                double area;
                bool hasBulges;
                // Uses the with3dPolyline filter, which also admits heavy polylines, skips the
                // area, and does not require the polyline to be free of linked data objects.
                ObjectId id = GetPolylineByUserSelection(null, out area, out hasBulges, false, false, true);
                using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
                {
                    try
                    {
                        var dbObject = acTrans.GetObject(id, OpenMode.ForRead);
                        // Only the vertices are read, so bulges of a picked lightweight polyline
                        // are not sampled.
                        if (dbObject is Polyline)
                        {
                            curve = dbObject as Polyline;

                            Polyline poly = dbObject as Polyline;

                            var points = new Coordinate[poly.NumberOfVertices];
                            for (int i = 0; i < poly.NumberOfVertices; i++)
                            {
                                var p = poly.GetPoint2dAt(i);
                                points[i] = new Coordinate(p.X, p.Y);
                            }

                            line = new LineString(points);
                        }
                        else if (dbObject is Polyline3d)
                        {
                            // Each vertex of a 3D polyline is opened by id and its full position,
                            // Z included, becomes a CoordinateZ.
                            curve = dbObject as Polyline3d;

                            Polyline3d poly = dbObject as Polyline3d;

                            var points3d = new List<Coordinate>();

                            foreach (ObjectId vertexId in poly)
                            {
                                var vertex = (acTrans.GetObject(vertexId, OpenMode.ForRead) as PolylineVertex3d);
                                var pos = vertex.Position;
                                var point = new Point3d(pos.X, pos.Y, pos.Z);
                                points3d.Add(new CoordinateZ(vertex.Position.X, vertex.Position.Y, vertex.Position.Z));
                            }

                            line = new LineString(points3d.ToArray());
                        }

                        // A picked heavy 2D polyline matches neither type, leaves curve null and
                        // returns null with cancelled false.
                        if (curve == null) return null;
                        // Direction is checked on the curve's 2D endpoints with the same 0.001
                        // tolerance; a reversed match is fixed by LineString.Reverse, anything
                        // else writes the failure message and gives null.
                        if (start.GetDistanceTo(new Point2d(curve.StartPoint.X, curve.StartPoint.Y)) > 0.001
                         || end.GetDistanceTo(new Point2d(curve.EndPoint.X, curve.EndPoint.Y)) > 0.001)
                        {
                            if (end.GetDistanceTo(new Point2d(curve.StartPoint.X, curve.StartPoint.Y)) <= 0.001
                            && start.GetDistanceTo(new Point2d(curve.EndPoint.X, curve.EndPoint.Y)) <= 0.001)
                            {
                                line = (LineString)line.Reverse();
                            }
                            else
                            {
                                ed.WriteMessage(Resources.GeknickterVerlaufCheckFailed);
                                line = null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Message(ex);
                    }
                    finally
                    {
                        acTrans.Commit();
                    }
                }
            }
            else if (auswahl == FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren)
            {
                Polyline poly = null;
                poly = Evdania.Gips.Acad.KantePolylineJig.RunPolylineJig(start, end);
                // Unlike GetKantePolyline, a null jig result here sets cancelled.
                if (poly == null)
                {
                    // Cancelled drawing leaves the route unchanged.
                    cancelled = true;
                    return null;
                }

                // The jig's polyline is reduced to its vertex XY values; no removal of close
                // consecutive vertices is done here.
                var points = new Coordinate[poly.NumberOfVertices];
                for (int i = 0; i < poly.NumberOfVertices; i++)
                {
                    var p = poly.GetPoint2dAt(i);
                    points[i] = new Coordinate(p.X, p.Y);
                }

                line = new LineString(points);
            }

            return line;
        }

        /// <summary>
        /// ergibt ein freies Polylinien-objekt, d.h. kein Objekt mit bereits hinterlegten GIPS Objektdaten.
        /// </summary>
        /// <returns></returns>
        public ObjectId GetFreePolylineByUserSelection(Selection selection, out double area, bool withMPolygon)
        {
            ObjectId objId;
            bool hasBulges;
            bool freieAuswahl;

            // Repeats the pick until the chosen polyline is free; a cancelled pick gives
            // ObjectId.Null, skips the check and ends the loop, so the caller receives
            // ObjectId.Null.
            do
            {
                freieAuswahl = true;
                string polylinieBereitsVerbunden = null, polylinieAuswaehlen = null;
                ResourceSwitcher.Use(() =>
                {
                    polylinieBereitsVerbunden = Resources.PolylinieBereitsVerbunden;
                    polylinieAuswaehlen = Resources.PolylinieAuswaehlen;
                });
                // Picks through the passed selection rather than this instance, with
                // withPolyline2d false, so only lightweight polylines, plus MPolygons when
                // withMPolygon is set, are offered.
                objId = selection.GetPolylineByUserSelection(polylinieAuswaehlen, out area, out hasBulges, false, withMPolygon);

                //vorhandene gips-objekte auf polyline prüfen, wenn ja, dann neue auswahl
                global::Gips.Interface.Gips7Classes? gipsClass; string handle; int? dataObjectId;
                // The polyline counts as taken only if ObjektInfo finds a class and a data object
                // id, the id resolves to an EvdaniaObjektDO, and that object's stored handle still
                // resolves to a valid object in the map's database; a stale link does not block
                // the pick.
                if (objId != ObjectId.Null && map.ObjektInfo(objId, out gipsClass, out handle, out dataObjectId)
                    && gipsClass.HasValue && dataObjectId.HasValue)
                {
                    var objekt = map.Projekt.Daten.GetById(dataObjectId.Value) as EvdaniaObjektDO;
                    if (objekt != null)
                    {
                        if (Drawing.ObjectIdFromHandle(map.AcadDatabase, objekt.Handle).IsValid) //<- handle basiert
                        {
                            // The message names the existing object, then the loop prompts again.
                            MessageBox.Show(polylinieBereitsVerbunden + ": " + GipsProject.ObjektName(objekt));
                            freieAuswahl = false;
                        }
                    }
                }
                // Bulges are replaced by vertices about 1 drawing unit apart, with a 0.1
                // tolerance, only once the pick has passed the ownership check.
                if (freieAuswahl && hasBulges)
                    selection.PolylineRemoveBulges(objId, 1, 0.1, out area);
            } while (!freieAuswahl);

            return objId;
        }
    }
}
