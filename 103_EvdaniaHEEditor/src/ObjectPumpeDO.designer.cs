using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog für ein Objekt "Pumpe".
    /// </summary>
    public class ObjectPumpeDO : FrmObjektdialog<PumpeDO>
    {
        public ObjectPumpeDO()
        {
        }
    }
}
