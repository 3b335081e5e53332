using System;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Shows the wait cursor until disposed, then restores the cursor shown before.
    /// </summary>
    public sealed class WaitCursorHelper : IDisposable
    {
        private readonly Cursor m_previous;

        public WaitCursorHelper()
        {
            m_previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}
