/*
 * Validates closed lightweight polylines on an area layer against the other polylines there, and
 * can cut overlapping areas out of them. GetPolylineByUserOnLayer checks the layer, lets the user
 * pick a polyline through the base class and hands it to CheckCorrectUeberlappungenPolyline. That
 * method uses CheckPolylineIsAussenIsInnenIsKreuzend, built on GetPoints and
 * CheckGeschachteltePolylinien, to get the crossing polylines and the containment flags. If the
 * user agrees, UeberlappungenEntfernen subtracts the crossing polylines as regions and rebuilds a
 * closed polyline that takes over the original's identity. GetPolylineByUserOnLayerInnen instead
 * builds an outline from a picked inner point with the BOUNDARY command on a temporary layer.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Area-layer checks built on Selection; every document and database access goes through the
    /// map handed to the base constructor.
    /// </summary>
    public class SelectionFlaeche : Selection
    {
        public SelectionFlaeche(GipsMap map) : base(map) { }

        /// <summary>
        /// Liefert die Stützpunkte einer Polylinie oder null, wenn das Objekt keine Polylinie ist.
        /// </summary>
        /// <param name="objectId">Id der Polylinie</param>
        /// <returns>Stützpunkte der Polylinie</returns>
        private Point3dCollection GetPoints(ObjectId objectId)
        {
            // Stays null when the id is not a lightweight polyline, and callers take a null result
            // as the signal to skip all checks.
            Point3dCollection punkte = null;
            using (Transaction trans = map.GetDocument().TransactionManager.StartTransaction())
            {
                Polyline tmpPoly = trans.GetObject(objectId, OpenMode.ForRead) as Polyline;
                if (tmpPoly != null)
                {
                    punkte = new Point3dCollection();
                    // Vertices are copied in order, without repeating the start point for a closed
                    // outline, so a closed square yields four points that are used directly as a
                    // selection polygon.
                    for (int i = 0; i < tmpPoly.NumberOfVertices; i++)
                    {
                        punkte.Add(tmpPoly.GetPoint3dAt(i));
                    }
                }
                trans.Commit();
            }
            return punkte;
        }

        /// <summary>
        /// Prüft, ob innerhalb der Polylinie Objekte liegen, ob die Polylinie selbst innerhalb einer anderen Polylinie liegt
        /// und ob sie andere Polylinien des Layers kreuzt.
        /// </summary>
        /// <param name="layer">Flächenlayer</param>
        /// <param name="objectId">zu prüfende Polylinie</param>
        /// <param name="aussen">Objekte liegen innerhalb der Polylinie</param>
        /// <param name="innen">Polylinie liegt innerhalb einer anderen Polylinie</param>
        /// <param name="kreuzend">Polylinie kreuzt Polylinien des Layers</param>
        /// <param name="meldung">Meldung an den Benutzer</param>
        /// <returns>Kreuzende Polylinien des Layers oder null</returns>
        public SelectionSet CheckPolylineIsAussenIsInnenIsKreuzend(string layer, ObjectId objectId, out bool aussen, out bool innen, out bool kreuzend, out string meldung)
        {
            // All outputs are set first, so an early return leaves every flag false and the
            // message empty.
            aussen = false;
            innen = false;
            kreuzend = false;
            meldung = "";

            // Both polygon selections below only return LWPOLYLINE entities on the given layer;
            // other entity types and polylines on other layers are never reported.
            SelectionFilter filter = new SelectionFilter(
                new TypedValue[]{new TypedValue((int)DxfCode.LayerName, layer),
                                     new TypedValue((int)DxfCode.Start, "lwpolyline")});
            // A null result means the id is not a lightweight polyline; the method then returns
            // null with every flag false, and CheckCorrectUeberlappungenPolyline accepts the
            // object unchanged.
            Point3dCollection punkte = GetPoints(objectId);
            if (punkte == null)
            {
                return null;
            }

            // The crossing polygon takes everything inside or touching the outline, so the checked
            // polyline itself is normally part of this set, which is why objectId is excluded
            // further down.
            PromptSelectionResult psrKreuzend = Application.DocumentManager.CurrentDocument.Editor.SelectCrossingPolygon(punkte, filter);
            if (psrKreuzend.Value != null)
            {
                // A window polygon only takes polylines lying wholly inside the outline, so any
                // hit means another area sits inside the checked one. It is only tried when the
                // crossing selection returned a set.
                PromptSelectionResult psrInnen = Application.DocumentManager.CurrentDocument.Editor.SelectWindowPolygon(punkte, filter);
                if (psrInnen.Value != null && psrInnen.Value.Count > 0)
                {
                    aussen = true;
                    // When the nesting check below also fails, it overwrites this message, so only
                    // the last message is returned, although both are written to the command line.
                    meldung = "Layer " + layer + ". " + Evdania.Gips.Properties.Resources.Selection_ObjektInnerhalbDerSelektiertenPolylinie;
                    Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
                }
            }

            // A false result means some other polyline of the layer fully encloses the checked
            // one.
            if (CheckGeschachteltePolylinien(objectId, layer) == false)
            {
                innen = true;
                meldung = "Layer " + layer + ". " + Evdania.Gips.Properties.Resources.Selection_PolylinieLiegtInnerhalbPolylinie;
                Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
            }

            // The checked polyline alone does not count as crossing. For example, a set {objectId}
            // gives false, while {objectId, B} gives true.
            if (psrKreuzend.Value == null || !psrKreuzend.Value.GetObjectIds().Any(id => id != objectId))
            {
                kreuzend = false;
            }
            else
            {
                kreuzend = psrKreuzend.Value.GetObjectIds().Any(id => id != objectId);
            }
            // Returns the raw crossing set, including the checked polyline itself, or null when
            // nothing was selected; UeberlappungenEntfernen skips objectId while walking this set.
            return psrKreuzend.Value;
        }

        /// <summary>
        /// Holt eine Polylinie vom Bildschirm und prüft deren Korrektheit bezüglich Überlappungen, Schachtelung.
        /// Liefert die Polylinie oder null bzw ObjectID.Null zurück
        /// </summary>
        /// <param name="layer">Zielayer, auf dem die Polylinie liegen soll</param>
        /// <param name="area">Fläche der selektierten Polylinie</param>
        /// <param name="meldung">Meldung an den Benutzer zu der Fläche</param>
        /// <returns>Polylinie korrekt und gültig? </returns>
        public ObjectId GetPolylineByUserOnLayer(string layer, out double area, out string meldung)
        {
            // Every failure path returns ObjectId.Null.
            ObjectId pLine = ObjectId.Null;
            area = 0;

            // Layer auf Existenz und Sperrung prüfen
            if (CheckLayer(layer, out meldung) == false)
            {
                return pLine;
            }

            // Polylinie holen
            ObjectId oId = GetFreePolylineByUserSelection(this, out area, true);
            if (oId == ObjectId.Null)
            {
                return pLine;
            }

            // The area is passed by reference, so it keeps the selected value unless overlaps are
            // removed (new area) or the user cancels (zero).
            pLine = CheckCorrectUeberlappungenPolyline(layer, ref area, out meldung, oId);

            return pLine;
        }



        /// <summary>
        /// Prüft eine gegebene Polylinie auf ihre Korrektheit bezüglich des Flächenlayers layer.
        /// </summary>
        /// <param name="layer">Zielayer</param>
        /// <param name="area"></param>
        /// <param name="meldung"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        public ObjectId CheckCorrectUeberlappungenPolyline(string layer, ref double area, out string meldung, ObjectId original)
        {
            // ObjectId.Null as a result means the polyline is rejected.
            ObjectId pLine = ObjectId.Null;

            // Auf Korrektheit prüfen
            bool innen;
            bool aussen;
            bool ueberschneidung;
            // ueberschneidung is true when the crossing set holds a polyline other than the
            // checked one.
            SelectionSet selset = CheckPolylineIsAussenIsInnenIsKreuzend(layer, original, out aussen, out innen, out ueberschneidung, out meldung);
            // A null set returns the original unchanged before any flag is looked at.
            if (selset == null)
            {
                // sollte nie passieren, wenn eine Polylinie selektierbar ist, so ist diese gültig und geschlossen
                return original;
            }

            // Contained objects or nesting inside another polyline reject the polyline outright;
            // meldung already holds the reason and area is left as passed in.
            if (aussen || innen)
            {
                // bei schwerwiegenden Fehlern abbrechen
                return pLine;
            }

            // No other polyline of the layer crosses it, so it is accepted as it is.
            if (!ueberschneidung)
            {
                return original;
            }

            // Überlappungen entfernen?
            string frage = Evdania.Gips.Properties.Resources.Selection_PolylinieMitUeberlappungen + "( Layer " + layer + "). " + Properties.Resources.Selection_UeberlappungenEntfernenFrage;
            // The answer has three cases: true removes the overlaps, false keeps the original with
            // its overlaps, and null (cancel) rejects it and zeroes the area.
            bool? ja = FrageJaNeinAbbrechen(frage);
            if (ja == true)
            {
                // On failure UeberlappungenEntfernen returns ObjectId.Null with area 0 and an
                // error message.
                pLine = UeberlappungenEntfernen(original, selset, out area, out meldung);
            }
            else
            {
                if (ja == false)
                {
                    pLine = original;
                }
                else
                {
                    area = 0;
                    pLine = ObjectId.Null;
                }
            }

            return pLine;
        }



        /// <summary>
        /// Holt eine neue Polylinie vom Bildschirm.
        /// Die Funkton kehrt erst zurück, wenn eine Polylinie selektiert wurde.
        /// Bei Abbruch wird ObjectId.Null zurück gegeben.
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public ObjectId GetPolylineByUserOnLayerInnen(string layer, out double area)
        {
            // Stays ObjectId.Null until a boundary polyline has been found on the temporary layer.
            ObjectId eId = ObjectId.Null;
            area = 0;

            // A frozen, locked or switched-off target layer aborts before any temporary layer is
            // created or any command is run; a layer that does not exist is not rejected here.
            using (Transaction trans = map.GetDocument().TransactionManager.StartTransaction())
            {
                LayerTable tmpLayerTable = trans.GetObject(map.AcadDatabase.LayerTableId, OpenMode.ForRead, false) as LayerTable;
                if (tmpLayerTable.Has(layer))
                {
                    LayerTableRecord tmpLayerTable_Rec = trans.GetObject(tmpLayerTable[layer], OpenMode.ForRead, false) as LayerTableRecord;
                    if (tmpLayerTable_Rec.IsFrozen || tmpLayerTable_Rec.IsLocked || tmpLayerTable_Rec.IsOff)
                    {
                        return eId;
                    }
                }
            }

            // Die Umgrenzung wird auf einem temporären Layer erzeugt und danach auf den Ziellayer verschoben
            string tempLayer = Path.GetRandomFileName();
            // The current layer is saved so it can be restored on both the success path and the
            // cancel path.
            object layerSave = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CLAYER");
            Evdania.Acad.Layer.CreateIfNotExists(map.AcadDatabase, tempLayer);
            // Making the temporary layer current makes BOUNDARY place its result there, which is
            // how the new outline is told apart at the layer check below.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("CLAYER", tempLayer);
            PromptPointResult ppr = map.GetDocument().Editor.GetPoint("Inneren Punkt wählen");

            if (ppr.Status == PromptStatus.OK)
            {
                // Ein bisschen widerwärtig, aber das Ding will wohl mit . als Dezimaltrennzeichen übergeben werden
                string xString = ppr.Value.X.ToString().Replace(",", ".");
                string yString = ppr.Value.Y.ToString().Replace(",", ".");
                string punkt = xString + "," + yString;

                // The leading "._" runs the built-in command under its English name, and the empty
                // string ends the point prompt after the single pick.
                map.GetDocument().Editor.Command(new object[] { "._-BOUNDARY", punkt, "" });

                // SelectLast returns the most recently created entity; if BOUNDARY built nothing,
                // the layer check below rejects whatever older object it returns.
                PromptSelectionResult psr = map.GetDocument().Editor.SelectLast();
                if (psr.Status == PromptStatus.OK && psr.Value.Count > 0)
                {
                    Transaction trans = map.GetDocument().TransactionManager.StartTransaction();
                    double flaeche = 0;
                    // Each selected polyline still on the temporary layer is moved to the target
                    // layer and closed; if several match, the last one sets both eId and the area.
                    psr.Value.GetObjectIds().ToList().ForEach(delegate (ObjectId ent)
                    {
                        Polyline tmp = trans.GetObject(ent, OpenMode.ForWrite, false) as Polyline;
                        if (tmp != null && tmp.Layer == tempLayer)
                        {
                            tmp.Layer = layer;
                            tmp.Closed = true;
                            flaeche = tmp.Area;
                            eId = tmp.Id;
                        }
                    });
                    area = flaeche;
                    trans.Commit();
                }
                // The saved current layer is restored first, so the temporary layer is no longer
                // current when it is deleted.
                Application.SetSystemVariable("CLAYER", layerSave);
                Evdania.Acad.Layer.Delete(map.AcadDatabase, tempLayer);
            }
            else
            {
                Application.SetSystemVariable("CLAYER", layerSave);
            }
            // Also runs after a cancelled point prompt, so a temporary layer is removed on either
            // path.
            Evdania.Acad.Layer.Delete(map.AcadDatabase, tempLayer);
            if (eId == ObjectId.Null)
            {
                map.GetDocument().Editor.WriteMessage("Es konnte keine Polylinie erzeugt werden.");
            }
            return eId;
        }

        /// <summary>
        /// Returns true when no other LWPOLYLINE on the layer encloses eId, and false when one
        /// does. It does this by using each other polyline's outline as a window polygon and
        /// looking for eId among the results. An empty layer yields true.
        /// </summary>
        private bool CheckGeschachteltePolylinien(ObjectId eId, string layer)
        {
            bool schachteln = true;
            SelectionFilter filter = new SelectionFilter(
                new TypedValue[]{new TypedValue((int)DxfCode.LayerName, layer),
                                     new TypedValue((int)DxfCode.Start, "lwpolyline")});
            PromptSelectionResult psr = Application.DocumentManager.CurrentDocument.Editor.SelectAll(filter);
            if (psr.Value == null)
            {
                return schachteln;
            }
            if (psr.Value.Count == 0)
            {
                return schachteln;
            }

            SelectionSet selset = psr.Value;
            // This inner filter has no layer condition, so the window search sees lightweight
            // polylines on every layer; only whether eId is among them matters.
            SelectionFilter filterLwPolyline = new SelectionFilter(
                new TypedValue[]{new TypedValue((int)DxfCode.Start, "lwpolyline")});

            using (Transaction trans = map.GetDocument().TransactionManager.StartTransaction())
            {
                // The loop stops at the first enclosing polyline, because schachteln is then
                // false.
                for (int i = 0; i < selset.Count && schachteln; i++)
                {
                    ObjectId oId = selset[i].ObjectId;

                    if (oId != eId)
                    {
                        Point3dCollection punkte = new Point3dCollection();
                        // The layer filter limits selset to lightweight polylines, so this cast
                        // yields a polyline for every entry.
                        Polyline tmpPoly = trans.GetObject(oId, OpenMode.ForRead, false) as Polyline;
                        // Consecutive duplicate vertices are dropped. For example,
                        // (0,0),(0,0),(5,0),(5,5) becomes (0,0),(5,0),(5,5).
                        for (int j = 0; j < tmpPoly.NumberOfVertices; j++)
                        {
                            if (j == 0)
                            {
                                punkte.Add(tmpPoly.GetPoint3dAt(j));
                            }
                            else
                            {
                                if (tmpPoly.GetPoint3dAt(j - 1) != tmpPoly.GetPoint3dAt(j))
                                {
                                    punkte.Add(tmpPoly.GetPoint3dAt(j));
                                }
                            }
                        }
                        // A last vertex equal to the first one is removed. For example,
                        // (0,0),(5,0),(5,5),(0,0) becomes three points, because the selection
                        // polygon closes itself.
                        if (punkte[punkte.Count - 1] == punkte[0])
                        {
                            punkte.RemoveAt(punkte.Count - 1);
                        }

                        // A window polygon takes only entities lying completely inside, so finding
                        // eId here means eId lies within oId's outline.
                        PromptSelectionResult tmpPsr = Application.DocumentManager.CurrentDocument.Editor.SelectWindowPolygon(punkte, filterLwPolyline);
                        if (tmpPsr.Value != null)
                        {
                            for (int j = 0; j < tmpPsr.Value.Count && schachteln; j++)
                            {
                                if (tmpPsr.Value[j].ObjectId == eId)
                                {
                                    schachteln = false;
                                }
                            }
                        }
                    }
                }
                trans.Commit();
            }

            return schachteln;
        }
        /// <summary>
        /// Entfernt Überlappungen zwischen der Polylinie objektId und allen Polylinien in selset.
        /// </summary>
        /// <param name="objectId"></param>
        /// <param name="selset"></param>
        /// <param name="area"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private ObjectId UeberlappungenEntfernen(ObjectId objectId, SelectionSet selset, out double area, out string message)
        {
            ObjectId oId = ObjectId.Null;
            area = 0;
            message = "";

            try
            {
                using (OpenCloseTransaction tr = map.GetDocument().TransactionManager.StartOpenCloseTransaction())
                {

                    DBObject tmpObj = tr.GetObject(objectId, OpenMode.ForRead, false);

                    Polyline tmpPoly = tmpObj as Polyline;
                    DBObjectCollection curves = new DBObjectCollection();

                    curves.Add(tmpPoly);

                    // A single closed polyline yields one region, and only the first region
                    // created is used.
                    Region allInOne = (Region)Region.CreateFromCurves(curves)[0];

                    for (int i = 0; i < selset.Count; i++)
                    {
                        ObjectId tempoId = selset[i].ObjectId;
                        if (tempoId != objectId)
                        {
                            Polyline tmpPoly2 = tr.GetObject(tempoId, OpenMode.ForRead, false) as Polyline; // zu überlappende LW-Polylinie lesen
                            DBObjectCollection curves2 = new DBObjectCollection();
                            curves2.Add(tmpPoly2);
                            Region currRegion = (Region)Region.CreateFromCurves(curves2)[0];

                            // The subtraction changes allInOne in place; currRegion was never
                            // added to the database, so it is disposed here.
                            allInOne.BooleanOperation(BooleanOperationType.BoolSubtract, currRegion);
                            currRegion.Dispose();
                        }
                    }

                    // Region in Einzelkurven zerlegen
                    DBObjectCollection explodedParts = new DBObjectCollection();
                    try
                    {
                        // Exploding the region yields its boundary curves; if the first entry is
                        // null, this is treated like an exception: all parts are disposed and the
                        // method returns ObjectId.Null with a message.
                        allInOne.Explode(explodedParts);
                        if (explodedParts[0] == null)
                        {
                            throw new System.Exception();
                        }
                    }
                    catch (System.Exception)
                    {
                        for (int i = 0; i < explodedParts.Count; i++)
                        {
                            explodedParts[i].Dispose();
                        }
                        allInOne.Dispose();
                        tmpPoly.Dispose();

                        message = Properties.Resources.Selection_CantCreatePolyline;
                        map.GetDocument().Editor.WriteMessage(message);
                        area = 0;
                        return ObjectId.Null;
                    }

                    // A plane through the origin with a Z normal lets Convert2d map points of the
                    // XY plane to their X and Y.
                    Plane plane = new Plane(Point3d.Origin, Vector3d.ZAxis);
                    Point2dCollection point2dColl = new Point2dCollection();

                    point2dColl.Clear();

                    List<Autodesk.AutoCAD.DatabaseServices.Line> lines = new List<Autodesk.AutoCAD.DatabaseServices.Line>();

                    // an eine Liste übergeben
                    for (int i = 0; i < explodedParts.Count; i++)
                    {
                        // The chaining below reads start and end points from these entries as
                        // straight Line segments.
                        lines.Add(explodedParts[i] as Autodesk.AutoCAD.DatabaseServices.Line);
                    }

                    Autodesk.AutoCAD.DatabaseServices.Line firstLine = lines[0];
                    // Chains the segments. The first line gives two points; then a line whose
                    // start matches the last point adds its end, or one whose end matches adds its
                    // start. For example, (0,0)-(5,0), (5,5)-(5,0) and (5,5)-(0,0) give
                    // (0,0),(5,0),(5,5),(0,0). The loop ends when all lines are used or none
                    // connects.
                    while (lines.Count > 0 && firstLine != null)
                    {
                        if (point2dColl.Count == 0)
                        {
                            Autodesk.AutoCAD.DatabaseServices.Line nextLine = lines[0];
                            Point2d startPnt = nextLine.StartPoint.Convert2d(plane);
                            Point2d endPnt = nextLine.EndPoint.Convert2d(plane);
                            lines.Remove(nextLine);
                            point2dColl.Add(startPnt);
                            point2dColl.Add(endPnt);
                        }
                        else
                        {
                            firstLine = lines.Find(delegate (Autodesk.AutoCAD.DatabaseServices.Line match)
                            {
                                return match.StartPoint.Convert2d(plane) == point2dColl[point2dColl.Count - 1];
                            });
                            if (firstLine != null)
                            {
                                point2dColl.Add(firstLine.EndPoint.Convert2d(plane));
                                lines.Remove(firstLine);
                            }
                            else
                            {
                                firstLine = lines.Find(delegate (Autodesk.AutoCAD.DatabaseServices.Line match)
                                {
                                    return match.EndPoint.Convert2d(plane) == point2dColl[point2dColl.Count - 1];
                                });
                                if (firstLine != null)
                                {
                                    point2dColl.Add(firstLine.StartPoint.Convert2d(plane));
                                    lines.Remove(firstLine);
                                }
                            }
                        }
                    }

                    // The polyline is only built when the chain returns to its start; otherwise
                    // oId stays Null, area 0 and the message empty, and the uncommitted
                    // transaction discards nothing but open objects.
                    if (point2dColl[point2dColl.Count - 1] == point2dColl[0])
                    {
                        Polyline linePar = new Polyline();
                        // The repeated last point is skipped because Closed adds the closing
                        // segment. For example, 4 points give 3 vertices.
                        for (int i = 0; i < point2dColl.Count - 1; i++)
                        {
                            linePar.AddVertexAt(i, point2dColl[i], 0, 0, 0);
                        }
                        linePar.Closed = true;
                        // HandOverTo needs the original opened for write.
                        tmpPoly.UpgradeOpen();
                        tmpPoly.HandOverTo(linePar, true, true); // Identität von tmpPoly an linePar übergeben
                        tr.AddNewlyCreatedDBObject(linePar, true); // linePar in der Transaktion registrieren
                        oId = linePar.Id;
                        area = linePar.Area;

                        // Committing only here makes the identity swap permanent solely for a
                        // closed result.
                        tr.Commit();
                    }

                    // The exploded curves and the region were never added to the database, so they
                    // are disposed here.
                    for (int i = 0; i < explodedParts.Count; i++)
                    {
                        explodedParts[i].Dispose(); // alle auflösen
                    }
                    allInOne.Dispose();
                    tmpPoly.Dispose();

                }
            }
            catch (System.Exception)
            {
                // Any other exception gives ObjectId.Null, area 0 and the error message, without
                // the command-line output of the explode failure.
                area = 0;
                message = Properties.Resources.Selection_CantCreatePolyline;
                return ObjectId.Null;
            }
            return oId;
        }
    }
}
