using System.Drawing;

namespace Evdania.Basestructures
{
    /// <summary>
    /// A colour given as RGB value, as index of the CAD colour palette (1..255), or both.
    /// </summary>
    public class EvdaniaColor
    {
        public EvdaniaColor() { }

        public EvdaniaColor(Color color)
        {
            Color = color;
        }

        public Color? Color { get; set; }

        public short? ColorIndex { get; set; }
    }
}
