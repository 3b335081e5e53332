using System;
using System.Drawing;
using C1.Framework;

namespace C1.Win.SplitContainer
{
	/// <summary>
	/// Defines the event data for C1SplitContainer's DrawHeader event.
	/// </summary>
	public class DrawHeaderEventArgs : EventArgs
	{
		#region 字段

		private Graphics _Graphics;
		private Rectangle _Bounds;
		private bool _Cancel;

		#endregion

		#region 构造拆构

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="graphics">Graphics object that allows drawing in the header area.</param>
		/// <param name="bounds">Bounds rectangle of the header.</param>
		public DrawHeaderEventArgs(Graphics graphics, Rectangle bounds)
		{
			_Graphics = graphics;
			_Bounds = bounds;
		}

		#endregion

		#region 属性

		/// <summary>
		/// Gets the Graphics object that allows drawing in the header area.
		/// </summary>
		public Graphics Graphics
		{
			get { return _Graphics; }
		}

		/// <summary>
		/// Gets the bounds rectangle of the header.
		/// </summary>
		public Rectangle Bounds
		{
			get { return _Bounds; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the default header drawing should be skipped.
		/// </summary>
		public bool Finished
		{
			// Setting it to true tells the container the handler has drawn the header itself.
			get { return _Cancel;  }
			set { _Cancel = value; }
		}

		#endregion
	}
}
