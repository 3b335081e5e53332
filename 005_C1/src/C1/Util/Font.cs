using C1.Excel;
using C1.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace C1.Util
{
	/// <summary>
	/// Specifies the font family enumeration.
	/// </summary>
	public enum BuildInFont
	{
		/// <summary>
		/// Specifies a monospaced font.
		/// </summary>
		Courier,
		/// <summary>
		/// Specifies a sans serif font.
		/// </summary>
		Helvetica,
		/// <summary>
		/// Specifies a serif font.
		/// </summary>
		TimesRoman,
		/// <summary>
		/// Specifies Symbol font.
		/// </summary>
		Symbol,
		/// <summary>
		/// Specifies ZapfDingbats font.
		/// </summary>
		ZapfDingbats
	}

	/// <summary>
	/// Defines a font object for drawing text.
	/// </summary>
	public class Font
	{
		string _fontName;
		string _origFontName;
		float _sizeInPoints;
		FontStyle _style;
		FontSubSet _subSet;
		byte _charSet;
		bool _vertical;
		bool _rightToLeft;
		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with the specified attributes.
		/// </summary>
		/// <param name="name">A string representation of the name of the font family for this font.</param>
		/// <param name="sizeInPoints">The size of the font in points.</param>
		/// <param name="style">The style of the font.</param>
		public Font(string name, float sizeInPoints, FontStyle style)
		{
			_fontName = name;
			_sizeInPoints = sizeInPoints;
			_style = style;
		}
		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with the specified attributes.
		/// </summary>
		/// <param name="name">A string representation of the name of the font family for this font.</param>
		/// <param name="sizeInPoints">The size of the font in points.</param>
		public Font(string name, float sizeInPoints)
			: this(name, sizeInPoints, FontStyle.Regular)
		{
		}

		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with specified attributes from existing font object.
		/// </summary>
		/// <param name="font">The existing font object to copy attributes from.</param>
		/// <param name="style">The style of the font.</param>
		public Font(Font font, FontStyle style)
			: this(font._fontName, font._sizeInPoints, style)
		{
			_origFontName = font._origFontName;
			_subSet = font._subSet;
		}
		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with specified attributes from external file.
		/// </summary>
		/// <param name="style">The style of the font.</param>
		/// <param name="sizeInPoints">The size of the font in points.</param>
		/// <param name="stream">Stream containing the external file data.</param>
		public Font(FontStyle style, float sizeInPoints, Stream stream)
			: this(string.Empty, sizeInPoints, style)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				stream.CopyTo(ms);
				// The stream is copied in full from its current position; the caller keeps
				// ownership of the stream and it is not closed here.
				SetSubset(RawFontSubSet.GetFontSubSet(ms.ToArray()));
			}
		}
		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with specified attributes from raw font subset.
		/// </summary>
		/// <param name="style">The style of the font.</param>
		/// <param name="sizeInPoints">The size of the font in points.</param>
		/// <param name="subset">Raw font subset to copy attributes from.</param>
		public Font(FontStyle style, float sizeInPoints, FontSubSet subset)
			: this(string.Empty, sizeInPoints, style)
		{
			SetSubset(subset);
		}
		/// <summary>
		/// Initializes a new instance of the C1PdfDocument.Font class with specified attributes from font data.
		/// </summary>
		/// <param name="style">The style of the font.</param>
		/// <param name="sizeInPoints">The size of the font in points.</param>
		/// <param name="fontData">Font data.</param>
		public Font(FontStyle style, float sizeInPoints, byte[] fontData)
			: this(string.Empty, sizeInPoints, style)
		{
			SetSubset(RawFontSubSet.GetFontSubSet(fontData));
		}
		/// <summary>
		/// The font name is taken from the subset data, and the subset is registered by name and by
		/// bold/italic flags.
		/// </summary>
		void SetSubset(FontSubSet subset)
		{
			_fontName = subset.FontName;
			subset.fontKey = new FontKey(_fontName, Bold, Italic);
			FontSubSet.AddKnownSubset(subset);
			_subSet = subset;

		}
		/// <summary>
		/// Gets the face name of this C1PdfDocument.Font.
		/// </summary>
		public string Name
		{
			get { return _fontName; }
		}
		/// <summary>
		/// Gets the size of this font in points.
		/// </summary>
		public float Size
		{
			get { return _sizeInPoints; }
		}
		/// <summary>
		/// Gets the style of this font.
		/// </summary>
		public FontStyle Style
		{
			get { return _style; }
		}
		/// <summary>
		/// Gets a value indicating whether this font is bold.
		/// </summary>
		public bool Bold
		{
			get { return (_style & FontStyle.Bold) != 0; }
		}
		/// <summary>
		/// Gets a value indicating whether this font is italic.
		/// </summary>
		public bool Italic
		{
			get { return (_style & FontStyle.Italic) != 0; }
		}
		/// <summary>
		/// Gets a value indicating whether this font is underlined.
		/// </summary>
		public bool Underline
		{
			get { return (_style & FontStyle.Underline) != 0; }
		}
		/// <summary>
		/// Gets a value indicating whether this font is striking out text.
		/// </summary>
		public bool Strikeout
		{
			get { return (_style & FontStyle.Strikeout) != 0; }
		}
		/// <summary>
		/// Gets or sets a value specifying the GDI character set.
		/// </summary>
		public byte GdiCharSet
		{
			get { return _charSet; }
			set { _charSet = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this font has GDI vertical orientation.
		/// </summary>
		public bool GdiVerticalFont
		{
			get { return _vertical; }
			set { _vertical = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether this font should be rendered right to left.
		/// </summary>
		public bool RightToLeft
		{
			get { return _rightToLeft; }
			set { _rightToLeft = value; }
		}
		/// <summary>
		/// Gets the height of this font in document units.
		/// </summary>
		public float Height
		{
			// Subset metrics are in units of 1/1000 em. For example, size 10 with Height 900 and
			// ExternalLeading 200 gives 11; with no subset the result equals the size.
			get { return (_sizeInPoints * (_subSet != null ? _subSet.Height + _subSet.ExternalLeading : 1000)) / 1000f; }
		}
		/// <summary>
		/// Gets or sets the name of original font. This may differ from pdf font name if specified font is missing.
		/// </summary>
		public string OriginalFontName
		{
			get { return (!string.IsNullOrEmpty(_origFontName)) ? _origFontName : Name; }
			set { _origFontName = value; }
		}

		internal float SizeInPoints
		{
			get { return _sizeInPoints; }
		}

		/// <summary>
		/// Returns a GrapeCity.Documents.Text.Font based on this font.
		/// </summary>
		public static implicit operator GrapeCity.Documents.Text.Font(Font font)
		{
			if (font._subSet is GcFontSubSet s)
				// special case.
				return s.Font;

			// Matching is by substring of the lowercased original name; any name not matched here
			// falls back to the bundled Arial.
			string fontName = font.OriginalFontName.ToLower();

			if (fontName.Contains("courier") || fontName.Contains("lucida"))
				return GetResourceFont("Courier");
			if (fontName.Contains("times"))
				return GetResourceFont("Times");
			if (fontName.Contains("symbol"))
				return GetResourceFont("Symbol");
			if (fontName.Contains("dings"))
				return GetResourceFont("Wingding");

			return XLFont.GetResourceFont("Arial");
		}

		/// <summary>
		/// Loads the subset on first use, falling back to Arial when the named font is not found,
		/// and caches the result.
		/// </summary>
		internal FontSubSet GetOrLoadSubSet()
		{
			if (_subSet == null)
			{
				_subSet = FontSubSet.GetFontSubSet(OriginalFontName, Bold, Italic);
				if (_subSet == null)
					_subSet = FontSubSet.GetFontSubSet("Arial", Bold, Italic);
			}
			return _subSet;
		}

		public static GrapeCity.Documents.Text.Font GetResourceFont(BuildInFont buildIn)
		{
			switch (buildIn)
			{
				case BuildInFont.Courier: return GetResourceFont("Courier");
				case BuildInFont.Helvetica: return XLFont.GetResourceFont("Arial");
				case BuildInFont.TimesRoman: return GetResourceFont("Times");
				case BuildInFont.Symbol: return GetResourceFont("Symbol");
				case BuildInFont.ZapfDingbats: return GetResourceFont("Wingding");
			}
			return null;
		}

		public static BuildInFont GetBuiltIn(
			string fontName,
			bool sansSerif = false,
			bool fixedPitch = false,
			bool symbol = false)
		{
			var ln = fontName.ToLower();

			if (ln.Contains("symbol") || symbol) return BuildInFont.Symbol;
			if (ln.Contains("ding")) return BuildInFont.ZapfDingbats;

			if (ln.Contains("helvetica")) return BuildInFont.Helvetica;

			if (ln.Contains("courier") || ln.Contains("lucida") || ln.Contains("system") || ln.Contains("fixed") || fixedPitch)
				return BuildInFont.Courier;

			if (!sansSerif)
			{
				if (ln.Contains("times") || ln.Contains("roman") || ln.Contains("cambria") || ln.Contains("georgia"))
					return BuildInFont.TimesRoman;
				// not recognized...
			}
			return BuildInFont.Helvetica;
		}

		public static GrapeCity.Documents.Text.Font GetResourceFont(string name)
		{
			var assembly = Assembly.GetExecutingAssembly();
			// Each bundled font is a zip resource that holds a .ttf file of the same name; when
			// there is no such entry, the result is null.
			using (var s = assembly.GetManifestResourceStream("C1.Pdf.Resources." + name + ".zip"))
			{
				using (var zf = new C1ZipFile(s))
				{
					var ze = zf.Entries[name + ".ttf"];
					if (ze != null)
						return GrapeCity.Documents.Text.Font.FromStream(ze.OpenReader(), -1, false);
				}
			}
			return null;
		}

		/// <summary>
		/// (Internal) Create a Font based on Grapecity.Documents.Text.Font.
		/// </summary>
		public static Font Create(GrapeCity.Documents.Text.Font font, float sizeInPoints, FontStyle style = FontStyle.Regular)
		{
			// Returns null when no subset can be made from the font.
			FontSubSet ss = GcFontSubSet.GetFontSubSet(font);
			if (ss != null)
				return new Font(style, sizeInPoints, ss);

			return null;
		}

		/// <summary>
		/// Create a Font based on font name, size and style.
		/// </summary>
		/// <param name="fontName">FontName</param>
		/// <param name="sizeInPoints">Font size</param>
		/// <param name="style">Fontstyle</param>
		public static Font Create(string fontName, float sizeInPoints, FontStyle style = FontStyle.Regular)
		{
			bool bold = (style & FontStyle.Bold) != 0;
			bool italic = (style & FontStyle.Italic) != 0;
			FontSubSet ss = FontSubSet.GetFontSubSet(fontName, bold, italic);
			if (ss != null)
				return new Font(style, sizeInPoints, ss);
			return null;
		}

		/// <summary>
		/// Serves as a hash function for the Font object, suitable for use in hashing algorithms and data structures such as a hash table.
		/// </summary>
		/// <returns>A hash code for the Font object.</returns>
		public override int GetHashCode()
		{
			// The hash code is based on the name, size and style, which Equals also compares.
			return (Name != null ? Name.GetHashCode() : 0) ^ Size.GetHashCode() ^ ((int)Style * 397);
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current Font object.
		/// </summary>
		/// <param name="obj">The object to compare with the current Font object.</param>
		/// <returns>true if the specified object is a Font object equal to the current Font object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			if (base.Equals(obj))
				return true;
			Font f = obj as Font;
			if (f != null)
			{
				if (Name != f.Name)
					return false;
				if (Size != f.Size)
					return false;
				if (Style != f.Style)
					return false;
				// Height depends on the loaded subset, so fonts with the same name and size can
				// still compare unequal.
				if (Height != f.Height)
					return false;
				if (GdiCharSet != f.GdiCharSet)
					return false;
				if (GdiVerticalFont != f.GdiVerticalFont)
					return false;
				if (OriginalFontName != f.OriginalFontName)
					return false;
				return true;
			}
			return false;
		}

		public static implicit operator XLFont(Font font)
		{
			FontStyle fs = font.Style;
			bool bold = (fs & FontStyle.Bold) != 0;
			bool italic = (fs & FontStyle.Italic) != 0;
			bool strikeout = (fs & FontStyle.Strikeout) != 0;
			XLUnderlineStyle ul = ((fs & FontStyle.Underline) != 0) ? XLUnderlineStyle.Single : XLUnderlineStyle.None;
			string name = font.OriginalFontName;
			// The "@" prefix marks a vertical font, and Create(XLFont) strips it again.
			if (font.GdiVerticalFont)
				name = "@" + name;
			return new XLFont(
				name, font.Size,
				bold, italic, strikeout, default(XLFontScript), ul,
				System.Drawing.Color.Black, 0
				);
		}

		public static Font Create(XLFont xlf)
		{
			var sn = xlf.FontName;
			FontStyle fs = FontStyle.Regular;
			if (xlf.Bold) fs |= FontStyle.Bold;
			if (xlf.Italic) fs |= FontStyle.Italic;
			if (xlf.Strikeout) fs |= FontStyle.Strikeout;
			if (xlf.Vertical)
				sn = sn.TrimStart('@');
			if (xlf.Underline != XLUnderlineStyle.None) fs |= FontStyle.Underline;
			return new Font(sn, xlf.FontSize, fs)
			{
				GdiCharSet = xlf.CharSet,
				GdiVerticalFont = xlf.Vertical
			};
		}

		public static GrapeCity.Documents.Text.TextFormat GetTextFormat(Font font, System.Drawing.Color clr)
		{
			var dr = GrapeCity.Documents.Text.TextDecorations.None;
			if (font.Strikeout)
				dr |= GrapeCity.Documents.Text.TextDecorations.LineThrough;
			if (font.Underline)
				dr |= GrapeCity.Documents.Text.TextDecorations.Underline;
			GrapeCity.Documents.Text.FontStyle s = GrapeCity.Documents.Text.FontStyle.Normal;
			if (font.Bold && font.Italic)
				s = GrapeCity.Documents.Text.FontStyle.BoldItalic;
			else
			if (font.Italic)
				s = GrapeCity.Documents.Text.FontStyle.Italic;
			else
			if (font.Bold)
				s = GrapeCity.Documents.Text.FontStyle.Bold;

			return new GrapeCity.Documents.Text.TextFormat()
			{
				Font = font,
				FontBold = font.Bold,
				FontStyle = s,
				FontItalic = font.Italic,
				FontName = font.Name,
				FontSize = font.Size,
				ForeColor = clr,
				Underline = font.Underline,
				Strikethrough = font.Strikeout,
				Superscript = false,
				Subscript = false,
				TextDecorations = dr,
			};
		}

	}
}
