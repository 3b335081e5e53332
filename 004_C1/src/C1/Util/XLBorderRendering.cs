using C1.Excel;
using System;
using System.Drawing;

namespace C1.Util
{
	/// <summary>
	/// Class to render Excel border.
	/// </summary>
	public class XLBorderRendering : IUsingRendering
	{
        /// <summary>
        /// Set once by the constructor; every geometry and drawing call goes through this sheet
        /// renderer.
        /// </summary>
        private XLSheetRendering _sheetRendering;
        /// <summary>
        /// May be null, in which case Render draws nothing.
        /// </summary>
        private XLStyle _style;

        internal XLBorderRendering(XLStyle style, XLSheetRendering sheetRendering)
		{
            Sheet = sheetRendering;
            Style = style;
		}

        /// <summary>
        /// Rendering to render current cell.
        /// </summary>
        public IRendering Rendering { get { return Sheet.Rendering; } }
		internal XLSheetRendering Sheet { get { return _sheetRendering; } private set { _sheetRendering = value; } }
		internal SizeF PageSize { get { return Sheet.PageSize; } }
		internal XLSheet ExcelSheet { get { return Sheet._ExSheet; } }
		internal C1.Excel.C1XLBook Book { get { return ExcelSheet.Book; } }
		internal XLStyle Style { get { return _style; } private set { _style = value; } }

		/// <summary>
		/// Call this method to render current border region.
		/// </summary>
		/// <param name="rc">Border region to render.</param>
		public void Render(RectangleF rc)
		{
			// With no style the cell has no border information, so nothing is drawn.
			var cs = Style;
			if (cs != null)
			{
				//write the border lines
				if (cs.BorderLeft != XLLineStyle.None)
					_DrawBorderLine(rc.Location, new PointF(rc.Left, rc.Bottom), cs.BorderLeft, _CorrectColor(cs.BorderColorLeft), cs.BorderTop, cs.BorderBottom);

				// Sides are drawn left, top, right, bottom. Each side gets the styles of its two
				// neighbouring sides, so its ends can be stretched to meet them.
				if (cs.BorderTop != XLLineStyle.None)
					_DrawBorderLine(rc.Location, new PointF(rc.Right, rc.Top), cs.BorderTop, _CorrectColor(cs.BorderColorTop), cs.BorderLeft, cs.BorderRight);

				if (cs.BorderRight != XLLineStyle.None)
					_DrawBorderLine(new PointF(rc.Right, rc.Top), new PointF(rc.Right, rc.Bottom), cs.BorderRight, _CorrectColor(cs.BorderColorRight), cs.BorderTop, cs.BorderBottom);

				if (cs.BorderBottom != XLLineStyle.None)
					_DrawBorderLine(new PointF(rc.Left, rc.Bottom), new PointF(rc.Right, rc.Bottom), cs.BorderBottom, _CorrectColor(cs.BorderColorBottom), cs.BorderLeft, cs.BorderRight);

				// Backward runs from top-left to bottom-right. Each flag is tested on its own,
				// so a combined flag value draws both diagonals.
				if ((cs.Diagonal & XLDiagonalFlags.Backward) != 0)
					_DrawDiagLine(new PointF(rc.Left, rc.Top), new PointF(rc.Right, rc.Bottom), cs.DiagonalStyle, cs.DiagonalColor);

				// Forward runs from bottom-left to top-right.
				if ((cs.Diagonal & XLDiagonalFlags.Forward) != 0)
					_DrawDiagLine(new PointF(rc.Left, rc.Bottom), new PointF(rc.Right, rc.Top), cs.DiagonalStyle, cs.DiagonalColor);
			}
		}

		/// <summary>
		/// Diagonals pass None as both neighbouring styles, so they never get the corner extension.
		/// </summary>
		private void _DrawDiagLine(PointF startPoint, PointF endPoint, XLLineStyle lineStyle, Color color)
		{
			// Diagonal colors skip _CorrectColor, so black-and-white mode does not turn them gray.
			_DrawBorderLine(startPoint, endPoint, lineStyle, color, XLLineStyle.None, XLLineStyle.None);
		}

