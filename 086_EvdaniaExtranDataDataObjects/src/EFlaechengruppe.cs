namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Flächengruppe einer Fläche (DWA-A 102), aus der die Belastungskategorie folgt.</summary>
    public enum EFlaechengruppe
    {
        None = 0,
        Allg_Wohn_befahren = 1,
        Allg_Wohn_nicht_befahren = 2,
        Innerortsstraße = 3,
        Parkplatz_Allg = 4,
        Fern_Hauptverkehrsstraße = 5,
        Fern_Bundesautobahn = 6,
        Parkplatz_Groß_Stor_COP = 7,
        Gewerbe_Industriegebiet_weniger_bel = 8,
        Gewerbegebiet_mäßig_belas = 9,
        Sammelstraße_Wohngebiet = 10,
        Erhöhter_Staub_und_Schmutzbela = 11,
        Betrieb_mit_Umschlag = 12,
        Tankstelle = 13,
        Industriegebiet_stark_bela = 14,
        Einkaufzentrum_mit_CP = 15,
        Metallverarbeitung = 16,
        Hafenfläche_befestigt = 17,
        Lärmschutzwand = 18,
        Altholz_Recyclingplatz = 19,
        Schmutzwasser = 20
    }
}
