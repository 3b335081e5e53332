namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1SerializeIgnoreAttribute is used to mark Property or field to ignore serialization always.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1SerializeIgnoreAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1SerializeIgnoreAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1SerializeIgnoreAttribute()
		{
		}
	}
}
