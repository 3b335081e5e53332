/*
 * Lists the area object classes, each valued by its Gips7Classes counterpart: FlaecheDO is 13,
 * GipsEinzugsflaecheDO 22, FlurstueckDO 25, PauschalflaecheDO 27 and FREI 1000. A cast to
 * Gips7Classes therefore keeps the class.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EAreaConfigObjekttyp
    {
        [Description("Fläche-Klasse")]
        FlaecheDO = Gips7Classes.FlaecheDO,

        [Description("Einzugsfläche-Klasse")]
        GipsEinzugsflaecheDO = Gips7Classes.GipsEinzugsflaecheDO,

        [Description("Flurstück-Klasse")]
        FlurstueckDO = Gips7Classes.FlurstueckDO,

        [Description("Pauschalfläche-Klasse")]
        PauschalflaecheDO = Gips7Classes.PauschalflaecheDO,
        /// <summary> Keiner Objektklasse zugeordnet. </summary>
        FREI = Gips7Classes.undefined
    }
}
