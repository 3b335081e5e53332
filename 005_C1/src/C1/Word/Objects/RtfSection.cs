using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GrapeCity.Documents.Common;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a section of the RTF document.
	/// </summary>
	public class RtfSection : RtfBorderObject, IFieldContent, IRtfContent, IEnumerable, IDocumentContent, IContent, ITocHolder
	{
		private SizeF pageSize;
		private float leftMargin;
		private float rightMargin;
		private float topMargin;
		private float bottomMargin;
		private float columnSpacing;
		private float headerY;
		private float footerY;
		private RtfHeader header;
		private RtfFooter footer;
		private int viewScale;
		private int sectionRsid;
		private RtfSectionBreak sectionBreak;
		private bool autoNewPage;
		private RtfInnerContent content;
		private RtfColumnCollection columns;
		private RtfTocField tocField;

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfSection"/> class with the A4 paper size.
		/// </summary>
		public RtfSection() : this(PaperKind.A4) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfSection"/> class.
		/// </summary>
		/// <param name="paperKind">The paper kind of the section pages.</param>
		public RtfSection(PaperKind paperKind)
		{
			Initialize(C1WordDocument.GetPaperSize(paperKind), true);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfSection"/> class.
		/// </summary>
		/// <param name="owner">The owner object.</param>
		public RtfSection(RtfObject owner) : base(owner)
		{
			Initialize(owner.Document.PageSize, true);
		}

		private void Initialize(SizeF size, bool create)
		{
			if (create)
			{
				header = new RtfHeader(this);
				footer = new RtfFooter(this);
				columns = new RtfColumnCollection(this);
				content = new RtfInnerContent(this);
			}
			else
			{
				header.Content.Clear();
				footer.Content.Clear();
				columns.Clear();
				content.Clear();
			}
			pageSize = size;
			leftMargin = 85.05f;
			rightMargin = 42.55f;
			topMargin = 56.7f;
			bottomMargin = 56.7f;
			headerY = 35.45f;
			footerY = 35.45f;
			columnSpacing = 35.4f;
			viewScale = 100;
		}

		/// <summary>
		/// Gets the current object of the section content.
		/// </summary>
		public RtfObject Current
		{
			get { return content.Current; }
		}

		/// <summary>
		/// Gets the number of objects in the section content.
		/// </summary>
		public int Count
		{
			get { return content.Count; }
		}

		/// <summary>
		/// Gets the columns of the section.
		/// </summary>
		public RtfColumnCollection Columns
		{
			get { return columns; }
		}

		/// <summary>
		/// Gets the page area inside the margins.
		/// </summary>
		public RectangleF ClientRectangle
		{
			get
			{
				float width = pageSize.Width - leftMargin - rightMargin;
				float height = pageSize.Height - topMargin - bottomMargin;
				return new RectangleF(leftMargin, topMargin, width, height);
			}
		}

		/// <summary>
		/// Gets or sets the page size of the section.
		/// </summary>
		public SizeF PageSize
		{
			get
			{
				if (!pageSize.IsEmpty)
					return pageSize;
				return RtfPageSize.A4;
			}
			set { pageSize = value; }
		}

		/// <summary>
		/// Gets or sets the left margin.
		/// </summary>
		public float LeftMargin
		{
			get { return leftMargin; }
			set { leftMargin = value; }
		}

		/// <summary>
		/// Gets or sets the right margin.
		/// </summary>
		public float RightMargin
		{
			get { return rightMargin; }
			set { rightMargin = value; }
		}

		/// <summary>
		/// Gets or sets the top margin.
		/// </summary>
		public float TopMargin
		{
			get { return topMargin; }
			set { topMargin = value; }
		}

		/// <summary>
		/// Gets or sets the bottom margin.
		/// </summary>
		public float BottomMargin
		{
			get { return bottomMargin; }
			set { bottomMargin = value; }
		}

		/// <summary>
		/// Gets or sets whether a new page is started automatically.
		/// </summary>
		public bool AutoNewPage
		{
			get { return autoNewPage; }
			set { autoNewPage = value; }
		}

		/// <summary>
		/// Gets or sets the section break kind.
		/// </summary>
		public RtfSectionBreak SectionBreak
		{
			get { return sectionBreak; }
			set { sectionBreak = value; }
		}

		/// <summary>
		/// Gets the section content.
		/// </summary>
		public RtfInnerContent Content
		{
			get { return content; }
		}

		/// <summary>
		/// Gets or sets the table of contents field.
		/// </summary>
		public RtfTocField TocField
		{
			get { return tocField; }
			set { tocField = value; }
		}

		/// <summary>
		/// Gets the section header.
		/// </summary>
		public RtfHeader Header
		{
			get { return header; }
		}

		/// <summary>
		/// Gets the section footer.
		/// </summary>
		public RtfFooter Footer
		{
			get { return footer; }
		}

		/// <summary>
		/// Gets or sets the header position from the top of the page.
		/// </summary>
		public float HeaderY
		{
			get { return headerY; }
			set { headerY = value; }
		}

		/// <summary>
		/// Gets or sets the footer position from the bottom of the page.
		/// </summary>
		public float FooterY
		{
			get { return footerY; }
			set { footerY = value; }
		}

		internal float OwnerDocument
		{
			get { return columnSpacing; }
			set { columnSpacing = value; }
		}

		internal RtfDocumentSection ShapeKey
		{
			get
			{
				RtfDocumentSection section = this as RtfDocumentSection;
				if (section == null)
					section = Owner as RtfDocumentSection;
				return section;
			}
		}

		/// <summary>
		/// Removes all objects from the section content.
		/// </summary>
		public virtual void Clear()
		{
			content.Clear();
		}

		/// <summary>
		/// Adds an object to the section content.
		/// </summary>
		/// <param name="obj">The object to add.</param>
		public virtual void Add(RtfObject obj)
		{
			C1WordDocument document = Document;
			if (Owner != null && document.PageBreakPending)
			{
				content.Add(new RtfPageBreak());
				document.OnPageAdded(new RtfPageAddedArgs(content));
				if (content.Count > 0)
				{
					if (obj is RtfTable || obj is RtfDrawingCanvas)
						content.Add(new RtfParagraph());
				}
				document.PageBreakPending = false;
			}
			if (document.ColumnBreakPending)
			{
				content.Add(new RtfColumnBreak(this));
				document.ColumnBreakPending = false;
			}
			if (document.LineBreakPending)
			{
				content.Add(new RtfLineBreak(this));
				document.LineBreakPending = false;
			}
			content.Add(obj);
		}

		/// <summary>
		/// Determines whether the section holds the object.
		/// </summary>
		/// <param name="obj">The object to find.</param>
		/// <returns>True if the object is in the header, footer or content.</returns>
		public bool Contains(RtfObject obj)
		{
			if (header.Content.Contains(obj))
				return true;
			if (footer.Content.Contains(obj))
				return true;
			return content.Contains(obj);
		}

		/// <summary>
		/// Returns an enumerator over the section content.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return content.GetEnumerator();
		}

		internal int[] GetListNumbers(RtfListText a)
		{
			List<int> numbers = new List<int>();
			return numbers.ToArray();
		}

		internal List<RtfListText> GetListTextsAtLevel(int level)
		{
			List<RtfListText> texts = new List<RtfListText>();
			foreach (RtfObject item in Content)
			{
				RtfParagraph paragraph = item as RtfParagraph;
				if (paragraph != null)
				{
					foreach (RtfObject child in paragraph.Content)
					{
						RtfListText listText = child as RtfListText;
						if (listText != null && listText.ListLevel == level)
							texts.Add(listText);
					}
				}
			}
			return texts;
		}

		bool IFieldContent.ContainsField(RtfReader reader)
		{
			return ProcessField(reader);
		}

		internal virtual bool ProcessField(RtfReader reader)
		{
			switch (reader.TokenType)
			{
				case RtfTokenType.Keyword:
					switch (reader.ControlName)
					{
						case "pgbrdrt":
						case "pgbrdrl":
						case "pgbrdrb":
						case "pgbrdrr":
							ReadBorder(reader, reader.ControlName);
							break;
						case "sect":
							RtfSection section = new RtfSection((RtfObject)this);
							section.ReadRtf(reader);
							Add(section);
							break;
						case "header":
							RtfHeader newHeader = new RtfHeader(this);
							newHeader.ReadRtf(reader);
							header = newHeader;
							break;
						case "footer":
							RtfFooter newFooter = new RtfFooter(this);
							newFooter.ReadRtf(reader);
							footer = newFooter;
							break;
						case "sbkodd":
							sectionBreak = RtfSectionBreak.Odd;
							break;
						case "sbkeven":
							sectionBreak = RtfSectionBreak.Even;
							break;
						case "sbknone":
							sectionBreak = RtfSectionBreak.None;
							break;
						case "ftnsepc":
						case "aftnsep":
						case "ftnsep":
						case "aftnsepc":
						case "xmlnstbl":
						case "datastore":
						case "themedata":
						case "wgrffmtfilter":
						case "colorschememapping":
						case "latentstyles":
							RtfContent.SkipGroup(reader);
							break;
						default:
							return false;
					}
					break;
				case RtfTokenType.Value:
					{
						RtfPropertyToken property = (RtfPropertyToken)reader.CurrentToken;
						switch (reader.ControlName)
						{
							case "viewzk":
							case "linex":
							case "stshfbi":
							case "dghshow":
							case "dgvshow":
							case "stshfdbch":
							case "stshfloch":
							case "stshfhich":
							case "dghorigin":
							case "dgvorigin":
							case "dghspace":
							case "dgvspace":
							case "hyphcaps":
							case "viewkind":
							case "viewnobound":
							case "fet":
							case "psz":
							case "sectlinegrid":
								break;
							case "paperw":
								pageSize.Width = property.Parameter / 20f;
								break;
							case "paperh":
								pageSize.Height = property.Parameter / 20f;
								break;
							case "margl":
								leftMargin = property.Parameter / 20f;
								break;
							case "margr":
								rightMargin = property.Parameter / 20f;
								break;
							case "margt":
								topMargin = property.Parameter / 20f;
								break;
							case "margb":
								bottomMargin = property.Parameter / 20f;
								break;
							case "headery":
								headerY = property.Parameter / 20f;
								break;
							case "footery":
								footerY = property.Parameter / 20f;
								break;
							case "colsx":
								columnSpacing = property.Parameter / 20f;
								break;
							case "viewscale":
								viewScale = property.Parameter;
								break;
							case "sectrsid":
								sectionRsid = property.Parameter;
								break;
							case "pnseclvl":
								RtfContent.SkipGroup(reader);
								break;
							case "cols":
								columns.ReadRtf(reader);
								break;
							default:
								return false;
						}
						break;
					}
			}
			return true;
		}

		internal override void ReadRtf(RtfReader reader)
		{
			if (!RtfContent.ReadContents(reader, this))
				RtfDocumentSection.SkipToken(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			bool isDocument = this is RtfDocumentSection;
			if (isDocument)
			{
				writer.WriteControlWord("fet", 0);
			}
			else
			{
				writer.WriteKeyword("sect");
				writer.WriteText();
			}
			writer.WriteKeyword("sectd");
			writer.WriteText();
			if (sectionBreak != default(RtfSectionBreak))
			{
				switch (sectionBreak)
				{
					case RtfSectionBreak.Odd:
						writer.WriteKeyword("sbkodd");
						break;
					case RtfSectionBreak.Even:
						writer.WriteKeyword("sbkeven");
						break;
					case RtfSectionBreak.None:
						writer.WriteKeyword("sbknone");
						break;
				}
			}
			if (!isDocument)
			{
				writer.WriteControlWord("pgwsxn", PageSize.Width);
				writer.WriteControlWord("pghsxn", PageSize.Height);
				writer.WriteControlWord("marglsxn", LeftMargin);
				writer.WriteControlWord("margrsxn", RightMargin);
				writer.WriteControlWord("margtsxn", TopMargin);
				writer.WriteControlWord("margbsxn", BottomMargin);
			}
			WriteBorder(writer, "pgbrdrt");
			WriteBorder(writer, "pgbrdrl");
			WriteBorder(writer, "pgbrdrb");
			WriteBorder(writer, "pgbrdrr");
			bool landscape = PageSize.Width > PageSize.Height;
			bool hasHeaderFooter = header.Content.Count > 0 || footer.Content.Count > 0;
			if ((!isDocument || columns.Count > 0) | landscape | hasHeaderFooter)
			{
				if (landscape)
					writer.WriteKeyword("lndscpsxn");
				writer.WriteControlWord("linex", 0);
				if (columns.Count > 0)
				{
					columns.WriteRtf(writer);
				}
				else
				{
					if (hasHeaderFooter)
					{
						writer.WriteControlWord("headery", headerY);
						writer.WriteControlWord("footery", footerY);
						writer.WriteControlWord("colsx", columnSpacing);
					}
					writer.WriteKeyword("endnhere");
					writer.WriteControlWord("sectlinegrid", 360);
				}
				writer.WriteKeyword("sectdefaultcl");
				writer.WriteControlWord("sectrsid", sectionRsid);
				writer.WriteKeyword("sftnbj");
			}
			if (isDocument & hasHeaderFooter)
			{
				if (header.Content.Count > 0)
					header.WriteRtf(writer);
				if (footer.Content.Count > 0)
					footer.WriteRtf(writer);
			}
			content.WriteRtf(writer);
		}

		internal override void ReadXml(System.Xml.XmlReader reader) { }

		internal override void WriteXml(System.Xml.XmlWriter writer)
		{
			string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
			writer.WriteStartElement("wx", "sect", ns);
			writer.WriteEndElement();
		}

		internal override void ReadText(System.IO.TextReader reader) { }

		internal override void WriteText(System.IO.TextWriter writer)
		{
			content.WriteText(writer);
		}

		/// <summary>
		/// Gets whether the section content is empty.
		/// </summary>
		public override bool IsEmpty
		{
			get { return content.IsEmpty; }
		}

		/// <summary>
		/// Gets the text of the section content.
		/// </summary>
		/// <returns>The text value.</returns>
		public override string GetTextValue()
		{
			return content.GetTextValue();
		}

		internal override void ResetState()
		{
			base.ResetState();
			Initialize(pageSize, false);
		}

		internal override void RegisterColors(C1WordDocument document)
		{
			base.RegisterColors(document);
			if (header != null)
				header.RegisterColors(document);
			content.RegisterColors(document);
			if (footer != null)
				footer.RegisterColors(document);
			columns.RegisterColors(document);
		}
	}
}
