// Runtime stand-in for WPF's PresentationCore, which Mono does not have. It is never referenced for compiling (the
// programs compile against the real reference assembly); it is copied beside the test binaries so that Mono can load
// the classes whose fields and signatures name these types (056's EditorManager, 080's ObjectDialog base chain).
// It holds only the types and members on that path; nothing here renders or decodes anything.
using System.IO;

namespace System.Windows.Media
{
    /// <summary>The base of the visual tree.</summary>
    public abstract class Visual : DependencyObject
    {
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>A freezable that can be animated.</summary>
    public abstract class Animatable : Freezable
    {
    }
}

namespace System.Windows.Media
{
    /// <summary>An image (the editor's window icon).</summary>
    public abstract class ImageSource : Animation.Animatable
    {
    }

    /// <summary>The points of a polygon (056's cross-section outlines).</summary>
    public sealed class PointCollection : Animation.Animatable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new PointCollection();
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }

    /// <summary>A decoded image frame. Decoding is WPF's imaging, which is not here.</summary>
    public abstract class BitmapFrame : BitmapSource
    {
        public static BitmapFrame Create(Stream bitmapStream)
        {
            throw new NotSupportedException("WPF imaging is not available under Mono.");
        }
    }
}

namespace System.Windows
{
    /// <summary>An element that takes part in layout and input.</summary>
    public class UIElement : Media.Visual
    {
    }
}
