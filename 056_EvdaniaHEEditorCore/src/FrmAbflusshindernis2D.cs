/*
 * Object dialog for Abflusshindernis2DDO entities whose only addition is the help topic that
 * ShowHelp opens.
 */
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmAbflusshindernis2D : ObjectAbflusshindernis2DDO
    {
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AbflusshindernisDefinieren);
        }
    }
}
