// Runtime stand-in members of WPF's PresentationFramework (see PresentationFramework.cs) on the path of the GIPS
// launcher gips.exe (100): its Main shows its messages with the one-argument message box.

namespace System.Windows
{
    public static partial class MessageBox
    {
        /// <summary>WPF's message box with an OK button, handed on to the Windows Forms one.</summary>
        public static MessageBoxResult Show(string messageBoxText)
        {
            return (MessageBoxResult)System.Windows.Forms.MessageBox.Show(messageBoxText);
        }
    }
}
