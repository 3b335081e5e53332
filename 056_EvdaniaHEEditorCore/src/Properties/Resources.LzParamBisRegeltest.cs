namespace Evdania.HE_Editor.Core.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    public partial class Resources {

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parametersatz '{0}' zeigt bei Stoffgangsfeld '{1}' wird als '{2}' verwendet, aber bei Regenreihe ist '{3}' leer.
        /// </summary>
        public static string LzParamRegenreiheNichtGesetzt {
            get {
                return ResourceManager.GetString("LzParamRegenreiheNichtGesetzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LZschacht {0} hat eine Tiefe von {1:F1} (&lt; ca. 0.8 m) und muss evtl. von den steuernden Behörden aufgrund der AHA nachbelegt (Augenfalligkeit) werden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string LZSchacht_nichtAHAkonform {
            get {
                return ResourceManager.GetString("LZSchacht_nichtAHAkonform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die folgende LZschaechte haben eine Tiefe von {0} (&lt; ca. 0.8 m) und müssen evtl. von den steuernden Behörden aufgrund der AHA nachbelegt (Augenfalligkeit) werden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string LZSchaechte_nichtAHAkonform {
            get {
                return ResourceManager.GetString("LZSchaechte_nichtAHAkonform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LZSpeicherschacht {0} hat ein Volumen von {1:F1} (&lt; ca. 5 m³) und muss evtl. von den steuernden Behörden aufgrund der ATV 128, Anlage 3 nachbelegt (Wirkungsgradfalligkeit) werden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string LZSpeicherschacht_nichtAHAkonform {
            get {
                return ResourceManager.GetString("LZSpeicherschacht_nichtAHAkonform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die folgende LZSpeicherschaechte haben ein Volumen von {0} (&lt; ca. 5 m³) und müssen evtl. von den steuernden Behörden aufgrund der ATV 128, Anlage 3 nachbelegt (Wirkungsgradfalligkeit) werden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string LZSpeicherschaechte_nichtAHAkonform {
            get {
                return ResourceManager.GetString("LZSpeicherschaechte_nichtAHAkonform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mapping wird nicht unterstützt, wenn die Spalte mehr als 10 verschiedene Werte hat.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MappingNotSupportedTooManyDistinctValues {
            get {
                return ResourceManager.GetString("MappingNotSupportedTooManyDistinctValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die maximale Wasserspiegelhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxH_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxH_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserspiegelhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxHoehe {
            get {
                return ResourceManager.GetString("MaxHoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die maximale Schachtüberstauhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaximaleHub_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaximaleHub_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximum.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die maximale Geländeüberflutung.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxOW_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxOW_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserspiegelabfluss (maximaler).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxQ_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxQ_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rohrabfluss (maximaler).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxQR_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MaxQR_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende Hauptstoffgang.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MaxSchmelzKo {
            get {
                return ResourceManager.GetString("MaxSchmelzKo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist mehr als 1 Element in der Netzansicht selektiert. Zoomtafelspeicherung ist nur für ein Element möglich.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MehrereElementeInNetzansichtSelektiert {
            get {
                return ResourceManager.GetString("MehrereElementeInNetzansichtSelektiert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuweisung für aktuelle Tabelle.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuw_aktTabelle {
            get {
                return ResourceManager.GetString("Mehrfachzuw_aktTabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuw_Fehler {
            get {
                return ResourceManager.GetString("Mehrfachzuw_Fehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filtern.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuw_Filtern {
            get {
                return ResourceManager.GetString("Mehrfachzuw_Filtern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Änderungen werden nicht sofort aktualisiert. Aktualisierung erfolgt beim nächsten öffnen der Obj-Grids.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuw_Info {
            get {
                return ResourceManager.GetString("Mehrfachzuw_Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert zuweisen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuw_WertZuweisen {
            get {
                return ResourceManager.GetString("Mehrfachzuw_WertZuweisen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehrfachzuweisung.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die der aktuellen Tabelle.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_AktuelleTabelle {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_AktuelleTabelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl: &apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_Anzahl {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_Anzahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefiltert.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_Gefiltert {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_Gefiltert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_Gruppen {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte einen Objekttyp und ein Feld für die Mehrfachzuweisung auswählen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_ObjekttypFeldAuswaehlen {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_ObjekttypFeldAuswaehlen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert setzen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mehrfachzuweisung_WertSetzen {
            get {
                return ResourceManager.GetString("Mehrfachzuweisung_WertSetzen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meldung.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Meldung {
            get {
                return ResourceManager.GetString("Meldung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sollen die Modelldaten in die Datenbank gespeichert werden?.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungDatenbankSpeichern {
            get {
                return ResourceManager.GetString("MeldungDatenbankSpeichern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meldungen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Meldungen {
            get {
                return ResourceManager.GetString("Meldungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler wurden festgestellt&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungenFehler {
            get {
                return ResourceManager.GetString("MeldungenFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung(en) wurde(n) festgestellt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungenWarnung {
            get {
                return ResourceManager.GetString("MeldungenWarnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sowohl die Datenbank aus der die Ergebnisse geladen werden als auch die Datenbank des aktuell offenen Netzwerkes müssen in einem Extranformat vorliegen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungErgebnisdatenbankNichtExtran {
            get {
                return ResourceManager.GetString("MeldungErgebnisdatenbankNichtExtran", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Flächengewichteten Parameter für die Abflusskonzentration A und B unterscheiden sich bei SW und RW.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungFlaecheCalcAbflusskonzentrationParameter {
            get {
                return ResourceManager.GetString("MeldungFlaecheCalcAbflusskonzentrationParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstücksflächen können nicht gelöscht werden. Sie werden nach jedem Rechenlauf sowie nach der Flächenzuweisung allgemein komplett neu erstellt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MeldungFlurstueckFlaecheKannNichtGeloeschtWerden {
            get {
                return ResourceManager.GetString("MeldungFlurstueckFlaecheKannNichtGeloeschtWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extran-Ergebnisse.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueEintragExtranErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragExtranErgebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HYSTEM-Ergebnisse.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueEintragHystemErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragHystemErgebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modelldatenbank.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueEintragModelldatenbank {
            get {
                return ResourceManager.GetString("MenueEintragModelldatenbank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ZEBEW-Ergebnisse.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueEintragZebevErgebnisse {
            get {
                return ResourceManager.GetString("MenueEintragZebevErgebnisse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;Punkt einfügen&gt;.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueProfilPunktEinfuegen {
            get {
                return ResourceManager.GetString("MenueProfilPunktEinfuegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &lt;Punkt löschen&gt;.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MenueProfilPunktLoeschen {
            get {
                return ResourceManager.GetString("MenueProfilPunktLoeschen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachricht.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Import ist beendet..
        /// </summary>
        public static string MessageboxImportBeendet {
            get {
                return ResourceManager.GetString("MessageboxImportBeendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Import ist ein Fehler aufgetreten. Bitte überprüfen Sie, ob die Datei momentan von einem anderen Programm benutzt wird, oder möglicherweise fehlerhaft ist..
        /// </summary>
        public static string MessageboxImportFehler {
            get {
                return ResourceManager.GetString("MessageboxImportFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Import kann einige Zeit in Anspruch nehmen.
        ///Bitte abwarten. Der Import kann zu jederzeit durch den &quot;Abbrechen&quot;-Button beendet werden..
        /// </summary>
        public static string MessageboxImportNachfrage {
            get {
                return ResourceManager.GetString("MessageboxImportNachfrage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import.
        /// </summary>
        public static string MessageboxImportNachfrageCaption {
            get {
                return ResourceManager.GetString("MessageboxImportNachfrageCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Messdaten {
            get {
                return ResourceManager.GetString("Messdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind mehr Messdaten-Zeilen vorhanden als ausgewählt sind. Die Auswahl kann man mittels der Messdaten-Import-Einstellungen treffen. Anzahl übergebener Messdatenzeilen: {0}, Anzahl auszuwählender Messdatenzeilen: {1}.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessDaten_MehrDatenAngelAlsAusgewaehlt {
            get {
                return ResourceManager.GetString("MessDaten_MehrDatenAngelAlsAusgewaehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdatendatei ist ungültig: Laden Sie bitte eine CSV- oder Excel-Datei..
        /// </summary>
        public static string MessdatenCsvUngueltig {
            get {
                return ResourceManager.GetString("MessdatenCsvUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatendatei ungültig.
        /// </summary>
        public static string MessdatenCsvUngueltigTitel {
            get {
                return ResourceManager.GetString("MessdatenCsvUngueltigTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdatendatei ist nicht mehr vorhanden. Laden Sie bitte eine CSV- oder Excel-Datei..
        /// </summary>
        public static string MessdatenDateiNichtMehrVorhanden {
            get {
                return ResourceManager.GetString("MessdatenDateiNichtMehrVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdatendatei wird aktuell verwendet. Schließen Sie bitte zuerst das Programm, das die Datei verwendet..
        /// </summary>
        public static string MessdatenDateiWirdVerwendet {
            get {
                return ResourceManager.GetString("MessdatenDateiWirdVerwendet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es liegt keine Auswahl vor! Bitte wählen Sie eine Kalenderwoche.
        /// </summary>
        public static string MessdatenExcelBlattAuswahlUngueltig {
            get {
                return ResourceManager.GetString("MessdatenExcelBlattAuswahlUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdaten-Excel-Datei ist ungültig: Verwenden Sie bitte MS Excel (&gt;1997), OpenOffice, Works oder ESRI DBase..
        /// </summary>
        public static string MessdatenExcelUngueltig {
            get {
                return ResourceManager.GetString("MessdatenExcelUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde noch keine Messdatenformatbeschreibung erstellt. Zunächst wird eine Messdatenformatbeschreibung benötigt, um Messdaten importieren zu können..
        /// </summary>
        public static string MessdatenFormatbeschreibungFehlt {
            get {
                return ResourceManager.GetString("MessdatenFormatbeschreibungFehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdatenformatbeschreibung ist ungültig: Laden Sie bitte eine CSV- oder Excel-Datei (mit Header)..
        /// </summary>
        public static string MessdatenFormatbeschreibungUngueltig {
            get {
                return ResourceManager.GetString("MessdatenFormatbeschreibungUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenformatbeschreibung ungültig.
        /// </summary>
        public static string MessdatenFormatbeschreibungUngueltigTitel {
            get {
                return ResourceManager.GetString("MessdatenFormatbeschreibungUngueltigTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Messdatenformatname existiert bereits. Bitte wählen Sie einen eindeutigen Namen aus!.
        /// </summary>
        public static string MessdatenFormatNameExistiertBereits {
            get {
                return ResourceManager.GetString("MessdatenFormatNameExistiertBereits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenformatname existiert bereits.
        /// </summary>
        public static string MessdatenFormatNameExistiertBereitsTitel {
            get {
                return ResourceManager.GetString("MessdatenFormatNameExistiertBereitsTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurde noch kein Messdatenformatname eingegeben. Bitte geben Sie einen Namen eindeutigen Namen ein!.
        /// </summary>
        public static string MessdatenFormatNameNichtGewaehlt {
            get {
                return ResourceManager.GetString("MessdatenFormatNameNichtGewaehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenformatname fehlt.
        /// </summary>
        public static string MessdatenFormatNameNichtGewaehltTitel {
            get {
                return ResourceManager.GetString("MessdatenFormatNameNichtGewaehltTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle unterstützten Formate.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessdatenImport_AlleFormate {
            get {
                return ResourceManager.GetString("MessdatenImport_AlleFormate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle unterstützten Excel- und CSV-Dateien.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessdatenImport_ExcelUndCsv {
            get {
                return ResourceManager.GetString("MessdatenImport_ExcelUndCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anzahl der Messdatenzeilen sollte genau eins sein. Die Zeilen stellen eine/mehrere voneinander getrennte(r) Messreihe(n) mit eindeutigen Datum- und Uhrzeitfelder dar. Jede Messreihe beschreibt genau einen Messpunkt. Die Rückgabe Ihrer Datenbank hingegen (Anzahl Zeilen = {0}) stellt keine Messreihe(n) sondern Datenzeilen dar..
        /// </summary>
        public static string MessdatenImportAnzahlMessreihenNichtGleich1 {
            get {
                return ResourceManager.GetString("MessdatenImportAnzahlMessreihenNichtGleich1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Messdatenimport sind unterschiedliche Werte in den Feldern {0} für eine Messreihe angegeben worden. Unterschiedliche Werte sind jedoch nur für unterschiedliche Messreihen zulässig. Da eine Messreihe jedoch einen Messpunkt beschreibt, sind für alle diese Messreihen eindeutige Werte erforderlich. Eine Messreihe wird über das Datum und die Uhrzeit bestimmt..
        /// </summary>
        public static string MessdatenImportAnzahlMessreihenNichtGleich2 {
            get {
                return ResourceManager.GetString("MessdatenImportAnzahlMessreihenNichtGleich2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdaten wurden erfolgreich übernommen..
        /// </summary>
        public static string MessdatenImportErfolgreich {
            get {
                return ResourceManager.GetString("MessdatenImportErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenimport.
        /// </summary>
        public static string MessdatenImportErfolgreichTitel {
            get {
                return ResourceManager.GetString("MessdatenImportErfolgreichTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehlerhafte Importdateien (Datenreihen bereits vorhanden, ungültige Datumswerte, Datenreihen mit weniger Datensätzen als im Modell vorhanden sind etc.):\n{0}.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessdatenImportFehlerhafteDateien {
            get {
                return ResourceManager.GetString("MessdatenImportFehlerhafteDateien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdaten konnten nicht übernommen werden..
        /// </summary>
        public static string MessdatenImportFehlgeschlagen {
            get {
                return ResourceManager.GetString("MessdatenImportFehlgeschlagen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenimport.
        /// </summary>
        public static string MessdatenImportFehlgeschlagenTitel {
            get {
                return ResourceManager.GetString("MessdatenImportFehlgeschlagenTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importresultat.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessdatenImportMeldungResultat {
            get {
                return ResourceManager.GetString("MessdatenImportMeldungResultat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenimport.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MessdatenImportMeldungResultatTitel {
            get {
                return ResourceManager.GetString("MessdatenImportMeldungResultatTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Messdaten wurden teilweise erfolgreich übernommen..
        /// </summary>
        public static string MessdatenImportTeilweiseErfolgreich {
            get {
                return ResourceManager.GetString("MessdatenImportTeilweiseErfolgreich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenimport.
        /// </summary>
        public static string MessdatenImportTeilweiseErfolgreichTitel {
            get {
                return ResourceManager.GetString("MessdatenImportTeilweiseErfolgreichTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist zu wenig Felder zum importieren ausgewählt.
        ///Um einen Aufgliederung der Daten zu ermöglichen, wählen Sie bitte mindestens ein Feld aus.
        ///Betroffen sind alle Felder außer Datum, Uhrzeit und Messwert..
        /// </summary>
        public static string MessdatenImportZuwenigFelderZumImportierenGewaehlt {
            get {
                return ResourceManager.GetString("MessdatenImportZuwenigFelderZumImportierenGewaehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdatenimport.
        /// </summary>
        public static string MessdatenImportZuwenigFelderZumImportierenGewaehltTitel {
            get {
                return ResourceManager.GetString("MessdatenImportZuwenigFelderZumImportierenGewaehltTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im gewählten Ordner wurden keine Daten gefunden..
        /// </summary>
        public static string MessdatenMassenimportKeineDatenGefunden {
            get {
                return ResourceManager.GetString("MessdatenMassenimportKeineDatenGefunden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die ausgewählten Datei ist ungültig: Laden Sie bitte eine CSV-, Excel- oder XML-Datei, die die Einstellungen für einen passenden Datenimport enthält..
        /// </summary>
        public static string MessdatenUngueltigeDateiGewaehlt {
            get {
                return ResourceManager.GetString("MessdatenUngueltigeDateiGewaehlt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zunächst muss eine Messdatenformatbeschreibung erstellt werden..
        /// </summary>
        public static string MessdatenZunaechstFormatbeschreibungErstellen {
            get {
                return ResourceManager.GetString("MessdatenZunaechstFormatbeschreibungErstellen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Messpunkte {
            get {
                return ResourceManager.GetString("Messpunkte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind keine Regenreihen vorhanden. Um dieses Stoffgangsmodell verwenden zu können müssen Sie mindestens ein Jahr eine Regenreihe vorlegen können. Laden Sie mindestens einen Regensatz.
        /// </summary>
        public static string MindestensEinJahrRegen {
            get {
                return ResourceManager.GetString("MindestensEinJahrRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindesthaltungslänge (m).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mindesthaltungslaenge_m {
            get {
                return ResourceManager.GetString("Mindesthaltungslaenge_m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler Wasserstand (m).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MinHoehe {
            get {
                return ResourceManager.GetString("MinHoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimaler Zeitschritt (s).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Minimaler_Zeitschritt_s {
            get {
                return ResourceManager.GetString("Minimaler_Zeitschritt_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Minimum.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmelzpunkt Ganglinie.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MinSchmelzKo {
            get {
                return ResourceManager.GetString("MinSchmelzKo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasser.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mischwasser {
            get {
                return ResourceManager.GetString("Mischwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittlere Containerfüllung.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MitlCN_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("MitlCN_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitte.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mitte {
            get {
                return ResourceManager.GetString("Mitte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittelwert.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Mittelwert {
            get {
                return ResourceManager.GetString("Mittelwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittlere Fließgeschwindigkeit.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MittlFliessgeschw {
            get {
                return ResourceManager.GetString("MittlFliessgeschw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittlere Fließzeit.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MittlFliesszeit {
            get {
                return ResourceManager.GetString("MittlFliesszeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modellierungsflächen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Modellierungsflaechen {
            get {
                return ResourceManager.GetString("Modellierungsflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verschiebe Polylinie von Layer {0} zu Layer {1}.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MovePolyLineFromLayerXtoLayerY {
            get {
                return ResourceManager.GetString("MovePolyLineFromLayerXtoLayerY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht verschieben.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string MoveSchachtTitle {
            get {
                return ResourceManager.GetString("MoveSchachtTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachfolger.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Nachfolger {
            get {
                return ResourceManager.GetString("Nachfolger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Jobliste.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NachJobliste {
            get {
                return ResourceManager.GetString("NachJobliste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name eingeben.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NameEingeben {
            get {
                return ResourceManager.GetString("NameEingeben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name Gerinne.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NameGerinne {
            get {
                return ResourceManager.GetString("NameGerinne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name Sonderprofil.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NameSonderprofil {
            get {
                return ResourceManager.GetString("NameSonderprofil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Neigungsklasse {
            get {
                return ResourceManager.GetString("Neigungsklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nettovolumen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Nettovolumen {
            get {
                return ResourceManager.GetString("Nettovolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein
        ///Netto-Volumen Rigolen [m³].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NettoVolumenRigole {
            get {
                return ResourceManager.GetString("NettoVolumenRigole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Projektionssystem Ihrer NetzImport-Datei(en) konnte nicht korrekt identifiziert werden. Stellen Sie bitte sicher, dass die Netzdaten im Gauß-Krüger oder UTM-Format vorliegen..
        /// </summary>
        public static string NetzImportReprojectionError {
            get {
                return ResourceManager.GetString("NetzImportReprojectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Neubemessung wurde ins Netzwerk übernommen..
        /// </summary>
        public static string NeubemessungUebernommen {
            get {
                return ResourceManager.GetString("NeubemessungUebernommen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erneuerung der Haltungswerte&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NeuberechnungHaltungswerteAusDialogSiedlungstyp {
            get {
                return ResourceManager.GetString("NeuberechnungHaltungswerteAusDialogSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NeuerMessdatenImportDatensatz.
        /// </summary>
        public static string NeuerMessdatenImportDatensatz {
            get {
                return ResourceManager.GetString("NeuerMessdatenImportDatensatz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Den ausgewählten Messdatenimport gibt es bereits und darf nicht neu angelegt werden..
        /// </summary>
        public static string NeuerParamSatzGleicherNameWieNeuer {
            get {
                return ResourceManager.GetString("NeuerParamSatzGleicherNameWieNeuer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Straßen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NeueStrassen {
            get {
                return ResourceManager.GetString("NeueStrassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht vorhanden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NichtVorhanden {
            get {
                return ResourceManager.GetString("NichtVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im gewählten Ordner sind Elemente enthalten, die sich nicht im selektierten Netzwerk befinden. Diese werden nicht berücksichtigt..
        /// </summary>
        public static string NichtVorhandeneElementeWurdenNichtUebernommen {
            get {
                return ResourceManager.GetString("NichtVorhandeneElementeWurdenNichtUebernommen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niederschlagsdauer.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Niederschlagsdauer {
            get {
                return ResourceManager.GetString("Niederschlagsdauer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niederschlagszeitraum.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Niederschlagszeitraum {
            get {
                return ResourceManager.GetString("Niederschlagszeitraum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nodata.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NoData {
            get {
                return ResourceManager.GetString("NoData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabellen.
        /// </summary>
        public static string NodeTables {
            get {
                return ResourceManager.GetString("NodeTables", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansichten.
        /// </summary>
        public static string NodeViews {
            get {
                return ResourceManager.GetString("NodeViews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die ausgewählte Anfangsregenreihe, auf die der Stoffgangsparametersatz zugreifen soll, existieren keine Hystem-Extran-Parameter. Rufen Sie den Stoffgangsparametersatz über die Stoffgangsparametersatzliste auf und geben Sie die fehlenden Einstellungen ein.
        /// </summary>
        public static string NoHysParForRaster {
            get {
                return ResourceManager.GetString("NoHysParForRaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notiz 1.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Notiz1 {
            get {
                return ResourceManager.GetString("Notiz1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notiz 2.
        /// </summary>
        public static string Notiz2 {
            get {
                return ResourceManager.GetString("Notiz2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Notizen {
            get {
                return ResourceManager.GetString("Notizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für diese Kilometrierung gibt es für eine oder mehrere Haltungen und eine oder mehrere Schächte noch keine Bearbeiter-Notizen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NotizenFehlen {
            get {
                return ResourceManager.GetString("NotizenFehlen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die notizen von {0} Objekten wurden aktualisiert..
        /// </summary>
        public static string NotizImportAnzahlAktualisiert {
            get {
                return ResourceManager.GetString("NotizImportAnzahlAktualisiert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Den notizen von {0} Objekten wurden auf dem Netz gefunden. Sie waren aber noch nicht geladen (d.h.: Die Anzahl übergebener Notizen auf dem Netz entspricht nicht der Anzahl noch nicht im Modell geladener Notizen). Daher werden nur Notizen die aktuell geladen sind geändert..
        /// </summary>
        public static string NotizImportAnzahlNeu {
            get {
                return ResourceManager.GetString("NotizImportAnzahlNeu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die No possible to Intersect Raster Layer to get Z coordinates..
        /// </summary>
        public static string NotPossibleGettinKoordinates {
            get {
                return ResourceManager.GetString("NotPossibleGettinKoordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nicht belegt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NotSet {
            get {
                return ResourceManager.GetString("NotSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nr.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Nr {
            get {
                return ResourceManager.GetString("Nr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ist numerisch.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NumerischerWertFeldErforderlich {
            get {
                return ResourceManager.GetString("NumerischerWertFeldErforderlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nummer abk.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string NummerAbk {
            get {
                return ResourceManager.GetString("NummerAbk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist keine Alle-Gruppen Auswahl zulässig..
        /// </summary>
        public static string NurGruppen {
            get {
                return ResourceManager.GetString("NurGruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind nur ganze Zahlen zulässig..
        /// </summary>
        public static string NurIntegerErlaubt {
            get {
                return ResourceManager.GetString("NurIntegerErlaubt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es können nur die Sprachen umgeschaltet werden für die HE-Editor lizenziert wurde..
        /// </summary>
        public static string NurLizensierteSprachen {
            get {
                return ResourceManager.GetString("NurLizensierteSprachen", resourceCulture);
            }
        }
        
        public static string Oberflaeche {
            get {
                return ResourceManager.GetString("Oberflaeche", resourceCulture);
            }
        }
        
        public static string Oberhalb {
            get {
                return ResourceManager.GetString("Oberhalb", resourceCulture);
            }
        }
        
        public static string Objektdialog {
            get {
                return ResourceManager.GetString("Objektdialog", resourceCulture);
            }
        }
        
        public static string OhneAbflussKeineKonzBerechnung {
            get {
                return ResourceManager.GetString("OhneAbflussKeineKonzBerechnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  OK.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  OK  Nach Jobliste.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string OKNachJobliste {
            get {
                return ResourceManager.GetString("OKNachJobliste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modellregen werden neu berechnet&apos; kann nicht gefunden werden.
        /// </summary>
        public static string OtterKoeniger_ModellregenWerdenNeuBerechnet {
            get {
                return ResourceManager.GetString("OtterKoeniger_ModellregenWerdenNeuBerechnet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Otter/König Parameter.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string OtterKoenigerParameter {
            get {
                return ResourceManager.GetString("OtterKoenigerParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überstauhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string OW_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("OW_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pauschalflächen.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Pauschalflaechen {
            get {
                return ResourceManager.GetString("Pauschalflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pauschalflächen erfordern vorhandene Einzelflächen und Regenwasser-Stoffgänge&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PauschalflaecheRequiresEinzelflaechenUndRWB {
            get {
                return ResourceManager.GetString("PauschalflaecheRequiresEinzelflaechenUndRWB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsickerung [l/(s*ha)].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Pervious_abfluss {
            get {
                return ResourceManager.GetString("Pervious_abfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Programmverzeichnis muss eine Datei mit dem Namen &quot;Analyse.dat.template&quot; vorhanden sein..
        /// </summary>
        public static string PfadAnalyseFehlerUndWarn {
            get {
                return ResourceManager.GetString("PfadAnalyseFehlerUndWarn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Im Programmverzeichnis muss ein Ordner &quot;Meldungen&quot; vorhanden sein..
        /// </summary>
        public static string PfadExtrasMeldungen {
            get {
                return ResourceManager.GetString("PfadExtrasMeldungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Netz-Extensions-Pfad ist falsch konfiguriert sein, es existiert das Programmverzeichnis nicht oder der Pfad zur Ergebnisdatenbank ist zu lang (max. 250 Zeichen)..
        /// </summary>
        public static string PfadNichtGefundenOderZuLang {
            get {
                return ResourceManager.GetString("PfadNichtGefundenOderZuLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die fiktiv.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanugnsstatusFiktiv {
            get {
                return ResourceManager.GetString("PlanugnsstatusFiktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Planungsstatus.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Planungsstatus {
            get {
                return ResourceManager.GetString("Planungsstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die außer Betrieb.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanungsstatusAusserBetrieb {
            get {
                return ResourceManager.GetString("PlanungsstatusAusserBetrieb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geplant.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanungsstatusGeplant {
            get {
                return ResourceManager.GetString("PlanungsstatusGeplant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die keine Angabe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanungsstatusKeineAngabe {
            get {
                return ResourceManager.GetString("PlanungsstatusKeineAngabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die beide vorhanden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanungsstatusVerfuellt {
            get {
                return ResourceManager.GetString("PlanungsstatusVerfuellt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die vorhanden.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlanungsstatusVorhanden {
            get {
                return ResourceManager.GetString("PlanungsstatusVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie eine gültige Farbe aus.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PleaseSetColor {
            get {
                return ResourceManager.GetString("PleaseSetColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plottingformel.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PlottingFormel {
            get {
                return ResourceManager.GetString("PlottingFormel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Plowable.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Plowable {
            get {
                return ResourceManager.GetString("Plowable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Polygon.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Polygon {
            get {
                return ResourceManager.GetString("Polygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Polygone.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Polygone {
            get {
                return ResourceManager.GetString("Polygone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Postfix.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Postfix {
            get {
                return ResourceManager.GetString("Postfix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prefix.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Prefix {
            get {
                return ResourceManager.GetString("Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ähnelt einem System.Drawing.Bitmap-Typ.
        /// </summary>
        public static global::System.Drawing.Bitmap Print_16x {
            get {
                object obj = ResourceManager.GetObject("Print_16x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produkt aus Längswerten BodBewegPAH.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProduktAusLaengeBreite {
            get {
                return ResourceManager.GetString("ProduktAusLaengeBreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profilbreite {
            get {
                return ResourceManager.GetString("Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profilbreite_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profilbreite_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Höhe muss größer als Null sein&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilFehlerGleicheHohen {
            get {
                return ResourceManager.GetString("ProfilFehlerGleicheHohen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Normierte Profilhoehen duerfen nicht groesser als Eins sein&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilFehlerNormierteHoehenGroesserEins {
            get {
                return ResourceManager.GetString("ProfilFehlerNormierteHoehenGroesserEins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profilhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profilhoehe_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilListeArtColumn {
            get {
                return ResourceManager.GetString("ProfilListeArtColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilListeBreiteColumn {
            get {
                return ResourceManager.GetString("ProfilListeBreiteColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilListeHoeheColumn {
            get {
                return ResourceManager.GetString("ProfilListeHoeheColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profillisten.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profillisten {
            get {
                return ResourceManager.GetString("Profillisten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mausposition.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilMausPosition {
            get {
                return ResourceManager.GetString("ProfilMausPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilgröße (Breite:Höhe).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilSeitenverhaeltnis {
            get {
                return ResourceManager.GetString("ProfilSeitenverhaeltnis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite in m.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfiltabelleBreite {
            get {
                return ResourceManager.GetString("ProfiltabelleBreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe in m.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilTabelleHoehe {
            get {
                return ResourceManager.GetString("ProfilTabelleHoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profiltyp_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Profiltyp_AbkFuerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp (Nr.).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Profiltyp_Nr {
            get {
                return ResourceManager.GetString("Profiltyp_Nr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ist noch nicht definiert&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilUnbekannt {
            get {
                return ResourceManager.GetString("ProfilUnbekannt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ist nicht gültig&apos; kann nicht gefunden werden.
        /// </summary>
        public static string ProfilWertUngueltig {
            get {
                return ResourceManager.GetString("ProfilWertUngueltig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programmbeschreibung.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Programmbeschreibung {
            get {
                return ResourceManager.GetString("Programmbeschreibung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Projektgebiet ist zu groß. Bitte verkleinern Sie das Projektgebiet, damit die Thiessen-Polygone für alle SW-Tgg. berechnet werden können..
        /// </summary>
        public static string ProjektgebietFuerThiessenZuGross {
            get {
                return ResourceManager.GetString("ProjektgebietFuerThiessenZuGross", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüflizenz.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Prueflizenz {
            get {
                return ResourceManager.GetString("Prueflizenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfsumme.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Pruefsumme {
            get {
                return ResourceManager.GetString("Pruefsumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Last [l/s].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeChartXAchse {
            get {
                return ResourceManager.GetString("PumpeChartXAchse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwelle [m].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeChartXAchseOffline {
            get {
                return ResourceManager.GetString("PumpeChartXAchseOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstandsdifferenz [m].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeChartXAchseWasserstandsdifferenz {
            get {
                return ResourceManager.GetString("PumpeChartXAchseWasserstandsdifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leistung [l/s].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridLeistung {
            get {
                return ResourceManager.GetString("PumpeStufenGridLeistung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offline oben [m].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridOfflineHoch {
            get {
                return ResourceManager.GetString("PumpeStufenGridOfflineHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offline unten [m].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridOfflineRunter {
            get {
                return ResourceManager.GetString("PumpeStufenGridOfflineRunter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstandsdifferenz [m].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridWasserstandDifferenz {
            get {
                return ResourceManager.GetString("PumpeStufenGridWasserstandDifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand oben [mNN].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridWasserstandHoch {
            get {
                return ResourceManager.GetString("PumpeStufenGridWasserstandHoch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand kont. [mNN].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridWasserstandKontinuierlich {
            get {
                return ResourceManager.GetString("PumpeStufenGridWasserstandKontinuierlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand unten [mNN].&apos; kann nicht gefunden werden.
        /// </summary>
        public static string PumpeStufenGridWasserstandRunter {
            get {
                return ResourceManager.GetString("PumpeStufenGridWasserstandRunter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Punkt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Punkt {
            get {
                return ResourceManager.GetString("Punkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Punkte.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Punkte {
            get {
                return ResourceManager.GetString("Punkte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QF.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string QF {
            get {
                return ResourceManager.GetString("QF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QS.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string QS {
            get {
                return ResourceManager.GetString("QS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Rasterbild wurde nicht erzeugt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string RasterbildNichtErzeugt {
            get {
                return ResourceManager.GetString("RasterbildNichtErzeugt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sum Rasterbild (FK).&apos; kann nicht gefunden werden.
        /// </summary>
        public static string RasterbildSumme {
            get {
                return ResourceManager.GetString("RasterbildSumme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauheit KSt.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string RauheitC {
            get {
                return ResourceManager.GetString("RauheitC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lauf.
        /// </summary>
        public static string Rechenlauf {
            get {
                return ResourceManager.GetString("Rechenlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Es wurde kein Rechenlauf mehr geladen. Zum Neuladen Refreshen&apos; kann nicht gefunden werden.
        /// </summary>
        public static string RechenlaufNichtGeladen {
            get {
                return ResourceManager.GetString("RechenlaufNichtGeladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regel.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Regel {
            get {
                return ResourceManager.GetString("Regel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeln.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Regeln {
            get {
                return ResourceManager.GetString("Regeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeltest.&apos; kann nicht gefunden werden.
        /// </summary>
        public static string Regeltest {
            get {
                return ResourceManager.GetString("Regeltest", resourceCulture);
            }
        }
    }
}
