/*
 * Dialog for SchachtDO objects; all behaviour comes from the generic FrmObjektdialog base.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public class ObjectSchachtDO : FrmObjektdialog<SchachtDO>
    {
        public ObjectSchachtDO()
            : base()
        {
        }
    }
}
