/*
 * Wraps AutoCAD entities that stand for Gips model objects and handles their coloring, erasing and
 * labelling. Each element keeps a transaction, a main entity and a GipsXData list of the entities
 * attached to it. GetOpenMapAcadElement opens an entity in a new transaction, reads its class
 * number from XData and picks a subclass to hold it. The caller must call Close to commit or abort
 * that transaction and dispose it. Coloring and label creation look up a per-class coloring-parts
 * table, and label helpers create MText annotations and frames, then register them in the XData
 * list.
 */
using System;
using System.Drawing;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using CadColor = Autodesk.AutoCAD.Colors.Color;
using Evdania.Basestructures;
using Evdania.IO.Logger;

namespace Evdania.Gips
{
	/// <summary>
	/// Abstract base for map elements held in an AutoCAD database. Subclasses supply the text
	/// position and may override IsColoringPart. The transaction, main entity and XData list are
	/// shared state that every coloring and erase call works on.
	/// </summary>
	public abstract class MapAcadElement : MapElement
	{
        /// <summary>
        /// An explicit text position that takes precedence over the computed one. When it is null,
        /// each read of TextPosition calls GetTextPosition again.
        /// </summary>
        protected double[] _textPosition = null;
        /// <summary>
        /// Text-Position des Elements in Gauß-Krüger Koordinaten in m
        /// </summary>
        public double[] TextPosition
        {
            // Returns the explicit position if one was set, otherwise the value computed by the
            // subclass. Setting null brings back the computed value.
            get 
            {
                if (_textPosition != null)
                {
                    return _textPosition;
                }
                else
                {
                    return GetTextPosition();
                }
            }
            set
            {
                _textPosition = value;
            }
        }

        /// <summary>
        /// gibt die Position der Elemente in Gauß-Krüger Koordinaten in m.
        /// </summary>
        /// <returns>[0] = _GKXNeu in m, [1] = _GKYNeu in m</returns>
        protected virtual double[] GetTextPosition()
        {
            // The base version returns a new three-element array of zeros, so labels of subclasses
            // that do not override it are offset from the origin.
            return new double[3];
        }

        /// <summary>
        /// Sorts the object into line, node or area with GipsObjekttyp, using its GipsNo, and picks
        /// a number for each kind. Lines: a RohrDO instance that is also QReglerDO or HReglerDO
        /// gets 0, any other RohrDO gets 6, and other lines get 0. Nodes: SchachtDO, IsyBauwerkDO,
        /// BauwerkDO, RegenwasserbehandlungDO and NotizDO get 2, and other nodes get 1. Areas get
        /// 3. When no category matches, the method returns false and zusatzNr stays 0.
        /// </summary>
        public static bool GetZusatzNummer(ModellObjektDO modellObjekt, out byte zusatzNr)
        {
            zusatzNr = 0;

            bool bRet = false;
            // The line test runs first, so a class number that counts as both line and node takes
            // the line result.
            if (GipsObjekttyp.IsLine((Gips7Classes)modellObjekt.GipsNo))
            {
                bRet = true;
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
                bRet = true;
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
                bRet = true;
                zusatzNr = 3;
            }

            return bRet;
        }

        /// <summary>
        /// Set only by the constructor that wraps an existing entity, and the element then owns it.
        /// Close commits or aborts it and sets it to null. While it is null, SetColorIntern returns
        /// false.
        /// </summary>
        protected Transaction trans;
        public Transaction Trans
        {
            get { return trans; }
        }
        
        /// <summary>
        /// Read from the XData list, where the entity-wrapping constructor sets idMainObject to the
        /// main entity's id.
        /// </summary>
        public ObjectId MainObjectId
        {
            get { return xData.idMainObject; }
        }

        protected Database db = null;       // Database in der editiert werden soll

        /// <summary>
        /// Holds the class number, name, id, main object id and idArray of attached entities.
        /// Coloring, erasing and label registration (SetText, SetZusatz) all go through it.
        /// </summary>
        protected GipsXData xData;          // XData-Datenzusatzliste;
        /// <summary>
        /// The color chosen by the caller. While it is null, SetColor(Entity, part) leaves newly
        /// created label entities unchanged.
        /// </summary>
        protected CadColor customColor = null;
        /// <summary>
        /// The standard coloring-parts table of a GipsMap, and null for any other drawing. When it
        /// is null, every part is colored without checking the table.
        /// </summary>
        protected GipsColoringPartsDO coloringPartsDo;

