/*
 * A GoDiagram port with a fixed 8x8 size, no automatic rescaling and no link spots. Its fill color
 * also stores its connection state: red means connected, light green means not connected. Both
 * constructors run Init before setting the style.
 */
using System.Drawing;
using Northwoods.Go;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace Evdania.Viewer.KosimViewer
{
    public class ViewerPort : GoPort
    {
		#region constructor
		/// <param name="style"></param>
		public ViewerPort(GoPortStyle style)
		{
			Init();
			this.Style = style;
		}

		/// <param name="style"></param>
		/// <param name="angeschlossen"></param>
		public ViewerPort(GoPortStyle style, bool angeschlossen)
		{
			Init();
			this.Style = style;
			this.Angeschlossen = angeschlossen;
		}

		private void Init()
		{
			this.AutoRescales = false;

			this.Brush = Brushes.LightGreen;
			this.Size = new SizeF(8, 8);
			this.FromSpot = GoObject.NoSpot;
			this.ToSpot = GoObject.NoSpot;
		}
		#endregion constructor

		#region Mamber
		/// <summary>
		/// wahr falls dieser Port angeschlossen ist
		/// </summary>
		public bool Angeschlossen
		{
			// The state is read back from the color, so setting BrushColor elsewhere also changes
			// Angeschlossen.
			get { return this.BrushColor == Color.Red; }
			set 
			{
				if (value)
                    this.BrushColor = Color.Red;
				else
                    this.BrushColor = Color.LightGreen;
			}
		} 
		#endregion Member
	}
}
