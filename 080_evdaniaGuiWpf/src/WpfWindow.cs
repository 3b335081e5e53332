/*
 * Adapts a WPF Window to IWindow. IsEnabled, WindowState, Visibility, Focus, Close, Activate and
 * Show are forwarded directly to the wrapped window. Its Loaded and Closed events are re-raised as
 * WindowLoaded and WindowClosed, with this wrapper as sender.
 */
using System;

namespace evdania.Gui.Wpf
{
    /// <inheritdoc cref="IWindow" />
    public class WpfWindow : IWindow
    {
        /// <summary>
        /// Systemeigenes Fenster
        /// </summary>
        private readonly System.Windows.Window _window;

        /// <inheritdoc />
        public event EventHandler WindowClosed;
        /// <inheritdoc />
        public event EventHandler WindowLoaded;

        /// <summary>
        /// Initialisiert einen neue Instanz der <see cref="WpfWindow"/> Klasse.
        /// </summary>
        /// <param name="window">Res. das zu hinterlegende Fenster.</param>
        public WpfWindow(System.Windows.Window window)
        {
            // A null window fails on the next line with a NullReferenceException.
            _window = window;
            _window.Loaded += WindowOnLoaded;
            _window.Closed += WindowOnClosed;
        }
        /// <summary>
        /// Erstflankenmethode auf Fensterladung.
        /// </summary>
        /// <param name="sender">Ausloeser.</param>
        /// <param name="e">Eventparameter</param>
        private void WindowOnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cast only fails if the handler is invoked by something other than a Window; the
            // event is still raised in that case.
            var window = sender as System.Windows.Window;
            if (window != null)
            {
                // Detaching after the first call means a later Loaded of the same window does not
                // raise WindowLoaded again.
                window.Loaded -= WindowOnLoaded;
            }
            // Subscribers receive the wrapper as sender, not the underlying System.Windows.Window.
            WindowLoaded?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// Erstflankenmethode auf schliessen des Fensters.
        /// </summary>
        /// <param name="sender">Ausloeser.</param>
        /// <param name="e">Eventparameter</param>
        private void WindowOnClosed(object sender, EventArgs e)
        {
            var window = sender as System.Windows.Window;
            if (window != null)
            {
                // Detaching here releases the window's reference to this wrapper's handler once
                // the window is gone.
                window.Closed -= WindowOnClosed;
            }
            WindowClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc />
        public bool IsEnabled 
        { 
            get { return _window.IsEnabled; }
            set { _window.IsEnabled = value; }
        }

        /// <inheritdoc />
        public System.Windows.WindowState WindowState 
        { 
            get { return _window.WindowState; }
            set { _window.WindowState = value; }
        }

        /// <inheritdoc />
        public System.Windows.Visibility Visibility 
        { 
            get { return _window.Visibility; }
            set { _window.Visibility = value; }
        }

        /// <inheritdoc />
        public void Focus()
        {
            // The result of Focus is discarded.
            _window.Focus();
        }

        /// <inheritdoc />
        public void Close()
        {
            // WindowClosed follows through WindowOnClosed only if WPF actually closes the window;
            // a cancelled Closing raises nothing.
            _window.Close();
        }

        /// <inheritdoc />
        public void Activate()
        {
            _window.Activate();
        }

        /// <inheritdoc />
        public void Show()
        {
            _window.Show();
        }
    }
}