        Entity mainEntity = null;
        public Entity MainEntity
        {
            get { return mainEntity; }
            set { mainEntity = value; }
        }

        /// <summary>
        /// Constructor for building a new element with no transaction and no main entity. A color
        /// index is preferred over an RGB value. Any exception during conversion is swallowed and
        /// leaves customColor null.
        /// </summary>
        public MapAcadElement(Drawing zeichnung, short gipsNo, string name, int iD, EvdaniaColor color)
            : base(zeichnung, gipsNo, name, iD)
        {
            xData = new GipsXData(gipsNo);
            xData.Name = name;
            xData.Id = id;

            if (color != null)
            {
                try
                {
                    if (color.ColorIndex.HasValue)
                    {
                        customColor = CadColor.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, color.ColorIndex.Value);
                    }
                    else if (color.Color.HasValue)
                    {
                        customColor = Drawing.GetAutoCADColor(color.Color.Value);
                    }
                }
                catch (Exception)
                {
                }
            }

            db = zeichnung.AcadDatabase;
            if (zeichnung is GipsMap)
            {
                coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
            }
        }
        
        /// <summary>
        /// Constructor used by the factory. It takes ownership of the open transaction and of the
        /// entity opened in it, and records the entity's id as the main object id.
        /// </summary>
        public MapAcadElement(Drawing zeichnung, short gipsNo, string name, int iD, Entity mainEntity, Transaction trans)
            : base(zeichnung, gipsNo, name, iD)
        {
            this.trans = trans;

            xData = new GipsXData();
            xData.Objektklasse = gipsNo;
            xData.Name = name;
            xData.Id = id;
            xData.idMainObject = mainEntity.Id;
            this.mainEntity = mainEntity;

            db = zeichnung.AcadDatabase;
            if (zeichnung is GipsMap)
            {
                coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
            }
        }

        /// <summary>
        /// Minimal constructor: xData, the transaction and the main entity stay unset, so Erase
        /// returns false and SetColorIntern returns false.
        /// </summary>
        public MapAcadElement(Drawing zeichnung) : base(zeichnung)
        {
            db = zeichnung.AcadDatabase;
            if (zeichnung is GipsMap)
            {
                coloringPartsDo = ((GipsMap)zeichnung).ColoringPartsDoStandard;
            }
        }

        ~MapAcadElement()
        {
        }

        /// <summary>
        /// Stores the color first, so labels created later through SetColor(Entity, part) use it
        /// too, then applies it at once with the coloring-parts table in force.
        /// </summary>
        public bool SetColor(CadColor color)
        {
            this.customColor = color;
            return SetColorIntern(color, false);
        }

        /// <summary>
        /// Converts an RGB System.Drawing.Color to an AutoCAD color and goes through the same path.
        /// </summary>
        public override bool SetColor(Color color)
        {
            CadColor cColor = CadColor.FromColor(color);
            return SetColor(cColor);
        }

