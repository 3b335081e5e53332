namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1C1dOnlySerializableAttribute is used to mark Property or field to be only c1d supported. Other formats like C1Binary will skip this property
	/// after mark.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1C1dOnlySerializableAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1C1dOnlySerializableAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1C1dOnlySerializableAttribute()
		{
		}
	}
}
