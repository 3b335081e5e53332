/*
 * Mutable two-value size, zero by default or filled from one or two numbers.
 */
namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class Size2D : ISize2D
    {
        public Size2D()
        {
            SizeX = 0;
            SizeY = 0;
        }

        public Size2D(double value)
        {
            SizeX = value;
            SizeY = value;
        }

        public Size2D(double x, double y)
        {
            SizeX = x;
            SizeY = y;
        }

        public double SizeX { get; set; }
        public double SizeY { get; set; }
        
        /// <summary>
        /// Casting one side to object selects reference comparison, so == and != test identity,
        /// whereas Equals compares SizeX and SizeY with any ISize2D.
        /// </summary>
        public static bool operator == (Size2D size1, Size2D size2)
        {
            return size1 == (object)size2;
        }

        public static bool operator != (Size2D size1, Size2D size2)
        {
            return !(size1 == size2);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an ISize2D, null included, is unequal.
            if (!(obj is ISize2D size)) return false;
            return size.SizeX == SizeX && size.SizeY == SizeY;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        

        public override string ToString()
        {
            return $"Width={SizeX},Height={SizeY}";
        }
    }
}
