using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
  /// <summary>
  /// Objektdialog Drossel
  /// </summary>
  public class ObjectDrosselDO : FrmObjektdialog<DrosselDO>
  {

  }
}
