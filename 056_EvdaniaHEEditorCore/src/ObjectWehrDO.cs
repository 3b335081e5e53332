/*
 * Binds the generic object dialog to WehrDO data objects, adding nothing else.
 */
using Evdania.Gui.Forms;
namespace Evdania.HE_Editor.Core
{
	public class ObjectWehrDO : FrmObjektdialog<Evdania.Extran.Data.DataObjects.WehrDO>
	{
		/// <summary>
		/// Runs only the base class's parameterless constructor.
		/// </summary>
		public ObjectWehrDO()
		{
		}
	}
}
