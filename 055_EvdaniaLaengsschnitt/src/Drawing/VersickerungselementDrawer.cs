/*
 * Draws an infiltration element node after the base node calls. Depending on Typ it builds either
 * a shaft rectangle or a parabolic trough, both dashed, and then a vertical line at the station
 * from the reference height to the resulting sole. Each shape builder passes back, through an out
 * parameter, the sole where that line should end. For a shaft this sole is unchanged; for a trough
 * it is lowered by the trough depth. The width always comes from DEFAULT_KNOTENDURCHMESSER.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Laengsschnitt.Visuals;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Laengsschnitt.Drawing
{
    class VersickerungsElementDrawer : BaseKnotenDrawer
    {
        public override Type DrawsType => typeof(VersickerungselementDO);

        public override DrawCalls Draw()
        {
            var drawCalls = base.Draw();
            var versickerungselementDO = DrawingManager.CurrentElement as VersickerungselementDO;

            return CreateVersickerungsElement(drawCalls, versickerungselementDO, ColorSet.GetColor(EColorPurpose.ElemColor, versickerungselementDO));
        }

        private DrawCalls CreateVersickerungsElement(DrawCalls drawCalls, VersickerungselementDO versickerungselementDO, System.Windows.Media.Color? color)
        {
            var sohlhoehe = AdjustHeight(versickerungselementDO.Sohlhoehe);
            var tempGelaendehoehe = AdjustHeight(versickerungselementDO.Gelaendehoehe);
            var schachtRadius = DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2.0;

            PolylineDrawCall drawCall = null;
            // Schacht and Versickerungsschacht share the rectangle shape, while Mulde_Teich gets
            // the parabola.
            if (versickerungselementDO.Typ == EVersickerungselement.Schacht)
            {
                // The out argument overwrites sohlhoehe, which is the end point used by the
                // vertical line built below.
                drawCall = CreateVersickerungsSchacht(versickerungselementDO, sohlhoehe, schachtRadius, tempGelaendehoehe, color, out sohlhoehe);
                drawCall.LaengsschnittLinientyp = EEvdaniaLaengsschnittLinientyp.Gestrichelt;
            }
            else if (versickerungselementDO.Typ == EVersickerungselement.Mulde_Teich)
            {
                drawCall = CreateVersickerungsMulde(versickerungselementDO, sohlhoehe, schachtRadius, tempGelaendehoehe, color, out sohlhoehe);
                drawCall.LaengsschnittLinientyp = EEvdaniaLaengsschnittLinientyp.Gestrichelt;
            }
            else if (versickerungselementDO.Typ == EVersickerungselement.Versickerungsschacht)
            {
                drawCall = CreateVersickerungsSchacht(versickerungselementDO, sohlhoehe, schachtRadius, tempGelaendehoehe, color, out sohlhoehe);
                drawCall.LaengsschnittLinientyp = EEvdaniaLaengsschnittLinientyp.Gestrichelt;
            }
            drawCalls.Add(drawCall);

            // This line is added after the shape and ends at the sole returned by the chosen
            // builder.
            var schachtLeftLine = new LineDrawCall
            {
                Start = new(DrawingManager.Stationierung, AdjustHeight(DrawingManager.Bezugshoehe), 0),
                End = new(DrawingManager.Stationierung, sohlhoehe, 0),
                Color = color,
                Entity = versickerungselementDO,
            };
            drawCalls.Add(schachtLeftLine);

            return drawCalls;
        }

        /// <summary>
        /// Returns the rectangle from the sole to the ground height and passes the sole back
        /// unchanged.
        /// </summary>
        private PolylineDrawCall CreateVersickerungsSchacht(VersickerungselementDO versickerungselementDO, double sohlhoehe, double schachtRadius, double gelaendehoehe, System.Windows.Media.Color? color, out double correctedSohlhoehe)
        {
            correctedSohlhoehe = sohlhoehe;
            return new PolylineDrawCall()
            {
                DefiningGeometry =
                [
                    new(DrawingManager.Stationierung, sohlhoehe, 0),
                    new(DrawingManager.Stationierung - schachtRadius, sohlhoehe, 0),
                    new(DrawingManager.Stationierung - schachtRadius, gelaendehoehe, 0),
                    new(DrawingManager.Stationierung + schachtRadius, gelaendehoehe, 0),
                    new(DrawingManager.Stationierung + schachtRadius, sohlhoehe, 0),
                    new(DrawingManager.Stationierung, sohlhoehe, 0),
                ],
                Color = color,
                ZIndex = EZIndex.ForceForeground,
                Entity = versickerungselementDO,
            };
        }

        /// <summary>
        /// The parabola is y = x squared + sohlhoehe, e.g. x = 0.5 over a sole of 10 gives 10.25.
        /// </summary>
        private double MuldenParabel(double x, double sohlhoehe)
        {
            return Math.Pow(x, 2) + sohlhoehe;
        }

        private PolylineDrawCall CreateVersickerungsMulde(VersickerungselementDO versickerungselementDO, double sohlhoehe, double schachtRadius, double gelaendehoehe, System.Windows.Media.Color? color, out double correctedSohlhoehe)
        {
            // Generate parabula points
            var points = new List<System.Windows.Media.Media3D.Vector3D>();
            // Samples x from minus to plus radius in steps of a tenth of the radius, in the
            // already adjusted drawing units.
            for (var x = -schachtRadius; x <= schachtRadius; x += schachtRadius / 10.0)
            {
                points.Add(new(x, MuldenParabel(x, sohlhoehe), 0));
            }

            // Shift the points down by the height of the parabola
            var heightToAdd = points.Max(p => p.Y) - points.Min(p => p.Y);
            var heightAdjustedPoints = new List<System.Windows.Media.Media3D.Vector3D>();
            foreach (var point in points)
            {
                // Each point is moved right to the station and down by the depth, so the ends land
                // at the sole and the vertex lies one depth below it.
                heightAdjustedPoints.Add(new(point.X + DrawingManager.Stationierung, point.Y - heightToAdd, 0));
            }
            // The outline closes up to the ground height on the right, across to the left, and
            // back to the first sampled point.
            heightAdjustedPoints.Add(new(DrawingManager.Stationierung + schachtRadius, gelaendehoehe, 0));
            heightAdjustedPoints.Add(new(DrawingManager.Stationierung - schachtRadius, gelaendehoehe, 0));
            heightAdjustedPoints.Add(new(heightAdjustedPoints[0].X, heightAdjustedPoints[0].Y, 0));

            // The corrected sole is the lowered vertex level, so the vertical station line reaches
            // the trough bottom.
            correctedSohlhoehe = sohlhoehe - heightToAdd;

            return new PolylineDrawCall()
            {
                DefiningGeometry = heightAdjustedPoints,
                Color = color,
                ZIndex = EZIndex.ForceForeground,
                Entity = versickerungselementDO,
            };
        }
    }
}
