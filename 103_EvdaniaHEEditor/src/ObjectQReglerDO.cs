/*
 * Specializes the generic object dialog for QReglerDO entities and adds nothing else.
 */
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public class ObjectQReglerDO : FrmObjektdialog<QReglerDO>
	{
		public ObjectQReglerDO()
		{
		}
	}
}
