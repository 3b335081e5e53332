/*
 * A MapLine variant that draws an Isy sewer object from its stored geometry when such data exist.
 * On first use CreateMainObject reads the geometry from the database, then builds from the first
 * edge if there is one, otherwise from the first polygon. A polygon becomes a 3D polyline and an
 * edge with a middle point becomes an arc. An edge without a middle point sets Start and Ende and
 * then uses MapLine's own builder, which is also the fallback for missing or unusable data. The
 * builders also return a direction vector and, for polygons and arcs, set _textPosition for the
 * label.
 */
using System;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Gips;
using Evdania.Gips.Acad;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Colors;
using Teigha.Runtime;
using Evdania.Extran.Data.DataObjects;


namespace Evdania.Gips
{
    public class MapLineIsyGeom: MapLine
    {

        /// <summary>
        /// Isy data object behind this element, taken from Data in CreateMainObject; it is null
        /// before that call.
        /// </summary>
        private IsyAbwassertechnischeAnlageDO isyObjekt;

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="zeichnung">Cad-Drawing</param>
        /// <param name="gipsNo">Gips-Typ des Objektes</param>
        /// <param name="name">Name des Objekes</param>
        /// <param name="id">Datenbank-Id des Objektes</param>
        /// <param name="color">EvdaniaColor-Farbwert</param>
        public MapLineIsyGeom(Drawing zeichnung, short gipsNo, string name, int id, EvdaniaColor color)
            : base(zeichnung, gipsNo, name, id, color)
        {
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="zeichnung">Cad-Drawing</param>
        /// <param name="gipsNo">Gips-Typ des Objektes</param>
        /// <param name="name">Name des Objekes</param>
        /// <param name="id">Datenbank-Id des Objektes</param>
        /// <param name="mainEntity">Cad-Hauptobjekt</param>
        /// <param name="trans">Cad-Transaktion</param>
        public MapLineIsyGeom(Drawing zeichnung, short gipsNo, string name, int id, Entity mainEntity, Transaction trans)
            : base(zeichnung, gipsNo, name, id, mainEntity, trans)
        {
            }
        ~MapLineIsyGeom()
        { }
        /// <summary>
        /// The empty override runs no MapLine disposal code for this class.
        /// </summary>
        public override void Dispose()
        { }
        #endregion Konstruktoren

        #region Überschriebene Memberfunktionen

        /// <summary>
        /// Erzeugen des Cad-Hauptobjektes
        /// wird im Konstruktor aufgerufen
        /// </summary>
        /// <param name="tr">Cad-Transaktion</param>
        /// <param name="btr">Cad-BlockTableRecord</param>
        /// <param name="vecRichtung">Hilfsvariable</param>
        /// <returns>Referenz auf das CAD-Hauptobjekt</returns>
        protected override Entity CreateMainObject(Transaction tr, BlockTableRecord btr, out Vector3d vecRichtung)
        {
            // Returns the entity that represents the object and sets vecRichtung; the default
            // direction (1,1,0) stays in place when no builder replaces it.
            Entity e = null;

            // Stays true when geometry was already cached; only a failed ReadDb sets it to false.
            bool IsyGeometriedatenLoaded = true;
            vecRichtung = new Vector3d(1, 1, 0);

            isyObjekt = Data as IsyAbwassertechnischeAnlageDO;
            if (isyObjekt == null) return null;

            // Geometry is read only once per data object and then kept on it, and SetGeometry is
            // called right after reading.
            if (isyObjekt.Geometriedaten == null)
            {
                isyObjekt.Geometriedaten = new IsyGeometriedaten();
                IsyGeometriedatenLoaded = isyObjekt.Geometriedaten.ReadDb(isyObjekt.EvdaniaSystem as ExtranSystem, isyObjekt.Id);
                isyObjekt.SetGeometry();
            }

            // For example, a successful read with no polygons and no edges counts as no geometry
            // and leads to the base builder.
            bool hatGeometriedaten = IsyGeometriedatenLoaded
                && (isyObjekt.Geometriedaten.Polygone.Count > 0 || isyObjekt.Geometriedaten.Kanten.Count > 0);
            if (!hatGeometriedaten)
            {
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }

            // Edges come before polygons, and only the first one of each kind is ever used.
            if (isyObjekt.Geometriedaten.Kanten.Count > 0)
            {
                IsyGeomKanteDO kte = isyObjekt.Geometriedaten.Kanten[0];
                e = CreateKante(tr, btr, kte, out vecRichtung);
            }
            else if (isyObjekt.Geometriedaten.Polygone.Count > 0)
            {
                IsyGeomPolygonDO pol = isyObjekt.Geometriedaten.Polygone[0];
                e = CreatePolygon(tr, btr, pol, out vecRichtung);
            }

            // A builder that returned null falls back to the straight line. HasGeometriedaten is
            // set whenever a builder returned an entity, including an edge without a middle point
            // that the base builder drew.
            if (e == null)
            {
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }

            isyObjekt.HasGeometriedaten = true;
            return e;
        }


        /// <summary>
        /// Needs CheckPunkte to pass. Builds a polyline through all points and tracks the longest
        /// 2D segment, which fixes both the direction and the label position. For example, points
        /// (0,0), (3,0), (3,10) give segments 3 and 10, so indMaxDist is 2, the direction is
        /// (0,10,0) and the label uses Mitte of points 1 and 2. Any exception returns null.
        /// </summary>
        private Entity CreatePolygon(Transaction tr, BlockTableRecord btr, IsyGeomPolygonDO isyPolgon, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);

            Polyline3d l = new Polyline3d();
            if (isyPolgon.CheckPunkte())
            {
                try
                {
                    double maxDist = 0;
                    int indMaxDist = 1;

                    // Polyline zur Darstellung des Polygons auf dem Plan
                    btr.AppendEntity(l);
                    // The polyline is added to the block and the transaction before vertices are
                    // appended, because AppendVertex needs a polyline that is already in the
                    // database.
                    tr.AddNewlyCreatedDBObject(l, true);

                    // Wenn alle Punkte des Polygons OK sind (CheckPunkte():
                    // Umwandeln der Punkte des Polygons in einen Vektor
                    for (int i = 0; i < isyPolgon.Punkte.Count; i++)
                    {
                        var pkt = isyPolgon.Punkte[i];
                        if (pkt.Rechtswert == null ||
                            pkt.Hochwert == null)
                        {
                            // A point without coordinates erases the partly built polyline and
                            // returns null, which sends CreateMainObject to the fallback.
                            l.Erase();
                            l.Dispose();
                            return null;
                        }
                        // A missing height becomes z = 0 for the vertex.
                        double z = pkt.Punkthoehe == null ? 0 : pkt.Punkthoehe.Value;
                        PolylineVertex3d v = new PolylineVertex3d(new Point3d(pkt.Rechtswert.Value, pkt.Hochwert.Value, z));
                        l.AppendVertex(v);
                        tr.AddNewlyCreatedDBObject(v, true);
                        // The vertex was handed to the transaction just before, so disposing this
                        // wrapper leaves it in the polyline.
                        v.Dispose();

                        if (i > 0)
                        {
                            double? dist = pkt.Abstand2d(isyPolgon.Punkte[i - 1]);
                            if (dist != null && dist > maxDist)
                            {
                                maxDist = dist.Value;
                                indMaxDist = i;
                            }
                        }
                    }

                    // Berechnung des Vektors Richtung
                    double[] ipos = isyPolgon.Punkte[indMaxDist].Position;
                    double[] jpos = isyPolgon.Punkte[indMaxDist - 1].Position;
                    _textPosition = isyPolgon.Punkte[indMaxDist].Mitte(isyPolgon.Punkte[indMaxDist - 1]).Position;
                    Vector3d iv = new Vector3d(ipos[0], ipos[1], ipos[2]);
                    Vector3d jv = new Vector3d(jpos[0], jpos[1], jpos[2]);
                    // The height difference is dropped so that the direction lies in the XY plane.
                    Vector3d u = new Vector3d(iv.X - jv.X, iv.Y - jv.Y, 0);
                    vecRichtung = new Vector3d(u.X, u.Y, 0);
                    return l;
                }
                catch (System.Exception)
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
        /// Both endpoints need coordinates, otherwise null is returned and the caller falls back.
        /// Start and Ende are set before either path, so the base builder and the arc fallback work
        /// with this edge's endpoints.
        /// </summary>
        private Entity CreateKante(Transaction tr, BlockTableRecord btr, IsyGeomKanteDO isyKante, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);

            if (!SetStartEnde(isyKante.Start, isyKante.Ende))
            {
                return null;
            }

            if (isyKante.Mitte == null)
            {
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }

            return CreateArc(tr, btr, isyKante, out vecRichtung);
        }

        /// <summary>
        /// Copies the points into Start and Ende, using height 0 when Punkthoehe is null. Returns
        /// false, and changes neither property, when a point or one of its X/Y values is missing.
        /// </summary>
        private bool SetStartEnde(IsyGeomPunktDO p1, IsyGeomPunktDO p2)
        {
            if (p1 == null || p2 == null)
            {
            return false;
            }

            if (p1.Rechtswert != null &&
                p1.Hochwert != null &&
                p2.Rechtswert != null &&
                p2.Hochwert != null)
            {
                if (p1.Punkthoehe != null)
                {
                    Start = new double[3] { p1.Rechtswert.Value, p1.Hochwert.Value, p1.Punkthoehe.Value };
                }
                else
                {
                    Start = new double[3] { p1.Rechtswert.Value, p1.Hochwert.Value, 0 };
                }
                if (p2.Punkthoehe != null)
                {
                    Ende = new double[3] { p2.Rechtswert.Value, p2.Hochwert.Value, p2.Punkthoehe.Value };
                }
                else
                {
                    Ende = new double[3] { p2.Rechtswert.Value, p2.Hochwert.Value, 0 };
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Treats Mitte as the circle's center and the distance from the center to Start as the
        /// radius, then narrows the full circle that getArc builds down to the span between the
        /// endpoints.
        /// </summary>
        private Entity CreateArc(Transaction tr, BlockTableRecord btr, IsyGeomKanteDO isyKante, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);

            if (isyKante.Mitte == null || 
                isyKante.Start == null || 
                isyKante.Ende == null)
            {
                return null;
            }

            if (isyKante.Mitte.Rechtswert == null ||
                isyKante.Mitte.Hochwert == null)
            {
                return null;
            }

            Arc bogen = new Arc();

            Point3d start = new Point3d(isyKante.Start.Position);
            Point3d ende = new Point3d(isyKante.Ende.Position);
            Point3d mitte = new Point3d(isyKante.Mitte.Position);

            // If getArc fails, the arc is discarded and the base builder draws the straight Start
            // to Ende line set in CreateKante.
            if (!getArc(bogen, start, ende, ref mitte))
            {
                bogen.Dispose();
                return base.CreateMainObject(tr, btr, out vecRichtung);
            }

            btr.AppendEntity(bogen);
            tr.AddNewlyCreatedDBObject(bogen, true);

            //Mittelpunkt des Kreises - "Mittelpunkt der Fliehkraft"
            //http://mathworld.wolfram.com/GeometricCentroid.html
            // Ecke 1 des Vektor mit der Mitte berechnen
            Vector3d ecke1 = mitte.GetAsVector() - start.GetAsVector();
            // Ecke 2 des Vektor mit der Mitte berechnen
            Vector3d ecke2 = mitte.GetAsVector() - ende.GetAsVector();

            //Winkel des Bogens bestimmen
            double angle1 = (bogen.StartPoint.GetAsVector() - mitte.GetAsVector()).GetAngleTo(ecke1 * -1, bogen.Normal);
            // angle1 is the angle of Start and angle2 the angle of Ende, both measured from the
            // arc's zero direction about its normal. Using angle2 as the start angle therefore
            // draws the arc counterclockwise about the normal from Ende to Start.
            double angle2 = (bogen.StartPoint.GetAsVector() - mitte.GetAsVector()).GetAngleTo(ecke2 * -1, bogen.Normal);
            //im Uhrzeigersinn ist der falsche Winkel zu wählen!!!
            double startAngle = angle2;
            double endAngle = angle1;
            bogen.StartAngle = startAngle;
            bogen.EndAngle = endAngle;

            // Label distance is half the true arc length.
            double greatDist = bogen.GetDistanceAtParameter(bogen.EndParam);

            // For example, a quarter circle of radius 2 has length π, so the label sits at
            // distance π/2 along it.
            _textPosition = bogen.GetPointAtDist(greatDist / 2).ToArray();

            // Richtung des Bogens bestimmen (Start- und Endpunkt)
            Vector3d richtung = ende.GetAsVector() - start.GetAsVector();
            // nur X- und Y-Komponente
            vecRichtung = new Vector3d(richtung.X, richtung.Y, 0);

            return bogen;
        }


        /// <summary>
        /// bestimmt einen Kreisbogen
        /// Diese methode bestimmt die Kreisparameter, die für einen interessant sind. Mischen aus Cad und Hydro
        /// </summary>
        /// <param name="arc">ARC Objekt in Bearbeitung</param>
        /// <param name="ptStart">Startpunkt</param>
        /// <param name="ptEnde">Endpunkt</param>
        /// <param name="ptCenter">Aussenpunkt</param>
        /// <returns>true bei Erfolg</returns>
        protected bool getArc(Arc arc, Point3d ptStart, Point3d ptEnde, ref Point3d ptCenter)
        {
            // The plane through the three points gives the normal, and ptCenter becomes the
            // center, with radius |ptStart − ptCenter|. The result is a full circle from 0 to 2π,
            // which the caller then narrows. The end point is not checked against the radius. Any
            // exception, for example while building the plane, returns false.
            try
            {
                Plane pl = new Plane(ptStart, ptEnde, ptCenter);
                arc.Normal = pl.Normal;
                arc.Center = ptCenter;
                double d1 = (ptStart.GetAsVector() - ptCenter.GetAsVector()).Length;
                arc.Radius = d1;
                arc.StartAngle = 0.0;
                arc.EndAngle = 2.0 * Math.PI;
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }
        #endregion Überschriebene Memberfunktionen

        /// <summary>
        /// Always returns false and never changes the drawn element.
        /// </summary>
        public override bool Update()
        {
            // es sind keine Änderungsmethoden implementiert,
            // daher bleibt vorerst dieses Objekt unverändert

            return false;
        }
    }
}
