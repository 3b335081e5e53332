// Runtime stand-in for WPF's PresentationFramework, which Mono does not have. It is never referenced for compiling
// (the programs compile against the real reference assembly); it is copied beside the test binaries so that Mono can
// load the classes whose fields and signatures name these types (056's EditorManager, 080's ObjectDialog base chain).
// It holds only the types and members on that path; no window is shown.
using System.IO;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
    }

    /// <summary>A top-level window (080's object dialogs derive from it).</summary>
    public class Window : Controls.ContentControl
    {
    }

    /// <summary>The WPF application. Only the resource lookup the editor calls.</summary>
    public class Application : Threading.DispatcherObject
    {
        /// <summary>No WPF resource lookup here: every resource is reported as not found (null), as WPF does for a
        /// missing one.</summary>
        public static Resources.StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            if (uriResource == null)
            {
                throw new ArgumentNullException(nameof(uriResource));
            }
            return null;
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
    }
}

namespace System.Windows.Resources
{
    /// <summary>A resource's stream and content type.</summary>
    public class StreamResourceInfo
    {
        public StreamResourceInfo()
        {
        }

        public StreamResourceInfo(Stream stream, string contentType)
        {
            Stream = stream;
            ContentType = contentType;
        }

        public Stream Stream { get; }

        public string ContentType { get; }
    }
}
