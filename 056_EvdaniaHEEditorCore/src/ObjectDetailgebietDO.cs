/*
 * Closes the generic object dialog over DetailgebietDO as FrmDetailgebiet's base.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectDetailgebietDO : FrmObjektdialog<DetailgebietDO>
    {
    }
}
