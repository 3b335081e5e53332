/*
 * Supplies chart series colors from sixteen named palettes, each a static table of nine packed
 * 32-bit color values. Update points the instance at the table for a Palette value, and GetColor
 * returns entries by index, wrapping when the index passes the end of the table. Until Update has
 * matched a palette, GetColor returns one fixed fallback value for every index. The tables are
 * shared static arrays, so every instance that selects the same palette reads the same array.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1.Chart
{
    /// <summary>
    /// This class provide colors.
    /// </summary>
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PaletteHelper : IPalette
    {
        /// <summary>
        /// Currently selected table; null until Update matches a case. It references one of the
        /// static arrays below rather than a copy of it.
        /// </summary>
        private uint[] _paletteColors;

        #region private colors
        // Standard
        private static uint[] _standard = new uint[]{
            0xff88bde6, 0xfffbb258, 0xff90cd97, 0xfff6aac9, 0xffbfa554, 0xffbc99c7, 0xffeddd46, 0xfff07e6e, 0xff8c8c8c
        };

        // Cocoa
        private static uint[] _cocoa = new uint[]{
            0xff466bb0, 0xffc8b422, 0xff14886e, 0xffb54836, 0xff6e5944, 0xff8b3872, 0xff73b22b, 0xffb87320, 0xff141414
        };

        // Coral
        private static uint[] _coral = new uint[]{
            0xff84d0e0, 0xfff48256, 0xff95c78c, 0xffefa5d6, 0xffba8452, 0xffab95c2, 0xffede9d0, 0xffe96b7d, 0xff888888
        };
        
        // Dark
        private static uint[] _dark = new uint[]{
            0xff005fad, 0xfff06400, 0xff009330, 0xffe400b1, 0xffb65800, 0xff6a279c, 0xffd5a211, 0xffdc0127, 0xff000000
        };
        
        // Highcontrast
        private static uint[] _highContrast = new uint[]{
            0xffff82b0,
            0xff0dda2c,
            0xff0021ab,
            0xffbcf28c,
            0xff19c23b,
            0xff890d3a,
            0xff607efd,
            0xff1b7700,
            0xff000000,
        };
        
        // Light
        private static uint[] _light = new uint[]{
            0xffddca9a,
            0xff778deb,
            0xffcb9fbb,
            0xffb5eae2,
            0xff7270be,
            0xffa6c7a7,
            0xff9e95c7,
            0xff95b0c7,
            0xff9b9b9b
        };
        
        // Midnight
        private static uint[] _midnight = new uint[]{
            0xff83aaca,
            0xffe37849,
            0xff14a46a,
            0xffe097da,
            0xffa26d54,
            0xffa584b7,
            0xffd89c54,
            0xffe86996,
            0xff2c343b
        };
        
        // Modern
        private static uint[] _modern = new uint[]{
            0xff2d9fc7,
            0xffec993c,
            0xff89c235,
            0xffe377a4,
            0xffa68931,
            0xffa672a6,
            0xffd0c041,
            0xffe35855,
            0xff68706a};
        
        // Organic
        private static uint[] _organic = new uint[]{
            0xff9c88d9,
            0xffa3d767,
            0xff8ec3c0,
            0xffe9c3a9,
            0xff91ab36,
            0xffd4ccc0,
            0xff61bbd8,
            0xffe2d76f,
            0xff80715a
        };

        // Slate
        private static uint[] _slate = new uint[]{
            0xff7493cd,
            0xfff99820,
            0xff71b486,
            0xffe4a491,
            0xffcb883b,
            0xffae83a4,
            0xffbacc5c,
            0xffe5746a,
            0xff505d65
        };

        // Zen
        private static uint[] _zen = new uint[]{
            0xff7bb5ae,
            0xffe2d287,
            0xff92b8da,
            0xffeac4cb,
            0xff7b8bbd,
            0xffc7d189,
            0xffb9a0c8,
            0xffdfb397,
            0xffa9a9a9
        };
        
        // Cyborg
        private static uint[] _cyborg = new uint[]{
            0xff2a9fd6,
            0xff77b300,
            0xff9933cc,
            0xffff8800,
            0xffcc0000,
            0xff00cca3,
            0xff3d6dcc,
            0xff525252,
            0xff000000
        };
        
        // Superhero
        private static uint[] _superhero = new uint[]{
            0xff5cb85c,
            0xfff0ad4e,
            0xff5bc0de,
            0xffd9534f,
            0xff9f5bde,
            0xff46db8c,
            0xffb6b86e,
            0xff4e5d6c,
            0xff2b3e4b
        };
        
        // Darkly
        private static uint[] _darkly = new uint[]{
            0xff375a7f,
            0xff00bc8c,
            0xff3498db,
            0xfff39c12,
            0xffe74c3c,
            0xff8f61b3,
            0xffb08725,
            0xff4a4949,
            0xff000000
        };
        
        // Flatly
        private static uint[] _flatly = new uint[]{
            0xff18bc9c,
            0xff3498db,
            0xfff39c12,
            0xff6cc1be,
            0xff99a549,
            0xff8f54b5,
            0xffe74c3c,
            0xff8a9899,
            0xff2c3e50
        };

        // Cerulean
        private static uint[] _cerulean = new uint[]{
            0xff033e76,
            0xff87c048,
            0xff59822c,
            0xff53b3eb,
            0xfffc6506,
            0xffd42323,
            0xffe3bb00,
            0xffcccccc,
            0xff222222
        };
        #endregion

        /// <summary>
        /// Selects the table for the given palette. A value that matches none of the sixteen cases
        /// leaves the previous selection unchanged, or null if none was made yet. Nothing is raised
        /// or recalculated here; new colors are seen only through later GetColor calls.
        /// </summary>
        public void Update(Palette palette)
        {
            switch (palette)
            {
                case Palette.Standard:
                    _paletteColors = _standard;
                    break;
                case Palette.Cocoa:
                    _paletteColors = _cocoa;
                    break;
                case Palette.Coral:
                    _paletteColors = _coral;
                    break;
                case Palette.Dark:
                    _paletteColors = _dark;
                    break;
                case Palette.Highcontrast:
                    _paletteColors = _highContrast;
                    break;
                case Palette.Light:
                    _paletteColors = _light;
                    break;
                case Palette.Midnight:
                    _paletteColors = _midnight;
                    break;
                case Palette.Modern:
                    _paletteColors = _modern;
                    break;
                case Palette.Organic:
                    _paletteColors = _organic;
                    break;
                case Palette.Slate:
                    _paletteColors = _slate;
                    break;
                case Palette.Zen:
                    _paletteColors = _zen;
                    break;
                case Palette.Cyborg:
                    _paletteColors = _cyborg;
                    break;
                case Palette.Superhero:
                    _paletteColors = _superhero;
                    break;
                case Palette.Darkly:
                    _paletteColors = _darkly;
                    break;
                case Palette.Flatly:
                    _paletteColors = _flatly;
                    break;
                case Palette.Cerulean:
                    _paletteColors = _cerulean;
                    break;
            }
        }

        /// <summary>
        /// Returns the color for series index i as a boxed int. The index wraps modulo the table
        /// length, so with nine entries index 9 returns the first color again and index 10 the
        /// second. i is expected to be non-negative: in C# a negative i gives a negative remainder,
        /// which is not a valid array index.
        /// </summary>
        public object GetColor(int i)
        {
            // The length check keeps the modulo from dividing by zero on an empty table.
            if (_paletteColors != null && _paletteColors.Length > 0)
            {
                // In an unchecked context the uint to int conversion keeps all 32 bits, so entries
                // with the top bit set, as in every table above, come back as negative ints.
                return (int)_paletteColors[i % _paletteColors.Length];
            }
            // The constant is larger than int.MaxValue, so the conversion needs unchecked; the
            // result has the same bit pattern as a negative int.
            return unchecked((int)0xff000000);
        }

        /// <summary>
        /// Gets or sets opacity value for color.
        /// </summary>
        /// <remarks>Alpha value of color in palette must be 255 (0xff).</remarks>
        public double Alpha { get; set; } = 1.0;
    }
}
