/*
 * Point object classes with values that are not contiguous: KnotenDO to AuslassDO are 0 to 3, the
 * others sit between 14 and 26, and Generic is 1000. The members therefore cannot be walked as a
 * numeric range. GipsObjekttyp converts each of the thirteen classes to and from Gips7Classes and
 * yields null for Generic, whereas a cast gives Gips7Classes.undefined.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    /// <summary>
    /// Values are taken from Gips7Classes so casts keep the class.
    /// </summary>
    public enum EPointConfigObjekttyp
    {
        [Description("Knoten-Klasse")]
        KnotenDO = Gips7Classes.KnotenDO,

        [Description("Schacht-Klasse")]
        SchachtDO = Gips7Classes.SchachtDO,

        [Description("Speicherschacht-Klasse")]
        SpeicherschachtDO = Gips7Classes.SpeicherschachtDO,

        [Description("Auslass-Klasse")]
        AuslassDO = Gips7Classes.AuslassDO,

        [Description("Versickerung-Klasse")]
        VersickerungselementDO = Gips7Classes.VersickerungselementDO,

        /// <summary>
        /// RegenschreiberDO counts as a point for GipsObjekttyp.IsPoint but is the one point class
        /// that IsNode rejects.
        /// </summary>
        [Description("Regenschreiber-Klasse")]
        RegenschreiberDO = Gips7Classes.RegenschreiberDO,

        [Description("Einzeleinleiter-Klasse")]
        EinzeleinleiterDO = Gips7Classes.EinzeleinleiterDO,

        [Description("Aussengebiet-Klasse")]
        AussengebietDO = Gips7Classes.AussengebietDO,

        [Description("IsyAnschlusspunkt-Klasse")]
        IsyAnschlusspunktDO = Gips7Classes.IsyAnschlusspunktDO,

        [Description("IsyBauwerk-Klasse")]
        IsyBauwerkDO = Gips7Classes.IsyBauwerkDO,

        [Description("Bauwerk (allg.)-Klasse")]
        BauwerkDO = Gips7Classes.BauwerkDO,

        [Description("Regenwasserbehandlung-Klasse")]
        RegenwasserbehandlungDO = Gips7Classes.RegenwasserbehandlungDO,

        [Description("Notiz-Klasse")]
        NotizDO = Gips7Classes.NotizDO,
        /// <summary> Keiner Objektklasse zugeordnet. </summary>
        Generic = Gips7Classes.undefined
    }
}
