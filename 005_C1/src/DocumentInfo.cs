/*
 * Holds a document's summary information: title, author, operator, subject, keywords, company,
 * manager, comment, creation and revision times, and a version number. This data moves between the
 * object and two formats: an RTF info group, read by ReadRtf and written by WriteRtf, and an XML
 * DocumentProperties element, read by ReadXml and written by WriteXml. SetDefaults supplies
 * starting values and runs from both the constructor and ResetState. The string getters turn null
 * into an empty string, which lets the writers skip empty entries by checking Length. Text reading
 * and writing do nothing.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Text;
using C1.Word;
using C1.Word.Objects;

/// <summary>
/// Represents a Summary statistics of the RtfDocument such as file name, title, keywords, creation time and etc.
/// </summary>
internal class DocumentInfo : RtfObject, IC1WordInfo
{
	// Constructor

    internal DocumentInfo(RtfDocumentSection a) : base (a)
    {
        // Defaults are set at construction, so a new object already has a title, an author, an
        // operator and both times.
        SetDefaults();
    }

    private void SetDefaults()
    {
		// Author and operator share one fixed default string. Both times get the same value,
		// because DateTime.Now is read only once in the chained assignment.
		Title = "Unknown";
		Operator = Author = "C1Word";
		CreationTime = RevisionTime = DateTime.Now;
    }

    /// <summary>
    /// Title.
    /// </summary>
	[DefaultValue("Unknown")]
	public string Title
    {
        get
        {
			// Null is reported as an empty string, so a title set to null is left out by both
			// writers.
			if (this.title != null) return this.title;
            return "";
        }
        set
        {
			this.title = value;
        }
    }
	/// <summary>
	/// Author.
	/// </summary>
	[DefaultValue("C1Word")]
	public string Author
    {
        get
        {
			if (this.author != null) return this.author;
            return "";
        }
        set
        {
			this.author = value;
        }
    }
	/// <summary>
	/// Operator responsive for revision.
	/// </summary>
	[DefaultValue("C1Word")]
	public string Operator
    {
        get
        {
			if (this.operatorName != null) return this.operatorName;
            return "";
        }
        set
        {
			this.operatorName = value;
        }
    }
	/// <summary>
	/// Time of document's creation
	/// </summary>
	public DateTime CreationTime
    {
        get
        {
            return this.creationTime;
        }
        set
        {
            this.creationTime = value;
        }
    }
	/// <summary>
	/// Gets or sets revision time.
	/// </summary>
	[Browsable(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
	public DateTime RevisionTime
    {
        get
        {
            return this.revisionTime;
        }
        set
        {
            this.revisionTime = value;
        }
    }
	/// <summary>
	/// Gets or sets subject of the document
	/// </summary>
	[DefaultValue("")]
	public string Subject
    {
        get
        {
			if (this.subject != null) return this.subject;
            return "";
        }
        set
        {
			this.subject = value;
        }
    }
	/// <summary>
	/// Gets or sets keywords of the document.
	/// </summary>
	public string[] Keywords
	{
		get
		{
			// A null array is reported as a new empty array on each call, so WriteRtf skips the
			// keywords group.
			if (this.keywords != null) return this.keywords;
			return new string[0];
		}
		set
		{
			this.keywords = value;
		}
	}
	/// <summary>
	/// Gets or sets Company information.
	/// </summary>
	[DefaultValue("")]
	public string Company
    {
        get
        {
			if (this.company != null) return this.company;
            return "";
        }
        set
        {
			this.company = value;
        }
    }
	/// <summary>
	/// Gets or sets NameOfManager information.
	/// </summary>
	[DefaultValue("")]
	public string Manager
    {
        get
        {
			if (this.manager != null) return this.manager;
            return "";
        }
        set
        {
			this.manager = value;
        }
    }
	/// <summary>
	/// Gets or sets comments of the document
	/// </summary>
	[DefaultValue("")]
	public string Comment
    {
        get
        {
			if (this.comment != null) return this.comment;
            return "";
        }
        set
        {
			this.comment = value;
        }
    }

	/// <summary>
	/// The version number comes from the RTF "version" control word; 0 means it is unset, and
	/// WriteRtf then leaves it out.
	/// </summary>
	[DefaultValue(0)]
    public int OwnerDocument
    {
        get
        {
            return this.version;
        }
        set
        {
            this.version = value;
        }
	}

    internal override void ReadRtf(RtfReader a)
    {
        // keyword remembers the last control word other than creatim and revtim, and text tokens
        // are stored into the field it names. It stays set until the next keyword, so each further
        // text token in that group assigns the same field again.
        string keyword = "";
        // num is the reader depth at entry. A closed group token above this depth ends the info
        // block.
        int num = ((RtfToken)a).Depth;
        while (a.ReadNextContent(true, false))
        {
            switch (((RtfToken)a).TokenType)
            {
                case ByteLevel.Keyword:
                    RtfControlToken control = (RtfControlToken)((RtfToken)a).Token;
                    switch (control.Name)
                    {
                        case "creatim":
                            RtfDateTime created = new RtfDateTime();
                            // RtfDateTime reads from the same reader, and its OwnerDocument value
                            // becomes the creation time; revtim is handled the same way below.
                            created.ReadRtf(a);
                            this.creationTime = created.OwnerDocument;
                            break;
                        case "revtim":
                            RtfDateTime revised = new RtfDateTime();
                            revised.ReadRtf(a);
                            this.revisionTime = revised.OwnerDocument;
                            break;
                        default:
                            keyword = control.Name;
                            break;
                    }
                    break;
                case ByteLevel.Text2:
                    RtfText text = (RtfText)((RtfToken)a).Token;
                    switch (keyword)
                    {
                        case "title":
                            this.title = text.Text;
                            break;
                        case "author":
                            this.author = text.Text;
                            break;
                        case "operator":
                            this.operatorName = text.Text;
                            break;
                        case "subject":
                            this.subject = text.Text;
                            break;
                        case "keywords":
                            // Keywords are split on commas and semicolons without trimming, so "a,
                            // b;c" gives "a", " b" and "c". WriteRtf trims them again on output.
                            this.keywords = text.Text.Split(',', ';');
                            break;
                        case "company":
                            this.company = text.Text;
                            break;
                        case "manager":
                            this.manager = text.Text;
                            break;
                        case "doccomm":
                            this.comment = text.Text;
                            break;
                        default:
                            break;
                    }
                    break;
                case ByteLevel.Value:
                    ControlWord property = (ControlWord)((RtfToken)a).Token;
                    switch (((RtfToken)a).Keyword)
                    {
                        case "version":
                            this.version = property.Value;
                            break;
                        default:
                            break;
                    }
                    break;
                case ByteLevel.GroupStart:
                    RtfGroupToken group = (RtfGroupToken)((RtfToken)a).Token;
                    // The method returns only on a closed group start above the entry depth; any
                    // other group start is asserted to be at or below that depth.
                    if (num > ((RtfToken)a).Depth && group.IsClosed)
                    {
                        return;
                    }
                    C1WordDocument.Assert(num <= ((RtfToken)a).Depth);
                    break;
                case ByteLevel.GroupEnd:
                    bool flag = ((RtfGroupToken)((RtfToken)a).Token).IsClosed;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Writes one info group. String entries appear only when non-empty, while creatim and revtim
    /// are always written, each through RtfDateTime.
    /// </summary>
    internal override void WriteRtf(RtfWriter a)
    {
        a.BeginGroup();
        a.WriteKeyword("info");
        if (this.Title.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("title");
            a.WriteText(this.Title, true, false);
            a.EndGroup();
        }
        if (this.Author.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("author");
            a.WriteText(this.Author, true, false);
            a.EndGroup();
        }
        if (this.Operator.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("operator");
            a.WriteText(this.Operator, true, false);
            a.EndGroup();
        }
        a.BeginGroup();
        a.WriteKeyword("creatim");
        new RtfDateTime(this.CreationTime).WriteRtf(a);
        a.EndGroup();
        a.BeginGroup();
        a.WriteKeyword("revtim");
        new RtfDateTime(this.RevisionTime).WriteRtf(a);
        a.EndGroup();
        if (this.Subject.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("subject");
            a.WriteText(this.Subject, true, false);
            a.EndGroup();
        }
        if (this.Keywords.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("keywords");
            // Keywords are trimmed and joined with commas, and null or blank entries are skipped.
            // For {"a", " ", " b "}: i = 0 adds "a", i = 1 is skipped, and i = 2 adds "," and "b",
            // giving "a,b".
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < this.Keywords.Length; i++)
            {
                string value = this.Keywords[i];
                if (value != null && value.Trim().Length != 0)
                {
                    if (i > 0)
                    {
                        stringBuilder.Append(',');
                    }
                    stringBuilder.Append(value.Trim());
                }
            }
            a.WriteText(stringBuilder.ToString(), true, false);
            a.EndGroup();
        }
        // The version is written in its own group, and only when it is nonzero.
        if (this.OwnerDocument != 0)
        {
            a.BeginGroup();
            a.WriteControlWord("version", this.OwnerDocument);
            a.EndGroup();
        }
        if (this.Company.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("company");
            a.WriteText(this.Company, true, false);
            a.EndGroup();
        }
        if (this.Manager.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("manager");
            a.WriteText(this.Manager, true, false);
            a.EndGroup();
        }
        if (this.Comment.Length > 0)
        {
            a.BeginGroup();
            a.WriteKeyword("doccomm");
            a.WriteText(this.Comment, true, false);
            a.EndGroup();
        }
        a.EndGroup();
    }

    internal override void ReadXml(XmlReader a)
    {
        // The loop runs until the reader has no more nodes. Only elements with the local names
        // Title, Author, Created, LastSaved and Company are used, and all others are passed over.
        while (a.Read())
        {
            if (a.NodeType == XmlNodeType.Element)
            {
                switch (a.LocalName)
                {
                    case "Title":
                        // ReadString returns the text content of the current element.
                        this.title = a.ReadString();
                        break;
                    case "Author":
                        this.author = a.ReadString();
                        break;
                    case "Created":
                        RtfDateTime dt = new RtfDateTime();
                        dt.ReadXml(a);
                        this.creationTime = dt.OwnerDocument;
                        break;
                    case "LastSaved":
                        RtfDateTime saved = new RtfDateTime();
                        saved.ReadXml(a);
                        this.revisionTime = saved.OwnerDocument;
                        break;
                    case "Company":
                        this.company = a.ReadString();
                        break;
                    default:
                        break;
                }
            }
        }
    }

    internal override void WriteXml(XmlWriter a)
    {
        // Every element is written with the "o" prefix in the namespace held in ns, nested inside
        // one DocumentProperties element.
        string ns = "urn:schemas-microsoft-com:office:office";
        a.WriteStartElement("o", "DocumentProperties", ns);
        if (this.Title != null && this.Title.Length > 0)
        {
            a.WriteStartElement("o", "Title", ns);
            a.WriteString(this.Title);
            a.WriteEndElement();
        }
        if (this.Author != null && this.Author.Length > 0)
        {
            a.WriteStartElement("o", "Author", ns);
            a.WriteString(this.Author);
            a.WriteEndElement();
            // The author is written a second time as LastAuthor, so both elements carry the same
            // value.
            a.WriteStartElement("o", "LastAuthor", ns);
            a.WriteString(this.Author);
            a.WriteEndElement();
        }
        // Created and LastSaved are always written, each through RtfDateTime.WriteXml, even when
        // other entries are empty.
        a.WriteStartElement("o", "Created", ns);
        new RtfDateTime(this.CreationTime).WriteXml(a);
        a.WriteEndElement();
        a.WriteStartElement("o", "LastSaved", ns);
        new RtfDateTime(this.RevisionTime).WriteXml(a);
        a.WriteEndElement();
        if (this.Company != null && this.Company.Length > 0)
        {
            a.WriteStartElement("o", "Company", ns);
            a.WriteString(this.Company);
            a.WriteEndElement();
        }
        a.WriteEndElement();
    }

	internal override void ReadText(TextReader a)
	{

	}

	internal override void WriteText(TextWriter a)
	{
		
	}
	/// <summary>
	/// Returns textual representation of the document's information, which is empty string.
	/// </summary>
	public override string GetTextValue()
	{
		return string.Empty;
	}


    /// <summary>
    /// After the base reset, only title, author, operator and both times go back to their defaults.
    /// Subject, keywords, company, manager, comment and version keep their values, because
    /// SetDefaults does not touch them.
    /// </summary>
    internal override void ResetState()
    {
        base.ResetState();
        this.SetDefaults();
    }

	// Variables

	private string title;

	private string author;

	private string operatorName;

	private DateTime creationTime;

	private DateTime revisionTime;

	private string subject;

	/// <summary>
	/// Null here stands for "no keywords"; the Keywords getter reports it as an empty array.
	/// </summary>
	private string[] keywords;

	private string company;

	private string manager;

	private string comment;

	private int version;
}
