/*
 * Object dialog for GruppeDO records; all of its behaviour comes from the base
 * FrmObjektdialog<GruppeDO>.
 */
using System.Windows.Forms;

using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE_Editor.Properties;
using C1.Win.TrueDBGrid;


namespace Evdania.HE_Editor
{
	public class ObjectGruppeDO: FrmObjektdialog<GruppeDO>
	{
		
		public ObjectGruppeDO()
		{
		}
    }
}
