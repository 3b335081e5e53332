/*
 * Draws a line-shaped network element into the model space of a Teigha drawing database and keeps
 * it in step with its data. Create builds the main Line or Polyline3d from Start, Ende and an
 * optional NetTopologySuite LineString, then adds arrows, labels, a width profile and end height
 * texts, all inside one transaction. If any LineString point lacks a Z value, all heights are
 * re-derived from the heights of Start and Ende. The extra entities are registered in xData under
 * slot numbers from eHaltungZusaetze or eLineZusaetze, and Update, UpdateProfil, UpdateSohlhoehe
 * and ResetColor later find the same entities through those slots. The midpoint, the main segment,
 * the cached end-segment vectors and the node offsets are filled during Create and shared by the
 * arrow, text and profile helpers, so those helpers rely on CreateMainObject and SetOffset having
 * run first.
 */
using Teigha.Geometry;
using evdania.Gui.Wpf;
using evdania.Gui.Wpf.Windows;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using System;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using Evdania.Gips.Properties;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Gis.Base;

namespace Evdania.Gips
{
    /// <summary>
    /// One drawn line element: Data supplies the node references and the optional LineString,
    /// Konfiguration supplies colors, layers, arrows and labels, and xData links the extra entities
    /// to the main entity by slot number.
    /// </summary>
    public class MapLine : MapAcadElement, IEvdaniaNetzansichtLSLink
    {
        /// <summary>
        /// Distance the start-side extras keep from Start (profile start point, incline arrow at
        /// Start); 0.5 until SetOffset scales or replaces it from the start node.
        /// </summary>
        protected double offsetOben = 0.5;
        /// <summary>
        /// Distance the end-side extras keep from Ende (profile end point, flow arrow at Ende); 0.5
        /// until SetOffset scales or replaces it from the end node.
        /// </summary>
        protected double offsetUnten = 0.5;

        /// <summary>
        /// Cache for VectorLastSegment; Vector3d.ZAxis marks "not yet computed", so the property
        /// recomputes on every read while the field still holds that value.
        /// </summary>
        protected Vector3d _VectorLastSegment = Vector3d.ZAxis;
        /// <summary>
        /// Cache for VectorFirstSegment, using the same Vector3d.ZAxis marker for "not yet
        /// computed".
        /// </summary>
        protected Vector3d _VectorFirstSegment = Vector3d.ZAxis;

        private MapArrowConfig arrowConfig = new MapArrowConfig();

        /// <summary>
        /// Recomputes both offsets from the two node references of a KanteDO. It has to run before
        /// the arrows and the profile are built, because they read offsetOben and offsetUnten.
        /// </summary>
        protected void SetOffset()
        {
            // Data of any other type leaves both offsets at their current values.
            KanteDO kante = this.Data as KanteDO;
            if (kante == null) return;

            this.GetOffset(ref this.offsetOben, kante.SchachtObenRef);
            this.GetOffset(ref this.offsetUnten, kante.SchachtUntenRef);
        }


