namespace Evdania.HE_Editor.Core.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ResourcesWpf {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourcesWpf() {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.HE_Editor.Core.Properties.ResourcesWpf", typeof(ResourcesWpf).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächendifferenz: ähnelt.
        /// </summary>
        public static string AbweichungFlaechengroesse {
            get {
                return ResourceManager.GetString("AbweichungFlaechengroesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktiver Planungsstatus &apos;{0}&apos; enthält keine Transportelemente ähnelt.
        /// </summary>
        public static string AktiverPlanungsstatusOhneTransportelemente {
            get {
                return ResourceManager.GetString("AktiverPlanungsstatusOhneTransportelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktueller Zeitschritt ähnelt.
        /// </summary>
        public static string AktuellerZeitschritt {
            get {
                return ResourceManager.GetString("AktuellerZeitschritt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string Alle {
            get {
                return ResourceManager.GetString("Alle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string Allgemein {
            get {
                return ResourceManager.GetString("Allgemein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Simulationsgeschwindigkeit ähnelt.
        /// </summary>
        public static string Animationsgeschwindigkeit {
            get {
                return ResourceManager.GetString("Animationsgeschwindigkeit", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risikoklassen-Zuordnungs-/Berechnungsassistent ähnelt.
        /// </summary>
        public static string AssistentRisikoklassenzuordnung {
            get {
                return ResourceManager.GetString("AssistentRisikoklassenzuordnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die folgende(n) Risikoklasse(n) wurde(n) Schäden zugeordnet: ähnelt.
        /// </summary>
        public static string AssistentRisikoklassenZuordnungRisikoklasseSelected {
            get {
                return ResourceManager.GetString("AssistentRisikoklassenZuordnungRisikoklasseSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entlastungsschächte ähnelt.
        /// </summary>
        public static string Auslassschaechte {
            get {
                return ResourceManager.GetString("Auslassschaechte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Au?wirkung: ähnelt.
        /// </summary>
        public static string AuswirkungSchutzkategorie {
            get {
                return ResourceManager.GetString("AuswirkungSchutzkategorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückwärts ähnelt.
        /// </summary>
        public static string BackwardButtonTooltip {
            get {
                return ResourceManager.GetString("BackwardButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiter: ähnelt.
        /// </summary>
        public static string Bearbeiter {
            get {
                return ResourceManager.GetString("Bearbeiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwenden ähnelt.
        /// </summary>
        public static string ButtonAcceptHBS {
            get {
                return ResourceManager.GetString("ButtonAcceptHBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string ButtonClose {
            get {
                return ResourceManager.GetString("ButtonClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string ButtonHilfe {
            get {
                return ResourceManager.GetString("ButtonHilfe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard konvertieren ähnelt.
        /// </summary>
        public static string ButtonKonvertHBS {
            get {
                return ResourceManager.GetString("ButtonKonvertHBS", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OK ähnelt.
        /// </summary>
        public static string ButtonOk {
            get {
                return ResourceManager.GetString("ButtonOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Distanz Flächenschwerpunkt Haltungsmittelpunkt ähnelt.
        /// </summary>
        public static string DistanzFlaechenschwerpunktHaltungsmittelpunkt {
            get {
                return ResourceManager.GetString("DistanzFlaechenschwerpunktHaltungsmittelpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingabedaten ähnelt.
        /// </summary>
        public static string Eingabedaten {
            get {
                return ResourceManager.GetString("Eingabedaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter &apos;{0}&apos; ist an eine Haltung/Regler mit einer Zielbelastung angeschlossen ähnelt.
        /// </summary>
        public static string EinzeleinleiterHaltungOrReglerFehlanschluss {
            get {
                return ResourceManager.GetString("EinzeleinleiterHaltungOrReglerFehlanschluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche &apos;{0}&apos; ist wegen der Option ähnelt.
        /// </summary>
        public static string EinzelflaecheNichtAngeschlossen {
            get {
                return ResourceManager.GetString("EinzelflaecheNichtAngeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche &apos;{0}&apos; ist wegen der Option ähnelt.
        /// </summary>
        public static string EinzelflaecheOhneAbflussparameter {
            get {
                return ResourceManager.GetString("EinzelflaecheOhneAbflussparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche &apos;{0}&apos; ist wegen der Option ähnelt.
        /// </summary>
        public static string EinzelflaecheOhneZuordnungRasterelement {
            get {
                return ResourceManager.GetString("EinzelflaecheOhneZuordnungRasterelement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Endpunkt &apos;{0}&apos; ist an keinem Auslass für Regenentlastung angeschlossen ähnelt.
        /// </summary>
        public static string EndpunktOhneAuslass {
            get {
                return ResourceManager.GetString("EndpunktOhneAuslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine Knoten gefunden, die der Auswahl entsprechen. ähnelt.
        /// </summary>
        public static string EsWurdenKeineKnotenGefundenDieDerAuswahlEntsprechen {
            get {
                return ResourceManager.GetString("EsWurdenKeineKnotenGefundenDieDerAuswahlEntsprechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden {0} Knoten zugeordnet. ähnelt.
        /// </summary>
        public static string EsWurdenXKnotenZugeordnet {
            get {
                return ResourceManager.GetString("EsWurdenXKnotenZugeordnet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Europa ähnelt.
        /// </summary>
        public static string Europa {
            get {
                return ResourceManager.GetString("Europa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine der Einzelflächen bzw. alle Einzelflächen eines(r) AG(s) ist an keine Haltungsfläche angeschlossen ähnelt.
        /// </summary>
        public static string FehlanschlussEinzelflaechenAG {
            get {
                return ResourceManager.GetString("FehlanschlussEinzelflaechenAG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine Haltung/Regler &apos;{0}&apos; ohne Direkteinleitung ist an keine Haltungsfläche angeschlossen ähnelt.
        /// </summary>
        public static string FehlanschlussHaltungOrReglerSiedlungstyp {
            get {
                return ResourceManager.GetString("FehlanschlussHaltungOrReglerSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein bzw. mehrere Transportkanäle sind nicht angeschlossen. ähnelt.
        /// </summary>
        public static string FehlanschlussTransportkanal {
            get {
                return ResourceManager.GetString("FehlanschlussTransportkanal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltung &apos;{0}&apos; fehlt die Zuordnung einer Einzugsfläche ähnelt.
        /// </summary>
        public static string FehlendeHaltungEinzugsflaeche {
            get {
                return ResourceManager.GetString("FehlendeHaltungEinzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelfläche &apos;{0}&apos; hat keinen Regenschreiber und kann deshalb nicht berechnet werden. ähnelt.
        /// </summary>
        public static string FehlenderRegenschreiberEinzelflaeche {
            get {
                return ResourceManager.GetString("FehlenderRegenschreiberEinzelflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche &apos;{0}&apos; kann nicht berechnet werden, da sie keiner Flächennutzungsart zugeordnet ist. ähnelt.
        /// </summary>
        public static string FehlenderTypEinzugsflaeche {
            get {
                return ResourceManager.GetString("FehlenderTypEinzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formular immer im Vordergrund anzeigen ähnelt.
        /// </summary>
        public static string FensterImVordergrundHaltenToolTip {
            get {
                return ResourceManager.GetString("FensterImVordergrundHaltenToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächendifferenz bei Flurstück ähnelt.
        /// </summary>
        public static string FlaechendifferenzBeiFlurstueck {
            get {
                return ResourceManager.GetString("FlaechendifferenzBeiFlurstueck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstücke befestigter Grad ähnelt.
        /// </summary>
        public static string FlurstueckeBefGrad {
            get {
                return ResourceManager.GetString("FlurstueckeBefGrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstücke —› Einzelflächen ähnelt.
        /// </summary>
        public static string FlurstueckeEinzelflaechen {
            get {
                return ResourceManager.GetString("FlurstueckeEinzelflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorwärts ähnelt.
        /// </summary>
        public static string ForwardButtonTooltip {
            get {
                return ResourceManager.GetString("ForwardButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnungsassistent für Risikoklassen starten? ähnelt.
        /// </summary>
        public static string FrageRisikoklassenAssistentStarten {
            get {
                return ResourceManager.GetString("FrageRisikoklassenAssistentStarten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gebäudeflächen ähnelt.
        /// </summary>
        public static string Gebaeudeflaechen {
            get {
                return ResourceManager.GetString("Gebaeudeflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefälle &gt; 35% ähnelt.
        /// </summary>
        public static string GefaelleGreaterThan {
            get {
                return ResourceManager.GetString("GefaelleGreaterThan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewässerflächen ähnelt.
        /// </summary>
        public static string Gewaesserflaechen {
            get {
                return ResourceManager.GetString("Gewaesserflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grünflächen ähnelt.
        /// </summary>
        public static string Gruenflaechen {
            get {
                return ResourceManager.GetString("Gruenflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe ähnelt.
        /// </summary>
        public static string Gruppe {
            get {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string Gruppe0NameFehltOderIstZuLang {
            get {
                return ResourceManager.GetString("Gruppe0NameFehltOderIstZuLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler! Die Gruppe &apos;0&apos; existiert bereits. ähnelt.
        /// </summary>
        public static string Gruppe0SchonVorhanden {
            get {
                return ResourceManager.GetString("Gruppe0SchonVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe anlegen? ähnelt.
        /// </summary>
        public static string GruppeErzeugen {
            get {
                return ResourceManager.GetString("GruppeErzeugen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen ähnelt.
        /// </summary>
        public static string Gruppen {
            get {
                return ResourceManager.GetString("Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppenauswahl ähnelt.
        /// </summary>
        public static string Gruppenauswahl {
            get {
                return ResourceManager.GetString("Gruppenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltung/Regler &apos;{0}&apos; ist an keinen Einzeleinleiter angeschlossen ähnelt.
        /// </summary>
        public static string HaltungOrReglerEinzeleinleiterFehlanschluss {
            get {
                return ResourceManager.GetString("HaltungOrReglerEinzeleinleiterFehlanschluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Haltungs- und Regler-Koordinaten in der X/Y Ebene ändern? ähnelt.
        /// </summary>
        public static string HbsTransformationOptNurAendern {
            get {
                return ResourceManager.GetString("HbsTransformationOptNurAendern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string HbsTransformationOptNurAendernUndTransformieren {
            get {
                return ResourceManager.GetString("HbsTransformationOptNurAendernUndTransformieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        public static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanalart der Haltung &apos;{0}&apos; [{1}] weicht von den Kanalarten der angeschlossenen Schächte ab ähnelt.
        /// </summary>
        public static string KanalArtHaltungSchachtUngleich {
            get {
                return ResourceManager.GetString("KanalArtHaltungSchachtUngleich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Simulation ähnelt.
        /// </summary>
        public static string KeineSimulation {
            get {
                return ResourceManager.GetString("KeineSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knotentypen ähnelt.
        /// </summary>
        public static string Knotentypenauswahl {
            get {
                return ResourceManager.GetString("Knotentypenauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kommentar ähnelt.
        /// </summary>
        public static string Kommentar {
            get {
                return ResourceManager.GetString("Kommentar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MW ähnelt.
        /// </summary>
        public static string Kuerzel_Mischwasser {
            get {
                return ResourceManager.GetString("Kuerzel_Mischwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RW ähnelt.
        /// </summary>
        public static string Kuerzel_Regenwasser {
            get {
                return ResourceManager.GetString("Kuerzel_Regenwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SW ähnelt.
        /// </summary>
        public static string Kuerzel_Schmutzwassser {
            get {
                return ResourceManager.GetString("Kuerzel_Schmutzwassser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aktuelles Bezugssystem ähnelt.
        /// </summary>
        public static string LabelAktHBS {
            get {
                return ResourceManager.GetString("LabelAktHBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die neues Bezugssystem (Transformation) ähnelt.
        /// </summary>
        public static string LabelNeuHBS {
            get {
                return ResourceManager.GetString("LabelNeuHBS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Legende zeigen ähnelt.
        /// </summary>
        public static string LegendeZeigenToolTip {
            get {
                return ResourceManager.GetString("LegendeZeigenToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die [Max. 30 Zeichen] ähnelt.
        /// </summary>
        public static string Max30Zeichen {
            get {
                return ResourceManager.GetString("Max30Zeichen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es sind mehr als eine Haltungsfläche pro Haltung auf einem Haltungsflächenlayer ähnelt.
        /// </summary>
        public static string MehrAlsEineHaltungsflaecheProHaltungLayer {
            get {
                return ResourceManager.GetString("MehrAlsEineHaltungsflaecheProHaltungLayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string MW {
            get {
                return ResourceManager.GetString("MW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name der neuen Gruppe: ähnelt.
        /// </summary>
        public static string NameDerNeuenGruppe {
            get {
                return ResourceManager.GetString("NameDerNeuenGruppe", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der eingegebene Name darf nur aus Buchstaben, Zahlen und keinem bzw. max. einem Leerzeichen bestehen. ähnelt.
        /// </summary>
        public static string NameGreaterThenZeichen {
            get {
                return ResourceManager.GetString("NameGreaterThenZeichen", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string NegativesAnfangsgefaelle {
            get {
                return ResourceManager.GetString("NegativesAnfangsgefaelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Netzverfolgung zum/vom ähnelt.
        /// </summary>
        public static string NetzverfolgungAbkrz {
            get {
                return ResourceManager.GetString("NetzverfolgungAbkrz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die folgende(n) Einzeleinleiter bzw. AGs der Einzelflächen sind nicht angeschlossen bzw. enthalten keine Abflussbildung und dürfen nicht zugeordnet werden ähnelt.
        /// </summary>
        public static string NichtAngeschlOhneAbflussbildung {
            get {
                return ResourceManager.GetString("NichtAngeschlOhneAbflussbildung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten mit 0/0/0 Y-Wert ignorieren ähnelt.
        /// </summary>
        public static string NullKoordiantenIgnorieren {
            get {
                return ResourceManager.GetString("NullKoordiantenIgnorieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur bei gesetztem Koordinatensystem transformierbar. ähnelt.
        /// </summary>
        public static string NurBeiGesetztemKoordinatensystemTransformierbar {
            get {
                return ResourceManager.GetString("NurBeiGesetztemKoordinatensystemTransformierbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur DHHN92 und DHHN2016 konvertierbar. ähnelt.
        /// </summary>
        public static string NurDHHN92undDHHN2016konvertierbar {
            get {
                return ResourceManager.GetString("NurDHHN92undDHHN2016konvertierbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nur unzugeordnete Flächen ähnelt.
        /// </summary>
        public static string NurUnzugeordnete {
            get {
                return ResourceManager.GetString("NurUnzugeordnete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        public static string Ort {
            get {
                return ResourceManager.GetString("Ort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parallele Transportelement &apos;{0}&apos; ähnelt.
        /// </summary>
        public static string ParallelesTransportelement {
            get {
                return ResourceManager.GetString("ParallelesTransportelement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pause ähnelt.
        /// </summary>
        public static string PauseButtonTooltip {
            get {
                return ResourceManager.GetString("PauseButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die persönlich ähnelt.
        /// </summary>
        public static string Persoenlich {
            get {
                return ResourceManager.GetString("Persoenlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string PlayButtonTooltip {
            get {
                return ResourceManager.GetString("PlayButtonTooltip", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektbezeichnung ähnelt.
        /// </summary>
        public static string Projektbezeichnung {
            get {
                return ResourceManager.GetString("Projektbezeichnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfung und Warnungen ähnelt.
        /// </summary>
        public static string PruefungenUndWarnungen {
            get {
                return ResourceManager.GetString("PruefungenUndWarnungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reset ähnelt.
        /// </summary>
        public static string ResetAnsichtToolTip {
            get {
                return ResourceManager.GetString("ResetAnsichtToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risikoklasse ähnelt.
        /// </summary>
        public static string Risikoklasse {
            get {
                return ResourceManager.GetString("Risikoklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RW ähnelt.
        /// </summary>
        public static string RW {
            get {
                return ResourceManager.GetString("RW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtschnitt ähnelt.
        /// </summary>
        public static string Schachtschnitt {
            get {
                return ResourceManager.GetString("Schachtschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte ähnelt.
        /// </summary>
        public static string Schaechte {
            get {
                return ResourceManager.GetString("Schaechte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zum Zeitschritt 0... ähnelt.
        /// </summary>
        public static string SkipToBeginButtonTooltip {
            get {
                return ResourceManager.GetString("SkipToBeginButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zum nächsten Regen springen ähnelt.
        /// </summary>
        public static string SkipToFirstRainButtonTooltip {
            get {
                return ResourceManager.GetString("SkipToFirstRainButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonderbauwerk ähnelt.
        /// </summary>
        public static string Sonderbauwerk {
            get {
                return ResourceManager.GetString("Sonderbauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherschächte ähnelt.
        /// </summary>
        public static string Speicherschaechte {
            get {
                return ResourceManager.GetString("Speicherschaechte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stop ähnelt.
        /// </summary>
        public static string StopButtonTooltip {
            get {
                return ResourceManager.GetString("StopButtonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenflächen ähnelt.
        /// </summary>
        public static string Strassenflaechen {
            get {
                return ResourceManager.GetString("Strassenflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SW ähnelt.
        /// </summary>
        public static string SW {
            get {
                return ResourceManager.GetString("SW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tiefliegende Schachtsohle ähnelt.
        /// </summary>
        public static string TiefliegendeSchachtsohle {
            get {
                return ResourceManager.GetString("TiefliegendeSchachtsohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transporthaltungen ignorieren ähnelt.
        /// </summary>
        public static string TransporthaltungenIgnorieren {
            get {
                return ResourceManager.GetString("TransporthaltungenIgnorieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Fläche &lt; Gesamtfläche ähnelt.
        /// </summary>
        public static string TWEinzugsgebietLowThanGesamtfläche {
            get {
                return ResourceManager.GetString("TWEinzugsgebietLowThanGesamtfläche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenn Einzelflächen mit unterschiedlichen Regenschreibern einer Haltung zugeordnet sind,
        ///wird der Regenschreiber der Einzelfläche angezeigt mit der größten Fläche. ähnelt.
        /// </summary>
        public static string UnterschiedlicheRegenschreiberHaltung {
            get {
                return ResourceManager.GetString("UnterschiedlicheRegenschreiberHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungsschächte ähnelt.
        /// </summary>
        public static string Versickerungsschaechte {
            get {
                return ResourceManager.GetString("Versickerungsschaechte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string WndEinstellungenTitel {
            get {
                return ResourceManager.GetString("WndEinstellungenTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzelflächen ähnelt.
        /// </summary>
        public static string WndFlaechenAutomZuordnenTitelEinzelflaechen {
            get {
                return ResourceManager.GetString("WndFlaechenAutomZuordnenTitelEinzelflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge.
        /// </summary>
        public static string WndFlaechenAutomZuordnenTitelEinzelflaechenFogPro {
            get {
                return ResourceManager.GetString("WndFlaechenAutomZuordnenTitelEinzelflaechenFogPro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstücke ähnelt.
        /// </summary>
        public static string WndFlaechenAutomZuordnenTitelFlurstuecke {
            get {
                return ResourceManager.GetString("WndFlaechenAutomZuordnenTitelFlurstuecke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhensystemtransformation ausführen ähnelt.
        /// </summary>
        public static string WndHoehenTransformationAusfuehrenTitel {
            get {
                return ResourceManager.GetString("WndHoehenTransformationAusfuehrenTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Während der Transformation bleibt das Referenzsystem gültig. ähnelt.
        /// </summary>
        public static string WndHoehenTransformationHinweis {
            get {
                return ResourceManager.GetString("WndHoehenTransformationHinweis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhensystem transformieren ähnelt.
        /// </summary>
        public static string WndHoehenTransformationTitel {
            get {
                return ResourceManager.GetString("WndHoehenTransformationTitel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenraster-Animation ähnelt.
        /// </summary>
        public static string WndRainRasterAnimationTitle {
            get {
                return ResourceManager.GetString("WndRainRasterAnimationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht-Schnitt: Maus gedrückt halten ähnelt.
        /// </summary>
        public static string WndSchachtSchnitt_linkeMaustaste {
            get {
                return ResourceManager.GetString("WndSchachtSchnitt_linkeMaustaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht-Schnitt: Rohrdurchmesser mit Mausrad ändern ähnelt.
        /// </summary>
        public static string WndSchachtSchnitt_Mausrad {
            get {
                return ResourceManager.GetString("WndSchachtSchnitt_Mausrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht-Schnitt: Rohrverbindung anzeigen ähnelt.
        /// </summary>
        public static string WndSchachtSchnitt_rechteMaustaste {
            get {
                return ResourceManager.GetString("WndSchachtSchnitt_rechteMaustaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitbezugssystem ähnelt.
        /// </summary>
        public static string Zeitbezugssystem {
            get {
                return ResourceManager.GetString("Zeitbezugssystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulässige Flutungshäufigkeit ähnelt.
        /// </summary>
        public static string ZulUeberflutungshaeufigkeit {
            get {
                return ResourceManager.GetString("ZulUeberflutungshaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulässige Überstauhäufigkeit ähnelt.
        /// </summary>
        public static string ZulUeberstauhaeufigkeit {
            get {
                return ResourceManager.GetString("ZulUeberstauhaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auswählen ähnelt.
        /// </summary>
        public static string Zuordnen {
            get {
                return ResourceManager.GetString("Zuordnen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risikoklassen Zuordnung ähnelt.
        /// </summary>
        public static string ZuordnungRisikoklasse {
            get {
                return ResourceManager.GetString("ZuordnungRisikoklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnungsmethode: ähnelt.
        /// </summary>
        public static string Zuordnungsmethode {
            get {
                return ResourceManager.GetString("Zuordnungsmethode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuordnung zu Haltungstypen ähnelt.
        /// </summary>
        public static string ZuordnungZuHaltungstypen {
            get {
                return ResourceManager.GetString("ZuordnungZuHaltungstypen", resourceCulture);
            }
        }
    }
}
