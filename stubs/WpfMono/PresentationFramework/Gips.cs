// Runtime stand-in members of WPF's PresentationFramework (see PresentationFramework.cs) on the path of the GIPS
// plug-in (119) on the AutoCAD stand-in: its start checks the host's version with WPF's message box.

namespace System.Windows
{
    public static partial class MessageBox
    {
        /// <summary>WPF's message box with a caption and an OK button, handed on to the Windows Forms one.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            return (MessageBoxResult)System.Windows.Forms.MessageBox.Show(messageBoxText, caption);
        }
    }
}

namespace System.Windows.Markup
{
    /// <summary>What a compiled XAML view implements to hook the events of its styles' and templates' elements.</summary>
    public interface IStyleConnector
    {
        void Connect(int connectionId, object target);
    }
}

namespace System.Windows.Controls
{
    /// <summary>A list of items (the palette's recent projects, 117).</summary>
    public class ListBox : Primitives.Selector
    {
    }
}
