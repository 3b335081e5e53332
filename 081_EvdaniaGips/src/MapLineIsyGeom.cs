/*
 * Draws an ISY object's stored geometry in AutoCAD in place of the base class's own main entity.
 * CreateMainObject loads the object's geometry data once and then draws its first edge, as an arc
 * when a centre point exists and otherwise through the base class, or else its first polygon as a
 * 3D polyline. The polygon and arc builders also set a label position in _textPosition and a 2D
 * direction vector for the caller. When data is missing or drawing fails, the code falls back to
 * base.CreateMainObject, so HasGeometriedaten is set only when this class itself returned the
 * entity.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips
{
    public class MapLineIsyGeom : MapLine
    {
        /// <summary>
        /// Holds Data cast to the ISY type; CreateMainObject reassigns it on every call.
        /// </summary>
        IsyAbwassertechnischeAnlageDO isyObjekt;
        public MapLineIsyGeom(Drawing zeichnung, Int16 gipsNo, string name, int id, EvdaniaColor color)
            : base(zeichnung, gipsNo, name, id, color)
        {
        }        

        public MapLineIsyGeom(Drawing zeichnung, Int16 gipsNo, string name, int id, Entity mainEntity, Transaction trans)
            : base(zeichnung, gipsNo, name, id, mainEntity, trans)
        {
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~MapLineIsyGeom()
        {
        }
        
        /// <summary>
        /// Does nothing and does not call the base Dispose.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Zeichnet eine Kante, sofern das Objekt für die IsyPrüfung angelegt wurde.
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="btr"></param>
        /// <returns></returns>
        protected override Entity CreateMainObject(Transaction tr, BlockTableRecord btr, out Vector3d vecRichtung)
        {
            Entity Ret = null;
            bool ok = true;
            // The out parameter needs a value before any early return; (1,1,0) is the direction
            // reported whenever null comes back.
            vecRichtung = new Vector3d(1, 1, 0);
            isyObjekt = Data as IsyAbwassertechnischeAnlageDO;
            if (isyObjekt == null)
            {
                return null;
            }
            
            // Geometry is read from the database only while Geometriedaten is null; on later calls
            // the cached data is reused and ok stays true, so ReadDb is not repeated.
            if (isyObjekt.Geometriedaten == null)
            {
                isyObjekt.Geometriedaten = new IsyGeometriedaten();
                ok = isyObjekt.Geometriedaten.ReadDb(isyObjekt.EvdaniaSystem, isyObjekt.Id);
                isyObjekt.SetGeometry();                
            }
            // Drawing needs at least one edge or polygon; a failed read or empty data hands the
            // object to the base implementation.
            ok = ok && (isyObjekt.Geometriedaten.Polygone.Count > 0 || isyObjekt.Geometriedaten.Kanten.Count > 0);
            if (!ok)
            {
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }
            // An edge takes precedence over a polygon, and only the first element of either list
            // is drawn.
            if (isyObjekt.Geometriedaten.Kanten.Count > 0)
            {
                IsyGeomKanteDO isyKante = isyObjekt.Geometriedaten.Kanten[0];
                Ret = CreateKante(tr, btr, isyKante, out vecRichtung);
            }
            else if(isyObjekt.Geometriedaten.Polygone.Count>0)
            {
                IsyGeomPolygonDO isyPolgon = isyObjekt.Geometriedaten.Polygone[0];
                Ret = CreatePolygon(tr, btr, isyPolgon, out vecRichtung);
            }
            if (Ret == null)
            {
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }
            // Reached only when one of this class's builders produced an entity, never on a
            // fallback path.
            isyObjekt.HasGeometriedaten = true;
            return Ret;
        }

        /// <summary>
        /// Erzeugt ein Polygon in Autocad.
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="btr"></param>
        /// <param name="isyPolgon"></param>
        /// <returns></returns>
        private Entity CreatePolygon(Transaction tr, BlockTableRecord btr, IsyGeomPolygonDO isyPolgon, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);
            Polyline3d poly = new Polyline3d();
            if (isyPolgon.CheckPunkte())
            {
                try
                {
                    double langste=0;
                    int iAnfang=1;
                    // The polyline is added to the block table record and the transaction before
                    // any vertex, because AutoCAD requires a Polyline3d to be in the database
                    // before AppendVertex.
                    btr.AppendEntity(poly);
                    tr.AddNewlyCreatedDBObject(poly, true);
                    for (int i = 0; i < isyPolgon.Punkte.Count; i++)
                    {
                        IsyGeomPunktDO punkt = isyPolgon.Punkte[i];
                        // A point without easting or northing aborts the polygon: the already
                        // added polyline is erased and null is returned, so CreateMainObject falls
                        // back to the base class. A missing height becomes 0.
                        if (punkt.Rechtswert != null && punkt.Hochwert != null)
                        {
                            double hoehe = punkt.Punkthoehe ?? 0;
                            PolylineVertex3d vert = new PolylineVertex3d(new Point3d(punkt.Rechtswert.Value, punkt.Hochwert.Value, hoehe));
                            poly.AppendVertex(vert);
                            tr.AddNewlyCreatedDBObject(vert, true);
                            vert.Dispose();
                            // Finds the longest 2D segment, with iAnfang as the index of its end
                            // point; starting at 1 means the first segment is used when no
                            // distance exceeds 0.
                            if (i > 0)
                            {
                                double? dist = punkt.Abstand2d(isyPolgon.Punkte[i - 1]);
                                if (dist != null && dist > langste)
                                {
                                    langste = dist.Value;
                                    iAnfang = i;
                                }
                            }
                        }
                        else
                        {
                            poly.Erase();
                            poly.Dispose();
                            return null;
                        }
                    }
                    // Example: points (0,0), (3,0), (3,10) give segment lengths 3 and 10, so
                    // iAnfang is 2, the label sits at (3,5) and the direction is (0,10).
                    double[] p0= isyPolgon.Punkte[iAnfang].Position;
                    double[] p1= isyPolgon.Punkte[iAnfang-1].Position;
                    _textPosition = isyPolgon.Punkte[iAnfang].Mitte(isyPolgon.Punkte[iAnfang - 1]).Position;
                    Vector3d v0 = new Vector3d(p0[0], p0[1], p0[2]);
                    Vector3d v1 = new Vector3d(p1[0], p1[1], p1[2]);
                    Vector3d diff = new Vector3d(v0.X-v1.X,v0.Y-v1.Y,0);
                    vecRichtung = new Vector3d(diff.X, diff.Y, 0);
                    return poly;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Erzeugt in AutoCad einen Bogen oder zeichnet die Strecke, wenn keine Mittelpunkt angegben ist. 
        /// </summary>
        /// <param name="tr"></param>
        /// <param name="btr"></param>
        /// <param name="isyKante"></param>
        /// <returns></returns>
        private Entity CreateKante(Transaction tr, BlockTableRecord btr, IsyGeomKanteDO isyKante,out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);
            // SetStartEnde also fills the inherited Start and Ende; if either endpoint lacks
            // coordinates, null is returned and the caller falls back to the base class.
            if (!SetStartEnde(isyKante.Start,isyKante.Ende))
            {
                return null;
            }
            if (isyKante.Mitte != null)
            {
                return CreateArc(tr, btr, isyKante,out vecRichtung);
            }
            else
            {
                // Without a centre point the base class draws the edge, with Start and Ende
                // already set to this edge's endpoints.
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }
        }

        /// <summary>
        /// Both points need easting and northing; a missing height becomes 0. On false, Start and
        /// Ende keep their previous values.
        /// </summary>
        private bool SetStartEnde(IsyGeomPunktDO p1, IsyGeomPunktDO p2)
        {
            
            if (p1 == null || p2 == null)
            {
                return false;
            }
            if (p1.Rechtswert != null && p1.Hochwert != null)
            {
                if (p2.Rechtswert != null && p2.Hochwert != null)
                {
                    if (p1.Punkthoehe != null)
                    {
                        Start = new double[] { p1.Rechtswert.Value, p1.Hochwert.Value, p1.Punkthoehe.Value };
                    }
                    else
                    {
                        Start = new double[] { p1.Rechtswert.Value, p1.Hochwert.Value, 0 };
                    }
                    if (p2.Punkthoehe != null)
                    {
                        Ende = new double[] { p2.Rechtswert.Value, p2.Hochwert.Value, p2.Punkthoehe.Value };
                    }
                    else
                    {
                        Ende = new double[] { p2.Rechtswert.Value, p2.Hochwert.Value, 0 };
                    }
                    return true;
                }
            }
            return false;
        }

        private Entity CreateArc(Transaction tr, BlockTableRecord btr, IsyGeomKanteDO isyKante,out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);
            if (isyKante.Mitte == null || isyKante.Start==null || isyKante.Ende==null)
            {
                return null;
            }
            if (isyKante.Mitte.Rechtswert == null || isyKante.Mitte.Hochwert == null)
            {
                return null;
            }
            Arc bogen = new Arc();
            Point3d ptStart = new Point3d(isyKante.Start.Position);
            Point3d ptEnde = new Point3d(isyKante.Ende.Position);
            Point3d ptCenter = new Point3d(isyKante.Mitte.Position);
            // If getArc fails, the arc was never appended, so it is only disposed and the base
            // class draws the edge instead.
            if (!getArc(bogen, ptStart, ptEnde, ref ptCenter))
            {
                bogen.Dispose();
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }
            btr.AppendEntity(bogen);
            tr.AddNewlyCreatedDBObject(bogen, true);

            // Both angles are measured from bogen.StartPoint while getArc's StartAngle of 0 is
            // still in effect, so both must be computed before StartAngle is assigned. winkel is
            // the angle of the given start point and winkelEnde that of the end point around the
            // normal. The arc then runs from the end point to the start point. With normal
            // (0,0,1), centre (0,0), start (1,0) and end (0,1): winkel is 0, winkelEnde is π/2,
            // and the arc sweeps 3π/2.
            Vector3d vecStart = ptCenter.GetAsVector()-ptStart.GetAsVector();
            Vector3d vecEnde = ptCenter.GetAsVector()-ptEnde.GetAsVector();
            Vector3d winkel1 = bogen.StartPoint.GetAsVector()-ptCenter.GetAsVector(); 
            double winkel = winkel1.GetAngleTo(vecStart * -1, bogen.Normal);
            Vector3d winkel2 = bogen.StartPoint.GetAsVector() - ptCenter.GetAsVector();
            double winkelEnde = winkel2.GetAngleTo(vecEnde * -1, bogen.Normal);
            bogen.StartAngle = winkelEnde;
            bogen.EndAngle = winkel;
            
            // Label position uses half the true arc length.
            double dist = bogen.GetDistanceAtParameter(bogen.EndParam);
            _textPosition = bogen.GetPointAtDist(dist/2).ToArray();
            // The direction is the start-to-end chord flattened to 2D, not the arc's tangent.
            Vector3d diff = (ptEnde.GetAsVector() - ptStart.GetAsVector());
            vecRichtung = new Vector3d(diff.X, diff.Y, 0);
            return bogen;
        }

        /// <summary>
        /// Sets up a full circle in the plane of the three points, with the radius taken from the
        /// start point only. CreateArc overwrites the angles afterwards. Any exception, including
        /// one from the Plane constructor, yields false.
        /// </summary>
        protected bool getArc(Arc arc, Point3d ptStart, Point3d ptEnde, ref Point3d ptCenter)
        {
            try
            {
                Plane p = new Plane(ptStart, ptEnde, ptCenter);
                arc.Normal = p.Normal;
                arc.Center = ptCenter;
                double dRadius = (ptStart.GetAsVector() - ptCenter.GetAsVector()).Length;
                arc.Radius = dRadius;
                arc.StartAngle = 0;
                arc.EndAngle = 2 * Math.PI;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public override bool Update()
        {
            return false;
        }
    }
}
