using System;
using System.Collections;
using System.Drawing;

namespace C1.Word.Objects
{
	/// <summary>
	/// The RtfHyperlink object represents a hyperlink (field of "HYPERLINK" type) of RTF document.
	/// </summary>
	/// <example>
	/// <para>The following example demonstrates how to create <see cref="RtfHyperlink"/>: </para>
	/// <code>
	/// // Create RtfHyperlink with text "Click here to go to the link".
	/// RtfHyperlink link = new RtfHyperlink("http://Google.com");
	/// RtfString str = new RtfString("Click here to go to the link", font);
	/// str.BackColor = Color.Transparent;
	/// link.Add(str);
	/// // Add place - "All right reserved (link)" - to the footer of document.
	/// RtfParagraph par = new RtfParagraph();
	/// RtfString str2 = new RtfString("All right reserved (", font);
	/// RtfString str3 = new RtfString(")", font);
	/// str.BackColor = Color.White;
	/// par.HorizontalAlignment = RtfHorizontalAlignment.Right;
	/// par.Add(str2);
	/// par.Add(link);
	/// par.Add(str3);
	/// footer.Content.Add(par);
	/// </code>
	/// </example>
	/// <seealso cref="RtfString"/>

	public class RtfHyperlink : RtfField, IFieldContent, IRtfContent, IEnumerable, IDocumentContent, IContent, IParagraphContent
	{
		// Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="RtfHyperlink"/> class with specifed target object.
		/// </summary>
		/// <param name="target">Target object of hyperlink. Can be web site address ('http://', 'ftp://', 'mailto://' and 'file://' are supported) or bookmark identifier in the current document.</param>
		public RtfHyperlink(string target):this(target, Color.FromArgb(255, 0, 0, 255), RtfUnderlineStyle.Single)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="RtfHyperlink"/> class with target object, font color and kind of underlining.
		/// </summary>
		/// <param name="target">Target object of hyperlink. Can be web site address ('http://', 'ftp://', 'mailto://' and 'file://' are supported) or bookmark identifier in the current document.</param>
		/// <param name="color">Color of hyperlink's text.</param>
		/// <param name="underline">Define kind of underlining.</param>
		public RtfHyperlink(string target, Color color, RtfUnderlineStyle underline)
        {
            // Rejects both null and empty targets. The exception type is ArgumentNullException in
            // both cases.
            if(target == null || target.Length == 0)
                throw new ArgumentNullException("Mast be not empty target object.");
            content = new RtfParagraphContent(this);
            // SetDefaults runs before the arguments are assigned, so the given underline style and
            // colour override the defaults. The back colour stays transparent white.
            SetDefaults();
			underlineStyle = underline;
            this.target = target;
			fontColor = color;
        }

		internal RtfHyperlink(RtfObject a) : base (a)
        {
            this.content = new RtfParagraphContent(this);
            SetDefaults();
        }

		private void SetDefaults()
        {
			underlineStyle = RtfUnderlineStyle.Single;
			// Alpha 0 makes the back colour transparent, so by default RegisterColors neither
			// registers it nor applies it.
			backColor = Color.FromArgb(0, 255, 255, 255);
			fontColor = Color.FromArgb(255, 0, 0, 255);
        }

		/// <summary>
		/// Implementation of IEnumerable.GetEnumerator method.
		/// </summary>
		/// <returns>System.Collections.IEnumerator object used to iterate the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.content.GetEnumerator();
        }

		// Properties

		/// <summary>
		/// Gets or sets target object.
		/// </summary>
		/// <remarks>
		/// Target object is site address, site bookmark or other information like file, email address, news group name and etc.
		/// </remarks>
		public string Target
		{
			get
			{
				// A null target reads back as an empty string.
				if(target == null) return "";
                return target;
			}
			internal set
			{
				this.target = value;
			}
        }
		/// <summary>
		/// Gets the current RtfObject in collection.
		/// </summary>
		public RtfObject Current
		{
			get { return content.Current; }
		}

