using C1.Win.Input.Localization;
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.Serialization;

namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Represents a placeholder character defined by the user.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(CustomPlaceholderConverter))]
	public class CustomPlaceholder : ICloneable, ISerializable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomPlaceholder"/> class.
		/// </summary>
		public CustomPlaceholder()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomPlaceholder"/> class 
		/// using the specified values.
		/// </summary>
		/// <param name="placeholder">
		/// The character that is used as the placeholder in a mask. 
		/// The default underscore(_) can be used to escape a literal 
		/// mask character, useful when entering text containing mask characters.
		/// </param>
		/// <param name="optionalPlace">
		/// Indicates whether the character is optional and can be omitted.
		/// </param>
		/// <param name="lookupChars">
		/// The string representation of the list of characters matching the placeholder (see also Excluding).
		/// </param>
		/// <param name="caseSensitive">
		/// Indicates whether string comparisons are case-sensitive.
		/// </param>
		/// <param name="excluding">
		/// Indicates whether the LookupChars are interpreted as allowed or disallowed characters.
		/// </param>
		public CustomPlaceholder(char placeholder, bool optionalPlace, string lookupChars, bool caseSensitive, bool excluding)
		{
			// Every property is assigned. The parameterless constructor leaves Placeholder as '\0'
			// and LookupChars as null.
			Placeholder = placeholder;
			Optional = optionalPlace;
			LookupChars = lookupChars;
			CaseSensitive = caseSensitive;
			// When true, LookupChars lists the disallowed characters instead of the allowed ones.
			Excluding = excluding;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomPlaceholder"/> class 
		/// using the specified values.
		/// </summary>
		/// <param name="placeholder">
		/// The character that is used as the placeholder in a mask. 
		/// The default underscore(_) can be used to escape a literal 
		/// mask character, useful when entering text containing mask characters.
		/// </param>
		/// <param name="optionalPlace">
		/// Indicates whether the character is optional and can be omitted.
		/// </param>
		/// <param name="lookupChars">
		/// The string representation of the list of characters matching the placeholder (see also Excluding).
		/// </param>
		/// <param name="caseSensitive">
		/// Indicates whether string comparisons are case-sensitive.
		/// </param>
		/// <param name="excluding">
		/// Indicates whether the LookupChars are interpreted as allowed or disallowed characters.
		/// </param>
		public CustomPlaceholder(int placeholder, bool optionalPlace, string lookupChars, bool caseSensitive, bool excluding)
		{
			// The int is narrowed to char. In an unchecked context only the low 16 bits are kept,
			// so 65601 becomes 65.
			Placeholder = (char)placeholder;
			Optional = optionalPlace;
			LookupChars = lookupChars;
			CaseSensitive = caseSensitive;
			Excluding = excluding;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomPlaceholder"/>
		/// class 
		/// using the specified serializing information and context.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> that holds the serialized object data.
		/// </param>
		/// <param name="context">
		/// The <see cref="StreamingContext"/> that contains contextual information about the source,
		/// or destination.
		/// </param>
		protected CustomPlaceholder(SerializationInfo info, StreamingContext context)
		{
			// These keys must match the names written in GetObjectData. A missing key makes the
			// Get calls throw SerializationException.
			Placeholder = info.GetChar("Placeholder");
			Optional = info.GetBoolean("Optional");
			// LookupChars may come back null if null was stored.
			LookupChars = info.GetString("LookupChars");
			CaseSensitive = info.GetBoolean("CaseSensitive");
			Excluding = info.GetBoolean("Excluding");
		}
 
 		/// <summary>
		/// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">
		/// The System.Runtime.Serialization.SerializationInfo to populate with data.
		/// </param>
		/// <param name="context">
		/// The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.
		/// </param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key names here are the contract with the serialization constructor. Renaming one
			// on a single side breaks reading stored data.
			info.AddValue("Placeholder", Placeholder);
			info.AddValue("Optional", Optional);
			info.AddValue("LookupChars", LookupChars);
			info.AddValue("CaseSensitive", CaseSensitive);
			info.AddValue("Excluding", Excluding);
		}

		/// <summary>
		/// Creates copy of a CustomPlaceholder.
		/// </summary>
		/// <returns></returns>
		object ICloneable.Clone()
		{
			// A memberwise-style copy is enough because every property is a value type or an
			// immutable string, so the clone shares nothing mutable.
			return new CustomPlaceholder(Placeholder, Optional, LookupChars, CaseSensitive, Excluding);
		}

		/// <summary>
		/// Gets or sets the placeholder of mask element.
		/// </summary>
		/// <value>The character that is used as the placeholder in a mask. 
		/// The default underscore(_) can be used to escape a literal 
		/// mask character, useful when entering text containing mask characters.
		/// </value>
		[C1Description("CustomPlaceholder.Placeholder", "The special character used as a user-defined placeholder.")]
		public char Placeholder
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the character is optional and can be omitted.
		/// </summary>
		/// <value><b>true</b> if the character is optional and can be omitted; 
		/// otherwise, <b>false</b>.</value>
		[C1Description("CustomPlaceholder.Optional", "Indicates whether the character is optional and can be omitted.")]
		[DefaultValue(false)]
		public bool Optional
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating the string representation 
		/// of the list of characters matching the placeholder.
		/// </summary>
		/// <value>The string representation of the list of characters 
		/// matching the placeholder (see also Excluding).</value>
		[C1Description("CustomPlaceholder.LookupChars", "The string representation of the list of characters matching the placeholder (see also Excluding).")]
		public string LookupChars
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether string comparisons are case-sensitive.
		/// </summary>
		/// <value><b>true</b> if the strings are case-sensitive; otherwise, false.</value>
		[C1Description("C1TextBox.CaseSensitive", "Indicates whether string comparisons are case-sensitive.")]
		[DefaultValue(false)]
		public bool CaseSensitive
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether the LookupChars are interpreted as allowed or disallowed characters.
		/// </summary>
		/// <value>
		/// <b>true</b> if the LookupChars are interpreted as disallowed characters;
		/// <b>false</b> if the LookupChars are interpreted as allowed characters.
		/// </value>
		[C1Description("CustomPlaceholder.Excluding", " Indicates whether the LookupChars are interpreted as allowed or disallowed characters.")]
		[DefaultValue(false)]
		public bool Excluding
		{
			get;
			set;
		}
	}
}
