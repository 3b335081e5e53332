using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// GIPSLaengsschnittConfigurationDO
    /// </summary>
    public class ObjectGipsLaengsschnittConfigurationDO : FrmObjektdialog<GipsLaengsschnittConfigurationDO>
    {
    }
}
