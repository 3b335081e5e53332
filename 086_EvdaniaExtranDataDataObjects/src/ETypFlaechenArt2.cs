namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// An enum to differentiate between the different kinds of surface sealing of an area.
	/// </summary>
	public enum ETypFlaechenArt2
	{
		/// <summary>
		/// This value occurs for a paved area.
		/// </summary>
		Befestigt,
		/// <summary>
		/// This value occurs for an unpaved area.
		/// </summary>
		Unbefestigt,
		/// <summary>
		/// This value occurs for a partially paved area.
		/// </summary>
		Teilbefestigt,

		/// <summary>
		/// This value occurs for a natural area.
		/// </summary>
		Natuerlich,

		/// <summary>
		/// This value occurs if no kind is set.
		/// </summary>
		NichtGesetzt,
		Restflaeche,

		/// <summary>
		/// This value occurs for a typed area (its load category decides its concentrations).
		/// </summary>
		Typisiert
	}
}
