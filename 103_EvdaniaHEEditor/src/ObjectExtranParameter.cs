using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Dialog für die Editierung von Extran-Parametersätzen
    /// </summary>
    public class ObjectExtranParameter : FrmObjektdialog<ExtranParametersatzDO>
    {
        #region ctor
        
        /// <summary>
        /// All editing behaviour comes from the generic object dialog for ExtranParametersatzDO.
        /// </summary>
        public ObjectExtranParameter(): base()
        {
        }

        #endregion
    }
}
