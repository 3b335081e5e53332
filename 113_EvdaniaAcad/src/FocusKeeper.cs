/*
 * Records the active Windows Forms form and moves focus to the host's main window. On the first
 * Dispose it reactivates the recorded form, if there was one, so a using block brackets the focus
 * change.
 */
using System;
using System.Windows.Forms;

using Bricscad.ApplicationServices;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Acad
{
    public class FocusKeeper : IDisposable
    {
        private bool _isDisposed;
        private readonly Form _windowWithLastFocus;

        public FocusKeeper()
        {
            _windowWithLastFocus = Form.ActiveForm;
            Application.MainWindow.Focus();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
                if (disposing)
                    if (_windowWithLastFocus != null)
                        _windowWithLastFocus.Activate();

            _isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
