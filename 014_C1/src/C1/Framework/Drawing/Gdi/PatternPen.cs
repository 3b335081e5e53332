using System;
using System.Drawing;
using Abstractions;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides an object used to draw lines of specified width and pattern.
    /// </summary>
    public sealed class PatternPen : Pen
    {
        private const int PS_USERSTYLE = 7;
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
        private int[] _pattern;

        /// <summary>
        /// Gets the predefined solid pattern.
        /// </summary>
        public static int[] SolidPattern
        {
            get { return new int[] { 1, 0 }; }
        }

        /// <summary>
        /// Gets the predefined dash pattern.
        /// </summary>
        public static int[] DashPattern
        {
            get { return new int[] { 3, 1 }; }
        }

        /// <summary>
        /// Gets the predefined dot pattern.
        /// </summary>
        public static int[] DotPattern
        {
            get { return new int[] { 1, 1 }; }
        }

        /// <summary>
        /// Gets the predefined dash-dot pattern.
        /// </summary>
        public static int[] DashDotPattern
        {
            get { return new int[] { 3, 1, 1, 1 }; }
        }

        /// <summary>
        /// Gets the predefined dash-dot-dot pattern.
        /// </summary>
        public static int[] DashDotDotPattern
        {
            get { return new int[] { 3, 1, 1, 1, 1, 1 }; }
        }

        /// <summary>
        /// Gets the predefined dash-9 spaces-3 pattern.
        /// </summary>
        public static int[] DashD9S3Pattern
        {
            get { return new int[] { 9, 3 }; }
        }

        /// <summary>
        /// Gets the predefined dash-3 spaces-1 pattern.
        /// </summary>
        public static int[] DashD3S1Pattern
        {
            get { return new int[] { 3, 1 }; }
        }

        /// <summary>
        /// Gets the predefined dash-9 spaces-3 dash-3 spaces-3 pattern.
        /// </summary>
        public static int[] DashD9S3D3S3Pattern
        {
            get { return new int[] { 9, 3, 3, 3 }; }
        }

        /// <summary>
        /// Gets the predefined dash-3 spaces-3 dash-3 spaces-3 dash-9 spaces-3 pattern.
        /// </summary>
        public static int[] DashD3S3D3S3D9S3Pattern
        {
            get { return new int[] { 3, 3, 3, 3, 9, 3 }; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternPen"/> class with the specified
        /// pattern and <see cref="Color"/> structure.
        /// </summary>
        /// <param name="pattern">
        /// An array of integers specifying an user-defined line style.
        /// </param>
        /// <param name="color">
        /// A <see cref="Color"/> structure representing the color of the pen.
        /// </param>
        public PatternPen(int[] pattern, Color color)
            : this(pattern, color, 0, DashCap.Flat, LineJoin.Bevel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternPen"/> class with the specified
        /// pattern, <see cref="Color"/> structure, and width.
        /// </summary>
        /// <param name="pattern">
        /// An array of integers specifying an user-defined line style.
        /// </param>
        /// <param name="color">
        /// A <see cref="Color"/> structure representing the color of the pen.
        /// </param>
        /// <param name="width">
        /// A <see cref="System.Int32"/> value representing the width of the pen.
        /// </param>
        public PatternPen(int[] pattern, Color color, int width)
            : this(pattern, color, width, DashCap.Flat, LineJoin.Bevel)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternPen"/> class with the specified
        /// pattern, <see cref="Color"/> structure, width, cap, and join.
        /// </summary>
        /// <param name="pattern">
        /// An array of integers specifying an user-defined line style.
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
        public PatternPen(int[] pattern, Color color, int width, DashCap cap, LineJoin join)
        {
            _pattern = pattern;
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
        /// Gets or sets the pattern property of this object.
        /// </summary>
        public int[] Pattern
        {
            get { return _pattern; }
            set
            {
                if (_pattern != value) { _pattern = value; Handle = CreateHandle(); }
            }
        }

        IntPtr CreateHandle()
        {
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

            LogBrush logbrush = new LogBrush();
            logbrush.lbColor = ColorTranslator.ToWin32(Color);
            IntPtr penHandle = GdiNative.ExtCreatePen(PS_USERSTYLE | PS_GEOMETRIC | capValue | joinValue, Width, ref logbrush, _pattern == null ? 0 : _pattern.Length, _pattern);
            if (penHandle == IntPtr.Zero) throw new SystemErrorException();
            return penHandle;
        }

        /// <summary>
        /// Creates an exact copy of this Pen.
        /// </summary>
        /// <returns>The Pen this method creates, cast as an object.</returns>
        public override object Clone()
        {
            return new PatternPen(Pattern, Color, Width, Cap, Join);
        }
    }
}
