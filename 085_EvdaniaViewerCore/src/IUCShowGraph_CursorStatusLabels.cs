using System;
using C1.Win.Chart;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// interface for (C1)ChartReport CursorStatusLabels
    /// </summary>
    internal interface IUCShowGraph_CursorStatusLabels
    {
        /// <summary>
        /// SetzeCursorStatusLabels defines the values to be shown on the StatusLabels
        /// with respect to the given X-value
        /// </summary>
        /// <param name="xValue"></param>
        string SetCursorStatusLabels(object xValue);
    }

    /// <summary>
    /// interface for (C1)ChartReport CursorsStatusLabels
    /// </summary>
    internal interface IUCShowGraph_CursorsStatusLabels
    {
        /// <summary>
        /// SetzeCursorStatusLabels defines the values to be shown on the StatusLabels
        /// with respect to the given X-values
        /// </summary>
        /// <param name="xValue1"></param>
        /// <param name="xValue2"></param>
        string SetCursorStatusLabels(DateTime? xValue1, DateTime? xValue2);

        /// <summary>
        /// liefert, sofern möglich, das Datumsmaximum einer Chart Series
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        DateTime? GetSeriesMaximumForCursor(Series series);
        /// <summary>
        /// liefert, sofern möglich, das Datumsminimum einer Chart Series
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        DateTime? GetSeriesMinimumForCursor(Series series);
    }
}
