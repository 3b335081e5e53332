/*
 * Hands out distinct colours: first nine fixed colours in list order, then random opaque colours
 * once all nine are taken. Each fixed entry carries a Used flag that GetNextColor sets and Reset
 * clears, so after Reset the sequence starts again from the first colour.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// https://github.com/d3/d3-scale-chromatic/blob/master/src/categorical/category20.js
    /// </summary>
    public class QualtitaveColorPalette
    {
        /// <summary>
        /// This pairs a colour with whether GetNextColor has already handed it out.
        /// </summary>
        private class ColorUsing
        {
            public Color Farbe;
            public bool Used;

            public ColorUsing(bool used, Color col)
            {
                Farbe = col;
                Used = used;
            }
        }

        /// <summary>
        /// The list order is the order in which GetNextColor hands out colours.
        /// </summary>
        List<ColorUsing> _listColors;

        public QualtitaveColorPalette()
        {
            _listColors = new List<ColorUsing>();
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 31, 119, 180)));
            _listColors.Add(new ColorUsing(false, Color.FromArgb(255, 255, 127, 14)));
            _listColors.Add(new ColorUsing(false, Color.FromArgb(255, 44, 160, 44)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 214, 39, 40)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 148, 102, 189)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 140, 86, 75)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 127, 127, 127)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 188, 189, 34)));
            _listColors.Add(new ColorUsing(false,Color.FromArgb(255, 23, 190, 207)));
        }

        public void Reset()
        {
            foreach (var c in _listColors)
                c.Used = false;
        }

        public Color GetNextColor()
        {
            // This takes the first unused entry in list order.
            var newColor = _listColors.Where(l => !l.Used).FirstOrDefault();
            if (newColor == null)
            {
                // When all nine are used, a random RGB colour is made. It is never added to the
                // list, so it can repeat or match a fixed colour, and Reset does not affect it.
                Random r = new Random();
                newColor = new ColorUsing(false, Color.FromArgb(255, r.Next(0, 256), r.Next(0, 256), r.Next(0, 256)));
            }
            // Marking the entry used means the next call moves on to the next fixed colour.
            newColor.Used = true;
            return newColor.Farbe;
        }
    }
}
