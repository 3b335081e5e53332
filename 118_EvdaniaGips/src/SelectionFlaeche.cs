/*
 * Lets the user pick or build a closed lwpolyline on a layer and checks it against the other
 * lwpolylines on that layer. GetPolylineByUserOnLayer checks the layer and takes a polyline from
 * the base class's picking method. It then calls CheckCorrectUeberlappungenPolyline, which uses
 * CheckPolylineIsAussenIsInnenIsKreuzend to run crossing and window polygon selections over the
 * polyline's vertices and CheckGeschachteltePolylinien to test nesting. If the polyline encloses
 * another polyline or lies inside one, it is rejected. If it only crosses others, the user is
 * asked, and on yes UeberlappungenEntfernen subtracts the crossing polylines as regions and puts
 * the rebuilt outline in place of the original. GetPolylineByUserOnLayerInnen builds the outline
 * around a picked point with the -BOUNDARY command on a temporary layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Evdania.Acad;
using System.IO;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using PromptResult = Bricscad.EditorInput.PromptResult;

namespace Evdania.Gips
{
    /// <summary>
    /// Area-specific selection on top of Selection; every method works on the map's document and on
    /// the editor of the active document.
    /// </summary>
    public class SelectionFlaeche : Selection
    {
        /// <summary>
        /// The map is handed to Selection, and its map field supplies the document and database
        /// used below.
        /// </summary>
        public SelectionFlaeche(GipsMap map)
            : base(map)
        {
        }

        /// <summary>
        /// Reads the vertex positions of a Polyline in vertex order, one point per vertex, so a
        /// closed polyline does not repeat its first point; returns null when the id is not a
        /// Polyline.
        /// </summary>
        private Point3dCollection GetPoints(ObjectId objectId)
        {
            // Stays null for any non-Polyline entity, and callers take null to mean "nothing to
            // check".
            Point3dCollection points = null;

            using (Transaction myT = map.GetDocument().TransactionManager.StartTransaction())
            {
                Polyline myLine = myT.GetObject(objectId, OpenMode.ForRead) as Polyline;
                if (myLine != null)
                {
                    points = new Point3dCollection();

                    for (int i = 0; i < myLine.NumberOfVertices; i++)
                    {
                        points.Add(myLine.GetPoint3dAt(i));
                    }
                }

                // Ends the read-only transaction normally; the points were copied out as values
                // before this.
                myT.Commit();
            }

            return points;
        }

        /// <summary>
        /// Sets aussen when the polygon window-encloses another lwpolyline on the layer, innen when
        /// it lies inside one, kreuzend when the crossing selection holds another polyline. Returns the
        /// crossing set, or null when the id is not a Polyline or nothing crosses.
        /// </summary>
        public SelectionSet CheckPolylineIsAussenIsInnenIsKreuzend(string layer, ObjectId objectId, out bool aussen, out bool innen, out bool kreuzend, out string meldung)
        {
            aussen = false;
            kreuzend = false;
            innen = false;

            meldung = "";

            // DXF group 8 is the layer name and group 0 the entity type, so only lwpolylines on
            // the given layer pass this filter.
            TypedValue[] typedValue = new[] { new TypedValue(8, layer), new TypedValue(0, "lwpolyline") };

            SelectionFilter selFilterZeichnung = new SelectionFilter(typedValue);
            Point3dCollection points = GetPoints(objectId);

            // Not a Polyline: returns before any selection, with all three flags false and an
            // empty message.
            if (points == null)
                return null;

            // The crossing polygon selects every filtered lwpolyline inside or touching the
            // outline, which can include the checked polyline itself.
            PromptSelectionResult selRes = Application.DocumentManager.CurrentDocument.Editor.SelectCrossingPolygon(points, selFilterZeichnung);

            // Value is null when the crossing selection found nothing, and in that case the window
            // test is skipped.
            if (selRes.Value != null)
            {
                // check if objects are surrounded
                PromptSelectionResult selResWindow = Application.DocumentManager.CurrentDocument.Editor.SelectWindowPolygon(points, selFilterZeichnung);

                if (selResWindow.Value != null)
                {
                    if (selResWindow.Value.Count > 0)
                    {
                        aussen = true;
                        meldung = "Layer " + layer + ". " + Properties.Resources.Selection_ObjektInnerhalbDerSelektiertenPolylinie;

                        Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
                    }
                }
            }

            // Runs whatever the crossing result was; false means some other lwpolyline on the
            // layer window-encloses this one.
            if (!CheckGeschachteltePolylinien(objectId, layer))
            {
                innen = true;
                // When both aussen and innen hold, this message replaces the aussen message,
                // although both were written to the command line.
                meldung = "Layer " + layer + ". " + Properties.Resources.Selection_PolylinieLiegtInnerhalbPolylinie;

                Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
            }

            // check if polyline is crossing other polylines
            if (selRes.Value == null || selRes.Value?.Count == 0)
            {
                kreuzend = false;
            }
            else
            {
                // The polyline's own id is left out so that it cannot count as crossing itself.
                kreuzend = selRes.Value.GetObjectIds().Any(id => id != objectId);
            }

            // Null when the crossing selection was empty, even if innen was set above; callers
            // treat null as "leave unchanged".
            return selRes.Value;
        }

        /// <summary>
        /// Returns ObjectId.Null with area 0 when CheckLayer fails or nothing was picked; otherwise
        /// returns the checked, possibly rebuilt, polyline id, with area from the picking method or
        /// from the rebuilt outline.
        /// </summary>
        public ObjectId GetPolylineByUserOnLayer(string layer, out double area, out string meldung)
        {
            var eId = ObjectId.Null;
            area = 0;

            if (!CheckLayer(layer, out meldung))
            {
                return eId;
            }

            // The instance itself is passed as the selection to use; area is filled in by the
            // picking method.
            ObjectId erg = this.GetFreePolylineByUserSelection(this, out area, true);

            if (erg == ObjectId.Null)
                return eId;

            // The area is passed by ref, so it keeps the picked value unless overlaps are removed
            // or the user cancels.
            eId = CheckCorrectUeberlappungenPolyline(layer, ref area, out meldung, erg);

            return eId;
        }

        /// <summary>
        /// Returns one of three results: the original id (nothing crossing, or the user keeps the
        /// overlaps), ObjectId.Null (nested, enclosing or cancelled), or the id from
        /// UeberlappungenEntfernen.
        /// </summary>
        public ObjectId CheckCorrectUeberlappungenPolyline(string layer, ref double area, out string meldung, ObjectId original)
        {
            meldung = "";
            bool aussen, innen, kreuzend;

            ObjectId eId = ObjectId.Null;

            SelectionSet selSet = CheckPolylineIsAussenIsInnenIsKreuzend(layer, original, out aussen, out innen, out kreuzend, out meldung);

            // A null set (not a Polyline, or nothing crossing) returns the original before the
            // aussen and innen flags are read.
            if (selSet == null)
            {
                return original;
            }

            if (aussen || innen) // polylinie liegt außerhalb eines anderen objektes (objekte in zeichnungsblattrand, zeitreihen, profile ...) oder innerhalb einer polylinie (eine fläche darf nicht innerhalb einer anderen fläche des gleichen typs liegen)
            {
                // The rejection leaves the ref area as it was passed in; callers must go by the
                // Null id and not by the area.
                return eId;
            }

            if (!kreuzend) // Wenn nicht, dann liegt alles korrekt, also brauchen wir nichts mehr machen.
            {
                return original;
            }

            var meldung1 = Properties.Resources.Selection_PolylinieMitUeberlappungen + "( Layer " + layer
                           + "). " + Properties.Resources.Selection_UeberlappungenEntfernenFrage;

            // True removes the overlaps, false keeps the original with its overlaps, and any other
            // answer cancels with area 0.
            bool? response = FrageJaNeinAbbrechen(meldung1);

            if (response == true)
            {
                eId = UeberlappungenEntfernen(original, selSet, out area, out meldung);
            }
            else if (response == false)
            {
                eId = original;
            }
            else
            {
                area = 0;
                eId = ObjectId.Null;
            }

            return eId;
        }

        /// <summary>
        /// Builds a closed polyline around a point the user picks and moves it onto the layer;
        /// returns ObjectId.Null with area 0 when the layer is frozen, locked or off, when the
        /// prompt is cancelled, or when no boundary polyline comes out.
        /// </summary>
        public ObjectId GetPolylineByUserOnLayerInnen(string layer, out double area)
        {
            ObjectId eId = ObjectId.Null;
            area = 0;

            using (Transaction myT = map.GetDocument().TransactionManager.StartTransaction())
            {
                LayerTable layerTable = myT.GetObject(map.AcadDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;

                // A layer that does not exist yet is not rejected here; the new polyline's Layer
                // is set to this name later.
                if (layerTable.Has(layer))
                {
                    LayerTableRecord layerTableRecord =
                        myT.GetObject(layerTable[layer], OpenMode.ForRead) as LayerTableRecord;

                    if (layerTableRecord.IsFrozen || layerTableRecord.IsLocked || layerTableRecord.IsOff)
                    {
                        // Returning inside the using block disposes the transaction without a
                        // commit, which is enough for a read.
                        return eId;
                    }
                }
            }

            // A random name makes it unlikely that an existing layer is used, so anything left on
            // this layer afterwards can only be the new boundary.
            string tempLayer = System.IO.Path.GetRandomFileName();

            object layerOld = Application.GetSystemVariable("CLAYER");

            Evdania.Acad.Layer.CreateIfNotExists(map.AcadDatabase, tempLayer);

            // The boundary command draws on the current layer, and the loop below recognises its
            // result by this layer name.
            Application.SetSystemVariable("CLAYER", tempLayer);

            PromptPointResult pntRes = map.GetDocument().Editor.GetPoint("Inneren Punkt wählen");

            if (pntRes.Status == PromptStatus.OK)
            {
                // Coordinates are formatted in the current culture, so a decimal comma becomes a
                // dot, for example X 12,5 and Y 7,25 give "12.5,7.25" as the command point.
                string insPoint = pntRes.Value.X.ToString().Replace(",", ".") + "," +
                                  pntRes.Value.Y.ToString().Replace(",", ".");

                // Interne Kommandos ausführung (kein Console-Handling)
                map.GetDocument().Editor.Command("._-BOUNDARY", "e", "i", "a", "x", insPoint, "");

                // Letzte Selektion von Objekten holen
                PromptSelectionResult selRes = map.GetDocument().Editor.SelectLast();

                // SelectLast returns the most recently created entity, which after the command is
                // expected to be the boundary.
                if (selRes.Status == PromptStatus.OK && selRes.Value.Count > 0)
                {
                    // This transaction is not in a using block; it is committed a few lines below.
                    Transaction myT = map.GetDocument().TransactionManager.StartTransaction();
                    double flaeche = 0;

                    // Only Polylines on the temporary layer are taken; if several match, the last
                    // one decides eId and area.
                    selRes.Value.GetObjectIds().ToList().ForEach(ent =>
                    {
                        Polyline myLine = myT.GetObject(ent, OpenMode.ForWrite) as Polyline;

                        if (myLine != null && myLine.Layer == tempLayer)
                        {
                            myLine.Layer = layer;
                            // The boundary is closed so that Area is the enclosed area and later
                            // closure checks pass.
                            myLine.Closed = true;
                            flaeche = myLine.Area;
                            eId = myLine.Id;
                        }
                    });

                    area = flaeche;

                    myT.Commit();
                }

                // Restores the user's current layer before the temporary layer is deleted, because
                // the current layer cannot be removed.
                Application.SetSystemVariable("CLAYER", layerOld);
                Evdania.Acad.Layer.Delete(map.AcadDatabase, tempLayer);
            }

            // Reached on every path after the point prompt, including a cancelled prompt, so the
            // temporary layer is always removed.
            Application.SetSystemVariable("CLAYER", layerOld);
            Evdania.Acad.Layer.Delete(map.AcadDatabase, tempLayer);

            if (eId == ObjectId.Null)
                map.GetDocument().Editor.WriteMessage("Es konnte keine Polylinie erzeugt werden.");

            return eId;
        }

        /// <summary>
        /// Returns false as soon as any other lwpolyline on the layer window-encloses eId, and true
        /// otherwise, including when the layer has no lwpolylines.
        /// </summary>
        private bool CheckGeschachteltePolylinien(ObjectId eId, string layer)
        {
            bool auswahlOk = true;
            TypedValue[] typedValue = new[] { new TypedValue(8, layer), new TypedValue(0, "lwpolyline") };

            SelectionFilter selFilterZeichnung = new SelectionFilter(typedValue);

            PromptSelectionResult selResZeichnung = Application.DocumentManager.CurrentDocument.Editor
                .SelectAll(selFilterZeichnung);

            if (selResZeichnung.Value == null)
                return auswahlOk;

            if (selResZeichnung.Value.Count == 0)
                return auswahlOk;

            SelectionSet zeichnungSel = selResZeichnung.Value;

            // The window test below ignores the layer, but only the identity of eId is compared,
            // so the extra hits do no harm.
            TypedValue[] typedValue1 = new[] { new TypedValue(0, "lwpolyline") };

            SelectionFilter selFilterZeichnungOhneLayer = new SelectionFilter(typedValue1);

            using (Transaction tr = map.GetDocument().TransactionManager.StartTransaction())
            {
                // The auswahlOk test in the loop condition stops the scan at the first enclosing
                // polyline.
                for (int i = 0; i < zeichnungSel.Count && auswahlOk; i++)
                {
                    ObjectId tempEId = zeichnungSel[i].ObjectId;

                    if (tempEId != eId)
                    {
                        Point3dCollection points = new Point3dCollection();
                        Polyline selLine = tr.GetObject(tempEId, OpenMode.ForRead) as Polyline;

                        // Consecutive equal vertices are dropped, so
                        // (0,0),(0,0),(10,0),(10,10),(0,0) becomes (0,0),(10,0),(10,10),(0,0)
                        // before the closing point is removed below.
                        for (int j = 0; j < selLine.NumberOfVertices; j++)
                        {
                            if (j == 0)
                            {
                                points.Add(selLine.GetPoint3dAt(j));
                            }
                            else if (selLine.GetPoint3dAt(j - 1) != selLine.GetPoint3dAt(j))
                            {
                                points.Add(selLine.GetPoint3dAt(j));
                            }
                        }

                        // A repeated closing vertex is removed so the window polygon receives each
                        // corner once.
                        if (points[points.Count - 1] == points[0])
                        {
                            points.RemoveAt(points.Count - 1);
                        }

                        // Selects every lwpolyline that lies wholly inside this other polyline's
                        // outline.
                        PromptSelectionResult selRes = Application.DocumentManager.CurrentDocument.Editor
                            .SelectWindowPolygon(points, selFilterZeichnungOhneLayer);

                        if (selRes.Value != null)
                        {
                            for (int j = 0; j < selRes.Value.Count && auswahlOk; j++)
                            {
                                ObjectId check = selRes.Value[j].ObjectId;
                                if (check == eId)
                                {
                                    auswahlOk = false;
                                    // innen-Meldung erfolgt im aufrufenden Programm
                                }
                            }
                        }
                    }
                }
                tr.Commit();
            }

            return auswahlOk;
        }

        /// <summary>
        /// Überlappungen der mit der übergebenen selSet übereinstimmenden Polylinien werden entfernt. Die ermittelte Polylinie ersetzt die Originalpolylinie und wird zurückgegeben.
        /// </summary>
        private ObjectId UeberlappungenEntfernen(ObjectId objectId, SelectionSet selset, out double area, out string message)
        {
            ObjectId eId = ObjectId.Null;
            area = 0;
            message = "";

            try
            {
                // An open-close transaction opens and closes objects directly; the temporary
                // regions created below are not added to the database and are disposed by hand.
                using (OpenCloseTransaction tr = map.GetDocument().TransactionManager.StartOpenCloseTransaction())
                {
                    Polyline myLine = tr.GetObject(objectId, OpenMode.ForRead) as Polyline;

                    DBObjectCollection coll = new DBObjectCollection();
                    coll.Add(myLine);

                    // The first region built from the original polyline is the one that is cut
                    // down.
                    Region region1 = (Region)Region.CreateFromCurves(coll)[0];

                    for (int i = 0; i < selset.Count; i++)
                    {
                        ObjectId tempeId = selset[i].ObjectId;
                        if (tempeId != objectId)
                        {
                            Polyline aktLine = tr.GetObject(tempeId, OpenMode.ForRead) as Polyline;

                            DBObjectCollection coll2 = new DBObjectCollection();
                            coll2.Add(aktLine);
                            Region region2 = (Region)Region.CreateFromCurves(coll2)[0];
                            // Each other crossing polyline is subtracted in place from region1,
                            // leaving only the part of the original outside all of them.
                            region1.BooleanOperation(BooleanOperationType.BoolSubtract, region2);
                            // The subtracted region is not database-resident, so it is disposed
                            // straight away.
                            region2.Dispose();
                        }
                    }

                    DBObjectCollection explodedRegionObjects = new DBObjectCollection();

                    try
                    {
                        // Exploding the region gives its boundary curves; an empty collection or a
                        // null first entry leads to the catch below.
                        region1.Explode(explodedRegionObjects);
                        if (explodedRegionObjects[0] == null)
                            throw new Exception();
                    }
                    catch (Exception)
                    {
                        // Frees the exploded curves and the region before returning, because none
                        // of them were added to the database.
                        for (int i = 0; i < explodedRegionObjects.Count; i++)
                        {
                            explodedRegionObjects[i].Dispose();
                        }
                        region1.Dispose();
                        myLine.Dispose();

                        message = Properties.Resources.Selection_CantCreatePolyline;
                        map.GetDocument().Editor.WriteMessage(message);
                        area = 0;

                        return ObjectId.Null;
                    }

                    // Uses the XY plane at the origin, so Convert2d keeps X and Y and drops Z.
                    Plane p = new Plane(Point3d.Origin, Vector3d.ZAxis);
                    Point2dCollection points = new Point2dCollection();
                    points.Clear();

                    List<Line> collLines = new List<Line>();

                    for (int i = 0; i < explodedRegionObjects.Count; i++)
                    {
                        // Curves that are not Lines, such as arcs, are added as null and are never
                        // matched in the chaining below.
                        collLines.Add(explodedRegionObjects[i] as Line);
                    }

                    Line addLine = collLines[0];

                    // Chains the lines into one ring: the first line gives its start and end
                    // point, then a line whose start or end equals the last point adds its other
                    // end. For example, (0,0)-(10,0), then (10,10)-(10,0), then (10,10)-(0,0) give
                    // (0,0),(10,0),(10,10),(0,0). The loop ends when no line fits, so lines from
                    // other loops stay unused.
                    while (collLines.Count > 0 && addLine != null)
                    {
                        if (points.Count == 0)
                        {
                            Line tempLine = collLines[0];
                            Point2d pStart = tempLine.StartPoint.Convert2d(p);
                            Point2d pEnd = tempLine.EndPoint.Convert2d(p);

                            collLines.Remove(tempLine);

                            points.Add(pStart);
                            points.Add(pEnd);
                        }
                        else
                        {
                            addLine = collLines.Find(match => match.StartPoint.Convert2d(p) == points[points.Count - 1]);
                            if (addLine != null)
                            {
                                points.Add(addLine.EndPoint.Convert2d(p));
                                collLines.Remove(addLine);
                            }
                            else
                            {
                                addLine = collLines.Find(match => match.EndPoint.Convert2d(p) == points[points.Count - 1]);

                                if (addLine != null)
                                {
                                    points.Add(addLine.StartPoint.Convert2d(p));
                                    collLines.Remove(addLine);
                                }
                            }
                        }
                    }

                    // Only a chain that returns to its start becomes a polyline; otherwise nothing
                    // is committed and the method returns Null with area 0.
                    if (points[points.Count - 1] == points[0])
                    {
                        Polyline pl = new Polyline();

                        // The last point repeats the first, so it is skipped and Closed supplies
                        // the closing segment.
                        for (int i = 0; i < points.Count - 1; i++)
                        {
                            pl.AddVertexAt(i, points[i], 0, 0, 0);
                        }

                        pl.Closed = true;
                        // The new polyline takes the layer, color and other entity properties of
                        // the original.
                        pl.SetPropertiesFrom(myLine);
                        myLine.UpgradeOpen();
                        // HandOverTo gives the new polyline the original's identity, keeping its
                        // xdata and extension dictionary, so the returned id is the original
                        // polyline's id.
                        myLine.HandOverTo(pl, true, true);
                        tr.AddNewlyCreatedDBObject(pl, true);

                        eId = pl.Id;
                        area = pl.Area;

                        tr.Commit();
                    }

                    for (int i = 0; i < explodedRegionObjects.Count; i++)
                    {
                        explodedRegionObjects[i].Dispose();
                    }

                    region1.Dispose();
                    myLine.Dispose();
                }
            }
            catch (Exception)
            {
                // Any exception on the way gives Null, area 0 and the error message, without
                // writing it to the command line.
                area = 0;
                message = Properties.Resources.Selection_CantCreatePolyline;
                return ObjectId.Null;
            }

            return eId;
        }
    }
}
