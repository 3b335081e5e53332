using System;

namespace Evdania.HE_Editor.Core
{
    class Point2d
    {
        public double X { get; set; }
        public double Y { get; set; }

        public Point2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Mithilfe des Satzes von Pythagoras werden die Entfernungen der Koordinatenpunkte berechnet
        /// </summary>
        public double GetDistanceTo(Point2d haltungMittelpunkt)
        {
            // Plain Euclidean distance, for example from (0,0) to (3,4): sqrt(9+16) = 5.
            double x = this.X - haltungMittelpunkt.X;
            double y = this.Y - haltungMittelpunkt.Y;
            return Math.Sqrt(x * x + y * y);
        }
    }
}
