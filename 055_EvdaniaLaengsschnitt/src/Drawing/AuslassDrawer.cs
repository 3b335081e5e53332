/*
 * Draws an outlet node on top of the base node drawing: a vertical line from the reference height
 * up to the invert, then an outline from invert to ground level centred on the current station,
 * both in the element colour and tagged with the outlet.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;

using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Zeichnet Auslässe
    /// </summary>
    internal class AuslassDrawer : BaseKnotenDrawer
    {
        public override Type DrawsType => typeof(AuslassDO);

        /// <inheritdoc/>
        public override DrawCalls Draw()
        {
            DrawCalls drawcalls = base.Draw();
            // Relies on the current element being an AuslassDO; otherwise the cast yields null and
            // CreateSchacht fails reading its heights.
            AuslassDO auslass = DrawingManager.CurrentElement as AuslassDO;

            return CreateSchacht(drawcalls, auslass, ColorSet.GetColor(EColorPurpose.ElemColor, auslass));
        }

        private DrawCalls CreateSchacht(DrawCalls drawCalls, AuslassDO schacht, Color? color)
        {
            // Both heights go through AdjustHeight, as the reference height of the first line
            // does, so all points share one vertical scale.
            double bottomheight = AdjustHeight(schacht.Sohlhoehe);
            double topheight = AdjustHeight(schacht.Gelaendehoehe);

            // linie vom boden zur sohle
            DrawCall line0 = new LineDrawCall()
            {
                Start = new(DrawingManager.Stationierung, AdjustHeight(DrawingManager.Bezugshoehe), 0),
                End = new(DrawingManager.Stationierung, bottomheight, 0),
                Color = color,
                Entity = schacht
            };
            drawCalls.Add(line0);

            // umriss von sohle bis geländehöhe
            DrawCall line = new PolylineDrawCall()
            {
                DefiningGeometry = new List<Vector3D>()
                {
                    new(DrawingManager.Stationierung, bottomheight, 0),
                    new(DrawingManager.Stationierung - (DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2), bottomheight, 0),
                    new(DrawingManager.Stationierung - (DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2), topheight, 0),
                    new(DrawingManager.Stationierung + (DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2), topheight, 0),
                    new(DrawingManager.Stationierung + (DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2), bottomheight, 0),
                    new(DrawingManager.Stationierung, bottomheight, 0)
                },
                Color = color,
                ZIndex = EZIndex.ForceForeground,
                Entity = schacht
            };

            // The outline is a rectangle one DEFAULT_KNOTENDURCHMESSER wide that starts and ends
            // at the station on the invert; with station 10 and diameter 2 it runs (10,b), (9,b),
            // (9,t), (11,t), (11,b), (10,b), drawn in the foreground.
            drawCalls.Add(line);
            return drawCalls;
        }
    }
}
