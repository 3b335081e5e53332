namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1ReferenceAttribute is used to mark Property or field as reference style. Serialization will serialize 
	/// this as reference attribute, together with ReferenceDest.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1ReferenceAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1ReferenceAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1ReferenceAttribute()
		{
		}
	}
}
