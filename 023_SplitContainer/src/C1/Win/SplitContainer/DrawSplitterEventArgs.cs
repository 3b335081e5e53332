using System;
using System.Drawing;
using C1.Framework;

namespace C1.Win.SplitContainer
{
	/// <summary>
	/// Defines the event data for C1SplitContainer's DrawSplitter event.
	/// </summary>
	public class DrawSplitterEventArgs : EventArgs
	{
		#region 字段

		private Graphics _Graphics;
		private Rectangle _Bounds;
		private bool _Vertical;

		#endregion

		#region 构造拆构

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="graphics">Graphics object that allows drawing in the splitter area.</param>
		/// <param name="bounds">Bounds rectangle of the splitter.</param>
		public DrawSplitterEventArgs(Graphics graphics, Rectangle bounds, bool vertical)
		{
			_Graphics = graphics;
			_Bounds = bounds;
			_Vertical = vertical;
		}

		#endregion

		#region 属性

		/// <summary>
		/// Gets the Graphics object that allows drawing in the splitter area.
		/// </summary>
		public Graphics Graphics
		{
			get { return _Graphics; }
		}

		/// <summary>
		/// Gets the bounds rectangle of the splitter.
		/// </summary>
		public Rectangle Bounds
		{
			get { return _Bounds; }
		}

		/// <summary>
		/// Gets a flag indicating wether the splitter is vertical or not.
		/// </summary>
		public bool Vertical
		{
			get { return _Vertical;  }
		}

		#endregion
	}
}
