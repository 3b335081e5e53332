using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog für Punktkonfiguration
    /// </summary>
    public class ObjectGipsPointConfigurationDO : FrmObjektdialog<GipsPointConfigurationDO>
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public ObjectGipsPointConfigurationDO()
        {
        }
    }
}
