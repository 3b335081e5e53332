using Northwoods.Go;
using System.Drawing;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// This class is only for debugging purposes.
	/// </summary>
	public class MyDebugGoRectangle : GoRectangle
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="rect">Determines the position of the rectangle.</param>
		/// <param name="color">The desired pen-color.</param>
		public MyDebugGoRectangle(RectangleF rect, Color color)
		{
			// Thin pen width so the outline marks an area without hiding what lies under it.
			this.Pen = new Pen(color, 0.5f);
			// Position and size are taken from the rectangle separately; the rectangle itself is
			// not kept.
			this.Position = rect.Location;
			this.Size = rect.Size;
		}
	}
}
