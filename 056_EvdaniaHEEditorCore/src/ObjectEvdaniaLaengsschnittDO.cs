using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Laengsschnitt.Export;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Object dialog typed to EvdaniaLaengsschnittDO; all behaviour comes from FrmObjektdialog.
    /// </summary>
    public class ObjectEvdaniaLaengsschnittDO : FrmObjektdialog<EvdaniaLaengsschnittDO>
    {
        public ObjectEvdaniaLaengsschnittDO() : base()
        {

        }
    }
}
