namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1CheckSerializableAttribute is used to mark Property or field to check serializable.  Serialization will check this property 
	/// to decide whether it should be serialized or not.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1CheckSerializableAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1CheckSerializableAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1CheckSerializableAttribute()
		{
		}
	}
}
