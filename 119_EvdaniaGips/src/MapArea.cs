/*
 * Draws and maintains the AutoCAD entities for area data objects (FlaecheDO, GipsEinzugsflaecheDO,
 * FlurstueckDO, PauschalflaecheDO) in a drawing database. Create builds a Polyline or MPolygon
 * from the object's NetTopologySuite geometry. A FlaecheDO with neither geometry nor the polygonal
 * flag instead gets a symbol block placed beside its Haltung. Update finds the entity again
 * through the stored handle, while Erase and ResetColor work on MainEntity. Every polygon area
 * carries GIPS xdata whose id lists (idArray, idArrayEx1) tie it to its extra entities: connection
 * lines to the connected structure and label MText with an optional frame. All drawing work runs
 * inside database transactions, and the static Massstab and MultipartDonutValidator are shared by
 * all instances.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.Map.Platform;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Extran.Data.DataRepository;
using Evdania.IO.Logger;

using Evdania.Extran.Database.AbwasserTechnik;
using Evdania.Gips.Data.BusinessLogic.Stoffverteilung;

using Evdania.Gips.DataPreparation;
using System.Windows.Forms;
using Autodesk.GIS.Common.Platform;
using Autodesk.GIS.Common.MapObjects;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.Messwerte;
using Evdania.Gips.Flurstuecke;
using Evdania.Gips.Haltungen;
using Evdania.IO;
using Evdania.Basestructures;

using Gips.Interface;
using NetTopologySuite.Geometries;
using Color = Autodesk.AutoCAD.Colors.Color;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
    /// <summary>
    /// Adds area drawing to MapAcadElement. Data holds the area object and MainEntity the drawn
    /// entity. The xData field holds the GIPS xdata that is read from or written to that entity.
    /// </summary>
    public class MapArea : MapAcadElement
    {
        /// <summary>
        /// Default object retrieval configuration shared by every instance. Update and Create
        /// assign it to GetObjects only when no other configuration has been set.
        /// </summary>
        private static MapAreaConfig_GetObjects StandardGetObjects = new MapAreaConfig_GetObjects();
        #region Properties

        /// <summary>
        /// Scale shared by all instances. When its Block factor differs from 1 by more than 0.0001,
        /// it enlarges block symbols twice: in the shift away from the pipe and in InsertBlock's
        /// scaling. Null means unscaled.
        /// </summary>
        public static GipsMassstabDO Massstab = null;
        public static int splitNCount = 0;

        /// <summary>
        /// Shared validator that CreateNormalRepresentation consults whenever a new area becomes an
        /// MPolygon. When it is null, that step is skipped.
        /// </summary>
        public static GipsMultipartDonutValidatorDO MultipartDonutValidator { get; set; }

        /// <summary>
        /// Area type of a FlaecheDO. The entity constructor takes it from the layer name, and
        /// Update, Create and block insertion refresh it from the data object. Update sets it to
        /// null for any data that is not a FlaecheDO.
        /// </summary>
        public EFlaechentyp? GipsFlaechentyp { get; set; }
        #endregion

        /// <summary>
        /// Slot numbers of the extra entities recorded in the xdata. ResetColor reads slot 0 for
        /// the connection line, 2 for the info box frame and 3 for the text. CreateFlaecheninfo
        /// passes 2 to CreateMTextRahmen for the frame.
        /// </summary>
        public enum eAreaZusaetze
        {
            Verbindungslinie = 0,
            Schraffur = 1,
            InfoboxRahmen = 2,
            Text = 3,
        }
        #region Ctors
        /// <summary>
        /// Builds an area from its data and color alone, with no entity attached yet.
        /// </summary>
        public MapArea(Drawing zeichnung, short gipsNo, string name, int id, EvdaniaColor color)
            : base(zeichnung, gipsNo, name, id, color) { }

        /// <summary>
        /// Wraps an entity that already exists in the drawing.
        /// </summary>
        public MapArea(Drawing zeichnung, short gipsNo, string name, int id, Entity ent, Transaction trans)
            : base(zeichnung, gipsNo, name, id, ent, trans)
        {
            // Only FlaecheDO entities get an area type here, looked up from the name of the layer
            // the entity sits on.
            if (gipsNo == FlaecheDO.GIPSNO)
                GipsFlaechentyp = EinzelFlaechenManager.GipsFlaechentypByLayername(ent.Layer);
        }
        ~MapArea()
        {

        }
        #endregion
        #region internal functions

        public override void Dispose()
        {

        }

        /// <summary>
        /// Returns the label anchor as an X,Y array. It tries these sources in turn: the largest
        /// part of a multipart or holed geometry, the stored centroid from GetSchwerpunkt of an
        /// Einzugsflaeche, Flaeche or Flurstueck, and finally the centroid of the first geometry
        /// part. A missing centroid coordinate becomes 0.
        /// </summary>
        protected override double[] GetTextPosition()
        {
            var fl = Data as IFlaeche;
            try
            {

                if (fl != null &&
                    Acad2DotSpatial.IsMultipartOrDonut(fl))
                {

                    // A single polygon with holes uses its own centroid directly.
                    if (fl.Geometry.Geometries.Length == 1)
                    {
                        return new double[] { fl.Geometry!.Geometries[0]?.Centroid?.X ?? 0, fl.Geometry!.Geometries[0]?.Centroid!.Y ?? 0 };
                    }
                    else
                    {
                        //Größte Fläche finden für Textpositionierung
                        var maxArea = fl.Geometry!.Geometries[0];
                        // Example: parts with areas 40, 120 and 75 leave maxArea on the 120 part,
                        // so the label sits in the main part rather than a small island. Because
                        // the comparison is strict, a tie keeps the earlier part.
                        foreach (var polygon in fl.Geometry!.Geometries)
                        {
                            if (polygon.Area > maxArea.Area)
                            {
                                maxArea = polygon;
                            }
                        }
                        return new double[] { maxArea.Centroid?.X ?? 0, maxArea.Centroid?.Y ?? 0 };
                    }

                }

                var gfl = Data as GipsEinzugsflaecheDO;

                if (gfl != null)
                {
                    // The Einzugsflaeche centroid is computed against the drawing's database. A
                    // null result falls through to the next data kinds.
                    var pos = gfl.GetSchwerpunkt(Zeichnung.AcadDatabase);
                    if (pos != null)
                        return pos.Value.ToArray();
                }

                var flaeche = Data as FlaecheDO;
                if (flaeche != null)
                {
                    // Flaeche and Flurstueck use the db field instead of Zeichnung.AcadDatabase. A
                    // null centroid lets the search continue.
                    var pos = flaeche.GetSchwerpunkt(db);
                    if (pos != null)
                        return pos.Value.ToArray();
                }

                var fsk = Data as FlurstueckDO;
                if (fsk != null)
                {
                    var pos = fsk.GetSchwerpunkt(db);
                    if (pos != null)
                        return pos.Value.ToArray();
                }

                // Last resort is the first part's centroid, or 0,0 when Data has no geometry.
                return new double[] { (Data as IFlaeche)?.Geometry?.Geometries[0]?.Centroid?.X ?? 0, (Data as IFlaeche)?.Geometry?.Geometries[0]?.Centroid!.Y ?? 0 };
            }
            catch (TypeInitializationException te)
            {

                // A type initialization failure is also shown to the user, with the object name.
                // All other exceptions are only logged.
                Evdania.IO.Logger.Log.Message($"{GipsProject.ObjektName(Data as EvdaniaObjektDO)} MapArea.GetTextPosition: {te.Message}");
                MessageBox.Show($"{GipsProject.ObjektName(Data as EvdaniaObjektDO)} MapArea.GetTextPosition: {te.Message}", "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message($"MapArea.GetTextPosition: {ex.Message}");
            }
            // Reached only after an exception. The result is three zeros, one element longer than
            // the two-element results above.
            return new double[3];

        }

        /// <summary>
        /// Reports whether the data object references a target for a connection line. For a
        /// FlaecheDO that is a Haltung, Regenwasserbehandlung or Einzelflaeche; for an
        /// Einzugsflaeche a Haltung; for a Flurstueck a Haltung or Regenwasserbehandlung. A
        /// Pauschalflaeche decides through its own HasConnection. Update and
        /// CreateNormalRepresentation use the result to add or remove connection lines.
        /// </summary>
        private bool HasConnection()
        {
            var fl = Data as FlaecheDO;
            if (fl != null)
            {
                if (fl?.HaltungRef != null || fl?.RegenwasserbehandlungRef != null || fl?.EinzelflaecheRef != null)
                    return true;
            }
            var gfl = Data as GipsEinzugsflaecheDO;
            if (gfl != null)
            {
                if (gfl?.HaltungRef != null)
                    return true;
            }
            var flurstueck = Data as FlurstueckDO;
            if (flurstueck != null)
            {
                if (flurstueck?.HaltungRef != null || flurstueck?.RegenwasserbehandlungRef != null)
                    return true;
            }

            var pauschal = Data as PauschalflaecheDO;
            if (pauschal != null)
            {
                return pauschal.HasConnection();
            }
            return false;
        }

        /// <summary>
        /// Picks the single target point of a connection line in priority order:
        /// Regenwasserbehandlung coordinates, then the Einzelflaeche centroid (FlaecheDO only),
        /// then the midpoint of the longest Haltung segment for any IFlaeche. A reference with
        /// incomplete coordinates is skipped and the next source is tried. Null means no usable
        /// target.
        /// </summary>
        private Point3d? ConnectionPoint()
        {
            var flaeche = Data as FlaecheDO;
            if (flaeche != null)
            {
                if (flaeche.RegenwasserbehandlungRef != null)
                {
                    // Both coordinates must be present. If one is missing, the code falls through
                    // to the next source instead of drawing to a partial point.
                    if (flaeche.RegenwasserbehandlungRef.XKoordinate.HasValue && flaeche.RegenwasserbehandlungRef.YKoordinate.HasValue)
                        return new Point3d(flaeche.RegenwasserbehandlungRef.XKoordinate.Value, flaeche.RegenwasserbehandlungRef.YKoordinate.Value, 0);
                }

                if (flaeche.EinzelflaecheRef != null)
                {
                    var x = flaeche.EinzelflaecheRef.SchwerpunktXKoordinate;
                    var y = flaeche.EinzelflaecheRef.SchwerpunktYKoordinate;
                    if (x.HasValue && y.HasValue)
                        return new Point3d(x.Value, y.Value, 0);
                }
            }

            var flurstueck = Data as FlurstueckDO;
            if (flurstueck != null)
            {
                if (flurstueck.RegenwasserbehandlungRef != null)
                {
                    if (flurstueck.RegenwasserbehandlungRef.XKoordinate.HasValue && flurstueck.RegenwasserbehandlungRef.YKoordinate.HasValue)
                        return new Point3d(flurstueck.RegenwasserbehandlungRef.XKoordinate.Value, flurstueck.RegenwasserbehandlungRef.YKoordinate.Value, 0);
                }
            }

            // Every area kind reaches this step. A FlaecheDO or Flurstueck whose other references
            // lack coordinates therefore still connects to its Haltung.
            var gips = Data as IFlaeche;
            if (gips?.HaltungRef != null)
            {
                return MittelpunktHaltung(gips.HaltungRef);
            }

            return null;
        }

        /// <summary>
        /// A Pauschalflaeche can connect to several targets and supplies its own list. Every other
        /// area yields a one-element list, which may hold null. Both NewConnection overloads skip
        /// null entries, so a null point draws no line.
        /// </summary>
        private List<Point3d?> ConnectionPoints()
        {
            var pkt = new List<Point3d?>();
            if (Data is PauschalflaecheDO psch)
            {
                pkt = psch.GetConnectionPoints();
            }
            else
            {
                pkt.Add(ConnectionPoint());
            }
            return pkt;
        }

        /// <summary>
        /// Refreshes an already drawn area in place: color, connection line and area type. It
        /// returns false without touching the drawing when Redraw is set, when Data is not an area,
        /// or when the stored handle no longer resolves. Once an update has been attempted it
        /// returns true, even if the transaction was aborted.
        /// </summary>
        public override bool Update()
        {
            //Alle Flaechen müssen neu gezeichnet werden, falls sie Anzahl
            //der Fuellfarben geändert hat. Wird an anderer Stelle geprüft und 
            //auf Redraw TRUE gesetzt  / abhängig von EvdaniaColoringManager
            var FlObj = Data as ModellObjektDO;
            if (FlObj.Redraw) return false;
            if (!(Data is IFlaeche)) return false;

            //Zeiger auf Standardfkt zuweisen falls nicht schon andere zugewiesen
            if (GetObjects == null)
                GetObjects = StandardGetObjects;
            // db is filled from the drawing only when it is still null, and the other methods of
            // this class then use it.
            if (db == null)
                db = Zeichnung.AcadDatabase;
            ObjectId id = Drawing.ObjectIdFromHandle(db, FlObj.Handle);
            if (!id.IsValid) return false;

            Transaction tr = db.TransactionManager.StartTransaction();

            using (tr)
            {
                try
                {

                    // Only a Polyline is refreshed. An MPolygon or block resolves to null here,
                    // and the transaction commits with no change.
                    var polyline = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                    if (polyline != null)
                    {
                        // Without an explicit color the polyline goes to ByLayer, which is color
                        // index 256.
                        if (!FlObj.Color.HasValue)
                            polyline.ColorIndex = 256;

                        else
                            SetColor(polyline, FlObj.ColorIndex, FlObj.Color.Value);


                        // Reads the xdata so the line ids recorded at creation are known before
                        // connections are compared.
                        xData.ReadXD(polyline);

                        // A connection exists but no line is recorded in either id list, so one is
                        // drawn now.
                        if (HasConnection() && xData.idArray.Count == 0 && xData.idArrayEx1.Count == 0)
                        {
                            polyline.UpgradeOpen();
                            NewConnection(FlObj, polyline.Color, tr, polyline, xData);
                        }
                        else if (!HasConnection() && xData.idArray.Count > 0)
                        {
                            polyline.UpgradeOpen();
                            // A buffer holding only the application name clears that application's
                            // xdata, which drops the stored line ids.
                            polyline.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_MAINENTITY));
                            // Only the first recorded line is erased. An invalid id is skipped.
                            if (xData.idArray[0].IsValid)
                            {
                                var line = tr.GetObject(xData.idArray[0], OpenMode.ForWrite) as Line;
                                if (line != null)
                                    line.Erase();
                                line?.Dispose();
                            }
                        }
                        
                        // The area type is refreshed from the data. For any kind other than
                        // FlaecheDO it becomes null.
                        GipsFlaechentyp = (FlObj as FlaecheDO)?.GipsFlaechentyp;
                    }

                    tr.Commit();

                }
                catch (System.Exception ex)
                {
                    // A failure is shown to the user, and the whole update is rolled back.
                    MessageBox.Show(ex.Message);
                    tr.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the area's drawing. Every entity linked through idArray and idArrayEx1 is
        /// erased, the GIPS xdata is cleared, and the main entity is either erased or kept on a
        /// backup layer. Returns false if any step outside the per-id loop throws.
        /// </summary>
        public override bool Erase()
        {
            try
            {
                GipsXData xdata = new GipsXData();
                if (xdata.ReadXD(MainEntity))
                {
                    List<ObjectId> ids = new(xdata.idArray);
                    ids.AddRange(xdata.idArrayEx1);
                    if (ids.Count > 0)
                    {
                        for (int i = 0; i < ids.Count; i++)
                        {
                            try
                            {
                                // Null ids mark empty slots, and entities already erased are left
                                // alone. An id that cannot be opened is ignored, so one stale link
                                // does not stop the rest.
                                if (ids[i] != ObjectId.Null)
                                {
                                    var target = Trans.GetObject(ids[i], OpenMode.ForRead, false) as Entity;
                                    if (target != null && !target.IsErased)
                                    {
                                        target.UpgradeOpen();
                                        target.Erase();
                                    }
                                }

                            }
                            catch (Exception)
                            {
                                //Offenbar ID nicht mehr vorhanden
                            }
                        }
                    }
                }
                // Each buffer holds only an application name, which clears that application's
                // xdata. Between them, the main-entity and the entity application data are both
                // removed.
                MainEntity.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_MAINENTITY));
                MainEntity.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_ENTITY));


                // A block symbol is always erased.
                if (MainEntity is BlockReference)
                {
                    MainEntity.Erase();
                }
                else
                {
                    var flaeche = Data as IFlaeche;
                    // When the geometry changed and is present, the old entity is erased and the
                    // handle cleared. The next Create then draws a fresh entity from the new
                    // geometry.
                    if (flaeche != null && flaeche.GeomChanged && flaeche.Geometry != null)
                    {
                        MainEntity.Erase();
                        flaeche.Handle = null;
                        flaeche.GeomChanged = false;
                    }
                    else
                    {
                        // Otherwise the entity is kept as a backup. It moves to a backup layer,
                        // created with color index 7 if missing, and loses its Haltung assignment
                        // xdata. Erase(false) is the unerase form of the call, so the entity stays
                        // in the drawing.
                        string layerName = MainEntity.Layer;
                        layerName = GetBackupLayerName(Data as EvdaniaObjektDO, layerName);
                        if (!LayerManager.DoesLayerExistInDrawing(layerName))
                            CreatePolylineBackupLayer(layerName, Color.FromColorIndex(ColorMethod.ByLayer, 7));

                        MainEntity.Layer = layerName;
                        xdata.EraseHaltungsZuordnungXD(MainEntity);
                        MainEntity.Erase(false);
                        MainEntity?.Dispose();
                    }
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// if an original layer exists in database, new backup layer name has to be changed.
        /// </summary>
        public static string GetBackupLayerName(EvdaniaObjektDO objekt, string name)
        {
            // Example: if the system holds a GipsLayerDO named GIPS_FL, the result is
            // GIPS_FL_SAVE. A name already ending in _SAVE, a layer the system does not know, or a
            // null objekt or system returns the name unchanged.
            if (objekt?.EvdaniaSystem?.GetByName<GipsLayerDO>(name) != null)
            {
                if (!name.EndsWith("_SAVE"))
                    name += "_SAVE";
            }
            return name;
        }

        private void CreatePolylineBackupLayer(string name, Color color)
        {
            LayerManager.CreateLayerIfNotExists(name, color);
        }

        /// <summary>
        /// Draws the area from scratch according to its data type. A FlaecheDO flagged as polygonal
        /// or carrying geometry gets a Polyline or MPolygon; one with neither is shown as a symbol
        /// block beside its Haltung. Einzugsflaeche, Flurstueck and Pauschalflaeche always take the
        /// polygon path. Any other data draws nothing.
        /// </summary>
        public override void Create()
        {
            //Zeiger auf Standardfkt zuweisen falls nicht schon andere zugewiesen
            if (GetObjects == null)
                GetObjects = StandardGetObjects;

            if (Data is FlaecheDO flaeche)
            {
                if ((flaeche.IstPolygonalflaeche != null && flaeche.IstPolygonalflaeche.Value == true) || flaeche.Geometry != null)
                {
                    CreateNormalRepresentation<FlaecheDO>();
                }
                else
                {
                    CreateBlockRepresentation();
                }
            }

            else if (Data is GipsEinzugsflaecheDO)
                CreateNormalRepresentation<GipsEinzugsflaecheDO>();

            else if (Data is FlurstueckDO)
                CreateNormalRepresentation<FlurstueckDO>();

            else if (Data is PauschalflaecheDO)
                CreateNormalRepresentation<PauschalflaecheDO>();

        }


        /// <summary>
        /// Shared by all area kinds, with T as the concrete data type deciding layer, xdata and
        /// area type handling. It either builds a new entity from the geometry or reopens the one
        /// behind the stored handle. It then fills in geometry, xdata, layer, color, connection
        /// lines and labels in one transaction. An uncaught failure is logged, shown, and rolls
        /// back everything.
        /// </summary>
        private void CreateNormalRepresentation<T>() where T : ModellObjektDO
        {
            T flaeche = Data as T;
            var flaecheGeometry = Data as IFlaeche;
            Transaction tr = db.TransactionManager.StartTransaction();
            using (tr)
            {
                try
                {
                    Polyline polyline = null;
                    MPolygon mpolyline = null;
                    // A handle that no longer resolves is discarded, which turns this call into a
                    // fresh creation.
                    var id = Drawing.ObjectIdFromHandle(db, flaeche.Handle);
                    if (!id.IsValid)
                        flaeche.Handle = null;

                    //Wenn Null, dann anlegen
                    if (flaeche.Handle == null && flaecheGeometry.Geometry != null)
                    {
                        // ToPolyline sets this flag. While it is true, the data's GeomChanged flag
                        // is left set below.
                        bool isSplitRequired = false;

                        try
                        {
                            // A simple polygon becomes a Polyline. Multipart or holed geometry
                            // becomes an MPolygon, falling back to a Polyline when that conversion
                            // returns null.
                            if (Acad2DotSpatial.IsSimplePolygon(flaecheGeometry.Geometry))
                            {
                                polyline = Acad2DotSpatial.ToPolyline(flaecheGeometry.Geometry, out isSplitRequired);
                            }
                            else
                            {
                                // NetTopologySuite MultiPloygon-Geometrie zu AcadMPolygon konvertieren
                                mpolyline = Acad2DotSpatial.ToMPolygon(flaecheGeometry.Geometry);

                                if(mpolyline == null)
                                {
                                    polyline = Acad2DotSpatial.ToPolyline(flaecheGeometry.Geometry, out isSplitRequired);
                                }
                                else
                                {
                                    // Applies the configured hatch pattern before the entity is
                                    // appended.
                                    SetMPolyConfiguration(mpolyline);
                                    // The flag is set to false before `Validate`, which uses it
                                    // instead of a scan and clears it again, so each MPolygon
                                    // reports the error without a scan.
                                    if (MultipartDonutValidator != null &&
                                        MultipartDonutValidator.ResultSetting != false)
                                    {
                                        MultipartDonutValidator.ResultSetting = false;
                                        MultipartDonutValidator.Validate();
                                    }
                                }

                            }

                            // When both conversions failed, nothing is appended and the handle
                            // stays null.
                            if (polyline != null || mpolyline != null)
                            {
                                (Data as FlaecheDO)?.SetGipsFlaechentyp();

                                var blktbl = tr.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                                var btr = tr.GetObject(blktbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                                // If both entities exist, the Polyline is used; the cast lets ??
                                // choose between the two entity types.
                                MainEntity = (Entity)polyline ?? mpolyline;
                                btr.AppendEntity(MainEntity);

                                MainEntity.Linetype = "ByLayer";

                                // Appending to the model space record gives the entity its handle,
                                // which is stored on the data object here.
                                flaeche.Handle = MainEntity.Handle.Value;
                                tr.AddNewlyCreatedDBObject(MainEntity, true);
                            }

                            // When no split is required, the geometry now matches the drawing and
                            // GeomChanged is cleared. Erase reads this flag to decide between
                            // erasing and keeping a backup.
                            if (!isSplitRequired)
                            {
                                var originalFlaeche = Data as IFlaeche;
                                if (originalFlaeche != null)
                                {
                                    originalFlaeche.GeomChanged = false;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            // A conversion error is logged, with the area name where there is one.
                            // The method then continues without an entity.
                            if (flaecheGeometry != null && !string.IsNullOrEmpty(flaecheGeometry.Name))
                            {
                                Evdania.IO.Logger.Log.Message(string.Format(Evdania.Gips.Properties.Resources.FehlerShapeimportFlaechenubernahmeGIPS, flaecheGeometry.Name));
                            }
                            Evdania.IO.Logger.Log.Message(ex);
                        }
                    }
                    else
                    {
                        //Polyline ermitteln
                        try
                        {
                            // The existing entity is opened first as a Polyline, then as an
                            // MPolygon. A block or any other type leaves both null, and the
                            // remaining steps are skipped before the commit.
                            polyline = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                            if (polyline == null)
                            {
                                mpolyline = tr.GetObject(id, OpenMode.ForWrite) as MPolygon;
                                if (mpolyline != null)
                                {
                                    SetMPolyConfiguration(mpolyline);
                                }
                            }
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                    try
                    {
                        //ObjektDO Geometry aktualisieren
                        if (polyline != null)
                        {
                            // Geometry is back-filled from the entity only when the data has none,
                            // so existing data geometry always takes precedence over the drawing.
                            if (flaecheGeometry.Geometry == null)
                            {
                                flaecheGeometry.Geometry = Acad2DotSpatial.ToMultiPolygon(polyline);
                            }
                        }
                        if (mpolyline != null)
                        {
                            if (flaecheGeometry.Geometry == null)
                            {
                                flaecheGeometry.Geometry = Acad2DotSpatial.ToMultiPolygon(mpolyline);
                            }
                        }
                    }
                    catch (Exception) { }
                    MainEntity = (Entity)polyline ?? mpolyline;
                    if (MainEntity != null)
                    {
                        bool isDegenerate = false;
                        // Only a closed Polyline with positive area skips this check. Otherwise
                        // the MPolygon extents are tested for zero width or height. With no
                        // MPolygon, both sides of each comparison are null and compare equal, so
                        // an open or zero-area Polyline counts as degenerate and gets no xdata,
                        // layer, color or labels.
                        if (polyline?.Closed == false || polyline == null || polyline.Area <= 0)
                        {
                            if (mpolyline?.GeometricExtents.MaxPoint.X == mpolyline?.GeometricExtents.MinPoint.X ||
                                mpolyline?.GeometricExtents.MaxPoint.Y == mpolyline?.GeometricExtents.MinPoint.Y)
                                isDegenerate = true;
                        }

                        if (!isDegenerate)
                        {
                            // Drawing an entity marks a FlaecheDO as polygonal, so later Create
                            // calls keep the polygon path even without geometry.
                            if (typeof(T) == typeof(FlaecheDO))
                                (flaeche as FlaecheDO).IstPolygonalflaeche = true;

                            MainEntity.UpgradeOpen();
                            // Name, class number and id let the data object be found again from
                            // the entity.
                            xData.Name = flaeche.Name;
                            xData.Objektklasse = flaeche.GipsNo;
                            xData.Id = flaeche.Id;
                            xData.SetEntityXD(MainEntity);
                            xData.SetXD(MainEntity);

                            // Layers are assigned only in a GipsMap drawing. A FlaecheDO and the
                            // other kinds take the configured layer, and a failure for the other
                            // kinds is only logged.
                            if (Zeichnung is GipsMap)
                            {
                                if (Data is FlaecheDO)
                                {
                                    MainEntity.Layer = Konfiguration.Layer;
                                }
                                else if (Data is GipsEinzugsflaecheDO gifl)
                                {
                                    // An Einzugsflaeche keeps its own layer when set, otherwise it
                                    // takes the configured one and stores it back. If the
                                    // assignment fails, the layer is created through the project's
                                    // configuration manager and the assignment is tried once more.
                                    var layer = string.IsNullOrEmpty(gifl.Layer) ? Konfiguration.Layer : gifl.Layer;
                                    try
                                    {
                                        MainEntity.Layer = layer;
                                        gifl.Layer = layer;
                                    }
                                    catch (Exception)
                                    {
                                        (Zeichnung as GipsMap).Projekt.ObjectConfigManager.CheckCreateEinzugsflaechenlayer(layer, (Zeichnung as GipsMap).Projekt.Daten.GetList<GipsLayerDO>(), 0, 0);

                                        try
                                        {
                                            MainEntity.Layer = layer;
                                        }
                                        catch (Exception eex)
                                        {
                                            Evdania.IO.Logger.Log.Message($"MapArea: Layer {(Data as GipsEinzugsflaecheDO).Layer} existiert nicht(?)");
                                            Evdania.IO.Logger.Log.Message(eex);
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        MainEntity.Layer = Konfiguration.Layer;
                                    }
                                    catch (Exception)
                                    {
                                        Evdania.IO.Logger.Log.Message($"MapArea: Layer {Konfiguration.Layer} existiert nicht(?)");

                                    }
                                }
                            }
                            // With no explicit color, the configured color index applies.
                            // Otherwise SetColor applies the object's color index or its ARGB
                            // color.
                            if (!flaeche.Color.HasValue)
                                MainEntity.ColorIndex = (int)Konfiguration.ColorIndex;
                            else
                                SetColor(MainEntity, flaeche.ColorIndex, flaeche.Color.Value);

                            if (flaeche is FlaecheDO)
                                GipsFlaechentyp = (flaeche as FlaecheDO).GipsFlaechentyp;

                            var tflaeche = flaeche as IFlaeche;
                            // An MPolygon gets one line per part for each connection point, and a
                            // Polyline gets one line per point. For an Einzugsflaeche, the Haltung
                            // assignment is written to the xdata when connected and removed when
                            // not.
                            if (HasConnection())
                            {
                                if (mpolyline != null)
                                    NewConnection(flaeche, MainEntity.Color, tr, mpolyline, xData);
                                else
                                    NewConnection(flaeche, MainEntity.Color, tr, polyline, xData);

                                if (typeof(T) == typeof(GipsEinzugsflaecheDO))
                                    xData.SetHaltungsZuordnungXD(MainEntity, tflaeche?.Haltung);
                            }
                            else if (typeof(T) == typeof(GipsEinzugsflaecheDO))
                                xData.EraseHaltungsZuordnungXD(MainEntity);

                            MainEntity.Linetype = "ByLayer";

                            //Flächeninformationen hinzufügen
                            CreateFlaecheninfo(tr, Data as EvdaniaObjektDO, MainEntity);

                            MainEntity?.Dispose();
                        }
                    }
                    // The transaction is committed even when no entity was found or the entity was
                    // degenerate.
                    tr.Commit();
                    return;
                }
                catch (System.Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    EvdaniaObjektDO evdaniaObjekt = Data as EvdaniaObjektDO;
                    if (evdaniaObjekt != null)
                    {
                        Evdania.IO.Logger.Log.Message($"Fehler beim Neuzeichnen von {GipsProject.ObjektName(evdaniaObjekt)}");
                    }
                    MessageBox.Show(ex.Message);
                    tr.Abort();
                }

            }
        }

        /// <summary>
        /// Es werden verschiedene Objekte erzeugt.
        /// </summary>
        private void CreateFlaecheninfo(Transaction tr, EvdaniaObjektDO evdaniaObjekt, Entity mainEntity)
        {
            // Without a GipsAreaConfigurationDO or without label entries, no labels are drawn and
            // the xdata is not rewritten.
            var cfg = Konfiguration as GipsAreaConfigurationDO;
            if (cfg == null || cfg?.ListLabelConfiguration == null || cfg?.ListLabelConfiguration?.Count == 0)
                return;

            var blktbl = tr.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
            var btr = tr.GetObject(blktbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
            // attachment starts at 3 and is passed by reference, so a value changed while drawing
            // one label carries into the next.
            byte attachment = 3;
            bool isLinetypeGeneration = false;
            double lineTypeScale = 0.0;

            foreach (IGipsLabelConfiguration lineType in cfg.ListLabelConfiguration)
            {
                // Only label entries that have content, a non-empty content list and the MText
                // flag are drawn.
                if (lineType.Content != null && lineType.ListLabelContent != null
                    && lineType.ListLabelContent.Count > 0 && lineType.IsMText == true)
                {
                    // Info boxes are skipped entirely while MapLine.FlaechenInfoErzeugen is off;
                    // other label types still draw.
                    if (lineType.ContentType == "Infobox" && !MapLine.FlaechenInfoErzeugen)
                        continue;
                    var mText = CreateMTextBeschriftung(btr, tr, lineType, evdaniaObjekt, ref attachment, isLinetypeGeneration, Vector2d.XAxis, Vector2d.YAxis, lineTypeScale);

                    if (lineType.ContentType == "Infobox" && mText != null)
                    {
                        // An info box label also gets a frame around its text.
                        CreateMTextRahmen(btr, tr, mText, xData, 2, lineType.MTPBackgroundScaleFactor);
                    }

                    mText?.Dispose();
                }
            }
            // Writes xData back to the entity after the labels, so changes made to it while
            // drawing them are stored.
            if (Konfiguration is GipsAreaConfigurationDO)
                xData.SetXD(mainEntity);
        }




        /// <summary>
        /// Maps the runoff parameter type to a block name. Paved maps to Fläche_B, unpaved to
        /// Fläche_U, and a missing parameter or any other type to Fläche_KeinAbflussParameter. The
        /// name must exist in the drawing's block table for InsertBlock to find it.
        /// </summary>
        private string GetRequiredBlockName(AbflussParameterDO parameter)
        {
            if (parameter == null)
                return "Fläche_KeinAbflussParameter";

            switch (parameter.Typ)
            {
                case ETypFlaechenArt.Befestigt:
                    return "Fläche_B";
                case ETypFlaechenArt.Unbefestigt:
                    return "Fläche_U";
                default:
                    return "Fläche_KeinAbflussParameter";
            }
        }

        /// <summary>
        /// Places a symbol block for a FlaecheDO without geometry next to the display midpoint of
        /// its Haltung. The block is shifted along the pipe by an amount that depends on the symbol
        /// and rotated to the shifted direction. An area without a Haltung, or one attached to a
        /// Flurstueck, gets no symbol.
        /// </summary>
        private void CreateBlockRepresentation()
        {
            var flaeche = Data as FlaecheDO;
            if (flaeche == null || flaeche?.HaltungRef == null || flaeche?.FlurstueckRef != null)
                return;

            // The base shift is 1.8 drawing units, multiplied by the block scale when that differs
            // from 1.
            double baseScale = 1.8;
            if (Massstab != null && Math.Abs(Massstab.Block - 1) > 0.0001)
            {
                baseScale *= Massstab.Block;
            }

            try
            {

                var insertionPoint = GetBlockInsertionPoint(flaeche);
                // The pipe direction is reduced to unit length, so only the factor below sets the
                // length of the shift.
                var haltungsDirectionVector2d = GetHaltungsDirectionAsVector(flaeche);
                haltungsDirectionVector2d = haltungsDirectionVector2d.DivideBy(haltungsDirectionVector2d.Length);

                var flaecheParameter = flaeche.ParametersatzRef;
                string symbolName = GetRequiredBlockName(flaecheParameter);

                // Example with Massstab.Block 2, giving a base of 3.6: Fläche_U moves 1.8 units
                // along the pipe, Fläche_B 1.8 units against it, and Fläche_KeinAbflussParameter 9
                // units against it.
                if (symbolName == "Fläche_Teilbefestigt")
                {
                    haltungsDirectionVector2d = haltungsDirectionVector2d.MultiplyBy(baseScale * 1.5);
                }
                else if (symbolName == "Fläche_U")
                {
                    haltungsDirectionVector2d = haltungsDirectionVector2d.MultiplyBy(baseScale * 0.5);
                }
                else if (symbolName == "Fläche_Natürlich")
                {
                    haltungsDirectionVector2d = haltungsDirectionVector2d.MultiplyBy(baseScale * -1.5);
                }
                else if (symbolName == "Fläche_B")
                {
                    haltungsDirectionVector2d = haltungsDirectionVector2d.MultiplyBy(baseScale * -0.5);


                }
                else if (symbolName == "Fläche_KeinAbflussParameter")
                {
                    haltungsDirectionVector2d = haltungsDirectionVector2d.MultiplyBy(baseScale * -2.5);
                }


                // Shifts the insertion point by the scaled vector, keeping Z at 0.
                insertionPoint = insertionPoint.TransformBy(Matrix3d.Displacement(new Vector3d(haltungsDirectionVector2d.X, haltungsDirectionVector2d.Y, 0)));

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        BlockTable blkTbl = tr.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                        BlockTableRecord btr = tr.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                        MainEntity = InsertBlock(blkTbl, symbolName, insertionPoint);
                        if (!flaeche.Color.HasValue)
                        {
                            MainEntity.ColorIndex = 256;
                        }
                        else
                            SetColor(MainEntity, flaeche.ColorIndex, flaeche.Color.Value);

                        // Symbols go on a fixed layer and take the angle of the shifted vector, so
                        // a negative factor turns the block by 180 degrees relative to the pipe.
                        MainEntity.Layer = "GIPS_F_OHNEGEOMETRIE";
                        ((BlockReference)MainEntity).Rotation = GetBlockRotationAngle(haltungsDirectionVector2d);
                        btr.AppendEntity(MainEntity);
                        tr.AddNewlyCreatedDBObject(MainEntity, true);

                        // The xdata identifies the area itself, with the FlaecheDO class number.
                        GipsXData gipsXData = new GipsXData()
                        {
                            Name = flaeche.Name,
                            Objektklasse = FlaecheDO.GIPSNO,
                            Id = flaeche.Id,
                        };
                        gipsXData.SetEntityXD(MainEntity);
                        gipsXData.SetXD(MainEntity);
                        // The handle is stored so that later calls can find the block through it.
                        flaeche.Handle = MainEntity.Handle.Value;
                        GipsFlaechentyp = flaeche.GipsFlaechentyp;

                        tr.Commit();
                        MainEntity?.Dispose();
                    }
                    catch (System.Exception)
                    {
                        // An insert failure is logged with the area name and rolled back. Errors
                        // before the transaction, such as a missing Haltung, reach the outer
                        // catch.
                        Evdania.IO.Logger.Log.Message($"Es ist ein Fehler beim Einfügen des Blocks für die Fläche {flaeche.Name} aufgetreten.");
                        tr.Abort();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Throws when the area or its Haltung is missing, which the caller's outer catch logs.
        /// Returns the Haltung's display midpoint at Z 0.
        /// </summary>
        private Point3d GetBlockInsertionPoint(FlaecheDO flaeche)
        {
            if (flaeche == null)
                throw new System.Exception();

            if (flaeche.HaltungRef == null)
                throw new System.Exception();
            
            var mitte = flaeche.HaltungRef.GetDarstellungsMittelpunkt();
            return new Point3d(mitte.X, mitte.Y, 0);
        }

        /// <summary>
        /// Vector2d.Angle is measured counterclockwise from the X axis in radians, from 0 up to 2π.
        /// </summary>
        private double GetBlockRotationAngle(Vector2d haltungsDirection)
        {
            return haltungsDirection.Angle;
        }

        /// <summary>
        /// Returns the two shaft positions of a pipe as 2D points in a fixed order.
        /// schachtUntenPunkt starts from the SchachtObenRef coordinates and schachtObenPunkt from
        /// the SchachtUntenRef coordinates. They are then swapped where needed, so that
        /// schachtObenPunkt has the smaller Y for a vertical pipe, the smaller X for a horizontal
        /// one, and the smaller X and Y for a pipe rising to the right. Both shafts need
        /// coordinates, or reading Value throws.
        /// </summary>
        private void GetHaltungsSchachtObenSchachtUntenAsPoints(RohrDO haltung, out Point2d schachtObenPunkt, out Point2d schachtUntenPunkt)
        {
            var schachtUnten = haltung.SchachtUntenRef;
            var schachtOben = haltung.SchachtObenRef;

            schachtUntenPunkt = new Point2d(schachtOben.XKoordinate.Value, schachtOben.YKoordinate.Value);
            schachtObenPunkt = new Point2d(schachtUnten.XKoordinate.Value, schachtUnten.YKoordinate.Value);

            if (schachtObenPunkt.X.Equals(schachtUntenPunkt.X))
            {
                if (schachtObenPunkt.Y < schachtUntenPunkt.Y)
                    return;
                else if (schachtObenPunkt.Y > schachtUntenPunkt.Y)
                {
                    var tmp = schachtUntenPunkt;
                    schachtUntenPunkt = schachtObenPunkt;
                    schachtObenPunkt = tmp;
                    return;
                }
            }

            if (schachtObenPunkt.Y.Equals(schachtUntenPunkt.Y))
            {
                if (schachtObenPunkt.X < schachtUntenPunkt.X)
                    return;
                else if (schachtObenPunkt.X > schachtUntenPunkt.X)
                {
                    var tmp = schachtUntenPunkt;
                    schachtUntenPunkt = schachtObenPunkt;
                    schachtObenPunkt = tmp;
                    return;
                }
            }

            // "Links-Unten-links-oben-rechts-oben-rechts-unten", 
            if (schachtObenPunkt.X < schachtUntenPunkt.X && schachtObenPunkt.Y < schachtUntenPunkt.Y)
                return;

            // Example: schachtObenPunkt (5,5) and schachtUntenPunkt (2,1) are swapped, giving
            // schachtObenPunkt (2,1). A pipe falling to the right, such as (1,5) and (4,2),
            // matches no test and keeps its order.
            if (schachtObenPunkt.X > schachtUntenPunkt.X && schachtObenPunkt.Y > schachtUntenPunkt.Y)
            {
                var tmp = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = tmp;
                return;
            }

            if (schachtObenPunkt.Y < schachtUntenPunkt.Y && schachtObenPunkt.X < schachtUntenPunkt.X)
                return;

            if (schachtObenPunkt.Y > schachtUntenPunkt.Y && schachtObenPunkt.X > schachtUntenPunkt.X)
            {
                var tmp = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = tmp;
                return;
            }

        }

        /// <summary>
        /// Throws in the same cases as GetBlockInsertionPoint. The vector comes from the Haltung's
        /// GetRohrVector and is not normalized here.
        /// </summary>
        private Vector2d GetHaltungsDirectionAsVector(FlaecheDO flaeche)
        {
            if (flaeche == null)
                throw new System.Exception();

            if (flaeche.HaltungRef == null)
                throw new System.Exception();

            return flaeche.HaltungRef.GetRohrVector();
         }

        /// <summary>
        /// Writes entity xdata to a block reference. When haltungXData is set and a HaltungRef
        /// exists, the name, class number and id are those of the Haltung instead of the area.
        /// </summary>
        private void AttachXData(BlockReference blockReference, FlaecheDO flaeche, bool haltungXData = false)
        {
            var name = flaeche.Name;
            var id = flaeche.GipsNo;
            var id2 = flaeche.Id;
            if (haltungXData)
            {
                var haltung = flaeche.HaltungRef;
                if (haltung != null)
                {
                    name = haltung.Name;
                    id2 = haltung.Id;
                    id = haltung.GipsNo;
                }
            }
            GipsXData gipsXData = new GipsXData()
            {
                Name = name,
                Objektklasse = id,
                Id = id2,
            };
            gipsXData.SetEntityXD(blockReference);

        }




        /// <summary>
        /// Creates a reference to the named block at the insertion point but does not append it;
        /// the caller does that. The BlockTable indexer throws when the name is missing. A block
        /// scale other than 1 scales the reference about its insertion point.
        /// </summary>
        private BlockReference InsertBlock(BlockTable blockTable, string blockName, Point3d insertionPoint)
        {
            ObjectId id = blockTable[blockName];
            BlockReference blockReference = new BlockReference(insertionPoint, id);

            if (Massstab!=null && Math.Abs(Massstab.Block - 1) > 0.0001)
            {
                blockReference.TransformBy(Matrix3d.Scaling(Massstab.Block, insertionPoint));
            }

            return blockReference;
        }

        /// <summary>
        /// Draws connection lines for a multipart or holed area. For every non-null connection
        /// point, it draws one line from the centroid of each polygon in the geometry. The counter
        /// b runs across all lines, so two points and three polygons fill idArrayEx1 slots 0 to 5.
        /// The xdata is written to the MPolygon after each point's lines.
        /// </summary>
        private void NewConnection(ModellObjektDO flaeche, Color col, Transaction trans, MPolygon poly, GipsXData xdata)
        {
            var fl = flaeche as IFlaeche;
            // The whole-geometry centroid only serves the null test below; each line starts at its
            // own polygon's centroid.
            var schwerpunkt2 = fl.Geometry.Centroid;
            Point3d? schwerpunkt = new Point3d(schwerpunkt2.X, schwerpunkt2.Y, schwerpunkt2.Z);
            var pkte = ConnectionPoints();
            short b = 0;
            foreach (Point3d? connectPt in pkte)
            {
                if (schwerpunkt != null && connectPt != null)
                {
                    try
                    {
                        for (short i = 0; i < fl.Geometry.Count; i++)
                        {
                            Polygon flpolygon = fl.Geometry[i] as Polygon;
                            schwerpunkt = new Point3d(flpolygon.Centroid.X, flpolygon.Centroid.Y, flpolygon.Centroid.Z);
                            var line = new Line(schwerpunkt.Value, connectPt.Value);
                            // FlaecheDO lines use the connection layer of their area type, or
                            // layer 0 without one. Other kinds use the area's layer plus the
                            // connection postfix, creating that layer in this transaction if the
                            // first assignment fails.
                            if (flaeche is FlaecheDO)
                                line.Layer = (flaeche as FlaecheDO).GipsFlaechentyp.HasValue ? EinzelFlaechenManager.LayerNameConnection((flaeche as FlaecheDO).GipsFlaechentyp.Value) : "0";
                            else
                            {
                                string lname = poly.Layer + GipsLayer.Postfix_CONN;
                                try
                                {
                                    line.Layer = lname;
                                }
                                catch (Exception)
                                {
                                    LayerManager.CreateLayerIfNotExists(trans, lname);
                                    line.Layer = lname;
                                }

                            }
                            line.Color = col;
                            var blkTbl = trans.GetObject(this.db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                            var btr = trans.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                            btr.AppendEntity(line);
                            line.Linetype = "ByLayer";
                            trans.AddNewlyCreatedDBObject(line, true);

                            xdata.SetZusatzEx1(b++, line);

                            line?.Dispose();
                        }

                        xdata.SetXD(poly);

                    }
                    catch (System.Exception e)
                    {
                        // A failure stops the remaining lines for this connection point but not
                        // the next point.
                        Evdania.IO.Logger.Log.Message("NewArea: " + e.Message);
                    }
                }
            }

        }

        /// <summary>
        /// Draws one line per non-null connection point, starting from the polyline centroid. Since
        /// ic starts at -1, the first line goes into slot 0 through SetZusatz and later lines into
        /// idArrayEx1 from 0 up. Three points give slot 0, Ex1 0 and Ex1 1.
        /// </summary>
        private void NewConnection(ModellObjektDO flaeche, Color col, Transaction trans, Polyline poly, GipsXData xdata)
        {
            var schwerpunkt = Schwerpunkt(poly);
            List<Point3d?> pkte = ConnectionPoints();
            short ic = -1;
            foreach (Point3d? connectPt in pkte)
            {
                if (schwerpunkt != null && connectPt != null)
                {
                    // When the centroid lies outside the area, as with a U-shaped outline, the
                    // first vertex is used instead. That replacement also holds for all later
                    // connection points.
                    if (!GeometryHelper.IsPointInsidePoly(((IFlaeche)flaeche).GetFlaechenVertices(this.db), schwerpunkt.Value))
                    {
                        schwerpunkt = poly.GetPoint3dAt(0);
                    }

                    try
                    {
                        var line = new Line(schwerpunkt.Value, connectPt.Value);
                        if (flaeche is FlaecheDO)
                            line.Layer = (flaeche as FlaecheDO).GipsFlaechentyp.HasValue ? EinzelFlaechenManager.LayerNameConnection((flaeche as FlaecheDO).GipsFlaechentyp.Value) : "0";
                        else
                        {
                            string lname = poly.Layer + GipsLayer.Postfix_CONN;
                            try
                            {
                                line.Layer = lname;
                            }
                            catch (Exception)
                            {
                                LayerManager.CreateLayerIfNotExists(trans, lname);
                                line.Layer = lname;
                            }

                        }
                        line.Color = col;
                        var blkTbl = trans.GetObject(this.db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                        var btr = trans.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                        btr.AppendEntity(line);
                        line.Linetype = "ByLayer";
                        trans.AddNewlyCreatedDBObject(line, true);

                        if (ic < 0)
                            xdata.SetZusatz(0, line);
                        else
                            xData.SetZusatzEx1(ic, line);
                        ic++;
                        // The xdata is written after every line, so lines drawn before a later
                        // failure stay recorded.
                        xdata.SetXD(poly);
                        line?.Dispose();
                    }
                    catch (System.Exception e)
                    {
                        Evdania.IO.Logger.Log.Message("NewArea: " + e.Message);
                    }
                }
            }

        }

        /// <summary>
        /// Copies the vertices into an array one longer than the vertex count and repeats the first
        /// vertex at the end, closing the ring before BerechneSchwerpunkt runs. Only vertices are
        /// passed, so arc segments are not followed, and Z is set to 0. Example: a square with 4
        /// vertices yields 5 points, the last equal to the first.
        /// </summary>
        private Point3d? Schwerpunkt(Polyline poly)
        {
            int NumPoints = poly.NumberOfVertices;
            Point2d[] pts = new Point2d[NumPoints + 1];

            for (int i = 0; i < NumPoints; i++)
            {
                Point3d p = poly.GetPoint3dAt(i);
                pts[i] = new Point2d(p.X, p.Y);
            }
            pts[pts.Length - 1] = pts[0];
            var schwerpunkt = pts.BerechneSchwerpunkt();
            return new Point3d(schwerpunkt.X, schwerpunkt.Y, 0);
        }

        /// <summary>
        /// The connection target for a Haltung is the midpoint of its longest segment, taking
        /// elements 0 and 1 of the result as X and Y.
        /// </summary>
        private Point3d? MittelpunktHaltung(KanteDO haltung)
        {
           var koords = KanteDO.LongestSegmentMid(haltung);
            
            return new Point3d(koords[0], koords[1], 0);
        }
        #endregion

        #region Coloring

        /// <summary>
        /// Decides whether an entity of this area takes the coloring. The main entity uses part 0,
        /// MText and extra slot 2 use part 6, and extra slot 0 uses part 10; for these the flag
        /// comes from the part list of this GipsNo. Any other entity takes the Standard flag.
        /// Without coloring settings, the method returns true.
        /// </summary>
        protected override bool IsColoringPart(Entity readableEntity, int zusatzNr)
        {
            byte? index = null;


            if (readableEntity == MainEntity)
                index = 0;
            else if (readableEntity is MText)
                index = 6;
            else
                switch (zusatzNr)
                {
                    case 0:
                        index = 10;
                        break;
                    case 2:
                        index = 6;
                        break;
                }

            if (index != null)
            {
                if (coloringPartsDo != null && coloringPartsDo.ColoringPartsObjekte != null)
                    return coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[index.Value];
            }
            else if (coloringPartsDo != null)
                return coloringPartsDo.Standard;
            return true;
        }

        /// <summary>
        /// Returns the area and its extra entities to the configured colors and clears any custom
        /// color. It needs MainEntity and an undisposed transaction, otherwise it returns false.
        /// Exceptions are logged, shown with the object name, and make the result false.
        /// </summary>
        public override bool ResetColor()
        {
            bool ret = true;

            customColor = null;

            if (MainEntity == null) return false;
            if (trans == null) return false;
            if (trans.IsDisposed) return false;

            try
            {
                // A missing configuration is taken from the data object when it supports one.
                // Without any configuration, nothing is recolored.
                if (Konfiguration == null && Data is IGipsObjectExt ext)
                    Konfiguration = ext.GipsObjectExt_ConfigurationObj;
                if (Konfiguration == null)
                    return false;

                MainEntity.ColorIndex = (int)Konfiguration.ColorIndex;

                var mPoly = MainEntity as MPolygon;
                if (mPoly != null)
                {
                    // For an MPolygon the hatch pattern color is reset to the configured fill
                    // color too. This expects an area configuration.
                    mPoly.PatternColor = Color.FromColorIndex(ColorMethod.ByAci, (Konfiguration as GipsAreaConfigurationDO).Musterfuellfarbe);
                }
                // The id lists are reread from the entity when idArray is empty, and for an
                // MPolygon also when it has no per-part lines.
                if (xData.idArray.Count == 0 || (MainEntity is MPolygon && xData.idArrayEx1.Count == 0))
                    xData.ReadXD(MainEntity);


                // Slot 0 holds the single connection line. Without it, the lines listed in
                // idArrayEx1 are recolored instead.
                ObjectId id = xData.GetZusatzId(0);
                if (id.IsValid)
                {
                    var e = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                    if (e != null)
                        e.ColorIndex = (int)Konfiguration.ColorIndex;
                }
                else
                {
                    xData.idArrayEx1.ForEach(eId =>
                    {
                        if (eId.IsValid)
                        {
                            var e = trans.GetObject(eId, OpenMode.ForWrite) as Entity;
                            if (e != null)
                                e.ColorIndex = (int)Konfiguration.ColorIndex;
                        }
                    });
                }



                // The text in slot 3 and the info box frame in slot 2 take the color of the first
                // label configuration.
                if (Konfiguration.ListLabelConfiguration?.Count > 0)
                {
                    var gi = Konfiguration.ListLabelConfiguration[0];
                    id = xData.GetZusatzId(3);
                    if (id.IsValid)
                    {
                        var e = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                        if (e != null)
                            e.ColorIndex = (int)gi.ColorIndex;
                    }

                    id = xData.GetZusatzId(2);
                    if (id.IsValid)
                    {
                        var e = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                        if (e != null)
                            e.ColorIndex = (int)gi.ColorIndex;
                    }
                }
            }
            catch (System.Exception e)
            {
                ret = false;
                Evdania.IO.Logger.Log.Message(e);
                MessageBox.Show(GipsProject.ObjektName((EvdaniaObjektDO)Data) + ": " + e.Message);
            }

            return ret;
        }

        private class BlockPositionOffsets
        {
            public double FaktorNo;
            public double FaktorGras;
            public double FaktorTeil;
            public double FaktorUnbef;
            public double FaktorBef;
        }
        #endregion

        /// <summary>
        /// Applies the area configuration's hatch settings to an MPolygon; without a
        /// GipsAreaConfigurationDO nothing changes. A scale or spacing at or below 0.001 falls back
        /// to 1, so a configured 0 gives scale 1.
        /// </summary>
        protected void SetMPolyConfiguration(MPolygon mPoly)
        {
            var flaeche = Data as ModellObjektDO;
            var konfig = Konfiguration as GipsAreaConfigurationDO;
            if (konfig != null)
            {
                mPoly.PatternAngle = MusterToPattern.ToAngle(konfig.MusterWinkel);
                mPoly.PatternScale = konfig.MusterMasssstab > 0.001 ? konfig.MusterMasssstab : 1;
                mPoly.PatternSpace = konfig.MusterAbstand > 0.001 ? konfig.MusterAbstand : 1;
                mPoly.PatternDouble = konfig.MusterDoppelt;
                // When coloring part 11 is enabled and the object has a color index, the pattern
                // takes that index. Otherwise the configured fill color applies.
                if (coloringPartsDo !=null && coloringPartsDo.ColoringPartsObjekte != null && coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[11] &&
                        flaeche.ColorIndex.HasValue)
                    mPoly.PatternColor = Color.FromColorIndex(ColorMethod.ByAci, flaeche.ColorIndex.Value);
                else
                    mPoly.PatternColor = Color.FromColorIndex(ColorMethod.ByAci, konfig.Musterfuellfarbe);

                mPoly.SetPattern(MusterToPattern.ToHatchPatternType(konfig.Mustertyp), konfig.Mustername);
            }
        }

        /// <summary>
        /// An explicit color index wins, and only without one is the ARGB value turned into a true
        /// color. Example: index 3 sets color index 3 and ignores argb.
        /// </summary>
        protected void SetColor(Entity entity, short? colorIndex, int argb)
        {
            if (colorIndex.HasValue)
                entity.ColorIndex = colorIndex.Value;
            else
            {
                var c = System.Drawing.Color.FromArgb(argb);
                entity.Color = Color.FromColor(c);
            }
        }
    }


}
