/*
 * Wraps native geometry objects, held through unmanaged pointers, in disposable managed classes
 * using the Dispose(bool) pattern. Point2D reads its X coordinate straight from native memory and
 * frees that memory on disposal, while Polygon2D calls cnj on disposal.
 */
namespace BoostGeometryWrapper
{
    using System;
    using System.Runtime.InteropServices;

    public class Point2D
    : IDisposable
    {
        public unsafe boost.geometry.model.d2.au* point;

        public unsafe double X
        {
            get
            {
                // Reads the first double at the native pointer as X, so the pointer must still be
                // valid and not yet deleted.
                return *(double*) this.point;
            }
        }

        /// <summary>
        /// Frees the native point with the same Module1.delete call that Dispose makes.
        /// </summary>
        private unsafe void DeletePoint()
        {
            Module1.delete(this.point, (ulong) 0x10L);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.delete(this.point, (ulong) 0x10L);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // The native memory has already been handled, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

    }
}


namespace BoostGeometryWrapper
{

    using System;
    using System.Runtime.InteropServices;

    public partial class Polygon2D
    : IDisposable
    {
        private unsafe boost.geometry.model.dq* poly;

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Runs only when Dispose() is called explicitly.
                cnj();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
