/*
 * Writes an Extran parameter set to the database through two private methods, one for the result
 * object and one for the master-data object. Each method fills the named parameters of a prepared
 * DbCommand from the object's properties and then executes it. Both methods write the same
 * columns, except that the master-data path also writes HotStart, Rauigkeitsansatz, Prognosedauer
 * and Bildschirmausgabe. Referenced objects are stored as their Id or SQL NULL, dates go through
 * EvdaniaDateTimeConverter, TimeSpans are stored as minutes, and Teilnetzelemente and Wellendatei
 * are stored as BLOBs. Copy2Old snapshots the current backing fields into their Old counterparts,
 * and ModelOutput is fixed to true.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kapselt den Parametersatz einer Extran-Berechnung
    /// </summary>
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
    {

        /// <summary>
        /// Belegt die Parameter des Befehls zum Schreiben des Ergebnisobjektes und führt ihn aus
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Each parameter name below except @Original_Id is read through the collection's
            // indexer with no check first, so the command passed in is expected to declare all of
            // them. Plain scalar properties are assigned unchanged. Only dates, TimeSpans, the two
            // BLOB values and object references are converted before they are assigned.
            command.Parameters["@ErgebnisAusgabdateiVorprogramm"].Value = ErgebnisAusgabdateiVorprogramm;
            command.Parameters["@Sonderprofildatei"].Value = Sonderprofildatei;
            command.Parameters["@TrockenwetterEingabedatei"].Value = TrockenwetterEingabedatei;
            command.Parameters["@TrockenwetterAusgabedatei"].Value = TrockenwetterAusgabedatei;
            command.Parameters["@LaufendeAusgabedateiAlt"].Value = LaufendeAusgabedateiAlt;
            command.Parameters["@LaufendeAusgabedateiIsybauEY"].Value = LaufendeAusgabedateiIsybauEY;
            command.Parameters["@TeilnetzAusgabedatei"].Value = TeilnetzAusgabedatei;
            command.Parameters["@SeriensimulationAusgabedatei"].Value = SeriensimulationAusgabedatei;
            // Dates are not assigned raw. They go through EvdaniaDateTimeConverter.ToDbObject,
            // with the command itself passed in. The same holds for TeilnetzausgabeAnfang,
            // SimulationAnfang, SimulationEnde and LastModified further down.
            command.Parameters["@BerichtAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtAnfang);
            command.Parameters["@BerichtEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtEnde);
            command.Parameters["@Wasserrueckfuehrung"].Value = Wasserrueckfuehrung;
            command.Parameters["@GlobaleSchachtoberflaeche"].Value = GlobaleSchachtoberflaeche;
            command.Parameters["@HoehendifferenzEinstauiteration"].Value = HoehendifferenzEinstauiteration;
            command.Parameters["@UeberspringeStabilenZustand"].Value = UeberspringeStabilenZustand;
            command.Parameters["@VariablerZeitschritt"].Value = VariablerZeitschritt;
            command.Parameters["@CourantFaktor"].Value = CourantFaktor;
            command.Parameters["@MinimalerZeitschritt"].Value = MinimalerZeitschritt;
            command.Parameters["@ZeitschrittRohrverlaengerung"].Value = ZeitschrittRohrverlaengerung;
            command.Parameters["@Verdunstungsrate"].Value = Verdunstungsrate;
            command.Parameters["@ZuflussanteilSchachtUnten"].Value = ZuflussanteilSchachtUnten;
            command.Parameters["@SimulationZeitschritt"].Value = SimulationZeitschritt;
            // SimulationZeitschritt on the line above is assigned as it is, but BerichtZeitschritt
            // is stored as a count of minutes. For example, a 15-minute span gives 15.0, and 90
            // seconds gives 1.5. The column therefore holds a fractional minute value, not ticks.
            // TeilnetzausgabeZeitschritt, TWVorlauf and TWZeitschritt follow the same rule.
            command.Parameters["@BerichtZeitschritt"].Value = BerichtZeitschritt.TotalMinutes;
            command.Parameters["@TrockenwetterzuflussJa"].Value = TrockenwetterzuflussJa;
            command.Parameters["@NurTrockenwetterzufluss"].Value = NurTrockenwetterzufluss;
            command.Parameters["@MaxEinstauiterationen"].Value = MaxEinstauiterationen;
            command.Parameters["@KosimCSVDatei"].Value = KosimCSVDatei;
            command.Parameters["@AnsatzDoppeltrapezSWMM"].Value = AnsatzDoppeltrapezSWMM;
            command.Parameters["@Mindesthaltungslaenge"].Value = Mindesthaltungslaenge;
            command.Parameters["@GueteSimulation"].Value = GueteSimulation;
            command.Parameters["@GrenzabflussKriterium"].Value = GrenzabflussKriterium;
            command.Parameters["@RoutingModell"].Value = RoutingModell;
            command.Parameters["@Schachtoberflaechenberechnung"].Value = Schachtoberflaechenberechnung;
            command.Parameters["@TeilnetzausgabeAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, TeilnetzausgabeAnfang);
            command.Parameters["@TeilnetzausgabeZeitschritt"].Value = TeilnetzausgabeZeitschritt.TotalMinutes;
            // Teilnetzelemente and Wellendatei are the only values passed through
            // BLOBConverter.ToBLOB, so their columns take whatever binary form that converter
            // produces, not the property value itself.
            command.Parameters["@Teilnetzelemente"].Value = BLOBConverter.ToBLOB(Teilnetzelemente);
            command.Parameters["@Wellendatei"].Value = BLOBConverter.ToBLOB(Wellendatei);
            command.Parameters["@NurTrockenwetterInit"].Value = NurTrockenwetterInit;
            command.Parameters["@KompletteAusgabe"].Value = KompletteAusgabe;
            command.Parameters["@FinalHotStart"].Value = FinalHotStart;
            command.Parameters["@TWIdealePumpen"].Value = TWIdealePumpen;
            command.Parameters["@TWKonstanteZeitschritte"].Value = TWKonstanteZeitschritte;
            command.Parameters["@TWMinDurchflussaenderung"].Value = TWMinDurchflussaenderung;
            command.Parameters["@TWRoutingModell"].Value = TWRoutingModell;
            command.Parameters["@TWVorlauf"].Value = TWVorlauf.TotalMinutes;
            command.Parameters["@TWZeitschritt"].Value = TWZeitschritt.TotalMinutes;
            command.Parameters["@HystemParametersatz"].Value = HystemParametersatz;
            // The same pattern covers five pairs: HystemParametersatz, InexParameter,
            // RisoParameter, Verdunstung and Gruppe. In each pair, the scalar property is written
            // unconditionally, and the matching Ref parameter gets the Id of the referenced
            // object. When the reference is null, the Ref parameter gets DBNull.Value, which is
            // how an ADO.NET parameter sends SQL NULL. A missing reference therefore clears the
            // link column but does not change the scalar column.
            if (HystemParametersatzRef != null)
            {
                command.Parameters["@HystemParametersatzRef"].Value = HystemParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@HystemParametersatzRef"].Value = DBNull.Value;
            }
            command.Parameters["@InexParameter"].Value = InexParameter;
            if (InexParameterRef != null)
            {
                command.Parameters["@InexParameterRef"].Value = InexParameterRef.Id;
            }
            else
            {
                command.Parameters["@InexParameterRef"].Value = DBNull.Value;
            }
            command.Parameters["@RisoParameter"].Value = RisoParameter;
            if (RisoParameterRef != null)
            {
                command.Parameters["@RisoParameterRef"].Value = RisoParameterRef.Id;
            }
            else
            {
                command.Parameters["@RisoParameterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Schachtueberstauflaeche"].Value = Schachtueberstauflaeche;
            command.Parameters["@GlobaleSchachtueberstauflaeche"].Value = GlobaleSchachtueberstauflaeche;
            command.Parameters["@PreissmannSlot"].Value = PreissmannSlot;
            command.Parameters["@KombinierterRechenlauf"].Value = KombinierterRechenlauf;
            command.Parameters["@KeineWelleNachErgebnisDB"].Value = KeineWelleNachErgebnisDB;
            command.Parameters["@DaempfungBeschleunigung"].Value = DaempfungBeschleunigung;
            command.Parameters["@Wandschubspannung"].Value = Wandschubspannung;
            command.Parameters["@TWMitAbbruchkriterien"].Value = TWMitAbbruchkriterien;
            command.Parameters["@OhneZeitmuster"].Value = OhneZeitmuster;
            command.Parameters["@Verdunstung"].Value = Verdunstung;
            if (VerdunstungRef != null)
            {
                command.Parameters["@VerdunstungRef"].Value = VerdunstungRef.Id;
            }
            else
            {
                command.Parameters["@VerdunstungRef"].Value = DBNull.Value;
            }
            command.Parameters["@Bemessung"].Value = Bemessung;
            command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
            // OnlineAnpassungDauer, IntervallSystemzustand and OnlineAnpassungMaxMessdatenAge are
            // assigned without the TotalMinutes conversion applied to the TimeSpan values above.
            command.Parameters["@OnlineAnpassungDauer"].Value = OnlineAnpassungDauer;
            command.Parameters["@IntervallSystemzustand"].Value = IntervallSystemzustand;
            command.Parameters["@OnlineAnpassungMaxMessdatenAge"].Value = OnlineAnpassungMaxMessdatenAge;
            command.Parameters["@OnlineAnpassungAbsenkungZiel"].Value = OnlineAnpassungAbsenkungZiel;
            command.Parameters["@MessdatenSteuernElemente"].Value = MessdatenSteuernElemente;
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
            {
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            }
            else
            {
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            }
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            // Name, Id, Kommentar and LastModified are written last in both methods. Of these,
            // only LastModified is converted, through the date converter.
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // IndexOf returns -1 when the command has no such parameter, so this guard lets the
            // same method serve commands with or without @Original_Id. When the parameter exists,
            // it gets the current Id, the same value as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;

            // The affected-row count returned by ExecuteNonQuery is discarded. No exception is
            // caught here, so any provider error reaches the caller, and no parameter values are
            // reset afterwards.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// This class overrides ModelOutput with a constant true, regardless of any property value.
        /// </summary>
        protected override bool ModelOutput => true;

        /// <summary>
        /// Belegt die Parameter des Befehls zum Schreiben des Stammdatenobjektes und führt ihn aus
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // This method fills the same parameters in the same order as ExecuteDbCommandResult
            // and adds four more: @HotStart, @Rauigkeitsansatz, @Prognosedauer and
            // @Bildschirmausgabe. A command built for this method therefore declares those four in
            // addition. A parameter added to one method is not picked up by the other unless it is
            // added there too.
            command.Parameters["@ErgebnisAusgabdateiVorprogramm"].Value = ErgebnisAusgabdateiVorprogramm;
            command.Parameters["@Sonderprofildatei"].Value = Sonderprofildatei;
            command.Parameters["@TrockenwetterEingabedatei"].Value = TrockenwetterEingabedatei;
            command.Parameters["@TrockenwetterAusgabedatei"].Value = TrockenwetterAusgabedatei;
            command.Parameters["@LaufendeAusgabedateiAlt"].Value = LaufendeAusgabedateiAlt;
            command.Parameters["@LaufendeAusgabedateiIsybauEY"].Value = LaufendeAusgabedateiIsybauEY;
            command.Parameters["@TeilnetzAusgabedatei"].Value = TeilnetzAusgabedatei;
            command.Parameters["@SeriensimulationAusgabedatei"].Value = SeriensimulationAusgabedatei;
            command.Parameters["@BerichtAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtAnfang);
            command.Parameters["@BerichtEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtEnde);
            command.Parameters["@Wasserrueckfuehrung"].Value = Wasserrueckfuehrung;
            command.Parameters["@GlobaleSchachtoberflaeche"].Value = GlobaleSchachtoberflaeche;
            command.Parameters["@HoehendifferenzEinstauiteration"].Value = HoehendifferenzEinstauiteration;
            command.Parameters["@UeberspringeStabilenZustand"].Value = UeberspringeStabilenZustand;
            command.Parameters["@VariablerZeitschritt"].Value = VariablerZeitschritt;
            command.Parameters["@CourantFaktor"].Value = CourantFaktor;
            command.Parameters["@MinimalerZeitschritt"].Value = MinimalerZeitschritt;
            command.Parameters["@ZeitschrittRohrverlaengerung"].Value = ZeitschrittRohrverlaengerung;
            command.Parameters["@Verdunstungsrate"].Value = Verdunstungsrate;
            command.Parameters["@ZuflussanteilSchachtUnten"].Value = ZuflussanteilSchachtUnten;
            command.Parameters["@SimulationZeitschritt"].Value = SimulationZeitschritt;
            // As in the result method, BerichtZeitschritt is stored as TotalMinutes. For example,
            // a 10-minute report step becomes 10.0.
            command.Parameters["@BerichtZeitschritt"].Value = BerichtZeitschritt.TotalMinutes;
            command.Parameters["@TrockenwetterzuflussJa"].Value = TrockenwetterzuflussJa;
            command.Parameters["@NurTrockenwetterzufluss"].Value = NurTrockenwetterzufluss;
            // @HotStart is written only by this method. ExecuteDbCommandResult does not set it,
            // although both methods write @FinalHotStart.
            command.Parameters["@HotStart"].Value = HotStart;
            command.Parameters["@MaxEinstauiterationen"].Value = MaxEinstauiterationen;
            command.Parameters["@KosimCSVDatei"].Value = KosimCSVDatei;
            command.Parameters["@AnsatzDoppeltrapezSWMM"].Value = AnsatzDoppeltrapezSWMM;
            command.Parameters["@Mindesthaltungslaenge"].Value = Mindesthaltungslaenge;
            command.Parameters["@GueteSimulation"].Value = GueteSimulation;
            command.Parameters["@GrenzabflussKriterium"].Value = GrenzabflussKriterium;
            command.Parameters["@RoutingModell"].Value = RoutingModell;
            command.Parameters["@Schachtoberflaechenberechnung"].Value = Schachtoberflaechenberechnung;
            // @Rauigkeitsansatz is written only here and has no counterpart in the result command.
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@TeilnetzausgabeAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, TeilnetzausgabeAnfang);
            command.Parameters["@TeilnetzausgabeZeitschritt"].Value = TeilnetzausgabeZeitschritt.TotalMinutes;
            command.Parameters["@Teilnetzelemente"].Value = BLOBConverter.ToBLOB(Teilnetzelemente);
            command.Parameters["@Wellendatei"].Value = BLOBConverter.ToBLOB(Wellendatei);
            command.Parameters["@NurTrockenwetterInit"].Value = NurTrockenwetterInit;
            command.Parameters["@KompletteAusgabe"].Value = KompletteAusgabe;
            command.Parameters["@FinalHotStart"].Value = FinalHotStart;
            command.Parameters["@TWIdealePumpen"].Value = TWIdealePumpen;
            command.Parameters["@TWKonstanteZeitschritte"].Value = TWKonstanteZeitschritte;
            command.Parameters["@TWMinDurchflussaenderung"].Value = TWMinDurchflussaenderung;
            command.Parameters["@TWRoutingModell"].Value = TWRoutingModell;
            command.Parameters["@TWVorlauf"].Value = TWVorlauf.TotalMinutes;
            command.Parameters["@TWZeitschritt"].Value = TWZeitschritt.TotalMinutes;
            command.Parameters["@HystemParametersatz"].Value = HystemParametersatz;
            // Here too, a null HystemParametersatzRef stores SQL NULL, and a present one stores
            // only its Id. The same branching follows for InexParameterRef, RisoParameterRef,
            // VerdunstungRef and GruppeRef.
            if (HystemParametersatzRef != null)
            {
                command.Parameters["@HystemParametersatzRef"].Value = HystemParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@HystemParametersatzRef"].Value = DBNull.Value;
            }
            command.Parameters["@InexParameter"].Value = InexParameter;
            if (InexParameterRef != null)
            {
                command.Parameters["@InexParameterRef"].Value = InexParameterRef.Id;
            }
            else
            {
                command.Parameters["@InexParameterRef"].Value = DBNull.Value;
            }
            command.Parameters["@RisoParameter"].Value = RisoParameter;
            if (RisoParameterRef != null)
            {
                command.Parameters["@RisoParameterRef"].Value = RisoParameterRef.Id;
            }
            else
            {
                command.Parameters["@RisoParameterRef"].Value = DBNull.Value;
            }
            command.Parameters["@Schachtueberstauflaeche"].Value = Schachtueberstauflaeche;
            command.Parameters["@GlobaleSchachtueberstauflaeche"].Value = GlobaleSchachtueberstauflaeche;
            command.Parameters["@PreissmannSlot"].Value = PreissmannSlot;
            command.Parameters["@KombinierterRechenlauf"].Value = KombinierterRechenlauf;
            command.Parameters["@KeineWelleNachErgebnisDB"].Value = KeineWelleNachErgebnisDB;
            command.Parameters["@DaempfungBeschleunigung"].Value = DaempfungBeschleunigung;
            command.Parameters["@Wandschubspannung"].Value = Wandschubspannung;
            command.Parameters["@TWMitAbbruchkriterien"].Value = TWMitAbbruchkriterien;
            command.Parameters["@OhneZeitmuster"].Value = OhneZeitmuster;
            command.Parameters["@Verdunstung"].Value = Verdunstung;
            if (VerdunstungRef != null)
            {
                command.Parameters["@VerdunstungRef"].Value = VerdunstungRef.Id;
            }
            else
            {
                command.Parameters["@VerdunstungRef"].Value = DBNull.Value;
            }
            command.Parameters["@Bemessung"].Value = Bemessung;
            command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
            command.Parameters["@OnlineAnpassungDauer"].Value = OnlineAnpassungDauer;
            command.Parameters["@IntervallSystemzustand"].Value = IntervallSystemzustand;
            // @Prognosedauer appears only in this method and is assigned raw, like the other
            // online-adaption values around it.
            command.Parameters["@Prognosedauer"].Value = Prognosedauer;
            command.Parameters["@OnlineAnpassungMaxMessdatenAge"].Value = OnlineAnpassungMaxMessdatenAge;
            command.Parameters["@OnlineAnpassungAbsenkungZiel"].Value = OnlineAnpassungAbsenkungZiel;
            command.Parameters["@MessdatenSteuernElemente"].Value = MessdatenSteuernElemente;
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
            {
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            }
            else
            {
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            }
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            // @Bildschirmausgabe is the fourth parameter found only in the master-data command. It
            // is set just before the common Name, Id, Kommentar and LastModified block.
            command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // As in the result method, @Original_Id is filled only when the command declares it,
            // and then with the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;

            // The command is executed immediately after its parameters are filled. Its return
            // value is ignored, and errors are not caught here.
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Copy current values to the Old fields
        /// </summary>
        protected override void Copy2Old()
        {
            // Assigns each listed backing field to its Old counterpart, field by field, in one
            // pass with no conditions. Once this runs, every listed Old field holds the same value
            // as its current field.
            m_ErgebnisAusgabdateiVorprogrammOld = m_ErgebnisAusgabdateiVorprogramm;
            m_SonderprofildateiOld = m_Sonderprofildatei;
            m_TrockenwetterEingabedateiOld = m_TrockenwetterEingabedatei;
            m_TrockenwetterAusgabedateiOld = m_TrockenwetterAusgabedatei;
            m_LaufendeAusgabedateiAltOld = m_LaufendeAusgabedateiAlt;
            m_LaufendeAusgabedateiIsybauEYOld = m_LaufendeAusgabedateiIsybauEY;
            m_TeilnetzAusgabedateiOld = m_TeilnetzAusgabedatei;
            m_SeriensimulationAusgabedateiOld = m_SeriensimulationAusgabedatei;
            m_BerichtAnfangOld = m_BerichtAnfang;
            m_BerichtEndeOld = m_BerichtEnde;
            m_WasserrueckfuehrungOld = m_Wasserrueckfuehrung;
            m_GlobaleSchachtoberflaecheOld = m_GlobaleSchachtoberflaeche;
            m_HoehendifferenzEinstauiterationOld = m_HoehendifferenzEinstauiteration;
            m_UeberspringeStabilenZustandOld = m_UeberspringeStabilenZustand;
            m_VariablerZeitschrittOld = m_VariablerZeitschritt;
            m_CourantFaktorOld = m_CourantFaktor;
            m_MinimalerZeitschrittOld = m_MinimalerZeitschritt;
            m_ZeitschrittRohrverlaengerungOld = m_ZeitschrittRohrverlaengerung;
            m_VerdunstungsrateOld = m_Verdunstungsrate;
            m_ZuflussanteilSchachtUntenOld = m_ZuflussanteilSchachtUnten;
            m_SimulationZeitschrittOld = m_SimulationZeitschritt;
            m_BerichtZeitschrittOld = m_BerichtZeitschritt;
            m_TrockenwetterzuflussJaOld = m_TrockenwetterzuflussJa;
            m_NurTrockenwetterzuflussOld = m_NurTrockenwetterzufluss;
            // m_HotStartOld is copied here even though only the master-data command writes
            // HotStart. The same holds for Rauigkeitsansatz, Prognosedauer and Bildschirmausgabe,
            // so the snapshot covers the union of both commands' scalar columns.
            m_HotStartOld = m_HotStart;
            m_MaxEinstauiterationenOld = m_MaxEinstauiterationen;
            m_KosimCSVDateiOld = m_KosimCSVDatei;
            m_AnsatzDoppeltrapezSWMMOld = m_AnsatzDoppeltrapezSWMM;
            m_MindesthaltungslaengeOld = m_Mindesthaltungslaenge;
            m_GueteSimulationOld = m_GueteSimulation;
            m_GrenzabflussKriteriumOld = m_GrenzabflussKriterium;
            m_RoutingModellOld = m_RoutingModell;
            m_SchachtoberflaechenberechnungOld = m_Schachtoberflaechenberechnung;
            m_RauigkeitsansatzOld = m_Rauigkeitsansatz;
            m_TeilnetzausgabeAnfangOld = m_TeilnetzausgabeAnfang;
            m_TeilnetzausgabeZeitschrittOld = m_TeilnetzausgabeZeitschritt;
            // Teilnetzelemente and Wellendatei are snapshotted from their backing fields as they
            // are, not in the BLOB form that the write methods send to the database.
            m_TeilnetzelementeOld = m_Teilnetzelemente;
            m_WellendateiOld = m_Wellendatei;
            m_NurTrockenwetterInitOld = m_NurTrockenwetterInit;
            m_KompletteAusgabeOld = m_KompletteAusgabe;
            m_FinalHotStartOld = m_FinalHotStart;
            m_TWIdealePumpenOld = m_TWIdealePumpen;
            m_TWKonstanteZeitschritteOld = m_TWKonstanteZeitschritte;
            m_TWMinDurchflussaenderungOld = m_TWMinDurchflussaenderung;
            m_TWRoutingModellOld = m_TWRoutingModell;
            m_TWVorlaufOld = m_TWVorlauf;
            m_TWZeitschrittOld = m_TWZeitschritt;
            // Only the scalar fields are copied for the Hystem, Inex, Riso, Verdunstung and Gruppe
            // pairs. None of the Ref objects that the write methods turn into Ids has an Old field
            // assigned here.
            m_HystemParametersatzOld = m_HystemParametersatz;
            m_InexParameterOld = m_InexParameter;
            m_RisoParameterOld = m_RisoParameter;
            m_SchachtueberstauflaecheOld = m_Schachtueberstauflaeche;
            m_GlobaleSchachtueberstauflaecheOld = m_GlobaleSchachtueberstauflaeche;
            m_PreissmannSlotOld = m_PreissmannSlot;
            m_KombinierterRechenlaufOld = m_KombinierterRechenlauf;
            m_KeineWelleNachErgebnisDBOld = m_KeineWelleNachErgebnisDB;
            m_DaempfungBeschleunigungOld = m_DaempfungBeschleunigung;
            m_WandschubspannungOld = m_Wandschubspannung;
            m_TWMitAbbruchkriterienOld = m_TWMitAbbruchkriterien;
            m_OhneZeitmusterOld = m_OhneZeitmuster;
            m_VerdunstungOld = m_Verdunstung;
            m_BemessungOld = m_Bemessung;
            m_OnlineAnpassungOld = m_OnlineAnpassung;
            m_OnlineAnpassungDauerOld = m_OnlineAnpassungDauer;
            m_IntervallSystemzustandOld = m_IntervallSystemzustand;
            m_PrognosedauerOld = m_Prognosedauer;
            m_OnlineAnpassungMaxMessdatenAgeOld = m_OnlineAnpassungMaxMessdatenAge;
            m_OnlineAnpassungAbsenkungZielOld = m_OnlineAnpassungAbsenkungZiel;
            m_MessdatenSteuernElementeOld = m_MessdatenSteuernElemente;
            m_KanalnetzdateiOld = m_Kanalnetzdatei;
            m_LaufendeAusgabedateiCSVOld = m_LaufendeAusgabedateiCSV;
            m_AnwendernameOld = m_Anwendername;
            m_Kommentar1Old = m_Kommentar1;
            m_Kommentar2Old = m_Kommentar2;
            m_SimulationAnfangOld = m_SimulationAnfang;
            m_SimulationEndeOld = m_SimulationEnde;
            m_AlteAusgabeOld = m_AlteAusgabe;
            m_GruppeOld = m_Gruppe;
            // Kommentar, Id and LastModified, which both write methods set, are not copied to any
            // Old field in this method.
            m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
            m_BildschirmausgabeOld = m_Bildschirmausgabe;
            m_NameOld = m_Name;
            sq = sp;
        }
    }
}
