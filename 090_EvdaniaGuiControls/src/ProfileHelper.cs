/*
 * Draws a cross-section profile from a WPF point collection into a transparent Bitmap and labels
 * it with dimension lines and the profile abbreviation. CrossSectionImage scales the points so the
 * profile's height maps to 100 px, with the width in proportion, plus a 20 px margin. It then
 * passes the transformed points to DrawAnnotation, which picks either the trapezoid layout or the
 * default layout. Both layouts share the vertical height dimension, the text helpers and the
 * centred abbreviation. Kuerzel separately maps numeric profile codes to abbreviation texts.
 */
using Evdania.Extran.Simulation;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;


namespace Evdania.Gui.Controls
{
    public class ProfileHelper
    {
        public static Bitmap CrossSectionImage(EProfiltyp profiltyp, System.Windows.Media.PointCollection pointCollection, bool isOpen, string profilkuerzel, string geom1, string geom2, bool withAnnotation = true)
        {
            if (pointCollection == null || pointCollection.Count == 0)
            {
                throw new ArgumentException("PointCollection cannot be null or empty.");
            }

            double minX = pointCollection.Min(p => p.X);
            double maxX = pointCollection.Max(p => p.X);
            double minY = pointCollection.Min(p => p.Y);
            double maxY = pointCollection.Max(p => p.Y);

            double width = maxX - minX;
            double height = maxY - minY;

            int size = 100;
            // The bitmap keeps the profile's aspect ratio. For example, a profile 2 wide and 1
            // high gives sizeY = round(100 × 2 / 1) = 200, so the bitmap is 240 × 140 with
            // margins.
            int sizeY = (int) Math.Round(size * (width / height), 0);
            int margin = 20; // Add margin around the bitmap for annotations

            Bitmap bitmap = new Bitmap(sizeY + 2 * margin, size + 2 * margin);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);

                // Scale points to fit bitmap size
                double scaleX = sizeY / (maxX - minX);
                double scaleY = size / (maxY - minY);
                // The smaller scale is used on both axes so the shape is not distorted. After
                // rounding sizeY the two scales differ only slightly, and the shape still fits
                // inside sizeY × size.
                double scale = Math.Min(scaleX, scaleY);

                // Apply transformations
                PointF[] scaledPoints = pointCollection.Select(p => new PointF(
                    (float)((p.X - minX) * scale) + margin,
                    (float)(size + margin - (p.Y - minY) * scale) // Flip Y-axis
                )).ToArray();

                // Draw the shape
                if (isOpen)
                {
                    // Open profiles are drawn as a polyline without the closing edge; closed ones
                    // are drawn as a polygon.
                    g.DrawLines(Pens.Black, scaledPoints);
                }
                else
                {
                    g.DrawPolygon(Pens.Black, scaledPoints);
                }

                // Draw horizontal line for profile width and vertical line for profile height (water level)
                // Draw text annotation for "profil width", "water level"
                // Draw text annotation for profilkuerzel in the centre of the bitmap

