/*
 * Groups the settings of the chart's work area: separate default settings for the X and Y axes, so
 * each owns its own fonts, plus the line and point style of the cross-section itself. Dispose
 * releases both axis settings.
 */
namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class CrossSectionWorkAreaSetting : ICrossSectionWorkAreaSetting
    {
        public CrossSectionWorkAreaSetting()
        {
            AxisX = new AxisAreaSetting();
            AxisY = new AxisAreaSetting();
            Construct = new FogCrossingSectionSetting();
        }

        public IAxisAreaSetting AxisX { get; }

        public IAxisAreaSetting AxisY { get; }

        public ICrossingSectionSetting Construct { get; }

        public void Dispose()
        {
            AxisX?.Dispose();
            AxisY?.Dispose();
        }
    }
}
