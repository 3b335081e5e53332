using System;
using System.Collections.Generic;

using C1.Chart;

namespace C1.Chart
{
    /// <summary>
    /// Represents the base class of <see cref="IColorScale"/> implemented by gradient color.
    /// </summary>
    public abstract class GradientColorScaleBase : IColorScale, ILegendItemsProvider2
    {
        /// <summary>
        /// Gets colors.
        /// </summary>
        /// <returns>The <see cref="IList{T}"/> instance of <see cref="int"/>.</returns>
        public abstract IList<int> GetColors();

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public double Max { get; set; }

        #region IColorScale Members
        /// <summary>
        /// Maps value linearly onto the colour list; e.g. three colours, Min 0, Max 10 and value
        /// 7.5 give x = 1.5, halfway between colours 1 and 2. Values outside the range return 0,
        /// and Max equal to Min divides by zero.
        /// </summary>
        int IColorScale.Convert(double value)
        {
            var colors = GetColors();
            int cnt = colors != null ? colors.Count : 0;
            if (cnt == 0) return 0;
            double x = (colors.Count - 1) * (value - Min) / (Max - Min);
            int ix = (int)x;
            if (ix < 0 || ix > colors.Count - 1) return 0;
            if (x >= cnt - 1) return colors[cnt - 1];
            return ArgbColor.Lerp(new ArgbColor(colors[ix]), new ArgbColor(colors[ix + 1]), x - ix).ToArgb();
        }

        IColorAxis IColorScale.Axis
        {
            get { return null; }
        }
        #endregion

        #region ILegendItemsProvider Members
        /// <summary>
        /// Gets the length of legend item.
        /// </summary>
        /// <returns>The length of legend item.</returns>
        int ILegendItemsProvider2.GetLegendItemLength()
        {
            var colors = GetColors();
            if (colors == null) return 0;
            return colors.Count;
        }

        /// <summary>
        /// Gets the name of legend item.
        /// </summary>
        /// <param name="i">The index of legend item.</param>
        /// <returns>The name of legend item.</returns>
        string ILegendItemsProvider2.GetLegendItemName(int i)
        {
            var colors = GetColors();
            if (colors == null || i < 0 || i >= colors.Count) return null;
            // Labels are evenly spaced values; e.g. Min 0, Max 10 with three colours give 0, 5 and
            // 10. A single colour divides by zero.
            return (Min + i * (Max - Min) / (colors.Count - 1)).ToString();
        }

        /// <summary>
        /// Gets the style of legend item.
        /// </summary>
        /// <param name="i">The index of legend item.</param>
        /// <returns>The style of legend item.</returns>
        _Style ILegendItemsProvider2.GetLegendItemStyle(int i)
        {
            var colors = GetColors();
            if (colors == null || i < 0 || i >= colors.Count) return null;
            return new _Style {
                Fill = colors[i]
            };
        }
        #endregion
    }
}
