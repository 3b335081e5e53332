/*
 * Specializes the generic object dialog form for AbzweigDO objects without adding any behavior of
 * its own.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectAbzweigDO : FrmObjektdialog<AbzweigDO>
    {
        public ObjectAbzweigDO()
        {
        }
    }
}
