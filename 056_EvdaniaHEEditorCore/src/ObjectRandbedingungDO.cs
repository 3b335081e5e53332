using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Editierbare Datenklasse für ein Randbedingungdatenobjekt.
    /// </summary>
    public class ObjectRandbedingungDO :
        FrmObjektdialog<RandbedingungDO>
    {
        #region Konstruktoren

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public ObjectRandbedingungDO()
        {
        }
        #endregion

    }
}
