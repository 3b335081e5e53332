/*
 * Represents a structure on the map as a point object that can draw its polygon outline and lines
 * to linked predecessor or successor structures. CreateConnections filters the structure's
 * references, validates both ends with CheckData, builds each line through CreateLine and
 * GetPoint, and records every added line in the extended data.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

using NetTopologySuite.Geometries;

using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public class MapBauwerk : MapPoint
    {
        public MapBauwerk(Drawing zeichnung) : base(zeichnung)
        {
        }

        public MapBauwerk(Drawing zeichnung, short gipsNo, string name, int id, Evdania.Basestructures.EvdaniaColor color) : base(zeichnung, gipsNo, name, id, color)
        {
        }

        public MapBauwerk(Drawing zeichnung, short gipsNo, string name, int id, Entity mainEntity, Transaction trans) : base(zeichnung, gipsNo, name, id, mainEntity, trans)
        {
        }

        /// <summary>
        /// Null when Data is not a BauwerkDO.
        /// </summary>
        protected BauwerkDO Bauwerk => Data as BauwerkDO;

        public void CreateConnections(Transaction trans, BlockTableRecord btr)
        {
            // Keeps only predecessor/successor links whose BauwerkRef is this structure, so every
            // line ends at this structure.
            var conns = Bauwerk.ListRefs.FindAll(ent =>
             {
                 if (ent is BauwerkVorgaengerNachfolgerDO bauwerkVorgNachfolger)
                 {
                     if (bauwerkVorgNachfolger.BauwerkRef == Bauwerk)
                         return true;
                 }
                 return false;
             });

            if (conns?.Count > 0)
            {
                // Extended data slots for connection lines start at 4 and advance only for lines
                // actually added; three drawn lines use slots 4, 5 and 6.
                short idx = 4;
                conns.ForEach(ent =>
                {
                    if (ent is BauwerkVorgaengerNachfolgerDO bauwerkConn)
                    {
                        if (CheckData(bauwerkConn))
                        {
                            // No lines are drawn when the point configuration has no connection
                            // layer.
                            if (!string.IsNullOrEmpty((Konfiguration as GipsPointConfigurationDO).LayerConnection))
                            {
                                Line line = CreateLine(bauwerkConn);
                                if (line != null)
                                {
                                    // The line is appended to the block record before it is
                                    // registered with the transaction, the usual order for new
                                    // database objects.
                                    btr.AppendEntity(line);
                                    line.Linetype = "ByLayer";
                                    trans.AddNewlyCreatedDBObject(line, true);
                                    line.Layer = (Konfiguration as GipsPointConfigurationDO).LayerConnection;
                                    xData.SetZusatz(idx++, line);
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Each end must offer either Geometry or an interior point of Geometry2. A null link or a
        /// failing end rejects the connection.
        /// </summary>
        private bool CheckData(BauwerkVorgaengerNachfolgerDO conn)
        {
            if (conn == null)
            {
                return false;
            }
            if (conn.BauwerkRef?.Geometry == null)
            {
                if (conn.BauwerkRef?.Geometry2?.InteriorPoint == null)
                {
                    return false;
                }
            }
            if (conn.BauwerkVorgaengerNachfolgerRef?.Geometry == null)
            {
                if (conn.BauwerkVorgaengerNachfolgerRef?.Geometry2?.InteriorPoint == null)
                {
                    return false;
                }
            }
            return true;
        }

        private Line CreateLine(BauwerkVorgaengerNachfolgerDO conn)
        {
            Point3d start = GetPoint(conn.BauwerkVorgaengerNachfolgerRef);
            Point3d end = GetPoint(conn.BauwerkRef);
            // The origin counts as no usable position, so a structure lying exactly at (0,0) gets
            // no line.
            if (start == Point3d.Origin || end == Point3d.Origin)
            {
                return null;
            }
            return new Line(start, end);
        }

        private Point3d GetPoint(BauwerkDO bauwerk)
        {
            Point3d _result;

            // Stored X and Y coordinates take precedence. Only when either is missing is the
            // interior point of Geometry2 used, and Z is always 0.
            if (bauwerk.XKoordinate != null && bauwerk.YKoordinate != null)
            {
                _result = new Point3d(bauwerk.XKoordinate.Value, bauwerk.YKoordinate.Value, 0);
            }
            else
            {
                _result = new Point3d(bauwerk.Geometry2.InteriorPoint.X, bauwerk.Geometry2.InteriorPoint.Y, 0);
            }

            return _result;
        }

        /// <summary>
        /// The outline is Geometry2 converted to a polyline, added to btr and the transaction with
        /// a ByLayer linetype.
        /// </summary>
        protected override Entity CreatePolygon(Transaction tr, BlockTableRecord btr)
        {
            bool _clockwiseLine;
            var poly = Evdania.Acad.Acad2DotSpatial.ToPolyline(Bauwerk.Geometry2, out _clockwiseLine);
            btr.AppendEntity(poly);
            poly.Linetype = "ByLayer";
            tr.AddNewlyCreatedDBObject(poly, true);
            return poly;
        }
    }
}
