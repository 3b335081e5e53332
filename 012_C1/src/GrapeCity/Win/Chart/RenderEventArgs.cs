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
    /// Provides data for RenderLine event of <see cref="C1.Win.Chart.FlexChart"/>
    /// </summary>
    public class RenderEventArgs : C1.Chart.BaseRenderEventArgs
    {
        internal RenderEventArgs(IRenderEngine engine) : base(engine) { }

        /// <summary>
        /// Gets the graphics.
        /// </summary>
        [C1Description("RenderEventArgs.Graphics", "Gets the graphics.")]
        public Graphics Graphics
        { 
            get 
            {
                var reGdi = Engine as GraphicsRenderEngine;
                if (reGdi != null)
                {
                    return reGdi.Graphics;
                }
                return null;
            } 
        }
    }
}
