using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evdania.Basestructures
{
    /// <summary>
    /// A colour given as RGB value, as index of the CAD colour palette (1..255), or both. The index
    /// 256 stands for "no index" with the callers.
    /// </summary>
    public class EvdaniaColor
    {
        private static readonly Color[] palette = CreatePalette();

        /// <summary>
        /// Colours of high mutual contrast, the most distinct first (after K. L. Kelly, without
        /// white and black).
        /// </summary>
        public static readonly List<Color> DistinguishableColors = new[]
        {
            0xF3C300, 0x875692, 0xF38400, 0xA1CAF1, 0xBE0032, 0xC2B280, 0x848482, 0x008856, 0xE68FAC, 0x0067A5,
            0xF99379, 0x604E97, 0xF6A600, 0xB3446C, 0xDCD300, 0x882D17, 0x8DB600, 0x654522, 0xE25822, 0x2B3D26,
        }.Select(rgb => System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(rgb))).ToList();

        public EvdaniaColor() { }

        /// <summary>
        /// ColorIndex is set when the colour is exactly a palette colour.
        /// </summary>
        public EvdaniaColor(Color color)
        {
            Color = color;
            int index = Array.FindIndex(palette, 1, c => c.ToArgb() == color.ToArgb());
            if (index > 0)
            {
                ColorIndex = (short)index;
            }
        }

        public EvdaniaColor(int colorIndex)
        {
            ColorIndex = (short)colorIndex;
        }

        public EvdaniaColor(short? colorIndex, int? argb)
        {
            ColorIndex = colorIndex;
            if (argb.HasValue)
            {
                Color = System.Drawing.Color.FromArgb(argb.Value);
            }
        }

        /// <summary>
        /// A palette index (null or less than 1 for none) and an RGB colour.
        /// </summary>
        public EvdaniaColor(short? colorIndex, Color color)
        {
            ColorIndex = colorIndex;
            Color = color;
        }

        /// <summary>
        /// A colour taken from a grid cell that holds a plain Color.
        /// </summary>
        public static explicit operator EvdaniaColor(Color color) => new EvdaniaColor(color);

        public Color? Color { get; set; }

        public short? ColorIndex { get; set; }

        /// <summary>The colour as an ARGB value, -1 without one (the form the GIPS dialogs' designers set); not a stored value of its own.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ColVal
        {
            get { return Color?.ToArgb() ?? -1; }
            set { Color = value == -1 ? null : System.Drawing.Color.FromArgb(value); }
        }

        /// <summary>
        /// The RGB colour, else the colour of the index, else black.
        /// </summary>
        public Color GetColor()
        {
            if (Color.HasValue)
                return Color.Value;
            if (ColorIndex.HasValue && ColorIndex.Value >= 0 && ColorIndex.Value < palette.Length)
                return ColorOf(ColorIndex.Value);
            return System.Drawing.Color.Black;
        }

        /// <summary>
        /// The value for a map feature's colour column: the colour, or DBNull when there is none.
        /// </summary>
        public object GetFeatureColor()
        {
            if (Color.HasValue || ColorIndex.HasValue)
                return GetColor();
            return DBNull.Value;
        }

        /// <summary>
        /// The RGB colour of a palette index (0..255).
        /// </summary>
        public static Color ColorOf(int colorIndex)
        {
            return palette[colorIndex];
        }

        public static IEnumerable<EvdaniaColor> GetDistinguishableColors()
        {
            return DistinguishableColors.Select(c => new EvdaniaColor(c));
        }

        /// <summary>
        /// The first n distinguishable colours; all of them when n is larger.
        /// </summary>
        public static List<EvdaniaColor> GetNDistinguishableColors(int n)
        {
            return GetDistinguishableColors().Take(n).ToList();
        }

        /// <summary>
        /// A colour derived from the text, the same for the same text in every run.
        /// </summary>
        public static EvdaniaColor GetHashColor(string text)
        {
            uint hash = 2166136261;
            foreach (char c in text ?? string.Empty)
            {
                hash = (hash ^ c) * 16777619;
            }
            return new EvdaniaColor(System.Drawing.Color.FromArgb(255, (int)(hash & 0xFF), (int)((hash >> 8) & 0xFF), (int)((hash >> 16) & 0xFF)));
        }

        /// <summary>
        /// The CAD palette: 1..9 basic colours, 10..249 24 hues in 15 degree steps with five
        /// brightnesses, each full (even index) and pale (odd index), 250..255 greys.
        /// </summary>
        private static Color[] CreatePalette()
        {
            var colors = new Color[256];
            colors[0] = System.Drawing.Color.FromArgb(0, 0, 0);
            int[][] basic =
            {
                new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 },
                new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 },
                new[] { 192, 192, 192 },
            };
            for (int i = 0; i < basic.Length; i++)
                colors[i + 1] = System.Drawing.Color.FromArgb(basic[i][0], basic[i][1], basic[i][2]);

            int[] brightness = { 255, 165, 127, 76, 38 };
            for (int index = 10; index < 250; index++)
            {
                double hue = (index / 10 - 1) * 15.0;
                double max = brightness[(index % 10) / 2];
                double min = index % 2 == 0 ? 0 : Math.Floor(max / 2);
                colors[index] = System.Drawing.Color.FromArgb(Channel(hue + 120, min, max), Channel(hue, min, max), Channel(hue - 120, min, max));
            }

            int[] greys = { 51, 80, 105, 130, 190, 255 };
            for (int i = 0; i < greys.Length; i++)
                colors[250 + i] = System.Drawing.Color.FromArgb(greys[i], greys[i], greys[i]);
            return colors;
        }

        /// <summary>
        /// One channel of a hue: green at hue 0..60 rises from min to max, and so on round the
        /// circle (red is the channel shifted by +120 degrees, blue by -120).
        /// </summary>
        private static int Channel(double hue, double min, double max)
        {
            double h = ((hue % 360) + 360) % 360;
            double f;
            if (h < 60) f = h / 60;
            else if (h < 180) f = 1;
            else if (h < 240) f = (240 - h) / 60;
            else f = 0;
            return (int)Math.Floor(min + (max - min) * f);
        }
    }
}
