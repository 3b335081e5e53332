namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1ParentReferenceAttribute is used to mark Property or field as parent. Serialization will serialize 
	/// this as parentRef attribute, which is useful when serialize the reference as ReferenceDest property. This can avoid 
	/// serialization infinite loop.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1ParentReferenceAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1ParentReferenceAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1ParentReferenceAttribute()
		{
		}
	}
}
