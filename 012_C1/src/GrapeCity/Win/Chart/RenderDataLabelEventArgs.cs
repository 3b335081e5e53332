using System.Drawing;
using C1.Chart;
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
    /// Provides data for the <see cref="FlexChart.RenderDataLabel"/> event of a <see cref="FlexChart"/>.
    /// </summary>
    public class RenderDataLabelEventArgs : RenderSymbolEventArgs
    {
        /// <summary>
        /// Data label text. It can be changed in event handler.
        /// </summary>
        [C1Description("RenderDataLabelEventArgs.Text", "Data label text. It can be changed in event handler.")]
        public string Text { get; set; }

        internal RenderDataLabelEventArgs(IRenderEngine engine, string txt, ISeries series, int ix, PointF pt)
            : base(engine, (C1.Win.Chart.Series)series, ix, pt)
        {
            Text = txt;
        }
    }
}
