using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.Windows.Forms;

using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Editierbare Datenklasse für ein Regeldatenobjekt.
    /// </summary>
    public class ObjectRegelDO :
        FrmObjektdialog<RegelDO>
    {
        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public ObjectRegelDO()
        {
        }
        #endregion
    }
}
