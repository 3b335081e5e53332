namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1OpenXmlOnlySerializableAttribute is used to mark Property or field to be only OpenXml supported. Other formats like C1Binary 
	/// will skip this property after mark.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1OpenXmlOnlySerializableAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1OpenXmlOnlySerializableAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1OpenXmlOnlySerializableAttribute()
		{
		}
	}
}