		/// <summary>
		/// borderStyle0 is the neighbouring border at the start point and borderStyle1 the one at
		/// the end point. They only set how far the ends reach past the rectangle corners.
		/// </summary>
		private void _DrawBorderLine(PointF startPoint, PointF endPoint, XLLineStyle lineStyle, Color color, XLLineStyle borderStyle0, XLLineStyle borderStyle1)
		{
			float w0 = Sheet._BorderThickness(borderStyle0, 2);
			// The end-point width is measured with the extra flag, so the two ends can be
			// stretched by different amounts.
			float w1 = Sheet._BorderThickness(borderStyle1, 2, true);
			var wx = (float)startPoint.X;
			var wy = (float)startPoint.Y;
			var wx1 = (float)endPoint.X;
			var wy1 = (float)endPoint.Y;

			//Extend by width of bordering lines, so that all lines meet nicely on corners
			//This is important for the area fill inside the borders later, so that the fill is
			//inside the borders, and there is no gap between border lines and background fill.
			if (w1 > 1)//if there is border line on the end point, we will care it
			{
				// The outward direction depends on which coordinate is smaller, so a line drawn in
				// either direction grows outward at both ends. Example: a vertical line from y=10
				// to y=50 with w0=1 and w1=2 becomes y=9 to y=52.
				if (wx == wx1)//vertical borderline
				{
					if (wy < wy1)
					{
						wy -= w0;
						wy1 += w1;
					}
					else
					{
						wy += w1;
						wy1 -= w0;
					}
				}
				// This check is separate from the vertical one, so a zero-length line, where both
				// are true, is stretched along both axes.
				if (wy == wy1)//horizontal borderline
				{
					if (wx < wx1)
					{
						wx -= w0;
						wx1 += w1;
					}
					else
					{
						wx += w1;
						wx1 -= w0;
					}
				}
			}
			// The pen is set for each line, so every side keeps its own dash style and color.
			GrapeCity.Documents.Drawing.Pen pen = Sheet._PenFromLineStyle(lineStyle, color);
			Rendering.SetStroke(pen);
			Rendering.DrawLine(wx, wy, wx1, wy1);
		}

		/// <summary>
		/// Maps a stored border color to the color that is drawn: special values become fixed
		/// colors, and black-and-white mode reduces the color to pure black or white.
		/// </summary>
		private System.Drawing.Color _CorrectColor(System.Drawing.Color c)
		{
			var name = c.Name;
			// Matched by name, so only a color carrying that name is caught, not another color
			// with the same ARGB value.
			if (name.Equals("Window"))
				return System.Drawing.Color.Black;
			// This sentinel is tested before the black-and-white branch, so it becomes black in
			// both modes.
			if (c == System.Drawing.Color.FromArgb(254, 255, 255, 255))//no color
			{
				return System.Drawing.Color.Black;
			}

			if (Sheet.BlackAndWhite)
			{
				// Weighted gray (0.3 R, 0.59 G, 0.11 B), then rounded to 0 or 255. Example: red
				// (255,0,0) gives 76, and 76/255 rounds to 0, so black. Alpha is kept.
				int sum = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
				sum = (int)(System.Math.Round(sum / 255.0) * 255);
				return System.Drawing.Color.FromArgb(c.A, sum, sum, sum);
			}

			//headers
			if (c.A == 254)
			{
				// Alpha 254 marks special values; each listed RGB maps to a fixed named color.
				if (c.R == 255 && c.G == 255 && c.B == 255)
					return System.Drawing.Color.White;

				if (c.R == 255 && c.G == 65 && c.B == 127)
					return System.Drawing.Color.Indigo;

				if (c.R == 0 && c.G == 0 && c.B == 0)
					return System.Drawing.Color.Black;

				if (c.R == 255 && c.G == 255 && c.B == 224)
					return System.Drawing.Color.LightYellow;
			}

			// Any other color is rebuilt from its ARGB parts, which drops a known-color name.
			return System.Drawing.Color.FromArgb(c.A, c.R, c.G, c.B);
		}
	}
}
