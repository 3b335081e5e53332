/*
 * Gives a WPF window the editor's shared setup, centering it on its owner and using the
 * application icon; it must run before the window is shown.
 */
using System.Windows;

namespace Evdania.HE_Editor.Core.Windows.Helper
{
    class WpfHelperClassGips
    {
        internal static void SetGipsWindowsLocationAndIcon(System.Windows.Window wnd)
        {
            wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            wnd.Icon = EditorManager.Manager.IconImageSource;
        }
    }
}
