using System.ComponentModel;

namespace C1.Chart.Standard {
    /// <summary>
    /// Represents a visual style to draw the chart component.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartStyle {

        /// <summary>
        /// Gets or sets the brush used to fill the series.
        /// </summary>
        public System.Drawing.Color? Fill { get; set; }

        /// <summary>
        /// Gets or sets the  brush used to draw gridlines, axis lines or series.
        /// </summary>
        public System.Drawing.Color? Stroke { get; set; }

        /// <summary>
        /// Gets or sets the thickness of the gridline, axis-lines or series.
        /// </summary>
        public double StrokeThickness { get; set; } = 1;

        /// <summary>
        /// Gets or sets the styles of the line series, gridlines and lines.
        /// </summary>
        public double[] StrokePattern { get; set; }

        /// <summary>
        /// Gets and sets the font style used for text.
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// Copy Chart.Style to _Style.
        /// </summary>
        /// <returns>A converted <see cref="_Style"/> object.</returns>
        public _Style ToStyle() {
            return new _Style() {
                Fill = Fill?.ToArgb(),
                Stroke = Stroke?.ToArgb(),
                StrokeThickness = StrokeThickness,
                StrokePattern = StrokePattern,
                Font = this.Font
            };
        }

        /// <summary>
        /// Copies a render-level style back into this object; a null style restores the defaults,
        /// with StrokeThickness set to 1.
        /// </summary>
        internal void ApplyStyle(_Style style) {
            // The null branch leaves StrokePattern unchanged, and the non-null path never sets it
            // either.
            if (style == null) {
                Fill = null;
                Stroke = null;
                StrokeThickness = 1;
                Font = null;
                return;
            }

            object fill = style.Fill;
            // Only ARGB ints become colors; any other value, including null, clears the color.
            if (fill is int) {
                var colorFill = (int)fill;
                Fill = System.Drawing.Color.FromArgb(colorFill);
            } else {
                Fill = null;
            }

            object stroke = style.Stroke;
            if (stroke is int) {
                var colorStroke = (int)stroke;
                Stroke = System.Drawing.Color.FromArgb(colorStroke);
            } else {
                Stroke = null;
            }

            StrokeThickness = style.StrokeThickness;
            // A font of any other type becomes null instead of throwing.
            Font = style.Font as Font;
        }
    }
}
