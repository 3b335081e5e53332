using System;
using System.Drawing;
using Abstractions;
using C1.Framework.Drawing.Gdi.DeviceContexts;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides an object for drawing lines and curves.
    /// </summary>
    public sealed class ColorPen : Pen
    {
        private const int PS_SOLID = 0;

        private Color _color;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorPen"/> class
        /// with the specified <see cref="Color"/>.
        /// </summary>
        /// <param name="color">
        /// Represent the <see cref="Color"/> of this <see cref="Pen"/> instance.
        /// </param>
        public ColorPen(Color color)
        {
            _color = color;
        }

        /// <summary>
        /// Get or set <see cref="Color"/> attribute for this <see cref="ColorPen"/> instance.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        IntPtr CreateHandle()
        {
            IntPtr result = GdiNative.CreatePen(PS_SOLID, 0, ColorTranslator.ToWin32(Color));
            if (result == IntPtr.Zero) throw new SystemErrorException();
            return result;
        }

        /// <summary>
        /// Creates an exact copy of this Pen.
        /// </summary>
        /// <returns>The Pen this method creates, cast as an object.</returns>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        internal override void PaintLine(DeviceContext graphics, Point pt1, Point pt2)
        {
            Handle = CreateHandle();
            base.PaintLine(graphics, pt1, pt2);
            Handle = IntPtr.Zero;
        }

        internal override void PaintBezier(DeviceContext graphics, Point pt1, Point pt2, Point pt3, Point pt4)
        {
            Handle = CreateHandle();
            base.PaintBezier(graphics, pt1, pt2, pt3, pt4);
            Handle = IntPtr.Zero;
        }

        internal override void PaintRectangle(DeviceContext graphics, Rectangle rect)
        {
            Handle = CreateHandle();
            base.PaintRectangle(graphics, rect);
            Handle = IntPtr.Zero;
        }

        internal override void PaintEllipse(DeviceContext graphics, Rectangle rect)
        {
            Handle = CreateHandle();
            base.PaintEllipse(graphics, rect);
            Handle = IntPtr.Zero;
        }

        internal override void PaintArc(DeviceContext graphics, Rectangle rect, float rx, float ry)
        {
            Handle = CreateHandle();
            base.PaintArc(graphics, rect, rx, ry);
            Handle = IntPtr.Zero;
        }

        internal override void PaintPolyLine(DeviceContext graphics, Point[] points)
        {
            Handle = CreateHandle();
            base.PaintPolyLine(graphics, points);
            Handle = IntPtr.Zero;
        }

        internal override void PaintPolyBezier(DeviceContext graphics, Point[] points)
        {
            Handle = CreateHandle();
            base.PaintPolyBezier(graphics, points);
            Handle = IntPtr.Zero;
        }
    }
}
