namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1TypeSerializationAttribute is used to mark Property or field serialization style as Inline or Node. 
	/// Inline style will serialize the type directly in attribute, member's value will be written as comma speparated elements.
	/// Node style will serialize the type as xml node, memeber's value will be written as child elements. This lead to more readable structure.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1TypeSerializationAttribute : Attribute
	{
		/// <summary>
		/// Set only by the constructor, so the serialization style cannot change after the
		/// attribute is read.
		/// </summary>
		private C1TypeSerializationEnum _type;

		/// <summary>
		/// Initializes a new instance of the C1TypeSerializationAttribute class.
		/// </summary>
		/// <param name="type">Attribute type value.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1TypeSerializationAttribute(C1TypeSerializationEnum type)
		{
			_type = type;
		}

		/// <summary>
		/// Gets type value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			// Returns the enum member name, for example "Inline", not the attribute type name.
			return _type.ToString();
		}

		/// <summary>
		/// Gets type serialization value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1TypeSerializationEnum Type
		{
			get
			{
				return _type;
			}
		}
	}
}
