using System;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Manager für Import, Export und Konvertierung von EXTRAN-Daten.
    /// </summary>
    public class ExtranIOManager : ExtranManager
    {
        #region Eigenschaften

        private ExtranImportManager importManager;
        private ExtranExportManager exportManager;

        /// <summary>
        /// Gibt oder setzt Flag, ob diese Simulation durch den Service-Betrieb aufgerufen wurde.
        /// </summary>
        public bool FromService { get; set; }

        /// <summary>
        /// Gibt den Import-Manager für das ExtranSystem zurück.
        /// </summary>
        public ExtranImportManager Import
        {
            get
            {
                if (importManager == null)
                {
                    Init();
                    importManager = new ExtranImportManager();
                    importManager.ExtranSystem = extranSystem;
                    importManager.ReportEvent += reportEvent_Weiterleitung;
                }
                return importManager;
            }
        }

        /// <summary>
        /// Gibt den Export-Manager für das ExtranSystem zurück.
        /// </summary>
        public ExtranExportManager Export
        {
            get
            {
                if (exportManager == null)
                {
                    Init();
                    exportManager = new ExtranExportManager();
                    exportManager.ExtranSystem = extranSystem;
                    exportManager.ReportEvent += reportEvent_Weiterleitung;
                }
                return exportManager;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Startet die Datencheck-Simulation.
        /// </summary>
        /// <returns>Der ExtranSimulationManager, falls vom Aufrufer weitere Aktionen durchgeführt werden sollen.</returns>
        public ExtranSimulationManager DatencheckSimulation()
        {
            double dummy = 0.0;
            // The overload ignores the Courant time step and passes no parameter set, so the data
            // check runs with whatever the check does for a null set.
            return DatencheckSimulation(null, out dummy);
        }

        /// <summary>
        /// Startet die Datencheck Simulation.
        /// </summary>
        /// <param name="extpar">Der Parametersatz.</param>
        /// <param name="CourantTimeStep">Out Parameter: Zeitschrittweite nach Courant-Kriterium.</param>
        public ExtranSimulationManager DatencheckSimulation(ExtranParametersatzDO extpar, out double CourantTimeStep)
        {
            // A fresh simulation manager shares this manager's system through its store key rather
            // than the object reference, so the key must already be registered; reading
            // KeyExtranSystem does not call Init.
            var simulationManager = new ExtranSimulationManager
                {
                    KeyExtranSystem = KeyExtranSystem
                };
            simulationManager.DataCheckOnly(extpar, true, false);
            CourantTimeStep = simulationManager.CourantTime;
            // Errors go into the system validator as Error entries; the list is iterated without a
            // null check, unlike the warnings below.
            foreach (var fehler in simulationManager.Fehlermeldungen)
            {
                ExtranSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Error, "EXTRAN", "Simulation", fehler);
            }
            if (simulationManager.Warnungen != null)
            {
                foreach (var warnung in simulationManager.Warnungen)
                {
                    // Each warning carries its own validation type in Value and the message text
                    // in Key.
                    ExtranSystem.Validator.AddErrorMessage(warnung.Value, "EXTRAN", "Simulation", warnung.Key);
                }
            }
            // The caller receives the simulation manager still open and is responsible for closing
            // it.
            return simulationManager;
        }

        /// <summary>
        /// Konvertiert die Ergebnis-Textdatei von EXTRAN in eine Ergebnisdatenbank.
        /// </summary>
        /// <param name="csvDateiname">Der Dateiname der Ergebnisdatei.</param>
        /// <param name="ergebnisdbName">Der Dateiname der Datenbank.</param>
        public void KonvertiereExtranCSV2ErgebnisDB(string csvDateiname, string ergebnisdbName)
        {
            Init();
            // The report database must exist before the variables are written into it and before
            // the importer reads, because both write into the open database.
            extranSystem.CreateReportDatabase(ergebnisdbName, "");
            VariablenDO.SetDatenDir1(extranSystem, csvDateiname);
            VariablenDO.SetVariable(extranSystem, "ParDatei", csvDateiname);
            // Only the VariablenDO entries are written at this point; the imported results follow
            // in Read.
            extranSystem.DoReportDatabase<VariablenDO>();
            var import = new ImportErgebnisCSV();
            import.ImportEvent += import_ImportEvent;
            import.Dateiname = csvDateiname;
            import.ExtranSystem = extranSystem;
            import.Read();
            // Program info is written last and the database closed before the importer is detached
            // and disposed, so events fired while closing still reach the handler.
            extranSystem.WriteProgrammInfo("EXTRAN", TimeSpan.Zero);
            extranSystem.CloseReportDatabase();
            import.ImportEvent -= import_ImportEvent;
            import.Dispose();
        }

        /// <summary>
        /// Konvertiert eine EXTRAN Netzdatei in eine SWMM Netzdatei.
        /// </summary>
        /// <param name="dateiname">Der Dateiname der Netzdatei.</param>
        /// <param name="parameterdatei">Der Dateiname der Parameterdatei.</param>
        public void KonvertiereNetzdatei2SWMM(string dateiname, string parameterdatei)
        {
            Init();
            ExtranParametersatzDO extranParameter = null;
            if (!string.IsNullOrEmpty(parameterdatei))
            {
                // The special profile file is loaded before the network so that profiles
                // referenced by the network already exist; its path is resolved relative to the
                // parameter file name.
                extranParameter = Import.ExtranParameterdatei(parameterdatei, true);
                if (!string.IsNullOrEmpty(extranParameter.Sonderprofildatei))
                {
                    Import.Sonderprofildatei(extranParameter.Sonderprofildatei, extranParameter.Dateiname);
                }
            }
            // With no parameter file the network is still imported and exported, and the SWMM
            // export then receives a null parameter set.
            Import.Netzdatei(dateiname, null, true);

            if (extranParameter != null)
            {
                if (extranParameter.ZuflussanteilSchachtUnten.HasValue)
                {
                    foreach (var rohr in extranSystem.GetList<RohrDO>())
                    {
                        // The inflow share for the lower manhole is applied to every pipe only
                        // after the network import, since the pipes exist only from then on.
                        rohr.WasserverteilungKonstanterZufluss(extranParameter.ZuflussanteilSchachtUnten.Value);
                    }
                }
            }

            // Every occurrence of ".net" in the path is replaced, not just the extension, so
            // "a.net/b.net" becomes "a.inp/b.inp"; a name without ".net" overwrites its own input
            // file.
            Export.SWMMDatei(dateiname.Replace(".net", ".inp"), extranParameter, null);
        }

        /// <summary>
        /// Konvertiert eine HYSTEM-Extran Isybau EY Ergebnisdatei in eine Ergebnisdatenbank.
        /// </summary>
        /// <param name="strDateiname">Der Dateiname der Ergebnisdatei.</param>
        /// <param name="strErgebnisDbName">Der Dateiname der Datenbank.</param>
        public void KonvertiereIsybauEY2ErgebnisDB(string strDateiname, string strErgebnisDbName)
        {
            Init();
            extranSystem.CreateReportDatabase(strErgebnisDbName, "");
            VariablenDO.SetDatenDir1(extranSystem, strDateiname);
            extranSystem.DoReportDatabase<VariablenDO>();
            var importEY = new ImportErgebnisEY(strDateiname, extranSystem);
            importEY.ImportEvent += import_ImportEvent;
            importEY.Read();
            extranSystem.WriteProgrammInfo("EXTRAN", TimeSpan.Zero);
            extranSystem.CloseReportDatabase();
            importEY.ImportEvent -= import_ImportEvent;
            importEY.Dispose();
        }

        /// <summary>
        /// Startet einen Kanalnetzberechnungslauf mit Ausgabe in die Ergebnisdatenbank.
        /// </summary>
        /// <param name="projektbezeichnung">Die Projektbezeichnung.</param>
        /// <param name="datenbank">Der Dateiname der Datenbank.</param>
        /// <param name="dateiname">Der Dateiname der Kanalnetzdatei.</param>
        public void Netzdaten2Ergebnisdatenbank(string projektbezeichnung, string datenbank, string dateiname)
        {
            extranSystem.Projektbezeichnung = projektbezeichnung;
            // The data check also makes sure a system exists, because ExtranSystem is accessed
            // through the property, which calls Init; the line above, however, uses the field
            // directly and fails if no system exists yet.
            var importSimulation = DatencheckSimulation();
            // Statistics are built from the loaded data before the report database is written so
            // that they are included in it.
            extranSystem.GetByName<NetzStatistik>("Statistik", true).CreateFromData(extranSystem, null);
            extranSystem.CreateReportDatabase(datenbank, dateiname);
            extranSystem.DoReportDatabase();
            // The simulation is closed without CSV output because only the network data belongs in
            // the database.
            importSimulation.SuppressCSVOutput = true;
            importSimulation.Close();
            extranSystem.WriteProgrammInfo("KANALNETZ", TimeSpan.Zero);
            extranSystem.CloseReportDatabase();
        }

        /// <summary>
        /// Bereitet alle Daten eines ExtranSystems für eine Serviceberechnung vor.
        /// </summary>
        /// <remarks>
        /// Entfernt alle Pfadangaben für die Simulationsergebnisausgabedateinamen, setzt
        /// Bildschirmausgabe auf 0 und Alte Ausgabe auf 0.
        /// </remarks>
        public void PrepareForServiceRun()
        {
            foreach (var parameter in extranSystem.GetEnum<ExtranParametersatzDO>())
            {
                parameter.AlteAusgabe = false;
                parameter.Bildschirmausgabe = false;
                // Only the file name is kept, so on the server the result files are written to the
                // working directory; a null or empty name stays null or empty.
                parameter.ErgebnisAusgabedatei = Path.GetFileName(parameter.ErgebnisAusgabedatei);
            }
            foreach (var parameter in extranSystem.GetEnum<HystemParametersatzDO>())
            {
                parameter.AlteAusgabe = false;
                parameter.Bildschirmausgabe = false;
                parameter.ErgebnisAusgabedatei = Path.GetFileName(parameter.ErgebnisAusgabedatei);
            }
            foreach (var parameter in extranSystem.GetEnum<HysParParametersatzDO>())
            {
                parameter.AlteAusgabe = false;
                parameter.Bildschirmausgabe = false;
                parameter.ErgebnisAusgabedatei = Path.GetFileName(parameter.ErgebnisAusgabedatei);
            }
            foreach (var parameter in extranSystem.GetEnum<ZebevParametersatzDO>())
            {
                parameter.AlteAusgabe = false;
                parameter.Bildschirmausgabe = false;
                parameter.ErgebnisAusgabedatei = Path.GetFileName(parameter.ErgebnisAusgabedatei);
            }
        }

        /// <summary>
        /// Schließt das verwendete ExtranSystem.
        /// </summary>
        /// <remarks>
        /// Verwenden Sie diese Methode anstelle von Dispose(), um das verwendete ExtranSystem zu schließen!
        /// </remarks>
        public void Close()
        {
            if (ExtranSystem != null)
            {
                ExtranSystem.Close();
                // Setting only the field leaves keyExtranSystem in place, so Init afterwards
                // creates no new system and the store key continues to point to the closed system.
                extranSystem = null;
            }
        }

        #endregion
    }
}
