/*
 * Gives the generic object dialog a concrete type for RisikoklasseDO, which FrmRisikoklasse
 * extends with controls.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;


namespace Evdania.HE_Editor.Core
{
  public class ObjectRisikoklasseDO : FrmObjektdialog<RisikoklasseDO>
  {
   
  }
}
