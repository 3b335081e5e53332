using System;
using System.Windows.Forms;
using System.Drawing.Text;
using C1.Chart;
using System.ComponentModel;
using C1.Win.Chart.Localization;

#if ASPNETCORE
using System.Web.Script.Serialization;
using C1.Util.Localization;
#endif

#if GRAPECITY
using GrapeCity.Win.Chart.Localization;
namespace GrapeCity.Win.Chart
#else
namespace C1.Win.Chart
#endif
{
    /// <summary>
    /// Provides data for formatting a legend item of a <see cref="FlexChart"/>.
    /// </summary>
    public class LegendItemFormatEventArgs : EventArgs
    {
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public LegendItemFormatEventArgs(object item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets or sets the text to render in legend item.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets the corresponding legend item.
        /// </summary>
        public object Item { get; }

    }
}
