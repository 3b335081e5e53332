/*
 * Wraps a GDI font handle and keeps a cached copy of its face name, style flags, character set and
 * raw height, which m_setFont refreshes whenever a constructor creates a handle. The constructors
 * read or build a LOGFONT, create a new handle with CreateFontIndirect and give it to the base
 * Handle setter, which then owns it. Point sizes are converted through a screen pixels-per-inch
 * figure that is read once and cached. Conversions to and from System.Drawing.Font go through a
 * temporary HFONT that is deleted afterwards.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace C1.Framework.Drawing.Gdi
{
	public sealed class Font : GdiObject
	{
        /// <summary>
        /// Created on first access from the Windows Forms default font; every later caller gets the
        /// same instance.
        /// </summary>
        private static Font m_controlDefault = null;
        /// <summary>
        /// -1 means not yet read. The first PixelsPerInch access replaces it, and the value is then
        /// kept for the life of the process, so later display changes are not picked up.
        /// </summary>
        private static int m_pixelsPerInch = -1;
        public static Font ControlDefault
        {
            get
            {
                if(m_controlDefault == null)
                {
                    m_controlDefault = FromGdiplusFont(System.Windows.Forms.Control.DefaultFont);
                }
                return m_controlDefault;
            }
        }
        private static int PixelsPerInch
        {
            get
            {
                if(m_pixelsPerInch == -1)
                {
                    // Borrows the screen device context just long enough to read the capability,
                    // then releases it.
                    IntPtr hdc = GdiNative.GetDC(IntPtr.Zero);
                    m_pixelsPerInch = GdiNative.GetDeviceCaps(hdc, 88);
                    GdiNative.ReleaseDC(IntPtr.Zero, hdc);
                }
                return m_pixelsPerInch;
            }
        }
        /// <summary>
        /// Unit of the GDI+ font this instance came from. Only FromGdiplusFont sets it, and
        /// ToGdiplusFont uses it to choose the output unit; fonts made any other way keep Point.
        /// </summary>
        private GraphicsUnit m_gdiplusFontUnit = GraphicsUnit.Point;
		private FontStyle m_fontStyle;
		private string m_name;
		private byte m_charSet;
		/// <summary>
		/// Raw LOGFONT height, which may be negative; Size uses its absolute value.
		/// </summary>
		private int m_height;
		private FontMetric? m_fontMetrics;

		/// <summary>
		/// Copies the source font's LOGFONT and sets italic, underline and strikeout from the
		/// style. Weight is set to 700 only when Bold is requested; otherwise the source weight is
		/// kept.
		/// </summary>
		public Font(Font font, FontStyle style)
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(font.Handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);
			if((style & FontStyle.Bold) != 0) lf.lfWeight = 700;
			if((style & FontStyle.Italic) != 0) lf.lfItalic = 1;
			else lf.lfItalic = 0;
			if((style & FontStyle.Strikeout) != 0) lf.lfStrikeOut = 1;
			else lf.lfStrikeOut = 0;
			if((style & FontStyle.Underline) != 0) lf.lfUnderline = 1;
			else lf.lfUnderline = 0;

			IntPtr handle = GdiNative.CreateFontIndirect(ref lf);
			if(handle == IntPtr.Zero) throw new SystemErrorException();
			Handle = handle;

			m_setFont(lf);
		}
		public Font(Font font, float size)
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(font.Handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);

			// Converts points to device pixels with integer division. At 96 pixels per inch, 12
			// points gives 1152/72 = 16, and 10 points gives 960/72 = 13.
			lf.lfHeight = (int) (size * PixelsPerInch)/72;

			IntPtr handle = GdiNative.CreateFontIndirect(ref lf);
			if(handle == IntPtr.Zero) throw new SystemErrorException();
			Handle = handle;

			m_setFont(lf);
		}

		public Font(string fontName, float size) : this(fontName, size, 0, 0) {}
		public Font(string fontName, float size, FontStyle style, byte charSet) 
		{
			// Lets GDI+ resolve the name, the size in points, the style and the character set,
			// then copies the resulting LOGFONT into a handle owned by this object.
			System.Drawing.Font gdip = new System.Drawing.Font(fontName, size, style, GraphicsUnit.Point, charSet);

			IntPtr gdipHandle = gdip != null ? gdip.ToHfont() : System.Windows.Forms.Control.DefaultFont.ToHfont();

			Win32.LOGFONT lfBase = new Win32.LOGFONT();
			GdiNative.GetObject(gdipHandle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lfBase);

			IntPtr handle = GdiNative.CreateFontIndirect(ref lfBase);
			if(handle == IntPtr.Zero) throw new SystemErrorException();
			Handle = handle;

			m_setFont(lfBase);

			// The temporary HFONT from ToHfont and the GDI+ font are released only after the
			// LOGFONT has been read from them and this object's own handle exists.
			GdiNative.DeleteObject(gdipHandle);
			gdip.Dispose();
		}

		/// <summary>
		/// Used by Clone, FromGdiplusFont and FontBuilder.Create; the LOGFONT is used exactly as
		/// given.
		/// </summary>
		internal Font(Win32.LOGFONT lf)
		{
			IntPtr handle = GdiNative.CreateFontIndirect(ref lf);
			if(handle == IntPtr.Zero) throw new SystemErrorException();
			Handle = handle;

			m_setFont(lf);
		}

		public string Name{ get{ return m_name; } }

		public FontStyle Style{ get{ return m_fontStyle; } }

		public bool Bold
		{
			get{ return (Style & FontStyle.Bold) != 0; }
		}
		public bool Italic
		{
			get{ return (Style & FontStyle.Italic) != 0; }
		}
		public bool Underline
		{
			get{ return (Style & FontStyle.Underline) != 0; }
		}

		public bool Strikeout
		{
			get{ return (Style & FontStyle.Strikeout) != 0;}
		}

		public byte CharSet{ get{ return m_charSet; } }

		public int Height{ get{ return m_height; } }

		public float Size
		{
			// Reverses the size constructor: a height of -16 at 96 pixels per inch gives 16 * 72 /
			// 96 = 12 points.
			get{ return Math.Abs(m_height) * 72f/PixelsPerInch; }
		}

		public FontMetric Metric
		{
			get
			{
				// Metrics are read once per instance and then cached in the nullable field.
				if(m_fontMetrics == null)
				{
					Win32.TEXTMETRIC textMetric = new Win32.TEXTMETRIC();
					// Selects this font into the shared default device context and reads its text
					// metrics. It then restores the previously selected object so the shared
					// context is not left holding this font.
					IntPtr oldFont = Graphics.Default.DeviceContext.SelectObject(Handle);
					GdiNative.GetTextMetrics(Graphics.Default.DeviceContext.Handle, ref textMetric);
					Graphics.Default.DeviceContext.SelectObject(oldFont);

					FontMetric fm = new FontMetric();
					fm.Height = textMetric.tmHeight;
					fm.Ascent = textMetric.tmAscent;
					fm.Descent = textMetric.tmDescent;
					fm.InternalLeading = textMetric.tmInternalLeading;
					fm.ExternalLeading = textMetric.tmExternalLeading;
					fm.AveCharWidth = textMetric.tmAveCharWidth;
					fm.MaxCharWidth = textMetric.tmMaxCharWidth;
					fm.Weight = textMetric.tmWeight;
					fm.Overhang = textMetric.tmOverhang;
					fm.DigitizedAspectX = textMetric.tmDigitizedAspectX;
					fm.DigitizedAspectY = textMetric.tmDigitizedAspectY;
					fm.FirstChar = textMetric.tmFirstChar;
					fm.LastChar = textMetric.tmLastChar;
					fm.DefaultChar = textMetric.tmDefaultChar;
					fm.BreakChar = textMetric.tmBreakChar;
					fm.Italic = textMetric.tmItalic;
					fm.Underlined = textMetric.tmUnderlined;
					fm.StruckOut = textMetric.tmStruckOut;
					fm.PitchAndFamily = textMetric.tmPitchAndFamily;
					fm.CharSet = textMetric.tmCharSet;

					m_fontMetrics = fm;
				}
				return (FontMetric) m_fontMetrics;
			}
		}

		/// <summary>
		/// Builds an independent handle from the current LOGFONT, so disposing either font leaves
		/// the other intact. The clone keeps the default Point GDI+ unit, not this font's unit.
		/// </summary>
		public override object Clone()
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(Handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);
			return new Font(lf);
		}

		private void re_make_font(IntPtr handle)
		{
			if(handle == IntPtr.Zero) throw new SystemErrorException();
			Handle = handle;
			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(Handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);
			m_fontStyle = 0;
			if(lf.lfItalic != 0) m_fontStyle |= FontStyle.Italic;
			if(lf.lfUnderline != 0) m_fontStyle |= FontStyle.Underline;
			if(lf.lfStrikeOut != 0) m_fontStyle |= FontStyle.Strikeout;
			if(lf.lfWeight == 700) m_fontStyle |= FontStyle.Bold;

			m_name = lf.lfFaceName;
            m_charSet = lf.lfCharSet;
			m_height = lf.lfHeight;
		}
        
		/// <summary>
		/// Bold is recognised only for a weight of exactly 700, so a weight of 800 reads as not
		/// bold. Any non-zero italic, underline or strikeout byte sets that flag.
		/// </summary>
		private void m_setFont(Win32.LOGFONT lf)
		{
			m_fontStyle = (FontStyle)0;
			if(lf.lfItalic != 0) m_fontStyle |= FontStyle.Italic;
			if(lf.lfUnderline != 0) m_fontStyle |= FontStyle.Underline;
			if(lf.lfStrikeOut != 0) m_fontStyle |= FontStyle.Strikeout;
			if(lf.lfWeight == 700) m_fontStyle |= FontStyle.Bold;

			m_name = lf.lfFaceName;
            m_charSet = lf.lfCharSet;
			m_height = lf.lfHeight;
		}

		private IntPtr createFont(IntPtr handle, ref Win32.LOGFONT lf)
		{
			GdiNative.GetObject(handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);
			return GdiNative.CreateFontIndirect(ref lf);
		}


        /// <summary>
        /// A null argument falls back to the Windows Forms default font, both for the LOGFONT and
        /// for the recorded unit.
        /// </summary>
        public static Font FromGdiplusFont(System.Drawing.Font gdiplusFont)
        {
            IntPtr gdiplusHandle = gdiplusFont != null ? gdiplusFont.ToHfont() : System.Windows.Forms.Control.DefaultFont.ToHfont();

            Win32.LOGFONT lf = new Win32.LOGFONT();
            GdiNative.GetObject(gdiplusHandle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);

            try
            {
                return new Font(lf) { m_gdiplusFontUnit = (gdiplusFont != null ? gdiplusFont.Unit : System.Windows.Forms.Control.DefaultFont.Unit) };       
            }
            finally
            {
                // Deletes the temporary HFONT even if constructing the Font throws.
                GdiNative.DeleteObject(gdiplusHandle);
            }
        }

        public static System.Drawing.Font ToGdiplusFont(Font font)
        {
            // Pixel height divided by pixels per inch gives inches, and each case then scales that
            // to the recorded unit. For example, height -16 at 96 pixels per inch gives 16/96
            // inch, and times 72 that is 12 for Point.
            float size = (float)Math.Abs(font.Height) / PixelsPerInch;

            switch (font.m_gdiplusFontUnit)
            {
                case GraphicsUnit.Display:
                    size = size * 75;
                    break;
                case GraphicsUnit.Document:
                    size = size * 264;
                    break;
                case GraphicsUnit.Point:
                    size = size * 72;
                    break;
                case GraphicsUnit.Millimeter:
                    size = size * 25.54838709677419f;
                    break;
                // Pixel and World scale back to the original pixel height. Inch, and any unit not
                // listed, keeps the value in inches.
                case GraphicsUnit.Pixel:
                    size = size * PixelsPerInch;
                    break;
                case GraphicsUnit.World:
                    size = size * PixelsPerInch;
                    break;
            }

            // Returns a new GDI+ font owned by the caller; this Gdi font is left unchanged.
            return new System.Drawing.Font(font.Name, size, font.Style, font.m_gdiplusFontUnit, font.CharSet);
        }
	}
}
