/*
 * Wraps a CAD database entity (Teigha) as a map element, holding the database, an open
 * transaction, the extended data (GipsXData) that links a main entity to its additional entities,
 * and the coloring settings. The static GetOpenMapAcadElement opens an entity in a new
 * transaction, reads its extended data to learn the object class, and builds the matching
 * MapPoint, MapLine, MapArea, MapPointIsyGeom or MapBauwerk; the element keeps that transaction
 * until Close commits or aborts it. Color changes go through SetColorIntern, which colors the main
 * entity and each additional entity listed in the extended data, gated by per-class part flags
 * from coloringPartsDo. Label helpers build an MText from a label configuration or a stored
 * placement, register it in the extended data and can draw a frame polyline around it.
 */
using System;
using Gips.Interface;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.IO;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Evdania.Gips;

/// <total>MapAcadElement</total>
public abstract class MapAcadElement : MapElement
{

    /// <summary>
    /// Explicit label position; while null, the TextPosition getter falls back to GetTextPosition.
    /// </summary>
    protected double[] _textPosition;
    /// <truncSummary>Textposition der Beschriftung</truncSummary>
    public double[] TextPosition
    {
        get
        {
            if (_textPosition != null)
            {
                return _textPosition;
            }
            // The fallback is not cached, so each read calls GetTextPosition again and a subclass
            // can derive it from current geometry.
            return GetTextPosition();
        }
        set
        {
            _textPosition = value;
        }
    }
    /// <summary>
    /// Base default is the origin as a fresh three-element array; CreateMTextBeschriftung builds a
    /// Point2d from it and reads indices 0 and 1.
    /// </summary>
    protected virtual double[] GetTextPosition()
    {
        return new double[3];
    }

    /// <summary>
    /// Database of the owning drawing, taken from zeichnung.AcadDatabase in every constructor.
    /// </summary>
    protected Teigha.DatabaseServices.Database db;       // Datenbankpointer
    /// <summary>
    /// Transaction this element writes through; it is null until a constructor receives one and
    /// null again after Close, and SetColorIntern returns false while it is null.
    /// </summary>
    protected Teigha.DatabaseServices.Transaction trans; // Transaktionspointer
    /// <summary>
    /// Extended data of this element; idArray, refilled by ReadXD, lists the ids of the additional
    /// entities by additional number.
    /// </summary>
    protected GipsXData xData;
    /// <summary>
    /// User color; while null, the protected SetColor(Entity, EGipsColoringPart) leaves new
    /// entities unchanged.
    /// </summary>
    protected Color customColor;
    /// <summary>
    /// Per-class part flags, set only when the drawing is a GipsMap; when null, every part receives
    /// the color.
    /// </summary>
    protected GipsColoringPartsDO coloringPartsDo;
    private Entity mainEntity;

    /// <summary>
    /// gets ZusatzNumer, returns true, wenn gefunden
    /// </summary>
    /// <param name="modellObjekt"></param>
    /// <param name="zusatzNr"></param>
    /// <returns></returns>
    public static bool GetZusatzNummer(ModellObjektDO modellObjekt, out Byte zusatzNr)
    {
        // Picks a number by object category: lines get 6 for RohrDO objects other than QReglerDO
        // and HReglerDO and 0 otherwise; nodes get 2 for shafts, structures, rainwater treatment
        // and notes and 1 otherwise; areas get 3; any other class returns false with 0.
        zusatzNr = 0;
        bool bFound = false;
        // Checks run in the order line, node, area, and the first category that matches decides
        // the number.
        if (GipsObjekttyp.IsLine((Gips7Classes)modellObjekt.GipsNo))
        {
            bFound = true;
            if (modellObjekt is RohrDO)
            {
                if (modellObjekt is QReglerDO || modellObjekt is HReglerDO)
                {
                    zusatzNr = 0;
                }
                else
                {
                    zusatzNr = 6;
                }
            }
            else
            {
                zusatzNr = 0;
            }
        }
        else if (GipsObjekttyp.IsNode((Gips7Classes)modellObjekt.GipsNo))
        {
            bFound = true;
            if (modellObjekt is SchachtDO)
            {
                zusatzNr = 2;
            }
            else if (modellObjekt is IsyBauwerkDO || modellObjekt is BauwerkDO)
            {
                zusatzNr = 2;
            }
            else if (modellObjekt is RegenwasserbehandlungDO)
            {
                zusatzNr = 2;
            }
            else if (modellObjekt is NotizDO)
            {
                zusatzNr = 2;
            }
            else
            {
                zusatzNr = 1;
            }
        }
        else if (GipsObjekttyp.IsArea((Gips7Classes)modellObjekt.GipsNo))
        {
            bFound = true;
            zusatzNr = 3;
        }

        return bFound;
    }


