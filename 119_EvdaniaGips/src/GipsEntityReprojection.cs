using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using DotSpatial.Data;
using DotSpatial.Projections;

using Evdania.Gips.Properties;
using Evdania.Gis.Base;
using Evdania.IO;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips
{
    /// <summary>
    /// Encapsulates entity reprojection implementation.
    /// </summary>
    public class GipsEntityReprojection
    {
        /// <summary>
        /// Shared per-run state: ReprojectEntities replaces both fields on every call, so two
        /// overlapping runs would overwrite each other's transform and error counts.
        /// </summary>
        private static Action<double[]> reproj;
        private static Dictionary<string, int> _errors;

        /// <summary>
        /// Reprojects all AutoCAD entities in the GIPS project from system one to system two.
        /// </summary>
        /// <param name="pSource">A <see cref="ProjectionInfo"/> instance specifying the source reference coordinate system.</param>
        /// <param name="pTarget">A <see cref="ProjectionInfo"/> instance specifying the target reference coordinate system.</param>
        /// <param name="dt">A <see cref="DatumTransform"/> instance specifying the datum transformation to be used during reprojection.</param>
        static internal void ReprojectEntities(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt)
        {
            _errors = new Dictionary<string, int>();
            // Captures the source, target and datum transform once, so the point helpers below
            // take only coordinates.
            reproj = xy => ReprojectGeometryHelper.ReprojectPoints(xy, pSource, pTarget, dt);

            // Each entity is handled in its own transaction, so a failure on one entity leaves
            // earlier entities already reprojected and committed.
            foreach (string layer1 in LayerManager.GetLayers(true))
            {
                ReprojectEntitiesOnLayer(layer1);
            }

            if (_errors.Count == 0)
            {
                MessageBox.Show(Resources.GipsKoordTransErfolgreich);
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Resources.GipsKoordTransMitFehlern);

                foreach (KeyValuePair<string, int> pair in _errors)
                {
                    sb.AppendLine(String.Format(Resources.GipsKoordTransLayerFehler, pair.Key, pair.Value));
                }

                // Only a generic notice is shown to the user; the per-layer counts built above go
                // to the log only.
                MessageBox.Show(Resources.GipsKoordTransFehlerProblembericht);
                Logger.Log.Message(sb.ToString());
            }

            // Redraw and zoom run on both the success and failure paths, because entities may have
            // moved either way.
            GipsManager.Manager.RedrawAll();
            GipsManager.Manager.ZoomNet();
        }

        private static void ReprojectEntitiesOnLayer(string layerName)
        {
            // NOTE: Little efficiency issue: The entity is fetched by OID almost immediately after having been called for
            // all entities of the same layer. However, this way the logic is cleaner.

            foreach (ObjectId entityOid in LayerManager.GetAllEntitiesFromLayer(layerName))
            {
                // Any exception from one entity is counted against its layer and the loop
                // continues, so one bad entity does not stop the rest of the layer.
                try
                {
                    ReprojectEntity(entityOid);
                }
                catch (Exception)
                {
                    if (_errors.ContainsKey(layerName))
                    {
                        _errors[layerName]++;
                    }
                    else
                    {
                        _errors.Add(layerName, 1);
                    }
                }
            }
        }

        private static void ReprojectEntity(ObjectId entityOid)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager trMgr = doc.Database.TransactionManager;

            using (doc.LockDocument())
            using (Transaction trans = trMgr.StartTransaction())
            {
                // An object that is not an Entity yields null and is skipped without being counted
                // as an error.
                Entity ent = trans.GetObject(entityOid, OpenMode.ForWrite) as Entity;
                try
                {
                    if (ent != null)
                    {
                        ReprojectEntityInternal(ent, trans);
                    }
                    trans.Commit();
                }
                catch
                {
                    // The commit only runs on success, so edits made before an exception are
                    // rolled back and the entity keeps its original coordinates.
                    trans.Abort();
                    throw;
                }
            }
        }

        private static void ReprojectEntityInternal(Entity entity, Transaction trans)
        {
            if (entity is DBPoint)
            {
                ReprojectDBPoint((DBPoint)entity);
            }
            else if (entity is DBText)
            {
                ReprojectDBText((DBText)entity);
            }
            else if (entity is MText)
            {
                ReprojectMText((MText)entity);
            }
            else if (entity is Line)
            {
                ReprojectLine((Line)entity);
            }
            else if (entity is Polyline)
            {
                ReprojectPolyline((Polyline)entity);
            }
            else if (entity is Polyline2d)
            {
                ReprojectPolyline2d((Polyline2d)entity, trans);
            }
            else if (entity is Polyline3d)
            {
                ReprojectPolyline3d((Polyline3d)entity, trans);
            }
            else if (entity is Solid)
            {
                ReprojectSolid((Solid)entity);
            }
            else
            {
                // Entity types not listed above are left unchanged but are counted as errors on
                // their layer, so they show up in the failure report.
                string layer = entity.Layer;
                if (_errors.ContainsKey(layer))
                {
                    _errors[layer]++;
                }
                else
                {
                    _errors.Add(layer, 1);
                }
            }
        }

        /// <summary>
        /// Reprojects the specified AutoCAD point entity.
        /// </summary>
        /// <param name="p">A <see cref="DBPoint"/> instance to be reprojected.</param>
        public static void ReprojectDBPoint(DBPoint p)
        {
            p.Position = ReprojectPoint3d(p.Position);
        }

        /// <summary>
        /// Reprojects the specified AutoCAD database text entity.
        /// </summary>
        /// <param name="t">A <see cref="DBText"/> instance to be reprojected.</param>
        public static void ReprojectDBText(DBText t)
        {
            t.Position = ReprojectPoint3d(t.Position);

            // An alignment point exactly at the origin is treated as unset and left alone, so
            // reprojection does not move it away from the origin.
            if (t.AlignmentPoint != Point3d.Origin)
            {
                t.AlignmentPoint = ReprojectPoint3d(t.AlignmentPoint);
            }
        }

        /// <summary>
        /// Reprojects the specified AutoCAD multiline text entity.
        /// </summary>
        /// <param name="mt">A <see cref="MText"/> instance to be reprojected.</param>
        public static void ReprojectMText(MText mt)
        {
            mt.Location = ReprojectPoint3d(mt.Location);
        }

        /// <summary>
        /// Reprojects the specified AutoCAD two-dimensional line entity.
        /// </summary>
        /// <param name="l">A <see cref="Line"/> instance to be reprojected.</param>
        public static void ReprojectLine(Line l)
        {
            l.StartPoint = ReprojectPoint3d(l.StartPoint);
            l.EndPoint = ReprojectPoint3d(l.EndPoint);
        }

        /// <summary>
        /// Reprojects the specified AutoCAD solid entity.
        /// </summary>
        /// <param name="s">A <see cref="Solid"/> instance to be reprojected.</param>
        public static void ReprojectSolid(Solid s)
        {
            // A Solid always has four corner points, indexed 0 to 3.
            s.SetPointAt(0, ReprojectPoint3d(s.GetPointAt(0)));
            s.SetPointAt(1, ReprojectPoint3d(s.GetPointAt(1)));
            s.SetPointAt(2, ReprojectPoint3d(s.GetPointAt(2)));
            s.SetPointAt(3, ReprojectPoint3d(s.GetPointAt(3)));
        }

        /// <summary>
        /// Reprojects the specified AutoCAD lightweight polyline entity.
        /// </summary>
        /// <param name="p">A <see cref="Polyline"/> instance to be reprojected.</param>
        public static void ReprojectPolyline(Polyline p)
        {
            for (int i = 0; i < p.NumberOfVertices; i++)
            {
                // Only X and Y are reprojected here. Bulges and widths on each vertex are left as
                // they were.
                p.SetPointAt(i, ReprojectPoint2d(p.GetPoint2dAt(i)));
            }
        }

        /// <summary>
        /// Reprojects the specified AutoCAD 2D polyline entity.
        /// </summary>
        /// <param name="p">A <see cref="Polyline2d"/> instance to be reprojected.</param>
        /// <param name="trans">A <see cref="Transaction"/> instance encapsulating the OpenClose transaction this entity currently is associated with.</param>
        public static void ReprojectPolyline2d(Polyline2d p, Transaction trans)
        {
            // Iterating the polyline yields vertex ids, and each vertex must be opened for write
            // in the same transaction as its polyline.
            foreach (ObjectId i in p)
            {
                Vertex2d v2d = (Vertex2d)trans.GetObject(i, OpenMode.ForWrite);
                v2d.Position = ReprojectPoint3d(v2d.Position);
            }
        }

        /// <summary>
        /// Reprojects the specified AutoCAD three-dimensional polyline entity.
        /// </summary>
        /// <param name="p">A <see cref="Polyline3d"/> instance to be reprojected.</param>
        /// <param name="trans">A <see cref="Transaction"/> instance encapsulating the OpenClose transaction this entity currently is associated with.</param>
        public static void ReprojectPolyline3d(Polyline3d p, Transaction trans)
        {
            foreach (ObjectId i in p)
            {
                PolylineVertex3d v3d = (PolylineVertex3d)trans.GetObject(i, OpenMode.ForWrite);
                v3d.Position = ReprojectPoint3d(v3d.Position);
            }
        }

        /// <summary>
        /// Reprojects the specified AutoCAD hatch entity.
        /// </summary>
        /// <param name="h">A <see cref="Hatch"/> instance to be reprojected.</param>
        public static void ReprojectHatch(Hatch h)
        {
        }

        private static Point2d ReprojectPoint2d(Point2d position)
        {
            double[] xy = new[] { position.X, position.Y };
            reproj(xy);
            return new Point2d(xy[0], xy[1]);
        }

        private static Point3d ReprojectPoint3d(Point3d position)
        {
            // Only X and Y pass through the projection; Z is copied unchanged. The array is
            // transformed in place by reproj.
            double[] xy = new[] { position.X, position.Y };
            reproj(xy);
            return new Point3d(xy[0], xy[1], position.Z);
        }
    }
}
