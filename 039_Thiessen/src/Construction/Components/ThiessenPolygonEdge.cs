/*
 * A directed edge between two points that compares as undirected and caches its length. Setting
 * either endpoint clears the cached length, so Length recomputes it on the next read.
 */
using System.Diagnostics;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components
{
    [DebuggerDisplay("Length: {Length}")]
    public class ThiessenPolygonEdge : IThiessenPolygonEdge
    {
        public ThiessenPolygonEdge()
        {
            InvalidateCachedLength();
        }


        #region IThiessenPolygonEdge implementation


        public FortuneVector Start
        {
            get { return m_start; }
            set
            {
                m_start = value;
                InvalidateCachedLength();
            }
        }


        public FortuneVector End
        {
            get { return m_end; }
            set
            {
                m_end = value;
                InvalidateCachedLength();
            }
        }


        /// <summary>
        /// Edges match when they share both endpoints in either direction, so an edge equals its
        /// reversal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is IThiessenPolygonEdge edge)
                return (Start.Equals(edge.Start) && End.Equals(edge.End))
                    || (Start.Equals(edge.End) && End.Equals(edge.Start));
            return false;
        }


        public override int GetHashCode()
        {
            // XOR is symmetric, so an edge and its reversal hash alike, as Equals requires;
            // Reverse therefore leaves the hash unchanged.
            return Start.GetHashCode() ^ End.GetHashCode();
        }


        /// <summary>
        /// Unlike Equals, this requires the same direction.
        /// </summary>
        public bool IsCoOriented(IThiessenPolygonEdge edge)
        {
            return edge.Start.Equals(Start) && edge.End.Equals(End);
        }


        public void Reverse()
        {
            FortuneVector temp = Start;
            Start = End;
            End = temp;
        }


        private FortuneVector m_start;
        private FortuneVector m_end;


        public double Length
        {
            get
            {
                // NaN marks the length as not computed; the constructor and both setters set it.
                if (double.IsNaN(m_length))
                    m_length = CalculateLength();

                return m_length;
            }
        }


        private void InvalidateCachedLength()
        {
            m_length = double.NaN;
        }


        private double m_length;


        private double CalculateLength()
        {
            // A missing endpoint gives a length of 0 rather than an exception.
            if (Start == null || End == null)
            {
                return 0.0;
            }
            else
            {
                return System.Math.Sqrt((Start.X - End.X) * (Start.X - End.X) + (Start.Y - End.Y) * (Start.Y - End.Y));
            }
        }


        #endregion
    }
}
