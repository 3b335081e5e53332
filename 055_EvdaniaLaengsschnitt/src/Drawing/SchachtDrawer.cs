/*
 * Draws a manhole node on top of the base node calls. It adds a vertical line at the station from
 * the reference height up to the sole. It then adds a closed rectangle from the sole to the cover
 * height, whose width comes from the manhole diameter or a default. Both calls use the element
 * color; the rectangle is forced to the foreground and linked to the manhole.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class SchachtDrawer : BaseKnotenDrawer
    {
        public override Type DrawsType => typeof(SchachtDO);

        public override DrawCalls Draw()
        {
            var drawCalls = base.Draw();
            var schacht = DrawingManager.CurrentElement as SchachtDO;

            return CreateSchacht(drawCalls, schacht, ColorSet.GetColor(EColorPurpose.ElemColor, schacht));
        }

        private DrawCalls CreateSchacht(DrawCalls drawCalls, SchachtDO schacht, System.Windows.Media.Color? color)
        {
            var tempSohlhoehe = AdjustHeight(schacht.Sohlhoehe);
            var tempDeckelhoehe = AdjustHeight(schacht.Deckelhoehe);
            var tempGelaendehoehe = AdjustHeight(schacht.Gelaendehoehe);

            // The line runs at Stationierung from the adjusted Bezugshoehe to the adjusted sole;
            // no Entity is set on it.
            var schachtLeftLine = new LineDrawCall()
            {
                Start = new(DrawingManager.Stationierung, AdjustHeight(DrawingManager.Bezugshoehe), 0),
                End = new(DrawingManager.Stationierung, tempSohlhoehe, 0),
                Color = color,
            };

            drawCalls.Add(schachtLeftLine);

            // The half width is half of DEFAULT_KNOTENDURCHMESSER by default. When Durchmesser is
            // set, it is taken in millimetres and divided by 2000, e.g. 1000 gives 0.5 on each
            // side.
            var diameterSchacht = DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2.0;
            if (schacht.Durchmesser != null)
            {
                diameterSchacht = schacht.Durchmesser.Value / 2000.0;
            }

            // The outline starts at the sole centre, goes left, up to the cover height, across,
            // down, and back to the centre, which closes it.
            var schachtPolyline = new PolylineDrawCall()
            {
                DefiningGeometry =
                [
                    new(DrawingManager.Stationierung, tempSohlhoehe, 0),
                    new(DrawingManager.Stationierung - diameterSchacht, tempSohlhoehe, 0),
                    new(DrawingManager.Stationierung - diameterSchacht, tempDeckelhoehe, 0),
                    new(DrawingManager.Stationierung + diameterSchacht, tempDeckelhoehe, 0),
                    new(DrawingManager.Stationierung + diameterSchacht, tempSohlhoehe, 0),
                    new(DrawingManager.Stationierung, tempSohlhoehe, 0),
                ],
                Color = color,
                ZIndex = EZIndex.ForceForeground,
                Entity = schacht,
            };

            drawCalls.Add(schachtPolyline);

            return drawCalls;
        }
    }
}
