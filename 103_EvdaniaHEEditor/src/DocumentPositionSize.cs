using System.Drawing;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// This class allows to store the position and the zoom scale 
	/// (of the netzansicht view) for later navigation purposes.
	/// </summary>
	internal struct DocumentPositionSize
	{
		/// <summary>
		/// Position as stored by the caller; the struct only copies it in, so its coordinate space
		/// is whatever the caller passed.
		/// </summary>
		private System.Drawing.PointF docPosition;
		/// <summary>The original position in netzansichts document coordinates.</summary>
		public System.Drawing.PointF DocPosition { get { return this.docPosition; } }

		/// <summary>
		/// Zoom scale paired with the position so both can be restored together.
		/// </summary>
		private float scale;
		/// <summary>The original zoom scale of netzansichts view.</summary>
		public float DocScale { get { return this.scale; } }

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="docPosition">The given position in view coordinates.</param>
		/// <param name="scale">The given zoom scale of the netzansicht view.</param>
		public DocumentPositionSize(PointF docPosition, float scale)
		{
			// As a struct, a default instance holds position (0,0) and scale 0, which is not a
			// usable zoom scale.
			this.docPosition = docPosition;
			this.scale = scale;
		}
	}
}
