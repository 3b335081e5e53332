using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Objektdialog.
    /// </summary>
    public class ObjectHystemParameter : Evdania.Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.HystemParametersatzDO>
    {
        #region Konstruktoren

        /// <summary>
        /// Objektdialog.
        /// </summary>
        public ObjectHystemParameter()
        {
        }

        #endregion
    }
}
