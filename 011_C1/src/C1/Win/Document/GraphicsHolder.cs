namespace C1.Win.Document
{
	/// <summary>
	/// Represents a lightweight wrapper to hold either graphics context <see cref="N:System.Drawing.Graphics" />
	/// or device context (DC) and provides methods to select a measuring graphics.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class GraphicsHolder : System.IDisposable
	{
		/// <summary>
		/// Holds an instance of <see cref="N:System.Drawing.Graphics" />.
		/// </summary>
		private global::System.Drawing.Graphics _graphics;

		/// <summary>
		/// Holds horizontal resolution of the <see cref="N:System.Drawing.Graphics" /> instance.
		/// It is initialized from <see cref="P:System.Drawing.Graphics.DpiX" /> value.
		/// </summary>
		private float _dpiX;

		/// <summary>
		/// Holds vertical resolution of the <see cref="N:System.Drawing.Graphics" /> instance.
		/// It is initialized by <see cref="P:System.Drawing.Graphics.DpiY" /> value.
		/// </summary>
		private float _dpiY;

		/// <summary>
		/// Holds a handle to device context (DC) if measurement graphics was created from HDC.
		/// In this case <see cref="F:C1.Win.Document.GraphicsHolder._graphics" /> represents a clone of the DC.
		/// </summary>
		private global::System.IntPtr _dc;

		/// <summary>
		/// Holds a temporary bitmap if measurement graphics was created from <see cref="N:System.Drawing.Image" />.
		/// </summary>
		private global::System.Drawing.Bitmap _bitmap;

		/// <summary>
		/// Indicates that the held resources are owned by this instance
		/// (and therefore are safe to dispose).
		/// </summary>
		private bool _disposable;

		/// <summary>
		/// Represents an initialized empty instance of the <see cref="T:C1.Win.Document.GraphicsHolder" />.
		/// </summary>
		public static readonly global::C1.Win.Document.GraphicsHolder Empty = new global::C1.Win.Document.GraphicsHolder();

		/// <summary>
		/// <para>
		/// Initializes a new instance of the <see cref="T:C1.Win.Document.GraphicsHolder" />.
		/// </para>
		/// </summary>
		/// <param name="g">
		/// <see cref="N:System.Drawing.Graphics" /> to be wrapped.
		/// </param>
		/// <param name="dc">
		/// Device context (HDC) to be associated with <paramref name="g" />.
		/// </param>
		/// <param name="bmp">
		/// Bitmap to hold temporary graphics (if any).
		/// </param>
		private GraphicsHolder(global::System.Drawing.Graphics g, global::System.IntPtr dc, global::System.Drawing.Bitmap bmp, bool disposable)
		{
			_graphics = g;
			_dc = dc;
			_bitmap = bmp;
			// A null Graphics, as in Empty, yields 0 DPI, so callers scaling by DpiX or DpiY must
			// allow for zero.
			if ((global::System.Object)_graphics != (global::System.Object)null)
			{
				_dpiX = _graphics.DpiX;
				_dpiY = _graphics.DpiY;
			}
			else
			{
				_dpiY = (_dpiX = 0f);
			}
			_disposable = disposable;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:C1.Win.Document.GraphicsHolder" />.
		/// </summary>
		private GraphicsHolder()
			: this((global::System.Drawing.Graphics)null, global::System.IntPtr.Zero, (global::System.Drawing.Bitmap)null, disposable: false)
		{
		}

		/// <summary>
		/// Finalizes an instance of <see cref="T:C1.Win.Document.GraphicsHolder" /> class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		~GraphicsHolder()
		{
			// With false, no Graphics, DC or bitmap is released here, because only an explicit
			// Dispose frees owned resources.
			Dispose(disposing: false);
		}

		/// <summary>
		/// Selects the device best suitable to measure a document and returns a graphics holder configured for this device.
		/// </summary>
		/// <param name="measurementDevice">
		/// One of the <see cref="T:C1.Document.MeasurementDevice" /> enumeration values that specifies device suitable for measurements.
		/// </param>
		/// <param name="measurementPrinterName">
		/// The printer selected for measurements, or <c>null</c> or empty string if <paramref name="measurementDevice" /> is <see cref="F:C1.Document.MeasurementDevice.Screen" />.
		/// </param>
		/// <param name="measurementGraphicsHolder">
		/// <see cref="T:C1.Win.Document.GraphicsHolder" /> that wraps a DC of the printer (if selected) or the current screen otherwise.
		/// </param>
		private static void SelectBestMeasurementDevice(out global::C1.Document.MeasurementDevice measurementDevice, out string measurementPrinterName, out global::C1.Win.Document.GraphicsHolder measurementGraphicsHolder)
		{
			// The 300 DPI floor here is the same as the one CheckPrinterDc enforces. An empty name
			// means no suitable printer was found.
			Utils.FindBestPrinter(300f, out var _, out var dc, out measurementPrinterName);
			if (string.IsNullOrEmpty(measurementPrinterName))
			{
				measurementDevice = global::C1.Document.MeasurementDevice.Screen;
				measurementGraphicsHolder = global::C1.Win.Document.GraphicsHolder.FromScreen();
			}
			else
			{
				measurementDevice = global::C1.Document.MeasurementDevice.Printer;
				measurementGraphicsHolder = global::C1.Win.Document.GraphicsHolder.FromDC(dc);
			}
		}

		/// <summary>
		/// Disposes resources used by the <see cref="T:C1.Win.Document.GraphicsHolder" /> object.
		/// </summary>
		public void Dispose()
		{
			Dispose(disposing: true);
			// Dispose has already run, so the finalizer would have nothing left to do.
			global::System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// <para>
		/// Disposes resources used by the <see cref="T:C1.Win.Document.GraphicsHolder" /> object.
		/// </para>
		/// </summary>
		/// <param name="disposing">
		/// <para>
		/// True to release both managed and unmanaged resources;
		/// false to release only unmanaged resources.
		/// </para>
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			// Only owned resources are released, and only from an explicit Dispose; the finalizer
			// path just drops the references.
			if (disposing && _disposable)
			{
				if ((global::System.Object)Graphics != (global::System.Object)null)
				{
					// The Graphics goes first because it was created over the DC or the bitmap
					// released below.
					Graphics.Dispose();
				}
				if (_dc != global::System.IntPtr.Zero)
				{
					global::C1.Util.Win.Win32.DeleteDC(_dc);
				}
				if ((global::System.Object)_bitmap != (global::System.Object)null)
				{
					((global::System.Drawing.Image)_bitmap).Dispose();
				}
			}
			// The fields are cleared on every path, so a second Dispose does nothing. DpiX and
			// DpiY keep their last values.
			_graphics = null;
			_dc = global::System.IntPtr.Zero;
			_bitmap = null;
		}

		/// <summary>
		/// Gets the <see cref="N:System.Drawing.Graphics" /> object.
		/// </summary>
		public global::System.Drawing.Graphics Graphics => _graphics;

		/// <summary>
		/// Gets horizontal resolution of the <see cref="P:C1.Win.Document.GraphicsHolder.Graphics" />.
		/// </summary>
		public float DpiX => _dpiX;

		/// <summary>
		/// Gets vertical resolution of the <see cref="P:C1.Win.Document.GraphicsHolder.Graphics" />.
		/// </summary>
		public float DpiY => _dpiY;

		/// <summary>
		/// Checks if a device context supports bitmap transfers and has equal horizontal and vertical resolutions of at least 300 DPI.
		/// </summary>
		/// <param name="dc">
		/// A handle to device context.
		/// </param>
		/// <remarks>
		/// This method will delete the provided device context if it's not suitable for measurements. The method will call
		/// <see cref="M:C1.Util.Win.Win32.DeleteDC(System.IntPtr)" /> if the provided device context doesn't support bitmap transfers, has different
		/// horizontal and vertical resolutions or a resolution below 300 DPI.
		/// </remarks>
		private static bool CheckPrinterDc(global::System.IntPtr dc)
		{
			// Whenever this returns false the DC has already been deleted, so the caller must
			// neither use nor delete that handle again.
			int deviceCaps = global::C1.Util.Win.Win32.GetDeviceCaps(dc, 38);
			// If the low bit of the queried capability is clear, the DC fails the bitmap-transfer
			// check in the summary and is rejected.
			if ((deviceCaps & 1) == 0)
			{
				global::C1.Util.Win.Win32.DeleteDC(dc);
				return false;
			}
			global::System.Drawing.PointF xY = Utils.GetDcDpi(dc);
			// Both axes must match and reach 300 DPI: 600x600 passes, while 600x300 and 200x200
			// are rejected.
			if (xY.X != xY.Y || xY.X < 300f)
			{
				global::C1.Util.Win.Win32.DeleteDC(dc);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns graphics measurer that matches a given device.
		/// </summary>
		/// <param name="device">One of <see cref="T:C1.Document.MeasurementDevice" /> values that specifies a device to measure text.</param>
		/// <param name="printerName">The name of a printer to be used for measuring if <paramref name="device" /> is set to <see cref="F:C1.Document.MeasurementDevice.Printer" />.</param>
		/// <param name="actualDevice">One of <see cref="T:C1.Document.MeasurementDevice" /> values that specifies an actual device to measure text.</param>
		/// <param name="actualPrinterName">The name of a printer to be used for measuring if <paramref name="device" /> is set to <see cref="F:C1.Document.MeasurementDevice.Printer" /> and printer is available.</param>
		/// <remarks>
		/// <para>
		/// You should treat a <see cref="N:System.Drawing.Graphics" /> object used to measure text as
		/// a resource and dispose it after use.
		/// </para>
		/// <para>
		/// If <paramref name="printerName" /> doesn't match with any of installed printers or its DC
		/// is not suitable for measurements then the method selects the best available printer
		/// or the screen and creates DC from it.
		/// </para>
		/// </remarks>
		public static GraphicsHolder FromDevice(global::C1.Document.MeasurementDevice device, string printerName, out global::C1.Document.MeasurementDevice actualDevice, out string actualPrinterName)
		{
			// If the device is neither Printer nor Screen, the result stays null and the out
			// values echo the inputs.
			GraphicsHolder graphicsHolder = null;
			actualDevice = device;
			actualPrinterName = printerName;
			switch (device)
			{
			case global::C1.Document.MeasurementDevice.Printer:
				if (!string.IsNullOrEmpty(printerName))
				{
					global::System.IntPtr num = Utils.CreatePrinterIC(printerName);
					// The zero test runs first, so a failed CreatePrinterIC never reaches
					// CheckPrinterDc.
					if (num != global::System.IntPtr.Zero && CheckPrinterDc(num))
					{
						graphicsHolder = global::C1.Win.Document.GraphicsHolder.FromDC(num);
					}
				}
				// This covers an empty name, a printer IC that could not be created and a rejected
				// DC, and it overwrites both out values with what was really chosen.
				if (graphicsHolder == null)
				{
					SelectBestMeasurementDevice(out actualDevice, out actualPrinterName, out graphicsHolder);
				}
				break;
			case global::C1.Document.MeasurementDevice.Screen:
				graphicsHolder = global::C1.Win.Document.GraphicsHolder.FromScreen();
				actualDevice = global::C1.Document.MeasurementDevice.Screen;
				// Screen measurement never reports a printer name, even if one was passed in.
				actualPrinterName = null;
				break;
			}
			return graphicsHolder;
		}

		/// <summary>
		/// Returns a graphics measurer created from a DC.
		/// </summary>
		/// <param name="dc">A handle to a device context.</param>
		/// <remarks>
		/// You should treat a <see cref="N:System.Drawing.Graphics" /> object used to measure text as
		/// a resource and dispose it after use.
		/// </remarks>
		public static global::C1.Win.Document.GraphicsHolder FromDC(global::System.IntPtr dc)
		{
			// The holder takes ownership of dc, and Dispose deletes it together with the Graphics.
			return new global::C1.Win.Document.GraphicsHolder(global::System.Drawing.Graphics.FromHdc(dc), dc, (global::System.Drawing.Bitmap)null, disposable: true);
		}

		/// <summary>
		/// Returns a graphics measurer that simply wraps a specified graphics context.
		/// </summary>
		/// <param name="g">A graphics context to wrap.</param>
		/// <remarks>
		/// The wrapped graphics context is not disposed together with the returned measurer.
		/// </remarks>
		public static global::C1.Win.Document.GraphicsHolder FromGraphics(global::System.Drawing.Graphics g)
		{
			// With disposable false, the caller keeps ownership of g; Dispose only forgets the
			// reference.
			return new global::C1.Win.Document.GraphicsHolder(g, global::System.IntPtr.Zero, (global::System.Drawing.Bitmap)null, disposable: false);
		}

		/// <summary>
		/// Returns a graphics measurer created from a screen DC.
		/// </summary>
		/// <remarks>
		/// You should treat a <see cref="N:System.Drawing.Graphics" /> object used to measure text as
		/// a resource and dispose it after use.
		/// </remarks>
		public static global::C1.Win.Document.GraphicsHolder FromScreen()
		{
			try
			{
				// No DC is stored, so Dispose releases only this Graphics.
				return new global::C1.Win.Document.GraphicsHolder(global::System.Drawing.Graphics.FromHwnd(global::System.IntPtr.Zero), global::System.IntPtr.Zero, (global::System.Drawing.Bitmap)null, disposable: true);
			}
			catch
			{
				// Any failure to get the screen Graphics falls back to a bitmap, so a holder is
				// still returned.
				return global::C1.Win.Document.GraphicsHolder.FromBitmap();
			}
		}

		/// <summary>
		/// Returns a graphics measurer created from a temporary bitmap.
		/// </summary>
		/// <remarks>
		/// You should treat a <see cref="N:System.Drawing.Graphics" /> object used to measure text as
		/// a resource and dispose it after use.
		/// </remarks>
		public static global::C1.Win.Document.GraphicsHolder FromBitmap()
		{
			// A single pixel is enough because the surface is used only for measuring. The bitmap
			// is kept in the holder so that it lives as long as its Graphics and is disposed with
			// it.
			global::System.Drawing.Bitmap bitmap = new global::System.Drawing.Bitmap(1, 1);
			return new global::C1.Win.Document.GraphicsHolder(global::System.Drawing.Graphics.FromImage(bitmap), global::System.IntPtr.Zero, bitmap, disposable: true);
		}
	}
}
