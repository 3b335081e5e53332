/*
 * Imports network, parameter, special-profile and rain data from many file and database formats
 * into the extranSystem inherited from ExtranManager. Most public methods follow the same pattern:
 * call Init, build a format-specific importer bound to that system, set DirectoryHinweis from a
 * parameter-file path when one is given, attach import_ImportEvent, call Read, and detach the
 * handler again. Several imports chain into others. Netzdatei goes on to read a companion ".xml"
 * extension, file-based parameter imports pass their result to the HE7 extension readers, and
 * Hystem parameter imports go on to load the rain files the set refers to. Report and model
 * database imports fill the system directly, and most of them then recompute full-pipe values for
 * every pipe. Error handling differs by method: some let exceptions propagate, some return false,
 * and some collect messages in the validator or in a returned string.
 */
using ImportControlExt = Extran.Data.Control.ImportControlExt;
using Extran.Data.Control;
using Evdania.Basestructures.Enums;
using Evdania.Extran.IsybauXML;
using Evdania.Extran.IsybauXML.ImportStamm2013;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.IO;
using System;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;

namespace Evdania.Extran.Data.ExtranIO
{
    public class ExtranImportManager : ExtranManager
    {
        /// <summary>
        /// Only Trockenwetterdatei sets this, from the importer's Dateiname after a successful
        /// Read. It stays null until then and keeps its previous value if a later Read throws.
        /// </summary>
        internal string LastImportedSystemStateFile { get; private set; }

