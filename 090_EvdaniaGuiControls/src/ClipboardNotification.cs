using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Raises ClipboardUpdate whenever the content of the clipboard changes (a hidden message
    /// window registered as clipboard format listener). Where the system offers no such listener
    /// (no user32), no event is raised.
    /// </summary>
    public class ClipboardNotification : NativeWindow, IDisposable
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        public event EventHandler ClipboardUpdate;

        public ClipboardNotification()
        {
            // Unix has no user32 and no message-only window parent (Mono's X11 windows refuse HWND_MESSAGE).
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return;
            }

            try
            {
                CreateHandle(new CreateParams { Parent = HWND_MESSAGE });
                AddClipboardFormatListener(Handle);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLIPBOARDUPDATE)
            {
                ClipboardUpdate?.Invoke(this, EventArgs.Empty);
            }

            base.WndProc(ref m);
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                try
                {
                    RemoveClipboardFormatListener(Handle);
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                }

                DestroyHandle();
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);
    }
}
