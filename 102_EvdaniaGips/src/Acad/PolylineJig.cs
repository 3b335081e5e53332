/*
 * Lets the user draw a lightweight polyline in the current UCS through an AutoCAD EntityJig and
 * writes the result to model space. The polyline always ends in a placeholder vertex: each Sampler
 * call acquires a cursor point, and Update moves the placeholder there. RunPolylineJig calls
 * Editor.Drag in a loop, adding a new placeholder after every accepted point, removing the last
 * vertex on the undo keyword, and leaving the loop on the close or end keyword. Afterwards the
 * placeholder is removed, the polyline is optionally closed, and it is appended. JigUtils provides
 * angle helpers measured in the UCS.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    class JigUtils
    {
        /// <summary>
        /// Works like a two-argument arctangent, but for negative x it subtracts π, so results lie
        /// in (-3π/2, π/2]. For example, y=1 and x=-1 give -5π/4 instead of 3π/4, which is the same
        /// direction.
        /// </summary>
        public static double Atan(double y, double x)
        {
            if (x > 0)
                return Math.Atan(y / x);
            if (x < 0)
                return Math.Atan(y / x) - Math.PI;
            if (y > 0)
                return Math.PI / 2.0;
            if (y < 0)
                return -Math.PI / 2.0;
            return 0;    // x=0, y=0.
        }

        public static double ComputeAngle(Point3d startPoint, Point3d endPoint, Vector3d xdir,Matrix3d ucs)
        {
            // Halving the vector scales both components equally and leaves the angle unchanged.
            Vector3d vec = new Vector3d((endPoint.X - startPoint.X) / 2.0,
                                     (endPoint.Y - startPoint.Y) / 2.0, (endPoint.Z - startPoint.Z) / 2.0);

            double dotproduct = vec.DotProduct(xdir);
            Vector3d zeroPt = Vector3d.ZAxis;
            zeroPt = zeroPt.TransformBy(ucs);
            // The UCS Z axis crossed with xdir is the in-plane perpendicular, so the angle is
            // measured from xdir counterclockwise about the UCS normal.
            return Atan(vec.DotProduct(zeroPt.CrossProduct(xdir)), dotproduct);
        }

    }

    public class PolylineJig : EntityJig
    {
        /// <summary>
        /// Last accepted cursor point in world coordinates; Update projects it into the polyline's
        /// plane.
        /// </summary>
        protected Point3d _tempPoint;

        /// <summary>
        /// Plane through the world origin with the UCS normal, used to convert 3D points into the
        /// polyline's 2D vertex coordinates.
        /// </summary>
        protected Plane _plane;

        private Matrix3d _ucs;

        /// <summary>
        /// Prompt text and keyword list shown once the polyline has more than one vertex;
        /// subclasses replace them.
        /// </summary>
        protected string msgAndKwds;
        protected string kwds;

        /// <summary>
        /// Polyline endpoint projected into the plane's 2D coordinates; while jigging this is the
        /// placeholder vertex.
        /// </summary>
        public Point2d EndPoint
        {
            get
            {
                return ((this.Entity as Polyline).EndPoint).Convert2d(_plane);
            }
        }

        public Point2d StartPoint
        {
            get
            {
                return ((this.Entity as Polyline).StartPoint).Convert2d(_plane);
            }
        }

        public PolylineJig(Matrix3d ucs) : base(new Polyline())
        {
            _ucs = ucs;

            //Get the CoordinateSystem defined by the matrix
            CoordinateSystem3d wcs = ucs.CoordinateSystem3d;

            //Create the plane
            Vector3d normal = wcs.Zaxis;
            _plane = new Plane(Point3d.Origin, normal);

            Polyline polyline = this.Entity as Polyline;
            polyline.SetDatabaseDefaults();
            polyline.Normal = normal;

            //Elevation
            Vector3d distance = wcs.Origin.Project(_plane,normal) - wcs.Origin;
            // The elevation comes from the distance between the UCS origin and its projection onto
            // the plane through the world origin. Example: UCS origin (0,0,5) with a Z normal
            // gives (0,0,-5), which is not codirectional, so the elevation is 5.
            polyline.Elevation = distance.IsCodirectionalTo(normal) ? -distance.Length : distance.Length;

            this.msgAndKwds = "\n" + Resources.NaechstenPunktAngeben + " " + Resources.oder + " [" + Resources.Ende + "/" + Resources.Zurueck + "]";
            this.kwds = Resources.Ende + " " + Resources.Zurueck;

            // The first placeholder ensures Update always has a last vertex to move.
            AddDummyVertex();
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jigOpts = new JigPromptPointOptions
                                              ();

            // NullResponseAccepted lets Enter end the prompt with PromptStatus.None. IsUndoing is
            // cleared on each sample so that one undo keyword removes one vertex.
            jigOpts.UserInputControls = (UserInputControls.Accept3dCoordinates
                                           | UserInputControls.NullResponseAccepted
                                           | UserInputControls.NoNegativeResponseAccepted
                                           | UserInputControls.GovernedByOrthoMode);
            IsUndoing = false;

            // A single vertex means only the placeholder exists, so the first prompt asks for the
            // start point without keywords.
            if ((this.Entity as Polyline).NumberOfVertices == 1)
                jigOpts.Message = "\n" + Resources.StartpunktAngeben + ": ";
            else
                jigOpts.SetMessageAndKeywords(msgAndKwds, kwds);

            //Get the endpoint of the polyline
            PromptPointResult res = prompts.AcquirePoint(jigOpts);

            return EvaluatePromptPointResult(ref _tempPoint, res);
        }

        protected virtual SamplerStatus EvaluatePromptPointResult(ref Point3d tempPoint, PromptPointResult res)
        {
            // A keyword only sets a flag; Drag then returns with Keyword status, and
            // RunPolylineJig acts on the flag.
            if (res.Status == PromptStatus.Keyword)
            {
                if (res.StringResult.ToUpper() == Resources.Schliessen.ToUpper())
                    IsClosing = true;

                else if (res.StringResult.ToUpper() == Resources.Zurueck.ToUpper())
                    IsUndoing = true;

                else if (res.StringResult.ToUpper() == Resources.Ende.ToUpper())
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
            // Any other status, such as Escape, cancels the drag.
            return SamplerStatus.Cancel;
        }

        protected override bool Update()
        {
            Polyline polyline = this.Entity as Polyline;
            
            // Wenn der letzte Verteice kein dummy Punkt ist, dann bulge auf 0 setzen
            if (polyline.NumberOfVertices > 1)
            {
                // Resets the bulge of the segment ending at the placeholder so that the
                // rubber-band segment is drawn straight.
                polyline.SetBulgeAt(polyline.NumberOfVertices - 2, 0);
            }

            polyline.SetPointAt(polyline.NumberOfVertices - 1, this._tempPoint.Convert2d(this._plane));

            return true;
        }

        public bool IsUndoing { get; set; }
        public bool IsClosing { get; set; }
        public bool IsEnding { get; set; }

        public void AddDummyVertex()
        {
            Polyline polyline = this.Entity as Polyline;
            // Placeholder at (0,0); the next Update moves it to the cursor.
            polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(0, 0), 0, 0, 0);
        }

        public void RemoveLastVertex()
        {
            Polyline polyline = this.Entity as Polyline;

            // Beim Escape in der Ersten Punkteingabe gibt es keinen zu entfernenden Vertice 
            if (polyline.NumberOfVertices > 0)
            {
                polyline.RemoveVertexAt(polyline.NumberOfVertices - 1);
            }
        }

        public void Close()
        {
            Polyline polyline = this.Entity as Polyline;
            polyline.Closed = true;
        }

        
        /// <summary>
        /// Schreibt die Entity in die aktuelle Database
        /// </summary>
        public ObjectId Append()
        {
            // Locks the active document while model space of the working database is opened for
            // write. The entity is registered with the transaction before the commit, and its
            // ObjectId is returned.
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = HostApplicationServices.WorkingDatabase;

            TransactionManager tm = db.TransactionManager;
            ObjectId lineId;
            using (doc.LockDocument())
            {
                using (Transaction trans = tm.StartTransaction())
                {
                    BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);

                    // Write the new line to the database
                    BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace],
                                                                             OpenMode.ForWrite);
                    btr.AppendEntity(Entity);
                    trans.AddNewlyCreatedDBObject(Entity, true);
                    lineId = Entity.ObjectId;
                    trans.Commit();
                }
            }
            return lineId;
        }

        public static ObjectId RunPolylineJig(bool closed)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;

            Database db = doc.Database;
            Editor ed = doc.Editor;
            // The closed flag selects ClosedPolyJig, otherwise the plain jig; both are built on
            // the current UCS.
            PolylineJig jig = closed ? new ClosedPolyJig(ed.CurrentUserCoordinateSystem) : new PolylineJig(ed.CurrentUserCoordinateSystem);

            while (true)
            {
                PromptStatus status = ed.Drag(jig).Status;
                if (status == PromptStatus.Keyword)
                {
                    // Undo removes the placeholder, so the last picked point follows the cursor
                    // again on the next drag.
                    if (jig.IsUndoing)
                        jig.RemoveLastVertex();

                    else if (jig.IsClosing || jig.IsEnding)
                        break;

                    continue;
                }

                // Every other status, including None from Enter, disposes the unsaved polyline and
                // returns ObjectId.Null.
                if (status != PromptStatus.OK)
                {
                    jig.Entity.Dispose();
                    return ObjectId.Null;
                }

                jig.AddDummyVertex();
            }
            // Removes the placeholder before closing and appending, so only picked points remain.
            jig.RemoveLastVertex();
            if (jig.IsClosing)
                jig.Close();
            return jig.Append();
        }
    }
}