        /// <summary>
        /// Exceptions from Read propagate to the caller; in that case the detaching line after it
        /// is not reached.
        /// </summary>
        public void Isybau96k(string dateiname)
        {
            Init();
            ImportIsybau96K import = new ImportIsybau96K(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        public void DwaM150(string dateiname)
        {
            Init();
            ImportDWAM150 import = new ImportDWAM150(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        /// <summary>
        /// Uses the older StammImporter and attaches no import event handler. The two false
        /// arguments after bHmGImportSammelflaechenInAg sit in the positions where the 2013 and
        /// later calls pass bHauptImportEinzel and bHauptImportSammel. The two false arguments
        /// after bApAlsSchachtWennAnHaltung sit where the 2024 call passes
        /// bAbflussparameterErzeugen and bRealeProfilgeometrien.
        /// </summary>
        public void Isybau2006Stammdaten(string strSrcFile, string strStammKollektiv, string strHydrKollektiv, bool bKeepProfilNr,
                                         bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen, bool bHmGImportEinzelflaechenInAg,
                                         bool bHmGImportSammelflaechenInAg, bool bApAlsSchachtWennAnHaltung)
        {
            Init();
            var importer = new Extran.IsybauXML.StammImporter();

            importer.Start( extranSystem, string.Empty,
                                 strSrcFile, strStammKollektiv, strHydrKollektiv, bKeepProfilNr,
                                 bHoGImportEinzelflaechen, bHoGImportSammelflaechen,
                                 bHmGImportEinzelflaechenInAg, bHmGImportSammelflaechenInAg,
                                       false, false, bApAlsSchachtWennAnHaltung,  false, false,
                                           IsyBauNorm.IsyBauXml2006);

        }

        /// <summary>
        /// Same argument layout as the 2024 import, except that the two trailing flags (the
        /// profile-geometry and runoff-parameter options in the 2024 call) are fixed to false. The
        /// second argument is string.Empty, as in every Stammdaten import here.
        /// </summary>
        public void Isybau2013Stammdaten(string strSrcFile, string strStammKollektiv, string strHydrKollektiv, 
					             bool bKeepProfilNr,
                                             bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen, 
					             bool bHmGImportEinzelflaechenInAg,
                                             bool bHmGImportSammelflaechenInAg, bool bHauptImportEinzel, bool bHauptImportSammel,
                                             bool bApAlsSchachtWennAnHaltung)
        {
            Init();
            var importer = new StammImporter2013();
            importer.Start( extranSystem, string.Empty,
                                 strSrcFile, strStammKollektiv, strHydrKollektiv, bKeepProfilNr,
                                 bHoGImportEinzelflaechen, bHoGImportSammelflaechen,
                                 bHmGImportEinzelflaechenInAg, bHmGImportSammelflaechenInAg,
                                 bHauptImportEinzel, bHauptImportSammel, bApAlsSchachtWennAnHaltung,  false, false,
                                                                  IsyBauNorm.IsyBauXml2013);


        }

        /// <summary>
        /// Identical to the 2013 import apart from the importer class and the IsyBauXml2017 norm
        /// passed last.
        /// </summary>
        public void Isybau2017Stammdaten(string strSrcFile, string strStammKollektiv, string strHydrKollektiv, 
					             bool bKeepProfilNr,
                                             bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen, 
					             bool bHmGImportEinzelflaechenInAg,
                                             bool bHmGImportSammelflaechenInAg, bool bHauptImportEinzel, bool bHauptImportSammel,
                                             bool bApAlsSchachtWennAnHaltung)
        {
            Init();
            var importer = new StammImporter2017();
            importer.Start( extranSystem, string.Empty,
                                 strSrcFile, strStammKollektiv, strHydrKollektiv, bKeepProfilNr,
                                 bHoGImportEinzelflaechen, bHoGImportSammelflaechen,
                                 bHmGImportEinzelflaechenInAg, bHmGImportSammelflaechenInAg,
                                 bHauptImportEinzel, bHauptImportSammel, bApAlsSchachtWennAnHaltung,  false, false,
                                                              IsyBauNorm.IsyBauXml2017);


        }

        /// <summary>
        /// The only ISYBAU import that forwards every option, including bAbflussparameterErzeugen
        /// and bRealeProfilgeometrien.
        /// </summary>
        public void Isybau2024Stammdaten(string strSrcFile, string strStammKollektiv, string strHydrKollektiv,
                                             bool bKeepProfilNr,
                                             bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen,
                                             bool bHmGImportEinzelflaechenInAg,
                                             bool bHmGImportSammelflaechenInAg, bool bHauptImportEinzel, bool bHauptImportSammel,
                                             bool bApAlsSchachtWennAnHaltung, bool bAbflussparameterErzeugen,
                                             bool bRealeProfilgeometrien)
        {
            Init();
            var importer = new StammImporter2024();
            importer.Start(extranSystem, string.Empty,
                                 strSrcFile, strStammKollektiv, strHydrKollektiv, bKeepProfilNr,
                                 bHoGImportEinzelflaechen, bHoGImportSammelflaechen,
                                 bHmGImportEinzelflaechenInAg, bHmGImportSammelflaechenInAg,
                                 bHauptImportEinzel, bHauptImportSammel, bApAlsSchachtWennAnHaltung,
                                 bAbflussparameterErzeugen, bRealeProfilgeometrien,
                                 IsyBauNorm.IsyBauXml2024);
        }

        /// <summary>
        /// Netzdatei calls this with its own file name plus ".xml". An empty parameterdatei leaves
        /// DirectoryHinweis unset.
        /// </summary>
        public void NetzerweiterungHE7(string dateiname, string parameterdatei)
        {
            Init();
            ImportNetExtension import = new ImportNetExtension(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        /// <summary>
        /// Calls no Init, so it works on whatever state the caller has set up. ExtranParameterdatei
        /// calls it before its own null check, so extpar can be null here.
        /// </summary>
        public void ExtParErweiterungHE7(ExtranParametersatzDO extpar)
        {
            ImportExtParExtension import = new ImportExtParExtension(extpar);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        /// <summary>
        /// Counterpart for Hystem parameter sets. HystemParameterdatei likewise calls it before
        /// checking its result for null.
        /// </summary>
        public void HysParErweiterungHE7(HysParParametersatzDO hyspar)
        {
            ImportHysParExtension import = new ImportHysParExtension(hyspar);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        /// <summary>
        /// Imports with no parameter-file directory hint and with mitFlaechen false, so no terrain
        /// objects are created.
        /// </summary>
        public void Netzdatei(string dateiname)
        {
            Netzdatei(dateiname, "", false);
        }

	/// <summary>The result database, opened with the default database type (as 071's maximum analysis calls it).</summary>
	public void ReportDatenbank(string dateiname, List<string> klassenliste)
	{
		ReportDatenbank(dateiname, klassenliste, DirectDatabase.DefaultDbManagerType);
	}

	/// <summary>
	/// Works on a separate DirectDatabase rather than the system's model database, and opens and
	/// closes that database within this call.
	/// </summary>
	public void ReportDatenbank(string dateiname, List<string> klassenliste, EnumDbManagerType dbManagerType, bool mitNeuberechnung = true)
        {
            DirectDatabase db = new DirectDatabase(dbManagerType);
            db.Open(dateiname);

            // The database is closed before the exception is thrown, so a rejected viewer-free
            // database is not left open.
            if( ExportHeViewerFree.IsHeViewerFree(db) )
            {
              db.Close();
              throw new HeViewerFreeImportException();
            }

            // Passed to FillFromReportDatabase as a separate priority list next to klassenliste.
            // It currently holds the single class name HysParParametersatzDO.
            List<string> prioklassen = new List<string>
                                       {
                                        "HysParParametersatzDO",
                                       };

            // Importieren!!!
            extranSystem.FillFromReportDatabase(db, klassenliste, prioklassen);

            // The database is closed before the Q(voll)/V(voll) pass. Callers that pass
            // mitNeuberechnung false skip that pass completely.
            db.Close();

            //Berechne Q(voll) und V(voll)
            if (mitNeuberechnung == true)
                BerechneQvollUndVvoll();
        }

        /// <summary>
        /// Unlike most imports here, this method does not call Init itself; the chained
        /// NetzerweiterungHE7 call at the end does.
        /// </summary>
        public void Netzdatei(string dateiname, string parameterdatei, bool mitFlaechen)
        {
            ImportExtranNetzdatei import = new ImportExtranNetzdatei(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.GelaendeobjekteAnlegen = mitFlaechen;
            import.Read();
            // Runs after Read so that the pipes and special profiles just imported take part in
            // the HE6 profile check.
            CheckHE6Sonderprofile();
            import.ImportEvent -= import_ImportEvent;
            // The extension file name is the network file name with ".xml" appended, for example
            // "netz.dat" becomes "netz.dat.xml". The same directory hint is reused for it.
            NetzerweiterungHE7(dateiname + ".xml", parameterdatei);
        }

        /// <summary>
        /// Returns the importer's Parametersatz, which can be null. In that case the HE7 extension
        /// still runs with null, but the clearing and validation steps are skipped.
        /// </summary>
        public ExtranParametersatzDO ExtranParameterdatei(string dateiname, bool altLoeschen = true)
        {
            Init();
            ImportExtranParameterdatei import = new ImportExtranParameterdatei(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
            // Runs before the null check below, so the extension reader receives whatever Read
            // produced, even null.
            ExtParErweiterungHE7(import.Parametersatz);
            if (import.Parametersatz != null)
            {
                // With altLoeschen true (the default) both running-output file settings are
                // cleared, so the returned set does not carry over the output files named in the
                // imported file.
                if (altLoeschen)
                {
                    import.Parametersatz.LaufendeAusgabedateiAlt = null;
                    import.Parametersatz.LaufendeAusgabedateiCSV = null;
                }
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// The importer is closed right after Read. Unlike the EXTRAN and Hystem variants, no
        /// output settings are cleared and no HE7 extension is applied.
        /// </summary>
        public ZebevParametersatzDO ZebevParameterdatei(string dateiname)
        {
            Init();
            ImportZebevParameterdatei import = new ImportZebevParameterdatei(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;

            import.Read();
            import.Close();
            import.ImportEvent -= import_ImportEvent;

            if (import.Parametersatz != null)
            {
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// Database variant that selects a single parameter set by name inside the file.
        /// </summary>
        public ZebevParametersatzDO ZebevParameterMDB(string dateiname, string parametersatz)
        {
            Init();
            ImportZebevParameterMDB import = new ImportZebevParameterMDB(dateiname,parametersatz, extranSystem);
            import.ImportEvent += import_ImportEvent;

            import.Read();
            import.Close();
            import.ImportEvent -= import_ImportEvent;

            if (import.Parametersatz != null)
            {
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// No import event handler is attached here. The rain files referenced by the set are
        /// loaded through AlleHystemRegendateien with dateiname as their directory hint, and that
        /// step already returns early when the set is null.
        /// </summary>
        public HysParParametersatzDO HystemParameterdatei(string dateiname, bool altLoeschen = true)
        {
            Init();
            ImportHystemParameterdatei import = new ImportHystemParameterdatei(dateiname, extranSystem);
            import.Read();
            HysParErweiterungHE7(import.Parametersatz);
            AlleHystemRegendateien(import.Parametersatz, dateiname);
            if (import.Parametersatz != null)
            {
                // Only the CSV running-output file is cleared; a Hystem set has no second output
                // setting handled here.
                if (altLoeschen)
                {
                    import.Parametersatz.LaufendeAusgabedateiCSV = null;
                }
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// Attaches no import event handler, and exceptions from Read propagate.
        /// </summary>
        public void PolPar(string dateiname, string parameterdatei)
        {
            Init();
            ImportPolPar import = new ImportPolPar(dateiname, extranSystem);
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
        }

        /// <summary>
        /// Reads a file named "polpar", which is located through the directory hint taken from
        /// parameterdatei.
        /// </summary>
        public void PolPar1(string parameterdatei)
        {
            try
            {
                // An EvdaniaImportException is swallowed so the caller can continue without this
                // file; any other exception type still propagates.
                PolPar("polpar", parameterdatei);
            }
            catch (EvdaniaImportException)
            {
                // Polpar nicht vorhanden
            }
        }

        public void NetzMDB(string dateiname, string parameterdatei, bool mitFlaechen, bool exportOnly)
        {
            Init();
          // Uses the ExtranSystem property, while the other methods mostly use the extranSystem
          // field directly.
          NetzMDB2System(ExtranSystem, dateiname, parameterdatei, mitFlaechen, exportOnly);
        }

      /// <summary>
      /// The target system is passed in, but the CheckHE6Sonderprofile call below always works on
      /// extranSystem rather than on the system argument.
      /// </summary>
      private void NetzMDB2System( EvdaniaSystem system, string dateiname, string parameterdatei, bool mitFlaechen, bool exportOnly )
      {
        // exportOnly is handed to the importer unchanged; this method does nothing else with it.
        ImportExtranMdb import = new ImportExtranMdb(dateiname, exportOnly, system);
        import.ImportEvent += import_ImportEvent;
        import.GelaendeobjekteAnlegen = mitFlaechen;
        if (!string.IsNullOrEmpty(parameterdatei))
        {
            import.DirectoryHinweis = parameterdatei;
        }
        import.Read();
        import.Close();

        CheckHE6Sonderprofile();

        import.ImportEvent -= import_ImportEvent;
      }

        /// <summary>
        /// Unlike the file-based ExtranParameterdatei, this applies no HE7 extension and clears
        /// only the CSV running-output file.
        /// </summary>
        public ExtranParametersatzDO ExtranParameterMDB(string dateiname, string parametersatz, bool altLoeschen = true)
        {
            Init();
            ImportExtranParameterMDB import = new ImportExtranParameterMDB(dateiname,parametersatz, extranSystem);
            import.ImportEvent += import_ImportEvent;

            import.Read();
            import.Close();
            import.ImportEvent -= import_ImportEvent;

            if (import.Parametersatz != null)
            {
                if (altLoeschen)
                {
                    import.Parametersatz.LaufendeAusgabedateiCSV = null;
                }
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }


        public void ExtranOptions(string dateiname)
        {
            // A null or empty name makes this a no-op. This method also never calls Init.
            if (string.IsNullOrEmpty(dateiname))
            {
                return;
            }
            ImportExtranOptions import = new ImportExtranOptions(dateiname, extranSystem);
            import.Read();
            import.Close();
        }


      /// <summary>
      /// Rain files referenced by the set are resolved relative to the database path. The rain
      /// import runs after the importer is closed but before the event handler is detached.
      /// </summary>
      public HysParParametersatzDO HystemParameterMDB( string dateiname, string parametersatz, bool altLoeschen = true )
        {
            Init();
        ImportHystemParameterMDB import = new ImportHystemParameterMDB(dateiname, parametersatz, extranSystem);
            import.ImportEvent += import_ImportEvent;

            import.Read();
            import.Close();
            AlleHystemRegendateien(import.Parametersatz, dateiname);
            import.ImportEvent -= import_ImportEvent;

            if (import.Parametersatz != null)
            {
                if (altLoeschen)
                {
                    import.Parametersatz.LaufendeAusgabedateiCSV = null;
                }
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// Selects the parameter set by numeric id. Unlike the name-based overload, it clears no
        /// output settings and only validates the set.
        /// </summary>
        public ExtranParametersatzDO ExtranParameterMDB(string dateiname, int parameterId)
        {
            Init();
            ImportExtranParameterMDB import = new ImportExtranParameterMDB(dateiname, parameterId, extranSystem);
            import.ImportEvent += import_ImportEvent;

            import.Read();
            import.Close();
            import.ImportEvent -= import_ImportEvent;

            if (import.Parametersatz != null)
            {
                import.Parametersatz.Validate();
            }

            return import.Parametersatz;
        }

        /// <summary>
        /// Any exception from Init or from the import is logged and turned into a false result, so
        /// callers never see the exception itself.
        /// </summary>
        public bool SonderprofilMdb(string mdb, bool exportOnly)
        {
            try
            {
                Init();
        SonderprofilMdb2System(extranSystem, mdb, exportOnly);
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                return false;
            }
            return true;
        }

    /// <summary>
    /// Reads and closes the special-profile database, then detaches the handler. Exceptions
    /// propagate to SonderprofilMdb, which catches them.
    /// </summary>
    private void SonderprofilMdb2System( EvdaniaSystem system, string mdb, bool exportOnly )
    {
      ImportSonderprofileMDB importSonderprofileMdb = new ImportSonderprofileMDB( mdb, exportOnly, system );
      importSonderprofileMdb.ImportEvent += import_ImportEvent;
      importSonderprofileMdb.Read();
      importSonderprofileMdb.Close();
      importSonderprofileMdb.ImportEvent -= import_ImportEvent;
    }

    public List<string> ListeExtranParameterMDB(string dateiname)
        {
            Init();
            // The importer is built with id 0 only so that GetList can be called; Read is never
            // called, so no parameter set is imported.
            ImportExtranParameterMDB import = new ImportExtranParameterMDB(dateiname, 0, extranSystem);
            return import.GetList();
        }

        public List<string> ListeHystemParameterMDB(string dateiname)
        {
            Init();
            // Same listing approach for Hystem sets: id 0 and no Read.
            ImportHystemParameterMDB import = new ImportHystemParameterMDB(dateiname, 0, extranSystem);
            return import.GetList();
        }

        public List<string> ListeZebevParameterMDB(string dateiname)
        {
            Init();
            // Same listing approach for Zebev sets.
            return new ImportZebevParameterMDB(dateiname, 0, extranSystem).GetList();
        }

        public void AlleExtranParameterMDB(string dateiname)
        {
            extranSystem.GetList<ExtranParametersatzDO>();
            // Each listed set is imported separately by name, so a failure in one set does not
            // stop the remaining sets.
            foreach (var parametername in ListeExtranParameterMDB(dateiname))
            {
                try
                {
                    ExtranParameterMDB(dateiname, parametername);
                }
                catch (Exception e)
                {
                    // The failure is recorded as an Error in the validator with the database file
                    // name and the class name, and the loop continues.
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, dateiname, "ExtranParametersatzDO", e.Message, "", "Import");
                }
            }
        }

        public void AlleHystemParameterMDB(string dateiname)
        {
            // Same per-set loop as for EXTRAN sets. Each imported set also pulls in its rain files
            // through HystemParameterMDB.
            foreach (var parametername in ListeHystemParameterMDB(dateiname))
            {
                try
                {
                    HystemParameterMDB(dateiname, parametername);
                }
                catch (Exception e)
                {
                    // The failure is recorded with the class label "HystemParametersatzDO", and
                    // the loop continues.
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, dateiname, "HystemParametersatzDO", e.Message, "", "Import");
                }
            }
        }

        public void AlleZebevParameterMDB(string dateiname)
        {
            foreach (var parametername in ListeZebevParameterMDB(dateiname))
            {
                try
                {
                    // Zebev sets are imported one by one; a failing set adds a validator error
                    // instead of stopping the loop.
                    ZebevParameterMDB(dateiname, parametername);
                }
                catch (Exception e)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, dateiname, "ZebevParametersatzDO", e.Message, "", "Import");
                }
            }
        }

        public void SWMMDatei(string dateiname)
        {
            // This short overload creates terrain objects and passes cancelImmediatlyOnError
            // false, while the full overload defaults that flag to true.
            SWMMDatei(dateiname, "", true, false);
        }

        public void SWMMDatei(string dateiname, string parameterdatei, bool mitFlaechen, bool cancelImmediatlyOnError = true)
        {
            Init();
            // cancelImmediatlyOnError is handed to the importer's constructor; this method does
            // nothing else with it.
            ImportSWMMDatei import = new ImportSWMMDatei(dateiname, extranSystem, cancelImmediatlyOnError);
            import.ImportEvent += import_ImportEvent;
            import.GelaendeobjekteAnlegen = mitFlaechen;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        //Berechnet den vollen Rohrabfluss Q(voll) und die volle Fliessgeschwindigkeit V(voll) für alle Haltungen
        private void BerechneQvollUndVvoll()
        {
            // There are two levels of catch. The inner one skips a single failing pipe so the rest
            // are still processed. The outer one swallows failures in creating the simulation
            // manager or listing the pipes, so this step never makes an import fail.
            try
            {
                // A fresh simulation manager is bound to the same system, and CheckRohr is called
                // through it for each pipe.
                ExtranSimulationManager simManager = new ExtranSimulationManager();
                simManager.ExtranSystem = ExtranSystem;

                foreach (RohrDO rohr in simManager.ExtranSystem.GetList<RohrDO>())
                {
                    try
                    {
                        // 'InitHydrFromQanf' muss übersprungen werden.
                        // Grund: Da die Hydraulikwerte bei den EXT-Netzen immer aus
                        // einem TWD und/oder aus den Anfangswerten berechtnet werden,
                        // kommt es in den HTM-Modellen aus der 'Modelldatenbank', insbes.
                        // aufgrund der irregulaeren Anfangswerte, bei der Berechnung von
                        // 'InitHydrFromQanf'-Haltungen zu von den EXT-Ergebnissen abweichenden.
                        // Ergebnissen
                        rohr.CalcBetrieblichRauheit();
                        // Runs after CalcBetrieblichRauheit for the same pipe, so both steps see
                        // that pipe in the same state.
                        simManager.CheckRohr(rohr);
                    }
                    catch (Exception)
                    {
                        // ignore an just skip this hw
                    }
                }
            }
            catch (Exception)
            { 
                // ignore an just continue
            }
        }

        /// <summary>
        /// Fills only the listed classes and then recomputes Q(voll)/V(voll). frageDbAktualisierten
        /// is passed to OpenModelDatabaseForImport unchanged.
        /// </summary>
        public void Modelldatenbank(string dateiname, List<string> klassenliste, bool frageDbAktualisierten = true)
        {
            ExtranSystem.OpenModelDatabaseForImport(dateiname, frageDbAktualisierten);

            // In viewer_free keine Daten importieren koennen -> dbase Datei schliessen und raus.
            if ( ExportHeViewerFree.IsHeViewerFree(ExtranSystem.ModelDatabase) )
            {
              // In this overload a viewer-free database makes the whole system close, whereas the
              // overload without a class list closes only ModelDatabase.
              ExtranSystem.Close();
              return;
            }

            ExtranSystem.FillFromModelDatabase(klassenliste);

            //Berechne Q(voll) und V(voll)
            BerechneQvollUndVvoll();

            // Closing happens after the recomputation, so the model database stays open while the
            // pipes are processed.
            ExtranSystem.CloseModelDatabase();
        }

        public void Modelldatenbank(string dateiname, bool frageDBAktualisieren = true)
        {
          // The token is disposed when the block ends, and that includes both early returns below.
          // Unlike the class-list overload, this overload does no Q(voll)/V(voll) recomputation.
          using ( FlaecheDO.GetInterruptHaltungsberechnungToken() )
          {
            ExtranSystem.OpenModelDatabaseForImport(dateiname, frageDBAktualisieren);

            // In viewer_free keine Daten importieren koennen -> dbase Datei schliessen und raus.
            if ( ExportHeViewerFree.IsHeViewerFree(ExtranSystem.ModelDatabase) )
            { 
              ExtranSystem.ModelDatabase.Close();
              return;
            }

            // Fills all classes, because no class list is passed.
            ExtranSystem.FillFromModelDatabase();
            
            // TW 23457 26.08.2016: Wenn Update der Checking-DB schon erfolgt, keine weiteren Operationen ausfuehren
            if (ExtranSystem.DbHasBeenConverted)
            {
              // After a conversion the database is closed through the system's own close method
              // rather than through ModelDatabase.Close.
              ExtranSystem.CloseModelDatabase();
              return;
            }

            // The null check guards the final close in case no model database is set on the
            // system.
            if (ExtranSystem.ModelDatabase != null)
            {
              ExtranSystem.ModelDatabase.Close();
            }
          }
        }


        //Importmethode für Netze2-Modellnetze vom Typ IDBF
        public void NetzIDBF(string dateiname, string parameterdatei)
        {
            List<string> klassenRelevantForRechenlauf = new List<string>();

            // The three parameter classes are removed before the fill. The class list below
            // includes all three again, so the database becomes their source for this import.
            extranSystem.DeleteAll<AbflussParameterDO>();
            extranSystem.DeleteAll<BodenklasseDO>();
            extranSystem.DeleteAll<VerdunstungDO>();

            // These names restrict which classes FillFromModelDatabase loads in the
            // Modelldatenbank overload called at the end.
            klassenRelevantForRechenlauf.Add("RohrDO");
            klassenRelevantForRechenlauf.Add("SchachtDO");
            klassenRelevantForRechenlauf.Add("FlaecheDO");
            klassenRelevantForRechenlauf.Add("WehrDO");
            klassenRelevantForRechenlauf.Add("PumpeDO");
            klassenRelevantForRechenlauf.Add("PumpeTabelleDO");
            klassenRelevantForRechenlauf.Add("SpeicherschachtDO");
            klassenRelevantForRechenlauf.Add("AuslassDO");
            klassenRelevantForRechenlauf.Add("DrosselDO");
            klassenRelevantForRechenlauf.Add("AbzweigDO");
            klassenRelevantForRechenlauf.Add("GrundSeitenauslassDO");
            klassenRelevantForRechenlauf.Add("QReglerDO");
            klassenRelevantForRechenlauf.Add("HReglerDO");
            klassenRelevantForRechenlauf.Add("SchieberDO");
            klassenRelevantForRechenlauf.Add("SonderprofilDO");
            klassenRelevantForRechenlauf.Add("TeileinzugsgebietDO");
            klassenRelevantForRechenlauf.Add("AbflussParameterDO");
            klassenRelevantForRechenlauf.Add("BodenklasseDO");
            klassenRelevantForRechenlauf.Add("VerdunstungDO");
            klassenRelevantForRechenlauf.Add("ZeitmusterDO");
            klassenRelevantForRechenlauf.Add("StoffgroesseDO");
            klassenRelevantForRechenlauf.Add("RegelDO");

            //Relativ -> Absoluter Pfad
            if (!File.Exists(dateiname) && !string.IsNullOrEmpty(parameterdatei))
            {               
                FileInfo f = new FileInfo(dateiname);
                FileInfo g = new FileInfo(parameterdatei);
                // A name with a backslash that is not drive-absolute is appended whole to the
                // parameter file's directory. For example, "sub\netz.idbf" with parameter file
                // "C:\p\x.dat" becomes "C:\p\sub\netz.idbf".
                if (dateiname.Contains("\\") && dateiname[1] != ':')
                {
                    dateiname = g.DirectoryName + @"\" + dateiname;
                }
                else
                {
                    // Plain names and drive-absolute names keep only their file part. For example,
                    // "D:\old\netz.idbf" with parameter file "C:\p\x.dat" becomes
                    // "C:\p\netz.idbf".
                    dateiname = g.DirectoryName + @"\" + f.Name;
                }
            }

            Modelldatenbank(dateiname, klassenRelevantForRechenlauf);
        }

        public bool ControlExt(string controldatei, bool deleteFile, ExtranParametersatzDO extpar)
        {
            Init();

            IImportControlExt iic = new ImportControlExt(controldatei, deleteFile, extranSystem, extpar);
            // extpar must not be null, because its Dateiname serves as the directory hint for
            // resolving the control file.
            iic.DirectoryHinweis = extpar.Dateiname;

            try
            {
                // Only an EvdaniaImportException becomes false; other exceptions propagate to the
                // caller.
                iic.Read();
            }
            catch (EvdaniaImportException)
            {
                return false;
            }
            return true;
        }

        public bool OpenGeoSysExt(string ogsDatei, ExtranParametersatzDO extpar)
        {
            Init();

            ImportOpenGeoSysExt iic = new ImportOpenGeoSysExt(ogsDatei, extranSystem, extpar);
            // Same pattern as ControlExt: the hint comes from the parameter set's file, and only
            // an EvdaniaImportException turns into false.
            iic.DirectoryHinweis = extpar.Dateiname;

            try
            {
                iic.Read();
            }
            catch (EvdaniaImportException)
            {
                return false;
            }
            return true;
        }

        public bool InexPar(string datei, ExtranParametersatzDO extpar)
        {
            Init();

            ImportInexPar importInexPar = new ImportInexPar(datei, extranSystem, extpar);
            // The hint again comes from the parameter set's file name, so extpar must be set.
            importInexPar.DirectoryHinweis = extpar.Dateiname;

            try
            {
                importInexPar.Read();
            }
            catch (EvdaniaImportException)
            {
                return false;
            }

            return true;
        }

        public void Sonderprofildatei(string dateiname, string parameterdatei)
        {
            Init();
            ImportSonderprofile import = new ImportSonderprofile(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
            // Special profiles are re-checked right after reading, as they are after the network
            // and MDB imports.
            CheckHE6Sonderprofile();
            import.ImportEvent -= import_ImportEvent;
        }

        public void LZHB(string dateiname, string parameterdatei, IImportLZHBUserInteraction userInteraction)
        {
            Init();
            // userInteraction is handed to the importer unchanged; this class never calls it.
            ImportLZHB import = new ImportLZHB(dateiname, extranSystem, userInteraction);
            import.ImportEvent += import_ImportEvent;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        public void LangzeitErgebnisse(string dateiname)
        {
            Init();
            // No directory hint is set, so dateiname is passed to the importer as given.
            ImportLangzeitergebnisse import = new ImportLangzeitergebnisse(dateiname, extranSystem);
            import.ImportEvent += import_ImportEvent;
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        public void Freistellungen(string dateiname)
        {
            Init();
            // No directory hint is set here either, so dateiname is passed to the importer as
            // given.
            ImportGipsFreistellungen import = new ImportGipsFreistellungen(dateiname, extranSystem);
            import.Read();
            import.ImportEvent -= import_ImportEvent;
        }

        /// <summary>
        /// Called after network, MDB and special-profile imports, and it is also public for other
        /// callers.
        /// </summary>
        public void CheckHE6Sonderprofile()
        {
            foreach (RohrDO rohr in extranSystem.GetList<RohrDO>())
            {
                if (rohr.Profiltyp == EProfiltyp.Sonderprofil)
                {
                    // Assigning the property to itself runs its setter again for every pipe with a
                    // special profile, while leaving the value unchanged.
                    rohr.Sonderprofilbezeichnung = rohr.Sonderprofilbezeichnung;
                }
            }
            foreach (SonderprofilDO sond in extranSystem.GetList<SonderprofilDO>())
            {
                // Every special profile in the system is checked, not only those referenced by a
                // pipe.
                sond.CheckHE6Profil();
            }
        }

        public void AlleHystemRegendateien(HystemParametersatzDO hystemParameter, string parameterdatei)
        {
            // A null set is ignored, which lets parameter imports pass their possibly null result
            // here.
            if (hystemParameter == null)
            {
                return;
            }
            // Selects only those rain gauge assignments of this set that have no rain series yet,
            // and imports each one with parameterdatei as its directory hint.
            extranSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == hystemParameter && z.RegenreiheRef == null)
                .ForEach(s => Regendatei(s, parameterdatei));
            // Runs after all the rain imports, whether or not any of them succeeded.
            hystemParameter.PruefeRegen0();
        }

        public void Regendatei(RegenschreiberZuordnungDO zuordnung, string parameterdatei)
        {
            // Assignments that already have a rain series are left untouched.
            if (zuordnung.RegenreiheRef == null )
            {
                Init();
                string text;
                ImportRegenMD importRegenMd = new ImportRegenMD(zuordnung, extranSystem);
                if (!string.IsNullOrEmpty(parameterdatei))
                {
                    importRegenMd.DirectoryHinweis = parameterdatei;
                }
                // At this point zuordnung.RegenreiheRef is null, and that null is what
                // CanImportFile receives.
                if (importRegenMd.CanImportFile(zuordnung.RegenreiheRef, out text))
                {
                    try
                    {
                        // The lines after Read read zuordnung.RegenreiheRef, so they rely on Read
                        // having set the rain series on the assignment.
                        importRegenMd.Read();
                    }
                    catch (Exception e)
                    {
                        // A failed Read is recorded as a Warning, and the method returns before
                        // Dateiname is cleared.
                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, parameterdatei, "Regendatei", e.Message, "", "Import");
                        return;
                    }
                    zuordnung.RegenschreiberRef.RegenBeginn = zuordnung.RegenreiheRef.Regenbeginn;
                    zuordnung.RegenschreiberRef.RegenEnde = zuordnung.RegenreiheRef.Regenende;
                    zuordnung.RegenschreiberRef.Intervallbreite = zuordnung.RegenreiheRef.Intervallbreite;
                }
                else
                {
                    // A file that cannot be imported is recorded only as Information, and
                    // Dateiname is still cleared below.
                    extranSystem.Validator.AddErrorMessage(ValidationType.Information, parameterdatei, "Regendatei", text, "", "Import");
                }
                // Cleared both after a successful import and after a CanImportFile rejection, but
                // not after a Read exception.
                zuordnung.Dateiname = string.Empty;
            }
        }


        public void Regendatei(string dateiname, RegenreiheDO regen)
        {
            // Forwards with updateRS false.
            Regendatei(dateiname, regen, false);
        }

        /// <summary>
        /// Regendateien zu einer Regenreihe importieren
        /// </summary>
        /// <param name="dateinamen"></param>
        /// <param name="regen"></param>
        /// <returns></returns>
        public string Regendateien(string[] dateinamen, RegenreiheDO regen, bool updateRS)
        {
            Init();
            // regen must not be null here, because its Name is read to supply the series name.
            return Regendateien(dateinamen, regen, regen.Name, updateRS);
        }

        public string Regendateien(string[] dateinamen, string NameReihe, bool updateRS)
        {
            Init();

            // The series is looked up by name, and both the series and the name are passed on so
            // the loop can choose its importer constructor.
            RegenreiheDO regen = extranSystem.GetByName<RegenreiheDO>(NameReihe, true);

            return Regendateien(dateinamen, regen, NameReihe, updateRS);
        }

        /// <summary>
        /// Regendateien zu einer Regenreihe importieren
        /// </summary>
        /// <param name="dateinamen"></param>
        /// <param name="regen"></param>
        /// <returns></returns>
        public string Regendateien(string[] dateinamen, RegenreiheDO regen, string nameReihe, bool updateRS)
        {
            Init();
            // Collects one "file : message" line per rejected or failed file. An empty result
            // means no file produced a message.
            StringBuilder sb = new StringBuilder();
            foreach (string dateiname in dateinamen)
            {
                string text;
                ImportRegenMD importRegenMd = null;
                // With no series object, the importer is built from the series name; otherwise it
                // is bound to the given series.
                if (regen == null)
                {
                    importRegenMd = new ImportRegenMD(dateiname, extranSystem, nameReihe, updateRS);
                } 
                else
                {
                    importRegenMd = new ImportRegenMD(dateiname, extranSystem, regen, updateRS);
                }
                if (!importRegenMd.CanImportFile(regen, out text))
                {
                    sb.AppendLine(Path.GetFileName(dateiname) + " : " + text);
                }
                else
                {
                    // NotifyImportBeendet(false) runs after every attempted Read, whether it
                    // succeeded or failed, but not for files rejected by CanImportFile.
                    try
                    {
                        importRegenMd.Read();
                    }
                    catch (Exception e)
                    {
                        sb.AppendLine(Path.GetFileName(dateiname) + " : " + e.Message);
                    }
                    finally { extranSystem.NotifyImportBeendet(false); }
                }
            }
            return sb.ToString();
        }

        public void Regendatei(string dateiname, RegenreiheDO regen, bool updateRS)
        {
            Init();
            ImportRegenMD import = new ImportRegenMD(dateiname, extranSystem, regen, updateRS);

            string text;
            if (!import.CanImportFile(regen, out text))
            {
                // The rejection text from CanImportFile becomes the exception message. Exceptions
                // from Read also propagate unchanged.
                throw new Exception(text);
            }
            import.Read();
        }

        /// <summary>
        /// importiert die angegebene DWD-Datei in die Zielregenschreiberreihe
        /// </summary>
        /// <param name="NameReihe">Name der Zielregenschreiberreihe</param>
        /// <param name="dateiname">Name der DWD-Datei</param>
        /// <returns>Fehlermeldungen</returns>
        public string RegendateiDWD(string NameReihe, string dateiname, bool bUpdateRegenschreiber)
        {
            Init();
            string fehlermeldung = String.Empty;

            ImportRegenDWD importer = new ImportRegenDWD(NameReihe, dateiname, extranSystem, bUpdateRegenschreiber);
            try
            {
                // A file rejected by CanImportFile yields an empty return value, the same as a
                // success; only exceptions produce a message.
                if (importer.CanImportFile())
                {
                    importer.Read();
                }
            }
            catch (Exception e)
            {
                // The message is prefixed with the bare file name, for example "regen.dwd :
                // message".
                fehlermeldung = Path.GetFileName(dateiname) + " : " + e.Message;
            }

            return fehlermeldung;
        }

        public string RegendateienUVF(string NameReihe, string[] dateinamen, bool bUpdateRegenschreiber, bool bIsSummenlinie)
        {
            Init();
            RegenreiheDO regen = extranSystem.GetByName<RegenreiheDO>(NameReihe, true);

            // A series with interval width 0 is given 5 before importing, so the UVF importer
            // never sees a zero width from this path.
            if (regen.Intervallbreite == 0)
            {
                regen.Intervallbreite = 5;
            }

            return RegendateienUVF(regen, dateinamen, bUpdateRegenschreiber, bIsSummenlinie);
        }

        public string RegendateienUVF(RegenreiheDO reihe, string[] dateinamen,
                                               bool bUpdateRegenschreiber, bool bIsSummenlinie)
        {
            Init();
            // Collects messages per file like Regendateien, but it does not call
            // NotifyImportBeendet.
            StringBuilder sb = new StringBuilder();
            foreach (string dateiname in dateinamen)
            {
                string text;
                ImportRegenUVF import = new ImportRegenUVF(dateiname, extranSystem, reihe,
                                                                   bUpdateRegenschreiber, bIsSummenlinie);
                if (!import.CanImportFile(reihe, out text))
                {
                    sb.AppendLine(Path.GetFileName(dateiname) + " : " + text);
                }
                else
                {
                    try
                    {
                        import.Read();
                    }
                    catch (Exception e)
                    {
                        sb.AppendLine(Path.GetFileName(dateiname) + " : " + e.Message);
                    }
                }
            }
            return sb.ToString();
        }

        public void RegendateiUVF(RegenreiheDO reihe, string dateiname,
                                               bool bUpdateRegenschreiber, bool bIsSummenlinie)
        {
            Init();
            // Skips the CanImportFile check, and exceptions from Read propagate to the caller.
            ImportRegenUVF import = new ImportRegenUVF(dateiname, extranSystem, reihe,
                                                                   bUpdateRegenschreiber, bIsSummenlinie);
            import.Read();
        }

        /// <summary>
        /// Fuellen einer Trockenwetterabflussdatei der aelteren Variante... 
        /// </summary>
        /// <param name="dateiname"></param>
        public void AlteTrockenwetterdatei(string dateiname, string parameterdatei)
        {
            // Unlike Trockenwetterdatei, this method does not call Init.
            ImportTrockenwetterdatei import = new ImportTrockenwetterdatei(dateiname, extranSystem);
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.Read();
        }

        /// <summary>
        /// Fuellen einer Trockenwetterabflussdatei der neueren Variante...
        /// </summary>
        /// <param name="dateiname"></param>
	    public void Trockenwetterdatei(string dateiname, string parameterdatei, bool hystemOnly = false)
        {
            Init();
            // import.Dateiname is read only after Read returns, so LastImportedSystemStateFile
            // receives the name as the importer holds it then. If Read throws, the previous value
            // stays.
            ImportHotStart import = new ImportHotStart(dateiname, extranSystem);
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                import.DirectoryHinweis = parameterdatei;
            }
            import.HystemOnly = hystemOnly;
            import.Read();

            // Set file name for HYSTEM/CANOE system state description
            LastImportedSystemStateFile = import.Dateiname;
        }
    }
}
