/*
 * Closes FrmObjektdialog over AuslassDO, adding no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
  public class ObjectAuslassDO : FrmObjektdialog<AuslassDO>
  {
    /// <summary>
    /// Only calls the parameterless base constructor.
    /// </summary>
    public ObjectAuslassDO()
      : base()
    {
    }
  }
}
