/*
 * Exposes the ranged histogram's binning settings as series properties. Each property reads and
 * writes the calculator directly, so the calculator holds all of this state and the series keeps
 * no copy. A change redraws the series only through the calculator's PropertyChanged handler,
 * which the constructor attaches. New values take effect at the next GetValues or GetXLabels call,
 * since both recompute the bins before reading them.
 */
using C1.Chart;
using C1.Win.Chart.Localization;
using System;

namespace C1.Win.Chart
{
    public partial class RangedHistogram
    {
        #region Object model
        [C1Description("RangedHistogram.BinMode", "Gets or sets the _mode of histogram bin.")]
        public HistogramBinning BinMode
        {
            get => _mode.BinningMode;
            set => _mode.BinningMode = value;
        }

        [C1Description("RangedHistogram.BinWidth", "Gets or sets a positive decimal number for the range of a bin.")]
        public double BinWidth
        {
            get => _mode.BinWidth;
            set => _mode.BinWidth = value;
        }

        [C1Description("RangedHistogram.OverflowBin", "Gets or sets a value to create a bin for all values above it.")]
        public double OverflowBin
        {
            get => _mode.OverflowBin;
            set => _mode.OverflowBin = value;
        }

        [C1Description("RangedHistogram.UnderflowBin", "Gets or sets a value to create a bin for all values below or equal to it.")]
        public double UnderflowBin
        {
            get => _mode.UnderflowBin;
            set => _mode.UnderflowBin = value;
        }

        [C1Description("RangedHistogram.NumberOfBins", "Gets or sets the number of bins for the histogram, including the overflow and underflow bins.")]
        public int NumberOfBins
        {
            get => _mode.NumberOfBins;
            set => _mode.NumberOfBins = value;
        }

        [C1Description("RangedHistogram.ShowOverflowBin", "Gets or sets whether the histogram shows the overflow bin.")]
        public bool ShowOverflowBin
        {
            get => _mode.ShowOverflowBin;
            set => _mode.ShowOverflowBin = value;
        }

        [C1Description("RangedHistogram.ShowUnderflowBin", "Gets or sets whether the histogram shows the underflow bin.")]
        public bool ShowUnderflowBin
        {
            get => _mode.ShowUnderflowBin;
            set => _mode.ShowUnderflowBin = value;
        }

        [C1Description("RangedHistogram.SortDescending", "Gets or sets whether the ranged histogram sort descending.")]
        public bool SortDescending
        {
            get => _mode.SortDescending;
            set => _mode.SortDescending = value;
        }
        #endregion
    }
}
