using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using C1.Util;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents instance of paragraph.
	/// </summary>
	public class RtfParagraph : RtfFilledObject, IRtfContent, IEnumerable, IDocumentContent, IContent
	{
		/// <summary>
		/// Space between lines in font size, by default.
		/// </summary>
		public const float DefaultSpaceBetweenLines = 12f;

		#region Fields
		private RtfParagraphContent _content;
		private RtfParagraphStyle _style;
		private RtfHorizontalAlignment _alignment;
		private Util.Font _font;
		private Color _foreColor;
		private float _firstLineIndent;
		private float _leftIndent;
		private float _rightIndent;
		private float _spaceBefore;
		private float _spaceAfter;
		private float _spaceBetweenLines;
		private float _leading;
		/// <summary>
		/// -1 is the "not set" value. The shown code only stores and returns it.
		/// </summary>
		private int _leftChars = -1;
		private int _itap;
		private int _ls;
		private int _ilvl;
		private bool _clipped;
		private bool _wordWrap;
		private bool _pageBreakBefore;
		private RtfTextFlow _textFlow;
		private float _height;
		private List<float> _tabIndents;
		private float _phPos;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfParagraph"/> class.
		/// </summary>
		public RtfParagraph()
		{
			_content = new RtfParagraphContent(this);
			_tabIndents = new List<float>();
			this.Init();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RtfParagraph"/>
		/// class with specified owner.
		/// </summary>
		public RtfParagraph(RtfObject owner)
			: base(owner)
		{
			_content = new RtfParagraphContent(this);
			_tabIndents = new List<float>();
			this.Init();
		}
		/// <summary>
		/// bIgnoreFull is true for \plain. It keeps line spacing, text flow and alignment, and
		/// resets colour, wrapping, clipping, list membership, table depth and the direct font.
		/// </summary>
		private void Init(bool bIgnoreFull = false)
		{
			if (!bIgnoreFull)
			{
				_spaceBetweenLines = DefaultSpaceBetweenLines;
				_textFlow = RtfTextFlow.LeftToRight;
				_alignment = RtfHorizontalAlignment.Undefined;
			}
			// A fully transparent black means "no direct colour". ForeColor then reports opaque
			// black instead.
			_foreColor = Color.FromArgb(0, 0, 0, 0);
			_wordWrap = _clipped = true;
			// -1 in both _ls and _ilvl means the paragraph belongs to no list.
			_ilvl = _ls = -1;
			_itap = 0;
			_font = null;
		}

		#region Object Model
		/// <summary>
		/// Gets or sets the indent of the first line of text.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Single"/> representing the indent of the first line.
		/// </returns>
		public float FirstLineIndent
		{
			get { return _firstLineIndent; }
			set { _firstLineIndent = value; }
		}
		/// <summary>
		/// Gets or sets the paragraph left margin.
		/// </summary>
		/// <returns>
		/// The paragraph left margin.
		/// </returns>
		public int LeftChars
		{
			get { return _leftChars; }
			set { _leftChars = value; }
		}

		/// <summary>
		/// Gets or sets the indent on the left of the document content.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Single"/> representing the indent.
		/// </returns>
		public float LeftIndent
		{
			get { return _leftIndent; }
			set { _leftIndent = value; }
		}
		/// <summary>
		/// Gets or sets the indent on the right of the document content.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Single"/> representing the indent.
		/// </returns>
		public float RightIndent
		{
			get { return _rightIndent; }
			set { _rightIndent = value; }
		}
		/// <summary>
		/// Gets or sets the indent before the paragraph in twips.
		/// </summary>
		/// <returns>
		/// THe <see cref="T:System.Single"/> representing the indent before the paragraph in twips.
		/// </returns>
		public float SpacesBefore
		{
			get { return _spaceBefore; }
			// Zero or negative input is stored as 0.0001 rather than 0. Because 0.0001 is
			// positive, the "> 0" checks in WriteParagraphFormatting still write sb/sa after such
			// a set.
			set { _spaceBefore = (value > 0) ? value : 0.0001f; }
		}
		/// <summary>
		/// Gets or sets the indent after the paragraph in twips.
		/// </summary>
		/// <returns>
		/// THe <see cref="T:System.Single"/> representing the indent after the paragraph in twips.
		/// </returns>
		public float SpacesAfter
		{
			get { return _spaceAfter; }
			// Zero or negative input is stored as 0.0001, the same as SpacesBefore.
			set { _spaceAfter = (value > 0) ? value : 0.0001f; }
		}
		/// <summary>
		/// Gets or sets the space between lines of the paragraph.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Single"/> representing the space between lines.
		/// </returns>
		public float SpaceBetweenLines
		{
			get { return _spaceBetweenLines; }
			set { _spaceBetweenLines = value; }
		}
		/// <summary>
		/// Gets or sets the default tab indent.
		/// </summary>
		/// <returns>The <see cref="float"/> that represents tab indent in twips.</returns>
		public float[] TabIndents
		{
			// The getter returns a copy, so changing the returned array does not change the
			// paragraph. A null list is returned as an empty array.
			get { return _tabIndents == null ? new float[0] : _tabIndents.ToArray(); }
			set
			{
				// A null or empty array clears all tab stops by dropping the list, not by emptying
				// it.
				if (value == null || value.Length == 0)
				{
					_tabIndents = null;
					return ;
				}
				if (_tabIndents == null)
					_tabIndents = new List<float>();
				// The new array replaces all existing entries. Setting {10} over {5, 20, 30}
				// leaves {10}.
				_tabIndents.Clear();
				for (int i = 0; i < value.Length; i++)
				{
					if (i < _tabIndents.Count)
						_tabIndents[i] = value[i];
					else _tabIndents.Add(value[i]);
				}
				// The list is kept sorted so that tx stops are written in ascending order.
				_tabIndents.Sort();
			}
		}
		/// <summary>
		/// Specified data content which will be printed in current paragraph.
		/// </summary>
		/// <returns>
		/// The <see cref="RtfParagraphContent"/> object.
		/// </returns>
		public RtfParagraphContent Content
		{
			get { return _content; }
		}
		/// <summary>
		/// Gets or sets the paragraph style, which influent on paragraph's formatting.
		/// <seealso cref="Content"/>
		/// </summary>
		/// <returns>
		/// The <see cref="RtfParagraphStyle"/> object.
		/// </returns>
		public RtfParagraphStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				_style = value;
			}
		}
		/// <summary>
		/// Gets or sets the font used for the text in the paragraph.
		/// </summary>
		/// <returns>
		/// The font object.
		/// </returns>
		public C1.Util.Font Font
		{
			// Resolution order is the direct font, then the style's paragraph font, then the
			// document default.
			get { 
				if(_font == null)
				{
					if (_style == null)
						return Document._defFont;
					return _style.Paragraph.Font;
				}
				return _font; 
			}
			set { _font = value; }
		}
		/// <summary>
		/// Gets or sets the color used for the text in the paragraph.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Drawing.Color"/> that represents the color of paragraph.
		/// </returns>
		public Color ForeColor
		{
			get
			{
				return RtfColor.IsEmpty(_foreColor) ? Color.FromArgb(255, 0, 0, 0) : _foreColor;
			}
			set
			{
				if (_foreColor != value)
				{
					// A colour change is pushed into every text run already in the paragraph. Runs
					// added later do not get it.
					foreach (RtfObject obj in _content)
					{
						RtfString rs = obj as RtfString;
						if(rs != null)
							rs.ForeColor = value;
					}
					_foreColor = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the horizontal alignment of the paragraph.
		/// <seealso cref="RtfHorizontalAlignment"/>
		/// </summary>
		/// <returns>One of the <see cref="RtfHorizontalAlignment"/> values.
		/// </returns>
		public RtfHorizontalAlignment Alignment
		{
			get
			{
				// A style alignment other than Undefined wins over this paragraph's own alignment,
				// so setting Alignment has no visible effect while such a style is attached.
				if (_style != null && _style.Paragraph.Alignment != RtfHorizontalAlignment.Undefined)
					return _style.Paragraph.Alignment;
				return _alignment;
			}
			set
			{
				// The setter also updates the document's current alignment, which later paragraphs
				// may pick up.
				Document.CurrentAlignment = _alignment = value;
			}
		}
		/// <summary>
		/// Gets or sets the vertical distance between lines in this paragraph.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Single"/> that represents the vertical distance between lines.
		/// </returns>
		public float Leading
		{
			get { return _leading; }
			set { _leading = value; }
		}
		/// <summary>
		/// Gets or sets the value indicating whether text content is clipped at the layout rectangle.
		/// </summary>
		/// <returns>
		/// <b>true</b> if text content is clipped at the layout rectangle;
		/// <b>false</b> if characters and lines will flow beyond the bottom edge.
		/// This property has no affect on characters that flow beyond the left or right edge.
		/// Default value is <b>true</b>.
		/// </returns>
		public bool Clipped
		{
			get { return _clipped; }
			set { _clipped = value; }
		}
		/// <summary>
		/// Gets or sets the value indicating whether text content breaks lines.
		/// </summary>
		/// <returns>
		/// <b>true</b> to break lines; otherwise, <b>false</b>. Default value is <b>true</b>.
		/// </returns>
		public bool WordWrap
		{
			get { return _wordWrap; }
			set { _wordWrap = value; }
		}
		/// <summary>
		/// Gets or sets the value indicating whether currently paragraph has a page break before it.
		/// </summary>
		/// <returns>
		/// <b>true</b> if paragraph has a page break before it; otherwise, <b>false</b>.
		/// </returns>
		public bool PageBreakBefore
		{
			get { return _pageBreakBefore; }
			set { _pageBreakBefore = value; }
		}
		/// <summary>
		/// Gets or sets the text flow orientation.
		/// </summary>
		/// <returns>
		/// One of the <see cref="RtfTextFlow"/> values.
		/// </returns>
		public RtfTextFlow TextFlow
		{
			get { return _textFlow; }
			set { _textFlow = value; }
		}
		/// <summary>
		/// Gets or sets the height of the paragraph in twips.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Single"/> that represents the height of paragraph in twips .
		/// </returns>
		public float Height
		{
			get { return _height; }
			set { _height = value; }
		}
		/// <summary>
		/// Gets plain text from the paragraph.
		/// </summary>
		internal string OwnerDocument
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (RtfObject obj in Content)
				{
					if (obj is RtfString)
						sb.Append(((RtfString)obj).Text);
					else sb.Append(Environment.NewLine);
				}
				return sb.ToString();
			}
		}

		internal int ShapeKey
		{
			// An explicit \itap greater than 1 is used as the depth. Otherwise the depth is the
			// number of enclosing RtfCell ancestors.
			get { return _itap > 1 ? _itap : Owner.CountAncestors(typeof(RtfCell)); }
		}

		internal int HasRightBorder
		{
			get { return _ls; }
		}
		internal int HasBottomBorder
		{
			get { return _ilvl; }
		}
		internal float HasHorizontalGrid
		{
			get { return _phPos; }
			set { _phPos = value; }
		}

		internal bool HasVerticalGrid
		{
			get
			{
				// This is true only when every item is an RtfString with empty text. It is also
				// true for an empty paragraph.
				foreach (RtfObject obj in this)
				{
					RtfString rs = obj as RtfString;
					if (rs == null || rs.Text != "")
						return false;
				}
				return true;
			}
		}

		internal CultureInfo IsNoBorder
		{
			get
			{
				// This returns the one culture shared by the runs. If the runs use more than one
				// culture, it falls back to the document's current language.
				CultureInfo defLang = Document.CurrentLanguage;
				CultureInfo ci = defLang;
				foreach (RtfObject obj in this)
				{
					RtfString rs = obj as RtfString;
					if (rs != null)
					{
						// After the first run, a run with a different culture is treated as mixed,
						// and the default is returned. A run whose culture equals the default does
						// not end the scan.
						if (ci != defLang && ci != rs.Culture)
							return defLang;
						ci = rs.Culture;
					}
				}
				return ci;
			}
		}
		#endregion
		#region List Members
		
		/// <summary>
		/// Specified the object no currently placed on this paragraph.
		/// </summary>
		/// <returns>
		/// The <see cref="RtfObject"/> object.
		/// </returns>
		public RtfObject Current
		{
			get { return _content.Current; }
		}
		/// <summary>
		/// Specified a count of objects currently placed on this paragraph.
		/// </summary>
		/// <returns>
		/// The <see cref="T:System.Int32"/> that represents the count objects on the paragraph.
		/// </returns>
		public int Count
		{
			get { return _content.Count; }
		}
		/// <summary>
		/// Adds an object to current paragraph.
		/// </summary>
		/// <param name="obj">
		/// The object to be appended to the end of current paragraph.
		/// </param>
		public void Add(RtfObject obj)
		{
			_content.Add(obj);
		}
		/// <summary>
		/// Returns an enumerator that can iterate through the members of the paragraph,
		/// using the foreach statement.
		/// </summary>
		/// <returns>
		/// The <see cref="IEnumerable"/> object.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			return _content.GetEnumerator();
		}
		#endregion

		#region Rtf Handler
		/// <summary>
		/// First, if the owning paragraph has exactly one list text up to this paragraph, that text
		/// decides the list.
		/// </summary>
		internal bool TryGetListInfo(out int lso, out int ilvl)
		{
			// The out values start at -1, meaning no list. On a false return they may still hold
			// the first list text found.
			lso = ilvl = -1;
			RtfListType dlt = RtfListType.None;
			if (ParagraphOwner != null)
			{
				List<RtfListText> rltl = ParagraphOwner.Content.GetListTextsUpTo(this, true);
				if (rltl.Count == 1)
				{
					ilvl = rltl[0].ListLevel;
					lso = rltl[0].ListId;
					return true;
				}
			}
			bool ret = false;
			RtfParagraphContent rpc = Content;
			if (rpc != null)
			{
				// The first list text fixes lso and ilvl. Later texts with no id and no level
				// inherit those values, but only when lso is positive. Any other mismatch makes
				// the result false.
				foreach (RtfListText rlt in rpc.GetListTexts(false))
				{
					if (lso < 0 && ilvl < 0)
					{
						lso = rlt.ListId;
						dlt = rlt.ListType;
						ilvl = rlt.ListLevel;
						ret = true;
					}
					else if (lso > 0 && rlt.ListId <= 0 && rlt.ListLevel <= 0)
					{
						rlt.ListId = lso;
						rlt.ListLevel = ilvl;
					}
					else
					{
						// A later text of a greater list type on the same level is pushed one
						// level down before the comparison.
						if (dlt < rlt.ListType && ilvl == rlt.ListLevel)
							rlt.ListLevel = ilvl + 1;
						if (lso != rlt.ListId || ilvl != rlt.ListLevel)
							ret = false;
					}
				}
			}
			return ret;
		}
		internal bool ApplyControlWord(RtfReader p)
		{
			// Filling and shading words are tried first, so the labels below never see them.
			if (TryReadFilling(p, ""))
				return true;
			if (TryReadShading(p, ""))
				return true;

			// Get ControlWord Params
			RtfPropertyToken i4 = p.Param as RtfPropertyToken;
			if (i4 != null)
			{
				switch (p.CurrentLabel)
				{
					case "fi":
						// The RTF value is in twips; dividing by 20 gives points. For example,
						// \fi-360 gives -18.
						_firstLineIndent = i4.Val / 20f;
						return true;
					case "li":
						_leftIndent = i4.Val / 20f;
						return true;
					case "ri":
						_rightIndent = i4.Val / 20f;
						return true;
					case "sb":
						_spaceBefore = i4.Val / 20f;
						return true;
					case "sa":
						_spaceAfter = i4.Val / 20f;
						return true;
					case "sl":
						_spaceBetweenLines = i4.Val / 20f;
						return true;
					case "tx":
						if (_tabIndents == null) _tabIndents = new List<float>();
						_tabIndents.Add(i4.Val / 20f);
						return true;
					// The \slmult, \rin, \lin and \insrsid words are accepted and ignored. The
					// true return keeps them from being skipped as unknown.
					case "slmult": // Specifies if the value of the sl control word is a multiple or not.
						return true;
					case "rin":
						return true;
					case "lin":
						return true;
					case "itap": // Specifies the depth of a table.
						_itap = i4.Val;
						return true;
					
					case "insrsid":	// A random unique identifier assigned to a run of text
						return true;
					case "ls": // определяет, является ли текущий параграф списком и если да, то из какого и какой уровень/вложенность
						_ls = i4.Val;
						// Unlike the cases above, \ls and \ilvl fall through to return false after
						// being stored. The caller then offers the token to ReadItem, and after
						// that to SkipToken.
						break;
					case "ilvl":
						_ilvl = i4.Val;
						break;
				}
				return false;
			}

			// Get Boolean ControlWord
			if (p.Param is RtfControlToken)
			{
				switch (p.CurrentLabel)
				{
					case "ql":
						// The Alignment setter already updates CurrentAlignment. The extra
						// assignment targets the reader's document, which may differ from this
						// paragraph's Document.
						p.Document.CurrentAlignment = Alignment = RtfHorizontalAlignment.Left;
						return true;
					case "qc":
						p.Document.CurrentAlignment = Alignment = RtfHorizontalAlignment.Center;
						return true;
					case "qr":
						p.Document.CurrentAlignment = Alignment = RtfHorizontalAlignment.Right;
						return true;
					case "qj":
						p.Document.CurrentAlignment = Alignment = RtfHorizontalAlignment.Justify;
						return true;
					case "brdrt":
					case "brdrl":
					case "brdrb":
					case "brdrr":
						ReadBorder(p, p.CurrentLabel);
						return true;
					case "cgrid":
					case "aspalpha":
					case "aspnum":
					case "faauto":
					case "adjustright":
					case "nowidctlpar":
					case "widctlpar":
					case "loch":
					case "hich":
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// The loop reads tokens until the reader runs out or a paragraph-ending word is met. The
		/// font in effect at the starting group level is always captured in the finally block, even
		/// when the method returns early.
		/// </summary>
		internal override void ReadRtf(RtfReader p)
		{
			RtfString current = null;
			int level = p.ParamLevel;

			// List membership is cleared before reading so that only \ls and \ilvl inside this
			// paragraph count.
			_ilvl = _ls = -1;
			try
			{
				while (p.ReadNextContent(false, false))
				{
					if (p.IsFormatting)
						current = _content.AddTextRun(p, current);
					else switch (p.CurrentToken)
						{
							case RtfTokenType.Binary:
							case RtfTokenType.Text2:
								break;
							case RtfTokenType.Keyword:
								switch (p.CurrentLabel)
								{
									case "intbl":
										// Specifies that the current paragraph is part of a table.
										break;
									case "plain":
										Init(true);
										// Returns to default font and removes direct formatting, while leaving formatting established by character styles.
										p.ActiveFont = Document._defFont;
										p.TextColor = Document._defForeColor;
										break;
									case "pard":
										// Brake on new paragraph
										if (_content.Count <= 0)
											break;
										p.SetReuseCurrent(true);
										return;
									case "trowd":
									case "field":
									case "cell":
									case "page":
									case "tqr":
									case "listtext":
									case "nestcell":
									case "nesttableprops":
									case "column":
										// End this paragraph
										p.SetReuseCurrent(true);
										return;
									case "pict":
										// Picture or a shape
										RtfPicture pic = new RtfPicture(this);
										pic.ReadRtf(p);
										_content.Add(pic);
										break;
									case "par":
										// End this paragraph
										Add(current ?? new RtfString(_content));
										if (CellOwner != null)
											break;
										return;
									default:
										if (ApplyControlWord(p))
											break;
										if (RtfContent.ReadItem(p, this, ref _content))
											break;
										RtfDocumentSection.SkipToken(p);
										break;
								}
								break;
							case RtfTokenType.Value:
								if (ApplyControlWord(p))
									break;
								RtfDocumentSection.SkipToken(p);
								break;
							case RtfTokenType.GroupEnd:
							case RtfTokenType.GroupStart:
								RtfGroupToken group = (RtfGroupToken)p.Param;
								// When the group closes below the starting level and belongs to a
								// note, the note parser handles it instead.
								if (level > p.ParamLevel && group.IsNote)
								{
									// Если параграф находится в сноске, то нам не надо обрабатывать этот LeaveBlock. Это будет сделано при парсинге сноски.
									return;	
								}
								break;
							default:
								RtfDocumentSection.SkipToken(p);
								break;
						}
				}
			}
			finally
			{
				// The paragraph font is the font active at the starting level when the paragraph
				// ends, not the last font a run used.
				_font = p.GetFontAt(level);
			}
		}
		/// <summary>
		/// The order of output is \pard, table membership, either direct formatting or the style,
		/// then indents, font, colour, alignment, content and the closing \par.
		/// </summary>
		internal override void WriteRtf(RtfWriter w)
		{
			w.WriteKeyword("pard");
			RtfCell c = CellOwner;
			if (c != null)
			{
				w.WriteKeyword("intbl");
				// \itap is written only for nested tables. Depth 1 is implied by \intbl.
				int level = CountAncestors(typeof(RtfCell));
				if(level > 1)
					w.WriteControlWord("itap", level);
			}
			else w.WriteKeyword("plain");
			if (string.IsNullOrEmpty(Style?.Name))
			{
				w.WriteKeyword("nowidctlpar");

				// List paragraphs take their formatting from level ilvl of the first template in
				// the list table. They skip WriteParagraphFormatting entirely.
				if (TryGetListInfo(out int lso, out int ilvl))
				{
					RtfListTable lt = Document.RtfFile.ListTable;
					var lstTemplate = lt != null && lt.Count > 0 ? (lt[0] as RtfListTemplate) : null;
					if (lstTemplate != null && ilvl >= 0 && ilvl < lstTemplate.Count)
					// Если параграф является списком, то этой процедурой мы должны применить форматирование
					// к данному параграфу.
						lstTemplate[ilvl].ListLevelOverride.OutputOverwrite(w);
				} else WriteParagraphFormatting(w);

				if (_pageBreakBefore)
					w.WriteKeyword("pagebb");
				base.WriteRtf(w);
			}
			else Style.WriteKeywordAndBody(w);
			// Indents are written again here. For unstyled paragraphs this repeats the li/ri
			// output of WriteParagraphFormatting.
			if (FirstLineIndent > 0)
				w.WriteControlWord("fi", FirstLineIndent);
			if (LeftIndent > 0)
				w.WriteControlWord("li", LeftIndent);
			if (RightIndent > 0)
				w.WriteControlWord("ri", RightIndent);
			// A direct font equal to the style's font is not written again.
			if (_font != null && (Style == null || !_font.Equals(Style?.Paragraph.Font)))
				RtfString.WriteFontFormatting(w, Document, _font, RtfUnderlineStyle.None);
			Color fc = ForeColor;

			// Colour index 0 is the automatic colour in RTF, so table indexes are offset by 1.
			// Black and the style colour are left out.
			if (!RtfColor.IsEmpty(fc) && !RtfColor.IsBlack(fc) && !(Style != null && fc == Style?.Paragraph.ForeColor))
				w.WriteControlWord("cf", 1 + Document.AddColor(fc));
			// write alignment
			switch (Alignment)
			{
				case RtfHorizontalAlignment.Center:
					w.WriteKeyword("qc");
					break;
				case RtfHorizontalAlignment.Justify:
					w.WriteKeyword("qj");
					break;
				case RtfHorizontalAlignment.Left:
					w.WriteKeyword("ql");
					break;
				case RtfHorizontalAlignment.Right:
					w.WriteKeyword("qr");
					break;
			}
			w.WriteText();
			_content.WriteRtf(w);
			if (this is RtfListText)
				return ;
			// Inside a cell, the last paragraph of the cell gets no \par, because the cell mark
			// ends it. A trailing empty run also means no \par.
			if (c != null)
			{
				int count = c.Content.Count;
				if ((count <= 0 || (object)c.Content[count - 1] != (object)this) && (!(_content.Current is RtfString) || (_content.Current as RtfString).Text != ""))
					w.WriteKeyword("par");
			}
			else if (!(_content.Current is RtfString) || (_content.Current as RtfString).Text != "")
				w.WriteKeyword("par");
		}

		internal void WriteParagraphFormatting(RtfWriter w)
		{
			// write alignment
			switch (Alignment)
			{
				case RtfHorizontalAlignment.Left:
				default:
					w.WriteKeyword("ql");
					break;
				case RtfHorizontalAlignment.Right:
					w.WriteKeyword("qr");
					break;
				case RtfHorizontalAlignment.Center:
					w.WriteKeyword("qc");
					break;
				case RtfHorizontalAlignment.Justify:
					w.WriteKeyword("qj");
					break;
			}
			w.WriteText();

			// Top, left, right and bottom indentation (in twips)
			if (_firstLineIndent != _leftIndent)
				w.WriteControlWord("fi", _firstLineIndent);
			w.WriteControlWord("li", _leftIndent);
			w.WriteControlWord("ri", _rightIndent);

			if (_spaceBefore > 0)
				w.WriteControlWord("sb", _spaceBefore);
			if (_spaceAfter > 0)
				w.WriteControlWord("sa", _spaceAfter);
			// \sl is written only when it differs from the 12-point default.
			if (_spaceBetweenLines != DefaultSpaceBetweenLines)
				w.WriteControlWord("sl", _spaceBetweenLines);

			if (_tabIndents != null && _tabIndents.Count > 0)
			{
				// \slmult1 is written only when there are tab stops.
				w.WriteControlWord("slmult", 1);
				foreach (float idx in _tabIndents)
					w.WriteControlWord("tx", idx);
			}

			w.WriteKeyword("aspalpha");
			w.WriteKeyword("faauto");

			w.WriteText();
			// Font		
			if (_font != null)
				w.WriteControlWord("fs", (int)(_font.Size * 2));
			Color fc = ForeColor;
			if (!RtfColor.IsBlack(fc))
				w.WriteControlWord("cf", 1 + Document.AddColor(fc));
			CultureInfo ci = IsNoBorder;
			w.WriteControlWord("lang", ci.TextInfo.LCID);
			w.WriteControlWord("langfe", ci.TextInfo.LCID);			

			if (_font != null)
			{
				// The same font-table index is written as the associated font for both low-ANSI
				// and high-ANSI characters.
				int iaf = Document.RtfFile.FontTable.IndexOf(_font);
				w.WriteKeyword("loch");
				w.WriteControlWord("af", iaf);
				w.WriteKeyword("hich");
				w.WriteControlWord("af", iaf);
			}
		}
		internal override void ReadXml(XmlReader xr)
		{
		}
		internal override void WriteXml(XmlWriter xw)
		{
			string wml = "http://schemas.microsoft.com/office/word/2003/wordml";
			xw.WriteStartElement("w", "p", wml);
			if (_content.Count > 0)
			{
				xw.WriteStartElement("w", "pPr", wml);
				// The pPr element is written only for a non-empty paragraph. Its run properties
				// are taken from all of the content cast to RtfString[].
				RtfString.WriteRunProperties(xw, Document, (RtfString[])((RtfCollection)_content).OwnerDocument.ToArray());
				xw.WriteEndElement();
				_content.WriteXml(xw);
			}
			xw.WriteEndElement();
		}
		internal override void ReadText(TextReader tr)
		{
		}
		internal override void WriteText(TextWriter tw)
		{
			_content.WriteText(tw);
			// Each paragraph ends its plain text with a line break, including an empty paragraph.
			tw.WriteLine();				
		}

		/// <summary>
		/// Gets a value indicating whether the instance of 
		/// <see cref="RtfParagraph"/> is empty.
		/// In this case <b>false</b> always returns.
		/// </summary>
		public override bool IsEmpty
		{
			get { return false; }
		}
		/// <summary>
		/// Returns only a text value of the current instance of <see cref="RtfParagraph"/>.
		/// </summary>
		/// <returns>
		/// The <see cref="String"/> object that represents only a text value.
		/// </returns>
		public override string GetTextValue()
		{
			return _content.GetTextValue();
		}
		/// <summary>
		/// Makes a duplicate of the current instance of <see cref="RtfParagraph"/>.
		/// </summary>
		/// <returns>
		/// The cloned object.
		/// </returns>
		public override RtfObject Clone()
		{
			// Clone gives the copy a new, empty content collection, so content items are not
			// shared between the copy and the original.
			RtfObject rtfObj = base.Clone();
			((RtfParagraph)rtfObj)._content = new RtfParagraphContent(rtfObj);
			return rtfObj;
		}
		internal override void ResetState()
		{
			base.ResetState();
			// The content and tab stops are cleared before Init, so a reset paragraph returns to
			// its default line spacing, alignment and flow.
			_content.Clear();
			_tabIndents?.Clear();
			Init();
		}
		internal override void RegisterColors(C1WordDocument c1d)
		{
			_content.RegisterColors(c1d);
			base.RegisterColors(c1d);
			// A named style is registered in the stylesheet only once. Unnamed styles are never
			// added.
			if (_style != null && !string.IsNullOrEmpty(_style.Name) && !c1d.RtfFile.StyleSheet.Contains(_style))
			{
				_style.RegisterColors(c1d);
				c1d.RtfFile.StyleSheet.Add(_style);
			}

			if (_font != null)
			{
				c1d.SetFont(_font, true);
			}
		}

		/// <summary>
		/// This returns the one custom font that all runs share. If runs differ, or no run has a
		/// custom font, it falls back to Font. Runs without a custom font do not end the scan.
		/// </summary>
		internal Util.Font CommonFont()
		{
			Util.Font res = null;
			foreach (RtfObject obj in this)
			{
				RtfString s = obj as RtfString;
				if (s != null)
				{
					if (res != null && s.CustomFont != null && (object)res != (object)s.CustomFont)
						return Font;
					res = s.CustomFont;
				}
			}
			return res ?? Font;
		}

		/// <summary>
		/// The scan starts from the paragraph colour. While that colour is black, the first run's
		/// colour replaces it. After that, any run with a different colour returns ForeColor.
		/// </summary>
		internal Color CommonForeColor()
		{
			Color res = ForeColor;
			foreach (RtfObject obj in this)
			{
				RtfString s = obj as RtfString;
				if (s != null)
				{
					if (!RtfColor.IsBlack(res) && res != s.ForeColor)
						return ForeColor;
					res = s.ForeColor;
				}
			}
			return res;
		}

		/// <summary>
		/// Transparent white means "no common background". The first run fixes the value, and any
		/// run that differs returns transparent white.
		/// </summary>
		internal Color CommonBackColor()
		{
			Color res = Color.FromArgb(0, 255, 255, 255);
			foreach (RtfObject obj in this)
			{
				RtfString s = obj as RtfString;
				if (s != null)
				{
					if (!RtfColor.IsTransparent(res) && res != s.BackColor)
						return Color.FromArgb(0, 255, 255, 255);
					res = s.BackColor;
				}
			}
			return res;
		}
		#endregion

	}

	/// <summary>
	/// Represents a collection of RtfParam objects.
	/// </summary>
	public class RtfParamCollection : RtfObject, System.Collections.IEnumerable
	{
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _lst.GetEnumerator();
		}

		/// <summary>
		/// _dic maps each name to its index in _lst. Lookups rely on those indexes staying in step
		/// with _lst.
		/// </summary>
		private readonly Dictionary<string, int> _dic;
		private readonly List<object> _lst;
		/// <summary>
		/// Инициализирует новый экземпляр класса RtfParamCollection.
		/// </summary>
		/// <param name="owner"></param>
		internal RtfParamCollection(RtfObject owner)
			: base(owner)
		{
			_dic = new Dictionary<string, int>();
			_lst = new List<object>();
		}
		/// <summary>
		/// Returns a number of RtfParam pairs in this collection.
		/// </summary>
		public int Count
		{
			get { return _lst.Count; }
		}
		/// <summary>
		/// Indexed string property to provide access to keys using numeric positions.
		/// </summary>
		/// <param name="index">The index of RtfParam.</param>
		/// <returns>A <see cref="string"/> object name of the specified parameter.</returns>
		public virtual string this[int index]
		{
			// Позволяет индексировать объект RtfParamCollection посредством числовых индексов и возвращает имена пар параметр/значение.
			get
			{
				// The reverse lookup scans every key, so it is linear in Count. An index that no
				// key maps to gives an empty string.
				foreach (string key in _dic.Keys)
				{
					if (_dic[key] == index)
						return key;
				}
				// " param " was not contains in the list 
				return string.Empty;
			}
		}
		/// <summary>
		/// Indexed object value property to provide access to values by name index.
		/// </summary>
		/// <param name="name">If set the name of first and second parameters is equal
		/// the overwrite of paired value is occurs.</param>
		/// <returns>The object representing pair value of specified key.</returns>
		public virtual object this[string name]
		{
			get
			{
				// Позволяет индексировать объект RtfParamCollection посредством строкового ключа RtfParam и возвращает его значение.
				if(_dic.ContainsKey(name))
				{
					int index = _dic[name];
					if (index >= 0 && index < _lst.Count)
						return _lst[index];
				}
				return null;
			}
			set
			{
				// Позволяет индексировать объект RtfParamCollection по ключу пары параметр/значение и задавать его значение.
				if (_dic.ContainsKey(name))
				{
					// Setting an existing name replaces its value in place and keeps its position.
					int index = (int)_dic[name];
					if (index >= 0 && index < _lst.Count)
						_lst[index] = value;
				}
				else // - добавляем новую пару
				{
					// A new name is appended at the end, so it gets index Count.
					int index = _lst.Count;
					_lst.Add(value);
					_dic.Add(name, index);
				}
			}
		}
		/// <summary>
		/// Deletes all RtfParam objects from this collection.
		/// </summary>
		public virtual void Clear()
		{
			_lst.Clear();
			_dic.Clear();
		}
		/// <summary>
		/// Determines whether the <see cref="RtfParamCollection"/> contains a specific RtfParam
		/// with a specific name.
		/// </summary>
		/// <param name="name">The RtfParam.</param>
		/// <returns><c>true</c> if collection has specified rtf param otherwise , <c>false</c></returns>
		public bool Contains(string name)
		{
			return _dic.ContainsKey(name);
		}
		/// <summary>
		/// The index of the specified RtfParam in the <see cref="RtfParamCollection"/> or -1.
		/// </summary>
		/// <param name="name">The RtfParam.</param>
		/// <returns>The positional index of the specified RtfParam.</returns>
		public int IndexOf(string name)
		{
			if (_dic.ContainsKey(name))
				return (int)_dic[name];
			return -1;
		}
		/// <summary>
		/// Deletes the specified RtfParam from collection, contained in this instance.
		/// </summary>
		/// <param name="name">The name of RtfParam.</param>
		public void Remove(string name)
		{
			if (_dic.ContainsKey(name))
			{
				// RemoveAt shifts later entries in _lst, so the indexes stored in _dic for those
				// names are shifted down as well.
				int idx = (int)_dic[name];
				if (idx >= 0 && idx < _lst.Count)
					_lst.RemoveAt(idx);
				_dic.Remove(name);
				foreach (string key in new List<string>(_dic.Keys))
				{
					if (_dic[key] > idx)
						_dic[key] = _dic[key] - 1;
				}
			}
		}
		/// <summary>
		/// \sn marks the next text as a property name. \sv marks the next text as its value. The
		/// "pib" property is read as an embedded picture instead of text.
		/// </summary>
		internal override void ReadRtf(RtfReader p)
		{
			string shpPropName = null;
			int level = p.ParamLevel;
			bool needWriteName = false;
			bool needWriteValue = false;
			while (p.ReadNextContent(false, false))
			{
				switch (p.CurrentToken)
				{
					case RtfTokenType.Text2:
						if (p.Text != string.Empty)
						{
							if (needWriteName)
							{
								shpPropName = p.Text;
								// Need write value next loop step...
							}
							else if (needWriteValue)
							{
								C1WordDocument.Assert(shpPropName != null && shpPropName.Length > 0);
								this[shpPropName] = ParseValue(shpPropName, p.Text);
								needWriteValue = false;
							}
							else
								RtfDocumentSection.SkipToken(p);
						}

						// The name flag is cleared after any non-empty or empty text, so only the
						// first text after \sn becomes the name.
						needWriteName = false;

						continue;
					case RtfTokenType.Keyword:
						switch (p.CurrentLabel)
						{
							case "sv":
								needWriteValue = true;
								if (shpPropName == null || shpPropName != "pib")
									break;
								RtfPicture pic = new RtfPicture(Owner);
								pic.ReadRtf(p);
								this[shpPropName] = pic;
								break;
							case "sp": // Shape properties container
								break;
							case "sn": // Shape property name
								needWriteName = true;
								break;
							default:
								RtfDocumentSection.SkipToken(p);
								break;
						}
						continue;
					case RtfTokenType.Value:
						RtfDocumentSection.SkipToken(p);
						continue;
					case RtfTokenType.GroupStart:
						RtfGroupToken group = (RtfGroupToken)p.Param;
						if (level > p.ParamLevel && group.IsNote)
						{
							// Если параграф находится в сноске, то нам не надо обрабатывать этот LeaveBlock. Это будет сделано при парсинге сноски.
							return;
						}
						else break;
					case RtfTokenType.Binary:
						break;
					default:
						RtfDocumentSection.SkipToken(p);
						break;
				}
			}
		}
		/// <summary>
		/// Entries are written in index order as {\sp{\sn name}{\sv value}}. Entries with an empty
		/// key or a null value are left out.
		/// </summary>
		internal override void WriteRtf(RtfWriter w)
		{
			for (int i = 0; i < Count; i++)
			{
				string key = this[i];
				object value = this[key];
				if (!string.IsNullOrEmpty(key) && value != null)
				{
					// Write shape property container
					w.BeginGroup();
					w.WriteKeyword("sp");

					w.BeginGroup();
					w.WriteKeyword("sn");
					w.WriteText(key, true, false);
					w.EndGroup();

					w.BeginGroup();
					w.WriteKeyword("sv");
					// RtfObject values write their own RTF, byte arrays are written as binary
					// data, and everything else goes through FormatValue.
					if (value is RtfObject)
						((RtfObject)value).WriteRtf(w);
					else if (value is byte[])
						w.WriteBinaryData((byte[])value);
					else 
						w.WriteText(FormatValue(value), true, false);
					w.EndGroup();

					w.EndGroup();
				}
			}
		}
		internal override void ReadXml(System.Xml.XmlReader xr)
		{
		}
		internal override void WriteXml(System.Xml.XmlWriter xw)
		{
		}
		internal override void ReadText(TextReader tr)
		{
		}
		internal override void WriteText(TextWriter tw)
		{
		}
		/// <summary>
		/// Returns an empty string cause an entire collection is invisible.
		/// </summary>
		/// <returns>Returns an empty string.</returns>
		public override string GetTextValue()
		{
			return string.Empty;
		}
		internal override void ResetState()
		{
			base.ResetState();
			Clear();
		}

		/// <summary>
		/// Преобразует объект в строковое значение согласно алгоритма записи параметров
		/// формата RTF.
		/// </summary>
		/// <param name="obj">Преобразуемый объект.</param>
		/// <returns>Строковое представление объекта согласно параметрам формата RTF.</returns>
		internal static string FormatValue(object obj)
		{
			if (obj == null)
				return string.Empty;

			// Convert object to string using specified format of RTF parameters.
			if (obj is bool)
			{
				bool val = (bool)obj;
				return val ? "1" : "0";
			}
			if (obj is ExtendedCode)
				return ((int)obj).ToString();
			if (obj is RtfCanvasFlowEnum)
				return ((int)obj).ToString();
			if (obj is RtfCanvasRelationEnum)
				return ((int)obj).ToString();
			if (obj is Color)
			{
				Color val = (Color)obj;
				// The colour is packed as B<<16 | G<<8 | R, and alpha is dropped. Red (255,0,0)
				// gives "255", and blue gives "16711680".
				return (((val.B << 16) + (val.G << 8) + val.R)).ToString();
			}
			if (obj is float) // this is for white indents or widht/heigth etc.
			{
				float single = (float)obj;
				// Float and double values are taken as points and written as twips, rounded. For
				// example, 1.5 gives "30".
				return ((int)System.Math.Round(20f * single)).ToString();
			}
			if (obj is double)
			{
				double d = (double)obj;
				return ((int)System.Math.Round(20D * d)).ToString();
			}
			int[] arr = obj as int[];
			if (arr != null)
			{
				// array of points
				StringBuilder sb = new StringBuilder();
				// points	
				int length = arr.Length;
				// An int array is written as "2;count;v1;v2…". For example, {3,4} gives "2;2;3;4".
				sb.Append("2").Append(';').Append(length);
				for (int j = 0; j < length; j++)
				{
					sb.Append(';').Append(arr[j].ToString());
				}
				return sb.ToString();
			}
			int[,] arr2 = obj as int[,];
			if (arr2 != null)
			{
				// array of points
				StringBuilder sb = new StringBuilder();
				// points	
				int length = arr2.GetLength(0);
				// A point array is written as "8;count;(x,y)…". For example, one point (1,2) gives
				// "8;1;(1,2)".
				sb.Append("8").Append(';').Append(length);
				for (int j = 0; j < length; j++)
				{
					sb.Append(';').Append('(');
					sb.Append(arr2[j, 0].ToString());
					sb.Append(',');
					sb.Append(arr2[j, 1].ToString());
					sb.Append(')');

				}
				return sb.ToString();
			}
			return obj.ToString();
		}
		/// <summary>
		/// Преобразует строку в объект согласно алгоритма записи параметров формата RTF.
		/// </summary>
		/// <param name="key">Имя пары параметр/значение.</param>
		/// <param name="val">Строковый параметр формата RTF.</param>
		/// <returns>Возвращает объект, соотвествующий строковому параметру.</returns>
		internal static object ParseValue(string key, string val)
		{
			bool isNumber = true;
			// isNumber is true only when every character is a digit. A leading minus sign makes it
			// false, and an empty string counts as a number.
			for (int i = 0; i < val.Length; ++i)
			{
				if (!char.IsDigit(val, i))
				{
					isNumber = false;
					break;
				}
			}
			if (!isNumber && val.StartsWith("2;"))
			{
				int point = 1;
				string[] parts = val.Split(new char[] { ';' });
				int count = parts.Length - 1;
				// If the second field has no comma, it is a count, and the data starts at index 2.
				// Otherwise every field after the prefix is data.
				if (!parts[1].Contains(","))
				{
					count = Convert.ToInt32(parts[1]);
					point++;
				}
				// The count is clamped to the fields actually present. "2;5;1;2" gives only {1,2}.
				count = System.Math.Max(0, System.Math.Min(count, parts.Length - point));
				int[] arr = new int[count];
				for (int i = 0; i < count; ++i)
				{
					arr[i] = Convert.ToInt32(parts[i + point], 10);
				}
				return arr;
			}
			if (!isNumber && val.StartsWith("8;"))
			{
				int point = 1;
				string[] parts = val.Split(new char[] { ';' });
				int count = parts.Length - 1;
				if (!parts[1].Contains(","))
				{
					count = Convert.ToInt32(parts[1]);
					point++;
				}
				count = System.Math.Max(0, System.Math.Min(count, parts.Length - point));
				int[,] arr = new int[count, 2];
				for (int i = 0; i < count; ++i)
				{
					string[] prms = parts[i + point].Split(new char[] { ',' });
					arr[i, 0] = Convert.ToInt32(prms[0].TrimStart(new char[] { '(' }));
					arr[i, 1] = Convert.ToInt32(prms[1].TrimEnd(new char[] { ')' }));
				}
				return arr;
			}
			// Values of following shape parameters is bool.
			if (key.Length > 1 && key.StartsWith("f") && !char.IsLower(key, 1))
			{
				if (val == "1" || val == "0")
				{
					return val == "1";
				}
			}
			// Convert string word with numeric value to object using specified algoritm for output RTF parameters.
			// Values of following shape parameters is Color.
			if (isNumber && key.EndsWith("Color"))
			{
				// This unpacks the layout that FormatValue writes. "255" gives opaque red.
				int val2 = Convert.ToInt32(val, 10);
				byte r = (byte)(val2 & 0xFF);
				byte g = (byte)((val2 >> 8) & 0xFF);
				byte b = (byte)((val2 >> 16) & 0xFF);
				return Color.FromArgb(255, r, g, b);
			}
			// Other all-digit values become int. An empty string also reaches this line and makes
			// Convert.ToInt32 throw.
			if (isNumber)
				return Convert.ToInt32(val, 10);
			return val;
		}
	}
}
