/*
 * Code-behind for the first-start view, which replaces the default mouse-wheel scrolling.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace evdania.Hub.UI.Views;

public partial class FirstStartView : UserControl
{
    public FirstStartView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A wheel delta of +120 lowers the vertical offset by 120. Marking the event handled stops the
    /// default scroll from also running.
    /// </summary>
    private void UIElement_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        ScrollViewer scv = (ScrollViewer)sender;
        scv.ScrollToVerticalOffset(scv.VerticalOffset - e.Delta);
        e.Handled = true;
    }
}
