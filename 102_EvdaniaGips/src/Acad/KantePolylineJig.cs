/*
 * Draws a polyline interactively from a fixed start point to a fixed end point, letting the user
 * pick intermediate points in between. It reuses the base jig's trailing vertex that follows the
 * cursor. RunPolylineJig drags repeatedly and adds a new trailing vertex after each pick. It stops
 * when a pick lands on the end point, on Enter, or on the end keyword. Ending then removes the
 * trailing vertex, drops near-duplicate vertices and makes sure the polyline finishes exactly on
 * the end point.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    public class KantePolylineJig:PolylineJig
    {
        Point2d start;
        Point2d end;

        public KantePolylineJig(Point2d start, Point2d end,Matrix3d ucs):base(ucs)
        {
            // The base constructor has already added the cursor-following vertex, and the start
            // point is inserted in front of it below. The polyline therefore has two vertices
            // before the first prompt, so the base Sampler shows this keyword prompt rather than
            // the start-point prompt.
            this.msgAndKwds = "\n" + Resources.NaechstenPunktAngeben + " " + Resources.oder + " [" + Resources.Endpunkt + "/" + Resources.Zurueck + "]";
            this.kwds = Resources.Endpunkt + " " + Resources.Zurueck;
            this.start = start;
            this.end = end;

            (Entity as Polyline).AddVertexAt(0, start,
                                         0.0, 0.0, 0.0);
        }

        protected override SamplerStatus EvaluatePromptPointResult(ref Point3d tempPoint, PromptPointResult res)
        {
            if (res.Status == PromptStatus.Keyword)
            {
                if (res.StringResult.ToUpper() == Resources.Schliessen.ToUpper())
                    IsClosing = true;

                else if (res.StringResult.ToUpper() == Resources.Zurueck.ToUpper())
                    IsUndoing = true;

                else if (res.StringResult.ToUpper() == Resources.Endpunkt.ToUpper())
                    IsEnding = true;

                return SamplerStatus.OK;
            }

            if (res.Status == PromptStatus.OK)
            {
                // An unchanged point returns NoChange so the jig skips a redraw.
                if (tempPoint == res.Value)
                    return SamplerStatus.NoChange;

                tempPoint = res.Value;
                return SamplerStatus.OK;
            }
            return SamplerStatus.Cancel;
        }

        public Polyline Ending()
        {
            RemoveLastVertex();

            Polyline polyline = Entity as Polyline;
            if (polyline == null) 
                return polyline;
            
            // Walks backward so that removing vertex i leaves the lower, not yet visited indices
            // unchanged. A vertex closer than 0.001 to its predecessor is dropped.
            for (int i = polyline.NumberOfVertices - 1;i>= 1; i--)
            {
                if (polyline.GetPoint2dAt(i).GetDistanceTo(polyline.GetPoint2dAt(i - 1)) < 0.001)
                    polyline.RemoveVertexAt(i);
            }

            Vector2d distance = polyline.EndPoint.Convert2d(_plane).GetVectorTo(end);
            
            // Example: with remaining vertices (0,0) and (5,0) and end (10,0), the distance is 5,
            // so (10,0) is appended. If the last kept point already lies on the end point, nothing
            // is added.
            if (distance.Length > 0.001)
                polyline.AddVertexAt(polyline.NumberOfVertices, end,
                                           0.0, 0.0, 0.0);

            return polyline;
        }

        public static Polyline RunPolylineJig(Point2d start, Point2d end)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;
                
            Database db = doc.Database;
            Editor ed = doc.Editor;

            KantePolylineJig jig = new KantePolylineJig(start, end,ed.CurrentUserCoordinateSystem);

            while (true)
            {
                PromptStatus status = ed.Drag(jig).Status;
                if (status == PromptStatus.Keyword)
                {
                    // Removing the trailing cursor vertex makes the previously picked point the
                    // one that follows the cursor on the next drag.
                    if (jig.IsUndoing)
                        jig.RemoveLastVertex();

                    else if (jig.IsEnding)
                        break;

                    continue;
                }

                // Enter is accepted as a null response and finishes the polyline; Ending discards
                // the trailing cursor vertex.
                if (status == PromptStatus.None)
                    return jig.Ending();

                if (status != PromptStatus.OK)
                {
                    // Escape or a failed prompt disposes the unsaved polyline and yields null.
                    if(jig.Entity!=null)
                        jig.Entity.Dispose();

                    return null;
                }

                    
                // Here the last vertex is the picked point itself. Ending removes it and appends
                // the exact end point, so a pick within 0.001 snaps to the end.
                if (end.GetDistanceTo(jig.EndPoint) < 0.001)
                    return jig.Ending();

                jig.AddDummyVertex();
            }

            // Reached only through the end keyword; the returned polyline is not added to any
            // database here.
            return jig.Ending();

        }
    }
}
