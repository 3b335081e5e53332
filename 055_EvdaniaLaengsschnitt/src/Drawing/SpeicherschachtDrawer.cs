/*
 * Draws a storage shaft node on top of the base node calls. It adds a vertical line at the station
 * from the reference height up to the sole. It then adds a closed rectangle of default width from
 * the sole to the ground height. Both calls use the element color and are linked to the shaft; the
 * rectangle is forced to the foreground.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class SpeicherschachtDrawer : BaseKnotenDrawer
    {
        public override Type DrawsType => typeof(SpeicherschachtDO);

        public override DrawCalls Draw()
        {
            var drawCalls = base.Draw();
            var speicherschacht = DrawingManager.CurrentElement as SpeicherschachtDO;

            return CreateSchacht(drawCalls, speicherschacht, ColorSet.GetColor(EColorPurpose.ElemColor, speicherschacht));
        }

        private DrawCalls CreateSchacht(DrawCalls drawCalls, SpeicherschachtDO schacht, System.Windows.Media.Color? color)
        {
            var tempSohlhoehe = AdjustHeight(schacht.Sohlhoehe);
            var tempGelaendehoehe = AdjustHeight(schacht.Gelaendehoehe);

            // Unlike the manhole line in SchachtDrawer, this vertical line carries the shaft as
            // its Entity.
            var schachtLeftLine = new LineDrawCall
            {
                Start = new(DrawingManager.Stationierung, AdjustHeight(DrawingManager.Bezugshoehe), 0),
                End = new(DrawingManager.Stationierung, tempSohlhoehe, 0),
                Color = color,
                Entity = schacht,
            };

            drawCalls.Add(schachtLeftLine);

            // The half width is always half of DEFAULT_KNOTENDURCHMESSER; no diameter is read from
            // the shaft.
            var diameterSchacht = DrawingManager.DEFAULT_KNOTENDURCHMESSER / 2.0;

            // The outline starts at the sole centre, goes left, up to the ground height (not a
            // cover height), across, down and back to the centre.
            var schachtPolyline = new PolylineDrawCall()
            {
                DefiningGeometry =
                [
                    new(DrawingManager.Stationierung, tempSohlhoehe, 0),
                    new(DrawingManager.Stationierung - diameterSchacht, tempSohlhoehe, 0),
                    new(DrawingManager.Stationierung - diameterSchacht, tempGelaendehoehe, 0),
                    new(DrawingManager.Stationierung + diameterSchacht, tempGelaendehoehe, 0),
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
