/*
 * Holds an Extran parameter set as a data object built on the general run parameter set, and adds
 * four behaviours on top of its base class. CopyFromOld writes each saved m_…Old value back
 * through its property. ExecuteDbCommand picks one of two database routines from the attribute
 * type argument. Validate and ValidateClass combine the base result with a fixed series of rule
 * checks. CheckReferences refreshes the reference names of four linked objects and checks each
 * one, and the rule objects and fields these methods use are shared members of the class.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;


namespace Evdania.Extran.Data.DataObjects
{
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
    {
        #region Methoden
        /// <summary>
        /// Restores the object by assigning every listed property from its matching m_…Old field.
        /// The assignments go through the property setters rather than the backing fields, so
        /// whatever those setters do runs once per value, in the order listed.
        /// </summary>
        protected override void CopyFromOld()
        {
            // The list covers file names, report and simulation times, time steps, flags, linked
            // parameter objects and the descriptive fields such as Name and Kommentar; any
            // property not listed here keeps its current value.
            ErgebnisAusgabdateiVorprogramm = m_ErgebnisAusgabdateiVorprogrammOld;
            Sonderprofildatei = m_SonderprofildateiOld;
            TrockenwetterEingabedatei = m_TrockenwetterEingabedateiOld;
            TrockenwetterAusgabedatei = m_TrockenwetterAusgabedateiOld;
            LaufendeAusgabedateiAlt = m_LaufendeAusgabedateiAltOld;
            LaufendeAusgabedateiIsybauEY = m_LaufendeAusgabedateiIsybauEYOld;
            TeilnetzAusgabedatei = m_TeilnetzAusgabedateiOld;
            SeriensimulationAusgabedatei = m_SeriensimulationAusgabedateiOld;
            BerichtAnfang = m_BerichtAnfangOld;
            BerichtEnde = m_BerichtEndeOld;
            Wasserrueckfuehrung = m_WasserrueckfuehrungOld;
            GlobaleSchachtoberflaeche = m_GlobaleSchachtoberflaecheOld;
            HoehendifferenzEinstauiteration = m_HoehendifferenzEinstauiterationOld;
            UeberspringeStabilenZustand = m_UeberspringeStabilenZustandOld;
            VariablerZeitschritt = m_VariablerZeitschrittOld;
            CourantFaktor = m_CourantFaktorOld;
            MinimalerZeitschritt = m_MinimalerZeitschrittOld;
            ZeitschrittRohrverlaengerung = m_ZeitschrittRohrverlaengerungOld;
            Verdunstungsrate = m_VerdunstungsrateOld;
            ZuflussanteilSchachtUnten = m_ZuflussanteilSchachtUntenOld;
            SimulationZeitschritt = m_SimulationZeitschrittOld;
            BerichtZeitschritt = m_BerichtZeitschrittOld;
            TrockenwetterzuflussJa = m_TrockenwetterzuflussJaOld;
            NurTrockenwetterzufluss = m_NurTrockenwetterzuflussOld;
            HotStart = m_HotStartOld;
            MaxEinstauiterationen = m_MaxEinstauiterationenOld;
            KosimCSVDatei = m_KosimCSVDateiOld;
            AnsatzDoppeltrapezSWMM = m_AnsatzDoppeltrapezSWMMOld;
            Mindesthaltungslaenge = m_MindesthaltungslaengeOld;
            GueteSimulation = m_GueteSimulationOld;
            GrenzabflussKriterium = m_GrenzabflussKriteriumOld;
            RoutingModell = m_RoutingModellOld;
            Schachtoberflaechenberechnung = m_SchachtoberflaechenberechnungOld;
            Rauigkeitsansatz = m_RauigkeitsansatzOld;
            TeilnetzausgabeAnfang = m_TeilnetzausgabeAnfangOld;
            TeilnetzausgabeZeitschritt = m_TeilnetzausgabeZeitschrittOld;
            Teilnetzelemente = m_TeilnetzelementeOld;
            Wellendatei = m_WellendateiOld;
            NurTrockenwetterInit = m_NurTrockenwetterInitOld;
            KompletteAusgabe = m_KompletteAusgabeOld;
            FinalHotStart = m_FinalHotStartOld;
            TWIdealePumpen = m_TWIdealePumpenOld;
            TWKonstanteZeitschritte = m_TWKonstanteZeitschritteOld;
            TWMinDurchflussaenderung = m_TWMinDurchflussaenderungOld;
            TWRoutingModell = m_TWRoutingModellOld;
            TWVorlauf = m_TWVorlaufOld;
            TWZeitschritt = m_TWZeitschrittOld;
            HystemParametersatz = m_HystemParametersatzOld;
            InexParameter = m_InexParameterOld;
            RisoParameter = m_RisoParameterOld;
            Schachtueberstauflaeche = m_SchachtueberstauflaecheOld;
            GlobaleSchachtueberstauflaeche = m_GlobaleSchachtueberstauflaecheOld;
            PreissmannSlot = m_PreissmannSlotOld;
            KombinierterRechenlauf = m_KombinierterRechenlaufOld;
            KeineWelleNachErgebnisDB = m_KeineWelleNachErgebnisDBOld;
            DaempfungBeschleunigung = m_DaempfungBeschleunigungOld;
            Wandschubspannung = m_WandschubspannungOld;
            TWMitAbbruchkriterien = m_TWMitAbbruchkriterienOld;
            OhneZeitmuster = m_OhneZeitmusterOld;
            Verdunstung = m_VerdunstungOld;
            Bemessung = m_BemessungOld;
            OnlineAnpassung = m_OnlineAnpassungOld;
            OnlineAnpassungDauer = m_OnlineAnpassungDauerOld;
            IntervallSystemzustand = m_IntervallSystemzustandOld;
            Prognosedauer = m_PrognosedauerOld;
            OnlineAnpassungMaxMessdatenAge = m_OnlineAnpassungMaxMessdatenAgeOld;
            OnlineAnpassungAbsenkungZiel = m_OnlineAnpassungAbsenkungZielOld;
            MessdatenSteuernElemente = m_MessdatenSteuernElementeOld;
            Kanalnetzdatei = m_KanalnetzdateiOld;
            LaufendeAusgabedateiCSV = m_LaufendeAusgabedateiCSVOld;
            Anwendername = m_AnwendernameOld;
            Kommentar1 = m_Kommentar1Old;
            Kommentar2 = m_Kommentar2Old;
            SimulationAnfang = m_SimulationAnfangOld;
            SimulationEnde = m_SimulationEndeOld;
            AlteAusgabe = m_AlteAusgabeOld;
            Gruppe = m_GruppeOld;
            ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
            Bildschirmausgabe = m_BildschirmausgabeOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }


        /// <summary>
        /// Sends the command to one of two routines based only on the generic type argument; the
        /// command object itself is passed on unchanged.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // The comparison is an exact type match, so a type derived from ResultOutputAttribute
            // does not count here and falls to the else branch.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                // Example: ExecuteDbCommand<ResultOutputAttribute>(cmd) reaches
                // ExecuteDbCommandResult, while any other attribute type as the argument reaches
                // this call.
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// Validiert das gesamte DO (Methode der Basisklasse überschrieben)
        /// </summary>
        public override bool Validate()
        {
            // The initial false is overwritten by the base result straight away, so it never
            // decides the outcome.
            bool result = false;

            result = base.Validate();

            // The non-short-circuit &= evaluates its right side every time, so every rule below
            // runs even after an earlier one has failed. The method returns true only if the base
            // check and all rules return true.
            result &= ruleExtranParametersatzErgebnisAusgabdateiVorprogramm.IsValid(this);
            result &= ruleExtranParametersatzSonderprofildatei.IsValid(this);
            result &= ruleExtranParametersatzTrockenwetterEingabedatei.IsValid(this);
            result &= ruleExtranParametersatzTrockenwetterAusgabedatei.IsValid(this);
            result &= ruleExtranParametersatzLaufendeAusgabedateiAlt.IsValid(this);
            result &= ruleExtranParametersatzLaufendeAusgabedateiIsybauEY.IsValid(this);
            result &= ruleExtranParametersatzTeilnetzAusgabedatei.IsValid(this);
            result &= ruleExtranParametersatzSeriensimulationAusgabedatei.IsValid(this);
            result &= ruleExtranParametersatzBerichtAnfang.IsValid(this);
            result &= ruleExtranParametersatzBerichtEnde.IsValid(this);
            result &= ruleExtranParametersatzGlobaleSchachtoberflaeche.IsValid(this);
            result &= ruleExtranParametersatzHoehendifferenzEinstauiteration.IsValid(this);
            result &= ruleExtranParametersatzCourantFaktor.IsValid(this);
            result &= ruleExtranParametersatzMinimalerZeitschritt.IsValid(this);
            result &= ruleExtranParametersatzZeitschrittRohrverlaengerung.IsValid(this);
            result &= ruleExtranParametersatzVerdunstungsrate.IsValid(this);
            result &= ruleExtranParametersatzZuflussanteilSchachtUnten.IsValid(this);
            result &= ruleExtranParametersatzSimulationZeitschritt.IsValid(this);
            result &= ruleExtranParametersatzBerichtZeitschritt.IsValid(this);
            result &= ruleExtranParametersatzMaxEinstauiterationen.IsValid(this);
            result &= ruleExtranParametersatzKosimCSVDatei.IsValid(this);
            result &= ruleExtranParametersatzMindesthaltungslaenge.IsValid(this);
            result &= ruleExtranParametersatzFinalHotStart.IsValid(this);
            result &= ruleExtranParametersatzTWKonstanteZeitschritte.IsValid(this);
            result &= ruleExtranParametersatzTWMaxIterationen.IsValid(this);
            result &= ruleExtranParametersatzTWMinDurchflussaenderung.IsValid(this);
            result &= ruleExtranParametersatzHystemParametersatz.IsValid(this);
            result &= ruleExtranParametersatzSchachtueberstauflaeche.IsValid(this);
            result &= ruleExtranParametersatzOnlineAnpassungDauer.IsValid(this);
            result &= ruleExtranParametersatzIntervallSystemzustand.IsValid(this);
            result &= ruleExtranParametersatzOnlineAnpassungMaxMessdatenAge.IsValid(this);
            result &= ruleExtranParametersatzOnlineAnpassungAbsenkungZiel.IsValid(this);
            // These last two rules are the same ones ValidateClass checks, so this method includes
            // the class-level checks directly rather than calling ValidateClass.
            result &= ruleExtranParametersatz.IsValid(this);
            result &= ruleExtranParametersatzTrockenwetterAusgabedatei_1.IsValid(this);

            // Example: if the base check passes but one rule fails, result becomes false at that
            // rule and stays false through the remaining steps, since false & x is always false.
            return result;
        }

        /// <summary>
        /// Validiert alle klassenbezogenen Merkmale (Methode der Basisklasse überschrieben)
        /// </summary>
        public override bool ValidateClass()
        {
            // Same pattern as Validate: the starting false is replaced by the base result, and
            // only the two class-wide rules are added on top.
            bool result = false;

            result = base.ValidateClass();
            // Both rules run whatever the base result was, because &= on bool always evaluates its
            // right side.
            result &= ruleExtranParametersatz.IsValid(this);
            result &= ruleExtranParametersatzTrockenwetterAusgabedatei_1.IsValid(this);

            return result;
        }

        /// <summary>
        /// Methode um Referenzobjekte auf null zu prüfen.
        /// Wird die Methode nicht in abgeleiteten Klassen überschrieben so prüft sie nur ob die Referenzobjekt der Basisklasse null sind.
        /// </summary>
        public override void CheckReferences()
        {
            // The base references are handled first. Each of the four pairs below then writes the
            // reference name for HystemParametersatz, InexParameter, RisoParameter and Verdunstung
            // into its m_…Ref field before the matching rule runs, so the rule sees the value just
            // set. The rule results are not used, so this method returns nothing about validity to
            // its caller.
            base.CheckReferences();

            //Referenz auf ein anderes Modell-Objekt: Referenzierte Id für HystemParametersatz holen
            SetReferenceName(ref m_HystemParametersatzRef, m_HystemParametersatz); 
            //Rule validieren
            ruleExtranParametersatzHystemParametersatzRef.IsValid(this);
            //Referenz auf ein anderes Modell-Objekt: Referenzierte Id für InexParameter holen
            SetReferenceName(ref m_InexParameterRef, m_InexParameter); 
            //Rule validieren
            ruleExtranParametersatzInexParameterRef.IsValid(this);
            //Referenz auf ein anderes Modell-Objekt: Referenzierte Id für RisoParameter holen
            SetReferenceName(ref m_RisoParameterRef, m_RisoParameter); 
            //Rule validieren
            ruleExtranParametersatzRisoParameterRef.IsValid(this);
            //Referenz auf ein anderes Modell-Objekt: Referenzierte Id für Verdunstung holen
            SetReferenceName(ref m_VerdunstungRef, m_Verdunstung); 
            //Rule validieren
            ruleExtranParametersatzVerdunstungRef.IsValid(this);
        }

        #endregion
    }
}
