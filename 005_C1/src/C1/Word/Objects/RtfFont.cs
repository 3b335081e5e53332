/*
 * Represents one entry of an RTF font table: a font number, a family keyword, a character set, a
 * panose string, a name and an optional alternate name, all tied to a Font object that is created
 * on demand. The entry is filled either from a Font through Initialize or by ReadRtf parsing a
 * font group. In both cases UpdateFontInfo derives family, panose and character set from a
 * FontSubSet lookup or from built-in panose tables. WriteRtf and WriteXml then emit these values
 * as an RTF font group or an XML font element. The Family and Panose getters recompute values that
 * are still empty.
 */
using System;
using System.Text;
using C1.Util;

namespace C1.Word.Objects
{
	/// <summary>
	/// Summary description for RtfFont.
	/// </summary>
	public class RtfFont : RtfObject
	{
		/// <summary>
		/// The subset is looked up by the font's name, bold flag and italic flag only, so size and
		/// other style bits do not change which subset is found.
		/// </summary>
		internal static FontSubSet FindSubSet(Font a)
		{
			return FontSubSet.GetFontSubSet(new FontKey(a.Name, a.Bold, a.Italic));
		}

		/// <summary>
		/// A name made only of spaces falls back to Name, because the original name is used only
		/// when something other than whitespace is left after trimming.
		/// </summary>
		internal static string GetDisplayName(Font a)
		{
			string s = a.OriginalFontName;
			if((s != null) && (s.Trim().Length > 0))
			{
				return s;
			}
			return a.Name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfFont"/> class.
		/// </summary>
		/// <param name="font">The font object, that contains height, name and character set.</param>
		public RtfFont(Font font)
		{
			Initialize(font);
		}

		internal RtfFont()
		{
		}

		/// <summary>
		/// A subset supplied here is stored before Initialize runs, so UpdateFontInfo uses it and
		/// does not search for one.
		/// </summary>
		internal RtfFont(Font a, FontSubSet b)
		{
			this.subSet = b;
			Initialize(a);
		}

		/// <summary>
		/// The stored name prefers the original font name over Name, which is the same rule
		/// IsSameFont uses, so an object built from a Font later compares equal to that Font.
		/// </summary>
		private void Initialize(Font a)
		{
			this.name = a.Name;
			if(!string.IsNullOrEmpty(a.OriginalFontName))
			{
				this.name = a.OriginalFontName;
			}
			this.font = a;
			// Passing false fills only the family, panose and character set that are still empty;
			// on a new object all three are empty, so all three are derived here.
			UpdateFontInfo(a.Style, false);
		}

		/// <summary>
		/// Gets font's number.
		/// </summary>
		public int Number
		{
			get { return this.number; }
			internal set { this.number = value; }
		}

		/// <summary>
		/// Gets or sets the GDI character set value of this font.
		/// </summary>
		public int CharSet
		{
			get { return this.charSet; }
			// The value is cast to byte and only its low eight bits are kept; for example, 256 is
			// stored as 0.
			internal set { this.charSet = (byte) value; }
		}

		/// <summary>
		/// Gets or sets font's name.
		/// </summary>
		internal string OwnerDocument
		{
			get 
			{
				// Before a Font exists this returns the stored name. Afterwards it returns the
				// Font's Name, which can differ from the stored name when the Font has an original
				// font name.
				if(this.font == null) return this.name;
				return this.font.Name;
			}
			set { this.name = value; }
		}

		internal string ShapeKey
		{
			get { return this.name; }
		}

		internal Font Font
		{
			get
			{
				// On first access a 12-point regular Font is created, named from OwnerDocument,
				// which at that point is still the stored name. WriteFontElement and the implicit
				// conversion therefore always get a Font.
				if(this.font == null)
				{
					FontStyle style = FontStyle.Regular;
					this.font = GetAproximateFont(12f, style);
					UpdateFontInfo(style);
				}
				return this.font;
			}
			private set
			{
				this.font = value;
			}
		}

		/// <summary>
		/// Get a <see cref="Font"/> object alike to this <see cref="RtfFont"/> object.
		/// </summary>
		public Font GetAproximateFont(float fontSize, FontStyle style)
		{
			// A new Font is built on each call; the object's own Font is left unchanged.
			return new Font(OwnerDocument, fontSize, style);
		}

		internal void SetFont(Font a)
		{
			// The new Font must carry the same name under IsSameFont's rule, otherwise
			// ArgumentException is thrown before any state changes.
			if ( !IsSameFont(a)) throw new ArgumentException();
			Font = a;
			// Passes true, so family, panose and character set are recomputed from the new font.
			UpdateFontInfo(a.Style, true);
		}

		internal bool IsSameFont(Font a)
		{
			string s = a.Name;
            if (!string.IsNullOrEmpty(a.OriginalFontName))
			{
				s = a.OriginalFontName;
			}
			// The comparison is case-sensitive, so "Face" and "face" count as different fonts.
			return this.name.Equals(s);
		}

		internal override void ReadRtf(RtfReader a)
		{
			// Name and family are reset first. A group with no family keyword therefore ends with
			// "nil", and group text can still supply the name.
			this.name = "";
			this.family = "nil";
			// n is one level below the depth at entry. Keywords at exactly this depth are read as
			// family keywords, and deeper keywords are read as nested destinations such as panose,
			// falt or fname.
			int n = ((RtfTokenReader)a).Depth + 1;
			while (a.ReadNextContent(true, false))
			{
				RtfTokenType tokenType = ((RtfTokenReader)a).TokenType;
				switch (tokenType)
				{
					case RtfTokenType.Keyword:
                        RtfControlToken control = (RtfControlToken)((RtfTokenReader)a).Token;
						if (n == ((RtfTokenReader)a).Depth)
						{
							switch (control.Name)
							{
								case "fbidi":
									break;
								case "ftech":
								case "froman":
								case "fswiss":
								case "fdecor":
								case "fmodern":
								case "fnil":
									// The leading letter is dropped, so "fswiss" is stored as
									// "swiss"; WriteRtf adds it back as "f" + Family.
									this.family = control.Name.Substring(1);
									break;
								default:
									break;
							}
						}
						else
						{
							switch (control.Name)
							{
								case "panose":
									// For panose, falt and fname the value comes from the next
									// content token. If the reader has no more content, the method
									// returns without building a Font.
									if (!a.ReadNextContent(false, false)) 
									{
										return;
									}
									this.panose = ((RtfTokenReader)a).Text;
									break;
								case "falt":
									if (!a.ReadNextContent(false, false)) 
									{
										return;
									}
									this.altName = ((RtfTokenReader)a).Text;
									break;
								case "fname":
									if (!a.ReadNextContent(false, false)) 
									{
										return;
									}
									this.name = ((RtfTokenReader)a).Text;
									break;
                                default:
									break;
							}
						}
						continue;
					case RtfTokenType.Text2:
                        RtfText text = (RtfText)((RtfTokenReader)a).Token;
						// Text is taken as the name only at the group's own depth and only while
						// the name is still empty, for example when no fname has set it first.
						// Spaces and semicolons are trimmed from both ends, so "MyFace;" becomes
						// "MyFace".
						if (n == ((RtfTokenReader)a).Depth && this.name == "")
						{
							this.name = text.Text.Trim(' ', ';');
						}
						continue;
					case RtfTokenType.Value:
                        RtfPropertyToken property = (RtfPropertyToken)((RtfTokenReader)a).Token;
						switch (((RtfTokenReader)a).Keyword)
						{
							case "fprq":
								break;
							case "f":
								this.number = property.Value;
								break;
							case "fcharset":
								// Besides being stored, the parsed character set is also handed to
								// the reader's CharSet.
								CharSet = (byte)property.Value;
								((RtfTokenReader)a).CharSet = CharSet;
								break;
							default:
								break;
						}
						continue;
					case RtfTokenType.GroupStart:
                        RtfGroupToken group = (RtfGroupToken)((RtfTokenReader)a).Token;
                        // A closed group token at depth n - 1 or less ends the font group. The
                        // Font is built at that point from the parsed name, or from the family
                        // word if no name was found, at 12 points regular, with its GDI character
                        // set taken from the parsed value.
                        if (n - 1 >= ((RtfTokenReader)a).Depth && group.IsClosed)
                        {
                            string fontName = string.IsNullOrEmpty(this.name) ? family : this.name;
                            this.Font = new Font(fontName, 12f, FontStyle.Regular);
                            this.Font.GdiCharSet = this.charSet;
                            // Passing false keeps the parsed family, panose and character set and
                            // fills only the ones that are still empty.
                            UpdateFontInfo(this.Font.Style);
                            return;
                        }
                        // Any other group start must stay within the font group, unless the group
                        // started at the outermost level, where n is 1.
                        C1WordDocument.Assert(n == 1 || n >= ((RtfTokenReader)a).Depth);
						continue;
					case RtfTokenType.GroupEnd:
						bool closed = ((RtfGroupToken)((RtfTokenReader)a).Token).IsClosed;
						continue;
					case RtfTokenType.Binary:
						continue;
					case RtfTokenType.Symbol2:
						continue;
					default:
						break;
				}
				// Only token types without their own case reach this call, because every handled
				// case ends with continue.
				RtfDocumentSection.SkipToken(a);
			}
		}

		internal override void WriteRtf(RtfWriter a)
		{
			a.BeginGroup();
			a.WriteControlWord("f", this.number);
			a.WriteKeyword("f" + Family);
			// Character sets 0 and 1 are both written as 0.
			if (this.charSet <= 1)
			{
				a.WriteControlWord("fcharset", 0);
			}
			else
			{
				a.WriteControlWord("fcharset", this.charSet);
			}
			// The panose and falt destinations are written only when a value is present, each in
			// its own destination group, with the name written between them.
			if(this.panose != null)
			{
				a.BeginDestination();
				a.WriteKeyword("panose");
				a.WriteText(Panose, true, false);
				a.EndGroup();
			}
			a.WriteText(this.name, true, false);
			if (this.altName != null)
			{
				a.BeginDestination();
				a.WriteKeyword("falt");
				a.WriteText(this.altName, true, false);
				a.EndGroup();
			}
			a.EndGroup();
		}

		internal override void ReadXml(System.Xml.XmlReader a)
		{
		}

		internal override void WriteXml(System.Xml.XmlWriter a)
		{
			WriteFontElement(a);
		}

		private void WriteFontElement(System.Xml.XmlWriter a)
		{
			string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";
			a.WriteStartElement("w", "font", xmlns);
			a.WriteAttributeString("w", "name", xmlns, OwnerDocument);
			// Reading Font creates a default font if none exists yet. The altNames element is
			// written only when the original name differs from the name attribute.
			string originalFontName = Font.OriginalFontName;
			if (!originalFontName.Equals(OwnerDocument))
			{
				a.WriteStartElement("w", "altNames", xmlns);
				a.WriteAttributeString("w", "val", xmlns, originalFontName);
				a.WriteEndElement();
			}
			a.WriteStartElement("w", "panose-1", xmlns);
			a.WriteAttributeString("w", "val", xmlns, Panose);
			a.WriteEndElement();
			a.WriteStartElement("w", "charset", xmlns);
			// The character set is written as two uppercase hexadecimal digits, so 2 becomes "02";
			// the family and pitch elements carry fixed values.
			a.WriteAttributeString("w", "val", xmlns, Font.GdiCharSet.ToString("X2"));
			a.WriteEndElement();
			a.WriteStartElement("w", "family", xmlns);
			a.WriteAttributeString("w", "val", xmlns, "Auto");
			a.WriteEndElement();
			a.WriteStartElement("w", "pitch", xmlns);
			a.WriteAttributeString("w", "val", xmlns, "variable");
			a.WriteEndElement();
			a.WriteEndElement();
		}

		internal override void ReadText(System.IO.TextReader a)
		{

		}

		internal override void WriteText(System.IO.TextWriter a)
		{

		}

		/// <summary>
		/// Returns textual representation of RtfFont object, which is empty string.
		/// </summary>
		public override string GetTextValue()
		{
			return string.Empty;
		}

		/// <summary>
		/// With b true, family, panose and character set are all recomputed. With b false, only the
		/// ones still empty are filled, and a character set of 0 or 1 counts as empty. fixedPitch
		/// is cleared first and set again only from the subset or the courierPanose branch.
		/// </summary>
		private void UpdateFontInfo(FontStyle a, bool b = false)
		{
			byte[] array = null;
			bool flag = false;
			int num = 0;
			this.fixedPitch = false;
			if (this.subSet == null)
			{
				// Any exception from the lookup is swallowed and subSet stays null, so the
				// built-in tables below are used instead.
				try
				{
					this.subSet = RtfFont.FindSubSet(this.font);
				}
				catch (Exception)
				{
				}
			}
			if (this.subSet != null)
			{
				this.fixedPitch = this.subSet.IsFixedPitch;
				num = this.subSet.FamilyClass;
				flag = this.subSet.IsFontSpecific;
				array = this.subSet.Panose;
			}
			else
			{
				// The built-in index picks a table: 13 gives dingbatsPanose, 12 gives symbolPanose
				// plus the font-specific flag, 8 to 11 give timesPanose, 4 to 7 give
				// helveticaPanose, and 0 to 3 give courierPanose plus fixed pitch. Any other index
				// leaves the array null.
				int builtInIndex = FontSubSet.GetBuiltInIndex(this.font.Name, this.font.Bold, this.font.Italic, false, false, false);
				this.font.Name.ToLower();
				if (builtInIndex == 13)
				{
					array = RtfFont.dingbatsPanose;
				}
				else if (builtInIndex == 12)
				{
					array = RtfFont.symbolPanose;
					flag = true;
				}
				else if (builtInIndex >= 8 && builtInIndex < 12)
				{
					array = RtfFont.timesPanose;
				}
				else if (builtInIndex >= 4 && builtInIndex < 8)
				{
					array = RtfFont.helveticaPanose;
				}
				else if (builtInIndex >= 0 && builtInIndex < 4)
				{
					array = RtfFont.courierPanose;
					this.fixedPitch = true;
				}
			}
			// With panose bytes, the first byte decides the family and the second byte is checked
			// only when the first is 2. For example, helveticaPanose starts 2, 11 and is not fixed
			// pitch, so it gives "swiss". symbolPanose starts with 5, so it gives "decor".
			if (b || string.IsNullOrEmpty(this.family))
			{
				if (array != null)
				{
					byte b2 = array[0];
					if (b2 == 3)
					{
						this.family = "script";
					}
					else if (b2 == 4 || b2 == 5)
					{
						this.family = "decor";
					}
					else if (b2 == 2)
					{
						if (this.fixedPitch)
						{
							this.family = "modern";
						}
						else
						{
							byte b3 = array[1];
							if (b3 >= 11 && b3 <= 13)
							{
								this.family = "swiss";
							}
							else
							{
								this.family = (flag ? "tech" : "roman");
							}
						}
					}
					else
					{
						this.family = "nil";
					}
				}
				else
				{
					// Without panose bytes, fixed pitch gives "modern" first. After that, a
					// nonzero family class from the subset gives "swiss", and anything else gives
					// tech or roman depending on the font-specific flag.
					if (this.fixedPitch)
					{
						this.family = "modern";
					}
					else if (num != 0)
					{
						this.family = "swiss";
					}
					else
					{
						this.family = (flag ? "tech" : "roman");
					}
				}
			}
			// Each byte becomes two uppercase hex digits, so a ten-byte table gives twenty
			// characters; bytes 2, 11 start the string as "020B". When no array is available, the
			// panose keeps its previous value.
			if (b || string.IsNullOrEmpty(this.panose))
			{
				StringBuilder stringBuilder = new StringBuilder();
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						stringBuilder.Append(array[i].ToString("X2"));
					}
					this.panose = stringBuilder.ToString();
				}
			}
			// A character set of 0 or 1 is treated as unset and replaced by the Font's GdiCharSet.
			if (b || this.charSet <= 1)
			{
				this.CharSet = this.font.GdiCharSet;
			}
		}

