/*
 * Holds the fields of a GDI LOGFONT as mutable properties so that a font can be described step by
 * step and then turned into a Gdi Font with Create. A builder can be filled from an existing Gdi
 * Font, from a System.Drawing.Font through a temporary HFONT, or from explicit values. The shorter
 * constructors leave unset fields at the defaults declared below. Pitch and family share one
 * LOGFONT byte: pitch sits in the low four bits and family in the high four, split apart when
 * reading and joined with a bitwise OR when writing. Zoom and Bold are static helpers that derive
 * a new Font from an existing one without a builder.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace C1.Framework.Drawing.Gdi
{
	public sealed class FontBuilder
	{
		#region GDI Logical font struct fields
		/// <summary>
		/// Defaults for constructors that do not set a field: zero height, width, angles and
		/// weight, no style flags, default precisions, quality and pitch, and an empty face name.
		/// </summary>
		private int m_height = 0;
		private int m_width = 0;
		private int m_escapement = 0;
		private int m_orientation = 0;
		private int m_weight = 0;
		private bool m_italic = false;
		private bool m_underline = false;
		private bool m_strikeOut = false;
		/// <summary>
		/// The character set starts at 1, not 0, for builders that are not given one.
		/// </summary>
		private byte m_charSet = 1;
		private FontOutPrecision m_outPrecision = FontOutPrecision.Default;
		private FontClipPrecision m_clipPrecision = FontClipPrecision.Default;
		private FontQuality m_quality = FontQuality.Default;
		private FontPitch m_pitch = FontPitch.Default;
		private FontFamily m_family = FontFamily.DontCare;
		private string m_faceName = string.Empty;
		#endregion GDI Logical font struct fields
		#region ctor & props

		/// <summary>
		/// Takes a snapshot of the font's current LOGFONT, so later changes to the builder do not
		/// affect the font. Each style flag is true only when its stored byte is exactly 1.
		/// </summary>
		public FontBuilder(Font font)
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(font.Handle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);

			m_height = lf.lfHeight;
			m_width = lf.lfWidth;
			m_escapement = lf.lfEscapement;
			m_orientation = lf.lfOrientation;
			m_weight = lf.lfWeight;
			m_italic = (lf.lfItalic == 1);
			m_underline = (lf.lfUnderline == 1);
			m_strikeOut = (lf.lfStrikeOut == 1);
			m_charSet = lf.lfCharSet;
			m_outPrecision = (FontOutPrecision) lf.lfOutPrecision;
			m_clipPrecision = (FontClipPrecision) lf.lfClipPrecision;
			m_quality = (FontQuality) lf.lfQuality;
			// The low four bits are the pitch and the high four the family: a byte of 0x31 gives
			// pitch 0x01 and family 0x30.
			m_pitch = (FontPitch) (byte) (lf.lfPitchAndFamily & (byte)0x0F);
			m_family = (FontFamily) (byte) (lf.lfPitchAndFamily & (byte)0xF0);
			m_faceName = lf.lfFaceName;
		}

		/// <summary>
		/// Throws ArgumentNullException on null. The temporary HFONT from ToHfont is deleted as
		/// soon as its LOGFONT is copied, because every field below is read from that copy.
		/// </summary>
		public FontBuilder(System.Drawing.Font gdiplusFont)
		{
			if (gdiplusFont == null)
				throw new ArgumentNullException();

			IntPtr gdiplusHandle = gdiplusFont != null ? gdiplusFont.ToHfont() : System.Windows.Forms.Control.DefaultFont.ToHfont();

			Win32.LOGFONT lf = new Win32.LOGFONT();
			GdiNative.GetObject(gdiplusHandle, Marshal.SizeOf(typeof(Win32.LOGFONT)), ref lf);
			GdiNative.DeleteObject(gdiplusHandle);

			m_height = lf.lfHeight;
			m_width = lf.lfWidth;
			m_escapement = lf.lfEscapement;
			m_orientation = lf.lfOrientation;
			m_weight = lf.lfWeight;
			m_italic = (lf.lfItalic == 1);
			m_underline = (lf.lfUnderline == 1);
			m_strikeOut = (lf.lfStrikeOut == 1);
			m_charSet = lf.lfCharSet;
			m_outPrecision = (FontOutPrecision)lf.lfOutPrecision;
			m_clipPrecision = (FontClipPrecision)lf.lfClipPrecision;
			m_quality = (FontQuality)lf.lfQuality;
			m_pitch = (FontPitch)(byte)(lf.lfPitchAndFamily & (byte)0x0F);
			m_family = (FontFamily)(byte)(lf.lfPitchAndFamily & (byte)0xF0);
			m_faceName = lf.lfFaceName;
		}

		/// <summary>
		/// The parameter order differs from the LOGFONT layout: escapement comes before width, and
		/// orientation comes after the style flags. Clone and FromLogFont depend on this order.
		/// </summary>
		public FontBuilder(string faceName, FontFamily family, int height, 
			int escapement, int width, int weight, bool italic, bool underline, bool strikeOut, int orientation, 
			byte charSet, FontOutPrecision outPrecision, FontClipPrecision clipPrecision, FontQuality quality, FontPitch pitch)
		{
			m_height = height;
			m_width = width;
			m_escapement = escapement;
			m_orientation = orientation;
			m_weight = weight;
			m_italic = italic;
			m_underline = underline;
			m_strikeOut = strikeOut;
			m_charSet = charSet;
			m_outPrecision = outPrecision;
			m_clipPrecision = clipPrecision;
			m_quality = quality;
			m_pitch = pitch;
			m_family = family;
			m_faceName = faceName;
		}
		public FontBuilder(string faceName, int height)
			: this(faceName, FontFamily.DontCare, height)
		{
		}
		/// <summary>
		/// Sets only face, family and height; every other field keeps its declared default,
		/// including character set 1.
		/// </summary>
		public FontBuilder(string faceName, FontFamily family, int height)
		{
			m_faceName = faceName;
			m_family = family;
			m_height = height;
		}
		public FontBuilder(string faceName, FontFamily family, int height, FontStyle fontStyle)
			: this(faceName, family, height, 0, fontStyle, 0, FontPitch.Default){}

		public FontBuilder(string faceName, FontFamily family, int height, int escapement, FontStyle fontStyle)
			: this(faceName, family, height, escapement, fontStyle, 0, FontPitch.Default) {}

		public FontBuilder(string faceName, FontFamily family, int height, FontStyle fontStyle, int orientation)
			: this(faceName, family, height, 0, fontStyle, orientation, FontPitch.Default) {}

		public FontBuilder(string faceName, FontFamily family, int height, int escapement, FontStyle fontStyle, int orientation)
			: this(faceName, family, height, escapement, fontStyle, orientation, FontPitch.Default) {}

		/// <summary>
		/// Maps style bits onto LOGFONT fields: Bold sets weight 700, the value Font treats as
		/// bold, and the other bits set their flags. Absent bits leave the defaults, so a plain
		/// style gives weight 0. Width and character set are not set here.
		/// </summary>
		public FontBuilder(string faceName, FontFamily family, int height, 
			int escapement, FontStyle fontStyle, int orientation, FontPitch pitch)
		{
			m_height = height;
			m_faceName = faceName;
			m_family = family;

			if((fontStyle & FontStyle.Bold) == FontStyle.Bold)
				m_weight = 700;
			if((fontStyle & FontStyle.Italic) == FontStyle.Italic)
				m_italic = true;
			if((fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
				m_strikeOut = true;
			if((fontStyle & FontStyle.Underline) == FontStyle.Underline)
				m_underline = true;

			m_escapement = escapement;
			m_orientation = orientation;
			m_pitch = pitch;
		}

		public int Height{get{ return m_height;}set{ m_height = value;}}
		
		public int Width{get{ return m_width;}set{ m_width = value;}}

		public int Escapement{get{ return m_escapement;}set{ m_escapement = value;}}

		public int Orientation{ get{ return m_orientation;}set{ m_orientation = value;}}

		public int Weight{get{ return m_weight;}set{ m_weight = value;}}

		public bool Italic{get{ return m_italic;}set{ m_italic = value;}}

		public bool Underline{get{ return m_underline;}set{ m_underline = value;}}

		public bool StrikeOut{get{ return m_strikeOut;}set{ m_strikeOut = value;}}

		public byte CharSet{get{	return m_charSet;}set{	m_charSet = value;}}

		public FontOutPrecision OutPrecision{get{	return m_outPrecision;}set{	m_outPrecision = value;}}

		public FontClipPrecision ClipPrecision{get{	return m_clipPrecision;}set{	m_clipPrecision = value;}}

		public FontQuality Quality{get{	return m_quality;}set{	m_quality = value;}}

		public FontPitch Pitch{get{	return m_pitch;}set{	m_pitch = value;}}

		public FontFamily Family{get{ return m_family;}set{ m_family = value;}}

		public string FaceName{get{	return m_faceName;}set{	m_faceName = value;}}
		#endregion ctor & props
		#region methods

		/// <summary>
		/// Copies every field through the full constructor, so the arguments must follow its
		/// parameter order, not the order of the fields.
		/// </summary>
		public FontBuilder Clone()
		{
			return new FontBuilder(m_faceName, m_family, m_height, m_escapement,
				m_width, m_weight, m_italic, m_underline, m_strikeOut,
				m_orientation, m_charSet, m_outPrecision, m_clipPrecision, 
				m_quality, m_pitch);
		}

		/// <summary>
		/// Produces a new Font that owns its own handle, so the builder can be reused or changed
		/// afterwards without affecting it. Throws SystemErrorException if GDI cannot create the
		/// font.
		/// </summary>
		public Font Create()
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			#region lf setting
			lf.lfHeight = m_height;
			lf.lfWidth = m_width;
			lf.lfEscapement = m_escapement;
			lf.lfOrientation = m_orientation;
			lf.lfWeight = m_weight;
			lf.lfItalic = m_italic ? (byte)1 : (byte)0;
			lf.lfUnderline = m_underline ? (byte)1 : (byte)0;
			lf.lfStrikeOut = m_strikeOut ? (byte)1 : (byte)0;
			lf.lfCharSet = m_charSet;
			lf.lfOutPrecision = (byte)m_outPrecision;
			lf.lfClipPrecision = (byte)m_clipPrecision;
			lf.lfQuality = (byte)m_quality;
			// Joins pitch and family into one byte: pitch 0x01 and family 0x30 give 0x31.
			lf.lfPitchAndFamily = (byte)( ((byte)m_pitch) | ((byte)m_family) );
			lf.lfFaceName = m_faceName;
			#endregion
			return new Font(lf);
		}

        /// <summary>
        /// The HFONT is only a bridge. It is deleted right after System.Drawing.Font.FromHfont, so
        /// the returned GDI+ font is the only object the caller has to release.
        /// </summary>
        [Obsolete("This is method is not suggested to used\nInstead, you can create a Gdi.Font first, then call Font.ToGdiplusFont()")]
		public System.Drawing.Font CreateGdiplusFont()
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			#region lf setting
			lf.lfHeight = m_height;
			lf.lfWidth = m_width;
			lf.lfEscapement = m_escapement;
			lf.lfOrientation = m_orientation;
			lf.lfWeight = m_weight;
			lf.lfItalic = m_italic ? (byte)1 : (byte)0;
			lf.lfUnderline = m_underline ? (byte)1 : (byte)0;
			lf.lfStrikeOut = m_strikeOut ? (byte)1 : (byte)0;
			lf.lfCharSet = m_charSet;
			lf.lfOutPrecision = (byte)m_outPrecision;
			lf.lfClipPrecision = (byte)m_clipPrecision;
			lf.lfQuality = (byte)m_quality;
			lf.lfPitchAndFamily = (byte)( ((byte)m_pitch) | ((byte)m_family) );
			lf.lfFaceName = m_faceName;
			#endregion
			IntPtr hFont = GdiNative.CreateFontIndirect(ref lf);
			System.Drawing.Font f = System.Drawing.Font.FromHfont(hFont);
			GdiNative.DeleteObject(hFont);
			return f;
		}
		#endregion methods

		/// <summary>
		/// The scaled point size is truncated to a whole number before the size constructor runs. A
		/// 9-point font zoomed by 1.5 gives 13.5, which is passed as 13 and then converted to
		/// pixels by that constructor.
		/// </summary>
		public static Font Zoom(Font font, float zoomFactor)
		{
			return new C1.Framework.Drawing.Gdi.Font(font, (int)(font.Size * zoomFactor));
		}
		/// <summary>
		/// Always returns a new instance the caller owns. If the font is already bold this is a
		/// clone; otherwise it is a copy with weight 700 whose italic, underline and strikeout
		/// flags are cleared.
		/// </summary>
		public static Font Bold(Font font)
		{
			if(font.Bold)
				return (Font)font.Clone();
			else
				return new C1.Framework.Drawing.Gdi.Font(font, System.Drawing.FontStyle.Bold);
		}

		#region helpers
		/// <summary>
		/// Splits the packed pitch-and-family byte and treats each style flag as true only when it
		/// equals exactly 1, which matches the Font-based constructor.
		/// </summary>
		internal static FontBuilder FromLogFont(Win32.LOGFONT l)
		{
			return new FontBuilder(l.lfFaceName, 
				(FontFamily)(byte)(l.lfPitchAndFamily & (byte)0xF0),
				l.lfHeight, l.lfEscapement,
				l.lfWidth, l.lfWeight, l.lfItalic == 1, l.lfUnderline == 1, l.lfStrikeOut == 1,
				l.lfOrientation, l.lfCharSet,
				(FontOutPrecision)l.lfOutPrecision,
				(FontClipPrecision)l.lfClipPrecision,
				(FontQuality)l.lfQuality,
				(FontPitch)(byte)(l.lfPitchAndFamily & (byte)0x0F));
		}
		/// <summary>
		/// Packs the builder's fields by the same rules as Create, for callers that need the raw
		/// struct instead of a font handle.
		/// </summary>
		internal static Win32.LOGFONT ToLogFont(FontBuilder fb)
		{
			Win32.LOGFONT lf = new Win32.LOGFONT();
			lf.lfFaceName = fb.m_faceName;
			lf.lfHeight = fb.m_height;
			lf.lfWidth = fb.m_width;
			lf.lfEscapement = fb.m_escapement;
			lf.lfOrientation = fb.m_orientation;
			lf.lfWeight = fb.m_weight;
			lf.lfItalic = fb.m_italic ? (byte)1 : (byte)0;
			lf.lfUnderline = fb.m_underline ? (byte)1 : (byte)0;
			lf.lfStrikeOut = fb.m_strikeOut ? (byte)1 : (byte)0;
			lf.lfCharSet = fb.m_charSet;
			lf.lfOutPrecision = (byte)fb.m_outPrecision;
			lf.lfClipPrecision = (byte)fb.m_clipPrecision;
			lf.lfQuality = (byte)fb.m_quality;
			lf.lfPitchAndFamily = (byte)( ((byte)fb.m_pitch) | ((byte)fb.m_family) );
			lf.lfFaceName = fb.m_faceName;
			return lf;
		}

		#endregion helpers
	}
}
