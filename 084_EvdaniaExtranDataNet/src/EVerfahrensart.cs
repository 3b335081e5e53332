namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Bemessungs-/Nachweisverfahren (für einzelnen Teileinzugsgebiets-Bericht)
    /// </summary>
    public enum EVerfahrensart
    {
        /// <summary>
        /// Values start at 1, so a default (zero) EVerfahrensart matches no member; a report field
        /// lists Nachweis and Bemess together.
        /// </summary>
        DimRegenrueckhalteraeumenNachweis = 1,
        //nachkomponiert, da im Reservoir-Bericht ein Datenfeld existiert, in dem diese beiden gelistet werden
        DimRegenrückhalteraeumenBemess = 2,
        BemKanalnetzenZbwVerfahren = 3,
        DimKanalnetzenUeberstauEinzelregen = 4,
        DimKanalnetzenUeberflutungEinzelregen = 5,
        DimKanalnetzenUeberstauSerie = 6,
        DimKanalnetzenUeberflutungSerie = 7
    }
}
