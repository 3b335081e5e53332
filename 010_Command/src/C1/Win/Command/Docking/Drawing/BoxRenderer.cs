/*
 * Draws tab-shaped and box-shaped outlines with GDI+, either with rounded corners or as plain
 * rectangles, and fills them with a caller-supplied brush or a solid or gradient border color.
 * DrawThemedBox is the main entry point. It asks _getFillPath for a fill path and an outline path,
 * and _getBrush for the border brush. After restoring the caller's smoothing mode, it hands off to
 * _drawHighlight for a one-pixel line along the tab's base side. The orientation-to-angle
 * dictionary is the only instance state; it is filled in the constructor and only read afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Util = C1.Util.Win;

namespace C1.Win.Command.Docking.Drawing
{
	/// <summary>
	/// Standard rendering functions for all code.
	/// </summary>
	public class BoxRenderer
	{
		/// <summary>
		/// Gives the gradient angle, in degrees, for each tab orientation. Top and Bottom tabs get
		/// a vertical gradient (270 and 90), and Left and Right tabs get a horizontal one (180 and
		/// 0).
		/// </summary>
		private readonly Dictionary<TabAlignment, float> _angles;

		public BoxRenderer()
		{
			_angles = new Dictionary<TabAlignment, float>
				{
					{ TabAlignment.Top, 270 },
					{ TabAlignment.Right, 0 },
					{ TabAlignment.Bottom, 90 },
					{ TabAlignment.Left, 180 }
				};
		}

		/// <summary>
		/// Builds the tab outline as one unclosed figure made of arc and line segments, with corner
		/// radius `corners`. The caller owns the returned path and must dispose it. With isConvex
		/// false, the corners on the base side curve outward past the rectangle, so the shape
		/// flares into its surroundings. With skipBottomLine true, the base side is left out.
		/// Because the figure is never closed, DrawPath then leaves that side open, while FillPath
		/// still fills as if closed.
		/// </summary>
		private GraphicsPath _getFillPath(Rectangle rect, int corners, bool skipBottomCorners,
			bool skipBottomLine, TabAlignment orientation, bool isConvex)
		{
			// move to a starting point and define the outline
			GraphicsPath path = new GraphicsPath();
			// Arcs are added by their bounding square, which is twice the radius; for example,
			// corners = 3 gives a 6x6 square.
			int d = corners * 2;

			// Smalling the rect
			rect.Width--;
			// Together with the width decrement, this puts Right and Bottom on the last pixel
			// inside r. For example, r at X 0 with width 20 gives Right = 19 instead of 20.
			rect.Height--;

			// Each corner keeps the radius unless skipBottomCorners is set and the corner lies on
			// the base side. For example, with orientation Right and skipBottomCorners true,
			// rLeftTop and rLeftBottom become 0 and the left corners stay square.
			int rLeftTop = (!skipBottomCorners || (orientation == TabAlignment.Top
													 || orientation == TabAlignment.Left)) ? corners : 0;
			int rRightTop = (!skipBottomCorners || (orientation == TabAlignment.Top
													 || orientation == TabAlignment.Right)) ? corners : 0;
			int rRightBottom = (!skipBottomCorners || (orientation == TabAlignment.Right
														 || orientation == TabAlignment.Bottom)) ? corners : 0;
			int rLeftBottom = (!skipBottomCorners || (orientation == TabAlignment.Bottom
													   || orientation == TabAlignment.Left)) ? corners : 0;

			// Each lambda appends one corner or edge to the shared path, using the captured rect,
			// radii and flags. A lambda for a corner with radius 0 adds nothing, and the
			// neighbouring lines then meet at the square corner.
			Action addTopLeftCorner = () =>
				{
					#region addTopLeftCorner
					if (rLeftTop == 0)
						return;
					switch (orientation)
					{
						case TabAlignment.Top:
						case TabAlignment.Left:
							path.AddArc(rect.Left, rect.Top, d, d, 180f, 90f);
							break;
						case TabAlignment.Bottom:
							if (isConvex)
								path.AddArc(rect.Left, rect.Top, d, d, 180f, 90f);
							else
								path.AddArc(rect.Left - d, rect.Top, d, d, 0, -90);
							break;
						case TabAlignment.Right:
							if (isConvex)
								path.AddArc(rect.Left, rect.Top, d, d, 180f, 90f);
							else
								path.AddArc(rect.Left, rect.Top - d, d, d, 90f, 90f); ;
							break;
					}
					#endregion
				};
			Action addTopLine = () =>
				{
					#region addTopLine
					switch (orientation)
					{
						case TabAlignment.Top:
						case TabAlignment.Left:
						case TabAlignment.Right:
							path.AddLine(rect.Left + rLeftTop, rect.Top,
								rect.Right - rRightTop, rect.Top);
							break;
						case TabAlignment.Bottom:
							// For Bottom tabs the top edge is the base, so it is the one skipped.
							if (!skipBottomLine)
							{
								if (isConvex)
									path.AddLine(rect.Left + rLeftTop, rect.Top,
										rect.Right - rRightTop, rect.Top);
								else
									path.AddLine(rect.Left - rLeftTop, rect.Top,
										rect.Right + rRightTop, rect.Top);
							}
							break;
					}
					#endregion
				};
			Action addTopRightCorner = () =>
				{
					#region addTopRightCorner
					if (rRightTop == 0)
						return;
					switch (orientation)
					{
						case TabAlignment.Top:
						case TabAlignment.Right:
							path.AddArc(rect.Right - d, rect.Top, d, d, 270f, 90f);
							break;
						case TabAlignment.Left:
							if (isConvex)
								path.AddArc(rect.Right - d, rect.Top, d, d, 270f, 90f);
							else
								path.AddArc(rect.Right - d, rect.Top - d, d, d, 0f, 90f);
							break;
						case TabAlignment.Bottom:
							if (isConvex)
								path.AddArc(rect.Right - d, rect.Top, d, d, 270f, 90f);
							else
								path.AddArc(rect.Right, rect.Top, d, d, 180f, 90f);
							break;
					}
					#endregion
				};
			Action addRightLine = () =>
				{
					#region addRightLine
					switch (orientation)
					{
						case TabAlignment.Top:
						case TabAlignment.Bottom:
						case TabAlignment.Right:
							path.AddLine(rect.Right, rect.Top + rRightTop,
								rect.Right, rect.Bottom - rRightBottom);
							break;
						case TabAlignment.Left:
							if (!skipBottomLine)
							{
								if (isConvex)
									path.AddLine(rect.Right, rect.Top + rRightTop,
										rect.Right, rect.Bottom - rRightBottom);
								else
									path.AddLine(rect.Right + 1, rect.Top - rRightTop,
										rect.Right + 1, rect.Bottom + rRightBottom);
							}
							break;
					}
					#endregion
				};
			Action addRightBottomCorner = () =>
				{
					#region addRightBottomCorner
					if (rRightBottom == 0)
						return;
					switch (orientation)
					{
						case TabAlignment.Top:
							if (isConvex)
								path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0f, 90f);
							else
								path.AddArc(rect.Right, rect.Bottom - d, d, d, 90, 90f);
							break;
						case TabAlignment.Left:
							if (isConvex)
								path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0f, 90f);
							else
								path.AddArc(rect.Right - d, rect.Bottom, d, d, 0, -90);
							break;
						case TabAlignment.Bottom:
						case TabAlignment.Right:
							path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0f, 90f);
							break;
					}
					#endregion
				};
			Action addBottomLine = () =>
				{
					#region addBottomLine
					switch (orientation)
					{
						case TabAlignment.Top:
							if (!skipBottomLine)
							{
								if (isConvex)
									path.AddLine(rect.Right - rRightBottom, rect.Bottom,
										rect.Left + rLeftBottom, rect.Bottom);
								else
									path.AddLine(rect.Right + rRightBottom, rect.Bottom + 1,
										rect.Left - rLeftBottom, rect.Bottom + 1);
							}
							break;
						case TabAlignment.Bottom:
						case TabAlignment.Left:
						case TabAlignment.Right:
							path.AddLine(rect.Right - rRightBottom, rect.Bottom,
								rect.Left + rLeftBottom, rect.Bottom);
							break;
					}
					#endregion
				};
			Action addBottomLeftCorner = () =>
				{
					#region addBottomLeftCorner
					if (rLeftBottom == 0)
						return;
					switch (orientation)
					{
						case TabAlignment.Top:
							if (isConvex)
								path.AddArc(rect.Left, rect.Bottom - d, d, d, 90f, 90f);
							else
								path.AddArc(rect.Left - d, rect.Bottom - d, d, d, 0f, 90f);
							break;
						case TabAlignment.Bottom:
						case TabAlignment.Left:
							path.AddArc(rect.Left, rect.Bottom - d, d, d, 90f, 90f);
							break;
						case TabAlignment.Right:
							if (isConvex)
								path.AddArc(rect.Left, rect.Bottom - d, d, d, 90f, 90f);
							else
								path.AddArc(rect.Left, rect.Bottom, d, d, 180f, 90f);
							break;
					}
					#endregion
				};
			Action addLeftLine = () =>
				{
					#region addLeftLine
					switch (orientation)
					{
						case TabAlignment.Top:
						case TabAlignment.Bottom:
						case TabAlignment.Left:
							path.AddLine(rect.Left, rect.Bottom - rLeftBottom,
								rect.Left, rect.Top + rLeftTop);
							break;
						case TabAlignment.Right:
							if (!skipBottomLine)
							{
								if (isConvex)
									path.AddLine(rect.Left, rect.Bottom - rLeftBottom,
										rect.Left, rect.Top + rLeftTop);
								else
									path.AddLine(rect.Left, rect.Bottom + rLeftBottom,
										rect.Left, rect.Top - rLeftTop);
							}
							break;
					}
					#endregion
				};

			// The segment order depends on orientation, so that the skippable base side is always
			// appended last. The remaining segments stay one continuous chain; for example, Top
			// starts at the bottom-left corner and ends with the bottom line.
			switch (orientation)
			{
				case TabAlignment.Right:
					addTopLeftCorner();
					addTopLine();
					addTopRightCorner();
					addRightLine();
					addRightBottomCorner();
					addBottomLine();
					addBottomLeftCorner();
					addLeftLine();
					break;
				case TabAlignment.Bottom:
					addTopRightCorner();
					addRightLine();
					addRightBottomCorner();
					addBottomLine();
					addBottomLeftCorner();
					addLeftLine();
					addTopLeftCorner();
					addTopLine();
					break;
				case TabAlignment.Left:
					addRightBottomCorner();
					addBottomLine();
					addBottomLeftCorner();
					addLeftLine();
					addTopLeftCorner();
					addTopLine();
					addTopRightCorner();
					addRightLine();
					break;
				// Covers Top.
				default:
					addBottomLeftCorner();
					addLeftLine();
					addTopLeftCorner();
					addTopLine();
					addTopRightCorner();
					addRightLine();
					addRightBottomCorner();
					addBottomLine();
					break;
			}

			return path;
		}

		/// <summary>
		/// Returns a SolidBrush when color2 equals color1, is Empty or is Transparent. Otherwise it
		/// returns a LinearGradientBrush over rect, angled by orientation. The caller disposes the
		/// result either way.
		/// </summary>
		private Brush _getBrush(Rectangle rect, Color color1, Color color2, TabAlignment orientation)
		{
			if (color2 == color1 // If same color, don't need gradient
				|| color2 == Color.Empty || color2 == Color.Transparent) // Or color2 not set
			{
				return new SolidBrush(color1);
			}

			// Return gradient path
			return new LinearGradientBrush(rect, color1, color2, _angles[orientation]);
		}

		/// <summary>
		/// Draws a short divider line along one side of the given rectangle.
		/// </summary>
		public void DrawThemedDivider(Graphics g, Rectangle r, Color borderColor, TabAlignment orientation, bool rightToLeft)
		{
			// Both colors are the border color, so this is always a solid brush drawn with a
			// 2-pixel pen.
			using (Brush b = _getBrush(r, borderColor, borderColor, orientation))
			{
				using (Pen p = new Pen(b, 2))
				{
					Rectangle tmpR = new Rectangle(r.Left, r.Top, r.Width, r.Height);
					// Left and Right draw a horizontal line across the middle half of the width,
					// on the bottom edge or on the top edge when rightToLeft. Top and Bottom draw
					// a vertical line across the middle half of the height, on the right edge or
					// on the left edge when rightToLeft. For example, r = (0,0,40,20), Top, not
					// right-to-left draws from (40,5) to (40,15).
					switch (orientation)
					{
						case TabAlignment.Right:
							if (!rightToLeft)
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width / 4, tmpR.Y + tmpR.Height), new Point(tmpR.X + tmpR.Width - tmpR.Width / 4, tmpR.Y + tmpR.Height));
							}
							else
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width / 4, tmpR.Y), new Point(tmpR.X + tmpR.Width - tmpR.Width / 4, tmpR.Y));
							}
							break;
						case TabAlignment.Bottom:
							if (!rightToLeft)
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width, tmpR.Y + tmpR.Height / 4), new Point(tmpR.X + tmpR.Width, tmpR.Y + tmpR.Height - tmpR.Height / 4));
							}
							else
							{
								g.DrawLine(p, new Point(tmpR.X, tmpR.Y + tmpR.Height / 4), new Point(tmpR.X, tmpR.Y + tmpR.Height - tmpR.Height / 4));
							}
							break;
						case TabAlignment.Left:
							if (!rightToLeft)
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width / 4, tmpR.Y + tmpR.Height), new Point(tmpR.X + tmpR.Width - tmpR.Width / 4, tmpR.Y + tmpR.Height));
							}
							else
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width / 4, tmpR.Y), new Point(tmpR.X + tmpR.Width - tmpR.Width / 4, tmpR.Y));
							}
							break;
						default:
							if (!rightToLeft)
							{
								g.DrawLine(p, new Point(tmpR.X + tmpR.Width, tmpR.Y + tmpR.Height / 4), new Point(tmpR.X + tmpR.Width, tmpR.Y + tmpR.Height - tmpR.Height / 4));
							}
							else
							{
								g.DrawLine(p, new Point(tmpR.X, tmpR.Y + tmpR.Height / 4), new Point(tmpR.X, tmpR.Y + tmpR.Height - tmpR.Height / 4));
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Draws a themed box with a single border color and no highlight.
		/// </summary>
		public void DrawThemedBox(Graphics g, Rectangle r, Brush b, Color borderColor, int corners, bool isConvex)
		{
			// Passing Color.Empty as the third color turns off both the open base side and the
			// highlight line.
			DrawThemedBox(g, r, b, borderColor, borderColor, Color.Empty, corners, TabAlignment.Top, false, isConvex);
		}

		/// <summary>
		/// Draws a "corner-rounded" box with the given corners rounded, 
		/// with various border, fill, and body colors for a "themed" look.
		/// </summary>
		public void DrawThemedBox(Graphics g, Rectangle r, Brush b, Color borderColor, Color borderColor2, Color borderColor3, int corners, TabAlignment orientation, bool skipBottomCorners, bool isConvex)
		{
			// save smoothing and set anti-alias
			SmoothingMode oldSm = g.SmoothingMode;
			// Anti-aliasing is restored to the caller's mode before the highlight is drawn, so the
			// highlight uses the caller's smoothing setting.
			g.SmoothingMode = SmoothingMode.AntiAlias;

			// The highlight is used only when a third, visible color is set that differs from the
			// main border color.
			bool drawBorder = borderColor != Color.Transparent && borderColor != Color.Empty;
			bool drawHighlight = borderColor3 != Color.Empty && borderColor3 != Color.Transparent && borderColor3 != borderColor;

			// Special case for no corners - then we don't use paths
			if (corners == 0)
			{
				// Fill object
				if (b != null && !r.IsEmpty)
					g.FillRectangle(b, r);

				// Draw border around edges
				if (drawBorder)
				{
					// With a highlight, only the three sides away from the base are drawn, with a
					// 0.5 pen; _drawHighlight adds the base side afterwards. These lines run to
					// r.Right and r.Bottom themselves, not one pixel inside.
					if (drawHighlight)
					{
						using (Brush backBrush = _getBrush(r, borderColor, borderColor2, orientation))
						{
							using (Pen backPen = new Pen(backBrush, .5f))
							{
								Rectangle smallr = new Rectangle(r.Left, r.Top, r.Width, r.Height);
								switch (orientation)
								{
									case TabAlignment.Right:
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y + smallr.Height), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X + smallr.Width, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y));
										break;
									case TabAlignment.Bottom:
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y + smallr.Height), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X + smallr.Width, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										break;
									case TabAlignment.Left:
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y + smallr.Height), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y));
										break;
									// Covers Top: the right, left and top sides are drawn, and the
									// bottom is left for the highlight.
									default:
										g.DrawLine(backPen, new Point(smallr.X + smallr.Width, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X, smallr.Y + smallr.Height));
										g.DrawLine(backPen, new Point(smallr.X, smallr.Y), new Point(smallr.X + smallr.Width, smallr.Y));
										break;
								}
							}
						}
					}
					else
					{
						using (Brush backBrush = _getBrush(r, borderColor, borderColor2, orientation))
						using (Pen backPen = new Pen(backBrush))
						{
							// DrawRectangle covers Width + 1 pixels, so the size is reduced by one
							// to keep the border inside r.
							Rectangle smallr = new Rectangle(r.Left, r.Top, r.Width - 1, r.Height - 1);
							g.DrawRectangle(backPen, smallr);
						}
					}

				}
			}
			else
			{
				// Make path
				using (GraphicsPath path = _getFillPath(r, corners, skipBottomCorners, false, orientation, isConvex))
				{
					// The fill path always includes the base side, although FillPath would close
					// the figure anyway.
					if (b != null) g.FillPath(b, path);
				}

				// Make outline path
				if (drawBorder)
				{
					// drawHighlight is passed as skipBottomLine, so the outline leaves the base
					// side open whenever a highlight line will be drawn there.
					using (GraphicsPath outlinePath = _getFillPath(r, corners, skipBottomCorners, drawHighlight, orientation, isConvex))
					using (Brush backBrush = _getBrush(r, borderColor, borderColor2, orientation))
					using (Pen backPen = new Pen(backBrush))
					{
						// Round caps soften the two loose ends of an open outline.
						backPen.StartCap = backPen.EndCap = LineCap.Round;
						g.DrawPath(backPen, outlinePath);
					}
				}
			}

			// Restore
			g.SmoothingMode = oldSm;

			// Draw the bottom highlight, if we need
			if (borderColor3 != borderColor)
				_drawHighlight(g, borderColor3, r, corners, skipBottomCorners, orientation);
		}

		/// <summary>
		/// Draws a one-pixel line in the third color along the base side: the bottom for Top, the
		/// top for Bottom, the left for Right and the right for Left.
		/// </summary>
		private void _drawHighlight(Graphics g, Color borderColor3, Rectangle r, int corners, bool skipBottomCorners, TabAlignment orientation)
		{
			if (borderColor3 == Color.Empty || borderColor3 == Color.Transparent)
				return;

			int x1, x2, y1, y2;
			// With square base corners, the line is inset by 1 at each end; otherwise it reaches
			// one radius past each end to meet the outward arcs. For example, Top with r =
			// (0,0,40,20) and corners = 3 gives x from -3 to 43 at y = 20; with skipBottomCorners
			// true it gives x from 1 to 39. The line sits on r.Bottom itself, one pixel below the
			// path's base edge at 19.
			var d = skipBottomCorners ? 1 : -corners;
			switch (orientation)
			{
				case TabAlignment.Top:
					x1 = r.Left + d;
					x2 = r.Right - d;
					y1 = y2 = r.Bottom;
					break;
				case TabAlignment.Bottom:
					x1 = r.Left + d;
					x2 = r.Right - d;
					y1 = y2 = r.Top;
					break;
				case TabAlignment.Right:
					x1 = x2 = r.Left;
					y1 = r.Top + d;
					y2 = r.Bottom - d;
					break;
				// Covers Left.
				default:
					x1 = x2 = r.Right;
					y1 = r.Top + d;
					y2 = r.Bottom - d;
					break;
			}

			using (var pen = new Pen(borderColor3))
			{
				g.DrawLine(pen, x1, y1, x2, y2);
			}
		}
	}
}
