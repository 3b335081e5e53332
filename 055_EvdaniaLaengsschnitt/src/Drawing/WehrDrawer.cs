/*
 * Produces the draw calls for a weir in the longitudinal section. It first adds the edge calls
 * from BaseKantenDrawer, then reads the weir's threshold and wall heights and scales every height
 * with AdjustHeight. When the threshold and wall fit between the front sole and the front ground,
 * it draws two rectangles centred on the element: the wall above the ground line and the threshold
 * above the sole line, each with connecting lines. Otherwise only the sole line from the front
 * node to the back node is drawn.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt;
using Evdania.Laengsschnitt.Visuals;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Drawer for a weir, <see cref="WehrDO"/>, in the longitudinal section.
    /// </summary>
    internal class WehrDrawer : BaseKantenDrawer
    {
        /// <inheritdoc cref="BaseDrawer.DrawsType"/>
        public override System.Type DrawsType => typeof(WehrDO);

        /// <inheritdoc cref="BaseDrawer.Draw()"/>
        public override DrawCalls Draw()
        {
            // Starts from the base class calls, so the weir shapes are appended after them, and
            // returns that same collection at the end.
            DrawCalls drawCalls = base.Draw();
            var wehr = DrawingManager.CurrentElement as WehrDO;

            double stegTiefe = 0.0, schwellenHoehe = 0.0;
            // stegTiefe becomes the threshold height plus Geometrie1, e.g. 101.5 + 0.8 = 102.3;
            // schwellenHoehe is the threshold height itself.
            GetWehrAttributes(wehr, ref stegTiefe, ref schwellenHoehe);

            var knotenVorneRef = DrawingManager.KnotenVorneRef;
            var knotenHintenRef = DrawingManager.KnotenHintenRef;

            // Every height is scaled the same way, so the comparison below and the drawn
            // coordinates share one scale.
            double sohlhoeheVorne = AdjustHeight(SohlhoeheVorne);
            double sohlhoeheHinten = AdjustHeight(SohlhoeheHinten);
            stegTiefe = AdjustHeight(stegTiefe);
            schwellenHoehe = AdjustHeight(schwellenHoehe);
            double gelaendeVorne = AdjustHeight(knotenVorneRef.Gelaendehoehe);

            var colorSet = ColorSet.GetColor(EColorPurpose.ElemColor, wehr);

            // Takes the detailed shape only when the threshold is not below the front sole and the
            // wall top is not above the front ground, both compared after scaling.
            if (schwellenHoehe >= sohlhoeheVorne && stegTiefe <= gelaendeVorne)
            {
                double length = wehr.Schwellenlaenge;
                // Centres the threshold on the element: with Stationierung 100, ElementLaenge 20
                // and length 4, startX = (200 + 20) / 2 - 2 = 108 and endX = 112.
                double startX = (2.0 * DrawingManager.Stationierung + DrawingManager.ElementLaenge) / 2.0 - length / 2.0;
                double endX = startX + length;

                double bottomVorne = AdjustHeight(knotenVorneRef.Gelaendehoehe);
                double bottomHinten = AdjustHeight(knotenHintenRef.Gelaendehoehe);
                // The rectangle's lower edge uses the front ground height at both ends, so it
                // stays horizontal even when the back ground height differs.
                double bottom = bottomVorne;
                double top = stegTiefe;

                // This line and the next join the front and back node ground heights to the left
                // and right edges of the wall rectangle.
                drawCalls.Add(new LineDrawCall
                {
                    Color = colorSet,
                    Start = new Vector3D(DrawingManager.XKoordinateVorne, bottomVorne, 0),
                    End = new Vector3D(startX, bottom, 0),
                    Entity = wehr
                });
                drawCalls.Add(new LineDrawCall
                {
                    Color = colorSet,
                    Start = new Vector3D(endX, bottom, 0),
                    End = new Vector3D(DrawingManager.XKoordinateHinten, bottomHinten, 0),
                    Entity = wehr
                });

                // The fifth point repeats the first, closing the wall rectangle between the ground
                // and the wall top.
                drawCalls.Add(new PolylineDrawCall
                {
                    Color = colorSet,
                    DefiningGeometry = new List<Vector3D>() {
                        new Vector3D(startX, bottom, 0),
                        new Vector3D(endX, bottom, 0),
                        new Vector3D(endX, top, 0),
                        new Vector3D(startX, top, 0),
                        new Vector3D(startX, bottom, 0)
                    },
                    Entity = wehr
                });


                // Second shape on the sole: lines run from the node sole heights to the threshold
                // ends, which sit at the front sole height top2.
                double slopeVorne = sohlhoeheVorne;
                double slopeHinten = sohlhoeheHinten;
                double invert = schwellenHoehe;
                double top2 = slopeVorne;
                drawCalls.Add(new LineDrawCall
                {
                    Color = colorSet,
                    Start = new Vector3D(DrawingManager.XKoordinateVorne, slopeVorne, 0),
                    End = new Vector3D(startX, top2, 0),
                    Entity = wehr
                });
                drawCalls.Add(new LineDrawCall
                {
                    Color = colorSet,
                    Start = new Vector3D(endX, top2, 0),
                    End = new Vector3D(DrawingManager.XKoordinateHinten, slopeHinten, 0),
                    Entity = wehr
                });

                // Closed rectangle between the threshold height and the front sole height,
                // spanning startX to endX.
                drawCalls.Add(new PolylineDrawCall
                {
                    Color = colorSet,
                    DefiningGeometry = new List<Vector3D>() {
                        new Vector3D(startX, invert, 0),
                        new Vector3D(endX, invert, 0),
                        new Vector3D(endX, top2, 0),
                        new Vector3D(startX, top2, 0),
                        new Vector3D(startX, invert, 0)
                    },
                    Entity = wehr
                });
            }
            else
            {
                // Fallback: one straight sole line between the front and back node x coordinates.
                double slopeVorne = AdjustHeight(SohlhoeheVorne);
                double slopeHinten = AdjustHeight(SohlhoeheHinten);
                double xVorne = DrawingManager.XKoordinateVorne;
                double xHinten = DrawingManager.XKoordinateHinten;
                drawCalls.Add(new LineDrawCall
                {
                    Color = colorSet,
                    Start = new Vector3D(xVorne, slopeVorne, 0),
                    End = new Vector3D(xHinten, slopeHinten, 0),
                    Entity = wehr
                });
            }

            return drawCalls;
        }

        /// <summary>
        /// Gets the weir attributes.
        /// </summary>
        /// <param name="wehr">The weir.</param>
        /// <param name="stegTiefe">The weir wall height.</param>
        /// <param name="schwellenHoehe">The weir threshold height.</param>
        /// <returns>True for success, false on error.</returns>
        private bool GetWehrAttributes(WehrDO wehr, ref double stegTiefe, ref double schwellenHoehe)
        {
            bool ok = false;

            if (wehr != null)
            {
                ok = true;
                // Both values stay unscaled here; Draw scales them afterwards.
                stegTiefe = wehr.Schwellenhoehe + wehr.Geometrie1;
                schwellenHoehe = wehr.Schwellenhoehe;
            }

            // Returns false only for a null weir, and then both ref values keep what the caller
            // passed in.
            return ok;
        }
    }
}
