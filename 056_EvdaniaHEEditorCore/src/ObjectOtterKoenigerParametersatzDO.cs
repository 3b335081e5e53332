using Evdania.Gui.Forms;
namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Object dialog for Otter-Königer parameter sets (FrmOtterKoenigerParametersatz); display and editing come from FrmObjektdialog.
	/// </summary>
	public class ObjectOtterKoenigerParametersatzDO : FrmObjektdialog<Evdania.Extran.Data.DataObjects.OtterKoenigerParametersatzDO>
	{
	}
}
