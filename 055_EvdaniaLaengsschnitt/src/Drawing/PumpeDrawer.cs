/*
 * Draws a pump edge as the base edge calls plus one straight line from the adjusted front sole to
 * the adjusted rear sole. The line uses the element color and is linked to the pump as its Entity.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class PumpeDrawer : BaseKantenDrawer
    {
        public override Type DrawsType => typeof(PumpeDO);

        public override Visuals.DrawCalls Draw()
        {
            var pumpeDO = DrawingManager.CurrentElement as PumpeDO;
            var drawCalls = base.Draw();

            // The sole line is appended after the base calls in the same collection.
            CreatePumpeLine(pumpeDO, drawCalls);

            return drawCalls;
        }

        private void CreatePumpeLine(PumpeDO pumpe, DrawCalls drawCalls)
        {
            // Both sole heights go through AdjustHeight so that they share the vertical mapping of
            // the other drawers.
            var tempSohleVorne = AdjustHeight(SohlhoeheVorne);
            var tempSohleHinten = AdjustHeight(SohlhoeheHinten);

            var pumpeLine = new LineDrawCall()
            {
                Start = new((float)DrawingManager.XKoordinateVorne, tempSohleVorne, 0),
                End = new((float)DrawingManager.XKoordinateHinten, tempSohleHinten, 0),
                Color = ColorSet.GetColor(EColorPurpose.ElemColor, DrawingManager.CurrentElement),
                Entity = pumpe,
            };

            drawCalls.Add(pumpeLine);
        }
    }
}
