namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1OpenXmlSerializationAttribute is used to mark class or property as OpenXML serialization enabled.
	/// Only OpenXML supporting classes and properties are able to serialize to OpenXML files. 
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1OpenXmlSerializationAttribute : Attribute
	{
		/// <summary>
		/// Each constructor sets only its own fields and leaves the rest at null or false, so a
		/// part name and auto part naming never both come from one instance.
		/// </summary>
		private string _partName;
		private bool _autoPartName;
		private string _autoPartNamePath;

		/// <summary>
		/// Initializes a new instance of the C1OpenXmlSerializationAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1OpenXmlSerializationAttribute()
		{
		}

		/// <summary>
		/// Initializes a new instance of the C1OpenXmlSerializationAttribute class with a part name.
		/// When part name present, OpenXML serialization will create a new part with partName name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1OpenXmlSerializationAttribute(string partName)
		{
			_partName = partName;
		}

		/// <summary>
		/// Initializes a new instance of the C1OpenXmlSerializationAttribute class with auto part name.
		/// When part name not present, OpenXML serialization will serialize the property into main part.
		/// </summary>
		/// <param name="autoPartName">Use auto part name or not.</param>
		/// <param name="autoPartNamePath">Auto part name's serialization property's name.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1OpenXmlSerializationAttribute(bool autoPartName, string autoPartNamePath)
		{
			// autoPartNamePath is stored even when autoPartName is false.
			_autoPartName = autoPartName;
			_autoPartNamePath = autoPartNamePath;
		}

		/// <summary>
		/// Gets part name setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string PartName
		{
			get { return _partName; }
		}

		/// <summary>
		/// Gets auto part name setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AutoPartName
		{
			get { return _autoPartName; }
		}

		/// <summary>
		/// Gets auto part name path setting.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string AutoPartNamePath
		{
			get { return _autoPartNamePath; }
		}
	}
}
