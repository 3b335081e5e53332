namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1CollectionSerializationAttribute is used to mark collection properties to use reference or normal style. If itemsAreReferences is 
	/// set to True, serialization will serialize the collection with Reference attribute for each item, then the parent property 
	/// with ReferenceDest. This leads to readable shared serialization structure.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1CollectionSerializationAttribute : Attribute
	{
		/// <summary>
		/// Both flags are fixed at construction. The alias/type overload always sets them to false.
		/// </summary>
		private bool _itemsAreReferences;
		private bool _itemsAreReferencesDest;
		private string[] _aliases;
		private Type[] _types;

		/// <summary>
		/// Initializes a new instance of the C1CollectionSerializationAttribute class. 
		/// </summary>
		/// <param name="itemsAreReferences">True to indicate reference collection, False to indicate not reference.</param>
		/// <param name="itemsAreReferencesDest">True to indicate reference collection, False to indicate not reference.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1CollectionSerializationAttribute(bool itemsAreReferences, bool itemsAreReferencesDest)
			: this(itemsAreReferences, itemsAreReferencesDest, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the C1CollectionSerializationAttribute class with alias and type information. 
		/// </summary>
		/// <param name="itemsAreReferences">True to indicate reference collection, False to indicate not reference.</param>
		/// <param name="itemsAreReferencesDest">True to indicate reference collection, False to indicate not reference.</param>
		/// <param name="typesTable">Contains alias and type mapping info. First element is alias, second element is type, followed by another alias and type.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1CollectionSerializationAttribute(bool itemsAreReferences, bool itemsAreReferencesDest, params object[] typesTable)
		{
			_itemsAreReferences = itemsAreReferences;
			_itemsAreReferencesDest = itemsAreReferencesDest;

			// Null or empty tables leave Aliases and Types null rather than empty, so readers must
			// check for null.
			if (typesTable != null && typesTable.Length > 0)
			{
				// Entries must come in alias/type pairs, so an odd count is rejected.
				if (typesTable.Length % 2 != 0)
					throw new ArgumentException();

				_aliases = new string[typesTable.Length / 2];
				_types = new Type[typesTable.Length / 2];

				// Entry i of Aliases matches entry i of Types. A pair of the wrong runtime types
				// throws InvalidCastException here.
				for (int i = 0; i < _aliases.Length; i++)
				{
					_aliases[i] = (string)typesTable[i * 2];
					_types[i] = (Type)typesTable[i * 2 + 1];
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the C1CollectionSerializationAttribute class.
		/// </summary>
		/// <param name="alias">Alias value.</param>
		/// <param name="type">Collection type.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1CollectionSerializationAttribute(string alias, Type type)
			: this(false, false, new object[] { alias, type })
		{
		}

		/// <summary>
		/// Gets items reference property setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ItemsAreReferences
		{
			get { return _itemsAreReferences; }
		}

		/// <summary>
		/// Gets destination items reference property setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ItemsAreReferencesDest
		{
			get { return _itemsAreReferencesDest; }
		}

		/// <summary>
		/// Gets serialization aliases.
		/// </summary>
		public string[] Aliases
		{
			// Returns the internal array itself, so changes a caller makes are seen by every
			// reader of this attribute.
			get
			{
				return _aliases;
			}
		}

		/// <summary>
		/// Gets serialization types.
		/// </summary>
		public Type[] Types
		{
			get
			{
				return _types;
			}
		}
	}
}
