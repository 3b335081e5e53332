using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using C1.FenleVel;
using Win32 = C1.Util.Win.Win32;

internal class FragmentPaginator : IDisposable
{
	public struct WindowClassInfo
	{
		public RichEditVersion Version;

		public string LibraryName;

		public string WindowClassName;

		public WindowClassInfo(RichEditVersion version, string libraryName, string windowClassName)
		{
			this.Version = version;
			this.LibraryName = libraryName;
			this.WindowClassName = windowClassName;
		}
	}

	private const string DefaultWindowClass = "RICHEDIT";

	private const int WindowWidth = 5000;

	private const int WindowHeight = 5000;

	public const int UnboundedWidth = 1000000;

	public const int UnboundedHeight = 1000000;

	internal const int LineHeightTolerance = 15;

	private const int WM_CLOSE = 16;

	private const int EM_SETSEL = 177;

	private const int EM_GETMODIFY = 184;

	private const int EM_SETMODIFY = 185;

	private const int EM_EXLIMITTEXT = 1077;

	private const int EM_FORMATRANGE = 1081;

	private const int EM_GETCHARFORMAT = 1082;

	private const int EM_SETBKGNDCOLOR = 1091;

	private const int EM_SETCHARFORMAT = 1092;

	private const int EM_SETOLECALLBACK = 1094;

	private const int EM_SETPARAFORMAT = 1095;

	private const int EM_STREAMIN = 1097;

	private const int EM_STREAMOUT = 1098;

	private const int EM_AUTOURLDETECT = 1115;

	private const int EM_GETAUTOURLDETECT = 1116;

	private const int EM_SETTYPOGRAPHYOPTIONS = 1226;

	private static Win32.CHARFORMAT defaultCharFormat = default(Win32.CHARFORMAT);

	private static object oleCallback = null;

	private static int windowClassIndex = -1;

	private static WindowClassInfo[] windowClasses = new WindowClassInfo[]
	{
		new WindowClassInfo(RichEditVersion.RichEdit60W, "riched20.dll", "RICHEDIT60W"),
		new WindowClassInfo(RichEditVersion.RichEdit50W, "msftedit.dll", "RICHEDIT50W"),
		new WindowClassInfo(RichEditVersion.RichEdit20W, "riched20.dll", "RichEdit20W"),
		new WindowClassInfo(RichEditVersion.RichEdit20A, "riched20.dll", "RichEdit20A")
	};

	private System.IO.Stream transferStream;

	private int textLength;

	/// <summary>
	/// Probes the window classes newest first and keeps the index of the first one whose window can
	/// be created. A library is loaded only when it differs from the previous entry's, and the one
	/// behind the chosen class stays loaded. If every class fails, the index stays -1.
	/// </summary>
	static FragmentPaginator()
	{
		lock (typeof(FragmentPaginator))
		{
			string loadedLibrary = null;
			IntPtr library = IntPtr.Zero;
			for (int index = 0; index < FragmentPaginator.windowClasses.Length; index++)
			{
				if (loadedLibrary != FragmentPaginator.windowClasses[index].LibraryName)
				{
					if (library != IntPtr.Zero)
					{
						Win32.FreeLibrary(library);
					}
					library = Win32.LoadLibrary(FragmentPaginator.windowClasses[index].LibraryName);
					if (library == IntPtr.Zero)
					{
						continue;
					}
					loadedLibrary = FragmentPaginator.windowClasses[index].LibraryName;
				}
				IntPtr window = FragmentPaginator.CreateRichEditWindow(FragmentPaginator.windowClasses[index].WindowClassName);
				if (window != IntPtr.Zero)
				{
					FragmentPaginator.CloseWindow(window);
					FragmentPaginator.windowClassIndex = index;
					break;
				}
			}
		}
		try
		{
			// Takes the default character format from a throwaway RichTextBox. If that fails,
			// fixed fallback values are used; yHeight 165 twips is 8.25 pt (165 / 20).
			using (RichTextBox richTextBox = new RichTextBox())
			{
				FragmentPaginator.defaultCharFormat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
				FragmentPaginator.defaultCharFormat.dwMask = 0xF800003F;
				Win32.SendMessageSetCharFormat(richTextBox.Handle, EM_GETCHARFORMAT, 0U, ref FragmentPaginator.defaultCharFormat);
			}
		}
		catch
		{
			FragmentPaginator.defaultCharFormat.bCharSet = 1;
			FragmentPaginator.defaultCharFormat.bPitchAndFamily = 0;
			FragmentPaginator.defaultCharFormat.crTextColor = 0U;
			FragmentPaginator.defaultCharFormat.szFaceName = "Microsoft Sans Serif";
			FragmentPaginator.defaultCharFormat.yHeight = 165;
			FragmentPaginator.defaultCharFormat.yOffset = 0;
			FragmentPaginator.defaultCharFormat.dwEffects = 0U;
			FragmentPaginator.defaultCharFormat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
		}
		FragmentPaginator.oleCallback = new OleCallbackStub();
	}

