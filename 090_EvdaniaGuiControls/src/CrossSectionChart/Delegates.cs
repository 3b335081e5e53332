namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Represents to raise new edit session.
    /// </summary>
    public delegate void ChartMouseAction(object sender, ChartMouseEventArgs e);
    /// <summary>
    /// Drawing step that draws with the given drawer.
    /// </summary>
    internal delegate void DrawMethod(ISimpleDrawer drawer);
}
