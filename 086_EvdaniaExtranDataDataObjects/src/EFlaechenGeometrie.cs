using System;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Enum for the geometry of an area.
	/// </summary>
	public enum EFlaechenGeometrie
	{
		/// <summary>
		/// This value occurs for a square area.
		/// </summary>
		quadratisch,

		/// <summary>
		/// This value occurs for an area elongated along the flow direction.
		/// </summary>
		gestrecktLaengsZurFließrichtung,

		/// <summary>
		/// This value occurs for an area elongated across the flow direction.
		/// </summary>
		gestrecktQuerZurFließrichtung
	}
}
