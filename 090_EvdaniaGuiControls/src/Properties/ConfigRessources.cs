namespace Evdania.Gui.Controls.Properties {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie anschließend ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConfigRessources {

        /// <summary>
        /// Stays null until the ResourceManager getter first runs. After that, the same instance is
        /// reused for the life of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null means each lookup uses the calling thread's CurrentUICulture. A non-null value
        /// overrides that for every property of this class on every thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Every lookup here is static, so an instance gives access to nothing.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigRessources() {
        }

        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // No lock guards this check. Two threads arriving together may each build a
                // manager, and the last one assigned is kept. Both read the same embedded
                // resources, so either gives the same lookups.
                if ((resourceMan == null)) {
                    // The base name must equal the manifest name of the embedded .resx, built from
                    // namespace, folder and file name. If they drift apart, construction still
                    // succeeds, but the first GetString throws MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Evdania.Gui.Controls.Properties.ConfigRessources", typeof(ConfigRessources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen
        ///   Threads für alle Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null unless a caller has set a culture explicitly.
                return resourceCulture;
            }
            set {
                // This field is static and shared. Setting it from one form changes the texts
                // every other caller of this class gets from the next read on. A culture without a
                // satellite assembly falls back through its parent cultures to the neutral
                // resources.
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussart ähnelt.
        /// </summary>
        internal static string Abflussart {
            get {
                // Every property below follows this pattern. The key must match the .resx entry
                // name exactly, case included, and a missing key yields null rather than an
                // exception. The property keeps no copy, so each read asks the ResourceManager
                // again, and a change to Culture shows on the next read.
                return ResourceManager.GetString("Abflussart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2D-Abflussbildung ähnelt.
        /// </summary>
        internal static string Abflussbildung2D {
            get {
                return ResourceManager.GetString("Abflussbildung2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss Grenzkriterium ähnelt.
        /// </summary>
        internal static string AbflussGrenzkriterium {
            get {
                return ResourceManager.GetString("AbflussGrenzkriterium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2D-Abflusshindernis ähnelt.
        /// </summary>
        internal static string Abflusshindernis_2D {
            get {
                return ResourceManager.GetString("Abflusshindernis_2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abfluss im offenen Profil ähnelt.
        /// </summary>
        internal static string AbflussImOffenenProfil {
            get {
                return ResourceManager.GetString("AbflussImOffenenProfil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflusskonzentration ähnelt.
        /// </summary>
        internal static string Abflusskonzentration {
            get {
                return ResourceManager.GetString("Abflusskonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflusskonzentrationsbildung ähnelt.
        /// </summary>
        internal static string Abflusskonzentrationsbildung {
            get {
                return ResourceManager.GetString("Abflusskonzentrationsbildung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abflussparameter ähnelt.
        /// </summary>
        internal static string Abflussparameter {
            get {
                return ResourceManager.GetString("Abflussparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absetzwirkung ähnelt.
        /// </summary>
        internal static string Absetzwirkung {
            get {
                return ResourceManager.GetString("Absetzwirkung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absturz [m] ähnelt.
        /// </summary>
        internal static string AbsturzM {
            get {
                return ResourceManager.GetString("AbsturzM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abtragsrate für 1mm-Regen ähnelt.
        /// </summary>
        internal static string Abtragsrate1mm {
            get {
                return ResourceManager.GetString("Abtragsrate1mm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Abwasserart ähnelt.
        /// </summary>
        internal static string Abwasserart {
            get {
                return ResourceManager.GetString("Abwasserart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abwasserbehandlungen ähnelt.
        /// </summary>
        internal static string Abwasserbehandlungen {
            get {
                return ResourceManager.GetString("Abwasserbehandlungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Achsgleich ähnelt.
        /// </summary>
        internal static string AchsgleichPu {
            get {
                return ResourceManager.GetString("AchsgleichPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Akkumulationsrate für einen Tag ähnelt.
        /// </summary>
        internal static string Akkumulationsrate1d {
            get {
                return ResourceManager.GetString("Akkumulationsrate1d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle Objekte ähnelt.
        /// </summary>
        internal static string AlleObjekte {
            get {
                return ResourceManager.GetString("AlleObjekte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Andere ähnelt.
        /// </summary>
        internal static string Andere {
            get {
                return ResourceManager.GetString("Andere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anfang ähnelt.
        /// </summary>
        internal static string Anfang {
            get {
                return ResourceManager.GetString("Anfang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusspunkt ähnelt.
        /// </summary>
        internal static string Anschlusspunkt {
            get {
                return ResourceManager.GetString("Anschlusspunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusspunkt(e) ähnelt.
        /// </summary>
        internal static string Anschlusspunkte {
            get {
                return ResourceManager.GetString("Anschlusspunkte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl (Zuschlagende Anschlusspunkte) ähnelt.
        /// </summary>
        internal static string AnzahlAnschluesse {
            get {
                return ResourceManager.GetString("AnzahlAnschluesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl (Flächen) ähnelt.
        /// </summary>
        internal static string AnzahlFlaechen {
            get {
                return ResourceManager.GetString("AnzahlFlaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art ähnelt.
        /// </summary>
        internal static string Art {
            get {
                return ResourceManager.GetString("Art", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnung ähnelt.
        /// </summary>
        internal static string ArtBerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("ArtBerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art der Darstellung ähnelt.
        /// </summary>
        internal static string ArtDarstellungProfilGips {
            get {
                return ResourceManager.GetString("ArtDarstellungProfilGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art der Darstellung ähnelt.
        /// </summary>
        internal static string ArtDarstellungPunktGips {
            get {
                return ResourceManager.GetString("ArtDarstellungPunktGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DWA-A 166 ähnelt.
        /// </summary>
        internal static string ArtDWAA166 {
            get {
                return ResourceManager.GetString("ArtDWAA166", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnung ähnelt.
        /// </summary>
        internal static string ArtSchachtoberflaechenberechnung {
            get {
                return ResourceManager.GetString("ArtSchachtoberflaechenberechnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art der Berechnung ähnelt.
        /// </summary>
        internal static string ArtSchachtueberstauBagatellgrenze {
            get {
                return ResourceManager.GetString("ArtSchachtueberstauBagatellgrenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ASCII ähnelt.
        /// </summary>
        internal static string ASCII {
            get {
                return ResourceManager.GetString("ASCII", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslass ähnelt.
        /// </summary>
        internal static string Auslass {
            get {
                return ResourceManager.GetString("Auslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslassschacht ähnelt.
        /// </summary>
        internal static string Auslassschacht {
            get {
                return ResourceManager.GetString("Auslassschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslassschächte ähnelt.
        /// </summary>
        internal static string Auslassschachte {
            get {
                return ResourceManager.GetString("Auslassschachte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslasstyp ähnelt.
        /// </summary>
        internal static string AuslassTyp {
            get {
                return ResourceManager.GetString("AuslassTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auslauf ähnelt.
        /// </summary>
        internal static string Auslauf {
            get {
                return ResourceManager.GetString("Auslauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außengebiet ähnelt.
        /// </summary>
        internal static string Außengebiet {
            // The key contains ß and is compared exactly, so a .resx entry spelled with "ss" would
            // not be found.
            get {
                return ResourceManager.GetString("Außengebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außengebiete ähnelt.
        /// </summary>
        internal static string Außengebiete {
            get {
                // The key contains ß, so the .resx entry name must use the same character.
                return ResourceManager.GetString("Außengebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außer Betrieb ähnelt.
        /// </summary>
        internal static string AusserBetrieb {
            get {
                // This key is separate from AußerBetriebKeineSimPu and KeineSimulation, although
                // the default texts match. Editing one entry leaves the other two unchanged, so
                // each can be translated on its own.
                return ResourceManager.GetString("AusserBetrieb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außer Betrieb ähnelt.
        /// </summary>
        internal static string AußerBetriebKeineSimPu {
            get {
                // The key mixes ß with an ASCII suffix and must match the .resx entry character
                // for character.
                return ResourceManager.GetString("AußerBetriebKeineSimPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Automatisch ähnelt.
        /// </summary>
        internal static string Automatisch {
            get {
                return ResourceManager.GetString("Automatisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AZ (Asbestzement) ähnelt.
        /// </summary>
        internal static string AZAsbestzement {
            get {
                return ResourceManager.GetString("AZAsbestzement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bagatellgrenze ähnelt.
        /// </summary>
        internal static string Bagatellgrenze {
            get {
                return ResourceManager.GetString("Bagatellgrenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerk ähnelt.
        /// </summary>
        internal static string Bauwerk {
            get {
                return ResourceManager.GetString("Bauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerke ähnelt.
        /// </summary>
        internal static string Bauwerke {
            get {
                return ResourceManager.GetString("Bauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die B (Beton) ähnelt.
        /// </summary>
        internal static string BBeton {
            get {
                return ResourceManager.GetString("BBeton", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Bebauung ähnelt.
        /// </summary>
        internal static string Bebauungsklasse {
            get {
                return ResourceManager.GetString("Bebauungsklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beckenüberlauf ähnelt.
        /// </summary>
        internal static string Beckenueberlauf {
            get {
                return ResourceManager.GetString("Beckenueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die befestigt ähnelt.
        /// </summary>
        internal static string Befestigt {
            get {
                return ResourceManager.GetString("Befestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Fläche ähnelt.
        /// </summary>
        internal static string BefestigteFlaeche {
            get {
                return ResourceManager.GetString("BefestigteFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Fläche [ha] ähnelt.
        /// </summary>
        internal static string BefestigteFlaeche_ha {
            get {
                return ResourceManager.GetString("BefestigteFlaeche_ha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigte Fläche [%] ähnelt.
        /// </summary>
        internal static string BefestigteFlaecheProzent {
            get {
                return ResourceManager.GetString("BefestigteFlaecheProzent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigter Aufschlag ähnelt.
        /// </summary>
        internal static string BefestigterAufschlag {
            get {
                return ResourceManager.GetString("BefestigterAufschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigungsgrad ähnelt.
        /// </summary>
        internal static string Befestigungsgrad {
            get {
                return ResourceManager.GetString("Befestigungsgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Befestigungsgrad in % ähnelt.
        /// </summary>
        internal static string BefestigungsgradProzent {
            get {
                return ResourceManager.GetString("BefestigungsgradProzent", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Behandlung ähnelt.
        /// </summary>
        internal static string BehandlungCaption {
            get {
                return ResourceManager.GetString("BehandlungCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beides ähnelt.
        /// </summary>
        internal static string Beides {
            get {
                return ResourceManager.GetString("Beides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Belastungskategorie ähnelt.
        /// </summary>
        internal static string Belastungskategorie {
            get {
                return ResourceManager.GetString("Belastungskategorie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessung, Parameter ähnelt.
        /// </summary>
        internal static string BemessungParameter {
            get {
                return ResourceManager.GetString("BemessungParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bemessungsregenspende ähnelt.
        /// </summary>
        internal static string BemessungsregenspendeLsMalha {
            get {
                return ResourceManager.GetString("BemessungsregenspendeLsMalha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string Benutzerdefiniert {
            get {
                return ResourceManager.GetString("Benutzerdefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string Benutzerdefiniert2 {
            get {
                // This key is distinct from Benutzerdefiniert and UserDefined. Each resolves on
                // its own, so their translations can differ.
                return ResourceManager.GetString("Benutzerdefiniert2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Berechnung der Speicherkonstante ähnelt.
        /// </summary>
        internal static string BerechnungSpeicherkonstante {
            get {
                return ResourceManager.GetString("BerechnungSpeicherkonstante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftungen ähnelt.
        /// </summary>
        internal static string Beschriftungen {
            get {
                return ResourceManager.GetString("Beschriftungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschriftungsinhalte ähnelt.
        /// </summary>
        internal static string Beschriftungsinhalte {
            get {
                return ResourceManager.GetString("Beschriftungsinhalte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestand ähnelt.
        /// </summary>
        internal static string Bestand {
            get {
                return ResourceManager.GetString("Bestand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bezugsregenspende ähnelt.
        /// </summary>
        internal static string BezugsregenspendeLsMalha {
            get {
                return ResourceManager.GetString("BezugsregenspendeLsMalha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Block ähnelt.
        /// </summary>
        internal static string Block {
            get {
                return ResourceManager.GetString("Block", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bodenklasse [%] ähnelt.
        /// </summary>
        internal static string Bodenklasse {
            get {
                return ResourceManager.GetString("Bodenklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bodenklasse ähnelt.
        /// </summary>
        internal static string Bodenklassen {
            get {
                return ResourceManager.GetString("Bodenklassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BODUnbefestigtK.AnstehenderBoden ähnelt.
        /// </summary>
        internal static string BODUnbefestigtKAnstehenderBoden {
            get {
                return ResourceManager.GetString("BODUnbefestigtKAnstehenderBoden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bruchkante ähnelt.
        /// </summary>
        internal static string Bruchkante {
            get {
                return ResourceManager.GetString("Bruchkante", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Bruttoregen ähnelt.
        /// </summary>
        internal static string BruttoRegen {
            get {
                return ResourceManager.GetString("BruttoRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BS (Betonsegmente) ähnelt.
        /// </summary>
        internal static string BSBetonsegmente {
            get {
                return ResourceManager.GetString("BSBetonsegmente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Chinesisch ähnelt.
        /// </summary>
        internal static string Chinesisch {
            get {
                return ResourceManager.GetString("Chinesisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CNS (Edelstahl) ähnelt.
        /// </summary>
        internal static string CNSEdelstahl {
            get {
                return ResourceManager.GetString("CNSEdelstahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CustomDefined ähnelt.
        /// </summary>
        internal static string CustomDefined {
            get {
                return ResourceManager.GetString("CustomDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhöhe ähnelt.
        /// </summary>
        internal static string Deckelhohe {
            get {
                return ResourceManager.GetString("Deckelhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deckelhöhe (m ü. NN) ähnelt.
        /// </summary>
        internal static string DeckelhoheMNN {
            get {
                return ResourceManager.GetString("DeckelhoheMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Einleitertyp ist veraltet und wurde durch den Einzeleinleiter ersetzt. ähnelt.
        /// </summary>
        internal static string DeprecatedDPDurchEinzeleinleiterErsetzt {
            get {
                return ResourceManager.GetString("DeprecatedDPDurchEinzeleinleiterErsetzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Detailgebiet ähnelt.
        /// </summary>
        internal static string Detailgebiet {
            get {
                return ResourceManager.GetString("Detailgebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deutsch ähnelt.
        /// </summary>
        internal static string Deutsch {
            get {
                return ResourceManager.GetString("Deutsch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diagrammausgabe ähnelt.
        /// </summary>
        internal static string Diagrammausgabe {
            get {
                return ResourceManager.GetString("Diagrammausgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Direct ähnelt.
        /// </summary>
        internal static string Direkt {
            get {
                return ResourceManager.GetString("Direkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Doppeltrapez, offen ähnelt.
        /// </summary>
        internal static string DoppeltrapezOffen {
            get {
                return ResourceManager.GetString("DoppeltrapezOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drachen (HE-Äquivalent 2D-P2)  ähnelt.
        /// </summary>
        internal static string DrachenBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("DrachenBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drossel ähnelt.
        /// </summary>
        internal static string Drossel {
            get {
                return ResourceManager.GetString("Drossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosselabfluss ähnelt.
        /// </summary>
        internal static string Drosselabfluss {
            get {
                return ResourceManager.GetString("Drosselabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosseln ähnelt.
        /// </summary>
        internal static string Drosseln {
            get {
                return ResourceManager.GetString("Drosseln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosseltyp ähnelt.
        /// </summary>
        internal static string DrosselTyp {
            get {
                return ResourceManager.GetString("DrosselTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckabfluss ähnelt.
        /// </summary>
        internal static string Druckabfluss {
            get {
                return ResourceManager.GetString("Druckabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckdicht ähnelt.
        /// </summary>
        internal static string Druckdicht {
            get {
                return ResourceManager.GetString("Druckdicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckdichter Deckel ähnelt.
        /// </summary>
        internal static string DruckdichterDeckel {
            get {
                return ResourceManager.GetString("DruckdichterDeckel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckrohrleitung ähnelt.
        /// </summary>
        internal static string Druckrohrleitung {
            get {
                return ResourceManager.GetString("Druckrohrleitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchmesser ähnelt.
        /// </summary>
        internal static string Durchfluss {
            get {
                return ResourceManager.GetString("Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchgezogen ähnelt.
        /// </summary>
        internal static string Durchgezogen {
            get {
                return ResourceManager.GetString("Durchgezogen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchmesser ähnelt.
        /// </summary>
        internal static string DurchmesserM {
            get {
                return ResourceManager.GetString("DurchmesserM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchmesser [mm] ähnelt.
        /// </summary>
        internal static string DurchmesserMm {
            get {
                return ResourceManager.GetString("DurchmesserMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamische Welle ähnelt.
        /// </summary>
        internal static string DynamischeWelle {
            get {
                return ResourceManager.GetString("DynamischeWelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ereignisauswahl ähnelt.
        /// </summary>
        internal static string EArtEreignisauswahl {
            get {
                return ResourceManager.GetString("EArtEreignisauswahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorgänger ähnelt.
        /// </summary>
        internal static string EBauwerkVorgaengerNachfolgerTyp {
            get {
                return ResourceManager.GetString("EBauwerkVorgaengerNachfolgerTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Effektivregen ähnelt.
        /// </summary>
        internal static string EffektivRegen {
            get {
                return ResourceManager.GetString("EffektivRegen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string EFlurstueckTyp {
            get {
                return ResourceManager.GetString("EFlurstueckTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei (HE-Äquivalent 2D-P3)  ähnelt.
        /// </summary>
        internal static string EiBDPHEqu2DP3 {
            get {
                return ResourceManager.GetString("EiBDPHEqu2DP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eibrett (HE-Äquivalent 2D-P2.5)  ähnelt.
        /// </summary>
        internal static string EiBreitBDPHEqu2DP2Pu5 {
            get {
                return ResourceManager.GetString("EiBreitBDPHEqu2DP2Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei, gedrückt (HE-Äquivalent 2D-P2)  ähnelt.
        /// </summary>
        internal static string EiGedrucktBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("EiGedrucktBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einheiten (Gefaelle) ähnelt.
        /// </summary>
        internal static string EinheitenGefaelleGips {
            get {
                return ResourceManager.GetString("EinheitenGefaelleGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einleitbegrenzung ähnelt.
        /// </summary>
        internal static string Einleitbegrenzung {
            get {
                return ResourceManager.GetString("Einleitbegrenzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstauhoehe Schacht Oben ähnelt.
        /// </summary>
        internal static string EinstauhoheSchachtOben {
            get {
                return ResourceManager.GetString("EinstauhoheSchachtOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einwohner ähnelt.
        /// </summary>
        internal static string Einwohner {
            get {
                return ResourceManager.GetString("Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzeleinleiter ähnelt.
        /// </summary>
        internal static string Einzeleinleiter {
            get {
                return ResourceManager.GetString("Einzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Einzelflächen ähnelt.
        /// </summary>
        internal static string Einzelflaechen {
            get {
                return ResourceManager.GetString("Einzelflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Einzelknoten ähnelt.
        /// </summary>
        internal static string Einzelknoten {
            get {
                return ResourceManager.GetString("Einzelknoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsfläche ähnelt.
        /// </summary>
        internal static string Einzugsflaeche {
            get {
                return ResourceManager.GetString("Einzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EIS ähnelt.
        /// </summary>
        internal static string EIS {
            get {
                return ResourceManager.GetString("EIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EIS (nicht identitfizierter Eisen und Stahl) ähnelt.
        /// </summary>
        internal static string EISNichtidentitfizierterEisenUndStahl {
            get {
                return ResourceManager.GetString("EISNichtidentitfizierterEisenUndStahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ei überhöht (HE-Äquivalent 2D-P2.5)  ähnelt.
        /// </summary>
        internal static string EiUberhohtBDPHEqu2DP3Pu5 {
            get {
                return ResourceManager.GetString("EiUberhohtBDPHEqu2DP3Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Statistik ähnelt.
        /// </summary>
        internal static string ELangzeitArtUeberregung {
            get {
                return ResourceManager.GetString("ELangzeitArtUeberregung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Relevanter Wert ähnelt.
        /// </summary>
        internal static string ELangzeitRelevanterWert {
            get {
                return ResourceManager.GetString("ELangzeitRelevanterWert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elemente ähnelt.
        /// </summary>
        internal static string Elemente {
            get {
                return ResourceManager.GetString("Elemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elementname ähnelt.
        /// </summary>
        internal static string Elementname {
            get {
                return ResourceManager.GetString("Elementname", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Elementtyp ähnelt.
        /// </summary>
        internal static string Elementtyp {
            get {
                return ResourceManager.GetString("Elementtyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string ElementtypKante {
            get {
                return ResourceManager.GetString("ElementtypKante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knoten ähnelt.
        /// </summary>
        internal static string ElementtypKnoten {
            get {
                return ResourceManager.GetString("ElementtypKnoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EMessdatenSpaltenTyp ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Datum {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Datum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datum und Zeit ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_DatumZeit {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_DatumZeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchfluß ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Durchfluss {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Durchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ignorieren ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Ignorieren {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Ignorieren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenhöhe ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Regenhoehe {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Regenhoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenvorhersage ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Regenvorhersage {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Regenvorhersage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperatur ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Temperatur {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Temperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Wasserstand {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Zeit {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Zeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluß ähnelt.
        /// </summary>
        internal static string EMessdatenSpaltenTyp_Zufluss {
            get {
                return ResourceManager.GetString("EMessdatenSpaltenTyp_Zufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die empirisch ähnelt.
        /// </summary>
        internal static string empirisch {
            get {
                // The lowercase key is matched case-sensitively; an entry named "Empirisch" would
                // not be found.
                return ResourceManager.GetString("empirisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ende ähnelt.
        /// </summary>
        internal static string Ende {
            get {
                return ResourceManager.GetString("Ende", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Endknoten ähnelt.
        /// </summary>
        internal static string Endknoten {
            get {
                return ResourceManager.GetString("Endknoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Englisch ähnelt.
        /// </summary>
        internal static string Englisch {
            get {
                return ResourceManager.GetString("Englisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extran-2D-Parameter ähnelt.
        /// </summary>
        internal static string Extran2DParameter {
            get {
                return ResourceManager.GetString("Extran2DParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extran-Parameter ähnelt.
        /// </summary>
        internal static string ExtranParameter {
            get {
                return ResourceManager.GetString("ExtranParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Farbe ähnelt.
        /// </summary>
        internal static string Farbe {
            get {
                return ResourceManager.GetString("Farbe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fataler Fehler ähnelt.
        /// </summary>
        internal static string FatalerFehler {
            get {
                return ResourceManager.GetString("FatalerFehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        internal static string Fehler {
            get {
                return ResourceManager.GetString("Fehler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung :Quest = 0 = Nein; 1 = Ja ähnelt.
        /// </summary>
        internal static string FehlerWarnungQuest0Nein1Ja {
            get {
                return ResourceManager.GetString("FehlerWarnungQuest0Nein1Ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung : Quest = Nein = "0", Sonderanwendung spezielle Kalibrierung JA = 1. ähnelt.
        /// </summary>
        internal static string FehlerWarnungQuestNeinEqu0SkJaEqu1 {
            get {
                return ResourceManager.GetString("FehlerWarnungQuestNeinEqu0SkJaEqu1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung : Quest = Nein = "0", Sonderanwendung spezielle Kalibrierung EIN= 1. ähnelt.
        /// </summary>
        internal static string FehlerWarnungVonEqu0UndBisEqu1 {
            get {
                return ResourceManager.GetString("FehlerWarnungVonEqu0UndBisEqu1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Feinsand ähnelt.
        /// </summary>
        internal static string Feinsand {
            get {
                return ResourceManager.GetString("Feinsand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fiktiv ähnelt.
        /// </summary>
        internal static string Fiktiv {
            get {
                return ResourceManager.GetString("Fiktiv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fixe Breite ähnelt.
        /// </summary>
        internal static string FixeBreite {
            get {
                return ResourceManager.GetString("FixeBreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche ähnelt.
        /// </summary>
        internal static string Flache {
            get {
                return ResourceManager.GetString("Flache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche [ha] ähnelt.
        /// </summary>
        internal static string FlacheHa {
            get {
                return ResourceManager.GetString("FlacheHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächen ähnelt.
        /// </summary>
        internal static string Flachen {
            get {
                return ResourceManager.GetString("Flachen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächenobjekte ähnelt.
        /// </summary>
        internal static string Flachenobjekte {
            get {
                return ResourceManager.GetString("Flachenobjekte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche Abflussparameter ähnelt.
        /// </summary>
        internal static string FlaecheAbflussparameter {
            get {
                return ResourceManager.GetString("FlaecheAbflussparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächenart ähnelt.
        /// </summary>
        internal static string Flaechenart {
            get {
                return ResourceManager.GetString("Flaechenart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächenart ähnelt.
        /// </summary>
        internal static string Flaechenart2 {
            get {
                // This key is separate from Flaechenart. Each reads its own entry, so changing one
                // text does not change the other.
                return ResourceManager.GetString("Flaechenart2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächenbewertungsgrad ähnelt.
        /// </summary>
        internal static string FlaechenBefGrad {
            get {
                return ResourceManager.GetString("FlaechenBefGrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächengröße [ha] ähnelt.
        /// </summary>
        internal static string FlaechengroesseHa {
            get {
                return ResourceManager.GetString("FlaechengroesseHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächengröße HF(EF + TwEF) [ha] ähnelt.
        /// </summary>
        internal static string FlaechengroesseHFEFHa {
            get {
                return ResourceManager.GetString("FlaechengroesseHFEFHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächengröße TwEF [ha] ähnelt.
        /// </summary>
        internal static string FlaechengroesseTwEFHa {
            get {
                return ResourceManager.GetString("FlaechengroesseTwEFHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächengruppe ähnelt.
        /// </summary>
        internal static string Flaechengruppe {
            get {
                return ResourceManager.GetString("Flaechengruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächentyp ähnelt.
        /// </summary>
        internal static string Flaechentyp {
            get {
                return ResourceManager.GetString("Flaechentyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type ähnelt.
        /// </summary>
        internal static string FlaechentypGips {
            get {
                return ResourceManager.GetString("FlaechentypGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FlaecheObjekttypGips ähnelt.
        /// </summary>
        internal static string FlaecheObjekttypGips {
            get {
                return ResourceManager.GetString("FlaecheObjekttypGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flächenregenschreiber ähnelt.
        /// </summary>
        internal static string FlaecheRegenschreiber {
            get {
                return ResourceManager.GetString("FlaecheRegenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fläche zugewiesen ähnelt.
        /// </summary>
        internal static string FlaecheZugewiesen {
            get {
                return ResourceManager.GetString("FlaecheZugewiesen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fließzeiten ähnelt.
        /// </summary>
        internal static string Fließzeiten {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("Fließzeiten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstück ähnelt.
        /// </summary>
        internal static string Flurstueck {
            get {
                return ResourceManager.GetString("Flurstueck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstück Befestigungsgrad ähnelt.
        /// </summary>
        internal static string FlurstueckBefestigungsgrad {
            get {
                return ResourceManager.GetString("FlurstueckBefestigungsgrad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstücke ähnelt.
        /// </summary>
        internal static string Flurstuecke {
            get {
                return ResourceManager.GetString("Flurstuecke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Flurstück: Einzelflächen ähnelt.
        /// </summary>
        internal static string FlurstueckEinzelflaechen {
            get {
                return ResourceManager.GetString("FlurstueckEinzelflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frage ähnelt.
        /// </summary>
        internal static string Frage {
            get {
                return ResourceManager.GetString("Frage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Frei ähnelt.
        /// </summary>
        internal static string Frei {
            get {
                return ResourceManager.GetString("Frei", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Freispiegel ähnelt.
        /// </summary>
        internal static string Freispiegel {
            get {
                return ResourceManager.GetString("Freispiegel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Frischwasserverbrauch ähnelt.
        /// </summary>
        internal static string Frischwasserverbrauch {
            get {
                return ResourceManager.GetString("Frischwasserverbrauch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Froude-Zahl ähnelt.
        /// </summary>
        internal static string FroudeZahl {
            get {
                return ResourceManager.GetString("FroudeZahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Funktional ähnelt.
        /// </summary>
        internal static string Funktional {
            get {
                return ResourceManager.GetString("Funktional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FZ (Faserzement) ähnelt.
        /// </summary>
        internal static string FZFaserzement {
            get {
                return ResourceManager.GetString("FZFaserzement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string GanglinieTypLaengsschnitt {
            get {
                return ResourceManager.GetString("GanglinieTypLaengsschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gebäudeflache ähnelt.
        /// </summary>
        internal static string Gebaudeflache {
            get {
                return ResourceManager.GetString("Gebaudeflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefälle &lt;1DN ähnelt.
        /// </summary>
        internal static string GefaelleKleiner1DN {
            get {
                return ResourceManager.GetString("GefaelleKleiner1DN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Gefälle ähnelt.
        /// </summary>
        internal static string Gefalle {
            get {
                return ResourceManager.GetString("Gefalle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gefälle [‰] ähnelt.
        /// </summary>
        internal static string GefallePro {
            get {
                return ResourceManager.GetString("GefallePro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geländeänderung ähnelt.
        /// </summary>
        internal static string Gelaendeaenderung {
            get {
                return ResourceManager.GetString("Gelaendeaenderung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geländehöhe (m ü. NN) ähnelt.
        /// </summary>
        internal static string GelandehoheMNN {
            get {
                return ResourceManager.GetString("GelandehoheMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die geometrisch ähnelt.
        /// </summary>
        internal static string geometrisch {
            get {
                // The lowercase key is matched case-sensitively; an entry named "Geometrisch"
                // would not be found.
                return ResourceManager.GetString("geometrisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geplant ähnelt.
        /// </summary>
        internal static string Geplant {
            get {
                return ResourceManager.GetString("Geplant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geringe ähnelt.
        /// </summary>
        internal static string Geringe {
            get {
                return ResourceManager.GetString("Geringe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerinne ähnelt.
        /// </summary>
        internal static string Gerinne {
            get {
                return ResourceManager.GetString("Gerinne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gerinne ähnelt.
        /// </summary>
        internal static string Gerinne2 {
            get {
                // This key is separate from Gerinne. The two resolve independently even where
                // their texts agree.
                return ResourceManager.GetString("Gerinne2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesamtfläche [ha] ähnelt.
        /// </summary>
        internal static string GesamtflacheHa {
            get {
                return ResourceManager.GetString("GesamtflacheHa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gestreckt (X) entlang der Fließrichtung ähnelt.
        /// </summary>
        internal static string GestrecktKEntlangDerFließrichtung {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("GestrecktKEntlangDerFließrichtung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gestreckt (X) quer zur Fließrichtung ähnelt.
        /// </summary>
        internal static string GestrecktKQuerZurFließrichtung {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("GestrecktKQuerZurFließrichtung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewässerfläche [ha] ähnelt.
        /// </summary>
        internal static string Gewasserflache {
            get {
                return ResourceManager.GetString("Gewasserflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewerbegebiet ähnelt.
        /// </summary>
        internal static string Gewerblich {
            get {
                return ResourceManager.GetString("Gewerblich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GFK (Glasfaservertarkter Kunststoff) ähnelt.
        /// </summary>
        internal static string GFKGlasfaservertarkterKunststoff {
            get {
                return ResourceManager.GetString("GFKGlasfaservertarkterKunststoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GGG (Duktiles Gusseisen) ähnelt.
        /// </summary>
        internal static string GGGDuktilesGusseisen {
            get {
                return ResourceManager.GetString("GGGDuktilesGusseisen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GG (Grauguss) ähnelt.
        /// </summary>
        internal static string GGGrauguss {
            get {
                return ResourceManager.GetString("GGGrauguss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsfläche ähnelt.
        /// </summary>
        internal static string GipsEinzugsflaeche {
            get {
                return ResourceManager.GetString("GipsEinzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einzugsflächen ähnelt.
        /// </summary>
        internal static string GipsEinzugsflaechen {
            get {
                return ResourceManager.GetString("GipsEinzugsflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinie 1 ähnelt.
        /// </summary>
        internal static string GipsLS_GanglinienTyp1 {
            // Each numbered hydrograph label has its own key, and nothing here builds the key from
            // an index. A further number needs both a new .resx entry and a new property.
            get {
                return ResourceManager.GetString("GipsLS_GanglinienTyp1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinie 2 ähnelt.
        /// </summary>
        internal static string GipsLS_GanglinienTyp2 {
            get {
                return ResourceManager.GetString("GipsLS_GanglinienTyp2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinie 3 ähnelt.
        /// </summary>
        internal static string GipsLS_GanglinienTyp3 {
            get {
                return ResourceManager.GetString("GipsLS_GanglinienTyp3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ganglinie 4 ähnelt.
        /// </summary>
        internal static string GipsLS_GanglinienTyp4 {
            get {
                return ResourceManager.GetString("GipsLS_GanglinienTyp4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlauf: 1 ähnelt.
        /// </summary>
        internal static string GipsLS_Rechenlauf1 {
            // Each run number has its own key, and nothing here builds the key from an index. A
            // fifth run needs a new entry and a new property.
            get {
                return ResourceManager.GetString("GipsLS_Rechenlauf1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlauf: 2 ähnelt.
        /// </summary>
        internal static string GipsLS_Rechenlauf2 {
            get {
                return ResourceManager.GetString("GipsLS_Rechenlauf2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlauf: 3 ähnelt.
        /// </summary>
        internal static string GipsLS_Rechenlauf3 {
            get {
                return ResourceManager.GetString("GipsLS_Rechenlauf3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlauf: 4 ähnelt.
        /// </summary>
        internal static string GipsLS_Rechenlauf4 {
            get {
                return ResourceManager.GetString("GipsLS_Rechenlauf4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftband: 1 ähnelt.
        /// </summary>
        internal static string GipsLS_Schriftband1 {
            // Each text band number has its own key; none is derived from an index.
            get {
                return ResourceManager.GetString("GipsLS_Schriftband1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftband: 2 ähnelt.
        /// </summary>
        internal static string GipsLS_Schriftband2 {
            get {
                return ResourceManager.GetString("GipsLS_Schriftband2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftband: 3 ähnelt.
        /// </summary>
        internal static string GipsLS_Schriftband3 {
            get {
                return ResourceManager.GetString("GipsLS_Schriftband3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftband: 4 ähnelt.
        /// </summary>
        internal static string GipsLS_Schriftband4 {
            get {
                return ResourceManager.GetString("GipsLS_Schriftband4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die beides ähnelt.
        /// </summary>
        internal static string GipsLSGanglinientyp_beides {
            get {
                return ResourceManager.GetString("GipsLSGanglinientyp_beides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pro freier Kante die maximale Ganglinie... ähnelt.
        /// </summary>
        internal static string GipsLSGanglinientyp_max {
            get {
                return ResourceManager.GetString("GipsLSGanglinientyp_max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pro Freier Kante die Trocken-Ganglinie... ähnelt.
        /// </summary>
        internal static string GipsLSGanglinientyp_trocken {
            get {
                return ResourceManager.GetString("GipsLSGanglinientyp_trocken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maßstab ähnelt.
        /// </summary>
        internal static string GipsMassstab {
            get {
                return ResourceManager.GetString("GipsMassstab", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die gleichmäßig ähnelt.
        /// </summary>
        internal static string Gleichmaessig {
            get {
                return ResourceManager.GetString("Gleichmaessig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gleichmäßige Überregnung ähnelt.
        /// </summary>
        internal static string GleichmaßigeUberregnung {
            // The key contains ß next to unaccented letters and is compared exactly.
            get {
                return ResourceManager.GetString("GleichmaßigeUberregnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Vorgabe ähnelt.
        /// </summary>
        internal static string GlobaleVorgabe {
            get {
                return ResourceManager.GetString("GlobaleVorgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die beides ähnelt.
        /// </summary>
        internal static string GLTypebeides {
            get {
                return ResourceManager.GetString("GLTypebeides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die maximal ähnelt.
        /// </summary>
        internal static string GLTypemaximal {
            get {
                return ResourceManager.GetString("GLTypemaximal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die trocken ähnelt.
        /// </summary>
        internal static string GLTypetrocken {
            get {
                return ResourceManager.GetString("GLTypetrocken", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Grenzwertmethode ähnelt.
        /// </summary>
        internal static string Grenzwertmethode {
            get {
                return ResourceManager.GetString("Grenzwertmethode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Größe ähnelt.
        /// </summary>
        internal static string Groesse {
            get {
                return ResourceManager.GetString("Groesse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grundauslass ähnelt.
        /// </summary>
        internal static string Grundauslass {
            get {
                return ResourceManager.GetString("Grundauslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund- und Seitenauslass ähnelt.
        /// </summary>
        internal static string GrundSeitenauslass {
            get {
                return ResourceManager.GetString("GrundSeitenauslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund- und Seitenauslässe ähnelt.
        /// </summary>
        internal static string GrundSeitenauslasse {
            get {
                return ResourceManager.GetString("GrundSeitenauslasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grund- und Seitenauslasstyp ähnelt.
        /// </summary>
        internal static string GrundSeitenauslassTyp {
            get {
                return ResourceManager.GetString("GrundSeitenauslassTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Grünfläche ähnelt.
        /// </summary>
        internal static string Grunflache {
            get {
                return ResourceManager.GetString("Grunflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe ähnelt.
        /// </summary>
        internal static string Gruppe {
            get {
                return ResourceManager.GetString("Gruppe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppen ähnelt.
        /// </summary>
        internal static string Gruppen {
            get {
                return ResourceManager.GetString("Gruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GS-Auslass ähnelt.
        /// </summary>
        internal static string GSAuslass {
            get {
                return ResourceManager.GetString("GSAuslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &gt;250.000 Einwohner ähnelt.
        /// </summary>
        internal static string Gt250Pu000Einwohner {
            get {
                return ResourceManager.GetString("Gt250Pu000Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Häuslich ähnelt.
        /// </summary>
        internal static string Haeuslich {
            get {
                // This key is separate from Hauslich. Both resolve independently even though their
                // default texts match.
                return ResourceManager.GetString("Haeuslich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Halbschale, offen (HE-Äquivalent 2D-P1) ähnelt.
        /// </summary>
        internal static string HalbschaleOffenBDPHEqu2DP1 {
            get {
                return ResourceManager.GetString("HalbschaleOffenBDPHEqu2DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardwert 6 m ähnelt.
        /// </summary>
        internal static string Haltung {
            get {
                return ResourceManager.GetString("Haltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltungen ähnelt.
        /// </summary>
        internal static string Haltungen {
            get {
                return ResourceManager.GetString("Haltungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltungsfläche ähnelt.
        /// </summary>
        internal static string Haltungsflaeche {
            get {
                return ResourceManager.GetString("Haltungsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haltungsobjekte ähnelt.
        /// </summary>
        internal static string Haltungsobjekte {
            get {
                return ResourceManager.GetString("Haltungsobjekte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Haube (HE-Äquivalent 2D-P2.5)  ähnelt.
        /// </summary>
        internal static string HaubeBDPHEqu2DP2Pu5 {
            get {
                return ResourceManager.GetString("HaubeBDPHEqu2DP2Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Häuslich ähnelt.
        /// </summary>
        internal static string Hauslich {
            get {
                // This key is distinct from Haeuslich. Editing one entry leaves the other's text
                // unchanged.
                return ResourceManager.GetString("Hauslich", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die HDF5 ähnelt.
        /// </summary>
        internal static string HDF5 {
            get {
                return ResourceManager.GetString("HDF5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HE-Einzelereignis ähnelt.
        /// </summary>
        internal static string HEEinzelereignis {
            get {
                return ResourceManager.GetString("HEEinzelereignis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenherkunft ähnelt.
        /// </summary>
        internal static string Herkunft {
            get {
                return ResourceManager.GetString("Herkunft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft ähnelt.
        /// </summary>
        internal static string HerkunftRegenreihe {
            get {
                return ResourceManager.GetString("HerkunftRegenreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herkunft ähnelt.
        /// </summary>
        internal static string HerkunftRegenreihen {
            get {
                return ResourceManager.GetString("HerkunftRegenreihen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HE-Serie ähnelt.
        /// </summary>
        internal static string HESerie {
            get {
                return ResourceManager.GetString("HESerie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe ähnelt.
        /// </summary>
        internal static string Hohe {
            get {
                return ResourceManager.GetString("Hohe", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Hydraulischer Regler ähnelt.
        /// </summary>
        internal static string HRegler {
            get {
                return ResourceManager.GetString("HRegler", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Hydraulischer Regler ähnelt.
        /// </summary>
        internal static string HRegler2 {
            get {
                // This key is separate from HRegler. Each reads its own entry.
                return ResourceManager.GetString("HRegler2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hyspar-Parametersätze ähnelt.
        /// </summary>
        internal static string HysparParametersatze {
            get {
                return ResourceManager.GetString("HysparParametersatze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hystem-Parameter ähnelt.
        /// </summary>
        internal static string HystemParameter {
            get {
                return ResourceManager.GetString("HystemParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hystemvorlauf ähnelt.
        /// </summary>
        internal static string Hystemvorlauf {
            get {
                return ResourceManager.GetString("Hystemvorlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ideal ähnelt.
        /// </summary>
        internal static string Ideal {
            get {
                return ResourceManager.GetString("Ideal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Individuelle Vorgabe ähnelt.
        /// </summary>
        internal static string IndividuelleVorgabe {
            get {
                return ResourceManager.GetString("IndividuelleVorgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Industriegebiet ähnelt.
        /// </summary>
        internal static string Industriell {
            get {
                return ResourceManager.GetString("Industriell", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Info ähnelt.
        /// </summary>
        internal static string Info {
            get {
                return ResourceManager.GetString("Info", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Information ähnelt.
        /// </summary>
        internal static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inliner ähnelt.
        /// </summary>
        internal static string Inliner {
            get {
                return ResourceManager.GetString("Inliner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Innerer Knoten ähnelt.
        /// </summary>
        internal static string InnererKnoten {
            get {
                return ResourceManager.GetString("InnererKnoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist Messstelle ähnelt.
        /// </summary>
        internal static string IsMessstelle {
            get {
                return ResourceManager.GetString("IsMessstelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISO (UTM, ETRS89, Zone 32N, West - CM zwischen 8°W und 2°W) ähnelt.
        /// </summary>
        internal static string ISO02W100 {
            get {
                return ResourceManager.GetString("ISO02W100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISO (UTM, ETRS89, Zone 32N, East - CM zwischen 6°E und 12°E) ähnelt.
        /// </summary>
        internal static string ISO07W100 {
            get {
                return ResourceManager.GetString("ISO07W100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ist Zugeordnet ähnelt.
        /// </summary>
        internal static string IstZugeordnet {
            get {
                return ResourceManager.GetString("IstZugeordnet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusspunkt ähnelt.
        /// </summary>
        internal static string IsybauAnschlusspunkt {
            get {
                return ResourceManager.GetString("IsybauAnschlusspunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anschlusspunkte ähnelt.
        /// </summary>
        internal static string IsybauAnschlusspunkte {
            get {
                return ResourceManager.GetString("IsybauAnschlusspunkte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerk ähnelt.
        /// </summary>
        internal static string IsybauBauwerk {
            get {
                return ResourceManager.GetString("IsybauBauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerke ähnelt.
        /// </summary>
        internal static string IsybauBauwerke {
            get {
                return ResourceManager.GetString("IsybauBauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitung ähnelt.
        /// </summary>
        internal static string IsybauLeitung {
            get {
                return ResourceManager.GetString("IsybauLeitung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitungen ähnelt.
        /// </summary>
        internal static string IsybauLeitungen {
            get {
                return ResourceManager.GetString("IsybauLeitungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitungsteil ähnelt.
        /// </summary>
        internal static string IsybauLeitungsteil {
            get {
                return ResourceManager.GetString("IsybauLeitungsteil", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        internal static string Ja {
            get {
                return ResourceManager.GetString("Ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahre ähnelt.
        /// </summary>
        internal static string JahreRegenreihe {
            get {
                return ResourceManager.GetString("JahreRegenreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahresabschnitt ähnelt.
        /// </summary>
        internal static string Jahresabschnitt {
            get {
                return ResourceManager.GetString("Jahresabschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die JaNein ähnelt.
        /// </summary>
        internal static string JaNein {
            get {
                return ResourceManager.GetString("JaNein", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Januar bis Dezember ähnelt.
        /// </summary>
        internal static string JanuarBisDezember {
            get {
                return ResourceManager.GetString("JanuarBisDezember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kanalart ähnelt.
        /// </summary>
        internal static string Kanalart {
            get {
                return ResourceManager.GetString("Kanalart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kante ähnelt.
        /// </summary>
        internal static string Kante {
            get {
                return ResourceManager.GetString("Kante", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HesyKanteTypIsybau ähnelt.
        /// </summary>
        internal static string KanteTypIsybau {
            get {
                return ResourceManager.GetString("KanteTypIsybau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bauwerkskategorie ähnelt.
        /// </summary>
        internal static string KategorieBauwerk {
            get {
                return ResourceManager.GetString("KategorieBauwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine ähnelt.
        /// </summary>
        internal static string Keine {
            get {
                return ResourceManager.GetString("Keine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Angabe ähnelt.
        /// </summary>
        internal static string KeineAngabe {
            get {
                return ResourceManager.GetString("KeineAngabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Darstellung ähnelt.
        /// </summary>
        internal static string KeineDarstellung {
            get {
                return ResourceManager.GetString("KeineDarstellung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Meldung ähnelt.
        /// </summary>
        internal static string KeineMeldung {
            get {
                return ResourceManager.GetString("KeineMeldung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Außer Betrieb ähnelt.
        /// </summary>
        internal static string KeineSimulation {
            get {
                return ResourceManager.GetString("KeineSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Kies ähnelt.
        /// </summary>
        internal static string Kies {
            get {
                return ResourceManager.GetString("Kies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kinematische Welle ähnelt.
        /// </summary>
        internal static string KinematischeWelle {
            get {
                return ResourceManager.GetString("KinematischeWelle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kläranlage ähnelt.
        /// </summary>
        internal static string Klaeranlage {
            get {
                return ResourceManager.GetString("Klaeranlage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klärüberlauf ähnelt.
        /// </summary>
        internal static string Klaerueberlauf {
            get {
                return ResourceManager.GetString("Klaerueberlauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassen ähnelt.
        /// </summary>
        internal static string KlassenGips {
            get {
                return ResourceManager.GetString("KlassenGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Strang- bzw. Netzausgabe ähnelt.
        /// </summary>
        internal static string Knoten {
            get {
                return ResourceManager.GetString("Knoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Knotenart ähnelt.
        /// </summary>
        internal static string Knotenart {
            get {
                return ResourceManager.GetString("Knotenart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HesyKnotenTypIsybau ähnelt.
        /// </summary>
        internal static string KnotenTypIsybau {
            get {
                return ResourceManager.GetString("KnotenTypIsybau", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration ähnelt.
        /// </summary>
        internal static string Konfiguration {
            get {
                return ResourceManager.GetString("Konfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfiguration und Liniendarstellung ähnelt.
        /// </summary>
        internal static string KonfigurationLinienobjekte {
            get {
                return ResourceManager.GetString("KonfigurationLinienobjekte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konfigurations und Liniendarstellung ähnelt.
        /// </summary>
        internal static string KonfigurationPunktobjekte {
            get {
                return ResourceManager.GetString("KonfigurationPunktobjekte", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Konstant ähnelt.
        /// </summary>
        internal static string Konstant {
            get {
                return ResourceManager.GetString("Konstant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontrollquerschnitt ähnelt.
        /// </summary>
        internal static string Kontrollquerschnitt {
            get {
                return ResourceManager.GetString("Kontrollquerschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KOSTRA DWD ähnelt.
        /// </summary>
        internal static string KostraDWD {
            get {
                return ResourceManager.GetString("KostraDWD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KOSTRA Statistik ähnelt.
        /// </summary>
        internal static string KostraStatistik {
            get {
                return ResourceManager.GetString("KostraStatistik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KOSTRA-Art ähnelt.
        /// </summary>
        internal static string KostraTyp {
            get {
                return ResourceManager.GetString("KostraTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kreis ähnelt.
        /// </summary>
        internal static string Kreis {
            get {
                return ResourceManager.GetString("Kreis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kreis, gestreckt (HE-Äquivalent 2D-P2.5)  ähnelt.
        /// </summary>
        internal static string KreisGestrecktBDPHEqu2DP2Pu5 {
            get {
                return ResourceManager.GetString("KreisGestrecktBDPHEqu2DP2Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kreis, überhöht (HE-Äquivalent 2D-P3)  ähnelt.
        /// </summary>
        internal static string KreisUberhohtBDPHEqu2DP3 {
            get {
                return ResourceManager.GetString("KreisUberhohtBDPHEqu2DP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die KST (Nichtidentifizierter Kunststoff) ähnelt.
        /// </summary>
        internal static string KSTNichtidentifizierterKunststoff {
            get {
                return ResourceManager.GetString("KSTNichtidentifizierterKunststoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Landliche Gebiete (DWA) ähnelt.
        /// </summary>
        internal static string LandlicheGebiete {
            get {
                return ResourceManager.GetString("LandlicheGebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Haltungslänge [m] ähnelt.
        /// </summary>
        internal static string LangeM {
            get {
                return ResourceManager.GetString("LangeM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Längsschnitt ähnelt.
        /// </summary>
        internal static string Langsschnitt {
            get {
                return ResourceManager.GetString("Langsschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Längsschnitt ähnelt.
        /// </summary>
        internal static string Langsschnitte {
            get {
                return ResourceManager.GetString("Langsschnitte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Langzeitsimulation, Parameter ähnelt.
        /// </summary>
        internal static string LangzeitParameter {
            get {
                return ResourceManager.GetString("LangzeitParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufende Ausgabe ähnelt.
        /// </summary>
        internal static string LaufendeAusgabe {
            get {
                return ResourceManager.GetString("LaufendeAusgabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layer ähnelt.
        /// </summary>
        internal static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LT (Lehm/Ton) ähnelt.
        /// </summary>
        internal static string LehmTon {
            get {
                return ResourceManager.GetString("LehmTon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leitungen ähnelt.
        /// </summary>
        internal static string Leitungen {
            get {
                return ResourceManager.GetString("Leitungen", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Linien ähnelt.
        /// </summary>
        internal static string Linien {
            get {
                return ResourceManager.GetString("Linien", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string LinieObjekttypGips {
            get {
                return ResourceManager.GetString("LinieObjekttypGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string LinieTypLaengsschnitt {
            get {
                return ResourceManager.GetString("LinieTypLaengsschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Links ähnelt.
        /// </summary>
        internal static string Links {
            get {
                return ResourceManager.GetString("Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Loss ähnelt.
        /// </summary>
        internal static string Loss {
            get {
                return ResourceManager.GetString("Loss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die April bis September ähnelt.
        /// </summary>
        internal static string MaiBisSeptember {
            get {
                return ResourceManager.GetString("MaiBisSeptember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die M (Mauerwerk) ähnelt.
        /// </summary>
        internal static string MAMauerwerk {
            get {
                return ResourceManager.GetString("MAMauerwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Manuelle Eingabe ähnelt.
        /// </summary>
        internal static string ManuelleEingabe {
            get {
                return ResourceManager.GetString("ManuelleEingabe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maßnahme ähnelt.
        /// </summary>
        internal static string Massnahme {
            get {
                return ResourceManager.GetString("Massnahme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Materialart ähnelt.
        /// </summary>
        internal static string Materialart {
            get {
                return ResourceManager.GetString("Materialart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul (HE-Äquivalent 2D-P1 KM 66)  ähnelt.
        /// </summary>
        internal static string MaulBDPHEqu2DP1K66 {
            get {
                return ResourceManager.GetString("MaulBDPHEqu2DP1K66", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul DIN (HE-Äquivalent 2D-P1.5)  ähnelt.
        /// </summary>
        internal static string MaulDINBDPHEqu2DP1Pu5 {
            get {
                return ResourceManager.GetString("MaulDINBDPHEqu2DP1Pu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul, gedrückt (HE-Äquivalent 2D-P1.25)  ähnelt.
        /// </summary>
        internal static string MaulGedrucktBDPHEqu2DP1Pu25 {
            get {
                return ResourceManager.GetString("MaulGedrucktBDPHEqu2DP1Pu25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul, gestaucht (HE-Äquivalent 2D-P1)  ähnelt.
        /// </summary>
        internal static string MaulGestauchtBDPHEqu2DP1 {
            get {
                return ResourceManager.GetString("MaulGestauchtBDPHEqu2DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maul, gestreckt (HE-Äquivalent 2D-P1.75)  ähnelt.
        /// </summary>
        internal static string MaulGestrecktBDPHEqu2DP1Pu75 {
            get {
                return ResourceManager.GetString("MaulGestrecktBDPHEqu2DP1Pu75", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil „Maul, überhöht“ (HE-Äquivalent 2D-P2)  ähnelt.
        /// </summary>
        internal static string MaulUberhohtBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("MaulUberhohtBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. Wasserstand bis Profilunterseite ähnelt.
        /// </summary>
        internal static string MaximalerWasserstandUntenM {
            get {
                return ResourceManager.GetString("MaximalerWasserstandUntenM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalwerte ähnelt.
        /// </summary>
        internal static string Maximalwerte {
            get {
                return ResourceManager.GetString("Maximalwerte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalwerte der Schachtelemente ähnelt.
        /// </summary>
        internal static string MaximalwerteDerSchachtelemente {
            get {
                return ResourceManager.GetString("MaximalwerteDerSchachtelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Maximalwerte der Transportelemente ähnelt.
        /// </summary>
        internal static string MaximalwerteDerTransportelemente {
            get {
                return ResourceManager.GetString("MaximalwerteDerTransportelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die max Potential ähnelt.
        /// </summary>
        internal static string MaxPuSchmutzfrachtpotPuKgha {
            get {
                return ResourceManager.GetString("MaxPuSchmutzfrachtpotPuKgha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meldung ähnelt.
        /// </summary>
        internal static string Meldung {
            get {
                return ResourceManager.GetString("Meldung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten ähnelt.
        /// </summary>
        internal static string Messdaten {
            get {
                return ResourceManager.GetString("Messdaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verlauf Messdaten-Import ähnelt.
        /// </summary>
        internal static string MessdatenImporthistoriePp {
            get {
                return ResourceManager.GetString("MessdatenImporthistoriePp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messdaten importieren ähnelt.
        /// </summary>
        internal static string MessdatenImportierenPp {
            get {
                return ResourceManager.GetString("MessdatenImportierenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Metagruppen ähnelt.
        /// </summary>
        internal static string Metagruppen {
            get {
                return ResourceManager.GetString("Metagruppen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitwirkenden Varianten ähnelt.
        /// </summary>
        internal static string MetagruppeVarianten {
            get {
                return ResourceManager.GetString("MetagruppeVarianten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mischsystem ähnelt.
        /// </summary>
        internal static string Mischwasser {
            get {
                return ResourceManager.GetString("Mischwasser", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Mitte ähnelt.
        /// </summary>
        internal static string Mitte {
            get {
                return ResourceManager.GetString("Mitte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitte Links ähnelt.
        /// </summary>
        internal static string MitteLinks {
            get {
                return ResourceManager.GetString("MitteLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitte Rechts ähnelt.
        /// </summary>
        internal static string MitteRechts {
            get {
                return ResourceManager.GetString("MitteRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mitte Zentrum ähnelt.
        /// </summary>
        internal static string MitteZentrPu {
            get {
                return ResourceManager.GetString("MitteZentrPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittlere ähnelt.
        /// </summary>
        internal static string Mittlere {
            get {
                return ResourceManager.GetString("Mittlere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mittlere Einbautiefe ähnelt.
        /// </summary>
        internal static string MittlereEinbautiefe {
            get {
                return ResourceManager.GetString("MittlereEinbautiefe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MIX (Unterschiedliche Werkstoffe) ähnelt.
        /// </summary>
        internal static string MIXUnterschiedlicheWerkstoffe {
            get {
                return ResourceManager.GetString("MIXUnterschiedlicheWerkstoffe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 2D-Modellgrenze ähnelt.
        /// </summary>
        internal static string Modellgrenze_2D {
            get {
                return ResourceManager.GetString("Modellgrenze_2D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modus Nachlaufzeit ähnelt.
        /// </summary>
        internal static string ModusStoffgroesseParameter {
            get {
                return ResourceManager.GetString("ModusStoffgroesseParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mulde ähnelt.
        /// </summary>
        internal static string Mulde {
            get {
                return ResourceManager.GetString("Mulde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mulden-Rigolen-System ähnelt.
        /// </summary>
        internal static string MuldenRigolenSystem {
            get {
                return ResourceManager.GetString("MuldenRigolenSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachfolger ähnelt.
        /// </summary>
        internal static string Nachfolger {
            get {
                return ResourceManager.GetString("Nachfolger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachlaufzeit ähnelt.
        /// </summary>
        internal static string Nachlaufzeit {
            get {
                return ResourceManager.GetString("Nachlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        internal static string NameProfil {
            get {
                return ResourceManager.GetString("NameProfil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Linienquerschnitt ähnelt.
        /// </summary>
        internal static string Naturlich {
            get {
                return ResourceManager.GetString("Naturlich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse 1 ähnelt.
        /// </summary>
        internal static string NeigKlasse1 {
            get {
                // Each slope class from 1 to 5 has its own key, and nothing here builds the key
                // from an index. A sixth class needs a new entry and a new property.
                return ResourceManager.GetString("NeigKlasse1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse 2 ähnelt.
        /// </summary>
        internal static string NeigKlasse2 {
            get {
                return ResourceManager.GetString("NeigKlasse2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse 3 ähnelt.
        /// </summary>
        internal static string NeigKlasse3 {
            get {
                return ResourceManager.GetString("NeigKlasse3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse 4 ähnelt.
        /// </summary>
        internal static string NeigKlasse4 {
            get {
                return ResourceManager.GetString("NeigKlasse4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse 5 ähnelt.
        /// </summary>
        internal static string NeigKlasse5 {
            get {
                return ResourceManager.GetString("NeigKlasse5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung links (m/m)  ähnelt.
        /// </summary>
        internal static string NeigungLinksM1M {
            get {
                return ResourceManager.GetString("NeigungLinksM1M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigung rechts (m/m)  ähnelt.
        /// </summary>
        internal static string NeigungRechtsM1M {
            get {
                return ResourceManager.GetString("NeigungRechtsM1M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neigungsklasse ähnelt.
        /// </summary>
        internal static string Neigungsklasse {
            get {
                return ResourceManager.GetString("Neigungsklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        internal static string Nein {
            get {
                return ResourceManager.GetString("Nein", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Netz ähnelt.
        /// </summary>
        internal static string Netz {
            get {
                return ResourceManager.GetString("Netz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuplanung ähnelt.
        /// </summary>
        internal static string Neuplanung {
            get {
                return ResourceManager.GetString("Neuplanung", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Nicht definiert ähnelt.
        /// </summary>
        internal static string NichtDefiniert {
            get {
                return ResourceManager.GetString("NichtDefiniert", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Nicht gesetzt ähnelt.
        /// </summary>
        internal static string NichtGesetzt {
            get {
                return ResourceManager.GetString("NichtGesetzt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Niederschlagshöhe ähnelt.
        /// </summary>
        internal static string Niederschlag {
            get {
                return ResourceManager.GetString("Niederschlag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Normal ähnelt.
        /// </summary>
        internal static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Notiz ähnelt.
        /// </summary>
        internal static string Notiz {
            get {
                return ResourceManager.GetString("Notiz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen ähnelt.
        /// </summary>
        internal static string Notizen {
            get {
                return ResourceManager.GetString("Notizen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oben Links ähnelt.
        /// </summary>
        internal static string ObenLinks {
            get {
                return ResourceManager.GetString("ObenLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oben Rechts ähnelt.
        /// </summary>
        internal static string ObenRechts {
            get {
                return ResourceManager.GetString("ObenRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oben Zentrum ähnelt.
        /// </summary>
        internal static string ObenZentrPu {
            get {
                return ResourceManager.GetString("ObenZentrPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oberflächenabfluss ähnelt.
        /// </summary>
        internal static string Oberflaechenabfluss {
            get {
                return ResourceManager.GetString("Oberflaechenabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OB (Ortbeton) ähnelt.
        /// </summary>
        internal static string OBOrtbeton {
            get {
                return ResourceManager.GetString("OBOrtbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offen ähnelt.
        /// </summary>
        internal static string Offen {
            get {
                return ResourceManager.GetString("Offen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Offline ähnelt.
        /// </summary>
        internal static string Offline {
            get {
                return ResourceManager.GetString("Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Öffnungsweite [m] ähnelt.
        /// </summary>
        internal static string OffnungsweiteM {
            get {
                return ResourceManager.GetString("OffnungsweiteM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Schachtüberstauflaeche ähnelt.
        /// </summary>
        internal static string OhneSchachtuberstauflache {
            get {
                return ResourceManager.GetString("OhneSchachtuberstauflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne Schachtüberstau-Bagatellgrenze ähnelt.
        /// </summary>
        internal static string OhneSchachtueberstauBagatellgrenze {
            get {
                return ResourceManager.GetString("OhneSchachtueberstauBagatellgrenze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ohne zuläss. Überstauvolumen ähnelt.
        /// </summary>
        internal static string OhneZulUeberstauvolumen {
            get {
                return ResourceManager.GetString("OhneZulUeberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oktober bis April ähnelt.
        /// </summary>
        internal static string OktoberBisApril {
            get {
                return ResourceManager.GetString("OktoberBisApril", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online-Kennlinie ähnelt.
        /// </summary>
        internal static string OnlineKennlinie {
            get {
                return ResourceManager.GetString("OnlineKennlinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online-Schaltstufen ähnelt.
        /// </summary>
        internal static string OnlineSchaltstufen {
            get {
                return ResourceManager.GetString("OnlineSchaltstufen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Online-Wasserstandsdifferenz ähnelt.
        /// </summary>
        internal static string OnlineWasserstandsdifferenz {
            get {
                return ResourceManager.GetString("OnlineWasserstandsdifferenz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Orientierung (Zebev) ähnelt.
        /// </summary>
        internal static string OrientierungZebev {
            get {
                return ResourceManager.GetString("OrientierungZebev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Otter-Köniter-Parameter ähnelt.
        /// </summary>
        internal static string OtterKoenigerParameter {
            get {
                return ResourceManager.GetString("OtterKoenigerParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parabel (HE-Äquivalent 2D-P2)  ähnelt.
        /// </summary>
        internal static string ParabelBDPHEqu2DP2 {
            get {
                return ResourceManager.GetString("ParabelBDPHEqu2DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Langzeitsimulation, Parametersätze ähnelt.
        /// </summary>
        internal static string Parametersatze {
            get {
                return ResourceManager.GetString("Parametersatze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pauschalfläche ähnelt.
        /// </summary>
        internal static string Pauschalflaeche {
            get {
                return ResourceManager.GetString("Pauschalflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pauschalflächen ähnelt.
        /// </summary>
        internal static string Pauschalflaechen {
            get {
                return ResourceManager.GetString("Pauschalflaechen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PCC (Polymermodifizierter Zementbeton) ähnelt.
        /// </summary>
        internal static string PCCPolymermodifizierterZementbeton {
            get {
                return ResourceManager.GetString("PCCPolymermodifizierterZementbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PC (Polymerbeton) ähnelt.
        /// </summary>
        internal static string PCPolymerbeton {
            get {
                return ResourceManager.GetString("PCPolymerbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PEHD (Polyethylen hoher Dichte) ähnelt.
        /// </summary>
        internal static string PEHDPolyethylenHoherDichte {
            get {
                return ResourceManager.GetString("PEHDPolyethylenHoherDichte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PE (Polyethylen) ähnelt.
        /// </summary>
        internal static string PEPolyethylen {
            get {
                return ResourceManager.GetString("PEPolyethylen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster ähnelt.
        /// </summary>
        internal static string Periodisch {
            get {
                return ResourceManager.GetString("Periodisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfeile ähnelt.
        /// </summary>
        internal static string Pfeile {
            get {
                return ResourceManager.GetString("Pfeile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PFL (Pflaster) ähnelt.
        /// </summary>
        internal static string PFLPflaster {
            get {
                return ResourceManager.GetString("PFLPflaster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PHB (Polyesterharzbeton) ähnelt.
        /// </summary>
        internal static string PHBPolyesterharzbeton {
            get {
                return ResourceManager.GetString("PHBPolyesterharzbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PH (Polyesterharz) ähnelt.
        /// </summary>
        internal static string PHPolyesterharz {
            get {
                return ResourceManager.GetString("PHPolyesterharz", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Planungsstatus ähnelt.
        /// </summary>
        internal static string Planungsstatus {
            get {
                return ResourceManager.GetString("Planungsstatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Polnisch ähnelt.
        /// </summary>
        internal static string Polnisch {
            get {
                return ResourceManager.GetString("Polnisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Position des Hinweistextes ähnelt.
        /// </summary>
        internal static string PositionTextanhangGips {
            get {
                return ResourceManager.GetString("PositionTextanhangGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Position Textanhang ähnelt.
        /// </summary>
        internal static string PositionTextanhangMGips {
            get {
                return ResourceManager.GetString("PositionTextanhangMGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PPorosit ähnelt.
        /// </summary>
        internal static string PPorosit {
            get {
                return ResourceManager.GetString("PPorosit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PPP (Plypropylen) ähnelt.
        /// </summary>
        internal static string PPPlypropylen {
            get {
                return ResourceManager.GetString("PPPlypropylen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vordefiniert ähnelt.
        /// </summary>
        internal static string PreDefined {
            get {
                return ResourceManager.GetString("PreDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite ähnelt.
        /// </summary>
        internal static string Profilbreite {
            get {
                return ResourceManager.GetString("Profilbreite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilbreite [mm] ähnelt.
        /// </summary>
        internal static string ProfilbreiteMm {
            get {
                return ResourceManager.GetString("ProfilbreiteMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe ähnelt.
        /// </summary>
        internal static string Profilhohe {
            get {
                return ResourceManager.GetString("Profilhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilhöhe [mm] ähnelt.
        /// </summary>
        internal static string ProfilhoheMm {
            get {
                return ResourceManager.GetString("ProfilhoheMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profilliste ähnelt.
        /// </summary>
        internal static string Profillisten {
            get {
                return ResourceManager.GetString("Profillisten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string Profiltyp {
            get {
                return ResourceManager.GetString("Profiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profiltyp ähnelt.
        /// </summary>
        internal static string ProfiltypGrundSeitenauslass {
            get {
                return ResourceManager.GetString("ProfiltypGrundSeitenauslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ‰ ähnelt.
        /// </summary>
        internal static string Promille {
            get {
                return ResourceManager.GetString("Promille", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die % ähnelt.
        /// </summary>
        internal static string Prozent {
            get {
                return ResourceManager.GetString("Prozent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpe ähnelt.
        /// </summary>
        internal static string Pumpe {
            get {
                return ResourceManager.GetString("Pumpe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpen ähnelt.
        /// </summary>
        internal static string Pumpen {
            get {
                return ResourceManager.GetString("Pumpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpentabellen ähnelt.
        /// </summary>
        internal static string Pumpentabellen {
            get {
                return ResourceManager.GetString("Pumpentabellen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pumpentypen ähnelt.
        /// </summary>
        internal static string PumpeTyp {
            get {
                return ResourceManager.GetString("PumpeTyp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Punkt ähnelt.
        /// </summary>
        internal static string Punkt {
            get {
                return ResourceManager.GetString("Punkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Punkte ähnelt.
        /// </summary>
        internal static string Punkte {
            get {
                return ResourceManager.GetString("Punkte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string PunktObjekttypGips {
            get {
                return ResourceManager.GetString("PunktObjekttypGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PVC (Polyvinylchlorid) ähnelt.
        /// </summary>
        internal static string PVCPolyvinylchlorid {
            get {
                return ResourceManager.GetString("PVCPolyvinylchlorid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PVC-U (Polyvinylchlorid Hart) ähnelt.
        /// </summary>
        internal static string PVCUPolyvinylchloridHart {
            get {
                return ResourceManager.GetString("PVCUPolyvinylchloridHart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q ähnelt.
        /// </summary>
        internal static string Q {
            get {
                return ResourceManager.GetString("Q", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q [m³/s] ähnelt.
        /// </summary>
        internal static string QMax {
            get {
                return ResourceManager.GetString("QMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q Regler ähnelt.
        /// </summary>
        internal static string QRegler {
            get {
                return ResourceManager.GetString("QRegler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Q Regler ähnelt.
        /// </summary>
        internal static string QRegler2 {
            get {
                // This key is separate from QRegler. Each reads its own entry.
                return ResourceManager.GetString("QRegler2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenabfluss ähnelt.
        /// </summary>
        internal static string Qt_Gesamt_ls {
            get {
                return ResourceManager.GetString("Qt_Gesamt_ls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quadratisch ähnelt.
        /// </summary>
        internal static string Quadratisch {
            get {
                return ResourceManager.GetString("Quadratisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querschnitt [m²] ähnelt.
        /// </summary>
        internal static string Querschnitt_qm {
            get {
                return ResourceManager.GetString("Querschnitt_qm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Querwehr ähnelt.
        /// </summary>
        internal static string Querwehr {
            get {
                return ResourceManager.GetString("Querwehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die QVoll CBMB ähnelt.
        /// </summary>
        internal static string QVollCbms {
            get {
                return ResourceManager.GetString("QVollCbms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Randbedingung ähnelt.
        /// </summary>
        internal static string Randbedingung {
            get {
                return ResourceManager.GetString("Randbedingung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RAS (Rasen) ähnelt.
        /// </summary>
        internal static string RASRasen {
            get {
                return ResourceManager.GetString("RASRasen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rauhigkeit-Anzeige ähnelt.
        /// </summary>
        internal static string RauhigkeitAnzeigeMM {
            get {
                return ResourceManager.GetString("RauhigkeitAnzeigeMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechenlaufparameter ähnelt.
        /// </summary>
        internal static string Rechenlaufparameter {
            get {
                return ResourceManager.GetString("Rechenlaufparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Recherche ähnelt.
        /// </summary>
        internal static string Recherche {
            get {
                return ResourceManager.GetString("Recherche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck, geschlossen ähnelt.
        /// </summary>
        internal static string RechteckGeschlossen {
            get {
                return ResourceManager.GetString("RechteckGeschlossen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter Sohle (HE-Äquivalent 2D-P1+)  ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu1DP1 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu1DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter Sohle (HE-Äquivalent 2D-P1-)  ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu1DP2 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu1DP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter Sohle (HE-Äquivalent 2D-P1)  ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterSohleBDPHEqu2DP1 {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterSohleBDPHEqu2DP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1) Ku=0 2B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1-) Kb=0 4B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP1KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1) Kb=0 2B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1-) Kb=0 4B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu1DP2KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1) Kb=0 2B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu2B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu2B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechteck mit geneigter und horizontaler Sohle (HE-Äquivalent 2D-P1-) Kb=0 4B ähnelt.
        /// </summary>
        internal static string RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu4B {
            get {
                return ResourceManager.GetString("RechteckMitGeneigterUndHorizontalerSohleBDPHEqu2DP1KbEqu0Pu4B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rechts ähnelt.
        /// </summary>
        internal static string Rechts {
            get {
                return ResourceManager.GetString("Rechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reduktion ähnelt.
        /// </summary>
        internal static string Reduktion {
            get {
                return ResourceManager.GetString("Reduktion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeln ähnelt.
        /// </summary>
        internal static string Regeln {
            get {
                return ResourceManager.GetString("Regeln", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regen ähnelt.
        /// </summary>
        internal static string Regen {
            get {
                return ResourceManager.GetString("Regen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regen ähnelt.
        /// </summary>
        internal static string RegenPp {
            get {
                return ResourceManager.GetString("RegenPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verlauf Regenraster ähnelt.
        /// </summary>
        internal static string Regenraster {
            get {
                return ResourceManager.GetString("Regenraster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenraster ähnelt.
        /// </summary>
        internal static string RegenrasterRepoType {
            get {
                return ResourceManager.GetString("RegenrasterRepoType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenreihen ähnelt.
        /// </summary>
        internal static string Regenreihen {
            get {
                return ResourceManager.GetString("Regenreihen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiber ähnelt.
        /// </summary>
        internal static string Regenschreiber {
            get {
                return ResourceManager.GetString("Regenschreiber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenschreiberzuordnung ähnelt.
        /// </summary>
        internal static string Regenschreiberzuordnung {
            get {
                return ResourceManager.GetString("Regenschreiberzuordnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenvorhersage ähnelt.
        /// </summary>
        internal static string Regenvorhersage {
            get {
                return ResourceManager.GetString("Regenvorhersage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasser ähnelt.
        /// </summary>
        internal static string Regenwasser {
            get {
                return ResourceManager.GetString("Regenwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlung ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("Regenwasserbehandlung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwasserbehandlungen ähnelt.
        /// </summary>
        internal static string Regenwasserbehandlungen {
            get {
                return ResourceManager.GetString("Regenwasserbehandlungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regenwassernutzung ähnelt.
        /// </summary>
        internal static string Regenwassernutzung {
            get {
                return ResourceManager.GetString("Regenwassernutzung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reine Translation ähnelt.
        /// </summary>
        internal static string ReineTranslation {
            get {
                return ResourceManager.GetString("ReineTranslation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Restfläche ähnelt.
        /// </summary>
        internal static string Restflaeche {
            get {
                return ResourceManager.GetString("Restflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Retentionsdach ähnelt.
        /// </summary>
        internal static string Retentionsdach {
            get {
                return ResourceManager.GetString("Retentionsdach", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rigole ähnelt.
        /// </summary>
        internal static string Rigole {
            get {
                return ResourceManager.GetString("Rigole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rinne ähnelt.
        /// </summary>
        internal static string Rinne {
            get {
                return ResourceManager.GetString("Rinne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risiko Klasse ähnelt.
        /// </summary>
        internal static string Risikoklasse {
            get {
                return ResourceManager.GetString("Risikoklasse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Risiko Klasse [%] ähnelt.
        /// </summary>
        internal static string Risikoklassen {
            get {
                return ResourceManager.GetString("Risikoklassen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art des Routing ähnelt.
        /// </summary>
        internal static string RoutingModell {
            get {
                return ResourceManager.GetString("RoutingModell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSBKonzentrationKat1Mgl ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat1Mgl {
            get {
                return ResourceManager.GetString("RWKonzentrationKat1Mgl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSBKonzentrationKat2Mgl ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat2Mgl {
            get {
                return ResourceManager.GetString("RWKonzentrationKat2Mgl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSBKonzentrationKat3Mgl ähnelt.
        /// </summary>
        internal static string RWKonzentrationKat3Mgl {
            get {
                return ResourceManager.GetString("RWKonzentrationKat3Mgl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CSBKonzentrationMgl ähnelt.
        /// </summary>
        internal static string RWKonzentrationMgl {
            get {
                return ResourceManager.GetString("RWKonzentrationMgl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SB (Stahlbeton) ähnelt.
        /// </summary>
        internal static string SBStahlbeton {
            get {
                return ResourceManager.GetString("SBStahlbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schacht ähnelt.
        /// </summary>
        internal static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte ähnelt.
        /// </summary>
        internal static string Schachte {
            get {
                return ResourceManager.GetString("Schachte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schächte ähnelt.
        /// </summary>
        internal static string SchachteIsyLtg {
            get {
                return ResourceManager.GetString("SchachteIsyLtg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtelemente ähnelt.
        /// </summary>
        internal static string Schachtelemente {
            get {
                return ResourceManager.GetString("Schachtelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachthöhe [m] ähnelt.
        /// </summary>
        internal static string SchachthoheM {
            get {
                return ResourceManager.GetString("SchachthoheM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtliste ähnelt.
        /// </summary>
        internal static string Schachtliste {
            get {
                return ResourceManager.GetString("Schachtliste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtobjekte ähnelt.
        /// </summary>
        internal static string Schachtobjekte {
            get {
                return ResourceManager.GetString("Schachtobjekte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtstoffkonzentrationen ähnelt.
        /// </summary>
        internal static string Schachtstoffkonzentrationen {
            get {
                return ResourceManager.GetString("Schachtstoffkonzentrationen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtüberstauflaeche ähnelt.
        /// </summary>
        internal static string Schachtueberstauflaeche {
            get {
                return ResourceManager.GetString("Schachtueberstauflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtüberstauvolum ähnelt.
        /// </summary>
        internal static string Schachtueberstauvolumen {
            get {
                return ResourceManager.GetString("Schachtueberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schachtwasserstand über Sohle ähnelt.
        /// </summary>
        internal static string SchachtWasserstandUberSohle {
            get {
                return ResourceManager.GetString("SchachtWasserstandUberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Scheitelgleich ähnelt.
        /// </summary>
        internal static string Scheitelgleich {
            get {
                return ResourceManager.GetString("Scheitelgleich", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber ähnelt.
        /// </summary>
        internal static string Schieber {
            get {
                return ResourceManager.GetString("Schieber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieberbreite [mm] ähnelt.
        /// </summary>
        internal static string SchieberbreiteMm {
            get {
                return ResourceManager.GetString("SchieberbreiteMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schiebertyp ähnelt.
        /// </summary>
        internal static string SchieberTyp {
            get {
                return ResourceManager.GetString("SchieberTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber von Oben ähnelt.
        /// </summary>
        internal static string SchieberVonOben {
            get {
                return ResourceManager.GetString("SchieberVonOben", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber von Oben an abführender Haltung ähnelt.
        /// </summary>
        internal static string SchieberVonObenAnAbfuhrenderHaltung {
            get {
                return ResourceManager.GetString("SchieberVonObenAnAbfuhrenderHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber von Oben an zuführender Haltung ähnelt.
        /// </summary>
        internal static string SchieberVonObenAnZufuhrenderHaltung {
            get {
                return ResourceManager.GetString("SchieberVonObenAnZufuhrenderHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber von Unten ähnelt.
        /// </summary>
        internal static string SchieberVonUnten {
            get {
                return ResourceManager.GetString("SchieberVonUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber Von Unten An Abführender Haltung ähnelt.
        /// </summary>
        internal static string SchieberVonUntenAnAbfuhrenderHaltung {
            get {
                return ResourceManager.GetString("SchieberVonUntenAnAbfuhrenderHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schieber Von Unten An Zuführender Haltung ähnelt.
        /// </summary>
        internal static string SchieberVonUntenAnZufuhrenderHaltung {
            get {
                return ResourceManager.GetString("SchieberVonUntenAnZufuhrenderHaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzwasser ähnelt.
        /// </summary>
        internal static string Schmutzwasser {
            get {
                return ResourceManager.GetString("Schmutzwasser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        internal static string SchraffurTypLaengsschnitt {
            get {
                return ResourceManager.GetString("SchraffurTypLaengsschnitt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwellenlänge [m] ähnelt.
        /// </summary>
        internal static string SchwellenlangeM {
            get {
                return ResourceManager.GetString("SchwellenlangeM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwerpunktlaufzeit ähnelt.
        /// </summary>
        internal static string Schwerpunktlaufzeit {
            get {
                return ResourceManager.GetString("Schwerpunktlaufzeit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die SCS ähnelt.
        /// </summary>
        internal static string SCS {
            get {
                return ResourceManager.GetString("SCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Segmentklassentyp ähnelt.
        /// </summary>
        internal static string Segmentklassentyp {
            get {
                return ResourceManager.GetString("Segmentklassentyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konstanter Wasserstand ähnelt.
        /// </summary>
        internal static string Segmentklassentyp_KonstanterWasserstand {
            get {
                return ResourceManager.GetString("Segmentklassentyp_KonstanterWasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Konstanter Zufluss ähnelt.
        /// </summary>
        internal static string Segmentklassentyp_KonstanterZufluss {
            get {
                return ResourceManager.GetString("Segmentklassentyp_KonstanterZufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überströmungshöhe ähnelt.
        /// </summary>
        internal static string Segmentklassentyp_Ueberstroemungshoehe {
            get {
                return ResourceManager.GetString("Segmentklassentyp_Ueberstroemungshoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstandsganglinie ähnelt.
        /// </summary>
        internal static string Segmentklassentyp_Wasserstandsganglinie {
            get {
                return ResourceManager.GetString("Segmentklassentyp_Wasserstandsganglinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zuflussganglinie ähnelt.
        /// </summary>
        internal static string Segmentklassentyp_Zuflussganglinie {
            get {
                return ResourceManager.GetString("Segmentklassentyp_Zuflussganglinie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seitenauslass ähnelt.
        /// </summary>
        internal static string Seitenauslass {
            get {
                return ResourceManager.GetString("Seitenauslass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seitenwehr ähnelt.
        /// </summary>
        internal static string Seitenwehr {
            get {
                return ResourceManager.GetString("Seitenwehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SFB (Stahlfaserbeton) ähnelt.
        /// </summary>
        internal static string SFBStahlfaserbeton {
            get {
                return ResourceManager.GetString("SFBStahlfaserbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Siedlungstyp  ähnelt.
        /// </summary>
        internal static string Siedlungstyp {
            get {
                return ResourceManager.GetString("Siedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Siedlungstypen ähnelt.
        /// </summary>
        internal static string Siedlungstypen {
            get {
                return ResourceManager.GetString("Siedlungstypen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlgleich ähnelt.
        /// </summary>
        internal static string Sohlgleich {
            get {
                return ResourceManager.GetString("Sohlgleich", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Sohlhöhe oben ähnelt.
        /// </summary>
        internal static string SohlhoeheOben {
            get {
                return ResourceManager.GetString("SohlhoeheOben", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Sohlhöhe unten ähnelt.
        /// </summary>
        internal static string SohlhoeheUnten {
            get {
                return ResourceManager.GetString("SohlhoeheUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhöhe ähnelt.
        /// </summary>
        internal static string Sohlhohe {
            get {
                return ResourceManager.GetString("Sohlhohe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sohlhöhe (m ü. NN) ähnelt.
        /// </summary>
        internal static string SohlhoheMNN {
            get {
                return ResourceManager.GetString("SohlhoheMNN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Solid ähnelt.
        /// </summary>
        internal static string Solid {
            get {
                return ResourceManager.GetString("Solid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Sonderprofil ähnelt.
        /// </summary>
        internal static string Sonderprofil {
            get {
                return ResourceManager.GetString("Sonderprofil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonderprofile ähnelt.
        /// </summary>
        internal static string Sonderprofile {
            get {
                return ResourceManager.GetString("Sonderprofile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonderprofiltype ähnelt.
        /// </summary>
        internal static string Sonderprofiltyp {
            get {
                return ResourceManager.GetString("Sonderprofiltyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonderschacht ähnelt.
        /// </summary>
        internal static string Sonderschacht {
            get {
                return ResourceManager.GetString("Sonderschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sonstiges ähnelt.
        /// </summary>
        internal static string Sonstiges {
            get {
                return ResourceManager.GetString("Sonstiges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SPB (Spannbeton) ähnelt.
        /// </summary>
        internal static string SPBSpannbeton {
            get {
                return ResourceManager.GetString("SPBSpannbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherschacht ähnelt.
        /// </summary>
        internal static string Speicherschacht {
            get {
                return ResourceManager.GetString("Speicherschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speicherschächte ähnelt.
        /// </summary>
        internal static string Speicherschachte {
            get {
                return ResourceManager.GetString("Speicherschachte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Karee-Speicherschachttyp ähnelt.
        /// </summary>
        internal static string SpeicherschachtTyp {
            get {
                return ResourceManager.GetString("SpeicherschachtTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        internal static string Sprache {
            get {
                return ResourceManager.GetString("Sprache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stadtzentren K Industrie- und Gewerbegebiete ähnelt.
        /// </summary>
        internal static string StadtzentrenKIndustrieUndGewerbegebiete {
            get {
                return ResourceManager.GetString("StadtzentrenKIndustrieUndGewerbegebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standardwert ähnelt.
        /// </summary>
        internal static string Standardwert {
            get {
                return ResourceManager.GetString("Standardwert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Startknoten ähnelt.
        /// </summary>
        internal static string Startknoten {
            get {
                return ResourceManager.GetString("Startknoten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schmutzfrachtpot.Start ähnelt.
        /// </summary>
        internal static string StartSchmutzfrachtpotPuKgha {
            get {
                return ResourceManager.GetString("StartSchmutzfrachtpotPuKgha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerung HBOVA ähnelt.
        /// </summary>
        internal static string SteuerungHoeheAbsolut {
            get {
                return ResourceManager.GetString("SteuerungHoeheAbsolut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Steuerung HBOVR ähnelt.
        /// </summary>
        internal static string SteuerungHoeheRelativ {
            get {
                return ResourceManager.GetString("SteuerungHoeheRelativ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoff ähnelt.
        /// </summary>
        internal static string Stoff {
            get {
                return ResourceManager.GetString("Stoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffe - Abflussparameter ähnelt.
        /// </summary>
        internal static string StoffeAbflussparameter {
            get {
                return ResourceManager.GetString("StoffeAbflussparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffe - Außengebiet ähnelt.
        /// </summary>
        internal static string StoffeAussengebiet {
            get {
                return ResourceManager.GetString("StoffeAussengebiet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffe - Einzeleinleiter ähnelt.
        /// </summary>
        internal static string StoffeEinzeleinleiter {
            get {
                return ResourceManager.GetString("StoffeEinzeleinleiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffe - Siedlungstyp ähnelt.
        /// </summary>
        internal static string StoffeSiedlungstyp {
            get {
                return ResourceManager.GetString("StoffeSiedlungstyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgröße ähnelt.
        /// </summary>
        internal static string Stoffgroßen {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("Stoffgroßen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoffgrößen ähnelt.
        /// </summary>
        internal static string Stoffgroßenparameter {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("Stoffgroßenparameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßen ähnelt.
        /// </summary>
        internal static string Straßen {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("Straßen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenablauf ähnelt.
        /// </summary>
        internal static string Strassenablauf {
            get {
                return ResourceManager.GetString("Strassenablauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Straßenfläche ähnelt.
        /// </summary>
        internal static string Straßenflache {
            // The key contains ß and is compared exactly.
            get {
                return ResourceManager.GetString("Straßenflache", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ST (Stahl) ähnelt.
        /// </summary>
        internal static string STStahl {
            get {
                return ResourceManager.GetString("STStahl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die STZ (Steinzeug) ähnelt.
        /// </summary>
        internal static string STZSteinzeug {
            get {
                return ResourceManager.GetString("STZSteinzeug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SZB (Spritzbeton) ähnelt.
        /// </summary>
        internal static string SZBSpritzbeton {
            get {
                return ResourceManager.GetString("SZBSpritzbeton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabellarische Darstellung ähnelt.
        /// </summary>
        internal static string Tabellarisch {
            get {
                return ResourceManager.GetString("Tabellarisch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Teilbefestigt ähnelt.
        /// </summary>
        internal static string Teilbefestigt {
            get {
                return ResourceManager.GetString("Teilbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Temperatur ähnelt.
        /// </summary>
        internal static string Temperatur {
            get {
                return ResourceManager.GetString("Temperatur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tidegewässer ähnelt.
        /// </summary>
        internal static string Tide {
            get {
                return ResourceManager.GetString("Tide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TE-Abfluss ähnelt.
        /// </summary>
        internal static string TransportelementDurchfluss {
            get {
                return ResourceManager.GetString("TransportelementDurchfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transportelemente ähnelt.
        /// </summary>
        internal static string Transportelemente {
            get {
                return ResourceManager.GetString("Transportelemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Transporthaltung ähnelt.
        /// </summary>
        internal static string Transporthaltung {
            get {
                return ResourceManager.GetString("Transporthaltung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trapez, offen ähnelt.
        /// </summary>
        internal static string TrapezOffen {
            get {
                return ResourceManager.GetString("TrapezOffen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterabfluss ähnelt.
        /// </summary>
        internal static string Trockenwetterabfluss {
            get {
                return ResourceManager.GetString("Trockenwetterabfluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetter ähnelt.
        /// </summary>
        internal static string TrockenwetterSerie {
            get {
                return ResourceManager.GetString("TrockenwetterSerie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trockenwetterzufluss [m³/s] ähnelt.
        /// </summary>
        internal static string TrockenwetterzuflussCbms {
            get {
                return ResourceManager.GetString("TrockenwetterzuflussCbms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veraltet:  Einzugsfläche ähnelt.
        /// </summary>
        internal static string TW_Einzugsflaeche {
            get {
                return ResourceManager.GetString("TW_Einzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veraltet:  Einzugsgebiet [ha] ähnelt.
        /// </summary>
        internal static string TW_Einzugsgebiet_ha {
            get {
                return ResourceManager.GetString("TW_Einzugsgebiet_ha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RW. Einzugsgebiet ähnelt.
        /// </summary>
        internal static string TWEinzugsflaeche {
            get {
                return ResourceManager.GetString("TWEinzugsflaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TWKonzentration ähnelt.
        /// </summary>
        internal static string TWKonzentration {
            get {
                return ResourceManager.GetString("TWKonzentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art Ermittlung Niederschlagshöhe ähnelt.
        /// </summary>
        internal static string TypArtBestimmungNiederschlagshoehe {
            get {
                return ResourceManager.GetString("TypArtBestimmungNiederschlagshoehe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Type ähnelt.
        /// </summary>
        internal static string TypEinzugsflaecheGips {
            get {
                return ResourceManager.GetString("TypEinzugsflaecheGips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erwartete Überstauhäufigkeit in 1/a ähnelt.
        /// </summary>
        internal static string Ueberstauhaeufigkeit {
            get {
                return ResourceManager.GetString("Ueberstauhaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbefestigt ähnelt.
        /// </summary>
        internal static string Unbefestigt {
            get {
                return ResourceManager.GetString("Unbefestigt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbefestigte Fläche ähnelt.
        /// </summary>
        internal static string UnbefestigteFlaeche {
            get {
                return ResourceManager.GetString("UnbefestigteFlaeche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbefestigte Fläche [ha] ähnelt.
        /// </summary>
        internal static string UnbefestigteFlaeche_ha {
            get {
                return ResourceManager.GetString("UnbefestigteFlaeche_ha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannt ähnelt.
        /// </summary>
        internal static string Unbekannt {
            get {
                return ResourceManager.GetString("Unbekannt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unbekannt ähnelt.
        /// </summary>
        internal static string Unbekannt2 {
            get {
                // This key is distinct from Unbekannt. The two resolve independently.
                return ResourceManager.GetString("Unbekannt2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Undefiniert ähnelt.
        /// </summary>
        internal static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Ungleichmäßig ähnelt.
        /// </summary>
        internal static string Ungleichmaessig {
            get {
                return ResourceManager.GetString("Ungleichmaessig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungleichmäßige Überregnung ähnelt.
        /// </summary>
        internal static string UngleichmaßigeUberregnung {
            // The key contains ß next to unaccented letters and is compared exactly.
            get {
                return ResourceManager.GetString("UngleichmaßigeUberregnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unten Links ähnelt.
        /// </summary>
        internal static string UntenLinks {
            get {
                return ResourceManager.GetString("UntenLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unten Rechts ähnelt.
        /// </summary>
        internal static string UntenRechts {
            get {
                return ResourceManager.GetString("UntenRechts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unten Zentrum ähnelt.
        /// </summary>
        internal static string UntenZentrPu {
            get {
                return ResourceManager.GetString("UntenZentrPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verkehrsflächen: Unterführungen ähnelt.
        /// </summary>
        internal static string UnterirdischeVerkehrsanlagenKUnterfuhrungen {
            get {
                return ResourceManager.GetString("UnterirdischeVerkehrsanlagenKUnterfuhrungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefiniert ähnelt.
        /// </summary>
        internal static string UserDefined {
            get {
                // This key is distinct from Benutzerdefiniert and Benutzerdefiniert2. Each can be
                // translated on its own.
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Variabel ähnelt.
        /// </summary>
        internal static string Variabel {
            get {
                return ResourceManager.GetString("Variabel", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Verdungstung ähnelt.
        /// </summary>
        internal static string VerdungstungTyp {
            get {
                return ResourceManager.GetString("VerdungstungTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verdungstung ähnelt.
        /// </summary>
        internal static string Verdunstungen {
            get {
                return ResourceManager.GetString("Verdunstungen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verfahren Außengebiet ähnelt.
        /// </summary>
        internal static string VerfahrenAussengebiet {
            get {
                return ResourceManager.GetString("VerfahrenAussengebiet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Verfüllt ähnelt.
        /// </summary>
        internal static string Verfullt {
            get {
                return ResourceManager.GetString("Verfullt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überstau  (verfüllt): Keine Simulation ähnelt.
        /// </summary>
        internal static string VerfulltKeineSimulation {
            get {
                return ResourceManager.GetString("VerfulltKeineSimulation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungsbecken ähnelt.
        /// </summary>
        internal static string Versickerungsbecken {
            get {
                return ResourceManager.GetString("Versickerungsbecken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung ähnelt.
        /// </summary>
        internal static string Versickerungselement {
            get {
                return ResourceManager.GetString("Versickerungselement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerungselemente ähnelt.
        /// </summary>
        internal static string Versickerungselemente {
            get {
                return ResourceManager.GetString("Versickerungselemente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung ähnelt.
        /// </summary>
        internal static string VersickerungselementTyp {
            get {
                return ResourceManager.GetString("VersickerungselementTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung ähnelt.
        /// </summary>
        internal static string Versickerungsmulde {
            get {
                return ResourceManager.GetString("Versickerungsmulde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Versickerung ähnelt.
        /// </summary>
        internal static string Versickerungsschacht {
            get {
                return ResourceManager.GetString("Versickerungsschacht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verteilbauwerke ähnelt.
        /// </summary>
        internal static string Verteilbauwerke {
            get {
                return ResourceManager.GetString("Verteilbauwerke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verwende Verluste und Strömungszuschläge ähnelt.
        /// </summary>
        internal static string VerwendeVerlPuStromungszusPu {
            get {
                return ResourceManager.GetString("VerwendeVerlPuStromungszusPu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Symbolsichtbarkeit nach Anzahl  ähnelt.
        /// </summary>
        internal static string VisibleEqu {
            get {
                return ResourceManager.GetString("VisibleEqu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Symbolsichtbarkeit nach Anzahl 2 ähnelt.
        /// </summary>
        internal static string VisibleEqu2 {
            get {
                return ResourceManager.GetString("VisibleEqu2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Symbolsichtbarkeit nach Anzahl 5 ähnelt.
        /// </summary>
        internal static string VisibleEqu5 {
            get {
                return ResourceManager.GetString("VisibleEqu5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Volldurchlässig (undicht) ähnelt.
        /// </summary>
        internal static string Volldurchlassig {
            get {
                return ResourceManager.GetString("Volldurchlassig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorgänger ähnelt.
        /// </summary>
        internal static string Vorgaenger {
            get {
                return ResourceManager.GetString("Vorgaenger", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Vorhanden ähnelt.
        /// </summary>
        internal static string Vorhanden {
            get {
                return ResourceManager.GetString("Vorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die VVollMS ähnelt.
        /// </summary>
        internal static string VVollMs {
            get {
                return ResourceManager.GetString("VVollMs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wanddicke ähnelt.
        /// </summary>
        internal static string Wanddicke {
            get {
                return ResourceManager.GetString("Wanddicke", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warnung ähnelt.
        /// </summary>
        internal static string Warnung {
            get {
                return ResourceManager.GetString("Warnung", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand ähnelt.
        /// </summary>
        internal static string Wasserstand {
            get {
                return ResourceManager.GetString("Wasserstand", resourceCulture);
            }
        }
        
        /// <summary>
        /// Sucht eine lokalisierte Zeichenfolge, die Wasserstandsdifferenz im Schacht ähnelt.
        /// </summary>
        internal static string WasserstandsdifferenzSchachtObenUnten {
            get {
                return ResourceManager.GetString("WasserstandsdifferenzSchachtObenUnten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drosseltyp ähnelt.
        /// </summary>
        internal static string WasserstandTypDrossel {
            get {
                return ResourceManager.GetString("WasserstandTypDrossel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wasserstand über Sohle ähnelt.
        /// </summary>
        internal static string WasserstandUberSohle {
            get {
                return ResourceManager.GetString("WasserstandUberSohle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehr ähnelt.
        /// </summary>
        internal static string Wehr {
            get {
                return ResourceManager.GetString("Wehr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehre ähnelt.
        /// </summary>
        internal static string Wehre {
            get {
                return ResourceManager.GetString("Wehre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wehrtyp ähnelt.
        /// </summary>
        internal static string WehrTyp {
            get {
                return ResourceManager.GetString("WehrTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wert [mm] ähnelt.
        /// </summary>
        internal static string WertMm {
            get {
                return ResourceManager.GetString("WertMm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die W (Nichtidentifizierter Werkstoff) ähnelt.
        /// </summary>
        internal static string WNichtidentifizierterWerkstoff {
            get {
                return ResourceManager.GetString("WNichtidentifizierterWerkstoff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wohngebiete ähnelt.
        /// </summary>
        internal static string Wohngebiete {
            get {
                return ResourceManager.GetString("Wohngebiete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 0 - 5.000 Einwohner ähnelt.
        /// </summary>
        internal static string X0Bis5Pu000Einwohner {
            get {
                return ResourceManager.GetString("X0Bis5Pu000Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 10.000 - 50.000 Einwohner ähnelt.
        /// </summary>
        internal static string X10Pu000Bis50Pu000Einwohner {
            get {
                return ResourceManager.GetString("X10Pu000Bis50Pu000Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 1/d ähnelt.
        /// </summary>
        internal static string X1DPn {
            get {
                return ResourceManager.GetString("X1DPn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 50.000 - 250.000 Einwohner ähnelt.
        /// </summary>
        internal static string X50Pu000Bis250Pu000Einwohner {
            get {
                return ResourceManager.GetString("X50Pu000Bis250Pu000Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 5.000 - 10.000 Einwohner ähnelt.
        /// </summary>
        internal static string X5Pu000Bis10Pu000Einwohner {
            get {
                return ResourceManager.GetString("X5Pu000Bis10Pu000Einwohner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verlauf XML-Validierung ähnelt.
        /// </summary>
        internal static string XMLValidierungPp {
            get {
                return ResourceManager.GetString("XMLValidierungPp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zebev-Parameter ähnelt.
        /// </summary>
        internal static string ZebevParameter {
            get {
                return ResourceManager.GetString("ZebevParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zebev-Serie ähnelt.
        /// </summary>
        internal static string ZebevSerie {
            get {
                return ResourceManager.GetString("ZebevSerie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        internal static string Zeit {
            get {
                return ResourceManager.GetString("Zeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitmuster ähnelt.
        /// </summary>
        internal static string Zeitmuster {
            get {
                return ResourceManager.GetString("Zeitmuster", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitpunkt ähnelt.
        /// </summary>
        internal static string Zeitpunkt {
            get {
                return ResourceManager.GetString("Zeitpunkt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihe ähnelt.
        /// </summary>
        internal static string Zeitreihe {
            get {
                return ResourceManager.GetString("Zeitreihe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitreihen-Typ ähnelt.
        /// </summary>
        internal static string ZeitreiheTyp {
            get {
                return ResourceManager.GetString("ZeitreiheTyp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zentrum ähnelt.
        /// </summary>
        internal static string Zentrum {
            get {
                return ResourceManager.GetString("Zentrum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Z (Ziegelwerk) ähnelt.
        /// </summary>
        internal static string ZGZiegelwerk {
            get {
                return ResourceManager.GetString("ZGZiegelwerk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufluss ähnelt.
        /// </summary>
        internal static string Zufluss {
            get {
                return ResourceManager.GetString("Zufluss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulauf ähnelt.
        /// </summary>
        internal static string Zulauf {
            get {
                return ResourceManager.GetString("Zulauf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zul.Überflutungshaeufigkeit ähnelt.
        /// </summary>
        internal static string ZulUeberflutungshaeufigkeit {
            get {
                return ResourceManager.GetString("ZulUeberflutungshaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulässige überstauhäufigkeit ähnelt.
        /// </summary>
        internal static string ZulUeberstauhaeufigkeit {
            get {
                return ResourceManager.GetString("ZulUeberstauhaeufigkeit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zulässiges Überstauvolumen [m²] ähnelt.
        /// </summary>
        internal static string ZulUeberstauvolumen {
            get {
                return ResourceManager.GetString("ZulUeberstauvolumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche EF-Tabelle ähnelt.
        /// </summary>
        internal static string ZusEntlastungsfrachtTabelle {
            get {
                return ResourceManager.GetString("ZusEntlastungsfrachtTabelle", resourceCulture);
            }
        }
    }
}
