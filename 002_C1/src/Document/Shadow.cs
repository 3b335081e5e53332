namespace C1.Document
{
	/// <summary>
	/// Defines shadow appearance in <see cref="C1Document"/> <see cref="Section"/>.
	/// </summary>
	#region ** using
	using System.Runtime.CompilerServices;
	using System.ComponentModel;
	#endregion

	//----------------------------------
	#region ** not impemented
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Shadow
	{
		/// <summary>
		/// The class holds no data. This constructor only lets instances be created.
		/// </summary>
		public Shadow() { }
	}
	#endregion
	//----------------------------------
}
