/*
 * Lets the user pick closed polylines one by one in the active AutoCAD drawing and combines them
 * into a single MPolygon entity added to model space. Execute first gathers the object ids by
 * prompt, then CreateMPolygon opens them in one transaction, appends each as a loop, and checks
 * the result by converting it to a multipolygon. When that conversion fails or any step throws,
 * the user gets a message box plus a command line message and nothing is added.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad;
using Evdania.GIS.Entities;
using Evdania.Gips.Properties;
using System.Windows.Forms;
using System.Linq;
using Evdania.Gips.Com.GipsXmlSchema;

namespace Evdania.Gips
{
    /// <summary>
    /// Command class to get Multipolygons
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "LocalizableElement")]
    class CmdCreateMPolygon
    {
        /// <summary>
        /// executes the command <see cref="CmdCreateMPolygon"/> 
        /// </summary>
        internal void Execute()
        {
            // A null result means the user cancelled, so no polygon is built.
            var polylines = GetPolylinesByUser();
            if (polylines == null)
                return;
            CreateMPolygon(polylines);
        }

        /// <summary>
        /// retrives the polylines from the active drawing by user interaction
        /// </summary>
        private List<ObjectId> GetPolylinesByUser()
        {
            // Ids in pick order; picking the same polyline twice adds it only once.
            List<ObjectId> selection = new List<ObjectId>();

            ObjectId objectId = ObjectId.Null;
            Document doc = Drawing.MdiActiveDocument;
            var ed = doc.Editor;
            PromptEntityResult entityResult = null;

            ResourceSwitcher.Use(delegate
            {
                string message = Resources.CreateMPolygonStartMessage + Environment.NewLine +
                                 Resources.promptSelectPolyline + " [" + Resources.Beenden + "]";
                string keyWords = Resources.Beenden;
                var peo = new PromptEntityOptions(message, keyWords);
                peo.SetRejectMessage(Resources.promptSelectPolylineRejectMsg);
                // With exact matching only plain Polyline objects are accepted; other entities
                // trigger the reject message and the prompt repeats.
                peo.AddAllowedClass(typeof(Polyline), true);
                // Keeps prompting until the user chooses the end keyword or cancels; failed or
                // other prompt results simply loop again.
                do
                {
                    entityResult = ed.GetEntity(peo);

                    if (entityResult?.Status == PromptStatus.OK)
                    {
                        objectId = entityResult.ObjectId;
                        if (objectId.IsValid)
                        {
                            if (!selection.Contains(objectId))
                            {
                                selection.Add(objectId);
                            }
                        }
                    }

                } while (entityResult?.Status != PromptStatus.Keyword &&
                         entityResult?.Status != PromptStatus.Cancel);
            });
            // Cancel discards the whole selection, while the end keyword returns the ids picked so
            // far, which may be none.
            return entityResult?.Status == PromptStatus.Cancel ? null : selection;
        }

        private void CreateMPolygon(List<ObjectId> objectIds)
        {
            Document doc = Drawing.MdiActiveDocument;
            var ed = doc.Editor;

            using (var trans = doc.TransactionManager.StartTransaction())
            {
                try
                {
                    var mPolygon = new MPolygon();
                    List<Polyline> polylines = new List<Polyline>();

                    objectIds.ForEach(objectId =>
                    {
                        var poly = trans.GetObject(objectId, OpenMode.ForRead) as Polyline;
                        polylines.Add(poly);
                        // Each polyline becomes one loop of the MPolygon, joined with a tolerance
                        // of 0.001 drawing units.
                        mPolygon.AppendLoopFromBoundary(poly, false, 0.001);
                    }
                    );

                    // On a failed check the new MPolygon has not been appended to the database, so
                    // committing here leaves the drawing unchanged.
                    if (!Check(mPolygon, polylines))
                    {
                        ShowError(doc);
                        trans.Commit();
                        return;
                    }

                    var bt = trans.GetObject(doc.Database.BlockTableId,
                        OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace],
                        OpenMode.ForWrite) as BlockTableRecord;

                    // The entity must be appended to the block table record and registered with
                    // the transaction before Commit for it to persist.
                    btr.AppendEntity(mPolygon);
                    trans.AddNewlyCreatedDBObject(mPolygon, true);
                    trans.Commit();
                }
                catch (System.Exception)
                {
                    ShowError(doc);
                    trans.Abort();
                }
            }
        }

        private void ShowError(Document doc)
        {
            MessageBox.Show(Resources.IntersectingOrInnerRingsAreNotSupported, "GIPS");
            doc.Editor.WriteMessage(Resources.IntersectingOrInnerRingsAreNotSupported);
        }

        /// <summary>
        /// Counts the MPolygon as valid when Acad2DotSpatial can convert it into a multipolygon,
        /// that is when the result is not null.
        /// </summary>
        private bool Check(MPolygon mPolygon, List<Polyline> polylines)
        {
            var hasError = false;

            var mpList = Acad2DotSpatial.ToMultiPolygon(mPolygon);
            if (mpList == null)
            {
                hasError = true;
            }

            return !hasError;
        }

        /// <summary>
        /// Returns true when the start point of any polyline lies inside another polyline from the
        /// list.
        /// </summary>
        private bool CheckInside(List<Polyline> polylines)
        {
            var hasError = false;

            foreach (var polyline in polylines)
            {
                var vertinces = GeometryHelper.GetVerticesForAcadObject(polyline).ToList();
                // The vertex list is closed by repeating the first vertex so the point-in-polygon
                // test sees a closed ring.
                vertinces.Add(vertinces[0]);

                foreach (var p in polylines)
                {
                    if (polyline != p && GeometryHelper.IsPointInsidePoly(vertinces, p.StartPoint))
                    {
                        hasError = true;
                    }
                }
            }

            return hasError;
        }
    }
}
