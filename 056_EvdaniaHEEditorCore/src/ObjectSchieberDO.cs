/*
 * Binds the generic object dialog to SchieberDO; FrmSchieber derives from this class.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectSchieberDO : FrmObjektdialog<SchieberDO>
    {
        public ObjectSchieberDO()
        {
        }
    }
}
