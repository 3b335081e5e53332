/*
 * Editor dialog type for OffenesSonderprofilDO objects, with all of its behaviour inherited from
 * FrmObjektdialog.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    public class ObjectGerinneDO : FrmObjektdialog<OffenesSonderprofilDO>
    {
        public ObjectGerinneDO()
        {
        }
    }
}
