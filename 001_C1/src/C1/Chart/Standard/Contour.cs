using System;
using System.Drawing;

namespace C1.Chart.Standard {
    /// <summary>
    /// Represents a special heatmap where each distinct value is drawn as a contour line 
    /// of the specified color and value.
    /// </summary>
    public class Contour : Heatmap, IContour {
        /// <summary>
        /// The default number of contour levels.
        /// </summary>
        const int DefaultNumberOfContourLevels = 10;

        /// <summary>
        /// Created in the constructor after the default black stroke is set; it does all of the
        /// contour drawing.
        /// </summary>
        private ContourHelper _contourHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="Contour"/> class.
        /// </summary>
        public Contour() : base() {
            Style.Stroke = System.Drawing.Color.Black;
            Style.StrokeThickness = 1;
            _contourHelper = new ContourHelper(this);
        }

        /// <summary>
        /// Specifies starting x-coordinate.
        /// </summary>
        public override double StartX { get; set; }

        /// <summary>
        /// Specifies starting y-coordinate.
        /// </summary>
        public override double StartY { get; set; }

        /// <summary>
        /// Gets or sets whether to draw contour lines or filled contour areas.
        /// </summary>
        public ContourAppearance Appearance { get; set; }

        int _numberOfLevels = DefaultNumberOfContourLevels;

        /// <summary>
        /// Gets or sets the number of levels into which the data is split.
        /// </summary>
        public int NumberOfLevels {
            get {
                return _numberOfLevels;
            }
            set {
                // Zero or negative counts are rejected here, so the helper always gets at least
                // one level.
                if (value <= 0) {
                    throw new ArgumentException("NumberOfContourLevels must be greater than zero.", nameof(value));
                }
                _numberOfLevels = value;
            }
        }

        /// <summary>
        /// Gets or sets the user-defined levels which set the Z value for the contour.
        /// </summary>
        public double[] Levels { get; set; }
        protected override bool OnRendering(IRenderEngine engine) {
            if (engine == null) {
                throw new ArgumentNullException(nameof(engine));
            }

            // When Levels is set it supplies the contour Z values; NumberOfLevels is passed as
            // well.
            _contourHelper.RenderContour(engine, Appearance, NumberOfLevels, Levels);

            // Returning false tells the base heatmap that this method has already drawn the
            // series.
            return false;
        }
    }
}