        /// <returns>true, wenn Color gesetzt werden konnte</returns>
        public override bool ResetColor()
        {
            // Farbe auf undefiniert setzen
            this.customColor = null;
            // With force set to true, every attached entity gets the ByLayer color, whatever the
            // coloring-parts table says.
            return SetColorIntern(CadColor.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 0x100), true);
        }

        /// <param name="bCommit">true wenn Zeichnung danach geändert wird, false wenn nur für's Zeichnen geöffnet wird</param>
        public void Close(bool bCommit = true)
        {
            // A second call does nothing because trans is null after the first. Passing false
            // discards every write made in the transaction, including color changes.
            if (trans != null) 
            {
                if (bCommit) {
                    trans.Commit();
                }
                else {
                    trans.Abort();
                }
                trans.Dispose();
                trans = null;
            }
        }
        #region private Teil

        /// <summary>
        /// Needs an open transaction and returns false without one. Any exception also gives false,
        /// and writes made before it stay in the transaction until Close. The main entity is
        /// colored first: with a table, it gets the color only if part 0 is enabled for this GipsNo
        /// and ByLayer otherwise. An MPolygon with a hatch pattern also gets the pattern color when
        /// the Schraffur part is enabled. The attached entities from the XData list are colored
        /// afterwards.
        /// </summary>
        protected bool SetColorIntern(CadColor color, bool force)
        {
            bool bRet = true;
            CadColor undefinedColor = CadColor.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 0x100);

            if (trans != null)
            {
                try
                {
                    if (MainEntity != null && trans != null)
                    {
                        if (!MainEntity.IsWriteEnabled)
                        {
                            // The factory usually opens entities ForRead, so writing Color without
                            // upgrading the open mode would throw.
                            MainEntity.UpgradeOpen();
                        }

                        if (coloringPartsDo != null)
                        {
                            if (coloringPartsDo.ColoringPartsObjekte != null)
                            {
                                // The table is indexed by GipsNo, and part index 0 controls the
                                // main entity itself.
                                MainEntity.Color = coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[0] ? color : undefinedColor;
                                MPolygon pg = MainEntity as MPolygon;
                                if (pg != null && !String.IsNullOrEmpty(pg.PatternName) && coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[(int)EGipsColoringPart.Schraffur]) 
                                {
                                    pg.PatternColor = color;
                                }
                            }
                        }
                        else
                        {
                            MainEntity.Color = color;
                        }

                        // Rereads idArray from the main entity so labels added since construction
                        // are included. If the read fails, only the main entity is colored.
                        if (xData.ReadXD(MainEntity))
                        {
                            for (int i = 0; i < xData.idArray.Count; i++)
                            {
                                ObjectId id = xData.idArray[i];
                                if (!id.IsNull)
                                {
                                    // Under force, IsColoringPart is skipped. ResetColor relies on
                                    // this to return every part to ByLayer.
                                    if (force)
                                    {
                                        Entity ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                                        if (ent != null)
                                        {
                                            ent.Color = color;
                                        }
                                    }
                                    else
                                    {
                                        Entity ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                                        if (ent != null)
                                        {
                                            // The index within idArray is passed as the zusatz
                                            // number. The base IsColoringPart accepts everything,
                                            // so without an override only the table can exclude a
                                            // part.
                                            if (coloringPartsDo == null || IsColoringPart(ent, i))
                                            {
                                                ent.Color = color;
                                            }
                                            else
                                            {
                                                ent.Color = undefinedColor;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Hook for subclasses to decide, per attached entity and its position in the XData list,
        /// whether it takes the custom color.
        /// </summary>
        protected virtual bool IsColoringPart(Entity writableEntity, int zusatzNr)
        {
            return true;
        }

        /// <summary>
        /// Colors a newly created label entity with customColor, but only when the given part is
        /// enabled for this GipsNo, or when there is no table. Exceptions are logged with the
        /// GipsNo and not rethrown, so label creation goes on.
        /// </summary>
        protected void SetColor(Entity writableEntity, EGipsColoringPart partnr)
        {
            if (customColor == null)
            {
                return;
            }

            try
            {
                if (coloringPartsDo != null)
                {
                    if (coloringPartsDo.ColoringPartsObjekte != null && coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[(int)partnr])
                    {
                        writableEntity.Color = customColor;
                    }
                }
                else
                {
                    writableEntity.Color = customColor;
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message("SetColor GipsNo=" + GipsNo.ToString());
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// After the base erase, removes the main entity and its attached entities through the
        /// XData list in the current transaction. Returns false when xData was never created.
        /// </summary>
        public override  bool Erase()
        {
            base.Erase();
            if (xData == null)
            {
                return false;
            }

            return xData.EraseAll(mainEntity, trans);
        }
        #endregion


        /// <summary>
        /// Finds the entity through the handle stored on the data object and opens it ForRead. It
        /// returns the element only if it is of type T, and attaches the data object to it. The
        /// element is closed with commit in every case, so the returned element has no transaction
        /// and SetColorIntern on it returns false.
        /// </summary>
        public static T GetMapAcadElement<T>(EvdaniaObjektDO evdaniaObject, Drawing zeichnung) where T: MapAcadElement
        {
            T retValue = default(T);
            if (evdaniaObject.Handle != null)
            {
                ObjectId eId = Drawing.ObjectIdFromHandle(zeichnung.AcadDatabase, evdaniaObject.Handle);

                if (eId != ObjectId.Null)
                {
                    MapAcadElement element = GetOpenMapAcadElement(eId, zeichnung, OpenMode.ForRead);
                    if (element != null)
                    {
                        if (element is T)
                        {
                            retValue = element as T;
                            retValue.Data = evdaniaObject;
                        }
                        // Closing here also covers a type mismatch, so the transaction opened by
                        // the factory is not left open.
                        element.Close(true); 
                    }
                }
            }

            return retValue;
        }


        public static MapAcadElement GetOpenMapAcadElement(ObjectId eId, Drawing zeichnung, OpenMode mode)
        {
            return GetOpenMapAcadElement(eId, zeichnung, mode, false);
        }

        /// <summary>
        /// On success, returns an element that owns an open transaction, and the caller must Close
        /// it. On every failure path the transaction is aborted and disposed and null is returned.
        /// Exceptions from GetObject, such as an invalid id or an erased object when openErased is
        /// false, are swallowed and also give null.
        /// </summary>
        public static MapAcadElement GetOpenMapAcadElement(ObjectId eId, Drawing zeichnung, OpenMode mode, bool openErased)
        {
            ObjectId idMain = ObjectId.Null;
            string name = null;

            Database db = zeichnung.AcadDatabase;

            MapAcadElement element = null;
            GipsXData xdata = new GipsXData();
            short gipsNo = -1;
            int id = -1;

            if (eId.IsNull)
            {
                return null;
            }

            Transaction trans = db.TransactionManager.StartTransaction();

            // Checked before GetObject, so a missing transaction returns null before anything is
            // opened.
            if (trans == null)  // sollte nicht passieren
            {
                return null;
            }

            Entity ent = null;

            try 
            {
                ent = trans.GetObject(eId, mode, openErased) as Entity;
            } 
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
            }
            catch(Exception)
            {
            }

            // The entity could not be opened or is not an Entity, for example a non-graphical
            // object, so the transaction is dropped.
            if (ent == null)
            {
                trans.Abort();
                trans.Dispose();
                return null;
            }

            // GetMainEntity reads the class number, name, id and main object id from the entity's
            // XData. If it fails, element stays null and the transaction is aborted below.
            if (xdata.GetMainEntity(ent, out gipsNo, out name, out id, out idMain, trans))
            {
                // Only class numbers 0 through 27 go to the switch. Anything outside that range is
                // handled like an entity without Gips data.
                if (gipsNo < 0 || gipsNo >= 28)
                {
                    trans.Abort();
                    trans.Dispose();
                    return null;
                }

                // Chooses the wrapper subclass from the class number. A number in range without a
                // case leaves element null and ends in the abort below.
                switch ((Gips7Classes)gipsNo)
                {
                    case Gips7Classes.AuslassDO:
                    case Gips7Classes.IsyAnschlusspunktDO:
                    case Gips7Classes.EinzeleinleiterDO:
                    case Gips7Classes.AussengebietDO:
                    case Gips7Classes.KnotenDO:
                    case Gips7Classes.SpeicherschachtDO:
                    case Gips7Classes.VersickerungselementDO:
                    case Gips7Classes.RegenschreiberDO:
                    case Gips7Classes.RegenwasserbehandlungDO:
                    case Gips7Classes.NotizDO:
                        element = new MapPoint(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.RohrDO:
                    case Gips7Classes.KanteDO:
                    case Gips7Classes.SchieberDO:
                    case Gips7Classes.PumpeDO:
                    case Gips7Classes.GrundSeitenauslassDO:
                    case Gips7Classes.WehrDO:
                    case Gips7Classes.QReglerDO:
                    case Gips7Classes.HReglerDO:
                    case Gips7Classes.DrosselDO:
                        element = new MapLine(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.FlaecheDO:
                    case Gips7Classes.GipsEinzugsflaecheDO:
                    case Gips7Classes.PauschalflaecheDO:
                    case Gips7Classes.FlurstueckDO:
                        element = new MapArea(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.SchachtDO:
                    case Gips7Classes.A_SYSTEM_BASE:
                        element = new MapPoint(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.A_OBJ_BASE:  // im Moment ist keine Zeichnung und kein Datenmodell vorhanden
                        element = new MapPoint(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.IsyBauwerkDO:
                        element = new MapPoint(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.PLAN_GEOM:
                    case Gips7Classes.MESS_GEOM:
                        element = new MapPointIsyGeom(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.IsyLeitungDO:
                        element = new MapLine(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.FKLASSE:  // im Moment ist keine Zeichnung und kein Datenmodell vorhanden
                        element = new MapPoint(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                    case Gips7Classes.BauwerkDO:
                        element = new MapBauwerk(zeichnung, gipsNo, name, id, ent, trans);
                        break;
                }
            }

            // Every path that creates no element releases the transaction here, so no transaction
            // is left open.
            if (element == null)
            {
                trans.Abort();
                trans.Dispose();
            }

            return element;
        }


        /// <summary>
        /// Opens ForRead and closes with commit right away. The returned element carries no
        /// transaction, so calls that need one, such as coloring, return false.
        /// </summary>
        public static MapAcadElement GetMapAcadElement(ObjectId eId, Drawing zeichnung)
        {
            MapAcadElement element = GetOpenMapAcadElement(eId, zeichnung, OpenMode.ForRead);
            if (element != null)
            {
                element.Close(true);
            }
            return element;
        }

        /// <summary>
        /// Builds the label text from the property list in the label configuration, read from Data.
        /// If the property objects are null, no label is created and null is returned. The content
        /// type "Infobox" uses the tab-separated area info format; every other type uses
        /// CreateMText.
        /// </summary>
        protected MText CreateMTextBeschriftung(BlockTableRecord btr, Transaction tr, IGipsLabelConfiguration label, EvdaniaObjektDO evdaniaObjekt, ref byte byZusatzNo, bool changeDirection, Vector2d xVec, Vector2d yVec, double rotation)
        {
            MText mText = null;

            LabelConfig lc = new LabelConfig(label);

            object[] propertyObjects = GetObjects.GetObjects(lc.ListLabelContent, Data);
            if (propertyObjects == null)
            {
                return mText;
            }

            string labelContent = (label.ContentType == "Infobox") ? LabelConfig.CreateMTextFlaechenInfo(label, propertyObjects,"\t") : LabelConfig.CreateMText(label, propertyObjects);

            mText = CreateMTextBeschriftung(btr, tr, label, labelContent, evdaniaObjekt, ref byZusatzNo, changeDirection, xVec, yVec, rotation);
            
            return mText;
        }
        /// <summary>
        /// Creates one MText label and returns it, or null when the label is marked as not to be
        /// drawn. A stored free-placement record for this label number overrides position,
        /// rotation, attachment and visibility. Without one, the position is computed from
        /// TextPosition plus the configured offsets along the rotated axes. byZusatzNo goes up by
        /// one per created label, so labels created one after another get consecutive numbers.
        /// </summary>
        protected MText CreateMTextBeschriftung(BlockTableRecord btr, Transaction tr, IGipsLabelConfiguration label, string content, EvdaniaObjektDO evdaniaObjekt, ref byte byZusatzNo, bool changeDirection, Vector2d xVec, Vector2d yVec, double rotation)
        {
            MText mText = null;

            LabelConfig lc = new LabelConfig(label);
            string labelContent = content;

            {
                /* 
                 * MTextAttachment
                 *  
                   AttachmentPoint,
                   topLeft	        1,
                   topCenter	    2,
                   topRight,	    3,
                   middleLeft	    4,
                   middleCenter	    5,
                   middleRight	    6,
                   bottomLeft	    7,
                   bottomCenter	    8,
                   bottomRight	    9	     
                 * 
                 * -1 dynamische Einstellung: Winkelhalbierende des 1. und 3. Quadranten (oben rechts)
                    -- 3--- |
                    ------9|
                    ------6|
                    ------5|
                    -------
                    -- 8 --|
                    ------7|
                    -------
                 * 
                 * */

                short nr = 0;
                // x, y, nichtZeichnen and rot are filled either from the free-placement record or
                // from the configuration below.
                double x = 0.0;
                double y = 0.0;
                bool nichtZeichnen = false;
                double? rot = null;

                GipsFreistellungDO freistellungDO = null;
                if (evdaniaObjekt != null)
                {
                    if (label.Nr != null)
                    {
                        freistellungDO = evdaniaObjekt.GetGipsFreistellungByBeschriftungsNr(label.Nr.Value);
                    }
                }
                if (freistellungDO != null)
                {
                    nr = freistellungDO.BeschriftungsNr;
                    x = freistellungDO.XPosition;
                    y = freistellungDO.YPosition;
                    nichtZeichnen = freistellungDO.NichtZeichnen;
                    rot = freistellungDO.Rotation;
                }
                else
                {
                    if (lc.Winkel != null)
                    {
                        // A configured angle in degrees replaces the caller's rotation and axes.
                        // For example, 90 gives π/2, so xVec becomes (0,1) and yVec becomes
                        // (-1,0).
                        rotation = lc.Winkel.Value * System.Math.PI / 180;
                        xVec = new Vector2d(1, 0).RotateBy(rotation);
                        yVec = new Vector2d(0, 1).RotateBy(rotation);
                    }

                    nr = lc.Nr != null ? lc.Nr.Value : (short)0;

                    // changeDirection mirrors both offsets. For example, with TextPosition
                    // (100,200), XOffsetEff 2, YOffsetEff 3 and unrotated axes, the label lands at
                    // (102,203), or at (98,197) when changeDirection is set.
                    double down = changeDirection ? -1 : 1;

                    Point2d pElem = new Point2d(TextPosition) + down * lc.XOffsetEff * xVec + down * lc.YOffsetEff * yVec;
                    x = pElem.X;
                    y = pElem.Y;
                }

                if (!nichtZeichnen)
                {
                    mText = new MText();
                    mText.Contents = labelContent;

                    if (freistellungDO != null)
                    {
                        // A stored ObenLinks counts as unset here, so the configured attachment
                        // applies instead.
                        if (freistellungDO.MTextAttachment != EGipsMTextAttachment.ObenLinks)
                        {
                            mText.Attachment = MTextAttributes.MTextAttachment(freistellungDO.MTextAttachment);
                        }
                        else
                        {
                            mText.Attachment = MTextAttributes.MTextAttachment(lc.MTPAttachment);
                        }
                    }
                    else if (((int)lc.MTPAttachment) == -1)
                    {
                        // Dynamic attachment (-1): the quadrant of the label point relative to
                        // TextPosition picks the anchor corner nearest the element, so the text
                        // grows away from it. For example, an offset of (+2,+3) gives BottomLeft
                        // and (+2,-3) gives TopLeft. An offset of zero counts as positive.
                        double xText = x - TextPosition[0];
                        double yText = y - TextPosition[1];

                        if (xText >= 0)
                        {
                            if (yText >= 0)
                            {
                                //oben rechts
                                mText.Attachment = AttachmentPoint.BottomLeft;
                            }
                            else
                            {
                                // unten rechts
                                mText.Attachment = AttachmentPoint.TopLeft;
                            }
                        }
                        else
                        {
                            if (yText >= 0)
                            {
                                //oben links
                                mText.Attachment = AttachmentPoint.BottomRight;
                            }
                            else
                            {
                                // unten links
                                mText.Attachment = AttachmentPoint.TopRight;
                            }
                        }
                    }
                    else
                    {
                        mText.Attachment = MTextAttributes.MTextAttachment(lc.MTPAttachment);
                    }

                    mText.Location = new Point3d(x, y, 0.0);
                    mText.BackgroundFill = lc.MTPBackgroundFill;
                    // Hintergrund wird anscheind nicht so gezeichnet wie im ACad, sondern als Flaeche. Um eine Farbe zu treffen, die unabhaengig von der Hintergrundfarbe ist, wird UserBackGroundColor deaktiviert.
                    mText.UseBackgroundColor = !lc.MTPNotUseBackgroundColor;

                    if (mText.BackgroundFill)
                    {
                        if (!mText.UseBackgroundColor)
                        {
                            if (lc.MTPBackgroundFillColor.HasValue)
                            {
                                // The configured background color is used only when the text draws
                                // its own fill and does not use the drawing background color.
                                var bkgColor = CadColor.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.None, (short)lc.MTPBackgroundFillColor.Value);
                                mText.BackgroundFillColor = bkgColor;
                            }
                        }

                        // The scale factor is applied only when the background is filled.
                        if (lc.MTPBackgroundScaleFactor != null)
                        {
                            mText.BackgroundScaleFactor = lc.MTPBackgroundScaleFactor.Value;
                        }
                    }

                    mText.LineSpacingStyle = LineSpacingStyle.AtLeast;
                    mText.LineSpacingFactor = lc.MTPLineSpacingFactor;
                    mText.TextHeight = lc.MTPTextHeightEff;

                    if (!String.IsNullOrWhiteSpace(lc.MTPTextStyle))
                    {
                        // The text style is set only when one is named. Otherwise the default
                        // style assigned to the new MText stays.
                        mText.TextStyleId = Zeichnung.GetTextStyleId(lc.MTPTextStyle);
                    }

                    mText.ColorIndex = (int)lc.ColorIndex;

                    if (rot != null)
                    {
                        // A rotation stored in the free-placement record wins over both the
                        // configured angle and the caller's rotation.
                        mText.Rotation = (double)rot;
                    }
                    else
                    {
                        mText.Rotation = rotation;
                    }

                    // The text must belong to the block record before the layer, XData and
                    // transaction registration steps that follow.
                    btr.AppendEntity(mText);
                    LayerManager.SetLayer(mText, lc.Layer);
                    // Uses the current byZusatzNo and then increments it. A label number of 256 or
                    // more does not fit in a byte and is stored as 0.
                    TextZusatz tz = new TextZusatz(byZusatzNo++, nr < 256 ? (byte)nr : (byte)0, (byte)lc.ColoringPart, false, false);
                    xData.SetText(mText, tz);

                    // add the new object to the transaction
                    tr.AddNewlyCreatedDBObject(mText, true);

                    // Applied after the text is in the transaction, and only when a custom color
                    // exists and the label's coloring part is enabled.
                    SetColor(mText, lc.ColoringPart);

                    // For dynamic attachment, the text is moved to the center of its geometric
                    // extents and anchored there. Its visible place stays the same, but it is now
                    // MiddleCenter-attached. For example, extents from (0,0) to (10,4) give the
                    // location (5,2). The extents are read here, after the text was added to the
                    // database.
                    if ((int)lc.MTPAttachment == -1)
                    {
                        // Bei einem MaxAndMinPoint und einem SetDatabaseDefault wird die Position nicht richtig ausgerichtet. Deshalb wird die alte Position übernommen und die Attachment danach auf ein besseres gesetzt.
                        var exBB = mText.GeometricExtents;
                        Vector3d dxBeschr = (exBB.MaxPoint.GetAsVector() + exBB.MinPoint.GetAsVector()) * 0.5;

                        Point3d p = new Point3d(dxBeschr.ToArray());
                        mText.Attachment = AttachmentPoint.MiddleCenter;
                        mText.Location = p;
                    }
                }
            }

            return mText;
        }
        /// <summary>
        /// Draws a closed rectangle around the text's bounding points, optionally enlarged, on the
        /// text's layer. It records the rectangle under zusatzNoRahmen in the given XData and
        /// copies the text's color. Expects an MText already in the database, since its layer and
        /// color are read.
        /// </summary>
        protected void CreateMTextRahmen(BlockTableRecord btr, Transaction tr, MText mText, GipsXData xdata, byte zusatzNoRahmen, double? randversatzFaktor)
        {
            Point3dCollection p3dColl = mText.GetBoundingPoints();
            Point2dCollection p2dColl = BoundingBoxToRahmen(p3dColl, randversatzFaktor);

            Polyline polyLineBoxRahmen = new Polyline(4);

            // 0 unten links Segment 1
            // 1 unten rechts, Segment 4
            // 2 oben links, Segment 2
            // 3 oben rechts, Segment 3
            // Polyline erzeugen Segmente: 
            // 1 -> 2, 2 -> 3, 2 -> 4, 4 -> 1
            polyLineBoxRahmen.AddVertexAt(0, p2dColl[0], 0.0, 0.0, 0.0);
            // Taking points 0, 1, 3, 2 in that order walks the box around its edge; the order 0,
            // 1, 2, 3 would cross itself diagonally.
            polyLineBoxRahmen.AddVertexAt(1, p2dColl[1], 0.0, 0.0, 0.0);
            polyLineBoxRahmen.AddVertexAt(2, p2dColl[3], 0.0, 0.0, 0.0);
            polyLineBoxRahmen.AddVertexAt(3, p2dColl[2], 0.0, 0.0, 0.0);
            polyLineBoxRahmen.Closed = true;

            btr.AppendEntity(polyLineBoxRahmen);
            polyLineBoxRahmen.Layer = mText.Layer;
            xdata.SetZusatz((short)zusatzNoRahmen, polyLineBoxRahmen);
            // Set after XData registration, so the frame line type no longer depends on its entity
            // setting.
            polyLineBoxRahmen.Linetype = "ByLayer";  // Strichlinien in Anmerkungen bitte nicht!

            // add the new object to the transaction
            tr.AddNewlyCreatedDBObject(polyLineBoxRahmen, true);
            // Copies the color the text already received from SetColor(Entity, part), so frame and
            // text match.
            polyLineBoxRahmen.Color = mText.Color;

            // aufräumen
            if (polyLineBoxRahmen != null)
            {
                polyLineBoxRahmen.Dispose();
            }
        }

        /// <summary>
        /// Expects exactly four bounding points in the order bottom-left, bottom-right, top-left,
        /// top-right. The enlargement is randversatzFaktor - 1, used as an absolute distance in
        /// drawing units, and each corner is pushed out by it along both edge directions. For
        /// example, a factor of 1.5 turns the box (0,0)-(10,4) into (-0.5,-0.5)-(10.5,4.5). A
        /// factor of 1 or less, or null, leaves the box unchanged.
        /// </summary>
        private Point2dCollection BoundingBoxToRahmen(Point3dCollection points3d, double? randversatzFaktor)
        {
            Point2dCollection p2dColl = new Point2dCollection(4);
            foreach (Point3d p in points3d)
            {
                p2dColl.Add(new Point2d(p.X, p.Y));
            }

            // Versatz nach aussen
            if (randversatzFaktor != null)
            {
                double? faktor = randversatzFaktor - 1.0;
                // The lifted comparison is false for null, so no offset is applied then.
                if (faktor > 0.0)
                {
                    Vector2d vec1 = p2dColl[1].GetAsVector() - p2dColl[0].GetAsVector();
                    vec1 = vec1.GetNormal() * faktor.Value;
                    Vector2d vec2 = p2dColl[3].GetAsVector() - p2dColl[2].GetAsVector();
                    vec2 = vec2.GetNormal() * faktor.Value;

                    Vector2d vec3 = p2dColl[2].GetAsVector() - p2dColl[0].GetAsVector();
                    vec3 = vec3.GetNormal() * faktor.Value;
                    Vector2d vec4 = p2dColl[3].GetAsVector() - p2dColl[1].GetAsVector();
                    vec4 = vec4.GetNormal() * faktor.Value;
                    
                    // Each corner moves against the direction of its outgoing edges. This also
                    // holds for a rotated box, because the vectors are taken from the box's own
                    // edges.
                    p2dColl[0] = p2dColl[0] - vec1 - vec3;
                    p2dColl[1] = p2dColl[1] + vec1 - vec4;
                    p2dColl[2] = p2dColl[2] - vec2 + vec3;
                    p2dColl[3] = p2dColl[3] + vec2 + vec4;
                }
            }

            return p2dColl;
        }
    }
}
