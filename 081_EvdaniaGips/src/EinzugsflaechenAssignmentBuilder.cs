/*
 * Assigns catchment-area polylines on one layer to pipes (RohrDO) by the distance between each
 * area's centroid and each pipe's geometric midpoint. Each Find method first rebuilds the shared
 * centroid cache: it selects the layer's lightweight polylines, throws one of two exceptions for
 * an empty or intersecting set, and computes one centroid per polyline. It then matches each area
 * to the nearest pipe within the allowed distance. FindHFAssignmentPartner gives each pipe at most
 * one area, while FindEFAssignmentPartner lets one pipe collect several areas.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Raised when the layer holds no lightweight polylines, so there is nothing to assign.
    /// </summary>
    public class FlachenzuweisungLeereEingabeException : System.Exception
    {
        public FlachenzuweisungLeereEingabeException() : base() { }
    }

    /// <summary>
    /// Raised when CmdHaltungsflaechenOperationen.CheckEntitiesForVerschneidung returns false for
    /// the collected polylines.
    /// </summary>
    public class FlachenzuweisungFehlerhafteEingabeException : System.Exception
    {
        public FlachenzuweisungFehlerhafteEingabeException() : base() { }
    }

    class EinzugsflaechenAssignmentBuilder
    {

        /// <summary>
        /// automatisch berechnete Schwerpunkte von Einzugsflächen --> ausgewertet wird POLYLINE
        /// </summary>
        private Dictionary<ObjectId, Point2d> _berechneteFlaechenSchwerpunkte;

        /// <summary>
        /// Inclusive upper bound on centroid-to-midpoint distance, so a pipe exactly this far away
        /// still qualifies.
        /// </summary>
        private double _assignWithinDistance;
        private Document _doc;
        private string _forLayerName;
        /// <summary>
        /// Only stores settings; the drawing is not read until a Find method runs.
        /// </summary>
        public EinzugsflaechenAssignmentBuilder(Document doc, string layerName, double assignWithinDistance)
        {
            _assignWithinDistance = assignWithinDistance;
            _berechneteFlaechenSchwerpunkte = new Dictionary<ObjectId, Point2d>();
            _forLayerName = layerName;
            _doc = doc;
        }

        private void BerechneFlaechenSchwerpunkte()
        {
            // Clearing first means that if an exception is thrown below, the cache is left empty
            // rather than holding centroids from an earlier call.
            _berechneteFlaechenSchwerpunkte.Clear();

            using (var l = _doc.LockDocument())
            {
                using (var t = _doc.Database.TransactionManager.StartTransaction())
                {
                    // The selection runs in the active document, while the lock and the
                    // transaction belong to the document passed to the constructor.
                    List<ObjectId> entities = CollectEinzugsflaechen(_forLayerName).ToList();

                    // Fehlermeldung - Keine Einzugsflächen gefunden
                    if (entities.Count == 0)
                    {
                        // Throwing inside the using block disposes the transaction without Commit,
                        // so AutoCAD aborts it.
                        throw new FlachenzuweisungLeereEingabeException();
                    }

                    // Fehlermeldung - Einzugsflächen verschneiden sich
                    if (!CmdHaltungsflaechenOperationen.CheckEntitiesForVerschneidung(entities))
                    {
                        throw new FlachenzuweisungFehlerhafteEingabeException();
                    }

                    foreach (ObjectId oid in entities)
                    {
                        // Runs for every collected id with an empty string, before any pipe is
                        // matched, so each area on the layer passes through this call once per
                        // run.
                        CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(oid, "");
                        Polyline ply = t.GetObject(oid, OpenMode.ForRead) as Polyline;
                        if (ply != null)
                        {
                            // The centroid is computed from the polyline's vertex list via
                            // GeometryHelper, and the resulting point is what all distance checks
                            // use.
                            IEnumerable<Point2d> vertices = GeometryHelper.GetVerticesForAcadObject(ply, true);
                            Point2d centroid = GeometryHelper.BerechneSchwerpunkt(vertices.ToArray());
                            _berechneteFlaechenSchwerpunkte.Add(oid, centroid);
                        }
                    }
                    t.Commit();
                }
            }
        }


        /// <summary>
        /// Sucht alle Polylines im übergebenen Layer
        /// </summary>
        /// <param name="fromLayer"></param>
        /// <returns></returns>
        public static IEnumerable<ObjectId> CollectEinzugsflaechen(string fromLayer)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            // DXF type "lwpolyline" limits the selection to lightweight Polyline entities, so the
            // cast below matches what the filter returns.
            TypedValue[] filter = { new TypedValue((int)DxfCode.LayerName, fromLayer), new TypedValue((int)DxfCode.Start, "lwpolyline") };
            SelectionFilter f = new SelectionFilter(filter);
            PromptSelectionResult res = doc.Editor.SelectAll(f);

            // SelectAll returns a non-OK status when nothing matches; that case becomes an empty
            // list, which the caller turns into the empty-input exception.
            if ((res.Status == PromptStatus.OK) && (res.Value != null))
            {
                SelectionSet s = res.Value;
                return s.GetObjectIds();

            }
            else
            {
                return new List<ObjectId>();
            }
        }

        /// <summary>
        /// Zuordnung von automatisch zu erzeugenden Einzugsflächen zu Haltungsflächen
        /// </summary>
        /// <param name="haltungen"></param>
        /// <param name="anzahlFlaechenGesamt"></param>
        /// <param name="anzahlFlaechenZugewiesen"></param>
        /// <returns>Dictionary[haltungsId --> einzugsflaechenId]</returns>
        public Dictionary<int, ObjectId> FindHFAssignmentPartner(List<RohrDO> haltungen, out int anzahlFlaechenGesamt, out int anzahlFlaechenZugewiesen)
        {
            // Recomputes centroids on every call, so the exceptions from
            // BerechneFlaechenSchwerpunkte propagate to the caller of this method.
            this.BerechneFlaechenSchwerpunkte();
            double sortKriteriumLast = double.MaxValue;
            double distance;
            // Counts only polylines that produced a centroid, not all pipes.
            anzahlFlaechenGesamt = _berechneteFlaechenSchwerpunkte.Count;
            anzahlFlaechenZugewiesen = 0;
            // ergebnis-Array Haltung --> Einzugsfläche
            Dictionary<int, ObjectId> einzugsFlaechenByHaltungsId = new Dictionary<int, ObjectId>();

            // marker-Array zum markieren von Haltungen, 
            // die bereits schon zur berechneten Flaeche zugeordent sind 
            // -- -> falsche Zuordnung für zusätzlich zugeordnete Flachen 
            // wenn mehere Flachen in einem Radius liegen.
            bool[] hmarker = new bool[haltungen.Count];
            // Index of the current best pipe, kept so that exactly that pipe can be marked after
            // the inner loop.
            int maxHmarkerIndex = -1;
            RohrDO toSetAssignment = null;

            foreach (var flaecheSchwerpunkt in _berechneteFlaechenSchwerpunkte)
            {
                // Reset per area; otherwise a later area would have to beat the previous area's
                // best distance.
                sortKriteriumLast = double.MaxValue;

                // Auswahl der dichtesten Haltungsfläche je Einzugsfläche, 
                for (int h = 0; h < haltungen.Count; h++)
                {
                    // Pipes already given an area are skipped, which makes the matching greedy and
                    // dependent on the dictionary's enumeration order.
                    if (!hmarker[h])
                    {
                        distance = flaecheSchwerpunkt.Value.GetDistanceTo(haltungen[h].GetGeometrischerMittelpunkt());
                        // Strict < keeps the earlier pipe on ties. Example with limit 10: area A
                        // is 3 from P0 and 5 from P1, and area B is 2 from P0 and 8 from P1. A,
                        // processed first, takes P0, so B gets P1 at 8 even though P0 is nearer to
                        // B.
                        if ((distance <= _assignWithinDistance) && (distance < sortKriteriumLast))
                        {
                            sortKriteriumLast = distance;
                            toSetAssignment = haltungen[h];
                            maxHmarkerIndex = h;
                        }
                    }
                }

                // Haltung mit EinzugsflächenID ergänzen
                if (toSetAssignment != null)
                {
                    anzahlFlaechenZugewiesen += 1;
                    // Pipes with different list positions but the same Id share one key, so a
                    // later area overwrites the earlier one here.
                    if (einzugsFlaechenByHaltungsId.ContainsKey(toSetAssignment.Id))
                    {
                        einzugsFlaechenByHaltungsId[toSetAssignment.Id] = flaecheSchwerpunkt.Key;
                    }
                    else
                    {
                        einzugsFlaechenByHaltungsId.Add(toSetAssignment.Id, flaecheSchwerpunkt.Key);
                    }
                    // Testpunkte zurücksetzen
                    toSetAssignment = null;
                    // Marked only on success, so an area with no pipe in range leaves all pipes
                    // available for the next area.
                    hmarker[maxHmarkerIndex] = true;
                }
            }
            return einzugsFlaechenByHaltungsId;
        }

        /// <summary>
        /// Zuordnung von automatisch zu erzeugenden Einzugsflächen zu Haltungsflächen (mehrere Einzugsflächen zu einer Haltung)
        /// </summary>
        /// <param name="haltungen"></param>
        /// <param name="anzahlFlaechenGesamt"></param>
        /// <param name="anzahlFlaechenZugewiesen"></param>
        /// <returns>Dictionary[haltungsId --> einzugsflaechenIds]</returns>
        public Dictionary<int, HashSet<ObjectId>> FindEFAssignmentPartner(List<RohrDO> haltungen, out int anzahlFlaechenGesamt, out int anzahlFlaechenZugewiesen)
        {
            // Same centroid rebuild and exceptions as the one-to-one variant.
            this.BerechneFlaechenSchwerpunkte();
            RohrDO toSetAssignment = null;
            double sortKriteriumLast = double.MaxValue;
            double distance;
            Dictionary<int, HashSet<ObjectId>> einzugsFlaechenByHaltungsId = new Dictionary<int, HashSet<ObjectId>>();
            anzahlFlaechenGesamt = _berechneteFlaechenSchwerpunkte.Count;
            anzahlFlaechenZugewiesen = 0;


            foreach (var flaecheSchwerpunkt in _berechneteFlaechenSchwerpunkte)
            {

                sortKriteriumLast = double.MaxValue;

                // Auswahl der dichtesten Haltungsfläche je Einzugsfläche, 
                foreach (var rohr in haltungen)
                {
                    distance = flaecheSchwerpunkt.Value.GetDistanceTo(rohr.GetGeometrischerMittelpunkt());
                    // Reusing the earlier example, both A and B land on P0 here, so P0's set holds
                    // two areas and P1 gets none.
                    if ((distance <= _assignWithinDistance) && (distance < sortKriteriumLast))
                    {
                        sortKriteriumLast = distance;
                        toSetAssignment = rohr;
                    }
                }

                // Haltung mit EinzugsflächenID ergänzen
                if (toSetAssignment != null)
                {
                    anzahlFlaechenZugewiesen += 1;
                    if (einzugsFlaechenByHaltungsId.ContainsKey(toSetAssignment.Id))
                    {
                        // The HashSet stores each area ObjectId once per pipe, even if pipes share
                        // an Id.
                        einzugsFlaechenByHaltungsId[toSetAssignment.Id].Add(flaecheSchwerpunkt.Key);
                    }
                    else
                    {
                        einzugsFlaechenByHaltungsId.Add(toSetAssignment.Id, new HashSet<ObjectId> { flaecheSchwerpunkt.Key });
                    }
                    // Testpunkte zurücksetzen
                    toSetAssignment = null;
                }
            }

            // Pipes with no area in range do not appear as keys, so callers should not expect
            // every pipe Id to be present.
            return einzugsFlaechenByHaltungsId;
        }


    }
}
