using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using C1.Document;
using C1.Util.Win;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace C1.Win.Document.Util
{	/// <summary>
	/// This is a helper class that is used to measure and draw text using the RTF control.
	/// This class provides binding between the underlying RTF control and properties and
	/// methods of this class. For example, <see cref="C1RichText.SetText">SetText</see> propertly
	/// sets the text that will be measured and drawn using this class.
	/// </summary>
	/// <remarks>
	/// When an instance of this object is constructed it creates RichEdit as a hidden window.
	/// </remarks>
	/// <exclude/>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1RichText : IDisposable
	{
		private const string cDefWindowClass = "RICHEDIT";
		private const int cDefWindowWidth = 5000;
		private const int cDefWindowHeight = 5000;

		/// <exclude/>
		public const int InfiniteHeightTw = 1000000;
		/// <exclude/>
		public const int InfiniteWidthTw = 1000000;

		// the following constant defines a rectangle height in twips.
		// It is used as a additional height value for C1RichText object.
		// If text is too high so it's bound rectangle has height within this
		// range from the property DesiredHeight (the value given explicitly by user)
		// then use the DesiredHeight value inttead of a real measured height.
		// This allows to fix usability problems when user gives exact rich-text height
		// e.g. field's height and the text doesn't fit because its height is a little bit
		// bigger than a field's height measured by RichEdit control.
		private const int c_MeasureDelta = 15;

		private IntPtr _rtfHwnd = IntPtr.Zero;
		private Stream _readWriteStream;
		private int _textLength;

		// used to hold a default character/paragraph formatting
		private static Win32.CHARFORMAT s_DefaultCharFormat;
		private static object s_OleCallback;

		private static IntPtr s_RtfDllHandle = IntPtr.Zero;
		private static int s_RtfVersion = -1; // index in the s_RtfVersions array

		#region static ctor

		/// <exclude/>
		public struct RtfVersionInfo
		{
			public RtfVersionEnum Version;
			public string DllName;
			public string WindowClassName;

			public RtfVersionInfo(RtfVersionEnum version, string dllName, string windowClassName)
			{
				this.Version = version;
				this.DllName = dllName;
				this.WindowClassName = windowClassName;
			}
		}

		/// <exclude/>
		public enum RtfVersionEnum
		{
			Rtf3_09x, //riched20.dll, Unicode is off
			Rtf3_0,   //riched20.dll
			Rtf4_1,   //msftedit.dll
			Rtf6_0    //riched20.dll from Office 2007 installations or from IE8
		}
		//the first existing version wins
		private static RtfVersionInfo[] s_RtfVersions = new RtfVersionInfo[]
			{
				new RtfVersionInfo(RtfVersionEnum.Rtf6_0, "riched20.dll", "RICHEDIT60W"),
				new RtfVersionInfo(RtfVersionEnum.Rtf4_1, "msftedit.dll", "RICHEDIT50W"),
				new RtfVersionInfo(RtfVersionEnum.Rtf3_0, "riched20.dll", "RichEdit20W"),
				new RtfVersionInfo(RtfVersionEnum.Rtf3_09x, "riched20.dll", "RichEdit20A")
			};

		/// <summary>
		/// Probes the rich edit versions in table order, and the first window class that yields a
		/// window wins. The DLL holding that class is never freed, so the class stays registered
		/// for later instances. If nothing works, s_RtfVersion stays -1 and instances fall back to
		/// cDefWindowClass.
		/// </summary>
		static C1RichText()
		{
			s_OleCallback = null;

			// discover the RichTextBox version
			// Since RichEdit version depends on the OS update we can't perform this on the structure template instantiation
			lock (typeof(C1RichText))
			{
				string lastDllName = null; //save LoadLibrary calls
				IntPtr dllHandle = IntPtr.Zero;
				for (int i = 0; i < s_RtfVersions.Length; i++)
				{
					//call LoadLibrary
					if (lastDllName != s_RtfVersions[i].DllName)
					{
						if (dllHandle != IntPtr.Zero)
							Win32.FreeLibrary(dllHandle);
						dllHandle = Win32.LoadLibrary(s_RtfVersions[i].DllName);
						if (dllHandle == IntPtr.Zero)
							continue;
						lastDllName = s_RtfVersions[i].DllName;
					}

					IntPtr win = CreateWindow(s_RtfVersions[i].WindowClassName);
					if (win != IntPtr.Zero)
					{
						DeleteWindow(win);
						s_RtfVersion = i;
						break;
					}
				}
			}

			//initialize s_DefaultCharFormat
			try
			{
				// The default character format is read from a Windows Forms RichTextBox. If that
				// fails, the catch block fills in fixed values.
				using (RichTextBox richBox = new RichTextBox())
				{
					s_DefaultCharFormat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
					// size, color, face, offset, charset, link, protected, strikeout, underline, italic, bold
					s_DefaultCharFormat.dwMask = 0xF800003Fu;
					Win32.SendMessageSetCharFormat(richBox.Handle, Win32.EM_GETCHARFORMAT, 0, ref s_DefaultCharFormat);
				}
			}
			catch
			{
				s_DefaultCharFormat.bCharSet = 1;
				s_DefaultCharFormat.bPitchAndFamily = 0;
				s_DefaultCharFormat.crTextColor = 0;
				s_DefaultCharFormat.szFaceName = "Microsoft Sans Serif";
				s_DefaultCharFormat.yHeight = 165;
				s_DefaultCharFormat.yOffset = 0;
				s_DefaultCharFormat.dwEffects = 0;
				s_DefaultCharFormat.cbSize = (uint)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
			}

			// create an instance of the RichEditOleCallback class
			s_OleCallback = new RichEditOleCallback();
		}

		#endregion // static ctor

		#region ctor/dtor

		/// <summary>
		/// Create an instance of the C1RichText. This constructor creates the underlined rich edit control
		/// in the current thread.
		/// </summary>
		public C1RichText()
		{
			string className = string.Empty;	// diagnostic purpose only
			// When no version was detected, the plain cDefWindowClass is used.
			if (s_RtfVersion == -1)	// appropriate value wasn't detected
			{
				_rtfHwnd = CreateWindow(C1RichText.cDefWindowClass);
			}
			else
			{
				_rtfHwnd = CreateWindow(s_RtfVersions[s_RtfVersion].WindowClassName);
			}

			if (_rtfHwnd == IntPtr.Zero)
				throw new Exception(string.Format("Error while create the RichEdit window, WindowClass = [{0}], GetLastError = [{1}]", className, Win32.GetLastError()));

			// initialize the control
			Win32.SendMessageSetCharFormat(_rtfHwnd, Win32.EM_SETCHARFORMAT, 0, ref s_DefaultCharFormat);
			if (s_OleCallback != null)
			{
				// set the Ole callback
				IntPtr i1 = Marshal.GetIUnknownForObject(s_OleCallback);
				Guid irichEditOleCallbackGuid = new Guid("00020D03-0000-0000-C000-000000000046");
				IntPtr i2;
				Marshal.QueryInterface(i1, in irichEditOleCallbackGuid, out i2);
				Win32.SendMessage(this._rtfHwnd, Win32.EM_SETOLECALLBACK, IntPtr.Zero, i2);
				Marshal.Release(i2);
				Marshal.Release(i1);
			}
			//'set the background color
			Win32.SendMessage(this._rtfHwnd, Win32.EM_SETBKGNDCOLOR, (IntPtr)0,
				(IntPtr)ColorTranslator.ToWin32(Color.White));
			//'turn on advanced typography (EM_SETTYPOGRAPHYOPTIONS)
			Win32.SendMessage(this._rtfHwnd, 1226, (IntPtr)1, (IntPtr)1);
			//'turn off url detection
			Win32.SendMessage(this._rtfHwnd, Win32.EM_AUTOURLDETECT, (IntPtr)0, IntPtr.Zero);
			//'set the maximum text length (EM_EXLIMITTEXT)
			Win32.SendMessage(this._rtfHwnd, 1077, (IntPtr)0, (IntPtr)int.MaxValue);
		}

		/// <exclude/>
		~C1RichText()
		{
			// dispose the native window
			Dispose(false);
		}

		#endregion // ctor/dtor

		#region Internal

		// Error value can come to the high byte of dwCookie on 64-bit platforms.
		private static unsafe int GetErrorValue64(Win32.EDITSTREAM64 es64)
		{
			// Only byte 8, the low byte of the error field in the packed 64-bit layout, is read
			// back.
			fixed (byte* p1 = es64.contents)
			{
				return p1[8];
			}
		}

		/// <summary>
		/// 64-bit EDITSTREAM layout packed by hand: bytes 0-7 hold the cookie, byte 8 the error,
		/// and bytes 12-19 the callback pointer.
		/// </summary>
		private unsafe Win32.EDITSTREAM64 ConvertToEDITSTREAM64(Win32.EDITSTREAM es)
		{
			Win32.EDITSTREAM64 es64 = new Win32.EDITSTREAM64();
			fixed (byte* p = es64.contents)
			{
				*(long*)p = es.dwCookie;
				p[8] = (byte)es.dwError;
				long lp = Marshal.GetFunctionPointerForDelegate(es.callback);
				byte* p2 = (byte*)&lp;
				for (int i = 0; i < 8; i++)
					es64.contents[12 + i] = p2[i];
			}
			return es64;
		}

		/// <summary>
		/// Create a RTF window. Could be executed in any thread.
		/// </summary>
		/// <param name="windowClassName">The window class of the rich edit control.</param>
		/// <returns>The handle of the created window, or zero on failure.</returns>
		private static IntPtr CreateWindow(string windowClassName)
		{
			// A window without WS_VISIBLE and without a parent stays hidden. At 5000x5000 pixels
			// it is large enough for formatting.
			IntPtr window = Win32.CreateWindowEx(0, windowClassName,
				string.Empty,
				0x00308144u, // WS_VSCROLL | WS_HSCROLL | ES_SAVESEL | ES_NOHIDESEL | ES_AUTOVSCROLL | ES_MULTILINE
				0, 0, cDefWindowWidth, cDefWindowHeight,
				IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

			return window;
		}

		/// <summary>
		/// Disposes a window represented by the window IntPtr. Could be executed in any thread.
		/// </summary>
		/// <param name="window">The window handle.</param>
		private static void DeleteWindow(IntPtr window)
		{
			// WM_CLOSE is sent synchronously, and its default handling destroys the window.
			Win32.SendMessage(window, Win32.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
		}

		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		private static Encoding GetAnsiEncoding()
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			return Encoding.GetEncoding(0);
		}

		/// <exclude/>
		public static bool ValidRtf(string rtf)
		{
			if (string.IsNullOrEmpty(rtf))
				return false;
			int lastNonWhite = rtf.Length - 1;
			// Trailing characters at or below ' ' (spaces, CR, LF, tabs) are ignored. For example,
			// "{\rtf1 x}\r\n" is valid.
			while ((lastNonWhite >= 0) && (rtf[lastNonWhite] <= ' '))
				lastNonWhite--;
			return (rtf.StartsWith("{\\rtf") && (lastNonWhite >= 0) && (rtf[lastNonWhite] == '}'));
		}

		// make sure that paratext is preceded by a valid RTF header/body
		/// <exclude/>
		public static void CheckRtf(ref string rtf)
		{
			if (ValidRtf(rtf))
				return;

			if ((rtf != null) && (rtf.Length > 0))
			{
				// 85584 - replace crlf to \line, becase \par now generate extra word format
				rtf = rtf.Replace("\r\n", "\\line ");
				rtf = rtf.Replace("\n", "\\line ");
				rtf = rtf.Replace("\r", "\\line ");

				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < rtf.Length; i++)
				{
					char ch = rtf[i];
					//44657 - handle unicode
					if (ch > '}')
						sb.AppendFormat("\\u{0}?", (int)ch);
					else
						sb.Append(ch);
				}
				rtf = sb.ToString();
			}
			//19610,19734 - ignore "NULL" RTF.
			rtf = "{\\rtf1 " + rtf + "}";
		}

		/// <exclude/>
		public static Metafile GetRtfMetafile(Graphics measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls) // 20069)//214
        {
            // With allowBitmap false, GetRtfMetafileInt always creates a Metafile, so this cast
            // does not yield null.
            return GetRtfMetafileInt(measurmentGraphics, rtf, firstCharIndex, length, bounds, detectUrls) as Metafile;
        }

        internal static Image GetRtfMetafileInt(Graphics measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, bool allowBitmap = false)
        {
            float xDpi = measurmentGraphics.DpiX;
            float yDpi = measurmentGraphics.DpiY;
            // Document units are converted to device pixels and rounded. The height gets one extra
            // pixel, and the device rectangle gets two more on each side to cover the one-pixel
            // offset of rect2.
            Rectangle rect = new Rectangle(0, 0, (int)(Unit.Convert(bounds.Width, UnitTypeEnum.Document, xDpi) + .5),
                (int)(Unit.Convert(bounds.Height, UnitTypeEnum.Document, yDpi) + .5));
            rect.Height++; // 221645
            Rectangle deviceRect = rect;
            deviceRect.Width += 2;
            deviceRect.Height += 2;
            // This HDC is the reference device for the metafile. It is released only after drawing
            // ends, and measurmentGraphics must not be drawn on until then.
            IntPtr hdc = measurmentGraphics.GetHdc();       // VSWhidbey 441993
            Image m;
            if (!allowBitmap)
                m = new Metafile(hdc, deviceRect, MetafileFrameUnit.Pixel, EmfType.EmfOnly);
            else
                m = new Bitmap(deviceRect.Width, deviceRect.Height);
            using (Graphics gp = Graphics.FromImage(m))
            {
                using (C1RichText richText = new C1RichText())
                {
                    richText.DetectUrls = detectUrls;
                    CheckRtf(ref rtf);
                    richText.SetRtf(rtf);
                    richText.Transparent = true;
                    C1.Interop.Rect rect2 = new C1.Interop.Rect();
                    // The one-pixel offset is expressed in twips. For example, at 96 DPI one pixel
                    // is 1440 / 96 = 15 twips.
                    rect2.X = (int)(Unit.Convert(1, xDpi, UnitTypeEnum.Twentieth) + .5);
                    rect2.Y = (int)(Unit.Convert(1, yDpi, UnitTypeEnum.Twentieth) + .5);
                    rect2.Width = (int)(Unit.Convert(rect.Width, xDpi, UnitTypeEnum.Twentieth) + .5);
                    rect2.Height = (int)(Unit.Convert(rect.Height, yDpi, UnitTypeEnum.Twentieth) + .5);
                    // The image Graphics serves as both the draw and the measure target, so layout
                    // matches the image's own device.
                    richText.DrawOrMeasure(gp, gp, rect2, firstCharIndex, length, false);
                }
            }
            measurmentGraphics.ReleaseHdc(hdc);
            return m;
        }

		/// <exclude/>
		public static byte[] GetRtfMetafileBytes(Graphics measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls) // 20069)//214
		{
			C1.Interop.Size size;
			return GetRtfMetafileBytes(measurmentGraphics, rtf, firstCharIndex, length, bounds, detectUrls, out size);
		}

		internal static byte[] GetRtfMetafileBytes(Graphics measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, out C1.Interop.Size size)
		{
			Metafile m = GetRtfMetafile(measurmentGraphics, rtf, firstCharIndex, length, bounds, detectUrls);
			// The size is the device rectangle in pixels, including the padding.
			size = (C1.Interop.Size)m.Size;
            return Utils.GetMetafileData(m);
        }

        internal static byte[] GetRtfImageBytes(Graphics measurmentGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, out C1.Interop.Size size)
        {
            Image image = GetRtfMetafileInt(measurmentGraphics, rtf, firstCharIndex, length, bounds, detectUrls, true);
            size = (C1.Interop.Size)image.Size;
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// EDITSTREAM read callback. It copies up to cb bytes from _readWriteStream, which must be
        /// set and positioned before StreamIn. A pcb of 0 at the end of the stream tells the
        /// control the input is finished. Returning 0 lets streaming continue.
        /// </summary>
        private uint SetRtfCallback(IntPtr dwCookie, IntPtr buf, int cb, ref int pcb)
		{
			byte[] ab = new byte[cb];
			pcb = _readWriteStream.Read(ab, 0, cb);
			Marshal.Copy(ab, 0, buf, pcb);
			return 0;
		}

		/// <summary>
		/// EDITSTREAM write callback. All cb bytes the control supplies are appended to
		/// _readWriteStream, and pcb reports them as consumed.
		/// </summary>
		private uint GetRtfCallback(IntPtr dwCookie, IntPtr buf, int cb, ref int pcb)
		{
			byte[] ab = new byte[cb];
			Marshal.Copy(buf, ab, 0, ab.Length);
			pcb = cb;
			_readWriteStream.Write(ab, 0, ab.Length);
			return 0;
		}

		private void StreamIn(IntPtr handle, uint flags)
		{
			Win32.EDITSTREAM es = new Win32.EDITSTREAM();
			es.callback = new Win32.EditStreamCallbackProc(SetRtfCallback);
			// On 64-bit processes the structure is sent in the hand-packed layout built by
			// ConvertToEDITSTREAM64.
			if (IntPtr.Size == 8)		// 64-bit environment
			{
				Win32.EDITSTREAM64 es64 = ConvertToEDITSTREAM64(es);
				Win32.SendMessage(handle, Win32.EM_STREAMIN, (IntPtr)flags, es64);
				es.dwError = GetErrorValue64(es64);
			}else
				Win32.SendMessage(handle, Win32.EM_STREAMIN, (IntPtr)flags, es);
			GC.KeepAlive(es.callback);
		}

		private void StreamOut(IntPtr handle, uint flags)
		{
			Win32.EDITSTREAM es = new Win32.EDITSTREAM();
			es.callback = new Win32.EditStreamCallbackProc(GetRtfCallback);
			if (IntPtr.Size == 8)		// 64-bit environment
			{
				Win32.EDITSTREAM64 es64 = ConvertToEDITSTREAM64(es);
				Win32.SendMessage(handle, Win32.EM_STREAMOUT, (IntPtr)flags, es64);
				es.dwError = GetErrorValue64(es64);
			}
			else
				Win32.SendMessage(handle, Win32.EM_STREAMOUT, (IntPtr)flags, es);
			GC.KeepAlive(es.callback);
		}

		/// <summary>
		/// This function handles only measuring or measuring and drawing.
		/// Other functionality is not supported.
		/// </summary>
		/// <param name="drawDc"></param>
		/// <param name="measureDc"></param>
		/// <param name="boundsRectTwips"></param>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <param name="performDrawing"></param>
		/// <param name="measuredRectTwips"></param>
		/// <param name="fittedCharsCount"></param>
		/// <param name="allCharsFitted"></param>
		protected void PerformDrawOrMeasure(IntPtr drawDc, IntPtr measureDc,
			Rectangle boundsRectTwips,
			int startIndex, int length, bool performDrawing,
			ref Rectangle measuredRectTwips,
			ref int fittedCharsCount, ref bool allCharsFitted)
		{
			Win32.FORMATRANGE formatRange = new Win32.FORMATRANGE();
			formatRange.hdc = drawDc;
			formatRange.hdcTarget = measureDc;
			formatRange.rc.CopyFrom(boundsRectTwips);
			formatRange.rcPage = formatRange.rc;
			formatRange.chrg.cpMin = startIndex;
			// A length of zero or less sends cpMax = -1, which means up to the end of the text.
			formatRange.chrg.cpMax = length > 0 ? startIndex + length : -1;

			// EM_FORMATRANGE returns the index of the first character that did not fit. A wParam
			// of 1 renders into hdc, and 0 only measures against hdcTarget.
			int chars = Win32.SendMessageFormatRange(_rtfHwnd, Win32.EM_FORMATRANGE, performDrawing ? (IntPtr)1 : IntPtr.Zero, ref formatRange).ToInt32();
			formatRange.rc.AssignTo(ref measuredRectTwips);
			// The 1000000 sentinel (InfiniteWidthTw/InfiniteHeightTw) survives formatting when the
			// control does not tighten that side. It is reported as 0 so callers never see the
			// sentinel as a real size.
			if (measuredRectTwips.Width == 1000000)
				measuredRectTwips.Width = 0;
			if (measuredRectTwips.Height == 1000000)
				measuredRectTwips.Height = 0;
			// A non-positive result is treated as everything fitting, with a fitted count of 0.
			if (chars <= 0)
			{
				// everything is fit
				allCharsFitted = true;
				fittedCharsCount = 0;
			}
			else if (chars < _textLength)
			{
				// not all fit
				allCharsFitted = false;
				// The count is relative to startIndex. For example, startIndex 10 and chars 45
				// give 35 fitted characters.
				fittedCharsCount = chars - startIndex;
			}
			else
			{
				//here everything seems to be same. But what if we have a too high line?
				formatRange.rc.CopyFrom(boundsRectTwips);
				formatRange.rc.bottom = formatRange.rc.top + 1000000;
				formatRange.chrg.cpMin = chars;
				formatRange.chrg.cpMax = -1;

				int chars2 = Win32.SendMessageFormatRange(_rtfHwnd, Win32.EM_FORMATRANGE, (IntPtr)0, ref formatRange).ToInt32();
				allCharsFitted = chars2 <= 0 || chars2 <= chars;
				fittedCharsCount = chars - startIndex;
			}

			// EM_FORMATRANGE with a null FORMATRANGE frees the formatting data the control cached
			// for the device. It runs after every measure or draw so the next call starts fresh.
			Win32.SendMessage(this._rtfHwnd, Win32.EM_FORMATRANGE, (IntPtr)0, (IntPtr)0);
		}

		protected void PerformDrawOrMeasure(Graphics drawGraphics, Graphics measureGraphics,
			Rectangle boundsRectTwips,
			int startIndex, int length, bool performDrawing,
			ref Rectangle measuredRectTwips,
			ref int fittedCharsCount, ref bool allCharsFitted)
		{
			//asserts
			if (drawGraphics == null)
				drawGraphics = GraphicsHolder.FromScreen().Graphics;
			if (measureGraphics == null)
				measureGraphics = drawGraphics;

			IntPtr measureDc = measureGraphics.GetHdc();
			// When only measuring, or when both Graphics are the same object, one HDC serves both
			// roles. The finally block tests the same condition, so each HDC is released exactly
			// once.
			IntPtr drawDc = (performDrawing == true && measureGraphics != drawGraphics) ? drawGraphics.GetHdc() : measureDc;

			try
			{
				this.PerformDrawOrMeasure(drawDc, measureDc,
					boundsRectTwips, startIndex, length, performDrawing,
					ref measuredRectTwips, ref fittedCharsCount, ref allCharsFitted);
			}
			finally
			{
				measureGraphics.ReleaseHdc(measureDc);
				if (performDrawing == true && measureGraphics != drawGraphics)
					drawGraphics.ReleaseHdc(drawDc);
			}
		}

		/// <summary>
		/// Retrieves the content of the specified windowed object.
		/// </summary>
		/// <param name="flags">
		/// Specifies the format of the stream. This parameter can be one or more of the following values:
		/// SF_PLAINTEXT Returns uncompressed, plain text in the default code page.
		/// SF_RTF Returns the extended Rich Text format text, excluding Object Linking and Embedding (OLE) objects. Object components always are ignored.
		/// SF_RTFNOOBJS Enhanced versions of the control only. Same as SF_RTF, except that any embedded OLE object is treated as if it were cut or copied.
		/// SF_TEXT Returns uncompressed text in the control's code page. If the SF_TEXT flag is combined with the SF_USECODEPAGE flag, the get operation returns the text in the specified code page.
		/// SF_TEXTIZED Enhanced versions of the control only. Returns a formatted, readable string suitable for viewing.
		/// SF_USECODEPAGE The text is in the specified code page. Bits 16-31 specify the code page identifier.
		/// SF_UNICODE Returns plain text that contains carriage returns and line feeds.
		/// It is preceded by the Unicode byte order mark (0xFEFF). If the SF_UNICODE flag is combined with the SF_USECODEPAGE flag, the get operation returns the text in the specified code page.
		/// SFF_PLAINRTF Enhanced versions of the control only. Returns plain text with only necessary RTF controls. This resulting text can be cut-and-pasted back into the control without losing RTF character attributes.
		/// SFF_SELECTION Only the selected content is output. The default is output all content.
		/// SFF_WRITEXTRAPAR Enhanced versions of the control only. Whether to write an extra final paragraph when streaming out an entire rich edit control as rich text.  This paragraph would cause a change in a document's point of insertion/current position if the document was appended to itself.
		/// </param>
		/// <param name="includeCrLf">When false, CR,LF pairs in the result are replaced with LF.</param>
		/// <returns>Contains the text of the windowed object.</returns>
		/// <remarks>On Windows NT 4.0, 2000, and later:  On receipt of this message, a rich edit control parses the text of an object when an object associated with the control retrieves the text of the windowed object. On Windows NT 4.0 and later, you must use the EM_STREAMOUT message instead of the WM_GETTEXT message to retrieve text and the EM_STREAMIN message to set text because of the parsing that occurs.</remarks>
		[System.CLSCompliant(false)]
		protected string GetContent(uint flags, bool includeCrLf)
		{
			string result = String.Empty;
			Stream stream = _readWriteStream = new MemoryStream();
			try
			{
				this.StreamOut(_rtfHwnd, flags);
				byte[] ab = new byte[_readWriteStream.Length];
				_readWriteStream.Position = 0;
				_readWriteStream.ReadExactly(ab, 0, ab.Length);
				// The bytes are decoded with the system ANSI code page, the control's default. With
				// includeCrLf false, each line break counts as one character.
				result = GetAnsiEncoding().GetString(ab);
				if (!includeCrLf)
					result = result.Replace("\r\n", "\n");
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			return result;
		}

		/// <summary>
		/// Refer to Dispose pattern .NET 2.0
		/// </summary>
		public void Dispose()
		{
			//
			// dispose managed and unmanaged code
			//
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Family wide dispose. 
		/// </summary>
		/// <param name="disposing">Whether the call comes from <see cref="Dispose()"/> rather than from the destructor.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Clearing the handle makes repeated Dispose calls and the finalizer do nothing.
			if (_rtfHwnd != IntPtr.Zero)
			{
				// The finalizer posts WM_CLOSE instead of waiting on the owning thread.
				if (disposing)
					DeleteWindow(_rtfHwnd);
				else
					PostMessage(_rtfHwnd, (uint)Win32.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
				_rtfHwnd = IntPtr.Zero;
			}
		}		

		#endregion // Internal

		#region Public API

		/// <exclude/>
		public void SetText(string text)
		{
			if(text == null)
				text = string.Empty;
			Stream stream = _readWriteStream = new MemoryStream();
			try
			{
				// UTF-16 bytes match the SF_UNICODE | SF_TEXT flags passed to StreamIn.
				byte[] ab = Encoding.Unicode.GetBytes(text);
				_readWriteStream.Write(ab, 0, ab.Length);
				_readWriteStream.Position = 0;
				this.StreamIn(_rtfHwnd, Win32.SF_UNICODE | Win32.SF_TEXT);
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			// _textLength is refreshed after every load. PerformDrawOrMeasure compares the
			// control's result against it to decide whether all text fitted.
			string strTxt = GetText();
			_textLength = strTxt.Length;
        }

        /// <summary>
        /// Copies RTF content from the specified string to this <see cref="C1RichText"/> object.
        /// </summary>
        /// <param name="rtf">Content to copy.</param>
        /// <remarks>
        /// <para>This method is not doing
        /// anything to maintain valid RTF (like <see cref="CheckRtf(ref string)"/> call).</para>
        /// </remarks>
        /// <seealso cref="GetRtf()"/>
		public void SetRtf(string rtf)
		{
			if(rtf == null)
				rtf = string.Empty;
			Stream stream = _readWriteStream = new MemoryStream();
			try
			{
				// RTF is encoded in the system ANSI code page, the control's default, and is not
				// checked. Callers wanting a valid wrapper call CheckRtf first.
				byte[] ab = GetAnsiEncoding().GetBytes(rtf);
				_readWriteStream.Write(ab, 0, ab.Length);
				_readWriteStream.Position = 0;
				this.StreamIn(_rtfHwnd, Win32.SF_RTF);		// no patching here
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}
			string strTxt = GetText();
			_textLength = strTxt.Length;
		}
        /// <summary>
        /// Gets content of this <see cref="C1RichText"/> as a string.
        /// </summary>
        /// <returns>A string that contains RTF content. </returns>
        /// <remarks>
        /// <para>This method is not doing
        /// anything to maintain valid RTF (like <see cref="CheckRtf(ref string)"/> call).</para>
        /// </remarks>
        /// <seealso cref="SetRtf(string)"/>
        public string GetRtf()
		{
			string result = this.GetContent((uint)Win32.SF_RTF, true);
			return result;
		}

		/// <exclude/>
		public string GetSelectedRtf()
		{
			string result = this.GetContent((uint)Win32.SFF_SELECTION | (uint)Win32.SF_RTF, true);
            return result;
        }

        /// <summary>
        /// Gets content of this <see cref="C1RichText"/> as a string.
        /// </summary>
        /// <returns>A string that does not contain RTF content. </returns>
		public string GetText()
		{
			string result = this.GetContent((uint)Win32.SF_TEXT, false);
			return result;
		}

		/// <summary>
		/// This function handles only measuring or measuring and drawing.
		/// Other functionality is not supported.
		/// </summary>
		/// <param name="drawGraphics">The graphics to draw on.</param>
		/// <param name="measureGraphics">The graphics used for measuring; when null, <paramref name="drawGraphics"/> is used.</param>
		/// <param name="boundsRectTw">The bounding rectangle in twips.</param>
		/// <param name="startIndex">index of the first character passed to the control.
		/// The returned FittedCharsCount is calculated for the string begginning at this character.</param>
		/// <param name="length">The number of characters to process; zero or negative means up to the end of the text.</param>
		/// <param name="measureOnly">if false, this function also performs drawing, in addition to measuring</param>
		/// <returns>The measured bounds in twips, the number of characters that fit and whether all characters fit.</returns>
		/// <exclude/>
		public MeasureInfo DrawOrMeasure(Graphics drawGraphics, Graphics measureGraphics,
			C1.Interop.Rect boundsRectTw, int startIndex, int length, bool measureOnly)
		{
			int DesiredHeight = (int)(boundsRectTw.Height + 0.5);

			// Coordinates round half up. For example, 100.6 becomes 101. A positive-infinite width
			// or height becomes the 1000000-twip sentinel.
			Rectangle rc = new Rectangle(
				(int)(boundsRectTw.X + 0.5),
				(int)(boundsRectTw.Y + 0.5),
				double.IsPositiveInfinity(boundsRectTw.Width) ? C1RichText.InfiniteWidthTw : (int)(boundsRectTw.Width + 0.5),
				double.IsPositiveInfinity(boundsRectTw.Height) ? C1RichText.InfiniteHeightTw : (int)(boundsRectTw.Height + 0.5));
			// When drawing, the box grows by c_MeasureDelta (15 twips) so a last line slightly
			// taller than the box still renders. For example, 1440 becomes 1455.
			if (!measureOnly)
				rc.Height += C1RichText.c_MeasureDelta;
			Rectangle measuredRectTw = Rectangle.Empty;
			int fittedCharsCount = 0;
			bool allCharsFitted = false;
			this.PerformDrawOrMeasure(drawGraphics, measureGraphics,
				rc, startIndex, length, !measureOnly, ref measuredRectTw, ref fittedCharsCount, ref allCharsFitted);

			MeasureInfo result = new MeasureInfo();
			// The measured height is replaced by the requested height only when the requested
			// height is negative and the two differ by less than 15 twips.
			if (boundsRectTw.Height < 0 && Math.Abs(DesiredHeight - measuredRectTw.Height) < C1RichText.c_MeasureDelta)
			{
				measuredRectTw = new Rectangle(measuredRectTw.X, measuredRectTw.Y, measuredRectTw.Width, DesiredHeight);
			}

			result.BoundsRectTw.X = measuredRectTw.X;
			result.BoundsRectTw.Y = measuredRectTw.Y;
			result.BoundsRectTw.Width = measuredRectTw.Width;
			result.BoundsRectTw.Height = measuredRectTw.Height;

			result.FittedCharsCount = fittedCharsCount;
			result.AllCharsFitted = allCharsFitted;

			return result;
		}

		/// <summary>
		/// Loads the contents of a file into the rich edit control
		/// </summary>
		/// <param name="fileName">the file name</param>
		/// <param name="streamType">the type of the file. It can be one of RichTextBoxStreamType enum values, i.e.
		/// PlainText, RichText, UnicodePlainText, RichNoOleObjs
		/// </param>
		/// <exclude/>
		public void Load(string fileName, RichTextBoxStreamType streamType)
		{
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				Load(fileStream, streamType);
			}
		}

		/// <summary>
		/// Loads the content of a stream into the rich edit control
		/// </summary>
		/// <param name="stream">The stream to be loaded in.</param>
		/// <param name="streamType">the type of a stream. It can be one of RichTextBoxStreamType enum values, i.e.
		/// PlainText, RichText, UnicodePlainText, RichNoOleObjs
		/// </param>
		/// <exclude/>
		public void Load(Stream stream, RichTextBoxStreamType streamType)
		{
			uint flags;
			switch (streamType)
			{
				case RichTextBoxStreamType.PlainText: flags = Win32.SF_TEXT; break;
				case RichTextBoxStreamType.RichText: flags = Win32.SF_RTF; break;
				case RichTextBoxStreamType.UnicodePlainText: flags = Win32.SF_UNICODE | Win32.SF_TEXT; break;
				case RichTextBoxStreamType.RichNoOleObjs: flags = Win32.SF_RTFNOOBJS; break;
				default: flags = Win32.SF_TEXT; break;
			}

			// The caller's stream is read directly from its current position and is not disposed
			// here. The field is cleared afterwards so it is not reused.
			_readWriteStream = stream;

			try
			{
				this.StreamIn(_rtfHwnd, flags);
			}
			finally
			{
				_readWriteStream = null;
			}

			string strTxt = GetText();
			_textLength = strTxt.Length;
		}


		/// <summary>
		/// Replaces the content of this object with the content of the specified one.
		/// </summary>
		/// <param name="source"></param>
		public void CopyFrom(C1RichText source)
		{
			Stream stream = _readWriteStream = new MemoryStream();
			try
			{
				this.StreamOut(source.Handle, Win32.SF_RTF);
				// The memory stream must be rewound between StreamOut and StreamIn, or nothing is
				// read back.
				_readWriteStream.Position = 0;
				this.StreamIn(_rtfHwnd, Win32.SF_RTF);		//318456
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}
			}

			string str = this.GetText();
			_textLength = str.Length;
			this.DetectUrls = source.DetectUrls;
		}

		/// <summary>
		/// Selects text in the rich edit control
		/// </summary>
		/// <param name="selectionStart">this is the character offset of the starting character
		/// of the block that needs to be selected</param>
		/// <param name="selectionLength">this indicates the length of the block (nember of chars)
		/// that needs to be selected</param>
		public void SetSelection(int selectionStart, int selectionLength)
		{
			// A length of -1 selects from selectionStart to the end of the text.
			if (selectionLength == -1)
			{
				Win32.SendMessage(this._rtfHwnd, Win32.EM_SETSEL, (IntPtr) selectionStart, (IntPtr) (-1));
				return;
			}
			Win32.SendMessage(this._rtfHwnd, Win32.EM_SETSEL, (IntPtr) selectionStart, (IntPtr) (selectionStart + selectionLength));
		}

		/// <exclude/>
		public void SetFont(System.Drawing.Font font)
		{
			Win32.LOGFONT tmpLogFont = new Win32.LOGFONT();
			font.ToLogFont(tmpLogFont);

			Win32.CHARFORMAT tmpCharFormat = new Win32.CHARFORMAT();
			tmpCharFormat.bCharSet = tmpLogFont.lfCharSet;
			tmpCharFormat.bPitchAndFamily = tmpLogFont.lfPitchAndFamily;
			if ((font.Style & FontStyle.Bold) != 0)
				tmpCharFormat.dwEffects |= Win32.CFE_BOLD;
			if ((font.Style & FontStyle.Italic) != 0)
				tmpCharFormat.dwEffects |= Win32.CFE_ITALIC;
			if ((font.Style & FontStyle.Strikeout) != 0)
				tmpCharFormat.dwEffects |= Win32.CFE_STRIKEOUT;
			if ((font.Style & FontStyle.Underline) != 0)
				tmpCharFormat.dwEffects |= Win32.CFE_UNDERLINE;
			tmpCharFormat.szFaceName = tmpLogFont.lfFaceName;
			tmpCharFormat.yOffset = 0;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// lfHeight is in pixels, usually negative, and is converted to twips at the DPI of
				// a 1x1 bitmap Graphics. For example, -16 at 96 DPI gives 16 * 20 * 72 / 96 = 240
				// twips.
				tmpCharFormat.yHeight = -(int)Math.Round(tmpLogFont.lfHeight * 20.0 * 72.0 / g.DpiY);
			}
			// size, face, offset, charset, strikeout, underline, italic, bold
			tmpCharFormat.dwMask = 0xB800000Fu;
			tmpCharFormat.cbSize = (UInt32)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
			// wParam 1 (SCF_SELECTION) applies the format only to the current selection.
			Win32.SendMessageSetCharFormat(_rtfHwnd, Win32.EM_SETCHARFORMAT, 1, ref tmpCharFormat);
		}

		/// <exclude/>
		public void SetForeColor(System.Drawing.Color color)
		{
			Win32.CHARFORMAT charFormat = new Win32.CHARFORMAT();
			charFormat.crTextColor = (uint)ColorTranslator.ToWin32(color);
			charFormat.dwMask = Win32.CFM_COLOR;
			charFormat.cbSize = (UInt32)Marshal.SizeOf(typeof(Win32.CHARFORMAT));
			// wParam 1 (SCF_SELECTION) colors only the current selection.
			Win32.SendMessageSetCharFormat(_rtfHwnd, Win32.EM_SETCHARFORMAT, 1, ref charFormat);
		}

		/// <summary>
		/// Sets the paragraph alignment within the rich edit control
		/// </summary>
		/// <param name="paragraphAlignment">Specifies paragraph alignment. Currently Left, Center, Right, Justify alignment
		/// modes are available.
		/// </param>
		public void SetParagraphAlignment(ParagraphAlignment paragraphAlignment)
		{
			Win32.PARAFORMAT paraFormat = new Win32.PARAFORMAT();
			paraFormat.cbSize = Marshal.SizeOf(typeof(Win32.PARAFORMAT));
			// The enum values 1 to 4 are passed as-is, and they equal the PFA_ alignment
			// constants.
			paraFormat.wAlignment = (short)paragraphAlignment;
			paraFormat.dwMask = Win32.PFM_ALIGNMENT;
			Win32.SendMessageSetParaFormat(_rtfHwnd, Win32.EM_SETPARAFORMAT, 1, ref paraFormat);
		}

		/// <summary>
		/// Used to set the RichEdit to transparent or non-transparent
		/// </summary>
		public bool Transparent
		{
			get { return ((Win32.GetWindowLong(_rtfHwnd, Win32.GWL_EXSTYLE) & Win32.WS_EX_TRANSPARENT) != 0); }

			set
			{
				// Read-modify-write keeps the other extended styles intact.
				int style = Win32.GetWindowLong(_rtfHwnd, Win32.GWL_EXSTYLE);
				if (value)
					Win32.SetWindowLong(_rtfHwnd, Win32.GWL_EXSTYLE, style | Win32.WS_EX_TRANSPARENT);
				else
					Win32.SetWindowLong(_rtfHwnd, Win32.GWL_EXSTYLE, style & ~Win32.WS_EX_TRANSPARENT);
			}
		}

		/// <summary>
		/// The length of this string.
		/// </summary>
		public int TextLength
		{
			get { return _textLength; }
		}

		/// <summary>
		/// This value period auto detection URL.
		/// </summary>
		public bool DetectUrls
		{
			get { return Win32.SendMessage(_rtfHwnd, Win32.EM_GETAUTOURLDETECT, IntPtr.Zero, IntPtr.Zero) != IntPtr.Zero; }
			// A value of 0 turns URL detection off.
			set { Win32.SendMessage(_rtfHwnd, Win32.EM_AUTOURLDETECT, (IntPtr) (value ? Win32.AURL_ENABLEURL : 0), IntPtr.Zero); }
		}

		/// <summary>
		/// Window handle for this C1RichText.
		/// </summary>
		public IntPtr Handle
		{
			get { return _rtfHwnd; }
		}

        #endregion // Public API

        #region IRichEditOleCallback

        private class RichEditOleCallback : IRichEditOleCallback
        {
            /// <summary>
            /// Embedded objects get an in-memory compound file on a growable HGLOBAL that is freed
            /// with the lock bytes. The local ILockBytes reference is released because the storage
            /// holds its own.
            /// </summary>
            public int GetNewStorage(out IntPtr stg)
            {
                IntPtr lbyte = IntPtr.Zero;
                stg = IntPtr.Zero;
                Win32.CreateILockBytesOnHGlobal(IntPtr.Zero, true, ref lbyte);
                Win32.StgCreateDocfileOnILockBytes(lbyte, Win32.STGM_CREATE | Win32.STGM_SHARE_EXCLUSIVE | Win32.STGM_READWRITE,
                    0, ref stg);
                Marshal.Release(lbyte);
                return 0;
            }
            public int GetInPlaceContext(IntPtr frame, IntPtr doc, IntPtr lpFrameInfo)
            {
                return Win32.E_NOTIMPL;
            }
            public int ShowContainerUI(int fShow)
            {
                return Win32.E_NOTIMPL;
            }
            /// <summary>
            /// Returning 0 (S_OK) accepts the request, and E_NOTIMPL declines it.
            /// </summary>
            public int QueryInsertObject(ref Guid lpclsid, IntPtr lpstg, int cp)
            {
                return 0;
            }
            public int DeleteObject(IntPtr lpoleobj)
            {
                return 0;
            }
            public int QueryAcceptData(IntPtr lpdataobj, IntPtr lpcfFormat, int reco, int fReally, IntPtr hMetaPict)
            {
                return 0;
            }
            public int ContextSensitiveHelp(int fEnterMode)
            {
                return 0;
            }
            public int GetClipboardData(IntPtr lpchrg, int reco, IntPtr lplpdataobj)
            {
                return Win32.E_NOTIMPL;
            }
            public int GetDragDropEffect(bool fDrag, int grfKeyState, ref int pdwEffect)
            {
                return Win32.E_NOTIMPL;
            }
            public int GetContextMenu(short seltype, IntPtr lpoleobj, IntPtr lpchrg, out IntPtr hmenu)
            {
                hmenu = IntPtr.Zero;
                return Win32.E_NOTIMPL;
            }
        }

        // GUID {00020D03-0000-0000-C000-000000000046}
        [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("00020D03-0000-0000-C000-000000000046")]
        private interface IRichEditOleCallback
        {
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int GetNewStorage([Out]
            out IntPtr stg);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int GetInPlaceContext(IntPtr frame, IntPtr doc, IntPtr lpFrameInfo);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int ShowContainerUI(int fShow);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int QueryInsertObject(ref Guid lpclsid, IntPtr lpstg, int cp);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int DeleteObject(IntPtr lpoleobj);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int QueryAcceptData(IntPtr lpdataobj, IntPtr lpcfFormat, int reco, int fReally, IntPtr hMetaPict);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int ContextSensitiveHelp(int fEnterMode);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int GetClipboardData(IntPtr lpchrg, int reco, IntPtr lplpdataobj);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int GetDragDropEffect(bool fDrag, int grfKeyState, ref int pdwEffect);
            [return: MarshalAs(UnmanagedType.I4)]
            [PreserveSig()]
            int GetContextMenu(System.Int16 seltype, IntPtr lpoleobj, IntPtr lpchrg, out IntPtr hmenu);
        }

        #endregion

        #region Misc. helper structures and enums

        /// <exclude/>
		public struct MeasureInfo
		{
			/// <summary>
			/// Bounds in twips, the number of characters fitted from startIndex, and whether the
			/// whole text fitted.
			/// </summary>
			public C1.Interop.Rect BoundsRectTw;
			public int FittedCharsCount;
			public bool AllCharsFitted;
		}

		/// <summary>
		/// Specifies the alignment of text in this <see cref="RichTextBox"/>.
		/// </summary>
		public enum ParagraphAlignment
		{
			/// <summary>
			/// The text is aligned to the left.
			/// </summary>
			Left = 1,

			/// <summary>
			/// The text is aligned to the right.
			/// </summary>
			Right = 2,

			/// <summary>
			/// The text is aligned in the center.
			/// </summary>
			Center = 3,

			/// <summary>
			/// Each full line of text is stretched to both the right and left margins.
			/// The last line of text is aligned to the left.
			/// </summary>
			Justify = 4
		}

		#endregion // Misc. helper structures and enums
    }
}
