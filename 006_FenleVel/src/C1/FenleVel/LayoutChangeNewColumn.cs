using System.Xml.Serialization;

namespace C1.FenleVel
{
	/// <summary>
	/// The change definition object that calls for a start of a new column in the current page during layouting.
	/// </summary>
	public class LayoutChangeNewColumn : LayoutChangeBase
	{
		/// <summary>
		/// Initialize with default values.
		/// </summary>
		public LayoutChangeNewColumn() : base()
		{
		}
	}
}
