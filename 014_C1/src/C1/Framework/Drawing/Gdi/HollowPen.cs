using System;
using System.Drawing;
using Abstractions;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides a pen that has a null color (it doesn't color anything).
    /// </summary>
    public sealed class HollowPen : Pen
    {
        private const int PS_NULL = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="HollowPen"/> class.
        /// </summary>
        public HollowPen()
        {
            Handle = CreateHandle();
        }

        IntPtr CreateHandle()
        {
            IntPtr result = GdiNative.CreatePen(PS_NULL, 0, ColorTranslator.ToWin32(Color.Empty));
            if (result == IntPtr.Zero) throw new SystemErrorException();
            return result;
        }

        /// <summary>
        /// Creates an exact copy of this Pen.
        /// </summary>
        /// <returns>The Pen this method creates, cast as an object.</returns>
        public override object Clone()
        {
            return new HollowPen();
        }
    }
}
