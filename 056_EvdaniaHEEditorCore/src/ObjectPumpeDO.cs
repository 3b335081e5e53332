/*
 * Binds the generic object dialog form to PumpeDO, adding only an empty constructor.
 */
using Evdania.Extran.Data.DataObjects;
using C1.Win.TrueDBGrid;

namespace Evdania.HE_Editor.Core
{
    public class ObjectPumpeDO : Evdania.Gui.Forms.FrmObjektdialog<PumpeDO>
    {
        public ObjectPumpeDO()
        {
        }
    }
}
