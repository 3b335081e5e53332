using System;
using System.Collections.Generic;
using System.Text;
using C1.FenleVel.Util;
using System.ComponentModel;
using System.Xml.Serialization;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.Localization;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;

namespace C1.FenleVel
{
	/// <summary>
	/// Represents the information about a document.
	/// </summary>
	public class DocumentInfo : ICloneable, IC1NativeSerializable
	{
		private const string c_creatorDefault = "PrintDocument Engine version {0}";

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal const int FormatVersion = 1;

        /// <summary>
        /// Tag numbers identify each property in the stored stream and must stay fixed once data
        /// has been written. Manager is 4 and Company is 5, so written order and numeric order
        /// differ.
        /// </summary>
        private const int c_TitleTag = 1;
        private const int c_AuthorTag = 2;
        private const int c_OperatorTag = 3;
        private const int c_CompanyTag = 5;
        private const int c_ManagerTag = 4;
        private const int c_CommentTag = 7;
        private const int c_SubjectTag = 6;
        private const int c_CreationTimeTag = 8;
        private const int c_RevisionTimeTag = 9;
        private const int c_CreatorTag = 10;
        private const int c_ProducerTag = 11;
        private const int c_KeywordsTag = 12;
        private const int c_UserDataTag = 13;

		#region Fields

        private string _title = string.Empty;
        private string _author = string.Empty;
        private string _operator = string.Empty;
		private string _comp = string.Empty;
		private string _manager = string.Empty;
        private string _subject = string.Empty;
		private string _comment = string.Empty;
		private DateTime _cdate = DateTime.MinValue;
		private DateTime _rdate = DateTime.MinValue;
        /// <summary>
        /// The default names this engine's assembly version. ShouldSerializeCreator compares
        /// against the same formatted string, so an unchanged default is never written.
        /// </summary>
        private string _creator = string.Format(c_creatorDefault, C1PrintDocument.c_AssemblyVersion);
        private string _producer = string.Empty;
		/// <summary>
		/// Keywords start as an empty array rather than null, so GetKeywordsAsText returns an empty
		/// string for a fresh instance.
		/// </summary>
		private string[] _kwrds = new string[0];
		private Dictionary<string, string> _userData = new Dictionary<string, string>();

		#endregion Fields

        public DocumentInfo()
        {
        }

        /// <summary>
        /// Writes only properties that differ from their defaults. A reader that finds a tag
        /// missing keeps the field initializer value, so the default must match between writer and
        /// reader.
        /// </summary>
        internal virtual void NS_Serialize(NativeWriter ctx)
        {
            ctx.WriteStringPropertyIfNotEmpty(c_TitleTag, _title);
            ctx.WriteStringPropertyIfNotEmpty(c_AuthorTag, _author);
            ctx.WriteStringPropertyIfNotEmpty(c_OperatorTag, _operator);
            ctx.WriteStringPropertyIfNotEmpty(c_ManagerTag, _manager);
            ctx.WriteStringPropertyIfNotEmpty(c_CompanyTag, _comp);
            ctx.WriteStringPropertyIfNotEmpty(c_SubjectTag, _subject);
            ctx.WriteStringPropertyIfNotEmpty(c_CommentTag, _comment);
            ctx.WriteDateTimePropertyIfChanged(c_CreationTimeTag, _cdate, DateTime.MinValue);
            ctx.WriteDateTimePropertyIfChanged(c_RevisionTimeTag, _rdate, DateTime.MinValue);
            // Creator is written only when it differs from the version-stamped default. A document
            // loaded by a different engine version therefore shows that version's default instead
            // of the writer's.
            if (ShouldSerializeCreator())
                ctx.WriteStringPropertyIfNotEmpty(c_CreatorTag, _creator);
            ctx.WriteStringPropertyIfNotEmpty(c_ProducerTag, _producer);
            // Keywords and user data are written without an emptiness check here. Whether an empty
            // array or dictionary produces output depends on the writer.
            ctx.WriteStringArrayProperty(c_KeywordsTag, _kwrds);
            ctx.WriteDictionaryProperty(c_UserDataTag, _userData);
        }

