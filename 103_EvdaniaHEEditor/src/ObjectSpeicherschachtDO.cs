/*
 * Dialog for editing SpeicherschachtDO objects through the generic FrmObjektdialog base, with no
 * members of its own.
 */
#region using

using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Validierung;

#endregion

namespace Evdania.HE_Editor
{
  public class ObjectSpeicherschachtDO
    : FrmObjektdialog<SpeicherschachtDO>
  {
    #region Constructors

    public ObjectSpeicherschachtDO()
      : base()
    {
    }

    #endregion
  }
}
