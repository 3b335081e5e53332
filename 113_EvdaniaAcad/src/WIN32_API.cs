/*
 * Declares the GDI and user32 entry points and constants needed to copy a window's client area
 * from the screen into a bitmap.
 */
using System;

using System.Runtime.InteropServices;

namespace Evdania.Acad
{
    public class WIN32_API
    {
        #region methods

        /// <summary>
        /// Frees a memory device context created by CreateCompatibleDC; a DC obtained from GetDC is
        /// released with ReleaseDC instead.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling=false, PreserveSig=true, SetLastError=false)]
        public static extern IntPtr
            DeleteDC(IntPtr hDc);

        [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
              DeleteObject(IntPtr hDc);
      

        [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern bool
            BitBlt(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSource, int xSrc, int ySrc, int RasterOp);

        /// <summary>
        /// ExactSpelling = true makes the runtime look up only this exact export name, without A or
        /// W suffixes.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

        [DllImport("gdi32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Returns the object previously selected into the DC, which should be selected back before
        /// the DC is deleted.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            SelectObject(IntPtr hdc, IntPtr bmp);

        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            GetDesktopWindow();


        /// <summary>
        /// For the desktop window this yields a device context covering the whole screen.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            GetDC(IntPtr ptr);

        /// <summary>
        /// Called with SM_CXSCREEN or SM_CYSCREEN to get the primary screen's width or height in
        /// pixels.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern int
            GetSystemMetrics(int abc);

        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
            GetWindowDC(Int32 ptr);

        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern IntPtr
           ReleaseDC(IntPtr hWnd, IntPtr hDc);



        /// <summary>
        /// The rectangle is in client coordinates, so left and top are 0 and right and bottom equal
        /// the width and height.
        /// </summary>
        [DllImport("User32", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern Int32
            GetClientRect(IntPtr hWnd, ref RECT lpRect);

        /// <summary>
        /// Converts a client point to screen coordinates in place through the ref parameter.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = false, PreserveSig = true, SetLastError = false)]
        public static extern bool
            ClientToScreen(IntPtr hWnd, ref POINT lpPoint);
        #endregion

        #region public constants

        public const int SRCCOPY = 0x00CC0020; //BitBlt dwRop parameter
        public const int SM_CXSCREEN = 0;
        public const int SM_CYSCREEN = 1;

        #endregion


        /// <summary>
        /// Same field layout as the Win32 SIZE structure: width in cx, height in cy.
        /// </summary>
        public struct SIZE
        {
            public int cx;
            public int cy;
        }
    }
}
