/*
 * Colours pipes and manholes by their hydraulic condition class, read from the active long-term
 * simulation result database, and labels each one in the drawing. GoForm and GoInfo first check
 * that such a result database is active and then open a dialog. Go groups the database results by
 * class into a dictionary, optionally clears the annotation layer, and hands the dictionary to
 * Draw. Draw sends edges to the rectangle path and nodes to the circle path, and both place an
 * MText through DrawMText. The static text settings are shared across runs, so Go must refresh
 * them before any drawing happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using System.Windows.Forms;
using Evdania.IO.Logger;
using Evdania.Acad_NET10;
using Evdania.Gips.Properties;
using Evdania.Viewer.ManagerInterface;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    public class CmdHydrZustKlassifizierung
    {
        /// <summary>
        /// These statics persist between runs and are only refreshed by
        /// InitTextStyleFromConfigrationDO and the dialog's text style at the start of Go.
        /// </summary>
        static Double textHeight = 1;
        static Double textWidth = 1;

        static ObjectId textStyleId = ObjectId.Null;

        /// <summary>
        /// Outcome of CheckResultDatabase; GoForm and GoInfo map each value to a message box or to
        /// opening their dialog.
        /// </summary>
        enum DbCheckResult
        {
            Ok,
            NotAResultDatabase,
            NoResultDatabasesLoaded
        }

        /// <summary>
        /// Prüft, ob der Anwender in ensprechender Datenbank ist.
        /// Eine weitere Prützung ist nicht notwendig, da die Schaltfläche nur dann aktiv ist, wenn eine
        /// entsprechende Datenbank anliegt!
        /// </summary>
        private static DbCheckResult CheckResultDatabase(GipsProject projekt)
        {
            IViewerManagerEx managerEx = projekt.viewerManager;
            // The empty-list check runs first so that an empty list is reported as "nothing
            // loaded" rather than as "wrong database".
            if (managerEx.ResultDatabaseList.Count == 0)
            { // Keine Ergebnisdatenbank geladen => Menüaufgabe kann nicht ausgeführt werden!
                return DbCheckResult.NoResultDatabasesLoaded;
            }
            // Finds the loaded result database whose file name equals the viewer's active
            // database; if no entry matches, the result is null and is treated like a database
            // without long-term results.
            var activeResultDatabase = managerEx.ResultDatabaseList
                .FirstOrDefault(rdb => rdb.Dateiname == managerEx.ActiveDatabase);
            // The active result type must contain "LZ"; any other type, such as one from a
            // different simulation mode, returns NotAResultDatabase.
            if ((activeResultDatabase == null) || (!activeResultDatabase.ActiveResultType.Contains("LZ")))
            {
                // Die aktive Datenbank enthält keine Ergebnisse im lz-Simulationsmodus => Menüaufgabe kann nicht ausgeführt werden!
                return DbCheckResult.NotAResultDatabase;
            }
            return DbCheckResult.Ok;
        }

        /// <summary>
        /// Show opens the dialog without blocking, so this method returns as soon as the form is
        /// visible.
        /// </summary>
        public static void GoForm(GipsProject projekt)
        {
            DbCheckResult result = CheckResultDatabase(projekt);
            switch (result)
            {
                case DbCheckResult.NotAResultDatabase:
                    MessageBox.Show(Resources.DatenbankIstKeinLZErgebnis);
                    return;
                case DbCheckResult.NoResultDatabasesLoaded:
                    MessageBox.Show(Resources.KeineLZErgebnisdatenbankVorhanden);
                    return;
                case DbCheckResult.Ok:
                    new FrmHydrlZustandsKlsf(projekt).Show();
                    return;
                default: return;
            }
        }

        /// <summary>
        /// Appends the object to the list for its class and creates that list on the first use of a
        /// class id, so repeated ids gather their objects in one list.
        /// </summary>
        private static void AddToDictionary(int classId, EvdaniaObjektDO objekt,
            ref Dictionary<int, List<EvdaniaObjektDO>> dictionary) {
            if(dictionary.ContainsKey(classId)) {
                dictionary[classId].Add(objekt);
            } else {
                dictionary.Add(classId, new List<EvdaniaObjektDO> { objekt });
            }
        }

        /// <summary>
        /// Only label configurations on the layer "GIPS_SCHACHT_NAME" are used; if several match,
        /// the last one read wins, and if none match, the values from the previous run stay in
        /// effect.
        /// </summary>
        private static void InitTextStyleFromConfigrationDO(GipsProject projekt)
        {
            foreach (GipsLabelConfigurationDO labelConfig in ((EvdaniaSystem)projekt.Daten).GetLinkedList<GipsLabelConfigurationDO>().Where(p => p.Layer.Equals("GIPS_SCHACHT_NAME")))
            {
                textHeight = labelConfig.TPHeight;
                textWidth = labelConfig.TPWidthFactor;
                // The configuration stores a style name, which is resolved here into the drawing's
                // text style id.
                textStyleId = projekt.Netz.GetTextStyleId(labelConfig.TPTextStyle);
            }
        }

        /// <summary>
        /// Runs the same database check as GoForm but opens the information dialog instead.
        /// </summary>
        public static void GoInfo(GipsProject projekt)
        {
            DbCheckResult result = CheckResultDatabase(projekt);
            switch (result)
            {
                case DbCheckResult.NotAResultDatabase:
                    MessageBox.Show(Resources.DatenbankIstKeinLZErgebnis);
                    return;
                case DbCheckResult.NoResultDatabasesLoaded:
                    MessageBox.Show(Resources.KeineLZErgebnisdatenbankVorhanden);
                    return;
                case DbCheckResult.Ok:
                    new FrmHydrInfo(projekt).Show();
                    return;
                default: return;
            }
        }

        /// <summary>
        /// Darstellung der Zustandsklassen mit Hilfe der Hydr. Zust.-Klassifzierung
        /// </summary>
        public static void Go(GipsProject projekt, HydrZVerfahren verfahren)
        {

            // Order matters: the configuration is applied first, then a text style chosen in the
            // dialog, if set, replaces only the style id, while height and width keep the
            // configured values.
            InitTextStyleFromConfigrationDO(projekt);
            if (HydrZustandsKlassifizierungProperties.TextStyleName != null)
                textStyleId = projekt.Netz.GetTextStyleId(HydrZustandsKlassifizierungProperties.TextStyleName);
            HydrDatenbindung bindung = new HydrDatenbindung(verfahren, projekt.viewerManager);
            Dictionary<int, List<EvdaniaObjektDO>> elements = new Dictionary<int, List<EvdaniaObjektDO>>();
            // Each result carries an object name and a class number, and IsHaltung decides whether
            // the name is looked up as a pipe or as a manhole.
            foreach (GenericResult result in bindung.FetchAllFromDb().Results)
            {
                // The class number becomes the dictionary key, and all objects that share a class
                // end up in one list.
                int classId = result.Zustandsklasse;
                if (result.IsHaltung)
                {
                    var haltung = (EvdaniaObjektDO)((EvdaniaSystem)projekt.Daten).GetByName<RohrDO>(result.ObjectName);
                    if (elements.ContainsKey(classId))
                    {
                        elements[classId].Add(haltung);
                    }
                    else
                    {
                        elements.Add(classId, new List<EvdaniaObjektDO> { haltung });
                    }
                }
                else
                {
                    var knoten = (EvdaniaObjektDO)((EvdaniaSystem)projekt.Daten).GetByName<SchachtDO>(result.ObjectName);
                    if (elements.ContainsKey(classId))
                    {
                        elements[classId].Add(knoten);
                    }
                    else
                    {
                        elements.Add(classId, new List<EvdaniaObjektDO> { knoten });
                    }
                }
            }

            //Layer löschen, falls er existiert:
            var entitiesOnLayer = LayerManager.GetAllEntitiesFromLayer(
                HydrZustandsKlassifizierungProperties.LayerName);
            // Entities left on the annotation layer from an earlier run trigger a question: Yes
            // deletes them and resets the network colours, No keeps them and draws on top, and
            // Cancel stops before anything is drawn.
            if (entitiesOnLayer.Count > 0)
            {
                DialogResult r = MessageBox.Show(Resources.HydrDatenbindung_FrageZeichnungsobjekteLoeschen,
                    Resources.HydrDatenbindung_LayerEnthaeltObjekte, MessageBoxButtons.YesNoCancel);
                switch (r)
                {
                    case DialogResult.Yes:
                        // The document is locked because the layer is changed from outside a
                        // command context.
                        using (projekt.Netz.GetDocument().LockDocument())
                        {
                            LayerManager.DeleteAllEntitiesOnLayer(
                                HydrZustandsKlassifizierungProperties.LayerName);
                        }
                        GipsManager.Manager.ResetColor();
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            Draw(projekt, elements);
        }

        public static void Draw(GipsProject projekt, Dictionary<int, List<EvdaniaObjektDO>> dictionary)
        {
            // Classes are drawn one after another in the dictionary's enumeration order, with all
            // objects of a class handled together.
            foreach (int classId in dictionary.Keys)
            {
                DrawForZustandsklasse(projekt, classId, dictionary[classId]);
            }
        }

        /// <summary>
        /// Splits the mixed list by runtime type: edges get rectangles, nodes get circles, and
        /// objects of any other type are passed to neither method.
        /// </summary>
        public static void DrawForZustandsklasse(GipsProject projekt, int zustandsklasse, List<EvdaniaObjektDO> elements)
        {
            //knoten und haltungen einfärben
            DrawKanten(projekt, zustandsklasse, elements.Where(e => e is KanteDO).Cast<KanteDO>().ToList());
            DrawKnoten(projekt, zustandsklasse, elements.Where(e => e is KnotenDO).Cast<KnotenDO>().ToList());
        }

        public static void DrawKanten(GipsProject projekt, int zustandsKlasse, List<KanteDO> kanten)
        {
            // All edges of the class receive one ACI colour, looked up by class number, before
            // their labels are drawn, and the label frame uses the same index.
            projekt.Netz.SetKantenColor(kanten, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci,
                HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]).ColorValue);
            Boolean errorHappened = false;
            // A failure on one edge is logged with its name and the loop goes on, so the remaining
            // edges are still labelled and the user sees one summary message at the end.
            foreach (KanteDO kante in kanten)
            {
                try
                {
                    DrawRectangleWithInnerText(projekt, kante, zustandsKlasse.ToString(), HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]);
                }
                catch(Exception ex)
                {
                    Log.Message(string.Format(Resources.CmdHydrZustKlassifizierungProblemBeiKanten, kante.Name));
                    Log.Message(ex);
                    errorHappened = true;
                }
            }
            if(errorHappened) {
                MessageBox.Show(Resources.CmdHydrZustKlassifizierungProblemberichtPruefen);
            }
        }

        public static void DrawKnoten(GipsProject projekt, int zustandsKlasse, List<KnotenDO> knoten)
        {
            projekt.Netz.SetKnotenColor(knoten, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci,
                HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]).ColorValue);
            Boolean errorHappened = false;
            // Same pattern as DrawKanten: colour all nodes first, then draw the circle labels,
            // logging failures per node and showing a single message afterwards.
            foreach (KnotenDO knoten1 in knoten)
            {
                try
                {
                    DrawCircleWithInnerText(projekt, knoten1, zustandsKlasse.ToString(), HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]);
                }
                catch (Exception ex)
                {
                    Log.Message(string.Format(Resources.CmdHydrZustKlassifizierungProblemBeiKnoten, knoten1.Name));
                    Log.Message(ex);
                    errorHappened = true;
                }
            }
            if (errorHappened)
            {
                MessageBox.Show(Resources.CmdHydrZustKlassifizierungProblemberichtPruefen);
            }
        }

        /// <summary>
        /// Creates one MText on the annotation layer at the given point, using the shared static
        /// text height and style, and returns its extents so the caller can size a frame around it.
        /// </summary>
        private static Extents3d DrawMText(GipsProject _projekt, Point2d location, String text, int colorIndex)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acDb = acDoc.Database;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager acTransMan = acDb.TransactionManager;

            MText newText = null;
            Extents3d extents = new Extents3d();
            using (acDoc.LockDocument())
            {
                using (Transaction txn = acTransMan.StartTransaction())
                {
                    // Ensures the layer exists before the text is assigned to it, inside the same
                    // lock and transaction.
                    CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);
                    newText = new MText();
                    newText.TextHeight = textHeight;
                    newText.TextStyleId = textStyleId;
                    newText.Contents = text;
                    newText.Location = new Point3d(location.X, location.Y, 0);
                    newText.ColorIndex = colorIndex;
                    newText.Layer = HydrZustandsKlassifizierungProperties.LayerName;
                    // The text goes into whichever space is current, model or paper, and is opened
                    // for write so it can be appended.
                    var btr = (BlockTableRecord)txn.GetObject(acDb.CurrentSpaceId, OpenMode.ForWrite);
                    btr.AppendEntity(newText);
                    txn.AddNewlyCreatedDBObject(newText, true);
                    extents = newText.GeometricExtents;
                    txn.Commit();
                    newText.Dispose();
                }
            }

            // GeometricExtents is read before commit and dispose, and the callers size the frame
            // or circle around it.
            return extents;
        }

        /// <summary>
        /// The label anchor sits one third of the way from the lower manhole toward the upper one;
        /// for example, (0,0) and (9,3) give (3,1).
        /// </summary>
        private static Point2d GetAnnotationDrawingLocationForKanteDO(KanteDO kante)
        {
            //Über Schachtmitte zeichnen:
            try {
                var p1 = new Point2d((double)kante.SchachtUntenRef.XKoordinate, (double)kante.SchachtUntenRef.YKoordinate);
                var p2 = new Point2d((double)kante.SchachtObenRef.XKoordinate, (double)kante.SchachtObenRef.YKoordinate);
                var mVec = p1.GetVectorTo(p2).DivideBy(3);
                return p1.TransformBy(Matrix2d.Displacement(mVec));
            }
            catch(System.Exception) {
                Log.Message(kante.Name + " " + Resources.CmdHydrZustKlassifizierung_FehlerBeimZeichnenKanteUeberpruefen);
                return new Point2d(Double.NaN, Double.NaN);
            }
        }

        /// <summary>
        /// The node label is moved down and left by one drawing unit from the node's coordinates.
        /// </summary>
        private static Point2d GetAnnotationDrawingLocationForKnotenDO(KnotenDO knoten)
        {
            //Über Knotenfläche, wird hier nur verschoben
            return new Point2d((double)knoten.XKoordinate - 1, (double)knoten.YKoordinate - 1);
        }

        /// <summary>
        /// Returns a box with the same centre whose width and height are multiplied by the first
        /// ratio; for example, (0,0)-(4,2) with ratio 1.5 gives (-1,-0.5)-(5,2.5).
        /// </summary>
        public static Extents2d Expand(Extents3d extents, double xRatio, double yRatio)
        {
            double width = extents.MaxPoint.X - extents.MinPoint.X;
            double height = extents.MaxPoint.Y - extents.MinPoint.Y;
            double centerX = (extents.MaxPoint.X + extents.MinPoint.X) / 2;
            double centerY = (extents.MaxPoint.Y + extents.MinPoint.Y) / 2;
          
            return new Extents2d(
                centerX - (width * xRatio) / 2,
                centerY - (height * xRatio) / 2,
                centerX + (width * xRatio) / 2,
                centerY + (height * xRatio) / 2
                );
        }

        /// <summary>
        /// Compares the input point's distance to the corners of the box, starting from the minimum
        /// corner, and returns the corner it selects.
        /// </summary>
        private static Point2d GetFarhestPoint(Extents2d extents, Point2d inputPoint)
        {
            Point2d p00 = extents.MinPoint;
            Point2d p10 = new Point2d(extents.MaxPoint.X, p00.Y);
            Point2d p11 = extents.MaxPoint;
            Point2d p01 = new Point2d(p00.X, p11.Y);
            Point2d farhestPoint = p00;
            double distance = inputPoint.GetDistanceTo(p00);
            if(inputPoint.GetDistanceTo(p10) > distance) {
                farhestPoint = p10;
            }
            if(inputPoint.GetDistanceTo(p11) > distance) {
                farhestPoint = p01;
            }
            if(inputPoint.GetDistanceTo(p01) > distance) {
                farhestPoint = p01;
            }

            return farhestPoint;
        }

        /// <summary>
        /// Draws the class number for an edge, offset sideways from the pipe, and encloses it in a
        /// closed rectangular polyline built from the enlarged text extents.
        /// </summary>
        private static void DrawRectangleWithInnerText(GipsProject _projekt, KanteDO forKante, String text, int colorIndex)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acDb = acDoc.Database;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager acTransMan = acDb.TransactionManager;
            using (acDoc.LockDocument())
            {
                CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);
            }

            Point2d loc = GetAnnotationDrawingLocationForKanteDO(forKante);
            // Double.Equals treats NaN as equal to NaN, so this check catches the failure value
            // from GetAnnotationDrawingLocationForKanteDO and leaves the edge without a label.
            if (loc.X.Equals(Double.NaN) || loc.Y.Equals(Double.NaN)) { return;  }
            //verschieben
            
            Vector2d verschiebungsVektor = new Point2d((double)forKante.SchachtUntenRef.XKoordinate, (double)forKante.SchachtUntenRef.YKoordinate).GetVectorTo(loc).GetPerpendicularVector();
            // The perpendicular of the direction along the pipe is normalised to unit length and
            // then scaled to twice the text height times the resize factor; with height 1 and
            // factor 1.5, the label moves 3 units off the pipe.
            verschiebungsVektor = verschiebungsVektor.DivideBy(verschiebungsVektor.Length);
            verschiebungsVektor = verschiebungsVektor.MultiplyBy(textHeight * HydrZustandsKlassifizierungProperties.AnnotationResizeFactor * 2);
            loc = loc.TransformBy(Matrix2d.Displacement(verschiebungsVektor));
            // The text is committed first, because its real extents are only known after creation,
            // and the frame is then built in a second transaction.
            Extents2d extents = Expand(DrawMText(_projekt, loc, text, colorIndex), HydrZustandsKlassifizierungProperties.AnnotationResizeFactor, HydrZustandsKlassifizierungProperties.AnnotationResizeFactor);
            using (acDoc.LockDocument())
            {
                using (Transaction txn = acTransMan.StartTransaction())
                {
                    Polyline polyline = new Polyline();
                    polyline.ColorIndex = colorIndex;
                    polyline.Layer = HydrZustandsKlassifizierungProperties.LayerName;
                    // The four vertices run counterclockwise from the minimum corner with zero
                    // bulge and width, so Closed gives a plain rectangle.
                    polyline.AddVertexAt(0, new Point2d(extents.MinPoint.X, extents.MinPoint.Y), 0, 0, 0);
                    polyline.AddVertexAt(1, new Point2d(extents.MaxPoint.X, extents.MinPoint.Y), 0, 0, 0);
                    polyline.AddVertexAt(2, new Point2d(extents.MaxPoint.X, extents.MaxPoint.Y), 0, 0, 0);
                    polyline.AddVertexAt(3, new Point2d(extents.MinPoint.X, extents.MaxPoint.Y), 0, 0, 0);
                    polyline.Closed = true;
                    var btr = (BlockTableRecord)txn.GetObject(acDb.CurrentSpaceId, OpenMode.ForWrite);
                    btr.AppendEntity(polyline);
                    txn.AddNewlyCreatedDBObject(polyline, true);
                    txn.Commit();
                    polyline.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the class number near the node and surrounds it with a circle centred on the
        /// text's bounding box.
        /// </summary>
        private static void DrawCircleWithInnerText(GipsProject _projekt, KnotenDO forKnoten, String text, int colorIndex)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database acDb = acDoc.Database;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager acTransMan = acDb.TransactionManager;
            using (acDoc.LockDocument())
            {
                CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);
            }
            Extents3d extents = DrawMText(_projekt, GetAnnotationDrawingLocationForKnotenDO(forKnoten), text, colorIndex);
            using (acDoc.LockDocument())
            {
                using (Transaction txn = acTransMan.StartTransaction())
                {
                    //for circle drawing
                    Extents3d circleExtents = extents;
                    double width = Math.Abs(circleExtents.MaxPoint.X - circleExtents.MinPoint.X);
                    double height = Math.Abs(circleExtents.MaxPoint.Y - circleExtents.MinPoint.Y);
                    Point2d circMiddle = new Point2d(circleExtents.MinPoint.X + (width / 2), circleExtents.MinPoint.Y + (height / 2));

                    // The radius is half the larger side of the text box times the resize factor;
                    // a 2 by 1 text box with factor 1.5 gives radius 1.5.
                    Circle ci = new Circle(new Point3d(circMiddle.X, circMiddle.Y, 0), Vector3d.ZAxis, Math.Max(width / 2, height / 2) * HydrZustandsKlassifizierungProperties.AnnotationResizeFactor);
                    ci.ColorIndex = colorIndex;
                    ci.Layer = HydrZustandsKlassifizierungProperties.LayerName;
                    var btr = (BlockTableRecord)txn.GetObject(acDb.CurrentSpaceId, OpenMode.ForWrite);
                    btr.AppendEntity(ci);
                    txn.AddNewlyCreatedDBObject(ci, true);
                    txn.Commit();
                    ci.Dispose();
                }
            }
        }

        /// <summary>
        /// Keeps two things in step: the layer object in the project data, which is created with a
        /// display text if missing, and the actual layer in the drawing, which is created from that
        /// object if the drawing lacks it.
        /// </summary>
        private static void CreateGipsLayerIfNotExists(String layerName, GipsProject _projekt)
        {
            var gipsLayer = ((EvdaniaSystem)_projekt.Daten).GetByName<GipsLayerDO>(layerName);
            if (gipsLayer == null)
            {
                gipsLayer = new GipsLayerDO((EvdaniaSystem)_projekt.Daten, layerName, 7, false, null, 0, true)
                {
                    DisplayText = Resources.HydraulischeZustandsklassifizierung_LayerDisplayText,
                    Objekttyp = default(global::Gips.Interface.Gips7Classes)
                };
                ((EvdaniaSystem)_projekt.Daten).AddNew(gipsLayer);
            }
            if (!LayerManager.DoesLayerExistInDrawing(layerName))
            {
                _projekt.Netz.CreateLayer(gipsLayer);
            }
            // Validate runs on every call, whether the layer object was just created or already
            // existed.
            gipsLayer.Validate();
        }
    }
}
