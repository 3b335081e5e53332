using C1.Chart;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    public partial class PlotArea
    {
        #region Object model
        /// <summary>
        /// Gets or sets the column index of plot area.
        /// </summary>
        [C1Description("PlotArea.Column", "Gets or sets the column index of plot area.")]
        public int Column
        {
            get { return _col; }
            set 
            {
                if (_col != value)
                {
                    _col = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the row index of plot area.
        /// </summary>
        [C1Description("PlotArea.Row", "Gets or sets the row index of plot area.")]
        public int Row
        {
            get { return _row; }
            set 
            {
                if (_row != value)
                {
                    _row = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the plot area.
        /// </summary>
        [C1Description("PlotArea.Name", "Gets or sets the name of the plot area.")]
        public string Name
        {
            get { return _name; }
            set 
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of plot area.
        /// </summary>
        [C1Description("PlotArea.Width", "Gets or sets the width of plot area.")]
        public GridLength Width
        {
            get { return _width; }
            set 
            {
                _width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of plot area.
        /// </summary>
        [C1Description("PlotArea.Height", "Gets or sets the height of plot area.")]
        public GridLength Height
        {
            get { return _height; }
            set 
            { 
                _height = value; 
            }
        }
        #endregion
    }
}
