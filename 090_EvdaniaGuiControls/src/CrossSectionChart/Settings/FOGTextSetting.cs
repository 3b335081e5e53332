/*
 * Text style that creates and owns a regular 10-point Tahoma font, with blue as a default colour
 * that callers may override. Dispose releases the font and sets Font to null, so a disposed
 * setting returns null and a repeated Dispose does nothing further.
 */
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal class FOGTextSetting : ITextSetting
    {
        private const string DEFAULT_FONT_NAME = "Tahoma";
        private const int DEFAULT_FONT_SIZE = 10;
        private const FontStyle DEFAULT_FONT_STYLE = FontStyle.Regular;

        public FOGTextSetting()
        {
            Font = new Font(DEFAULT_FONT_NAME, DEFAULT_FONT_SIZE, DEFAULT_FONT_STYLE);
            Color = Color.Blue;
        }

        public Font Font { get; private set; }

        public Color Color { get; set; }

        public void Dispose()
        {
            Font?.Dispose();
            Font = null;
        }
    }
}
