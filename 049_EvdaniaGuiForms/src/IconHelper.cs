/*
 * Turns a bitmap into an Icon that holds its own copy, so the native handle from GetHicon can be
 * destroyed at once.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Evdania.Gui.Forms
{
    internal static class IconHelper
    {
        #region Methods

        [DllImport("user32.dll", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        public static Icon GetIconFromBitmap(Bitmap bitmap)
        {
            IntPtr iconHandle = bitmap.GetHicon();
            Icon iconTemp = Icon.FromHandle(iconHandle);

            // The clone is taken before the handle is destroyed and is the object returned.
            Icon icon = (Icon)iconTemp.Clone();
            iconTemp.Dispose();
            DestroyIcon(iconHandle);

            return icon;
        }

        #endregion
    }
}
