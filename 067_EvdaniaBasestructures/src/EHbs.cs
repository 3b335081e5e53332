/// <summary>
/// Höhenbezugssystem (HBS) eines Modells: die Bezüge der Höhen (NHN, NN, HN, DHHN2016, Meeresspiegel) und die
/// Lage-/Höhensysteme, die das Modell zur Auswahl anbietet. Die Teile nennen es ohne Namensraum (global::EHbs).
/// Den Wert ohne Angabe nennen sie undefiniert, Undefined oder UNBEKANNT.
/// </summary>
public enum EHbs
{
    undefiniert = 0,
    hbsZuOrdinatetHN,
    hbsZuOrdinatetNN,
    BenutzerrefHNzuHN,
    BenutzerrefHNzuNN,
    DHHN2016,
    Ext_Hbs_msl,
    DEUTSCHLAND_NEUBUNDESLAENDER,
    GAUSS_KRUEGER_ZONE2,
    GAUSS_KRUEGER_ZONE3,
    ETRS89_UTM_ZONE32N,
    ETRS89_UTM_ZONE33N
}
