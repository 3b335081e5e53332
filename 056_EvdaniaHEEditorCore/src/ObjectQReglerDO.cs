using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.HE_Editor;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Editierbare Datenklasse für ein Qreglerobjekt.
    /// </summary>
    public class ObjectQReglerDO :
        FrmObjektdialog<QReglerDO>
    {
        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public ObjectQReglerDO()
        {
        }
        #endregion
    }
}
