/*
 * Object dialog for rain raster data objects, adding nothing to its generic base.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectRegenrasterDO : FrmObjektdialog<RegenrasterDO>
    {
        public ObjectRegenrasterDO()
        {
        }
    }
}
