using System;
using System.ComponentModel;

namespace C1.Document.Util
{
    /// <summary>
    /// Provides an export-specific implementation of the <see cref="IC1TextMeasurementContext"/> interface.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1TextMeasurementContext : IC1TextMeasurementContext, IDisposable
    {
        private C1TextLayout m_textLayout;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1TextMeasurementContext"/> class.
        /// </summary>
        public C1TextMeasurementContext()
        {
            // The layout is created at the fixed 96 DPI convention.
            m_textLayout = new C1ExportTextLayout(DpiX);
        }

        /// <summary>
        /// Gets the <see cref="C1TextLayout"/> object that allows measuring text.
        /// </summary>
        public C1TextLayout TextLayout
        {
            get { return m_textLayout; }
        }

        /// <summary>
        /// Gets the horizontal DPI.
        /// </summary>
        public double DpiX
        {
            // Convention: page and SVG coordinates are in 96DPI.
            get { return 96; }
        }

        /// <summary>
        /// Gets the vertical DPI.
        /// </summary>
        public double DpiY
        {
            // Convention: page and SVG coordinates are in 96DPI.
            get { return 96; }
        }

        /// <summary>
        /// Creates a <see cref="C1TextLayout"/> that can be used to work with text formatting.
        /// </summary>
        /// <returns>The newly created <see cref="C1TextLayout"/> instance.</returns>
        public C1TextLayout CreateTextLayout()
        {
            // Each call returns a new layout the caller owns; the measurement layout stays with
            // this context.
            return new C1ExportTextLayout(DpiX);
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Releases the owned layout once; later Dispose calls do nothing and TextLayout
            // returns null.
            if (disposing && m_textLayout != null)
            {
                m_textLayout.Dispose();
                m_textLayout = null;
            }
        }
    }

}
