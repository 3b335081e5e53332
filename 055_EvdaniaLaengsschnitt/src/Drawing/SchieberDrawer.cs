/*
 * Draws a gate valve edge on top of the base edge calls. The gate is centred between front and
 * rear x with a fixed width of 4. Its top is the adjusted maximum lift height and its bottom the
 * adjusted initial position. When the vertical span exceeds the arrow height, the gate is a closed
 * shape with a pointed bottom, joined by lines from the front and rear ground heights. Otherwise
 * it is a flat top line with a smaller triangle. Sole lines then run from both ends to the gate's
 * mean sole level.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class SchieberDrawer : BaseKantenDrawer
    {
        public override Type DrawsType => typeof(SchieberDO);

        public override Visuals.DrawCalls Draw()
        {
            var drawCalls = base.Draw();
            CreateSchieber(drawCalls);

            return drawCalls;
        }

        private void CreateSchieber(DrawCalls drawCalls)
        {
            // Both constants are in drawing units and are compared with heights that have already
            // gone through AdjustHeight.
            const double halbeSchieberBreite = 2.0;
            const double pfeilHoehe = 4.0;

            var schieberDO = DrawingManager.CurrentElement as SchieberDO;
            // No gate is added when the current element is not a SchieberDO.
            if (schieberDO is null)
            {
                return;
            }

            var color = ColorSet.GetColor(EColorPurpose.ElemColor, schieberDO);
            var maximaleHubhoehe = schieberDO.MaximaleHubhoehe;
            var anfangsstellung = schieberDO.Anfangsstellung;
            // Nothing is drawn when the maximum lift height is not above the initial position, or
            // when it lies above the front node's ground height.
            if (maximaleHubhoehe <= anfangsstellung || maximaleHubhoehe > KnotenVorneRef.Gelaendehoehe)
            {
                return;
            }

            var xMitteSchieber = (DrawingManager.XKoordinateVorne + DrawingManager.XKoordinateHinten) / 2.0;
            var xSchieberStart = xMitteSchieber - halbeSchieberBreite;
            var xSchieberEnde = xMitteSchieber + halbeSchieberBreite;
            var drawAsPfeil = true;

            // Von den Elementheights berechnen
            var schieberUnten = AdjustHeight(anfangsstellung);
            var schieberOben = AdjustHeight(maximaleHubhoehe);
            var gelaendehoeheVorne = AdjustHeight(KnotenVorneRef.Gelaendehoehe);
            var gelaendehoeheHinten = AdjustHeight(KnotenHintenRef.Gelaendehoehe);

            var sohleVorne = AdjustHeight(SohlhoeheVorne);
            var sohleHinten = AdjustHeight(SohlhoeheHinten);
            // sohleMitte is the mean of the adjusted front and rear soles, e.g. 10 and 14 give 12.
            var sohleMitte = sohleVorne + sohleHinten;
            sohleMitte /= 2.0;

            // Schieber Linie
            if (schieberOben - schieberUnten > pfeilHoehe)
            {
                // This line joins the front ground height to the gate's top-left corner; the
                // matching line below joins the top-right corner to the rear ground height.
                var schieberLinieLinks = new LineDrawCall(start: new(DrawingManager.XKoordinateVorne, gelaendehoeheVorne, 0), end: new(xSchieberStart, schieberOben, 0))
                {
                    Color = color,
                };
                drawCalls.Add(schieberLinieLinks);

                var schieberLinieRechts = new LineDrawCall(start: new(xSchieberEnde, schieberOben, 0), end: new(DrawingManager.XKoordinateHinten, gelaendehoeheHinten, 0))
                {
                    Color = color,
                };
                drawCalls.Add(schieberLinieRechts);

                // The gate bottom is passed as the arrow tip, so the point sits at the initial
                // position.
                CreateSchieberPolyline(drawCalls, xSchieberStart, schieberOben, xSchieberEnde, schieberUnten, pfeilHoehe, xMitteSchieber, color);
            }
            else
            {
                // The arrow is only added when top and bottom differ by at least 1e-8.
                if (Math.Abs(schieberOben - schieberUnten) >= 1e-8)
                {
                    CreateSchieberPfeil(drawCalls, schieberOben, schieberUnten, halbeSchieberBreite, pfeilHoehe, xMitteSchieber, color);
                }

                // In the short case, a flat line across the gate width at the top height is drawn
                // as well as the triangle.
                var schieberLinie = new LineDrawCall(start: new(xSchieberStart, schieberOben, 0), end: new(xSchieberEnde, schieberOben, 0))
                {
                    Color = color,
                };
                drawCalls.Add(schieberLinie);
            }

            // Sohle Linie
            if (drawAsPfeil)
            {
                // The front sole slopes to the gate's left edge at the mean sole level. The rear
                // line and the flat piece under the gate follow, which together form a continuous
                // sole line.
                var gehSchieberLinieLinks = new LineDrawCall(start: new(DrawingManager.XKoordinateVorne, sohleVorne, 0), end: new(xSchieberStart, sohleMitte, 0))
                {
                    Color = color,
                };
                drawCalls.Add(gehSchieberLinieLinks);

                var gehSchieberLinieRechts = new LineDrawCall(start: new(xSchieberEnde, sohleMitte, 0), end: new(DrawingManager.XKoordinateHinten, sohleHinten, 0))
                {
                    Color = color,
                };
                drawCalls.Add(gehSchieberLinieRechts);

                var schieberLinieMitte = new LineDrawCall(start: new(xSchieberStart, sohleMitte, 0), end: new(xSchieberEnde, sohleMitte, 0))
                {
                    Color = color,
                };
                drawCalls.Add(schieberLinieMitte);
            }
        }

        private void CreateSchieberPolyline(DrawCalls drawCalls, double xStartSchieber, double ySchieberOben, double xEndSchieber, double yPfeilSpitze, double pfeilHoehe, double xMitteSchieber, System.Windows.Media.Color? color)
        {
            // The outline runs along the top edge, down each side to pfeilHoehe above the tip, in
            // to the tip at the centre, and back to the top-left corner. E.g. top 20, tip 10 and
            // arrow height 4 make the sides end at 14.
            var polylineDrawCall = new PolylineDrawCall([
                new(xStartSchieber, ySchieberOben, 0),
                new(xEndSchieber, ySchieberOben, 0),
                new(xEndSchieber, yPfeilSpitze + pfeilHoehe, 0),
                new(xMitteSchieber, yPfeilSpitze, 0),
                new(xStartSchieber, yPfeilSpitze + pfeilHoehe, 0),
                new(xStartSchieber, ySchieberOben, 0),
            ]);
            // The color is set only when one is given; otherwise the call keeps its default color.
            if (color is System.Windows.Media.Color colorvalue)
            {
                polylineDrawCall.Color = colorvalue;
            }

            drawCalls.Add(polylineDrawCall);
        }

        private void CreateSchieberPfeil(DrawCalls drawCalls, double ySchieberOben, double yPfeilSpitze, double schieberBreite, double pfeilHoehe, double xMitteSchieber, System.Windows.Media.Color? color)
        {
            // The triangle's half width scales with the span: span 2, width 2 and arrow height 4
            // give 2 * (2 / 2 / 4) = 0.5.
            var schieberHalbePfeilBreite = (ySchieberOben - yPfeilSpitze) * (schieberBreite / 2.0 / pfeilHoehe);
            var polylineDrawCall = new PolylineDrawCall([
                new(xMitteSchieber - schieberHalbePfeilBreite, ySchieberOben, 0),
                new(xMitteSchieber + schieberHalbePfeilBreite, ySchieberOben, 0),
                new(xMitteSchieber, yPfeilSpitze, 0),
                new(xMitteSchieber - schieberHalbePfeilBreite, ySchieberOben, 0),
            ]);
            if (color is System.Windows.Media.Color colorvalue)
            {
                polylineDrawCall.Color = colorvalue;
            }

            drawCalls.Add(polylineDrawCall);
        }
    }
}
