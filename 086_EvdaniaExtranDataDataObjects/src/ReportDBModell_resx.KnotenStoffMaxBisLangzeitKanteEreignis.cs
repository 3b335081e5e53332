namespace Evdania.Extran.Data.DataObjects
{
    internal partial class ReportDBModell_resx
    {
        internal static string KnotenStoffMax_Zeitpunkt_Description
        {
            get { return ResourceManager.GetString("KnotenStoffMax_Zeitpunkt_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen0Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen0Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen0Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen0Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen0Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen0Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen0Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen0Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen1Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen1Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen1Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen1Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen1Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen1Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen1Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen1Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen2Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen2Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen2Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen2Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen2Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen2Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen2Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen2Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen3Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen3Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen3Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen3Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen3Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen3Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen3Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen3Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen4Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen4Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen4Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen4Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen4Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen4Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen4Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen4Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen5Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen5Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen5Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen5Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen5Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen5Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen5Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen5Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen6Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen6Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen6Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen6Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen6Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen6Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlHaltungen6Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlHaltungen6Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlRegenereignisse
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlRegenereignisse", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlRegenereignisse_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlRegenereignisse_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlRegenjahre
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlRegenjahre", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlRegenjahre_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlRegenjahre_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte0Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte0Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte0Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte0Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte0Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte0Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte0Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte0Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte1Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte1Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte1Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte1Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte1Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte1Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte1Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte1Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte2Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte2Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte2Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte2Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte2Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte2Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte2Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte2Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte3Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte3Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte3Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte3Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte3Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte3Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte3Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte3Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte4Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte4Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte4Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte4Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte4Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte4Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte4Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte4Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte5Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte5Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte5Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte5Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte5Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte5Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_AnzahlSchaechte5Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_AnzahlSchaechte5Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_ClassName
        {
            get { return ResourceManager.GetString("LangzeitBilanz_ClassName", resourceCulture); }
        }

        internal static string LangzeitBilanz_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_LaengeOhne6Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_LaengeOhne6Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_LaengeOhne6Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_LaengeOhne6Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_LaengeOhne6Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_LaengeOhne6Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_LaengeOhne6Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_LaengeOhne6Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_MinAnzahlRegenjahre
        {
            get { return ResourceManager.GetString("LangzeitBilanz_MinAnzahlRegenjahre", resourceCulture); }
        }

        internal static string LangzeitBilanz_MinAnzahlRegenjahre_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_MinAnzahlRegenjahre_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlOhne6Ueberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlOhne6Ueberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlOhne6Ueberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlOhne6Ueberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlOhne6Ueberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlOhne6Ueberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlOhne6Ueberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlOhne6Ueberstau_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlUeberflutung
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlUeberflutung", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlUeberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlUeberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlUeberstau
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlUeberstau", resourceCulture); }
        }

        internal static string LangzeitBilanz_SystemzahlUeberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitBilanz_SystemzahlUeberstau_Description", resourceCulture); }
        }

        internal static string LangzeitEreignisseDO_ClassName
        {
            get { return ResourceManager.GetString("LangzeitEreignisseDO_ClassName", resourceCulture); }
        }

        internal static string LangzeitEreignisseDO_Description
        {
            get { return ResourceManager.GetString("LangzeitEreignisseDO_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlBezugsniveau
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlBezugsniveau", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlBezugsniveau_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlBezugsniveau_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlEinstau
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlEinstau", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlEinstau_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlEinstau_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlUeberflutung
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlUeberflutung", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlUeberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlUeberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlUeberstau
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlUeberstau", resourceCulture); }
        }

        internal static string LangzeitErgebnis_AnzahlUeberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_AnzahlUeberstau_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_ClassName
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_ClassName", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Ereignis
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Ereignis", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Ereignis_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Ereignis_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Gesamtabfluss
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Gesamtabfluss", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Gesamtabfluss_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Gesamtabfluss_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Oberflaechenzufluss
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Oberflaechenzufluss", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Oberflaechenzufluss_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Oberflaechenzufluss_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Restvolumen
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Restvolumen", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Restvolumen_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Restvolumen_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Trockenwetterzufluss
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Trockenwetterzufluss", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Trockenwetterzufluss_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Trockenwetterzufluss_Description", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Volumenfehler
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Volumenfehler", resourceCulture); }
        }

        internal static string LangzeitErgebnis_Volumenfehler_Description
        {
            get { return ResourceManager.GetString("LangzeitErgebnis_Volumenfehler_Description", resourceCulture); }
        }

        internal static string LangzeitKante_ClassName
        {
            get { return ResourceManager.GetString("LangzeitKante_ClassName", resourceCulture); }
        }

        internal static string LangzeitKante_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Kante
        {
            get { return ResourceManager.GetString("LangzeitKante_Kante", resourceCulture); }
        }

        internal static string LangzeitKante_Kante_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Kante_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Laenge
        {
            get { return ResourceManager.GetString("LangzeitKante_Laenge", resourceCulture); }
        }

        internal static string LangzeitKante_Laenge_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Laenge_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Laenge_Unit
        {
            get { return ResourceManager.GetString("LangzeitKante_Laenge_Unit", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss0
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss0", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss0_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss0_Description", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss1
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss1", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss1_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss1_Description", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss2
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss2", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss2_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss2_Description", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss3
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss3", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss3_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss3_Description", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss4
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss4", resourceCulture); }
        }

        internal static string LangzeitKante_MaxDurchfluss4_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_MaxDurchfluss4_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Qvoll
        {
            get { return ResourceManager.GetString("LangzeitKante_Qvoll", resourceCulture); }
        }

        internal static string LangzeitKante_Qvoll_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Qvoll_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Qvoll_Unit
        {
            get { return ResourceManager.GetString("LangzeitKante_Qvoll_Unit", resourceCulture); }
        }

        internal static string LangzeitKante_Regenspende
        {
            get { return ResourceManager.GetString("LangzeitKante_Regenspende", resourceCulture); }
        }

        internal static string LangzeitKante_Regenspende_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Regenspende_Description", resourceCulture); }
        }

        internal static string LangzeitKante_SchachtOben
        {
            get { return ResourceManager.GetString("LangzeitKante_SchachtOben", resourceCulture); }
        }

        internal static string LangzeitKante_SchachtOben_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_SchachtOben_Description", resourceCulture); }
        }

        internal static string LangzeitKante_Zeile
        {
            get { return ResourceManager.GetString("LangzeitKante_Zeile", resourceCulture); }
        }

        internal static string LangzeitKante_Zeile_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_Zeile_Description", resourceCulture); }
        }

        internal static string LangzeitKante_ZustandsklasseUeberflutung
        {
            get { return ResourceManager.GetString("LangzeitKante_ZustandsklasseUeberflutung", resourceCulture); }
        }

        internal static string LangzeitKante_ZustandsklasseUeberflutung_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_ZustandsklasseUeberflutung_Description", resourceCulture); }
        }

        internal static string LangzeitKante_ZustandsklasseUeberstau
        {
            get { return ResourceManager.GetString("LangzeitKante_ZustandsklasseUeberstau", resourceCulture); }
        }

        internal static string LangzeitKante_ZustandsklasseUeberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitKante_ZustandsklasseUeberstau_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_BagatellgrenzeUeberstau
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_BagatellgrenzeUeberstau", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_BagatellgrenzeUeberstau_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_BagatellgrenzeUeberstau_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_BagatellgrenzeUeberstau_Unit
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_BagatellgrenzeUeberstau_Unit", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_ClassName
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_ClassName", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_EinstauDauer
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_EinstauDauer", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_EinstauDauer_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_EinstauDauer_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_EinstauDauer_Unit
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_EinstauDauer_Unit", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Ereignis
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Ereignis", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Ereignis_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Ereignis_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_HmaxOben
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_HmaxOben", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_HmaxOben_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_HmaxOben_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_HmaxOben_Unit
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_HmaxOben_Unit", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Kante
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Kante", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Kante_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Kante_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Qmax
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Qmax", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Qmax_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Qmax_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Qmax_Qvoll
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Qmax_Qvoll", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Qmax_Qvoll_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Qmax_Qvoll_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_Qmax_Unit
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_Qmax_Unit", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_SchachtOben
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_SchachtOben", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_SchachtOben_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_SchachtOben_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_UeberstauDauer
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauDauer", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_UeberstauDauer_Description
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauDauer_Description", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_UeberstauDauer_Unit
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauDauer_Unit", resourceCulture); }
        }

        internal static string LangzeitKanteEreignis_UeberstauOben
        {
            get { return ResourceManager.GetString("LangzeitKanteEreignis_UeberstauOben", resourceCulture); }
        }
    }
}
