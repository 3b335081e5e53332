using System;

namespace Thiessen.Core.Linear.AddAlgorithm
{
    /// <summary>
    /// Represents axis-parallel rectangle.
    /// </summary>
    public class Rectangle2D
    {
        /// <summary>
        /// Rectangle 2d 
        /// </summary>
        /// <param name="x">Min x coordinate.</param>
        /// <param name="y">Min y coordinate.</param>
        /// <param name="width">X overall rectangle width.</param>
        /// <param name="height">Y overall rectangle height.</param>
        public Rectangle2D(double x, double y, double width, double height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets or sets the x.
        /// </summary>
        /// <value> Gets X min coordinate. </value>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the y.
        /// </summary>
        /// <value> Gets Y min coordinate. </value>
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value> Gets X overall rectangle width. </value>
        public double Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value> Gets Y overall rectangle height. </value>
        public double Height { get; set; }


        /// <summary>
        /// Gets <c>X_min + Width</c>.
        /// </summary>
        /// <returns> The <c>x</c> coordinate of maximum corner. </returns>
        public double XMax
        {
            get { return this.X + this.Width; }
        }

        /// <summary>
        /// Gets <c>Y_min + Height</c>. 
        /// </summary>
        /// <returns> The <c>y</c> maximum coordinate.</returns>
        public double YMax
        {
            get { return this.Y + this.Height; }
        }

        /// <summary>
        /// Gets <c>X_min</c>. 
        /// </summary>
        /// <returns> Min <c>x</c> coordinate. </returns>
        public double XMin
        {
            get { return this.X; }
        }

        /// <summary>
        /// Gets <c>Y_min</c>. 
        /// </summary>
        /// <returns> Min <c>y</c> coordinate. </returns>
        public double YMin
        {
            get { return this.Y; }
        }

        /// <summary>
        /// Gets the top edge.
        /// </summary>
        /// <returns> The top edge of this rectangle.</returns>
        public Line2D GetTopEdge()
        {
            // Every edge runs toward increasing coordinates: the horizontal edges left to right,
            // the vertical edges bottom to top.
            return new Line2D(this.X, this.YMax, this.XMax, this.YMax);
        }

        /// <summary>
        /// Gets the bottom edge.
        /// </summary>
        /// <returns> The bottom edge of this rectangle. </returns>
        public Line2D GetBottomEdge()
        {
            return new Line2D(this.X, this.Y, this.XMax, this.Y);
        }

        /// <summary>
        /// Gets the left edge.
        /// </summary>
        /// <returns> The left edge of this rectangle. </returns>
        public Line2D GetLeftEdge()
        {
            return new Line2D(this.X, this.Y, this.X, this.YMax);
        }

        /// <summary>
        /// Gets the right edge.
        /// </summary>
        /// <returns> The right edge of this rectangle. </returns>
        public Line2D GetRightEdge()
        {
            return new Line2D(this.XMax, this.Y, this.XMax, this.YMax);
        }

        /// <summary>Tests wether or not the given point is crossing this rectangle.</summary>
        /// <param name="x">Point's x coordinate.</param>
        /// <param name="y">Point's y coordinate.</param>
        /// <returns>
        ///   <c>true</c> if the point fits the rectangle, <c>false</c> otherwise.
        /// </returns>
        public bool CrossesPoint(double x, double y)
        {
            // The point must lie exactly on the border, compared with == and no tolerance.
            // Interior points return false.
            return ((x == this.XMin || x == this.XMax) && (y >= this.YMin && y <= this.YMax)) ||
                   ((y == this.YMin || y == this.YMax) && (x >= this.XMin && x <= this.XMax));
        }

        public bool CrossesPoint(SimpleVector point)
        {
            return CrossesPoint(point.X, point.Y);
        }

        public bool ContainsPoint(Point2D point)
        {
            return ContainsPoint(point.X, point.Y);
        }

        /// <summary>
        /// The bounds are inclusive, so border points count. With a negative width or height
        /// nothing is contained.
        /// </summary>
        private bool ContainsPoint(double x, double y)
        {
            return x >= this.XMin && x <= this.XMax && y >= this.YMin && y <= this.YMax;
        }

        /// <summary>
        /// Gets a value indicating whether 
        /// this instance is degenerated.
        /// </summary>
        public bool IsDegenerated
        {
            // Both sizes must be zero. A rectangle with zero width but nonzero height is not
            // degenerated.
            get { return this.XMin == this.XMax && this.YMin == this.YMax; }
        }

        /// <summary>
        /// Checks if the specific point fits in this rectangle extent.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>
        ///   <c>true</c> if it fits extent, <c>false</c> otherwise.
        /// </returns>
        public bool PointFitsExtent(Point2D point)
        {
            // Each range is widened by ThiessenUtils.Epsilon on both sides, so points just outside
            // the border still fit.
            return CoordinateFitsRange(this.XMin, this.XMax, point.X, ThiessenUtils.Epsilon) &&
                   CoordinateFitsRange(this.YMin, this.YMax, point.Y, ThiessenUtils.Epsilon);
        }

        private static bool CoordinateFitsRange(double minCoord, double maxCoord, double coord, double precision)
        {
            return coord >= minCoord - precision && coord <= maxCoord + precision;
        }

        public void Scale(double ratio)
        {
            // The corner is scaled too, so the rectangle scales about the coordinate origin, not
            // its own corner. For example, (1,1,2,2) with ratio 2 becomes (2,2,4,4).
            this.X *= ratio;
            this.Y *= ratio;
            this.Height *= ratio;
            this.Width *= ratio;
        }

        public void Round(int decimalPlaces)
        {
            // Width and Height are rounded on their own, so XMax and YMax may differ from rounding
            // the old maximum corner. Math.Round rounds midpoints to even, so 2.5 rounds to 2.
            this.X = System.Math.Round(this.X, decimalPlaces);
            this.Y = System.Math.Round(this.Y, decimalPlaces);
            this.Width = System.Math.Round(this.Width, decimalPlaces);
            this.Height = System.Math.Round(this.Height, decimalPlaces);
        }
    }
}
