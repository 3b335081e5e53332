/*
 * Holds one run of text with its character formatting and moves it between RTF, WordML XML and
 * plain text. Font, Culture and ForeColor fall back to the owning paragraph or the document when
 * this run sets none. ReadRtf loops over reader tokens, collecting text and passing formatting
 * words to TryApplyControlWord; when a word is accepted, ApplyFont rebuilds the font and pushes it
 * to the reader. WriteRtf emits a group whose formatting depends on the paragraph style, using
 * WriteFontAttributes, WriteColorAndExpansion and WriteLanguage. Static helpers classify text by
 * character ranges and swap typographic quotes with single-byte codes.
 */
using System;

using C1.Util;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents single word in the <see cref="RtfParagraph"/>.
	/// </summary>
	public class RtfString : RtfObject, IParagraphContent
    {
        /// <summary>
        /// Null means the run inherits its font through the Font getter; ReadRtf fills it in, and
        /// ApplyFont replaces it whenever the reader's current font changes.
        /// </summary>
        internal C1.Util.Font CustomFont;

        private string _text;
		private CultureInfo _culture;
		private bool _isOutline;
		private bool _subscript;
		private bool _superscript;
		private RtfUnderlineStyle _underline;
		private float _expand;
		private Color _foreColor;
		private Color _backColor;
		private float _borderWidth;
		private Color _borderColor;
		/// <summary>
		/// -1 means no \f word has been read for this run, so ApplyFont keeps the name of the font
		/// it was given instead of looking one up by number.
		/// </summary>
		private int _fontNumber;
        /// <summary>
        /// Size and style are accumulated from \fs, \b, \i, \strike and underline words while
        /// reading; ApplyFont turns them into a new font object.
        /// </summary>
        private float _fontSize;
        private FontStyle _fontStyle;
        private RtfBorderStyle _borderStyle;
        private bool _isEastAsia;

        /// <summary>
        /// Initialized instance of the <see cref="RtfString"/> object.
        /// </summary>
        /// <param name="text"></param>
        public RtfString(string text) :
			this((RtfObject)null, text, (C1.Util.Font)null, RtfUnderlineStyle.None)
		{
		}

		/// <summary>
		/// Initialized instance of the <see cref="RtfString"/> object.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		public RtfString(string text, C1.Util.Font font) :
			this((RtfObject)null, text, font, RtfUnderlineStyle.None)
		{
		}

		/// <summary>
		/// Initialized instance of the <see cref="RtfString"/> object.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="font"></param>
		/// <param name="underline"></param>
		public RtfString(string text, C1.Util.Font font, RtfUnderlineStyle underline) :
			this((RtfObject)null, text, font, underline)
		{
		}

		/// <summary>
		/// Creates an empty run attached to an owner, which ReadRtf then fills from the token
		/// stream.
		/// </summary>
		internal RtfString(RtfObject owner) : this(owner, "", null, RtfUnderlineStyle.None) { }

		/// <summary>
		/// SetDefaults runs first so the arguments overwrite it; a font that is underlined with no
		/// explicit style gives Single, so new RtfString("x", underlinedFont) has Underline Single,
		/// while passing Double keeps Double.
		/// </summary>
		private RtfString(RtfObject owner, string text, C1.Util.Font font, RtfUnderlineStyle style) : base(owner)
		{
			SetDefaults();
			this._text = text;
			this.CustomFont = font;
			this._underline = style;
			if (CustomFont != null && _underline == RtfUnderlineStyle.None && this.CustomFont.Underline)
				this._underline = RtfUnderlineStyle.Single;
		}

		/// <summary>
		/// Also called from ResetState. Text, culture, outline, sub/superscript, expansion and the
		/// east-asia flag are not assigned here, so they keep their values across a reset.
		/// _foreColor starts with zero alpha, and the ForeColor getter passes it to
		/// RtfColor.IsEmpty before falling back to the paragraph.
		/// </summary>
		private void SetDefaults()
		{
            _borderStyle = RtfBorderStyle.Single;
			_underline = RtfUnderlineStyle.None;
            _fontStyle = FontStyle.Regular;
			_backColor = Color.FromArgb(0, 255, 255, 255);
			_borderColor = Color.FromArgb(255, 0, 0, 0);
			_foreColor = Color.FromArgb(0, 0, 0, 0);
			_borderWidth = 0f;
			_fontNumber = -1;
			_fontSize = 12f;
		}

		/// <summary>
		/// Gets of sets content of this RTF element.
		/// </summary>
		public string Text
		{
			get
			{
				// A null field reads as an empty string here, but the implicit string conversion
				// returns the raw field and can give null.
				return _text == null ? String.Empty : _text;
			}
			set
			{
				_text = value;
			}
		}

		/// <summary>
		/// Gets of sets font of this RTF element.
		/// </summary>
		public C1.Util.Font Font
		{
            get
            {
				// Lookup order is this run's own font, then the owning paragraph's font, then
				// Document.CurrentFont when there is no paragraph owner.
				if (CustomFont == null)
					return ParagraphOwner == null ? Document.CurrentFont : ParagraphOwner.Font;
				else
					return CustomFont;
            }
            set
			{
				CustomFont = value;
			}
		}

		/// <summary>
		/// Gets of sets banguage settings of this RTF element.
		/// </summary>
		public CultureInfo Culture
		{
			get
			{
				// Without its own culture the run reports the document's p_i value.
				if (_culture == null)
					return Document.p_i;
				return _culture;
			}
			set
			{
				_culture = value;
			}
		}

		/// <summary>
		/// Gets of sets underline effect of this RTF element.
		/// </summary>
		public RtfUnderlineStyle Underline
		{
			get
			{
				return _underline;
			}
			set
			{
				_underline = value;
			}
		}

		/// <summary>
		/// Determines whether the content is processed with language where the words break at character level.
		/// </summary>
		public bool IsEastAsia
        {
			get
            {
				return _isEastAsia;
            }
			set
            {
				_isEastAsia = value;
            }
        }

		/// <summary>
		/// Gets of sets outline effect of this RTF element.
		/// </summary>
		public bool IsOutline
		{
			get
			{
				return _isOutline;
			}
			set
			{
				_isOutline = value;
			}
		}

		/// <summary>
		/// Gets of sets invisible effect of this RTF element.
		/// </summary>
		public bool IsInvisible 
		{
			get
			{
				// Invisibility shares the underline field, so the two exclude each other: setting
				// true replaces any underline style, and setting false sets None even if the style
				// was, say, Double.
				return _underline == RtfUnderlineStyle.Hidden;
			}
			set
			{
				if (value)
				{
					_underline = RtfUnderlineStyle.Hidden;
				}
				else
				{
					_underline = RtfUnderlineStyle.None;
				}
			}
		}

		/// <summary>
		/// Gets of sets horizontal scaling width of this RTF element.
		/// </summary>
		public float Expand
		{
			get
			{
				return _expand;
			}
			set
			{
				_expand = value;
			}
		}

		/// <summary>
		/// Gets of sets superscript effect of this RTF element.
		/// </summary>
		public bool Superscript
		{
			get
			{
				return _superscript;
			}
			set
			{
				_superscript = value;
			}
		}

		/// <summary>
		/// Gets of sets subscript effect of this RTF element.
		/// </summary>
		public bool Subscript
		{
			get
			{
				return _subscript;
			}
			set
			{
				_subscript = value;
			}
		}

		/// <summary>
		/// Gets of sets foreground color of this RTF element.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				// An unset color takes the paragraph's ForeColor, or opaque black when the run has
				// no paragraph owner.
				if (RtfColor.IsEmpty(_foreColor))
				{
					var paragraph = ParagraphOwner;
					if (paragraph != null)
						return paragraph.ForeColor;
					return Color.FromArgb(0xFF, 0, 0, 0);
				}
				return _foreColor;
			}
			set
			{
				_foreColor = value;
			}
		}

		/// <summary>
		/// Gets of sets background color of this RTF element.
		/// </summary>
		public Color BackColor
		{
			get
			{
				return _backColor;
			}
			set
			{
				_backColor = value;
			}
		}

		/// <summary>
		/// Gets of sets border width of this RTF element.
		/// </summary>
		public float BorderWidth
		{
			get
			{
				return _borderWidth;
			}
			set
			{
				_borderWidth = value;
			}
		}

		/// <summary>
		/// Gets of sets border color of this RTF element.
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
			}
		}

		/// <summary>
		/// Gets of sets border line style of this RTF element.
		/// </summary>
		public RtfBorderStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle = value;
			}
		}

		/// <summary>
		/// Gets of sets parent paragraph for this RTF element.
		/// </summary>
		public RtfParagraph Paragraph
		{
			get
			{
				// The paragraph is found two owner levels up: the owner must be an
				// RtfParagraphContent whose own owner is an RtfParagraph; otherwise null.
				var pc = Owner as RtfParagraphContent;
				if (pc == null)
					return null;
				return pc.Owner as RtfParagraph;
			}
		}



		/// <summary>
		/// Determines whether text formatting in this instance equals text formatting in other instance.
		/// </summary>
		/// <param name="other"><see cref="RtfString"/> element to compare.</param>
		/// <returns>true if text formatting in both instances are equal; otherwise false</returns>
		public bool IsEqualAttributes(RtfString other)
		{
			// other must not be null; it is dereferenced. Font number, size, style, culture and
			// the east-asia flag are not compared here, and the font is compared with the !=
			// operator.
			if (CustomFont != other.CustomFont)
				return false;
			if (_underline != other._underline)
				return false;
			if (_foreColor != other._foreColor)
				return false;
			if (_backColor != other._backColor)
				return false;
			if (_superscript != other._superscript)
				return false;
			if (_subscript != other._subscript)
				return false;
			if (_isOutline != other._isOutline)
				return false;
			if (_expand != other._expand)
				return false;
			if (_borderWidth != other._borderWidth)
				return false;
			if (_borderColor != other._borderColor)
				return false;
			if (_borderStyle != other._borderStyle)
				return false;
			// If either text is right-to-left, the other must be both right-to-left and
			// punctuation-only, so a Hebrew word and "ab" never match; when neither is
			// right-to-left, the formatting fields alone decide.
			var thisIsRtl = IsRightToLeft(_text);
			var thisIsPun = IsPunctuation(_text);
			var otherIsRtl = IsRightToLeft(other._text);
			var otherIsPun = IsPunctuation(other._text);
			if (thisIsRtl && (!otherIsRtl || !otherIsPun))
				return false;
			if (otherIsRtl && (!thisIsRtl || !thisIsPun))
				return false;
			return true;
		}




		internal void ResetText(string a)
		{
		}

		/// <summary>
		/// a must be an RtfTokenReader or the casts throw. The display name of b is kept unless a
		/// \f number was read, in which case name and font come from the reader's font table via
		/// GetFontByNumber. When a size is set and differs from b in size or style, a new font
		/// keeps b's GdiCharSet and vertical flag. Example: \fs24\b over a 12pt regular font gives
		/// size 12 and Bold, so a 12pt bold font is built.
		/// </summary>
		internal void ApplyFont(RtfReader a, C1.Util.Font b)
		{
			var name = RtfFont.GetDisplayName(b);
			if (_fontNumber != -1)
			{
				var fd = ((RtfTokenReader)a).p_g.p_c.p_e.GetFontByNumber(_fontNumber);
				name = fd.ShapeKey;
				b = fd.Font;
			}
			if (_fontSize > 0)
			{
				if (b.Size != _fontSize || b.Style != _fontStyle)
				{
					var newFont = new C1.Util.Font(name, _fontSize, _fontStyle);
					newFont.GdiCharSet = b.GdiCharSet;
					newFont.GdiVerticalFont = b.GdiVerticalFont;
					b = newFont;
				}
			}
			// The reader and CustomFont change only when the resulting font differs from the
			// reader's current one; the text color is passed on every call.
			if (b != ((RtfTokenReader)a).p_g.CurrentFont)
			{
				((RtfTokenReader)a).p_g.SetFont(b, false);
				a.ActiveFont = CustomFont = b;
			}
			a.TextColor = ForeColor;
		}

		/// <summary>
		/// Dispatches on the current token's word p_e: property tokens carry a number in p_a, while
		/// plain control tokens have none and so only switch effects on. Returns true for every
		/// recognized word, including langfe, expnd, insrsid, hich and cgrid, which change nothing,
		/// so ReadRtf still calls ApplyFont after them.
		/// </summary>
		internal bool TryApplyControlWord(RtfReader a)
		{
			RtfPropertyToken df = ((RtfTokenReader)a).p_c as RtfPropertyToken;
			if (df != null)
			{
				switch (((RtfTokenReader)a).p_e)
				{
					case "f":
						_fontNumber = df.p_a;
						return true;
					case "fs":
						// \fs counts half-points, so fs24 gives 12f.
						_fontSize = ((float)(df.p_a)) / 2;
						return true;
					case "b":
						// A zero value switches the effect off, so \b0 clears Bold while \b1 sets
						// it.
						if (df.p_a == 0)
						{
							_fontStyle &= ~FontStyle.Bold;
						}
						else
						{
							_fontStyle |= FontStyle.Bold;
						}
						return true;
					case "i":
						if (df.p_a == 0)
						{
							_fontStyle &= ~FontStyle.Italic;
						}
						else
						{
							_fontStyle |= FontStyle.Italic;
						}
						return true;
					case "strike":
						if (df.p_a == 0)
						{
							_fontStyle &= ~FontStyle.Strikeout;
						}
						else
						{
							_fontStyle |= FontStyle.Strikeout;
						}
						return true;
					case "up":
						_superscript = (df.p_a != 0);
						return true;
					case "dn":
						_subscript = (df.p_a != 0);
						return true;
					case "lang":
						// The culture is stored both on this run and on the reader's
						// p_g.CurrentCulture before SaveState is called.
						var culture = C1WordDocument.m_ak(df.p_a);
						((RtfTokenReader)a).p_g.CurrentCulture = _culture = culture;
						a.SaveState();
						return true;
					case "langfe":
					case "langnp":
					case "langfenp":
						return true;
					case "cf":
						// Zero is skipped and leaves the color as it was; any other value is
						// shifted down by one, so cf3 passes 2 to Document.m_am.
						if (df.p_a > 0)
							ForeColor = Document.m_am(df.p_a - 1);
						return true;
					case "highlight":
						if (df.p_a > 0)
							BackColor = Document.m_am(df.p_a - 1);
						return true;
					case "expnd":
						return true;
					case "expndtw":
						// \expndtw is in twips, twentieths of a point, so expndtw40 gives an
						// expansion of 2.
						_expand = ((float)(df.p_a)) / 20;
						return true;
					case "insrsid":
						return true;
				}
			}
			else if (((RtfTokenReader)a).p_c is RtfControlToken)
			{
				switch (((RtfTokenReader)a).p_e)
				{
					case "b":
						_fontStyle |= FontStyle.Bold;
						return true;
					case "i":
						_fontStyle |= FontStyle.Italic;
						return true;
					case "strike":
						_fontStyle |= FontStyle.Strikeout;
						return true;
					case "ul":
						_underline = RtfUnderlineStyle.Single;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulw":
						_underline = RtfUnderlineStyle.ByWord;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "v":
						_underline = RtfUnderlineStyle.Hidden;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulth":
						_underline = RtfUnderlineStyle.Thick;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "uld":
						_underline = RtfUnderlineStyle.Dotted;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulthd":
						_underline = RtfUnderlineStyle.DottedHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "uldb":
						_underline = RtfUnderlineStyle.Double;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "uldash":
						_underline = RtfUnderlineStyle.Dash;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulthdash":
						_underline = RtfUnderlineStyle.DashedHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulldash":
						_underline = RtfUnderlineStyle.DashLong;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulthldash":
						_underline = RtfUnderlineStyle.DashLongHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "uldashd":
						_underline = RtfUnderlineStyle.DotDash;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulthdashd":
						_underline = RtfUnderlineStyle.DotDashHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "uldashdd":
						_underline = RtfUnderlineStyle.DotDotDash;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulthdashdd":
						_underline = RtfUnderlineStyle.DotDotDashHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulwave":
						_underline = RtfUnderlineStyle.Wave;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulhwave":
						_underline = RtfUnderlineStyle.WavyHeavy;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ululdbwave":
						_underline = RtfUnderlineStyle.WavyDouble;
						_fontStyle |= FontStyle.Underline;
						return true;
					case "ulnone":
						_underline = RtfUnderlineStyle.None;
						_fontStyle &= ~FontStyle.Underline;
						return true;
					case "outl":
						_isOutline = true;
						return true;
					case "super":
						_superscript = true;
						return true;
					case "sub":
						_subscript = true;
						return true;
					case "hich":
					case "cgrid":
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Records the starting group depth, resets formatting, then seeds culture from the
		/// document and font, size, style and color from the inherited values and the reader. Each
		/// pass handles the current token and reads the next, passing formattingCounter &gt; 0 to
		/// ReadNextContent; any accepted formatting word zeroes the counter. The run ends when text
		/// is followed by a non-text token, on a structural keyword, when the group closes below
		/// the starting depth, or when no content remains.
		/// </summary>
		internal override void ReadRtf(RtfReader a)
		{
			int i = ((RtfTokenReader)a).p_b;
			ResetState();

			_culture = Document.CurrentCulture;

			if (CustomFont == null)
				CustomFont = Font;

			_fontStyle = CustomFont.Style;
			_fontSize = CustomFont.Size;
			_fontNumber = -1;

			_foreColor = a.TextColor;
			// Starts from the owner's OwnerDocument value, or zero without an RtfParagraphContent
			// owner.
			int formattingCounter;
			RtfParagraphContent rpc = Owner as RtfParagraphContent;
			if (rpc != null)
				formattingCounter = rpc.OwnerDocument;
			else
				formattingCounter = 0;

			bool preloadedLex = true;
			while (preloadedLex) 
			{
				switch (((RtfTokenReader)a).p_d)
				{
					case RtfTokenType.Text2:
						var text = ((RtfTokenReader)a).p_f;
						if (text.Length > 0)
						{
							for (int j = 0; j < text.Length; j++)
							{
								// A character is dropped only when it is the first of the token,
								// is a space, the token has more than one character and p_g.p_p is
								// false: " ab" becomes "ab", but a lone " " is kept because j is
								// also its last index.
								if (j != 0 || ((RtfTokenReader)a).p_g.p_p || j >= text.Length - 1 || text[j] != ' ')
								{
									this._text += text[j];
								}
							}
							// The next token is already loaded here: more text goes straight back
							// to the switch, skipping the read at the bottom of the loop; a symbol
							// adds ";" and ends the run; anything else is marked for reuse so the
							// caller sees it again.
							if (a.ReadNextContent(false, false))
							{
								if (((RtfTokenReader)a).p_d == RtfTokenType.Text2)
								{
									continue;
								}
								else if (((RtfTokenReader)a).p_d == RtfTokenType.Symbol2)
								{
									this._text += ";";
									return;
								}
								else
								{
									a.SetReuseCurrent(true);
									return;
								}
							}
							else
							{
								return;
							}
						}
						break;
					case RtfTokenType.Keyword:
						var s = ((RtfTokenReader)a).p_e;
						switch (s)
						{
							case "chbrdr":
								// The token after \chbrdr is read and its result passed to
								// C1WordDocument.m_ab; the border style then comes from that
								// token's word.
								C1WordDocument.m_ab(a.ReadNextContent(false, false));
								_borderStyle = C1WordDocument.m_ah(((RtfTokenReader)a).p_e);
								formattingCounter = 0;
								break;
							case "shpgrp":
							case "column":
							case "pict":
							case "shppict":
							case "bkmkstart":
							case "bkmkend":
							case "field":
							case "cell":
							case "page":
							case "line":
							case "par":
							case "listtext":
								// These words belong to other objects, so the run ends and leaves
								// the token for the owner to handle.
								a.SetReuseCurrent(true);
								return;
							case "ql":
							case "qc":
							case "qr":
							case "qj":
								// Alignment words go to the owning paragraph's ApplyControlWord,
								// and the reader advances when it accepts them; without an
								// RtfParagraphContent owner the run ends with the token kept for
								// reuse.
								a.SetReuseCurrent(true);
								rpc = Owner as RtfParagraphContent;
								if (rpc != null)
								{
									if (rpc.ParagraphOwner.ApplyControlWord(a))
									{
										a.ReadNextContent(false, false);
									}
								}
								else
								{
									return;
								}
								break;
							default:
								if (TryApplyControlWord(a))
								{
									ApplyFont(a, CustomFont);
									formattingCounter = 0;
								}
								break;
						}
						break;
					case RtfTokenType.Value:
						var cmd = (RtfPropertyToken)((RtfTokenReader)a).p_c;
						switch (((RtfTokenReader)a).p_e)
						{
							case "brdrw":
								// Border width is read in twips, so brdrw10 gives 0.5.
								_borderWidth = ((float)cmd.p_a) / 20;
								formattingCounter = 0;
								break;
							case "brdrcf":
								// Unlike \cf there is no zero check, so the index is always
								// shifted down by one.
								_borderColor = Document.m_am(cmd.p_a - 1);
								formattingCounter = 0;
								break;
							default:
								if (TryApplyControlWord(a))
								{
									ApplyFont(a, CustomFont);
									formattingCounter = 0;
								}
								break;
						}
						break;
					case RtfTokenType.Binary:
					case RtfTokenType.Symbol2:
						// Binary data and symbols inside a run are passed over with
						// RtfDocumentSection.SkipToken.
						RtfDocumentSection.SkipToken(a);
						break;
					case RtfTokenType.GroupStart:
					case RtfTokenType.GroupEnd:
						var text2 = (RtfGroupToken)((RtfTokenReader)a).p_c;
						// The run closes only when the reader's depth has fallen below the depth
						// recorded at the start and the group token's p_b flag is set; otherwise
						// the depth comparison is passed to C1WordDocument.m_ab.
						if (i > ((RtfTokenReader)a).p_b && text2.p_b)
						{
							return;
						}
						C1WordDocument.m_ab(i <= ((RtfTokenReader)a).p_b);
						break;
					default:
						RtfDocumentSection.SkipToken(a);
						break;
				}
				preloadedLex = a.ReadNextContent(false, formattingCounter > 0);
			}
		}

		/// <summary>
		/// Always writes one bracketed group. With no named style on the paragraph, full formatting
		/// and language are written; for list text the list level's ShapeKey supplies formatting;
		/// for a styled paragraph only differences from the style are written. A named style that
		/// is neither list text nor has a Paragraph writes no character formatting.
		/// </summary>
		internal override void WriteRtf(RtfWriter a)
		{
			a.BeginGroup();
			var text = this._text == null ? String.Empty : this._text;

			var par = this.ParagraphOwner;
            // List text is a paragraph itself, so the style is taken from the paragraph that owns
            // the list text.
            RtfListText listText = par as RtfListText;
            if (listText != null)
                par = listText.ParagraphOwner;
            var style = par == null ? null : par.Style;
			if (String.IsNullOrEmpty(style?.Name))
			{
                WriteFontAttributes(a);
                if (_isOutline)
                    a.WriteKeyword("outl");
                WriteColorAndExpansion(a);
                WriteLanguage(a);
			}
			else if (listText != null)
			{
                RtfListLevel level = listText.FindListLevel(Document);
                if (level != null)
                {
                    level.ShapeKey.WriteFontAttributes(a);
                    level.ShapeKey.WriteColorAndExpansion(a);

					// Characters above 0xF000 up to 0xF0FF keep only their low byte, so 0xF0B7
					// becomes 0xB7; 0xF000 itself is left as it is.
					var sb = new StringBuilder(text);
					for (int i = 0; i < sb.Length; i++)
					{
						int ch = sb[i];
						if (ch > 0xF000 & ch <= 0xF0FF)
							sb[i] = (char)(ch & 0xFF);
					}
                    text = sb.ToString();
                }
			}
			else if (style.Paragraph != null)
			{
				// Font attributes are written only when the run's effective font differs from the
				// style's font. Color and expansion follow only for an explicit non-black
				// foreground that differs from the style, a differing back color, or a positive
				// expansion; a negative expansion alone writes nothing here.
				if (!Font.Equals(style.Paragraph.Font))
					WriteFontAttributes(a);
				if (
					(!RtfColor.IsEmpty(_foreColor) && !RtfColor.IsBlack(_foreColor) && _foreColor != style.Paragraph.ForeColor)
					|| BackColor != style.Paragraph.BackFilling
					|| Expand > 0)
				{
					WriteColorAndExpansion(a);
				}
			}

			// A border needs both a positive width and a style other than None; the color index is
			// written only for non-black borders, shifted up by one like \cf.
			if (_borderWidth > 0 && _borderStyle != RtfBorderStyle.None)
			{
				a.WriteKeyword("chbrdr");
				a.WriteKeyword(C1WordDocument.m_ai(_borderStyle));
				a.WriteControlWord("brdrw", _borderWidth);
				if (!RtfColor.IsBlack(_borderColor))
				{
					a.WriteControlWord("brdrcf", 1 + Document.m_al(_borderColor));
				}
			}

			// An empty run writes \par instead of text. The writer's p_a is set from the font's
			// GdiCharSet before WriteText, and names starting with "Symbol" or equal to
			// "Wingdings" are flagged as symbol fonts.
			if (text.Length > 0)
			{
				bool isSymbol = Font.Name.StartsWith("Symbol") || Font.Name.Equals("Wingdings");
				a.p_a = Font.GdiCharSet;
				a.WriteText(text, true, isSymbol);
			}
			else
			{
				a.WriteKeyword("par");
			}

			a.EndGroup();
		}

		internal void WriteFontAttributes(RtfWriter a)
		{
			WriteFontFormatting(a, Document, Font, Underline);
		}

		/// <summary>
		/// Static so callers can write formatting for any font and underline style. The underline
		/// keyword comes only from d, not from the font's own Underline flag, and None writes
		/// nothing. \fs is in half-points truncated to int: 10.5 gives 21, and 10.75 also gives 21.
		/// </summary>
		internal static void WriteFontFormatting(RtfWriter a, C1WordDocument b, C1.Util.Font c, RtfUnderlineStyle d = RtfUnderlineStyle.None)
		{
			if (c.Bold)
				a.WriteKeyword("b");

			if (c.Italic)
				a.WriteKeyword("i");

			if (c.Strikeout)
				a.WriteKeyword("strike");

			switch (d)
			{
				case RtfUnderlineStyle.Single:
					a.WriteKeyword("ul");
					break;
				case RtfUnderlineStyle.ByWord:
					a.WriteKeyword("ulw");
					break;
				case RtfUnderlineStyle.Hidden:
					a.WriteKeyword("v");
					break;
				case RtfUnderlineStyle.Thick:
					a.WriteKeyword("ulth");
					break;
				case RtfUnderlineStyle.Dotted:
					a.WriteKeyword("uld");
					break;
				case RtfUnderlineStyle.DottedHeavy:
					a.WriteKeyword("ulthd");
					break;
				case RtfUnderlineStyle.Double:
					a.WriteKeyword("uldb");
					break;
				case RtfUnderlineStyle.Dash:
					a.WriteKeyword("uldash");
					break;
				case RtfUnderlineStyle.DashedHeavy:
					a.WriteKeyword("ulthdash");
					break;
				case RtfUnderlineStyle.DashLong:
					a.WriteKeyword("ulldash");
					break;
				case RtfUnderlineStyle.DashLongHeavy:
					a.WriteKeyword("ulthldash");
					break;
				case RtfUnderlineStyle.DotDash:
					a.WriteKeyword("uldashd");
					break;
				case RtfUnderlineStyle.DotDashHeavy:
					a.WriteKeyword("ulthdashd");
					break;
				case RtfUnderlineStyle.DotDotDash:
					a.WriteKeyword("uldashdd");
					break;
				case RtfUnderlineStyle.DotDotDashHeavy:
					a.WriteKeyword("ulthdashdd");
					break;
				case RtfUnderlineStyle.Wave:
					a.WriteKeyword("ulwave");
					break;
				case RtfUnderlineStyle.WavyHeavy:
					a.WriteKeyword("ulhwave");
					break;
				case RtfUnderlineStyle.WavyDouble:
					a.WriteKeyword("ululdbwave");
					break;
			}

			a.WriteControlWord("f", b.p_c.p_e.GetNumberByFont(c));
			a.WriteControlWord("fs", (int)(c.Size * 2));
		}

		/// <summary>
		/// rtlch is written when the text is right-to-left. The foreground is written as a color
		/// index unless it is transparent, or unless b is true and the color is black; a non-empty
		/// transparent foreground writes \v instead.
		/// </summary>
		internal void WriteColorAndExpansion(RtfWriter a, bool b = false)
		{
			var par = ParagraphOwner;
			if (IsRightToLeft(_text))
			{
				a.WriteKeyword("rtlch");
			}

			if (_superscript)
			{
				a.WriteKeyword("super");
			}
			if (_subscript)
			{
				a.WriteKeyword("sub");
			}
			var color = ForeColor;
			if ((!b || !RtfColor.IsBlack(color)) && !RtfColor.IsTransparent(color))
				a.WriteControlWord("cf", 1 + Document.m_al(color));
			else if (!RtfColor.IsEmpty(color) && RtfColor.IsTransparent(color))
				a.WriteKeyword("v");

			// Highlight is written only when it differs from the paragraph's fill, or there is no
			// paragraph, and is not transparent.
			if (par == null || !RtfColor.AreEqual(par.BackFilling, _backColor))
				if (!RtfColor.IsTransparent(_backColor))
				a.WriteControlWord("highlight", 1 + Document.m_al(_backColor));

			// Skipped for CJK text. \expnd is the expansion in quarter points, clamped to -7..56:
			// 2.5 gives 10, 20 gives 80 and is clamped to 56, -3 gives -12 and is clamped to -7.
			if (_expand != 0 && !IsCJK(this._text))
			{
				a.WriteControlWord("expnd", Math.Max(Math.Min((int)(_expand * 4), 56), -7));
				a.WriteControlWord("expndtw", _expand);
			}
		}

		/// <summary>
		/// The same LCID is written for both \lang and \langfe.
		/// </summary>
		internal void WriteLanguage(RtfWriter a)
		{
			var lcid = Culture.TextInfo.LCID;
			a.WriteControlWord("lang", lcid);
			a.WriteControlWord("langfe", lcid);
		}

		internal override void ReadXml(System.Xml.XmlReader a)
		{
		}

		/// <summary>
		/// Writes a w:r element whose rPr comes from WriteRunProperties with this run alone,
		/// followed by a w:t holding Text.
		/// </summary>
		internal override void WriteXml(System.Xml.XmlWriter a)
		{
			var ns = "http://schemas.microsoft.com/office/word/2003/wordml";
			a.WriteStartElement("w", "r", ns);
			
			WriteRunProperties(a, Document, new RtfString[] { this });

			// set the text
			a.WriteStartElement("w", "t", ns);
			a.WriteString(this.Text);
			a.WriteEndElement();
			a.WriteEndElement();
		}

		/// <summary>
		/// Writes only the properties shared by every run in strs, which must hold at least one
		/// element since strs[0] is read. A shared font name gives rFonts, wx:font and the
		/// half-point sizes; bold, italic and strike need all runs true. An underline is kept only
		/// if every run's Font is underlined and every Underline matches, and only five styles
		/// produce an element.
		/// </summary>
		internal static void WriteRunProperties(System.Xml.XmlWriter a, C1WordDocument b, RtfString[] strs)
        {
			var ns = "http://schemas.microsoft.com/office/word/2003/wordml";
			a.WriteStartElement("w", "rPr", ns);

			// font's parameters
			var font = strs[0].Font;

			// font family and name
			foreach (RtfString item in strs)
			{
				if (!item.Font.Name.Equals(font.Name))
				{
					font = null;
					break;
				}
			}
			if (font != null)
			{
				a.WriteStartElement("w", "rFonts", ns);
				a.WriteAttributeString("w", "ascii", ns, font.Name);
				a.WriteAttributeString("w", "h-ansi", ns, font.Name);
				a.WriteEndElement();
				var ns1 = "http://schemas.microsoft.com/office/word/2003/auxHint";
				a.WriteStartElement("wx", "font", ns1);
				a.WriteAttributeString("wx", "val", ns1, font.Name);
				a.WriteEndElement();
			}

			// bold
			var isBold = true;
			foreach (var item in strs)
				if (!item.Font.Bold)
				{
					isBold = false;
					break;
				}
			if (isBold)
			{
				a.WriteStartElement("w", "b", ns);
				a.WriteEndElement();
			}

			// italic
			var isItalic = true;
			foreach (var item in strs)
				if (!item.Font.Italic)
				{
					isItalic = false;
					break;
				}
			if (isItalic)
			{
				a.WriteStartElement("w", "i", ns);
				a.WriteEndElement();
			}

			// strikeout
			var isStrikeout = true;
			foreach (var item in strs)
				if (!item.Font.Strikeout)
				{
					isStrikeout = false;
					break;
				}
			if (isStrikeout)
			{
				a.WriteStartElement("w", "strike", ns);
				a.WriteEndElement();
			}

			// text decoration
			var decoration = strs[0].Underline;
			foreach (var item in strs)
				if (!item.Font.Underline || item.Underline != decoration)
				{
					decoration = RtfUnderlineStyle.None;
					break;
				}
			switch (decoration)
			{
				case RtfUnderlineStyle.Single:
					a.WriteStartElement("w", "sibgle", ns);
					a.WriteEndElement();
					break;
				case RtfUnderlineStyle.ByWord:
					a.WriteStartElement("w", "byword", ns);
					a.WriteEndElement();
					break;
				case RtfUnderlineStyle.Hidden:
					a.WriteStartElement("w", "hidden", ns);
					a.WriteEndElement();
					break;
				case RtfUnderlineStyle.Dotted:
					a.WriteStartElement("w", "dotted", ns);
					a.WriteEndElement();
					break;
				case RtfUnderlineStyle.Double:
					a.WriteStartElement("w", "double", ns);
					a.WriteEndElement();
					break;
				case RtfUnderlineStyle.None:
					break;
			}

			// color
			var color = strs[0].ForeColor;
			// The color is cleared to zero alpha when any run differs or it equals the document's
			// p_f value, and then skipped by the IsEmpty test; the highlight below works the same
			// way.
			foreach (var item in strs)
				if (color != item.ForeColor || color == b.p_f)
				{
					color = Color.FromArgb(0x00, 0, 0, 0);
					break;
				}
			if (!RtfColor.IsEmpty(color))
			{
				var hex = C1WordDocument.m_at(color, false);
				a.WriteStartElement("w", "color", ns);
				a.WriteAttributeString("w", "val", ns, hex);
				a.WriteEndElement();
			}

			// hi-lighter
			var hiliter = strs[0].BackColor;
			foreach (var item in strs)
				if (hiliter != item.BackColor || hiliter == b.p_f)
				{
					hiliter = Color.FromArgb(0x00, 0, 0, 0);
					break;
				}
			if (!RtfColor.IsEmpty(hiliter))
			{
				string hex;
				// Named colors use their lower-case name; others use the six RGB hex digits of the
				// ARGB value, so FF123456 gives "123456".
				if (hiliter.IsNamedColor)
					hex = hiliter.Name.ToLower();
				else
					hex = hiliter.ToArgb().ToString("X8").Substring(2, 6);
				a.WriteStartElement("w", "highlight", ns);
				a.WriteAttributeString("w", "val", ns, hex);
				a.WriteEndElement();
			}

			// size
			if (font != null)
			{
				// Half-points again: a 10.5pt font writes "21" to both sz and sz-cs.
				var s = ((int)(font.Size * 2)).ToString();
				a.WriteStartElement("w", "sz", ns);
				a.WriteAttributeString("w", "val", ns, s);
				a.WriteEndElement();
				a.WriteStartElement("w", "sz-cs", ns);
				a.WriteAttributeString("w", "val", ns, s);
				a.WriteEndElement();
			}

			// language
			var culture = strs[0].Culture;
			foreach (var item in strs)
			{
				// CultureInfo has no == overload, so this compares instances; a mismatch drops the
				// element, and a match writes the upper-cased name, so "en-US" gives "EN-US".
				if (culture != item.Culture)
				{
					culture = null;
					break;
				}
			}
			if (culture != null)
			{
				a.WriteStartElement("w", "lang", ns);
				a.WriteAttributeString("w", "val", ns, culture.Name.ToUpper());
				a.WriteEndElement();
			}

			// end of the element
			a.WriteEndElement();
		}

		internal override void ReadText(System.IO.TextReader a)
		{
		}

		internal override void WriteText(System.IO.TextWriter a)
		{
			// Writes Text, so a null field produces nothing.
			a.Write(this.Text);
		}

		/// <summary>
		/// Gets string content of the element.
		/// </summary>
		/// <returns>Element's string content.</returns>
		public override string GetTextValue()
		{
			return this.Text;
		}

		internal override void ResetState()
		{
			base.ResetState();
			SetDefaults();
		}

		/// <summary>
		/// Adds this run's own font with SetFont and its colors through m_al to the document's
		/// tables; the border color is always added, fore and back colors only when not
		/// transparent.
		/// </summary>
		internal override void RegisterColors(C1WordDocument a)
		{
			if (CustomFont != null)
				a.SetFont(CustomFont, true);
			var color = ForeColor;
			if (!RtfColor.IsTransparent(color))
				a.m_al(color);
			if (!RtfColor.IsTransparent(_backColor))
				a.m_al(_backColor);
			a.m_al(_borderColor);
		}

		/// <summary>
		/// Determines whether text contains Unicode values.
		/// </summary>
		/// <param name="text">Text to check.</param>
		/// <returns>true if text containts some Unicode symbols; otherwise false.</returns>
		public static bool IsUnicode(string text)
		{
			// Any character above 0xFF counts: "é" (0xE9) gives false, "€" (0x20AC) gives true.
			// text must not be null.
			for (int i=0; i<text.Length; i++)
			{
				if (text[i] > 0xFF)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines whether text contains "Landuage-East Asian" symbols (split by character words).
		/// </summary>
		/// <param name="text">Text to check.</param>
		/// <returns>true if text contains "Far-East" symbols; otherwise fasle.</returns>
		public static bool IsCJK(string text)
        {
			// True as soon as one character falls in 0x2E80–0xD7FF, 0xF900–0xFAFF or
			// 0xFE30–0xFE4F; "A" (0x41) gives false.
			for(int i = 0; i < text.Length; i++)
            {
				var ch = text[i];
				if (ch >= 0x2E80 && ch <= 0xD7FF )
                {
					return true;
                }
				if (ch >= 0xF900 && ch <= 0xFAFF)
                {
					return true;
                }
				if (ch >= 0xFE30 && ch <= 0xFE4F)
				{
					return true;
				}
			}
			return false;
        }
		/// <summary>
		/// Code point bounds used only by IsRightToLeft.
		/// </summary>
		private const int ahebrewLowVal = 0x0590;
		private const int ahebrewHighVal = 0x05FF;
		private const int aarabicLowVal = 0x0600;
		private const int aarabicBHighVal = 0x06FF;
		private const int archFormALowVal = 0xFB50;
		private const int archFormAHighVal = 0xFDFF;
		private const int archFormBLowVal = 0xFE70;
		private const int archFormBHighVal = 0xFEFE;

		/// <summary>
		/// Determines whether text contains symbols written in right-to-left style.
		/// </summary>
		/// <param name="text">Text to check.</param>
		/// <returns>true if text contains right-to-left symbols; otherwise false.</returns>
		public static bool IsRightToLeft(string text)
		{
			// Needs two characters of the same group with no other character between them; the
			// Hebrew range is one group and the three Arabic ranges share the other. Counts are
			// kept per group and reset only by characters outside both, so Hebrew, space, Hebrew
			// gives false, while Hebrew, Arabic, Hebrew reaches two Hebrew and gives true.
			if (text == null || text.Length == 0)
				return false;

			int amount = 0;
			int hebrewCount = 0;
			foreach (var a in text)
			{
				if (a >= ahebrewLowVal && a <= ahebrewHighVal)
				{
					++hebrewCount;
					if (hebrewCount > 1)
					{
						return true;
					}
				}
				//arabic
				else if ((a >= aarabicLowVal && a <= aarabicBHighVal) || (a >= archFormALowVal && a <= archFormAHighVal) || (a >= archFormBLowVal && a <= archFormBHighVal))
				{
					++amount;
					if (amount > 1)
					{
						return true;
					}
				}
				else
				{
					amount = hebrewCount = 0;
				}
			}

			return false;
		}

		/// <summary>
		/// Determines whether text contains only punctuation.
		/// </summary>
		/// <param name="text">Text to check.</param>
		/// <returns>true if text contains only punctuation; otherwise false.</returns>
		public static bool IsPunctuation(string text)
		{
			// Whitespace counts as punctuation here, and an empty string gives true: "., " is
			// true, "a." is false.
			for (int i = 0; i < text.Length; i++)
			{
				if (!char.IsPunctuation(text, i) && !char.IsWhiteSpace(text, i))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Provides conversation from RTF string to standard <see cref="string"/>.
		/// </summary>
		/// <param name="str">String to convert.</param>
		/// <returns>Conveted string.</returns>
		public static implicit operator string(RtfString str)
		{
			// Returns the raw field, which can be null unlike Text; a null str throws.
			return str._text;
		}

		/// <summary>
		/// Maps seven typographic characters to codes 0x91–0x97, the reverse of ConvertAnsiQuotes.
		/// A space at index 0 is dropped unless b is true, so " “x”" becomes "\x93x\x94" by
		/// default.
		/// </summary>
		internal static string ConvertSmartQuotes(string a, bool b = false)
		{
			var sb = new StringBuilder(a.Length);
			for (int i = 0; i < a.Length; i++)
			{
				var ch = a[i];
				switch (ch)
				{
					case ' ':
						if (i > 0 | b)
							sb.Append(ch);
						continue;
					case '‘':
						sb.Append('\x91');
						continue;
					case '’':
						sb.Append('\x92');
						continue;
					case '“':
						sb.Append('\x93');
						continue;
					case '”':
						sb.Append('\x94');
						continue;
					case '•':
						sb.Append('\x95');
						continue;
					case '–':
						sb.Append('\x96');
						continue;
					case '—':
						sb.Append('\x97');
						continue;
					default:
						sb.Append(ch);
						continue;
				}
			}

			return sb.ToString();
		}

		/// <summary>
		/// Besides the seven reverse mappings, every character below a space, such as '\n' or '\t',
		/// becomes '¶'.
		/// </summary>
		internal static string ConvertAnsiQuotes(string a)
		{
			var sb = new StringBuilder(a.Length);
			for (int i = 0; i < a.Length; i++)
			{
				char ch = a[i];
				if (ch < ' ')
				{
					sb.Append('¶');
				}
				else if (ch == '\x91')
				{
					sb.Append('‘');
				}
				else if (ch == '\x92')
				{
					sb.Append('’');
				}
				else if (ch == '\x93')
				{
					sb.Append('“');
				}
				else if (ch == '\x94')
				{
					sb.Append('”');
				}
				else if (ch == '\x95')
				{
					sb.Append('•');
				}
				else if (ch == '\x96')
				{
					sb.Append('–');
				}
				else if (ch == '\x97')
				{
					sb.Append('—');
				}
				else
				{
					sb.Append(ch);
				}
			}

			return sb.ToString();
		}
	}
}
