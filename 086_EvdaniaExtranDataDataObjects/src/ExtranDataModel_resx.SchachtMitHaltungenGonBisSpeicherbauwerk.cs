namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string SchachtMitHaltungenGonDO_H4_Zusatztext_1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Zusatztext_1", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_H4_Zusatztext_1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Zusatztext_1_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_H4_Zusatztext_2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Zusatztext_2", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_H4_Zusatztext_2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_H4_Zusatztext_2_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Haltung1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung1", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Haltung1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung1_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Haltung2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung2", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Haltung2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung2_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Haltung3 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung3", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Haltung3_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung3_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Haltung4 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung4", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Haltung4_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Haltung4_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Kanalart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Kanalart", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Kanalart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Kanalart_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Materialart {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Materialart", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Materialart_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Materialart_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Planungsstatus {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Planungsstatus", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Planungsstatus_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Planungsstatus_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Schacht {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Schacht", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Schacht_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Schacht_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Schachttiefe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Schachttiefe", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Schachttiefe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Schachttiefe_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Schachttiefe_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Schachttiefe_Unit", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Sohlhoehe {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Sohlhoehe", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Sohlhoehe_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Sohlhoehe_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Sohlhoehe_Unit {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Sohlhoehe_Unit", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_XKoordinate {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_XKoordinate", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_XKoordinate_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_XKoordinate_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_YKoordinate {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_YKoordinate", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_YKoordinate_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_YKoordinate_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Zusatztext_1 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Zusatztext_1", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Zusatztext_1_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Zusatztext_1_Description", resourceCulture);
            }
        }
        internal static string SchachtMitHaltungenGonDO_Zusatztext_2 {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Zusatztext_2", resourceCulture);
            }
        }
        
        internal static string SchachtMitHaltungenGonDO_Zusatztext_2_Description {
            get {
                return ResourceManager.GetString("SchachtMitHaltungenGonDO_Zusatztext_2_Description", resourceCulture);
            }
        }
        internal static string SchachtStoffkonzentrationDO_ClassName {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SchachtStoffkonzentrationDO_Description {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Description", resourceCulture);
            }
        }
        internal static string SchachtStoffkonzentrationDO_Schacht {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Schacht", resourceCulture);
            }
        }
        
        internal static string SchachtStoffkonzentrationDO_Schacht_Description {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Schacht_Description", resourceCulture);
            }
        }
        internal static string SchachtStoffkonzentrationDO_Stoff {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Stoff", resourceCulture);
            }
        }
        
        internal static string SchachtStoffkonzentrationDO_Stoff_Description {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Stoff_Description", resourceCulture);
            }
        }
        internal static string SchachtStoffkonzentrationDO_Trockenwetterkonzentration {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Trockenwetterkonzentration", resourceCulture);
            }
        }
        
        internal static string SchachtStoffkonzentrationDO_Trockenwetterkonzentration_Description {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Trockenwetterkonzentration_Description", resourceCulture);
            }
        }
        internal static string SchachtStoffkonzentrationDO_Trockenwetterkonzentration_Unit {
            get {
                return ResourceManager.GetString("SchachtStoffkonzentrationDO_Trockenwetterkonzentration_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_AktOeffnungsweite {
            get {
                return ResourceManager.GetString("SchieberDO_AktOeffnungsweite", resourceCulture);
            }
        }
        
        internal static string SchieberDO_AktOeffnungsweite_Description {
            get {
                return ResourceManager.GetString("SchieberDO_AktOeffnungsweite_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_AktOeffnungsweite_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_AktOeffnungsweite_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Anfangsstellung {
            get {
                return ResourceManager.GetString("SchieberDO_Anfangsstellung", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Anfangsstellung_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SchieberDO_Anfangsstellung_ConditionValidator1", resourceCulture);
            }
        }
        internal static string SchieberDO_Anfangsstellung_ConditionValidator2 {
            get {
                return ResourceManager.GetString("SchieberDO_Anfangsstellung_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Anfangsstellung_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Anfangsstellung_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Anfangsstellung_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_Anfangsstellung_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Auslassbeiwert {
            get {
                return ResourceManager.GetString("SchieberDO_Auslassbeiwert", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Auslassbeiwert_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Auslassbeiwert_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_ClassName {
            get {
                return ResourceManager.GetString("SchieberDO_ClassName", resourceCulture);
            }
        }
        internal static string SchieberDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("SchieberDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        internal static string SchieberDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("SchieberDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        internal static string SchieberDO_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_HoeheUnterkante {
            get {
                return ResourceManager.GetString("SchieberDO_HoeheUnterkante", resourceCulture);
            }
        }
        
        internal static string SchieberDO_HoeheUnterkante_Description {
            get {
                return ResourceManager.GetString("SchieberDO_HoeheUnterkante_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_HoeheUnterkante_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_HoeheUnterkante_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_MaximaleHubhoehe {
            get {
                return ResourceManager.GetString("SchieberDO_MaximaleHubhoehe", resourceCulture);
            }
        }
        
        internal static string SchieberDO_MaximaleHubhoehe_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SchieberDO_MaximaleHubhoehe_ConditionValidator1", resourceCulture);
            }
        }
        internal static string SchieberDO_MaximaleHubhoehe_ConditionValidator2 {
            get {
                return ResourceManager.GetString("SchieberDO_MaximaleHubhoehe_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string SchieberDO_MaximaleHubhoehe_Description {
            get {
                return ResourceManager.GetString("SchieberDO_MaximaleHubhoehe_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_MaximaleHubhoehe_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_MaximaleHubhoehe_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_MaxOeffnungsweite {
            get {
                return ResourceManager.GetString("SchieberDO_MaxOeffnungsweite", resourceCulture);
            }
        }
        
        internal static string SchieberDO_MaxOeffnungsweite_Description {
            get {
                return ResourceManager.GetString("SchieberDO_MaxOeffnungsweite_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_MaxOeffnungsweite_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_MaxOeffnungsweite_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Nulllage {
            get {
                return ResourceManager.GetString("SchieberDO_Nulllage", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Nulllage_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Nulllage_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Nulllage_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_Nulllage_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Oeffnungszeit {
            get {
                return ResourceManager.GetString("SchieberDO_Oeffnungszeit", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Oeffnungszeit_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Oeffnungszeit_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Oeffnungszeit_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_Oeffnungszeit_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_ProfiltypSchieber {
            get {
                return ResourceManager.GetString("SchieberDO_ProfiltypSchieber", resourceCulture);
            }
        }
        
        internal static string SchieberDO_ProfiltypSchieber_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SchieberDO_ProfiltypSchieber_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SchieberDO_ProfiltypSchieber_Description {
            get {
                return ResourceManager.GetString("SchieberDO_ProfiltypSchieber_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Rueckschlagklappe {
            get {
                return ResourceManager.GetString("SchieberDO_Rueckschlagklappe", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Rueckschlagklappe_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Rueckschlagklappe_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Stellung {
            get {
                return ResourceManager.GetString("SchieberDO_Stellung", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Stellung_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Stellung_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Stellung_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_Stellung_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Typ {
            get {
                return ResourceManager.GetString("SchieberDO_Typ", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Typ_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Typ_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Verfahrgeschwindigkeit {
            get {
                return ResourceManager.GetString("SchieberDO_Verfahrgeschwindigkeit", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Verfahrgeschwindigkeit_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SchieberDO_Verfahrgeschwindigkeit_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Verfahrgeschwindigkeit_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Verfahrgeschwindigkeit_Description", resourceCulture);
            }
        }
        internal static string SchieberDO_Verfahrgeschwindigkeit_Unit {
            get {
                return ResourceManager.GetString("SchieberDO_Verfahrgeschwindigkeit_Unit", resourceCulture);
            }
        }
        internal static string SchieberDO_Verluste {
            get {
                return ResourceManager.GetString("SchieberDO_Verluste", resourceCulture);
            }
        }
        
        internal static string SchieberDO_Verluste_Description {
            get {
                return ResourceManager.GetString("SchieberDO_Verluste_Description", resourceCulture);
            }
        }
        internal static string SegmentklasseDO_ClassName {
            get {
                return ResourceManager.GetString("SegmentklasseDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SegmentklasseDO_Description {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Description", resourceCulture);
            }
        }
        internal static string SegmentklasseDO_Typ {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Typ", resourceCulture);
            }
        }
        
        internal static string SegmentklasseDO_Typ_Description {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Typ_Description", resourceCulture);
            }
        }
        internal static string SegmentklasseDO_Wert {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Wert", resourceCulture);
            }
        }
        
        internal static string SegmentklasseDO_Wert_Description {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Wert_Description", resourceCulture);
            }
        }
        internal static string SegmentklasseDO_Zeitreihe {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Zeitreihe", resourceCulture);
            }
        }
        
        internal static string SegmentklasseDO_Zeitreihe_Description {
            get {
                return ResourceManager.GetString("SegmentklasseDO_Zeitreihe_Description", resourceCulture);
            }
        }
        internal static string ShapeFileDO_ClassName {
            get {
                return ResourceManager.GetString("ShapeFileDO_ClassName", resourceCulture);
            }
        }
        
        internal static string ShapeFileDO_Description {
            get {
                return ResourceManager.GetString("ShapeFileDO_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_AlteHE6Werte {
            get {
                return ResourceManager.GetString("SonderprofilDO_AlteHE6Werte", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_AlteHE6Werte_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_AlteHE6Werte_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_ClassName {
            get {
                return ResourceManager.GetString("SonderprofilDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Geschlossen {
            get {
                return ResourceManager.GetString("SonderprofilDO_Geschlossen", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Geschlossen_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Geschlossen_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Kurzbezeichnung {
            get {
                return ResourceManager.GetString("SonderprofilDO_Kurzbezeichnung", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Kurzbezeichnung_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Kurzbezeichnung_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Langbezeichnung {
            get {
                return ResourceManager.GetString("SonderprofilDO_Langbezeichnung", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Langbezeichnung_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Langbezeichnung_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_MaxProfilHoehe {
            get {
                return ResourceManager.GetString("SonderprofilDO_MaxProfilHoehe", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_MaxProfilHoehe_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_MaxProfilHoehe_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_NameTabelle {
            get {
                return ResourceManager.GetString("SonderprofilDO_NameTabelle", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_NameTabelle_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Normiert {
            get {
                return ResourceManager.GetString("SonderprofilDO_Normiert", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Normiert_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Normiert_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Profilbild {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilbild", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Profilbild_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilbild_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Profilbreite {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilbreite", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Profilbreite_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilbreite_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Profilbreite_Unit {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilbreite_Unit", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Profilhoehe {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilhoehe", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Profilhoehe_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilhoehe_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Profilhoehe_Unit {
            get {
                return ResourceManager.GetString("SonderprofilDO_Profilhoehe_Unit", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Realprofil {
            get {
                return ResourceManager.GetString("SonderprofilDO_Realprofil", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Realprofil_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Realprofil_Description", resourceCulture);
            }
        }
        internal static string SonderprofilDO_Tabelle {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator2 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator3 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator4 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator5 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator5", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_ConditionValidator6 {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_ConditionValidator6", resourceCulture);
            }
        }
        
        internal static string SonderprofilDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("SonderprofilDO_Tabelle_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_Absetzwirkung {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Absetzwirkung", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Absetzwirkung_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Absetzwirkung_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_ClassName {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_ClassName", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_HoeheVollfuellung {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_HoeheVollfuellung", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_HoeheVollfuellung_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_HoeheVollfuellung_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_HoeheVollfuellung_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_HoeheVollfuellung_Unit", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_MaxVolumen {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_MaxVolumen", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_MaxVolumen_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_MaxVolumen_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_MaxVolumen_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_MaxVolumen_Unit", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_NameTabelle {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_NameTabelle", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_NameTabelle_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_NameTabelle_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_Tabelle {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator1 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator2 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator3 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator3", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator4 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator4", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator5 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator5", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_ConditionValidator6 {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_ConditionValidator6", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Tabelle_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Tabelle_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_Ueberstauflaeche {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Ueberstauflaeche", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Ueberstauflaeche_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Ueberstauflaeche_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_Ueberstauflaeche_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Ueberstauflaeche_Unit", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_Verdunstungsfaktor {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Verdunstungsfaktor", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_Verdunstungsfaktor_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_Verdunstungsfaktor_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_VerdunstungsVerlust {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VerdunstungsVerlust", resourceCulture);
            }
        }
        
        internal static string SpeicherbauwerkDO_VerdunstungsVerlust_Description {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VerdunstungsVerlust_Description", resourceCulture);
            }
        }
        internal static string SpeicherbauwerkDO_VerdunstungsVerlust_Unit {
            get {
                return ResourceManager.GetString("SpeicherbauwerkDO_VerdunstungsVerlust_Unit", resourceCulture);
            }
        }
    }
}
