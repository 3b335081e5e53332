using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Nested Buffer is secession of drawers. For instance VisualArea would
    /// use SimpleDrawingBuffer without having aware of it.
    /// It would just exploit methods AsResizableArea and AsGraphArea to check
    /// extend and BeginResizingBy to tell area to draw to given buffer.
    /// Hence VisualChartArea would have no problem with using primary
    /// bitmap directly instead of using buffered one. SimpleDrawer for
    /// instance GdiDrawer would also be shared among all those buffers
    /// which use one rendering context (Graphics object) to draw.
    /// That is not a case for OpenGL rendering buffers which can
    /// render to a texture instead of render target.
    /// </summary>
    internal interface ISimpleDrawingBuffer : IDisposable
    {
        /// <summary>
        /// Drawer that renders into this buffer. Several buffers sharing one rendering context may
        /// return the same drawer instance, so disposing a buffer should not be taken as licence to
        /// dispose the drawer through it.
        /// </summary>
        ISimpleDrawer Drawer { get; }
        /// <summary>
        /// Part of the buffer that is actually visible, in device units; drawing outside it may be
        /// clipped.
        /// </summary>
        Rectangle VisibleRectanglePart { get; }
    }
}
