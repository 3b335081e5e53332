using System.Windows.Forms;

using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Object dialog for an external catchment; the generic base supplies all behaviour.
	/// </summary>
	public class ObjectAussengebietDO : FrmObjektdialog<AussengebietDO>
	{
		public ObjectAussengebietDO() 
      : base()
    {
     
    }
   
  }
}