        /// <summary>
        /// Reads tagged properties until the reader returns false. Tags may arrive in any order,
        /// and fields with no tag keep their current values.
        /// </summary>
        internal virtual void NS_Deserialize(NativeReader ctx)
        {
            while (ctx.ReadBool()) 
                NS_DeserializeProp(ctx);
        }

        /// <summary>
        /// Dispatches on the tag the reader reports in Position. Unknown tags fall through with no
        /// action, so this method does not consume their payload.
        /// </summary>
        internal virtual void NS_DeserializeProp(NativeReader ctx)
        {
            switch (ctx.Position)
            {
                case c_TitleTag:
                    _title = ctx.ReadString();
                    break;
                case c_AuthorTag:
                    _author = ctx.ReadString();
                    break;
                case c_OperatorTag:
                    _operator = ctx.ReadString();
                    break;
                case c_CompanyTag:
                    _comp = ctx.ReadString();
                    break;
                case c_ManagerTag:
                    _manager = ctx.ReadString();
                    break;
                case c_CommentTag:
                    _comment = ctx.ReadString();
                    break;
                case c_SubjectTag:
                    _subject = ctx.ReadString();
                    break;
                case c_CreationTimeTag:
                    _cdate = ctx.ReadDateTime();
                    break;
                case c_RevisionTimeTag:
                    _rdate = ctx.ReadDateTime();
                    break;
                case c_CreatorTag:
                    _creator = ctx.ReadString();
                    break;
                case c_ProducerTag:
                    _producer = ctx.ReadString();
                    break;
                case c_KeywordsTag:
                    _kwrds = ctx.ReadStringArray();
                    break;
                case c_UserDataTag:
                    // Replaces the dictionary instance, so a reference obtained earlier from
                    // UserData no longer reflects this object after loading.
                    _userData = ctx.ReadDictionary();
                    break;
            }               
        }

        /// <summary>
        /// Determines whether DocumentInfo should be serialized.
        /// </summary>
        protected internal bool ShouldSerialize()
        {
            // True if any single property differs from its default. Adding a property requires
            // adding its check here, or an info holding only that value will be treated as empty.
            return ShouldSerializeTitle() || 
                   ShouldSerializeAuthor() || 
                   ShouldSerializeOperator() || 
                   ShouldSerializeSubject() || 
                   ShouldSerializeCreator() || 
                   ShouldSerializeProducer() || 
                   ShouldSerializeCompany() || 
                   ShouldSerializeCreationTime() || 
                   ShouldSerializeRevisionTime() || 
                   ShouldSerializeManager() || 
                   ShouldSerializeComment() || 
                   ShouldSerializeKeywords() || 
                   ShouldSerializeUserData();
        }

        /// <summary>
        /// Determines whether Title property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeTitle()
        {
            return (_title != null && _title.Length > 0);
        }

        /// <summary>
        /// Determines whether Author property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeAuthor()
        {
            return (_author != null && _author.Length > 0);
        }

        /// <summary>
        /// Determines whether Operator property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeOperator()
        {
            return (_operator != null && _operator.Length > 0);
        }

        /// <summary>
        /// Determines whether Subject property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeSubject()
        {
            return (_subject != null && _subject.Length > 0);
        }

        /// <summary>
        /// Determines whether Creator property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeCreator()
        {
            // A null Creator counts as default and is not serialized, the same as the
            // version-stamped value.
            return (_creator != null && _creator != string.Format(c_creatorDefault, C1PrintDocument.c_AssemblyVersion));
        }

        /// <summary>
        /// Determines whether Producer property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeProducer()
        {
            return (_producer != null && _producer.Length > 0);
        }

        /// <summary>
        /// Determines whether Company property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeCompany()
        {
            return (_comp != null && _comp.Length > 0);
        }

        /// <summary>
        /// Determines whether CreationTime property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeCreationTime()
        {
            return (_cdate != DateTime.MinValue);
        }

