/*
 * Interactive polyline drawing in the current UCS. PolylineJig keeps a polyline whose last vertex
 * is a placeholder that follows the cursor; it adds a new placeholder after every pick and drops
 * one on undo. Sampler prompts for a point or keyword and records the keyword as IsUndoing,
 * IsClosing or IsEnding, and Update moves the placeholder into the UCS plane. RunPolylineJig
 * repeats Drag until a keyword ends the input, then removes the placeholder, optionally closes the
 * shape and adds it to model space. JigUtils supplies a planar angle helper.
 */
using System;
using System.Linq;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Point2d = Teigha.Geometry.Point2d;

namespace Evdania.Gips.Acad
{
    internal class JigUtils
    {
        /// <summary>
        /// Arctangent of y/x by quadrant. x &gt; 0 gives (-π/2, π/2), x &lt; 0 shifts the result by
        /// -π into (-3π/2, -π/2), and x = 0 gives ±π/2, or 0 at the origin. E.g. y = 1, x = -1
        /// gives -π/4 - π = -5π/4.
        /// </summary>
        public static double Atan(double y, double x)
        {
            if (x > 0) return Math.Atan(y / x);
            else if (x < 0) return Math.Atan(y / x) - Math.PI;
            else if (y > 0) return Math.PI / 2;
            else if (y < 0) return -Math.PI / 2;
            return 0;
        }

        public static double ComputeAngle(Point3d startPoint, Point3d endPoint, Vector3d xdir, Matrix3d ucs)
        {
            // Halving the start-to-end vector does not change its direction. The result is the
            // segment's angle measured from xdir, with the UCS Z axis crossed with xdir as the
            // positive side.
            Vector3d n = new Vector3d((endPoint.X - startPoint.X) / 2, (endPoint.Y - startPoint.Y) / 2,
                (endPoint.Z - startPoint.Z) / 2);
            double x = n.DotProduct(xdir);
            Vector3d zAxis = Vector3d.ZAxis;
            zAxis = zAxis.TransformBy(ucs);
            return Atan(n.DotProduct(zAxis.CrossProduct(xdir)), x);
        }
    }
    public class PolylineJig : EntityJig {
        protected Point3d _tempPoint;

        /// <summary>
        /// Plane through the WCS origin, normal to the UCS Z axis. Convert2d into it gives the 2D
        /// vertex coordinates the polyline stores.
        /// </summary>
        protected Plane _plane;

        private Matrix3d _ucs;

        protected string msgAndKwds;

        protected string kwds;

        public Point2d EndPoint => ((Curve)base.Entity as Polyline).EndPoint.Convert2d(_plane);

        public Point2d StartPoint => ((Curve)base.Entity as Polyline).StartPoint.Convert2d(_plane);

        public bool IsUndoing { get; set; }

        public bool IsClosing { get; set; }

        public bool IsEnding { get; set; }

        public PolylineJig(Matrix3d ucs)
            : base(new Polyline()) {
            _ucs = ucs;
            CoordinateSystem3d coordinateSystem3d = ucs.CoordinateSystem3d;
            Vector3d zaxis = coordinateSystem3d.Zaxis;
            _plane = new Plane(Point3d.Origin, zaxis);
            var polyline = base.Entity as Polyline;
            polyline.SetDatabaseDefaults();
            polyline.Normal = zaxis;
            // The elevation is the signed distance of the UCS origin along the normal. For
            // example, UCS origin (0,0,5) with Z (0,0,1) projects to the WCS origin; the vector
            // (0,0,-5) points against Z, so the elevation is 5.
            Vector3d vector3d = coordinateSystem3d.Origin.Project(_plane, zaxis) - coordinateSystem3d.Origin;
            polyline.Elevation = vector3d.IsCodirectionalTo(zaxis) ? (0.0 - vector3d.Length) : vector3d.Length;
            msgAndKwds = "\n" + Properties.Resources.NaechstenPunktAngeben + " " + Properties.Resources.oder + " [" + Properties.Resources.Ende + "/" + Properties.Resources.Zurueck + "]";
            kwds = Properties.Resources.Ende + " " + Properties.Resources.Zurueck;
            // This first placeholder is the only vertex, which makes Sampler ask for a start
            // point.
            AddDummyVertex();
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jigPromptPointOptions = new JigPromptPointOptions();
            // Accepting a null response lets Enter end Drag with status None instead of a point.
            jigPromptPointOptions.UserInputControls = UserInputControls.Accept3dCoordinates | UserInputControls.NullResponseAccepted | UserInputControls.NoNegativeResponseAccepted | UserInputControls.GovernedByOrthoMode;
            JigPromptPointOptions jigPromptPointOptions2 = jigPromptPointOptions;
            // Cleared on each sample so that one Zurueck keyword removes only one vertex.
            IsUndoing = false;
            if ((Entity as Polyline).NumberOfVertices == 1)
            {
                jigPromptPointOptions2.Message = "\n" + Properties.Resources.StartpunktAngeben + ": ";
            }
            else
            {
                jigPromptPointOptions2.SetMessageAndKeywords(msgAndKwds, kwds);
            }
            PromptPointResult res = prompts.AcquirePoint(jigPromptPointOptions2);
            return EvaluatePromptPointResult(ref _tempPoint, res);
        }

