namespace Evdania.Gis.UI.Properties;



/// <summary>
///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
/// </summary>
// Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
// -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
// Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
// mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
public class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    /// <summary>
    ///   Gibt die vom System zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager => resourceMan ??= new global::System.Resources.ResourceManager("Evdania.Gis.UI.Properties.Resources", typeof(Resources).Assembly);


    /// <summary>
    ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
    ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auslassschacht ähnelt.
    /// </summary>
    public static string Auslassschacht => ResourceManager.GetString("Auslassschacht", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Aussengebiet ähnelt.
    /// </summary>
    public static string Aussengebiet => ResourceManager.GetString("Aussengebiet", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap AussengebietImage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("AussengebietImage", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Basemaps ähnelt.
    /// </summary>
    public static string Basemaps => ResourceManager.GetString("Basemaps", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerk ähnelt.
    /// </summary>
    public static string Bauwerk => ResourceManager.GetString("Bauwerk", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerke ähnelt.
    /// </summary>
    public static string Bauwerke => ResourceManager.GetString("Bauwerke", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Befestigt ähnelt.
    /// </summary>
    public static string Befestigt => ResourceManager.GetString("Befestigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftung ähnelt.
    /// </summary>
    public static string Beschriftung => ResourceManager.GetString("Beschriftung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftung anzeigen ähnelt.
    /// </summary>
    public static string BeschriftungAnzeigen => ResourceManager.GetString("BeschriftungAnzeigen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftung nicht anzeigen ähnelt.
    /// </summary>
    public static string BeschriftungNichtAnzeigen => ResourceManager.GetString("BeschriftungNichtAnzeigen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_D => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_D", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_G => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_G", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_H => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_H", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_P => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_P", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_Q => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_Q", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_S => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_S", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Buchstabe_W => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Buchstabe_W", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Eintrag Erfolgreich gelöscht ähnelt.
    /// </summary>
    public static string ConsentDeleteSucces => ResourceManager.GetString("ConsentDeleteSucces", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Datenübernahme ähnelt.
    /// </summary>
    public static string Datenuebernahme => ResourceManager.GetString("Datenuebernahme", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Drossel ähnelt.
    /// </summary>
    public static string Drossel => ResourceManager.GetString("Drossel", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Druckdicht ähnelt.
    /// </summary>
    public static string Druckdicht => ResourceManager.GetString("Druckdicht", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Drucken ähnelt.
    /// </summary>
    public static string Drucken => ResourceManager.GetString("Drucken", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Dynamische Sichtbarkeit ähnelt.
    /// </summary>
    public static string DynamicVisibility => ResourceManager.GetString("DynamicVisibility", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Einfärbung ähnelt.
    /// </summary>
    public static string Einfaerbung => ResourceManager.GetString("Einfaerbung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Einleitbegrenzung ähnelt.
    /// </summary>
    public static string Einleitbegrenzung => ResourceManager.GetString("Einleitbegrenzung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter ähnelt.
    /// </summary>
    public static string Einzeleinleiter => ResourceManager.GetString("Einzeleinleiter", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche ähnelt.
    /// </summary>
    public static string Einzelflaeche => ResourceManager.GetString("Einzelflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsfläche ähnelt.
    /// </summary>
    public static string Einzugsflaeche => ResourceManager.GetString("Einzugsflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Erledigt ähnelt.
    /// </summary>
    public static string Erledigt => ResourceManager.GetString("Erledigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Fehler beim Laden des Layers ähnelt.
    /// </summary>
    public static string ErrorLoadLayer => ResourceManager.GetString("ErrorLoadLayer", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Excel-Anbindung ähnelt.
    /// </summary>
    public static string ExcelAnbindung => ResourceManager.GetString("ExcelAnbindung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die .dbf ähnelt.
    /// </summary>
    public static string FeatureTable => ResourceManager.GetString("FeatureTable", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string Flächen => ResourceManager.GetString("Flächen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string Flurstueck => ResourceManager.GetString("Flurstueck", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string FlurstueckBefestigungsgrad => ResourceManager.GetString("FlurstueckBefestigungsgrad", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string FlurstueckEinzelflaechen => ResourceManager.GetString("FlurstueckEinzelflaechen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string Frage => ResourceManager.GetString("Frage", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge.
    /// </summary>
    public static string FrageExcelAnbindungVorhandeneSpalte => ResourceManager.GetString("FrageExcelAnbindungVorhandeneSpalte", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Gewerbe => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Gewerbe", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Gewerblich ähnelt.
    /// </summary>
    public static string Gewerblich => ResourceManager.GetString("Gewerblich", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die GS Auslass ähnelt.
    /// </summary>
    public static string GSAuslass => ResourceManager.GetString("GSAuslass", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Häuslich ähnelt.
    /// </summary>
    public static string Haeuslich => ResourceManager.GetString("Haeuslich", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Haltung ähnelt.
    /// </summary>
    public static string Haltung => ResourceManager.GetString("Haltung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Haltungsfläche ähnelt.
    /// </summary>
    public static string Haltungsflaeche => ResourceManager.GetString("Haltungsflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Haus => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Haus", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Hilfe zu den möglichen Attributstypen und Einheiten ähnelt.
    /// </summary>
    public static string HilfeZuAufzaehlungstypen => ResourceManager.GetString("HilfeZuAufzaehlungstypen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Hintergrund ähnelt.
    /// </summary>
    public static string Hintergrund => ResourceManager.GetString("Hintergrund", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die h-Regler ähnelt.
    /// </summary>
    public static string HRegler => ResourceManager.GetString("HRegler", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Industrie => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Industrie", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Industriell ähnelt.
    /// </summary>
    public static string Industriell => ResourceManager.GetString("Industriell", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Information ähnelt.
    /// </summary>
    public static string Information => ResourceManager.GetString("Information", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Kein KBS wurde für diese Haltung 0fesgelegt. Sie müssen erst ein KBS festlegen, bevor Sie die Teil-Haltung abtrennen können. ähnelt.
    /// </summary>
    public static string KBSStatusNull => ResourceManager.GetString("KBSStatusNull", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Für diese Haltung is ein KBS festlegt. ähnelt.
    /// </summary>
    public static string KBSStatusSet => ResourceManager.GetString("KBSStatusSet", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Es liegt keine Simulation vor ähnelt.
    /// </summary>
    public static string KeineSimulation => ResourceManager.GetString("KeineSimulation", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die .map ähnelt.
    /// </summary>
    public static string MapLayer => ResourceManager.GetString("MapLayer", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Maßnahme ähnelt.
    /// </summary>
    public static string Massnahme => ResourceManager.GetString("Massnahme", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ähnelt.
    /// </summary>
    public static string MenuAuswahl => ResourceManager.GetString("MenuAuswahl", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftung ähnelt.
    /// </summary>
    public static string MenuBeschriftung => ResourceManager.GetString("MenuBeschriftung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Daten ähnelt.
    /// </summary>
    public static string MenuDaten => ResourceManager.GetString("MenuDaten", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Abwahl ähnelt.
    /// </summary>
    public static string MenuDeselectfeatures => ResourceManager.GetString("MenuDeselectfeatures", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Eigenschaften ähnelt.
    /// </summary>
    public static string MenuEigenschaften => ResourceManager.GetString("MenuEigenschaften", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Daten exportieren... ähnelt.
    /// </summary>
    public static string MenuExportData => ResourceManager.GetString("MenuExportData", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Alle auswählen ähnelt.
    /// </summary>
    public static string MenuSelectAll => ResourceManager.GetString("MenuSelectAll", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Nach Attribut ähnelt.
    /// </summary>
    public static string MenuSelectAttribute => ResourceManager.GetString("MenuSelectAttribute", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Neuer aus Auswahl... ähnelt.
    /// </summary>
    public static string MenuSelectCreateLayer => ResourceManager.GetString("MenuSelectCreateLayer", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auswahl ähnelt.
    /// </summary>
    public static string MenuSelectFeatures => ResourceManager.GetString("MenuSelectFeatures", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Abwählen ähnelt.
    /// </summary>
    public static string MenuSelectNone => ResourceManager.GetString("MenuSelectNone", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auf Auswahl zoomen ähnelt.
    /// </summary>
    public static string MenuSelectZoom => ResourceManager.GetString("MenuSelectZoom", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Message => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Message", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Mischwasser ähnelt.
    /// </summary>
    public static string Mischwasser => ResourceManager.GetString("Mischwasser", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Modellierungsfläche ähnelt.
    /// </summary>
    public static string Modellierungsflaeche => ResourceManager.GetString("Modellierungsflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Mulde ähnelt.
    /// </summary>
    public static string Mulde => ResourceManager.GetString("Mulde", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Mulden-Rigolen-System ähnelt.
    /// </summary>
    public static string MuldenRigolenSystem => ResourceManager.GetString("MuldenRigolenSystem", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Unerledigt ähnelt.
    /// </summary>
    public static string NichtErledigt => ResourceManager.GetString("NichtErledigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Nicht gesetzt ähnelt.
    /// </summary>
    public static string NichtGesetzt => ResourceManager.GetString("NichtGesetzt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Nicht simuliert ähnelt.
    /// </summary>
    public static string NichtSimuliert => ResourceManager.GetString("NichtSimuliert", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Keine Spalten verfügbar ähnelt.
    /// </summary>
    public static string NoColumns => ResourceManager.GetString("NoColumns", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Keine Blätter verfügbar ähnelt.
    /// </summary>
    public static string NoSheets => ResourceManager.GetString("NoSheets", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Notiz ähnelt.
    /// </summary>
    public static string Notiz => ResourceManager.GetString("Notiz", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Notiz_erledigt => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Notiz_erledigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Notiz_unerledigt => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Notiz_unerledigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap NotizIconFrage => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NotizIconFrage", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap NotizIconInformation => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NotizIconInformation", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap NotizIconMassnahme => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NotizIconMassnahme", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap NotizIconRecherche => (global::System.Drawing.Bitmap)ResourceManager.GetObject("NotizIconRecherche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der manuell zugestimmten WMS-/WFS-Server ähnelt.
    /// </summary>
    public static string NumWMSWFSConsented => ResourceManager.GetString("NumWMSWFSConsented", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Offen ähnelt.
    /// </summary>
    public static string Offen => ResourceManager.GetString("Offen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die ohne Abflußparameter ähnelt.
    /// </summary>
    public static string OhneAbflussparameter => ResourceManager.GetString("OhneAbflussparameter", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Pauschalfläche ähnelt.
    /// </summary>
    public static string Pauschalflaeche => ResourceManager.GetString("Pauschalflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Positionieren und skalieren ähnelt.
    /// </summary>
    public static string PositionierenSkalieren => ResourceManager.GetString("PositionierenSkalieren", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Pumpe ähnelt.
    /// </summary>
    public static string Pumpe => ResourceManager.GetString("Pumpe", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die q-Regler ähnelt.
    /// </summary>
    public static string QRegler => ResourceManager.GetString("QRegler", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Recherche ähnelt.
    /// </summary>
    public static string Recherche => ResourceManager.GetString("Recherche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Ressource vom Typ System.Drawing.Bitmap.
    /// </summary>
    public static global::System.Drawing.Bitmap Regen => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Regen", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiber ähnelt.
    /// </summary>
    public static string Regenschreiber => ResourceManager.GetString("Regenschreiber", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasser ähnelt.
    /// </summary>
    public static string Regenwasser => ResourceManager.GetString("Regenwasser", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung ähnelt.
    /// </summary>
    public static string Regenwasserbehandlung => ResourceManager.GetString("Regenwasserbehandlung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung ähnelt.
    /// </summary>
    public static string Regenwassernutzung => ResourceManager.GetString("Regenwassernutzung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Layer entfernen ähnelt.
    /// </summary>
    public static string RemoveLayer => ResourceManager.GetString("RemoveLayer", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Layerreihenfolge zurücksetzen ähnelt.
    /// </summary>
    public static string ResetLayerOrder => ResourceManager.GetString("ResetLayerOrder", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Retentionsdach ähnelt.
    /// </summary>
    public static string Retentionsdach => ResourceManager.GetString("Retentionsdach", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Rigole ähnelt.
    /// </summary>
    public static string Rigole => ResourceManager.GetString("Rigole", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Die ausgewählten Elemente sind kein Anfang oder Ende (keine Rohrbau-Teilung) ähnelt.
    /// </summary>
    public static string RWBOhneHaltung => ResourceManager.GetString("RWBOhneHaltung", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Schacht ähnelt.
    /// </summary>
    public static string Schacht => ResourceManager.GetString("Schacht", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Schachtelemente ähnelt.
    /// </summary>
    public static string Schachtelemente => ResourceManager.GetString("Schachtelemente", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Schieber ähnelt.
    /// </summary>
    public static string Schieber => ResourceManager.GetString("Schieber", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasser ähnelt.
    /// </summary>
    public static string Schmutzwasser => ResourceManager.GetString("Schmutzwasser", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die .shp ähnelt.
    /// </summary>
    public static string Shape => ResourceManager.GetString("Shape", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Sonstige Elemente ähnelt.
    /// </summary>
    public static string SonstigeElemente => ResourceManager.GetString("SonstigeElemente", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Speicherschacht ähnelt.
    /// </summary>
    public static string Speicherschacht => ResourceManager.GetString("Speicherschacht", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Straßenablauf ähnelt.
    /// </summary>
    public static string Strassenablauf => ResourceManager.GetString("Strassenablauf", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Transportelemente ähnelt.
    /// </summary>
    public static string Transportelemente => ResourceManager.GetString("Transportelemente", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Trinkwasser-Einzugsfläche ähnelt.
    /// </summary>
    public static string TWEinzugsflaeche => ResourceManager.GetString("TWEinzugsflaeche", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Unbefestigt ähnelt.
    /// </summary>
    public static string Unbefestigt => ResourceManager.GetString("Unbefestigt", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungsbecken ähnelt.
    /// </summary>
    public static string Versickerungsbecken => ResourceManager.GetString("Versickerungsbecken", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungselement ähnelt.
    /// </summary>
    public static string Versickerungselement => ResourceManager.GetString("Versickerungselement", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Wehr ähnelt.
    /// </summary>
    public static string Wehr => ResourceManager.GetString("Wehr", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auf Rahmen zoomen ähnelt.
    /// </summary>
    public static string ZoomToFrame => ResourceManager.GetString("ZoomToFrame", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auf Gruppe zoomen ähnelt.
    /// </summary>
    public static string ZoomToGroup => ResourceManager.GetString("ZoomToGroup", resourceCulture);

    /// <summary>
    ///   Sucht eine lokalisierte Zeichenfolge, die Auf Layer zoomen ähnelt.
    /// </summary>
    public static string ZoomToLayer => ResourceManager.GetString("ZoomToLayer", resourceCulture);
    public static string Shapedateien => ResourceManager.GetString("Shapedateien", resourceCulture);
}
