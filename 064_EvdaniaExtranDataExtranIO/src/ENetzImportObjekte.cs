/*
 * Enumerates the kinds of network content an import can cover, from the whole network down to
 * single object types, and attaches a German display text to each value through the Description
 * attribute. Only Alles is given a number; every other value takes the next integer in declaration
 * order.
 */
using System.ComponentModel;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Because values count up by position, Alles is 0 and Risikoklassen ends at 36; inserting or
    /// reordering members shifts the numbers of all members after them, so any stored integer would
    /// then map to a different kind.
    /// </summary>
    public enum ENetzImportObjekte
    {
        [Description("Gesamtes Netz")]
        Alles = 0,
        /// <summary>
        /// Per its display text, covers the whole network without groups and rules; those two can
        /// be chosen on their own as Regeln (22) and Gruppen (23).
        /// </summary>
        [Description("Gesamtes Netz (ohne Gruppen und Regeln)")]
        AllesOhneGruppen,
        [Description("Netzelemente")]
        Elemente,
        [Description("Einzelflächen")]
        Einzelflaechen,
        [Description("Modellierungsflächen")]
        Modellierungsflaechen,
        [Description("Flurstücke")]
        Flurstuecke,
        [Description("Pauschalflächen")]
        Pauschalflaechen,
        [Description("Regenreihen")]
        Regenreihen,
        [Description("Regenschreiber")]
        Regenschreiber,
        [Description("Regenraster")]
        Regenraster,
        [Description("Regenwasserbehandlungen")]
        Regenwasserbehandlungen,
        [Description("Messdaten")]
        Messdaten,
        [Description("LW-Sonderprofile")]
        Sonderprofile,
        [Description("Straßen")]
        Strassen,
        [Description("Siedlungstypen")]
        Siedlungstypen,
        [Description("Abflussparameter")]
        Abflussparameter,
        [Description("Bodenklassen")]
        Bodenklassen,
        [Description("Verdunstungen")]
        Verdunstungen,
        [Description("Zeitmuster")]
        Zeitmuster,
        [Description("Einzeleinleiter")]
        Einzeleinleiter,
        [Description("Aussengebiete")]
        Aussengebiete,
        [Description("Stoffgröße")]
        Stoffgroessen,
        [Description("Regeln")]
        Regeln,
        [Description("Gruppen")]
        Gruppen,
        [Description("Extran-Parameter")]
        ExtranParameter,
        [Description("Hystem-Parameter")]
        HystemParameter,
        [Description("ZEbeV-Parameter")]
        ZebevParameter,
        [Description("Langzeit-Parameter")]
        LangzeitParameter,
        [Description("Otter-Königs-Parameter")]
        OtterKoenigeParameter,
        [Description("2DExtran-Parameter")]
        Extran2DParameter,
        [Description("Profillisten")]
        Profillisten,
        [Description("KOSTRA Datensätze")]
        KostraDatensaetze,
        [Description("Einfärbungen")]
        Einfaerbungen,
        [Description("Darstellungsprofile")]
        Darstellungsprofile,
        [Description("Bauwerke")]
        Bauwerke,
        [Description("Notiz")]
        Notiz,
        [Description("Risikoklassen")]
        Risikoklassen

    }
}
