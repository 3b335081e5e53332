/*
 * Dialog form for AbflussParameterDO objects; its behaviour comes from the generic FrmObjektdialog
 * base, and it adds only an empty constructor.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using C1.Win.C1Chart;
using C1.Win.C1Input;

namespace Evdania.HE_Editor
{
    public class ObjectAbflussParameterDO : FrmObjektdialog<AbflussParameterDO> 
    {
        #region Construction

        public ObjectAbflussParameterDO()
        {
        }

        #endregion Construction
    }
}
