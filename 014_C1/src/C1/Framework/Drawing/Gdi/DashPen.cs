using System;
using System.Drawing;
using Abstractions;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides an object used to draw lines of specified width and style.
    /// </summary>
    public sealed class DashPen : Pen
    {
        private const int PS_GEOMETRIC = 0x10000;
        private const int PS_ENDCAP_ROUND = 0x0;
        private const int PS_ENDCAP_SQUARE = 0x100;
        private const int PS_ENDCAP_FLAT = 0x200;
        private const int PS_JOIN_ROUND = 0x0;
        private const int PS_JOIN_BEVEL = 0x1000;
        private const int PS_JOIN_MITER = 0x2000;

        private Color _color;
        private int _width;
        private DashCap _cap;
        private LineJoin _join;
        private DashStyle _style;

        /// <summary>
        /// Initializes a new instance of the <see cref="DashPen"/> class with the specified
        /// <see cref="DashStyle"/> enumerated value and <see cref="Color"/> structure.
        /// </summary>
        /// <param name="dashStyle">
        /// A <see cref="DashStyle"/> value representing the line style drawn by the pen, e.g.: solid, dash, dot, and
        /// so forth.
        /// </param>
        /// <param name="color">
        /// A <see cref="Color"/> structure representing the color of the pen.
        /// </param>
        public DashPen(DashStyle dashStyle, Color color)
            : this(dashStyle, color, 1, DashCap.Flat, LineJoin.Bevel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DashPen"/> class with the specified
        /// <see cref="DashStyle"/> enumerated value, <see cref="Color"/> structure, and width.
        /// </summary>
        /// <param name="dashStyle">
        /// A <see cref="DashStyle"/> value representing the line style drawn by the pen, e.g.: solid, dash, dot, and
        /// so forth.
        /// </param>
        /// <param name="color">
        /// A <see cref="Color"/> structure representing the color of the pen.
        /// </param>
        /// <param name="width">
        /// A <see cref="System.Int32"/> value representing the width of the pen.
        /// </param>
        public DashPen(DashStyle dashStyle, Color color, int width)
            : this(dashStyle, color, width, DashCap.Flat, LineJoin.Bevel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DashPen"/> class with the specified
        /// <see cref="DashStyle"/> enumerated value, <see cref="Color"/> structure, width, cap, and join.
        /// </summary>
        /// <param name="dashStyle">
        /// A <see cref="DashStyle"/> value representing the line style drawn by the pen, e.g.: solid, dash, dot, and
        /// so forth.
        /// </param>
        /// <param name="color">
        /// A <see cref="Color"/> structure representing the color of the pen.
        /// </param>
        /// <param name="width">
        /// A <see cref="System.Int32"/> value representing the width of the pen.
        /// </param>
        /// <param name="cap">
        /// A <see cref="DashCap"/> value representing the type of line cap style.
        /// </param>
        /// <param name="join">
        /// A <see cref="LineJoin"/> value representing the type of line join style.
        /// </param>
        public DashPen(DashStyle dashStyle, Color color, int width, DashCap cap, LineJoin join)
        {
            _style = dashStyle;
            _color = color;
            _width = width;
            _cap = cap;
            _join = join;
            Handle = CreateHandle();
        }

        /// <summary>
        /// Gets or sets the color property of this object.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color != value) { _color = value; Handle = CreateHandle(); }
            }
        }

        /// <summary>
        /// Gets or sets the width property of this object.
        /// </summary>
        public int Width
        {
            get { return _width; }
            set
            {
                if (_width != value) { _width = value; Handle = CreateHandle(); }
            }
        }

        /// <summary>
        /// Gets or sets the cap property of this object.
        /// </summary>
        public DashCap Cap
        {
            get { return _cap; }
            set
            {
                if (!EnumHelper.IsValid((int)value, 0, 2)) throw new ArgumentException();
                if (_cap != value) { _cap = value; Handle = CreateHandle(); }
            }
        }

        /// <summary>
        /// Gets or sets the join property of this object.
        /// </summary>
        public LineJoin Join
        {
            get { return _join; }
            set
            {
                if (!EnumHelper.IsValid((int)value, 0, 2)) throw new ArgumentException();
                if (_join != value) { _join = value; Handle = CreateHandle(); }
            }
        }

        /// <summary>
        /// Gets or sets the dashStyle property of this object.
        /// </summary>
        public DashStyle DashStyle
        {
            get { return _style; }
            set
            {
                if (!EnumHelper.IsValid((int)value, 0, 7)) throw new ArgumentException();
                if (_style != value) { _style = value; Handle = CreateHandle(); }
            }
        }

        IntPtr CreateHandle()
        {
            LogBrush logbrush = new LogBrush();
            logbrush.lbColor = ColorTranslator.ToWin32(Color);
            int capValue = PS_ENDCAP_FLAT;
            switch (Cap)
            {
                case DashCap.Round: capValue = PS_ENDCAP_ROUND; break;
                case DashCap.Square: capValue = PS_ENDCAP_SQUARE; break;
            }
            int joinValue = PS_JOIN_BEVEL;
            switch (Join)
            {
                case LineJoin.Miter: joinValue = PS_JOIN_MITER; break;
                case LineJoin.Round: joinValue = PS_JOIN_ROUND; break;
            }

            IntPtr penHandle = GdiNative.ExtCreatePen(PS_GEOMETRIC | (int)DashStyle | capValue | joinValue, Width, ref logbrush, 0, null);
            if (penHandle == IntPtr.Zero) throw new SystemErrorException();
            return penHandle;
        }

        /// <summary>
        /// Creates an exact copy of this Pen.
        /// </summary>
        /// <returns>The Pen this method creates, cast as an object.</returns>
        public override object Clone()
        {
            return new DashPen(DashStyle, Color, Width, Cap, Join);
        }
    }
}
