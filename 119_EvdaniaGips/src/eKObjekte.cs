/*
 * Numbers the GIPS object kinds. unbekannt is -1, and the values then count up from K_HALTUNG = 0
 * to K_LEITUNG = 33. The order differs from eGIPS5Object, where the Schacht value comes first, so
 * the two enums' numbers are not interchangeable.
 */
namespace Evdania.Gips
{
    // Variablen-Suffix entspricht dem der Datenbankfelder

    /// <summary>
    /// GIPS-Objekttypen/-klassen
    /// </summary>
    public enum eKObjekte
    {
        unbekannt = -1,
        K_HALTUNG = 0,
        K_SCHACHT,
        K_WEHR,
        K_DROSSEL,
        K_PUMPE,
        K_SCHIEBER,
        K_TEZG,
        K_HALTUNGSGRENZE,
        K_HAUS,
        K_STRASSE,
        K_FLUSS,
        K_SEE,
        K_PLATZ,
        K_GRAS,
        K_FLURSTUECK,
        K_GEMARKUNG,
        K_FLUR,
        K_BERECHNUNGSGRENZE,
        K_ORT,
        K_ORTSTEIL,
        K_HOCHPUNKT,
        K_ISOLINIE,
        K_CALC_ISOLINIE,
        K_SUM_HOCHPUNKT,
        K_GRID,
        K_TRI,
        K_RSCHREIBER,
        K_BAUWERK,
        K_TIDE,
        K_ATTRIBUT,
        K_ANSCHLUSSPUNKT,
        K_VERBINDUNGSPUNKT,
        K_VERBINDUNGSSCHACHT,
        K_LEITUNG,
        /// <summary>
        /// The ISY values jump to 40, leaving 34 to 39 unused, so K_ISY_BAUWERK is 41 and
        /// K_ISY_LEITUNG is 42.
        /// </summary>
        K_ISY_ANSCHLUSSPUNKT = 40,
        K_ISY_BAUWERK,
        K_ISY_LEITUNG
    }
}
