/*
 * Specializes the generic FrmObjektdialog base for RegenschreiberDO and adds no members of its
 * own.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectRegenschreiberDO : FrmObjektdialog<RegenschreiberDO>
    {
        public ObjectRegenschreiberDO() {}
    }
}
