using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// adapter class allowing IDE to edit frmTeileinzugsgebiet form
	/// </summary>
	public class ObjectTeileinzugsgebietDO : Evdania.Gui.Forms.FrmObjektdialog<TeileinzugsgebietDO> { }
}
