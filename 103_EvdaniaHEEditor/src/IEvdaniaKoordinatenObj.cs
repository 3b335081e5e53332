using Northwoods.Go;
using System.Drawing;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// Interface for objects, which uses an X- and Y-Position in coordinates.
	/// These objects have to be displayable in the GoView.
	/// </summary>
	internal interface IEvdaniaKoordinatenObj
	{
		/// <summary>
		/// Implementers must be showable in the GoView; Port lets links attach to them.
		/// </summary>
		PointF Location { get; set; }
		GoText Label { get; }
		GoPort Port { get; }
		bool Visible { get; set; }
		void Dispose();
	}
}
