/*
 * Fixes the generic FrmObjektdialog to TeileinzugsgebietDO as a concrete class, adding no
 * behaviour of its own.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;


namespace Evdania.HE_Editor.Core
{
    public class ObjectTeileinzugsgebietDO : FrmObjektdialog<TeileinzugsgebietDO>
    {
        public ObjectTeileinzugsgebietDO() : base()
        {
        }
    }
}
