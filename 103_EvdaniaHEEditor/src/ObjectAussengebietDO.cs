/*
 * Specialises the generic object dialog for AussengebietDO, adding no members of its own.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public class ObjectAussengebietDO : FrmObjektdialog<AussengebietDO>
    {
    }
}
