/*
 * Specializes FrmObjektdialog for ProfilListeDO, adding nothing beyond an empty constructor.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor
{
    public class ObjectProfilListeDO : FrmObjektdialog<ProfilListeDO>
    {

        public ObjectProfilListeDO()
        {
        }

    }
}
