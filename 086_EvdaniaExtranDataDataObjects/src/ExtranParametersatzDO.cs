/*
 * Holds the settings for one simulation run: file names, time windows, time steps, iteration
 * limits, flags and links to other parameter sets by name. Most settings are kept as a pair of
 * fields, the current value and a matching field ending in Old. The constructor and the field
 * initialisers set the defaults. Copy, Delete, UnDelete and Merge also act on the LaufendeAusgabe
 * and Diagrammausgabe entries tied to this set. The Check methods return false for combinations
 * that are not allowed. The percent, seconds and hh:mm properties convert to and from the stored
 * fractions and TimeSpans, and InternalPropertyChanged raises change notices for these derived
 * properties.
 */
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Evdania.IO;


namespace Evdania.Extran.Data.DataObjects
{
    #region ExtranParametersatz

    [Serializable, Description("")]
    [DBModel("ExtranParametersatz", true)]
    [ResultOutput("ExtranParametersatz", true)]
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
    {
        // m_FinalHotStart = stationaerer ğbergangszustand DWF -> Hy oder KD, für kontinuierliche online Vorgabe
        // m_TrockenwetterAusgabedatei = stationaere Anfangsbedingungen -> Hy

        // Parameter Allgemein:
        protected string m_ErgebnisAusgabdateiVorprogramm;
        /// <summary>
        /// The methods below work through properties or the current fields; none of them reads or
        /// writes an Old field directly.
        /// </summary>
        protected string m_ErgebnisAusgabdateiVorprogrammOld;

        protected string m_Sonderprofildatei;
        protected string m_SonderprofildateiOld;

        protected string m_TrockenwetterEingabedatei;
        protected string m_TrockenwetterEingabedateiOld;

        protected string m_TrockenwetterAusgabedatei;
        protected string m_TrockenwetterAusgabedateiOld;

        protected string m_LaufendeAusgabedateiAlt;
        protected string m_LaufendeAusgabedateiAltOld;

        protected string m_LaufendeAusgabedateiIsybauEY;
        protected string m_LaufendeAusgabedateiIsybauEYOld;

        protected string m_TeilnetzAusgabedatei;
        protected string m_TeilnetzAusgabedateiOld;

        protected string m_SeriensimulationAusgabedatei;
        protected string m_SeriensimulationAusgabedateiOld;

        protected DateTime m_BerichtAnfang;
        protected DateTime m_BerichtAnfangOld;

        protected DateTime m_BerichtEnde;
        protected DateTime m_BerichtEndeOld;

        /// <summary>
        /// Defaults to true here, while most other flags start false.
        /// </summary>
        protected bool m_Wasserrueckfuehrung = true;
        protected bool m_WasserrueckfuehrungOld;

        protected double? m_GlobaleSchachtoberflaeche;
        protected double? m_GlobaleSchachtoberflaecheOld;

        /// <summary>
        /// NachImportExtran6 sets this same 0.0015 again when an imported set had zero jam
        /// iterations.
        /// </summary>
        protected double m_HoehendifferenzEinstauiteration = 0.0015;
        protected double m_HoehendifferenzEinstauiterationOld;

        protected bool m_UeberspringeStabilenZustand;
        protected bool m_UeberspringeStabilenZustandOld;

        // Parameter Berechnung:
        protected bool m_VariablerZeitschritt = true;
        protected bool m_VariablerZeitschrittOld;
        /// <summary>
        /// Nullable, so a set can carry no Courant factor at all; the default is 0.5.
        /// </summary>
        protected double? m_CourantFaktor = 0.5;
        protected double? m_CourantFaktorOld;

        protected double? m_MinimalerZeitschritt = 0.5;
        protected double? m_MinimalerZeitschrittOld;

        protected double? m_ZeitschrittRohrverlaengerung;
        protected double? m_ZeitschrittRohrverlaengerungOld;

        protected double? m_Verdunstungsrate;
        protected double? m_VerdunstungsrateOld;

        /// <summary>
        /// Stored as a fraction from 0 to 1. The percent properties scale it by 100 and derive the
        /// upper share as the rest, so the default 0.5 shows as 50 % lower and 50 % upper.
        /// </summary>
        protected double? m_ZuflussanteilSchachtUnten = 0.5;
        protected double? m_ZuflussanteilSchachtUntenOld;

        /// <summary>
        /// CheckMinZeitschritt compares MinimalerZeitschritt against this value whenever
        /// VariablerZeitschritt is on.
        /// </summary>
        protected double m_SimulationZeitschritt = 2.0;
        protected double m_SimulationZeitschrittOld;

        /// <summary>
        /// One minute is also the smallest value CheckAusgabezeitschritt accepts, so the default
        /// sits right on the lower limit.
        /// </summary>
        protected TimeSpan m_BerichtZeitschritt = new TimeSpan(0, 1, 0);
        protected TimeSpan m_BerichtZeitschrittOld;

        /// <summary>
        /// The constructor sets this to true again and NurTrockenwetterzufluss to false, so these
        /// two start that way whatever the initialisers say.
        /// </summary>
        protected bool m_TrockenwetterzuflussJa = true; // true: kein Hotstart, immer mit Trockenwetterzufluss rechnen
        protected bool m_TrockenwetterzuflussJaOld;
        protected bool m_NurTrockenwetterzufluss;
        protected bool m_NurTrockenwetterzuflussOld;
        protected bool m_HotStart; // false: kein Hotstart, immer mit Trockenwetterzufluss rechnen
        protected bool m_HotStartOld;

        /// <summary>
        /// Two other places force this to 7: NachImportExtran6 replaces 0, and
        /// CheckMaxEinstauIterationen replaces 3 for sets from older model databases.
        /// </summary>
        protected int m_MaxEinstauiterationen = 7;
        protected int m_MaxEinstauiterationenOld;

        ////////////////////////////////////////////////////
        // Eigener Objektkatalog
        ////////////////////////////////////////////////////

        protected ControlExtranParametersatzDO m_ControlParameter;

        protected string m_KosimCSVDatei;
        protected string m_KosimCSVDateiOld;

        protected bool m_AnsatzDoppeltrapezSWMM;
        protected bool m_AnsatzDoppeltrapezSWMMOld;

        protected double? m_Mindesthaltungslaenge;
        protected double? m_MindesthaltungslaengeOld;

        protected bool m_GueteSimulation;
        protected bool m_GueteSimulationOld;

        protected EAbflussGrenzkriterium m_GrenzabflussKriterium = EAbflussGrenzkriterium.Gefaelle;
        protected EAbflussGrenzkriterium m_GrenzabflussKriteriumOld;

        protected ERoutingModell m_RoutingModell = ERoutingModell.DynamischeWelle;
        protected ERoutingModell m_RoutingModellOld;

        protected ESchachtoberflaechenberechnung m_Schachtoberflaechenberechnung;
        protected ESchachtoberflaechenberechnung m_SchachtoberflaechenberechnungOld;

        protected EKBWert m_Rauigkeitsansatz;
        protected EKBWert m_RauigkeitsansatzOld;

        protected DateTime m_TeilnetzausgabeAnfang;
        protected DateTime m_TeilnetzausgabeAnfangOld;

        /// <summary>
        /// Sixty seconds; TeilnetzausgabeZeitschrittSek shows and edits it as a plain number of
        /// seconds.
        /// </summary>
        protected TimeSpan m_TeilnetzausgabeZeitschritt = new TimeSpan(0, 0, 60);
        protected TimeSpan m_TeilnetzausgabeZeitschrittOld;

        protected List<string> m_Teilnetzelemente;
        protected List<string> m_TeilnetzelementeOld;

        /// <summary>
        /// The constructor fills this with an empty list, so CheckWellendatei sees Count 0 on a new
        /// set and passes.
        /// </summary>
        protected List<string> m_Wellendatei;
        protected List<string> m_WellendateiOld;

        protected bool m_NurTrockenwetterInit;
        protected bool m_NurTrockenwetterInitOld;

        protected bool m_KompletteAusgabe = true;
        protected bool m_KompletteAusgabeOld;

        protected string m_FinalHotStart;
        protected string m_FinalHotStartOld;

        protected bool m_TWIdealePumpen = true;
        protected bool m_TWIdealePumpenOld;

        protected int m_TWKonstanteZeitschritte = 100;
        protected int m_TWKonstanteZeitschritteOld;

        // TWMaxIterationen = TW-Einstauiterationen
        protected int m_TWMaxIterationen;

        protected double m_TWMinDurchflussaenderung = 1e-05;
        protected double m_TWMinDurchflussaenderungOld;

        protected ERoutingModell m_TWRoutingModell = ERoutingModell.DynamischeWelle;
        protected ERoutingModell m_TWRoutingModellOld;

        /// <summary>
        /// Twenty-four hours; TWVorlaufHHMM folds the days into the hour part, so this shows as
        /// "24:00".
        /// </summary>
        protected TimeSpan m_TWVorlauf = new TimeSpan(24, 0, 0);
        protected TimeSpan m_TWVorlaufOld;

        protected TimeSpan m_TWZeitschritt;
        protected TimeSpan m_TWZeitschrittOld;

        /// <summary>
        /// The set is named here; the checks use HystemParametersatzRef. Changing a property whose
        /// name starts with HystemParametersatz to a non-empty value switches on
        /// KombinierterRechenlauf.
        /// </summary>
        protected string m_HystemParametersatz;
        protected string m_HystemParametersatzOld;

        private HystemParametersatzDO m_HystemParametersatzRef;

        protected string m_InexParameter;
        protected string m_InexParameterOld;

        private InexParametersatzDO m_InexParameterRef;

        protected string m_RisoParameter;
        protected string m_RisoParameterOld;

        private RisoParametersatzDO m_RisoParameterRef;

        protected ESchachtueberstauflaeche m_Schachtueberstauflaeche = ESchachtueberstauflaeche.GlobaleVorgabe;
        protected ESchachtueberstauflaeche m_SchachtueberstauflaecheOld;

        protected double? m_GlobaleSchachtueberstauflaeche; // für den Hystem-Ausstieg (nur für Simulationsläufe)
        protected double? m_GlobaleSchachtueberstauflaecheOld;

        protected bool m_PreissmannSlot = true;
        protected bool m_PreissmannSlotOld;

        protected bool m_KombinierterRechenlauf = true;
        protected bool m_KombinierterRechenlaufOld;

        protected bool m_KeineWelleNachErgebnisDB = true;
        protected bool m_KeineWelleNachErgebnisDBOld;

        /// <summary>
        /// Shown inverted through DaempfungBeschleunigung2, so the stored default false appears as
        /// true there.
        /// </summary>
        protected bool m_DaempfungBeschleunigung;
        protected bool m_DaempfungBeschleunigungOld;

        protected GrundwasserExtranParametersatzDO m_GrundwasserParameter;

        protected bool m_Wandschubspannung;
        protected bool m_WandschubspannungOld;

        protected bool m_TWMitAbbruchkriterien;
        protected bool m_TWMitAbbruchkriterienOld;

        protected bool m_OhneZeitmuster;
        protected bool m_OhneZeitmusterOld;

        protected string m_Verdunstung;
        protected string m_VerdunstungOld;

        private VerdunstungDO m_VerdunstungRef;

        protected bool m_Bemessung;
        protected bool m_BemessungOld;

        protected bool m_OnlineAnpassung;
        protected bool m_OnlineAnpassungOld;

        protected int? m_OnlineAnpassungDauer;
        protected int? m_OnlineAnpassungDauerOld;

        protected int? m_IntervallSystemzustand;
        protected int? m_IntervallSystemzustandOld;

        protected double? m_Prognosedauer;
        protected double? m_PrognosedauerOld;

        /// <summary>
        /// CheckOnlineAnpassungMaxMessdatenAlter rejects values below 1, but only while
        /// OnlineAnpassung is on.
        /// </summary>
        protected double m_OnlineAnpassungMaxMessdatenAge = 60.0;
        protected double m_OnlineAnpassungMaxMessdatenAgeOld;

        /// <summary>
        /// Allowed range is 1 to 100 while OnlineAnpassung is on, checked by
        /// CheckOnlineAnpassungAbsenkungZiel.
        /// </summary>
        protected double m_OnlineAnpassungAbsenkungZiel = 25.0;
        protected double m_OnlineAnpassungAbsenkungZielOld;

        protected bool m_MessdatenSteuernElemente;
        protected bool m_MessdatenSteuernElementeOld;

        public static ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTWAusgabedatei;
        #region Methods

        #region Init

        /// <summary>
        /// Erzeligt eine neue Instanz der Klasse <see cref="ExtranParametersatzDO"/>.
        /// </summary>
        public ExtranParametersatzDO()
        {
            Wellendatei = new List<string>();
            Teilnetzelemente = new List<string>();
            NurTrockenwetterzufluss = false;
            TrockenwetterzuflussJa = true;
            // Takes its start value from the global configuration rather than from a fixed
            // literal.
            AnsatzDoppeltrapezSWMM = Configuration.Cfg.Extran.AnsatzDoppeltrapezSWMM;
            Export = false;
        }

        #endregion

        #region Helper

        /// <summary>
        /// Cloning of the output entries only runs when T is exactly ExtranParametersatzDO and the
        /// set belongs to a system. A copy made as another type, or a detached set, gets only what
        /// base.Copy provides.
        /// </summary>
        public override T Copy<T>()
        {
            var paramCopy = base.Copy<T>();

            // Diagrammausgaben kopieren
            if (typeof(T) == typeof(ExtranParametersatzDO) && EvdaniaSystem != null)
            {
                // Matches by reference to this original, so only outputs linked to this very
                // instance are duplicated.
                var diaList = EvdaniaSystem.GetList<LaufendeAusgabe>(l => l.ParametersatzRef == this);
                foreach (var dia in diaList)
                {
                    var item = dia.Clone<LaufendeAusgabe>();
                    item.EvdaniaSystem = EvdaniaSystem;
                    // The clone points at the copy by name, so the copy must already carry its
                    // final Name when Copy returns from base.Copy.
                    item.Parametersatz = (paramCopy as ExtranParametersatzDO).Name;

                    EvdaniaSystem.AddCopy(item);
                }

                var faList = EvdaniaSystem.GetList<Diagrammausgabe>(l => l.ParametersatzRef == this);
                foreach (var fa in faList)
                {
                    var item = fa.Clone<Diagrammausgabe>();
                    item.EvdaniaSystem = EvdaniaSystem;
                    item.Parametersatz = (paramCopy as ExtranParametersatzDO).Name;

                    EvdaniaSystem.AddCopy(item);
                }
            }

            return paramCopy;
        }

        /// <summary>
        /// Adjusts values after an import in the older format. Variable time steps and the SWMM
        /// double-trapezoid approach are switched off, and several values are brought into the
        /// forms this class uses.
        /// </summary>
        public void NachImportExtran6()
        {
            VariablerZeitschritt = false;

            // A zero minimum pipe length becomes null, meaning no minimum.
            if (Mindesthaltungslaenge == 0) Mindesthaltungslaenge = null;

            if (TWVorlauf.TotalSeconds <= 60)
            {
                // A lead time of 60 s or less is replaced by half the dry-weather iteration count,
                // in seconds. For example, 200 iterations gives 100 s, and 7 iterations gives 3 s
                // because the cast drops the fraction.
                TWVorlauf = new TimeSpan(0, 0, (int)(TWMaxIterationen * 0.5));
            }

            // Iterationen gleich Null -> mittels Zeitschritt ohne Iteration
            if (MaxEinstauiterationen == 0)
            {
                // With zero iterations, the import meant a time-step solution without iteration.
                // That case is mapped to 7 iterations with the Preissmann slot and the default
                // height tolerance.
                MaxEinstauiterationen = 7;
                PreissmannSlot = true;
                HoehendifferenzEinstauiteration = 0.0015;
            }
            else
            {
                // A non-zero iteration count is kept as it is, and the Preissmann slot is switched
                // off.
                PreissmannSlot = false;
            }

            AnsatzDoppeltrapezSWMM = false;
        }

        /// <summary>
        /// Konvertiert sekunden in timespan wenn standard gesetzt ist, dann wird eine TimeSpan ohne Ãœberschreitung des standards zurÃ¼ckgegeben
        /// </summary>
        /// <param name="sekunden"></param>
        /// <param name="standard"></param>
        /// <returns></returns>
        public static TimeSpan Second2TimeSpan(double sekunden, TimeSpan standard)
        {
            if (sekunden == 0) return standard;
            int milisec = (int)((sekunden - Math.Truncate(sekunden)) * 1000);
            return new TimeSpan(0, 0, 0, (int)sekunden, milisec);
        }
        /// <summary>
        /// Here the default is given in seconds and goes through the same split. For example, (0,
        /// 1.5) gives 1 s 500 ms.
        /// </summary>
        public static TimeSpan Second2TimeSpan(double sekunden, double standard)
        {
            if (sekunden == 0) sekunden = standard;
            int milisec = (int)((sekunden - Math.Truncate(sekunden)) * 1000);
            return new TimeSpan(0, 0, 0, (int)sekunden, milisec);
        }

        public override void Delete()
        {
            // The flag is set before any related entity is removed, so the cascade below already
            // runs while this set is marked as being deleted.
            this.IsBeingDeleted = true;

            // ListRefs is copied to a list first, so the loop runs over a fixed snapshot while
            // entities are deleted.
            List<IBusinessEntity> relatedEntities = ListRefs.ToList();
            foreach (BusinessEntity entity in relatedEntities)
            {
                // Only output entries are deleted with the set; all other referencing entities are
                // left in place.
                if ((entity as Diagrammausgabe) != null || (entity as LaufendeAusgabe) != null)
                {
                    evdaniaSystem.Delete(entity);
                }
            }

            base.Delete();
        }

        public override void UnDelete()
        {
            // The set is restored first, then its deleted outputs. Those outputs are found by
            // comparing their Parametersatz name with this Name.
            base.UnDelete();

            // The query is materialised into a list before restoring, so UnDelete calls do not
            // change the sequence while it is being enumerated.
            IEnumerable<IBusinessEntity> delDiagram = new List<IBusinessEntity>(
               from ib in evdaniaSystem.DeletedEntites
               where (ib as Diagrammausgabe) != null && ((ib as Diagrammausgabe).Parametersatz == this.Name)
               select ib);
            foreach (IBusinessEntity delDiag in delDiagram)
            {
                evdaniaSystem.UnDelete(delDiag);
            }

            IEnumerable<IBusinessEntity> delArray = new List<IBusinessEntity>(
               from ib in evdaniaSystem.DeletedEntites
               where (ib as LaufendeAusgabe) != null && ((ib as LaufendeAusgabe).Parametersatz == this.Name)
               select ib);
            foreach (IBusinessEntity delDiag in delArray)
            {
                evdaniaSystem.UnDelete(delDiag);
            }
        }

        #endregion

        #region Validations

        /// <summary>
        /// Gets the check HYPAR.
        /// </summary>
        /// <returns></returns>
        private bool CheckHypar()
        {
            // Wenn Trockenwetterzufluss, dann darf HYPAR leer sein.
            if (!NurTrockenwetterzufluss)
            {
                // Fails only when a rainfall-runoff run is requested (NurTrockenwetterzufluss off)
                // and no HystemParametersatzRef is resolved.
                if (HystemParametersatzRef == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the check terrestisher name und hotstart datei.
        /// </summary>
        /// <returns></returns>
        private bool CheckNameHotstartDatei()
        {
            // When both the dry-weather output and the final hot start are named, they must
            // differ. Otherwise, a named final hot start must differ from ErgebnisAusgabedatei.
            // For example, an empty dry-weather file with both other names "a" fails.
            if (!string.IsNullOrEmpty(TrockenwetterAusgabedatei) && !string.IsNullOrEmpty(FinalHotStart))
            {
                return (TrockenwetterAusgabedatei != FinalHotStart);
            }
            else
            {
                return string.IsNullOrEmpty(FinalHotStart)
                    || (string.IsNullOrEmpty(ErgebnisAusgabedatei))
                    || (ErgebnisAusgabedatei != FinalHotStart);
            }
        }

        private bool CheckTWAusgabedatei()
        {
            // Fails only when both names are non-empty and equal; the comparison is ordinal and
            // case-sensitive.
            if (string.IsNullOrEmpty(TrockenwetterAusgabedatei) || string.IsNullOrEmpty(ErgebnisAusgabedatei) || TrockenwetterAusgabedatei != ErgebnisAusgabedatei)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares against the file-name part of the model database path, including its extension,
        /// with a case-sensitive match; an empty SeriensimulationAusgabedatei always passes.
        /// </summary>
        protected bool CheckNameErgebnisdateiSer()
        {
            //IT-15588 der Rechenlaufname darf nur, wenn angegeben nicht der Simulationsname entsprechen um Ãœberschreiben zu verhindern
            if (!string.IsNullOrEmpty(SeriensimulationAusgabedatei) && SeriensimulationAusgabedatei == Path.GetFileName(evdaniaSystem.ModelDatabase.DatabaseName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rule for FinalHotStart: it must not equal the model database file name.
        /// </summary>
        protected bool CheckNameFinalHotStart()
        {
            if (!string.IsNullOrEmpty(FinalHotStart) && FinalHotStart == Path.GetFileName(evdaniaSystem.ModelDatabase.DatabaseName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Not a pure check. When the set came from a model database whose known older version is
        /// below 16, a stored 3 is raised to 7 and the record is marked modified so the change is
        /// stored. It always returns true.
        /// </summary>
        protected bool CheckMaxEinstauIterationen()
        {
            if (MaxEinstauiterationen == 3 && base.EvdaniaSystem.dbVersionOld.HasValue && base.EvdaniaSystem.dbVersionOld < 16)
            {
                MaxEinstauiterationen = 7;
                stateModelDB = BaseEntity.ERecordState.Modified;
            }
            return true;
        }

        /// <summary>
        /// Fails when variable time steps are on and the minimum exceeds the base step, e.g.
        /// minimum 3 with step 2. A null minimum compares as false and passes.
        /// </summary>
        protected bool CheckMinZeitschritt()
        {
            if (VariablerZeitschritt && MinimalerZeitschritt > SimulationZeitschritt)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Warning-level check: the linked set's time window must lie inside this one. If this run
        /// starts at 01:00 and the linked set at 00:00, it fails. Skipped for dry-weather-only
        /// runs.
        /// </summary>
        protected override bool CheckParallelSimZeiten()
        {
            if (HystemParametersatzRef != null && !NurTrockenwetterzufluss)
            {
                if (SimulationAnfang > HystemParametersatzRef.SimulationAnfang 
                    || SimulationEnde < HystemParametersatzRef.SimulationEnde)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Error-level check. It fails if the linked set's start has year 1 (an unset DateTime), or
        /// if the two windows lie more than 7 days apart. For example, this run starting 8 days
        /// after the linked one ends fails.
        /// </summary>
        protected override bool CheckParallelSimZeitenError()
        {
            if (HystemParametersatzRef != null)
            {
                if (HystemParametersatzRef.SimulationAnfang.Year == 1
                    || SimulationAnfang > HystemParametersatzRef.SimulationEnde.AddDays(7)
                    || SimulationEnde < HystemParametersatzRef.SimulationAnfang.AddDays(-7))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A null or empty list passes; any entry ending in ".idbf" fails. The match is
        /// case-sensitive, so ".IDBF" passes.
        /// </summary>
        protected bool CheckWellendatei()
        {
            if (Wellendatei != null)
            {
                if (Wellendatei.Count == 0)
                {
                    return true;
                }
                foreach (var fileName in Wellendatei)
                {
                    if (fileName.EndsWith(".idbf"))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts exactly one minute and above; 59 seconds fails.
        /// </summary>
        private bool CheckAusgabezeitschritt()
        {
            if (BerichtZeitschritt < TimeSpan.FromMinutes(1))
            {
                return false;
            }
            return true;
        }

        private bool CheckOnlineAnpassungAbsenkungZiel()
        {
            if (!OnlineAnpassung)
            {
                return true;
            }
            if (OnlineAnpassungAbsenkungZiel < 1 || OnlineAnpassungAbsenkungZiel > 100)
            {
                return false;
            }
            return true;
        }

        private bool CheckOnlineAnpassungMaxMessdatenAlter()
        {
            if (!OnlineAnpassung)
            {
                return true;
            }
            if (OnlineAnpassungMaxMessdatenAge < 1)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Properties

        public override string GetUnit(string property)
        {
            // Suffixes are tested before the exact name. For example, TWZeitschrittSek gets "s"
            // and ZuflussanteilSchachtObenProzent gets "%"; anything else falls back to the base
            // class.
            if (property.EndsWith("Prozent"))
            {
                return "%";
            }
            else if (property.EndsWith("Sek"))
            {
                return "s";
            }
            else if (property == "TWVorlaufHHMM")
            {
                return "hh:mm";
            }

            return base.GetUnit(property);
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            // Both percent views derive from the single stored fraction, so a change to it must
            // announce both.
            if (property == "ZuflussanteilSchachtUnten")
            {
                NotifyPropertyChanged("ZuflussanteilSchachtUntenProzent");
                NotifyPropertyChanged("ZuflussanteilSchachtObenProzent");
            }

            if (property == "TWZeitschritt")
            {
                // Recurses into InternalPropertyChanged rather than only notifying, so the derived
                // name also passes through the base handling.
                InternalPropertyChanged("TWZeitschrittSek");
            }

            if (property == "TWVorlauf")
            {
                InternalPropertyChanged("TWVorlaufHHMM");
            }

            // StartsWith also matches names such as HystemParametersatzRef. The check reads the
            // field, so it reacts only once a name is set, and it forces the combined run and
            // KeineWelleNachErgebnisDB on.
            if (property.StartsWith("HystemParametersatz") && !string.IsNullOrEmpty(m_HystemParametersatz) && !KombinierterRechenlauf)
            {
                KombinierterRechenlauf = true;

                if (!KeineWelleNachErgebnisDB)
                {
                    KeineWelleNachErgebnisDB = true;
                }
            }
        }

        // Eigenschaften Neue Anzeige Eigenschaften
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranParametersatzDO_ZuflussanteilSchachtObenProzent", -1, true)]
        public double ZuflussanteilSchachtObenProzent
        {
            // Setting 30 stores 70 as the lower share, which is a fraction of 0.7.
            get { return 100 - ZuflussanteilSchachtUntenProzent; }
            set
            {
                ZuflussanteilSchachtUntenProzent = 100 - value;
            }
        }

        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("ExtranParametersatzDO_ZuflussanteilSchachtUntenProzent", -1, true)]
        public double ZuflussanteilSchachtUntenProzent
        {
            get
            {
                // A missing fraction is filled with 0.5 while reading, so a read can change the
                // stored value. A fraction of 0.25 then reads as 25.
                if (!ZuflussanteilSchachtUnten.HasValue)
                    ZuflussanteilSchachtUnten = 0.5;
                return ((double)ZuflussanteilSchachtUnten) * 100;
            }
            set
            {
                ZuflussanteilSchachtUnten = value / 100;
            }
        }

        [EvdaniaMetaData("ExtranParametersatzDO_TWZeitschrittSek")]
        public double TWZeitschrittSek
        {
            get
            {
                var ts = this.TWZeitschritt;
                return this.TWZeitschritt.TotalSeconds;
            }
            set
            {
                // Seconds become ticks at 10,000,000 per second, rounded to the nearest tick; 1.5
                // gives 15,000,000 ticks.
                this.TWZeitschritt = new TimeSpan(System.Convert.ToInt64(value * 10000000));
            }
        }


        [EvdaniaMetaData("ExtranParametersatzDO_TWVorlaufHHMM")]
        public string TWVorlaufHHMM
        {
            get
            {
                var ts = this.TWVorlauf;
                // Days are folded into hours and seconds are dropped. For example, 1 day 2 h 30
                // min 40 s reads "26:30".
                return String.Format("{0:00}:{1:00}", this.TWVorlauf.Days * 24 + this.TWVorlauf.Hours, this.TWVorlauf.Minutes);
            }
            set
            {
                // Accepts "H" or "H:M". "1:30" gives 1 h 30 min, "5" or "5:" gives 5 h, and "1:90"
                // gives 2 h 30 min. Parts after the second colon are ignored.
                var strCheckHHMM = value.Trim();
                // zunächst nur im Format HH:mm implementiert
                int hh = 0, mm = 0;
                var strHHMM = strCheckHHMM.Split(':');
                var bOk = false;
                if (strHHMM.Length > 0)
                {
                    bOk = int.TryParse(strHHMM[0], out hh);
                    if (bOk && strHHMM.Length > 1 && !string.IsNullOrEmpty(strHHMM[1]))
                        bOk = int.TryParse(strHHMM[1], out mm);
                }

                // On a parse failure such as "x:10", the stored lead time keeps its value and an
                // exception with the format message is thrown.
                if (bOk)
                    this.TWVorlauf = new TimeSpan(hh, mm, 0);
                else
                {
                    if (!bOk)
                    {
                        this.TWVorlauf = new TimeSpan(this.TWVorlauf.Ticks);
                        throw new Exception(Resources.FormatHHMM);
                    }
                }
            }
        }




        [EvdaniaMetaData("ExtranParametersatzDO_TeilnetzausgabeZeitschrittSek")]
        public double TeilnetzausgabeZeitschrittSek
        {
            get
            {
                var ts = this.TeilnetzausgabeZeitschritt;
                return this.TeilnetzausgabeZeitschritt.TotalSeconds;
            }
            set
            {
                // Same seconds-to-ticks conversion as TWZeitschrittSek.
                this.TeilnetzausgabeZeitschritt = new TimeSpan(System.Convert.ToInt64(value * 10000000));
            }
        }

        #region Schätzung Verarbeitungszeiten

        public double Auslastung { get; set; }

        #endregion Schätzung Verarbeitungszeiten

        [EvdaniaMetaData("ExtranParametersatzDO_DaempfungBeschleunigung", -1, false, true)]
        public bool DaempfungBeschleunigung2
        {
            get { return !m_DaempfungBeschleunigung; }
            // Setting true clears the stored flag. The extra notice announces this property's own
            // name next to whatever the inner setter raises.
            set { DaempfungBeschleunigung = !value; NotifyPropertyChanged("DaempfungBeschleunigung2"); }
        }

        /// <summary>
        /// Verdunstungsdaten
        /// </summary>
        public double Verdunstungshoehe
        {
            get
            {
                // Without linked evaporation data the height is 0.
                return VerdunstungRef != null ? VerdunstungRef.Verdunstungshoehe : 0;
            }
        }

        public double[] VerdunstungMonat
        {
            get
            {
                // Starts with twelve factors of 1. A shorter monthly pattern only overwrites the
                // first entries and leaves the rest at 1.
                var monat = Enumerable.Repeat(1.0, 12).ToArray(); //12 x 1;
                if (VerdunstungRef != null && VerdunstungRef.ZeitmusterRef != null && VerdunstungRef.ZeitmusterRef.FaktorMonat != null)
                    VerdunstungRef.ZeitmusterRef.FaktorMonat.CopyTo(monat,0);
                return monat;
            }
        }

        public double[] VerdunstungStunde
        {
            get
            {
                // Same scheme with 24 hourly factors defaulting to 1.
                var stunde = Enumerable.Repeat(1.0, 24).ToArray(); //24x1;
                if (VerdunstungRef != null && VerdunstungRef.ZeitmusterRef != null && VerdunstungRef.ZeitmusterRef.FaktorStunde != null)
                    VerdunstungRef.ZeitmusterRef.FaktorStunde.CopyTo(stunde, 0);
                return stunde;
            }
        }
        #endregion

        protected override void ValidateCalculation()
        {
            base.ValidateCalculation();
            // Runs after the base validation and can rewrite MaxEinstauiterationen, see
            // CheckMaxEinstauIterationen.
            CheckMaxEinstauIterationen();
        }

        public override void SetDefaultNameErgebnisAusgabedatei()
        {
            // An empty Name leaves the current file name untouched. Otherwise the name is built
            // from the result prefix, the cleaned set name and the suffix "_EXT.idbr".
            if (!string.IsNullOrEmpty(Name))
            {
                ErgebnisAusgabedatei = GetResultPrefix() + ReplaceImproperChars(Name, false) + "_EXT.idbr";
            }
        }

        public override void Merge(BusinessEntity entityNew, bool bOnlyEmptyFields, bool bOnlyNewer, bool bAllowSetNull, bool bMergeValidation = true)
        {
            base.Merge(entityNew, bOnlyEmptyFields, bOnlyNewer, bAllowSetNull, bMergeValidation);

            // The merge flags reach only the base merge; the output entries of entityNew are
            // copied afterwards without them.
            CopyDiagrammausgabe(entityNew);

            CopyLaufendeAusgabe(entityNew);
        }
        #endregion // Methods
    }
    #endregion
}
