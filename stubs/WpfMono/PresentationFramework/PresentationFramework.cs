// Runtime stand-in for WPF's PresentationFramework, which Mono does not have. It is never referenced for compiling
// (the programs compile against the real reference assembly); it is copied beside the test binaries so that Mono can
// load and run the classes whose fields and signatures name these types (056's EditorManager, 080's object dialog and
// its view models). It holds only the types and members on that path; no window is shown, no XAML is read.
using System.ComponentModel;
using System.Globalization;
using System.IO;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public object Tag { get; set; }

        /// <summary>The elements' language (HE-Editor's start overrides its default with the current culture's).</summary>
        public static readonly DependencyProperty LanguageProperty = DependencyProperty.Register("Language",
            typeof(Markup.XmlLanguage), typeof(FrameworkElement), new FrameworkPropertyMetadata(Markup.XmlLanguage.GetLanguage("en-US")));

        public object DataContext { get; set; }

        /// <summary>Raised when the element is laid out and rendered: never here.</summary>
        public event RoutedEventHandler Loaded;
    }

    /// <summary>Metadata of a dependency property (its default value) as the framework's elements register it.</summary>
    public class FrameworkPropertyMetadata : PropertyMetadata
    {
        public FrameworkPropertyMetadata(object defaultValue)
            : base(defaultValue)
        {
        }
    }

    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4
    }

    public enum MessageBoxImage
    {
        None = 0,
        Hand = 16,
        Stop = 16,
        Error = 16,
        Question = 32,
        Exclamation = 48,
        Warning = 48,
        Asterisk = 64,
        Information = 64
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    /// <summary>WPF's message box, handed on to the Windows Forms one (same values of buttons, icons and results).</summary>
    public static partial class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return (MessageBoxResult)System.Windows.Forms.MessageBox.Show(messageBoxText, caption,
                (System.Windows.Forms.MessageBoxButtons)button, (System.Windows.Forms.MessageBoxIcon)icon);
        }
    }

    public enum WindowState
    {
        Normal,
        Minimized,
        Maximized
    }

    /// <summary>
    /// A top-level window (080's object dialogs derive from it). Nothing is shown: Close runs the closing sequence
    /// (OnClosing, which may cancel, then OnClosed and Closed).
    /// </summary>
    public class Window : Controls.ContentControl
    {
        private bool _closed;

        public event EventHandler Closed;

        /// <summary>Nothing is shown.</summary>
        public void Show()
        {
        }

        public void Close()
        {
            if (_closed)
            {
                return;
            }
            var e = new CancelEventArgs();
            OnClosing(e);
            if (e.Cancel)
            {
                return;
            }
            _closed = true;
            OnClosed(EventArgs.Empty);
        }

        protected virtual void OnClosing(CancelEventArgs e)
        {
        }

        protected virtual void OnClosed(EventArgs e)
        {
            Closed?.Invoke(this, e);
        }
    }

    /// <summary>The WPF application. Only the resource lookup the editor calls.</summary>
    public class Application : Threading.DispatcherObject
    {
        /// <summary>The WPF application of this process: none is started under Mono, so null (the callers then run
        /// on the calling thread).</summary>
        public static Application Current { get; private set; }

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

        /// <summary>No XAML is read here: a window's markup (its controls, bindings and handlers) is not loaded, its
        /// named elements stay null.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            if (component == null)
            {
                throw new ArgumentNullException(nameof(component));
            }
        }
    }
}

namespace System.Windows
{
    public abstract class FrameworkTemplate : Threading.DispatcherObject
    {
    }

    public class DataTemplate : FrameworkTemplate
    {
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>A filtered view of a collection. Only the source and the filter are kept: no view is built.</summary>
    public class CollectionViewSource : DependencyObject
    {
        public object Source { get; set; }

        public event FilterEventHandler Filter;
    }

    public class FilterEventArgs : EventArgs
    {
        public object Item { get; internal set; }

        public bool Accepted { get; set; }
    }

    public delegate void FilterEventHandler(object sender, FilterEventArgs e);

    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

        object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture);
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class ListBoxItem : ContentControl
    {
    }

    /// <summary>056's pollution potential wizard lists these (content and tag) in Windows Forms combo boxes.</summary>
    public class ComboBoxItem : ListBoxItem
    {
    }

    public abstract class Panel : FrameworkElement
    {
    }

    public class Grid : Panel
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class TextBoxBase : Control
    {
    }

    public abstract class ButtonBase : ContentControl
    {
    }

    public class ToggleButton : ButtonBase
    {
    }

    public abstract class Selector : ItemsControl
    {
    }

    public abstract class MultiSelector : Selector
    {
    }
}

namespace System.Windows.Controls
{
    public class Button : Primitives.ButtonBase
    {
    }

    public class CheckBox : Primitives.ToggleButton
    {
    }

    public class Label : ContentControl
    {
    }

    public class UserControl : ContentControl
    {
    }

    public class ItemsControl : Control
    {
    }

    public class ComboBox : Primitives.Selector
    {
    }

    public class DataGrid : Primitives.MultiSelector
    {
    }

    /// <summary>Chooses the template of an item (080's selectors override SelectTemplate).</summary>
    public class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return null;
        }
    }

    public class TextBox : Primitives.TextBoxBase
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
