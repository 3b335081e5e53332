// The component's Win32 helper (C1.Util.Win), which no part of the tree holds, with only the members
// 010 calls. The program runs under Mono, which has no user32/gdi32: each call does its work on the
// Windows Forms control that owns the handle (position, z-order, visibility, key state), and the
// calls that have no counterpart there (system bitmaps, menus of a native window, keyboard layouts)
// report that nothing was done, as the Win32 function does when it fails.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace C1.Util.Win
{
    /// <summary>Toolbar button states of the visual-styles TOOLBAR class.</summary>
    public enum TOOLBAR
    {
        TS_NORMAL = 1,
        TS_HOT = 2,
        TS_PRESSED = 3,
        TS_DISABLED = 4,
        TS_CHECKED = 5,
        TS_HOTCHECKED = 6
    }

    internal static class Win32
    {
        internal enum SWP_HWND { HWND_TOP = 0, HWND_BOTTOM = 1, HWND_TOPMOST = -1, HWND_NOTOPMOST = -2 }

        internal const uint AW_HOR_POSITIVE = 0x1;
        internal const uint AW_HOR_NEGATIVE = 0x2;
        internal const uint AW_VER_POSITIVE = 0x4;
        internal const uint AW_VER_NEGATIVE = 0x8;
        private const uint AW_HIDE = 0x10000;

        private const uint SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOZORDER = 0x4, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct LOGFONT
        {
            public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
            public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct NONCLIENTMETRICS
        {
            public uint cbSize;
            public LOGFONT lfStatusFont;
        }

        /// <summary>No system metrics here: false, so the caller keeps its default font.</summary>
        internal static bool SystemParametersInfo(uint action, uint param, ref NONCLIENTMETRICS metrics, uint winIni) => false;

        internal static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null)
                return false;
            if ((flags & SWP_NOMOVE) == 0)
                c.Location = new System.Drawing.Point(x, y);
            if ((flags & SWP_NOSIZE) == 0)
                c.Size = new System.Drawing.Size(cx, cy);
            if ((flags & SWP_NOZORDER) == 0)
            {
                if (hWndInsertAfter == new IntPtr((int)SWP_HWND.HWND_TOPMOST) && c is Form f)
                    f.TopMost = true;
                else if (hWndInsertAfter == IntPtr.Zero)
                    c.BringToFront();
            }
            if ((flags & SWP_SHOWWINDOW) != 0)
                c.Visible = true;
            if ((flags & SWP_HIDEWINDOW) != 0)
                c.Visible = false;
            return true;
        }

        internal static bool ShowWindow(IntPtr hWnd, int cmdShow)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null)
                return false;
            bool wasVisible = c.Visible;
            c.Visible = cmdShow != 0;
            return wasVisible;
        }

        /// <summary>Shows or hides the window at once (no slide here).</summary>
        internal static bool AnimateWindow(IntPtr hWnd, int time, uint flags)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null)
                return false;
            c.Visible = (flags & AW_HIDE) == 0;
            return true;
        }

        internal static short GetKeyState(int key)
        {
            Keys k = (Keys)key;
            bool down = k == Keys.ShiftKey ? (Control.ModifierKeys & Keys.Shift) != 0
                : k == Keys.ControlKey ? (Control.ModifierKeys & Keys.Control) != 0
                : k == Keys.Menu ? (Control.ModifierKeys & Keys.Alt) != 0
                : k == Keys.LButton ? (Control.MouseButtons & MouseButtons.Left) != 0
                : k == Keys.RButton && (Control.MouseButtons & MouseButtons.Right) != 0;
            return down ? unchecked((short)0x8000) : (short)0;
        }

        internal static IntPtr GetActiveWindow() => Form.ActiveForm?.Handle ?? IntPtr.Zero;

        /// <summary>Sends the message to the control that owns the handle; 0 when there is none.</summary>
        internal static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null)
                return IntPtr.Zero;
            object[] args = { Message.Create(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)) };
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(c, args);
            return ((Message)args[0]).Result;
        }

        /// <summary>Native menus of a window don't exist here: no menu.</summary>
        internal static IntPtr GetMenu(IntPtr hWnd) => IntPtr.Zero;

        internal static bool SetMenu(IntPtr hWnd, IntPtr hMenu) => hMenu == IntPtr.Zero;

        internal static bool DestroyMenu(IntPtr hMenu) => false;

        private const int OBM_CHECK = 32760, OBM_MNARROW = 32739, OBM_COMBO = 32738;

        /// <summary>
        /// The system glyph bitmaps the menus use (check mark, submenu arrow, combo arrow), drawn
        /// black on white as the system's are; zero for any other id.
        /// </summary>
        internal static IntPtr LoadBitmap(IntPtr hInstance, IntPtr resourceId) => LoadBitmap(hInstance, resourceId.ToInt32());

        internal static IntPtr LoadBitmap(IntPtr hInstance, int resourceId)
        {
            System.Drawing.Point[] glyph;
            switch (resourceId)
            {
                case OBM_CHECK:
                    glyph = new[] { new System.Drawing.Point(3, 8), new System.Drawing.Point(6, 11), new System.Drawing.Point(12, 4), new System.Drawing.Point(12, 6), new System.Drawing.Point(6, 13), new System.Drawing.Point(3, 10) };
                    break;
                case OBM_MNARROW:
                    glyph = new[] { new System.Drawing.Point(6, 4), new System.Drawing.Point(10, 8), new System.Drawing.Point(6, 12) };
                    break;
                case OBM_COMBO:
                    glyph = new[] { new System.Drawing.Point(4, 6), new System.Drawing.Point(12, 6), new System.Drawing.Point(8, 10) };
                    break;
                default:
                    return IntPtr.Zero;
            }
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(16, 16))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.Clear(System.Drawing.Color.White);
                    g.FillPolygon(System.Drawing.Brushes.Black, glyph);
                }
                return bmp.GetHbitmap();
            }
        }

        internal static bool DeleteObject(IntPtr hObject) => hObject != IntPtr.Zero;

        internal static IntPtr GetKeyboardLayout(IntPtr threadId) => IntPtr.Zero;

        /// <summary>
        /// Translates a virtual key to its character the way a US layout does for letters, digits
        /// and space (shift from the key state array); 0 (no character) for any other key.
        /// </summary>
        internal static int ToUnicodeEx(uint virtualKey, uint scanCode, byte[] keyState, StringBuilder buffer, int bufferSize, uint flags, IntPtr layout)
        {
            bool shift = keyState != null && keyState.Length > 0x10 && (keyState[0x10] & 0x80) != 0;
            char ch;
            if (virtualKey >= 'A' && virtualKey <= 'Z')
                ch = shift ? (char)virtualKey : char.ToLowerInvariant((char)virtualKey);
            else if (virtualKey >= '0' && virtualKey <= '9' && !shift)
                ch = (char)virtualKey;
            else if (virtualKey == ' ')
                ch = ' ';
            else
                return 0;
            buffer.Append(ch);
            return 1;
        }
    }
}