        protected virtual SamplerStatus EvaluatePromptPointResult(ref Point3d tempPoint, PromptPointResult res)
        {
            if (res.Status == PromptStatus.Keyword)
            {
                if (res.StringResult.ToUpper() == Properties.Resources.Schliessen.ToUpper())
                {
                    IsClosing = true;
                }
                else if (res.StringResult.ToUpper() == Properties.Resources.Zurueck.ToUpper())
                {
                    IsUndoing = true;
                }
                else if (res.StringResult.ToUpper() == Properties.Resources.Ende.ToUpper())
                {
                    IsEnding = true;
                }
                return SamplerStatus.OK;
            }
            if (res.Status == PromptStatus.OK)
            {
                // An unchanged point returns NoChange, so Update and the redraw are skipped.
                if (tempPoint == res.Value)
                {
                    return SamplerStatus.NoChange;
                }
                tempPoint = res.Value;
                return SamplerStatus.OK;
            }
            return SamplerStatus.Cancel;
        }

        protected override bool Update()
        {
            var polyline = base.Entity as Polyline;
            if (polyline.NumberOfVertices > 1)
            {
                // Forces the segment leading into the moving vertex to be straight.
                polyline.SetBulgeAt(polyline.NumberOfVertices - 2, 0);
            }
            polyline.SetPointAt(polyline.NumberOfVertices - 1, _tempPoint.Convert2d(_plane));
            return true;
        }

        public void AddDummyVertex()
        {
            var polyline = base.Entity as Polyline;
            // The (0,0) position is only a placeholder; the next Update moves it to the sampled
            // point.
            polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(0, 0), 0, 0, 0);
        }

        public void RemoveLastVertex()
        {
            var polyline = base.Entity as Polyline;
            if (polyline.NumberOfVertices > 0)
            {
                ((Polyline)polyline).RemoveVertexAt(polyline.NumberOfVertices - 1);
            }
        }

        public void Close()
        {
            ((Polyline)base.Entity as Polyline).Closed = true;
        }

        public ObjectId Append()
        {
            var mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            // Writing happens under a document lock in one transaction. After Commit the working
            // database owns the entity, so callers must not dispose it.
            var workingDatabase = HostApplicationServices.WorkingDatabase;
            var transactionManager = workingDatabase.TransactionManager;
            ObjectId objectId;
            using (mdiActiveDocument.LockDocument())
            {
                using (Transaction transaction = transactionManager.StartTransaction())
                {
                    BlockTable blockTable = transaction.GetObject(workingDatabase.BlockTableId, OpenMode.ForRead) as BlockTable;
                    var blockTableRecord = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    blockTableRecord.AppendEntity(base.Entity);
                    transaction.AddNewlyCreatedDBObject(base.Entity, true);
                    objectId = base.Entity.ObjectId;
                    transaction.Commit();
                }
            }
            return objectId;
        }

        public static ObjectId RunPolylineJig(bool closed)
        {
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Database database = mdiActiveDocument.Database;
            Editor editor = mdiActiveDocument.Editor;
            PolylineJig tempClassName = closed ? new ClosedPolyJig(editor.CurrentUserCoordinateSystem) :
                new PolylineJig(editor.CurrentUserCoordinateSystem);
            while (true)
            {
                PromptStatus status = editor.Drag(tempClassName).Status;
                // Enter and Escape both reach the cancel branch below. Only the close or end
                // keyword leads to a stored polyline.
                if (status == PromptStatus.Keyword)
                {
                    // Undo removes the current placeholder, so the last picked vertex follows the
                    // cursor again on the next Drag.
                    if (tempClassName.IsUndoing)
                    {
                        tempClassName.RemoveLastVertex();
                        continue;
                    }
                    if (tempClassName.IsClosing || tempClassName.IsEnding)
                    {
                        break;
                    }
                    continue;
                }
                if (status != PromptStatus.OK)
                {
                    tempClassName.Entity.Dispose();
                    return ObjectId.Null;
                }
                // The picked point becomes fixed, and a new placeholder follows the cursor.
                tempClassName.AddDummyVertex();
            }
            // Drops the placeholder still following the cursor before closing and storing.
            tempClassName.RemoveLastVertex();
            if (tempClassName.IsClosing)
            {
                tempClassName.Close();
            }
            return tempClassName.Append();
        }
    }
}
