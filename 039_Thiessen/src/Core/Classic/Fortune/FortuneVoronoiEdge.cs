/*
 * A Voronoi edge: the bisector between sites LeftData and RightData, bounded by FromVertex and
 * ToVertex. Both ends start as UnknownVector, and AddVertex fills them in that order as circle
 * events create vertices, while InfiniteVector marks an end that runs to infinity. The other
 * members derive drawing data from that state, such as a fixed point, a unit direction and a
 * length. They also compare edges regardless of orientation: Equals strictly, WeakEqual by
 * endpoints only.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// VoronoiEdge representation
    /// </summary>
    [DebuggerDisplay("{Description}")]
    public sealed class FortuneVoronoiEdge
    {
        /// <summary>
        /// Read by CompleteGraphComputation: an edge that is not done and whose ToVertex is still
        /// unknown gets InfiniteVector as its second end.
        /// </summary>
        public bool IsDone { get; set; }
        public FortuneVector RightData { get; set; }
        public FortuneVector LeftData { get; set; }
        public FortuneVector FromVertex { get; set; }
        public FortuneVector ToVertex { get; set; }

		public FortuneVoronoiEdge()
        {
            // The markers tell AddVertex which end is still free.
            this.FromVertex = FortuneComputation.UnknownVector;
            this.ToVertex = FortuneComputation.UnknownVector;
        }

        /// <summary>
        /// Fills FromVertex first, then ToVertex, each only while it is == UnknownVector; a third
        /// vertex throws.
        /// </summary>
        public void AddVertex(FortuneVector vertex)
        {
            if (this.FromVertex == FortuneComputation.UnknownVector)
            {
                this.FromVertex = vertex;
            }
            else if (this.ToVertex == FortuneComputation.UnknownVector)
            {
                this.ToVertex = vertex;
            }
            else
            {
                throw new Exception("Tried to add third vertex!");
            }
        }

        public void FlipData()
        {
	        FortuneVector temp = this.LeftData;

	        this.LeftData = this.RightData;
	        this.RightData = temp;
        }

        /// <summary>
        /// Flips left and right data when they lie on the wrong sides of the edge,
        /// judged by the sign of the cross product
        /// </summary>
        public void SetCorrectOrientationToRightLeftData()
        {
	        // Direction from From to To; the arithmetic below needs both ends finite.
	        FortuneVector vectorOfGettingFromRightToLeftLL = this.ToVertex - this.FromVertex;

	        //L R
	        FortuneVector leftDistHelperVector = this.LeftData - this.FromVertex;
	        // Cross product of the direction with LeftData - From; when it is positive the left
	        // site lies counterclockwise of the direction and the sites are swapped. Example: From
	        // (0, 0), To (0, 1), LeftData (-1, 0) give 0*0 - (-1)*1 = 1, so they flip.
	        double vectorProduct = vectorOfGettingFromRightToLeftLL.X * leftDistHelperVector.Y -
	                               leftDistHelperVector.X * vectorOfGettingFromRightToLeftLL.Y;
	        if (vectorProduct > 0)
	        {
		        this.FlipData();
	        }

	        //R L
	        FortuneVector rightDistHelperVector = this.RightData - this.FromVertex;
	        // Checks the site now in RightData the same way, swapping when it lies clockwise
	        // (negative).
	        vectorProduct = vectorOfGettingFromRightToLeftLL.X * rightDistHelperVector.Y -
	                        rightDistHelperVector.X * vectorOfGettingFromRightToLeftLL.Y;
	        if (vectorProduct < 0)
	        {
		        this.FlipData();
	        }
        }

        public bool IsInfinite
        {
            get { return this.FromVertex == FortuneComputation.InfiniteVector && this.ToVertex == FortuneComputation.InfiniteVector; }
        }

        public bool IsPartlyInfinite
        {
            get { return this.FromVertex == FortuneComputation.InfiniteVector || this.ToVertex == FortuneComputation.InfiniteVector; }
        }

        public FortuneVector FixedPoint
        {
            get
            {
                // For a fully infinite edge the fixed point is the midpoint of the two sites, or
                // null when either is missing. Example: sites (0, 0) and (2, 4) give (1, 2).
                // Otherwise it is FromVertex unless that is InfiniteVector, else ToVertex.
                if (this.IsInfinite)
                {
                    if (this.LeftData == null || this.RightData == null)
                    {
                        return null;
                    }
                }

                if (this.IsInfinite)
                {
                    return 0.5 * (this.LeftData + this.RightData);
                }

                if (this.FromVertex != FortuneComputation.InfiniteVector)
                {
                    return this.FromVertex;
                }
                return this.ToVertex;
            }
        }

        public string DirectionDescription
        {
            get
            {
                // Edges with an infinite end are shown as fixed point plus direction, others as
                // From -> To.
                if (this.IsPartlyInfinite)
                {
                    return string.Format("{0} --{1}-->inf", this.LogDataPoint(this.FixedPoint),
                        this.LogDataPoint(this.DirectionVector));
                }
                else
                {
                    return string.Format("{0} -> {1}", this.LogDataPoint(this.FromVertex),
                        this.LogDataPoint(this.ToVertex));
                }
            }
        }

        public string DataDescription
        {
            get { return string.Format("L:{0} R: {1}", this.LogDataPoint(this.LeftData), this.LogDataPoint(this.RightData)); }
        }

        public string Description
        {
            get { return string.Format("edge {{{0}}} || {{{1}}}", this.DirectionDescription, this.DataDescription); }
        }


        private string LogDataPoint(FortuneVector vector)
        {
            // Null sites and vertices print as null.
            if (vector == null)
            {
                return "null";
            }

            return string.Format("({0:F2}, {1:F2})", Math.Round(vector.X, 2), Math.Round(vector.Y, 2));
        }

        public FortuneVector DirectionVector
        {
            get
            {
                // No infinite end: unit vector from From to To; equal ends give zero length and so
                // NaN components.
                if (false == this.IsPartlyInfinite)
                {
                    //normalize
                    return (this.ToVertex - this.FromVertex) * (1.0 / FortuneVector.Distance(this.FromVertex, this.ToVertex));
                }
                else
                {
                    // Sites with equal X give a horizontal bisector, pointing -X when LeftData is
                    // below RightData and +X otherwise.
                    if (this.LeftData.X == this.RightData.X)
                    {
                        if (this.LeftData.Y < this.RightData.Y)
                        {
                            return new FortuneVector(-1, 0);
                        }
                        else
                        {
                            return new FortuneVector(1, 0);
                        }
                    }

                    // (-dy/dx, 1) is perpendicular to the site step (dx, dy), since their dot
                    // product is -dy + dy = 0; it is reversed when RightData lies left of LeftData
                    // and then scaled to length 1. Example: LeftData (0, 0), RightData (2, 2) give
                    // (-1, 1), normalised to about (-0.707, 0.707).
                    FortuneVector result = new FortuneVector(-(this.RightData.Y - this.LeftData.Y) / (this.RightData.X - this.LeftData.X), 1);

                    if (this.RightData.X < this.LeftData.X)
                    {
                        result.Multiply(-1.0);
                    }

                    result.Multiply(1.0 / Math.Sqrt(result.SquaredLength));

                    return result;
                }
            }
        }

        public double Length
        {
            get
            {
                // Any infinite end makes the length PositiveInfinity.
                if (this.IsPartlyInfinite)
                {
                    return double.PositiveInfinity;
                }
                else
                {
                    return FortuneVector.Distance(this.FromVertex, this.ToVertex);
                }
            }
        }

        public bool NeedIgnore { get; set; }

        public FortuneVector this[int i]
        {
            get
            {
                // 0 is FromVertex and 1 is ToVertex; any other index throws
                // IndexOutOfRangeException.
                if (i == 0)
                {
                    return this.FromVertex;
                }
                else if (i == 1)
                {
                    return this.ToVertex;
                }
                else
                {
                    throw new IndexOutOfRangeException();
                }
            }
        }

        public override bool Equals(object obj)
        {
            FortuneVoronoiEdge edge = obj as FortuneVoronoiEdge;

            // The class defines no == operator, so == here is reference equality and the same
            // instance is equal at once.
            if (edge == null)
            {
                return false;
            }
            else if (this == edge)
            {
                return true;
            }
            else
            {
                // Ends must match in either orientation; sites are compared too, in either order,
                // only when the other edge has an infinite end.
                if (false == this.AreEqualWithPossibleOrientationInversion(this.FromVertex, this.ToVertex,
                    edge.FromVertex, edge.ToVertex))
                {
                    return false;
                }

                if (edge.IsPartlyInfinite)
                {
                    if (false == this.AreEqualWithPossibleOrientationInversion(this.LeftData, this.RightData, edge.LeftData,
                        edge.RightData))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        private bool AreEqualWithPossibleOrientationInversion(FortuneVector fromVector1, FortuneVector toVector1,
            FortuneVector fromVector2, FortuneVector toVector2)
        {
            return (this.AreEqualVectors(fromVector1, fromVector2) && this.AreEqualVectors(toVector1, toVector2)) ||
                   (this.AreEqualVectors(fromVector1, toVector2) && this.AreEqualVectors(toVector1, fromVector2));
        }

        private bool AreEqualVectors(FortuneVector vector1, FortuneVector vector2)
        {
            // A vector that tests == UnknownVector on either side gives false, before null and
            // infinity are considered.
            if (vector1 == FortuneComputation.UnknownVector || vector2 == FortuneComputation.UnknownVector)
            {
                return false;
            }

            if (vector1 == vector2)
            {
                return true;
            }
            else if (vector1 == null || vector2 == null)
            {
                return false;
            }

            // An infinite end matches only another infinite end; finite ends use the tolerance
            // Equals.
            if (vector1 == FortuneComputation.InfiniteVector || vector2 == FortuneComputation.InfiniteVector)
            {
                return vector1 == FortuneComputation.InfiniteVector && vector2 == FortuneComputation.InfiniteVector;
            }

            return vector1.Equals(vector2);
        }

        /// <summary>
        /// Looser than Equals: only the ends are compared, in either orientation, whatever the
        /// sites. Example: an edge (0, 0) -&gt; (1, 1) weakly equals (1, 1) -&gt; (0, 0).
        /// </summary>
        public bool WeakEqual(FortuneVoronoiEdge edge)
        {
            if (edge == null)
            {
                return false;
            }
            else if (this == edge)
            {
                return true;
            }
            else
            {
                return (this.AreWeakEqualVectors(this.FromVertex, edge.FromVertex) &&
                        this.AreWeakEqualVectors(this.ToVertex, edge.ToVertex)) ||
                       (this.AreWeakEqualVectors(this.FromVertex, edge.ToVertex) &&
                        this.AreWeakEqualVectors(this.ToVertex, edge.FromVertex));
            }
        }

        private bool AreWeakEqualVectors(FortuneVector vector1, FortuneVector vector2)
        {
            // Unlike AreEqualVectors, Unknown matches Unknown here; infinite matches only
            // infinite, and the rest use the tolerance test.
            if (vector1 == FortuneComputation.UnknownVector || vector2 == FortuneComputation.UnknownVector)
            {
                return vector1 == FortuneComputation.UnknownVector && vector2 == FortuneComputation.UnknownVector;
            }

            if (vector1 == FortuneComputation.InfiniteVector || vector2 == FortuneComputation.InfiniteVector)
            {
                return vector1 == FortuneComputation.InfiniteVector && vector2 == FortuneComputation.InfiniteVector;
            }

            return vector1.Equals(vector2);
        }
    }
}