                DrawAnnotation(profiltyp, g, scaledPoints, size, sizeY, profilkuerzel, geom1, geom2);
            }
            return bitmap;
        }

        private static void DrawAnnotation(
            EProfiltyp profiltyp,
            Graphics g,
            PointF[] scaledPoints,
            int height,
            int width,
            string profilkuerzel,
            string geom1,    // the height of the cross section
            string geom2)     // the width of the cross section
        {
            // Only Trapez gets the three-part width dimension; every other profile type uses the
            // single overall width line.
            if (profiltyp == EProfiltyp.Trapez)
                DrawTrapezAnnotation(g, scaledPoints, height, width, profilkuerzel, geom1, geom2);
            else
                DrawDefaultAnnotation(g, scaledPoints, height, width, profilkuerzel, geom1, geom2);
        }

        private static void DrawTrapezAnnotation(
            Graphics g,
            PointF[] scaledPoints,
            int height,
            int width,
            string profilkuerzel,
            string geom1,    // the height of the cross section
            string geom2)     // the width of the cross section
        {
            // These bounds are in bitmap pixels after scaling and flipping, so yMax is the lowest
            // drawn point.
            var yMax = scaledPoints.Max(pt => pt.Y);
            var yMin = scaledPoints.Min(pt => pt.Y);
            var xMax = scaledPoints.Max(pt => pt.X);
            var xMin = scaledPoints.Min(pt => pt.X);

            using (Pen pen = new Pen(Brushes.Black))
            {
                pen.EndCap = LineCap.ArrowAnchor;
                pen.StartCap = LineCap.ArrowAnchor;

                // The hint is saved and restored so the text settings apply only to these labels.
                var hint = g.TextRenderingHint;
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

                int offsetFromProfile = 8;

                DrawDefaultYAxisAnnotation(g, scaledPoints, height, width, profilkuerzel, geom1, geom2, pen, offsetFromProfile, xMin, yMin);

                DrawTrapezXAxisAnnotation(g, scaledPoints, height, width, profilkuerzel, geom1, geom2, pen, offsetFromProfile, xMin, yMin, xMax, yMax);

                DrawDefaultProfileAbbreviation(g, profilkuerzel, xMin, yMin, xMax, yMax);

                g.TextRenderingHint = hint;
            }
        }

        /// <summary>
        /// This indexes scaledPoints[0] to [3], so the point collection needs at least four points
        /// in the order lower-left, bottom-left, bottom-right, upper-right along the dimension
        /// line.
        /// </summary>
        private static void DrawTrapezXAxisAnnotation(
            Graphics g,
            PointF[] scaledPoints,
            int height,
            int width,
            string profilkuerzel,
            string geom1,    // the height of the cross section
            string geom2,     // the width of the cross section
            Pen pen,
            int offsetFromProfile,
            float xMin,
            float yMin,
            float xMax,
            float yMax)
        {
            // Nennbreite
            PointF from = new PointF(scaledPoints[1].X, yMax + offsetFromProfile);
            PointF to = new PointF(scaledPoints[2].X, yMax + offsetFromProfile);
            g.DrawLine(pen, from, to);

            PointF middle = new PointF(from.X + (to.X - from.X) / 2, to.Y + offsetFromProfile);
            DrawText(g, (int)middle.X, (int)middle.Y, geom2, withXCentering: true, withYCentering: true);

            // untere Breite
            PointF from1 = new PointF(scaledPoints[0].X, yMax + offsetFromProfile);
            PointF to1 = new PointF(scaledPoints[1].X, yMax + offsetFromProfile);
            g.DrawLine(pen, from1, to1);

            PointF middle1 = new PointF(from1.X + (to1.X - from1.X) / 2, to1.Y + offsetFromProfile);
            // The side segments are labelled with their pixel length divided by 100 and rounded,
            // not with a given value. For example, a 130 px span gives 1.3, which rounds to 1.
            var value1 = Math.Round((to1.X - from1.X) / 100f);
            DrawText(g, (int)middle1.X, (int)middle1.Y, $"{value1}", withXCentering: true, withYCentering: true);

            // obere Breite
            PointF from2 = new PointF(scaledPoints[2].X, yMax + offsetFromProfile);
            PointF to2 = new PointF(scaledPoints[3].X, yMax + offsetFromProfile);
            g.DrawLine(pen, from2, to2);

            PointF middle2 = new PointF(from2.X + (to2.X - from2.X) / 2, to2.Y + offsetFromProfile);
            var value2 = Math.Round((to2.X - from2.X) / 100f);
            DrawText(g, (int)middle2.X, (int)middle2.Y, $"{value2}", withXCentering: true, withYCentering: true);
        }

        private static void DrawDefaultYAxisAnnotation(
            Graphics g,
            PointF[] scaledPoints,
            int height,
            int width,
            string profilkuerzel,
            string geom1,    // the height of the cross section
            string geom2,     // the width of the cross section
            Pen pen,
            int offsetFromProfile,
            float xMin,
            float yMin)
        {
            // The height arrow sits 8 px left of the profile and runs height (100) pixels down
            // from its top edge.
            float x = xMin - offsetFromProfile;
            g.DrawLine(pen, x, yMin, x, yMin + height);
            // Vertical Text is centered at (x, y) for x and y given in TranslateTransform
            DrawVerticalText(g, offsetFromProfile, (int)(yMin + height) / 2, geom1);
        }

        private static void DrawVerticalText(Graphics gr, int x, int y, string text)
        {
            // Rotating about (x, y) turns the text frame by -90 degrees while (x, y) stays in
            // place, so the text runs vertically.
            gr.TranslateTransform(x, y);
            gr.RotateTransform(-90);
            gr.TranslateTransform(-x, -y);

            Font font = new Font(FontFamily.GenericSansSerif, 8);

            SizeF textSize = gr.MeasureString(text, font);
            // This centres the text on (x, y) in the rotated frame, then shifts it along the text
            // direction by the font size plus 3.
            PointF pt = new PointF(x - textSize.Width / 2 - font.Size - 3, y - textSize.Height / 2);

            gr.DrawString(text, font, Brushes.Black, pt);
            // ResetTransform clears every transform on the Graphics, including any that was set
            // before this call.
            gr.ResetTransform();
        }

        private static void DrawText(Graphics gr, int x, int y, string text, bool bold = false, bool withXCentering = true, bool withYCentering = false)
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (bold)
                fontStyle |= FontStyle.Bold;
            Font font = new Font(FontFamily.GenericSansSerif, 8, fontStyle);

            SizeF textSize = gr.MeasureString(text, font);
            PointF pt = new PointF(x, y);
            // The centring flags shift the top-left anchor by half the measured text size, so (x,
            // y) becomes the centre on the chosen axes.
            if (withXCentering)
            {
                pt.X -= textSize.Width / 2;
            }
            if (withYCentering)
            {
                pt.Y -= textSize.Height / 2;
            }
            gr.DrawString(text, font, Brushes.Black, pt);
        }

        private static void DrawDefaultAnnotation(
            Graphics g,
            PointF[] scaledPoints,
            int height,
            int width,
            string profilkuerzel,
            string geom1,    // the height of the cross section
            string geom2)     // the width of the cross section
        {
            var yMin = scaledPoints.Min(pt => pt.Y);
            var yMax = scaledPoints.Max(pt => pt.Y);
            var xMax = scaledPoints.Max(pt => pt.X);
            var xMin = scaledPoints.Min(pt => pt.X);

            using (Pen pen = new Pen(Brushes.Black))
            {
                pen.EndCap = LineCap.ArrowAnchor;
                pen.StartCap = LineCap.ArrowAnchor;

                var hint = g.TextRenderingHint;
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

                int offsetFromProfile = 8;

                DrawDefaultYAxisAnnotation(g, scaledPoints, height, width, profilkuerzel, geom1, geom2, pen, offsetFromProfile, xMin, yMin);

                DrawDefaultXAxisAnnotation(g, width, geom2, pen, offsetFromProfile, xMin, yMin, xMax, yMax);

                DrawDefaultProfileAbbreviation(g, profilkuerzel, xMin, yMin, xMax, yMax);

                g.TextRenderingHint = hint;
            }
        }

        private static void DrawDefaultXAxisAnnotation(Graphics g, int width, string geom2, Pen pen, int offsetFromProfile, float xMin, float yMin, float xMax, float yMax)
        {
            // xm is the horizontal middle of the drawn profile, used to centre the width label.
            int xm = (int)(xMin + (xMax - xMin) / 2);
            int y = (int)(yMax + offsetFromProfile);
            // The arrow starts at the left edge and spans width (sizeY) pixels, 8 px below the
            // lowest point.
            g.DrawLine(pen, xMin, yMax + offsetFromProfile, xMin + width, yMax + offsetFromProfile);
            // The label is centred horizontally only, with its top at the arrow's y.
            DrawText(g, xm, y, geom2, withXCentering: true, withYCentering: false);
        }

        private static void DrawDefaultProfileAbbreviation(Graphics g, string profilKuerzel, float xMin, float yMin, float xMax, float yMax)
        {
            // The abbreviation is drawn in bold and centred on the middle of the profile's
            // bounding box.
            float x = xMin + (xMax - xMin) / 2;
            float y = yMin + (yMax - yMin) / 2;
            DrawText(g, (int)x, (int)y, profilKuerzel, bold: true, withXCentering: true, withYCentering: true);
        }

        /// <summary>
        /// Several codes share one abbreviation, and any code not listed returns its own number as
        /// text, for example 42 gives "42".
        /// </summary>
        public static string Kuerzel(int profil)
        {
            switch (profil)
            {
                case 1: return "DN";
                case 2: return "RE";
                case 3: return "Ei";
                case 4: return "MA";
                case 5: return "HS";
                case 6: return "Kg";
                case 7: return "Kü";
                case 8:
                case 9:
                case 10: return "Ei";
                case 11: return "DR";
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17: return "MA";
                case 18: return "Parabel";
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27: return "RE";
                case 900: return "TR";
                case 68:
                case 901: return "SON";
                case 69: return "Graben";
                default: return profil.ToString();
            }
        }
    }
}
