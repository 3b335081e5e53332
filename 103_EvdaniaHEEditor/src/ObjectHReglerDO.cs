using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Summary-Beschreibung für ObjectHReglerDO 
    /// </summary>
    public class ObjectHReglerDO : FrmObjektdialog<HReglerDO>
    {
    }
}