    /// <summary>
    /// Null after Close, and for elements built by the constructor that takes a color.
    /// </summary>
    public Transaction Trans
    {
        get { return trans; }
    }

    /// <summary>
    /// Id of the main entity as recorded in xData by the entity constructor.
    /// </summary>
    public ObjectId MainObjectId
    {
        get { return xData.idMainObject; }
    }
    public Entity MainEntity
    {
        get { return mainEntity; }
        set { mainEntity = value; }
    }

    /// <summary>
    /// Konstruktor für Hauptelement von ACAD
    /// </summary>
    /// <param name="zeichnung">Parent</param>
    /// <param name="gipsNo">Objektklasse</param>
    /// <param name="name">Name über Metadaten (ggfs. DbDatenId)</param>
    /// <param name="iD">GipsNo*10000000+Gips_Id</param>
    /// <param name="color">Benutzerdefinierte Farbe</param>
    public MapAcadElement(Drawing zeichnung, short gipsNo, string name, int iD, Evdania.Basestructures.EvdaniaColor color)
        : base(zeichnung, gipsNo, name, iD)
    {
        // No entity or transaction is attached here, so trans stays null and SetColorIntern
        // returns false on such an element.
        xData = new GipsXData(gipsNo);
        xData.Name = name;
        // id is the base-class field, not the parameter iD.
        xData.Id = id;

        // An ACI index takes precedence over an RGB value; any conversion error is swallowed and
        // leaves customColor null.
        if (color != null)
        {
            try
            {
                if (color.ColorIndex.HasValue)
                {
                    customColor = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, color.ColorIndex.Value);
                }
                else if (color.Color.HasValue)
                {
                    customColor = Drawing.GetAutoCADColor(color.Color.Value);
                }
            }
            catch (System.Exception)
            {
            }
        }

        db = zeichnung.AcadDatabase;

