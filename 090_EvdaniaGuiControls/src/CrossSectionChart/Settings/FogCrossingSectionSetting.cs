/*
 * Pairs the default line style drawn between cross-section points with the marker style of the
 * points themselves.
 */
namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class FogCrossingSectionSetting : ICrossingSectionSetting
    {
        public FogCrossingSectionSetting()
        {
            SectionLine = new FOGLineSetting();
            SectionPoint = new FOGAreaSetting();
        }

        public IFOGLineSetting SectionLine { get; }

        public IAreaSetting SectionPoint { get; }
    }
}
