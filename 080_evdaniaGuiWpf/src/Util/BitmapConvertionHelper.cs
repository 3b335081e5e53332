using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evdania.Gui.Wpf.Util
{
    internal static class BitmapConvertionHelper
    {
        /// <summary>
        /// Die Funktion löscht ein GDI-Objekt (Stift, Pinsel, Schriftart, Bitmap, Region oder Palette)
        /// und gibt die zugeordneten Systemressourcen frei.
        /// </summary>
        /// <param name="hObject">Handle des zu löschenden Objekts.</param>
        /// <returns>Gibt true bei Erfolg, false bei einem Fehler zurück.</returns>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Konvertiert ein Bitmap in einen ImageSource um.
        /// </summary>
        /// <param name="bitmap">Das zu konvertierende Bitmap.</param>

        /// <returns>Konvertierte ImageSource.</returns>
        public static ImageSource ConvertBitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            // GetHbitmap creates a new GDI bitmap that the caller owns. Every call must be paired
            // with DeleteObject, or the process leaks GDI handles.
            IntPtr intPtr = bitmap.GetHbitmap();
            ImageSource? imageSource = null;
            try
            {
                // The WPF source copies the pixels, so the handle can be deleted right afterwards.
                // Int32Rect.Empty takes the whole bitmap.
                imageSource = Imaging.CreateBitmapSourceFromHBitmap(intPtr, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                // This runs in finally so the handle is released even when the conversion throws.
                DeleteObject(intPtr);
            }
            return imageSource;
        }
    }
}
