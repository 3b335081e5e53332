using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;

namespace Evdania.Acad
{
    ///<Summary>
    /// Diese Klasse speichert den letzten Fokus ab und setzt ihn bei der Vernichtung auf
    /// die letzte Position.
    ///</Summary>
    public class FocusKeeper : IDisposable
    {
        private bool _isDisposed;
        private readonly Form _windowWithLastFocus;

        ///<Summary>
        /// Neues FocusKeeper - Objekt erzeugen
        ///</Summary>
        public FocusKeeper()
        {
            // Form.ActiveForm is null when no form of this application is active. In that case
            // Dispose activates nothing.
            _windowWithLastFocus = Form.ActiveForm;
            // Focus moves to the drawing view at construction. The recorded form gets it back when
            // the instance is disposed.
            Utils.SetFocusToDwgView();
        }

        /// <summary>
        /// Reactivates the recorded form only once, and only on an explicit Dispose call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing && _windowWithLastFocus != null)
                {
                    _windowWithLastFocus.Activate();
                }
            }
            _isDisposed = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
