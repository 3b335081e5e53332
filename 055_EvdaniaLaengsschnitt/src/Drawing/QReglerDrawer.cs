/*
 * Draws regulator edges, QReglerDO, with the inherited profile drawing: hatch area and crossing
 * ellipses from KanteProfilDODrawer, with nothing added.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class QReglerDrawer : KanteProfilDODrawer
    {
        public override Type DrawsType => typeof(QReglerDO);

        /// <summary>
        /// Returns exactly the inherited profile drawing.
        /// </summary>
        public override DrawCalls Draw()
        {
            return base.Draw();
        }

        /// <summary>
        /// Returns a new DrawCalls holding a single front-to-rear sole line in the given
        /// regulator's color; the line has no Entity set.
        /// </summary>
        private DrawCalls CreateQReglerLine(QReglerDO regler)
        {
            DrawCalls drawCalls = new();
            var tempSohleVorne = AdjustHeight(SohlhoeheVorne);
            var tempSohleHinten = AdjustHeight(SohlhoeheHinten);

            var qReglerLine = new LineDrawCall()
            {
                Start = new((float)DrawingManager.XKoordinateVorne, tempSohleVorne, 0),
                End = new((float)DrawingManager.XKoordinateHinten, tempSohleHinten, 0),
                Color = ColorSet.GetColor(EColorPurpose.ElemColor, regler),
            };

            drawCalls.Add(qReglerLine);

            return drawCalls;
        }
    }
}
