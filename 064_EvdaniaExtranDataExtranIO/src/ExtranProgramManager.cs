/*
 * Drives one Extran simulation from input to result database. Datenimport and DatenimportMDB read
 * the parameter set, the network, the special profiles and the dry-weather data into ExtranSystem,
 * and open the report database. Rechenlauf(string) and RechenlaufMitIdbf instead pick a parameter
 * set already in the system and strip out everything else. Both paths then run the simulation in
 * three steps: RechenlaufPrae checks and opens it, RechenlaufInter starts it, and RechenlaufPost
 * moves messages and model data into the report database. These steps share ExtranParameter,
 * PrognosisTransition and m_modelOutputToResult, so the import or preparation step must come
 * before them.
 */
using Extran.Data.Control;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Simulation;
using Evdania.IO;
using System;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Evdania.Extran.Data.ExtranIO
{
    public class ExtranProgramManager : HEProgramManagerBase
    {
        #region Eigenschaften

        /// <summary>
        /// Backing field for Extran2D. When set, quality simulation is switched off and an extra
        /// EXTRAN_2D program-info entry is written.
        /// </summary>
        private bool m_Extran2D;

        /// <summary>
        /// Starts true and is changed only in RechenlaufPraeMitIdbf, from the first long-term
        /// parameter set of a series run. It is never reset, so a false value stays for later runs
        /// on the same manager. RechenlaufPost reads it to choose between writing the whole model
        /// and writing only three object types.
        /// </summary>
        private bool m_modelOutputToResult = true;

        /// <summary>
        /// Assigned in DatenimportTeil2. It is true when both pipe names are given, otherwise it
        /// takes the result of reading control.ext. A true value forces full validation.
        /// </summary>
        public bool MitControl { get; set; }

        /// <summary>
        /// When non-null, it is applied to the parameter set in RechenlaufPraeMitIdbf and handed to
        /// the simulation in Rechenlauf(simulation).
        /// </summary>
        public OnlineAdjustmentOptions OnlineAdjustmentOptions { get; set; }

        public bool IsPrognosisRun { get { return PrognosisTransition != null; } }

        /// <summary>
        /// Cleared at the start of every ImportTrockenwetter and set only when that import finds a
        /// transition file. RechenlaufPrae passes it to the simulation.
        /// </summary>
        internal PrognosisTransitionData PrognosisTransition { get; private set; }

        /// <summary>
        /// Called with the parameter set's NeueSchnittstelle flag and the system when a run is
        /// aborted in RechenlaufPrae; KeinStart is then invoked on the returned object. The setter
        /// lets callers swap in another factory.
        /// </summary>
        public KommunikationControlFactory KommunikationControlFactory { get; set; } = new KommunikationControlFactory(DefaultKommunikationControlFactory.Create);

        /// <summary>
        /// Hides the base member and works on the shared parameterAktuell field. The getter returns
        /// null when the current parameter set is not an ExtranParametersatzDO, which the import
        /// methods treat as "not loaded yet".
        /// </summary>
        public new ExtranParametersatzDO ExtranParameter
        {
            get
            {
                return parameterAktuell as ExtranParametersatzDO;
            }
            set
            {
                parameterAktuell = value;
            }
        }

        public bool Extran2D
        {
            get
            {
                return m_Extran2D;
            }
            set
            {
                m_Extran2D = value;
                // 2D runs set the abort flag both here and in the general manager.
                DoesThrowExceptionDuringAbortEvent = value;
                GeneralManager.DoesThrowExceptionDuringAbortEvent = value;
            }
        }

        /// <summary>
        /// When both pipe names are non-empty, DatenimportTeil2 builds the control parameters from
        /// them and does not read control.ext.
        /// </summary>
        public string ControlPipeLesen { get; set; } = string.Empty;

        public string ControlPipeSchreiben { get; set; } = string.Empty;

        #endregion

        #region Import

        /// <summary>
        /// Reads the parameter file into ExtranParameter, then reads the special-profile file it
        /// names, if any. The special-profile path is resolved with extpar as the reference.
        /// </summary>
        public void LeseExtpar(string extpar, bool altLoeschen = true)
        {
            FireReportEvent(null, Resources.LeseParameterdatei, ReportState.ReadFiles);
            ExtranParameter = ioManager.Import.ExtranParameterdatei(extpar, altLoeschen);
            if (!string.IsNullOrEmpty(ExtranParameter.Sonderprofildatei))
            {
                FireReportEvent(null, Resources.LeseSonderprofile, ReportState.ReadFiles);
                ioManager.Import.Sonderprofildatei(ExtranParameter.Sonderprofildatei, extpar);
            }
        }

        /// <summary>
        /// Like LeseExtpar, but the parameter set comes from the database. Special profiles are
        /// first looked up in the database; the named file is read only when SonderprofilMdb
        /// returns false.
        /// </summary>
        public void LeseExtparMDB(string mdb, string extpar, bool altLoeschen = true)
        {
            FireReportEvent(null, Resources.LeseParameterdatei, ReportState.ReadFiles);
            // An empty parameter-set name is rejected before the database is opened.
            if (string.IsNullOrEmpty(extpar))
            {
                throw new EvdaniaImportException(Resources.KeinParameterdatensatz);
            }

            ExtranParameter = ioManager.Import.ExtranParameterMDB(mdb, extpar, altLoeschen);
            if (!string.IsNullOrEmpty(ExtranParameter.Sonderprofildatei))
            {
                FireReportEvent(null, Resources.LeseSonderprofile, ReportState.ReadFiles);
                if (!ioManager.Import.SonderprofilMdb(mdb, false))
                {
                    ioManager.Import.Sonderprofildatei(ExtranParameter.Sonderprofildatei, extpar);
                }
            }
        }

        /// <summary>
        /// Imports from a database, where the model database also serves as the network source. The
        /// report forwarding subscribed here is removed only at the end of DatenimportTeil2.
        /// </summary>
        public bool DatenimportMDB(string mdb, string extpar, string ergebnisdatenbank, bool mitFlaechen, bool mitTrockenwetterdatei, bool altLoeschen = true)
        {
            ioManager.ReportEvent += reportEvent_Weiterleitung;
            // An already loaded parameter set is reused, so mdb and extpar are then not read again
            // for parameters.
            if (ExtranParameter == null)
            {
                LeseExtparMDB(mdb, extpar, altLoeschen);
            }

            // These variables record where the data came from; mdb also fixes the first data
            // directory.
            VariablenDO.SetDatenDir1(ExtranSystem, mdb);
            VariablenDO.SetVariable(ExtranSystem, "MDB", mdb);
            VariablenDO.SetVariable(ExtranSystem, "ParDatei", extpar);

            parameterDateiname = mdb;
            // The flag is captured before it is set below. A first import therefore validates
            // everything, while a repeated import on the same GeneralManager skips the network and
            // passes false.
            bool validate = !GeneralManager.NetzdateiGelesen;
            if (!GeneralManager.NetzdateiGelesen)
            {
                FireReportEvent(null, Resources.LeseNetzdatei, ReportState.ReadFiles);
                ioManager.Import.NetzMDB(mdb, mdb, mitFlaechen, false);
                GeneralManager.NetzdateiGelesen = true;

                // If the report database cannot be created, the import stops here and part 2 is
                // not run.
                if (!ErzeugeReportDB(ergebnisdatenbank))
                {
                    return false;
                }
            }

            DatenimportTeil2(validate, mitTrockenwetterdatei);
            return true;
        }

        /// <summary>
        /// Shared tail of both imports and of RechenlaufPraeMitIdbf. It reads control, rain and
        /// coupling inputs, validates, and trims pollutant and output objects to match the
        /// parameter set.
        /// </summary>
        private void DatenimportTeil2(bool validate, bool mitTrockenwetterdatei)
        {
            MitControl = false;
            // Both pipe names are required; with only one of them the control.ext file is used
            // instead.
            if(!string.IsNullOrEmpty(ControlPipeLesen) && !string.IsNullOrEmpty(ControlPipeSchreiben))
            { 
                MitControl = true;
                ExtranParameter.ControlParameter = new ControlExtranParametersatzDO()
                        { NamedPipeLesen = ControlPipeLesen, NamedPipeSchreiben = ControlPipeSchreiben, NeueSchnittstelle = true };
            }
            else
            {
                // control.ext is resolved by the import component; its boolean result decides
                // whether control is active.
                MitControl = ioManager.Import.ControlExt("control.ext", true, ExtranParameter);
            }
            bool mitRegen = ioManager.Import.InexPar("inexpar", ExtranParameter);
            ioManager.Import.OpenGeoSysExt("OpenGeoSysKopplung.xml", ExtranParameter);
            // Full validation runs only if the network was just read or if control or rain data
            // were added. Example: network already read, control.ext absent and InexPar false
            // gives no validation.
            if (validate || MitControl || mitRegen)
            {
                ExtranSystem.ValidateClassAll();
            }

            // Diagram outputs are checked against the system after validation.
            Datenpruefung.Diagrammausgaben(ExtranSystem);

            ioManager.Import.PolPar1(ExtranParameter.Dateiname);
            // m_CreateReportDb comes from the base class; the parameter set is copied to the
            // result database only when a report database is wanted.
            if (m_CreateReportDb)
            {
                ExtranParameter.ExportToResultDB(ExtranSystem.ReportDatabase);
            }

            // With no pollutant quantities defined, quality simulation is switched off, but the
            // treatment objects are still filtered below.
            if (ExtranParameter.GueteSimulation)
            {
                if(ExtranSystem.GetList<StoffgroesseDO>().Count == 0)
                {
                    ExtranParameter.GueteSimulation = false;
                }
                // Keeps only the treatment objects whose node has Behandlung set to true; a
                // missing node or a null or false flag deletes the object.
                ExtranSystem.GetList<AbwasserbehandlungDO>().ForEach(abw =>
                {
                    if (abw.KnotenRef?.Behandlung != true)
                    {
                        ExtranSystem.Delete(abw);
                    }
                });
            }
            else
            {
                // Without quality simulation, every pollutant and load object type is removed, so
                // none of them reach the simulation.
                ExtranSystem.DeleteAll<AbwasserbehandlungDO>();
                ExtranSystem.DeleteAll<StoffgroesseDO>();
                ExtranSystem.DeleteAll<StoffSiedlungstypDO>();
                ExtranSystem.DeleteAll<FrachtAbflussOberflaecheDO>();
            }
            // Runs with a group import dry-weather data later, in RechenlaufPrae, so it is skipped
            // here for them.
            if (mitTrockenwetterdatei && ExtranParameter.GruppeRef == null)
            {
                ImportTrockenwetter();
            }
            // With complete output selected, the individual running-output entries are dropped.
            if (ExtranParameter.KompletteAusgabe)
            {
                ExtranSystem.DeleteAll<LaufendeAusgabe>();
            }

            // Ends the forwarding started in Datenimport, DatenimportMDB or an earlier import. In
            // RechenlaufPraeMitIdbf no matching subscription is made.
            ioManager.ReportEvent -= reportEvent_Weiterleitung;
        }

        /// <summary>
        /// File-based import. The network format follows the network file's extension, and the
        /// report database is created once per GeneralManager.
        /// </summary>
        public bool Datenimport(string extpar, string ergebnisdatenbank, bool mitFlaechen, bool mitTrockenwetterdatei, bool altLoeschen = true)
        {
            ioManager.ReportEvent += reportEvent_Weiterleitung;
            if (ExtranParameter == null)
            {
                LeseExtpar(extpar, altLoeschen);
            }

            // Only the parameter file is recorded here; no MDB variable is set on this path.
            VariablenDO.SetDatenDir1(ExtranSystem, extpar);
            VariablenDO.SetVariable(ExtranSystem, "ParDatei", extpar);

            parameterDateiname = extpar;
            bool validate = !GeneralManager.NetzdateiGelesen;
            if (!GeneralManager.NetzdateiGelesen)
            {
                FireReportEvent(null, Resources.LeseNetzdatei, ReportState.ReadFiles);
                FileInfo fi = new FileInfo(ExtranParameter.Kanalnetzdatei);
                // The extension is compared in lower case. .inp is read as SWMM, .mdb as a
                // database, .idbm and .idbf through NetzIDBF, and anything else as a plain network
                // file.
                switch (fi.Extension.ToLower())
                {
                    case ".inp":
                        ioManager.Import.SWMMDatei(ExtranParameter.Kanalnetzdatei, extpar, mitFlaechen, true);
                        break;
                    case ".mdb":
                        ioManager.Import.NetzMDB(ExtranParameter.Kanalnetzdatei, extpar, mitFlaechen, false);
                        break;
                    case ".idbm":
                    case ".idbf":
                        ioManager.Import.NetzIDBF(ExtranParameter.Kanalnetzdatei, extpar);
                        break;
                    default:
                        ioManager.Import.Netzdatei(ExtranParameter.Kanalnetzdatei, extpar, mitFlaechen);
                        break;
                }

                (ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();

                // The flag is set after the version conversion, so a repeated call skips both the
                // reading and the conversion.
                GeneralManager.NetzdateiGelesen = true;
                if (!ErzeugeReportDB(ergebnisdatenbank))
                {
                    return false;
                }
            }

            DatenimportTeil2(validate, mitTrockenwetterdatei);
            return true;
        }

        /// <summary>
        /// Reads the dry-weather file named in the parameter set and, next to it, an optional
        /// prognosis transition state.
        /// </summary>
        public void ImportTrockenwetter()
        {
            // The reset stops a transition from an earlier import carrying over when no
            // dry-weather file is set or none is found.
            PrognosisTransition = null;
            if (!string.IsNullOrEmpty(ExtranParameter.TrockenwetterEingabedatei))
            {
                FireReportEvent(null, Resources.LeseTrockenwetterdatei, ReportState.ReadFiles);
                ioManager.Import.Trockenwetterdatei(ExtranParameter.TrockenwetterEingabedatei, ExtranParameter.Dateiname, false);
                // LoadIfPresent gets the state file reported by the last dry-weather import; its
                // result decides IsPrognosisRun.
                PrognosisTransition = PrognosisTransitionFile.LoadIfPresent(ioManager.Import.LastImportedSystemStateFile);
            }
        }

        #endregion

        #region Rechenlauf

        /// <summary>
        /// Runs a parameter set that is already in the system, looked up by name. An unknown name
        /// throws before any state changes.
        /// </summary>
        public void Rechenlauf(string strParameter, ExtranSimulationManager simulation = null)
        {
            ExtranParameter = ExtranSystem.GetByName<ExtranParametersatzDO>(strParameter);

            if (ExtranParameter == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.ExtparNichtGefunden, strParameter));
            }

            // A parameter set without its own file name takes the model database name, which is
            // used as the reference for relative paths.
            if (string.IsNullOrEmpty(ExtranParameter.Dateiname) && !string.IsNullOrEmpty(ExtranSystem.ModelDatabaseName))
            {
                ExtranParameter.Dateiname = ExtranSystem.ModelDatabaseName;
            }

            // A closed report database is opened under a default name; the return value is not
            // checked.
            if (!ExtranSystem.ReportDatabase.IsOpen)
            {
                ErzeugeReportDB(null);
            }


            if (ExtranParameter.GruppeRef == null)
            {
                ImportTrockenwetter();
            }
            // Without a simulation passed in, the parameterless overload creates a new one.
            if (simulation == null)
            {
                Rechenlauf();
            }
            else
            {
                Rechenlauf(simulation);
            }
        }

        /// <summary>
        /// Plain run: no Hystem set name, and no combined run is forced.
        /// </summary>
        public void RechenlaufMitIdbf(string strParameter)
        {
            RechenlaufMitIdbf(strParameter, null, false);
        }

        /// <summary>
        /// Forces a combined run that relies on the Hystem set already referenced by the parameter
        /// set.
        /// </summary>
        public void RechenlaufKombiMitIdbf(string strParameter)
        {
            RechenlaufMitIdbf(strParameter, null, true);
        }

        public void RechenlaufKombiMitIdbf(string strParameter, string hystem)
        {
            RechenlaufMitIdbf(strParameter, hystem, true);
        }

        /// <summary>
        /// The run starts only when preparation succeeds, that is when the variant change works and
        /// the report database is created.
        /// </summary>
        private void RechenlaufMitIdbf(string strParameter, string hystem, bool kombilauf)
        {
            if (RechenlaufPraeMitIdbf(strParameter, hystem, kombilauf))
            {
                Rechenlauf();
            }
        }

        public void Rechenlauf()
        {
            ExtranSimulationManager simulation = new ExtranSimulationManager();
            Rechenlauf(simulation);
        }

        /// <summary>
        /// RechenlaufInter and RechenlaufPost run only when RechenlaufPrae returns true. On an open
        /// failure RechenlaufPrae calls RechenlaufPost itself, so RechenlaufPost runs at most once
        /// per call.
        /// </summary>
        public void Rechenlauf(ExtranSimulationManager simulation)
        {
            if (OnlineAdjustmentOptions != null)
            {
                simulation.OnlineAdjustmentOptions = OnlineAdjustmentOptions;
            }
            // This start time gives the duration written as program info in both the abort path
            // and the normal path.
            DateTime startzeit = DateTime.Now;
            if (RechenlaufPrae(simulation, startzeit))
            {
                RechenlaufInter(simulation);
                RechenlaufPost(simulation, startzeit);
            }
        }

        /// <summary>
        /// Reduces the system to what one parameter set needs: variant changes, the Hystem
        /// coupling, and only its own design, metagroup and parameter objects. It then creates the
        /// report database and runs the shared import tail.
        /// </summary>
        public bool RechenlaufPraeMitIdbf(string strParameter, string hystem, bool kombilauf, string reportDbName = null)
        {
            ExtranParameter = ExtranSystem.GetByName<ExtranParametersatzDO>(strParameter);
            if (ExtranParameter == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.ParametersatzNichtGefunden, strParameter));
            }

            OnlineAdjustmentOptions?.ApplyTo(ExtranParameter);

            // An .idbf result name is changed to .idbr, ignoring case; for example "Lauf.IDBF"
            // becomes "Lauf.idbr".
            if (string.Compare(Path.GetExtension(ExtranParameter.ErgebnisAusgabedatei), ".idbf", true) == 0)
            {
                ExtranParameter.ErgebnisAusgabedatei = Path.ChangeExtension(ExtranParameter.ErgebnisAusgabedatei, "idbr");
            }

            // For a variant, a failed system change returns false before any report database
            // exists. Afterwards the group reference is dropped and everything is validated again.
            if (Variante.IsVariante(ExtranParameter))
            {
                Variante variante = new Variante((ExtranSystem)ExtranSystem, ioManager.FromService);
                if (!variante.ChangeSystem(ExtranParameter))
                {
                    return false;
                }
                ExtranParameter.GruppeRef = null;
                ((ExtranSystem)ExtranSystem).ValidateAll();
            }

            // kombilauf can only turn the combined flag on; false leaves an existing true value
            // unchanged.
            if (kombilauf)
            {
                ExtranParameter.KombinierterRechenlauf = true;
            }

            // A combined run with rain needs a Hystem set. A given name replaces the current
            // reference, and if neither yields one the method throws. Prepared is cleared so that
            // PrepareHyspar prepares the set again.
            if (ExtranParameter.KombinierterRechenlauf && !ExtranParameter.NurTrockenwetterzufluss)
            {
                if (!string.IsNullOrEmpty(hystem))
                {
                    ExtranParameter.HystemParametersatzRef = ExtranSystem.GetByName<HystemParametersatzDO>(hystem);
                }

                if (ExtranParameter.HystemParametersatzRef == null)
                {
                    throw new EvdaniaImportException(string.Format(Resources.KombiOhneHystem, strParameter));
                }

                ExtranParameter.HystemParametersatzRef.Prepared = false;
                HystemProgramManager.PrepareHyspar(ExtranSystem, ExtranParameter.HystemParametersatzRef);
                ExtranParameter.HystemParametersatzRef.Kanalnetzdatei = Path.GetFileName(ExtranSystem.ModelDatabaseName);
            }
            else
            {
                // Runs without rain coupling drop all rain-grid data.
                ExtranSystem.DeleteAll<RegenrasterDO>();
            }

            // 2D runs cannot carry quality simulation; it is turned off and an information message
            // is logged.
            if (Extran2D && ExtranParameter.GueteSimulation)
            {
                ExtranSystem.Validator.AddErrorMessage(ValidationType.Information, "Extran2D", "Simulation", Resources.OhneSchmutzfracht2D);
                ExtranParameter.GueteSimulation = false;
            }

            // From here on, paths refer to the model database, whatever file the parameter set was
            // read from.
            ExtranParameter.Dateiname = ExtranSystem.ModelDatabaseName;
            ExtranParameter.Kanalnetzdatei = Path.GetFileName(ExtranSystem.ModelDatabaseName);
            VariablenDO.SetVariable(ExtranSystem, "ModelDatabaseName", ExtranSystem.ModelDatabaseName);
            VariablenDO.SetSimulationsumgebung(ExtranSystem);

            // Removes design parameter sets that do not point to this parameter set, including
            // those with no reference.
            ExtranSystem.DeleteAll<BemessungParametersatzDO>(b => b.ExtranParametersatzRef == null || b.ExtranParametersatzRef != ExtranParameter);
            MetagruppeVarianteDO metagruppeVariante = null;
            // Only the variant metagroup reached through this parameter set's group survives the
            // loop below. Without a group, all variant metagroups are deleted.
            if (ExtranParameter.GruppeRef != null && ExtranParameter.GruppeRef.IstMetagruppe)
            {
                var metagruppe = ExtranParameter.GruppeRef.GetMetagruppe() as MetagruppeVarianteDO;
                if (metagruppe != null)
                {
                    metagruppeVariante = metagruppe;
                }
            }
            // ToList takes a snapshot, so deleting inside the loop does not change the sequence
            // being walked.
            foreach (var metagruppe in ExtranSystem.GetEnum<MetagruppeVarianteDO>().ToList())
            {
                if (metagruppe != metagruppeVariante)
                {
                    ExtranSystem.Delete(metagruppe);
                }
            }
            ExtranSystem.DeleteAllBut(ExtranParameter);
            (ExtranSystem as ExtranSystem)?.DeleteUnreferencedAGs();

            // Outside series runs, series parameter sets are removed. In a series run the first
            // long-term set decides model output: a deterministic set uses its own flag, any other
            // kind forces true.
            if (!ExtranParameter.Seriensimulation)
            {
                ExtranSystem.DeleteAll<SerienParametersatzDO>();
            }
            else
            {
                LangzeitParametersatzDO lp = ExtranSystem.GetFirst<LangzeitParametersatzDO>();
                if (lp != null)
                {
                    m_modelOutputToResult = lp.Art == ELangzeitArt.Deterministisch ? lp.ModelOutputToResult : true;
                }
            }
            (ExtranSystem as ExtranSystem)?.DeleteUnreferencedAGs();
            // The name may be null, in which case a default name is used as in Rechenlauf(string).
            bool erfolg = ErzeugeReportDB(reportDbName);
            if (erfolg)
            {
                // No validation is forced here, and dry-weather data is imported only when the
                // parameter set has no group.
                DatenimportTeil2(false, true);
            }

            return erfolg;
        }


        /// <summary>
        /// Checks the licence, the demo limit, and validation results, cleans the system, and opens
        /// the simulation. It returns false when the run must not start, after writing what it can
        /// to the report database.
        /// </summary>
        public bool RechenlaufPrae(ExtranSimulationManager simulation, DateTime startzeit)
        {
            // A true result from CheckGruppe is treated as a licence failure and leads to an abort
            // below.
            bool lizenzfehler = CheckGruppe(ExtranParameter.GruppeRef, "EXTRAN");
            // The demo-limit exception is kept so the abort bookkeeping below can run before it is
            // rethrown.
            Exception demolimitException = null;
            try
            {
                CheckDemolimit();
            }
            catch (Exception e)
            {
                demolimitException = e;
            }

            // Group runs read dry-weather data here, after the group checks; the transition is
            // passed on immediately afterwards.
            if (ExtranParameter.GruppeRef != null)
            {
                ImportTrockenwetter();
            }

            simulation.PrognosisTransition = PrognosisTransition;

            // Inactive rules are removed so the simulation never sees them.
            foreach (RegelDO regel in ExtranSystem.GetList<RegelDO>())
            {
                if (!regel.Aktiv)
                {
                    ExtranSystem.Delete(regel);
                }
            }

            if (ExtranParameter.OhneZeitmuster)
            {
                foreach (ZeitmusterDO zm in ExtranSystem.GetList<ZeitmusterDO>())
                {
                    ExtranSystem.Delete(zm);
                }
            }

            // Copies the display text of every structure into Info, for nodes and then for edges.
            foreach (BauwerkKnotenDO bk in ExtranSystem.GetList<BauwerkKnotenDO>())
            {
                bk.Info = bk.InfoDisplay;
            }

            foreach (BauwerkKanteDO bk in ExtranSystem.GetList<BauwerkKanteDO>())
            {
                bk.Info = bk.InfoDisplay;
            }

            ExtranSystem.ProgrammVersion = generalManager.ProgrammVersion;

            // Adds the validation categories for this run; the Hystem and rain-grid categories are
            // added only for combined runs with rain.
            ExtranSystem.Validator.ValidationCategoryAdd("Extran");
            ExtranSystem.Validator.ValidationCategoryAdd("Sonderprofil");
            ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");
            if (ExtranParameter.KombinierterRechenlauf && !ExtranParameter.NurTrockenwetterzufluss)
            {
                ExtranSystem.Validator.ValidationCategoryAdd("Regenraster");
                ExtranSystem.Validator.ValidationCategoryAdd("Hystem");
                if (ExtranParameter.GruppeRef != null && ExtranParameter.HystemParametersatzRef != null)
                {
                    ExtranParameter.HystemParametersatzRef.GruppeRef = ExtranParameter.GruppeRef;
                }
            }
            // This repeats the 2D check without a message, for paths that did not pass through
            // RechenlaufPraeMitIdbf.
            if (Extran2D && ExtranParameter.GueteSimulation)
            {
                ExtranParameter.GueteSimulation = false;
            }

            // Counts every message of severity Warning or higher that is already in the validator.
            int fehlerCount = ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Warning).Count;

            // Aborts on a licence failure, on a demo-limit exception, or on any warning when the
            // configuration asks to abort on import errors. The message depends only on whether
            // the demo-limit check threw: a licence failure alone reports the import-error text.
            if ((Cfg.ExtranIO.AbbruchImportFehler && fehlerCount > 0) || lizenzfehler || demolimitException != null)
            {
                if (demolimitException == null)
                {
                    FireReportEvent(null, Resources.AbbruchImportFehler, ReportState.Abort);
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "EXTRAN", "Simulation", Resources.AbbruchImportFehler);
                }
                else
                {
                    FireReportEvent(null, Resources.AbbruchLizenzfehler, ReportState.Abort);
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "EXTRAN", "Simulation", Resources.AbbruchLizenzfehler);
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "EXTRAN", "Simulation", demolimitException.Message);
                }

                // An attached control program is told that the run will not start.
                if (ExtranParameter.ControlParameter != null)
                {
                    KommunikationControlFactory(ExtranParameter.ControlParameter.NeueSchnittstelle, ExtranSystem).KeinStart(ExtranParameter);
                }
                // Even when aborted, the model and program info go into an open report database;
                // the HYSTEM entry is not written here.
                if (ExtranSystem.ReportDatabase.IsOpen)
                {
                    ExtranSystem.DoReportDatabase();
                    TimeSpan dauer = DateTime.Now - startzeit;
                    ExtranSystem.WriteProgrammInfo("EXTRAN", dauer);
                    if (Extran2D)
                    {
                        ExtranSystem.WriteProgrammInfo("EXTRAN_2D", dauer);
                    }
                }
                if (demolimitException != null)
                {
                    // A demo-limit failure reaches the caller as an exception, not as false.
                    throw demolimitException;
                }

                return false;
            }

            // Copies result reporters, report handlers and the system key to the simulation before
            // it is opened.
            simulation.SuppressCSVOutput = true;
            simulation.CreateReportDb = m_CreateReportDb;
            foreach (IErgebnis reporter in generalManager.ErgebnisReporter)
            {
                simulation.ErgebnisReporter.Add(reporter);
            }
            simulation.ReportEvent += simulation_ReportEvent;
            simulation.FinishEvent += simulation_FinishEvent;
            simulation.KeyExtranSystem = ioManager.KeyExtranSystem;

            FireReportEvent(null, Resources.InitSimulation, ReportState.InitSimulation);

            // In check-only mode the running output files are blanked, and RechenlaufInter later
            // skips Start.
            if (generalManager.CheckOnly)
            {
                ExtranParameter.LaufendeAusgabedateiCSV = "";
                ExtranParameter.LaufendeAusgabedateiAlt = "";
                ExtranParameter.LaufendeAusgabedateiIsybauEY = "";
            }

            try
            {
                simulation.Open(ExtranParameter);
                // Screen output is switched off when the parameter set does not ask for it.
                generalManager.Silent = !ExtranParameter.Bildschirmausgabe;
                // Errors reported during opening end the run here, with the report written by
                // RechenlaufPost.
                if (simulation.AnzahlErrorEvent > 0)
                {
                    RechenlaufPost(simulation, startzeit);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Only exceptions other than import exceptions are logged in full; every message
                // is collected so RechenlaufPost can add it to the validator.
                if (!(e is EvdaniaImportException))
                {
                    Logger.Log.Message(e);
                }
                simulation.Fehlermeldungen.Add(e.Message);
                RechenlaufPost(simulation, startzeit);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the opened simulation. Validation is off for the run and is restored in the finally
        /// block, even after an exception.
        /// </summary>
        public void RechenlaufInter(ExtranSimulationManager simulation)
        {
            try
            {
                ExtranSystem.DoValidation = false;
                if (!generalManager.CheckOnly)
                {
                    simulation.Start();
                }
            }
            catch (System.Threading.ThreadAbortException abortException)
            {
                Logger.Log.Message(abortException.Message);
            }
            catch (Exception e)
            {
                if (!(e is EvdaniaImportException))
                {
                    Logger.Log.Message(e);
                }
                simulation.Fehlermeldungen.Add(e.Message);
            }
            finally
            {
                ExtranSystem.DoValidation = true;
            }
        }

        /// <summary>
        /// Moves collected errors and warnings into the validator, closes the simulation, writes
        /// results and program info, and signals completion.
        /// </summary>
        public void RechenlaufPost(ExtranSimulationManager simulation, DateTime startzeit)
        {
            foreach (string s in simulation.Fehlermeldungen)
            {
                ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "EXTRAN", "Simulation", s);
            }
            if (simulation.Warnungen != null)
            {
                foreach (KeyValuePair<string, ValidationType> warnung in simulation.Warnungen)
                {
                    // Each warning keeps the severity the simulation assigned to it.
                    ExtranSystem.Validator.AddErrorMessage(warnung.Value, "EXTRAN", "Simulation", warnung.Key);
                }
            }

            if (simulation.Fehlermeldungen.Count > 0)
            {
                FireReportEvent(null, Resources.FehlerInSimulation, ReportState.SimulationError);
            }

            // The simulation is closed before the model is written to the report database.
            simulation.Close();
            if (ExtranSystem.ReportDatabase.IsOpen)
            {
                // When model output is off, only the NoModelOutput marker and three object types
                // are written.
                if (m_modelOutputToResult)
                {
                    ExtranSystem.DoReportDatabase();
                }
                else
                {
                    (ExtranSystem as ExtranSystem).SetVariable("NoModelOutput", true.ToString());
                    ExtranSystem.DoReportDatabase<VariablenDO>();
                    ExtranSystem.DoReportDatabase<StoffgroesseDO>();
                    ExtranSystem.DoReportDatabase<AussengebietDO>();
                }
            }

            TimeSpan dauer = DateTime.Now - startzeit;
            if (ExtranSystem.ReportDatabase.IsOpen)
            {
                ExtranSystem.WriteProgrammInfo("EXTRAN", dauer);
                if (Extran2D)
                {
                    ExtranSystem.WriteProgrammInfo("EXTRAN_2D", dauer);
                }
                // HYSTEM program info is written only for combined runs with rain, matching the
                // checks in RechenlaufPraeMitIdbf.
                if (ExtranParameter.KombinierterRechenlauf && !ExtranParameter.NurTrockenwetterzufluss)
                {
                    ExtranSystem.WriteProgrammInfo("HYSTEM", dauer);
                }
                // The done event fires only when results were written. Otherwise an abort is
                // reported, but only if a result file was configured.
                FireDoneEvent(ProgrammTyp.Extran);
            }
            else if (!string.IsNullOrEmpty(ExtranParameter.ErgebnisAusgabedatei))
            {
                FireReportEvent(null, Resources.ErgebnisdatenbankNichtOffen, ReportState.Abort);
            }

            // Any message of severity Warning or higher triggers the long-term logging under the
            // report database's base name.
            if (ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Warning).Count > 0)
            {
                DoLoggingForLangzeit(ExtranSystem.ReportDatabase.Basename);
            }
        }

        /// <summary>
        /// Copies the report database next to itself and returns the copy's path, or null when the
        /// database is closed or the copy fails. Commit comes first so that pending writes are in
        /// the copy; for example "C:\r\Lauf.idbr" gives "C:\r\Lauf_copy.idbr", overwriting any
        /// older copy.
        /// </summary>
        public string CopyIDBR()
        {
            if (ExtranSystem.ReportDatabase.IsOpen)
            {
                ExtranSystem.ReportDatabase.Commit();
                string copy = Path.ChangeExtension(Path.GetFullPath(ExtranSystem.ReportDatabase.DatabaseName), null) + "_copy.idbr";
                try
                {
                    File.Copy(ExtranSystem.ReportDatabase.DatabaseName, copy, true);
                    return copy;
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                }
            }

            return null;
        }

        /// <summary>
        /// Completes a report database outside a run. Both EXTRAN and HYSTEM program info are
        /// written with a fixed duration of one second, then the database is finalised and
        /// committed.
        /// </summary>
        public void IDBRErgaenzen()
        {
            ExtranSystem.DoReportDatabase();
            TimeSpan dauer = new TimeSpan(0, 0, 0, 1, 0);
            ExtranSystem.ProgrammVersion = generalManager.ProgrammVersion;
            ExtranSystem.WriteProgrammInfo("EXTRAN", dauer);
            ExtranSystem.WriteProgrammInfo("HYSTEM", dauer);
            ExtranSystem.FinalReportDatabase();
            ExtranSystem.ReportDatabase.Commit();
        }

        /// <summary>
        /// Full run from a parameter file: screen output on, default result database, areas and
        /// dry-weather data included. The run is skipped if the report database cannot be created.
        /// </summary>
        public void RechenlaufMitExtpar(string extpar)
        {
            generalManager.Silent = false;
            if (!Datenimport(extpar, string.Empty, true, true))
            {
                return;
            }

            Rechenlauf();
        }

        /// <summary>
        /// Same as RechenlaufMitExtpar, but imports from a model database.
        /// </summary>
        public void RechenlaufMitMDB(string mdb, string extpar)
        {
            generalManager.Silent = false;
            if (!DatenimportMDB(mdb, extpar, string.Empty, true, true))
            {
                return;
            }

            Rechenlauf();
        }

        /// <summary>
        /// Marks areas for 2D runoff generation using IDs from hystem.dat and buildings.dat in the
        /// "&lt;model&gt;.model" folder; for example "C:\m\stadt" gives
        /// "C:\m\stadt.model\hystem.dat". Nothing happens when the name is empty or neither file
        /// exists.
        /// </summary>
        public void SetFlagsFor2DRunoffGeneration(string modelname2D)
        {
            if (string.IsNullOrEmpty(modelname2D))
            {
                return;
            }

            const string hydSt = "hystem.dat";
            const string buidlings = "buildings.dat";
            string hystemFile = Path.Combine(modelname2D + ".model", hydSt);
            string buildingsFile = Path.Combine(modelname2D + ".model", buidlings);
            if (!File.Exists(hystemFile) && !File.Exists(buildingsFile))
            {
                return;
            }

            // Both files are read with code page 28591 and split on spaces, with empty entries
            // dropped.
            Encoding enc = Encoding.GetEncoding(28591);
            string[] separator = { " " };
            var hystemIds = new HashSet<string>();

            // Takes the first token of each non-blank line of hystem.dat as an area ID.
            if (File.Exists(hystemFile))
            {
                StreamReader srHystem = new StreamReader(hystemFile, enc);
                string ss;
                while ((ss = srHystem.ReadLine()) != null)
                {
                    var splits = ss.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    if (splits.Any())
                        hystemIds.Add(splits[0]);
                }
            }

            // Each line needs at least three tokens, the third being an integer count n followed
            // by n IDs; otherwise parsing throws. For example, "B1 7 2 F7 F9" adds F7 and F9.
            if (File.Exists(buildingsFile))
            {
                StreamReader srBuildings = new StreamReader(buildingsFile, enc);
                string ss;
                while ((ss = srBuildings.ReadLine()) != null)
                {
                    string[] splits = ss.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                    int numberOfCalculationPoints = int.Parse(splits[2]);
                    for (int i = 0; i < numberOfCalculationPoints; i++)
                    {
                        hystemIds.Add(splits[3 + i]);
                    }
                }
            }

            // Areas are matched by exact, case-sensitive name. Each match is flagged, and its old
            // errors are cleared before it is validated again under the new mode.
            foreach (FlaecheDO fl in ExtranSystem.GetList<FlaecheDO>().Where(flaecheDo => hystemIds.Contains(flaecheDo.Name)))
            {
                fl.IstInModusAbflussbildung2D = true;
                fl.ClearErrors();
                fl.Validate();
            }
        }

        /// <summary>
        /// Passes the simulation's finish event on to this manager's listeners.
        /// </summary>
        private void simulation_FinishEvent(ProgrammTyp programm, FinishEventArgs args)
        {
            FireFinishEvent(programm, args);
        }

        /// <summary>
        /// Clears program info and then closes the system; the report database is not written here.
        /// </summary>
        public void Stop()
        {
            ExtranSystem.ClearProgramInfo();
            ExtranSystem.Close();
        }

        #endregion
    }
}
