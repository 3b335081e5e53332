using System;
using System.Diagnostics;

namespace Thiessen.Core.Linear.AddAlgorithm
{
    /// <history> Nov 4, 2003 </history>
    /// <summary>
    /// Point2D class.
    /// </summary>
    [DebuggerDisplay("({X}, {Y})")]
    public class Point2D
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Point2D" /> class.
        /// </summary>
        public Point2D()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Point2D" /> class.
        /// </summary>
        /// <param name="x">The x coord.</param>
        /// <param name="y">The y coord.</param>
        public Point2D(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value>
        /// The x coord.
        /// </value>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value>
        /// The y coord.
        /// </value>
        public double Y { get; set; }


        /// <summary>
        /// Gets the x coord.
        /// </summary>
        /// <returns>The x coord.</returns>
        public double GetX()
        {
            return this.X;
        }

        /// <summary>
        /// Gets the y coord.
        /// </summary>
        /// <returns>The y coord.</returns>
        public double GetY()
        {
            return this.Y;
        }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        /// <param name="otherPoint">The other point.</param>
        /// <returns>The distance.</returns>
        public double GetDistance(Point2D otherPoint)
        {
            // otherPoint must not be null.
            return System.Math.Sqrt((this.X - otherPoint.X) * (this.X - otherPoint.X) +
                (this.Y - otherPoint.Y) * (this.Y - otherPoint.Y));
        }

        /// <summary>
        /// Gets the distance.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y</param>
        /// <returns>The distance.</returns>
        public double GetDistance(double x, double y)
        {
            // This is the same Euclidean distance as the Point2D overload, taken from raw
            // coordinates.
            return System.Math.Sqrt((this.X - x) * (this.X - x) + (this.Y - y) * (this.Y - y));
        }

        /// <summary>
        /// Checks whether the point is strictly inside the given rectangle.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="w">The w.</param>
        /// <param name="h">The h.</param>
        /// <returns></returns>
        public bool IsInsideRectangle(double x, double y, double w, double h)
        {
            // This is strict, so points on the border return false. With a zero or negative width
            // or height it is always false.
            return this.X > x && this.X < x + w && this.Y > y && this.Y < y + h;
        }
    }
}
