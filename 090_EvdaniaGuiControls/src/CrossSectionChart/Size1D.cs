/*
 * Mutable one-value size, zero by default, whose text form uses the current culture's number
 * formatting.
 */
using System.Globalization;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class Size1D
    {
        public Size1D()
        {
            SizeX = 0;
        }

        public Size1D(double x)
        {
            SizeX = x;
        }

        public double SizeX { get; set; }

        public override string ToString()
        {
            return SizeX.ToString(CultureInfo.CurrentCulture);
        }
    }
}
