/*
 * Holds the root RTF section of a document: it owns the font, color, style, list and bookmark
 * collections, the document info, and the header settings. ProcessField receives header tokens
 * after the base section has declined them, and fills or replaces those collections. WriteRtf
 * emits them in a fixed order ahead of the body, which the base class writes. WriteXml wraps the
 * info, fonts and body in a 2003 word-processing XML root, and ReadText turns plain lines into
 * paragraphs. Clear and ResetState empty the collections in place, and Initial restores the
 * language, version and generator defaults.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Collections.Generic;

using C1.Util;

using C1.Word;
using C1.Word.Objects;

namespace C1.Word.Objects
{
	/// <summary>
	/// Document-level section. Every collection it holds is created with this instance as owner,
	/// and header parsing replaces some of them wholesale.
	/// </summary>
	internal class RtfDocumentSection : RtfSection
	{
		/// <summary>
		/// Generator name that Initial restores, and that WriteRtf emits when nothing else has been
		/// set or parsed.
		/// </summary>
		const string _defaultGenerator = "C1.Word";

		private DocumentInfo _info;
		private string _generatorName;
		private RtfListTable _lists;
		private RtfFontCollection _fonts;
		private RtfColorCollection _colors;
		private RtfStyleCollection _styles;
		/// <summary>
		/// Latent-style count and locked-default flag read from \latentstyles; the group is written
		/// back only while the count is positive.
		/// </summary>
		private int _latentstyles;
		private bool _lockeddef;
		/// <summary>
		/// Revision ids in the order they were read from \rsidtbl; RsidList hands out copies of
		/// this list.
		/// </summary>
		private List<int> _pcts;
		private int _rsidroot;
		internal RtfBookmarkCollection BookmarkSet;
		private int _deflang;
		private int _ansicpg;
		private CultureInfo _culture;
		private int _version;
		private C1WordDocument _doc;

		/// <summary>
		/// Font, color, style and bookmark collections start empty, but _lists stays null until a
		/// \listtable is parsed or HasBottomBorder is assigned.
		/// </summary>
		internal RtfDocumentSection(C1WordDocument doc)
		{
			_doc = doc;
			_pcts = new List<int>();
			_info = new DocumentInfo(this);
			_fonts = new RtfFontCollection(this);
			_colors = new RtfColorCollection(this);
			_styles = new RtfStyleCollection(this);
			BookmarkSet = new RtfBookmarkCollection();
			Initial();
		}

		/// <summary>
		/// Called from both the constructor and ResetState, so anything placed here is also undone
		/// by Clear.
		/// </summary>
		private void Initial()
		{
			_deflang = 1033;
			_version = 1;
			_generatorName = RtfDocumentSection._defaultGenerator;
		}

		/// <summary>
		/// Exposes the version counter. Setting it calls DocUpdate on the owning document, and Add
		/// bumps it directly when AutoIncrementVersion is on.
		/// </summary>
		public int OwnerDocument
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
				_doc.DocUpdate();
			}
		}

		/// <summary>
		/// The getter returns 1 whatever was set, and the setter stores nothing; it only throws
		/// ArgumentOutOfRangeException for values above 1.
		/// </summary>
		public int ShapeKey
		{
			get
			{
				return 1;
			}
			set
			{
				if (value > 1)
					throw new ArgumentOutOfRangeException("Not support version.");
			}
		}

		/// <summary>
		/// Code page parsed from \ansicpg.
		/// </summary>
		public int HasRightBorder
		{
			get
			{
				return _ansicpg;
			}
			set
			{
				_ansicpg = value;
			}
		}

		/// <summary>
		/// List table; it may be null, so callers check it before use, as RegisterColors does.
		/// </summary>
		internal RtfListTable HasBottomBorder
		{
			get
			{
				return _lists;
			}
			set
			{
				_lists = value;
			}
		}

		/// <summary>
		/// These accessors return the current instances. ProcessField swaps in new collections when
		/// a table is parsed, so a reference fetched before reading can go stale.
		/// </summary>
		internal RtfFontCollection HasHorizontalGrid
		{
			get
			{
				return _fonts;
			}
		}

		internal RtfColorCollection HasVerticalGrid
		{
			get
			{
				return _colors;
			}
		}

		internal RtfStyleCollection IsNoBorder
		{
			get
			{
				return _styles;
			}
		}

		internal RtfBookmarkCollection AllBordersUniform
		{
			get
			{
				return BookmarkSet;
			}
		}

		internal DocumentInfo HasAnyBorder
		{
			get
			{
				return _info;
			}
		}

		internal string Generator
		{
			get
			{
				return _generatorName;
			}
			set
			{
				_generatorName = value;
			}
		}

		/// <summary>
		/// Falls back to CurrentUICulture until a culture is set or a positive \deflang creates
		/// one.
		/// </summary>
		internal CultureInfo Culture
		{
			get
			{
				if (_culture == null)
					return CultureInfo.CurrentUICulture;
				return _culture;
			}
			set
			{
				_culture = value;
			}
		}

		/// <summary>
		/// The getter returns a new array each time. The setter replaces all contents, and null
		/// simply leaves the list empty.
		/// </summary>
		internal int[] RsidList
		{
			get
			{
				return _pcts.ToArray();
			}
			set
			{
				_pcts.Clear();
				if (value != null)
					_pcts.AddRange(value);
			}
		}

		internal int LatentStyleCount
		{
			get
			{
				return _latentstyles;
			}
			set
			{
				_latentstyles = value;
			}
		}

		internal bool LatentStylesLocked
		{
			get
			{
				return _lockeddef;
			}
			set
			{
				_lockeddef = value;
			}
		}

		/// <summary>
		/// An object already in this section is added as a clone, so one instance is never held
		/// twice.
		/// </summary>
		public override void Add(RtfObject obj)
		{
			if (Document.AutoIncrementVersion)
				_version++;
			if (Contains(obj))
				base.Add(obj.Clone());
			else
				base.Add(obj);
		}

		/// <summary>
		/// The base section gets first chance at each token. Returning false for an unknown keyword
		/// or value lets the caller handle the token; every case handled here returns true.
		/// </summary>
		internal override bool ProcessField(RtfReader code)
		{
			if (base.ProcessField(code))
				return true;

			string keyword;
			int ptr;

			switch (code.Type)
			{
				case RtfTokenType.Keyword:
					switch (code.Keyword)
					{
						case "ansi":
							{
								break;
							}
						case "fonttbl":
							{
								// A fresh collection replaces the old one, so a second \fonttbl
								// discards earlier fonts. The first parsed font becomes the
								// document default.
								_fonts = new RtfFontCollection(this);
								_fonts.ReadRtf(code);
								if (_fonts.Count > 0)
								{
									Document.DefaultFont = (Font)_fonts[0];
									Document.SetFont(Document.DefaultFont, false);
									code.SetFontUpTo(Document.DefaultFont, 2);
								}
								break;
							}
						case "colortbl":
							{
								_colors = new RtfColorCollection(this);
								_colors.ReadRtf(code);
								break;
							}
						case "stylesheet":
							{
								_styles = new RtfStyleCollection(this);
								_styles.ReadRtf(code);
								break;
							}
						case "listtable":
							{
								_lists = new RtfListTable(this);
								_lists.ReadRtf(code);
								break;
							}
						case "listoverridetable":
							{
								// Overrides are merged into the existing list table, so a
								// \listoverridetable that arrives before any \listtable is
								// ignored.
								if (_lists != null)
								{
									_lists.ReadRtf(code);
								}
								break;
							}
						case "latentstyles":
							{
								// Reads tokens until a keyword other than the two settings appears
								// and is not a break. For example, \lsdstimax267\lsdlockeddef0
								// gives a count of 267 and false.
								while (code.ReadNextContent(false, false))
								{
									keyword = code.Keyword;
									if (keyword == "latentstyles")
										continue;
									if (keyword == "lsdstimax")
									{
										ptr = ((RtfPropertyToken)code.Param).Value;
										_latentstyles = ptr;
									}
									else if (keyword == "lsdlockeddef")
									{
										ptr = ((RtfPropertyToken)code.Param).Value;
										_lockeddef = (ptr != 0);
									}
									else if (!code.IsBreak)
									{
										break;
									}
								}
								break;
							}
						case "rsidtbl":
							{
								// Each \rsid is appended to values already held, so ids read twice
								// appear twice.
								while (code.ReadNextContent(false, false))
								{
									keyword = code.Keyword;
									if (keyword == "rsidtbl")
										continue;
									if (keyword == "rsid")
									{
										ptr = ((RtfPropertyToken)code.Param).Value;
										_pcts.Add(ptr);
									}
									else if (!code.IsBreak)
									{
										break;
									}
								}
								break;
							}
						case "info":
							{
								_info = new DocumentInfo(this);
								_info.ReadRtf(code);
								break;
							}
						case "generator":
							{
								C1WordDocument.SizeLimit(code.ReadNextContent(false, false));
								string str = code.Text;
								// Both spaces and semicolons are trimmed from each end, so "MyApp
								// 1.0;" is stored as "MyApp 1.0".
								_generatorName = str.Trim(new char[] { ' ', ';' });
								C1WordDocument.SizeLimit(code.ReadNextContent(false, false));
								// A token after the text that is not Symbol2 is flagged for reuse,
								// so the caller still processes it.
								if (code.Type != RtfTokenType.Symbol2)
									code.SetReuseCurrent(true);
								break;
							}
						case "footerr":
						case "userprops":
						case "revtbl":
							{
								// These destinations are consumed as whole groups and leave no
								// state.
								RtfContent.SkipGroup(code);
								break;
							}
						default:
							{
								return false;
							}
					}
					break;
				case RtfTokenType.Value:
					int val = ((RtfPropertyToken)code.Param).Value;
					switch (code.Keyword)
					{
						case "rtf":
						case "uc":
						case "deff":
						case "deflangfe":
							{
								break;
							}
						case "ansicpg":
							{
								_ansicpg = val;
								break;
							}
						case "deflang":
							{
								_deflang = val;
								// A zero or negative language id keeps the existing culture.
								// CultureInfo throws CultureNotFoundException for ids it does not
								// know.
								if (_deflang > 0)
									_culture = new CultureInfo(_deflang);
								break;
							}
						case "rsidroot":
							{
								_rsidroot = val;
								break;
							}
						default:
							return false;
					}
					break;
			}

			return true;
		}

		/// <summary>
		/// Writes one enclosing group in this order: header control words, fonts, colors, styles,
		/// latent styles, revision ids, lists, generator, info, page setup, then the body through
		/// base.WriteRtf. The tables come before the body, which refers to them by index.
		/// </summary>
		internal override void WriteRtf(RtfWriter exptr)
		{
			exptr.BeginGroup();
			exptr.WriteControlWord("rtf", 1);
			exptr.WriteKeyword("ansi");
			// The code page comes from the current culture and the language ids from
			// Document.CurrentCulture, not from _ansicpg or _deflang.
			exptr.WriteControlWord("ansicpg", CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
			exptr.WriteControlWord("deff", 0);

			exptr.WriteKeyword("nouicompat");
			CultureInfo cc = Document.CurrentCulture;
			exptr.WriteControlWord("deflang", cc.TextInfo.LCID);
			exptr.WriteControlWord("deflangfe", cc.TextInfo.LCID);

			_fonts.WriteRtf(exptr);
			_colors.WriteRtf(exptr);
			_styles.WriteRtf(exptr);
			if (_latentstyles > 0)
			{
				exptr.BeginDestination();
				exptr.WriteKeyword("latentstyles");
				exptr.WriteControlWord("lsdstimax", _latentstyles);
				exptr.WriteControlWord("lsdlockeddef", _lockeddef ? 1 : 0);
				exptr.EndGroup();
			}

			if (_pcts.Count > 0)
			{
				exptr.BeginDestination();
				exptr.WriteKeyword("rsidtbl");
				exptr.WriteText();
				foreach (int val in _pcts)
				{
					exptr.WriteControlWord("rsid", val);
				}
				exptr.EndGroup();
			}

			if (_lists != null)
				_lists.WriteRtf(exptr);

			exptr.BeginDestination();
			exptr.WriteKeyword("generator");
			exptr.WriteText(_generatorName, true, false);
			exptr.WriteSemicolon();
			exptr.EndGroup();

			_info.WriteRtf(exptr);

			// Paper width and height are capped with Math.Min, while margins are written as
			// stored.
			exptr.WriteControlWord("paperw", Math.Min(PageSize.Width, 1580f));
			exptr.WriteControlWord("paperh", Math.Min(PageSize.Height, 1580f));
			exptr.WriteControlWord("margl", LeftMargin);
			exptr.WriteControlWord("margr", RightMargin);
			exptr.WriteControlWord("margt", TopMargin);
			exptr.WriteControlWord("margb", BottomMargin);
			exptr.WriteText();
			base.WriteRtf(exptr);
			exptr.EndGroup();
		}

		/// <summary>
		/// Visits every node and, for elements, each of their attributes, handing each one to
		/// DumpXmlNode.
		/// </summary>
		internal override void ReadXml(XmlReader xmlr)
		{
			while (xmlr.Read())
				if (xmlr.NodeType == XmlNodeType.Element)
				{
					DumpXmlNode(xmlr);
					while (xmlr.MoveToNextAttribute())
					{
						DumpXmlNode(xmlr);
					}
				}
				else
				{
					DumpXmlNode(xmlr);
				}
		}

		internal override void WriteXml(XmlWriter xmlw)
		{
			string eol = Environment.NewLine;
			// Output is a standalone declaration, a processing instruction, a root element with
			// namespace declarations, info, fonts, and a body holding one sect element. The four
			// WriteEndElement calls close sectPr, sect, body and the root, in that order.
			xmlw.WriteStartDocument(true);
			xmlw.WriteWhitespace(eol);
			xmlw.WriteProcessingInstruction("mso-application", "progid=\"Word.Document\"");
			xmlw.WriteWhitespace(eol);
			string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
				xmlw.WriteStartElement("w", "wordDocument", ns);
			string nsx = "http://www.w3.org/2000/xmlns/";
			string nsAux = "http://schemas.microsoft.com/office/word/2003/auxHint";
			xmlw.WriteAttributeString("xmlns", "w", nsx, "http://schemas.microsoft.com/office/word/2003/wordml");
			xmlw.WriteAttributeString("xmlns", "v", nsx, "urn:schemas-microsoft-com:vml");
			xmlw.WriteAttributeString("xmlns", "w10", nsx, "urn:schemas-microsoft-com:office:word");
			xmlw.WriteAttributeString("xmlns", "s1", nsx, "http://schemas.microsoft.com/schemaLibrary/2003/core");
			xmlw.WriteAttributeString("xmlns", "aml", nsx, "http://schemas.microsoft.com/aml/2001/core");
			xmlw.WriteAttributeString("xmlns", "wx", nsx, nsAux);
			xmlw.WriteAttributeString("xmlns", "o", nsx, "urn:schemas-microsoft-com:office:office");
			xmlw.WriteAttributeString("xmlns", "dt", nsx, "uuid:C2F41010-65B3-11d1-A29F-00AA00C14882");
			xmlw.WriteAttributeString("w", "macrosPresent", ns, "no");
			xmlw.WriteAttributeString("w", "embeddedObjPresent", ns, "no");
			xmlw.WriteAttributeString("w", "ocxPresent", ns, "no");
			xmlw.WriteAttributeString("xml", "space", "http://www.w3.org/XML/1998/namespace", "preserve");
			// (<o:DocumentProperties> && <o:OfficeDocumentSettings>)?
			_info.WriteXml(xmlw);
			// <w:fonts>?
			_fonts.WriteXml(xmlw);
			xmlw.WriteStartElement("w", "body", ns);
			xmlw.WriteStartElement("wx", "sect", nsAux);
			base.WriteXml(xmlw);
			// <w:sectPr>?
			xmlw.WriteStartElement("w", "sectPr", ns);
			xmlw.WriteEndElement();
			xmlw.WriteEndElement();
			xmlw.WriteEndElement();
			xmlw.WriteEndElement();
			xmlw.WriteEndDocument();
		}

		/// <summary>
		/// Each input line, empty ones included, becomes a paragraph with one run in a fixed
		/// monospaced font. Existing content is kept and new paragraphs are appended.
		/// </summary>
		internal override void ReadText(TextReader reader)
		{
			string line;
			Font font = new Font("Courier New", 10);
			while ((line = reader.ReadLine()) != null)
			{
				var par = new RtfParagraph(this);
				par.Add(new RtfString(line, font));
				this.Add(par);
			}
		}

		internal override void WriteText(TextWriter writer)
		{
			base.WriteText(writer);
		}

		public override void Clear()
		{
			base.Clear();
			ResetState();
		}

		public override C1WordDocument Document
		{
			get
			{
				return _doc;
			}
		}

		/// <summary>
		/// Collections are cleared in place rather than replaced. _lists, the latent-style fields,
		/// the code page and _culture keep their values.
		/// </summary>
		internal override void ResetState()
		{
			base.ResetState();
			_pcts.Clear();
			_info.ResetState();
			_fonts.Clear();
			_colors.Clear();
			_styles.Clear();
			BookmarkSet.Clear();
			Initial();
		}

		/// <summary>
		/// Styles register colors first, then lists if present, then body content. If the font
		/// table is still empty, a default serif font is set on the document.
		/// </summary>
		internal override void RegisterColors(C1WordDocument doc)
		{
			IsNoBorder.RegisterColors(doc);
			if (HasBottomBorder != null)
				HasBottomBorder.RegisterColors(doc);
			base.RegisterColors(doc);

			if (_fonts.Count == 0)
			{
				var font = new Font("Times New Roman", 12);
				doc.SetFont(font, true);
			}
		}

		internal static void SkipToken(RtfReader code)
		{
		}

		/// <summary>
		/// Builds one line per node: "-- " for each depth level, then type, name, prefix, namespace
		/// and value separated by '|'. The namespace is left blank for the default wordml
		/// namespace, so a w:p element at depth 2 gives "-- -- Element|w:p|w||".
		/// </summary>
		internal static void DumpXmlNode(XmlReader reader)
		{
			StringBuilder bind = new StringBuilder();
			for (int x = 0; x < reader.Depth; x++)
				bind.Append("-- ");
			bind.Append(reader.NodeType.ToString());
			bind.Append('|').Append(reader.Name);
			bind.Append('|').Append(reader.Prefix).Append('|');
			string ns = reader.NamespaceURI;
			if (!ns.Equals("http://schemas.microsoft.com/office/word/2003/wordml"))
				bind.Append(ns);
			bind.Append('|').Append(reader.Value);
		}
	}
}
