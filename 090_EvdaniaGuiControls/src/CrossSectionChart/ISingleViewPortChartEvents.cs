/*
 * Declares the six mouse events a single-view-port chart raises, each typed as ChartMouseAction so
 * handlers receive the sender and VisualChartArgs.
 */
using System.ComponentModel;

using Evdania.Gui.Controls.CrossSectionChart.Tools;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary> Events that a chart that contains only 1 view port must generate </summary>
    public interface ISingleViewPortChartEvents
    {
        /// <summary>
        /// Browsable(true) keeps each event listed in the Windows Forms designer's property grid.
        /// </summary>
        [Browsable(true)]
        event ChartMouseAction ChartMouseClick;
        [Browsable(true)]
        event ChartMouseAction ChartMouseMove;
        [Browsable(true)]
        event ChartMouseAction ChartMouseDown;
        [Browsable(true)]
        event ChartMouseAction ChartMouseUp;
        [Browsable(true)]
        event ChartMouseAction ChartMouseDoubleClick;
        [Browsable(true)]
        event ChartMouseAction ChartMouseWheel;
    }
}
