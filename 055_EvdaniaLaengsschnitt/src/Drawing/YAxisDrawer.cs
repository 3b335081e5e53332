using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Draws the static y-axis in the drawing space.
    /// </summary>
    /// <remarks>
    ///  Every 0.1 'meter' is a tick. These meters aren't actual meters, but are scaled by <c>AdjustHeight</c>. A long tick with a label is drawn every 0.5 'meters'. The last tick always gets a label.
    /// </remarks>
    internal class YAxisDrawer : BaseDrawer
    {
        /// <summary>
        /// Tick lengths are in drawing units, while the spacing constants are in model units and
        /// are scaled by AdjustHeight.
        /// </summary>
        private const int BaseTickWidth = 4;
        private const double TickSpacingModelUnits = 0.1;
        private const double MajorTickIntervalModelUnits = 0.5;
        /// <summary>
        /// Tolerance so that accumulated floating error from repeated addition does not drop a tick
        /// exactly at yMax.
        /// </summary>
        private const double Epsilon = 1e-9;

        /// <inheritdoc cref="BaseDrawer.Draw()"/>
        public override DrawCalls Draw()
        {
            var drawCalls = new DrawCalls();
            // Max throws if no SchachtDO has a Deckelhoehe0 value, so at least one manhole cover
            // height is required.
            double yMax = AdjustHeight(DrawingManager.LaengsschnittWrapper.KnotenRefs.OfType<SchachtDO>().Where(s => s.Deckelhoehe0.HasValue).Max(s => s.Deckelhoehe0.Value));
            double referenceModelHeight = AdjustHeight(DrawingManager.Bezugshoehe);
            double xLocation = DrawingManager.Stationierung;

            DrawAxisLine(drawCalls, xLocation, referenceModelHeight, yMax);
            // Spacing is taken as a difference, so any constant offset in AdjustHeight cancels and
            // only the scale remains.
            double tickSpacingModelY = AdjustHeight(TickSpacingModelUnits) - AdjustHeight(0);
            // With 0.1 spacing and a 0.5 interval, every 5th tick, from index 0, is major and
            // labelled.
            int majorTickEvery = MajorTickEvery(TickSpacingModelUnits, MajorTickIntervalModelUnits);
            int tickIndex = 0;
            double previousTickY = referenceModelHeight;
            double currentTickY = referenceModelHeight;
            while (currentTickY <= yMax + Epsilon)
            {
                bool isMajorTick = IsMajorTick(tickIndex, majorTickEvery);
                // Labels are computed from the index rather than from currentTickY, so they show
                // model heights without drift.
                string label = FormatLabel(DrawingManager.Bezugshoehe, tickIndex);

                DrawTick(drawCalls, xLocation, currentTickY, isMajorTick, isMajorTick, label);
                previousTickY = currentTickY;
                currentTickY += tickSpacingModelY;
                tickIndex++;
            }

            // The last tick is rewritten with a label; tickIndex - 1 is its index because the loop
            // incremented once after drawing it.
            EnsureFinalTickHasLabel(drawCalls, xLocation, previousTickY, DrawingManager.Bezugshoehe, tickIndex - 1);
            return drawCalls;
        }

        /// <summary>
        /// Adds the vertical axis line.
        /// </summary>
        private static void DrawAxisLine(DrawCalls drawCalls, double x, double yMin, double yMax)
        {
            var p0 = new Vector3D(x, yMin, 0);
            var p1 = new Vector3D(x, yMax, 0);
            drawCalls.Add(new LineDrawCall(p0, p1));
        }

        /// <summary>
        /// Computes how many ticks are between to major ticks.
        /// </summary>
        private static int MajorTickEvery(double spacing, double majorInterval)
        {
            // Rounding absorbs floating error, since 0.5 / 0.1 is not exactly 5; Max keeps the
            // modulus in IsMajorTick nonzero.
            int rounded = (int)Math.Round(majorInterval / spacing);
            return Math.Max(1, rounded);
        }

        private static bool IsMajorTick(int tickIndex, int majorEvery)
        {
            return tickIndex % majorEvery == 0;
        }

        /// <summary>
        /// Creates the numeric value for a tick on the model unit scale.
        /// </summary>
        private static string FormatLabel(double referenceModelHeight, int tickIndex)
        {
            return (referenceModelHeight + tickIndex * TickSpacingModelUnits).ToString("N2");
        }

        /// <summary>
        /// Replaces the last draw call with a tick which includes a formatted label.
        /// </summary>
        private void EnsureFinalTickHasLabel(DrawCalls drawCalls, double x, double y, double referenceModelHeight, int lastTickIndex)
        {
            if (drawCalls.Count == 0)
            {
                return;
            }

            // This assumes the last call is the final tick's line; a final major tick's label
            // stays, so it gets a second label.
            drawCalls.RemoveAt(drawCalls.Count - 1);

            var finalLabel = (referenceModelHeight + lastTickIndex * TickSpacingModelUnits).ToString("N2");
            DrawTick(drawCalls, x, y, isMajorTick: false, hasLabel: true, finalLabel);
        }

        /// <summary>
        /// Adds a single tick on the axis.
        /// </summary>
        private void DrawTick(DrawCalls drawCalls, double x, double y, bool isMajorTick, bool hasLabel, string label)
        {
            int tickLength = isMajorTick ? BaseTickWidth * 2 : BaseTickWidth;
            var tickStart = new Vector3D(x - tickLength, y, 0);
            var tickEnd = new Vector3D(x, y, 0);
            var tickDrawCall = new LineDrawCall(tickStart, tickEnd)
            {
                Thickness = isMajorTick ? 2 : 1
            };
            drawCalls.Add(tickDrawCall);

            if (!hasLabel)
            {
                return;
            }

            var sizeText = MeasureText(label);
            // The label sits to the left of a major tick's length and its height is shifted by
            // half the text height.
            var labelPos = new Vector3D(x - BaseTickWidth * 2 - sizeText.Width, y + sizeText.Height / 2, 0);
            drawCalls.Add(new TextDrawCall(label, labelPos, null));
        }
    }
}
