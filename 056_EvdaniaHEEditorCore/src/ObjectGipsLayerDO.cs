/*
 * Closes FrmObjektdialog over GipsLayerDO, giving FrmGipsLayer a non-generic base to derive from.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class ObjectGipsLayerDO: FrmObjektdialog<GipsLayerDO>
	{
		public ObjectGipsLayerDO()
		{
		}
	}
}
