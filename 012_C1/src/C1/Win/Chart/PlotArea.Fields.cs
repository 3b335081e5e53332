/*
 * Backing state for a plot area's grid cell: column and row default to 0, and width and height
 * default to Auto.
 */
using C1.Chart;

namespace C1.Win.Chart
{
    public partial class PlotArea:IPlotArea
    {
        #region Fields
        int _col = 0;
        int _row = 0;
        string _name;

        GridLength _width = GridLength.Auto;
        GridLength _height = GridLength.Auto;

        #endregion


        _Rect IPlotArea.Rect { get; set; }

    }
}
