/*
 * Draws a point object's footprint as an AutoCAD polyline when its data is an IsyBauwerkDO that
 * has polygon geometry. CreatePolygon splits the stored multipolygon into polygons without holes
 * and converts the first one. It then registers the polyline in the given block table record and
 * transaction. Update always reports false.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.IO;
using NetTopologySuite.Operation.Buffer;
using System;
using System.Linq;

namespace Evdania.Gips
{
    public class MapPointIsyGeom : MapPoint
    {
        #region Constructor / Destructor
        public MapPointIsyGeom(Drawing zeichnung) : base(zeichnung)
        {
        }

        public MapPointIsyGeom(Drawing zeichnung,
                               short gipsNo,
                               string name,
                               int id,
                               EvdaniaColor color) :
            base(zeichnung, gipsNo, name, id, color)
        {
        }

        public MapPointIsyGeom(Drawing zeichnung,
                               short gipsNo,
                               string name,
                               int id,
                               Entity mainEntity,
                               Transaction trans) :
            base(zeichnung, gipsNo, name, id, mainEntity, trans)
        {
        }

        ~MapPointIsyGeom()
        {

        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns null without touching the drawing when the data is not an IsyBauwerkDO, has no
        /// Geometry2 entries, or the split yields no polygon.
        /// </summary>
        protected override Entity CreatePolygon(Transaction tr, BlockTableRecord btr)
        {
            Polyline polyline = null;
            try
            {
                var bauwerk = Data as IsyBauwerkDO;
                if (bauwerk == null)
                {
                    return null;
                }

                if (bauwerk.Geometry2 == null || bauwerk.Geometry2.Count == 0)
                {
                    return null;
                }
                var flashes = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(bauwerk.Geometry2);
                if (flashes.Count == 0)
                {
                    return null;
                }
                /* kann nur 1 geben */
                var polygon = flashes[0];
                var drawn = false;
                // Only flashes[0] is converted; any further polygons from the split are not drawn.
                polyline = Acad2DotSpatial.ToPolyline(polygon, out drawn);

                // The polyline is closed only when the exterior ring's first and last coordinates
                // are equal; an open ring gives an open polyline.
                polyline.Closed = polygon.ExteriorRing.Coordinates.First().Equals(polygon.ExteriorRing.Coordinates.Last());
                btr.AppendEntity(polyline);
                tr.AddNewlyCreatedDBObject(polyline, true);
                // Set after appending, so the entity takes its linetype from its layer.
                polyline.Linetype = "ByLayer";
            }
            catch (Exception ex)
            {
                // On failure the polyline is handed to the transaction with add set to false
                // inside its own try, so a second error is swallowed. The data type, and the name
                // for EvdaniaObjektDO data, are logged, and whatever polyline reference exists is
                // still returned.
                try
                {
                    tr.AddNewlyCreatedDBObject(polyline, false);
                }
                catch (Exception)
                {

                }
                Logger.Log.Message(String.Format("Error creating Polyline. {0} {1}", this.Data.GetType(), Data is EvdaniaObjektDO ? Name : ""));
                Logger.Log.Message(ex);
            }
            return polyline;
        }

        public override bool Update()
        {
            // Always false; this subclass does no update of its own.
            return false;
        }
        #endregion
    }
}
