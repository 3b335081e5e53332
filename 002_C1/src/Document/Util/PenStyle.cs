using System.ComponentModel;
using C1.Interop;

namespace C1.Document.Util
{
    /// <summary>
    /// Summary description for PenStyle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct PenStyle
    {
        /// <summary>
        /// Cap style for line start.
        /// </summary>
        public CapStyle StartCap;
        /// <summary>
        /// Cap style for line end.
        /// </summary>
        public CapStyle EndCap;
        /// <summary>
        /// Cap style for dashes.
        /// </summary>
        public CapStyle DashCap;
        /// <summary>
        /// Line join.
        /// </summary>
        public LineJoin LineJoin;
        /// <summary>
        /// A miter limit of 2.0 makes the miter cut off at 2.0 times the line width.
        /// </summary>
        public float MiterLimit;
        /// <summary>
        /// Dash line style.
        /// </summary>
        public DashStyle DashStyle;
        /// <summary>
        /// Dash offset.
        /// </summary>
        public float DashOffset;
        /// <summary>
        /// Dash line pattern.
        /// </summary>
        public float[] DashPattern;

        /// <summary>
        /// Constructor to setup dash pen style.
        /// </summary>
        /// <param name="dashStyle">Dash line style.</param>
        public PenStyle(DashStyle dashStyle) {
            // Defaults: flat line ends, square dash caps, miter joins with a limit of 10, and no
            // dash offset.
            this.StartCap = CapStyle.Flat;
            this.EndCap = CapStyle.Flat;
            this.DashCap = CapStyle.Square;
            this.LineJoin = LineJoin.Miter;
            this.MiterLimit = 10;
            this.DashStyle = dashStyle;
            this.DashOffset = 0;
            this.DashPattern = null;
        }

        /// <summary>
        /// A null or empty pattern gives a solid pen. Otherwise DashStyle is set to None and the
        /// pattern is used as given. Drawing code checks DashPattern before DashStyle, so None is
        /// never converted.
        /// </summary>
        public PenStyle(float[] dashPattern)
        {
            this.StartCap = CapStyle.Flat;
            this.EndCap = CapStyle.Flat;
            this.DashCap = CapStyle.Square;
            this.LineJoin = LineJoin.Miter;
            this.MiterLimit = 10;
            this.DashOffset = 0;
            if (dashPattern == null || dashPattern.Length == 0)
            {
                this.DashStyle = DashStyle.Solid;
                this.DashPattern = null;
            }
            else
            {
                this.DashStyle = DashStyle.None;
                this.DashPattern = dashPattern;
            }
        }
    }
}
