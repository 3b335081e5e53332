/*
 * Converts between zoom factors and slider positions piecewise linearly, with zoom 1 fixed at the
 * slider's midpoint, so the lower half of the slider spans minimum zoom to 1 and the upper half
 * spans 1 to maximum zoom, each half with its own step.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace C1.FenleVel
{
    public class ZoomSliderScale
    {
        double zoomMin;
        double zoomMax;
        double middle;
        double zoomStepLeft;
        double zoomStepRight;
        int sliderMin;
        int sliderMax;

        public ZoomSliderScale(double minZoom, double maxZoom, int minSlider, int maxSlider)
        {
            zoomMin = minZoom;
            zoomMax = maxZoom;
            sliderMin = minSlider;
            sliderMax = maxSlider;
            // Example: slider 0 to 100 with zoom 0.1 to 4 gives middle 50, a left step of 0.9/50 =
            // 0.018 and a right step of 3/50 = 0.06 per tick.
            middle = minSlider + (maxSlider - minSlider) / 2d;
            zoomStepLeft = (1 - minZoom) / (middle - minSlider);
            zoomStepRight = (maxZoom - 1) / (maxSlider - middle);
        }

        /// <summary>
        /// With the example scale, zoom 2 maps to 100 + round((2 - 4) / 0.06) = 100 - 33 = 67.
        /// </summary>
        public int SliderValue(double zoomFactor)
        {
            if (zoomFactor < 1)
                return sliderMin + (int)Math.Round((zoomFactor - zoomMin) / zoomStepLeft);
            else
                return sliderMax + (int)Math.Round((zoomFactor - zoomMax) / zoomStepRight);
        }

        /// <summary>
        /// A slider value exactly at the midpoint returns exactly 1 instead of going through either
        /// linear half.
        /// </summary>
        public double ZoomFactor(int sliderValue)
        {
            if (sliderValue < middle)
                return zoomMin + zoomStepLeft * (sliderValue - sliderMin);
            if (sliderValue > middle)
                return zoomMax + zoomStepRight * (sliderValue - sliderMax);
            else
                return 1;
        }
    }
}
