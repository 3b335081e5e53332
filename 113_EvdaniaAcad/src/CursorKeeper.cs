/*
 * Swaps the current Windows Forms cursor for the given one on construction, and puts the saved
 * cursor back on the first Dispose, so a using block scopes the change.
 */
using System;
using System.Windows.Forms;

namespace Evdania.Acad
{
    public class CursorKeeper : IDisposable
    {
        private readonly Cursor _originalCursor;

        private bool _isDisposed;

        public CursorKeeper(Cursor newCursor)
        {
            _originalCursor = Cursor.Current;
            Cursor.Current = newCursor;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Later Dispose calls do nothing.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    Cursor.Current = _originalCursor;
                }
            }
            _isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
