using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;

namespace C1.Word.Objects
{
	/// <summary>
	/// Abstract simple field.
	/// </summary>
	public abstract class RtfSimpleField : RtfField, IDocumentContent, IParagraphContent
	{
		private CultureInfo m_culture;
		private bool m_showSpellingErrors;
		private int m_insrsid;

		/// <summary>
		/// Returns the unique name of the simple field.
		/// For example, REF, MERGEFIELD etc.
		/// </summary>
		public abstract string UniqueName
		{
			get;
		}

		/// <summary>
		/// Gets and sets the current value of the field.
		/// </summary>
		public abstract string ValueText
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the value as a specific object.
		/// </summary>
		public abstract object Value
		{
			get;
		}

		internal RtfSimpleField()
		{
			Init();
		}

		internal RtfSimpleField(RtfObject owner) : base(owner)
		{
			Init();
		}

		private void Init()
		{
			m_culture = CultureInfo.CurrentUICulture;
			m_showSpellingErrors = true;
			m_insrsid = -1;
		}

		internal CultureInfo OwnerDocument
		{
			get { return m_culture; }
			set { m_culture = value; }
		}

		internal bool ShapeKey
		{
			get { return m_showSpellingErrors; }
		}

		internal int RevisionId
		{
			get { return m_insrsid; }
		}

		internal override void ReadRtf(RtfReader reader)
		{
			// This is the nesting depth on entry. Reading stops once the reader drops below it.
			int depth = reader.Depth;

			while (reader.ReadNextContent(false, false))
			{
				RtfTokenType type = reader.ValueType;
				switch (type)
				{
					case RtfTokenType.Text2:
						// Empty text runs are skipped so they never reach the ValueText setter.
						// Some setters convert text to numbers and would throw on an empty string.
						if (reader.Text.Trim() != "")
							ValueText = reader.Text.Trim();
						break;

					case RtfTokenType.Keyword:
						switch (reader.Keyword)
						{
							case "noproof":
								m_showSpellingErrors = false;
								break;

							default:
								RtfDocumentSection.SkipToken(reader);
								break;
						}
						break;

					case RtfTokenType.Value:
						RtfPropertyToken cmd = (RtfPropertyToken)reader.Value;
						switch (reader.Keyword)
						{
							// The East Asian and no-proof language words are consumed and dropped.
							// Only lang sets the culture.
							case "langfe":
							case "langnp":
							case "langfenp":
								break;

							case "lang":
								CultureInfo culture = C1WordDocument.GetCultureInfoByLangID(cmd.Integer);
								// The language is applied to both the reader and this field, and
								// SaveState records it in the reader's current state.
								reader.Culture.CurrentCulture = OwnerDocument = culture;
								reader.SaveState();
								break;

							case "insrsid":
								m_insrsid = cmd.Integer;
								break;

							default:
								RtfDocumentSection.SkipToken(reader);
								break;
						}
						break;

					case RtfTokenType.GroupStart:
						RtfGroupToken eg = (RtfGroupToken)reader.Value;
						if (depth > reader.Depth && eg.IsGroupStart)
							return;
						break;

					case RtfTokenType.Binary:
						// Binary data is passed over without being kept.
						continue;

					case RtfTokenType.GroupEnd:
						if (depth > reader.Depth)
							return;
						break;

					default:
						RtfDocumentSection.SkipToken(reader);
						break;
				}
			}
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			// The output is {\field{\*\fldinst ...}{\fldrslt ...}}. The instruction group is
			// written before the result group, and the reader expects the same order.
			writer.BeginGroup();
			writer.WriteKeyword("field");
			writer.BeginDestination();

			writer.WriteKeyword("fldinst");
			writer.WriteText();
			writer.BeginGroup();
			WriteLanguage(writer);

			//Write supported properties.
			writer.WriteControlWord("insrsid", base.OwnerDocument);
			writer.WriteText();
			writer.WriteText(UniqueName, true, false);

			StringBuilder sb = new StringBuilder();
			sb.Append(InstructionSuffix);
			// Both ToString and the instruction append MERGEFORMAT after the type-specific suffix.
			if (MergeFormat) sb.Append("  \\\\* MERGEFORMAT");
			if (sb.Length > 0) writer.WriteText(sb.ToString(), true, false);
			writer.WriteText();
			writer.EndGroup();

			writer.EndGroup();

			writer.BeginGroup();
			writer.WriteKeyword("fldrslt");
			writer.WriteText();
			writer.BeginGroup();
			WriteLanguage(writer);
			// This is written only when \noproof was read, because ShapeKey is false only in that
			// case.
			if (false == ShapeKey) writer.WriteKeyword("noproof");
			writer.WriteControlWord("insrsid", RevisionId);
			writer.WriteText(ValueText, true, false);
			writer.EndGroup();

			writer.EndGroup();
			writer.EndGroup();
		}

