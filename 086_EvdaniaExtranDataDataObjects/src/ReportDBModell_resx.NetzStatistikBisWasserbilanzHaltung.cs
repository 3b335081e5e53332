namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class ReportDBModell_resx {
        
        internal static string NetzStatistik_FlaecheAussengebiete_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheAussengebiete_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheDurchlaessig {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheDurchlaessig", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheDurchlaessig_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheDurchlaessig_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheDurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheGesamt {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheGesamt", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheGesamt_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheGesamt_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheGesamt_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheGesamt_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieDrei {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieDrei", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieDrei_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieDrei_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieDrei_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieDrei_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieEins {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieEins", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieEins_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieEins_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieEins_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieEins_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieOhne {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieOhne", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieOhne_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieOhne_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieOhne_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieOhne_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieZwei {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieZwei", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieZwei_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieZwei_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKategorieZwei_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKategorieZwei_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKeinAbfluss {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKeinAbfluss", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKeinAbfluss_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKeinAbfluss_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheKeinAbfluss_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheKeinAbfluss_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheTeileinzugsgebiete {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheTeileinzugsgebiete", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheTeileinzugsgebiete_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheTeileinzugsgebiete_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheTeileinzugsgebiete_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheTeileinzugsgebiete_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheUndurchlaessig {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_FlaecheUndurchlaessig_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_FlaecheUndurchlaessig_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMax {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMax_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMin {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_GelaendeMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_GelaendeMin_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_LaengeAnzRohre {
            get {
                return ResourceManager.GetString("NetzStatistik_LaengeAnzRohre", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_LaengeAnzRohre_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_LaengeAnzRohre_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_LaengeKanalnetz {
            get {
                return ResourceManager.GetString("NetzStatistik_LaengeKanalnetz", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_LaengeKanalnetz_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_LaengeKanalnetz_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_LaengeKanalnetz_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_LaengeKanalnetz_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMax {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMin {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMittel {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMittel", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_NeigungsklasseMittel_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_NeigungsklasseMittel_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_ProfiltypAnzahl {
            get {
                return ResourceManager.GetString("NetzStatistik_ProfiltypAnzahl", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_ProfiltypAnzahl_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_ProfiltypAnzahl_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_ProfiltypLaenge {
            get {
                return ResourceManager.GetString("NetzStatistik_ProfiltypLaenge", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_ProfiltypLaenge_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_ProfiltypLaenge_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMax {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMin {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMittel {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMittel", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrgefaelleMittel_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrgefaelleMittel_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMax {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMax_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMin {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrlaengeMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrlaengeMin_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMax {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMax_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMin {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_RohrsohleMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_RohrsohleMin_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMax {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMax_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMin {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtscheitelMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtscheitelMin_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMax {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMax", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMax_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMax_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMax_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMax_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMin {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMin", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMin_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMin_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SchachtsohleMin_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_SchachtsohleMin_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_Subnetze {
            get {
                return ResourceManager.GetString("NetzStatistik_Subnetze", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_Subnetze_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_Subnetze_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SubnetzeOhneAuslass {
            get {
                return ResourceManager.GetString("NetzStatistik_SubnetzeOhneAuslass", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SubnetzeOhneAuslass_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SubnetzeOhneAuslass_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeAgBasis {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeAgBasis", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeAgBasis_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeAgBasis_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussDirekt {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussDirekt", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussDirekt_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussDirekt_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussEinwohner {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussEinwohner", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussEinwohner_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussEinwohner_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussFrischwasser {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussFrischwasser", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussFrischwasser_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussFrischwasser_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussSiedlungstyp {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussSiedlungstyp", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_SummeEELZuflussSiedlungstyp_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_SummeEELZuflussSiedlungstyp_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussFremd {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussFremd", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussFremd_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussFremd_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussKonstant {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussKonstant", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussKonstant_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussKonstant_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussSchmutz {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussSchmutz", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussSchmutz_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussSchmutz_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_TWAbflussSchmutz_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_TWAbflussSchmutz_Unit", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_VolumenHaltungen {
            get {
                return ResourceManager.GetString("NetzStatistik_VolumenHaltungen", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_VolumenHaltungen_Description {
            get {
                return ResourceManager.GetString("NetzStatistik_VolumenHaltungen_Description", resourceCulture);
            }
        }
        
        internal static string NetzStatistik_VolumenHaltungen_Unit {
            get {
                return ResourceManager.GetString("NetzStatistik_VolumenHaltungen_Unit", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_ClassName {
            get {
                return ResourceManager.GetString("RegenschreiberDO_ClassName", resourceCulture);
            }
        }
        
        internal static string RegenschreiberDO_Description {
            get {
                return ResourceManager.GetString("RegenschreiberDO_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_ClassName {
            get {
                return ResourceManager.GetString("Regenverteilung_ClassName", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_EffektivregenDurchlaessig {
            get {
                return ResourceManager.GetString("Regenverteilung_EffektivregenDurchlaessig", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_EffektivregenDurchlaessig_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_EffektivregenDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_EffektivregenUndurchlaessig {
            get {
                return ResourceManager.GetString("Regenverteilung_EffektivregenUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_EffektivregenUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_EffektivregenUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Niederschlag {
            get {
                return ResourceManager.GetString("Regenverteilung_Niederschlag", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Niederschlag_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_Niederschlag_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Regenschreiber {
            get {
                return ResourceManager.GetString("Regenverteilung_Regenschreiber", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Regenschreiber_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_Regenschreiber_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_VerlustDurchlaessig {
            get {
                return ResourceManager.GetString("Regenverteilung_VerlustDurchlaessig", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_VerlustDurchlaessig_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_VerlustDurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_VerlustUndurchlaessig {
            get {
                return ResourceManager.GetString("Regenverteilung_VerlustUndurchlaessig", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_VerlustUndurchlaessig_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_VerlustUndurchlaessig_Description", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Zeitpunkt {
            get {
                return ResourceManager.GetString("Regenverteilung_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string Regenverteilung_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("Regenverteilung_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_AnzahlParameter {
            get {
                return ResourceManager.GetString("SchneeKopf_AnzahlParameter", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_AnzahlParameter_Description {
            get {
                return ResourceManager.GetString("SchneeKopf_AnzahlParameter_Description", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_ClassName {
            get {
                return ResourceManager.GetString("SchneeKopf_ClassName", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_Description {
            get {
                return ResourceManager.GetString("SchneeKopf_Description", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_IDs {
            get {
                return ResourceManager.GetString("SchneeKopf_IDs", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_IDs_Description {
            get {
                return ResourceManager.GetString("SchneeKopf_IDs_Description", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_ZeitpunktAnfang {
            get {
                return ResourceManager.GetString("SchneeKopf_ZeitpunktAnfang", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_ZeitpunktAnfang_Description {
            get {
                return ResourceManager.GetString("SchneeKopf_ZeitpunktAnfang_Description", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_ZeitpunktEnde {
            get {
                return ResourceManager.GetString("SchneeKopf_ZeitpunktEnde", resourceCulture);
            }
        }
        
        internal static string SchneeKopf_ZeitpunktEnde_Description {
            get {
                return ResourceManager.GetString("SchneeKopf_ZeitpunktEnde_Description", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Array {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Array", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Array_Description {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Array_Description", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Array_Unit {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Array_Unit", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_ClassName {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_ClassName", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Description {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Description", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Zeitpunkt {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Zeitpunkt", resourceCulture);
            }
        }
        
        internal static string SchneeZeitschritt_Zeitpunkt_Description {
            get {
                return ResourceManager.GetString("SchneeZeitschritt_Zeitpunkt_Description", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_ClassName {
            get {
                return ResourceManager.GetString("StrassenablaufMax_ClassName", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_Description {
            get {
                return ResourceManager.GetString("StrassenablaufMax_Description", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzInDirekt {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzInDirekt", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzInDirekt_Description {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzInDirekt_Description", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzInDirekt_Unit {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzInDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzOutDirekt {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzOutDirekt", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzOutDirekt_Description {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzOutDirekt_Description", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_RisoBilanzOutDirekt_Unit {
            get {
                return ResourceManager.GetString("StrassenablaufMax_RisoBilanzOutDirekt_Unit", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_Strassenablauf {
            get {
                return ResourceManager.GetString("StrassenablaufMax_Strassenablauf", resourceCulture);
            }
        }
        
        internal static string StrassenablaufMax_Strassenablauf_Description {
            get {
                return ResourceManager.GetString("StrassenablaufMax_Strassenablauf_Description", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_ClassName {
            get {
                return ResourceManager.GetString("Tabelleninhalte_ClassName", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Description {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Description", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_KeyWert {
            get {
                return ResourceManager.GetString("Tabelleninhalte_KeyWert", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_KeyWert_Description {
            get {
                return ResourceManager.GetString("Tabelleninhalte_KeyWert_Description", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Kommentar {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Kommentar", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Kommentar_Description {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Kommentar_Description", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Reihenfolge {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Reihenfolge", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Reihenfolge_Description {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Reihenfolge_Description", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Wert {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Wert", resourceCulture);
            }
        }
        
        internal static string Tabelleninhalte_Wert_Description {
            get {
                return ResourceManager.GetString("Tabelleninhalte_Wert_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Abflussbeiwert {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Abflussbeiwert", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Abflussbeiwert_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Abflussbeiwert_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Abflussbeiwert_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Abflussbeiwert_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Befestigungsgrad {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Befestigungsgrad", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Befestigungsgrad_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Befestigungsgrad_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_Befestigungsgrad_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_Befestigungsgrad_Unit", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_BruttoRegen {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_BruttoRegen", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_BruttoRegen_Description {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_BruttoRegen_Description", resourceCulture);
            }
        }
        
        internal static string WasserbilanzHaltung_BruttoRegen_Unit {
            get {
                return ResourceManager.GetString("WasserbilanzHaltung_BruttoRegen_Unit", resourceCulture);
            }
        }
    }
}
