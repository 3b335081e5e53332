/*
 * Draws a point-type data object into the AutoCAD model space and keeps the drawing in step with
 * it. Create chooses the label content source (notes or standard), then opens a transaction on the
 * database and draws a marker: a circle, block reference or DBPoint per the point configuration,
 * or a plain circle when there is none. It then adds any polygon, connection line and text labels,
 * registers each extra entity by slot in xData, commits, and adds the leader in a second
 * transaction. Update, ResetColor and HasMoved work on an existing MainEntity through the
 * inherited trans and the stored slot ids. The class also serves as a node for the network view.
 */
namespace Evdania.Gips;

#region Using Directives

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using global::Gips.Interface;
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Utilities;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using cad = Autodesk.AutoCAD.DatabaseServices;
using ADB = Autodesk.AutoCAD.DatabaseServices;
using TextStyle = Autodesk.AutoCAD.GraphicsInterface.TextStyle;
using NetTopologySuite.Geometries;

#endregion Using Directives

/// <summary>
/// Map element for objects drawn at a single position (shafts, structures, notes, dischargers and
/// similar), with a position, point configuration, slot layout enums and node links for the network
/// view.
/// </summary>
public class MapPoint : MapAcadElement, IEvdaniaNetzansichtLSNode
{
    #region Nested Types

    /// <summary>
    /// Slot indexes into the xData id array for structures: Poly is 0 and is reset to ByLayer by
    /// ResetColor, then three text slots, with Connections at 4 by declaration order.
    /// </summary>
    public enum eBauwerkZusaetze
    {
        Poly = 0,
        Text,
        Text2,
        Text3,
        Connections
    }

    /// <summary>
    /// Slot layout for Isy structures: leader at 0, the polygon at 1 (written by Create, reset by
    /// ResetColor), labels after.
    /// </summary>
    public enum eIsyBauwerkZusaetze
    {
        Zeiger = 0,
        Poly,
        Text
    }

    /// <summary>
    /// Slot layout for notes: leader at 0 and frame at 1. ResetColor uses the Zeiger slot for any
    /// data type not matched by its earlier checks.
    /// </summary>
    public enum eNotizkZusaetze
    {
        Zeiger = 0,
        Rahmen,
        Text
    }

    /// <summary>
    /// Slot layout for plain points: leader at 0, text from 1.
    /// </summary>
    public enum ePointZusaetze
    {
        Zeiger = 0,
        Text
    }

    /// <summary>
    /// Slot layout for rain-water treatment objects: leader at 0, the connection line to the pipe
    /// at 1, so labels start at 2.
    /// </summary>
    public enum eRWBZusaetze
    {
        Zeiger = 0,
        Connection,
        Text
    }

    /// <summary>
    /// Slot layout for shafts: leader at 0, a centre line at 1, so Create and Update start shaft
    /// labels at slot 2.
    /// </summary>
    public enum eSchachtZusaetze
    {
        Zeiger = 0,
        LinieSchachtMittelpunkt,
        Text
    }

    #endregion Nested Types

    #region Fields

    /// <summary>
    /// Static, so all MapPoint instances share these two content sources. Create and Update assign
    /// one of them to the instance's GetObjects before building label texts.
    /// </summary>
    private static MapPointConfig_GetObjects StandardGetObjects = new();
    private static MapNotizConfig_GetObjects MapNotizGetObjects = new();

    /// <summary>
    /// Backing field of PointKonfiguration. Create, Update and ResetColor read the inherited
    /// Konfiguration instead of this field.
    /// </summary>
    private IGipsPointConfiguration pointKonfig;

    #endregion Fields

    #region Protected Fields

    /// <summary>
    /// Der Positionspunkt.
    /// </summary>
    protected Point3d position;

    #endregion Protected Fields

    #region Constructors

    public MapPoint(Drawing zeichnung)
        : base(zeichnung) { }

    public MapPoint(Drawing zeichnung, short gipsNo, string name, int id, EvdaniaColor color)
        : base(zeichnung, gipsNo, name, id, color) { }

    public MapPoint(Drawing zeichnung, short gipsNo, string name, int id, Entity mainEntity, Transaction trans)
        : base(zeichnung, gipsNo, name, id, mainEntity, trans) { }

