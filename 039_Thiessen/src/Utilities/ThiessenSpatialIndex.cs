namespace Thiessen.Utilities {
    using System;
    using System.Collections.Generic;
    using Thiessen.Core.Classic.Diagrams;
    using Thiessen.Core.Classic.Fortune;

    /// <summary>
    /// Extent representation of tiiessen spatial index.
    /// </summary>
    public class ThiessenSpatialIndexExtent {        
        /// <summary>
        /// Gets or sets the from.
        /// </summary>
        public ThiessenIndexPair From { private get; set; }

        /// <summary>
        /// Gets or sets the to.
        /// </summary>
        public ThiessenIndexPair To { private get; set; }

        /// <summary>
        /// Gets all index cells inside this extent.
        /// </summary>
        /// <returns>All possible index cells.</returns>
        public IEnumerable<ThiessenIndexPair> AllIndexCells() {
            // Both bounds are inclusive, and From must not exceed To on either axis or no cells
            // are produced.
            for (int xCoordIndex = From.X; xCoordIndex <= To.X; xCoordIndex++) {
                for (int yCoordIndex = From.Y; yCoordIndex <= To.Y; yCoordIndex++) {
                    yield return new ThiessenIndexPair(xCoordIndex, yCoordIndex);
                }
            }
        }
    }

    /// <summary>
    /// Represents index pair for spatial index.
    /// </summary>
    public class ThiessenIndexPair {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThiessenIndexPair"/> class.
        /// </summary>
        /// <param name="x">Index x.</param>
        /// <param name="y">Index y.</param>
        public ThiessenIndexPair(int x, int y) {
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThiessenIndexPair"/> class.
        /// </summary>
        /// <param name="x">Index x.</param>
        /// <param name="y">Index y.</param>
        public ThiessenIndexPair(double x, double y) {
            // Floor, rather than truncation, keeps cells consistent across the origin.
            this.X = (int)Math.Floor(x);
            this.Y = (int)Math.Floor(y);
        }

        /// <summary>
        /// Gets or sets the cell X index.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Gets or sets the cell Y index.
        /// </summary>
        public int Y { get; set; }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">Test object.</param>
        /// <returns>False value if the specified object is not equal to the current object; otherwise, true.</returns>
        public override bool Equals(object obj) {
            // Equality is by cell coordinates, so pairs created separately match as dictionary
            // keys.
            if (obj != null && obj is ThiessenIndexPair) {
                return ((ThiessenIndexPair)obj).X == this.X && ((ThiessenIndexPair)obj).Y == this.Y;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>Hash code for given value.</returns>
        public override int GetHashCode() {
            // OR-ing the hashes makes many cells collide, for example (1,2), (3,0) and (3,3) all
            // give 3. Lookups stay correct because Equals compares both coordinates.
            return this.X.GetHashCode() | this.Y.GetHashCode();
        }
    }
}
