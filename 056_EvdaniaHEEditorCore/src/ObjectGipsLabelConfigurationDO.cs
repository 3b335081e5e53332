/*
 * Generic object dialog typed to GipsLabelConfigurationDO, which FrmGipsLabelConfiguration derives
 * from for its layout and edit limits.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectGipsLabelConfigurationDO : FrmObjektdialog<GipsLabelConfigurationDO>
    {
        public ObjectGipsLabelConfigurationDO()
        {
        }
    }
}
