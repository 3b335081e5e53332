/*
 * Tool manager for the cross-section chart that, after the base association, hands its own
 * MainControl to each associated tool.
 */
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class He7CrossingSectionToolsManager : SingleViewPortToolsManager
    {
        public He7CrossingSectionToolsManager(FogChart mainDrawingControl)
            : base(mainDrawingControl)
        { }

        public IChartEditor MainControl { get; set; }

        public override void AssociateToolAndButton(GraphicControlTool tool, ToolStripButton button)
        {
            base.AssociateToolAndButton(tool, button);

            if (tool != null)
            {
                // The value is assigned at association time, so MainControl has to be set before
                // tools are associated; later changes to it don't reach tools already associated.
                tool.MainControl = MainControl;
            }
        }
    }
}
