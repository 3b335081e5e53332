namespace Evdania.HE_Editor.Core.Properties
{
  public partial class Resources
  {
    public static string HelpFile => ResourceManager.GetString("HelpFile", resourceCulture);

    public static string HeNichtInstalliert => ResourceManager.GetString("HeNichtInstalliert", resourceCulture);

    public static string Herkunft_AbkFuerTooltip => ResourceManager.GetString("Herkunft_AbkFuerTooltip", resourceCulture);

    public static string Hilfe => ResourceManager.GetString("Hilfe", resourceCulture);

    public static string HintergrundbildAbmessungPixel => ResourceManager.GetString("HintergrundbildAbmessungPixel", resourceCulture);

    public static string HinweisLageungenauigkeitHintergrundkarten => ResourceManager.GetString("HinweisLageungenauigkeitHintergrundkarten", resourceCulture);

    public static string Hoehe => ResourceManager.GetString("Hoehe", resourceCulture);

    public static string HoeheNormProfilGroesser1 => ResourceManager.GetString("HoeheNormProfilGroesser1", resourceCulture);

    public static string HoheUnterkante_AbkFuerTooltip => ResourceManager.GetString("HoheUnterkante_AbkFuerTooltip", resourceCulture);

    public static string HysParAngeben => ResourceManager.GetString("HysParAngeben", resourceCulture);

    public static string HysParDateiname => ResourceManager.GetString("HysParDateiname", resourceCulture);

    public static string HysParRegenbegin => ResourceManager.GetString("HysParRegenbegin", resourceCulture);

    public static string HysParRegenende => ResourceManager.GetString("HysParRegenende", resourceCulture);

    public static string HysParRegenraster => ResourceManager.GetString("HysParRegenraster", resourceCulture);

    public static string HysParRegenreihe => ResourceManager.GetString("HysParRegenreihe", resourceCulture);

    public static string HysParRegenschreiber => ResourceManager.GetString("HysParRegenschreiber", resourceCulture);

    public static string HysParVorregen => ResourceManager.GetString("HysParVorregen", resourceCulture);

    public static string HystemErzeugt => ResourceManager.GetString("HystemErzeugt", resourceCulture);

    public static string HystemParameter => ResourceManager.GetString("HystemParameter", resourceCulture);

    public static string HystemVorhanden => ResourceManager.GetString("HystemVorhanden", resourceCulture);

    public static string IDW => ResourceManager.GetString("IDW", resourceCulture);

    public static string Impervious_abfluss => ResourceManager.GetString("Impervious_abfluss", resourceCulture);

    public static string Import => ResourceManager.GetString("Import", resourceCulture);

    public static string ImportBeendet => ResourceManager.GetString("ImportBeendet", resourceCulture);

    public static string ImportCanceldNoExcelFile => ResourceManager.GetString("ImportCanceldNoExcelFile", resourceCulture);

    public static string ImportExtranParameterdatei => ResourceManager.GetString("ImportExtranParameterdatei", resourceCulture);

    public static string ImportFilter96K => ResourceManager.GetString("ImportFilter96K", resourceCulture);

    public static string ImportFilterAlle => ResourceManager.GetString("ImportFilterAlle", resourceCulture);

    public static string ImportFilterDwaM150 => ResourceManager.GetString("ImportFilterDwaM150", resourceCulture);

    public static string ImportFilterExtpar => ResourceManager.GetString("ImportFilterExtpar", resourceCulture);

    public static string ImportFilterExtranMDB => ResourceManager.GetString("ImportFilterExtranMDB", resourceCulture);

    public static string ImportFilterExtranNetzdatei => ResourceManager.GetString("ImportFilterExtranNetzdatei", resourceCulture);

    public static string ImportFilterGipsMDB => ResourceManager.GetString("ImportFilterGipsMDB", resourceCulture);

    public static string ImportFilterIysbauXML => ResourceManager.GetString("ImportFilterIysbauXML", resourceCulture);

    public static string ImportFilterLangzeit => ResourceManager.GetString("ImportFilterLangzeit", resourceCulture);

    public static string ImportFilterSonderprofile => ResourceManager.GetString("ImportFilterSonderprofile", resourceCulture);

    public static string ImportFilterSWMM => ResourceManager.GetString("ImportFilterSWMM", resourceCulture);

    public static string ImportFilterTrockenwetter => ResourceManager.GetString("ImportFilterTrockenwetter", resourceCulture);

    public static string ImportHystemParameterdatei => ResourceManager.GetString("ImportHystemParameterdatei", resourceCulture);

    public static string ImportKeineAuswahl => ResourceManager.GetString("ImportKeineAuswahl", resourceCulture);

    public static string ImportLangzeit => ResourceManager.GetString("ImportLangzeit", resourceCulture);

    public static string ImportLZHB => ResourceManager.GetString("ImportLZHB", resourceCulture);

    public static string ImportMdbInstallierenFrage => ResourceManager.GetString("ImportMdbInstallierenFrage", resourceCulture);

    public static string ImportNotes => ResourceManager.GetString("ImportNotes", resourceCulture);

    public static string ImportOptionNeuUpdate => ResourceManager.GetString("ImportOptionNeuUpdate", resourceCulture);

    public static string ImportOptionNurNeu => ResourceManager.GetString("ImportOptionNurNeu", resourceCulture);

    public static string ImportOptionNurUpdate => ResourceManager.GetString("ImportOptionNurUpdate", resourceCulture);

    public static string ImportSonderprofildatei => ResourceManager.GetString("ImportSonderprofildatei", resourceCulture);

    public static string ImportTrockenwetter => ResourceManager.GetString("ImportTrockenwetter", resourceCulture);

    public static string ImportZebevParameterdatei => ResourceManager.GetString("ImportZebevParameterdatei", resourceCulture);

    public static string IndividualkonzeptHaltungKst => ResourceManager.GetString("IndividualkonzeptHaltungKst", resourceCulture);

    public static string Info_ab => ResourceManager.GetString("Info_ab", resourceCulture);

    public static string Information => ResourceManager.GetString("Information", resourceCulture);

    public static System.Drawing.Bitmap InformationButton => (System.Drawing.Bitmap)(ResourceManager.GetObject("InformationButton", resourceCulture));

    public static string Inhalt => ResourceManager.GetString("Inhalt", resourceCulture);

    public static string Insgesamt => ResourceManager.GetString("Insgesamt", resourceCulture);

    public static string InsKanalnetz => ResourceManager.GetString("InsKanalnetz", resourceCulture);

    public static string InterpolErfolgrAbgeschlossen => ResourceManager.GetString("InterpolErfolgrAbgeschlossen", resourceCulture);

    public static string IntervRegenreiheUngleich => ResourceManager.GetString("IntervRegenreiheUngleich", resourceCulture);

    public static string InversHysErrorAusfaelleVorhanden => ResourceManager.GetString("InversHysErrorAusfaelleVorhanden", resourceCulture);

    public static string InversHysErrorMin2Regenschreiber => ResourceManager.GetString("InversHysErrorMin2Regenschreiber", resourceCulture);

    public static string IsyKanteNichtVorhanden => ResourceManager.GetString("IsyKanteNichtVorhanden", resourceCulture);

    public static string EvdaniaHub_FunctionalUpdateAvailable => ResourceManager.GetString("EvdaniaHub_FunctionalUpdateAvailable", resourceCulture);

    public static string EvdaniaHub_NotInstalled => ResourceManager.GetString("EvdaniaHub_NotInstalled", resourceCulture);

    public static string EvdaniaHub_ServiceAndFunctionalUpdatesAvailable => ResourceManager.GetString("EvdaniaHub_ServiceAndFunctionalUpdatesAvailable", resourceCulture);

    public static string EvdaniaHub_ServiceUpdateAvailable => ResourceManager.GetString("EvdaniaHub_ServiceUpdateAvailable", resourceCulture);

    public static string EvdaniaHub_Success => ResourceManager.GetString("EvdaniaHub_Success", resourceCulture);

    public static string EvdaniaHub_UpdateSearchFaild => ResourceManager.GetString("EvdaniaHub_UpdateSearchFaild", resourceCulture);

    public static string Ja => ResourceManager.GetString("Ja", resourceCulture);

    public static string KanalvolumenAchseVolumen => ResourceManager.GetString("KanalvolumenAchseVolumen", resourceCulture);

    public static string KanalvolumenAchseWasserstand => ResourceManager.GetString("KanalvolumenAchseWasserstand", resourceCulture);

    public static string KanalvolumenNettoVolumen => ResourceManager.GetString("KanalvolumenNettoVolumen", resourceCulture);

    public static string KannAusgabedateiNichtOeffnen => ResourceManager.GetString("KannAusgabedateiNichtOeffnen", resourceCulture);

    public static string Kante => ResourceManager.GetString("Kante", resourceCulture);

    public static string Kanten => ResourceManager.GetString("Kanten", resourceCulture);

    public static string Kantendialog_FehlerBeiSetSchachtRef => ResourceManager.GetString("Kantendialog_FehlerBeiSetSchachtRef", resourceCulture);

    public static string Kantendialog_SelektionNetzansichtNichtOK => ResourceManager.GetString("Kantendialog_SelektionNetzansichtNichtOK", resourceCulture);

    public static string Kategorie => ResourceManager.GetString("Kategorie", resourceCulture);

    public static string KBSDidNotChange => ResourceManager.GetString("KBSDidNotChange", resourceCulture);

    public static string KBSMessageNoneSelected => ResourceManager.GetString("KBSMessageNoneSelected", resourceCulture);

    public static string KeinAnfangswassergehalt => ResourceManager.GetString("KeinAnfangswassergehalt", resourceCulture);

    public static string KeineAbflussparameter => ResourceManager.GetString("KeineAbflussparameter", resourceCulture);

    public static string KeineAktualisierung => ResourceManager.GetString("KeineAktualisierung", resourceCulture);

    public static string KeineAuswahl => ResourceManager.GetString("KeineAuswahl", resourceCulture);

    public static string KeineBodenklasseAusgewaehlt => ResourceManager.GetString("KeineBodenklasseAusgewaehlt", resourceCulture);

    public static string KeineBodenklasseAusgewaehltTitel => ResourceManager.GetString("KeineBodenklasseAusgewaehltTitel", resourceCulture);

    public static string KeineDateiGeoeffnet => ResourceManager.GetString("KeineDateiGeoeffnet", resourceCulture);

    public static string KeineErgebnisdatenbank => ResourceManager.GetString("KeineErgebnisdatenbank", resourceCulture);

    public static string KeineIDBRGefunden => ResourceManager.GetString("KeineIDBRGefunden", resourceCulture);

    public static string KeineMeldungen => ResourceManager.GetString("KeineMeldungen", resourceCulture);

    public static string KeineNeuenStrassen => ResourceManager.GetString("KeineNeuenStrassen", resourceCulture);

    public static string MeldungenAktualisieren => ResourceManager.GetString("MeldungenAktualisieren", resourceCulture);

    public static string MeldungenEinstellungen => ResourceManager.GetString("MeldungenEinstellungen", resourceCulture);

    public static string Keiner => ResourceManager.GetString("Keiner", resourceCulture);

    public static string KeineSelektionVorhanden => ResourceManager.GetString("KeineSelektionVorhanden", resourceCulture);

    public static string KeineTrockenwetterdatei => ResourceManager.GetString("KeineTrockenwetterdatei", resourceCulture);

    public static string KeineVerbindung => ResourceManager.GetString("KeineVerbindung", resourceCulture);

    public static string KeineZahl => ResourceManager.GetString("KeineZahl", resourceCulture);

    public static string KeineZahlEingegeben => ResourceManager.GetString("KeineZahlEingegeben", resourceCulture);

    public static string KeinGueltigerWert => ResourceManager.GetString("KeinGueltigerWert", resourceCulture);

    public static string KeinKostradatensatz => ResourceManager.GetString("KeinKostradatensatz", resourceCulture);

    public static string KeinNotizenExport => ResourceManager.GetString("KeinNotizenExport", resourceCulture);

    public static string KeinRSchreiberZuordnungenDef => ResourceManager.GetString("KeinRSchreiberZuordnungenDef", resourceCulture);

    public static string keins => ResourceManager.GetString("keins", resourceCulture);

    public static string KeinStammkollektiv => ResourceManager.GetString("KeinStammkollektiv", resourceCulture);

    public static string KennlinieNichtMoeglich => ResourceManager.GetString("KennlinieNichtMoeglich", resourceCulture);

    public static string KennlinieSchaechteFehlen => ResourceManager.GetString("KennlinieSchaechteFehlen", resourceCulture);

    public static string Klaeranlage => ResourceManager.GetString("Klaeranlage", resourceCulture);

    public static string Knoten => ResourceManager.GetString("Knoten", resourceCulture);

    public static string Knotendialog_FehlerBeiSetElementRef => ResourceManager.GetString("Knotendialog_FehlerBeiSetElementRef", resourceCulture);

    public static string Knotendialog_FehlerBeiSetHaltungRef => ResourceManager.GetString("Knotendialog_FehlerBeiSetHaltungRef", resourceCulture);

    public static string Knotendialog_FehlerKoordinateSetzen => ResourceManager.GetString("Knotendialog_FehlerKoordinateSetzen", resourceCulture);

    public static string Knotendialog_SelektionNetzansichtElementNichtOK1 => ResourceManager.GetString("Knotendialog_SelektionNetzansichtElementNichtOK1", resourceCulture);

    public static string Knotendialog_SelektionNetzansichtNichtOK1 => ResourceManager.GetString("Knotendialog_SelektionNetzansichtNichtOK1", resourceCulture);

    public static string Kommentar => ResourceManager.GetString("Kommentar", resourceCulture);

    public static string KommentarBodenklasseErzeugtVonAbflussparameterAssi => ResourceManager.GetString("KommentarBodenklasseErzeugtVonAbflussparameterAssi", resourceCulture);

    public static string KompletteErgebnisdatenbank => ResourceManager.GetString("KompletteErgebnisdatenbank", resourceCulture);

    public static string Konfiguration => ResourceManager.GetString("Konfiguration", resourceCulture);

    public static string KontextMenuKopieren => ResourceManager.GetString("KontextMenuKopieren", resourceCulture);

    public static string Koordinatenbezugssystem => ResourceManager.GetString("Koordinatenbezugssystem", resourceCulture);

    public static string KoordinatentransformationNullCoordsPresent => ResourceManager.GetString("KoordinatentransformationNullCoordsPresent", resourceCulture);

    public static string KoordinatenverschiebungFehlerBeiKante => ResourceManager.GetString("KoordinatenverschiebungFehlerBeiKante", resourceCulture);

    public static string KoordinatenVonSchachtVerwenden => ResourceManager.GetString("KoordinatenVonSchachtVerwenden", resourceCulture);

    public static string KoordTransErfolgreich => ResourceManager.GetString("KoordTransErfolgreich", resourceCulture);

    public static string KoordTransFehler => ResourceManager.GetString("KoordTransFehler", resourceCulture);

    public static string KoordTransformationFertig => ResourceManager.GetString("KoordTransformationFertig", resourceCulture);

    public static string KoordTransformationFertigMitNull => ResourceManager.GetString("KoordTransformationFertigMitNull", resourceCulture);

    public static string KoordTransformationProblembericht => ResourceManager.GetString("KoordTransformationProblembericht", resourceCulture);

    public static string KostraDatensaetze => ResourceManager.GetString("KostraDatensaetze", resourceCulture);

    public static string KostraStatistik => ResourceManager.GetString("KostraStatistik", resourceCulture);

    public static string KoSy_Gauss => ResourceManager.GetString("KoSy_Gauss", resourceCulture);

    public static string KoSy_NULL => ResourceManager.GetString("KoSy_NULL", resourceCulture);

    public static string KoSy_UTM6 => ResourceManager.GetString("KoSy_UTM6", resourceCulture);

    public static string KoSy_UTM8 => ResourceManager.GetString("KoSy_UTM8", resourceCulture);

    public static string KST_Wert => ResourceManager.GetString("KST_Wert", resourceCulture);

    public static string Kurzbezeichnung => ResourceManager.GetString("Kurzbezeichnung", resourceCulture);

    public static string Laenge => ResourceManager.GetString("Laenge", resourceCulture);

    public static string Laenge_m => ResourceManager.GetString("Laenge_m", resourceCulture);

    public static string LaengeFliessweg => ResourceManager.GetString("LaengeFliessweg", resourceCulture);

    public static string Laengsschnitt => ResourceManager.GetString("Laengsschnitt", resourceCulture);

    public static string Laengsschnitt_TextXAchse => ResourceManager.GetString("Laengsschnitt_TextXAchse", resourceCulture);

    public static string Laengsschnitt_TextYAchse => ResourceManager.GetString("Laengsschnitt_TextYAchse", resourceCulture);

    public static string LaengsschnittConfigurationsDialog => ResourceManager.GetString("LaengsschnittConfigurationsDialog", resourceCulture);

    public static string LaengsschnittEnthaeltDoppelteElemente => ResourceManager.GetString("LaengsschnittEnthaeltDoppelteElemente", resourceCulture);

    public static string LaengsschnittFehlerhafteKanten => ResourceManager.GetString("LaengsschnittFehlerhafteKanten", resourceCulture);

    public static string LaengsschnittFehlerhafteKnoten => ResourceManager.GetString("LaengsschnittFehlerhafteKnoten", resourceCulture);

    public static string LaengsschnittKeineAuswahl => ResourceManager.GetString("LaengsschnittKeineAuswahl", resourceCulture);

    public static string LaengsschnittKeineGrafischeAuswahl => ResourceManager.GetString("LaengsschnittKeineGrafischeAuswahl", resourceCulture);

    public static string LaengsschnittKeineRechenlaeufeGeladen => ResourceManager.GetString("LaengsschnittKeineRechenlaeufeGeladen", resourceCulture);

    public static string LaengsschnittLeer => ResourceManager.GetString("LaengsschnittLeer", resourceCulture);

    public static string LaengsschnittNameInvalid => ResourceManager.GetString("LaengsschnittNameInvalid", resourceCulture);

    public static string LaengsschnittNameLeer => ResourceManager.GetString("LaengsschnittNameLeer", resourceCulture);

    public static string LaengsschnittNetzansichtNichtAktiv => ResourceManager.GetString("LaengsschnittNetzansichtNichtAktiv", resourceCulture);

    public static string LaengsschnittpfadFehlerhaft => ResourceManager.GetString("LaengsschnittpfadFehlerhaft", resourceCulture);

    public static string LaengsschnittRechenlaeufeNichtGeladen => ResourceManager.GetString("LaengsschnittRechenlaeufeNichtGeladen", resourceCulture);

    public static string LaengsschnittRechenlaufNichtGeladen => ResourceManager.GetString("LaengsschnittRechenlaufNichtGeladen", resourceCulture);

    public static string LangzeitFrageSetSchachtUeberstauvol => ResourceManager.GetString("LangzeitFrageSetSchachtUeberstauvol", resourceCulture);

    public static string LangzeitInfoAllgFehlendeWerte => ResourceManager.GetString("LangzeitInfoAllgFehlendeWerte", resourceCulture);

    public static string LangzeitNachJobliste => ResourceManager.GetString("LangzeitNachJobliste", resourceCulture);

    public static string LangzeitParameter => ResourceManager.GetString("LangzeitParameter", resourceCulture);

    public static string LangzeitParametersatzRegenbeginnCheck => ResourceManager.GetString("LangzeitParametersatzRegenbeginnCheck", resourceCulture);

    public static string LangzeitSimulationszeit => ResourceManager.GetString("LangzeitSimulationszeit", resourceCulture);

    public static string LayerDieserBilddateienBestehenBereits => ResourceManager.GetString("LayerDieserBilddateienBestehenBereits", resourceCulture);

    public static string LeereAuswahlBauwerk => ResourceManager.GetString("LeereAuswahlBauwerk", resourceCulture);

    public static string LfdAusgabeIstAuchDiagrammAusgabePlur => ResourceManager.GetString("LfdAusgabeIstAuchDiagrammAusgabePlur", resourceCulture);

    public static string LfdAusgabeIstAuchDiagrammAusgabeSing => ResourceManager.GetString("LfdAusgabeIstAuchDiagrammAusgabeSing", resourceCulture);

    public static string LimitierteVersion => ResourceManager.GetString("LimitierteVersion", resourceCulture);

    public static string LinkHilfeFAQ => ResourceManager.GetString("LinkHilfeFAQ", resourceCulture);

    public static string LinkHilfeYoutube => ResourceManager.GetString("LinkHilfeYoutube", resourceCulture);

    public static string LinkHilfeHomepage => ResourceManager.GetString("LinkHilfeHomepage", resourceCulture);

    public static string DateiFilterExcel => ResourceManager.GetString("DateiFilterExcel", resourceCulture);

    public static string Loeschen => ResourceManager.GetString("Loeschen", resourceCulture);

    public static string LZ_StatusErgebnisse => ResourceManager.GetString("LZ_StatusErgebnisse", resourceCulture);

    public static string LZBatchesSERDatei => ResourceManager.GetString("LZBatchesSERDatei", resourceCulture);

    public static string LzClipboard_AnzahlSpaltenFalsch => ResourceManager.GetString("LzClipboard_AnzahlSpaltenFalsch", resourceCulture);

    public static string LzClipboard_DateInvalid1 => ResourceManager.GetString("LzClipboard_DateInvalid1", resourceCulture);

    public static string LzClipboard_DateInvalid2 => ResourceManager.GetString("LzClipboard_DateInvalid2", resourceCulture);

    public static string LzClipboard_leereFelder => ResourceManager.GetString("LzClipboard_leereFelder", resourceCulture);

    public static string LzClipboard_leereZeile => ResourceManager.GetString("LzClipboard_leereZeile", resourceCulture);

    public static string LzClipboard_WerteNichtKonvertierbar => ResourceManager.GetString("LzClipboard_WerteNichtKonvertierbar", resourceCulture);

    public static string LZDatenNichtAHAkonform => ResourceManager.GetString("LZDatenNichtAHAkonform", resourceCulture);

    public static string LZDlgCloseWhenSimIsRunning => ResourceManager.GetString("LZDlgCloseWhenSimIsRunning", resourceCulture);

    public static string LzEreignisnummern => ResourceManager.GetString("LzEreignisnummern", resourceCulture);

    public static string LZFrageDefaultHaeufigkeitSetzen => ResourceManager.GetString("LZFrageDefaultHaeufigkeitSetzen", resourceCulture);

    public static string LZFrageLZHBImportFrage => ResourceManager.GetString("LZFrageLZHBImportFrage", resourceCulture);

    public static string LZFrageLZHBImportIst => ResourceManager.GetString("LZFrageLZHBImportIst", resourceCulture);

    public static string LZHaltung_NichtAHAkonform => ResourceManager.GetString("LZHaltung_NichtAHAkonform", resourceCulture);

    public static string LZHaltungen_NichtAHAkonform => ResourceManager.GetString("LZHaltungen_NichtAHAkonform", resourceCulture);

    public static string LzInfoErgebnisdateienGefunden => ResourceManager.GetString("LzInfoErgebnisdateienGefunden", resourceCulture);

    public static string LZInfoHaltungenMissingVal => ResourceManager.GetString("LZInfoHaltungenMissingVal", resourceCulture);

    public static string LZInfoHaltungMissingVal => ResourceManager.GetString("LZInfoHaltungMissingVal", resourceCulture);

    public static string LZInfoSchachtMissingVal_1 => ResourceManager.GetString("LZInfoSchachtMissingVal_1", resourceCulture);

    public static string LZInfoSchachtMissingVal_2 => ResourceManager.GetString("LZInfoSchachtMissingVal_2", resourceCulture);

    public static string LZInfoSchachtMissingVal_Vol => ResourceManager.GetString("LZInfoSchachtMissingVal_Vol", resourceCulture);

    public static string LZInfoSchaechteMissingVal_1 => ResourceManager.GetString("LZInfoSchaechteMissingVal_1", resourceCulture);

    public static string LZInfoSchaechteMissingVal_2 => ResourceManager.GetString("LZInfoSchaechteMissingVal_2", resourceCulture);

    public static string LZInfoSchaechteMissingVal_Vol => ResourceManager.GetString("LZInfoSchaechteMissingVal_Vol", resourceCulture);

    public static string LZInfoSpeicherschachtMissingVal_1 => ResourceManager.GetString("LZInfoSpeicherschachtMissingVal_1", resourceCulture);

    public static string LZInfoSpeicherschachtMissingVal_2 => ResourceManager.GetString("LZInfoSpeicherschachtMissingVal_2", resourceCulture);

    public static string LZInfoSpeicherschachtMissingVal_Vol => ResourceManager.GetString("LZInfoSpeicherschachtMissingVal_Vol", resourceCulture);

    public static string LZInfoSpeicherschaechteMissingVal_1 => ResourceManager.GetString("LZInfoSpeicherschaechteMissingVal_1", resourceCulture);

    public static string LZInfoSpeicherschaechteMissingVal_2 => ResourceManager.GetString("LZInfoSpeicherschaechteMissingVal_2", resourceCulture);

    public static string LZInfoSpeicherschaechteMissingVal_Vol => ResourceManager.GetString("LZInfoSpeicherschaechteMissingVal_Vol", resourceCulture);

    public static string LZInfoVersickerungselementeMissingVal_2 => ResourceManager.GetString("LZInfoVersickerungselementeMissingVal_2", resourceCulture);

    public static string LZInfoVersickerungselementMissingVal_2 => ResourceManager.GetString("LZInfoVersickerungselementMissingVal_2", resourceCulture);

    public static string LZModellregenErz_DatenFehlen => ResourceManager.GetString("LZModellregenErz_DatenFehlen", resourceCulture);

    public static string LzParamBagatellgrenzeGtUeberstauvolumen => ResourceManager.GetString("LzParamBagatellgrenzeGtUeberstauvolumen", resourceCulture);

    public static string LzParamBagatellgrenzeGtUeberstauvolumenGlobal => ResourceManager.GetString("LzParamBagatellgrenzeGtUeberstauvolumenGlobal", resourceCulture);
  }
}
