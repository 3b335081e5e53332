/*
 * Binds the generic object dialog to SchachtDO as a non-generic form class.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectSchachtDO : FrmObjektdialog<SchachtDO>
    {
        public ObjectSchachtDO()
        {
        }
    }
}