		internal void WriteLanguage(RtfWriter writer)
		{
			// The same LCID goes to both lang and langfe, taken from the field's culture. That
			// culture defaults to CurrentUICulture.
			writer.WriteControlWord("lang", OwnerDocument.TextInfo.LCID);
			writer.WriteControlWord("langfe", OwnerDocument.TextInfo.LCID);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}

		/// <summary>
		/// Gets the string representation of the simple field.
		/// </summary>
		/// <returns>A value of type string. </returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(UniqueName);
			sb.Append(InstructionSuffix);
			if (MergeFormat) sb.Append("  \\\\* MERGEFORMAT");
			return sb.ToString();
		}

		/// <summary>
		/// Returns the text of field values.
		/// </summary>
		/// <returns>The value of field as text.</returns>
		public override string GetTextValue()
		{
			return ValueText;
		}

		internal override void ResetState()
		{
			base.ResetState();
			// Init restores the culture, proofing flag and revision id to their defaults (-1 for
			// the revision id).
			Init();
		}

		/// <summary>
		/// Subclasses append their format switch here. An empty string means no switch is written.
		/// </summary>
		internal virtual string InstructionSuffix
		{
			get { return string.Empty; }
		}
	}

	/// <summary>
	/// Abstract complex field.
	/// </summary>
	/// <remarks>A complex field cannot be nested.</remarks>
	/// <seealso cref="RtfTocField"/>
	public abstract class RtfComplexField : RtfSimpleField
	{
		internal RtfComplexField()
		{
			Init();
		}

		internal RtfComplexField(RtfObject owner) : base(owner)
		{
			Init();
		}

		private void Init()
		{
		}

		/// <summary>
		/// Gets content control for the current field.
		/// </summary>
		/// <value>
		/// Null if the field is not contained in RTF SDT element.
		/// </value>
		public RtfSdtContent SdtContent
		{
			get
			{
				// This walks up the owner chain and returns the nearest enclosing content control.
				for (RtfObject parent = Owner; parent != null; parent = parent.Owner)
				{
					if (parent is RtfSdtContent) return (RtfSdtContent)parent;
				}
				return null;
			}	
		}
	}

	/// <summary>
	/// Represents a simple field which is intended for holding a value about number. 
	/// For example, AUTONUM field, SEQUENCE field etc.
	/// </summary>
	public class RtfNumField : RtfSimpleField
	{
		internal int number;

		/// <summary>
		/// Instantiates a new instance of the RtfNumField class.
		/// </summary>
		public RtfNumField()
		{
		}

		internal RtfNumField(RtfObject owner) : base(owner)
		{
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}
	
		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}

		internal override void ResetState()
		{
			base.ResetState();
			number = 0;
		}

		/// <summary>
		/// Returns "AUTONUM" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "AUTONUM"; }
		}

		/// <summary>
		/// Gets and sets the current page number as a string.
		/// </summary>
		/// <exception cref="FormatException">throws when the value string is invalid for conversion.</exception>
		public override string ValueText
		{
			get
			{
				return number.ToString();
			}
			set
			{
				// Convert.ToInt32 returns 0 for null and throws FormatException for non-numeric
				// text.
				number = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Gets the current page as an Int32.
		/// </summary>
		public override object Value
		{
			get
			{
				return number;
			}
		}
	}

	/// <summary>
	/// Represents SEQUENCE field.
	/// </summary>
	public class RtfSequenceField : RtfNumField
	{
		/// <summary>
		/// Instantiates a new instance of the RtfSequenceField class.
		/// </summary>
		public RtfSequenceField()
		{
		}

		internal RtfSequenceField(RtfObject owner) : base(owner)
		{
		}

		/// <summary>
		/// Returns "SEQ" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "SEQ"; }
		}
	}

	/// <summary>
	/// Represents the RTF simple field which represents the number of a page.
	/// </summary>
	public class RtfPageField : RtfNumField
	{
		/// <summary>
		/// Instantiates a new instance of the RtfPageField class.
		/// Set the default page number to 1.
		/// </summary>
		public RtfPageField()
		{
			// A page number starts at 1, not 0 as in the base number field.
			number = 1;
		}

		internal RtfPageField(RtfObject owner) : base(owner)
		{
			number = 1;
		}

		internal int OwnerDocument
		{
			get
			{
				// Negative page numbers read back as 1, while the stored value is kept unchanged.
				if (number < 0) return 1;
				else return number;
			}
			set
			{
				number = value;
			}
		}

		internal override void ResetState()
		{
			base.ResetState();
			number = 1;
		}

		/// <summary>
		/// Returns "PAGE" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "PAGE"; }
		}

		/// <summary>
		/// Gets and sets the current page number as a string.
		/// </summary>
		/// <exception cref="FormatException">throws when the value string is invalid for conversion.</exception>
		public override string ValueText
		{
			get
			{
				return number.ToString();
			}
			set
			{
				number = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Gets the current page as an Int32.
		/// </summary>
		public override object Value
		{
			get
			{
				return number;
			}
		}
	}

	/// <summary>
	/// Represents the number of pages in the parent document.
	/// </summary>
	public class RtfNumPagesField : RtfSimpleField
	{
		private int	m_numOfPages;

		/// <summary>
		/// Instantiates a new instance of the RtfNumPagesField class.
		/// </summary>
		/// <remarks>The default number of pages is 1.</remarks>
		public RtfNumPagesField()
		{
			m_numOfPages = 1;
		}

		internal RtfNumPagesField(RtfObject owner) : base(owner)
		{
			m_numOfPages = 1;
		}
		
		internal int OwnerDocument
		{
			get 
			{
				// A negative count is reported as 1 by ValueText and Value.
				if (m_numOfPages < 0) return 1;
				else return m_numOfPages;
			}
			set 
			{
				m_numOfPages = value;
			}
		}		
		
		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_numOfPages = 1;
		}

		/// <summary>
		/// Returns "NUMPAGES" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "NUMPAGES"; }
		}
				
		/// <summary>
		/// Gets and sets the number of pages as a string.
		/// </summary>
		public override string ValueText
		{
			get
			{ 
				// This reads through the clamping getter, so a stored -5 is shown as "1".
				return OwnerDocument.ToString();
			}
			set 
			{ 
				m_numOfPages = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Gets the number of pages as an Int32.
		/// </summary>
		public override object Value
		{ 
			get 
			{
				return OwnerDocument;
			}
		}
	}

	/// <summary>
	/// Represents the number of words in the parent document.
	/// </summary>
	public class RtfNumWordsField : RtfSimpleField
	{		
		private int	m_numOfWords;	

		/// <summary>
		/// Instantiates a new instance of the RtfNumWordsField class.
		/// </summary>
		/// <remarks> The default number of words is 1.</remarks>
		public RtfNumWordsField()
		{
			m_numOfWords = 1;
		}

		internal RtfNumWordsField(RtfObject owner) : base(owner)
		{
			m_numOfWords = 1;
		}

		internal int OwnerDocument
		{
			get 
			{
				if (m_numOfWords < 0) return 1;
				else return m_numOfWords;
			}
			set 
			{
				m_numOfWords = value;
			}
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_numOfWords = 1;
		}

		/// <summary>
		/// Returns "NUMWORDS" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "NUMWORDS"; }
		}
				
		/// <summary>
		/// Gets and sets the number of words as a string.
		/// </summary>
		public override string ValueText
		{
			get
			{
				return OwnerDocument.ToString();
			}
			set
			{
				m_numOfWords = Convert.ToInt32(value);
			}
		}
				
		/// <summary>
		/// Gets the number of words as an Int32.
		/// </summary>
		public override object Value
		{ 
			get 
			{
				return OwnerDocument;
			}
		}

		internal override string Switches
		{
			get
			{
				// "0" is used only when reading. InstructionSuffix checks base.Switches, so the
				// default is never written as a \# switch.
				if (base.Switches == string.Empty)
					return "0";
				return base.Switches;
			}
			set
			{
				base.Switches = value;
			}
		}

		internal override string InstructionSuffix
		{
			get
			{
				if (base.Switches == string.Empty)
					return string.Empty;
				StringBuilder sb = new StringBuilder();
				// Builds a numeric picture switch, for example \# "0".
				sb.Append(" \\# ").Append('"').Append(base.Switches).Append('"');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Represents the RTF simple field which represents the current date.
	/// </summary>
	public class RtfDateField : RtfSimpleField
	{
		private DateTime m_date;

		/// <summary>
		/// Instantiates a new instance of the RtfDateField class.
		/// </summary>
		/// <remarks>The default value is the current date.</remarks>
		public RtfDateField()
		{
			m_date = DateTime.Now;
		}

		internal RtfDateField(RtfObject owner) : base(owner)
		{
			m_date = DateTime.Now;
		}

		internal DateTime OwnerDocument
		{
			get { return m_date; }
			set { m_date = value; }
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_date = DateTime.Now;
		}

		/// <summary>
		/// Returns "DATE" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "DATE"; }
		}

		/// <summary>
		/// Gets and sets the today's date as a string.
		/// </summary>
		/// <exception cref="ArgumentException">throws when the value string is invalid for conversion.</exception>
		public override string ValueText
		{
			get
			{
				// This formats with the invariant culture, so the text does not depend on the
				// machine locale.
				return OwnerDocument.ToString(Switches, DateTimeFormatInfo.InvariantInfo);
			}
			set
			{
				// Parsing first tries the field's own format, then the current culture's short
				// date pattern. If both fail it falls back to the current time, so no exception
				// leaves this setter.
				try
				{
					m_date = DateTime.ParseExact(value, Switches, DateTimeFormatInfo.InvariantInfo);
				}
				catch
				{
					try
					{
						m_date = DateTime.ParseExact(value, 
							CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, DateTimeFormatInfo.CurrentInfo);
					}
					catch
					{
						m_date = DateTime.Now;
					}
				}
			}
		}

		/// <summary>
		/// Gets the today's date as a DateTime.
		/// </summary>
		public override object Value
		{
			get
			{
				// Only the date part is exposed. The time part of the stored value is dropped.
				return m_date.Date;
			}
		}

		internal override string Switches
		{
			get
			{
				// The default pattern gives day and month without leading zeros. Like the number
				// format, it is not written into the instruction.
				if (base.Switches == "")
					return "d/M/yyyy";
				return base.Switches;
			}
			set
			{
				base.Switches = value;
			}
		}

		internal override string InstructionSuffix
		{
			get
			{
				// A \@ switch is written only when an explicit format was set.
				if (base.Switches == string.Empty)
					return string.Empty;
				StringBuilder sb = new StringBuilder();
				sb.Append(" \\@ ").Append('"').Append(base.Switches).Append('"');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Represents the RTF simple field which represents the current time.
	/// </summary>
	public class RtfTimeField : RtfSimpleField
	{
		private DateTime m_time;

		/// <summary>
		/// Instantiates a new instance of the RtfTimeField class.
		/// </summary>
		/// <remarks>The default value is current time.</remarks>
		public RtfTimeField()
		{
			m_time = DateTime.Now;
		}

		internal RtfTimeField(RtfObject owner) : base(owner)
		{
			m_time = DateTime.Now;
		}

		internal DateTime OwnerDocument
		{
			get { return m_time; }
			set { m_time = value; }
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_time = DateTime.Now;
		}

		/// <summary>
		/// Returns "TIME" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "TIME"; }
		}

		/// <summary>
		/// Gets and sets the current time as a string.
		/// </summary>
		/// <exception cref="ArgumentException">throws when the value string is invalid for conversion.</exception>
		public override string ValueText
		{
			get
			{
				return OwnerDocument.ToString(Switches, DateTimeFormatInfo.InvariantInfo);
			}
			set
			{
				// This uses the same fallback chain as the date field, with the short time pattern
				// as the second attempt.
				try
				{
					m_time = DateTime.ParseExact(value, Switches, DateTimeFormatInfo.InvariantInfo);
				}
				catch
				{
					try
					{
						m_time = DateTime.ParseExact(value, 
							CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern, DateTimeFormatInfo.CurrentInfo);
					}
					catch
					{
						m_time = DateTime.Now;
					}
				}
			}
		}

		/// <summary>
		/// Gets the current time as a DateTime.
		/// </summary>
		public override object Value
		{
			get
			{
				return m_time;
			}
		}

		internal override string Switches
		{
			get
			{
				// The default is a 24-hour clock with hours and minutes.
				if (base.Switches == "")
					return "HH:mm";
				return base.Switches;
			}
			set
			{
				base.Switches = value;
			}
		}

		internal override string InstructionSuffix
		{
			get
			{
				if (base.Switches == "")
					return "";
				StringBuilder sb = new StringBuilder();
				sb.Append(" \\@ ").Append('"').Append(base.Switches).Append('"');
				return sb.ToString();
			}
		}
	}
	
	/// <summary>
	/// Represents the RTF simple field which represents one of the document's file names.
	/// </summary>
	public class RtfFileNameField : RtfSimpleField
	{
		private string m_fileName;

		/// <summary>
		/// Instantiates a new instance of the RtfFileNameField class.
		/// </summary>
		public RtfFileNameField()
		{
			m_fileName = string.Empty;
		}

		internal RtfFileNameField(RtfObject owner) : base(owner)
		{
			m_fileName = string.Empty;
		}

		internal string OwnerDocument
		{
			get 
			{ 
				return m_fileName;
			}
			set 
			{
				m_fileName = value;
			}
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_fileName = string.Empty;
		}

		/// <summary>
		/// Returns "FILENAME" string.
		/// </summary>
		public override string UniqueName
		{
			get { return "FILENAME"; }
		}
				
		/// <summary>
		/// Gets and sets the file name as a string.
		/// </summary>
		public override string ValueText
		{
			get
			{
				return OwnerDocument;
			}
			set
			{
				m_fileName = value;
			}
		}

		/// <summary>
		/// Gets the file name as a string.
		/// </summary>
		public override object Value
		{ 
			get 
			{
				return m_fileName;
			}
		}
	}

	/// <summary>
	/// Represents a simple field that inserts a PAGEREF style field.
	/// </summary>
	/// <example>{PAGEREF _Ref126217301 \h}</example>
	public class RtfPageRefField : RtfSimpleField, IFieldInstruction
	{
		private int m_lastPageNo;

		private string m_bm;
		private Dictionary<string, string> m_switchAttrs;

		/// <summary>
		/// Instantiates a new instance of the RtfPageRefField class.
		/// </summary>
		public RtfPageRefField()
		{
			Init();
		}

		internal RtfPageRefField(RtfObject owner) : base(owner)
		{
			Init();
		}

		private void Init()
		{
			m_switchAttrs = new Dictionary<string, string>();
			m_lastPageNo = 1;
		}

		#region IFieldInstruction

		/// <summary>
		/// An argument right after the keyword that is not a switch is taken as the bookmark name.
		/// ParseSwitches skips it because no switch is pending yet.
		/// </summary>
		void IFieldInstruction.LoadFromArray(string[] args)
		{
			RtfTocField.ParseSwitches(args, m_switchAttrs);
			if (args.Length > 1 && !args[1].StartsWith("\\")) 
				ShapeKey = args[1];
		}

		void IFieldInstruction.Resolve(out string argInst)
		{
			argInst = RtfTocField.BuildSwitches("PAGEREF", m_switchAttrs);
		}

		#endregion

		internal int OwnerDocument
		{
			get
			{
				if (m_lastPageNo < 0) return 1;
				else return m_lastPageNo;
			}
			set
			{
				m_lastPageNo = value;
			}
		}

		/// <summary>
		/// Gets and sets the name of target bookmark.
		/// </summary>
		internal string ShapeKey 
		{
			get
			{
				return m_bm;
			}
			set
			{
				m_bm = value;
			}
		}

		/// <summary>
		/// Gets switch attributes.
		/// </summary>
		internal Dictionary<string, string> RevisionId 
		{
			get 
			{
				return m_switchAttrs;
			}
			set 
			{
				m_switchAttrs = value;
			}
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			m_lastPageNo = 1;
		}

		/// <summary>
		/// Returns "PAGEREF" string.
		/// </summary>
		public override string UniqueName
		{
			get 
			{
				// The leading space separates the keyword from the preceding text written into
				// fldinst.
				StringBuilder sb = new StringBuilder(" PAGEREF");
				if (!string.IsNullOrEmpty(ShapeKey))
					sb.Append(' ').Append(ShapeKey);
				foreach (string key in RevisionId.Keys)
				{
					string subAttrVal = RevisionId[key];
					sb.Append(' ').Append('\\').Append(key);
					if (!string.IsNullOrWhiteSpace(subAttrVal)) 
						sb.Append(' ').Append('"').Append(subAttrVal.Trim(new char[] { '"', ' ' })).Append('"');
				}
				return sb.ToString(); 
			}
		}
				
		/// <summary>
		/// Gets and sets the page number as a string.
		/// </summary>
		public override string ValueText
		{
			get
			{
				return OwnerDocument.ToString();
			}
			set
			{
				m_lastPageNo = Convert.ToInt32(value);
			}
		}

		/// <summary>
		/// Gets the page number as a int.
		/// </summary>
		public override object Value
		{ 
			get 
			{
				return OwnerDocument;
			}
		}
	}

	/// <summary>
	/// Represents the RTF simple field which use to insert TOC(Table of Contents) to document.
	/// </summary>
	public class RtfTocField : RtfComplexField, IFieldInstruction
	{
		private Dictionary<string, string> m_switchAttrs;

		/// <summary>
		/// Instantiates a new instance of the RtfTocField class.
		/// </summary>
		public RtfTocField()
		{
			Init();
		}

		internal RtfTocField(RtfObject owner) : base(owner)
		{
			Init();
		}

		private void Init()
		{
			// The switch map is created before the first load, because ResetState and UniqueName
			// enumerate it without a null check.
			OwnerDocument = new Dictionary<string, string>();
		}

		#region IFieldInstruction

		void IFieldInstruction.LoadFromArray(string[] args)
		{
			ParseSwitches(args, OwnerDocument);
		}

		void IFieldInstruction.Resolve(out string argInst)
		{
			argInst = BuildSwitches("TOC", OwnerDocument);
		}
	
		#endregion

		/// <summary>
		/// Indicates the TOC switches collection.
		/// </summary>
		/// <remarks>
		/// Keys for switches;
		/// <para>"o", for \o levels;</para>
		/// <para>"f", for \f tc code;</para>
		/// <para>"t", for \t style;</para>
		/// <para>"z", for \z;</para>
		/// <para>"h", for \h;</para>
		/// <para>"np", for \n;</para>
		/// <para>"p", for \p;</para>
		/// </remarks>
		internal Dictionary<string, string> OwnerDocument
		{
			get
			{
				return m_switchAttrs;
			}
			set
			{
				m_switchAttrs = value;
			}
		}

		internal override void ReadRtf(RtfReader reader)
		{
			base.ReadRtf(reader);
		}

		internal override void WriteRtf(RtfWriter writer)
		{
			base.WriteRtf(writer);
		}

		internal override void ReadXml(XmlReader reader)
		{
		}

		internal override void WriteXml(XmlWriter writer)
		{
		}
		
		internal override void ReadText(TextReader reader)
		{
		}

		internal override void WriteText(TextWriter writer)
		{
		}
		
		internal override void ResetState()
		{
			base.ResetState();
			// The dictionary is cleared in place, so any caller holding a reference sees it
			// emptied.
			OwnerDocument.Clear();
		}

		/// <summary>
		/// Returns "TOC" string.
		/// </summary>
		public override string UniqueName
		{
			get 
			{
				// This is built the same way as BuildSwitches("TOC", ...), so ToString and Resolve
				// agree.
				StringBuilder sb = new StringBuilder(" TOC");
				foreach (string key in OwnerDocument.Keys)
				{
					string subAttrVal = OwnerDocument[key];
					sb.Append(' ').Append('\\').Append(key);
					if (!string.IsNullOrWhiteSpace(subAttrVal)) 
						sb.Append(' ').Append('"').Append(subAttrVal.Trim(new char[] { '"', ' ' })).Append('"');
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Always returns string.Empty.
		/// </summary>
		public override string ValueText
		{
			// A table of contents carries no result text of its own.
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public override object Value
		{ 
			get 
			{
				return null;
			}
		}

		/// <summary>
		/// Parse field instance arguments.
		/// </summary>
		/// <remarks>
		/// See word help about fields for more information.
		/// </remarks>
		/// <param name="args">the group of instance arguments.</param>
		/// <param name="attrs">output switch attributes collection.</param>
		internal static void ParseSwitches(string[] args, Dictionary<string, string> attrs)
		{
			// Any earlier entries are discarded, so the dictionary holds only the switches of this
			// one instruction.
			attrs.Clear();
			string key = string.Empty;
			// Index 0 is the field keyword itself, so scanning starts at 1. For example, TOC, \o,
			// "1-3", \h yields o = 1-3 and h = empty.
			for (int i = 1; i < args.Length; i++)
			{
				// A token starting with a backslash opens a new switch. If the previous switch got
				// no argument, it is stored with an empty value first.
				if (args[i].StartsWith("\\"))
				{
					if (!string.IsNullOrEmpty(key))
						attrs.Add(key, string.Empty);
					key = args[i].Substring(1);
				}
				else
				{
					// A bare token with no pending switch is ignored here. PAGEREF uses this to
					// keep its bookmark name out of the switch map.
					if (!string.IsNullOrEmpty(key))
					{
						// Dictionary.Add throws ArgumentException when a switch repeats in the
						// same instruction.
						attrs.Add(key, args[i].Trim(new char[] { '"', ' ' }));
						key = string.Empty;
					}
				}
			}
			// A trailing switch with no argument is still recorded, with an empty value.
			if (!string.IsNullOrEmpty(key))
				attrs.Add(key, string.Empty);
		}

		/// <summary>
		/// Ouput a field instance arguments string the according to a switch attributes group.
		/// </summary>
		/// <param name="fieldKW">keyword to indicate the type of the field, such as PAGEREF, TOC etc.</param>
		/// <param name="attrs">input switch attributes collection.</param>
		/// <returns>a string indicates the field instance arguments.</returns>
		internal static string BuildSwitches(string fieldKW, Dictionary<string, string> attrs)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(' ').Append(fieldKW);
			// Keys come out in dictionary enumeration order. A value is re-quoted after its own
			// quotes and spaces are trimmed, so a parse and rebuild round trip does not double the
			// quotes.
			foreach (string key in attrs.Keys)
			{
				string subAttrVal = attrs[key];
				sb.Append(' ').Append('\\').Append(key);
				// Whitespace-only values produce a bare switch such as \h.
				if (!string.IsNullOrWhiteSpace(subAttrVal))
					sb.Append(' ').Append('"').Append(subAttrVal.Trim(new char[] { '"', ' ' })).Append('"');
			}
			return sb.ToString();
		}
	}
}
