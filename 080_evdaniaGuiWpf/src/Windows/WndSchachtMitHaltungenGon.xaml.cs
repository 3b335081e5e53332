/*
 * Shows window content in a scroll viewer that the user can zoom through a slider and pan by
 * dragging. Zoom buttons and Ctrl+wheel step the slider value within its range. On load and on
 * request, the slider is set to the ratio of the viewer's height to the content grid's height, and
 * the view is then centred. A left press outside the scrollbars records the mouse position and
 * offsets; each move scrolls relative to that start, and a release or a loss of capture ends the
 * pan through EndPan.
 */
using Syncfusion.Windows.Shared;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Markup;


namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for WndSchachtMitHaltungenGon.xaml
    /// </summary>
    public partial class WndSchachtMitHaltungenGon : Window
    {
        /// <summary>
        /// A step that would leave the slider's range is skipped, not clamped: at 0.95 with a
        /// maximum of 1.0, zoom-in does nothing.
        /// </summary>
        private const double ZoomIncrement = 0.1;

        /// <summary>
        /// Set on a left press, read on each move and cleared only in EndPan.
        /// </summary>
        private bool _isPanning;
        private Point _panStartMousePosition;
        private double _panStartHorizontalOffset;
        private double _panStartVerticalOffset;

        public WndSchachtMitHaltungenGon()
        {
            InitializeComponent();

            // set the language dependend on the current culture
            Language = XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag);
        }

        private void ScrollViewerWindowContent_Loaded(object sender, RoutedEventArgs e)
        {
            AdjustZoomToDocumentHeight();
            // Centres horizontally by scrolling to half of the width that is not visible.
            ScrollViewerWindowContent.ScrollToHorizontalOffset((ScrollViewerWindowContent.ExtentWidth - ScrollViewerWindowContent.ActualWidth) / 2);
        }

        private void ZoomIn_Click(object sender, RoutedEventArgs e)
        {
            if (ZoomSlider.Value + ZoomIncrement <= ZoomSlider.Maximum)
                ZoomSlider.Value += ZoomIncrement;
        }

        private void ZoomOut_Click(object sender, RoutedEventArgs e)
        {
            if (ZoomSlider.Value - ZoomIncrement >= ZoomSlider.Minimum)
                ZoomSlider.Value -= ZoomIncrement;
        }

        private void ZoomReset_Click(object sender, RoutedEventArgs e)
        {
            ZoomSlider.Value = 1;
        }

        private void ScrollViewerWindowContent_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Equality test: Ctrl held together with another modifier does not zoom, and the wheel
            // scrolls normally.
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                if (e.Delta > 0)
                {
                    if (ZoomSlider.Value + ZoomIncrement <= ZoomSlider.Maximum)
                        ZoomSlider.Value += ZoomIncrement;
                }
                else
                {
                    if (ZoomSlider.Value - ZoomIncrement >= ZoomSlider.Minimum)
                        ZoomSlider.Value -= ZoomIncrement;
                }

                // Marked handled so the viewer does not also scroll with this wheel turn.
                e.Handled = true;
            }
        }

        private void ScrollViewerWindowContent_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
                return;

            // Presses on the viewer's own scrollbars are left to the scrollbars.
            if (IsInsideScrollBar(e.OriginalSource as DependencyObject))
                return;

            _isPanning = true;
            _panStartMousePosition = e.GetPosition(ScrollViewerWindowContent);
            _panStartHorizontalOffset = ScrollViewerWindowContent.HorizontalOffset;
            _panStartVerticalOffset = ScrollViewerWindowContent.VerticalOffset;

            ScrollViewerWindowContent.Cursor = Cursors.ScrollAll;
            // Capture keeps move and up events coming to the viewer after the pointer leaves it.
            ScrollViewerWindowContent.CaptureMouse();
            e.Handled = true;
        }

        private static bool IsInsideScrollBar(DependencyObject element)
        {
            while (element != null)
            {
                if (element is System.Windows.Controls.Primitives.ScrollBar)
                    return true;
                // Visual elements climb the visual tree and other elements climb the logical tree,
                // until a ScrollBar or the root is reached.
                element = element is System.Windows.Media.Visual
                    ? System.Windows.Media.VisualTreeHelper.GetParent(element)
                    : LogicalTreeHelper.GetParent(element);
            }
            return false;
        }

        private void ScrollViewerWindowContent_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!_isPanning)
                return;

            var currentMousePosition = e.GetPosition(ScrollViewerWindowContent);
            var delta = currentMousePosition - _panStartMousePosition;

            // Subtracting the drag distance moves the content with the pointer: dragging 50 px
            // right lowers the horizontal offset by 50.
            ScrollViewerWindowContent.ScrollToHorizontalOffset(_panStartHorizontalOffset - delta.X);
            ScrollViewerWindowContent.ScrollToVerticalOffset(_panStartVerticalOffset - delta.Y);
            e.Handled = true;
        }

        private void ScrollViewerWindowContent_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // A release that ends no pan, e.g. on a scrollbar, is left to the scrollbar.
            if (e.ChangedButton != MouseButton.Left || !_isPanning)
                return;

            EndPan();
            e.Handled = true;
        }

        /// <summary>
        /// Ends the pan when capture is lost by any means other than a left release, so panning
        /// does not stay switched on.
        /// </summary>
        private void ScrollViewerWindowContent_LostMouseCapture(object sender, MouseEventArgs e)
        {
            EndPan();
        }

        private void EndPan()
        {
            if (!_isPanning)
                return;

            // Cleared before the release below because releasing capture raises LostMouseCapture,
            // which re-enters EndPan and returns early.
            _isPanning = false;
            ScrollViewerWindowContent.Cursor = Cursors.Arrow;

            if (ScrollViewerWindowContent.IsMouseCaptured)
                ScrollViewerWindowContent.ReleaseMouseCapture();
        }

        private void AdjustZoomToDocumentHeight_Click(object sender, RoutedEventArgs e)
        {
            AdjustZoomToDocumentHeight();
        }

        /// <summary>
        /// async void: the caller resumes once the slider is set, and the vertical centring runs
        /// later.
        /// </summary>
        private async void AdjustZoomToDocumentHeight()
        {
            if (ContentGrid.ActualHeight > 0 && ScrollViewerWindowContent.ActualHeight > 0)
            {
                // For example, a viewer 600 high and a grid 1200 high give 0.5, which is then
                // clamped to the slider's range. Zero heights before layout skip the fit.
                var zoom = ScrollViewerWindowContent.ActualHeight / ContentGrid.ActualHeight;
                zoom = Math.Max(ZoomSlider.Minimum, Math.Min(ZoomSlider.Maximum, zoom));
                ZoomSlider.Value = zoom;

                // Yields so that layout can apply the new zoom before ExtentHeight is read for
                // centring.
                await Task.Delay(10);

                ScrollViewerWindowContent.ScrollToVerticalOffset((ScrollViewerWindowContent.ExtentHeight - ScrollViewerWindowContent.ActualHeight) / 2);
            }
        }
    }
}
