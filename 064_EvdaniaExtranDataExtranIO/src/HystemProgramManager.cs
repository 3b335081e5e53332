/*
 * Drives a HyStem simulation run from a parameter file, an MDB file or a parameter set already
 * stored in the model database. Each entry point first fills HystemParameter, either through the
 * import functions together with the network and rain data or by a name lookup followed by
 * PrepareHyspar, which strips the model down to that set, and then opens the report database
 * through the base class. Rechenlauf then validates and either aborts with a fatal message or
 * builds a HystemSimulationManager, runs it unless only checking, writes results and logs errors.
 * HystemParameter is a typed view of the shared parameterAktuell field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.ProgramManagement;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Simulationssteuerung HyStem
    /// </summary>
    public class HystemProgramManager : HEProgramManagerBase
    {
        /// <summary>
        /// Aktueller Parametersatz HySTEM oder HyPAR
        /// </summary>
        public HystemParametersatzDO HystemParameter
        {
            // Casts with as, so a parameter set of another RechenlaufBasisDO type reads back as
            // null even though it is stored.
            get { return (parameterAktuell as HystemParametersatzDO); }
            set { parameterAktuell = value; }
        }
        /// <summary>
        /// Reads a parameter file and makes it the active set; altLoeschen is passed straight to
        /// the import.
        /// </summary>
        public void LeseHyspar(string hyspar, bool altLoeschen = true)
        {
            FireReportEvent(null, Resources.LeseParameterdatei, ReportState.ReadFiles);
            HystemParameter = ioManager.Import.HystemParameterdatei(hyspar, altLoeschen);
        }
        /// <summary>
        /// Imports everything for a file-based run and returns false only when report-database
        /// creation fails. An already loaded parameter set is kept, so a later call with a
        /// different file reuses the first set.
        /// </summary>
        public bool Datenimport(string hyspar, string ergebnisdatenbank, bool altLoeschen = true)
        {
            if (HystemParameter == null) LeseHyspar(hyspar, altLoeschen);
            // The parameter file path is recorded as model variables before the network is read.
            VariablenDO.SetVariable(ExtranSystem, "ParDatei", hyspar);
            VariablenDO.SetDatenDir1(ExtranSystem, hyspar);
            parameterDateiname = hyspar;
            FireReportEvent(null, Resources.LeseNetzdatei, ReportState.ReadFiles);
            FileInfo fileInfo = new FileInfo(HystemParameter.Kanalnetzdatei);
            // The importer is chosen by the lower-cased extension of the network file named in the
            // set; e.g. NETZ.MDB gives .mdb and goes to NetzMDB, and any unlisted extension goes
            // to the generic Netzdatei import.
            string fileExtension = fileInfo.Extension.ToLower();
            switch (fileExtension)
            {
                case ".inp":
                    ioManager.Import.SWMMDatei(HystemParameter.Kanalnetzdatei, hyspar, true, true);
                    break;
                case ".mdb":
                    ioManager.Import.NetzMDB(HystemParameter.Kanalnetzdatei, hyspar, true, false);
                    break;
                case ".idbm":
                case ".idbf":
                    ioManager.Import.NetzIDBF(HystemParameter.Kanalnetzdatei, hyspar);
                    break;
                default:
                    ioManager.Import.Netzdatei(HystemParameter.Kanalnetzdatei, hyspar, true);
                    break;
            }
            // Rain files are read after the network; NetzdateiGelesen is then set, so
            // DatenimportMDB will not read a network again.
            ioManager.Import.AlleHystemRegendateien(HystemParameter, hyspar);
            generalManager.NetzdateiGelesen = true;
            // idbm benötigt keine Stoffgroesse-Parametersaetze
            if (fileExtension != ".idbm" && fileExtension != ".idbf")
            {
                StoffgroesseParameterDO.CreateStandardParametersaetze(ExtranSystem);
            }

            // All classes are validated before the report database is created, so the errors are
            // in the validator when Rechenlauf counts them.
            ExtranSystem.ValidateClassAll();
            return ErzeugeReportDB(ergebnisdatenbank);
        }
        /// <summary>
        /// Vorbereitung für HyStem-Simulation:
        /// ... andere Datensätze löschen
        /// </summary>
        public static void PrepareHyspar(EvdaniaSystem system, HystemParametersatzDO hyspar)
        {
            // The Prepared flag makes repeat calls no-ops; RechenlaufMitIdbf clears it first to
            // force a fresh pass.
            if (hyspar.Prepared) return;
            hyspar.Prepared = true;
            // The set's file name is pointed at the model database.
            hyspar.Dateiname = system.ModelDatabaseName;
            foreach (HystemParametersatzDO hyStem in system.GetList<HystemParametersatzDO>())
            {
                // Compared by reference, so only this exact object survives even if another HyStem
                // set has the same name.
                if (!ReferenceEquals(hyStem, hyspar)) system.Delete(hyStem);
            }
            foreach (HysParParametersatzDO par in system.GetList<HysParParametersatzDO>())
            {
                // HysPar sets are matched by name instead, keeping those named like the active
                // set.
                if (par.Name != hyspar.Name) system.Delete(par);
            }
            // verwürfel die nich referenzierten AbflussparameterDO
            foreach (AbflussParameterDO par in system.GetLinkedList<AbflussParameterDO>())
            {
                // AbflussParameterDO objects with no references are deleted.
                if (par.ListRefs.Count == 0) system.Delete(par);
            }
            // Regen
            if (hyspar.RegenrasterRef != null)
            {
                // Rain gauges are captured before the deletions and removed only after the raster
                // has been prepared.
                List<RegenschreiberDO> regenschreiber = system.GetList<RegenschreiberDO>();
                system.DeleteAll<RegenreiheDO>();
                system.DeleteAll<RegenschreiberZuordnungDO>();
                system.DeleteAllBut(hyspar.RegenrasterRef);
                if (!hyspar.RegenrasterRef.HasFatalErrors)
                {
                    try
                    {
                        RegenrasterDO regenraster = hyspar.RegenrasterRef;
                        // Loads raster data for the simulation period and builds cells for this
                        // set inside the try, so failures become an import error that names the
                        // period.
                        regenraster.GetRepositoryInfo(hyspar.SimulationAnfang, hyspar.SimulationEnde, true);
                        regenraster.ErzeugeZellen(hyspar, true);
                        regenraster.Validate();
                    }
                    catch (EvdaniaNoCoordinatsException c) { throw c; }
                    catch (Exception e)
                    {
                        throw new EvdaniaImportException(string.Format(Resources.KeinRegenrasterGefunden, hyspar.SimulationAnfang, hyspar.SimulationEnde, e.Message));
                    }
                    // A raster whose origin is Bvsa makes the import fail with an exception, even
                    // after its preparation succeeded.
                    if (hyspar.RegenrasterRef.Datenherkunft == ERegenrasterHerkunft.Bvsa) throw new EvdaniaImportException(Resources.RadolanNoSim);
                }
                foreach (RegenschreiberDO regs in regenschreiber)
                {
                    system.Delete(regs);
                }
            }
            else
            {
                // Without a raster reference, all rasters are deleted.
                system.DeleteAll<RegenrasterDO>();
            }
            // Langzeit
            if (hyspar.OtterKoeParameterRef != null)
            {
                system.DeleteAllBut(hyspar.OtterKoeParameterRef);
                system.DeleteAllBut(hyspar.OtterKoeParameterRef.KostraDatensatzRef);
            }
            else
            {
                system.DeleteAll<OtterKoenigerParametersatzDO>();
                if (hyspar.KostraLangzeitRef != null)
                {
                    system.DeleteAllBut(hyspar.KostraLangzeitRef);
                }
            }
            // Long-term events are always deleted; long-term parameter sets are all deleted only
            // when the set names none and is not a series simulation.
            system.DeleteAll<LangzeitEreignisseDO>();
            if (hyspar.LangzeitRef != null)
            {
                system.DeleteAllBut(hyspar.LangzeitRef);
            }
            else
            {
                if (!hyspar.Seriensimulation)
                {
                    system.DeleteAll<LangzeitParametersatzDO>();
                }
            }
        }

        /// <summary>
        /// Einzelsimulation ohne GuI 
        /// (mit strParameter als Name des Hyspar-Objekts in der Database
        /// </summary>
        /// <param name="strParameter">
        /// Name des Hyspar-Objekts in der Database
        /// </param>
        public void RechenlaufMitIdbf(string strParameter)
        {
            // Runs a set already stored in the model database; an unknown name raises an import
            // exception naming it.
            HystemParameter = ExtranSystem.GetByName<HystemParametersatzDO>(strParameter);
            if (HystemParameter == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.ParametersatzNichtGefunden, strParameter));
            }
            // Clearing Prepared forces PrepareHyspar to prune again even if this object was
            // prepared before.
            HystemParameter.Prepared = false;
            // Alle anderen Datensätze löschen
            PrepareHyspar(ExtranSystem, HystemParameter);
            VariablenDO.SetVariable(ExtranSystem, "ModelDatabaseName", ExtranSystem.ModelDatabaseName);
            VariablenDO.SetSimulationsumgebung(ExtranSystem);
            // With no network file name, the model database's file name is used; e.g. a path
            // ending in netz.idbm gives netz.idbm.
            if (string.IsNullOrEmpty(HystemParameter.Kanalnetzdatei) && !string.IsNullOrEmpty(ExtranSystem.ModelDatabaseName))
            {
                // falls man mdb in idbm umbenennt ...
                HystemParameter.Kanalnetzdatei = Path.GetFileName(ExtranSystem.ModelDatabaseName);
            }
            if (!string.IsNullOrEmpty(HystemParameter.SystemzustandsdateiStart))
            {
                // A start state file, if named, is imported before the report database is created.
                ioManager.Import.Trockenwetterdatei(HystemParameter.SystemzustandsdateiStart, HystemParameter.Dateiname, true);
            }
            // The return value is ignored; a failed creation has already been reported as Abort.
            ErzeugeReportDB(null);
            // In the simple area mode, default AbflussParameterDO sets are built from the HysPar
            // set when any area has no parameter set or one starting with $Default, and the HysPar
            // set has no ParametersatzDurchlaessig yet.
            if (VariablenDO.GetVariable(ExtranSystem, "Area") == "simple")
            {
                HysParParametersatzDO hspWithAdditionalProps = ExtranSystem.GetByName<HysParParametersatzDO>(HystemParameter.Name);
                if (hspWithAdditionalProps != null)
                {
                    bool doCreateDefaultList = false;
                    List<FlaecheDO> flaechen = ExtranSystem.GetList<FlaecheDO>();
                    foreach (FlaecheDO fl in flaechen)
                    {
                        if (string.IsNullOrEmpty(fl.Parametersatz) || fl.Parametersatz.StartsWith("$Default"))
                        {
                            doCreateDefaultList = true;
                            break;
                        }
                    }
                    if (doCreateDefaultList)
                    {
                        if (hspWithAdditionalProps.ParametersatzDurchlaessig == null)
                        {
                            AbflussParameterDO.CreateStandardParametersaetzeAusHystem(ExtranSystem, hspWithAdditionalProps);
                        }
                    }
                }
            }
            Rechenlauf();
            // Pending report-database changes are committed after the run.
            if (ExtranSystem.ReportDatabase != null)
                ExtranSystem.ReportDatabase.Commit();
        }
        public void Rechenlauf(string strParameter)
        {
            // Looks the name up among HysPar sets only; the report database is opened only if it
            // is not already open.
            HystemParameter = ExtranSystem.GetByName<HysParParametersatzDO>(strParameter);
            if (HystemParameter == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.HysparNichtGefunden, strParameter));
            }
            if (!ExtranSystem.ReportDatabase.IsOpen) ErzeugeReportDB(null);
            Rechenlauf();
        }
        public void Rechenlauf()
        {
            // HystemParameter must be set. The group check and licence checks run first, and a
            // licence violation throws out before anything is written.
            bool izsNotGefunden = CheckGruppe(HystemParameter.GruppeRef, "HYSTEM");
            CheckDemolimit();
            DateTime startZeit = DateTime.Now;
            ExtranSystem.ProgrammVersion = generalManager.ProgrammVersion;
            ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
            ExtranSystem.Validator.ValidationCategoryAdd("Regenraster");
            // Errors are counted after the Hystem and Regenraster validation categories are added.
            int fehlerAnzahl = ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Error).Count();
            // Aborts when the configuration says import errors stop the run and there are any, or
            // when the group check failed; e.g. zero errors with a failed group check still
            // aborts.
            if ((Cfg.ExtranIO.AbbruchImportFehler && fehlerAnzahl > 0)
                | izsNotGefunden)
            {
                FireReportEvent(null, Resources.AbbruchImportFehler, ReportState.Abort);
                // On abort a Fatal message is added and the report database is still written with
                // program info and runtime, so the failure is recorded.
                ExtranSystem.Validator.AddErrorMessage(ValidationType.Fatal,
                    "HYSTEM", "Simulation", Resources.AbbruchImportFehler);
                ExtranSystem.DoReportDatabase();
                TimeSpan laufzeit = DateTime.Now - startZeit;
                ExtranSystem.WriteProgrammInfo("HYSTEM", laufzeit);
                // The long-term log is written only when there were errors, not for a group-check
                // abort alone.
                if (fehlerAnzahl > 0)
                {
                    DoLoggingForLangzeit(ExtranSystem.ReportDatabase.Basename);
                }
            }
            else
            {
                // The simulation gets the report-database flag and system key; its reports pass
                // through simulation_ReportEvent so cancel requests reach it.
                HystemSimulationManager simulation = new HystemSimulationManager();
                simulation.SuppressCSVOutput = true;
                simulation.CreateReportDb = m_CreateReportDb;
                simulation.KeyExtranSystem = ioManager.KeyExtranSystem;
                simulation.ReportEvent += simulation_ReportEvent;
                simulation.FinishEvent += simulation_FinishHystemEvent;
                simulation.Open(HystemParameter);
                // Silent follows the set's screen-output flag and is set only after Open.
                generalManager.Silent = !HystemParameter.Bildschirmausgabe;
                // In check-only mode the simulation is opened and closed but never started.
                if (!generalManager.CheckOnly)
                {
                    simulation.Start();
                }
                simulation.Close();
                if (m_CreateReportDb)
                {
                    if (ExtranSystem.ReportDatabase.IsOpen)
                    {
                        FireReportEvent(null, Resources.SchreibeErgebnisdatenbank, ReportState.WriteResultDB);
                        ExtranSystem.DoReportDatabase();
                        if (this.HystemParameter is HysParParametersatzDO)
                        {
                            // A HysPar set is copied and converted to a plain HyStem set, keeping
                            // its name, before export to the result database.
                            var hystemParameter = (this.HystemParameter as HysParParametersatzDO).Copy<HysParParametersatzDO>().Convert<HystemParametersatzDO>();
                            hystemParameter.Name = this.HystemParameter.Name;
                            hystemParameter.ExportToResultDB(ExtranSystem.ReportDatabase);
                        }

                        TimeSpan laufzeit = DateTime.Now - startZeit;
                        ExtranSystem.WriteProgrammInfo("HYSTEM", laufzeit);
                        FireReportEvent(null, Resources.EndeMofa, ReportState.FinishSimulation);
                    }
                    else
                    {
                        // If the report database is not open, an abort is reported instead of
                        // writing results.
                        FireReportEvent(null, Resources.ErgebnisdatenbankNichtOffen, ReportState.Abort);
                    }
                }
                // Errors are counted again here, so errors raised during the simulation also
                // trigger the long-term log.
                if (ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Error).Count() > 0)
                {
                    DoLoggingForLangzeit(ExtranSystem.ReportDatabase.Basename);
                }
            }
        }
        public void RechenlaufMitHyspar(string hyspar)
        {
            // Relaxes the simulation rules before importing; a false import result ends the call
            // without a run.
            generalManager.Silent = false;
            HystemSimulationManager.RelaxeRules();
            if (!Datenimport(hyspar, string.Empty)) return;
            Rechenlauf();
        }
        public void RechenlaufMitMDB(string mdb, string hyspar)
        {
            // Same flow as RechenlaufMitHyspar, but parameter set and network come from one MDB
            // file.
            generalManager.Silent = false;
            HystemSimulationManager.RelaxeRules();
            if (!DatenimportMDB(mdb, hyspar, string.Empty)) return;
            Rechenlauf();
        }
        /// <summary>
        /// Reads the parameter set and network from an MDB file; the network is read and the report
        /// database created only when no network has been read yet through this general manager.
        /// </summary>
        public bool DatenimportMDB(string mdb, string hyspar, string ergebnisdatenbank, bool altLoeschen = true)
        {
            // Import reports are passed through simulation_ReportEvent while the import runs.
            ioManager.ReportEvent += new ManagerBase.ReportEventHandler(simulation_ReportEvent); ;
            if (HystemParameter == null) LeseHysparMDB(mdb, hyspar, altLoeschen);
            VariablenDO.SetVariable(ExtranSystem, "ParDatei", hyspar);
            VariablenDO.SetDatenDir1(ExtranSystem, mdb);
            VariablenDO.SetVariable(ExtranSystem, "MDB", mdb);
            parameterDateiname = mdb;
            // readModell remembers whether this call read the network, so class validation runs
            // only for a freshly read model.
            bool readModell = !generalManager.NetzdateiGelesen;
            if (!generalManager.NetzdateiGelesen)
            {
                FireReportEvent(null, Resources.LeseNetzdatei, ReportState.ReadFiles);
                ioManager.Import.NetzMDB(mdb, mdb, true, false);
                generalManager.NetzdateiGelesen = true;
                if (!ErzeugeReportDB(ergebnisdatenbank))
                {
                    ioManager.ReportEvent -= new ManagerBase.ReportEventHandler(reportEvent_Weiterleitung);
                    return false;
                }

            }

            ioManager.Import.AlleHystemRegendateien(HystemParameter, mdb);
            if (readModell)
                ExtranSystem.ValidateClassAll();
            // Diagram output runs on every call, whether or not the network was read now.
            Datenpruefung.Diagrammausgaben(ExtranSystem);
            if (m_CreateReportDb)
            {
                // With report-database creation on, the active set is exported to the report
                // database.
                HystemParameter.ExportToResultDB(ExtranSystem.ReportDatabase);
            }
            ioManager.ReportEvent -= new ManagerBase.ReportEventHandler(reportEvent_Weiterleitung);
            return true;
        }
        public void LeseHysparMDB(string mdb, string hyspar, bool altLoeschen = true)
        {
            FireReportEvent(null, Resources.LeseParameterdatei, ReportState.ReadFiles);
            // A null set name is an import error; otherwise mdb and hyspar are passed to the MDB
            // parameter import.
            if (hyspar == null) throw new EvdaniaImportException(Resources.KeinParameterdatensatz);
            HystemParameter = ioManager.Import.HystemParameterMDB(mdb, hyspar, altLoeschen);
        }

        /// <summary>
        /// Wraps the HyStem balance data in finish arguments and raises the finish event tagged as
        /// Hystem.
        /// </summary>
        private void simulation_FinishHystemEvent(BilanzdatenHystem bilanz)
        {
            FinishEventArgsHystem finish = new FinishEventArgsHystem();
            finish.bilanz = bilanz;
            FireFinishEvent(ProgrammTyp.Hystem, finish);
        }
    }
}
