using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Das GipsLangsschnitt-Detailobjekt dient zum Eingeben von Detailinformationen 
    /// eines einzelnen GipsLangsschnittDO-Objekts
    /// </summary>    
    public class ObjectGipsLaengsschnittDO : FrmObjektdialog<Extran.Data.DataObjects.GipsLaengsschnittDO>
    {
        /// <summary>
        /// Empty constructor; all dialog behaviour comes from FrmObjektdialog, typed here to
        /// GipsLaengsschnittDO.
        /// </summary>
        public ObjectGipsLaengsschnittDO()
        {
        }
    }
}