    ~MapPoint() { }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Plain accessor for the point configuration field, with no validation.
    /// </summary>
    public IGipsPointConfiguration PointKonfiguration
    {
        get { return pointKonfig; }
        set { pointKonfig = value; }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Does nothing. Create and CreateZeiger dispose the entities they build themselves, once those
    /// entities are handed to the database.
    /// </summary>
    public override void Dispose() { }

    #endregion Methods

    #region Public Properties

    /// <summary>
    /// Create places every new entity at this value, so callers must set it before Create. Update
    /// and HasMoved overwrite it from the data or from the drawn entity.
    /// </summary>
    public Point3d Position
    {
        get { return position; }
        set { position = value; }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// Hands the base class the X and Y of the stored position as a two-element array. Z is
    /// dropped.
    /// </summary>
    protected override double[] GetTextPosition()
    {
        return [position.X, position.Y];
    }

    #endregion Protected Methods

    #region Public Methods

    /// <summary>
    /// Builds the complete drawing for this object in one model space transaction. On any exception
    /// the transaction is aborted, so nothing from that call remains, and the error is shown. The
    /// leader is the only part added afterwards, in its own transaction.
    /// </summary>
    public override void Create()
    {
        Point3d p = Position;

        // Notes read their label contents through the note source and all other data through the
        // standard one. Update repeats this choice because GetObjects is per-instance state.
        if (Data is NotizDO)
        {
            GetObjects = MapNotizGetObjects;
        }
        else
        {
            GetObjects = StandardGetObjects;
        }

        Transaction tr = null;

        // Without a database set on the element, the working database of the host application is
        // used and kept in db for later calls such as CreateZeiger.
        if (db == null)
        {
            db = cad.HostApplicationServices.WorkingDatabase;
        }

        tr = db.TransactionManager.StartTransaction();

        // Stays Null unless a label line qualifies as the leader anchor. The leader is drawn only
        // after the commit, because it reads the text back from the database.
        ObjectId idZeigerText = cad.ObjectId.Null;

        using (tr)
        {
            try
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                cad.BlockTableRecord btr = (cad.BlockTableRecord)tr.GetObject(bt[cad.BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                Entity markingElement = null; // Element, das Mittelpunkt anzeigt...

                // With no configuration, a circle of diameter 1 is drawn and committed straight
                // away. No xData, labels or leader are written in this branch.
                if (Konfiguration == null)
                {
                    // Per Default Kreis erstellen...
                    var circ = new cad.Circle();

                    circ.Center = Position;
                    circ.Diameter = 1;
                    btr.AppendEntity(circ);
                    tr.AddNewlyCreatedDBObject(circ, true);
                    tr.Commit();
                    SetColor(circ);
                    circ?.Dispose();
                }
                else
                {
                    // Check(db) runs before Type and BlockName are read, so the block test below
                    // sees the checked configuration.
                    MapPointConfig PointDarst = new(Konfiguration as IGipsPointConfiguration);

                    PointDarst.Check(db);

                    EGipsPointConfigurationType typ = PointDarst.Type;

                    // A block marker falls back to a circle when no block name is configured or
                    // the block table has no such definition. A missing definition therefore still
                    // yields a visible marker instead of an exception.
                    if (typ == EGipsPointConfigurationType.Block)
                    {
                        if (string.IsNullOrEmpty(PointDarst.BlockName))
                        {
                            typ = EGipsPointConfigurationType.Circle;
                        }
                        else if (!bt.Has(PointDarst.BlockName))
                        {
                            typ = EGipsPointConfigurationType.Circle;
                        }
                    }

                    switch (typ)
                    {
                        case EGipsPointConfigurationType.Block:
                            string sBlockname = PointDarst.BlockName;
                            double dRotation = 0.0;

                            // The rotation stays 0.0 unless the data is a single discharger with a
                            // pipe reference. GetBlockRotation then derives it from the pipe
                            // direction.
                            GetBlockRotation(tr, ref dRotation, ref sBlockname);

                            BlockReference blockRef = new(Position, bt[PointDarst.BlockName]);

                            // Scaling is skipped when the effective factor is within 0.00001 of 1.
                            // For example, a factor of 1.000001 leaves the block at its original
                            // size, while 2.0 doubles it about the insertion point.
                            if (Math.Abs(PointDarst.FaktorBlockEff - 1.0) > 0.00001)
                            {
                                blockRef.TransformBy(Matrix3d.Scaling(PointDarst.FaktorBlockEff, blockRef.Position));
                            }

                            blockRef.Rotation = dRotation;

                            btr.AppendEntity(blockRef);
                            tr.AddNewlyCreatedDBObject(blockRef, true);

                            markingElement = blockRef;
                            break;

                        case EGipsPointConfigurationType.Circle:
                            // Radius 0.5 gives a default diameter of 1. A shaft with a positive
                            // diameter in millimetres replaces it: 1000 becomes 1.0. The effective
                            // factor then scales the result, so 1000 mm with a factor of 2 gives a
                            // diameter of 2.0. A null or non-positive shaft diameter keeps 1.
                            var circ = new Circle();

                            circ.Center = Position;
                            circ.Radius = 0.5;

                            if (Data is SchachtDO)
                            {
                                SchachtDO schacht = Data as SchachtDO;
                                if (schacht.Durchmesser.HasValue)
                                {
                                    if (schacht.Durchmesser.Value > 0)
                                    {
                                        circ.Diameter = schacht.Durchmesser.Value / 1000.0;
                                    }
                                }
                            }

                            circ.Diameter = circ.Diameter * PointDarst.FaktorDurchmesserEff;
                            btr.AppendEntity(circ);
                            circ.Linetype = "ByLayer";
                            tr.AddNewlyCreatedDBObject(circ, true);

                            markingElement = circ;
                            break;

                        case EGipsPointConfigurationType.Point:
                            var pnt = new DBPoint(Position);

                            btr.AppendEntity(pnt);
                            tr.AddNewlyCreatedDBObject(pnt, true);

                            markingElement = pnt;
                            break;
                    }

                    // The configured colour index is set first, and SetColor may then replace it
                    // with a custom main-object colour. The xData and layer are written only while
                    // the entity is open for write, and the layer only when the configuration
                    // names one.
                    if (markingElement != null)
                    {
                        markingElement.ColorIndex = Konfiguration.ColorIndex;
                        SetColor(markingElement);

                        if (markingElement.IsWriteEnabled)
                        {
                            xData.SetEntityXD(markingElement);

                            if (PointDarst.ALayer != null)
                            {
                                markingElement.Layer = PointDarst.ALayer.Name;
                            }
                        }
                    }

                    // In this class CreatePolygon returns null, so only a subclass override
                    // produces an outline. If styling it fails, the polygon is passed to the
                    // transaction with add set to false, the error is logged, and drawing
                    // continues with the labels.
                    if (Data is IsyBauwerkDO)
                    { // Polygon...
                        Entity poly = CreatePolygon(tr, btr);

                        if (poly != null)
                        {
                            try
                            {
                                poly.Layer = Konfiguration.Layer + GipsLayer.Postfix_POLY;
                                poly.Linetype = "ByLayer";
                                xData.SetZusatz((short)eIsyBauwerkZusaetze.Poly, poly);
                                SetColor(poly);
                            }
                            catch (System.Exception ex)
                            {
                                try { tr.AddNewlyCreatedDBObject(poly, false); } catch (System.Exception) { }
                                Log.Message(string.Format("Error creating Polyline. {0} {1}", Data.GetType().ToString(), (Data is EvdaniaObjektDO ? Name : "")));
                                Log.Message(ex);
                            }
                            poly?.Dispose();
                        }
                    }

                    // Polygon und Connection-Line...
                    var bwDO = Data as BauwerkDO;
                    // A structure gets a polygon only when it has Geometry2 and the configuration
                    // names a polygon layer. Connection lines are delegated to MapBauwerk and
                    // skipped when this instance is not one.
                    if (bwDO != null)
                    {
                        var gipsKo = Konfiguration as GipsPointConfigurationDO;
                        if (gipsKo != null)
                        {
                            Geometry geom = bwDO.Geometry2;
                            if (geom != null && !string.IsNullOrEmpty(gipsKo.LayerPolygon))
                            {
                                Entity poly = CreatePolygon(tr, btr);
                                if (poly != null)
                                {
                                    try
                                    {
                                        poly.Layer = gipsKo.LayerPolygon;
                                        poly.Linetype = "ByLayer";
                                        xData.SetZusatz((short)eBauwerkZusaetze.Poly, poly);
                                        SetColor(poly);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        try { tr.AddNewlyCreatedDBObject(poly, false); } catch (System.Exception) { }
                                        Log.Message(string.Format("Error creating Polyline. {0} {1}", Data.GetType().ToString(), (Data is EvdaniaObjektDO ? Name : "")));
                                        Log.Message(ex);
                                    }
                                    poly?.Dispose();
                                }
                            }
                            (this as MapBauwerk)?.CreateConnections(tr, btr);
                        }
                    }

                    // Beschriftungen, Index 0 ist die Geometrie...
                    byte byZusatzNo = 1;
                    // Data types that reserve slot 1 for a polygon, connection or frame start
                    // their labels at slot 2. Update and ResetColor use the same chain, so the
                    // three must stay in step or texts land in the wrong slots.
                    if (Data is SchachtDO)
                    {
                        byZusatzNo = 2;
                    }
                    else if (Data is RegenwasserbehandlungDO)
                    {
                        byZusatzNo = 2; // 1 für Connection...
                    }
                    else if (Data is IsyBauwerkDO || Data is BauwerkDO)
                    {
                        byZusatzNo = 2; // 1 für Polygon...
                    }
                    else if (Data is NotizDO)
                    {
                        byZusatzNo = 2;
                    }

                    // Nodes with alignment turned on take the angle of their main edge from
                    // Ausrichten. Otherwise a configured fixed angle is used and also switches on
                    // rotated label offsets. With neither, labels stay unrotated at angle 0.
                    bool ausrichten = (Data is KnotenDO) && PointDarst.Ausrichten;
                    double angle = 0;
                    if (ausrichten)
                    {
                        angle = Ausrichten();
                    }
                    else if (PointDarst.Angle.HasValue)
                    {
                        angle = PointDarst.Angle.Value;
                        ausrichten = true;
                    }

                    // byZusatzNo is passed by reference, so each created text line takes the next
                    // free slot. MText labels are built only when the content source returns
                    // objects and the composed text is not empty. A frame is added only when the
                    // label asks for one.
                    foreach (IGipsLabelConfiguration label in PointDarst.ListLabelConfiguration)
                    {
                        if (!label.IsMText)
                        {
                            CreateTextBeschriftung(btr, tr, label, Data as EvdaniaObjektDO, ref byZusatzNo, ausrichten, angle, ref idZeigerText, PointDarst.Fahne);
                        }
                        else
                        {
                            MText mtext = null;
                            object[] objects = GetObjects.GetObjects(label.ListLabelContent, Data);
                            if (objects.Length != 0)
                            {
                                string sText = LabelConfig.CreateMTextFlaechenInfo(label, objects, "");
                                if (!string.IsNullOrEmpty(sText))
                                {
                                    mtext = CreateMTextBeschriftung(btr, tr, label, sText, Data as EvdaniaObjektDO, ref byZusatzNo, false, Vector2d.XAxis, Vector2d.YAxis, angle);
                                }

                                if (mtext != null && label.Rahmen)
                                {
                                    CreateMTextRahmen(btr, tr, mtext, xData, 1, label.MTPBackgroundScaleFactor);
                                }
                            }
                        }
                    }

                    // The connection line uses the fixed Connection slot 1, so the order relative
                    // to the labels does not change slot numbers.
                    if (Data is RegenwasserbehandlungDO)
                    {
                        CreateConnectionRWB(btr, tr);
                    }

                    // The main entity's xData is written after every SetZusatz and SetText call,
                    // so it carries the full slot list. That list is what Update and ResetColor
                    // read back later.
                    xData.SetXD(markingElement);
                    tr.Commit();

                    // Runs after the commit, in a new transaction, because the anchor text must
                    // already exist in the database to be measured.
                    if (!idZeigerText.IsNull)
                    {
                        CreateZeiger(idZeigerText);
                    }

                    markingElement?.Dispose();
                }
            }
            catch (System.Exception ex)
            {
                // The outer using disposes the transaction after this abort, and the error is
                // shown to the user.
                tr.Abort();
                Drawing.ShowError(null, ex);
            }
        }
    }

    /// <summary>
    /// Creates one DBText per non-empty line of a single-line label. It returns early when the
    /// content source yields null or a stored free placement says the label is not drawn. Each line
    /// gets the next slot number, and its TextZusatz xData records the label number and colouring
    /// part.
    /// </summary>
    private void CreateTextBeschriftung(cad.BlockTableRecord btr, Transaction tr, IGipsLabelConfiguration label,
        EvdaniaObjektDO knoten, ref byte byZusatzNo, bool ausrichten, double angle, ref ObjectId idZeigerText, bool fahne)
    {
        var pointLabel = new LabelConfig(label);

        object[] objects = null;

        objects = GetObjects.GetObjects(pointLabel.ListLabelContent, Data);

        if (objects is null)
        {
            return;
        }

        // iLetzteZeile counts only drawn lines. An empty line is skipped without moving the
        // following lines up a row.
        List<string> texte = LabelConfig.CreateTexte(label, objects);
        int iLetzteZeile = -1;

        GipsFreistellungDO freistellung = null;
        short btrNo = 0;
        var ptTextPosition = new Point2d(Position.X, Position.Y);

        bool bNichtZeichnen = false;
        // A free placement is looked up only when there is a data object and the label has a
        // number.
        if (knoten is not null)
        {
            if (pointLabel.Nr.HasValue)
            {
                freistellung = knoten.GetGipsFreistellungByBeschriftungsNr((short)pointLabel.Nr.Value);
            }
        }

        if (freistellung is not null)
        { // Beschriftung ist freigestellt...
            btrNo = freistellung.BeschriftungsNr;

            // Relative placements are added to the point position: position (100,200) with offset
            // (5,-3) gives (105,197). Absolute placements use the stored coordinates directly. A
            // stored rotation replaces the passed angle, and a null rotation resets it to 0.
            if (freistellung.Relativ)
            {
                ptTextPosition = new Point2d(freistellung.XPosition + ptTextPosition.X, freistellung.YPosition + ptTextPosition.Y);
            }
            else
            {
                ptTextPosition = new Point2d(freistellung.XPosition, freistellung.YPosition);
            }
            bNichtZeichnen = freistellung.NichtZeichnen;

            angle = freistellung.Rotation ?? 0;
        }
        else
        {
            btrNo = (short)(pointLabel.Nr ?? 0);
        }

        if (bNichtZeichnen)
        {
            return;
        }

        foreach (string text in texte)
        {
            double x = 0, y = 0;

            if (!string.IsNullOrEmpty(text))
            {
                var readableText = new DBText();

                iLetzteZeile++;

                // Each further line steps down by 1.5 times the text height. With height 0.5, the
                // third line (index 2) sits 1.5 below the first. Without an absolute placement,
                // the label offset is added and the whole vector is rotated when aligning. With an
                // absolute placement, only the line step is applied, rotated only if that
                // placement stores a rotation.
                Vector2d perp = new(0, 1);
                if (freistellung is null || freistellung.Relativ)
                {
                    perp = new Vector2d(pointLabel.XOffsetEff, pointLabel.YOffsetEff - (iLetzteZeile * 1.5 * pointLabel.TPHeightEff));
                    if (ausrichten)
                    {
                        perp = perp.RotateBy(angle);
                    }
                    x = ptTextPosition.X + perp.X;
                    y = ptTextPosition.Y + perp.Y;
                }
                else
                {
                    perp = new Vector2d(0, -iLetzteZeile * 1.5 * pointLabel.TPHeightEff);
                    if (freistellung.Rotation.HasValue)
                    {
                        perp = perp.RotateBy(angle);
                    }
                    x = ptTextPosition.X + perp.X;
                    y = ptTextPosition.Y + perp.Y;
                }

                btrNo = (short)(pointLabel.Nr ?? 0);
                readableText.Position = new Point3d(x, y, 0);
                readableText.Rotation = angle;

                // Style attributes come from the label configuration. The default attachment is
                // then pinned to top-left so the position marks the first line's upper corner.
                TextAttributes.Set(Zeichnung, pointLabel, readableText);

                if (pointLabel.TPAttachment == EGipsTextAttachment.Standardwert)
                {
                    readableText.HorizontalMode = TextHorizontalMode.TextLeft;
                    readableText.VerticalMode = TextVerticalMode.TextTop;
                }

                // Setting the alignment point can throw for left-aligned text; the exception is
                // ignored and the text keeps its position.
                try
                {
                    readableText.AlignmentPoint = readableText.Position;
                }
                catch (System.Exception)
                { }
                readableText.TextString = text;
                readableText.ColorIndex = pointLabel.ColorIndex;

                btr.AppendEntity(readableText);
                LayerManager.SetLayer(readableText, pointLabel.Layer);

                // The slot number is post-incremented. A label number of 256 or more is stored as
                // 0 because the field is a byte. ResetColor later reads LabelNr back to find the
                // label's colour.
                var datei = new TextZusatz(
                    byZusatzNo++,
                    (btrNo < 256) ? (byte)btrNo : (byte)0,
                    (byte)pointLabel.ColoringPart,
                    freistellung is not null,
                    false);

                xData.SetText(readableText, datei);
                tr.AddNewlyCreatedDBObject(readableText, true);
                SetColor(readableText, pointLabel.ColoringPart);
                // Only the first line of a "name" label becomes the leader anchor, and only when
                // the configuration's flag option is on. Later candidates do not replace it.
                if (idZeigerText.IsNull)
                {
                    if (fahne && pointLabel.ContentType == "name")
                    {
                        idZeigerText = readableText.Id;
                    }
                }
                readableText?.Dispose();
            }
        }
    }

    /// <summary>
    /// Refreshes an existing drawing inside the inherited trans. It returns false when there is
    /// nothing to work on, the configuration is not a point configuration, an error occurs, or the
    /// position changed enough to need a full redraw. It returns true after the label texts have
    /// been updated in place.
    /// </summary>
    public override bool Update()
    {
        base.Update();

        if (MainEntity == null)
        {
            return false;
        }

        if (trans == null)
        {
            return false;
        }

        if (trans.IsDisposed)
        {
            return false;
        }

        if (Data is NotizDO)
        {
            GetObjects = MapNotizGetObjects;
        }
        else
        {
            GetObjects = StandardGetObjects;
        }

        var pointDarst = Konfiguration as IGipsPointConfiguration;
        if (pointDarst == null)
        {
            return false;
        }

        try
        {
            MapPointConfig PointDarst = new(Konfiguration as IGipsPointConfiguration);
            bool zeichnungsBedingt = false;
            // The stored position is replaced by the data coordinates, which the drawn marker is
            // then compared against.
            position = GetPositionFromData();

            if (MainEntity is Circle)
            {
                var circ = MainEntity as Circle;

                if (circ.Center != Position)
                {
                    // Shifts of 0.01 or less are applied to the entity without a redraw. For
                    // example, a 0.005 move just recentres the circle, while a 0.02 move makes
                    // Update return false.
                    if ((circ.Center.DistanceTo(Position)) > 0.01)
                    {
                        zeichnungsBedingt = true;
                    }

                    circ.Center = Position;
                    // The shaft diameter is recomputed only when the centre changed. Here the raw
                    // FaktorDurchmesser is applied, and only when it is positive.
                    if (Data is SchachtDO)
                    { // Schacht...
                        SchachtDO schacht = Data as SchachtDO;
                        circ.Diameter = 1;
                        if (schacht.Durchmesser is not null)
                        {
                            if (schacht.Durchmesser > 0)
                            {
                                circ.Diameter = schacht.Durchmesser.Value / 1000.0;
                            }
                        } // Meter...
                        if (pointDarst.FaktorDurchmesser is not null)
                        {
                            if (pointDarst.FaktorDurchmesser > 0)
                            {
                                circ.Diameter = circ.Diameter * pointDarst.FaktorDurchmesser.Value;
                            }
                        }
                    }
                }
            }
            else if (MainEntity is DBPoint)
            {
                var pnt = MainEntity as DBPoint;
                if (pnt.Position != Position)
                {
                    if ((pnt.Position.DistanceTo(Position)) > 0.01)
                    {
                        zeichnungsBedingt = true;
                    }
                    pnt.Position = Position;
                }
            }
            else if (MainEntity is BlockReference)
            {
                var br = MainEntity as BlockReference;

                if (br.Position != Position)
                {
                    if ((br.Position.DistanceTo(Position)) > 0.01)
                    {
                        zeichnungsBedingt = true;
                    }
                    br.Position = Position;
                }
            }

            // A Redraw flag on the data forces the same false result as a move.
            if ((Data as EvdaniaObjektDO).Redraw)
            {
                zeichnungsBedingt = true; // neu zeichnen my reference changed
            }

            if (zeichnungsBedingt)
            {
                return false; // da Koordinaten verändert wurden, sollen die Dinge neu gezeichnet werden...
            }

            byte byZusatzNo = 1;

            if (Data is SchachtDO)
            {
                byZusatzNo = 2;
            }
            else if (Data is RegenwasserbehandlungDO)
            {
                byZusatzNo = 2; // 1 für Connection...
            }
            else if (Data is IsyBauwerkDO || Data is BauwerkDO)
            {
                byZusatzNo = 2; // 1 für Polygon...
            }
            else if (Data is NotizDO)
            {
                byZusatzNo = 2;
            }

            // The slot ids are read from the main entity only when none are loaded yet.
            if (xData.idArray.Count == 0)
                xData.ReadXD(MainEntity);

            // Texts are matched by order: the n-th non-empty line goes to slot start + n. Lines
            // beyond the stored slots are dropped, and stored texts without a new line keep their
            // old string. Only TextString changes; position, style and colour stay as they are.
            foreach (IGipsLabelConfiguration label in PointDarst.ListLabelConfiguration)
            {
                var pointLabel = new LabelConfig(label);
                object[] objects = GetObjects.GetObjects(pointLabel.ListLabelContent, Data);
                if (objects is null)
                {
                    continue;
                }

                var texte = LabelConfig.CreateTexte(pointLabel, objects);

                foreach (string text in texte)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        continue;
                    }
                    DBText readableText = null;
                    try
                    {
                        if (byZusatzNo < xData.idArray.Count)
                        {
                            readableText = trans.GetDBObject<DBText>(xData.idArray[byZusatzNo++], OpenMode.ForWrite, false);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A text that cannot be opened is logged and that line is skipped. The
                        // remaining lines still continue with the next slot.
                        Log.Message(ex);
                    }
                    if (readableText != null)
                    {
                        readableText.TextString = text == null ? "" : text;
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            // Any error is shown in a message box and reported as false, which callers treat the
            // same as needing a redraw.
            MessageBox.Show(ex.Message);
            return false;
        }

        return true;
    }
    /// <summary>
    /// Returns the label angle for a node from the direction of one of its edges. Edges whose upper
    /// shaft is this node come first, and edges where it is the lower shaft are used only when
    /// there are none. It returns 0 when the data is not a node, no edge matches, or the chosen
    /// edge lacks shaft references or coordinates.
    /// </summary>
    private double Ausrichten()
    {   // !!! rotiert den Block NICHT, um den "Nullpunkt" des Blocks !!!, sondern um die gezeichnete Wurzel...
        var knoten = Data as KnotenDO;
        if (knoten == null)
        {
            return 0;
        }

        KanteDO kante = null;
        var kanten = new List<KanteDO>();
        IEnumerable<KanteDO> andereKanten = knoten.GetKanten();
        foreach (KanteDO k in andereKanten)
        {
            if (k.SchachtObenRef == knoten)
            {
                kanten.Add(k);
            }
        }

        if (kanten.Count == 0)
            foreach (KanteDO k in andereKanten)
            {
                if (k.SchachtUntenRef == knoten)
                {
                    kanten.Add(k);
                }
            }

        if (kanten.Count == 0)
        {
            return 0;
        }

        kante = kanten[0];
        // With several candidates, all edges of the node are scanned again, not only the matching
        // ones. Pipes win over other edge types, and among pipes the longest wins.
        if (kanten.Count > 1)
        {
            foreach (KanteDO k in andereKanten)
            {
                if (kante is RohrDO)
                {
                    if (k is RohrDO && (k as RohrDO).Laenge > ((KanteDO)kante as RohrDO).Laenge)
                    {
                        kante = k;
                    } // längste Kante suchen...
                }
                else
                {
                    if (k is RohrDO)
                    {
                        kante = k; // Rohre bevorzugt darstellen...
                    }
                }
            }
        }

        if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null)
        {
            return 0;
        }

        if (!(kante.SchachtObenRef.XKoordinate.HasValue && kante.SchachtObenRef.YKoordinate.HasValue
            && kante.SchachtUntenRef.XKoordinate.HasValue && kante.SchachtUntenRef.YKoordinate.HasValue))
        {
            return 0;
        }

        // The edge vector runs from the upper to the lower shaft. It is flipped into the upper
        // half plane before folding, so both edge directions give the same angle.
        Vector2d kantenVektor = new(kante.SchachtUntenRef.XKoordinate.Value - kante.SchachtObenRef.XKoordinate.Value,
            kante.SchachtUntenRef.YKoordinate.Value - kante.SchachtObenRef.YKoordinate.Value);

        if (kantenVektor.Y < 0)
        {
            kantenVektor = -kantenVektor;
        }

        return AngleToXAxis(kantenVektor);
    }

    /// <summary>
    /// Vector2d.GetAngleTo gives the unsigned angle between 0 and π. Angles above π/2 are shifted
    /// by −π so text never reads upside down. For example, (1,1) gives π/4, while (−1,1) gives 3π/4
    /// − π = −π/4, the same line read left to right.
    /// </summary>
    private double AngleToXAxis(Vector2d vec)
    {
        double angle = vec.GetAngleTo(Vector2d.XAxis);

        if (angle > Math.PI / 2 && angle <= 3 * Math.PI / 2)
        {
            angle = angle - Math.PI;
        }

        return angle;
    }

    // für Schalter-Blöcke...
    private void GetBlockRotation(Transaction tr, ref double angle, ref string blockName)
    {
        // Only single dischargers with a pipe reference get a rotation; for all others angle and
        // blockName stay untouched. For a horizontal pipe (|dy| ≤ 0.01) the result is π when the
        // point lies below the pipe start, else 0. For a vertical pipe it is π/2 when the point
        // lies left of the start, else −π/2.
        if (Data is EinzeleinleiterDO && (Data as EinzeleinleiterDO).RohrRef != null)
        {
            Point2d anf, end;
            (Data as EinzeleinleiterDO).RohrRef.GetMainSegmentPoints(out anf, out end);

            Vector2d lineVector = anf.GetVectorTo(end);
            if (Math.Abs(lineVector.Y) <= 0.01)
            {
                if (Position.Y < anf.Y)
                {
                    angle = Math.PI;
                }
                else
                {
                    angle = 0;
                }
            }
            else if (Math.Abs(lineVector.X) <= 0.01)
            {
                if (Position.X < anf.X)
                {
                    angle = Math.PI / 2.0;
                }
                else
                {
                    angle = -(Math.PI / 2.0);
                }
            }
            else
            {
                // The direction is forced to point right, then made a full-circle angle. For
                // example, (1,−1) gives π/4, which becomes 2π − π/4 = 7π/4. Adding π when the
                // point lies below the pipe line turns the block to face the point's side.
                if (lineVector.X < 0)
                {
                    lineVector = -lineVector;
                }

                Line2d line = new(new Point2d(end.X, end.Y), lineVector);
                PointOnCurve2d point = line.GetClosestPointTo(new Point2d(Position.X, Position.Y));
                Vector2d testVector = new Point2d(Position.X, Position.Y) - point.Point;

                angle = lineVector.GetAngleTo(Vector2d.XAxis);
                if (lineVector.Y < 0)
                {
                    angle = 2.0 * Math.PI - angle;
                }

                if (testVector.Y < 0)
                {
                    angle = angle + Math.PI;
                }
            }
        }
    }

    /// <summary>
    /// Clears any custom colour and restores configured colours on the marker, the symbol or
    /// polygon slot and each label text. It returns false when there is no entity or open
    /// transaction, or when an error occurs (which is also logged and shown). Dischargers and outer
    /// catchments stop after the marker colour.
    /// </summary>
    public override bool ResetColor()
    {
        bool ret = true;

        customColor = null;

        if (MainEntity == null)
        {
            return false;
        }

        if (trans == null)
        {
            return false;
        }

        if (trans.IsDisposed)
        {
            return false;
        }

        try
        {
            // Notes without a configuration take theirs from the data object before the colour is
            // read.
            if ((Konfiguration == null) && (Data is IGipsObjectExt))
            { // Notizen...
                Konfiguration = (Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
            }
            MapPointConfig PointDarst = new(Konfiguration as IGipsPointConfiguration);

            MainEntity.ColorIndex = PointDarst.ColorIndex;

            // These objects are linked to nodes, so their referenced entities are not touched here
            // to keep node reference colours unchanged.
            if (Data is EinzeleinleiterDO || Data is AussengebietDO)
            {
                // Rekursion aus, da diese Objekte mit Knoten verlinkt sind und sonst auch Knoten-Referenzen-Farben geändert werden..
                // hier keine Referenzen verändern...
                return true;
            }

            if (xData.idArray.Count == 0)
                xData.ReadXD(MainEntity);

            ObjectId idSymbol;
            // The symbol slot depends on the type: the leader for shafts, treatment objects and
            // all remaining data, and the polygon (slot 0) for structures. It is set to ByLayer
            // (256), and upgraded for write only when the colour actually differs.
            if (Data is SchachtDO)
            { // Schacht...
                idSymbol = xData.GetIdArrayAt((int)eSchachtZusaetze.Zeiger);
            }
            else if (Data is RegenwasserbehandlungDO)
            { // RWB...
                idSymbol = xData.GetIdArrayAt((int)eRWBZusaetze.Zeiger);
            }
            else if (Data is IsyBauwerkDO || Data is BauwerkDO)
            { // Bauwerk...
                idSymbol = xData.GetIdArrayAt((int)eBauwerkZusaetze.Poly);
            }
            else
            { // Notiz...
                idSymbol = xData.GetIdArrayAt((int)eNotizkZusaetze.Zeiger);
            }

            if (!idSymbol.IsNull)
            {
                Entity symbol = trans.GetObject(idSymbol, OpenMode.ForRead) as Entity;
                if (symbol != null && symbol.ColorIndex != 256)
                {
                    symbol.UpgradeOpen();
                    symbol.ColorIndex = 256;
                }
            }

            if (Data is IsyBauwerkDO)
            {
                idSymbol = xData.GetIdArrayAt((int)eIsyBauwerkZusaetze.Poly);
                if (!idSymbol.IsNull)
                {
                    Entity poly = trans.GetObject(idSymbol, OpenMode.ForRead) as Entity;
                    if (poly != null && poly.ColorIndex != 256)
                    {
                        poly.UpgradeOpen();
                        poly.ColorIndex = 256;
                    }
                }
            }

            int byZusatzNo = 1;
            if (Data is SchachtDO)
            { // Schacht...
                byZusatzNo = 2; // beim 3. eintrag fängt die Beschriftung an...
            }
            else if (Data is RegenwasserbehandlungDO)
            { // RWB...
                byZusatzNo = 2; // nach dem Zeiger kommt die Connection...
            }
            else if (Data is IsyBauwerkDO || Data is BauwerkDO)
            { // Bauwerk...
                byZusatzNo = 2; // nach dem Polygon und Connection/Label1 kommen die Beschriftungen...
            }
            else if (Data is NotizDO)
            { // Notiz...
                byZusatzNo = 2; // nach dem Zeiger kommt Rahmen, dann die Beschriftungen...
            }

            var listLabel = PointDarst.ListLabelConfiguration;
            // Walks the label slots from the type's start slot and stops at the first id that does
            // not open as an entity. Each text is recoloured from the label configuration at its
            // stored label number. Texts without readable xData, or whose number is out of range,
            // are left as they are.
            for (int i = byZusatzNo; i < xData.idArray.Count; i++)
            {
                ObjectId idText = xData.idArray[i];

                Entity readableText = trans.GetObject(idText, OpenMode.ForRead) as Entity;
                if (readableText == null)
                {
                    break;
                }   // elementtabelle nicht so lang, da noch zeiger oder so dazu kommen...

                TextZusatz ztext = new();

                if (new GipsXData().ReadTextXD(readableText, out ztext))
                {
                    if (ztext.LabelNr < listLabel.Count)
                    {
                        if (readableText.ColorIndex != listLabel[ztext.LabelNr].ColorIndex)
                        {
                            readableText.UpgradeOpen();
                            readableText.ColorIndex = listLabel[ztext.LabelNr].ColorIndex;
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            ret = false;

            Log.Message(ex);
            MessageBox.Show(GipsProject.ObjektName((EvdaniaObjektDO)Data) + ": " + ex.Message);
        }

        return ret;
    }

    /// <summary>
    /// Copies the drawn entity's position into the stored position. It reports true only for node
    /// data whose coordinates (with Scheitelhoehe as Z, and 0 for missing values) lie more than
    /// 0.01 away from it. Other data types only refresh the stored position and report false.
    /// </summary>
    public override bool HasMoved()
    {
        var KNDO = Data as KnotenDO;
        bool neu = false;

        if (MainEntity == null)
        {
            return false;
        }

        if (MainEntity is Circle)
        {
            position = (MainEntity as Circle).Center;
        }
        else if (MainEntity is DBPoint)
        {
            position = (MainEntity as DBPoint).Position;
        }
        else if (MainEntity is BlockReference)
        {
            position = (MainEntity as BlockReference).Position;
        }

        if (KNDO != null)
        {
            Point3d pos = new(KNDO.XKoordinate ?? 0, KNDO.YKoordinate ?? 0, KNDO.Scheitelhoehe ?? 0); // nur 2D-Knoten...
            if (Position != pos)
            {
                if ((Position.DistanceTo(pos)) > 0.01)
                {
                    neu = true;
                }

                if (MainEntity is Circle)
                {
                    (MainEntity as Circle).Center = Position;
                }
                else if (MainEntity is DBPoint)
                {
                    (MainEntity as DBPoint).Position = Position;
                }
                else if (MainEntity is BlockReference)
                {
                    (MainEntity as BlockReference).Position = Position;
                }
            }
        }

        return neu;
    }

    /// <summary>
    /// Rebuilt on each access from the node's edges. It is null when the data is not a node or has
    /// no edge list.
    /// </summary>
    public System.Collections.Generic.List<IEvdaniaNetzansichtLSLink> ListIthwLinks { get { return GetLinesOfNode(); } }

    /// <summary>
    /// Two nodes count as equal when their names match. Null is never equal.
    /// </summary>
    public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
    {
        if (otherNode is null)
        {
            return false;
        }

        return name == otherNode.Name;
    }

    /// <summary>
    /// Collects the map line element of each edge of a node. Edges with no map element in this
    /// drawing are skipped.
    /// </summary>
    private List<IEvdaniaNetzansichtLSLink> GetLinesOfNode()
    {
        List<IEvdaniaNetzansichtLSLink> listRet = null;
        var knoten = Data as KnotenDO;
        if (knoten != null)
        {
            IEnumerable<KanteDO> kanten = knoten.GetKanten();
            if (kanten is not null)
            {
                listRet = new();
                foreach (KanteDO dO in kanten)
                {
                    var map = MapAcadElement.GetMapAcadElement<MapLine>(dO, Zeichnung);
                    if (map != null)
                    {
                        listRet.Add((IEvdaniaNetzansichtLSLink)map);
                    }
                }
            }
        }
        return listRet;
    }

    #endregion Public Methods

    /// <summary>
    /// Derives the drawing position from the data type. Only nodes carry a Z (Scheitelhoehe);
    /// missing coordinates become 0, and types not listed, or an outer catchment without a shaft,
    /// give the origin.
    /// </summary>
    public Point3d GetPositionFromData()
    {
        if (Data is KnotenDO)
        {
            KnotenDO knoten = Data as KnotenDO;
            return new Point3d(knoten.XKoordinate ?? 0, knoten.YKoordinate ?? 0, knoten.Scheitelhoehe ?? 0);
        }

        if (Data is RegenschreiberDO)
        {
            RegenschreiberDO knoten = Data as RegenschreiberDO;
            return new Point3d(knoten.XKoordinate ?? 0, knoten.YKoordinate ?? 0, 0);
        }

        if (Data is EinzeleinleiterDO)
        {
            EinzeleinleiterDO knoten = Data as EinzeleinleiterDO;

            // A discharger without coordinates gets them from GetKoords, and they are stored back
            // into the data object, so the next call reads them directly.
            if (knoten.XKoordinate == null || knoten.YKoordinate == null)
            {
                var point = knoten.GetKoords();
                knoten.XKoordinate = point.X;
                knoten.YKoordinate = point.Y;

                return new Point3d(knoten.XKoordinate.Value, knoten.YKoordinate.Value, 0);
            }
            return new Point3d(knoten.XKoordinate.Value, knoten.YKoordinate.Value, 0);
        }

        if (Data is AussengebietDO)
        {
            AussengebietDO aussengebiet = Data as AussengebietDO;
            if (aussengebiet.SchachtRef != null)
            {
                return new Point3d(aussengebiet.SchachtRef.XKoordinate ?? 0, aussengebiet.SchachtRef.YKoordinate ?? 0, 0);
            }
        }

        if (Data is IsyStammKnotenTypeDO)
        {
            IsyStammKnotenTypeDO knoten = Data as IsyStammKnotenTypeDO;
            return new Point3d(knoten.Rechts ?? 0, knoten.Hoch ?? 0, 0);
        }

        return new(0, 0, 0);
    }

    /// <summary>
    /// The point's symbol (circle, block marking, outline) takes the custom colour as its main object.
    /// </summary>
    private void SetColor(Entity writableEntity)
    {
        SetColor(writableEntity, EGipsColoringPart.Hauptobjekt);
    }

    /// <summary>
    /// Opens its own transaction, builds a leader from the point position to the anchor text's
    /// underline, and places it on the text's layer. It stores the leader in slot 0 and rewrites
    /// the main entity's xData so the slot list includes it. Nothing is committed when the text or
    /// main entity cannot be opened or no leader could be built.
    /// </summary>
    private void CreateZeiger(ObjectId idZeigerText)
    {
        using Transaction tr = db.TransactionManager.StartTransaction();

        var readableText = tr.GetObject(idZeigerText, OpenMode.ForRead) as DBText;
        var mainEntity = tr.GetObject(MainObjectId, OpenMode.ForRead) as Entity;

        if ((readableText != null) && (mainEntity != null))
        {
            // Create new zeiger, if possible
            Polyline zeiger = CreateZeiger(tr, readableText, new Point2d(Position[0], Position[1]));
            if (zeiger != null)
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var btr = (cad.BlockTableRecord)tr.GetObject(bt[cad.BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                btr.AppendEntity(zeiger);
                zeiger.Linetype = "ByLayer";
                LayerManager.SetLayer(zeiger, readableText.Layer);

                zeiger.ColorIndex = 256;
                SetColor(zeiger, EGipsColoringPart.Zeiger);

                // The shaft and treatment enums both give slot 0, as does the literal used for all
                // other types.
                if (Data is SchachtDO)
                {
                    xData.SetZusatz((byte)eSchachtZusaetze.Zeiger, zeiger);
                }
                else if (Data is RegenwasserbehandlungDO)
                {
                    xData.SetZusatz((byte)eRWBZusaetze.Zeiger, zeiger);
                }
                else
                {
                    xData.SetZusatz(0, zeiger);
                }

                tr.AddNewlyCreatedDBObject(zeiger, true);
                mainEntity.UpgradeOpen();
                xData.SetXD(mainEntity);
                tr.Commit();

                zeiger?.Dispose();
            }
        }
    }

    /// <summary>
    /// Draws a line from the treatment object's coordinates to the display midpoint of its
    /// referenced pipe. Nothing is drawn without a pipe reference or without both coordinates.
    /// </summary>
    private void CreateConnectionRWB(cad.BlockTableRecord btr, Transaction tr)
    {
        var rwb = Data as RegenwasserbehandlungDO;
        if (rwb?.HaltungRef is null)
        { return; }

        if (!(rwb.XKoordinate.HasValue && rwb.YKoordinate.HasValue))
        { return; }

        var ptFrom = new Point3d(rwb.XKoordinate.Value, rwb.YKoordinate.Value, 0);
        Point2d ptStart = rwb.HaltungRef.GetDarstellungsMittelpunkt();
        var ptTo = new Point3d(ptStart.X, ptStart.Y, 0);

        try
        {
            var line = new Line(ptFrom, ptTo);

            // Layer setzen...
            string layerName = Konfiguration.Layer + GipsLayer.Postfix_CONN;
            // When assigning the layer fails, the layer is created and assigned again. Any error
            // in this method is only logged and does not abort the outer transaction.
            try
            {
                line.Layer = layerName;
            }
            catch (System.Exception)
            {
                LayerManager.CreateLayerIfNotExists(tr, layerName);
                line.Layer = layerName;
            }

            btr.AppendEntity(line);
            tr.AddNewlyCreatedDBObject(line, true);
            xData.SetZusatz((short)eRWBZusaetze.Connection, line);
            line?.Dispose();
        }
        catch (System.Exception ex)
        {
            Log.Message($"{nameof(CreateConnectionRWB)}: {ex.Message}");
        }
    }

    /// <summary>
    /// The leader is a three-vertex polyline from the reference point to the near end of the text
    /// underline and on along it. It is null when the text's base points cannot be measured.
    /// </summary>
    private Polyline CreateZeiger(Transaction tr, DBText readableText, Point2d ptRef)
    {
        if (!GetTextBasePoints(tr, readableText, ptRef, out Point2d ptStart, out Point2d ptEnd))
        {
            return null;
        }

        var zeiger = new Polyline();
        zeiger.AddVertexAt(0, ptRef, 0, 0, 0);
        zeiger.AddVertexAt(1, ptStart, 0, 0, 0);
        zeiger.AddVertexAt(2, ptEnd, 0, 0, 0);

        return zeiger;
    }

    /// <summary>
    /// The base version draws no polygon. Create handles the null result by skipping outline
    /// styling and slot registration.
    /// </summary>
    protected virtual Entity CreatePolygon(Transaction tr, ADB.BlockTableRecord btr)
    {
        return null;
    }

    /// <summary>
    /// Measures the text width from its text style's extents box, rotated by the text rotation. The
    /// line is extended by half the text height at both ends, lengthened to at least 4 times the
    /// height, and moved below the text. The ends are ordered so ptStart is nearer ptRef. For
    /// example, height 1, width 2 at (10,5) gives (9.5,5)–(12.5,5); that is 3 long, so the end
    /// moves to (13.5,5), and both shift down 1/3.
    /// </summary>
    private bool GetTextBasePoints(Transaction tr, DBText readableText, Point2d ptRef,
        out Point2d ptStart, out Point2d ptEnd)
    {
        bool ptTextWasSet = false;
        double height = readableText.Height;
        string textString = readableText.TextString;
        double xScale = readableText.WidthFactor;
        double min_zeiger_laenge = height * 4;
        TextStyle ts = null;
        Extents2d? ext2D = null;

        // Collect data from base model.
        TextStyleTableRecord txtStyleTblRec =
            tr.GetObject(readableText.TextStyleId, OpenMode.ForRead) as TextStyleTableRecord;
        // Without a readable style record no extents exist, so the method returns false and no
        // leader is drawn.
        if (txtStyleTblRec != null)
        {
            ts = new TextStyle();
            ts.Font = txtStyleTblRec.Font;
            ts.XScale = xScale;
            ts.TextSize = height;
            ext2D = ts.ExtentsBox(textString, true, true, null);
        }

        if (ext2D.HasValue)
        {
            // In das WCS transformieren und Text-Z auf 0 setzen...
            var pos = readableText.Position;
            Vector2d txtLength = new Vector2d(ext2D.Value.MaxPoint.X, 0.0);
            txtLength = txtLength.RotateBy(readableText.Rotation);
            ptStart = new Point2d(pos.X, pos.Y);
            ptEnd = new Point2d(pos.X + txtLength.X, pos.Y + txtLength.Y);

            //laenge des Textes...
            Vector2d perp = txtLength.GetNormal();
            ptStart = ptStart - (perp * (height / 2.0));
            ptEnd = ptEnd + (perp * (height / 2.0));

            txtLength = ptEnd - ptStart;
            if (txtLength.Length < min_zeiger_laenge)
            {
                ptEnd = ptStart + (txtLength.GetNormal() * min_zeiger_laenge);
            }

            //Linie unter den Text verschieben...
            perp = -txtLength.GetPerpendicularVector().GetNormal() * (height / 3.0);
            ptStart = ptStart + perp;
            ptEnd = ptEnd + perp;

            //wenn der End-Punkt am Immobil ist, muss Start und End vertauscht werden...
            //aktuell strebt der zeiger vom Immobil im 90° vom Text weg...
            //wenn der StartPunkt zu weit weg ist, einfach vertauschen... 
            Vector2d lv1 = ptRef - ptStart;
            Vector2d lv2 = ptRef - ptEnd;
            // Swapping the ends makes the leader's middle vertex the underline end closest to the
            // reference point, so the leader does not cross the text.
            if (lv2.LengthSqrd < lv1.LengthSqrd)
            {
                Point2d h = ptStart;
                ptStart = ptEnd; ptEnd = h;
            }

            ptTextWasSet = true;
        }
        else
        {
            ptStart = default;
            ptEnd = default;
        }
        return ptTextWasSet;
    }

    /// <summary>
    /// Decides whether an entity takes part in colouring. GipsNo 18 and 19 always do. The main
    /// entity uses the geometry part, and texts use the part stored in their xData. For GipsNo 1 to
    /// 3, other entities in slot 0 use the first label part. A determined part is looked up in the
    /// visibility table; otherwise the default Standard flag applies, and without coloring data the
    /// result is true.
    /// </summary>
    protected override bool IsColoringPart(Entity readableEntity, int zusatzNr)
    {
        bool anzeigen = true;
        byte? coloringPartNr = null;

        if (GipsNo == 18 ||
            GipsNo == 19)
        {
            return true;
        }

        if (readableEntity == MainEntity)
        {
            coloringPartNr = (byte)EGipsColoringPart.Geometrie;
        }
        else if (readableEntity is DBText)
        {
            TextZusatz txtxd = new TextZusatz(0, 0, 0, false, false);

            if (xData.ReadTextXD(readableEntity, out txtxd))
            {
                coloringPartNr = txtxd.ColoringPart;
            }
        }
        else if (GipsNo == 1 || GipsNo == 2 || GipsNo == 3)
        {
            //immer Rohre....
            if (zusatzNr == 0)
            {
                coloringPartNr = (byte)EGipsColoringPart.Beschriftung1;
            }
        }

        if (coloringPartNr != null)
        {
            if (coloringPartsDo != null && coloringPartsDo.ColoringPartsObjekte != null)
            {
                anzeigen = coloringPartsDo.ColoringPartsObjekte.PartsObjekt[GipsNo].Parts[(byte)coloringPartNr];
            }
        }
        else
        {
            if (coloringPartsDo != null)
            {
                anzeigen = coloringPartsDo.Standard;
            }
        }

        return anzeigen;
    }
}