        /// <summary>
        /// Determines whether RevisionTime property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeRevisionTime()
        {
            return (_rdate != DateTime.MinValue);
        }

        /// <summary>
        /// Determines whether Manager property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeManager()
        {
            return (_manager != null && _manager.Length > 0);
        }

        /// <summary>
        /// Determines whether Comment property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeComment()
        {
            return (_comment != null && _comment.Length > 0);
        }

        /// <summary>
        /// Determines whether Keywords property should be serialized in C1Document and code.
        /// </summary>
        protected bool ShouldSerializeKeywords()
        {
            return (_kwrds != null && _kwrds.Length > 0);
        }
        
        /// <summary>
        /// Determines whether UserData property should be serialized in C1Document and code.
        /// </summary>
		private bool ShouldSerializeUserData()
		{
			// No null check is made here. Because AssignFrom can set the dictionary to null, this
			// would throw in that state.
			return _userData.Count > 0;
		}

		/// <summary>
		/// Gets or sets the user data that is serialized into C1Document and is available to C1ReportPageLoad event.
		/// </summary>
		/// <remarks>
		/// It is an XML serialization aware property.
		/// </remarks>
		[XmlElement("UserData")]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		private StringDictionary SerializeUserData
		{
			get
			{
				// XML serialization goes through a StringDictionary wrapper because the public
				// UserData property is marked XmlIgnore.
				return new StringDictionary(_userData);
			}
			set
			{
				// The existing dictionary instance is reused, so references held elsewhere see the
				// loaded values. A null value leaves the dictionary empty.
				_userData.Clear();
				if (value != null)
				{
					value.AppendTo(_userData);
				}
			}
		}

		/// <summary>
		/// Clones the source and copies cloned properties to itself.
		/// </summary>
		/// <param name="source">DocumentInfo to clone from.</param>
		public void AssignFrom(DocumentInfo source)
		{
            // Strings are shared by reference because they are immutable. Keywords and user data
            // are copied so the two instances do not share mutable state.
            _title = source.Title;
            _author = source.Author;
            _operator = source.Operator;
			_cdate = source.CreationTime;
			_rdate = source.RevisionTime;
            _subject = source.Subject;
            _creator = source.Creator;
            _producer = source.Producer;
			_comp = source.Company;
            _manager = source.Manager;
            _comment = source.Comment;
			// If the source's Keywords is null, this instance keeps its previous keywords rather
			// than becoming null.
			if (source.Keywords != null)
			{
				_kwrds = (string[])source.Keywords.Clone();
			}
			if (source.UserData == null)
			{
				_userData = null;
			}
			else
			{
				// Clears and refills this instance's own dictionary instead of sharing the
				// source's.
				_userData.Clear();
				foreach (KeyValuePair<string, string> kvp in source._userData)
				{
					_userData.Add(kvp.Key, kvp.Value);
				}
			}
		}

		/// <summary>
		/// Creates and returns a copy of this DocumentInfo.
		/// </summary>
		/// <returns>DocumentInfo clone of this.</returns>
        public DocumentInfo Clone()
        {
            DocumentInfo info = new DocumentInfo();
            info.AssignFrom(this);
            return info;
        }

		/// <summary>
		/// Gets the keywords of a document as text.
		/// </summary>
		/// <returns>The keywords of a document as text.</returns>
		public string GetKeywordsAsText()
		{
			if (_kwrds != null)
			{
				StringBuilder sb = new StringBuilder();
				foreach (string k in _kwrds)
				{
                    // Joins keywords with single spaces. For example, {"a","b"} gives "a b " and
                    // then the trailing space is removed, giving "a b". A keyword that contains a
                    // space will split into two on SetKeywordsAsText.
                    sb.Append(k + " ");
				}
				if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
				return sb.ToString();
			}
            return string.Empty;
		}

