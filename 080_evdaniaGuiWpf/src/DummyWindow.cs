/*
 * Implements IViewModelForFensterliste with no behaviour: Focus, Close, Activate, Show and Dispose
 * do nothing, and the properties are plain auto-properties that affect no window. IsWpfWindow is
 * fixed to false. None of the events is raised anywhere in this class, so handlers attached to
 * them are never called.
 */
using System;
using System.Windows.Controls;

namespace evdania.Gui.Wpf
{
    /// <inheritdoc cref="IViewModelForFensterliste"/>
    public class DummyWindow : IViewModelForFensterliste
    {
        /// <inheritdoc />
        public void Focus()
        {
            // nothing
        }

        /// <summary>
        /// Setting Titel does not raise this event.
        /// </summary>
        public event EventHandler TitelChanged;
        /// <inheritdoc />
        public event EventHandler WindowLoaded;

        /// <inheritdoc />
        public void Close()
        {
            // Nothing
        }

        /// <inheritdoc />
        public string Titel { get; set; }

        /// <inheritdoc />
        public bool IsEnabled { get; set; }

        /// <inheritdoc />
        public System.Windows.WindowState WindowState { get; set; }

        /// <inheritdoc />
        public System.Windows.Visibility Visibility { get; set; }

        /// <inheritdoc />
        public event System.EventHandler WindowClosed;

        /// <inheritdoc />
        public void Activate()
        {
            
        }

        /// <inheritdoc />
        public void Show()
        {
            
        }

        /// <inheritdoc />
        public string GetFensterId()
        {
            // Every instance returns the same identifier.
            return string.Empty;
        }

        /// <inheritdoc />
        public bool IsWpfWindow { get { return false; } }
        /// <inheritdoc />
        public bool IsDisposed { get; set; }
        /// <inheritdoc />
        public void Dispose()
        {

        }
    }
}
