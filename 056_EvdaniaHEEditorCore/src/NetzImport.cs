/*
 * Imports a sewer network from one of several file formats (HYSTEM-EXTRAN model or result
 * databases, GIPS MDB, HE6 net files and MDBs, ISYBAU K and XML, SWMM, DWA-M 150) into an existing
 * EvdaniaSystem. Import never writes into the target directly: it first loads the file into a
 * separate staging system owned by an ExtranIOManager, reprojects it if the coordinate systems
 * differ, post-processes it per format, and then merges it into the target. The fields set by the
 * constructor fix the format, the merge option and the class selection that Import reads. After
 * the merge, Import always accepts, validates and reports, except where it returns early on a
 * missing selection or missing Stammdatenkollektiv. The static ImportMdb converts an MDB into a
 * new model database on its own, apart from the instance state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using DotSpatial.Projections;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.IsybauXML;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// One instance stands for one configured import; the constructor stores the settings and
    /// Import runs the whole pipeline, so the only public call order is construct, optionally set
    /// ConsoleApplication or SWMMSpeicherkonstanteBerechnen, then Import.
    /// </summary>
    public class NetzImport
    {
        /// <summary>
        /// Target system that receives the merged result; it also supplies the GIPS/FogPro flags,
        /// pipe calculator and coordinate system copied to or compared with the staging system.
        /// </summary>
        private EvdaniaSystem _extranSystem;
        /// <summary>
        /// Path of the source file; for GipsMdb, Import overwrites it with the converted .idbf
        /// path, so a later Import call on the same instance reads the .idbf.
        /// </summary>
        private string _fileName;
        private ENetzImport _eNetzImport;
        private EMergeOption _mergeOption;
        /// <summary>
        /// Class names selected for import; only filled when _alle is false and the format is one
        /// of the four HE7/HE8 database types, otherwise it stays null.
        /// </summary>
        private List<string> _klassenListe;
        private List<ENetzImportObjekte> _netzImportObjekte;
        /// <summary>
        /// True when every class is imported; then _klassenListe stays null and the post-processing
        /// checks treat every class as selected.
        /// </summary>
        private bool _alle;
        /// <summary>
        /// Passed to the merge as its delete flag for HE model databases and ISYBAU XML; other
        /// formats merge without it.
        /// </summary>
        private bool _Delete;
        private INetzImportIsybauOptionen _isybauOptionen;
        private bool _nurMitExportmarkierung;
        private bool _mitGeometrie;
        /// <summary>
        /// Only created when a CAD host is present; it snapshots configuration from the model
        /// database before the merge and reapplies it to the target at the very end of Import.
        /// </summary>
        private NetzImportPreserveConfiguration gipsPreserveConfiguration;

        /// <summary>
        /// When true, a SWMM import runs the empirical runoff parameter calculation on the staged
        /// areas and pipes before merging.
        /// </summary>
        public bool SWMMSpeicherkonstanteBerechnen { get; set; }
        /// <summary>
        /// Indicates if message boxes shall be suppressed, e.g., when running in HYSTEM-EXTRAN 6 Konsole.
        /// </summary>
        public bool ConsoleApplication { get; set; }
        
        /// <summary>
        /// Routes every user message either to the console or to a message box, depending on
        /// ConsoleApplication.
        /// </summary>
        private void ShowMessage(string message)
        {
            if (ConsoleApplication)
            {
                Console.WriteLine(message);
            }
            else
            {
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Stores the import settings; the class list and the preserve configuration are the only
        /// values derived here, everything else is copied as given.
        /// </summary>
        public NetzImport(EvdaniaSystem evdaniaSystem,
                          string fileName,
                          ENetzImport eNetzImport,
                          EMergeOption mergeOption,
                          List<ENetzImportObjekte> netzImportObjekte,
                          bool alle,
                          bool loeschen,
                          bool nurMitExportmarkierung,
                          INetzImportIsybauOptionen isybauOptionen,
                          bool mitGeometrie)
        {
            _extranSystem = evdaniaSystem;
            _fileName = fileName;
            // Used only to turn the selected import objects into class names; for other formats it
            // is created and left unused.
            NetzImportObjekte netzImportObjekteManager = new NetzImportObjekte(eNetzImport, mitGeometrie);
            _eNetzImport = eNetzImport;
            _mergeOption = mergeOption;
            _netzImportObjekte = netzImportObjekte;
            _alle = alle;
            _Delete = loeschen;
            if (!_alle)
            {
                // Only the four database formats filter by class, so only they need the class
                // list; for all other formats the selection list is ignored.
                if ((eNetzImport == ENetzImport.He7IdbfModellDb) ||
                    (eNetzImport == ENetzImport.He7IdbfErgebnisDb) ||
                    (eNetzImport == ENetzImport.He8IdbmModellDb) ||
                    (eNetzImport == ENetzImport.He8IdbrErgebnisDb))
                {
                    _klassenListe = netzImportObjekteManager.GetKlassen(netzImportObjekte);
                }
            }
            _isybauOptionen = isybauOptionen;
            _nurMitExportmarkierung = nurMitExportmarkierung;
            _mitGeometrie = mitGeometrie;
            // Reset here so message boxes are the default; a console caller sets
            // ConsoleApplication to true after construction.
            ConsoleApplication = false;

            if (IstAcad())
            {
                gipsPreserveConfiguration = new NetzImportPreserveConfiguration();
            }
        }

        /// <summary>
        /// EditorManager holds WPF state, which Mono cannot load (no PresentationFramework): a console import there
        /// runs without the CAD host.
        /// </summary>
        private static bool IstAcad()
        {
            // Any TypeLoadException while reading the host flag means the editor types are
            // unavailable, which is treated as running without a CAD host.
            try
            {
                return LeseIsAcad();
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>
        /// Keeping the EditorManager access in its own method lets a type load failure surface at
        /// the call inside IstAcad's try block, where it can be caught.
        /// </summary>
        private static bool LeseIsAcad()
        {
            return EditorManager.Manager.IsAcad;
        }

        /// <summary>
        /// Prüft, ob eine gültige Datei ausgewählt wurde.
        /// </summary>
        private bool CheckDateiName()
        {
            // A file name is valid only if it is non-blank and names an existing file; both
            // failures lead to the same message.
            bool ok = !string.IsNullOrWhiteSpace(_fileName);
            if (ok)
            {
                if (!File.Exists(_fileName))
                {
                    ok = false;
                }
            }

            if (!ok)
            {
                MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.DateinamenEingeben);
            }
            return ok;
        }

        /// <summary>
        /// Runs the whole import in stages: stage the file into a fresh system, reproject from
        /// sourceKBS, post-process per format, merge into the target, then clean up groups and
        /// display profiles; sourceKBS may be null to skip the coordinate handling.
        /// </summary>
        public void Import(ProjectionInfo sourceKBS)
        {
            if (!CheckDateiName())
            {
                return;
            }
            // The start notification is only sent after the file name check passes, so a failed
            // check sends neither start nor end notification.
            _extranSystem.NotifyImportStartet();

            // A separate staging system receives the file contents; the target is only touched by
            // the merge further down.
            ExtranIOManager manager = new ExtranIOManager();
            manager.CreateExtranSystem();
            // The staging system gets the same GIPS/FogPro flags and pipe calculator as the
            // target, so objects created during the import see the same settings as the target's
            // objects.
            manager.ExtranSystem.IsGips = _extranSystem.IsGips;
            manager.ExtranSystem.IsFogPro = _extranSystem.IsFogPro;
            var extranHelp = manager.ExtranSystem as ExtranSystem;
            extranHelp.RohrFullCalculator = (_extranSystem as ExtranSystem).RohrFullCalculator;
            // Set to true by GetSourceIdbf when the database had to be copied to a temp file; it
            // then also decides whether the copy's converted database is deleted afterwards.
            bool copyFromTmpFile = false;
            string selectedSource = _fileName;
            try
            {
                // The default manager type is kept for HE8 formats; only HE7 and GIPS sources
                // force Firebird.
                EnumDbManagerType dbManagerType = DirectDatabase.DefaultDbManagerType;
                if (_eNetzImport == ENetzImport.He7IdbfModellDb || _eNetzImport == ENetzImport.He7IdbfErgebnisDb || _eNetzImport == ENetzImport.GipsMdb)
                {
                    dbManagerType = EnumDbManagerType.Firebird; //erzwingt, daß die idbf's erkannt werden (es gibt zwei wegen compression!)
                }
                // A GIPS MDB is first converted into an .idbf with the same base name, and from
                // then on handled like an HE7 model database; a failed conversion ends the import
                // through the exception handler below.
                if (_eNetzImport == ENetzImport.GipsMdb)
                {
                   if (!ConvertMdb2Idbf.Convert(_fileName, Path.ChangeExtension(_fileName, "idbf"), _nurMitExportmarkierung, out bool hasError))
                   {
                       throw new EvdaniaImportException("MDB-Konvertierung fehlgeschlagen (" + _fileName + ")");
                   }
                   _fileName = Path.ChangeExtension(_fileName, "idbf");
                }
                switch (_eNetzImport)
                {
                    case ENetzImport.He7IdbfModellDb:
                    case ENetzImport.He8IdbmModellDb:
                    case ENetzImport.GipsMdb:
                        {
                            // May return a temp copy instead of the original path when the file's
                            // lowest stored DB version is older than the current model version.
                            selectedSource = GetSourceIdbf(_fileName, dbManagerType, ref copyFromTmpFile);
                            manager.Import.ExtranSystem.UpdateToSqliteIfFirebird(selectedSource, !copyFromTmpFile, true);
                            // The model data are then read from the file of the same name with
                            // extension .idbm; if that file is not there, nothing is imported and
                            // no message is shown here.
                            selectedSource = Path.ChangeExtension(selectedSource, ".idbm");
                            if (File.Exists(selectedSource))
                            {
                                manager.Import.Modelldatenbank(selectedSource, _klassenListe, false);

                                // Taken after the staging import and before the merge, so the
                                // configuration from the source database can be reapplied to the
                                // target once the merge is done.
                                gipsPreserveConfiguration?.PreserveConfiguration(selectedSource, manager);
                                
                                SpeicherschachtDO.BerechneVolumenVollfuellung(manager.ExtranSystem.GetList<SpeicherschachtDO>());
                                // The .idbf produced by the MDB conversion is removed after a
                                // successful read; a failure to delete is only logged.
                                if (_eNetzImport == ENetzImport.GipsMdb)
                                {
                                    if (System.IO.File.Exists(_fileName))
                                    {
                                        try
                                        {
                                            System.IO.File.Delete(_fileName);
                                        }
                                        catch (Exception  ex) 
                                        {
                                            Log.Message(ex);
                                        }
                                    }
                                }
                            }
                            // Only the .idbm next to a temp copy is deleted; any deletion error is
                            // ignored so the import continues.
                            if (copyFromTmpFile && System.IO.File.Exists(selectedSource))
                            {
                                try
                                {
                                    System.IO.File.Delete(selectedSource);
                                }
                                catch
                                {
                                }
                            }
                        }
                        break;
                    // Result databases follow the same path as model databases but read the .idbr
                    // file and refuse to run when nothing was selected.
                    case ENetzImport.He8IdbrErgebnisDb:
                    case ENetzImport.He7IdbfErgebnisDb:
                        {
                            if (!_alle)
                            {
                                // An empty selection stops the import with a message and an end
                                // notification, before any file is touched.
                                if (_klassenListe.Count == 0)
                                {
                                    ShowMessage(Resources.ImportKeineAuswahl);
                                    _extranSystem.NotifyImportBeendet(false);
                                    return;
                                }
                            }
                            selectedSource = GetSourceIdbf(_fileName, dbManagerType, ref copyFromTmpFile);
                            // The last argument differs from the model case; the converted file is
                            // then looked for under the .idbr extension.
                            manager.Import.ExtranSystem.UpdateToSqliteIfFirebird(selectedSource, !copyFromTmpFile, false);
                            selectedSource = Path.ChangeExtension(selectedSource, ".idbr");
                            if (File.Exists(selectedSource))
                            {
                                try
                                {
                                    // Result data always use the default manager type, even when
                                    // Firebird was forced for reading the version info.
                                    manager.Import.ReportDatenbank(selectedSource, _klassenListe, DirectDatabase.DefaultDbManagerType, true);
                                }
                                catch (HeViewerFreeImportException ex2)
                                {
                                    // This exception type is reported to the log and a message box
                                    // but does not stop the remaining import steps.
                                    string message = ex2.Message + " (" + _fileName + ")";
                                    Log.Message(message);
                                    MessageBox.Show(message);
                                }
                            }
                            if (copyFromTmpFile && File.Exists(selectedSource))
                            {
                                File.Delete(selectedSource);
                            }
                        }
                        break;
                    case ENetzImport.He6Netzdatei:
                        {
                            // The HE6 net file is read directly, then the staged data are
                            // converted with ConvertVersionLessOrEqual72.
                            manager.Import.Netzdatei(_fileName, "", true);
                            (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                        }
                        break;
                    case ENetzImport.He6Mdb:
                        {
                            // HE6 MDBs go through a ProgramManager wired to the same IO manager,
                            // so the data land in the same staging system.
                            ProgramManager programManager = new ProgramManager();
                            programManager.IoManager = manager;
                            // The model database name is saved before Datenimport and written back
                            // afterwards, so the staging system keeps the database it had before
                            // the HE6 import.
                            var saveSQliteDb = programManager.ExtranSystem.ModelDatabaseName;
                            // Simulation and report database creation are switched off so
                            // Datenimport only reads data.
                            programManager.Extran.GeneralManager.ExtranSystem.Simulation = false;
                            programManager.Extran.CreateReportDb = false;
                            programManager.Extran.Datenimport(_fileName, "", true, false);
                            if (saveSQliteDb != null)
                            {
                                programManager.ExtranSystem.ModelDatabase.DatabaseName = saveSQliteDb;
                            }
                            programManager.ExtranSystem.ModelDatabaseName = saveSQliteDb;
                            (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                            // Marked as changed so the restored model database counts as modified.
                            programManager.ExtranSystem.ModelDatabase.HasChanged = true;
                        }
                        break;
                    case ENetzImport.Isybau1996K:
                        {
                            // References are not set while reading the K file; geometry and
                            // missing coordinates are fixed after the merge in the second switch.
                            manager.ExtranSystem.SetReferences = false;
                            manager.Import.Isybau96k(_fileName);
                            (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                        }
                        break;
                    case ENetzImport.Isybau2006Xml: 
                    {
                        // Each ISYBAU XML version requires a Stammdatenkollektiv; without one the
                        // import stops with a message before reading the file.
                        if(string.IsNullOrEmpty(_isybauOptionen.StammdatenKollektiv))
                        {
                            ShowMessage(string.Format(Resources.KeinStammkollektiv, string.Empty));
                            _extranSystem.NotifyImportBeendet(false);
                            return;
                        }
                        // The 2006 reader gets the shared option set without the Hauptfläche
                        // options; the 2013 and 2017 readers add those, and the 2024 reader also
                        // gets the Abflussparameter and real profile options.
                        manager.Import.Isybau2006Stammdaten(_fileName, _isybauOptionen.StammdatenKollektiv,
                            _isybauOptionen.HydraulikdatenKollektiv, _isybauOptionen.ProfilNrBeibehalten,
                            _isybauOptionen.HoGImportEinzelflflaechen, _isybauOptionen.HoGImportSammelflaechen,
                            _isybauOptionen.HmGImportEinzeflflaechenInAg, _isybauOptionen.HmGImportSammelflaechenInAg, _isybauOptionen.ApAlsSchachtWennAnHaltung);
                    }
                        break;
                    case ENetzImport.Isybau2013Xml: 
                    {
                        if(string.IsNullOrEmpty(_isybauOptionen.StammdatenKollektiv))
                        {
                            ShowMessage(string.Format(Resources.KeinStammkollektiv, string.Empty));
                            _extranSystem.NotifyImportBeendet(false);
                            return;
                        }
                        manager.Import.Isybau2013Stammdaten(_fileName, _isybauOptionen.StammdatenKollektiv,
                            _isybauOptionen.HydraulikdatenKollektiv, _isybauOptionen.ProfilNrBeibehalten,
                            _isybauOptionen.HoGImportEinzelflflaechen, _isybauOptionen.HoGImportSammelflaechen,
                            _isybauOptionen.HmGImportEinzeflflaechenInAg, _isybauOptionen.HmGImportSammelflaechenInAg, _isybauOptionen.HauptFlImportEinzel, _isybauOptionen.HauptFlImportSammel, _isybauOptionen.ApAlsSchachtWennAnHaltung);
                    }
                        break;
                    case ENetzImport.Isybau2017Xml:
                    {
                        if(string.IsNullOrEmpty(_isybauOptionen.StammdatenKollektiv))
                        {
                            ShowMessage(string.Format(Resources.KeinStammkollektiv, string.Empty));
                            _extranSystem.NotifyImportBeendet(false);
                            return;
                        }
                        manager.Import.Isybau2017Stammdaten(_fileName, _isybauOptionen.StammdatenKollektiv,
                            _isybauOptionen.HydraulikdatenKollektiv, _isybauOptionen.ProfilNrBeibehalten,
                            _isybauOptionen.HoGImportEinzelflflaechen, _isybauOptionen.HoGImportSammelflaechen,
                            _isybauOptionen.HmGImportEinzeflflaechenInAg, _isybauOptionen.HmGImportSammelflaechenInAg, _isybauOptionen.HauptFlImportEinzel, _isybauOptionen.HauptFlImportSammel, _isybauOptionen.ApAlsSchachtWennAnHaltung);
                    }
                    break;
                    case ENetzImport.Isybau2024Xml:
                    {
                        if(string.IsNullOrEmpty(_isybauOptionen.StammdatenKollektiv))
                        {
                            ShowMessage(string.Format(Resources.KeinStammkollektiv, string.Empty));
                            _extranSystem.NotifyImportBeendet(false);
                            return;
                        }
                        // Only this version receives AbflussparameterErzeugen, the same option
                        // that DeleteRedundantAbflussparameterISYBAU2024 checks after import.
                        manager.Import.Isybau2024Stammdaten(_fileName, _isybauOptionen.StammdatenKollektiv,
                            _isybauOptionen.HydraulikdatenKollektiv, _isybauOptionen.ProfilNrBeibehalten,
                            _isybauOptionen.HoGImportEinzelflflaechen, _isybauOptionen.HoGImportSammelflaechen,
                            _isybauOptionen.HmGImportEinzeflflaechenInAg, _isybauOptionen.HmGImportSammelflaechenInAg, _isybauOptionen.HauptFlImportEinzel, _isybauOptionen.HauptFlImportSammel, _isybauOptionen.ApAlsSchachtWennAnHaltung, _isybauOptionen.AbflussparameterErzeugen, _isybauOptionen.RealeProfilgeometrien);
                    }
                    break;
                    // SWMM is read by its own importer class working on the same IO manager and
                    // source file.
                    case ENetzImport.Swmm:
                        SwmmImport swmmImport = new SwmmImport(manager, _fileName);
                        swmmImport.Import();
                        break;
                    case ENetzImport.DwaM150:
                    {
                        // Validation is switched off while reading so the partial network is not
                        // checked object by object, then switched back on and run once over
                        // everything.
                        manager.ExtranSystem.DoValidation = false;
                        manager.Import.DwaM150(_fileName);
                        manager.ExtranSystem.DoValidation = true;
                        manager.ExtranSystem.ValidateAll();
                    }
                        break;
                }

                // Must run before reprojection: if the target holds no map objects, it takes
                // sourceKBS as its own system, the authority codes below then match and no
                // reprojection happens.
                SetProjectionInfoIfNoGeometryObjects(sourceKBS);

                //Koordinaten transformieren
                if (sourceKBS != null)
                {
                    // Reprojection works on the staged data only; the target keeps its coordinate
                    // system.
                    var extranSystemHelp = manager.Import.ExtranSystem as ExtranSystem;
                    if (extranSystemHelp != null)
                    {
                        var destExtran = _extranSystem as ExtranSystem;
                        if (destExtran != null)
                        {
                            // Comparison is by authority code only; equal codes skip the
                            // transformation entirely.
                            if (sourceKBS.AuthorityCode != destExtran.Koordinatenbezugssystem.AuthorityCode)
                            {
                                // The staged system is labelled with the source system first so
                                // Reproject knows what to transform from.
                                extranSystemHelp.Koordinatenbezugssystem = sourceKBS;
                                extranSystemHelp.Reproject(destExtran.Koordinatenbezugssystem, null, false,
                                    out bool transformationHasException);
                                // A transformation error becomes an EvdaniaImportException, which
                                // the handler below shows without logging, and the merge does not
                                // run.
                                if (transformationHasException)
                                {
                                    throw new EvdaniaImportException(string.Format(Resources.NetzImportReprojectionError, sourceKBS.AuthorityCode, destExtran.Koordinatenbezugssystem.AuthorityCode));
                                }
                            }
                        }
                    }
                }
                // Applied to the staged system before merging, so imported entities that carry a
                // GIPS number are flagged for redraw.
                SetGipsRedraw(manager.ExtranSystem);

                // Format-specific post-processing and merge; each branch decides how the staged
                // data are joined into the target.
                switch (_eNetzImport)
                {
                    case ENetzImport.He7IdbfModellDb:
                    case ENetzImport.He8IdbmModellDb:
                        {
                            // Sonderprofil and Abwasserbehandlung cleanup only runs when those
                            // classes were actually imported, either by selection or because all
                            // classes were.
                            if (_alle || (_klassenListe != null && _klassenListe.Contains("SonderprofilDO")))
                                PostProcessingSonderprofil(manager.ExtranSystem);
                            if (_alle || (_klassenListe != null && _klassenListe.Contains("AbwasserbehandlungDO")))
                                PostProcessingAbwasserbehandlung(manager.ExtranSystem);
                            // Applies only to a full HE7 model import without geometry.
                            if ((_eNetzImport == ENetzImport.He7IdbfModellDb) && _alle)
                            {
                                if (!_mitGeometrie)
                                {
                                    //ACHTUNG alte Einzugsflächen sind nicht mehr erwünscht , da Profilflächen verwendet werden
                                    manager.ExtranSystem.GetList<GipsEinzugsflaecheDO>().ForEach(ent => manager.ExtranSystem.Delete(ent));
                                    SetPolyFlaecheNull(manager.ExtranSystem);
                                }
                            }
                            // Regenschreiber totals are zeroed before the merge so they are
                            // recalculated in the target.
                            ResetRegenschreiberBerechneteWerte(manager.ExtranSystem);
                            // HE model databases use a dedicated merge object that honours the
                            // delete flag; result databases use the target's own Merge.
                            MergeExtranSystems merge = new MergeExtranSystems(manager.ExtranSystem, _extranSystem);
                            merge.Delete = _Delete;
                            merge.Start(_mergeOption, false);
                        }
                        break;
                    case ENetzImport.He8IdbrErgebnisDb:
                    case ENetzImport.He7IdbfErgebnisDb:
                        {
                            if (_alle || (_klassenListe != null && _klassenListe.Contains("AbwasserbehandlungDO")))
                                PostProcessingAbwasserbehandlung(manager.ExtranSystem);
                            // Imported Hystem parameter sets whose name matches an existing set in
                            // the target are removed from the staged data, so the target's sets of
                            // that name are kept. Example: target has sets A and B, import has B
                            // and C; B is dropped and only C is merged.
                            List<HysParParametersatzDO> currentHystems = _extranSystem.GetList<HysParParametersatzDO>();
                            List<HystemParametersatzDO> importedHystems = manager.ExtranSystem.GetList<HystemParametersatzDO>();
                            if (currentHystems.Count > 0 && importedHystems.Count > 0)
                            {
                                foreach (HysParParametersatzDO alt in currentHystems)
                                {
                                    var neu = importedHystems.FirstOrDefault(h => h.Name == alt.Name);
                                    if (neu != null)
                                    {
                                        manager.ExtranSystem.Delete(neu);
                                    }
                                }
                            }
                            // Area handles and polygon flags are cleared for result imports in
                            // every case, not only for some classes.
                            SetPolyFlaecheNull(manager.ExtranSystem);
                            ResetRegenschreiberBerechneteWerte(manager.ExtranSystem);
                            _extranSystem.Merge(manager.ExtranSystem, _mergeOption);
                        }
                        break;
                    case ENetzImport.GipsMdb:
                    {
                         // Every group of the target is deleted before the GIPS merge, so groups
                         // afterwards come only from the GIPS data.
                         _extranSystem.GetList<GruppeDO>().ForEach(gzo => gzo.Delete());
                        _extranSystem.MergeGips5(manager.ExtranSystem);
                        break;
                    }
                    case ENetzImport.Isybau2006Xml:
                    case ENetzImport.Isybau2013Xml:
                    case ENetzImport.Isybau2017Xml:
                    case ENetzImport.Isybau2024Xml:
                    {
                        //Geometry muss gesetzt werden, da ab hier nichts mehr umgerechnet wird. Alle Handles wurden gesetzt.
                        foreach (var k in manager.ExtranSystem.GetList<KanteDO>())
                        {
                            // Edges without geometry get it here because later steps no longer
                            // convert coordinates, as noted above.
                            if (k.Geometry == null)
                            {
                                k.UpdateGeometry();
                            }
                        }
                        // Redundant Abflussparameter are removed from the staged data before the
                        // merge so the target's parameters of the same name stay.
                        DeleteRedundantAbflussparameterISYBAU2024(manager);
                        _extranSystem.Merge(manager.ExtranSystem, _mergeOption, _Delete, false);

                        // After the merge every area in the target, not only the imported ones,
                        // rechecks references and revalidates.
                        _extranSystem.GetList<FlaecheDO>()?.ForEach(f =>
                        {
                            f.CheckReferences();
                            f.ReValidate();
                        });
                        // Profile types and full-flow discharges are derived only after the merge,
                        // when imported pipes and target objects are linked.
                        StammImporter.SetProfilTypenImportierterHaltungen(manager.ExtranSystem, _extranSystem);
                        (_extranSystem as ExtranSystem).CalcQVollAll();
                        break;
                    }
                    // For ISYBAU K the merge comes first and the fixes run afterwards on the
                    // staged objects.
                    case ENetzImport.Isybau1996K:
                        _extranSystem.Merge(manager.ExtranSystem, _mergeOption);
                        _extranSystem.ValidateAll();

                        foreach (var k in manager.ExtranSystem.GetEnum<KanteDO>())
                        {
                            k.UpdateGeometry();
                        }

                        //Einleiter im Import haben evtl. x=0,y=0, dann Einleiterkoordinaten neu berechnen
                        foreach (var e in manager.ExtranSystem.GetEnum<EinzeleinleiterDO>())
                        {
                            // Only newly created dischargers are repositioned; those with no
                            // coordinates or exactly (0,0) get a point computed from their pipe.
                            if (e.IsNew())
                            {
                                if ((!e.XKoordinate.HasValue) || (!e.YKoordinate.HasValue) ||
                                    ((e.XKoordinate.Value == 0) && (e.YKoordinate.Value == 0)))
                                {
                                    // Example: a new discharger with X=0, Y=0 gets both values
                                    // replaced by the point returned for its pipe; one with X=0,
                                    // Y=12 keeps its coordinates.
                                    PointF koordinaten = e.RohrRef.GetEinleiterKoordinaten(5, false);
                                    e.XKoordinate = koordinaten.X;
                                    e.YKoordinate = koordinaten.Y;
                                }
                            }
                        }
                        ImportIsybau96K.SonderprofileErzeugen(manager.ExtranSystem, _extranSystem);
                        break;
                    case ENetzImport.Swmm:
                        {
                            // The empirical calculation is done on the staged system so the
                            // results are merged together with the SWMM objects.
                            if (SWMMSpeicherkonstanteBerechnen)
                            {
                                var calculator = new AbflusskonzParameterEmpirischAssistent(manager.ExtranSystem,
                                    manager.ExtranSystem.GetList<FlaecheDO>(), manager.ExtranSystem.GetList<RohrDO>())
                                { HaltungsFlaechenAnsatz = true };
                                calculator.Calculate();
                            }
                            _extranSystem.Merge(manager.ExtranSystem, _mergeOption);
                            break;
                        }
                    // HE6 net files, HE6 MDBs and DWA-M 150 use a plain merge with the chosen
                    // option.
                    default:
                        _extranSystem.Merge(manager.ExtranSystem, _mergeOption);
                        break;
                }

                // Runs after every format's merge to remove group entries that no longer point to
                // an element.
                GruppenzuordnungDO.ClearUnrefElements(_extranSystem);

                // Shapefile paths are read from the target after the merge, so they include the
                // shapefiles just merged in.
                List<string> existingShapefiles = _extranSystem.GetList<ShapeFileDO>().Select(s => s.Path).ToList();
                IEnumerable<string> importierteDarstellungsprofilNamen = manager.ExtranSystem.GetList<DarstellungsprofilDO>().Select(d => d.Name);
                // Only target display profiles whose name also exists in the imported data are
                // cleaned.
                foreach (DarstellungsprofilDO darstellungsprofil in _extranSystem.GetList<DarstellungsprofilDO>(d => importierteDarstellungsprofilNamen.Contains(d.Name)))
                {
                    ClearDarstellungsprofilAuxiliaryLayers(darstellungsprofil, existingShapefiles);
                }
            }
            catch (EvdaniaImportException evdaniaEx)
            {
                ShowMessage(evdaniaEx.Message);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                ShowMessage(ex.Message);
            }

            // These closing steps run after success and after a caught exception, but not after
            // the early returns above.
            _extranSystem.SetAllAccepted();
            // For HE database formats, earlier validation messages are dropped before
            // revalidation, so only messages from this run remain.
            if (_eNetzImport == ENetzImport.He7IdbfErgebnisDb || _eNetzImport == ENetzImport.He7IdbfModellDb || _eNetzImport == ENetzImport.He8IdbrErgebnisDb || _eNetzImport == ENetzImport.He8IdbmModellDb)
            {
                _extranSystem.Validator.Clear();
            }
            _extranSystem.ValidateAll();

            // The end message mentions Meldungen only when validation found at least one error.
            string meldung = Resources.ImportBeendet;
            if (_extranSystem.Validator.AnzahlFehler > 0)
            {
                meldung = meldung + " " + Resources.Meldungen;
            }
            ShowMessage(meldung);

            // The staging manager is closed before reapplying the preserved configuration and
            // sending the end notification.
            manager.Close();

            gipsPreserveConfiguration?.ApplyConfiguration(_extranSystem);
            _extranSystem.NotifyImportBeendet(false);
        }

        /// <summary>
        /// Deletes each staged Abflussparameter whose name already exists in the target; does
        /// nothing unless AbflussparameterErzeugen is set.
        /// </summary>
        private void DeleteRedundantAbflussparameterISYBAU2024(ExtranIOManager manager)
        {
            if (_isybauOptionen.AbflussparameterErzeugen)
            {
                foreach (AbflussParameterDO parameter in manager.ExtranSystem.GetList<AbflussParameterDO>())
                {
                    if (_extranSystem.GetByName<AbflussParameterDO>(parameter.Name) != null)
                    {
                        manager.ExtranSystem.Delete(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// Gives an empty target the source coordinate system; a null sourceKBS or a target that is
        /// not an ExtranSystem leaves it unchanged.
        /// </summary>
        private void SetProjectionInfoIfNoGeometryObjects(ProjectionInfo sourceKBS)
        {
            if (sourceKBS == null)
            {
                return;
            }

            if ((_extranSystem as ExtranSystem) is ExtranSystem destinationExtranSystem)
            {
                //for HYSTEM-EXTRAN 6 Konsole, which creates ExtranSystem in background, but
                //shows grayed LageplaneinstellungenForm in front, although first of all for 
                //importing Regendaten no graphics must be available.
                if (!_extranSystem.ContainsAny<Evdania.Gis.Interfaces.IMapObjekt>())
                {
                    // Only when the target holds no map object at all; any existing map object
                    // keeps the target's system and leads to reprojection instead.
                    destinationExtranSystem.Koordinatenbezugssystem = sourceKBS;
                }
            }
        }

        /// <summary>
        /// Removes FeatureLayer entries whose Source path is not among the target's shapefile paths
        /// from the profile's XML content and writes the result back.
        /// </summary>
        private void ClearDarstellungsprofilAuxiliaryLayers(DarstellungsprofilDO darstellungsprofil, List<string> existingShapefiles)
        {
            // The profile content is stored as a char array holding an XML document.
            string darstellungsprofilInhalt = new string(darstellungsprofil.Inhalt);
            XmlDocument darstellungsprofilXmlDoc = new XmlDocument();
            darstellungsprofilXmlDoc.LoadXml(darstellungsprofilInhalt);
            XmlElement darstellungsprofilRoot = darstellungsprofilXmlDoc.DocumentElement;
            List<XmlNode> shapesWithMissingProjectionFile = new List<XmlNode>();
            // Only documents whose root element is EvdaniaLayerDefinition are inspected; any other
            // content is left unchanged.
            if (darstellungsprofilRoot != null && darstellungsprofilRoot.Name == "EvdaniaLayerDefinition")
            {
                // Children are only collected while walking, and removed afterwards, so the
                // sibling walk is not disturbed by removals.
                for (XmlNode child = darstellungsprofilRoot.LastChild; child != null; child = child.PreviousSibling)
                {
                    //Nur die Hilfsthemen zu Löschen
                    if (child.Name == "FeatureLayer")
                    {
                        // A layer without a Source attribute is kept; only layers with a path
                        // unknown to the target are removed.
                        string shapePath = child.Attributes?["Source"]?.Value;
                        // Example: paths {a.shp, b.shp} exist and layers point to a.shp and c.shp;
                        // only the c.shp layer is removed.
                        if (shapePath != null && !existingShapefiles.Contains(shapePath))
                        {
                            shapesWithMissingProjectionFile.Add(child);
                        }
                    }
                }
            }

            // When nothing was removed, the content is not rewritten.
            if (shapesWithMissingProjectionFile.Any())
            {
                //1.4.2015 Done: fehlendes Projektionsfiles von Profilgeometrie.shp durch Referenz existieren nun im importierten Modell die gleichen Layer doppelt und das Darstellungsprofil hält den alten weg weg zur shp
                foreach (XmlNode shapeLayer in shapesWithMissingProjectionFile)
                {
                    darstellungsprofilRoot.RemoveChild(shapeLayer);
                }

                // The document is serialized through an XmlWriter into a string, which then
                // replaces the char array.
                using (StringWriter stringWriter = new StringWriter())
                {
                    using (XmlWriter xw = XmlWriter.Create(stringWriter))
                    {
                        darstellungsprofilXmlDoc.WriteTo(xw);
                        xw.Flush();
                        darstellungsprofilInhalt = stringWriter.GetStringBuilder().ToString();
                    }
                }
                darstellungsprofil.Inhalt = darstellungsprofilInhalt.ToCharArray();
            }
        }

        /// <summary>
        /// 23.03.06 Wenn das CAD im GIPS-Mode ist, muss auch die Geometrie mittels Update redrawn im CAD erscheinen.
        /// Daher muss für alle Objekte, die eine Referenz auf die Geometrie im CAD habe, gesetzt werden,
        /// so dass das Element evtl. neu gezeichnet wird.
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        private void SetGipsRedraw(EvdaniaSystem evdaniaSystem)
        {
            // Nothing is flagged unless the system is in GIPS mode.
            if (evdaniaSystem.IsGips)
            {
                // Only entities that are EvdaniaObjektDO and have a GIPS number other than -1 are
                // flagged.
                foreach (KeyValuePair<Int32, IBusinessEntity> pEntry in evdaniaSystem.EntityList)
                {
                    if (pEntry.Value is EvdaniaObjektDO entity)
                    {
                        if (-1 != entity.GipsNo)
                        {
                            //Prüft intern, ob geändert wurde
                            entity.Redraw = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// setzt die Polygonflaechenhandles auf NULL um zu einem sehr frühes GIS-Zugriff von Polygonflaeche zu vermeiden, z.B. beim Merge vom Gips-Controll (ClassifyIdent von Polygonflaeche wird disabled da Sie veraendert wird)
        /// </summary>
        private void SetPolyFlaecheNull(EvdaniaSystem system)
        {
            // Clears the handle and the polygon flag on every area of the given system.
            system.GetList<FlaecheDO>().ForEach(f =>
                                                {
                                                    f.Handle = null;
                                                    f.IstPolygonalflaeche = false;
                                                });
        }
        
        /// <summary>
        /// setzt die im Regenschreiber automatisch berechneten Werte wieder auf 0, 
        /// damit sie ggf. neu berechnet werden können
        /// </summary>
        private void ResetRegenschreiberBerechneteWerte(EvdaniaSystem system)
        {
            // Zeros the eight area and discharge totals and the pipe count of every
            // Regenschreiber.
            system.GetList<RegenschreiberDO>().ForEach(r =>
                                                {
                                                    r.AbflussAussengebiete = 0;
                                                    r.AbflussDurchlaessig = 0;
                                                    r.AbflussUndurchlaessig = 0;
                                                    r.AbflussGesamt = 0;
                                                    r.FlaecheAussengebiete = 0;
                                                    r.FlaecheDurchlaessig = 0;
                                                    r.FlaecheUndurchlaessig = 0;
                                                    r.FlaecheGesamt = 0;
                                                    r.AnzahlHaltungen = 0; // AnzahlHaltungen wird beim Validieren wieder gesetzt
                                                });
        }

        /// <summary>
        /// Calls DataHasChanged on every Sonderprofil of the given system.
        /// </summary>
        private void PostProcessingSonderprofil(EvdaniaSystem evdaniaSystem)
        {
            evdaniaSystem.GetList<SonderprofilDO>().ForEach(ent => ent.DataHasChanged());
        }

        /// <summary>
        /// After rechecking references, every Abwasserbehandlung lacking either a substance or a
        /// node reference is deleted from the system.
        /// </summary>
        private void PostProcessingAbwasserbehandlung(EvdaniaSystem evdaniaSystem)
        {
            evdaniaSystem.GetList<AbwasserbehandlungDO>().ForEach(ent =>
                                                    {
                                                        ent.CheckReferences();
                                                        if (ent.StoffRef == null || ent.KnotenRef == null)
                                                        {
                                                            evdaniaSystem.Delete(ent);
                                                        }
                                                    });
        }

        /// <summary>
        /// Returns the path to read: the original file, or a temp copy with the same extension when
        /// the file's lowest stored DB version is below InfoModellDBVersion; copyFromTmpFile is
        /// only ever set to true here, never reset.
        /// </summary>
        private static string GetSourceIdbf(string selectedSource, EnumDbManagerType dbManagerType, ref bool copyFromTmpFile)
        {
            string mdbTmp = selectedSource;
            int? version = null;
            // The extension is kept so the temp copy is recognised as the same kind of database.
            string extension = Path.GetExtension(selectedSource);
            DirectDatabase directDatabase = new DirectDatabase(dbManagerType);
            try
            {
                // Errors while opening or reading the version info are only logged; version then
                // stays null and the original path is returned.
                directDatabase.Open(selectedSource);
                foreach (EvdaniaProgInfo progInfo in directDatabase.GetProgInfos())
                {
                    // Keeps the lowest DBVersion among all entries. Example: versions 5, 3, 7 give
                    // 5, then 3 (since 5 <= 3 is false), then 7 is skipped, so the result is 3.
                    if (version.HasValue && version <= progInfo.DBVersion)
                    {
                        continue;
                    }

                    version = progInfo.DBVersion;
                }
            }
            catch (System.Exception ex)
            {
                Log.Message(ex);
            }
            finally
            {
                directDatabase.Close();
            }

          
            // No version info, or a lowest version at or above the current model version, keeps
            // the original path.
            if (version.HasValue && version.Value < EvdaniaSystem.InfoModellDBVersion)
            {
                //Datei kopieren und Temp-Namen ermitteln, damit nicht gesperrt wird
                mdbTmp = Path.GetTempFileName();
                // The temp name ending in .tmp gets the source extension instead, e.g. .tmp
                // becomes .idbf.
                mdbTmp = mdbTmp.Replace(".tmp", extension);
                if (File.Exists(selectedSource))
                {
                    // The copy overwrites any file already at the temp path; when the source is
                    // missing, the temp path is still returned and the flag still set.
                    File.Copy(selectedSource, mdbTmp, true);
                }

                copyFromTmpFile = true;
            }
            return mdbTmp;
        }

        /// <returns>false=Erfolg;true=Fehlermeldung</returns>
        public static bool ImportMdb(string sourcefile, string destfile, bool onlyexportmarked = false)
        {
            // Stays true unless the save completes; per the doc comment, true reports an error and
            // false reports success.
            bool returnValue = true;
            // Works on its own ProgramManager, independent of any NetzImport instance.
            ProgramManager manager = new ProgramManager();
            try
            {
                manager.IoManager.CreateExtranSystem();
                // An existing destination file is deleted so a new model database is created in
                // its place.
                if (File.Exists(destfile))
                {
                    File.Delete(destfile);
                }
                // The model database must exist before the MDB imports so the imported data can be
                // saved into it.
                manager.ExtranSystem.CreateModelDatabase(destfile, "");
                manager.ExtranSystem.DoModelDatabase();
                manager.IoManager.Import.AlleExtranParameterMDB(sourcefile);
                manager.IoManager.Import.AlleHystemParameterMDB(sourcefile);
                manager.IoManager.Import.AlleZebevParameterMDB(sourcefile);
                manager.IoManager.Import.SonderprofilMdb(sourcefile, onlyexportmarked);
                manager.IoManager.Import.NetzMDB(sourcefile, "", true, onlyexportmarked);
                (manager.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                manager.ExtranSystem.SetAllCreated();
                // The save result is inverted to fit the return convention: a successful save
                // returns false.
                return !manager.ExtranSystem.SaveModelDatabase();
            }
            catch (IOException ex)
            {
                // An IOException whose message starts with tempFile= returns true without a
                // message; other IOExceptions also end with true, also without a message.
                if (ex.Message.StartsWith("tempFile="))
                {
                    return returnValue;
                }
            }
            catch (Exception ex)
            {
                // Any other exception is shown in a message box and the method returns true.
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                try
                {
                    // The staging system is closed in every case; errors while closing are
                    // swallowed as the existing comment explains.
                    manager.ExtranSystem?.Close();
                }
                catch (Exception)
                {
                    //Fehlermeldung ist im ersten Fehler LogFile berücksichtigt, daher nicht anzeigen
                }
            }
            return returnValue;
        }
    }
}
