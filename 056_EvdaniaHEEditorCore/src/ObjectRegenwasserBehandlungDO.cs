/*
 * Gives the generic object dialog a concrete form type for RegenwasserbehandlungDO, adding
 * nothing.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectRegenwasserBehandlungDO : FrmObjektdialog<RegenwasserbehandlungDO>
    {
      
    }
}
