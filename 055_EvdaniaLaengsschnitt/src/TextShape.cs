/*
 * A WPF shape with no geometry that draws a single text string in OnRender. An optional scale
 * transform can move the text's position and enlarge it. The font size is the Y component of
 * TextHeight, and a non-zero angle rotates the text about a point beside the anchor.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Evdania.Laengsschnitt
{
    public class TextShape : Shape
    {
        public double X { get; set; }

        public double Y { get; set; }

        /// <summary>
        /// Copies of the position passed to the constructor, while X and Y stay settable.
        /// </summary>
        public double OriginalX;

        public double OriginalY;

        public ScaleTransform? Transform;

        /// <summary>
        /// Only Y is used, as the font size; it passes through Transform together with the
        /// position.
        /// </summary>
        public Point TextHeight;

        private string Text { get; set; }

        private Color TextColor { get; set; }

        public float TextHeightFactor { get; set; }

        private int TextAngle { get; }

        private string FontName { get; }

        public TextShape(double x, double y, string text, string fontName, double textWidth, Color textColor,
            double textHeightFactor, int textAngle)
        {
            X = x;
            Y = y;
            OriginalX = x;
            OriginalY = y;
            Text = text;
            TextColor = textColor;
            TextHeightFactor = (float)textHeightFactor;
            TextAngle = textAngle;
            FontName = fontName;
        }

        protected override Geometry DefiningGeometry => Geometry.Empty;

        protected override void OnRender(DrawingContext drawingContext)
        {
            var pt = new Point(X, Y);
            var textHeight = TextHeight;
            if (Transform != null)
            {
                // The transformed height is kept in a local, so the stored height stays untouched
                // and each render applies the transform to the original value.
                textHeight = Transform.Transform(TextHeight);
                pt = Transform.Transform(pt);
            }

            // DrawText places the text's top-left corner at the given point, so shifting up by
            // three quarters of the height brings the anchor near the baseline.
            Point textRenderPoint = new(pt.X, pt.Y - textHeight.Y/4*3);

            // The culture is fixed to German, whatever the system settings are.
            var fText = new FormattedText(Text, new CultureInfo("de-de"), FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(FontName), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                    textHeight.Y, new SolidColorBrush(TextColor));
            if (TextAngle != 0)
            {
                textRenderPoint = new Point(pt.X - fText.Height, pt.Y);
                // WPF turns positive angles clockwise, so negating makes a positive TextAngle turn
                // counterclockwise; 90, for example, reads bottom to top. The pivot lies one text
                // height to the left of the anchor.
                RenderTransform = new RotateTransform(-TextAngle, textRenderPoint.X, textRenderPoint.Y);
                textRenderPoint = RenderTransform.Transform(textRenderPoint);
            }

            drawingContext.DrawText(fText, textRenderPoint);
        }
    }
}
