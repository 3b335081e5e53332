/*
 * Specializes the generic object dialog for AbflussParameterDO and adds no members.
 */
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    public class ObjectAbflussParameterDO : 
        FrmObjektdialog<AbflussParameterDO>
    {
        /// <summary>
        /// Only the base class's parameterless constructor does any setup.
        /// </summary>
        public ObjectAbflussParameterDO()
        {
        }
    }
}
