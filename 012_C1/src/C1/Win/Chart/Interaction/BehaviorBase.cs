using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart.Annotation;

namespace C1.Win.Chart.Interaction
{
    /// <summary>
    /// Define a base class for <see cref="C1FlexChart"/> axes behavior handling.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class BehaviorBase : IBehavior
    {
        // original state of axes
        protected double minX;
        protected double maxX;
        protected double minY;
        protected double maxY;

        // original state is valid (axes have valid bonds)
        protected bool isValid;


        /// <summary>
        /// Gets or sets the <see cref="C1FlexChart"/> that owns this behavior.
        /// </summary>
        public FlexChart Chart { get; set; }

        #region IBehavior Members

        void IBehavior.OnAttach()
        {
            Attach(Chart);
        }

        void IBehavior.OnDetach()
        {
            Detach(Chart);
        }

        #endregion

        /// <summary>
        /// Attach behavior to chart.
        /// </summary>
        protected virtual void Attach(FlexChart chart)
        {
            chart.Rendered += ChartRendered;
        }
        /// <summary>
        /// Detach behavior from chart.
        /// </summary>
        protected virtual void Detach(FlexChart chart)
        {
            chart.Rendered -= ChartRendered;
        }

        /// <summary>
        /// Store original axes state.
        /// </summary>
        private void UpdateBonds()
        {
            // The first render with a valid range fixes these bounds for the behavior's lifetime;
            // later zooms never change them.
            if(isValid) return;
            minX = Chart.AxisX.ActualMin;
            maxX = Chart.AxisX.ActualMax;
            minY = Chart.AxisY.ActualMin;
            maxY = Chart.AxisY.ActualMax;
            // The bounds count as valid only when both axes have a positive range, which a chart
            // with no data, where values are NaN, does not have.
            isValid = minX < maxX && minY < maxY;
        }
        /// <summary>
        /// Update axes state when chart rendered.
        /// </summary>
        private void ChartRendered(object sender, RenderEventArgs e)
        {
            UpdateBonds();
        }

        /// <summary>
        /// Invoke update on associated <see cref="AxisScrollbar"/> objects.
        /// </summary>
        protected void UpdateScrollbars() 
        {
            var xAx = Chart.AxisX;
            var yAx = Chart.AxisY;

            // A scrollbar constructor sets Interactor, so it is non-null only for axes that have a
            // scrollbar.
            if (xAx.Interactor != null) 
            {
                // Axis Min and Max may still be NaN when automatic, and those values are passed to
                // the scrollbar as they are.
                xAx.Interactor.UpdateRangeSliderMinMax(xAx.Min, xAx.Max);
            }
            if (yAx.Interactor != null) 
            {
                yAx.Interactor.UpdateRangeSliderMinMax(yAx.Min, yAx.Max);
            }
        }

        
    }
}
