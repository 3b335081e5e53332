namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1ReferenceDestAttribute is used to mark Property or field as reference destination style. Serialization will serialize 
	/// this as reference destination field. Using with Reference style property, we can get better serialization style,
	/// with will avoid data redundant.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1ReferenceDestAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1ReferenceDestAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1ReferenceDestAttribute()
		{
		}
	}
}
