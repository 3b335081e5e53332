namespace C1.FenleVel.Serialization
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// C1IgnoreDeserializeErrorAttribute is used to mark Property or field to ignore deserialization error.  Deserialization 
	/// will ignore all the error occur during this property or field's deserialization and still continue the procedure.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class C1IgnoreDeserializeErrorAttribute : Attribute
	{
		/// <summary>
		/// Initializes a new instance of the C1IgnoreDeserializeErrorAttribute class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public C1IgnoreDeserializeErrorAttribute()
		{
		}
	}
}
