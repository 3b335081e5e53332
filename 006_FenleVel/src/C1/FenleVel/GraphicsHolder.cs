using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using C1.Util.Win;
using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// We use the GraphicsHolder helper class to hide the differences between
	/// all available methods to create the appropriate Graphics object for reporting and viewing.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphicsHolder : IDisposable
	{
		// One static holder instance that can be used whenever we just need a GraphicsHolder
		// for measuring only but don't need a real Graphics object.
		public static readonly GraphicsHolder Empty = new GraphicsHolder();

		// true if this GraphicsHolder "owns" the Graphics and other objects.
		// Not so if you use the method FromGraphics().
		private bool _ownsObjects;

		/// <summary>
		/// Handle to a device context that Dispose releases with Win32.DeleteDC; FromDC stores the
		/// caller's DC here, so an owning holder deletes that DC as well.
		/// </summary>
		private IntPtr _bmpDC;
		/// <summary>
		/// Backing bitmap of a FromBitmap holder; it must live as long as the Graphics drawn on it
		/// and is disposed with it.
		/// </summary>
		private Bitmap _forms_DC;

		public Graphics Graphics { get; private set; }
		public float DpiX { get; private set; }
		public float DpiY { get; private set; }

		#region creations

		public static GraphicsHolder FromDC(IntPtr dc)
		{
			// The holder owns both the Graphics and the DC, so disposing it deletes the passed DC;
			// callers must not release it themselves.
			return new GraphicsHolder(Graphics.FromHdc(dc), dc, null, true);
		}

		public static GraphicsHolder FromGraphics(Graphics g)
		{
			// Not owned: Dispose only drops the reference and leaves the caller's Graphics alive.
			return new GraphicsHolder(g, IntPtr.Zero, null, false);
		}

		// Call Graphics.FromHwnd() in a "safe mode" as sometimes it causes a crash,
		// which we do not want to casue a crash of our app. This can occurs in a DLL
		// after the user had switched to a different desktop.
		public static GraphicsHolder FromScreen()
		{
			try
			{
				return new GraphicsHolder(Graphics.FromHwnd(IntPtr.Zero), IntPtr.Zero, null, true);
			}
			catch
			{
				// Fallback gives a 1x1 bitmap surface, so callers still get a usable measuring
				// Graphics, though at the bitmap's resolution rather than the screen's.
				return FromBitmap();
			}
		}

		public static GraphicsHolder FromBitmap()
		{
			Bitmap b = new Bitmap(1, 1);
			// The bitmap is handed over so Dispose frees it after the Graphics that draws on it.
			return new GraphicsHolder(Graphics.FromImage(b), IntPtr.Zero, b, true); // dispose the graphics AND the bitmap
		}

		#endregion

		private GraphicsHolder(Graphics aGraphics, IntPtr aBmpDC, Bitmap aForms_DC, bool aOwnsObjects)
		{
			Graphics = aGraphics;
			_bmpDC = aBmpDC;
			_forms_DC = aForms_DC;

			// Don't ask me why, but c1.win.barcode only works if the measuring Graphics
			// is resolution 1! This is why we have to extract the Graphics.DpiX information
			// for barcode measuring.
			// Another approach would be not to use the printer's Graphics object
			// for measurings but create a screen Graphics for measuring. But this certainly
			// won't work in web scenarios, so we don't use this alternative way.
			if (Graphics != null)
			{
				// Resolution is captured once here so it stays readable after Dispose clears
				// Graphics.
				DpiX = Graphics.DpiX;
				DpiY = Graphics.DpiY;
			}
			else
			{
				// Only the shared Empty holder gets here; a DPI of zero means there is no surface,
				// so callers must not divide by it.
				DpiX = DpiY = 0;
			}

			_ownsObjects = aOwnsObjects;
		}

		/// <summary>
		/// Used for Empty, which owns nothing, so disposing the shared instance frees nothing.
		/// </summary>
		private GraphicsHolder() : this(null, IntPtr.Zero, null, false)
		{
		}

		#region Dispose pattern

		/// <summary>
		/// Releases the owned objects.
		/// </summary>
		public void Dispose()
		{
			// Order matters: the Graphics is released before the bitmap it was created from.
			if (_ownsObjects)
			{
				if (Graphics != null) Graphics.Dispose();
				if (_bmpDC != IntPtr.Zero) Win32.DeleteDC(_bmpDC);
				if (_forms_DC != null) _forms_DC.Dispose();
			}

			// Clearing the fields makes a second Dispose free nothing.
			Graphics = null;

			_bmpDC = IntPtr.Zero;
			_forms_DC = null;
		}

		#endregion
	}
}
