/*
 * Lets the user pick polylines one by one in the active drawing and combines them into a single
 * MPolygon in model space. Execute collects the picks, and CreateMPolygon then appends one loop
 * per polyline inside a transaction. The result is kept only if Acad2DotSpatial can turn it into a
 * multipolygon; otherwise an error is shown in a message box and on the command line.
 */
using Bricscad.ActiveX;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using NetTopologySuite.Geometries;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using DBObject = Teigha.DatabaseServices.DBObject;
using System;

namespace Evdania.Gips
{
    class CmdCreateMPolygon
    {

        internal void Execute()
        {
            // A null list means the user cancelled, so nothing is built. Ending with the keyword
            // passes the picks on, even when the list is empty.
            List<ObjectId> polylineIds = GetPolylinesByUser();
            if (polylineIds == null)
                return;
            CreateMPolygon(polylineIds);
        }



        /// <summary>
        /// Prompts repeatedly with the same options, accepting only polylines and ignoring repeated
        /// picks of the same entity. The loop ends on Cancel or on the Beenden keyword, and any
        /// other status prompts again.
        /// </summary>
        private List<ObjectId> GetPolylinesByUser()
        {
            List<ObjectId> selection = new List<ObjectId>();


            ObjectId objectId = ObjectId.Null;

            Document doc = Drawing.MdiActiveDocument;
            Editor ed = doc.Editor;
            PromptEntityResult entityResult = null;

            ResourceSwitcher.Use(() =>
            {
                string container = $"{Properties.Resources.CreateMPolygonStartMessage}\n{Properties.Resources.promptSelectPolyline} [{Properties.Resources.Beenden}]";
                string Beenden = Properties.Resources.Beenden;
                PromptEntityOptions options = new PromptEntityOptions(container, Beenden);
                options.SetRejectMessage(Properties.Resources.promptSelectPolylineRejectMsg);
                options.AddAllowedClass(typeof(Teigha.DatabaseServices.Polyline), true);

                do
                {
                    entityResult = ed.GetEntity(options);
                    if (entityResult.Status == Bricscad.EditorInput.PromptStatus.OK)
                    {
                        objectId = entityResult.ObjectId;

                        if (objectId.IsValid)
                        {
                            if (!selection.Contains(objectId))
                                selection.Add(objectId);
                        }
                    }
                }
                while (entityResult == null || (entityResult.Status != PromptStatus.Cancel && entityResult.Status != PromptStatus.Keyword));
            });

            // Cancel discards every pick collected so far by returning null.
            return entityResult?.Status == PromptStatus.Cancel ? null : selection;
        }

        private void CreateMPolygon(List<ObjectId> objectIds)
        {
            Document acadDoc = Drawing.MdiActiveDocument;
            Editor acadEditor = acadDoc.Editor;

            // Start a transaction on the Transaction Manager
            using (Transaction trans = acadDoc.TransactionManager.StartTransaction())
            {
                try
                {
                    MPolygon mPolygon = new MPolygon();
                    List<Teigha.DatabaseServices.Polyline> polylines = new List<Teigha.DatabaseServices.Polyline>();

                    // Each polyline becomes one loop, appended with a tolerance of 0.001. The
                    // polylines are only opened for read and stay in the drawing.
                    objectIds.ForEach(objectId =>
                    {
                        var poly = trans.GetObject(objectId, OpenMode.ForRead) as Teigha.DatabaseServices.Polyline;

                        polylines.Add(poly);
                        mPolygon.AppendLoopFromBoundary(poly, false, 0.001);
                    });

                    // When the check fails, the MPolygon has not been added to the database, so
                    // committing leaves the drawing unchanged apart from the error shown.
                    if(!Check(mPolygon, polylines))
                    {
                        ShowError(acadDoc);
                        trans.Commit();
                        return;
                    }

                    BlockTable acadBlk = trans.GetObject(acadDoc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord acadBlkRec = trans.GetObject(acadBlk[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                    acadBlkRec.AppendEntity(mPolygon);
                    trans.AddNewlyCreatedDBObject(mPolygon, true);

                    trans.Commit();
                }
                catch (Exception)
                {
                    // Any exception, whatever its cause, shows the same message about intersecting
                    // or inner rings and rolls back the transaction.
                    ShowError(acadDoc);
                    trans.Abort();
                }
            }
        }

        void ShowError(Document doc)
        {
            System.Windows.Forms.MessageBox.Show(Properties.Resources.IntersectingOrInnerRingsAreNotSupported, "GIPS");
            doc.Editor.WriteMessage(Properties.Resources.IntersectingOrInnerRingsAreNotSupported);
        }


        bool Check(MPolygon mPolygon, List<Teigha.DatabaseServices.Polyline> polylines)
        {
            bool neverValid = false;

            // The MPolygon counts as valid only when the conversion returns a multipolygon; a null
            // result fails the check.
            if (Acad2DotSpatial.ToMultiPolygon(mPolygon) == null)
                neverValid = true;

            return !neverValid;
        }

        bool CheckInside(List<Teigha.DatabaseServices.Polyline> polylines)
        {
            bool inVal = false;
            foreach (Teigha.DatabaseServices.Polyline pl1 in polylines)
            {
                List<Point2d> polyPoints = GeometryHelper.GetVerticesForAcadObject(pl1).ToList();
                polyPoints.Add(polyPoints[0]);
                foreach (Teigha.DatabaseServices.Polyline pl2 in polylines)
                {
                    if (pl1 == pl2)
                        continue;
                    if (GeometryHelper.IsPointInsidePoly(polyPoints, pl2.StartPoint))
                    {
                        inVal = true;
                        break;
                    }
                }
            }

            return inVal;
        }
    }
}
