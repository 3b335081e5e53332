// Plain stand-in for the maker's chart framework (FogChart/DrawGp, not in the tree, served by no registry), compiled
// into 090 (Evdania.Gui.Controls) because it takes 090's internal axis types: the axis labelling. It puts major marks
// with value labels at round steps (1, 2 or 5 times a power of ten) so that the labels do not overlap, minor marks
// between them, and places the unit title of an axis.
using System;
using System.Drawing;
using System.Globalization;
using Evdania.Gui.Controls.CrossSectionChart.Axis;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class LabelStrategy
    {
        /// <summary>Gap kept between two labels, in device units.</summary>
        private const int LABEL_GAP = 4;

        /// <summary>
        /// Fills the major marks (device positions with their value labels) and the minor marks for the view port's
        /// physical interval, aiming at the recommended number of major marks; returns the recommendation to use
        /// next time.
        /// </summary>
        public int GenerateMarks(ISimpleDrawer simpleDrawer, Font font, IViewPort1D viewPort, ISignedAxisMarkArray signedMarks,
            IAxisMarkArray minorMarks, int recommendedAmount, bool isVertical, string unit)
        {
            signedMarks.Clear();
            minorMarks.Clear();

            IDomain1D interval = viewPort.PhysicalInterval;
            double size = interval.SizeX;
            if (!(size > 0) || double.IsInfinity(size) || recommendedAmount < 1)
            {
                return recommendedAmount;
            }

            double step = GetRoundStep(size / recommendedAmount);
            // The step grows until neighbouring labels leave room between them (a few tries at most).
            for (int tries = 0; tries < 20 && !LabelsFit(simpleDrawer, font, viewPort, interval, step, isVertical); tries++)
            {
                step = GetRoundStep(step * 1.5);
            }

            // Labels stay clear of the far end of the axis (the edge of the chart), and of the unit title that stands
            // there (top of a vertical axis, right end of a horizontal one).
            Size labelSize = simpleDrawer.GetStringSize(FormatValue(-Math.Max(Math.Abs(interval.MinX), Math.Abs(interval.MaxX)), step), font);
            int endRoom = (isVertical ? labelSize.Height : labelSize.Width) / 2;
            if (!string.IsNullOrEmpty(unit))
            {
                Size unitSize = simpleDrawer.GetStringSize(unit, font);
                endRoom += (isVertical ? unitSize.Height : Math.Max(unitSize.Width, labelSize.Width)) + LABEL_GAP;
            }

            int axisEnd = viewPort.ConvertToDevice(interval.MaxX);
            double first = Math.Ceiling(interval.MinX / step) * step;
            double tolerance = step * 1e-9;
            for (int i = 0; first + i * step <= interval.MaxX + tolerance; i++)
            {
                double value = first + i * step;
                double shown = Math.Abs(value) < tolerance ? 0 : value;
                int mark = viewPort.ConvertToDevice(shown);
                if (Math.Abs(axisEnd - mark) >= endRoom)
                {
                    signedMarks.Add(mark, FormatValue(shown, step));
                }
            }

            double minorStep = step / (GetMantissa(step) == 2 ? 4 : 5);
            double firstMinor = Math.Ceiling(interval.MinX / minorStep) * minorStep;
            for (int i = 0; firstMinor + i * minorStep <= interval.MaxX + tolerance; i++)
            {
                minorMarks.Add(viewPort.ConvertToDevice(firstMinor + i * minorStep));
            }

            return recommendedAmount;
        }

        /// <summary>Where the unit title of an axis is drawn (centred there): at the top of a vertical axis, at the right end of a horizontal one.</summary>
        public Point GetAxisTitleLocationPoint(AxisMarkTitle markTitle, ISimpleDrawer simpleDrawer, string sampleText)
        {
            Rectangle area = markTitle.AreaBoundary;
            Size textSize = simpleDrawer.GetStringSize(sampleText, markTitle.Settings.Text.Font);
            if (markTitle.Type == TypeAxis.Vertical)
            {
                return new Point(markTitle.Middle.X, area.Top + textSize.Height / 2);
            }

            return new Point(area.Right - textSize.Width / 2, markTitle.Middle.Y);
        }

        private static bool LabelsFit(ISimpleDrawer simpleDrawer, Font font, IViewPort1D viewPort, IDomain1D interval, double step, bool isVertical)
        {
            int spacing = Math.Abs(viewPort.ConvertToDeviceInterval(step));
            double widest = Math.Max(Math.Abs(interval.MinX), Math.Abs(interval.MaxX));
            Size labelSize = simpleDrawer.GetStringSize(FormatValue(-widest, step), font);
            int needed = (isVertical ? labelSize.Height : labelSize.Width) + LABEL_GAP;
            return spacing >= needed;
        }

        /// <summary>The smallest step of 1, 2 or 5 times a power of ten that is not below the raw step.</summary>
        private static double GetRoundStep(double rawStep)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(rawStep)));
            double mantissa = rawStep / power;
            double round = mantissa <= 1 ? 1 : mantissa <= 2 ? 2 : mantissa <= 5 ? 5 : 10;
            return round * power;
        }

        private static int GetMantissa(double step)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(step)));
            return (int)Math.Round(step / power);
        }

        /// <summary>The value with as many decimals as the step needs, e.g. step 0.25 gives two.</summary>
        private static string FormatValue(double value, double step)
        {
            int decimals = 0;
            double scaled = step;
            while (decimals < 10 && Math.Abs(scaled - Math.Round(scaled)) > 1e-6 * Math.Max(1, Math.Abs(scaled)))
            {
                scaled *= 10;
                decimals++;
            }

            return value.ToString("F" + decimals, CultureInfo.CurrentCulture);
        }
    }
}
