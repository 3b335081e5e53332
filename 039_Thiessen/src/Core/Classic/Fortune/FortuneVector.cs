/*
 * A 2D point and vector used throughout the Fortune code, with X, Y, SquaredLength and TOLERANCE
 * coming from Vector<FortuneVector>. It adds arithmetic operators, equality within TOLERANCE per
 * coordinate and an ordering by distance from the origin. Two shared instances act as markers:
 * InfiniteVector for an edge end at infinity and UnknownVector for an end not yet set.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Thiessen.CommonCore;

    /// <summary>
    /// Holder for vector and utilities like multiplication, additions, compare objects by length
    /// </summary>
    [DataContract(Name = "Vector", Namespace = "http://www.galrovel.no")]
    public class FortuneVector : Vector<FortuneVector>, IComparable, IEquatable<FortuneVector>, IComparable<FortuneVector>
    {
        public static readonly FortuneVector InfiniteVector = new FortuneVector(double.PositiveInfinity, double.PositiveInfinity);
        /// <summary>
        /// NaN coordinates make every TOLERANCE test in Equals false, so Equals returns true when
        /// either vector is UnknownVector; the edge code tests for this marker with == rather than
        /// Equals.
        /// </summary>
        public static readonly FortuneVector UnknownVector = new FortuneVector(double.NaN, double.NaN);

        public FortuneVector() : base()
        {
        }

        public FortuneVector(double x, double y) : base(x, y)
        {
        }

        public FortuneVector(FortuneVector vector) : base(vector)
        {
        }

        public static FortuneVector operator -(FortuneVector a, FortuneVector b)
        {
            return new FortuneVector(a.X - b.X, a.Y - b.Y);
        }

        public static FortuneVector operator +(FortuneVector a, FortuneVector b)
        {
            return new FortuneVector(a.X + b.X, a.Y + b.Y);
        }

        /// <summary>
        /// Vector times vector is the dot product: (1, 2) * (3, 4) = 11.
        /// </summary>
        public static double operator *(FortuneVector a, FortuneVector b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static FortuneVector operator *(FortuneVector a, double b)
        {
            return new FortuneVector(a.X * b, a.Y * b);
        }

        /// <summary>
        /// Lets the scalar stand on either side.
        /// </summary>
        public static FortuneVector operator *(double a, FortuneVector b)
        {
            return b * a;
        }

        public static double Distance(FortuneVector vector1, FortuneVector vector2)
        {
            return Math.Sqrt((vector1.X - vector2.X) * (vector1.X - vector2.X) +
                             (vector1.Y - vector2.Y) * (vector1.Y - vector2.Y));
        }

        public int CompareTo(object obj)
        {
            // Anything that is not a FortuneVector becomes null and so compares as greater (1).
            return this.CompareTo(obj as FortuneVector);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Reviewed.")]
        public virtual FortuneVector Clone()
        {
            return new FortuneVector(this.X, this.Y);
        }

        #region IEquatable<FortuneVector> Members

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Reviewed.")]
        public bool Equals(FortuneVector other)
        {
            if (null == other)
            {
                return false;
            }
            // Equal when each coordinate differs by at most TOLERANCE; this is not transitive, and
            // it can disagree with CompareTo, which gives 0 only for exact ties.
            if (Math.Abs(this.X - other.X) > FortuneVector.TOLERANCE ||
                Math.Abs(this.Y - other.Y) > FortuneVector.TOLERANCE)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IComparable<FortuneVector> Members

        [SuppressMessage("CSharpGuidelinesAnalyzer.Correctness", "AV1561:Member with multiple return statements has multiple responsibilities")]
        [SuppressMessage("CSharpGuidelinesAnalyzer.Correctness", "AV1566:Avoid Reassignment of method parameter")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "Reviewed.")]
        public int CompareTo(FortuneVector other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by squared distance from the origin, then by X, then by Y. Example: (3, 4)
            // and (5, 0) both give 25, and X 3 < 5 gives -1.
            double length1 = this.SquaredLength;
            double length2 = other.SquaredLength;
            if (length1 > length2)
            {
                return 1;
            }
            else if (length1 < length2)
            {
                return -1;
            }
            else
            {
                int value = this.X.CompareTo(other.X);
                if (value == 0)
                {
                    value = this.Y.CompareTo(other.Y);
                }
                return value;
            }
        }

        #endregion
    }
}
