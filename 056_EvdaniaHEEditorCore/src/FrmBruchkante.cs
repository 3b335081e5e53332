/*
 * Object dialog for BruchkanteDO records. It inherits the generic FrmObjektdialog through the
 * empty ObjectBruchkanteDO class and adds only a help topic.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmBruchkante : ObjectBruchkanteDO
    {
        public FrmBruchkante()
        {
            InitializeComponent();
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.BruchkanteDefinieren);
        }
    }

    /// <summary>
    /// Closes the generic base over BruchkanteDO so the partial form has a non-generic base class.
    /// </summary>
    public class ObjectBruchkanteDO : Gui.Forms.FrmObjektdialog<BruchkanteDO>
    {
    }
}
