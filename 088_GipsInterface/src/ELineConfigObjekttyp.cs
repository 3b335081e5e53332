/*
 * Line object classes valued by their Gips7Classes counterparts: KanteDO to DrosselDO are 4 to 12
 * in the same order, IsyLeitungDO is 20 and NoConfig is undefined (1000). A plain cast to
 * Gips7Classes keeps the class, whereas GipsObjekttyp.ToGips7Classes returns null for NoConfig.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum ELineConfigObjekttyp
    {
        [Description("Kante-Klasse")]
        KanteDO = Gips7Classes.KanteDO,

        [Description("Rohr-Klasse")]
        RohrDO = Gips7Classes.RohrDO,

        [Description("Pumpe-Klasse")]
        PumpeDO = Gips7Classes.PumpeDO,

        [Description("Wehr-Klasse")]
        WehrDO = Gips7Classes.WehrDO,

        [Description("Grund-Seitenauslass-Klasse")]
        GrundSeitenauslassDO = Gips7Classes.GrundSeitenauslassDO,

        [Description("Qrequ.-Regler-Klasse")]
        QReglerDO = Gips7Classes.QReglerDO,

        [Description("hReg-Regler-Klasse")]
        HReglerDO = Gips7Classes.HReglerDO,

        [Description("Schieber-Klasse")]
        SchieberDO = Gips7Classes.SchieberDO,

        [Description("Drossel-Klasse")]
        DrosselDO = Gips7Classes.DrosselDO,

        [Description("Iwww-Leitung-Klasse")]
        IsyLeitungDO = Gips7Classes.IsyLeitungDO,
        /// <summary> Keiner Objektklasse zugeordnet. </summary>
        NoConfig = Gips7Classes.undefined
    }
}