        /// <summary>
        /// Adjusts offset in place for one node. A factor from a circle-type point configuration,
        /// taken only when it is above 0.01, scales the current value. A SchachtDO with a
        /// Durchmesser replaces the value with Durchmesser / 2000 × factor ×
        /// Massstab.Kreisdurchmesser; for example, 1000 with factor 1.2 and Kreisdurchmesser 1
        /// gives 0.6. Any exception, such as one from a null knoten, is swallowed, and offset keeps
        /// whatever value it reached.
        /// </summary>
        protected void GetOffset(ref double offset, KnotenDO knoten)
        {
            try
            {
                GipsPointConfigurationDO konfig = knoten.GipsObjectExt_ConfigurationObj as GipsPointConfigurationDO;
                // Neutral factor, used when there is no usable circle configuration.
                double faktor = 1;

                if (konfig != null && konfig.Type == global::Gips.Interface.EGipsPointConfigurationType.Circle)
                {
                    if (konfig.FaktorDurchmesser.HasValue)
                    {
                        if (konfig.FaktorDurchmesser.Value > 0.01)
                        {
                            faktor = konfig.FaktorDurchmesser.Value;
                        }
                    }
                }

                // Scaling applies to the value offset already holds, so the result depends on its
                // value before this call.
                offset = offset * faktor;

                SchachtDO schacht = knoten as SchachtDO;

                if (schacht != null)
                {
                    if (schacht.Durchmesser.HasValue)
                    {
                        // A known diameter overrides the scaled value from the step above instead
                        // of combining with it.
                        offset = schacht.Durchmesser.Value / 2000.0 * faktor * GipsLabelConfigurationDO.Massstab.Kreisdurchmesser;
                    }
                }

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Labels are anchored at _Mitte, the midpoint of the main segment that CreateMainObject
        /// sets. Before that runs, _Mitte is the default origin.
        /// </summary>
        protected override double[] GetTextPosition()
        {
            return new double[] { _Mitte.X, _Mitte.Y };
        }

        /// <summary>
        /// Slot numbers for the extra entities of a RohrDO line in xData. Text (6) is the first
        /// slot for label texts, so slots 0 to 5 hold the fixed extras.
        /// </summary>
        public enum eHaltungZusaetze : int
        { Profil, PfeilFliessrichtung, PfeilGefaelle, SohlhoeheOben, SohlhoeheUnten, InfoboxRahmen, Text }

        /// <summary>
        /// For lines that are not RohrDO, label texts start at slot 0.
        /// </summary>
        public enum eLineZusaetze : int
        { Text }

        /// <summary>
        /// End point as x, y, z. Create draws nothing while it is null, and index 2 is read as the
        /// end height.
        /// </summary>
        public double[] Ende;

        /// <summary>
        /// Start point as x, y, z. Create draws nothing while it is null, and index 2 is read as
        /// the start height.
        /// </summary>
        public double[] Start;

        /// <summary>
        /// Optional polyline geometry taken from Data. Null means a straight line from Start to
        /// Ende. CheckSetHoehen may replace it with a LineString that carries interpolated heights.
        /// </summary>
        protected LineString lineString;

        /// <summary>
        /// Midpoint of the main segment. For a polyline, the main segment is its longest segment.
        /// </summary>
        protected Point3d _Mitte;
        /// <summary>
        /// Start of the main segment. Together with _EndMainSegment it gives the main direction
        /// used for arrows and label rotation.
        /// </summary>
        protected Point3d _StartMainSegment;
        protected Point3d _EndMainSegment;

        /// <summary>
        /// Only passes the values on to the base; nothing is drawn until Create runs.
        /// </summary>
        public MapLine(Drawing zeichnung, short gipsNo, string name, int id, EvdaniaColor color)
            : base(zeichnung, gipsNo, name, id, color)
        {
        }


        /// <summary>
        /// Passes an already existing main entity and its transaction on to the base.
        /// </summary>
        public MapLine(Drawing zeichnung, short gipsNo, string name, int id, Teigha.DatabaseServices.Entity mainEntity, Teigha.DatabaseServices.Transaction trans)
            : base(zeichnung, gipsNo, name, id, mainEntity, trans)
        {
        }

        ~MapLine()
        {
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Chooses the entity type. A single LineString with more than two points becomes a
        /// Polyline3d; anything else becomes a straight Line from Start to Ende, even when a
        /// two-point LineString is present. Both paths set _Mitte, the main segment ends and
        /// vecRichtung.
        /// </summary>
        protected virtual Teigha.DatabaseServices.Entity CreateMainObject(Teigha.DatabaseServices.Transaction tr, Teigha.DatabaseServices.BlockTableRecord btr, out Vector3d vecRichtung)
        {
            // Data that is not an ILineGeometry gives a null lineString, which selects the Line
            // path.
            lineString = (this.Data as Evdania.Extran.Data.DataObjects.ILineGeometry)?.Geometry;

            if (lineString != null && lineString.NumGeometries == 1 && lineString.NumPoints > 2)
                return CreateMainObjectAsPolyline3d(tr, btr, out vecRichtung);
            else
                return CreateMainObjectAsLine(tr, btr, out vecRichtung);
        }


        /// <summary>
        /// Draws the straight Line between Start and Ende and treats the whole line as the main
        /// segment.
        /// </summary>
        private Teigha.DatabaseServices.Entity CreateMainObjectAsLine(Teigha.DatabaseServices.Transaction tr, Teigha.DatabaseServices.BlockTableRecord btr, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);

            Teigha.DatabaseServices.Line entity = new Teigha.DatabaseServices.Line();
            entity.StartPoint = new Point3d(Start);
            entity.EndPoint = new Point3d(Ende);

            // Midpoint per axis; for example, Start (0, 0, 10) and Ende (4, 2, 8) give (2, 1, 9).
            _Mitte = new Point3d(Start[0] + (Ende[0] - Start[0]) / 2, Start[1] + (Ende[1] - Start[1]) / 2, Start[2] + (Ende[2] - Start[2]) / 2);
            _StartMainSegment = new Point3d(Start);
            _EndMainSegment = new Point3d(Ende);

            // Direction from Start to Ende, so its Z part carries the height difference.
            Vector3d richtung = entity.EndPoint.GetAsVector() - entity.StartPoint.GetAsVector();
            vecRichtung = new Vector3d(richtung.X, richtung.Y, richtung.Z);

            btr.AppendEntity(entity);
            entity.Linetype = "ByLayer";
            tr.AddNewlyCreatedDBObject(entity, true);

			// Runs after the Line is drawn. With a null lineString, the loop in CheckSetHoehen
			// does not start, because comparing an int with a null count yields false.
			CheckSetHoehen(Start[2], Ende[2], ref lineString);

            return entity;
        }

        /// <summary>
        /// Leaves lineString unchanged when every point has a Z value. As soon as one point has NaN
        /// as Z, the heights of all points are rebuilt from zStart and zEnd, so valid heights on
        /// other points are replaced as well.
        /// </summary>
        public static void CheckSetHoehen(double zStart, double zEnd, ref LineString lineString)
        {
            for (int i = 0; i < lineString?.NumPoints; i++)
            {
                // Punkte Überprüfen ob die Höhe gesetzt ist, wenn nicht für alle Bühen/Punkte berechnen
                if (double.IsNaN(lineString.GetPointN(i).Z))
                {
                    SetHoehenLineString(zStart, zEnd, ref lineString);
                    return;
                }
            }
        }

        /// <summary>
        /// Gives the points heights that fall linearly with the 2D distance along the line.
        /// gefaelle is the drop per unit length, and each inner point takes the previous height
        /// minus its segment length times gefaelle. Example: points (0,0), (3,4), (6,8) with zStart
        /// 10 and zEnd 8 give length 10 and gefaelle 0.2; the middle point gets 10 − 5 × 0.2 = 9
        /// and the end gets 8. X and Y are kept and old Z values are dropped.
        /// </summary>
        protected static void SetHoehenLineString(double zStart, double zEnd, ref LineString lineString)
        {

            // Drop per unit of 2D length; it is positive when the line falls from start to end.
            double gefaelle = (zStart - zEnd) / lineString.Length;
            var coords = new CoordinateList();
             
            double z;
            

            // The assignment inside the initializer also sets z, which carries the running height
            // to the next point.
            coords.Add(new CoordinateZ(lineString.StartPoint.X, lineString.StartPoint.Y) { [Ordinate.Z] = z = zStart });

            for (int i = 1; i < lineString.NumPoints - 1; i++)
            {

                Point a = lineString.GetPointN(i - 1);
                Point b = lineString.GetPointN(i);

                // Planar distance from the previous point; it is the length over which the height
                // drops by gefaelle per unit.
                var zB = a.Distance(b);
                coords.Add(new CoordinateZ(b.X, b.Y) { [Ordinate.Z] = z = z - zB * gefaelle });
            }

            // The last point is set to zEnd directly instead of taking the running value, so the
            // end height equals zEnd regardless of rounding accumulated in z.
            coords.Add(new CoordinateZ(lineString.EndPoint.X, lineString.EndPoint.Y) { [Ordinate.Z] = zEnd });

            // etwas länglich :)
            lineString = GeometryUtils.CreateLineString(coords.ToArray());
        }


        /// <summary>
        /// Draws every LineString point as a vertex of a Polyline3d and picks the longest segment
        /// as the main segment. Example: (0,0), (3,4), (3,14) have segments of 5 and 10, so the
        /// main segment is (3,4)→(3,14) and _Mitte lies at (3,9). On equal lengths the first
        /// segment wins, because the comparison is strict.
        /// </summary>
        private Teigha.DatabaseServices.Entity CreateMainObjectAsPolyline3d(Teigha.DatabaseServices.Transaction tr, Teigha.DatabaseServices.BlockTableRecord btr, out Vector3d vecRichtung)
        {
            vecRichtung = new Vector3d(1, 1, 0);

            var polyline = new Teigha.DatabaseServices.Polyline3d();

            // The polyline is appended to the block before vertices are added to it, and it is
            // handed to the transaction after the vertex loop.
            btr.AppendEntity(polyline);
            polyline.Linetype = "ByLayer";

            // Index of the start vertex of the longest segment; it stays 0 when all points
            // coincide, making the first segment the main one.
            int startSegment = 0;
            double length = 0d;

			// Heights are filled before the vertices are read, so no vertex receives a NaN Z.
			CheckSetHoehen(Start[2], Ende[2], ref lineString);


            for (int i = 0; i < lineString.NumPoints; i++)
            {
                Point point = lineString.GetPointN(i);
                var point3d = new Teigha.Geometry.Point3d(point.X, point.Y, point.Z);

                // 2D length of the segment ending at point i; the first point has no incoming
                // segment.
                double l = i == 0 ? 0 : point.Distance(lineString.GetPointN(i - 1));
                var vertex = new Teigha.DatabaseServices.PolylineVertex3d(point3d);
                polyline.AppendVertex(vertex);

                if (l > length)
                {
                    startSegment = i - 1;
                    length = l;
                }

                tr.AddNewlyCreatedDBObject(vertex, true);
                vertex.Dispose();
            }

            Point p = lineString.GetPointN(startSegment);
            _StartMainSegment = new Point3d(p.X, p.Y, p.Z);

            Point p1 = lineString.GetPointN(startSegment + 1);
            _EndMainSegment = new Point3d(p1.X, p1.Y, p1.Z);

            Vector3d richtung = _EndMainSegment.GetAsVector() - _StartMainSegment.GetAsVector();
            vecRichtung = new Vector3d(richtung.X, richtung.Y, richtung.Z);
            // _Mitte is the midpoint of the longest segment, not of the whole polyline.
            _Mitte = new Point3d((_StartMainSegment.GetAsVector() + 0.5 * richtung).ToArray());

            tr.AddNewlyCreatedDBObject(polyline, true);

            return polyline;
        }


        /// <summary>
        /// Draws the element and all its extras in model space within one transaction and commits
        /// only at the end. Any exception aborts the transaction and shows the error. Without
        /// Konfiguration, only a bare Line is drawn, with no arrows, labels or xData.
        /// </summary>
        public override void Create()
        {
            if (Start == null || Ende == null) return;

            // Falls back to the shared default resolver for label contents.
            if (GetObjects == null)
                GetObjects = StandardGetObjects;

            Teigha.DatabaseServices.Transaction trans = null;

            // Uses the working database when no database was set on this element.
            if (db == null)
                db = Teigha.DatabaseServices.HostApplicationServices.WorkingDatabase;

            trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    Teigha.DatabaseServices.BlockTable bt = (Teigha.DatabaseServices.BlockTable)trans.GetObject(db.BlockTableId, Teigha.DatabaseServices.OpenMode.ForRead);

                    // Model space is opened for write so the new entities can be appended to it.
                    Teigha.DatabaseServices.BlockTableRecord btr = (Teigha.DatabaseServices.BlockTableRecord)trans.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite);

                    // A bare Line ignores lineString and any styling; it is committed and the
                    // method ends.
                    if (Konfiguration == null)
                    {
                        Teigha.DatabaseServices.Line entity = new Teigha.DatabaseServices.Line();
                        entity.StartPoint = new Teigha.Geometry.Point3d(Start);
                        entity.EndPoint = new Teigha.Geometry.Point3d(Ende);

                        btr.AppendEntity(entity);
                        trans.AddNewlyCreatedDBObject(entity, true);
                        trans.Commit();
                        entity?.Dispose();
                    }
                    else
                    {
                        MapLineConfig konfig = null;

                        // A plain IGipsLineConfiguration is wrapped in a new MapLineConfig on each
                        // call.
                        if (this.Konfiguration is MapLineConfig)
                        {
                            konfig = this.Konfiguration as MapLineConfig;
                        }
                        else
                        {
                            konfig = new MapLineConfig(this.Konfiguration as global::Gips.Interface.IGipsLineConfiguration);
                        }

                        // The configuration is checked against the target database before any
                        // entity uses it.
                        konfig.Check(this.db);

                        Teigha.DatabaseServices.Entity entity = null;
                        Teigha.Geometry.Vector3d richtung;

                        // Sets _Mitte, the main segment and lineString, which everything below
                        // reads.
                        entity = this.CreateMainObject(trans, btr, out richtung);

                        if (entity != null)
                        {
                            if (entity.IsWriteEnabled)
                            {
                                entity.ColorIndex = (int)konfig.ColorIndex;
                                entity.LinetypeScale = konfig.LineTypeScale;
                                entity.Linetype = "ByLayer";
                                this.xData.SetEntityXD(entity);

                                if (konfig.Layer != null)
                                {
                                    entity.Layer = konfig.ALayer.Name;
                                }
                                SetColor(entity, global::Gips.Interface.EGipsColoringPart.Haltung);
                            }
                        }
                        else
                            return;

                        // objekt is null for data of other types; the label helpers then skip the
                        // lookup of stored label positions.
                        EvdaniaObjektDO objekt = this.Data as EvdaniaObjektDO;

                        // The offsets must be known before the arrows below read offsetUnten and
                        // offsetOben.
                        SetOffset();

                        if (konfig.FlowDirectionArrowObj != null)
                        {
                            MapArrow pfeil = new MapArrow();

                            // A mid-placed arrow sits on _Mitte and points along the main segment.
                            // Otherwise it sits at Ende, points along the last segment and is held
                            // back by offsetUnten.
                            if (konfig.FlowDirectionArrowObj.MidPosition)
                            {
                                pfeil.Direction = richtung;
                                pfeil.Position = this._Mitte;
                            }
                            else
                            {
                                pfeil.Direction = lineString == null ? richtung : this.VectorLastSegment;
                                pfeil.Position = new Point3d(Ende);
                                pfeil.Offset = this.offsetUnten;
                            }

                            pfeil.Config = konfig.FlowDirectionArrowObj;
                            Teigha.DatabaseServices.Solid enterPfeil = pfeil.Create() as Teigha.DatabaseServices.Solid;
                            enterPfeil.ColorIndex = (int)konfig.FlowDirectionArrowObj.ColorIndex;
                            btr.AppendEntity(enterPfeil);
                            // The arrow uses its own layer when one is configured, otherwise the
                            // line layer.
                            if (!string.IsNullOrEmpty(konfig.LayerFlowDirectionArrow))
                            {
                                LayerManager.SetLayer(enterPfeil, konfig.LayerFlowDirectionArrow);
                            }
                            else
                            {
                                LayerManager.SetLayer(enterPfeil, konfig.Layer);
                            }

                            // Registered in slot PfeilFliessrichtung so that ResetColor and
                            // IsColoringPart can find the arrow again.
                            this.xData.SetZusatz((short)eHaltungZusaetze.PfeilFliessrichtung, enterPfeil);
                            trans.AddNewlyCreatedDBObject(enterPfeil, true);
                            SetColor(enterPfeil, global::Gips.Interface.EGipsColoringPart.Fließpfeil);
                            enterPfeil?.Dispose();
                        }
                        
                        if (konfig.InclineArrowObj != null)
                        {
                            // bUp is true when Start lies lower than Ende, that is, when the line
                            // rises in its own direction.
                            bool bUp = Start[2] < Ende[2];
                            bool bMiddle = konfig.InclineArrowObj.MidPosition;

                            // A rising line always gets the incline arrow; a falling or level line
                            // gets it only with ShowInclineArrowAlways. Example: Start z 10 and
                            // Ende z 12 give bUp, and unless the arrow is mid-placed, it sits at
                            // Start, points back along the first segment and is offset by
                            // offsetOben.
                            if (Start[2] < Ende[2] || konfig.ShowInclineArrowAlways)
                            {
                                MapArrow pfeil = new MapArrow();
                                if (bMiddle)
                                {
                                    pfeil.Position = this._Mitte;
                                    // On a rising line the mid arrow points against the line
                                    // direction, toward the lower end.
                                    pfeil.Direction = bUp ? -richtung : richtung;
                                }
                                else if (bUp)
                                {
                                    pfeil.Direction = -this.VectorFirstSegment;
                                    pfeil.Position = new Point3d(Start);
                                    pfeil.Offset = this.offsetOben;
                                }
                                else
                                {
                                    // A falling or level line drawn because of
                                    // ShowInclineArrowAlways gets its arrow at Ende along the last
                                    // segment, with no Offset set.
                                    pfeil.Position = new Point3d(Ende);
                                    pfeil.Direction = this.VectorLastSegment;
                                }

                                pfeil.Config = konfig.InclineArrowObj;
                                Teigha.DatabaseServices.Solid enterPfeil2 = pfeil.Create() as Teigha.DatabaseServices.Solid;
                                enterPfeil2.ColorIndex = (int)konfig.InclineArrowObj.ColorIndex;
                                btr.AppendEntity(enterPfeil2);
                                if (!string.IsNullOrEmpty(konfig.LayerInclineArrow))
                                {
                                    LayerManager.SetLayer(enterPfeil2, konfig.LayerInclineArrow);
                                }
                                else
                                {
                                    LayerManager.SetLayer(enterPfeil2, konfig.Layer);
                                }

                                // Registered in slot PfeilGefaelle, the slot ResetColor recolors
                                // with the incline arrow color.
                                this.xData.SetZusatz((short)eHaltungZusaetze.PfeilGefaelle, enterPfeil2);
                                trans.AddNewlyCreatedDBObject(enterPfeil2, true);
                                SetColor(enterPfeil2, global::Gips.Interface.EGipsColoringPart.Gefaellepfeil);
                                enterPfeil2?.Dispose();
                            }
                        }


                        // vecRichtung1 becomes the unit normal of the main direction and
                        // vecRichtung2 the unit direction itself; for example, direction (4, 0)
                        // gives (0, 1) and (1, 0). The labels are shifted along these two axes.
                        var vecRichtung1 = new Vector2d(richtung.Y, -richtung.X);
                        var vecRichtung2 = new Vector2d(richtung.X, richtung.Y);

                        vecRichtung2 = vecRichtung2.GetNormal();
                        vecRichtung1 = vecRichtung1.GetNormal();
                        // The normal is flipped to point toward positive Y, so labels land on the
                        // same side whichever way the line was drawn.
                        if (vecRichtung1.Y < 0)
                            vecRichtung1 = -vecRichtung1;

                        Teigha.DatabaseServices.TextHorizontalMode horzmode = Teigha.DatabaseServices.TextHorizontalMode.TextCenter;

                        bool bChangeDirection = false;
                        // Label rotation comes from the main direction. bChangeDirection is set
                        // for a main direction with almost no X and a non-negative Y, and it
                        // mirrors the label offsets.
                        double schriftRichtung = GetTextDirection(richtung, false, ref horzmode, out bChangeDirection);

                        // First slot for label texts: 6 for an exact RohrDO type, 0 otherwise. It
                        // is passed by reference, and CreateTextBeschriftung advances it by one
                        // for each text line it draws.
                        Byte byZusatzNo = (Byte)(this.Data.GetType() == typeof(RohrDO) ? (int)eHaltungZusaetze.Text : (int)eLineZusaetze.Text);
                        // Settings for the end height texts, filled from a sohlhoehen label in the
                        // loop below; without such a label the height texts stay off.
                        bool bSohlhoehen = false;
                        int iNachkomma = 2;
                        bool bHbs = false;


                        foreach (global::Gips.Interface.IGipsLabelConfiguration label in konfig.ListLabelConfiguration)
                        {
                            // Labels without content are skipped entirely.
                            if (label.Content == null)
                                continue;

                            // A sohlhoehen label draws nothing here. It switches the height texts
                            // on when it has content and off when it has none, sets 3 decimals
                            // when the first content is sohlhoehe3, and adds the height system
                            // suffix when the second content is hbs. With several such labels, the
                            // last one decides bSohlhoehen.
                            if (label.ContentType == "sohlhoehen")
                            {
                                if (label.ListLabelContent != null && label.ListLabelContent.Count > 0)
                                {
                                    if (label.ListLabelContent[0].Content == "sohlhoehe3")
                                        iNachkomma = 3;

                                    bSohlhoehen = true;

                                    //Höhenbezugssystem in Beschriftung switchen falls entsprechender TAG drinne
                                    if (label.ListLabelContent.Count > 1 && label.ListLabelContent[1].Content == "hbs")
                                        bHbs = true;
                                }
                                else
                                    bSohlhoehen = false;
                            }
                            else
                            {
                                if (label.ListLabelContent != null && label.ListLabelContent.Count > 0)
                                {
                                    if (label.IsMText)
                                    {
                                        // Infobox labels are drawn only while the static
                                        // FlaechenInfoErzeugen is set; other MText labels are
                                        // always drawn.
                                        if (label.ContentType != "Infobox" || FlaechenInfoErzeugen)
                                        {
                                            Teigha.DatabaseServices.MText mText = this.CreateMTextBeschriftung(btr, trans, label, objekt, ref byZusatzNo, bChangeDirection, vecRichtung1,
                                                                                vecRichtung2, schriftRichtung);
                                            // The infobox frame is drawn only for configurations
                                            // that are GipsLineConfigurationDO.
                                            if ((this.Konfiguration as GipsLineConfigurationDO)?.InfoboxRahmen == true && label.ContentType == "Infobox" && mText != null)
                                            {
                                                // The frame gets its own InfoboxRahmen slot, which
                                                // IsColoringPart maps to the Text coloring part.
                                                this.CreateMTextRahmen(btr, trans, mText, this.xData, (byte)eHaltungZusaetze.InfoboxRahmen, label.MTPBackgroundScaleFactor);
                                            }
                                            mText?.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        // Single-line labels are drawn as one DBText per text
                                        // line.
                                        this.CreateTextBeschriftung(btr, trans, label, objekt, ref byZusatzNo, bChangeDirection, vecRichtung1,
                                                                                vecRichtung2, schriftRichtung);
                                    }
                                }
                            }
                        }

                        // A profile and end height texts exist only for an exact RohrDO type with
                        // a GipsLineConfigurationDO.
                        if (this.Data.GetType() == typeof(RohrDO))
                        {
                            GipsLineConfigurationDO haltkonfig = this.Konfiguration as GipsLineConfigurationDO;

                            if (haltkonfig != null)
                            {
                                // The profile is skipped when it is set to NichtZeichnen, and also
                                // when GetProfileWidth gives nothing above 0.
                                if (haltkonfig.Profil != EShowProfile.NichtZeichnen)
                                {
                                    this.CreateProfil(btr, trans, haltkonfig, xData);
                                }

                                if (bSohlhoehen)
                                {
                                    // Each end text is rotated along its own end segment. The
                                    // second call overwrites bChangeDirection, so both height
                                    // texts use the value computed for the last segment.
                                    double schriftRichtung1 = GetTextDirection(VectorFirstSegment, false, ref horzmode, out bChangeDirection);
                                    double schriftRichtung2 = GetTextDirection(VectorLastSegment, false, ref horzmode, out bChangeDirection);

                                    this.CreateSohlhoehe(btr, trans, objekt, haltkonfig, this.xData, schriftRichtung1, bChangeDirection, true, iNachkomma, bHbs);
                                    this.CreateSohlhoehe(btr, trans, objekt, haltkonfig, this.xData, schriftRichtung2, bChangeDirection, false, iNachkomma, bHbs);
                                }
                            }
                        }


                        // Only this configuration type gets the xData written to the main entity,
                        // after all extras have registered their slots.
                        if (this.Konfiguration is GipsLineConfigurationDO)
                        {
                            this.xData.SetXD(entity);
                        }

                        trans.Commit();
                        entity?.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    // Abort discards every entity appended in this transaction before the error is
                    // shown.
                    trans.Abort();
                    Drawing.ShowError(null, ex);
                }
            }
        }

        /// <summary>
        /// Direction of the last segment, cached after the first read. It runs from the
        /// second-to-last LineString point (or from Start when there is no LineString) to Ende.
        /// When that point has no Z, both heights are taken as 0, which gives a flat vector; for
        /// example, (2, 2, NaN) to Ende (5, 6, 9) gives (3, 4, 0).
        /// </summary>
        protected Vector3d VectorLastSegment
        {
            get
            {
                if (_VectorLastSegment != Vector3d.ZAxis)
                    return _VectorLastSegment;

                var segStart = lineString != null ? lineString.GetPointN(lineString.NumPoints - 2)
                                            : new Point(Start[0], Start[1], Start[2]);
                Point3d point3d = new Point3d(segStart.X, segStart.Y, double.IsNaN(segStart.Z) ? 0 : segStart.Z);
                _VectorLastSegment = point3d.GetVectorTo(new Point3d(this.Ende[0], this.Ende[1], double.IsNaN(segStart.Z) ? 0 : this.Ende[2]));
                return _VectorLastSegment;
            }
        }


        /// <summary>
        /// Direction of the first segment, cached like VectorLastSegment. It runs from Start to the
        /// second LineString point, or to Ende when there is no LineString. A missing Z at that
        /// point gives a Z part of 0, while X and Y stay unchanged.
        /// </summary>
        protected Vector3d VectorFirstSegment
        {
            get
            {
                if (_VectorFirstSegment == Vector3d.ZAxis)
                {
                    if (lineString != null)
                    {
                        Point xy = lineString.GetPointN(1);
                        _VectorFirstSegment = new Vector3d(xy.X - this.Start[0], xy.Y - this.Start[1], double.IsNaN(xy.Z) ? 0 : xy.Z - this.Start[2]);
                    }
                    else
                        _VectorFirstSegment = new Vector3d(this.Ende[0] - this.Start[0], this.Ende[1] - this.Start[1], this.Ende[2] - this.Start[2]);
                }
                return _VectorFirstSegment;
            }
        }


        /// <summary>
        /// Draws one label as DBText entities, one per non-empty text line, and registers each in
        /// xData under the next slot number. Position, rotation and visibility come from a stored
        /// GipsFreistellungDO for the label number when one exists; otherwise the label is placed
        /// by its offsets around TextPosition.
        /// </summary>
        private void CreateTextBeschriftung(Teigha.DatabaseServices.BlockTableRecord btr, Teigha.DatabaseServices.Transaction tr, global::Gips.Interface.IGipsLabelConfiguration label, EvdaniaObjektDO kante, ref Byte byZusatzNo, bool changeDirection, Teigha.Geometry.Vector2d xVec, Teigha.Geometry.Vector2d yVec, double rotation)
        {
            LabelConfig konfig = new LabelConfig(label);

            // Content objects are resolved through GetObjects. Null means there is nothing to
            // show, and then no slot is used.
            object[] objects = this.GetObjects.GetObjects(konfig.ListLabelContent, this.Data);
            if (objects == null) return;

            List<string> listTexte = LabelConfig.CreateTexte(label, objects);

            int zeile = -1;
            // change mirrors all offsets for directions flagged by GetTextDirection.
            double change = changeDirection ? -1.0 : 1.0;
            GipsFreistellungDO freigestellt = null;

            Int16 beschriftungsnr = 0;
            Teigha.Geometry.Point2d posText;
            bool nichtZeichnen = false;
            double? dRotation = null;
            if (kante != null)
            {
                if (konfig.Nr != null)
                {
                    // Stored positions are looked up only when both the data object and a label
                    // number are present.
                    freigestellt = kante.GetGipsFreistellungByBeschriftungsNr((Int16)konfig.Nr);

                }
            }

            if (freigestellt != null)
            {
                beschriftungsnr = freigestellt.BeschriftungsNr;
                posText = new Teigha.Geometry.Point2d(freigestellt.XPosition, freigestellt.YPosition);
                nichtZeichnen = freigestellt.NichtZeichnen;
                dRotation = freigestellt.Rotation;
            }
            else
            {
                beschriftungsnr = (Int16)(konfig.Nr == null ? 0 : konfig.Nr);
                // xVec receives the normal of the line and yVec its direction, so XOffsetEff moves
                // the label across the line and YOffsetEff along it, both mirrored by change.
                posText = new Teigha.Geometry.Point2d(TextPosition[0], TextPosition[1]) + change * konfig.XOffsetEff * xVec + change * konfig.YOffsetEff * yVec;
            }

            // A stored hidden flag suppresses the whole label, and the slot counter is not
            // advanced.
            if (nichtZeichnen)
            {
                return;
            }

            foreach (string s in listTexte)
            {
                double dx = 0.0;
                double dy = 0.0;

                // Empty strings neither create text nor advance zeile, so the next text takes the
                // free row.
                if (!string.IsNullOrEmpty(s))
                {
                    zeile++;

                    // Abstand zwischen Zeilen = 1.5 * Texthoehe
                    double yRel = zeile * konfig.TPHeightEff * -1.5;
                    // Rows step along yVec. With TPHeightEff 0.5, the third non-empty line (zeile
                    // 2) is moved by −1.5 × change along yVec.
                    Teigha.Geometry.Point2d posZeile = posText + change * yRel * yVec;

                    dx = posZeile.X;
                    dy = posZeile.Y;

                    Teigha.DatabaseServices.DBText txtMain = new Teigha.DatabaseServices.DBText();
                    txtMain.Position = new Teigha.Geometry.Point3d(dx, dy, 0);
                    txtMain.TextString = s;

                    TextAttributes.Set(this.Zeichnung, konfig, txtMain);

                    // Attachment −1 stands for automatic placement: the text is centered, sits on
                    // the baseline for a non-negative YOffset and hangs from its top for a
                    // negative one.
                    if ((int)konfig.TPAttachment == -1)
                    {
                        txtMain.HorizontalMode = Teigha.DatabaseServices.TextHorizontalMode.TextCenter;

                        if (konfig.YOffset >= 0.0)
                            txtMain.VerticalMode = Teigha.DatabaseServices.TextVerticalMode.TextBase;
                        else
                            txtMain.VerticalMode = Teigha.DatabaseServices.TextVerticalMode.TextTop;
                    }

                    // For any alignment other than baseline-left, the text is placed by its
                    // AlignmentPoint, so it is set to the same point; a failure there is ignored.
                    if (!(txtMain.VerticalMode.Equals(Teigha.DatabaseServices.TextVerticalMode.TextBase) && txtMain.HorizontalMode.Equals(Teigha.DatabaseServices.TextHorizontalMode.TextLeft)))
                    {
                        try
                        {
                            txtMain.AlignmentPoint = txtMain.Position;
                        }
                        catch (System.Exception) { }
                    }

                    txtMain.ColorIndex = (int)konfig.ColorIndex;

                    // A stored rotation takes precedence over the computed rotation.
                    if (dRotation != null)
                    {
                        txtMain.Rotation = (double)dRotation;
                    }
                    else
                    {
                        txtMain.Rotation = rotation;
                    }

                    btr.AppendEntity(txtMain);
                    LayerManager.SetLayer(txtMain, konfig.Layer);

                    // Label numbers of 256 and above are stored as 0, because the slot record
                    // holds a byte.
                    TextZusatz textNr = new TextZusatz(byZusatzNo++, beschriftungsnr < 256 ? (Byte)beschriftungsnr : (Byte)0, (byte)konfig.ColoringPart, false, false);
                    xData.SetText(txtMain, textNr);
                    tr.AddNewlyCreatedDBObject(txtMain, true);
                    SetColor(txtMain, konfig.ColoringPart);
                    txtMain?.Dispose();
                }
            }
        }


        /// <summary>
        /// Width of the profile band: −1 for data other than an exact RohrDO, 0 when the chosen
        /// source has no usable value, otherwise the source value × FaktorProfilBreiteEff.
        /// WidthFromData uses the profile width, FixedWidth a positive fixed width, and
        /// WidthFromHeight the profile height divided by 1000; for example, 300 with factor 2 gives
        /// 0.6. Callers skip the profile for any result that is not above 0.
        /// </summary>
        protected double GetProfileWidth(GipsLineConfigurationDO konfig)
        {
            if (this.Data.GetType() != typeof(RohrDO))
                return -1;

            if (konfig.Profil == EShowProfile.WidthFromData)
            {
                double? dWidth = (this.Data as RohrDO).GetProfilBreite();
                if (dWidth.HasValue)
                    return dWidth.Value * konfig.FaktorProfilBreiteEff;
            }
            else if (konfig.Profil == EShowProfile.FixedWidth)
            {
                if (konfig.FixeProfilBreite.HasValue)
                {
                    if (konfig.FixeProfilBreite.Value > 0)
                        return konfig.FixeProfilBreite.Value * konfig.FaktorProfilBreiteEff;
                }
            }
            else if (konfig.Profil == EShowProfile.WidthFromHeight)
            {
                double? dHeight = (this.Data as RohrDO).GetProfilHoeheMM();
                if (dHeight.HasValue)
                    return (dHeight.Value / 1000) * konfig.FaktorProfilBreiteEff;
            }

            return 0;
        }

        /// <summary>
        /// Vertices for the profile band, all in 2D: Start moved forward by offsetOben along the
        /// first segment, the inner LineString points unchanged, and Ende moved back by offsetUnten
        /// along the last segment. Example: Start (0, 0) with first segment (10, 0) and offsetOben
        /// 0.5 gives (0.5, 0). On any exception the plain Start and Ende are returned.
        /// </summary>
        private Teigha.Geometry.Point2d[] GetProfilePoints()
        {
            try
            {
                double dStartX = 0.0;
                double dStartY = 0.0;
                double dEndX = 0.0;
                double dEndY = 0.0;

                Vector2d vecSt = new Vector2d(this.VectorFirstSegment.X, this.VectorFirstSegment.Y);
                Vector2d vecEnd = new Vector2d(this.VectorLastSegment.X, this.VectorLastSegment.Y);

                // Only the unit directions are needed, so the offsets are measured in drawing
                // units along each end segment.
                vecSt = vecSt.GetNormal();
                vecEnd = vecEnd.GetNormal();

                dStartX = this.Start[0] + offsetOben * vecSt.X;
                dStartY = this.Start[1] + offsetOben * vecSt.Y;
                dEndX = this.Ende[0] - offsetUnten * vecEnd.X;
                dEndY = this.Ende[1] - offsetUnten * vecEnd.Y;


                // Without a LineString of more than two points, the band is a single segment.
                if (this.lineString == null || this.lineString.NumPoints <= 2)
                {
                    return new Point2d[] { new Point2d(dStartX, dStartY),
                                            new Point2d(dEndX, dEndY) };
                }


                var lp = new List<Point2d>(lineString.NumPoints);

                lp.Add(new Point2d(dStartX, dStartY));
                for (int i = 1; i < this.lineString.NumPoints - 1; i++)
                {
                    Point p = this.lineString.GetPointN(i);
                    lp.Add(new Point2d(p.X, p.Y));
                }
                lp.Add(new Point2d(dEndX, dEndY));

                return lp.ToArray();
            }
            catch (System.Exception) { }

            return new Point2d[] { new Point2d(this.Start[0], this.Start[1]),
                                                    new Point2d(this.Ende[0], this.Ende[1]) };

        }


        /// <summary>
        /// Draws the profile as a 2D polyline of constant width along GetProfilePoints and
        /// registers it in slot Profil. A width that is not above 0 draws nothing.
        /// </summary>
        private void CreateProfil(Teigha.DatabaseServices.BlockTableRecord btr, Teigha.DatabaseServices.Transaction tr, GipsLineConfigurationDO konfig, GipsXData xdata)
        {
            double profilBreite = this.GetProfileWidth(konfig);
            if (profilBreite <= 0)
                return;

            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline();

            Teigha.Geometry.Point2d[] profilPunkte = this.GetProfilePoints();

            for (int i = 0; i < profilPunkte.Length; i++)
            {
                polyline.AddVertexAt(i, profilPunkte[i], 0, 0, 0);
            }

            polyline.ConstantWidth = profilBreite;
            polyline.ColorIndex = (int)konfig.ProfilColorIndex;
            btr.AppendEntity(polyline);
            polyline.Linetype = "ByLayer";
            LayerManager.SetLayer(polyline, konfig.LayerProfil);
            tr.AddNewlyCreatedDBObject(polyline, true);
            // Slot Profil is where UpdateProfil looks for this polyline later.
            xdata.SetZusatz((Int16)eHaltungZusaetze.Profil, polyline);
            SetColor(polyline, global::Gips.Interface.EGipsColoringPart.Profil);
            polyline?.Dispose();
        }

        /// <summary>
        /// Draws the height text for one end. bObenUnten true stands for the start (stored label
        /// number 255, text near Start); false stands for the end (254, text near Ende). The value
        /// is the pipe's height at that end with nachkomma decimals. With SohlhoeheBedingung the
        /// text is skipped when the node reference or its height is missing, or when both heights
        /// agree after rounding.
        /// </summary>
        private void CreateSohlhoehe(Teigha.DatabaseServices.BlockTableRecord btr, Teigha.DatabaseServices.Transaction tr, EvdaniaObjektDO kante, GipsLineConfigurationDO konfig, GipsXData xdata, double rotation, bool changeDirection, bool bObenUnten, int nachkomma, Boolean hbs)
        {
            Vector3d vecRichtung3d = bObenUnten ? this.VectorFirstSegment : this.VectorLastSegment;

            // richtung1 is the unit normal flipped toward positive Y, and richtung2 the unit
            // direction of the end segment, as in Create.
            Vector2d richtung1 = new Vector2d(vecRichtung3d.Y, -vecRichtung3d.X);
            Vector2d richtung2 = new Vector2d(vecRichtung3d.X, vecRichtung3d.Y);

            richtung2 = richtung2.GetNormal();
            richtung1 = richtung1.GetNormal();
            if (richtung1.Y < 0)
                richtung1 = -richtung1;

            // Style and offsets come from the first sohlhoehen label; without one, unit offsets
            // and a text height of 1 are used.
            GipsLabelConfigurationDO label = konfig.ListLabelConfiguration.Find(ent => ent.ContentType == "sohlhoehen") as GipsLabelConfigurationDO;

            if (!(this.Data.GetType() == typeof(RohrDO)))
                return;

            RohrDO rohr = this.Data as RohrDO;

            string strSohl;
            double dx = 0.0;
            double dy = 0.0;
            double? dRotation = null;

            Teigha.DatabaseServices.TextHorizontalMode horzmode = Teigha.DatabaseServices.TextHorizontalMode.TextLeft;

            double change = changeDirection ? -1.0 : 1.0;

            GipsFreistellungDO freigestellt = null;
            byte beschriftungsnr = 0;
            Boolean nichtZeichnen = false;
            if (kante != null)
            {
                // 255 and 254 are the label numbers under which the start and end height text
                // placements are stored.
                beschriftungsnr = bObenUnten ? (byte)255 : (byte)254;
                freigestellt = kante.GetGipsFreistellungByBeschriftungsNr(beschriftungsnr);
            }

            if (freigestellt != null)
            {
                dx = freigestellt.XPosition;
                dy = freigestellt.YPosition;
                nichtZeichnen = freigestellt.NichtZeichnen;
                dRotation = freigestellt.Rotation;
            }

            // A stored hidden flag suppresses this end's text.
            if (nichtZeichnen)
            {
                return;
            }
            // A string of nachkomma zeros for the format; for example, 2 gives "00" and the format
            // "#,0.00".
            string nachkommaString = string.Empty.PadRight(nachkomma, '0');

            if (bObenUnten)
            {
                if (konfig.SohlhoeheBedingung)
                {
                    if (rohr.SchachtObenRef == null)
                        return;

                    if (!rohr.SchachtObenRef.Sohlhoehe0.HasValue)
                        return;

                    // Both heights are rounded to nachkomma decimals before comparing. For
                    // example, 101.234 and 101.229 with 2 decimals both become 101.23, so no text
                    // is drawn.
                    if (Math.Abs(Math.Round(rohr.SohlhoeheObenOr0, nachkomma) - Math.Round(rohr.SchachtObenRef.Sohlhoehe, nachkomma)) < 0.0001)
                        return;
                }
                // With nachkomma 0 the format is "#,0." and shows no decimals; separators follow
                // KanteDO.nfiNetzplan.
                strSohl = rohr.SohlhoeheObenOr0.ToString("#,0." + (nachkomma > 0 ? nachkommaString : string.Empty), KanteDO.nfiNetzplan);

                if (label != null)
                {
                    if (label.ListLabelContent != null && label.ListLabelContent.Count > 0)
                    {
                        global::Gips.Interface.LabelContent content = label.ListLabelContent[0];
                        // With a prefix, the text becomes prefix, value and postfix separated by
                        // spaces; with only a postfix, the postfix is appended after a space.
                        if (!string.IsNullOrWhiteSpace(content.Prefix))
                        {
                            strSohl = content.Prefix + " " + strSohl + " " + content.Postfix;
                        }
                        else if (!string.IsNullOrWhiteSpace(content.Postfix))
                        {
                            strSohl = strSohl + " " + content.Postfix;
                        }
                    }
                }

                // hbs appends the height system display of the data's system after a space.
                if (hbs)
                {
                    strSohl = strSohl + " " + ((this.Data as EvdaniaObjektDO).EvdaniaSystem as ExtranSystem)?.HoehenbezugssystemDisplay;
                }

                // Without a stored position, the text starts at Start and is shifted along the
                // segment direction and toward the positive-Y side by the label offsets scaled by
                // change. Without a label, it is shifted by one unit along each.
                if (freigestellt == null)
                {
                    if (label != null)
                    {
                        double offsetX = change * label.XOffsetEff;
                        double offsetY = change * label.YOffsetEff;

                        dx = this.Start[0] + richtung2.X * offsetX + richtung1.X * offsetX;
                        dy = this.Start[1] + richtung2.Y * offsetY + richtung1.Y * offsetY;
                    }
                    else
                    {
                        dx = this.Start[0] + richtung2.X * change + richtung1.X * change;
                        dy = this.Start[1] + richtung2.Y * change + richtung1.Y * change;
                    }
                }
            }
            else
            {
                // The end side applies the same suppression rule against the end node reference.
                if (konfig.SohlhoeheBedingung)
                {
                    if (rohr.SchachtUntenRef == null)
                        return;

                    if (!rohr.SchachtUntenRef.Sohlhoehe0.HasValue)
                        return;

                    if (Math.Abs(Math.Round(rohr.SohlhoeheUntenOr0, nachkomma) - Math.Round(rohr.SchachtUntenRef.Sohlhoehe, nachkomma)) < 0.0001)
                        return;
                }
                strSohl = rohr.SohlhoeheUntenOr0.ToString("#,0." + (nachkomma > 0 ? nachkommaString : string.Empty), KanteDO.nfiNetzplan);

                if (label != null)
                {
                    if (label.ListLabelContent != null && label.ListLabelContent.Count > 0)
                    {
                        global::Gips.Interface.LabelContent content = label.ListLabelContent[0];
                        if (!string.IsNullOrWhiteSpace(content.Prefix))
                        {
                            strSohl = content.Prefix + " " + strSohl + " " + content.Postfix;
                        }
                        else if (!string.IsNullOrWhiteSpace(content.Postfix))
                        {
                            strSohl = strSohl + " " + content.Postfix;
                        }
                    }
                }

                if (hbs)
                {
                    strSohl = strSohl + " " + ((this.Data as EvdaniaObjektDO).EvdaniaSystem as ExtranSystem)?.HoehenbezugssystemDisplay;
                }

                if (freigestellt == null)
                {
                    if (label != null)
                    {
                        double offsetX = change * label.XOffsetEff;
                        double offsetY = change * label.YOffsetEff;

                        // At Ende the shift along the direction is subtracted, so the text sits
                        // before the end point, not past it.
                        dx = this.Ende[0] - richtung2.X * offsetX + richtung1.X * offsetX;
                        dy = this.Ende[1] - richtung2.Y * offsetY + richtung1.Y * offsetY;
                    }
                    else
                    {
                        dx = this.Ende[0] - richtung2.X * change + richtung1.X * change;
                        dy = this.Ende[1] - richtung2.Y * change + richtung1.Y * change;
                    }
                }
            }


            Teigha.DatabaseServices.DBText txtMain = new Teigha.DatabaseServices.DBText();

            // Without a label, the text keeps its default style and gets width factor and height
            // 1.
            if (label != null)
            {
                txtMain.WidthFactor = label.TPWidthFactor;
                txtMain.Height = label.TPHeightEff;
                txtMain.ColorIndex = (int)label.ColorIndex;
                if (!string.IsNullOrWhiteSpace(label.TPTextStyle))
                {
                    txtMain.TextStyleId = this.Zeichnung.GetTextStyleId(label.TPTextStyle);
                }
            }
            else
            {
                txtMain.WidthFactor = 1.0;
                txtMain.Height = 1.0;
            }


            txtMain.Position = new Teigha.Geometry.Point3d(dx, dy, 0);

            // The start text is left-aligned for segments running toward positive X and
            // right-aligned otherwise; the end text uses the opposite alignment.
            if (richtung2.X > 0)
                horzmode = bObenUnten ? Teigha.DatabaseServices.TextHorizontalMode.TextLeft : Teigha.DatabaseServices.TextHorizontalMode.TextRight;
            else
                horzmode = bObenUnten ? Teigha.DatabaseServices.TextHorizontalMode.TextRight : Teigha.DatabaseServices.TextHorizontalMode.TextLeft;

            txtMain.HorizontalMode = horzmode;

            if (!(txtMain.VerticalMode.Equals(Teigha.DatabaseServices.TextVerticalMode.TextBase) && txtMain.HorizontalMode.Equals(Teigha.DatabaseServices.TextHorizontalMode.TextLeft)))
            {
                try
                {
                    txtMain.AlignmentPoint = txtMain.Position;
                }
                catch (System.Exception) { }
            }

            txtMain.TextString = strSohl;
            // A stored rotation takes precedence over the rotation of the end segment.
            if (dRotation != null)
            {
                txtMain.Rotation = (double)dRotation;
            }
            else
            {
                txtMain.Rotation = rotation;
            }

            btr.AppendEntity(txtMain);
            if (label != null)
            {
                LayerManager.SetLayer(txtMain, label.Layer);
            }
            else
            {
                // Without a label, the layer is the line layer plus the height postfix.
                LayerManager.SetLayer(txtMain, konfig.Layer + GipsLayer.Postfix_SOHLHOEHE);
            }

            // Stored in slot SohlhoeheOben or SohlhoeheUnten with coloring part Sohlhoehe, so
            // UpdateSohlhoehe can find this text again by slot.
            TextZusatz textNr = new TextZusatz(bObenUnten ? (Byte)eHaltungZusaetze.SohlhoeheOben : (Byte)eHaltungZusaetze.SohlhoeheUnten, beschriftungsnr, (Byte)global::Gips.Interface.EGipsColoringPart.Sohlhoehe, false, false);

            xData.SetText(txtMain, textNr);

            tr.AddNewlyCreatedDBObject(txtMain, true);
            SetColor(txtMain, global::Gips.Interface.EGipsColoringPart.Sohlhoehe);
            txtMain?.Dispose();
        }

        /// <summary>
        /// Refits the stored profile polyline to the current points, width, layer and color.
        /// Nothing happens when the width is not above 0 or no profile slot exists. If the slot
        /// does not hold a Polyline, a new profile is drawn in model space instead.
        /// </summary>
        private void UpdateProfil(Teigha.DatabaseServices.Transaction tr, GipsLineConfigurationDO konfig, GipsXData xdata)
        {
            double profilBreite = this.GetProfileWidth(konfig);
            if (profilBreite <= 0)
                return;

            Teigha.DatabaseServices.ObjectId profile = xdata.GetZusatzId((int)eHaltungZusaetze.Profil);
            if (!profile.IsValid)
                return;

            Teigha.DatabaseServices.Polyline polyline = (trans.GetObject(profile, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Polyline);

            // A slot pointing to something other than a Polyline leads to a fresh profile being
            // drawn and registered.
            if (polyline == null)
            {
                Teigha.DatabaseServices.BlockTable bt = (tr.GetObject(this.db.BlockTableId, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.BlockTable);

                Teigha.DatabaseServices.BlockTableRecord btr = (tr.GetObject(bt[Teigha.DatabaseServices.BlockTableRecord.ModelSpace], Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.BlockTableRecord);

                this.CreateProfil(btr, tr, konfig, xdata);
                return;
            }

            // The polyline was opened for read and is switched to write before it is edited.
            polyline.UpgradeOpen();

            Teigha.Geometry.Point2d[] profilPunkte = this.GetProfilePoints();

            // New points are inserted before the old vertices, then everything from index
            // profilPunkte.Length on is removed, which drops exactly the old vertices. Example: 2
            // old and 3 new give n0 n1 n2 o0 o1, and removing at index 3 twice leaves n0 n1 n2.
            for (int i = 0; i < profilPunkte.Length; i++)
            {
                polyline.AddVertexAt(i, profilPunkte[i], 0, 0, 0);
            }

            while (polyline.NumberOfVertices > profilPunkte.Length)
            {
                polyline.RemoveVertexAt(profilPunkte.Length);
            }

            // Width, layer and color are taken from the current configuration, so changed settings
            // are applied without a redraw.
            polyline.ConstantWidth = profilBreite;
            polyline.Layer = konfig.LayerProfil;
            polyline.ColorIndex = (int)konfig.ProfilColorIndex;
        }



        /// <summary>
        /// Rewrites the stored height text for one end (bObenUnten true for the start) with the
        /// current value, or erases it when SohlhoeheBedingung hides it. Unlike CreateSohlhoehe, it
        /// never creates a text when the slot is empty, and it adds no height system suffix.
        /// </summary>
        private void UpdateSohlhoehe(Teigha.DatabaseServices.Transaction tr, GipsLineConfigurationDO konfig, GipsXData xdata, bool bObenUnten, int nachkomma)
        {
            GipsLabelConfigurationDO label = konfig.ListLabelConfiguration.Find(ent => ent.ContentType == "sohlhoehen") as GipsLabelConfigurationDO;

            if (!(this.Data.GetType() == typeof(RohrDO)))
                return;

            RohrDO rohr = this.Data as RohrDO;

            if (rohr == null)
                return;

            Teigha.DatabaseServices.ObjectId idText = Teigha.DatabaseServices.ObjectId.Null;
            string strSohl = null;
            // Here the format is always "#,0." plus the zeros, so nachkomma 0 gives whole numbers.
            string nachkommaString = string.Empty.PadRight(nachkomma, '0');

            if (bObenUnten)
            {
                idText = xdata.GetZusatzId((int)eHaltungZusaetze.SohlhoeheOben);

                // No valid slot means the text was never drawn, so nothing is updated for this
                // end.
                if (!idText.IsValid)
                    return;

                // Wenn beim Knoten die Sohlhöhe nicht gesetzt ist, dann soll die Sohlhöhe an
                // der Haltung nicht angezeigt werden.
                if (konfig.SohlhoeheBedingung)
                {
                    if (rohr.SchachtObenRef == null)
                    {
                        strSohl = "";
                    }
                    else if (!rohr.SchachtObenRef.Sohlhoehe0.HasValue)
                    {
                        strSohl = "";
                    }
                    else if (Math.Abs(Math.Round(rohr.SohlhoeheObenOr0, nachkomma) - Math.Round(rohr.SchachtObenRef.Sohlhoehe, nachkomma)) < 0.0001)
                    {
                        strSohl = "";
                    }
                    else
                    {
                        strSohl = rohr.SohlhoeheObenOr0.ToString("#,0." + nachkommaString, KanteDO.nfiNetzplan);
                    }
                }
                else
                {
                    strSohl = rohr.SohlhoeheObenOr0.ToString("#,0." + nachkommaString, KanteDO.nfiNetzplan);
                }
            }
            else
            {
                idText = xdata.GetZusatzId((int)eHaltungZusaetze.SohlhoeheUnten);

                if (!idText.IsValid)
                    return;

                // Wenn beim Knoten die Sohlhöhe nicht gesetzt ist, dann soll die Sohlhöhe an
                // der Haltung nicht angezeigt werden.
                if (konfig.SohlhoeheBedingung)
                {
                    if (rohr.SchachtUntenRef == null)
                    {
                        strSohl = "";
                    }
                    else if (!rohr.SchachtUntenRef.Sohlhoehe0.HasValue)
                    {
                        strSohl = "";
                    }
                    else if (Math.Abs(Math.Round(rohr.SohlhoeheUntenOr0, nachkomma) - Math.Round(rohr.SchachtUntenRef.Sohlhoehe, nachkomma)) < 0.0001)
                    {
                        strSohl = "";
                    }
                    else
                    {
                        strSohl = rohr.SohlhoeheUntenOr0.ToString("#,0." + nachkommaString, KanteDO.nfiNetzplan);
                    }
                }
                else
                {
                    strSohl = rohr.SohlhoeheUntenOr0.ToString("#,0." + nachkommaString, KanteDO.nfiNetzplan);
                }
            }

            // An emptied string stays empty, so the erase below still happens.
            if (label != null && !string.IsNullOrEmpty(strSohl))
            {
                // Überschreibe die Höhenangabe mit einem bestimmten Wert
                if (label.ListLabelContent != null && label.ListLabelContent.Count > 0)
                {
                    global::Gips.Interface.LabelContent content = label.ListLabelContent[0];
                    if (!string.IsNullOrWhiteSpace(content.Prefix))
                    {
                        strSohl = content.Prefix + " " + strSohl + " " + content.Postfix;
                    }
                    else
                    {
                        // Unlike CreateSohlhoehe, this branch appends the postfix even when it is
                        // empty, so a trailing space can appear.
                        strSohl = strSohl + " " + content.Postfix;
                    }
                }
            }

            Teigha.DatabaseServices.DBObject text = null;
            try
            {
                // Opening the text for write can throw, for example for an erased entity. Each
                // failure is logged and ends the update for this end.
                text = trans.GetObject(idText, Teigha.DatabaseServices.OpenMode.ForWrite);
            }
            catch (Teigha.Runtime.Exception erg)
            {
                if (erg.ErrorStatus == Teigha.Runtime.ErrorStatus.WasErased)
                {
                    Evdania.IO.Logger.Log.Message(Resources.FehlerTextSohlhoeheIstGeloescht);
                }
                Evdania.IO.Logger.Log.Message(erg.Message);
                return;
            }
            catch (System.Exception erg)
            {
                Evdania.IO.Logger.Log.Message(erg.Message);
                return;
            }


            // Slots holding anything other than a DBText are left alone.
            Teigha.DatabaseServices.DBText texttext = text as Teigha.DatabaseServices.DBText;
            if (texttext == null)
                return;

            if (string.IsNullOrEmpty(strSohl))
            {
                // A hidden value erases the existing text. A later Create would be needed to draw
                // it again.
                texttext.Erase();
                return;
            }

            texttext.TextString = strSohl;

            // Without a label, the text goes to the configured height layer.
            if (label != null)
            {
                texttext.Layer = label.Layer;
            }
            else
            {
                texttext.Layer = konfig.LayerSohlhoehe;
            }
        }


        /// <summary>
        /// Refreshes an existing Line element in the open transaction. It moves the end points to
        /// the node coordinates, then rewrites label texts, the profile and the end height texts in
        /// place. It returns false when an end moved by more than 0.01, when the data has Redraw
        /// set, or when the entity, transaction or configuration is missing. It returns true
        /// otherwise, including when Data is not a KanteDO or the main entity is not a Line.
        /// </summary>
        public override bool Update()
        {
            bool bRet = false;
            base.Update();

            if (this.MainEntity == null)
                return bRet;

            // All reads and writes below go through this stored transaction, so it must still be
            // open.
            if (trans == null)
                return bRet;

            if (trans.IsDisposed)
                return bRet;

            if (GetObjects == null)
                GetObjects = StandardGetObjects;

            Teigha.DatabaseServices.Line readLine = this.MainEntity as Teigha.DatabaseServices.Line;
            KanteDO kante = this.Data as KanteDO;
            bool bRedraw = false;

            if (kante == null)
                return true;

            // Only a straight Line main entity is refreshed; a Polyline3d element is left as it
            // is.
            if (readLine != null)
            {
                if (this.Konfiguration == null)
                    return bRet;

                MapLineConfig konfig = null;

                if (this.Konfiguration is MapLineConfig)
                {
                    konfig = this.Konfiguration as MapLineConfig;
                }
                else
                {
                    konfig = new MapLineConfig(this.Konfiguration as global::Gips.Interface.IGipsLineConfiguration);
                }

                // The line type scale is refreshed before any possible early return.
                readLine.LinetypeScale = konfig.LineTypeScale;

				// End points are refreshed only when both node references have X and Y
				// coordinates.
				if (kante.SchachtObenRef != null && kante.SchachtUntenRef != null)
                {
                    if (kante.SchachtObenRef.XKoordinate.HasValue
                        && kante.SchachtObenRef.YKoordinate.HasValue
                        && kante.SchachtUntenRef.XKoordinate.HasValue
                        && kante.SchachtUntenRef.YKoordinate.HasValue)
                    {

                        // Heights come from the KanteSohleDO end heights when available, otherwise
                        // from the node heights.
                        Teigha.Geometry.Point3d pSt = new Teigha.Geometry.Point3d(kante.SchachtObenRef.XKoordinate.Value,
                                                        kante.SchachtObenRef.YKoordinate.Value, kante is KanteSohleDO ? (kante as KanteSohleDO).SohlhoeheObenOr0 : kante.SchachtObenRef.Sohlhoehe);

                        Teigha.Geometry.Point3d pEnd = new Teigha.Geometry.Point3d(kante.SchachtUntenRef.XKoordinate.Value,
                                                        kante.SchachtUntenRef.YKoordinate.Value, kante is KanteSohleDO ? (kante as KanteSohleDO).SohlhoeheUntenOr0 : kante.SchachtUntenRef.Sohlhoehe);

                        // Changes of 0.01 or less count as unmoved; for example, a node shifted by
                        // 0.005 still lets the texts be updated in place.
                        bool change1 = pSt.DistanceTo(readLine.StartPoint) > 0.01;
                        bool change2 = pEnd.DistanceTo(readLine.EndPoint) > 0.01;
                        if (change1 || change2)
                            bRedraw = true;

                        // The new points are written even when a redraw is signalled, so in this
                        // branch Start and Ende match the nodes afterwards.
                        readLine.StartPoint = pSt;
                        readLine.EndPoint = pEnd;

                        this.Start = pSt.ToArray();
                        this.Ende = pEnd.ToArray();
                    }
                }

                if (kante.Redraw)
                    bRedraw = true;

                if (bRedraw)
                    return false;

                // Same first text slot as in Create: 6 for an exact RohrDO type, 0 otherwise.
                Byte zusatzNo = (Byte)(this.Data.GetType() == typeof(RohrDO) ? 6 : 0);
                int iNachkomma = 2;
                // Starts true, so the end height texts are refreshed unless a sohlhoehen label
                // without content is found.
                bool bSohlhoehen = true;

                foreach (global::Gips.Interface.IGipsLabelConfiguration ul in konfig.ListLabelConfiguration)
                {
                    LabelConfig label = new LabelConfig(ul);

                    if (ul.ContentType == "sohlhoehen")
                    {
                        if (ul.ListLabelContent != null && ul.ListLabelContent.Count > 0)
                        {
                            if (ul.ListLabelContent[0].Content == "sohlhoehe3")
                                iNachkomma = 3;
                        }
                        else
                            bSohlhoehen = false;
                    }
                    else
                    {
                        object[] objects = this.GetObjects.GetObjects(label.ListLabelContent, this.Data);
                        if (objects != null)
                        {
                            // Each label whose objects resolve takes the next slot in order and
                            // gets its whole text from CreateText. A slot that is not a DBText is
                            // skipped but still consumed.
                            if (this.xData.idArray.Count > zusatzNo)
                            {
                                Teigha.DatabaseServices.DBText txtMain = this.trans.GetObject(xData.idArray[zusatzNo++], Teigha.DatabaseServices.OpenMode.ForWrite) as Teigha.DatabaseServices.DBText;
                                if (txtMain == null)
                                    continue;
                                txtMain.TextString = LabelConfig.CreateText(label, objects);

                                if (!string.IsNullOrEmpty(label.Layer))
                                {
                                    txtMain.Layer = label.Layer;
                                }
                            }
                        }
                    }
                }

                // The profile and end height texts are refreshed only for an exact RohrDO type
                // with a GipsLineConfigurationDO.
                if (this.Data.GetType() == typeof(RohrDO))
                {
                    GipsLineConfigurationDO haltkonfig = this.Konfiguration as GipsLineConfigurationDO;
                    if (haltkonfig != null)
                    {
                        if (haltkonfig.Profil != EShowProfile.NichtZeichnen)
                        {
                            this.UpdateProfil(trans, haltkonfig, xData);
                        }
                        if (bSohlhoehen)
                        {
                            this.UpdateSohlhoehe(trans, haltkonfig, this.xData, true, iNachkomma);
                            this.UpdateSohlhoehe(trans, haltkonfig, this.xData, false, iNachkomma);
                        }
                    }
                }

                readLine?.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Drops the custom color and sets the main entity and its registered extras back to their
        /// configured colors. Fixed slots below the text start get color 256 (ByLayer in AutoCAD
        /// color indices), except the two arrow slots of a RohrDO, which take their arrow colors.
        /// Text slots take the color of the label whose number is stored in their text xData.
        /// Errors are logged, shown in a message box and give false.
        /// </summary>
        public override bool ResetColor()
        {
            bool bRet = true;
            this.customColor = null;

            if (this.MainEntity == null)
                return false;

            if (trans == null)
                return false;

            if (trans.IsDisposed)
                return false;

            try
            {
                // A missing Konfiguration is taken from the data object's own configuration.
                if (Konfiguration == null)
                {
                    if (Data is IGipsObjectExt)
                        Konfiguration = (Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
                }

                MapLineConfig konfig = new MapLineConfig(Konfiguration as global::Gips.Interface.IGipsLineConfiguration);

                // The main entity is opened for write only when its color actually differs.
                if (this.MainEntity.ColorIndex != konfig.ColorIndex)
                {
                    this.MainEntity.UpgradeOpen();
                    this.MainEntity.ColorIndex = (int)konfig.ColorIndex;
                }

                // Slot ids are read from the main entity's xData when none are loaded yet.
                if (xData.idArray.Count == 0)
                    xData.ReadXD(this.MainEntity);

                int maxTextAnzahl = this.Data.GetType() == typeof(RohrDO) ? (int)eHaltungZusaetze.Text : (int)eLineZusaetze.Text;
                int idCount = xData.idArray.Count;
                bool tmp = this.Data.GetType() == typeof(RohrDO);

                // For data other than RohrDO, maxTextAnzahl is 0, so this loop is skipped and
                // every slot is treated as a text.
                for (int i = 0; i < maxTextAnzahl && i < idCount; i++)
                {
                    Teigha.DatabaseServices.ObjectId id = xData.idArray[i];
                    if (!id.IsNull)
                    {
                        Teigha.DatabaseServices.Entity ent = this.trans.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                        if (ent != null)
                        {
                            // 256 is the default for fixed extras without a configured color of
                            // their own.
                            int color = 256;
                            if (tmp)
                            {
                                if (i == (int)eHaltungZusaetze.PfeilFliessrichtung)
                                {
                                    if ((this.Konfiguration as GipsLineConfigurationDO).FlowDirectionArrowRef != null)
                                    {
                                        color = (this.Konfiguration as GipsLineConfigurationDO).FlowDirectionArrowRef.ColorIndex;
                                    }
                                }
                                else if (i == (int)eHaltungZusaetze.PfeilGefaelle)
                                {
                                    if ((this.Konfiguration as GipsLineConfigurationDO).InclineArrowRef != null)
                                    {
                                        color = (this.Konfiguration as GipsLineConfigurationDO).InclineArrowRef.ColorIndex;
                                    }
                                }
                            }

                            if (ent.ColorIndex != color)
                            {
                                ent.UpgradeOpen();
                                ent.ColorIndex = color;
                            }
                        }
                    }
                }

                List<global::Gips.Interface.IGipsLabelConfiguration> list = konfig.ListLabelConfiguration;

                // Text slots start where the fixed extras end, matching the slot numbering used in
                // Create.
                for (int i = maxTextAnzahl; i < idCount; i++)
                {
                    Teigha.DatabaseServices.ObjectId id = xData.idArray[i];
                    if (!id.IsNull)
                    {
                        Teigha.DatabaseServices.Entity ent = this.trans.GetObject(id, Teigha.DatabaseServices.OpenMode.ForRead) as Teigha.DatabaseServices.Entity;
                        // The first slot that is not an entity ends the loop, and later slots keep
                        // their colors.
                        if (ent == null)
                            break;

                        TextZusatz txtxd;
                        if (new GipsXData().ReadTextXD(ent, out txtxd))
                        {
                            // Label numbers beyond the configured labels are ignored.
                            if (txtxd.LabelNr < list.Count)
                                if (ent.ColorIndex != list[txtxd.LabelNr].ColorIndex)
                                {
                                    ent.UpgradeOpen();
                                    ent.ColorIndex = (int)list[txtxd.LabelNr].ColorIndex;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                bRet = false;
                Evdania.IO.Logger.Log.Message(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            return bRet;
        }
        /// <summary>
        /// Shared by all instances: when false, Create skips Infobox MText labels on every line.
        /// </summary>
        public static bool FlaechenInfoErzeugen = true;

        /// <summary>
        /// Default content resolver that Create and Update assign when GetObjects is null; one
        /// instance serves all lines.
        /// </summary>
        private static MapLineConfig_GetObjects StandardGetObjects = new MapLineConfig_GetObjects();

        #region IEvdaniaNetzansichtLSLink-Implementierung

        /// <summary>
        /// Liefert den Startknoten der Haltung
        /// \gipsprivate
        /// </summary>
        public IEvdaniaNetzansichtLSNode FromEvdaniaNode
        {
            get
            {
                return GetNodeOfLine(true);
            }
        }


        /// <summary>
        /// Liefert den Endknoten der Haltung
        /// \gipsprivate
        /// </summary>
        public IEvdaniaNetzansichtLSNode ToEvdaniaNode
        {
            get
            {
                return GetNodeOfLine(false);
            }
        }


        /// <summary>
        /// Liefert ob es sich um eine Haltung (Kante) handelt.
        /// \gipsprivate
        /// </summary>
        public bool IstRohr
        {
            get
            {
                // Reported as true for every MapLine, whatever its data.
                return true;
            }
        }


        /// <summary>
        /// \gipsprivate
        /// </summary>
        public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink)
        {
            if (otherLink == null)
                return false;

            // Links count as equal when their names match; geometry and nodes are not compared.
            return this.name == otherLink.Name;
        }
        #endregion

        /// <summary>
        /// Applies the rotation from GetTextDirection to an existing text, and its horizontal mode
        /// only when bSetHorizontalMode is set.
        /// </summary>
        protected void SetTextDirection(Teigha.DatabaseServices.DBText text, Teigha.Geometry.Vector3d dir, bool bSetHorizontalMode)
        {
            double rotation = 0;
            bool bChangeDirection = false;
            Teigha.DatabaseServices.TextHorizontalMode horzmode = text.HorizontalMode;

            rotation = this.GetTextDirection(dir, bSetHorizontalMode, ref horzmode, out bChangeDirection);

            if (bSetHorizontalMode)
                text.HorizontalMode = horzmode;

            text.Rotation = rotation;
        }

        /// <summary>
        /// Turns a direction into a text rotation between about −π/2 and π/2. GetAngleTo gives an
        /// unsigned angle to the X axis, and angles from π/2 upward are turned back by π. Because
        /// cross.Z equals −Y of the direction, a downward direction gets a negative angle. Example:
        /// (1, −1) gives π/4, negated to −π/4; (−1, −1) gives 3π/4, then −π/4, then π/4.
        /// </summary>
        protected double GetTextDirection(Teigha.Geometry.Vector3d dir3d, bool bSetHorizontalMode, ref Teigha.DatabaseServices.TextHorizontalMode horzmode, out bool bChangeDirection)
        {
            Teigha.Geometry.Vector2d dir = new Teigha.Geometry.Vector2d(dir3d.X, dir3d.Y);

            double minDif = 0.000001;
            bChangeDirection = false;
            // A direction with almost no X is nudged to X = minDif and turned to point up, so a
            // non-zero vertical direction gets about π/2. Only a direction that already pointed up
            // sets bChangeDirection.
            if (Math.Abs(dir.X) < minDif)
            {
                if (dir.Y < 0)
                {
                    dir = new Teigha.Geometry.Vector2d(minDif, -dir.Y);
                    dir3d = new Teigha.Geometry.Vector3d(minDif, -dir3d.Y, dir3d.Z);
                }
                else
                {
                    dir = new Teigha.Geometry.Vector2d(minDif, dir.Y);
                    dir3d = new Teigha.Geometry.Vector3d(minDif, dir3d.Y, dir3d.Z);
                    bChangeDirection = true;
                }
            }

            // Unsigned angle in the range 0 to π, used together with the sign test below.
            double angle = dir.GetAngleTo(Teigha.Geometry.Vector2d.XAxis);
            var cross = dir3d.CrossProduct(Teigha.Geometry.Vector3d.XAxis);
            var piE = Math.PI * 0.5;
            var pi = Math.PI;

            // With horizontal mode, directions turned back by π are right-aligned and the rest
            // left-aligned.
            if (bSetHorizontalMode)
            {
                if (angle >= piE)
                {
                    horzmode = Teigha.DatabaseServices.TextHorizontalMode.TextRight;
                    angle = angle - pi;
                }
                else
                    horzmode = Teigha.DatabaseServices.TextHorizontalMode.TextLeft;

                if (cross.Z > 0)
                {
                    if (Math.Abs(angle - piE) < minDif)
                    {
                        horzmode = Teigha.DatabaseServices.TextHorizontalMode.TextRight;
                    }
                    else
                    {
                        angle = -angle;
                    }
                }
            }
            else
            {
                if (angle >= piE)
                    angle = angle - pi;

                // A downward direction gets the negated angle, apart from an angle of π/2, which
                // is kept as it is.
                if (cross.Z > 0 && Math.Abs(angle - piE) > minDif)
                {
                    angle = -angle;
                }
            }

            return angle;
        }

        /// <summary>
        /// Liefert den Knoten eines Punktes, ListLabelConfiguration 
        /// \gipsprivate
        /// </summary>
        protected IEvdaniaNetzansichtLSNode GetNodeOfLine(bool from)
        {
            IEvdaniaNetzansichtLSNode nodeVon;
            nodeVon = null;
            KanteDO kante = this.Data as KanteDO;
            if (kante != null)
            {
                KnotenDO knoten = from ? kante.SchachtObenRef : kante.SchachtUntenRef;
                if (knoten != null)
                {
                    nodeVon = MapAcadElement.GetMapAcadElement<MapPoint>(knoten, this.Zeichnung);
                }
            }
            return nodeVon;

        }

        /// <summary>
        /// Decides whether an entity of this element takes part in coloring. The object marker
        /// group always does. Otherwise a coloring part number is determined (for the main entity,
        /// for a DBText from its text xData, or for GipsNo 5 by MText or by slot number) and looked
        /// up in coloringPartsDo for this GipsNo. Without a part number, the Standard setting
        /// applies; without any settings, the answer is true.
        /// </summary>
        protected override bool IsColoringPart(Teigha.DatabaseServices.Entity readableEntity, int zusatzNr)
        {
            Byte? byPart = null;

            if (this.GipsNo == (short)global::Gips.Interface.EGipsColoringGroup.Objectmarker)
                return true;

            // The main entity uses the Profil slot number, 0, as its part number.
            if (readableEntity == this.MainEntity)
                byPart = (Byte)eHaltungZusaetze.Profil;
            else if (readableEntity is Teigha.DatabaseServices.DBText)
            {
                TextZusatz txt = new TextZusatz(0, 0, 0, false, false);
                // A text without readable text xData gets no part number and falls back to the
                // Standard setting.
                if (xData.ReadTextXD(readableEntity, out txt))
                    byPart = txt.ColoringPart;
            }
            else if (this.GipsNo == 5) // Nur bei Kanten zu verwenden
            {
                if (readableEntity is Teigha.DatabaseServices.MText)
                    byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Text;
                else
                    switch (zusatzNr)
                    {
                        case (Int16)eHaltungZusaetze.Profil:
                            byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Profil;
                            break;
                        case (Int16)eHaltungZusaetze.PfeilFliessrichtung:
                            byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Fließpfeil;
                            break;
                        case (Int16)eHaltungZusaetze.PfeilGefaelle:
                            byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Gefaellepfeil;
                            break;
                        case (Int16)eHaltungZusaetze.SohlhoeheOben:
                        case (Int16)eHaltungZusaetze.SohlhoeheUnten:
                            byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Sohlhoehe;
                            break;
                        case (Int16)eHaltungZusaetze.InfoboxRahmen:
                            byPart = (Byte)global::Gips.Interface.EGipsColoringPart.Text;
                            break;
                    }
            }

            // A part number is looked up only when per-object coloring settings exist; otherwise
            // the answer is true.
            if (byPart != null)
            {
                if (this.coloringPartsDo != null && this.coloringPartsDo.ColoringPartsObjekte != null)
                    return this.coloringPartsDo.ColoringPartsObjekte.PartsObjekt[(int)this.GipsNo].Parts[(int)byPart];
            }
            else if (this.coloringPartsDo != null)
                return this.coloringPartsDo.Standard;

            return true;
        }
    }
}
