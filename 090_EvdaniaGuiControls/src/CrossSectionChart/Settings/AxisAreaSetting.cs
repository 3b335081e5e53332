/*
 * Default settings for one chart axis: visible, with ruler and text settings that are created here
 * and released in Dispose. The properties have no setters, so IsVisible stays true.
 */
namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class AxisAreaSetting : IAxisAreaSetting
    {
        public AxisAreaSetting()
        {
            IsVisible = true;
            AxisRuler = new AxisRulerAreaSetting();
            Text = new FOGTextSetting();
        }

        public bool IsVisible { get; }

        public IAxisRulerAreaSetting AxisRuler { get; }

        public ITextSetting Text { get; }

        public void Dispose()
        {
            Text?.Dispose();
            AxisRuler?.Dispose();
        }
    }
}