	/// <summary>
	/// Every instance owns its own hidden window. It must be disposed, or the window stays open
	/// until the finalizer runs.
	/// </summary>
	public FragmentPaginator()
	{
		string windowClass = string.Empty;
		// An index of -1 means the static probe found no class, so the plain default class is
		// tried.
		if (FragmentPaginator.windowClassIndex == -1)
		{
			this.hwnd = FragmentPaginator.CreateRichEditWindow(DefaultWindowClass);
		}
		else
		{
			this.hwnd = FragmentPaginator.CreateRichEditWindow(FragmentPaginator.windowClasses[FragmentPaginator.windowClassIndex].WindowClassName);
		}
		if (this.hwnd == IntPtr.Zero)
		{
			throw new Exception(string.Format("Error while create the RichEdit window, WindowClass = [{0}], GetLastError = [{1}]", windowClass, Win32.GetLastError()));
		}
		Win32.SendMessageSetCharFormat(this.hwnd, EM_SETCHARFORMAT, 0U, ref FragmentPaginator.defaultCharFormat);
		if (FragmentPaginator.oleCallback != null)
		{
			// Queries the callback object for the interface matching IRichEditOleCallback's GUID.
			// Both references are released after the send; the control takes its own reference to
			// what it keeps.
			IntPtr unknown = Marshal.GetIUnknownForObject(FragmentPaginator.oleCallback);
			Guid guid = new Guid("00020D03-0000-0000-C000-000000000046");
			Marshal.QueryInterface(unknown, in guid, out IntPtr callbackInterface);
			Win32.SendMessage(this.hwnd, EM_SETOLECALLBACK, IntPtr.Zero, callbackInterface);
			Marshal.Release(callbackInterface);
			Marshal.Release(unknown);
		}
		Win32.SendMessage(this.hwnd, EM_SETBKGNDCOLOR, IntPtr.Zero, (IntPtr)ColorTranslator.ToWin32(Color.White));
		Win32.SendMessage(this.hwnd, EM_SETTYPOGRAPHYOPTIONS, (IntPtr)1, (IntPtr)1);
		Win32.SendMessage(this.hwnd, EM_AUTOURLDETECT, (IntPtr)0, IntPtr.Zero);
		// Raises the text limit to int.MaxValue, so long fragments are not cut at the control's
		// default limit.
		Win32.SendMessage(this.hwnd, EM_EXLIMITTEXT, (IntPtr)0, (IntPtr)int.MaxValue);
	}