		internal bool IsFixedPitch
		{ get { return fixedPitch; } }

		internal string Family
		{
			get
			{
				// The value is filled on demand with b false, so values set earlier through the
				// setter or ReadRtf are kept.
				if (string.IsNullOrEmpty(this.family))
				{
					this.UpdateFontInfo(FontStyle.Regular, false);
				}
				return this.family;
			}
			set { this.family = value; }
		}

		internal string Panose
		{
			get
			{
				if (string.IsNullOrEmpty(this.panose))
				{
					this.UpdateFontInfo(FontStyle.Regular, false);
				}
				return this.panose;
			}
			set { this.panose = value; }
		}

		/// <summary>
		/// The conversion goes through the Font property, so a default 12-point font is created if
		/// none exists yet.
		/// </summary>
		public static implicit operator Font (RtfFont rtfFont)
		{
			return rtfFont.Font;
		}

		/// <summary>
		/// These ten-byte tables are used by UpdateFontInfo only when no subset is available.
		/// </summary>
		private static byte[] timesPanose = new byte[]
		{
			2,
			2,
			6,
			3,
			5,
			4,
			5,
			2,
			3,
			4
		};

		private static byte[] sansSerifPanose = new byte[]
		{
			2,
			11,
			5,
			2,
			4,
			2,
			4,
			2,
			2,
			3
		};

		private static byte[] helveticaPanose = new byte[]
		{
			2,
			11,
			6,
			4,
			2,
			2,
			2,
			2,
			2,
			4
		};

		private static byte[] dingbatsPanose = new byte[]
		{
			5,
			3,
			1,
			2,
			1,
			5,
			9,
			6,
			7,
			3
		};

		private static byte[] symbolPanose = new byte[]
		{
			5,
			5,
			1,
			2,
			1,
			7,
			6,
			2,
			5,
			7
		};

		private static byte[] courierPanose = new byte[]
		{
			2,
			7,
			3,
			9,
			2,
			2,
			5,
			2,
			4,
			4
		};

		private Font font;

		private int number;

		private string name;

		/// <summary>
		/// The field is a byte, and the CharSet setter cuts wider values down to this size.
		/// </summary>
		private byte charSet;

		private string panose;

		/// <summary>
		/// The family is stored without the leading "f" of the RTF keyword, for example "roman".
		/// </summary>
		private string family;

		private bool fixedPitch;

		private string altName;

		/// <summary>
		/// Set by the internal constructor or found through FindSubSet; once it is set,
		/// UpdateFontInfo does not search again.
		/// </summary>
		private FontSubSet subSet;
	}
}
