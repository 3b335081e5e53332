using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{ 
    /// <summary>
    /// Form für "Objekt".
    /// </summary>
    public class ObjectIsyAnschlusspunktDO : FrmObjektdialog<IsyAnschlusspunktDO>
    {             
    }
}
