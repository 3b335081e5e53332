/*
 * Object dialog for GipsEinzugsflaecheDO records; it adds no behaviour to the generic
 * FrmObjektdialog.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectGipsEinzugsflaecheDO : FrmObjektdialog<GipsEinzugsflaecheDO>
    {
        public ObjectGipsEinzugsflaecheDO()
        {
        }
    }
}