	~FragmentPaginator()
	{
		// The finalizer posts WM_CLOSE instead of waiting on the owning thread.
		if (this.hwnd != IntPtr.Zero)
			FragmentPaginator.PostMessage(this.hwnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
	}

	[DllImport("user32.dll")]
	private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	private IntPtr hwnd = IntPtr.Zero;

	/// <summary>
	/// Reads the byte at offset 8, where ToEditStream64 placed the error field.
	/// </summary>
	private static int ReadStreamError(Win32.EDITSTREAM64 stream)
	{
		unsafe
		{
			fixed (byte* pointer = &stream.contents[0])
			{
				return *(pointer + 8);
			}
		}
	}

	/// <summary>
	/// Builds the 64-bit EDITSTREAM as raw bytes: cookie at offset 0, error at 8 and the callback
	/// pointer at 12, with no padding before the pointer.
	/// </summary>
	private unsafe Win32.EDITSTREAM64 ToEditStream64(Win32.EDITSTREAM stream)
	{
		Win32.EDITSTREAM64 editstream = new Win32.EDITSTREAM64();
		fixed (byte* contents = &editstream.contents[0])
		{
			*((long*)contents) = stream.dwCookie;
			*(contents + 8) = (byte)stream.dwError;
			long functionPointerForDelegate = Marshal.GetFunctionPointerForDelegate(stream.callback);
			byte* ptr = (byte*)(&functionPointerForDelegate);
			for (int index = 0; index < 8; index++)
			{
				editstream.contents[index + 12] = ptr[index];
			}
		}
		return editstream;
	}

	private static IntPtr CreateRichEditWindow(string className)
	{
		return Win32.CreateWindowEx(0U, className, "", 3178820U, 0, 0, WindowWidth, WindowHeight, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
	}

	private static void CloseWindow(IntPtr window)
	{
		Win32.SendMessage(window, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
	}

	private static Encoding AnsiEncoding()
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		return Encoding.GetEncoding(0);
	}

	/// <summary>
	/// Wraps text in an RTF group unless it already starts with "{\rtf" and ends with '}' (trailing
	/// characters at or below a space are ignored). For example, "abc" becomes "{\rtf1 abc}", and
	/// an empty string becomes "{\rtf1 }".
	/// </summary>
	internal static void WrapAsRtf(ref string text)
	{
		int last = text.Length - 1;
		while (last >= 0)
		{
			if (text[last] > ' ')
			{
				break;
			}
			last--;
		}
		if (!text.StartsWith("{\\rtf") || last < 0 || text[last] != '}')
		{
			text = "{\\rtf1 " + text + "}";
		}
	}

	/// <summary>
	/// Stream-in callback. Returning 0 continues the transfer, and transferred = 0 tells the
	/// control the input has ended. transferStream must be set before EM_STREAMIN is sent.
	/// </summary>
	private uint ReadCallback(IntPtr cookie, IntPtr buffer, int count, ref int transferred)
	{
		byte[] array = new byte[count];
		transferred = this.transferStream.Read(array, 0, count);
		Marshal.Copy(array, 0, buffer, transferred);
		return 0U;
	}

	/// <summary>
	/// Stream-out callback. It accepts every byte offered and appends them to transferStream.
	/// </summary>
	private uint WriteCallback(IntPtr cookie, IntPtr buffer, int count, ref int transferred)
	{
		byte[] array = new byte[count];
		Marshal.Copy(buffer, array, 0, array.Length);
		transferred = count;
		this.transferStream.Write(array, 0, array.Length);
		return 0U;
	}

	private void StreamIn(IntPtr window, uint format)
	{
		Win32.EDITSTREAM editstream = new Win32.EDITSTREAM();
		editstream.callback = ReadCallback;
		// A 64-bit process needs the hand-built 64-bit layout instead of the plain struct.
		if (IntPtr.Size == 8)
		{
			Win32.EDITSTREAM64 editstream2 = this.ToEditStream64(editstream);
			Win32.SendMessage(window, (uint)EM_STREAMIN, (IntPtr)format, editstream2);
			GC.KeepAlive(editstream.callback);
			editstream.dwError = FragmentPaginator.ReadStreamError(editstream2);
			return;
		}
		Win32.SendMessage(window, (uint)EM_STREAMIN, (IntPtr)format, editstream);
	}

	private void StreamOut(IntPtr window, uint format)
	{
		Win32.EDITSTREAM editstream = new Win32.EDITSTREAM();
		editstream.callback = WriteCallback;
		if (IntPtr.Size == 8)
		{
			Win32.EDITSTREAM64 editstream2 = this.ToEditStream64(editstream);
			Win32.SendMessage(window, (uint)EM_STREAMOUT, (IntPtr)format, editstream2);
			GC.KeepAlive(editstream.callback);
			editstream.dwError = FragmentPaginator.ReadStreamError(editstream2);
			return;
		}
		Win32.SendMessage(window, (uint)EM_STREAMOUT, (IntPtr)format, editstream);
	}

	/// <summary>
	/// Lays out one page of text through EM_FORMATRANGE in twips and reports the area used, how
	/// many characters fitted and whether text remains. With render false nothing is drawn, so the
	/// same call both measures and paints.
	/// </summary>
	protected void PrintPageRange(IntPtr hdc, IntPtr hdcTarget, Rectangle bounds, int startChar, int charCount, bool render, ref Rectangle usedBounds, ref int charsFitted, ref bool endOfText)
	{
		IntPtr targetDc = (hdcTarget == IntPtr.Zero) ? Win32.GetDC(IntPtr.Zero) : hdcTarget;
		Win32.FORMATRANGE formatrange = default(Win32.FORMATRANGE);
		formatrange.hdc = hdc;
		formatrange.hdcTarget = targetDc;
		formatrange.rc.CopyFrom(bounds);
		formatrange.rcPage = formatrange.rc;
		formatrange.chrg.cpMin = startChar;
		// A charCount of zero or less lays out from startChar to the end of the text (-1).
		formatrange.chrg.cpMax = ((charCount > 0) ? (startChar + charCount) : -1);
		int nextChar = Win32.SendMessageFormatRange(this.hwnd, (uint)EM_FORMATRANGE, (IntPtr)(render ? 1 : 0), ref formatrange).ToInt32();
		// The control shrinks rc to the area it used. An unbounded sentinel that comes back
		// unchanged is reported as 0, so callers never see 1000000.
		formatrange.rc.AssignTo(ref usedBounds);
		if (usedBounds.Width == UnboundedWidth)
		{
			usedBounds.Width = 0;
		}
		if (usedBounds.Height == UnboundedHeight)
		{
			usedBounds.Height = 0;
		}
		// A result of zero or less means nothing fitted. A result below textLength means more text
		// follows.
		if (nextChar <= 0)
		{
			endOfText = true;
			charsFitted = 0;
		}
		else if (nextChar < this.textLength)
		{
			endOfText = false;
			charsFitted = nextChar - startChar;
		}
		else
		{
			// The first pass reached textLength, but that count comes from the plain-text stream.
			// This measure-only pass with an unbounded height checks whether anything after
			// nextChar still lays out; only an advance past nextChar means text remains.
			formatrange.rc.CopyFrom(bounds);
			formatrange.rc.bottom = formatrange.rc.top + UnboundedHeight;
			formatrange.chrg.cpMin = nextChar;
			formatrange.chrg.cpMax = -1;
			int remainingEnd = Win32.SendMessageFormatRange(this.hwnd, (uint)EM_FORMATRANGE, (IntPtr)0, ref formatrange).ToInt32();
			endOfText = (remainingEnd <= 0 || !(remainingEnd > nextChar));
			charsFitted = nextChar - startChar;
		}
		// Formatting with a null range frees the control's cached layout data. Every exit path
		// must reach this call.
		Win32.SendMessage(this.hwnd, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
		// Release the screen DC only when this method acquired it.
		if (hdcTarget == IntPtr.Zero)
		{
			Win32.ReleaseDC(IntPtr.Zero, targetDc);
		}
	}

	protected void PrintPageWithGraphics(Graphics graphics, Graphics target, Rectangle bounds, int startChar, int charCount, bool render, ref Rectangle usedBounds, ref int charsFitted, ref bool endOfText)
	{
		using (GraphicsHolder graphicsHolder = (target == null) ? GraphicsHolder.FromScreen() : GraphicsHolder.FromGraphics(target))
		{
			IntPtr targetDc = graphicsHolder.Graphics.GetHdc();
			IntPtr drawDc;
			// A separate drawing DC is taken only when rendering onto a Graphics other than the
			// target. Otherwise one DC serves for both layout and drawing, and it is released
			// once.
			if (render && target != graphics)
			{
				drawDc = graphics.GetHdc();
			}
			else
			{
				drawDc = targetDc;
			}
			try
			{
				this.PrintPageRange(drawDc, targetDc, bounds, startChar, charCount, render, ref usedBounds, ref charsFitted, ref endOfText);
			}
			finally
			{
				graphicsHolder.Graphics.ReleaseHdc(targetDc);
				if (render && target != graphics)
				{
					graphics.ReleaseHdc(drawDc);
				}
			}
		}
	}

	protected string GetStreamText(uint format, bool keepLineBreaks)
	{
		string text = string.Empty;
		System.IO.Stream stream = this.transferStream = new MemoryStream();
		try
		{
			this.StreamOut(this.hwnd, format);
			byte[] array = new byte[this.transferStream.Length];
			this.transferStream.Position = 0L;
			this.transferStream.ReadExactly(array, 0, array.Length);
			// Unicode streams are decoded as UTF-16; other formats use the system ANSI code page.
			text = ((format & 16U) != 0U) ? Encoding.Unicode.GetString(array) : FragmentPaginator.AnsiEncoding().GetString(array);
			// Without keepLineBreaks, each CRLF becomes a single '\n', so a line break counts as
			// one character in TextLength.
			if (!keepLineBreaks)
			{
				text = text.Replace("\r\n", "\n");
			}
		}
		finally
		{
			if (stream != null)
			{
				stream.Dispose();
			}
		}
		return text;
	}

	/// <summary>
	/// Zeroing hwnd makes a second call, including one from the finalizer, do nothing.
	/// </summary>
	public void Dispose()
	{
		if (this.hwnd != IntPtr.Zero)
		{
			FragmentPaginator.CloseWindow(this.hwnd);
			this.hwnd = IntPtr.Zero;
		}
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Format 2 is the same value LoadStream uses for RichText, so value is read as RTF; WrapAsRtf
	/// produces that form. TextLength is refreshed afterwards from the plain-text stream.
	/// </summary>
	public void SetPlainText(string value)
	{
		System.IO.Stream stream = this.transferStream = new MemoryStream();
		try
		{
			byte[] bytes = FragmentPaginator.AnsiEncoding().GetBytes(value);
			this.transferStream.Write(bytes, 0, bytes.Length);
			this.transferStream.Position = 0L;
			this.StreamIn(this.hwnd, 2U);
		}
		finally
		{
			if (stream != null)
			{
				stream.Dispose();
			}
		}
		string text = this.GetPlainText();
		this.textLength = text.Length;
	}

	public string GetRtfText()
	{
		return this.GetStreamText(2U, true);
	}

	public string GetUnicodeText()
	{
		return this.GetStreamText(17U, true);
	}

	public string GetPlainText()
	{
		return this.GetStreamText(1U, false);
	}

	public LayoutResult MeasureGraphicsText(Graphics graphics, RectangleD bounds, UnitTypeEnum units, int startChar, int charCount)
	{
		float dpiX = (graphics == null) ? GraphicsUtils.ScreenDpiX : graphics.DpiX;
		float dpiY = (graphics == null) ? GraphicsUtils.ScreenDpiY : graphics.DpiY;
		int height = Utils.Round(Utils.ConvertUnits(bounds.Height, units, UnitTypeEnum.Twip, dpiY, dpiY));
		// A negative width or height means unbounded and maps to the sentinel values.
		Rectangle twipBounds = new Rectangle(Utils.Round(Utils.ConvertUnits(bounds.Left, units, UnitTypeEnum.Twip, dpiX, dpiX)), Utils.Round(Utils.ConvertUnits(bounds.Top, units, UnitTypeEnum.Twip, dpiY, dpiY)), (bounds.Width < 0.0) ? UnboundedWidth : Utils.Round(Utils.ConvertUnits(bounds.Width, units, UnitTypeEnum.Twip, dpiX, dpiX)), (bounds.Height < 0.0) ? UnboundedHeight : height);
		Rectangle usedBounds = Rectangle.Empty;
		int charsFitted = 0;
		bool endOfText = false;
		// Measures only. Nothing is drawn, and graphics supplies the layout metrics.
		this.PrintPageWithGraphics(null, graphics, twipBounds, startChar, charCount, false, ref usedBounds, ref charsFitted, ref endOfText);
		LayoutResult result = default(LayoutResult);
		// A used height within 15 twips of a bounded request is reported as the requested height.
		// For example, a request of 1440 with 1430 used gives 1440.
		if (twipBounds.Height != UnboundedHeight && Math.Abs(height - usedBounds.Height) < LineHeightTolerance)
		{
			usedBounds = new Rectangle(usedBounds.X, usedBounds.Y, usedBounds.Width, height);
		}
		result.Bounds = new RectangleD(Utils.ConvertUnits(usedBounds.X, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Y, UnitTypeEnum.Twip, units, dpiY, dpiY), Utils.ConvertUnits(usedBounds.Width, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Height, UnitTypeEnum.Twip, units, dpiY, dpiY));
		result.LastCharIndex = charsFitted;
		result.IsEndOfText = endOfText;
		return result;
	}

	public LayoutResult MeasureTargetText(Graphics graphics, Graphics target, RectangleD bounds, UnitTypeEnum units, int startChar, int charCount)
	{
		float dpiX = (target == null) ? GraphicsUtils.ScreenDpiX : target.DpiX;
		float dpiY = (target == null) ? GraphicsUtils.ScreenDpiY : target.DpiY;
		Rectangle twipBounds = new Rectangle(Utils.Round(Utils.ConvertUnits(bounds.Left, units, UnitTypeEnum.Twip, dpiX, dpiX)), Utils.Round(Utils.ConvertUnits(bounds.Top, units, UnitTypeEnum.Twip, dpiY, dpiY)), Utils.Round(Utils.ConvertUnits(bounds.Width, units, UnitTypeEnum.Twip, dpiX, dpiX)), Utils.Round(Utils.ConvertUnits(bounds.Height, units, UnitTypeEnum.Twip, dpiY, dpiY)));
		Rectangle usedBounds = Rectangle.Empty;
		int charsFitted = 0;
		bool endOfText = false;
		this.PrintPageWithGraphics(graphics, target, twipBounds, startChar, charCount, true, ref usedBounds, ref charsFitted, ref endOfText);
		return new LayoutResult
		{
			Bounds = new RectangleD(Utils.ConvertUnits(usedBounds.X, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Y, UnitTypeEnum.Twip, units, dpiY, dpiY), Utils.ConvertUnits(usedBounds.Width, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Height, UnitTypeEnum.Twip, units, dpiY, dpiY)),
			LastCharIndex = charsFitted,
			IsEndOfText = endOfText
		};
	}

	public LayoutResult MeasureDeviceText(IntPtr hdc, IntPtr hdcTarget, Rectangle bounds, UnitTypeEnum units, int startChar, int charCount)
	{
		float dpiX = (hdcTarget == IntPtr.Zero) ? GraphicsUtils.ScreenDpiX : GraphicsUtils.GetDcDpiX(hdcTarget);
		float dpiY = (hdcTarget == IntPtr.Zero) ? GraphicsUtils.ScreenDpiY : GraphicsUtils.GetDcDpiY(hdcTarget);
		Rectangle twipBounds = new Rectangle(Utils.Round(Utils.ConvertUnits(bounds.Left, units, UnitTypeEnum.Twip, dpiX, dpiX)), Utils.Round(Utils.ConvertUnits(bounds.Top, units, UnitTypeEnum.Twip, dpiY, dpiY)), Utils.Round(Utils.ConvertUnits(bounds.Width, units, UnitTypeEnum.Twip, dpiX, dpiX)), Utils.Round(Utils.ConvertUnits(bounds.Height, units, UnitTypeEnum.Twip, dpiY, dpiY)));
		// Adds 15 twips of slack, so a last line that overshoots by rounding still fits. For
		// example, 1440 becomes 1455.
		twipBounds.Height += LineHeightTolerance;
		Rectangle usedBounds = Rectangle.Empty;
		int charsFitted = 0;
		bool endOfText = false;
		this.PrintPageRange(hdc, hdcTarget, twipBounds, startChar, charCount, true, ref usedBounds, ref charsFitted, ref endOfText);
		return new LayoutResult
		{
			Bounds = new RectangleD(Utils.ConvertUnits(usedBounds.X, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Y, UnitTypeEnum.Twip, units, dpiY, dpiY), Utils.ConvertUnits(usedBounds.Width, UnitTypeEnum.Twip, units, dpiX, dpiX), Utils.ConvertUnits(usedBounds.Height, UnitTypeEnum.Twip, units, dpiY, dpiY)),
			LastCharIndex = charsFitted,
			IsEndOfText = endOfText
		};
	}

	public void LoadFile(string path, RichTextBoxStreamType streamType)
	{
		using (FileStream fileStream = new FileStream(path, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read))
		{
			this.LoadStream(fileStream, streamType);
		}
	}

	public void LoadStream(System.IO.Stream source, RichTextBoxStreamType streamType)
	{
		uint wParam;
		switch (streamType)
		{
		case RichTextBoxStreamType.PlainText:
			wParam = 1U;
			break;
		case RichTextBoxStreamType.RichNoOleObjs:
			wParam = 3U;
			break;
		case RichTextBoxStreamType.RichText:
			wParam = 2U;
			break;
		case RichTextBoxStreamType.UnicodePlainText:
			wParam = 17U;
			break;
		default:
			wParam = 1U;
			break;
		}
		// The caller's stream is used as is and is not disposed. The field is cleared afterwards
		// so the stream is not kept.
		this.transferStream = source;
		try
		{
			this.StreamIn(this.hwnd, wParam);
		}
		finally
		{
			this.transferStream = null;
		}
		string text = this.GetPlainText();
		this.textLength = text.Length;
	}

	/// <summary>
	/// Copies the RTF from source into this control through one memory stream, rewinding it between
	/// the out and in passes.
	/// </summary>
	public void CopyContentFrom(FragmentPaginator source)
	{
		System.IO.Stream stream = this.transferStream = new MemoryStream();
		try
		{
			this.StreamOut(source.Handle, 2U);
			this.transferStream.Position = 0L;
			this.StreamIn(this.hwnd, 2U);
		}
		finally
		{
			if (stream != null)
			{
				stream.Dispose();
			}
		}
		this.textLength = this.GetPlainText().Length;
		this.Modified = source.Modified;
	}

	/// <summary>
	/// A length of -1 selects from start to the end of the text.
	/// </summary>
	public void SelectRange(int start, int length)
	{
		if (length == -1)
		{
			Win32.SendMessage(this.hwnd, EM_SETSEL, (IntPtr)start, (IntPtr)(-1));
			return;
		}
		Win32.SendMessage(this.hwnd, EM_SETSEL, (IntPtr)start, (IntPtr)(start + length));
	}

	/// <summary>
	/// Applies the font to the current selection (wParam 1). Bold, italic, underline and strikeout
	/// each set their own dwEffects bit.
	/// </summary>
	public void SetFont(Font font)
	{
		Win32.LOGFONT logfont = new Win32.LOGFONT();
		GraphicsUtils.m_w(font, logfont);
		Win32.CHARFORMAT charformat = default(Win32.CHARFORMAT);
		charformat.bCharSet = logfont.lfCharSet;
		charformat.bPitchAndFamily = logfont.lfPitchAndFamily;
		if ((font.Style & FontStyle.Bold) != (FontStyle)0)
		{
			charformat.dwEffects |= 1U;
		}
		if ((font.Style & FontStyle.Italic) != (FontStyle)0)
		{
			charformat.dwEffects |= 2U;
		}
		if ((font.Style & FontStyle.Strikeout) != (FontStyle)0)
		{
			charformat.dwEffects |= 8U;
		}
		if ((font.Style & FontStyle.Underline) != (FontStyle)0)
		{
			charformat.dwEffects |= 4U;
		}
		charformat.szFaceName = logfont.lfFaceName;
		charformat.yOffset = 0;
		// Converts the LOGFONT pixel height to twips at screen DPI, with the sign flipped. For
		// example, an lfHeight of -16 at 96 dpi gives 16 × 1440 / 96 = 240 twips (12 pt).
		charformat.yHeight = -Utils.Round(logfont.lfHeight * 1440.0 / GraphicsUtils.ScreenDpiY);
		charformat.dwMask = 3087007759U;
		charformat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
		Win32.SendMessageSetCharFormat(this.hwnd, EM_SETCHARFORMAT, 1U, ref charformat);
	}

	public void SetTextColor(Color color)
	{
		Win32.CHARFORMAT charformat = default(Win32.CHARFORMAT);
		charformat.crTextColor = (uint)ColorTranslator.ToWin32(color);
		charformat.dwMask = 1073741824U;
		charformat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
		Win32.SendMessageSetCharFormat(this.hwnd, EM_SETCHARFORMAT, 1U, ref charformat);
	}

	public void SetAlignment(ParagraphAlignment alignment)
	{
		Win32.PARAFORMAT paraformat = default(Win32.PARAFORMAT);
		paraformat.cbSize = Marshal.SizeOf(typeof(Win32.PARAFORMAT));
		// The enum value is sent as wAlignment unchanged, so Left = 1 to Justify = 4 must keep
		// their order.
		paraformat.wAlignment = (short)alignment;
		paraformat.dwMask = 8U;
		Win32.SendMessageSetParaFormat(this.hwnd, EM_SETPARAFORMAT, 1U, ref paraformat);
	}

	public bool Transparent
	{
		get
		{
			// Index -20 is GWL_EXSTYLE, and 32 is WS_EX_TRANSPARENT.
			return (Win32.GetWindowLong(this.hwnd, -20) & 32) != 0;
		}
		set
		{
			int style = Win32.GetWindowLong(this.hwnd, -20);
			if (value)
			{
				Win32.SetWindowLong(this.hwnd, -20, style | 32);
				return;
			}
			// -33 is ~32, so this clears only the transparency bit.
			Win32.SetWindowLong(this.hwnd, -20, style & -33);
		}
	}

	public int TextLength
	{
		get
		{
			return this.textLength;
		}
	}

	public bool Modified
	{
		get
		{
			return !(Win32.SendMessage(this.hwnd, (uint)EM_GETMODIFY, IntPtr.Zero, IntPtr.Zero) == IntPtr.Zero);
		}
		set
		{
			Win32.SendMessage(this.hwnd, EM_SETMODIFY, (IntPtr)(value ? 1 : 0), IntPtr.Zero);
		}
	}

	public IntPtr Handle
	{
		get
		{
			return this.hwnd;
		}
	}

	public enum ParagraphAlignment
	{
		Left = 1,
		Right,
		Center,
		Justify
	}

	public struct LayoutResult
	{
		public RectangleD Bounds;

		public int LastCharIndex;

		public bool IsEndOfText;
	}

	public enum RichEditVersion
	{
		RichEdit20A,
		RichEdit20W,
		RichEdit50W,
		RichEdit60W
	}

	[ComImport]
	[Guid("00020D03-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	private interface IRichEditOleCallback
	{
		[PreserveSig]
		int GetNewStorage(out IntPtr storage);

		[PreserveSig]
		int GetInPlaceContext(IntPtr frame, IntPtr document, IntPtr frameInfo);

		[PreserveSig]
		int ShowContainerUI(int show);

		[PreserveSig]
		int QueryInsertObject(ref Guid classId, IntPtr storage, int position);

		[PreserveSig]
		int DeleteObject(IntPtr oleObject);

		[PreserveSig]
		int QueryAcceptData(IntPtr dataObject, IntPtr format, int operation, int really, IntPtr metaPicture);

		[PreserveSig]
		int ContextSensitiveHelp(int enterMode);

		[PreserveSig]
		int GetClipboardData(IntPtr range, int operation, IntPtr dataObject);

		[PreserveSig]
		int GetDragDropEffect(bool drag, int keyState, ref int effect);

		[PreserveSig]
		int GetContextMenu(short selectionType, IntPtr oleObject, IntPtr range, out IntPtr menu);
	}

	/// <summary>
	/// OLE callback for embedded objects. Members returning -2147467263 (E_NOTIMPL) decline the
	/// request, and those returning 0 accept it.
	/// </summary>
	private class OleCallbackStub : IRichEditOleCallback
	{
		public int GetNewStorage(out IntPtr storage)
		{
			IntPtr lockBytes = IntPtr.Zero;
			storage = IntPtr.Zero;
			// Backs each new object with an in-memory storage. The lock-bytes reference is
			// released once the storage holds it, and passing true frees the memory with it.
			Win32.CreateILockBytesOnHGlobal(IntPtr.Zero, true, ref lockBytes);
			Win32.StgCreateDocfileOnILockBytes(lockBytes, 4114U, 0U, ref storage);
			Marshal.Release(lockBytes);
			return 0;
		}

		public int GetInPlaceContext(IntPtr frame, IntPtr document, IntPtr frameInfo)
		{
			return -2147467263;
		}

		public int ShowContainerUI(int show)
		{
			return -2147467263;
		}

		public int QueryInsertObject(ref Guid classId, IntPtr storage, int position)
		{
			return 0;
		}

		public int DeleteObject(IntPtr oleObject)
		{
			return 0;
		}

		public int QueryAcceptData(IntPtr dataObject, IntPtr format, int operation, int really, IntPtr metaPicture)
		{
			return 0;
		}

		public int ContextSensitiveHelp(int enterMode)
		{
			return 0;
		}

		public int GetClipboardData(IntPtr range, int operation, IntPtr dataObject)
		{
			return -2147467263;
		}

		public int GetDragDropEffect(bool drag, int keyState, ref int effect)
		{
			return -2147467263;
		}

		public int GetContextMenu(short selectionType, IntPtr oleObject, IntPtr range, out IntPtr menu)
		{
			menu = IntPtr.Zero;
			return -2147467263;
		}
	}
}
