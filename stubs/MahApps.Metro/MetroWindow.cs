// Stand-in for MahApps.Metro (not served): the window class the hub's views and services take as
// their owner window; a plain WPF window whose overlay dims and locks its content.
using System.Threading.Tasks;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : System.Windows.Window
    {
        public Task ShowOverlayAsync()
        {
            if (Content is System.Windows.UIElement content)
            {
                content.Opacity = 0.5;
                content.IsEnabled = false;
            }
            return Task.CompletedTask;
        }

        public Task HideOverlayAsync()
        {
            if (Content is System.Windows.UIElement content)
            {
                content.Opacity = 1;
                content.IsEnabled = true;
            }
            return Task.CompletedTask;
        }
    }
}
