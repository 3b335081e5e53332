namespace Evdania.Extran.Data.DataObjects
{
    internal partial class ExtranDataModel_resx
    {
        internal static string FlurstueckDO_Befestigungsgrad2 => ResourceManager.GetString("FlurstueckDO_Befestigungsgrad2", resourceCulture);

        internal static string FlurstueckDO_Befestigungsgrad2_Description => ResourceManager.GetString("FlurstueckDO_Befestigungsgrad2_Description", resourceCulture);

        internal static string FlurstueckDO_Befestigungsgrad2_Unit => ResourceManager.GetString("FlurstueckDO_Befestigungsgrad2_Unit", resourceCulture);

        internal static string FlurstueckDO_ClassName => ResourceManager.GetString("FlurstueckDO_ClassName", resourceCulture);

        internal static string FlurstueckDO_CV_ConditionClassValidator1 => ResourceManager.GetString("FlurstueckDO_CV_ConditionClassValidator1", resourceCulture);

        internal static string FlurstueckDO_CV_ConditionClassValidator2 => ResourceManager.GetString("FlurstueckDO_CV_ConditionClassValidator2", resourceCulture);

        internal static string FlurstueckDO_CV_ConditionClassValidator3 => ResourceManager.GetString("FlurstueckDO_CV_ConditionClassValidator3", resourceCulture);

        internal static string FlurstueckDO_CV_ConditionClassValidator4 => ResourceManager.GetString("FlurstueckDO_CV_ConditionClassValidator4", resourceCulture);

        internal static string FlurstueckDO_Description => ResourceManager.GetString("FlurstueckDO_Description", resourceCulture);

        internal static string FlurstueckDO_Flurstuecknummer => ResourceManager.GetString("FlurstueckDO_Flurstuecknummer", resourceCulture);

        internal static string FlurstueckDO_Flurstuecknummer_Description => ResourceManager.GetString("FlurstueckDO_Flurstuecknummer_Description", resourceCulture);

        internal static string FlurstueckDO_GeomChanged => ResourceManager.GetString("FlurstueckDO_GeomChanged", resourceCulture);

        internal static string FlurstueckDO_GeomChanged_Description => ResourceManager.GetString("FlurstueckDO_GeomChanged_Description", resourceCulture);

        internal static string FlurstueckDO_Geometry => ResourceManager.GetString("FlurstueckDO_Geometry", resourceCulture);

        internal static string FlurstueckDO_Geometry_Description => ResourceManager.GetString("FlurstueckDO_Geometry_Description", resourceCulture);

        internal static string FlurstueckDO_Groesse => ResourceManager.GetString("FlurstueckDO_Groesse", resourceCulture);

        internal static string FlurstueckDO_Groesse_Description => ResourceManager.GetString("FlurstueckDO_Groesse_Description", resourceCulture);

        internal static string FlurstueckDO_Groesse_Unit => ResourceManager.GetString("FlurstueckDO_Groesse_Unit", resourceCulture);

        internal static string FlurstueckDO_GroesseGeom => ResourceManager.GetString("FlurstueckDO_GroesseGeom", resourceCulture);

        internal static string FlurstueckDO_GroesseGeom_Description => ResourceManager.GetString("FlurstueckDO_GroesseGeom_Description", resourceCulture);

        internal static string FlurstueckDO_GroesseGeom_Unit => ResourceManager.GetString("FlurstueckDO_GroesseGeom_Unit", resourceCulture);

        internal static string FlurstueckDO_Haltung => ResourceManager.GetString("FlurstueckDO_Haltung", resourceCulture);

        internal static string FlurstueckDO_Haltung_Description => ResourceManager.GetString("FlurstueckDO_Haltung_Description", resourceCulture);

        internal static string FlurstueckDO_Regenschreiber => ResourceManager.GetString("FlurstueckDO_Regenschreiber", resourceCulture);

        internal static string FlurstueckDO_Regenschreiber_Description => ResourceManager.GetString("FlurstueckDO_Regenschreiber_Description", resourceCulture);

        internal static string FlurstueckDO_Regenwasserbehandlung => ResourceManager.GetString("FlurstueckDO_Regenwasserbehandlung", resourceCulture);

        internal static string FlurstueckDO_Regenwasserbehandlung_Description => ResourceManager.GetString("FlurstueckDO_Regenwasserbehandlung_Description", resourceCulture);

        internal static string FlurstueckDO_Restflaeche => ResourceManager.GetString("FlurstueckDO_Restflaeche", resourceCulture);

        internal static string FlurstueckDO_Restflaeche_Description => ResourceManager.GetString("FlurstueckDO_Restflaeche_Description", resourceCulture);

        internal static string FlurstueckDO_Restflaeche_Unit => ResourceManager.GetString("FlurstueckDO_Restflaeche_Unit", resourceCulture);

        internal static string FlurstueckDO_Typ => ResourceManager.GetString("FlurstueckDO_Typ", resourceCulture);

        internal static string FlurstueckDO_Typ_Description => ResourceManager.GetString("FlurstueckDO_Typ_Description", resourceCulture);

        internal static string FlurstueckDO_UnbefestigteFlaeche => ResourceManager.GetString("FlurstueckDO_UnbefestigteFlaeche", resourceCulture);

        internal static string FlurstueckDO_UnbefestigteFlaeche_Description => ResourceManager.GetString("FlurstueckDO_UnbefestigteFlaeche_Description", resourceCulture);

        internal static string FlurstueckDO_UnbefestigteFlaeche_Unit => ResourceManager.GetString("FlurstueckDO_UnbefestigteFlaeche_Unit", resourceCulture);

        internal static string FlurstueckDO_Zusatztext1 => ResourceManager.GetString("FlurstueckDO_Zusatztext1", resourceCulture);

        internal static string FlurstueckDO_Zusatztext1_Description => ResourceManager.GetString("FlurstueckDO_Zusatztext1_Description", resourceCulture);

        internal static string FlurstueckDO_Zusatztext2 => ResourceManager.GetString("FlurstueckDO_Zusatztext2", resourceCulture);

        internal static string FlurstueckDO_Zusatztext2_Description => ResourceManager.GetString("FlurstueckDO_Zusatztext2_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_ClassName => ResourceManager.GetString("FrachtAbflussAussengebietDO_ClassName", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_FrachtrateZeitschritt => ResourceManager.GetString("FrachtAbflussAussengebietDO_FrachtrateZeitschritt", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_FrachtrateZeitschritt_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_FrachtrateZeitschritt_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Gesamtfracht => ResourceManager.GetString("FrachtAbflussAussengebietDO_Gesamtfracht", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Gesamtfracht_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_Gesamtfracht_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Gesamtfracht_Unit => ResourceManager.GetString("FrachtAbflussAussengebietDO_Gesamtfracht_Unit", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Konzentration => ResourceManager.GetString("FrachtAbflussAussengebietDO_Konzentration", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Konzentration_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_Konzentration_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Konzentration_Unit => ResourceManager.GetString("FrachtAbflussAussengebietDO_Konzentration_Unit", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Schacht => ResourceManager.GetString("FrachtAbflussAussengebietDO_Schacht", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Schacht_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_Schacht_Description", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Stoffgroesse => ResourceManager.GetString("FrachtAbflussAussengebietDO_Stoffgroesse", resourceCulture);

        internal static string FrachtAbflussAussengebietDO_Stoffgroesse_Description => ResourceManager.GetString("FrachtAbflussAussengebietDO_Stoffgroesse_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_ClassName => ResourceManager.GetString("FrachtAbflussOberflaecheDO_ClassName", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_FrachtrateZeitschritt => ResourceManager.GetString("FrachtAbflussOberflaecheDO_FrachtrateZeitschritt", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_FrachtrateZeitschritt_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_FrachtrateZeitschritt_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Gesamtfracht => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Gesamtfracht", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Gesamtfracht_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Gesamtfracht_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Gesamtfracht_Unit => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Gesamtfracht_Unit", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Konzentration => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Konzentration", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Konzentration_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Konzentration_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Konzentration_Unit => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Konzentration_Unit", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Rohr => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Rohr", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Rohr_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Rohr_Description", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Stoffgroesse => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Stoffgroesse", resourceCulture);

        internal static string FrachtAbflussOberflaecheDO_Stoffgroesse_Description => ResourceManager.GetString("FrachtAbflussOberflaecheDO_Stoffgroesse_Description", resourceCulture);

        internal static string FremdwasserParameterDO_Abflussparameter => ResourceManager.GetString("FremdwasserParameterDO_Abflussparameter", resourceCulture);

        internal static string FremdwasserParameterDO_Abflussparameter_Description => ResourceManager.GetString("FremdwasserParameterDO_Abflussparameter_Description", resourceCulture);

        internal static string FremdwasserParameterDO_ClassName => ResourceManager.GetString("FremdwasserParameterDO_ClassName", resourceCulture);

        internal static string FremdwasserParameterDO_Description => ResourceManager.GetString("FremdwasserParameterDO_Description", resourceCulture);

        internal static string FremdwasserParameterDO_Regenschreiber => ResourceManager.GetString("FremdwasserParameterDO_Regenschreiber", resourceCulture);

        internal static string FremdwasserParameterDO_Regenschreiber_Description => ResourceManager.GetString("FremdwasserParameterDO_Regenschreiber_Description", resourceCulture);

        internal static string GelaendeaenderungDO_Absolut => ResourceManager.GetString("GelaendeaenderungDO_Absolut", resourceCulture);

        internal static string GelaendeaenderungDO_Absolut_Description => ResourceManager.GetString("GelaendeaenderungDO_Absolut_Description", resourceCulture);

        internal static string GelaendeaenderungDO_ClassName => ResourceManager.GetString("GelaendeaenderungDO_ClassName", resourceCulture);

        internal static string GelaendeaenderungDO_CV_ConditionClassValidator1 => ResourceManager.GetString("GelaendeaenderungDO_CV_ConditionClassValidator1", resourceCulture);

        internal static string GelaendeaenderungDO_CV_ConditionClassValidator2 => ResourceManager.GetString("GelaendeaenderungDO_CV_ConditionClassValidator2", resourceCulture);

        internal static string GelaendeaenderungDO_Description => ResourceManager.GetString("GelaendeaenderungDO_Description", resourceCulture);

        internal static string GelaendeaenderungDO_Geometry => ResourceManager.GetString("GelaendeaenderungDO_Geometry", resourceCulture);

        internal static string GelaendeaenderungDO_Geometry_Description => ResourceManager.GetString("GelaendeaenderungDO_Geometry_Description", resourceCulture);

        internal static string GelaendeaenderungDO_Hoehenaenderung => ResourceManager.GetString("GelaendeaenderungDO_Hoehenaenderung", resourceCulture);

        internal static string GelaendeaenderungDO_Hoehenaenderung_Description => ResourceManager.GetString("GelaendeaenderungDO_Hoehenaenderung_Description", resourceCulture);

        internal static string GelaendeaenderungDO_Hoehenaenderung_Unit => ResourceManager.GetString("GelaendeaenderungDO_Hoehenaenderung_Unit", resourceCulture);

        internal static string GelaendemodellRasterDO_ClassName => ResourceManager.GetString("GelaendemodellRasterDO_ClassName", resourceCulture);

        internal static string GelaendemodellRasterDO_CV_ConditionClassValidator1 => ResourceManager.GetString("GelaendemodellRasterDO_CV_ConditionClassValidator1", resourceCulture);

        internal static string GelaendemodellRasterDO_CV_ConditionClassValidator2 => ResourceManager.GetString("GelaendemodellRasterDO_CV_ConditionClassValidator2", resourceCulture);

        internal static string GelaendemodellRasterDO_Description => ResourceManager.GetString("GelaendemodellRasterDO_Description", resourceCulture);

        internal static string GeoImageDO_ClassName => ResourceManager.GetString("GeoImageDO_ClassName", resourceCulture);

        internal static string GeoImageDO_Description => ResourceManager.GetString("GeoImageDO_Description", resourceCulture);

        internal static string GeoImageDO_LayerRank => ResourceManager.GetString("GeoImageDO_LayerRank", resourceCulture);

        internal static string GeoImageDO_LayerRank_Description => ResourceManager.GetString("GeoImageDO_LayerRank_Description", resourceCulture);

        internal static string GeoImageDO_Speicherort => ResourceManager.GetString("GeoImageDO_Speicherort", resourceCulture);

        internal static string GeoImageDO_Speicherort_Description => ResourceManager.GetString("GeoImageDO_Speicherort_Description", resourceCulture);

        internal static string GeoImageDO_Transparenz => ResourceManager.GetString("GeoImageDO_Transparenz", resourceCulture);

        internal static string GeoImageDO_Transparenz_Description => ResourceManager.GetString("GeoImageDO_Transparenz_Description", resourceCulture);

        internal static string GeoImageDO_Visible => ResourceManager.GetString("GeoImageDO_Visible", resourceCulture);

        internal static string GeoImageDO_Visible_Description => ResourceManager.GetString("GeoImageDO_Visible_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilfl => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilfl", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilfl_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilfl_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilflOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilflOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilflOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AbminFaktorDurchlTeilflOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1 => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1Origin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1Origin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1Origin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK1Origin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2 => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2Origin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2Origin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2Origin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK2Origin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3 => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3Origin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3Origin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3Origin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_AngeschlBefFlaechenBK3Origin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_ClassName => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_ClassName", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_LaengsteFliesszeit => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeit", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_LaengsteFliesszeit_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeit_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_LaengsteFliesszeitOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeitOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_LaengsteFliesszeitOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_LaengsteFliesszeitOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_Mischwasserabfluss => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_Mischwasserabfluss", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_Mischwasserabfluss_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_Mischwasserabfluss_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MischwasserabflussOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MischwasserabflussOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MischwasserabflussOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MischwasserabflussOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlereCSBKonz => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlereCSBKonz", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlereCSBKonz_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlereCSBKonz_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlereCSBKonzOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlereCSBKonzOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlereCSBKonzOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlereCSBKonzOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppe => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppe", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppe_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppe_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppeOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppeOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppeOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlGelaendeneigGruppeOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshoehe => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshoehe", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshoehe_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshoehe_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_MittlJahresniederschlagshOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_ProduktDI => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_ProduktDI", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_ProduktDI_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_ProduktDI_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_ProduktDIOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_ProduktDIOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_ProduktDIOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_ProduktDIOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebiete => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebiete", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebiete_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebiete_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebieteOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebieteOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebieteOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_RegenabflussTrenngebieteOrigin_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_TWabflussMittel => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussMittel", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_TWabflussMittel_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussMittel_Description", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_TWabflussMittelOrigin => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussMittelOrigin", resourceCulture);

        internal static string GesamtspeicherVolA102ParameterDO_TWabflussMittelOrigin_Description => ResourceManager.GetString("GesamtspeicherVolA102ParameterDO_TWabflussMittelOrigin_Description", resourceCulture);
    }
}
