/*
 * Colours pipes and manholes by the hydraulic condition class that an "LZ" result database assigns
 * to them, and labels each one with its class number in the drawing. The public entry points first
 * check that the active result database is usable, then either open a form or run the
 * classification. Go reads the text settings into the static fields, collects the result objects
 * by class and asks whether to clear the target layer before drawing. Draw and its helpers
 * recolour the objects and add framed MText labels on the classification layer, with each entity
 * written in its own locked transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Teigha.DatabaseServices;
using Teigha.Geometry;

using Bricscad.ApplicationServices;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using Evdania.Gips.UI;
using Evdania.IO.Logger;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    public class CmdHydrZustKlassifizierung
    {
        private enum DbCheckResult
        {
            Ok,
            NotAResultDatabase,
            NoResultDatabasesLoaded
        }

        /// <summary>
        /// Looks up the active database by file name among the loaded result databases. A database
        /// counts as usable only when it is found and its active result type contains "LZ"; an
        /// empty list is reported separately so the caller can show a different message.
        /// </summary>
        private static DbCheckResult CheckResultDatabase(GipsProject projekt)
        {
            IResultDatabase db;
            if (projekt.viewerManager.ResultDatabaseList.Count == 0)
            {
                return DbCheckResult.NoResultDatabasesLoaded;
            }

            db = projekt.viewerManager.ResultDatabaseList.FirstOrDefault(rdb => rdb.Dateiname == projekt.viewerManager.ActiveDatabase);
            if (db is null || !db.ActiveResultType.Contains("LZ"))
            {
                return DbCheckResult.NotAResultDatabase;                
            }

            return DbCheckResult.Ok;
        }

        /// <summary>
        /// Opens the classification form only after the database check passes; otherwise it shows
        /// the matching message and returns.
        /// </summary>
        public static void GoForm(GipsProject projekt)
        {
            switch (CheckResultDatabase(projekt))
            {
                case DbCheckResult.Ok:
                    new FrmHydrlZustandsKlsf(projekt).Show();
                    break;
                case DbCheckResult.NotAResultDatabase:
                    MessageBox.Show(Evdania.Gips.Properties.Resources.DatenbankIstKeinLZErgebnis);
                    break;
                case DbCheckResult.NoResultDatabasesLoaded:
                    MessageBox.Show(Evdania.Gips.Properties.Resources.KeineLZErgebnisdatenbankVorhanden);
                    break;
            }
        }

        private static void AddToDictionary(int classId, EvdaniaObjektDO objekt, ref Dictionary<int, List<EvdaniaObjektDO>> dictionary)
        {
            if (dictionary.ContainsKey(classId))
            {
                dictionary[classId].Add(objekt);
            }
            else
            {
                dictionary.Add(classId, new List<EvdaniaObjektDO>() { objekt });
            }
        }

        /// <summary>
        /// Picks the label settings configured for the "GIPS_SCHACHT_NAME" layer. If several
        /// entries match, the last one wins. If none match, the static fields keep the values they
        /// already hold.
        /// </summary>
        private static void InitTextStyleFromConfigrationDO(GipsProject projekt)
        {
            var labelConfig = projekt.Daten.GetLinkedList<GipsLabelConfigurationDO>().Where(p => p.Layer.Equals("GIPS_SCHACHT_NAME"));
            foreach (var item in labelConfig)
            {
                textHeight = item.TPHeight;
                textWidth = item.TPWidthFactor;
                textStyleId = projekt.Netz.GetTextStyleId(item.TPTextStyle);
            }
        }

        /// <summary>
        /// The static text settings are shared by every drawing call in this class. They start at
        /// 1.0 and ObjectId.Null and are set only by InitTextStyleFromConfigrationDO and Go. A
        /// direct call to Draw therefore uses whatever values a previous run left behind.
        /// </summary>
        private static double textHeight = 1.0d;
        private static double textWidth = 1.0d;
        private static ObjectId textStyleId = ObjectId.Null;

        /// <summary>
        /// Runs the same database check as GoForm but opens the info form instead.
        /// </summary>
        public static void GoInfo(GipsProject projekt)
        {
            switch (CheckResultDatabase(projekt))
            {
                case DbCheckResult.Ok:
                    new FrmHydrInfo(projekt).Show();
                    break;
                case DbCheckResult.NotAResultDatabase:
                    MessageBox.Show(Evdania.Gips.Properties.Resources.DatenbankIstKeinLZErgebnis);
                    break;
                case DbCheckResult.NoResultDatabasesLoaded:
                    MessageBox.Show(Evdania.Gips.Properties.Resources.KeineLZErgebnisdatenbankVorhanden);
                    break;
            }
        }

        /// <summary>
        /// The order of steps matters: the text settings must be loaded before Draw, because
        /// DrawMText and the rectangle offset read them. The objects are collected first and the
        /// layer question comes after, so cancelling that dialog leaves the drawing unchanged.
        /// </summary>
        public static void Go(GipsProject projekt, HydrZVerfahren verfahren)
        {
            InitTextStyleFromConfigrationDO(projekt);
            // A text style name set in the classification properties overrides the style taken
            // from the label configuration. The height still comes from the configuration.
            if (HydrZustandsKlassifizierungProperties.TextStyleName != null)
                textStyleId = projekt.Netz.GetTextStyleId(HydrZustandsKlassifizierungProperties.TextStyleName);
            var db = new HydrDatenbindung(verfahren, projekt.viewerManager);
            var dictionary = new Dictionary<int, List<EvdaniaObjektDO>>();

            // Each result row is filed under its condition class, looked up as a pipe when
            // IsHaltung is set and as a manhole otherwise. If a name is not found, the list gets
            // whatever GetByName returns. Later, the type tests in DrawForZustandsklasse drop any
            // entry that is neither a KanteDO nor a KnotenDO.
            var tmp = db.FetchAllFromDb();
            foreach (var item in tmp.Results)
            {
                var zustandsklasse = item.Zustandsklasse;
                EvdaniaObjektDO targetObject;
                if (item.IsHaltung)
                {
                    targetObject = projekt.Daten.GetByName<RohrDO>(item.ObjectName);
                    if (dictionary.ContainsKey(zustandsklasse))
                    {
                        dictionary[zustandsklasse].Add(targetObject);

                    }
                    else
                    {
                        dictionary.Add(zustandsklasse, new List<EvdaniaObjektDO> { targetObject });
                    }
                }
                else
                {
                    targetObject = projekt.Daten.GetByName<SchachtDO>(item.ObjectName);
                    if (dictionary.ContainsKey(zustandsklasse))
                    {
                        dictionary[zustandsklasse].Add(targetObject);

                    }
                    else
                    {
                        dictionary.Add(zustandsklasse, new List<EvdaniaObjektDO> { targetObject });
                    }
                }
            }

            // The user is asked only when the classification layer already holds entities. Yes
            // clears the layer and resets colours before drawing, No draws on top of the existing
            // entities, and Cancel or any other result returns without drawing.
            if (LayerManager.GetAllEntitiesFromLayer(HydrZustandsKlassifizierungProperties.LayerName).Count > 0)
            {
                var userInput = MessageBox.Show(Evdania.Gips.Properties.Resources.HydrDatenbindung_FrageZeichnungsobjekteLoeschen, Evdania.Gips.Properties.Resources.HydrDatenbindung_LayerEnthaeltObjekte, MessageBoxButtons.YesNoCancel);
                switch (userInput)
                {
                    default: return;
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:
                        // This using has no braces, so the document lock covers only the deletion;
                        // ResetColor runs after the lock is released.
                        using (projekt.Netz.GetDocument().LockDocument())
                        LayerManager.DeleteAllEntitiesOnLayer(HydrZustandsKlassifizierungProperties.LayerName);
                        GipsManager.Manager.ResetColor();
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            Draw(projekt, dictionary);
        }

        /// <summary>
        /// Draws one class at a time, in the dictionary's key order.
        /// </summary>
        public static void Draw(GipsProject projekt, Dictionary<int, List<EvdaniaObjektDO>> dictionary)
        {
            foreach (var zustandsklasse in dictionary.Keys)
            {
                DrawForZustandsklasse(projekt, zustandsklasse, dictionary[zustandsklasse]);
            }
        }

        /// <summary>
        /// Splits a class's mixed list by type. Edges get rectangles and nodes get circles.
        /// </summary>
        public static void DrawForZustandsklasse(GipsProject projekt, int zustandsklasse, List<EvdaniaObjektDO> elements)
        {
            DrawKanten(projekt, zustandsklasse, elements.Where(e => e is KanteDO).Cast<KanteDO>().ToList());
            DrawKnoten(projekt, zustandsklasse, elements.Where(e => e is KnotenDO).Cast<KnotenDO>().ToList());
        }

        /// <summary>
        /// All edges of the class are recoloured in one call before any label is drawn. A failing
        /// label is logged by name and skipped, and a single message box at the end reports that
        /// problems occurred, rather than one box per failure.
        /// </summary>
        public static void DrawKanten(GipsProject projekt, int zustandsKlasse, List<KanteDO> kanten)
        {
            //färbe haltung
            projekt.Netz.SetKantenColor(kanten, Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]).ColorValue);
            var foundIssue = false;
            foreach (var item in kanten)
            {
                try
                {
                    DrawRectangleWithInnerText(projekt, item, zustandsKlasse.ToString(), HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(string.Format(Evdania.Gips.Properties.Resources.CmdHydrZustKlassifizierungProblemBeiKanten, item.Name));
                    Logger.Log.Message(ex);
                    foundIssue = true;
                    continue;
                }
            }
            if (foundIssue)
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.CmdHydrZustKlassifizierungProblemberichtPruefen);
            }
        }

        /// <summary>
        /// Works like DrawKanten for nodes: one colour call for the whole list, then one circled
        /// label per node, and at most one message box however many labels fail.
        /// </summary>
        public static void DrawKnoten(GipsProject projekt, int zustandsKlasse, List<KnotenDO> knoten)
        {
            //färbe schacht
            projekt.Netz.SetKnotenColor(knoten, Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]).ColorValue);
            var foundIssue = false;
            foreach (var item in knoten)
            {
                try
                {
                    DrawCircleWithInnerText(projekt, item, zustandsKlasse.ToString(), HydrZustandsKlassifizierungProperties.FarbeZustandsklasse[zustandsKlasse]);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(string.Format(Evdania.Gips.Properties.Resources.CmdHydrZustKlassifizierungProblemBeiKnoten, item.Name));
                    Logger.Log.Message(ex);
                    foundIssue = true;
                    continue;
                }
            }
            if (foundIssue)
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.CmdHydrZustKlassifizierungProblemberichtPruefen);
            }
        }

        /// <summary>
        /// Draws the text on the classification layer in the current space and returns the text's
        /// geometric extents, which the callers use to size the rectangle or circle. The extents
        /// are read after the entity is added to the database and before the commit. The layer is
        /// made sure to exist inside the same lock, since callers may reach this method without
        /// having created it.
        /// </summary>
        private static Extents3d DrawMText(GipsProject _projekt, Point2d location, string text, int colorIndex)
        {
            Document doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager;

            MText mtx = null;
            Extents3d extents = new Extents3d();

            using (doc.LockDocument())
            {
                using (Transaction tr = tm.StartTransaction())
                {
                    CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);

                    mtx = new MText
                    {
                        TextHeight = textHeight,
                        TextStyleId = textStyleId,
                        Contents = text,
                        Location = new Point3d(location.X, location.Y, 0),
                        ColorIndex = colorIndex,
                        Layer = HydrZustandsKlassifizierungProperties.LayerName

                    };
                    //Add the text to the database
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false)).AppendEntity(mtx);
                    tr.AddNewlyCreatedDBObject(mtx, true);
                    extents = mtx.GeometricExtents;
                    tr.Commit();

                    mtx.Dispose();
                }
            }
            return extents;
        }

        /// <summary>
        /// Places an edge's label one third of the way from the SchachtUntenRef manhole towards the
        /// SchachtObenRef manhole. For example, with those at (0,0) and (9,3) the point is (3,1).
        /// Any exception, such as a missing manhole reference or coordinate, is logged and turned
        /// into a NaN point, which the caller takes as "skip this edge".
        /// </summary>
        private static Point2d GetAnnotationDrawingLocationForKanteDO(KanteDO kante)
        {
            try
            {
                var oberhalb = new Point2d((double)kante.SchachtUntenRef.XKoordinate, (double)kante.SchachtUntenRef.YKoordinate);
                var unterhalb = new Point2d((double)kante.SchachtObenRef.XKoordinate, (double)kante.SchachtObenRef.YKoordinate);

                var vector = oberhalb.GetVectorTo(unterhalb).DivideBy(3d);

                return oberhalb.TransformBy(Matrix2d.Displacement(vector));
            }
            catch (Exception)
            {
                Logger.Log.Message(kante.Name + " " + Evdania.Gips.Properties.Resources.CmdHydrZustKlassifizierung_FehlerBeimZeichnenKanteUeberpruefen);
                return new Point2d(double.NaN, double.NaN);
            }
        }

        /// <summary>
        /// Puts a node's label one unit left of and one unit below the node's own coordinates.
        /// </summary>
        private static Point2d GetAnnotationDrawingLocationForKnotenDO(KnotenDO knoten)
        {
            return new Point2d((double)knoten.XKoordinate - 1d, (double)knoten.YKoordinate - 1d);
        }

        /// <summary>
        /// Scales a text box about its centre and drops Z. For example, the box (0,0)-(2,1) with
        /// both ratios at 1.5 has centre (1,0.5) and becomes (-0.5,-0.25)-(2.5,1.25).
        /// </summary>
        public static Extents2d Expand(Extents3d extents, double xRatio, double yRatio)
        {
            var dX = extents.MaxPoint.X - extents.MinPoint.X;
            var dY = extents.MaxPoint.Y - extents.MinPoint.Y;

            var oldCenterX = (extents.MaxPoint.X + extents.MinPoint.X) / 2.0d;
            var oldCenterY = (extents.MaxPoint.Y + extents.MinPoint.Y) / 2.0d;

            return new Extents2d(oldCenterX - (dX * xRatio / 2.0d), oldCenterY - (dY * xRatio / 2.0d), oldCenterX + (dX * xRatio / 2.0d), oldCenterY + (dY * xRatio / 2.0d));
        }

        private static Point2d GetFarhestPoint(Extents2d extents, Point2d inputPoint)
        {
            var SouthWest = extents.MinPoint;
            var SouthEast = new Point2d(extents.MaxPoint.X, SouthWest.Y);

            var NorthEast = extents.MaxPoint;
            var NorthWest = new Point2d(SouthWest.X, NorthEast.Y);

            var returnPoint = SouthWest;
            var distanceToBeat = inputPoint.GetDistanceTo(SouthWest);

            if (inputPoint.GetDistanceTo(SouthEast) > distanceToBeat)
            {
                returnPoint = SouthEast;
            }

            if (inputPoint.GetDistanceTo(NorthEast) > distanceToBeat)
            {
                returnPoint = NorthWest;
            }

            if (inputPoint.GetDistanceTo(NorthWest) > distanceToBeat)
            {
                returnPoint = NorthWest;
            }
            return returnPoint;
        }

        /// <summary>
        /// Builds a rectangle around an edge label in three steps: place the text, measure it, then
        /// frame the enlarged box. The text and the frame are committed in separate transactions,
        /// so if the second step fails the text stays in the drawing without its frame.
        /// </summary>
        private static void DrawRectangleWithInnerText(GipsProject _projekt, KanteDO forKante, string text, int colorIndex)
        {
            Document doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager;

            //lege gips layer an
            using (doc.LockDocument())
            {
                CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);
            }

            var annotationLocation = GetAnnotationDrawingLocationForKanteDO(forKante);

            // double.Equals treats NaN as equal to NaN, unlike the == operator, so this test does
            // catch the NaN point returned when the edge has no usable location.
            if (annotationLocation.X.Equals(double.NaN) || annotationLocation.Y.Equals(double.NaN))
            {
                return;
            }

            // Moves the label sideways off the pipe line. The direction from the lower manhole to
            // the label point is turned by 90 degrees, set to length 1, then scaled to twice the
            // text height times the resize factor. For example, with height 1 and factor 1.5 the
            // label moves 3 units away from the line.
            var SuV = new Point2d((double)forKante.SchachtUntenRef.XKoordinate, (double)forKante.SchachtUntenRef.YKoordinate);
            var addVector = SuV.GetVectorTo(annotationLocation).GetPerpendicularVector();
            addVector = addVector.DivideBy(addVector.Length);
            addVector = addVector.MultiplyBy(textHeight * HydrZustandsKlassifizierungProperties.AnnotationResizeFactor * 2);
            annotationLocation = annotationLocation.TransformBy(Matrix2d.Displacement(addVector));

            // The text extents are enlarged by AnnotationResizeFactor so that the frame leaves a
            // margin around the text.
            var mtextSize = Expand(DrawMText(_projekt, annotationLocation, text, colorIndex), HydrZustandsKlassifizierungProperties.AnnotationResizeFactor, HydrZustandsKlassifizierungProperties.AnnotationResizeFactor);

            using (doc.LockDocument())
            {
                using (Transaction tr = tm.StartTransaction())
                {
                    var recPl = new Polyline
                    {
                        ColorIndex = colorIndex,
                        Layer = HydrZustandsKlassifizierungProperties.LayerName
                    };
                    // The four corners go in counter-clockwise order from the lower left; Closed
                    // adds the fourth side.
                    recPl.AddVertexAt(0, new Point2d(mtextSize.MinPoint.X, mtextSize.MinPoint.Y), 0, 0, 0);
                    recPl.AddVertexAt(1, new Point2d(mtextSize.MaxPoint.X, mtextSize.MinPoint.Y), 0, 0, 0);
                    recPl.AddVertexAt(2, new Point2d(mtextSize.MaxPoint.X, mtextSize.MaxPoint.Y), 0, 0, 0);
                    recPl.AddVertexAt(3, new Point2d(mtextSize.MinPoint.X, mtextSize.MaxPoint.Y), 0, 0, 0);
                    recPl.Closed = true;
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false)).AppendEntity(recPl);
                    tr.AddNewlyCreatedDBObject(recPl, true);
                    tr.Commit();
                    recPl.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the node's label first and then a circle centred on the label's extents. The
        /// circle's radius is half of the larger side of the text box times the resize factor. For
        /// example, a 4 by 2 box with factor 1.5 gives a radius of 3.
        /// </summary>
        private static void DrawCircleWithInnerText(GipsProject _projekt, KnotenDO forKnoten, string text, int colorIndex)
        {
            Document doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Teigha.DatabaseServices.TransactionManager tm = db.TransactionManager;

            //lege gips layer an
            using (doc.LockDocument())
            {
                CreateGipsLayerIfNotExists(HydrZustandsKlassifizierungProperties.LayerName, _projekt);
            }

            var mtextPosition = DrawMText(_projekt, GetAnnotationDrawingLocationForKnotenDO(forKnoten), text, colorIndex);

            using (doc.LockDocument())
            {
                using (Transaction tr = tm.StartTransaction())
                {
                    var mtextSize = mtextPosition;

                    var width = Math.Abs(mtextSize.MaxPoint.X - mtextSize.MinPoint.X);
                    var height = Math.Abs(mtextSize.MaxPoint.Y - mtextSize.MinPoint.Y);
                    var mtextPoint2D = new Point2d(mtextSize.MinPoint.X + (width / 2), mtextSize.MinPoint.Y + (height / 2));

                    var crcl = new Circle(new Point3d(mtextPoint2D.X, mtextPoint2D.Y, 0), Vector3d.ZAxis, Math.Max(width / 2d, height / 2d) * HydrZustandsKlassifizierungProperties.AnnotationResizeFactor)
                    {
                        ColorIndex = colorIndex,
                        Layer = HydrZustandsKlassifizierungProperties.LayerName
                    };
                    ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite, false)).AppendEntity(crcl);
                    tr.AddNewlyCreatedDBObject(crcl, true);
                    tr.Commit();
                    crcl.Dispose();
                }
            }
        }

        /// <summary>
        /// Makes sure the layer exists in two places: as a layer object in the project data,
        /// created with default settings and the hydraulics object type when missing, and as a
        /// layer in the drawing. The project layer object is validated each time, whether or not it
        /// was just created.
        /// </summary>
        private static void CreateGipsLayerIfNotExists(string layerName, GipsProject _projekt)
        {
            var gipsLayer = _projekt.Daten.GetByName<GipsLayerDO>(layerName);
            if (gipsLayer == null)
            {
                gipsLayer = new GipsLayerDO(_projekt.Daten, layerName, (short)7, false, null, (short)0, true)
                {
                    DisplayText = Evdania.Gips.Properties.Resources.HydraulischeZustandsklassifizierung_LayerDisplayText,
                    Objekttyp = global::Gips.Interface.Gips7Classes.Hydraulik
                };
                _projekt.Daten.AddNew(gipsLayer);
            }

            // The drawing layer is created from the project layer object, so the project entry
            // must exist before this point.
            if (!LayerManager.DoesLayerExistInDrawing(layerName))
            {
                _projekt.Netz.CreateLayer(gipsLayer);
            }

            gipsLayer.Validate();
        }
    }
}
