/*
 * Specialises the generic object dialog for GipsLineConfigurationDO without adding any behaviour
 * of its own.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;


namespace Evdania.HE_Editor.Core
{
    public class ObjectGipsLineConfigurationDO : FrmObjektdialog<GipsLineConfigurationDO>
    {
        public ObjectGipsLineConfigurationDO()
        {

           
        }


    }
}
