/*
 * Binds the generic object dialog FrmObjektdialog to EinzeleinleiterDO data objects.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Windows.Forms;
using System.Data.Common;

namespace Evdania.HE_Editor.Core
{
    public class ObjectEinzeleinleiterDO : FrmObjektdialog<EinzeleinleiterDO>
    {
        /// <summary>
        /// Adds nothing itself; only the base parameterless constructor runs.
        /// </summary>
        public ObjectEinzeleinleiterDO()
        {
        }
    }
}
