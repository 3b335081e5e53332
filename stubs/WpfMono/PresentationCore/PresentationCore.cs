// Runtime stand-in for WPF's PresentationCore, which Mono does not have. It is never referenced for compiling (the
// programs compile against the real reference assembly); it is copied beside the test binaries so that Mono can load
// the classes whose fields and signatures name these types (056's EditorManager, 080's object dialog and view models).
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

    /// <summary>A paint (the view models' field colours).</summary>
    public abstract class Brush : Animation.Animatable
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
        public virtual int PixelWidth => 0;
        public virtual int PixelHeight => 0;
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
        /// <summary>
        /// Asks for the keyboard focus. No element of the stand-ins is ever shown (a window never is), and WPF gives
        /// the focus to no element that is not visible: false.
        /// </summary>
        public bool Focus()
        {
            return false;
        }
    }

    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}

namespace System.Windows.Input
{
    public enum CursorType
    {
        None = 0,
        No = 1,
        Arrow = 2,
        AppStarting = 3,
        Cross = 4,
        Help = 5,
        IBeam = 6,
        SizeAll = 7,
        SizeNESW = 8,
        SizeNS = 9,
        SizeNWSE = 10,
        SizeWE = 11,
        UpArrow = 12,
        Wait = 13,
        Hand = 14,
        ScrollAll = 22
    }

    /// <summary>A mouse cursor, known by its type (nothing is drawn).</summary>
    public sealed class Cursor
    {
        internal Cursor(CursorType cursorType)
        {
            CursorType = cursorType;
        }

        internal CursorType CursorType { get; }

        public override string ToString()
        {
            return CursorType.ToString();
        }
    }

    /// <summary>The system cursors the view models use.</summary>
    public static class Cursors
    {
        public static Cursor Arrow { get; } = new Cursor(CursorType.Arrow);

        public static Cursor Wait { get; } = new Cursor(CursorType.Wait);

        public static Cursor ScrollAll { get; } = new Cursor(CursorType.ScrollAll);
    }
}

namespace System.Windows.Markup
{
    /// <summary>A language by its IETF tag (HE-Editor's start sets it as the WPF elements' default language).</summary>
    public sealed class XmlLanguage
    {
        private XmlLanguage(string ietfLanguageTag)
        {
            IetfLanguageTag = ietfLanguageTag ?? string.Empty;
        }

        public string IetfLanguageTag { get; }

        public static XmlLanguage GetLanguage(string ietfLanguageTag)
        {
            if (ietfLanguageTag == null)
                throw new ArgumentNullException(nameof(ietfLanguageTag));
            return new XmlLanguage(ietfLanguageTag);
        }
    }
}
