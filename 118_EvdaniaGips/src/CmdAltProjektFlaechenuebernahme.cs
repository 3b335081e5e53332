/*
 * Imports area geometry from a legacy GIPS drawing into the active BricsCAD document and turns it
 * into GIPS 7 layers and area objects. Do runs the steps in order. Init reads the source file's
 * layer table to tell Gips4 from Gips5, PrepareImportLayers creates the legacy layers locally, and
 * LoadAreaLayerFromExtDb clones matching entities in and records their layers. The polylines are
 * then converted, area types that need data objects become areas, and DoPostImportLayerMove
 * renames the layers that remain. _availableLayers carries the layers still to process from step
 * to step, so the order cannot change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bricscad.ApplicationServices;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Teigha.DatabaseServices;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips
{
    internal partial class CmdAltProjektFlaechenuebernahme
    {
        /// <summary>
        /// Chosen in TryGetGipsVersionFromDrawing only by which of the layers HALTUNG or
        /// GIPS_HALTUNG the source drawing contains.
        /// </summary>
        private enum GipsVersion
        {
            Gips4,
            Gips5
        }

        /// <summary>
        /// Gives legacy area layer names and their GIPS 7 counterparts; Do and
        /// GetAvailableGips5AreaLayer also create their own instances of the same type.
        /// </summary>
        private readonly Gips5Flaechen _gips5FlaechenManager;

        private GipsProject _projekt;

        /// <summary>
        /// All legacy area layer names for the detected version; LoadAreaLayerFromExtDb clones only
        /// entities that sit on one of these layers.
        /// </summary>
        private List<string> _allGips5AreaLayers;

        /// <summary>
        /// Area layers that actually received cloned entities; Do removes each one it has converted
        /// to areas, and DoPostImportLayerMove handles whatever is left.
        /// </summary>
        private HashSet<string> _availableLayers;

        /// <summary>
        /// Set by Init; it selects Gips5 or Gips4 layer names throughout and decides whether
        /// HALTUNGSFLAECHE entities are converted at the end.
        /// </summary>
        private bool _isGips5Project;

        public CmdAltProjektFlaechenuebernahme()
        {
            _projekt = null;
            _gips5FlaechenManager = new Gips5Flaechen();
        }
        /// <summary>
        /// Must run first in every Do call, because the version read from the file decides every
        /// later layer name; the layer set is replaced, so a reused instance starts empty.
        /// </summary>
        private void Init(string dwgFileName)
        {
            _isGips5Project = TryGetGipsVersionFromDrawing(dwgFileName)
                .Equals(GipsVersion.Gips5)
                ? true
                : false;

            _allGips5AreaLayers = _gips5FlaechenManager.GetAllGips5AreaLayerNames(_isGips5Project)
                .ToList();

            _availableLayers = _availableLayers = new HashSet<string>();
        }

        /// <summary>
        ///     Führt die Flächenkonvertierung von einem Gips4- bzw. Gips5-Projekt durch.
        /// </summary>
        /// <param name="projekt">Ziel-Gips-Projekt</param>
        /// <param name="dwgFileName">Dateiname der Projektzeichnung.</param>
        /// <param name="beQuiet">Keine Ausgabe anzeigen?</param>
        public void Do(GipsProject projekt, string dwgFileName, bool deleteSourceLayersAndRemainingEntities = true, bool beQuiet = false)
        {
            // Only the two specific catch blocks set this; the general catch shows its own
            // message, so the closing summary box appears only after those failures and only when
            // beQuiet is false.
            var error = false;
            _projekt = projekt;

            try
            {
                Init(dwgFileName);
                PrepareImportLayers();
                // Cloning must come before conversion so the polylines exist locally; this step
                // fills _availableLayers, which the loop below and DoPostImportLayerMove read.
                LoadAreaLayerFromExtDb(dwgFileName);

                // Only area layers that now exist in the active drawing are passed; the cloned 2D
                // polylines must become Polyline objects, because the later move step picks up
                // only Polyline and Circle.
                Convert2dPolylinesToLwPolylines(GetAvailableGips5AreaLayer());

                Gips5Flaechen gips5Flaechen = new Gips5Flaechen();
                foreach (EGips5Flaechentyp gips5FlaechenTyp in Enum.GetValues(typeof(EGips5Flaechentyp)))
                {
                    string legacyGipsLayerName = gips5Flaechen.GipsLegacyLayerName(gips5FlaechenTyp, _isGips5Project);

                    // Types that need a data object become area objects straight from their legacy
                    // layer; the layer and its leftovers are then deleted and dropped from
                    // _availableLayers, so DoPostImportLayerMove skips it.
                    if (FlaechenTypEnum.NeedsDO(gips5FlaechenTyp))
                    {
                        var flaechenuebernahme = new Flaechenuebernahme(_projekt);

                        flaechenuebernahme.ConvertPolyline2Areas(legacyGipsLayerName, EinzelFlaechenManager.FromGips5ToGips7ToEAlleFlaechen(gips5FlaechenTyp), true);

                        LayerManager.DeleteLayerWithAllEntities(legacyGipsLayerName);
                        _availableLayers.Remove(legacyGipsLayerName);
                    }
                }

                DoPostImportLayerMove();
            }
            catch (LoadDrawingDatabaseException e)
            {
                error = true;
                var message = Properties.Resources.CmdAltProjektUebernahme_FehlerBeimLadenDerOriginalZeichnung + " " + e.Message;
                Logger.Log.Message(message);
                System.Windows.Forms.MessageBox.Show(message);
            }
            catch (PolylineConversionException)
            {
                error = true;
                var message = Properties.Resources.CmdAltProjektUebernahme_FehlerBeimKonvertierenDerPolylinien;
                Logger.Log.Message(message);
                System.Windows.Forms.MessageBox.Show(message);
            }
            catch (Exception e)
            {
                // A locked source file is recognised by the text eFileSharingViolation in the
                // exception message and gets its own message without a stack trace.
                if (e.Message.Contains("eFileSharingViolation"))
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdAltProjektUebernahme_FehlerBeimOeffnen);
                    Logger.Log.Message(Properties.Resources.CmdAltProjektUebernahme_FehlerBeimOeffnen);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdAltProjektUebernahme_FehlerBeiProjektkonvertierung + " \n " + e.StackTrace);
                    Logger.Log.Message(Properties.Resources.CmdAltProjektUebernahme_FehlerBeiProjektkonvertierung);
                }

                // Both branches then log the full exception.
                Logger.Log.Message(e);
            }

            if (error && !beQuiet)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdAltProjektUebernahme_FehlerOderWarnungMeldung);
            }
        }

        /// <summary>
        /// Read layers from GIPS5 and create GIPS7Layers
        /// </summary>
        private void DoPostImportLayerMove()
        {
            // Only layers not consumed by Do's loop arrive here; each one gets a GIPS 7 layer
            // record in the project data and the drawing, its entities moved over, and the old
            // layer deleted.
            foreach (string gips5Layer in _availableLayers)
            {
                //create new GIPS 7 Layer
                var gipsLayerToken = new GipsLayerDO
                {
                    Name = _gips5FlaechenManager.MapGipsLegcyTo7GipsAreaLayerName(gips5Layer),
                    ColorIndex = gips5Layer.Contains("FLUR") ? (short)7 : (short)136,
                    CreateOnDemand = false,
                    Kommentar = gips5Layer,
                    DisplayText = gips5Layer.Replace(GipsLayer.Praefix_GIPS, ""),
                    Objekttyp = Gips7Classes.LAYER
                };

                // After the prefix is removed, the name FLAECHE gets a resource text and any other
                // name is title-cased, e.g. ABC becomes Abc. An empty name makes Substring(0, 1)
                // throw, which Do's general catch reports.
                if (gipsLayerToken.DisplayText == "FLAECHE")
                {
                    gipsLayerToken.DisplayText = Properties.Resources.Einzugsflaeche_HF;
                }
                else
                {
                    var displayText = gipsLayerToken.DisplayText.Substring(0, 1).ToUpper();
                    displayText += gipsLayerToken.DisplayText.Substring(1).ToLower();
                    gipsLayerToken.DisplayText = displayText;
                }

                _projekt.Daten.AddNew(gipsLayerToken);
                _projekt.Netz.CreateLayer(gipsLayerToken);

                string newLayerName = _gips5FlaechenManager.MapGipsLegcyTo7GipsAreaLayerName(gips5Layer);

                // XData is kept only on the layer mapped to GIPS_HALTUNGSFLAECHE, because
                // ConvertToGips7XData reads the legacy name from it afterwards.
                if (!newLayerName.Equals("GIPS_HALTUNGSFLAECHE"))
                {
                    DropXDataForAllEntitiesOnLayer(gips5Layer);
                }

                // Only polylines and circles move; anything else on the old layer is removed with
                // it in the next step.
                MoveEntityBetweenLayers(gips5Layer, newLayerName);

                LayerManager.DeleteLayerWithAllEntities(gips5Layer);
            }


            // Haltungsfläche areas are built only for Gips5 sources; for Gips4 the user gets a
            // notice instead.
            if (_isGips5Project)
            {
                ConvertToGips7XData("GIPS_HALTUNGSFLAECHE"
                    , EGipsEinzugsflaechenTyp.Haltungsfläche);
            } else
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdAltProjektFlaechenuebernahmeKeineHFUebernahmeAusGips4);
            }
        }

        /// <summary>
        /// Creates one legacy layer for each EGips5Flaechentyp value, because Do's loop converts
        /// and deletes every type's layer even if the source drawing had none of it.
        /// </summary>
        private void PrepareImportLayers()
        {
            foreach (EGips5Flaechentyp value in Enum.GetValues(typeof(EGips5Flaechentyp)))
            {
                LayerManager.CreateLayerIfNotExists(_gips5FlaechenManager.GipsLegacyLayerName(value, _isGips5Project));
            }
        }

        // Check if it a gips4 or gips5 document by scanning for typical layers in a drawing file
        private GipsVersion TryGetGipsVersionFromDrawing(string dwgFilePath)
        {
            // Reads the file into a separate database with no document, only to inspect its layer
            // table.
            using (var database = new Database(false, true))
            {
                try
                {
                    database.ReadDwgFile(dwgFilePath, System.IO.FileShare.Read, false, "");
                }
                catch (System.Exception e)
                {
                    System.Windows.Forms.MessageBox.Show("Can't read file " + dwgFilePath);
                    Logger.Log.Message("Fehler in CmdAltProjektFlaechenuebernahme.TryGetGipsVersionFromDrawing");
                    Logger.Log.Message(e);
                }

                using (Transaction biegungen = database.TransactionManager.StartTransaction())
                {
                    var layerTable = biegungen.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (layerTable == null)
                    {
                        throw new System.Exception(Properties.Resources.CmdAltProjektFlaechenuebernahmeFehlerBeimDurchsuchenDesDokuments);
                    }
                    
                    // HALTUNG is checked first, so a drawing with both layers counts as Gips4;
                    // with neither, an exception is thrown, which Do's general catch reports.
                    if (layerTable.Has("HALTUNG"))
                    {
                        return GipsVersion.Gips4;
                    }

                    if (layerTable.Has("GIPS_HALTUNG"))
                    {
                        return GipsVersion.Gips5;
                    }

                    throw new System.Exception(Properties.Resources.CmdAltProjektFlaechenuebernahmeFehlerBeimDurchsuchenDesDokuments);
                }
            }
        }

        /// <summary>
        /// Works in its own transaction under a document lock on the active drawing; destLayer is
        /// assigned by name, so that layer must already exist in the drawing.
        /// </summary>
        private void MoveEntityBetweenLayers(string sourceLayer, string destLayer)
        {
            Bricscad.ApplicationServices.Document doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Teigha.DatabaseServices.TransactionManager tm = doc.Database.TransactionManager;

            using (doc.LockDocument())
            {
                using (Transaction myT = tm.StartTransaction())
                {
                    ObjectIdCollection idCollection4 = LayerManager.GetAllEntitiesFromLayer(sourceLayer);

                    foreach (ObjectId myOID in idCollection4)
                    {
                        Entity myEnt = myT.GetObject(myOID, OpenMode.ForWrite) as Entity;

                        // Other entity types stay on the source layer and are deleted with it by
                        // the caller.
                        if (myEnt is Polyline || myEnt is Circle)
                        {
                            myEnt.Layer = destLayer;
                        }
                    }

                    myT.Commit();
                }
            }
        }

        /// <summary>
        ///     Liest Gips5-Informationen von den Figuren auf einem Layer und fügt diese an der Teigha-Entity hinzu.
        /// </summary>
        /// <param name="layer">Der zu untersuchende Layer.</param>
        /// <param name="typ">Der Einzugsflächentyp.</param>
        private void ConvertToGips7XData(string layer, EGipsEinzugsflaechenTyp typ)
        {
            // Ids are collected before the transaction opens; each entity is opened for write
            // because its old XData is removed.
            ObjectIdCollection ids = LayerManager.GetAllEntitiesFromLayer(layer);

            using (Transaction myT = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                bool error = false;
                foreach (ObjectId myOID in ids)
                {
                    // Name auslesen
                    string name = "";
                    Entity myEnt = null;
                    // Reading and cleaning XData is best effort: if either fails, the entity still
                    // becomes an area, only with an empty name.
                    try
                    {
                        myEnt = myT.GetObject(myOID, OpenMode.ForWrite) as Entity;
                        var xdgips5 = new GipsXData();
                        xdgips5.ReadEntityXDGips5(myEnt);
                        name = xdgips5.Name;

                        // Entferne alte wirren GIPS5 XDs
                        xdgips5.RemoveOldXD(myEnt);
                    }
                    catch
                    {
                        // Kein Name vorhanden
                    }

                    try
                    {
                        _projekt.EinzugsflaechenManager.CreateEinzugsflaeche(myOID, typ, name, layer);
                    }
                    catch (Exception)
                    {
                        Logger.Log.Message(string.Format(Properties.Resources.ApImportXDReadWriteError, myOID.Handle));
                        if (myEnt != null)
                        {
                            myEnt.ColorIndex = 1;
                        }
                        error = true;
                    }
                }

                myT.Commit();

                if (error)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.ApImportFehlerBeiFlaechenuebernahme);
                }
            }
        }

        // Eliminates the need to setcurrent a gips5/gips7 document before import
        // by loading the area layers from external database
        private void LoadAreaLayerFromExtDb(string dwgFilePath)
        {
            // The source file is read into a database with no document, and the active drawing is
            // locked before anything is written to it.
            using (var sourceDb = new Database(false, true))
            {
                Bricscad.ApplicationServices.Document doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                Database destDb = doc.Database;
                sourceDb.ReadDwgFile(dwgFilePath, System.IO.FileShare.Read, false, "");

                using (Transaction myTransaction = sourceDb.TransactionManager.StartTransaction())
                {
                    var sourceCollection = (BlockTableRecord)myTransaction.GetObject(sourceDb.CurrentSpaceId, OpenMode.ForRead);

                    using (doc.LockDocument())
                    {
                        using (Transaction newtr = destDb.TransactionManager.StartTransaction())
                        {
                            var modelspace = (BlockTableRecord)newtr.GetObject(destDb.CurrentSpaceId, OpenMode.ForRead);
                            var ids = new ObjectIdCollection();

                            // Copy all polylines and hoch points to current document with dedicated mapping
                            foreach (ObjectId item in sourceCollection)
                            {
                                if (item.IsErased) continue;

                                var entity = myTransaction.GetObject(item, OpenMode.ForRead) as Entity;

                                // Selects non-erased entities on a known area layer that are
                                // either old-style 2D polylines or circles on a layer whose name
                                // contains HOCHPUNKT; lightweight polylines are not selected.
                                if (entity != null && _allGips5AreaLayers.Contains(entity.Layer) &&
                                    ((entity is Polyline2d) ||
                                     (entity is Circle && entity.Layer.Contains("HOCHPUNKT"))))
                                {
                                    _availableLayers.Add(entity.Layer);
                                    ids.Add(item);
                                }
                            }

                            // Clones all selected entities into the active current space in one
                            // call; with DuplicateRecordCloning.Replace, symbol records such as
                            // layers that already exist in the target, including those from
                            // PrepareImportLayers, take the source definitions.
                            destDb.WblockCloneObjects(ids, modelspace.Id, new IdMapping(), DuplicateRecordCloning.Replace, false);

                            newtr.Commit();
                        }
                    }

                    myTransaction.Commit();
                }
            }
        }


        /// <summary>
        /// For all given layers check all Polylines and converts them to LWPoly
        /// </summary>
        /// <param name="layer">The layers to check.</param>
        private void Convert2dPolylinesToLwPolylines(IEnumerable<string> layer)
        {
            var pCheck = new PolylineChecker(Application.DocumentManager.MdiActiveDocument);

            try
            {
                // Any failure is rethrown as PolylineConversionException so that Do shows its
                // polyline-specific message.
                pCheck.ConvertToLwPolylines(layer.ToList());
            }
            catch (Exception)
            {
                throw new PolylineConversionException();
            }
        }

        private IEnumerable<string> GetAvailableGips5AreaLayer()
        {
            Gips5Flaechen gips5Flaechen = new Gips5Flaechen();
            // The filter is lazy and runs only when Convert2dPolylinesToLwPolylines enumerates the
            // result, which is after the clone step has brought the layers in.
            return gips5Flaechen.GetAllGips5AreaLayerNames(_isGips5Project)
                .Where(LayerManager.DoesLayerExistInDrawing);
        }
        private class LayerNotInDrawingException : Exception
        {
            public LayerNotInDrawingException()
            {
            }
        }

        /// <summary>
        /// Thrown only by Convert2dPolylinesToLwPolylines in this class and caught in Do.
        /// </summary>
        private class PolylineConversionException : Exception
        {
            public PolylineConversionException()
            {
            }
        }

        private class LoadDrawingDatabaseException : Exception
        {
            public LoadDrawingDatabaseException(string message) : base(message)
            {
            }
        }
    }
}