		/// <summary>
		/// Gets count of elements in collection.
		/// </summary>
		public int Count
		{
			get { return content.Count; }
		}

		/// <summary>
		/// Gets or sets foreground color of <see cref="RtfHyperlink"/> object.
		/// </summary>
		public System.Drawing.Color ForeColor
		{
			get { return fontColor; }
			set { fontColor = value; }
		}

		/// <summary>
		/// Gets or sets background color of <see cref="RtfHyperlink"/> object.
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}
		/// <summary>
		/// Gets or sets kind of underlining. Use to specifed <see cref="RtfUnderlineStyle.None"/> to remove underlining from hyperlink. 
		/// </summary>
		public RtfUnderlineStyle Underline
		{
			get { return underlineStyle; }
			set { underlineStyle = value; }
		}
		/// <summary>
		/// Inner content of the <see cref="RtfHyperlink"/>.
		/// </summary>
		public RtfParagraphContent Content
		{
			get { return content; }
		}
        internal bool OwnerDocument
        {
			get { return flag; }
			set { this.flag = value; }
        }
        
        internal bool ShapeKey
        {
			// When true, WriteRtf emits the \l switch, which marks the target as a bookmark in the
			// same document rather than an address.
			get { return isLocal; }
            set
            {
				this.isLocal = (value);
            }
        }

		/// <summary>
		/// Adds RtfObject to collection.
		/// </summary>
		/// <param name="obj">RtfObject object to add.</param>
		public void Add(RtfObject obj)
		{
			this.content.Add(obj);
		}

        bool IFieldContent.ContainsField(RtfReader a)
        {
			return false;
        }

        internal void ReadContent(RtfReader a)
        {
            if (RtfContent.ReadContents(a, this)) { }
            else
            {
                RtfDocumentSection.SkipToken(a);
            }
        }

        /// <summary>
        /// Reading RTF through this method does nothing; content is read through ReadContent.
        /// </summary>
        internal override void ReadRtf(RtfReader a)
        {

        }

        /// <summary>
        /// Writes a field group: fldinst holds the HYPERLINK instruction, and fldrslt holds the
        /// visible content. The group nesting has to stay balanced.
        /// </summary>
        internal override void WriteRtf(RtfWriter a)
        {
            a.BeginGroup();
            a.WriteKeyword("field");
            a.BeginDestination();
            a.WriteKeyword("fldinst");
            a.BeginGroup();
			// Both lang and langfe use the document's current culture LCID.
			a.WriteControlWord("lang", Document.CurrentCulture.TextInfo.LCID);
			a.WriteControlWord("langfe", Document.CurrentCulture.TextInfo.LCID);
            a.WriteControlWord("insrsid", base.OwnerDocument);
            a.WriteText("", true, false);
            a.WriteKeyword("hich");
            a.WriteControlWord("af", 0);
            a.WriteKeyword("dbch");
            a.WriteControlWord("af", 13);
            a.WriteControlWord("f", 0);
            if (this.isLocal)
            {
                // Trims the target and puts it in quotes. No escaping is done, so a quote inside
                // the target ends the quoted value early.
                a.WriteText(string.Format("HYPERLINK  \\l \"{0}\"", this.target.Trim()), true, false);
            }
            else
            {
                a.WriteText(string.Format("HYPERLINK \"{0}\"", this.target.Trim()), true, false);
            }

            a.EndGroup();
            a.EndGroup();
            a.BeginGroup();
            a.WriteKeyword("fldrslt");
            a.BeginGroup();
            this.content.WriteRtf(a);
            a.EndGroup();
            a.EndGroup();
            a.EndGroup();
        }

        internal override void ReadXml(System.Xml.XmlReader a)
        {

        }

        internal override void WriteXml(System.Xml.XmlWriter a)
        {

        }

        internal override void ReadText(System.IO.TextReader a)
        {

        }

        internal override void WriteText(System.IO.TextWriter a)
        {
            this.content.WriteText(a);
        }

		/// <summary>
		/// Defines whether container (RtfHyperlink) is empty.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				return (target == null || target.Length == 0);
			}
		}

		/// <summary>
		/// Returns textual representation of RtfField.
		/// </summary>
		public override string GetTextValue()
		{
            if(IsEmpty)
                return string.Empty;
            return target;
		}

		internal override void ResetState()
		{
			base.ResetState();
			this.content.Clear();
			this.SetDefaults();
		}
        /// <summary>
        /// Colour registration is also where the hyperlink style is pushed down onto the contained
        /// strings.
        /// </summary>
        internal override void RegisterColors(C1WordDocument a)
        {
			if (!RtfColor.IsTransparent(fontColor))
			{
				a.AddColor(fontColor);
			}
			if (!RtfColor.IsTransparent(backColor))
			{
				a.AddColor(backColor);
			}
			// This overwrites the strings' own underline and colours, so a string's own settings
			// are lost when this link's value is not None or transparent.
			foreach (RtfObject a2 in this.content)
			{
				ApplyStyle(a2);
				a2.RegisterColors(a);
			}
		}
		/// <summary>
		/// Recurses through paragraphs and collections. A paragraph that is also an RtfCollection
		/// is visited twice, but setting the same values again has no further effect.
		/// </summary>
		private void ApplyStyle(RtfObject a)
        {
			RtfString rtfString = (object)a as RtfString;
			if (rtfString != null)
			{
				if (underlineStyle != RtfUnderlineStyle.None)
				{
					rtfString.Underline = underlineStyle;
				}
				if (!RtfColor.IsTransparent(fontColor))
				{
					rtfString.ForeColor = fontColor;
				}
				if (!RtfColor.IsTransparent(backColor))
				{
					rtfString.BackColor = backColor;
				}
			}
			else
			{
                RtfParagraph paragraph = (object)a as RtfParagraph;
                if (paragraph != null)
                {
                    foreach (RtfObject a2 in paragraph.Content)
                    {
                        ApplyStyle(a2);
                    }
                }
            }
            RtfCollection collection = (object)a as RtfCollection;
            if (collection != null)
            {
                foreach (RtfObject a2 in collection)
                {
                    ApplyStyle(a2);
                }
            }
        }

        // Static
        internal static bool IsUriOrPath(string a)
        {
            if (RtfHyperlink.IsWebAddress(a))
            {
                return true;
            }
            // Beyond web addresses, accepts drive-rooted paths such as "C:\x" or "C:/x" and
            // relative paths starting "..\" or "../". Fewer than 3 characters never match.
            if (a.Length >= 3)
            {
                if (char.IsLetter(a[0]) && a[1] == ':')
                {
                    if (a[2] == '\\' || a[2] == '/')
                    {
                        return true;
                    }
                }
                if (a[0] == '.' && a[1] == '.')
                {
                    if (a[2] == '\\' || a[2] == '/')
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        internal static bool IsWebAddress(string a)
        {
            if (a != null && a.Length > 0)
            {
                // Prefix checks are case sensitive and ordinal only under the current culture
                // rules of StartsWith, so "HTTP:" does not match.
                if (
                    a.StartsWith("http:") ||
                    a.StartsWith("https:") ||
                    a.StartsWith("mailto:") ||
                    a.StartsWith("ftp:") ||
                    a.StartsWith("file:")
                   )
                {
                    return true;
                }
                // Strings ending in "/" or in a web page extension also count as web addresses,
                // even without a scheme.
                if (
                    a.EndsWith("/") ||
                    a.EndsWith(".htm") ||
                    a.EndsWith(".html") ||
                    a.EndsWith(".asp") ||
                    a.EndsWith(".aspx")
                   )
                {
                    return true;
                }
            }
            return false;
        }

        // Variables
        private bool flag;
        private bool isLocal;
        private string target;
		private Color fontColor;
		private Color backColor;
        private RtfParagraphContent content;
		private RtfUnderlineStyle underlineStyle;
    }
}
