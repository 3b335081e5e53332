/*
 * Adds a vertex at the physical point of each left click. Its gate admits only Click events, so
 * presses, releases and double clicks are reported as unhandled and no drag starts.
 */
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class He7AddPointToCrossSectionTool : GraphicControlTool
    {
        public He7AddPointToCrossSectionTool()
            : base(FogChartToolCode.Add)
        { }

        public override bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            return e.Button == MouseButtons.Left && eventType == MouseEventType.Click;
        }

        public override bool OnMouseClick(Control sender, MouseEventArgs e)
        {
            if (!base.OnMouseClick(sender, e))
            {
                return false;
            }

            ChartMouseEventArgs args = (ChartMouseEventArgs)e;
            // MainControl must be set, for example by the tools manager, before the first click.
            MainControl.AddVertex(args.PhysicalPoint);

            return true;
        }
    }
}
