/*
 * Abstract base for sweep events, ordered so that sorting puts lower Y first and breaks ties by X.
 * Each subclass supplies its coordinates and how it updates the front and the graph.
 */
using System;

namespace Thiessen.Core.Classic.Fortune
{
    internal abstract class FortuneEvent : IComparable
    {
        protected FortuneEvent()
        {
        }

        public abstract double Y { get; }

        public abstract double X { get; }

        public abstract FortuneFrontNode Process(FortuneFrontNode frontRootNode, VoronoiGraph voronoiGraph, out FortuneFrontDataNode[] circleCheckList);

		public int CompareTo(object obj)
        {
            if(!(obj is FortuneEvent))
            {
                throw new ArgumentException("obj not FortuneEvent!");
            }

            // Y values closer than PRECISION count as equal, and then X decides. For example, two
            // events with the same Y up to half of PRECISION are ordered by X. Comparing with a
            // non-event throws.
            double result = this.Y - ((FortuneEvent) obj).Y;
            if(Math.Abs(result) < FortuneComputation.PRECISION)
            {
                result = 0;
            }

            int ret = result.CompareTo(0.0);
            if(ret == 0)
            {
                return this.X.CompareTo(((FortuneEvent) obj).X);
            }
            return ret;
        }
    }
}
