namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    /// <summary>
    /// Delegates for handling the mouse actions related to VisualChart
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="visualChartArgs"></param>
    public delegate void ChartMouseAction(object sender, VisualChartArgs visualChartArgs);
}
