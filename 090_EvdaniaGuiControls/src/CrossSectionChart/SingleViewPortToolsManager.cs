/*
 * Connects a tools manager to a chart control that raises chart-level mouse events, forwarding
 * each event unchanged to the base class's parent-control mouse handlers. Subscribing and
 * unsubscribing attach and detach the same six handlers, so a handler added to one method must
 * also be added to the other, or its subscription stays behind.
 */
using System;
using Evdania.Gui.Controls.CrossSectionChart.Tools;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    public abstract class SingleViewPortToolsManager : ToolsManager
    {
        protected SingleViewPortToolsManager(FogChart mainDrawingControl) : base(mainDrawingControl)
        {
            // Rejecting other controls here with an ArgumentException that names the parameter
            // lets SubscribeToEvents and UnsubscribeFromEvents cast m_mainDrawingControl to
            // ISingleViewPortChartEvents without a check.
            if (!(mainDrawingControl is ISingleViewPortChartEvents))
            {
                throw new ArgumentException("Expected ISingleViewPortChartEvents implementing control",
                    nameof(mainDrawingControl));
            }
        }

        protected override void SubscribeToEvents()
        {
            var graphAreaEvents = (ISingleViewPortChartEvents) m_mainDrawingControl;
            graphAreaEvents.ChartMouseClick += OnChartMouseClick;
            graphAreaEvents.ChartMouseDoubleClick += OnChartMouseDoubleClick;
            graphAreaEvents.ChartMouseDown += OnChartMouseDown;
            graphAreaEvents.ChartMouseMove += OnChartMouseMove;
            graphAreaEvents.ChartMouseUp += OnChartMouseUp;
            graphAreaEvents.ChartMouseWheel += OnChartMouseWheel;
        }

        protected override void UnsubscribeFromEvents()
        {
            var graphAreaEvents = (ISingleViewPortChartEvents) m_mainDrawingControl;
            graphAreaEvents.ChartMouseClick -= OnChartMouseClick;
            graphAreaEvents.ChartMouseDoubleClick -= OnChartMouseDoubleClick;
            graphAreaEvents.ChartMouseDown -= OnChartMouseDown;
            graphAreaEvents.ChartMouseMove -= OnChartMouseMove;
            graphAreaEvents.ChartMouseUp -= OnChartMouseUp;
            graphAreaEvents.ChartMouseWheel -= OnChartMouseWheel;
        }

        /// <summary>
        /// Each handler below passes the sender and event arguments straight to the matching base
        /// handler; keeping them as named methods is what lets -= remove them.
        /// </summary>
        private void OnChartMouseUp(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseUp(sender, e);
        }

        private void OnChartMouseMove(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseMove(sender, e);
        }

        private void OnChartMouseDown(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseDown(sender, e);
        }

        private void OnChartMouseDoubleClick(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseDoubleClick(sender, e);
        }

        private void OnChartMouseClick(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseClick(sender, e);
        }
        
        private void OnChartMouseWheel(object sender, ChartMouseEventArgs e)
        {
            OnParentControlMouseWheel(sender, e);
        }
    }
}
