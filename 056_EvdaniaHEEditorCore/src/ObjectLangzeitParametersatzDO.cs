using Evdania.Gui.Forms;
namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Object dialog for long-term parameter sets (103's FrmLangzeitParametersatz); display and editing come from FrmObjektdialog.
	/// </summary>
	public class ObjectLangzeitParametersatzDO : FrmObjektdialog<Evdania.Extran.Data.DataObjects.LangzeitParametersatzDO>
	{
	}
}