        // Only a GipsMap supplies part flags; any other drawing leaves coloringPartsDo null, so
        // all parts are colored.
        if (zeichnung is GipsMap)
        {
            coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
        }
    }
    /// <summary>
    /// Konstruktor für Hauptelement von ACAD
    /// </summary>
    /// <param name="zeichnung">Parent</param>
    /// <param name="gipsNo">Objektklasse</param>
    /// <param name="name">Name über Metadaten (ggfs. DbDatenId)</param>
    /// <param name="iD">GipsNo*10000000+Gips_Id</param>
    /// <param name="mainEntity">CAD-EntityPointer</param>
    public MapAcadElement(Drawing zeichnung, short gipsNo, string name, int iD, Entity mainEntity, Transaction trans)
        : base(zeichnung, gipsNo, name, iD)
    {
        // The element takes over the transaction in which mainEntity was opened; Close ends it.
        this.trans = trans;

        xData = new GipsXData();
        xData.Objektklasse = gipsNo;
        xData.Name = name;
        xData.Id = id;
        // mainEntity must be non-null here, and its id is stored so MainObjectId resolves.
        xData.idMainObject = mainEntity.Id;
        this.mainEntity = mainEntity;

        db = zeichnung.AcadDatabase;

        if (zeichnung is GipsMap)
        {
            coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
        }
    }

    #region Abstrakter Constructor
    /// <truncSummary> Konstruktor für Abstrakte Klassen </truncSummary>
    public MapAcadElement(Drawing zeichnung)
        : base(zeichnung)
    {
        // Sets up database and coloring only; xData, trans and the main entity are left
        // unassigned.
        db = zeichnung.AcadDatabase;

        if (zeichnung is GipsMap)
        {
            coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
        }
    }


    #endregion

    #region Destruktor -----------------------------------------------------1
    /// <summary>
    /// The finalizer does nothing, so a transaction held by the element ends only through Close.
    /// </summary>
    ~MapAcadElement()     // Destruktor für alle abgeleiteten Kantenklassen 1
    {
    }                           // Destruktor                             1
    #endregion

    #region SetColor ------------------------------------------------------9
    /// <total>MapAcadElement::</total>
    /// <truncSummary> setzt die Farbe </truncSummary>
    /// <param name="color"> TeighaFarbe </param>
    public bool SetColor(Color color)
    {
        // Stored as custom color so labels created later pick it up through the protected
        // SetColor, then applied with force false so part flags decide.
        customColor = color;
        return SetColorIntern(color, false);
    }

    /// <summary>
    /// Farbe setzen
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public override bool SetColor(System.Drawing.Color color)
    {
        // Converts the RGB value into a Teigha color and takes the same path as the Teigha
        // overload.
        Color acadColor = Color.FromColor(color);

        return SetColor(acadColor);
    }

    /// <summary>
    /// Clears the custom color and applies ByLayer (index 256) with force, so every additional
    /// entity is reset regardless of IsColoringPart.
    /// </summary>
    public override bool ResetColor()
    {
        customColor = null;
        return SetColorIntern(Color.FromColorIndex(Teigha.Colors.ColorMethod.ByLayer, 256), true);
    }

    /// <summary>
    /// Commits or aborts, disposes and clears the transaction, so a second call does nothing;
    /// readers call Close(true) to end read-only transactions.
    /// </summary>
    public void Close(bool bCommit)
    {
        if (trans != null)
        {
            if (bCommit)
            {
                trans.Commit();
            }
            else
            {
                trans.Abort();
            }
            trans.Dispose();
            trans = null;
        }
    }

    /// <summary>
    /// Colors the main entity and then each additional entity from the extended data inside trans;
    /// returns false without a transaction or when any step throws.
    /// </summary>
    protected bool SetColorIntern(Color color, bool force)
    {
        bool success = true;

        // ByLayer with index 256 is what non-selected parts receive instead of the requested
        // color.
        Color colorByLayer = Color.FromColorIndex(Teigha.Colors.ColorMethod.ByLayer, 256);

        if (trans != null)
        {
            try
            {
                if (MainEntity != null && trans != null)
                {
                    // The entity may have been opened ForRead, for example through
                    // GetOpenMapAcadElement, so it is upgraded to write inside trans before any
                    // change.
                    if (!MainEntity.IsWriteEnabled)
                    {
                        MainEntity.UpgradeOpen();
                    }

                    if (coloringPartsDo != null)
                    {
                        if (coloringPartsDo.ColoringPartsObjekte != null)
                        {
                            // Flag 0 of the class decides the main entity: true gives the
                            // requested color, false gives ByLayer; e.g. with Parts[0] false,
                            // SetColor(red) leaves the main entity ByLayer.
                            MainEntity.Color = coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[0] ? color : colorByLayer;

                            MPolygon poly = MainEntity as MPolygon;
                            if (poly != null)
                            {
                                if (!string.IsNullOrEmpty(poly.PatternName))
                                {
                                    // A hatch pattern color changes only when the polygon has a
                                    // named pattern and part flag 11 of the class is set;
                                    // otherwise it keeps its current color.
                                    if (coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[11])
                                    {
                                        poly.PatternColor = color;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without part flags the main entity always takes the color.
                        MainEntity.Color = color;
                    }

                    // ReadXD refills idArray from the main entity; the loop index is the
                    // additional number passed to IsColoringPart.
                    if (xData.ReadXD(MainEntity))
                    {
                        for (int iZusatzNo = 0; iZusatzNo < xData.idArray.Count; iZusatzNo++)
                        {
                            ObjectId id = xData.idArray[iZusatzNo];

                            // Null ids are empty slots in the additional list and are skipped.
                            if (!id.IsNull)
                            {
                                if (force)
                                {
                                    Entity newEntity = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                                    if (newEntity != null)
                                    {
                                        newEntity.Color = color;
                                    }
                                }
                                else
                                {
                                    Entity newEntity = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                                    if (newEntity != null)
                                    {
                                        // Entities that are not coloring parts are set to ByLayer
                                        // rather than left alone, so a previous color is cleared.
                                        if (coloringPartsDo == null || IsColoringPart(newEntity, iZusatzNo))
                                        {
                                            newEntity.Color = color;
                                        }
                                        else
                                        {
                                            newEntity.Color = colorByLayer;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                // Changes made before the exception stay in the transaction; Close decides whether
                // they are committed.
                success = false;
            }
        }
        else
        {
            success = false;
        }

        return success;
    }

    /// <summary>
    /// Hook for subclasses; the base returns true, so every additional entity counts as a coloring
    /// part.
    /// </summary>
    protected virtual bool IsColoringPart(Teigha.DatabaseServices.Entity writableEntity, int zusatzNr)
    {
        return true;

    }


    /// <summary>
    /// setzt neue Farbe, wenn Entity als Zusatz in ColoringPartsDo erfasst ist
    /// </summary>
    /// <param name="writableEntity"></param>
    protected void SetColor(Entity writableEntity, EGipsColoringPart partnr)
    {
        // Applied to newly created entities; without a custom color they keep what they already
        // have.
        if (customColor == null)
        {
            return;
        }

        try
        {
            if (coloringPartsDo != null)
            {
                if (coloringPartsDo.ColoringPartsObjekte != null)
                {
                    // The part flags are indexed by the numeric value of the coloring part enum.
                    if (coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[(int)partnr])
                    {
                        writableEntity.Color = customColor;
                    }
                }
            }
            else
            {
                writableEntity.Color = customColor;
            }
        }
        catch (System.Exception ex)
        {
            // Errors, e.g. a missing part entry for GipsNo, are logged and not rethrown.
            Logger.Log.Message("SetColor GipsNo=" + GipsNo);
            Logger.Log.Message(ex);
        }
    }
    #endregion

    #region Erase ---------------------------------------------------------9
    /// <summary>
    /// Löscht das Element samt Zusatzobjekten
    /// </summary>
    /// <returns></returns>
    public override bool Erase()
    {
        // The base removal runs first, so it happens even when false is returned below.
        base.Erase();   // Listwert löschen

        if (xData == null)
        {
            return false;
        }

        // Deletes the main entity together with its additional entities inside trans.
        return xData.EraseAll(mainEntity, trans);
    }
    #endregion Erase

    #region GetObjectId/Open


    /// <summary>
    /// Resolves the object's handle to an id, opens it read-only and keeps the element only if it
    /// is of type T, attaching the data object; null is returned for no handle, an unresolved
    /// handle, a failed open or another type.
    /// </summary>
    public static T GetMapAcadElement<T>(EvdaniaObjektDO evdaniaObject, Drawing zeichnung) where T : MapAcadElement
    {
        T mapElem = null;

        if (evdaniaObject.Handle.HasValue)
        {
            ObjectId id = Drawing.ObjectIdFromHandle(zeichnung.AcadDatabase, evdaniaObject.Handle);


            if (id != ObjectId.Null)
            {
                MapAcadElement mapAcadElement = GetOpenMapAcadElement(id, zeichnung, OpenMode.ForRead);
                if (mapAcadElement != null)
                {
                    if (mapAcadElement is T)
                    {
                        mapElem = mapAcadElement as T;
                        mapElem.Data = evdaniaObject;
                    }

                    // The transaction is committed and released whether or not the type matched,
                    // so a returned element has trans null and SetColor returns false on it.
                    mapAcadElement.Close(true);
                }
            }
        }

        return mapElem;
    }

    // Gibt in abgeleiteten Klassen ein abgeleitetes MapAcadElement zurück
    /// <total>MapAcadElement::</total>
    /// <summary> 
    /// Elementzgriff: (abgeleitete) Objektklassenobjekt aus der Zeichnung holen. Die Funktion 
    /// liefert  u.U. Null-Wert für den Zeiger, wenn: 
    /// 1. die Struktur noch nich existiert, 
    /// 2. es ein ungültiges Papierkorbobjekt ist,
    /// 3. oder es keine gültige Id hat. 
    /// </summary> 
    /// <param name="eId">Id des Elementes, das gesucht wird.</param>
    /// <param name="zeichnung">Parent, in dem das Elemnt gesucht wird.</param>
    /// <param name="mode">Öffnungsmodus</param>

    public static MapAcadElement GetOpenMapAcadElement(ObjectId eId, Drawing zeichnung, OpenMode mode)
    {

        // Same as the overload below with erased entities excluded.
        return GetOpenMapAcadElement(eId, zeichnung, mode, false);
    }
    /// <summary>
    /// On success the transaction started here passes to the new element and the caller must end it
    /// with Close; on every failure after it starts it is aborted here.
    /// </summary>
    public static MapAcadElement GetOpenMapAcadElement(ObjectId eId, Drawing zeichnung, OpenMode mode, bool openErased)
    {
        Teigha.DatabaseServices.Database acadDatabase = zeichnung.AcadDatabase;
        MapAcadElement mapElement = null;
        GipsXData xData = new GipsXData();

        short sGipsNo = -1;
        int idGipsObjekt = -1;

        if (eId.IsNull)
        {
            return null;
        }

        // Erweiterungsdaten lesen
        Teigha.DatabaseServices.Transaction tr = acadDatabase.TransactionManager.StartTransaction();
        if (tr == null)
        {
            // Nicht alle Programveriosnen (z.B. LTframe) haben diese Referenz
            return null;
        }
        Entity e = null;
        try
        {
            // Open errors are swallowed; e stays null and the transaction is aborted at the end.
            e = tr.GetObject(eId, mode, openErased) as Entity;
        }
        catch (Teigha.Runtime.Exception)
        {
        }
        catch (System.Exception)
        {
        }
        if (e != null)
        {
            ObjectId mainEntityId;
            string szBezeichnung;
            // GetMainEntity reads the class number, name and object id from the extended data of
            // the opened entity.
            if (xData.GetMainEntity(e, out sGipsNo, out szBezeichnung, out idGipsObjekt, out mainEntityId, tr))
            {
                // Class numbers outside 0 to 27 are rejected with an immediate abort.
                if (sGipsNo < 0 || sGipsNo >= 28) // nicht besonders schön, aber ist eben ein fester Wert, der hier aber nicht bis zur Interface-Library gereicht wird.
                {
                    tr.Abort();
                    tr.Dispose();
                    return null;
                }
                // Point-like classes map to MapPoint, line classes to MapLine, area classes to
                // MapArea, the two geometry-part classes to MapPointIsyGeom and BAUWERK to
                // MapBauwerk; any other class leaves mapElement null and the transaction is
                // aborted below.
                switch ((Gips7Classes)sGipsNo)
                {
                    case Gips7Classes.KNOTEN:
                    case Gips7Classes.FLCHENKNOTEN:
                    case Gips7Classes.S_PROFILK:
                    case Gips7Classes.REGENWASSERBEHANDLUNG:
                    case Gips7Classes.NOTIZ:
                        mapElement = new MapPoint(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.KANTE:
                    case Gips7Classes.ROHR:
                    case Gips7Classes.FITTING:
                    case Gips7Classes.WEHR:
                    case Gips7Classes.PUMPE:
                    case Gips7Classes.QREGLER:
                    case Gips7Classes.HREGLER:
                    case Gips7Classes.QUELLE:
                    case Gips7Classes.SIMZHG:
                        mapElement = new MapLine(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.TEILEINZUGSGEBIET:
                    case Gips7Classes.LTTEILGEBIET:
                    case Gips7Classes.HE6SUBCATCHMENT:
                    case Gips7Classes.CITEPLAN_BEREICH:
                        mapElement = new MapArea(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.KLRAUM:
                    case Gips7Classes.BAUWERKSITY:
                        mapElement = new MapPoint(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.ERROR: mapElement = new MapPoint(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;
                    case Gips7Classes.GIPSDRUCKGRENZE: mapElement = new MapPoint(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break; //Kein Hauptobjekt, aber gehört zu einem

                    case Gips7Classes.HE_KNOTENLINIE:
                    case Gips7Classes.BAUWERKSITY_PARTS:
                        mapElement = new MapPointIsyGeom(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.HE_GERINNELINIE: mapElement = new MapLine(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.INFOBEREICH: mapElement = new MapPoint(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;

                    case Gips7Classes.BAUWERK: mapElement = new MapBauwerk(zeichnung, sGipsNo, szBezeichnung, idGipsObjekt, e, tr); break;
                    default: break;

                }
            }
        }

        // Covers a null entity, missing extended data and unmapped classes.
        if (mapElement == null)
        {
            tr.Abort();
            tr.Dispose();
        }
        return mapElement;
    }

    // Ohne Transaktion
    public static MapAcadElement GetMapAcadElement(ObjectId eId, Drawing zeichnung)
    {
        // Read-only lookup: the transaction is ended right away, so the returned element has trans
        // null; use GetOpenMapAcadElement when changes are needed.
        MapAcadElement mapElement = GetOpenMapAcadElement(eId, zeichnung, OpenMode.ForRead);
        if (mapElement != null)
        {
            mapElement.Close(true);
        }
        return mapElement;
    }
    #endregion


    /// <summary>
    /// Erstellt ein MText-Element
    /// </summary>
    /// <param name="btr">Layout, in dragDrop Element gezeichnet werden soll</param>
    /// <param name="tr">Transaktion</param>
    /// <param name="mText">Labelkonfiguration aus GipsDatensatz</param>
    /// <param name="evdaniaObjekt">Datenbankobjekt</param>
    /// <param name="byZusatzNo">Zusatz-Nummer</param>
    /// <param name="changeDirection">Umgekehrt</param>
    /// <param name="xVec">Rotation verschieben</param>
    /// <param name="yVec">Rotation verschieben</param>
    /// <returns></returns>
    protected MText CreateMTextBeschriftung(BlockTableRecord btr, Transaction tr, IGipsLabelConfiguration label, EvdaniaObjektDO evdaniaObjekt, ref byte byZusatzNo, bool changeDirection, Vector2d xVec, Vector2d yVec, double rotation)
    {
        // Content objects are taken from Data, while evdaniaObjekt is only passed on for stored
        // placements; a null result produces no label.
        MText mTextResult = null;
        LabelConfig lConfig = new LabelConfig(label);

        var contentObjects = GetObjects.GetObjects(lConfig.ListLabelContent, Data);

        if (contentObjects == null)
        {
            return mTextResult;
        }

        string content;

        // The Infobox content type uses the area info layout with a tab separator; every other
        // type uses CreateMText.
        if (label.ContentType == "Infobox")
        {
            content = LabelConfig.CreateMTextFlaechenInfo(label, contentObjects, "\t");
        }
        else
        {
            content = LabelConfig.CreateMText(label, contentObjects);
        }

        mTextResult = CreateMTextBeschriftung(btr, tr, label, content, evdaniaObjekt, ref byZusatzNo, changeDirection, xVec, yVec, rotation);
        return mTextResult;
    }

    /// <summary>
    /// Erstellt ein MText-Element
    /// </summary>
    /// <param name="btr">Layout, in dragDrop Element gezeichnet werden soll</param>
    /// <param name="tr">Transaktion</param>
    /// <param name="mText">Labelkonfiguration aus GipsDatensatz</param>
    /// <param name="evdaniaObjekt">Datenbankobjekt</param>
    /// <param name="byZusatzNo">Zusatz-Nummer</param>
    /// <param name="changeDirection">Umgekehrt</param>
    /// <param name="xVec">Rotation verschieben</param>
    /// <param name="yVec">Rotation verschieben</param>
    /// <returns></returns>
    protected MText CreateMTextBeschriftung(BlockTableRecord btr, Transaction tr, IGipsLabelConfiguration label, string content, EvdaniaObjektDO evdaniaObjekt, ref byte byZusatzNo, bool changeDirection, Vector2d xVec, Vector2d yVec, double rotation)
    {
        // A stored placement found by label number overrides position, attachment and rotation and
        // can suppress drawing; otherwise the position comes from TextPosition plus the effective
        // offsets along xVec and yVec.
        MText mTextResult = null;
        LabelConfig lConfig = new LabelConfig(label);

        string contentText = content;

        short nr = 0;
        double x = 0;
        double y = 0;
        bool nichtZeichnen = false;
        // Null means no stored rotation, and the rotation argument or configured angle is used.
        double? rot = null;

        GipsFreistellungDO fund = null;
        if (evdaniaObjekt != null)
        {
            if (label.Nr.HasValue)
            {
                fund = evdaniaObjekt.GetGipsFreistellungByBeschriftungsNr(label.Nr.Value);
            }
        }

        if (fund != null)
        {
            nr = fund.BeschriftungsNr;
            x = fund.XPosition;
            y = fund.YPosition;
            nichtZeichnen = fund.NichtZeichnen;
            rot = fund.Rotation;
        }
        else
        {
            if (lConfig.Winkel != null)
            {
                // A configured angle in degrees replaces the passed rotation and axes; e.g. 90
                // gives xVec (0,1) and yVec (-1,0).
                rotation = (double)lConfig.Winkel * Math.PI / 180.0;
                xVec = new Vector2d(1, 0).RotateBy(rotation);
                yVec = new Vector2d(0, 1).RotateBy(rotation);
            }

            // Position kann hier nicht berücksichtigt werden, sondern muss im Dialog berücksichtigt werden
            nr = lConfig.Nr ?? 0;
            double sign = changeDirection ? -1.0 : 1.0;
            // E.g. TextPosition (100,50), offsets 2 and 1, angle 90: pos =
            // (100,50)+2*(0,1)+1*(-1,0) = (99,52); with changeDirection the offsets flip to give
            // (101,48).
            Point2d pos = new Point2d(TextPosition) + sign * lConfig.XOffsetEff * xVec + sign * lConfig.YOffsetEff * yVec; // mit effektivem Offset rechnen
            x = pos.X;
            y = pos.Y;
        }

        // When drawing is suppressed, null is returned and byZusatzNo is not incremented.
        if (!nichtZeichnen)
        {
            mTextResult = new MText();

            mTextResult.Contents = content;

            if (fund != null)
            {
                // A stored attachment of 0 falls back to the configured attachment.
                if (fund.MTextAttachment != 0) // Haltepunktattribut, 0 kann auch gültiger Wert sein, deswegen wird hier lConfig.Attachment verwendet
                {
                    mTextResult.Attachment = Evdania.Gips.MTextAttributes.MTextAttachment(fund.MTextAttachment);
                }
                else
                {
                    mTextResult.Attachment = Evdania.Gips.MTextAttributes.MTextAttachment(lConfig.MTPAttachment);
                }
            }
            else
            {
                // automatische Auswahl, an welcher Ecke für Attachment genutzt / gesetzt wird
                if (lConfig.MTPAttachment == EGipsMTextAttachment.Auto)
                {
                    // Auto picks the corner facing the anchor; e.g. (99,52) against (100,50) gives
                    // deltaX -1, deltaY 2 and so BottomRight; zero deltas count as positive.
                    double deltaX = x - TextPosition[0];
                    double deltaY = y - TextPosition[1];

                    if (deltaX >= 0)
                    {
                        if (deltaY >= 0)
                        {
                            mTextResult.Attachment = AttachmentPoint.BottomLeft;
                        }
                        else
                        {
                            mTextResult.Attachment = AttachmentPoint.TopLeft;
                        }
                    }
                    else
                    {
                        if (deltaY >= 0)
                        {
                            mTextResult.Attachment = AttachmentPoint.BottomRight;
                        }
                        else
                        {
                            mTextResult.Attachment = AttachmentPoint.TopRight;
                        }
                    }

                }
                else
                {
                    mTextResult.Attachment = MTextAttributes.MTextAttachment(lConfig.MTPAttachment);
                }
            }

            mTextResult.Location = new Point3d(x, y, 0);

            mTextResult.BackgroundFill = lConfig.MTPBackgroundFill;
            // With UseBackgroundColor the fill uses the drawing background, so an explicit fill
            // color is applied only when that is off.
            mTextResult.UseBackgroundColor = !lConfig.MTPNotUseBackgroundColor;
            if (mTextResult.BackgroundFill)
            {
                if (!mTextResult.UseBackgroundColor)
                {
                    if (lConfig.MTPBackgroundFillColor != null)
                    {
                        Color color = Color.FromColorIndex(Teigha.Colors.ColorMethod.None, (short)lConfig.MTPBackgroundFillColor);
                        mTextResult.BackgroundFillColor = color;
                    }
                }
                if (lConfig.MTPBackgroundScaleFactor != null)
                {
                    mTextResult.BackgroundScaleFactor = (double)lConfig.MTPBackgroundScaleFactor;
                }
            }

            // AtLeast lets lines grow when content is taller than the factor allows.
            mTextResult.LineSpacingStyle = LineSpacingStyle.AtLeast;
            mTextResult.LineSpacingFactor = lConfig.MTPLineSpacingFactor;

            mTextResult.TextHeight = lConfig.MTPTextHeightEff;
            // The text style is looked up only for a non-blank name; otherwise the default style
            // stays.
            if (!string.IsNullOrWhiteSpace(lConfig.MTPTextStyle))
            {
                mTextResult.TextStyleId = Zeichnung.GetTextStyleId(lConfig.MTPTextStyle);
            }
            mTextResult.ColorIndex = (int)lConfig.ColorIndex;

            // A stored rotation overrides both the configured angle and the passed rotation.
            if (rot != null)
            {
                mTextResult.Rotation = (double)rot;
            }
            else
            {
                mTextResult.Rotation = rotation;
            }

            // Objekt erst nach öffentlich abgeschlossenen Eigenschaften zum Block hinzufügen, nicht wie in den Beispielen beschrieben, den Block mit allen übergeben-Objekten erzeugen. 
            // -> Begründung: Sonst fehlen die Erweiterungsdaten
            btr.AppendEntity(mTextResult);
            // The layer is set after the entity is appended to the block.
            LayerManager.SetLayer(mTextResult, lConfig.Layer);

            // The additional number is post-incremented through ref so the caller's next label
            // gets the next slot; label numbers of 256 or more are stored as 0, e.g. 300 becomes
            // 0.
            TextZusatz tZusatz = new TextZusatz(byZusatzNo++, nr < 256 ? (byte)nr : (byte)0, (byte)lConfig.ColoringPart);

            // The text is recorded in the extended data before the transaction takes the new
            // object.
            xData.SetText(mTextResult, tZusatz);
            tr.AddNewlyCreatedDBObject(mTextResult, true);

            // Applies the custom color only if the label's coloring part flag allows it.
            SetColor(mTextResult, lConfig.ColoringPart);

            // With Auto the text is re-anchored at the centre of its extents, which exist only
            // once it is in the database, also when a stored placement was used; e.g. extents
            // (10,20) to (30,26) give centre (20,23).
            if (lConfig.MTPAttachment == EGipsMTextAttachment.Auto)
            {
                var bounds = mTextResult.GeometricExtents;
                Vector3d c = (bounds.MaxPoint.GetAsVector() + bounds.MinPoint.GetAsVector()) * 0.5;
                Point3d center = new Point3d(c.ToArray());

                mTextResult.Attachment = AttachmentPoint.MiddleCenter;
                mTextResult.Location = center;
            }

        }
        return mTextResult;
    }

    /// <summary>
    /// Erzeugt einen Polygonzug als Rechteck um den MText herum
    /// </summary>
    /// <param name="btr">Layout, in dragDrop Element gezeichnet werden soll</param>
    /// <param name="randversatzFaktor">Vergrößerung der Bounding-Box um den Text</param>
    protected void CreateMTextRahmen(BlockTableRecord btr, Transaction tr, MText mText, GipsXData xdata, Byte zusatzNoRahmen, double? randversatzFaktor)
    {
        // Corners 0 and 1 form one edge and 2 and 3 the opposite one, as the offsets in
        // BoundingBoxToRahmen assume, so the order 0,1,3,2 walks around the rectangle instead of
        // crossing it.
        Point3dCollection boundingBox3d = mText.GetBoundingPoints();
        Point2dCollection rahmen = BoundingBoxToRahmen(boundingBox3d, randversatzFaktor);

        Polyline poly = new Polyline(4);
        poly.AddVertexAt(0, rahmen[0], 0.0, 0.0, 0.0);
        poly.AddVertexAt(1, rahmen[1], 0.0, 0.0, 0.0);
        poly.AddVertexAt(2, rahmen[3], 0.0, 0.0, 0.0);
        poly.AddVertexAt(3, rahmen[2], 0.0, 0.0, 0.0);
        poly.Closed = true;

        // Objekt erst nach öffentlich abgeschlossenen Eigenschaften zum Block hinzufügen, nicht wie in den Beispielen beschrieben, den Block mit allen übergeben-Objekten erzeugen. 
        // -> Begründung: Sonst fehlen die Erweiterungsdaten
        btr.AppendEntity(poly);

        // The frame inherits the text's layer and, after being added to the transaction, its
        // color.
        poly.Layer = mText.Layer;

        // Registers the frame as an additional entity of the element under the given number.
        xdata.SetZusatz((short)zusatzNoRahmen, poly);

        poly.Linetype = "ByLayer";
        tr.AddNewlyCreatedDBObject(poly, true);

        poly.Color = mText.Color;

        poly?.Dispose();
    }

    /// <summary>
    /// Drops Z from the bounding points and optionally pushes each corner outward;
    /// randversatzFaktor minus 1 is an absolute distance in drawing units along both edges, not a
    /// ratio.
    /// </summary>
    private Point2dCollection BoundingBoxToRahmen(Point3dCollection points3d, double? randversatzFaktor)
    {
        Point2dCollection result = new Point2dCollection(4);

        foreach (Point3d pt in points3d)
        {
            result.Add(new Point2d(pt.X, pt.Y));
        }

        if (randversatzFaktor != null)
        {
            // nicht die gesamte Höhe, sondern nur den Überzählig-Teil von 1
            double? factor = randversatzFaktor - 1;

            // A factor that is null, 1 or below leaves the corners unchanged, so a frame is never
            // shrunk.
            if (factor > 0.0)
            {
                Vector2d vecDimLength;
                vecDimLength = result[1].GetAsVector() - result[0].GetAsVector();
                vecDimLength = vecDimLength.GetNormal() * ((double)factor);

                Vector2d vecDimWidth;
                vecDimWidth = result[3].GetAsVector() - result[2].GetAsVector();
                vecDimWidth = vecDimWidth.GetNormal() * ((double)factor);

                Vector2d vecDimDiag;
                vecDimDiag = result[2].GetAsVector() - result[0].GetAsVector();
                vecDimDiag = vecDimDiag.GetNormal() * ((double)factor);

                Vector2d vecDimDiag2;
                vecDimDiag2 = result[3].GetAsVector() - result[1].GetAsVector();
                vecDimDiag2 = vecDimDiag2.GetNormal() * ((double)factor);

                // E.g. corners (0,1),(4,1),(0,0),(4,0) with factor 1.5: corner 0 moves to
                // (-0.5,1.5) and corner 3 to (4.5,-0.5).
                result[0] = result[0] - vecDimLength - vecDimDiag;
                result[1] = result[1] + vecDimLength - vecDimDiag2;
                result[2] = result[2] - vecDimWidth + vecDimDiag;
                result[3] = result[3] + vecDimWidth + vecDimDiag2;
            }
        }

        return result;
    }
}
