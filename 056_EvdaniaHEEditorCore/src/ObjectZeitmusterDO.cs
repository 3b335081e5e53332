using Evdania.Gui.Forms;
namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Object dialog for time patterns (103's FrmZeitmuster); display and editing come from FrmObjektdialog.
	/// </summary>
	public class ObjectZeitmusterDO : FrmObjektdialog<Evdania.Extran.Data.DataObjects.ZeitmusterDO>
	{
	}
}
