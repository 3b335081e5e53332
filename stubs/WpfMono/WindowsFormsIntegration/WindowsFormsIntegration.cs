// Runtime stand-in for WPF's WindowsFormsIntegration, which Mono does not have. It is never referenced for compiling
// (the programs compile against the real reference assembly); it is copied beside the test binaries with the other
// stand-ins of stubs/WpfMono. Only the members on the path of 056's EditorManager; no WPF content is hosted.

namespace System.Windows.Forms.Integration
{
    /// <summary>The Windows Forms control that hosts WPF content.</summary>
    public class ElementHost : Control
    {
        /// <summary>Lets a modeless WPF window take keyboard input beside Windows Forms windows: the stand-in's windows
        /// are not shown, so there is nothing to route.</summary>
        public static void EnableModelessKeyboardInterop(Window window)
        {
            if (window == null)
            {
                throw new ArgumentNullException(nameof(window));
            }
        }
    }
}
