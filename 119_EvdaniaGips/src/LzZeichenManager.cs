/*
 * Draws the markers and labels of long-term theme plan themes into the working AutoCAD drawing.
 * PrepareLayersForDrawing is meant to run first. Depending on the container's setting, it erases
 * everything on each theme's symbol and label layers. It then makes sure those layers exist both
 * as project layer records and as drawing layers, and switches them visible. ZeichneThema then
 * walks a theme's result tuples, filters them by node group, picks size and colour from the
 * theme's thresholds, and places a circle or ring at each event position, plus an optional MText
 * label with a leader. Each drawing helper opens its own transaction on the working database and
 * adds one new entity.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Basestructures;
using Evdania.Gips.LangzeitThemenplan;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.CboWrapper;

namespace Evdania.Gips
{
    using Evdania.Gips.UI.Wpf.ColorPicker;
    using Evdania.Gips.LangzeitThemenplan.controls;

    public class LzZeichenManager
    {
        /// <summary>
        /// Theme container read only by PrepareLayersForDrawing; ZeichneThema receives its theme as
        /// an argument instead.
        /// </summary>
        private LzThemenContainer pConfigurationContainer;
        private readonly bool   isUeberstau = false;
        /// <summary>
        /// Project whose data store supplies groups, nodes and layer records, and whose Netz
        /// creates the drawing layers.
        /// </summary>
        private readonly GipsProject _projekt;

        public LzZeichenManager(GipsProject projekt, LzThemenContainer lztw, bool isUeberstau)
        {
            _projekt = projekt;
            this.pConfigurationContainer = lztw;
            this.isUeberstau = isUeberstau;
        }


        /// <summary>
        /// Zeichnet die im LZTP definierten Themen.
        /// 
        /// Der Erfolg wird zurückgegeben
        /// 
        /// Parameter:
        /// - thema:   Das zu zeichnende Thema
        /// </summary>
        // ------------------------------------------------------------------------
        public bool ZeichneThema(LzThema thema)
        {
            // A switched-off theme counts as success, so the caller gets true without anything
            // being drawn.
            if (!thema.ZeichneThema) return true;
            // Each tuple pairs a node event with its ready-made label text; the text is passed
            // unchanged to ZeichneBeschriftung.
            List<System.Tuple<LzKnotenStauEreignis, string>> statistikDaten = thema.CalcResultData();
            double dMassgebenderWert;
            int    iInnenDurchmesser     = thema.InnenDurchmesser;
            int    iAussenDurchmesser    = thema.AussenDurchmesser;

            foreach (System.Tuple<LzKnotenStauEreignis, string> erg in statistikDaten)
            {
                // Colour and scale factor are reset for every event, so a threshold reached by one
                // event does not carry over to the next one.
                EvdaniaColor itwhcFarbe = thema.Farbe;
                double dSkalierFaktor = 1;

                // When not all shafts are to be drawn, the group and the node are looked up by
                // name for every event, and events whose node is not in the configured group are
                // dropped before any drawing.
                if (! thema.Beschriftung.ZeichneAlleSchaechte)
                {
                    GruppeDO groupDO = _projekt.Daten.GetByName<GruppeDO>(thema.Beschriftung.Gruppe);
                         
                    SchachtDO LzKnoten = _projekt.Daten.GetByName<SchachtDO>(erg.Item1.KnotenName);

                    if (! (groupDO.Contains(LzKnoten))) continue;
                }


                LzKnotenStauEreignis ereignis = erg.Item1;
                string strBeschriftung = erg.Item2;

                // FilterValue alone decides which threshold applies.
                dMassgebenderWert = ereignis.FilterValue;

                if (thema.Skaliere)
                {
                    // The three thresholds are tested independently, so the highest index reached
                    // wins. With AbWert {10, 20, 30} and FilterValue 25, index 0 and then index 1
                    // apply, and SkalierFaktorAbWert[1] and FarbeAbWert[1] remain. Below
                    // AbWert[0], the theme colour and factor 1 stay. All three arrays need at
                    // least three entries.
                    if(dMassgebenderWert >= thema.AbWert[0])
                    {
                        dSkalierFaktor = thema.SkalierFaktorAbWert[0];
                        itwhcFarbe     = thema.FarbeAbWert[0];
                    }
                    if (dMassgebenderWert >= thema.AbWert[1])
                    {
                        dSkalierFaktor = thema.SkalierFaktorAbWert[1];
                        itwhcFarbe     = thema.FarbeAbWert[1];
                    }
                    if (dMassgebenderWert >= thema.AbWert[2])
                    {
                        dSkalierFaktor = thema.SkalierFaktorAbWert[2];
                        itwhcFarbe     = thema.FarbeAbWert[2];
                    }


                }

                // Events without a resolvable position are skipped entirely, including their
                // label.
                Point2d? position = GeometricHelper.GetZeichenPositionFuerEreignis(_projekt, ereignis);

                if (position.HasValue)
                {
                    // This runs for every drawn event. After the first call it only finds the
                    // existing record and layer, and validates the record again.
                    CreateGipsLayerIfNotExists(thema.LayerName, "");
                    // The integer diameters are scaled by the chosen factor, e.g. InnenDurchmesser
                    // 10 with factor 1.5 gives 15. The plain circle uses only the inner diameter;
                    // the outer diameter matters for the ring alone.
                    if (thema.AsKreisRing)
                        ZeichneRing(
                            position.Value.X,
                            position.Value.Y,
                            iInnenDurchmesser * dSkalierFaktor,
                            iAussenDurchmesser * dSkalierFaktor,
                            itwhcFarbe,
                            thema.LayerName
                            );
                    else
                        ZeichneKreis(
                            position.Value.X,
                            position.Value.Y,
                            iInnenDurchmesser * dSkalierFaktor,
                            itwhcFarbe,
                            thema.LayerName
                            );

                    // The label is anchored at the same event position as the symbol, and is drawn
                    // only when the symbol itself was placed.
                    if (thema.Beschriftung.ZeichneBeschriftung)
                        ZeichneBeschriftung(thema.Beschriftung, position, strBeschriftung);
                }
            }

            
            // The result is true whether or not anything was drawn.
            return true;
        }


        /// <summary>
        /// Ensures a layer exists in two places: as a GipsLayerDO in the project data and as a
        /// layer in the drawing. Both checks are independent, so a record without a drawing layer,
        /// or the reverse, is completed.
        /// </summary>
        private void CreateGipsLayerIfNotExists(string layerName, string displayNameExt = "")
        {
            var vGipsLayer = _projekt.Daten.GetByName<GipsLayerDO>(layerName);

            if (vGipsLayer == null)
            {
                // The suffix only changes the display text, e.g. " Beschriftung" for label layers
                // gives "Langzeit-Themenplan Beschriftung".
                vGipsLayer = new GipsLayerDO(_projekt.Daten, layerName, 7, false, null, 0, true)
                {
                    DisplayText = "Langzeit-Themenplan" + displayNameExt,
                    Objekttyp = global::Gips.Interface.Gips7Classes.KnotenDO
                };
                _projekt.Daten.AddNew(vGipsLayer);
            }

            // The drawing layer is created from the project record, so the record must exist
            // first, which the block above guarantees.
            if (! LayerManager.DoesLayerExistInDrawing(layerName))
                _projekt.Netz.CreateLayer(vGipsLayer);

            // Validate runs on every call, also for records that already existed.
            vGipsLayer.Validate();
        }


        /// <summary>
        /// Creates a bare AutoCAD layer in the working database, with no project record. It returns
        /// true whether or not the layer had to be added.
        /// </summary>
        private bool CreateLayerIfNotExists(string layerName)
        {
            Database database = HostApplicationServices.WorkingDatabase;

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (!layerTable.Has(layerName))
                {
                    LayerTableRecord entry = new LayerTableRecord();
                    entry.Name = layerName;
                    entry.IsHidden = false;
                    // The table was opened ForRead, so it must be upgraded before Add can write to
                    // it.
                    layerTable.UpgradeOpen();
                    layerTable.Add(entry);
                    transaction.AddNewlyCreatedDBObject(entry, true);
                    // Only the managed wrapper is released; the record stays in the layer table
                    // once the transaction commits.
                    entry.Dispose();
                }
                transaction.Commit();
            }

            return true;
        }


        /// <summary>
        /// Makes a layer visible by clearing IsHidden and IsOff. It returns true once a layer with
        /// exactly this name is found and committed, and false if none matches.
        /// </summary>
        private bool ActivateLayer(string layerName)
        {
            Database database = HostApplicationServices.WorkingDatabase;

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                LayerTable layerTable = transaction.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId layerId in layerTable)
                {
                    var layerTableRecord = transaction.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                    // string.Equals compares ordinally, so the name must match in case as well.
                    if (layerName.Equals(layerTableRecord.Name))
                    {
                        layerTableRecord.UpgradeOpen();
                        layerTableRecord.IsHidden = false;
                        layerTableRecord.IsOff = false;
                        // Commit happens before the early return, so the changes survive leaving
                        // the using block.
                        transaction.Commit();
                        return true;
                    }
                }
            }
            // No match means the transaction ends uncommitted, which discards nothing, since only
            // reads took place.
            return false;
        }


        /// <summary>
        /// Vorbereitung des Zeichnens:
        /// - Löschen der vorhandenen Objekte auf den Layern (falls konfiguriert)
        /// - Anlegen und Aktivieren der Layer
        /// </summary>
        // ------------------------------------------------------------------------
        public void PrepareLayersForDrawing()
        {
            //Delete old objects
            if (pConfigurationContainer.DeleteObjectsOnExistingLayer)
            {                
                // Clearing covers every non-null theme, including themes with ZeichneThema
                // switched off, whereas layers below are created only for themes that will be
                // drawn.
                foreach (LzThema thema in pConfigurationContainer.themen)
                {
                    if (thema != null)
                    {
                        DeleteObjectsOnLayer(thema.LayerName);
                        DeleteObjectsOnLayer(thema.Beschriftung.LayerName);
                    }
                }
            }

            //Create new Layers
            foreach (LzThema thema in pConfigurationContainer.themen)
            {
                // Layers are created and activated only after the erase pass, so an erase on a
                // layer that does not exist yet simply finds no entities.
                if (thema != null && thema.ZeichneThema)
                {
                    CreateGipsLayerIfNotExists(thema.LayerName, "");
                    CreateGipsLayerIfNotExists(thema.Beschriftung.LayerName, " Beschriftung");
                    ActivateLayer(thema.LayerName);
                    ActivateLayer(thema.Beschriftung.LayerName);
                }
            }
        }

        /// <summary>
        /// Erases every entity found on the layer in a single transaction. It returns true even
        /// when nothing matched.
        /// </summary>
        private bool DeleteObjectsOnLayer(string layerName)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            // Selection runs through the editor before the transaction starts; the transaction
            // only opens the found ids for writing.
            ObjectIdCollection entitiesOnLayer = GetEntitiesOnLayer(layerName);

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId objectId in entitiesOnLayer)
                {
                    Entity entity = (Entity)transaction.GetObject(objectId, OpenMode.ForWrite);
                    entity.Erase();
                }
                transaction.Commit();
            }

            return true;
        }


        // ------------------------------------------------------------------------
        private static ObjectIdCollection GetEntitiesOnLayer(string layerName)
        {
            // Collects the ids of all entities on a layer by running SelectAll on
            // Drawing.MdiActiveDocument's editor with a layer-name filter.
            Editor editor = Drawing.MdiActiveDocument.Editor;

            // AutoCAD treats string filter values as wildcard patterns, so characters such as * or
            // # in a layer name widen the match.
            SelectionFilter selectionFilter = 
                new SelectionFilter(new[] { new TypedValue((int) DxfCode.LayerName, layerName) });
            
            PromptSelectionResult selectionResult = editor.SelectAll(selectionFilter);
            // A status other than OK, e.g. when nothing matches, yields an empty collection rather
            // than null, so callers can iterate without a check.
            if (selectionResult.Status == PromptStatus.OK)
                return new ObjectIdCollection(selectionResult.Value.GetObjectIds());
            else
                return new ObjectIdCollection();
        }



        /// <summary>
        /// Adds one filled-out circle to model space. The diameter is halved into the radius, e.g.
        /// 15 gives radius 7.5. It always returns true.
        /// </summary>
        private bool ZeichneKreis(double dX, double dY, double dDurchmesser, EvdaniaColor farbe, string cLayer)
        {          
            bool bRueckgabe = true;

            Database database = HostApplicationServices.WorkingDatabase;
            Color acFarbe = CtrlColorPicker2.GetAcadColor(farbe);

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                BlockTable blockTable = transaction.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;

                // This helper targets model space explicitly, while the ring, label and leader
                // helpers use the current space.
                BlockTableRecord blockTableRecordModelSpace = transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                Circle circel = new Circle();
                circel.Center = new Point3d(dX, dY, 0);
                circel.Radius = dDurchmesser / 2;
                circel.Layer = cLayer;

                circel.Color = acFarbe;

                blockTableRecordModelSpace.AppendEntity(circel);

                //Add the new object to the transaction
                transaction.AddNewlyCreatedDBObject(circel, true);

                transaction.Commit();

                // Disposing releases the wrapper only; the committed circle remains in the
                // database.
                circel.Dispose();
            }

            return bRueckgabe;
        }


        

        /// <summary>
        /// Draws a ring as a closed polyline whose constant width fills the band between inner and
        /// outer radius. With diameters 10 and 20, the radii are 5 and 10 and the width is 5. The
        /// path then runs at radius 7.5, from x-7.5 to x+7.5, so the band covers radii 5 to 10.
        /// </summary>
        private bool ZeichneRing(double dX, double dY, double dInnen, double dAussen, EvdaniaColor farbe, string cLayer)
        {
            Color colorAcad = CtrlColorPicker2.GetAcadColor(farbe);
            dInnen = dInnen / 2;
            dAussen = dAussen / 2;

            Database database = HostApplicationServices.WorkingDatabase;
            double width = dAussen - dInnen;

            Point2d startPoint1 = new Point2d(dX - (dInnen + (width / 2)), dY);
            Point2d startPoint2 = new Point2d(dX + (dInnen + (width / 2)), dY);


            Polyline newPolyline = new Polyline();
            newPolyline.Layer = cLayer;                
            // A bulge of 1.0 makes each segment a half circle, so the two vertices on opposite
            // sides of the centre trace the full circle.
            newPolyline.AddVertexAt(0, startPoint1, 1.0, width, width);
            newPolyline.AddVertexAt(1, startPoint2, 1.0, width, width);
            // The third vertex repeats the first with bulge 0; together with Closed it ends the
            // path where it began.
            newPolyline.AddVertexAt(2, startPoint1, 0.0, width, width);
            newPolyline.Closed = true;

            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // The ring goes into the current space, and its colour is set after appending,
                // while still inside the transaction.
                BlockTableRecord blockTableRecordModelSpace = transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                blockTableRecordModelSpace.AppendEntity(newPolyline);

                newPolyline.Color = colorAcad;
                transaction.AddNewlyCreatedDBObject(newPolyline, true);
                transaction.Commit();

                newPolyline.Dispose();
            }

            return true;
        }


        /// <summary>
        /// Draws a three-point leader from the entity location to the text corner nearest to it,
        /// then along the text's lower or upper edge. It returns false and draws nothing when no
        /// corner is closer than the limit.
        /// </summary>
        private bool ZeichneBeschriftungsAnzeiger(LzThemaBeschriftung beschriftung, Point2d entityLocation, Extents3d extents)
        {
            Database database = HostApplicationServices.WorkingDatabase;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager transactionManager = database.TransactionManager;

            double dZusatzAuf = 1;
            // Distances are compared squared, so 10000 stands for a distance of 100 drawing units.
            // dZusatzAuf pushes the leader one unit outside the text box.
            double dAbstandMinMax = 10000;

            Point2d startPoint2dNahAn;
            startPoint2dNahAn = default(Point2d);

            Point2d endPoint2dWeitWeg;
            endPoint2dWeitWeg = default(Point2d);            

            // The four corners are tested in the order bottom-left, top-right, top-left,
            // bottom-right. The strict < means that on a tie the earlier corner is kept.
            double dXMinAbst = entityLocation.X - extents.MinPoint.X;
            double dYMinAbst = entityLocation.Y - extents.MinPoint.Y;
            double dKuerzeste = (dXMinAbst * dXMinAbst) + (dYMinAbst * dYMinAbst);

            // Example: entity at (0,0) and extents (3,4)-(20,10). Bottom-left gives 9+16=25, which
            // wins over top-right (500), top-left (109) and bottom-right (416). The leader then
            // runs (0,0) to (2,3) to (20,3).
            if (dKuerzeste < dAbstandMinMax)
            {
                startPoint2dNahAn = new Point2d(extents.MinPoint.X - dZusatzAuf, extents.MinPoint.Y - dZusatzAuf);
                endPoint2dWeitWeg = new Point2d(extents.MaxPoint.X, extents.MinPoint.Y - dZusatzAuf);

                dAbstandMinMax = dKuerzeste;
            }

            double dXMaxAbst = entityLocation.X - extents.MaxPoint.X;
            dYMinAbst = entityLocation.Y - extents.MaxPoint.Y;
            dKuerzeste = (dXMaxAbst * dXMaxAbst) + (dYMinAbst * dYMinAbst);

            if (dKuerzeste < dAbstandMinMax)
            {
                startPoint2dNahAn = new Point2d(extents.MaxPoint.X + dZusatzAuf, extents.MaxPoint.Y + dZusatzAuf);
                endPoint2dWeitWeg = new Point2d(extents.MinPoint.X, extents.MaxPoint.Y + dZusatzAuf);

                dAbstandMinMax = dKuerzeste;
            }

            dXMinAbst = entityLocation.X - extents.MinPoint.X;
            dYMinAbst = entityLocation.Y - extents.MaxPoint.Y;
            dKuerzeste = (dXMinAbst * dXMinAbst) + (dYMinAbst * dYMinAbst);

            if (dKuerzeste < dAbstandMinMax)
            {
                startPoint2dNahAn = new Point2d(extents.MinPoint.X - dZusatzAuf, extents.MaxPoint.Y + dZusatzAuf);
                endPoint2dWeitWeg = new Point2d(extents.MaxPoint.X, extents.MaxPoint.Y + dZusatzAuf);

                dAbstandMinMax = dKuerzeste;
            }

            dXMaxAbst = entityLocation.X - extents.MaxPoint.X;
            dYMinAbst = entityLocation.Y - extents.MinPoint.Y;
            dKuerzeste = (dXMaxAbst * dXMaxAbst) + (dYMinAbst * dYMinAbst);

            if (dKuerzeste < dAbstandMinMax)
            {
                startPoint2dNahAn = new Point2d(extents.MaxPoint.X + dZusatzAuf, extents.MinPoint.Y - dZusatzAuf);
                endPoint2dWeitWeg = new Point2d(extents.MinPoint.X, extents.MinPoint.Y - dZusatzAuf);

                dAbstandMinMax = dKuerzeste;
            }

            // Still at the start value means no corner was within 100 units.
            if (dAbstandMinMax >= 10000)
                return false;
            

            using (Transaction transaction = transactionManager.StartTransaction())
            {
                BlockTableRecord blockTableRecordModelSpace = transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                Polyline polyline = new Polyline();
                // All vertices have zero bulge and zero width, so the leader is made of straight
                // thin segments.
                polyline.AddVertexAt(0, new Point2d(entityLocation.X, entityLocation.Y), 0, 0, 0);
                polyline.AddVertexAt(1, startPoint2dNahAn,       0, 0, 0);
                polyline.AddVertexAt(2, endPoint2dWeitWeg,       0, 0, 0);
                polyline.Layer = beschriftung.LayerName;

                blockTableRecordModelSpace.AppendEntity(polyline);

                transaction.AddNewlyCreatedDBObject(polyline, true);
                transaction.Commit();
                polyline.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Draws a single straight line from the text location to the entity on the label layer.
        /// textLocation must hold a value, or .Value throws, and the extents are not read.
        /// </summary>
        private bool ZeichneBeschriftungsAnzeiger(LzThemaBeschriftung beschriftung, Point2d? textLocation, Point3d entityLocation, Extents3d extents)
        {
            Database workingDatabase = HostApplicationServices.WorkingDatabase;
            using (Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                BlockTableRecord blockTableRecordModelSpace = (BlockTableRecord)transaction.GetObject(workingDatabase.CurrentSpaceId, OpenMode.ForWrite);
                Line line = new Line(new Point3d(textLocation.Value.X, textLocation.Value.Y, 0), entityLocation);
                line.Layer = beschriftung.LayerName;
                blockTableRecordModelSpace.AppendEntity(line);
                transaction.AddNewlyCreatedDBObject(line, true);
                transaction.Commit();
                line.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Finds a text style by exact, case-sensitive name by walking the whole style table. It
        /// returns ObjectId.Null when no style matches.
        /// </summary>
        private ObjectId GetTextStyleId(string textStil)
        {
            Database workingDatabase = HostApplicationServices.WorkingDatabase;

            using (Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                TextStyleTable textStyleTable = (TextStyleTable)transaction.GetObject(workingDatabase.TextStyleTableId, OpenMode.ForRead);

                using (SymbolTableEnumerator textStyleEnumerator = textStyleTable.GetEnumerator())
                {
                    if (textStyleEnumerator != null)
                    {
                        while (textStyleEnumerator.MoveNext())
                        {
                            TextStyleTableRecord textStyle = transaction.GetObject(textStyleEnumerator.Current, OpenMode.ForRead) as TextStyleTableRecord;
                            if (textStyle != null &&
                                textStyle.Name.Equals(textStil))
                            {
                                // Returning here leaves the transaction uncommitted, which loses
                                // nothing, because the style table was only read.
                                return textStyle.Id;
                            }
                        }
                    }
                }
                transaction.Commit();
            }
            return ObjectId.Null;
        }

        /// <summary>
        /// Places the label text as MText at the event position plus the configured offset and, if
        /// configured, adds a leader to it. basePoint must hold a value, which ZeichneThema ensures
        /// by calling only inside its HasValue branch.
        /// </summary>
        private bool ZeichneBeschriftung(LzThemaBeschriftung beschriftungsKonfiguration, Point2d? basePoint, string strBeschriftung)
        {
            Color colorAcad = CtrlColorPicker2.GetAcadColor(beschriftungsKonfiguration.Farbe);

            // Empty label text ends the method with success before any entity is created.
            if (strBeschriftung.Length == 0) return true;

            // The offset is added in drawing units, e.g. base (100,50) with offset (2,-3) puts the
            // text at (102,47).
            Point3d p3dPos = new Point3d(beschriftungsKonfiguration.OffsetX + basePoint.Value.X, beschriftungsKonfiguration.OffsetY + basePoint.Value.Y, 0);
            MText mText = new MText();

            // The \W code sets the width factor inside the text itself. Invariant culture keeps a
            // decimal point, so a factor such as 0.8 is not written with a comma, which the code
            // would not read.
            mText.Contents = string.Format(System.Globalization.CultureInfo.InvariantCulture, "\\W{0};{1}", beschriftungsKonfiguration.TextBreitenFaktor, strBeschriftung);
            mText.Location = p3dPos;
            mText.Color = colorAcad;
            mText.Layer = beschriftungsKonfiguration.LayerName;
            mText.TextHeight = beschriftungsKonfiguration.TextHoehenFaktor;
            mText.LineSpacingFactor = beschriftungsKonfiguration.TextZeilenAbstandFaktor;

            //Maße des Textes holen
            Extents3d extents3d = new Extents3d(mText.GeometricExtents.MinPoint, mText.GeometricExtents.MaxPoint);


            // An empty style name, or a name not present in the drawing, leaves the MText on its
            // default style.
            if (beschriftungsKonfiguration.Schriftstil.Length > 0)
            {
                ObjectId objectId = this.GetTextStyleId(beschriftungsKonfiguration.Schriftstil);

                if (objectId != ObjectId.Null)
                {
                    mText.TextStyleId = objectId;
                }
            }

            Database workingDatabase = HostApplicationServices.WorkingDatabase;

            using (Transaction transaction = workingDatabase.TransactionManager.StartTransaction())
            {
                BlockTableRecord blockTableRecordModelSpace = (BlockTableRecord)transaction.GetObject(workingDatabase.CurrentSpaceId, OpenMode.ForWrite);
                blockTableRecordModelSpace.AppendEntity(mText);

                transaction.AddNewlyCreatedDBObject(mText, true);
                transaction.Commit();
                mText.Dispose();
            }

            // The leader is drawn after the text has been committed, using the extents captured
            // earlier and the unshifted event position as its start.
            if (beschriftungsKonfiguration.ZeichneBeschriftungsanzeiger)
            {
                this.ZeichneBeschriftungsAnzeiger(beschriftungsKonfiguration, basePoint.Value, extents3d);
            }
            return true;
        }
    }
}
