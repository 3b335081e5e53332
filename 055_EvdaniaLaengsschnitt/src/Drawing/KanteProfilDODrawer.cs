/*
 * Draws a profiled edge in the longitudinal section. It adds to the base edge drawing a hatched
 * area between sole and crown, spanning the front and rear x coordinates. For each crossing edge
 * that reaches the reference height, it also adds an ellipse and a name label at the crossing
 * point. All values are read from DrawingManager's current element and coordinates, so Draw must
 * run while that element is set. Millimetre values are divided by 1000 before AdjustHeight maps
 * them to drawing space. The hatch is left out when hatching is enabled but no fill color can be
 * found.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class KanteProfilDODrawer : BaseKantenDrawer
    {
        /// <summary>
        /// The profile calls are appended after the base class's calls in the same DrawCalls
        /// collection.
        /// </summary>
        public override Visuals.DrawCalls Draw()
        {
            var drawCalls = base.Draw();
            DrawProfil(drawCalls);

            return drawCalls;
        }

        public override Type DrawsType { get; }

        private void DrawProfil(DrawCalls drawCalls)
        {
            var kanteDO = (DrawingManager.CurrentElement as KanteProfilDO);
            var color = ColorSet.GetColor(EColorPurpose.ElemColor, DrawingManager.CurrentElement);

            var sohleVorneTemp = AdjustHeight(SohlhoeheVorne);
            var sohleHintenTemp = AdjustHeight(SohlhoeheHinten);

            // Crown height is the sole plus Geometrie1MM converted from millimetres to metres,
            // e.g. sole 102.5 and Geometrie1MM 800 give 103.3 before AdjustHeight.
            var scheitelVorneTemp = AdjustHeight(SohlhoeheVorne + kanteDO.Geometrie1MM / 1000.0);
            var scheitelHintenTemp = AdjustHeight(SohlhoeheHinten + kanteDO.Geometrie1MM / 1000.0);
            var profilHatch = CreateProfilHatch(kanteDO, sohleVorneTemp, scheitelVorneTemp, sohleHintenTemp, scheitelHintenTemp, color);
            // CreateProfilHatch returns null when hatching is enabled but no fill color exists,
            // and then no profile area is added.
            if (profilHatch != null)
            {
                drawCalls.Add(profilHatch);
            }

            if (DrawingManager.CurrentElementHasCrossing)
            {
                // The crossing edge's sole is the absolute value of the mean of its upper and
                // lower sole heights, e.g. 100.0 and 100.4 give 100.2.
                static double getKreuzungshoeheSohle(KanteProfilDO kreuzendeKante) => Math.Abs(kreuzendeKante.SohlhoeheObenOr0 + kreuzendeKante.SohlhoeheUntenOr0) / 2.0;

                var crossings = DrawingManager.GetCurrentElementCrossings();
                foreach (var crossing in crossings)
                {
                    var kreuzungshoeheSohle = getKreuzungshoeheSohle(crossing.KreuzendeKante);
                    // A crossing is skipped when its top (sole plus Profilhoehe in metres) lies
                    // below Bezugshoehe, e.g. sole 98.0 with 800 mm reaches 98.8 and is skipped
                    // for a reference of 99.0.
                    if (kreuzungshoeheSohle + (crossing.KreuzendeKante.Profilhoehe / 1000.0) < DrawingManager.Bezugshoehe)
                    {
                        continue;
                    }

                    // NormierteLaengeBisSchnittpunkt is scaled to the element's horizontal span,
                    // e.g. 0.25 between x 100 and 140 gives an offset of 10 and a centre x of 110.
                    var x = crossing.NormierteLaengeBisSchnittpunkt * (DrawingManager.XKoordinateHinten - DrawingManager.XKoordinateVorne);
                    var cx = DrawingManager.XKoordinateVorne + x;
                    var height = crossing.KreuzendeKante.Profilhoehe / 1000.0;
                    // The horizontal size is scaled with ElemScale, while the vertical size goes
                    // through AdjustHeight, so each axis is scaled separately.
                    var diameter = height * DrawingManager.ElemScale;
                    var rx = AdjustHeight(height);
                    // The ellipse centre sits half a profile height above the crossing sole.
                    var cy = AdjustHeight(kreuzungshoeheSohle + height / 2.0);

                    var ellipsisDC = new EllipsisDrawCall(cx, cy, diameter, rx)
                    {
                        Color = ColorSet.GetColor(EColorPurpose.ElemColor, crossing.KreuzendeKante),
                    };
                    drawCalls.Add(ellipsisDC);

                    // The label starts 10 percent past the ellipse's half diameter to the right of
                    // its centre, e.g. diameter 2 gives an offset of 1.1.
                    var xOffset = diameter / 2.0 * 1.1;
                    var kanteName = crossing.KreuzendeKante.Name;
                    var textPosition = OffsetTextInsertionPointVert(kanteName, new netDxf.Vector2(cx + xOffset, cy));
                    var textDC = new TextDrawCall(kanteName, new(textPosition.X, textPosition.Y, 0), null);
                    drawCalls.Add(textDC);
                }
            }
        }

        /// <summary>
        /// Builds a closed polygon from front sole to front crown, rear crown, rear sole and back
        /// to front sole, using the configured pattern. The outline color comes from the given
        /// color. The fill color comes either from the element color or from a configured RGB
        /// value.
        /// </summary>
        private HatchDrawCall CreateProfilHatch(KanteProfilDO kanteProfil, double sohleVorne, double scheitelVorne, double sohleHinten, double scheitelHinten, System.Windows.Media.Color? color)
        {
            // Turns a transparency percentage into an alpha byte: 0 gives 255, 100 gives 0, and 40
            // gives 255 - 102 = 153.
            static byte PCT_ZU_BYTE(double pct) => (byte)(255.0 - System.Math.Round((pct / 100.0) * 255.0));
            var wholeAlphaByte = PCT_ZU_BYTE(DrawingManager.Konfiguration.SchraffProfilAlphaPcnt);

            var hatchDC = new HatchDrawCall()
            {
                DefiningGeometry =
                [
                    // Untere Linie
                    new((float)DrawingManager.XKoordinateVorne, sohleVorne, 0),
                    // Seite 1
                    new((float)DrawingManager.XKoordinateVorne, scheitelVorne, 0),
                    // Obere Linie
                    new(DrawingManager.XKoordinateHinten, scheitelHinten, 0),
                    // Seite 2
                    new(DrawingManager.XKoordinateHinten, sohleHinten, 0),
                    // Untere Linie
                    new((float)DrawingManager.XKoordinateVorne, sohleVorne, 0),
                ],
                SchraffurTyp = DrawingManager.Konfiguration.SchraffProfilPattern,
                Entity = kanteProfil,
            };

            // The outline color is set whenever a color exists, independent of the hatch settings.
            if (color is System.Windows.Media.Color strokeColorValue)
            {
                hatchDC.StrokeColor = strokeColorValue;
            }

            // With hatching switched off, the call is returned without a HatchColor.
            if (DrawingManager.Konfiguration.SchraffProfil)
            {
                if (DrawingManager.Konfiguration.SchraffProfilUseElemColor)
                {
                    if (color is System.Windows.Media.Color colorValue)
                    {
                        hatchDC.HatchColor = System.Windows.Media.Color.FromArgb(wholeAlphaByte, colorValue.R, colorValue.G, colorValue.B);
                    }
                    else
                    {
                        // There is no element color to fill with, so no profile call is produced
                        // at all.
                        return null;
                    }
                }
                else
                {
                    if (DrawingManager.Konfiguration.SchraffFarbeProfilRGB is int colorValue)
                    {
                        // FromArgb(int) splits the packed value into bytes; only R, G and B are
                        // kept, and alpha is replaced by the configured transparency.
                        var styledHatchColor = System.Drawing.Color.FromArgb(colorValue);
                        hatchDC.HatchColor = System.Windows.Media.Color.FromArgb(wholeAlphaByte, styledHatchColor.R, styledHatchColor.G, styledHatchColor.B);
                    }
                    else
                    {
                        // Hatching is enabled but no RGB value is configured, so the profile is
                        // dropped.
                        return null;
                    }
                }
            }

            return hatchDC;
        }
    }
}
