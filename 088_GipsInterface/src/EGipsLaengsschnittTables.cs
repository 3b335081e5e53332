using System.ComponentModel;

namespace Gips.Interface
{
    /// <summary>
    /// The longitudinal-section tables. Values are implicit, so the member order fixes their
    /// numbers.
    /// </summary>
    public enum EGipsLaengsschnittTables
    {
        [Description("Schachttabelle")]
        Schacht,

        [Description("Rohrtabelle")]
        Rohr,

        [Description("Wasserstandstabelle")]
        Wasserstand,

        [Description("Ergebnistabelle Rohre")]
        RohrResult,

        [Description("Haltungstabelle")]
        Haltung
    }
}
