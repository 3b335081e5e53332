/*
 * Links an area data object (Data) to a drawing entity and keeps the two in step. Create picks the
 * entity form from the data type: a polyline, an MPolygon for multipart or holed geometry, or a
 * block reference near the pipe when a plain area has no geometry. It writes the entity into model
 * space, stores its handle on the data object and attaches extended data, layer, color, connection
 * lines and labels. Update, Erase and ResetColor later find the entity through that handle or
 * MainEntity, and find the helper entities through the ids kept in GipsXData. The block scale and
 * the validator are static, so every instance shares them.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using System;
using System.Collections.Generic;
using Gips.Interface;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Business.Framework;
using Evdania.IO;

namespace Evdania.Gips
{
    /// <summary>
    /// This class is the representation of an area listed in an GIPS document
    /// </summary>
    public class MapArea : MapAcadElement
    {
        /// <summary>
        /// Shared by every instance. Create calls Validate at most once per MPolygon, and only when
        /// ResultSetting is not already false.
        /// </summary>
        public static GipsMultipartDonutValidatorDO MultipartDonutValidator { get; set; }

        /// <summary>
        /// Single shared fallback that Update and Create assign to GetObjects when no other object
        /// was set.
        /// </summary>
        private static MapAreaConfig_GetObjects StandardGetObjects = new MapAreaConfig_GetObjects();
        /// <summary>
        /// The entity constructor sets this from the layer name for FlaecheDO entities. Update,
        /// Create and block creation refresh it from the FlaecheDO. It stays null for the other
        /// area kinds.
        /// </summary>
        public EFlaechentyp? GipsFlaechentyp { get; set; }

        public static int splitNCount = 0;

        /// <summary>
        /// Block scale shared by all areas. When it is null or within 0.0001 of 1, blocks are not
        /// scaled and the insertion factor stays 1.8.
        /// </summary>
        public static GipsMassstabDO Massstab = null;

        /// <summary>
        /// This is the constructor of this class.
        /// </summary>
        /// <param name="zeichnung">Drawing</param>
        /// <param name="gipsNo"></param>
        /// <param name="name"></param>
        /// <param name="id"></param>
        /// <param name="color"></param>
        public MapArea(Drawing zeichnung, short gipsNo, string name, int id, EvdaniaColor color) : base(zeichnung, gipsNo, name, id, color)
        {
        }

        /// <summary>
        /// Builds the wrapper around an entity that already exists in the drawing.
        /// </summary>
        public MapArea(Drawing zeichnung, short gipsNo, string name, int id, Entity ent, Transaction trans) : base(zeichnung, gipsNo, name, id, ent, trans)
        {
            // Only entities of the plain area class get a type, derived from the layer they sit
            // on.
            if (gipsNo == FlaecheDO.GIPSNO)
            {
                GipsFlaechentyp = EinzelFlaechenManager.GipsFlaechentypByLayername(ent.Layer);
            }
        }

        /// <summary>
        /// The finalizer and Dispose release nothing; the methods below dispose the entity wrappers
        /// they open or create themselves.
        /// </summary>
        ~MapArea()
        {
        }
        public override void Dispose()
        {
        }

        /// <summary>
        /// auslesen position des Linientextes
        /// </summary>
        /// <returns></returns>
        protected override double[] GetTextPosition()
        {
            // Tries the sources in order: multipart or donut geometry, then the type-specific
            // centroid, then the centroid of the first part. A centroid coordinate that is missing
            // becomes 0. An exception yields a three-element {0,0,0}, while the other paths return
            // two elements.
            try
            {
                if (Data is IFlaeche iFlaeche && iFlaeche.IsMultipartOrDonut())
                {
                    // With a single part, for example one polygon with holes, that part's centroid
                    // is used directly.
                    if (iFlaeche.Geometry.Geometries.Length == 1)
                        return new double[] { iFlaeche.Geometry[0]?.Centroid?.X ?? 0, iFlaeche.Geometry[0]?.Centroid?.Y ?? 0 };

                    // Picks the part with the largest area. The comparison is strictly greater, so
                    // a tie keeps the earlier part. For example, parts with areas 5, 12 and 3 put
                    // the text at the centroid of the part with area 12.
                    var witharea = iFlaeche.Geometry.Geometries[0];
                    foreach (var w in iFlaeche.Geometry.Geometries)
                        if (w.Area > witharea.Area)
                            witharea = w;

                    return new double[] { witharea.Centroid?.X ?? 0, witharea.Centroid?.Y ?? 0 };
                }

                // Catchment areas take the database from the drawing, while the other kinds use
                // the db field. When GetSchwerpunkt has no value, control falls through to the
                // next checks and then to the fallback at the end.
                if (Data is GipsEinzugsflaecheDO eflaeche)
                {
                    var pos = eflaeche.GetSchwerpunkt(Zeichnung.AcadDatabase);
                    if (pos.HasValue)
                        return pos.Value.ToArray();
                }
                if (Data is FlaecheDO flaeche)
                {
                    var pos = flaeche.GetSchwerpunkt(db);
                    if (pos.HasValue)
                        return pos.Value.ToArray();
                }
                if (Data is FlurstueckDO flurstueck)
                {
                    var pos = flurstueck.GetSchwerpunkt(db);
                    if (pos.HasValue)
                        return pos.Value.ToArray();
                }
                // Fallback: the centroid of the first geometry part, or 0 for each coordinate when
                // Data is not an IFlaeche or has no geometry.
                return new double[]
                 {
                    ((Data as IFlaeche)?.Geometry?.Geometries[0]?.Centroid?.X ?? 0),
                    (Data as IFlaeche)?.Geometry?.Geometries[0]?.Centroid.Y ?? 0
                 };
            }
            catch (TypeInitializationException tie)
            {
                // A type initialization failure is logged and also shown to the user. Any other
                // exception is only logged.
                Logger.Log.Message(GipsProject.ObjektName(Data as EvdaniaObjektDO) + " MapArea.GetTextPosition: " + tie.Message);
                MessageBox.Show(GipsProject.ObjektName(Data as EvdaniaObjektDO) + " MapArea.GetTextPosition: " + tie.Message, "GIPS",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Logger.Log.Message("MapArea.GetTextPosition: " + ex.Message);
            }
            // Error result: a third 0 is included as the Z value.
            return new double[] { 0, 0, 0 };
        }

        /// <summary>
        /// This method checks if an Area has an connection to another element other than just begin in a network
        /// </summary>
        /// <returns>
        ///		<c>true</c> if the area has a connection to an element
        ///		<c>false</c> if there is no connection to another element
        /// </returns>
        private bool HasConnection()
        {
            // Each type check returns true only when a reference is set. A failed check falls
            // through to the next one, and false is returned when no check succeeded. Update uses
            // this to decide whether to add or remove connection lines, and Create uses it to
            // decide whether to draw them.
            if (Data is FlaecheDO dataFlaeche)
            {
                if (dataFlaeche?.HaltungRef != null || dataFlaeche?.RegenwasserbehandlungRef != null || dataFlaeche?.EinzelflaecheRef != null)
                    return true;
            }
            if (Data is GipsEinzugsflaecheDO dataeinzugsflaeche)
            {
                if (dataeinzugsflaeche?.HaltungRef != null)
                    return true;
            }
            if (Data is FlurstueckDO dataflurstueck)
            {
                if (dataflurstueck?.HaltungRef != null || dataflurstueck?.RegenwasserbehandlungRef != null)
                    return true;
            }
            if (Data is PauschalflaecheDO datapausch)
            {
                // A lump-sum area decides for itself, because it can have several connections.
                return datapausch.HasConnection();
            }
            return false;
        }

        /// <summary>
        /// This method searches the start point of the connection of an area to another element
        /// </summary>
        /// <returns>
        ///     the point coordinates if there is an explicit connection
        ///     or <c>null</c> if there is no explicit connection (the the centroid of the element will be used as connection to avoid)
        /// </returns>
        private Point3d? ConnectionPoint()
        {
            // Priority for a plain area: the rainwater treatment coordinates (both X and Y
            // needed), then the single-area centroid, then the pipe. Parcels skip the single-area
            // step. Null means no line is drawn, because NewConnection ignores null end points.
            if (Data is FlaecheDO dataFlaeche)
            {
                if (dataFlaeche.RegenwasserbehandlungRef != null)
                    if (dataFlaeche.RegenwasserbehandlungRef.XKoordinate.HasValue)
                        if (dataFlaeche.RegenwasserbehandlungRef.YKoordinate.HasValue)
                            return new Point3d(dataFlaeche.RegenwasserbehandlungRef.XKoordinate.Value, dataFlaeche.RegenwasserbehandlungRef.YKoordinate.Value, 0);

                // When only one of the two treatment coordinates is set, the rainwater treatment
                // check fails and control continues here.
                if (dataFlaeche.EinzelflaecheRef != null)
                {
                    double? x = dataFlaeche.EinzelflaecheRef.SchwerpunktXKoordinate;
                    double? y = dataFlaeche.EinzelflaecheRef.SchwerpunktYKoordinate;
                    if (x.HasValue && y.HasValue)
                        return new Point3d(x.Value, y.Value, 0);
                }
            }
            if (Data is FlurstueckDO dataFlurstueck)
            {
                if (dataFlurstueck.RegenwasserbehandlungRef != null)
                    if (dataFlurstueck.RegenwasserbehandlungRef.XKoordinate.HasValue)
                        if (dataFlurstueck.RegenwasserbehandlungRef.YKoordinate.HasValue)
                            return new Point3d(dataFlurstueck.RegenwasserbehandlungRef.XKoordinate.Value, dataFlurstueck.RegenwasserbehandlungRef.YKoordinate.Value, 0);
            }
            // Any IFlaeche reaches this check, including catchment areas, whose only endpoint is
            // the pipe midpoint.
            if (Data is IFlaeche iFlaeche)
            {
                if (iFlaeche.HaltungRef != null)
                    return MittelpunktHaltung(iFlaeche.HaltungRef);
            }

            // falls noch nicht true ist oder Daten nicht vorhanden 
            return null;
        }

        private List<Point3d?> ConnectionPoints()
        {
            // A lump-sum area can return several end points. Every other kind returns exactly one
            // entry, which may be null. NewConnection draws one line for each non-null entry.
            var connPoints = new List<Point3d?>();

            if (Data is PauschalflaecheDO datapausch)
                connPoints = datapausch.GetConnectionPoints();
            else
                connPoints.Add(ConnectionPoint());

            return connPoints;
        }

        /// <summary>
        /// This method updates the hatching and connection
        /// </summary>
        /// <returns>
        ///		<c>true</c> if the AcadBridge object was updated.
        ///		<c>false</c> if the AcadBridge object was not updated due to errors.
        /// </returns>
        public override bool Update()
        {
            // Returns false without touching the drawing when the object is marked Redraw, is not
            // an IFlaeche, or its stored handle no longer resolves.
            var flaecheEvdaniaObj = Data as ModellObjektDO;
            if (flaecheEvdaniaObj.Redraw)
                return false;
            if (!(Data is IFlaeche))
                return false;
            if (GetObjects == null)
                GetObjects = StandardGetObjects;
            // The database is resolved lazily from the drawing when nothing has been set yet.
            if (db == null)
                db = Zeichnung.AcadDatabase;
            // The handle that Create stored on the data object is mapped back to an ObjectId here.
            var id = Drawing.ObjectIdFromHandle(db, flaecheEvdaniaObj.Handle);
            if (!id.IsValid)
                return false;

            using Transaction tr = db.TransactionManager.StartTransaction();
            try
            {
                // Only polylines are updated. For an MPolygon or block reference the cast gives
                // null, and the transaction is committed with no changes.
                Polyline poly = tr.GetObject(id, OpenMode.ForWrite) as Polyline;
                if (poly != null)
                {
                    // With no color on the data object, index 256 makes the polyline take the
                    // layer color.
                    if (flaecheEvdaniaObj.Color == null)
                        poly.ColorIndex = 256;
                    else
                        SetColor(poly, flaecheEvdaniaObj.ColorIndex, flaecheEvdaniaObj.Color.Value);

                    // Loads the ids of the helper entities recorded on the polyline into idArray
                    // and idArrayEx1.
                    xData.ReadXD(poly);

                    // Connection present but no line recorded: the lines are drawn. Connection
                    // gone but a line still recorded: the stored ids are dropped and the first
                    // recorded line is erased.
                    if (HasConnection() && xData.idArray.Count == 0 && xData.idArrayEx1.Count == 0)
                    {
                        poly.UpgradeOpen();
                        // The polyline overload stores the first line in slot 0 and writes the
                        // extended data back onto poly.
                        NewConnection(flaecheEvdaniaObj, poly.Color, tr, poly, xData);
                    }
                    else if (!HasConnection() && xData.idArray.Count > 0)
                    {
                        poly.UpgradeOpen();
                        // Assigning a result buffer that names only the registered application,
                        // with no values, clears that application's stored entries, including the
                        // recorded ids.
                        poly.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_MAINENTITY));

                        // Only the line in slot 0 is erased here; an id that is no longer valid is
                        // skipped.
                        if (xData.idArray[0].IsValid)
                        {
                            Line conn = tr.GetObject(xData.idArray[0], OpenMode.ForWrite) as Line;
                            if (conn != null)
                                conn.Erase();
                            conn?.Dispose();
                        }
                    }
                    GipsFlaechentyp = (flaecheEvdaniaObj as FlaecheDO)?.GipsFlaechentyp;
                }
                tr.Commit();
            }
            catch (Exception e)
            {
                // On failure the user sees the message and the transaction is aborted. The method
                // still returns true; it returns false only from the early checks above.
                MessageBox.Show(e.Message);
                tr.Abort();
            }
            return true;
        }

        /// <summary>
        /// This method erase all AutoCad Map Areas
        /// </summary>
        /// <returns>
        ///		<c>true</c>.
        /// </returns>
        public override bool Erase()
        {
            try
            {
                // Reads the ids straight from MainEntity and merges both id lists, so connection
                // lines, labels and frames are all removed.
                GipsXData gipsXData = new GipsXData();

                // löschen aller AutoCAD-Objekte, welche zum Fläche gehören
                if (gipsXData.ReadXD(MainEntity))
                {
                    List<ObjectId> zusatzEntitities = new List<ObjectId>(gipsXData.idArray);
                    zusatzEntitities.AddRange(gipsXData.idArrayEx1);

                    if (zusatzEntitities.Count > 0)
                    {
                        for (int i = 0; i < zusatzEntitities.Count; i++)
                        {
                            // A failure on one helper entity is ignored, so the remaining ids are
                            // still processed.
                            try
                            {
                                if (zusatzEntitities[i] != ObjectId.Null)
                                {
                                    // Opened for read without erased objects and upgraded only
                                    // when the entity is still alive. This avoids erasing the same
                                    // entity twice.
                                    Entity zusatzentity = Trans.GetObject(zusatzEntitities[i], OpenMode.ForRead, false) as Entity;
                                    if ((zusatzentity != null) && (!zusatzentity.IsErased))
                                    {
                                        zusatzentity.UpgradeOpen();
                                        zusatzentity.Erase();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                // Each assignment names one application with no values, so together the two
                // assignments clear both the main-entity data and the entity data.
                MainEntity.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_MAINENTITY));

                MainEntity.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_ENTITY));
                // Block references stand for areas without geometry, so they are erased outright.
                if (MainEntity is BlockReference)
                {
                    // löschen der Fläche, da sie auch keinem Layer angehört
                    MainEntity.Erase();
                }
                else
                {
                    // When the geometry was edited, the entity is erased and the handle cleared,
                    // so the next Create finds no handle and builds a new entity from Geometry.
                    if(Data is IFlaeche flaeche && flaeche.GeomChanged && flaeche.Geometry != null)
                    {
                        MainEntity.Erase();
                        flaeche.Handle = null;
                        flaeche.GeomChanged = false;
                    }
                    else
                    {
                        // löschen des "hatching" von der Fläche (erst Layer wechseln)
                        String layer = MainEntity.Layer;
                        // An existing entity is moved to a backup layer instead. For example, a
                        // layer named GIPS_F that is known as a GipsLayerDO becomes GIPS_F_SAVE.
                        layer = GetBackupLayerName(Data as EvdaniaObjektDO, layer);

                        // The backup layer is created on demand with color index 7 and the ByLayer
                        // method.
                        if (!LayerManager.DoesLayerExistInDrawing(layer))
                            CreatePolylineBackupLayer(layer, Teigha.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 7));

                        MainEntity.Layer = layer;
                        // The pipe assignment recorded in extended data is removed before the
                        // entity itself is handled.
                        gipsXData.EraseHaltungsZuordnungXD(MainEntity);
                        MainEntity.Erase(false);
                        MainEntity?.Dispose();
                    }

                }

            }
            catch (Exception)
            {
                // Only errors outside the per-helper loop get here and cause false to be returned.
                return false;
            }
            return true;
        }

        public static string GetBackupLayerName(EvdaniaObjektDO objekt, string name)
        {
            // The suffix is added only for names that match a known GIPS layer and do not already
            // end with _SAVE, so it never stacks. A null object or system leaves the name
            // unchanged.
            if (objekt?.EvdaniaSystem != null && objekt.EvdaniaSystem.GetByName<GipsLayerDO>(name) != null && !name.EndsWith("_SAVE"))
            {
                return name + "_SAVE";
            }
            return name;
        }

        /// <summary>
        /// Creates the backup layer if it does not exist yet
        /// </summary>
        private void CreatePolylineBackupLayer(string name, Teigha.Colors.Color col)
        {
            // Relies on LayerManager, which leaves an existing layer untouched.
            LayerManager.CreateLayerIfNotExists(name, col);
        }

        /// <summary>
        /// This method creates an Area
        /// </summary>
        public override void Create()
        {
            // Picks the entity form from the data type. A plain area gets a polygon when it is
            // marked polygonal or has geometry, and a block otherwise. Catchment areas, parcels
            // and lump-sum areas always get a polygon, and any other type produces nothing.
            if (GetObjects == null)
                GetObjects = StandardGetObjects;

            if (Data is FlaecheDO dataFlaeche1)
            {
                if ((dataFlaeche1.IstPolygonalflaeche.HasValue && dataFlaeche1.IstPolygonalflaeche.Value) || dataFlaeche1.Geometry != null)
                    CreateNormalRepresentation<FlaecheDO>();
                else CreateBlockRepresentation();
            }
            else
            {
                if (Data is GipsEinzugsflaecheDO dataflaeche2)
                    CreateNormalRepresentation<GipsEinzugsflaecheDO>();
                else
                {
                    if (Data is FlurstueckDO dataflaeche)
                        CreateNormalRepresentation<FlurstueckDO>();
                    else
                    {
                        if (Data is PauschalflaecheDO pausch)
                            CreateNormalRepresentation<PauschalflaecheDO>();
                    }
                }
            }
        }

        private void CreateNormalRepresentation<T>() where T : ModellObjektDO
        {
            // Steps: resolve the stored handle, build a new entity from Geometry or open the
            // existing one, fill in missing geometry from the entity, then add extended data,
            // layer, color, connections and labels. Everything runs in one transaction.
            T evdaniaData = Data as T;
            var iFlaech = Data as IFlaeche;
            using Transaction tr = db.TransactionManager.StartTransaction();
            try
            {
                Polyline poly = null;
                MPolygon mPoly = null;

                // A handle that no longer resolves, for example after the entity was erased, is
                // treated as absent so that a new entity is built.
                ObjectId id = Drawing.ObjectIdFromHandle(db, evdaniaData.Handle);
                if (!id.IsValid)
                    evdaniaData.Handle = null;
                // With no handle and no geometry, nothing is built and nothing below draws,
                // because poly and mPoly both stay null.
                if (evdaniaData.Handle == null && iFlaech.Geometry != null)
                {
                    bool simple = false;
                    try
                    {
                        // Multipart or holed geometry becomes an MPolygon. If that conversion
                        // returns null, a polyline is built instead. The out flag reports whether
                        // the polyline conversion saw a simple shape.
                        if (!Acad2DotSpatial.IsSimplePolygon(iFlaech.Geometry))
                        {
                            mPoly = Acad2DotSpatial.ToMPolygon(iFlaech.Geometry);
                            if (mPoly == null)
                                poly = Acad2DotSpatial.ToPolyline(iFlaech.Geometry, out simple);
                            else
                            {
                                SetMPolyConfiguration(mPoly);
                                if (MultipartDonutValidator != null)
                                {
                                    // The flag is set to false before Validate, which uses it
                                    // instead of a scan and clears it again, so each MPolygon
                                    // reports the error without a scan.
                                    if (MultipartDonutValidator?.ResultSetting != false)
                                    {
                                        MultipartDonutValidator.ResultSetting = false;
                                        MultipartDonutValidator.Validate();
                                    }
                                }
                            }
                        }
                        else poly = Acad2DotSpatial.ToPolyline(iFlaech.Geometry, out simple);

                        if (poly != null || mPoly != null)
                        {
                            (Data as FlaecheDO)?.SetGipsFlaechentyp();
                            BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                            BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                            // The handle is stored on the data object right after the entity is
                            // appended. Update and Erase rely on it to find the entity again.
                            MainEntity = poly ?? (Entity)mPoly;
                            btr.AppendEntity(MainEntity);
                            MainEntity.Linetype = "ByLayer";

                            evdaniaData.Handle = (long)MainEntity.Handle;
                            tr.AddNewlyCreatedDBObject(MainEntity, true);

                        }

                        // GeomChanged is cleared whenever simple ends false. This includes the
                        // MPolygon path, where simple is never set.
                        if (!simple && iFlaech != null) iFlaech.GeomChanged = false;
                    }
                    catch (Exception ex)
                    {
                        // A conversion failure is logged with the area name. The transaction
                        // continues, and anything already appended is still committed.
                        if (iFlaech != null && !string.IsNullOrEmpty(iFlaech.Name))
                        {
                            Logger.Log.Message(string.Format(Properties.Resources.FehlerShapeimportFlaechenubernahmeGIPS, iFlaech.Name));
                        }
                        Logger.Log.Message(ex);
                    }
                }
                else
                {
                    try
                    {
                        // An existing entity is opened as a polyline first, then as an MPolygon.
                        // Any other type, such as a block reference, leaves both null, so the
                        // steps below do nothing. Open errors are ignored.
                        poly = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                        if (poly == null)
                        {
                            mPoly = tr.GetObject(id, OpenMode.ForWrite) as MPolygon;
                            if (mPoly != null)
                                SetMPolyConfiguration(mPoly);
                        }
                    }
                    catch (Exception) { }
                }


                try
                {
                    // Missing geometry is rebuilt from the drawn entity, so that later centroid
                    // and connection logic has something to work on. Conversion errors are
                    // ignored.
                    if (poly != null && iFlaech.Geometry == null)
                        iFlaech.Geometry = Acad2DotSpatial.ToMultiPolygon(poly);
                    if (mPoly != null && iFlaech.Geometry == null)
                        iFlaech.Geometry = Acad2DotSpatial.ToMultiPolygon(mPoly);
                }
                catch (Exception) { }

                MainEntity = poly ?? (Entity)mPoly;

                if (MainEntity != null)
                {
                    // Nothing is decorated when the entity is not a closed polyline with positive
                    // area and it has no width or no height. For a polyline, mPoly is null and
                    // both null extents compare equal. So an open or zero-area polyline is
                    // skipped, while a closed polyline with positive area always continues.
                    if (!(poly?.Closed == true && poly != null && poly.Area > 0) &&
                        (mPoly?.GeometricExtents.MaxPoint.X == mPoly?.GeometricExtents.MinPoint.X ||
                        mPoly?.GeometricExtents.MaxPoint.Y == mPoly?.GeometricExtents.MinPoint.Y))
                    {

                    }
                    else
                    {
                        // Marking the area as polygonal makes later Create calls keep the polygon
                        // form even if Geometry is missing.
                        if (typeof(T) == typeof(FlaecheDO))
                            (evdaniaData as FlaecheDO).IstPolygonalflaeche = true;

                        MainEntity.UpgradeOpen();
                        // Name, class number and id identify the data object from the entity.
                        // SetEntityXD and SetXD write them to the entity.
                        xData.Name = evdaniaData.Name;
                        xData.Objektklasse = evdaniaData.GipsNo;
                        xData.Id = evdaniaData.Id;
                        xData.SetEntityXD(MainEntity);
                        xData.SetXD(MainEntity);

                        // Layers are assigned only in GipsMap drawings; elsewhere the entity keeps
                        // its current layer.
                        if (Zeichnung is GipsMap)
                        {
                            if (Data is FlaecheDO dataFlaeche)
                            {
                                // Fläche
                                MainEntity.Layer = Konfiguration.Layer;
                            }
                            else
                            {
                                // Einzugsfläche
                                if (Data is GipsEinzugsflaecheDO dataflaeche2)
                                {
                                    // A catchment area uses its own layer, or the configured layer
                                    // when none is set. If the assignment fails, the layer is
                                    // created through the project configuration and the assignment
                                    // is tried once more. The name is stored back only when the
                                    // first try succeeds.
                                    string layername = string.IsNullOrEmpty(dataflaeche2.Layer) ? Konfiguration.Layer : dataflaeche2.Layer;
                                    try
                                    {
                                        MainEntity.Layer = layername;
                                        dataflaeche2.Layer = layername;
                                    }
                                    catch (Exception)
                                    {
                                        (Zeichnung as GipsMap).Projekt.ObjectConfigManager.CheckCreateEinzugsflaechenlayer(layername, null);
                                        try
                                        {
                                            MainEntity.Layer = layername;
                                        }
                                        catch (Exception ex)
                                        {
                                            Logger.Log.Message("MapArea: Layer " + (evdaniaData as GipsEinzugsflaecheDO).Layer + " existiert nicht(?)");
                                            Logger.Log.Message(ex);
                                        }
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // Other area kinds use the configured layer. A missing
                                        // layer is only logged and the entity keeps its current
                                        // layer.
                                        MainEntity.Layer = Konfiguration.Layer;
                                    }
                                    catch (Exception)
                                    {
                                        Logger.Log.Message("MapArea: Layer " + Konfiguration.Layer + " existiert nicht(?)");
                                    }
                                }
                            }
                        }
                        // With no color on the data object, the color index from the configuration
                        // is used.
                        if (evdaniaData.Color == null)
                            MainEntity.ColorIndex = (int)this.Konfiguration.ColorIndex;
                        else
                            SetColor(MainEntity, evdaniaData.ColorIndex, evdaniaData.Color.Value);

                        if (evdaniaData is FlaecheDO)
                            GipsFlaechentyp = (evdaniaData as FlaecheDO).GipsFlaechentyp;

                        // Temporäre Graphische Elemente für die Einzugsflächenverbindung 
                        var eflaeche = evdaniaData as IFlaeche;

                        // MPolygons get one line per polygon part and end point. Polylines get one
                        // line per end point.
                        if (HasConnection())
                        {
                            if (mPoly != null)  // for donuts
                                NewConnection(evdaniaData, MainEntity.Color, tr, mPoly, xData);
                            else
                                NewConnection(evdaniaData, MainEntity.Color, tr, poly, xData);

                            // Only catchment areas record or remove the pipe assignment in
                            // extended data.
                            if (typeof(T) == typeof(GipsEinzugsflaecheDO))
                                xData.SetHaltungsZuordnungXD(MainEntity, eflaeche?.Haltung);
                        }
                        else
                        {
                            if (typeof(T) == typeof(GipsEinzugsflaecheDO))
                                xData.EraseHaltungsZuordnungXD(MainEntity);
                        }

                        MainEntity.Linetype = "ByLayer";

                        // Labels come after the connection lines, so their ids are added to the
                        // same extended data.
                        CreateFlaecheninfo(tr, Data as EvdaniaObjektDO, MainEntity);

                        MainEntity?.Dispose();
                    }
                }

                tr.Commit();
            }
            catch (Exception e)
            {
                // Any failure is logged with the object name, shown to the user, and the whole
                // transaction is aborted, including any entity appended above.
                Logger.Log.Message(e);
                if (Data is EvdaniaObjektDO evdaniaObj)
                {
                    Logger.Log.Message("Fehler beim Neuzeichnen von " + GipsProject.ObjektName(evdaniaObj));
                }
                MessageBox.Show(e.Message);
                tr.Abort();
            }
        }

        private void CreateFlaecheninfo(Transaction tr, EvdaniaObjektDO evdaniaObjekt, Entity mainEntity)
        {
            // Returns early when there is no label configuration or the list is empty.
            if ((Konfiguration as GipsAreaConfigurationDO)?.ListLabelConfiguration is null
                || (Konfiguration as GipsAreaConfigurationDO)?.ListLabelConfiguration?.Count == 0)
                return;

            BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
            BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

            // Slot 3 matches eAreaZusaetze.Text. The number is passed by reference so the label
            // method can carry it forward from one label to the next.
            byte zusatzNr = 3;      // Anfang Zusatznummer für erste MText-Beschriftung

            bool IsBeschriftungsgruppe = false;         // irrelevant

            double MTextAbstand = 0.0;

            foreach (var labconf in (Konfiguration as GipsAreaConfigurationDO).ListLabelConfiguration)
            {
                // Only MText labels with content and at least one content entry are drawn.
                if (labconf.Content != null && labconf.ListLabelContent != null && labconf.ListLabelContent.Count > 0 && labconf.IsMText)
                {
                    // Infobox labels are skipped unless MapLine.FlaechenInfoErzeugen is set; all
                    // other content types are always drawn.
                    if (labconf.ContentType != "Infobox" || MapLine.FlaechenInfoErzeugen)
                    {

                        MText mtextLabel = CreateMTextBeschriftung(btr, tr, labconf,
                           evdaniaObjekt, ref zusatzNr, IsBeschriftungsgruppe, Vector2d.XAxis, Vector2d.YAxis, MTextAbstand);

                        if (labconf.ContentType == "Infobox" && mtextLabel != null)
                        {
                            // The infobox frame is stored in the InfoboxRahmen slot (2), which
                            // ResetColor later recolors.
                            CreateMTextRahmen(btr, tr, mtextLabel, this.xData, (byte)eAreaZusaetze.InfoboxRahmen, labconf.MTPBackgroundScaleFactor);
                        }

                        mtextLabel?.Dispose();
                    }
                }
            }

            // Daten sichern
            if (Konfiguration is GipsAreaConfigurationDO)
                this.xData.SetXD(mainEntity);
        }

        /// <summary>
        /// The values serve as extended-data slot numbers: Verbindungslinie 0, Schraffur 1,
        /// InfoboxRahmen 2, Text 3.
        /// </summary>
        public enum eAreaZusaetze { Verbindungslinie, Schraffur, InfoboxRahmen, Text };


        private string GetRequiredBlockName(AbflussParameterDO parameter)
        {
            // Maps the runoff type to a block name. A null parameter or any other type gives
            // Fläche_KeinAbflussParameter.
            if (parameter == null)
                return "Fläche_KeinAbflussParameter";

            switch (parameter.Typ)
            {
                case ETypFlaechenArt.Befestigt: return "Fläche_B";
                case ETypFlaechenArt.Unbefestigt: return "Fläche_U";
                default: return "Fläche_KeinAbflussParameter";
            }
        }

        /// <summary>
        /// Five placement factors, all starting at 0.
        /// </summary>
        private class BlockPositionOffsets
        {
            public double FaktorNo = 0;
            public double FaktorGras = 0;
            public double FaktorTeil = 0;
            public double FaktorUnbef = 0;
            public double FaktorBef = 0;

            public BlockPositionOffsets()
            {

            }
        }

        private void CreateBlockRepresentation()
        {
            // A block is drawn only for a plain area that has a pipe and no parcel reference;
            // otherwise nothing is drawn.
            FlaecheDO flaeche = Data as FlaecheDO;
            if (flaeche == null || flaeche?.HaltungRef == null || flaeche?.FlurstueckRef != null)
            {
                return;
            }

            // Base distance from the pipe midpoint along the pipe direction. With a block scale of
            // 2 it becomes 3.6.
            double insertionFactor = 1.8; // Fläche soll nur halb überdeckend mit Haltung eingefügt werden

            if (Massstab != null && Math.Abs(Massstab.Block - 1.0) > 0.0001)
            {
                insertionFactor = insertionFactor * Massstab.Block; // Maßstab von Blöcken anwenden
            }

            try
            {
                Point3d blockInsertPoint = GetBlockInsertionPoint(flaeche);

                Vector2d blockDisplacementVector = GetHaltungsDirectionAsVector(flaeche);
                // Normalizes the pipe vector to unit length, so the shift depends only on the
                // multiplier below.
                blockDisplacementVector = blockDisplacementVector.DivideBy(blockDisplacementVector.Length);

                AbflussParameterDO parameter = flaeche.ParametersatzRef;
                String requiredBlockName = GetRequiredBlockName(parameter);

                // Signed multiples of the insertion factor keep the block kinds apart along the
                // pipe. With a factor of 1.8, Fläche_U moves 0.9 forward, Fläche_B moves 0.9 back
                // and Fläche_KeinAbflussParameter moves 4.5 back.
                if (requiredBlockName == "Fläche_Teilbefestigt")
                    blockDisplacementVector = blockDisplacementVector.MultiplyBy(insertionFactor * 1.5);
                else if (requiredBlockName == "Fläche_U")
                    blockDisplacementVector = blockDisplacementVector.MultiplyBy(insertionFactor * 0.5);
                else if (requiredBlockName == "Fläche_Natürlich")
                    blockDisplacementVector = blockDisplacementVector.MultiplyBy(insertionFactor * -1.5);
                else if (requiredBlockName == "Fläche_B")
                    blockDisplacementVector = blockDisplacementVector.MultiplyBy(insertionFactor * -0.5);
                else if (requiredBlockName == "Fläche_KeinAbflussParameter")
                    blockDisplacementVector = blockDisplacementVector.MultiplyBy(insertionFactor * -2.5);

                // Shifts the insertion point within the XY plane only.
                blockInsertPoint = blockInsertPoint.TransformBy(Matrix3d.Displacement(new Vector3d(blockDisplacementVector.X, blockDisplacementVector.Y, 0)));

                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord btr = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                        // The block definition must already exist in the block table; a missing
                        // name throws, and the error is logged and the transaction aborted.
                        MainEntity = InsertBlock(bt, requiredBlockName, blockInsertPoint);

                        if (flaeche.Color == null)
                            MainEntity.ColorIndex = 256;
                        else
                            SetColor(MainEntity, flaeche.ColorIndex, flaeche.Color.Value);

                        // Blocks without geometry are collected on this fixed layer.
                        MainEntity.Layer = "GIPS_F_OHNEGEOMETRIE";

                        (MainEntity as BlockReference).Rotation = GetBlockRotationAngle(blockDisplacementVector);
                        btr.AppendEntity(MainEntity);
                        tr.AddNewlyCreatedDBObject(MainEntity, true);

                        // A local GipsXData is used here instead of the field, always with the
                        // plain area's class number.
                        var xData = new GipsXData()
                        {
                            Name = flaeche.Name,
                            Objektklasse = FlaecheDO.GIPSNO,
                            Id = flaeche.Id
                        };
                        xData.SetEntityXD(MainEntity);
                        xData.SetXD(MainEntity);

                        // The handle lets Update and Erase find the block again.
                        flaeche.Handle = (long)MainEntity.Handle;
                        GipsFlaechentyp = flaeche.GipsFlaechentyp;
                        tr.Commit();

                        MainEntity?.Dispose();

                    }
                    catch (Exception)
                    {
                        Logger.Log.Message(String.Format("Es ist ein Fehler beim Einfügen des Blocks für die Fläche {0} aufgetreten.", flaeche.Name));
                        tr.Abort();
                    }
                }


            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        private Point3d GetBlockInsertionPoint(FlaecheDO flaeche)
        {
            // Missing input throws a plain exception, which the outer catch of
            // CreateBlockRepresentation logs.
            if (flaeche == null)
                throw new Exception();
            if (flaeche.HaltungRef == null)
                throw new Exception();

            // Uses the pipe's display midpoint with Z set to 0.
            Point2d haltungsMittelpunktAsPoint = flaeche.HaltungRef.GetDarstellungsMittelpunkt();

            return new Point3d(haltungsMittelpunktAsPoint.X, haltungsMittelpunktAsPoint.Y, 0);
        }

        private Double GetBlockRotationAngle(Vector2d haltungsDirection)
        {
            // Vector2d.Angle is measured from the X axis and lies in the range from 0 to 2π.
            return haltungsDirection.Angle;
        }

        private void GetHaltungsSchachtObenSchachtUntenAsPoints(RohrDO haltung, out Point2d schachtObenPunkt, out Point2d schachtUntenPunkt)
        {
            // schachtObenPunkt is read from SchachtUntenRef and schachtUntenPunkt from
            // SchachtObenRef. A missing coordinate makes Value throw.
            KnotenDO knotenOben = haltung.SchachtUntenRef;
            KnotenDO knotenUntenBak = haltung.SchachtObenRef;
            schachtUntenPunkt = new Point2d(knotenUntenBak.XKoordinate.Value, knotenUntenBak.YKoordinate.Value);
            schachtObenPunkt = new Point2d(knotenOben.XKoordinate.Value, knotenOben.YKoordinate.Value);

            Point2d punkt = new Point2d();

            //Swap points if necessary so that schachtOben has the smaller coordinates
            if (schachtObenPunkt.X.Equals(schachtUntenPunkt.X) && schachtObenPunkt.Y < schachtUntenPunkt.Y)
                return;
            // The points are swapped when X is equal and the first Y is larger, when Y is equal
            // and the first X is larger, or when both coordinates are larger. For example, (5,2)
            // and (3,1) are swapped. A mixed pair such as (1,5) and (3,2) keeps the order in which
            // it was read.
            if (schachtObenPunkt.X.Equals(schachtUntenPunkt.X) && schachtObenPunkt.Y > schachtUntenPunkt.Y)
            {
                punkt = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = punkt;
                return;
            }
            if (schachtObenPunkt.Y.Equals(schachtUntenPunkt.Y) && schachtObenPunkt.X < schachtUntenPunkt.X)
                return;
            if (schachtObenPunkt.Y.Equals(schachtUntenPunkt.Y) && schachtObenPunkt.X > schachtUntenPunkt.X)
            {
                punkt = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = punkt;
                return;
            }
            if (schachtObenPunkt.X < schachtUntenPunkt.X && schachtObenPunkt.Y < schachtUntenPunkt.Y)
                return;
            if (schachtObenPunkt.X > schachtUntenPunkt.X && schachtObenPunkt.Y > schachtUntenPunkt.Y)
            {
                punkt = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = punkt;
                return;
            }
            if (schachtObenPunkt.Y < schachtUntenPunkt.Y && schachtObenPunkt.X < schachtUntenPunkt.X)
                return;
            if (schachtObenPunkt.Y > schachtUntenPunkt.Y && schachtObenPunkt.X > schachtUntenPunkt.X)
            {
                punkt = schachtUntenPunkt;
                schachtUntenPunkt = schachtObenPunkt;
                schachtObenPunkt = punkt;
                return;
            }
        }

        private Vector2d GetHaltungsDirectionAsVector(FlaecheDO flaeche)
        {
            // Throws on a missing area or pipe; the result is the pipe vector, before it is
            // normalized.
            if (flaeche == null)
                throw new Exception();
            if (flaeche.HaltungRef == null)
                throw new Exception();

            return flaeche.HaltungRef.GetRohrVector();
        }

        private void AttachXData(BlockReference blockReference, FlaecheDO flaeche, Boolean haltungXData = false)
        {
            // By default the block carries the area's name, class number and id.
            String name = flaeche.Name;
            short gipsNo = flaeche.GipsNo;
            int id = flaeche.Id;

            // With haltungXData set and a pipe present, the pipe's identity is written instead.
            // Only the entity extended data is set.
            if (haltungXData)
            {
                var haltung = flaeche.HaltungRef;
                if (haltung != null)
                {
                    name = haltung.Name;
                    id = haltung.Id;
                    gipsNo = haltung.GipsNo;
                }
            }
            var gipsxdata = new GipsXData()
            {
                Name = name,
                Objektklasse = gipsNo,
                Id = id
            };

            gipsxdata.SetEntityXD(blockReference);
        }

        private BlockReference InsertBlock(BlockTable blockTable, String blockName, Point3d insertionPoint)
        {
            // Throws when the block name is not defined.
            ObjectId blockId = blockTable[blockName];

            BlockReference blockReference = new BlockReference(insertionPoint, blockId);

            if (Massstab != null && Math.Abs(Massstab.Block - 1.0) > 0.0001)
            {
                // Scaling is applied about the insertion point, so the point itself does not move.
                blockReference.TransformBy(Matrix3d.Scaling(Massstab.Block, insertionPoint)); // Maßstab von Blöcken anwenden;
            }
            return blockReference;
        }

        /// <summary>
        /// Creates temporary graphical elements for the spot where the area has a conection to another element
        /// </summary>
        private void NewConnection(ModellObjektDO flaeche, Teigha.Colors.Color col, Transaction trans, MPolygon poly, GipsXData xdata)
        {
            // Start begins at the centroid of the whole geometry and is only tested for null.
            // Inside the loop it is replaced by each part's centroid.
            var iflaeche = flaeche as IFlaeche;
            var areaCentroid = iflaeche.Geometry.Centroid;
            Point3d? start = new Point3d(areaCentroid.X, areaCentroid.Y, areaCentroid.Z);

            // One line is drawn for each part and end point. Ex1 slot numbers count up across all
            // of them; for example, two parts and one end point fill Ex1 slots 0 and 1.
            List<Point3d?> connPoints = ConnectionPoints();
            short zusatznr = 0;
            foreach (Point3d? end in connPoints)
            {
                if (start != null && end != null)
                {
                    try
                    {
                        for (short k = 0; k < iflaeche.Geometry.Count; k++)
                        {
                            // A part that is not a Polygon gives null and throws. The catch below
                            // logs it and skips the remaining parts for that end point.
                            var geometry = iflaeche.Geometry[k] as Polygon;
                            start = new Point3d(geometry.Centroid.X, geometry.Centroid.Y, 0);
                            Line linie = new Line((Point3d)start, (Point3d)end);
                            // Plain areas use the connection layer for their type, or layer 0 when
                            // the type is unset. Other kinds use the area layer plus the
                            // connection postfix, created inside the transaction if it is missing.
                            if (flaeche is FlaecheDO)
                                linie.Layer = (flaeche as FlaecheDO).GipsFlaechentyp != null
                                    ? EinzelFlaechenManager.LayerNameConnection((EFlaechentyp)(flaeche as FlaecheDO).GipsFlaechentyp)
                                    : "0";
                            else
                            {
                                var layername = poly.Layer + GipsLayer.Postfix_CONN;
                                try
                                {
                                    linie.Layer = layername;
                                }
                                catch (Exception)
                                {
                                    LayerManager.CreateLayerIfNotExists(trans, layername);
                                    linie.Layer = layername;
                                }
                            }
                            linie.Color = col;

                            BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                            BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                            //Zum Modellbereich hinzufügen
                            btr.AppendEntity(linie);
                            linie.Linetype = "ByLayer";
                            //Zur Transaktion hinzufügen
                            trans.AddNewlyCreatedDBObject(linie, true);
                            xdata.SetZusatzEx1(zusatznr++, linie);
                            linie?.Dispose();
                        }
                        // Writes all recorded line ids to the MPolygon after each end point.
                        xdata.SetXD(poly);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message("NewArea: " + e.Message);
                    }
                }
            }
        }
        private void NewConnection(ModellObjektDO flaeche, Teigha.Colors.Color col, Transaction trans, Polyline poly, GipsXData xdata)
        {
            // The line starts at the polygon centroid. When that point lies outside the area, as
            // it can for concave shapes, the first vertex is used instead.
            Point3d? start = Schwerpunkt(poly);
            List<Point3d?> connPoints = ConnectionPoints();
            // The first line goes into slot 0, the Verbindungslinie slot that Update checks
            // through idArray. Later lines fill Ex1 from 0. For example, three end points give
            // slot 0, then Ex1 0 and Ex1 1.
            short zusatznr = -1;    // -1: Linie auch in das 1. GIPSData holen
            foreach (Point3d? end in connPoints)
            {
                if (start != null && end != null)
                {
                    // The area vertices are fetched again for each end point, and the inside test
                    // uses the start point.
                    var areaPntList = ((FlaecheDOExtensions.GetFlaechenVertices(flaeche as IFlaeche, db)));
                    if (!GeometryHelper.IsPointInsidePoly(areaPntList, (Point3d)start))
                        start = new Point3d(poly.GetPoint3dAt(0).X, poly.GetPoint3dAt(0).Y, poly.GetPoint3dAt(0).Z);

                    try
                    {
                        Line linie = new Line((Point3d)start, (Point3d)end);
                        if (flaeche is FlaecheDO)
                            linie.Layer = (flaeche as FlaecheDO).GipsFlaechentyp != null
                                ? EinzelFlaechenManager.LayerNameConnection((EFlaechentyp)(flaeche as FlaecheDO).GipsFlaechentyp)
                                : "0";
                        else
                        {
                            var layername = poly.Layer + GipsLayer.Postfix_CONN;
                            try
                            {
                                linie.Layer = layername;
                            }
                            catch (Exception)
                            {
                                LayerManager.CreateLayerIfNotExists(trans, layername);
                                linie.Layer = layername;
                            }
                        }

                        linie.Color = col;

                        BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        BlockTableRecord btr = trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;

                        //Zum Modellbereich hinzufügen
                        btr.AppendEntity(linie);
                        linie.Linetype = "ByLayer";
                        //Zur Transaktion hinzufügen
                        trans.AddNewlyCreatedDBObject(linie, true);
                        if (zusatznr < 0)
                            xdata.SetZusatz(0, linie);
                        else
                            xData.SetZusatzEx1(zusatznr, linie);
                        zusatznr++;
                        // The extended data is rewritten after each line, so already-drawn lines
                        // stay recorded if a later one fails.
                        xdata.SetXD(poly);

                        linie?.Dispose();
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message("NewArea: " + e.Message);
                    }
                }
            }
        }

        private Point3d? Schwerpunkt(Polyline poly)
        {
            // Only the vertex positions are used, so arc segments count as straight edges. The
            // array has one extra slot, which repeats the first point to close the ring.
            int n = poly.NumberOfVertices;
            Point2d[] points = new Point2d[n + 1];
            for (int i = 0; i < n; i++)
            {
                Point3d p = poly.GetPoint3dAt(i);
                points[i] = new Point2d(p.X, p.Y);
            }
            points[points.Length - 1] = points[0];
            Point2d schwerpunkt = GeometryHelper.BerechneSchwerpunkt(points);
            return new Point3d(schwerpunkt.X, schwerpunkt.Y, 0);
        }

        private Point3d? MittelpunktHaltung(KanteDO haltung)
        {
            // The first two values of the result are used as X and Y of the midpoint of the pipe's
            // longest segment.
            double[] pnt = KanteDO.LongestSegmentMid(haltung);
            return new Point3d(pnt[0], pnt[1], 0);
        }

        protected override bool IsColoringPart(Entity readableEntity, int zusatzNr)
        {
            // Maps the entity to a coloring part number. The main entity uses 0, any MText uses 6,
            // and other helpers use 10 for slot 0 and 6 for slot 2.
            byte? zusatz = null;
            if (readableEntity == MainEntity)
                zusatz = (byte)eAreaZusaetze.Verbindungslinie;
            else if (readableEntity is MText)
                zusatz = 6;//alle Texte im Bereich dieser Nr
            else
                switch (zusatzNr)
                {
                    case 0:
                        zusatz = 10; break;
                    case 2:
                        zusatz = 6; break;   //alle Texte im Bereich dieser Nr
                }
            // With a part number, the per-class table for GipsNo decides. Without one, the
            // Standard flag decides. With no coloring configuration at all, the result is true.
            if (zusatz != null)
            {
                if (coloringPartsDo != null && coloringPartsDo.ColoringPartsObjekte != null)
                    return coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[(byte)zusatz];
            }
            else if (coloringPartsDo != null)
                return coloringPartsDo.Standard;

            return true;
        }

        /// <summary>
        /// stellt die Standardfarbe von GIPS wieder her.
        /// </summary>
        public override bool ResetColor()
        {
            // The custom color is cleared even when a precondition below fails and false is
            // returned.
            bool ret = true;
            customColor = null;
            if (MainEntity == null)
                return false;
            // Needs the main entity and an open transaction, because helper entities are opened
            // for write.
            if (trans == null)
                return false;
            if (trans.IsDisposed)
                return false;

            try
            {
                // Falls back to the configuration carried by the data object when none is set;
                // without one, false is returned.
                if (Konfiguration == null && Data is IGipsObjectExt gipsObjectExt)
                {
                    Konfiguration = gipsObjectExt.GipsObjectExt_ConfigurationObj;
                }

                if (Konfiguration == null)
                {
                    return false;
                }

                MainEntity.ColorIndex = (int)Konfiguration.ColorIndex;

                if (MainEntity is MPolygon mPoly)
                {
                    // The pattern color of an MPolygon follows the configured fill color.
                    mPoly.PatternColor = Teigha.Colors.Color.FromColorIndex(ColorMethod.ByAci, (Konfiguration as GipsAreaConfigurationDO).Musterfuellfarbe);
                }

                // && binds tighter than ||, so the ids are reloaded when idArray is empty, or when
                // the entity is an MPolygon with an empty Ex1 list.
                if (xData.idArray.Count == 0 || MainEntity is MPolygon && xData.idArrayEx1.Count == 0)
                    xData.ReadXD(MainEntity);

                // Verbindungslinien auf einheitliche Einfärbung setzen
                ObjectId schraffurid = xData.GetZusatzId((byte)eAreaZusaetze.Verbindungslinie);
                // Polylines record their first connection line in slot 0. MPolygons record theirs
                // only in Ex1, so the else branch recolors those lines.
                if (schraffurid.IsValid)
                {
                    Entity schraffur = trans.GetObject(schraffurid, OpenMode.ForWrite) as Entity;
                    if (schraffur != null)
                    {
                        schraffur.ColorIndex = (int)Konfiguration.ColorIndex;
                    }
                }
                else
                {
                    xData.idArrayEx1.ForEach((eId) =>
                    {
                        if (eId.IsValid)
                        {
                            Entity schraffur = trans.GetObject(eId, OpenMode.ForWrite) as Entity;
                            if (schraffur != null)
                            {
                                schraffur.ColorIndex = (int)Konfiguration.ColorIndex;
                            }
                        }
                    });
                }


                // Text auf einheitliche Einfärbung setzen
                if (Konfiguration.ListLabelConfiguration?.Count > 0)
                {
                    // Only the first label configuration supplies the text color, and it is
                    // applied to both the text and the infobox frame.
                    var labelConfig = Konfiguration.ListLabelConfiguration[0];

                    // 1. Text
                    ObjectId Textid = xData.GetZusatzId((byte)eAreaZusaetze.Text);
                    if (Textid.IsValid)
                    {
                        Entity EntityText = trans.GetObject(Textid, OpenMode.ForWrite) as Entity;
                        if (EntityText != null)
                        {
                            EntityText.ColorIndex = (int)labelConfig.ColorIndex;
                        }
                    }

                    // 2. Infobox
                    Textid = xData.GetZusatzId((byte)eAreaZusaetze.InfoboxRahmen);
                    if (Textid.IsValid)
                    {
                        Entity EntityText = trans.GetObject(Textid, OpenMode.ForWrite) as Entity;
                        {
                            if (EntityText != null)
                            {
                                EntityText.ColorIndex = (int)labelConfig.ColorIndex;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged, shown with the object name, and causes false to be
                // returned.
                ret = false;
                Logger.Log.Message(e);
                MessageBox.Show(GipsProject.ObjektName((EvdaniaObjektDO)Data) + ": " + e.Message);
            }
            return ret;
        }

        protected void SetMPolyConfiguration(MPolygon mPoly)
        {
        }

        protected void SetColor(Entity entity, short? colorIndex, int argb)
        {
            // An explicit color index wins. Otherwise the ARGB value becomes a true color; for
            // example, 0xFFFF0000 gives pure red.
            if (colorIndex.HasValue)
                entity.ColorIndex = colorIndex.Value;
            else
            {
                var color = System.Drawing.Color.FromArgb(argb);
                entity.Color = Teigha.Colors.Color.FromColor(color);
            }
        }
    }
}
