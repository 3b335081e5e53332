/*
 * Specializes the generic object dialog form for ZebevParametersatzDO without adding any behavior.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectZebevParameter : FrmObjektdialog<ZebevParametersatzDO>
    {
        public ObjectZebevParameter()
        {

        }
    }
}
