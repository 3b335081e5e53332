namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1IgnoreTypeConverterAttribute is used to mark Property or field as ignored type converter. This forces the system
	/// to use default serialization for the field or property even if it has TypeConverter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1IgnoreTypeConverterAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1IgnoreTypeConverterAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1IgnoreTypeConverterAttribute()
		{
		}
	}
}
