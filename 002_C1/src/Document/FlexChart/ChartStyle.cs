using System;
using System.Drawing;
using System.ComponentModel;
using C1.Chart;

#if DSDOCUMENTS

namespace C1.Document.FlexChart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ChartStyle
    {
        private const double defaultFontSize = 15;

        #region Public fields
        private double _strokeWidth = 15;
        private Color? _fillColor;
        private Color? _strokeColor;
        private C1.Util.Font _font;
        private double[] _strokePattern;
        public Color? StrokeColor { get { return _strokeColor; } set { _strokeColor = value; } }
        public double[] StrokePattern { get { return _strokePattern; } set { _strokePattern = ((value == null || value.Length == 0) ? null : value); } }
        public double StrokeWidth { get { return _strokeWidth; } set { _strokeWidth = value; } }
        public Color? FillColor { get { return _fillColor; } set { _fillColor = value; } }
        [CLSCompliant(false)]
        public C1.Util.Font Font { get { return _font; } set { _font = value; } }
        #endregion

        #region Internal methods
        internal _Style ToLibraryStyle()
        {
            return new C1.Chart._Style()
            {
                Font = Font,
                Fill = FillColor.HasValue ? (object)C1.Interop.C1Colors.ToArgb(FillColor.Value) : null,
                Stroke = StrokeColor.HasValue ? (object)C1.Interop.C1Colors.ToArgb(StrokeColor.Value) : null,
                StrokeThickness = ChartBase.ToPixels(StrokeWidth),
                StrokePattern = StrokePattern,
            };
        }
        internal bool IsEmpty()
        {
            return _fillColor == null && _strokeColor == null;
        }
        #endregion Internal methods

        #region Public methods

        public void AssignFrom(ChartStyle source)
        {
            _strokeColor = source._strokeColor;
            _strokeWidth = source._strokeWidth;
            _fillColor = source._fillColor;
            _font = source._font;
            _strokePattern = source._strokePattern;
        }
        #endregion Public methods
    }
}
#endif
