/*
 * Reprojects the drawing's supported entities from one coordinate system to another, layer by
 * layer. ReprojectEntities stores a point-transforming delegate and a fresh per-layer error table
 * in static fields, then walks the entities of every layer. Each entity is rewritten in its own
 * locked transaction and sent by type to a routine that replaces its coordinates through
 * ReprojectPoint2d or ReprojectPoint3d. Failures and unsupported types only raise their layer's
 * count, and those counts decide the final message. The public per-type routines rely on reproj
 * having been set by an earlier ReprojectEntities call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.Gis.Base;
using Evdania.IO.Logger;
using Teigha.Colors;
using Teigha.Geometry;
using Bricscad.ApplicationServices;
using Teigha.DatabaseServices;
using DotSpatial.Projections;
using Teigha.Runtime;

namespace Evdania.Gips
{
    public class GipsEntityReprojection
    {
        /// <summary>
        /// Shared by every per-type routine through ReprojectPoint2d/3d; it stays null until
        /// ReprojectEntities assigns it, so invoking those routines before that throws a
        /// NullReferenceException.
        /// </summary>
        private static Action<double[]> reproj;
        /// <summary>
        /// Maps a layer name to the number of entities on that layer that failed or had no
        /// supported type; it is recreated at the start of each run, so counts never carry over
        /// between runs.
        /// </summary>
        private static Dictionary<string, int> _errors;

        internal static void ReprojectEntities(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt)
        {
            _errors = new Dictionary<string, int>();

            // The closure captures both projections and the datum transform, and the helper
            // transforms the two-element array in place; ReprojectPoint2d/3d read the result back
            // from that same array.
            reproj = delegate (double[] xy)
            {
                ReprojectGeometryHelper.ReprojectPoints(xy, pSource, pTarget, dt);
            };



            // Layers are independent: an exception on one entity is counted in
            // ReprojectEntitiesOnLayer and the walk continues with the next entity and layer.
            foreach (string layerName in LayerManager.GetLayers(true))
            {
                ReprojectEntitiesOnLayer(layerName);
            }

            // An empty table means every visited entity was converted. Otherwise the user sees
            // only a generic report message, while one line per failing layer with its count goes
            // to the log.
            if (_errors.Count == 0)
                System.Windows.MessageBox.Show(Properties.Resources.GipsKoordTransErfolgreich);
            else
            {
                var errorMessage = new StringBuilder();
                errorMessage.AppendLine(Properties.Resources.GipsKoordTransMitFehlern);
                foreach (var error in _errors)
                {
                    errorMessage.AppendLine(string.Format(Properties.Resources.GipsKoordTransLayerFehler, error.Key, error.Value));
                }

                System.Windows.MessageBox.Show(Properties.Resources.GipsKoordTransFehlerProblembericht);
                Logger.Log.Message(errorMessage.ToString());
            }

            // Redraw and zoom run in both outcomes, so the view shows the new coordinates.
            GipsManager.Manager.RedrawAll();
            GipsManager.Manager.ZoomNet();
        }


        private static void ReprojectEntitiesOnLayer(string layerName)
        {
            // A thrown exception, already rolled back in ReprojectEntity, adds one to this layer's
            // count; for example, two failing entities on layer A leave _errors["A"] = 2.
            foreach (var oid in LayerManager.GetAllEntitiesFromLayer(layerName))
            {
                try
                {
                    ReprojectEntity(oid);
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
            // Each entity gets its own document lock and transaction, so a failing entity is
            // rolled back alone while earlier entities keep their committed coordinates.
            Document doc = Application.DocumentManager.MdiActiveDocument;
            TransactionManager transMgr = doc.Database.TransactionManager;
            using (doc.LockDocument())
            using (Transaction transaction = transMgr.StartTransaction())
            {
                // Opened for write because the type routines assign positions directly; a
                // non-Entity object is committed unchanged.
                DBObject ent = transaction.GetObject(entityOid, OpenMode.ForWrite);
                Entity entity = ent as Entity;
                try
                {
                    if (entity != null)
                    {
                        ReprojectEntityInternal(entity, transaction);
                    }
                    transaction.Commit();
                }
                catch
                {
                    // Commits only on success, so properties set before an exception are rolled
                    // back; the exception then reaches the per-layer counter.
                    transaction.Abort();
                    throw;
                }
            }
        }

        /// <summary>
        /// Casts to each supported type and runs the branch of the first one that matches, in the
        /// order listed; there is no branch for any other type.
        /// </summary>
        private static void ReprojectEntityInternal(Entity entity, Transaction trans)
        {
            var point = entity as DBPoint;
            var osText = entity as DBText;
            var mtext = entity as MText;
            var line = entity as Line;
            var polyline = entity as Polyline;
            var polyline2 = entity as Polyline2d;
            var polyline3 = entity as Polyline3d;
            var solid = entity as Solid;

            if (point != null)
            {
                ReprojectDBPoint(point);

            }
            else if (osText != null)
            {
                ReprojectDBText(osText);
            }
            else if (mtext != null)
            {
                ReprojectMText(mtext);
            }
            else if (line != null)
            {
                ReprojectLine(line);
            }
            else if (polyline != null)
            {
                ReprojectPolyline(polyline);
            }
            else if (polyline2 != null)
            {
                ReprojectPolyline2d(polyline2, trans);
            }
            else if (polyline3 != null)
            {
                ReprojectPolyline3d(polyline3, trans);
            }
            else if (solid != null)
            {
                ReprojectSolid(solid);
            }
            else
            {
                // Unsupported types throw nothing, so the transaction still commits with the
                // entity unchanged, but the entity's own layer is counted as a failure.
                var layer = entity.Layer;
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

        public static void ReprojectDBPoint(DBPoint p)
        {
            p.Position = ReprojectPoint3d(p.Position);
        }

        public static void ReprojectDBText(DBText t)
        {
            // Position is always moved, but AlignmentPoint only when it is not the origin; a point
            // at the origin is treated as unset and left as is.
            t.Position = ReprojectPoint3d(t.Position);
            if (t.AlignmentPoint != Point3d.Origin)
                t.AlignmentPoint = ReprojectPoint3d(t.AlignmentPoint);

        }

        public static void ReprojectMText(MText mt)
        {
            mt.Location = ReprojectPoint3d(mt.Location);
        }

        public static void ReprojectLine(Line l)
        {
            l.StartPoint = ReprojectPoint3d(l.StartPoint);
            l.EndPoint = ReprojectPoint3d(l.EndPoint);
        }

        public static void ReprojectSolid(Solid s)
        {
            // Each of the four corner points, indices 0 to 3, is transformed separately.
            s.SetPointAt(0, ReprojectPoint3d(s.GetPointAt(0)));
            s.SetPointAt(1, ReprojectPoint3d(s.GetPointAt(1)));
            s.SetPointAt(2, ReprojectPoint3d(s.GetPointAt(2)));
            s.SetPointAt(3, ReprojectPoint3d(s.GetPointAt(3)));
        }


        /// <summary>
        /// Lightweight polylines store 2D vertices, so ReprojectPoint2d is used and the elevation
        /// is not touched.
        /// </summary>
        public static void ReprojectPolyline(Polyline p)
        {
            for (int i = 0; i < p.NumberOfVertices; i++)
            {
                p.SetPointAt(i, ReprojectPoint2d(p.GetPoint2dAt(i)));
            }
        }

        public static void ReprojectPolyline2d(Polyline2d p, Transaction trans)
        {
            // Old-style polyline vertices are separate database objects, so each one is opened for
            // write through the caller's transaction and moved individually.
            foreach (ObjectId vertexId in p)
            {
                Vertex2d vertex = (Vertex2d)trans.GetObject(vertexId, OpenMode.ForWrite);
                vertex.Position = ReprojectPoint3d(vertex.Position);
            }
        }

        public static void ReprojectPolyline3d(Polyline3d p, Transaction trans)
        {
            // Same vertex-by-vertex approach as for 2D polylines; each vertex keeps its own Z
            // because ReprojectPoint3d copies it through.
            foreach (ObjectId vertexId in p)
            {
                PolylineVertex3d vertex = (PolylineVertex3d)trans.GetObject(vertexId, OpenMode.ForWrite);
                vertex.Position = ReprojectPoint3d(vertex.Position);
            }
        }

        public static void ReprojectHatch(Hatch h)
        {

        }

        /// <summary>
        /// Only X and Y go through the projection; the array round trip is required because the
        /// delegate works in place.
        /// </summary>
        private static Point2d ReprojectPoint2d(Point2d position)
        {
            double[] xy = new[] { position.X, position.Y };
            reproj(xy);

            return new Point2d(xy[0], xy[1]);
        }

        /// <summary>
        /// Z is copied unchanged, so for example (x, y, 12.5) keeps 12.5 after the X and Y are
        /// transformed.
        /// </summary>
        private static Point3d ReprojectPoint3d(Point3d position)
        {
            double[] xy = new[] { position.X, position.Y };
            reproj(xy);

            return new Point3d(xy[0], xy[1], position.Z);
        }


    }
}
