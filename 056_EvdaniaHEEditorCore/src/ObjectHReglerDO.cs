/*
 * Binds the generic FrmObjektdialog base to HReglerDO and adds nothing beyond a parameterless base
 * constructor call.
 */
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectHReglerDO : FrmObjektdialog<HReglerDO>
    {
        public ObjectHReglerDO()
            : base()
        {
           
        }
    }
}
