namespace Evdania.Extran.Data.DataObjects {
    internal partial class ExtranDataModel_resx {
        
        internal static string GesamtspeicherVolA102ParameterDO_TWabflussStundenspitze {
            get {
                return ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitze", resourceCulture);
            }
        }
        
        internal static string GesamtspeicherVolA102ParameterDO_TWabflussStundenspitze_Description {
            get {
                return ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitze_Description", resourceCulture);
            }
        }
        
        internal static string GesamtspeicherVolA102ParameterDO_TWabflussStundenspitzeOrigin {
            get {
                return ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitzeOrigin", resourceCulture);
            }
        }
        
        internal static string GesamtspeicherVolA102ParameterDO_TWabflussStundenspitzeOrigin_Description {
            get {
                return ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussStundenspitzeOrigin_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_AlkisId {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_AlkisId", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_AlkisId_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_AlkisId_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Befestigungsgrad {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Befestigungsgrad", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Befestigungsgrad_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Befestigungsgrad_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Befestigungsgrad_Unit {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Befestigungsgrad_Unit", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_BerechneterBefestigungsgrad {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_BerechneterBefestigungsgrad", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_BerechneterBefestigungsgrad_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_BerechneterBefestigungsgrad_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_BerechneterBefestigungsgrad_Unit {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_BerechneterBefestigungsgrad_Unit", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_ClassName {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_CV_ConditionClassValidator2 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_CV_ConditionClassValidator2", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_CV_ConditionClassValidator3 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_CV_ConditionClassValidator3", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_GeomChanged {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_GeomChanged", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_GeomChanged_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_GeomChanged_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Geometry {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Geometry", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Geometry_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Geometry_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Groesse {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Groesse", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Groesse_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Groesse_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Groesse_Unit {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Groesse_Unit", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Haltung {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Haltung", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Haltung_ConditionValidator1 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Haltung_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Haltung_ConditionValidator2 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Haltung_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Haltung_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Haltung_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsEinzugsflaeche {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsEinzugsflaeche", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsEinzugsflaeche_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsEinzugsflaeche_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsHaltungsflaeche {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsHaltungsflaeche", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsHaltungsflaeche_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsHaltungsflaeche_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsTwEinzugsflaeche {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsTwEinzugsflaeche", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_IsTwEinzugsflaeche_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_IsTwEinzugsflaeche_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Layer {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Layer", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Layer_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Layer_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Regenwasserbehandlung {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Regenwasserbehandlung", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Regenwasserbehandlung_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Regenwasserbehandlung_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Typ {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Typ", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Typ_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Zusatztext1 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Zusatztext1", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Zusatztext1_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Zusatztext1_Description", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Zusatztext2 {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Zusatztext2", resourceCulture);
            }
        }
        
        internal static string GipsEinzugsflaecheDO_Zusatztext2_Description {
            get {
                return ResourceManager.GetString("GipsEinzugsflaecheDO_Zusatztext2_Description", resourceCulture);
            }
        }
        
        internal static string GipsLayerDO_ClassName {
            get {
                return ResourceManager.GetString("GipsLayerDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GipsLayerDO_Description {
            get {
                return ResourceManager.GetString("GipsLayerDO_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Auslassbeiwert {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Auslassbeiwert", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Auslassbeiwert_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Auslassbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_ClassName {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_HoeheUnterkante {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_HoeheUnterkante", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_HoeheUnterkante_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_HoeheUnterkante_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_HoeheUnterkante_Unit {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_HoeheUnterkante_Unit", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Oeffnungszeit {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Oeffnungszeit", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Oeffnungszeit_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Oeffnungszeit_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Oeffnungszeit_Unit {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Oeffnungszeit_Unit", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_ProfiltypGS {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_ProfiltypGS", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_ProfiltypGS_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_ProfiltypGS_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Rueckschlagklappe {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Rueckschlagklappe", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Rueckschlagklappe_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Rueckschlagklappe_Description", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Typ {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Typ", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Typ_ConditionValidator1 {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Typ_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string GrundSeitenauslassDO_Typ_Description {
            get {
                return ResourceManager.GetString("GrundSeitenauslassDO_Typ_Description", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Aktiv {
            get {
                return ResourceManager.GetString("GruppeDO_Aktiv", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Aktiv_Description {
            get {
                return ResourceManager.GetString("GruppeDO_Aktiv_Description", resourceCulture);
            }
        }
        
        internal static string GruppeDO_AnzahlElems {
            get {
                return ResourceManager.GetString("GruppeDO_AnzahlElems", resourceCulture);
            }
        }
        
        internal static string GruppeDO_AnzahlElems_Description {
            get {
                return ResourceManager.GetString("GruppeDO_AnzahlElems_Description", resourceCulture);
            }
        }
        
        internal static string GruppeDO_ClassName {
            get {
                return ResourceManager.GetString("GruppeDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Description {
            get {
                return ResourceManager.GetString("GruppeDO_Description", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Metagruppe {
            get {
                return ResourceManager.GetString("GruppeDO_Metagruppe", resourceCulture);
            }
        }
        
        internal static string GruppeDO_Metagruppe_Description {
            get {
                return ResourceManager.GetString("GruppeDO_Metagruppe_Description", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_ClassName {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_ClassName", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Description {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Description", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Element {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Element", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Element_ConditionValidator1 {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Element_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Element_Description {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Element_Description", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Elementtyp {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Elementtyp", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Elementtyp_Description {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Elementtyp_Description", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_ElementtypDisplay {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_ElementtypDisplay", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_ElementtypDisplay_Description {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_ElementtypDisplay_Description", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Gruppe {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Gruppe", resourceCulture);
            }
        }
        
        internal static string GruppenzuordnungDO_Gruppe_Description {
            get {
                return ResourceManager.GetString("GruppenzuordnungDO_Gruppe_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_AnzahlFlaechen {
            get {
                return ResourceManager.GetString("HaltungHystemDO_AnzahlFlaechen", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_AnzahlFlaechen_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_AnzahlFlaechen_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_ClassName {
            get {
                return ResourceManager.GetString("HaltungHystemDO_ClassName", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_csWert {
            get {
                return ResourceManager.GetString("HaltungHystemDO_csWert", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_csWert_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_csWert_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_CV_ConditionClassValidator1 {
            get {
                return ResourceManager.GetString("HaltungHystemDO_CV_ConditionClassValidator1", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_cwWert {
            get {
                return ResourceManager.GetString("HaltungHystemDO_cwWert", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_cwWert_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_cwWert_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Erzeugen {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Erzeugen", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Erzeugen_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Erzeugen_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitDurchlaessig {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitDurchlaessig", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitDurchlaessig_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitDurchlaessig_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitDurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitUndurchlaessig {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_FliesszeitUndurchlaessig_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_FliesszeitUndurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Gesamtflaeche {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Gesamtflaeche", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Gesamtflaeche_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Gesamtflaeche_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Gesamtflaeche_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Gesamtflaeche_Unit", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustDurchlaessig {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustDurchlaessig", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustDurchlaessig_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustDurchlaessig_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustDurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustUndurchlaessig {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_MuldenverlustUndurchlaessig_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_MuldenverlustUndurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Neigungsklasse {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Neigungsklasse", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Neigungsklasse_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Neigungsklasse_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_RegenschreiberNr {
            get {
                return ResourceManager.GetString("HaltungHystemDO_RegenschreiberNr", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_RegenschreiberNr_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_RegenschreiberNr_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Rohr {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Rohr", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Rohr_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Rohr_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Rueckhalteparameter {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Rueckhalteparameter", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_Rueckhalteparameter_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_Rueckhalteparameter_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_UndurchlaessigeFlaeche {
            get {
                return ResourceManager.GetString("HaltungHystemDO_UndurchlaessigeFlaeche", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_UndurchlaessigeFlaeche_Description {
            get {
                return ResourceManager.GetString("HaltungHystemDO_UndurchlaessigeFlaeche_Description", resourceCulture);
            }
        }
        
        internal static string HaltungHystemDO_UndurchlaessigeFlaeche_Unit {
            get {
                return ResourceManager.GetString("HaltungHystemDO_UndurchlaessigeFlaeche_Unit", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_ClassName {
            get {
                return ResourceManager.GetString("HintergrundbildDO_ClassName", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_Description {
            get {
                return ResourceManager.GetString("HintergrundbildDO_Description", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_IsPixelLimitExceeded {
            get {
                return ResourceManager.GetString("HintergrundbildDO_IsPixelLimitExceeded", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_IsPixelLimitExceeded_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HintergrundbildDO_IsPixelLimitExceeded_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_IsPixelLimitExceeded_Description {
            get {
                return ResourceManager.GetString("HintergrundbildDO_IsPixelLimitExceeded_Description", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_Speicherort {
            get {
                return ResourceManager.GetString("HintergrundbildDO_Speicherort", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_Speicherort_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HintergrundbildDO_Speicherort_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HintergrundbildDO_Speicherort_Description {
            get {
                return ResourceManager.GetString("HintergrundbildDO_Speicherort_Description", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Aenderungsmass {
            get {
                return ResourceManager.GetString("HReglerDO_Aenderungsmass", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Aenderungsmass_Description {
            get {
                return ResourceManager.GetString("HReglerDO_Aenderungsmass_Description", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Aenderungsmass_Unit {
            get {
                return ResourceManager.GetString("HReglerDO_Aenderungsmass_Unit", resourceCulture);
            }
        }
        
        internal static string HReglerDO_ClassName {
            get {
                return ResourceManager.GetString("HReglerDO_ClassName", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Description {
            get {
                return ResourceManager.GetString("HReglerDO_Description", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Maximum {
            get {
                return ResourceManager.GetString("HReglerDO_Maximum", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Maximum_ConditionValidator1 {
            get {
                return ResourceManager.GetString("HReglerDO_Maximum_ConditionValidator1", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Maximum_ConditionValidator2 {
            get {
                return ResourceManager.GetString("HReglerDO_Maximum_ConditionValidator2", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Maximum_Description {
            get {
                return ResourceManager.GetString("HReglerDO_Maximum_Description", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Maximum_Unit {
            get {
                return ResourceManager.GetString("HReglerDO_Maximum_Unit", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Sollwert {
            get {
                return ResourceManager.GetString("HReglerDO_Sollwert", resourceCulture);
            }
        }
        
        internal static string HReglerDO_Sollwert_Description {
            get {
                return ResourceManager.GetString("HReglerDO_Sollwert_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_AbweichStationierung {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_AbweichStationierung", resourceCulture);
            }
        }

        internal static string EvdaniaLaengsschnittDO_AbweichStationierung_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_AbweichStationierung_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_ClassName {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_ClassName", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsBasis {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsBasis", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsBasis_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsBasis_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsDef {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsDef", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsDef_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsDef_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsInStranglaenge {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsInStranglaenge", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsInStranglaenge_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsInStranglaenge_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsOffsetLinks {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsOffsetLinks", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsOffsetLinks_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsOffsetLinks_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsOffsetRechts {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsOffsetRechts", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsOffsetRechts_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsOffsetRechts_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseLeftAlign {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseLeftAlign", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseLeftAlign_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseLeftAlign_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseLeftOffset {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseLeftOffset", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseLeftOffset_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseLeftOffset_Description", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseRightOffset {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseRightOffset", resourceCulture);
            }
        }
        
        internal static string EvdaniaLaengsschnittDO_HgLsUseRightOffset_Description {
            get {
                return ResourceManager.GetString("EvdaniaLaengsschnittDO_HgLsUseRightOffset_Description", resourceCulture);
            }
        }
    }
}
