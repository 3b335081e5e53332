namespace Evdania.HE_Editor.Core.Properties {
    public partial class Resources {
        
        public static string Regendiagramm {
            get {
                return ResourceManager.GetString("Regendiagramm", resourceCulture);
            }
        }
        
        public static string RegendiagrammFensterNichtErzeugt {
            get {
                return ResourceManager.GetString("RegendiagrammFensterNichtErzeugt", resourceCulture);
            }
        }
        
        public static string Regenraster {
            get {
                return ResourceManager.GetString("Regenraster", resourceCulture);
            }
        }
        
        public static string RegenrasterEndeMussSpaeterAlsStartSein {
            get {
                return ResourceManager.GetString("RegenrasterEndeMussSpaeterAlsStartSein", resourceCulture);
            }
        }
        
        public static string RegenrasterHystem {
            get {
                return ResourceManager.GetString("RegenrasterHystem", resourceCulture);
            }
        }
        
        public static string RegenrasterPruefungOk {
            get {
                return ResourceManager.GetString("RegenrasterPruefungOk", resourceCulture);
            }
        }
        
        public static string RegenrasterZeitraumLang {
            get {
                return ResourceManager.GetString("RegenrasterZeitraumLang", resourceCulture);
            }
        }
        
        public static string RegenreiheFehlt {
            get {
                return ResourceManager.GetString("RegenreiheFehlt", resourceCulture);
            }
        }
        
        public static string RegenreiheHatAusfallZeiten {
            get {
                return ResourceManager.GetString("RegenreiheHatAusfallZeiten", resourceCulture);
            }
        }
        
        public static string Regenreihen {
            get {
                return ResourceManager.GetString("Regenreihen", resourceCulture);
            }
        }
        
        public static string RegenreiheUeberschreiben {
            get {
                return ResourceManager.GetString("RegenreiheUeberschreiben", resourceCulture);
            }
        }
        
        public static string Regenschreiber {
            get {
                return ResourceManager.GetString("Regenschreiber", resourceCulture);
            }
        }
        
        public static string RegenschreiberMittlBefestigungsgrad {
            get {
                return ResourceManager.GetString("RegenschreiberMittlBefestigungsgrad", resourceCulture);
            }
        }
        
        public static string RegenschrZuordnUnvollstaendig {
            get {
                return ResourceManager.GetString("RegenschrZuordnUnvollstaendig", resourceCulture);
            }
        }
        
        public static string Regenwasser {
            get {
                return ResourceManager.GetString("Regenwasser", resourceCulture);
            }
        }
        
        public static string Regenwasserbehandlungen {
            get {
                return ResourceManager.GetString("Regenwasserbehandlungen", resourceCulture);
            }
        }
        
        public static string Regeschreiber {
            get {
                return ResourceManager.GetString("Regeschreiber", resourceCulture);
            }
        }
        
        public static string ReplaceExistingValues {
            get {
                return ResourceManager.GetString("ReplaceExistingValues", resourceCulture);
            }
        }
        
        public static string RigoleInsKanalnetz {
            get {
                return ResourceManager.GetString("RigoleInsKanalnetz", resourceCulture);
            }
        }
        
        public static string Risikoklassen {
            get {
                return ResourceManager.GetString("Risikoklassen", resourceCulture);
            }
        }
        
        public static string RisikoklassenErstellt {
            get {
                return ResourceManager.GetString("RisikoklassenErstellt", resourceCulture);
            }
        }
        
        public static string rohr {
            get {
                return ResourceManager.GetString("rohr", resourceCulture);
            }
        }
        
        public static string RWBHaltungDrossel {
            get {
                return ResourceManager.GetString("RWBHaltungDrossel", resourceCulture);
            }
        }
        
        public static string RWBHaltungUeberlauf {
            get {
                return ResourceManager.GetString("RWBHaltungUeberlauf", resourceCulture);
            }
        }
        
        public static string RWBHaltungUeberlaufDrain {
            get {
                return ResourceManager.GetString("RWBHaltungUeberlaufDrain", resourceCulture);
            }
        }
        
        public static string RWBHaltungUeberlaufDrossel {
            get {
                return ResourceManager.GetString("RWBHaltungUeberlaufDrossel", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Save_16x {
            get {
                object obj = ResourceManager.GetObject("Save_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Schacht {
            get {
                return ResourceManager.GetString("Schacht", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap schachthoeheninterpolation {
            get {
                object obj = ResourceManager.GetObject("schachthoeheninterpolation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SchachtschnittBeschriftungAnzeigen {
            get {
                return ResourceManager.GetString("SchachtschnittBeschriftungAnzeigen", resourceCulture);
            }
        }
        
        public static string SchachtschnittNaechsterSchacht {
            get {
                return ResourceManager.GetString("SchachtschnittNaechsterSchacht", resourceCulture);
            }
        }
        
        public static string Schaechte {
            get {
                return ResourceManager.GetString("Schaechte", resourceCulture);
            }
        }
        
        public static string SchaechteTauschen {
            get {
                return ResourceManager.GetString("SchaechteTauschen", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap schaechtetauschen1 {
            get {
                object obj = ResourceManager.GetObject("schaechtetauschen1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string SchaechteTauschenFrage {
            get {
                return ResourceManager.GetString("SchaechteTauschenFrage", resourceCulture);
            }
        }
        
        public static string Schließen {
            get {
                return ResourceManager.GetString("Schließen", resourceCulture);
            }
        }
        
        public static string Schmelztemp {
            get {
                return ResourceManager.GetString("Schmelztemp", resourceCulture);
            }
        }
        
        public static string Schmutzwasser {
            get {
                return ResourceManager.GetString("Schmutzwasser", resourceCulture);
            }
        }
        
        public static string Schneetiefe {
            get {
                return ResourceManager.GetString("Schneetiefe", resourceCulture);
            }
        }
        
        public static string Schullizenz {
            get {
                return ResourceManager.GetString("Schullizenz", resourceCulture);
            }
        }
        
        public static string SchwellenH_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("SchwellenH_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string SchwellenL_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("SchwellenL_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string SettingsCouldNotLoad {
            get {
                return ResourceManager.GetString("SettingsCouldNotLoad", resourceCulture);
            }
        }
        
        public static string SfAssistentUeberregnungWarnung {
            get {
                return ResourceManager.GetString("SfAssistentUeberregnungWarnung", resourceCulture);
            }
        }
        
        public static string Shapedateien {
            get {
                return ResourceManager.GetString("Shapedateien", resourceCulture);
            }
        }
        
        public static string ShapefileCouldNotBeOpened {
            get {
                return ResourceManager.GetString("ShapefileCouldNotBeOpened", resourceCulture);
            }
        }
        
        public static string ShapeimportAusgewaehlteZuordnungsdateiNichtKompatibel {
            get {
                return ResourceManager.GetString("ShapeimportAusgewaehlteZuordnungsdateiNichtKompatibel", resourceCulture);
            }
        }
        
        public static string ShapeImportDataSourceNoValues {
            get {
                return ResourceManager.GetString("ShapeImportDataSourceNoValues", resourceCulture);
            }
        }
        
        public static string ShapeimportDuplicatesInNameColumn {
            get {
                return ResourceManager.GetString("ShapeimportDuplicatesInNameColumn", resourceCulture);
            }
        }
        
        public static string ShapeimportZuordnung {
            get {
                return ResourceManager.GetString("ShapeimportZuordnung", resourceCulture);
            }
        }
        
        public static string ShapeimportZuordnungAusVorlageNichtAngewendet {
            get {
                return ResourceManager.GetString("ShapeimportZuordnungAusVorlageNichtAngewendet", resourceCulture);
            }
        }
        
        public static string ShpMissingFile {
            get {
                return ResourceManager.GetString("ShpMissingFile", resourceCulture);
            }
        }
        
        public static string Siedlungstypen {
            get {
                return ResourceManager.GetString("Siedlungstypen", resourceCulture);
            }
        }
        
        public static string SimulationHystem {
            get {
                return ResourceManager.GetString("SimulationHystem", resourceCulture);
            }
        }
        
        public static string Simulationszeitschritt_s {
            get {
                return ResourceManager.GetString("Simulationszeitschritt_s", resourceCulture);
            }
        }
        
        public static string Sohle_m_absolut {
            get {
                return ResourceManager.GetString("Sohle_m_absolut", resourceCulture);
            }
        }
        
        public static string Sohle_mNN {
            get {
                return ResourceManager.GetString("Sohle_mNN", resourceCulture);
            }
        }
        
        public static string Sohlhoehe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Sohlhoehe_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string SohlhoeheEingeben {
            get {
                return ResourceManager.GetString("SohlhoeheEingeben", resourceCulture);
            }
        }
        
        public static string SolhoeheOben {
            get {
                return ResourceManager.GetString("SolhoeheOben", resourceCulture);
            }
        }
        
        public static string SolhoeheUnten {
            get {
                return ResourceManager.GetString("SolhoeheUnten", resourceCulture);
            }
        }
        
        public static string SonderprofileUndGerinne {
            get {
                return ResourceManager.GetString("SonderprofileUndGerinne", resourceCulture);
            }
        }
        
        public static string SonderProfilHeaderBreite {
            get {
                return ResourceManager.GetString("SonderProfilHeaderBreite", resourceCulture);
            }
        }
        
        public static string SonderProfilHeaderHoehe {
            get {
                return ResourceManager.GetString("SonderProfilHeaderHoehe", resourceCulture);
            }
        }
        
        public static string SpeicherschachthoehenGridHoehe {
            get {
                return ResourceManager.GetString("SpeicherschachthoehenGridHoehe", resourceCulture);
            }
        }
        
        public static string SpeicherschachthoehenGridHoeheAbSohle {
            get {
                return ResourceManager.GetString("SpeicherschachthoehenGridHoeheAbSohle", resourceCulture);
            }
        }
        
        public static string SpeicherschachthoehenGridNr {
            get {
                return ResourceManager.GetString("SpeicherschachthoehenGridNr", resourceCulture);
            }
        }
        
        public static string SpeicherschachthoehenGridOberflaeche {
            get {
                return ResourceManager.GetString("SpeicherschachthoehenGridOberflaeche", resourceCulture);
            }
        }
        
        public static string SpeicherschachthoehenGridVolumen {
            get {
                return ResourceManager.GetString("SpeicherschachthoehenGridVolumen", resourceCulture);
            }
        }
        
        public static string SpeicherschachtVolumenSetzen {
            get {
                return ResourceManager.GetString("SpeicherschachtVolumenSetzen", resourceCulture);
            }
        }
        
        public static string SprachumstellungErfordertNeustart {
            get {
                return ResourceManager.GetString("SprachumstellungErfordertNeustart", resourceCulture);
            }
        }
        
        public static string SQLiteExceptionMessage {
            get {
                return ResourceManager.GetString("SQLiteExceptionMessage", resourceCulture);
            }
        }
        
        public static string Standardisiert {
            get {
                return ResourceManager.GetString("Standardisiert", resourceCulture);
            }
        }
        
        public static string StarkregenBibliothekImportAbgeschlossen {
            get {
                return ResourceManager.GetString("StarkregenBibliothekImportAbgeschlossen", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string Startknoten {
            get {
                return ResourceManager.GetString("Startknoten", resourceCulture);
            }
        }
        
        public static string StartknotenWaehlen {
            get {
                return ResourceManager.GetString("StartknotenWaehlen", resourceCulture);
            }
        }
        
        public static string StrasseAnzHaltungEine {
            get {
                return ResourceManager.GetString("StrasseAnzHaltungEine", resourceCulture);
            }
        }
        
        public static string StrasseAnzHaltungKeine {
            get {
                return ResourceManager.GetString("StrasseAnzHaltungKeine", resourceCulture);
            }
        }
        
        public static string StrasseAnzHaltungMehrere {
            get {
                return ResourceManager.GetString("StrasseAnzHaltungMehrere", resourceCulture);
            }
        }
        
        public static string Strassen {
            get {
                return ResourceManager.GetString("Strassen", resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString("String1", resourceCulture);
            }
        }
        
        public static string String2 {
            get {
                return ResourceManager.GetString("String2", resourceCulture);
            }
        }
        
        public static string Stroffgroessen {
            get {
                return ResourceManager.GetString("Stroffgroessen", resourceCulture);
            }
        }
        
        public static string SubnetzAssistHatAuslass {
            get {
                return ResourceManager.GetString("SubnetzAssistHatAuslass", resourceCulture);
            }
        }
        
        public static string SubnetzAssistHatVersickerungslement {
            get {
                return ResourceManager.GetString("SubnetzAssistHatVersickerungslement", resourceCulture);
            }
        }
        
        public static string SubnetzAssistKante {
            get {
                return ResourceManager.GetString("SubnetzAssistKante", resourceCulture);
            }
        }
        
        public static string SubnetzAssistSubnetz {
            get {
                return ResourceManager.GetString("SubnetzAssistSubnetz", resourceCulture);
            }
        }
        
        public static string SubnetzeLoeschen {
            get {
                return ResourceManager.GetString("SubnetzeLoeschen", resourceCulture);
            }
        }
        
        public static string Tab0Koordinaten {
            get {
                return ResourceManager.GetString("Tab0Koordinaten", resourceCulture);
            }
        }
        
        public static string TabAbsturz {
            get {
                return ResourceManager.GetString("TabAbsturz", resourceCulture);
            }
        }
        
        public static string TabAufsprung {
            get {
                return ResourceManager.GetString("TabAufsprung", resourceCulture);
            }
        }
        
        public static string TabDoppelteSchaechte {
            get {
                return ResourceManager.GetString("TabDoppelteSchaechte", resourceCulture);
            }
        }
        
        public static string TabEinzelschacht {
            get {
                return ResourceManager.GetString("TabEinzelschacht", resourceCulture);
            }
        }
        
        public static string TabExtranzeitschritt {
            get {
                return ResourceManager.GetString("TabExtranzeitschritt", resourceCulture);
            }
        }
        
        public static string TabHaltungslaenge {
            get {
                return ResourceManager.GetString("TabHaltungslaenge", resourceCulture);
            }
        }
        
        public static string TabHochpunkt {
            get {
                return ResourceManager.GetString("TabHochpunkt", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Table_16x {
            get {
                object obj = ResourceManager.GetObject("Table_16x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string TabRegeln {
            get {
                return ResourceManager.GetString("TabRegeln", resourceCulture);
            }
        }
        
        public static string TabSammelGruppeEindeutig {
            get {
                return ResourceManager.GetString("TabSammelGruppeEindeutig", resourceCulture);
            }
        }
        
        public static string TabTiefpunkt {
            get {
                return ResourceManager.GetString("TabTiefpunkt", resourceCulture);
            }
        }
        
        public static string TestErfolg {
            get {
                return ResourceManager.GetString("TestErfolg", resourceCulture);
            }
        }
        
        public static System.Drawing.Bitmap Textstil {
            get {
                object obj = ResourceManager.GetObject("Textstil", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string ThiessenRSError1 {
            get {
                return ResourceManager.GetString("ThiessenRSError1", resourceCulture);
            }
        }
        
        public static string ThiessenRSErrorRsOhneKoordinaten {
            get {
                return ResourceManager.GetString("ThiessenRSErrorRsOhneKoordinaten", resourceCulture);
            }
        }
        
        public static string Tiefe_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Tiefe_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string TitelDateinameVarianteAuswahl {
            get {
                return ResourceManager.GetString("TitelDateinameVarianteAuswahl", resourceCulture);
            }
        }
        
        public static string ToolArbeitet {
            get {
                return ResourceManager.GetString("ToolArbeitet", resourceCulture);
            }
        }
        
        public static string ToolBeendet {
            get {
                return ResourceManager.GetString("ToolBeendet", resourceCulture);
            }
        }
        
        public static string Tooltip2ClickVerschiebungAbort {
            get {
                return ResourceManager.GetString("Tooltip2ClickVerschiebungAbort", resourceCulture);
            }
        }
        
        public static string Tooltip2ClickVerschiebungDefault {
            get {
                return ResourceManager.GetString("Tooltip2ClickVerschiebungDefault", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMulde_AnteilDrainage {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMulde_AnteilDrainage", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMulde_FlaecheVersickerung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMulde_FlaecheVersickerung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMulde_HydrLeitfaehigkeit {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMulde_HydrLeitfaehigkeit", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMulde_InHaltung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMulde_InHaltung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMulde_Volumen {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMulde_Volumen", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Checked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Checked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Unchecked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Unchecked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Checked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Checked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Unchecked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Unchecked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_Drosselleistung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_Drosselleistung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_Flaeche {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_Flaeche", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_FlaecheMulde {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_FlaecheMulde", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_Rigole {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_Rigole", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_SickerstreckeMulde {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_SickerstreckeMulde", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_InHaltung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_InHaltung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_NettoVolumenMulde {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_NettoVolumenMulde", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungMuldenRigolenSystem_VolumenDerMulde {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungMuldenRigolenSystem_VolumenDerMulde", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Checked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Checked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Unchecked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Unchecked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_Drosselleistung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_Drosselleistung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_Flaeche {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_Flaeche", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_HydrLeitfaehigkeit {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_HydrLeitfaehigkeit", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_InHaltung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_InHaltung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungRigole_NettovolumenRigole {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungRigole_NettovolumenRigole", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Checked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Checked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Unchecked {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Unchecked", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_Drosselleistung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_Drosselleistung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_Flaeche {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_Flaeche", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_HydrLeitfaehigkeit {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_HydrLeitfaehigkeit", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_InHaltung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_InHaltung", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_VolumenDrosselabfluss {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_VolumenDrosselabfluss", resourceCulture);
            }
        }
        
        public static string TooltipRegenwasserbehandlungVersickerungsbecken_VolumenVersickerung {
            get {
                return ResourceManager.GetString("TooltipRegenwasserbehandlungVersickerungsbecken_VolumenVersickerung", resourceCulture);
            }
        }
        
        public static string TrockenwetterdateiExistiertNicht {
            get {
                return ResourceManager.GetString("TrockenwetterdateiExistiertNicht", resourceCulture);
            }
        }
        
        public static string TrotzFehlernKonvertieren {
            get {
                return ResourceManager.GetString("TrotzFehlernKonvertieren", resourceCulture);
            }
        }
        
        public static string TViewDialog {
            get {
                return ResourceManager.GetString("TViewDialog", resourceCulture);
            }
        }
        
        public static string TViewTabellenansicht {
            get {
                return ResourceManager.GetString("TViewTabellenansicht", resourceCulture);
            }
        }
        
        public static string TViewTabelleOeffnen {
            get {
                return ResourceManager.GetString("TViewTabelleOeffnen", resourceCulture);
            }
        }
        
        public static string Typ {
            get {
                return ResourceManager.GetString("Typ", resourceCulture);
            }
        }
        
        public static string TYP_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("TYP_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string TypNichtGefunden {
            get {
                return ResourceManager.GetString("TypNichtGefunden", resourceCulture);
            }
        }
        
        public static string UCGeometriedatenBitteKanteAuswaehlen {
            get {
                return ResourceManager.GetString("UCGeometriedatenBitteKanteAuswaehlen", resourceCulture);
            }
        }
        
        public static string UCGeometriedatenHinweisInnereKante {
            get {
                return ResourceManager.GetString("UCGeometriedatenHinweisInnereKante", resourceCulture);
            }
        }
        
        public static string UCGeometriedatenHinweisKante {
            get {
                return ResourceManager.GetString("UCGeometriedatenHinweisKante", resourceCulture);
            }
        }
        
        public static string UcKanteProfil_ProfilgrafikKopieren {
            get {
                return ResourceManager.GetString("UcKanteProfil_ProfilgrafikKopieren", resourceCulture);
            }
        }
        
        public static string UcRohrContextMenuUebernehme {
            get {
                return ResourceManager.GetString("UcRohrContextMenuUebernehme", resourceCulture);
            }
        }
        
        public static string UCRohrUebernehmen {
            get {
                return ResourceManager.GetString("UCRohrUebernehmen", resourceCulture);
            }
        }
        
        public static string UcXYKoor_TooltipSetMouseCoordAbbrechen {
            get {
                return ResourceManager.GetString("UcXYKoor_TooltipSetMouseCoordAbbrechen", resourceCulture);
            }
        }
        
        public static string UcXYKoor_TooltipSetMouseCoordDefault {
            get {
                return ResourceManager.GetString("UcXYKoor_TooltipSetMouseCoordDefault", resourceCulture);
            }
        }
        
        public static string Ueberdeckung {
            get {
                return ResourceManager.GetString("Ueberdeckung", resourceCulture);
            }
        }
        
        public static string Ueberlauf {
            get {
                return ResourceManager.GetString("Ueberlauf", resourceCulture);
            }
        }
        
        public static string UeberschreibenVerdunstung {
            get {
                return ResourceManager.GetString("UeberschreibenVerdunstung", resourceCulture);
            }
        }
        
        public static string Ueberstroemungshoehe_Meter {
            get {
                return ResourceManager.GetString("Ueberstroemungshoehe_Meter", resourceCulture);
            }
        }
        
        public static string Uhrzeit {
            get {
                return ResourceManager.GetString("Uhrzeit", resourceCulture);
            }
        }
        
        public static string UnbekannteZeitzone {
            get {
                return ResourceManager.GetString("UnbekannteZeitzone", resourceCulture);
            }
        }
        
        public static string UngueltigerPfadMussteGekuerztWerden {
            get {
                return ResourceManager.GetString("UngueltigerPfadMussteGekuerztWerden", resourceCulture);
            }
        }
        
        public static string Unterhalb {
            get {
                return ResourceManager.GetString("Unterhalb", resourceCulture);
            }
        }
        
        public static string Variabler_Zeitschritt {
            get {
                return ResourceManager.GetString("Variabler_Zeitschritt", resourceCulture);
            }
        }
        
        public static string VarianteDateiname {
            get {
                return ResourceManager.GetString("VarianteDateiname", resourceCulture);
            }
        }
        
        public static string Verdunstungen {
            get {
                return ResourceManager.GetString("Verdunstungen", resourceCulture);
            }
        }
        
        public static string VerdunstungErstellt {
            get {
                return ResourceManager.GetString("VerdunstungErstellt", resourceCulture);
            }
        }
        
        public static string VerdunstungExistiertSchon {
            get {
                return ResourceManager.GetString("VerdunstungExistiertSchon", resourceCulture);
            }
        }
        
        public static string VerdunstungNichtErstellt {
            get {
                return ResourceManager.GetString("VerdunstungNichtErstellt", resourceCulture);
            }
        }
        
        public static string VerdunstungUeberschreibenFrage {
            get {
                return ResourceManager.GetString("VerdunstungUeberschreibenFrage", resourceCulture);
            }
        }
        
        public static string VerdunstungWaehlen {
            get {
                return ResourceManager.GetString("VerdunstungWaehlen", resourceCulture);
            }
        }
        
        public static string VerlustGeknickteGeometrieWarnung {
            get {
                return ResourceManager.GetString("VerlustGeknickteGeometrieWarnung", resourceCulture);
            }
        }
        
        public static string Versickerung {
            get {
                return ResourceManager.GetString("Versickerung", resourceCulture);
            }
        }
        
        public static string VersickerungMuldeRigole {
            get {
                return ResourceManager.GetString("VersickerungMuldeRigole", resourceCulture);
            }
        }
        
        public static string VersickerungUntergrund {
            get {
                return ResourceManager.GetString("VersickerungUntergrund", resourceCulture);
            }
        }
        
        public static string VerzExistiertNicht {
            get {
                return ResourceManager.GetString("VerzExistiertNicht", resourceCulture);
            }
        }
        
        public static string View_ElementeLoeschenFrage {
            get {
                return ResourceManager.GetString("View_ElementeLoeschenFrage", resourceCulture);
            }
        }
        
        public static string View_ElementLoeschenCaption {
            get {
                return ResourceManager.GetString("View_ElementLoeschenCaption", resourceCulture);
            }
        }
        
        public static string View_ElementLoeschenFrage {
            get {
                return ResourceManager.GetString("View_ElementLoeschenFrage", resourceCulture);
            }
        }
        
        public static string ViewCM_Loeschen {
            get {
                return ResourceManager.GetString("ViewCM_Loeschen", resourceCulture);
            }
        }
        
        public static string Vollfuellung_AbkFuerTooltip {
            get {
                return ResourceManager.GetString("Vollfuellung_AbkFuerTooltip", resourceCulture);
            }
        }
        
        public static string VolumenDrosselabfluss {
            get {
                return ResourceManager.GetString("VolumenDrosselabfluss", resourceCulture);
            }
        }
        
        public static string VolumenMulde {
            get {
                return ResourceManager.GetString("VolumenMulde", resourceCulture);
            }
        }
    }
}
