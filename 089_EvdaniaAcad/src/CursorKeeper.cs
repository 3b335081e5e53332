using System;
using System.Windows.Forms;

namespace Evdania.Acad
{
    /// <summary>
    ///    Sets a new windows cursor object and sets the old value on destruction.
    /// </summary>
    public class CursorKeeper : IDisposable
    {
        private Cursor _originalCursor;
        private bool _isDisposed;

        /// <summary>
        /// Stores the current cursor, then sets the new one. Use it in a using block: the old
        /// cursor is restored only by Dispose.
        /// </summary>
        public CursorKeeper(Cursor newCursor)
        {
            // survey current value and set new value
            _originalCursor = Cursor.Current;
            Cursor.Current = newCursor;
        }

        /// <summary>
        /// A call with disposing false only marks the instance disposed, without touching the
        /// cursor. Further calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    Cursor.Current = _originalCursor;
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
