using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace C1.Chart
{
    /// <summary>
    /// Defines a color scale that provides discrete colors.
    /// </summary>
    public abstract class DiscreteColorScaleBase : IColorScale, ILegendItemsProvider2
    {
        /// <summary>
        /// Returns a list of intervals to convert the value into a scale.
        /// </summary>
        /// <returns>List of intervals.</returns>
        protected abstract IList<IInterval> GetIntervals();
        /// <summary>
        /// Returns the color of the first interval whose inclusive range holds the value, so where
        /// two intervals share a bound the earlier one wins. A value in no interval, a NaN, or a
        /// null interval list gives 0.
        /// </summary>
        int IColorScale.Convert(double a)
        {
            var intervals = GetIntervals();
            if (intervals != null)
            {
                for (int i = 0; i < intervals.Count; i++)
                {
                    if (a >= intervals[i].Min && a <= intervals[i].Max)
                    {
                        return intervals[i].Color;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Gets an axis to be associated with this scale.
        /// </summary>
        IColorAxis IColorScale.Axis
        {
            // This scale has no color axis, so the helper's GetAxes returns null for it.
            get { return null; }
        }

        int ILegendItemsProvider2.GetLegendItemLength()
        {
            var intervals = GetIntervals();
            return intervals == null ? 0 : intervals.Count;
        }

        string ILegendItemsProvider2.GetLegendItemName(int a)
        {
            var intervals = GetIntervals();
            // Only the upper bound is checked; a negative index reaches the list indexer
            // unchecked.
            return intervals == null || a >= intervals.Count ? null : intervals[a].Name;
        }

        _Style ILegendItemsProvider2.GetLegendItemStyle(int a)
        {
            var intervals = GetIntervals();
            // Each legend swatch is filled with the interval color and outlined with opaque black
            // (0xFF000000).
            return intervals == null || a >= intervals.Count ? null : new _Style { Fill = intervals[a].Color, Stroke = unchecked((int)0xFF000000) };
        }

        /// <summary>
        /// Defines a value interval with an associated color and legend text.
        /// </summary>
        protected interface IInterval
        {
            /// <summary>
            /// Gets the minimum value of the interval (Inclusive).
            /// </summary>
            double Min { get; }

            /// <summary>
            /// Gets the maximum value of the interval (Inclusive).
            /// </summary>
            double Max { get; }

            /// <summary>
            /// Gets the color to be associated with the interval.
            /// </summary>
            int Color { get; }

            /// <summary>
            /// Gets the legend text to be associated with the interval.
            /// </summary>
            string Name { get; }
        }
    }
}