		/// <summary>
		/// Sets the keywords of a document from a text.
		/// </summary>
		/// <param name="value">The string that contains document's keywords.</param>
		public void SetKeywordsAsText(string value)
		{
			if (value != null && value.Length > 0)
			{
                // Splits on single spaces only. "a  b" yields {"a", "", "b"}, because the empty
                // entry between two spaces is kept. Trim then removes tabs or other whitespace
                // left on each entry.
                _kwrds = value.Split(' ');
				for (int i = 0; i < _kwrds.Length; i++)
				{
					_kwrds[i] = _kwrds[i].Trim();
				}
			}
			else
			{
                // Null or empty input resets to an empty array, never to null.
                _kwrds = new string[0];
			}
		}

		#region Properties				

		/// <summary>
		/// Gets or sets the title of a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Title", "Specifies the title of a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Title
		{
			get { 
			return _title; 
			}
			set
			{
				_title = value; 
			}
		}

		/// <summary>
		/// Gets or sets the author of a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Author", "Specifies the author of a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Author
		{
			get { 
			return _author; 
			}
			set
			{
				_author = value; 
			}
		}

		/// <summary>
		/// Gets or sets the person who last made changes to a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Operator", "Specifies the person who last made changes to a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Operator
		{
			get { 
			return _operator; 
		}
			set
			{
                _operator = value; 
			}
		}

		/// <summary>
		/// Gets or sets the date and time when a document was created.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.CreationTime", "Specifies the date and time when a document was created.")]
		[Browsable(false)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public DateTime CreationTime
		{
			get { 
				return _cdate; 
			}
			set
			{
				_cdate = value; 
			}
		}

		/// <summary>
		/// Gets or sets the date and time when a document was last modified.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.RevisionTime", "Specifies the date and time when a document was last modified.")]
		[Browsable(false)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public DateTime RevisionTime
		{
			get { 
				return _rdate; 
			}
			set
			{
				_rdate = value; 
			}
		}

		/// <summary>
		/// Gets or sets the subject of a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Subject", "Specifies the subject of a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Subject
		{
			get { 
				return _subject; 
			}
			set
			{
				_subject = value; 
			}
		}

		/// <summary>
		/// Gets or sets the application that created a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Producer", "Specifies the application that created a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Producer
		{
			get { 
				return _producer; 
			}
			set
			{
				_producer = value;
			}
		}

		/// <summary>
		/// Gets or sets the application that created the original document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Creator", "Specifies the application that created the original document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Creator
		{
			get { 
				return _creator; 
			}
			set
			{
                _creator = value;
			}
		}

		/// <summary>
		/// Gets or sets the company of a document's author.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Company", "Specifies the company of a document's author.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Company
		{
			get { 
				return _comp; 
			}
			set
			{
				_comp = value;
			}
		}

		/// <summary>
		/// Gets or sets keywords for a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Keywords", "Specifies the keywords for a document.")]
		[Browsable(true)]
		[TypeConverter(typeof(ArrayConverter))]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string[] Keywords
		{
			get { 
				return _kwrds; 
			}
			set
			{
				_kwrds = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the manager of the author.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Manager", "Specifies the manager of the author.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Manager
		{
			get { 
				return _manager; 
			}
			set
			{
				_manager = value;
			}
		}

		/// <summary>
		/// Gets or sets the comment associated with a document.
		/// </summary>
		[C1DescriptionAttribute("DocumentInfo.Comment", "Specifies the comment associated with a document.")]
		[Browsable(true)]
        [C1TypeSerialization(C1TypeSerializationEnum.None)]
		public string Comment
		{
			get { 
				return _comment; 
			}
			set
			{
				_comment = value;
			}
		}
		
		/// <summary>
		/// Gets the user data property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        [XmlIgnore]
		public Dictionary<string, string> UserData
		{
			// Returns the live dictionary, so callers can edit it directly. It is hidden from the
			// designer and from XML, and goes through SerializeUserData instead.
			get
			{
				return _userData;
			}
		}

		#endregion Properties				

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		#endregion

		#region IC1NativeSerializable Members

        void IC1NativeSerializable.Serialize(NativeWriter ctx)
        {
            NS_Serialize(ctx);
        }

        void IC1NativeSerializable.Deserialize(NativeReader ctx)
        {
            NS_Deserialize(ctx);
        }

		#endregion
	}
}
