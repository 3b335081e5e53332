using System.Xml.Serialization;

namespace C1.FenleVel
{
	/// <summary>
	/// The change definition object that calls for a start of a new line during layouting.
	/// </summary>
	public class LayoutChangeNewLine : LayoutChangeBase
	{
		/// <summary>
		/// Initialize with default values.
		/// </summary>
		public LayoutChangeNewLine() : base()
		{
		}
	}
}
