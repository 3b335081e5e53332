#nullable disable
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Text;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Numerics;
using System.Runtime.CompilerServices;
using C1.Interop;
using PenLineCap = GrapeCity.Documents.Drawing.PenLineCap;
using Point = C1.Interop.Point;

namespace C1.Document.Util
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	/// <summary>
	/// Abstract class representing Graphics device context.
	/// </summary>
	public abstract class C1Graphics : IC1TextMeasurementContext, IDisposable
	{
		/// <summary>
		/// Clip class.
		/// </summary>
		public class Clip : IDisposable
		{
			/// <summary>
			/// Empty clip that can be used in a using-statement.
			/// </summary>
			public static readonly Clip Empty = new Clip();

			C1Graphics _graphics;
			IClipRegion _clipRegion;

			private Clip()
			{
			}

			/// <summary>
			/// Initializes a new instance of the clip.
			/// </summary>
			/// <param name="graphics">The graphics object.</param>
			/// <param name="clipRegion">The clipping region.</param>
			public Clip(C1Graphics graphics, IClipRegion clipRegion)
			{
				_graphics = graphics;
				_clipRegion = clipRegion;
			}

			/// <summary>
			/// Restore the clip.
			/// </summary>
			public void Dispose()
			{
				// A null region means Clip.Empty or an already disposed clip, so repeated Dispose
				// calls do nothing.
				if (_clipRegion != null)
				{
					if (_graphics != null)
					{
						// The region is removed before it is disposed, so the backend is never
						// handed a disposed region.
						_graphics.InternalRemoveClip(_clipRegion);
					}
					// The clip owns the region and disposes it.
					_clipRegion.Dispose();
					_clipRegion = null;
				}
			}
		}

		/// <summary>
		/// Corner points in clockwise order. For each corner, Start lies on the edge arriving at it
		/// and End on the edge leaving it. For a square corner, Start and End are the same bounds
		/// corner.
		/// </summary>
		internal struct BorderCorners
		{
			public Point TopLeftStart;
			public Point TopLeftEnd;
			public Point TopRightStart;
			public Point TopRightEnd;
			public Point BottomRightStart;
			public Point BottomRightEnd;
			public Point BottomLeftStart;
			public Point BottomLeftEnd;
			public Rect TopLeftArcBounds;
			public Rect TopRightArcBounds;
			public Rect BottomRightArcBounds;
			public Rect BottomLeftArcBounds;

			/// <summary>
			/// A point on the top-left arc between TopLeftStart and TopLeftEnd. Relative to the
			/// arc's centre (TopLeftEnd.X, TopLeftStart.Y), it is offset by each radius times
			/// Utils.CosQuarterPi and Utils.SinQuarterPi. It marks where two differently styled
			/// sides split the corner.
			/// </summary>
			public Point GetTopLeftArcPoint()
			{
				return new Point(
					TopLeftEnd.X - (TopLeftEnd.X - TopLeftStart.X) * Utils.CosQuarterPi,
					TopLeftStart.Y - (TopLeftStart.Y - TopLeftEnd.Y) * Utils.SinQuarterPi);
			}

			public Point GetTopRightArcPoint()
			{
				return new Point(
					TopRightStart.X + (TopRightEnd.X - TopRightStart.X) * Utils.CosQuarterPi,
					TopRightEnd.Y - (TopRightEnd.Y - TopRightStart.Y) * Utils.SinQuarterPi);
			}

			public Point GetBottomRightArcPoint()
			{
				return new Point(
					BottomRightEnd.X + (BottomRightStart.X - BottomRightEnd.X) * Utils.CosQuarterPi,
					BottomRightStart.Y + (BottomRightEnd.Y - BottomRightStart.Y) * Utils.SinQuarterPi);
			}

			public Point GetBottomLeftArcPoint()
			{
				return new Point(
					BottomLeftStart.X - (BottomLeftStart.X - BottomLeftEnd.X) * Utils.CosQuarterPi,
					BottomLeftEnd.Y + (BottomLeftStart.Y - BottomLeftEnd.Y) * Utils.SinQuarterPi);
			}

		}

		/// <summary>
		/// One side of a cell border, linked in a ring left → top → right → bottom → left. ArcData
		/// is reused for every arc. Point and Size are set before each AddArc, while Initialize
		/// resets the remaining arc fields on every DrawBorders call.
		/// </summary>
		abstract class BorderEdge
		{
			protected ArcSegment ArcData;
			public BorderEdge NextEdge;
			public BorderEdge PreviousEdge;
			public bool Drawn;
			public BorderSide Side;

			/// <summary>
			/// Returns where a run starting with this edge begins. This depends on whether the
			/// previous side has the same style and whether the shared corner is rounded.
			/// </summary>
			public abstract Point GetFigureStart(ref BorderParams b, ref BorderCorners c);
			public abstract void AddSegments(IPathSink sink, ref BorderParams b, ref BorderCorners c);

			public void Initialize(ref BorderParams b, ref BorderSide side)
			{
				Drawn = false;
				Side = side;
				ArcData.ArcSize = ArcSize.Small;
				ArcData.RotationAngle = 0;
				ArcData.SweepDirection = SweepDirection.Clockwise;
			}

			public bool ShouldDraw()
			{
				return !Drawn
					&& !Side.IsEmpty();
			}

		}

		/// <summary>
		/// Vertical edges run bottom to top. Where the neighbouring side differs and the corner is
		/// square, they start and stop half the neighbour's width inside the corner. The horizontal
		/// edges extend half the vertical neighbour's width outward, so each square corner is
		/// covered by the top or bottom stroke alone.
		/// </summary>
		class LeftBorderEdge : BorderEdge
		{
			public override Point GetFigureStart(ref BorderParams b, ref BorderCorners c)
			{
				if (b.RoundBottomLeft)
					return c.GetBottomLeftArcPoint();
				// Starts above the bottom stroke by half its width, because the bottom edge
				// already covers that corner square.
				return new Point(c.BottomLeftEnd.X, c.BottomLeftEnd.Y - PreviousEdge.Side.WidthPx / 2);
			}

			public override void AddSegments(IPathSink sink, ref BorderParams b, ref BorderCorners c)
			{
				if (!Side.IsSame(PreviousEdge.Side) && b.RoundBottomLeft)
				{
					ArcData.Size.Width = b.CornerRadiusPx.BottomLeftX;
					ArcData.Size.Height = b.CornerRadiusPx.BottomLeftY;
					ArcData.Point = c.BottomLeftEnd;
					sink.AddArc(ArcData);
				}
				if (Side.IsSame(NextEdge.Side))
				{
					sink.AddLine(c.TopLeftStart);
					return;
				}
				if (b.RoundTopLeft)
				{
					sink.AddLine(c.TopLeftStart);
					ArcData.Size.Width = b.CornerRadiusPx.TopLeftX;
					ArcData.Size.Height = b.CornerRadiusPx.TopLeftY;
					ArcData.Point = c.GetTopLeftArcPoint();
					sink.AddArc(ArcData);
				}
				else
				{
					// Stops half the top border's width below the top bound; the top edge covers
					// the rest of the corner.
					sink.AddLine(new Point(c.TopLeftStart.X, c.TopLeftStart.Y + NextEdge.Side.WidthPx / 2));
				}
			}
		}

		/// <summary>
		/// Top runs left to right. At a rounded corner shared with a different style, it begins or
		/// ends at the corner arc's intermediate point, so the two sides each draw part of the arc.
		/// </summary>
		class TopBorderEdge : BorderEdge
		{
			public override Point GetFigureStart(ref BorderParams b, ref BorderCorners c)
			{
				if (Side.IsSame(PreviousEdge.Side))
					return c.TopLeftStart;
				if (b.RoundTopLeft)
					return c.GetTopLeftArcPoint();
				// Extends the start left by half the left border's width so the top stroke covers
				// the corner square. With a 4px left border, it starts 2 units left of the bounds.
				return new Point(c.TopLeftStart.X - PreviousEdge.Side.WidthPx / 2, c.TopLeftStart.Y);
			}

			public override void AddSegments(IPathSink sink, ref BorderParams b, ref BorderCorners c)
			{
				if (b.RoundTopLeft)
				{
					ArcData.Point = c.TopLeftEnd;
					ArcData.Size.Width = b.CornerRadiusPx.TopLeftX;
					ArcData.Size.Height = b.CornerRadiusPx.TopLeftY;
					sink.AddArc(ArcData);
				}
				if (b.RoundTopRight || Side.IsSame(NextEdge.Side))
				{
					sink.AddLine(c.TopRightStart);
					if (b.RoundTopRight)
					{
						ArcData.Size.Width = b.CornerRadiusPx.TopRightX;
						ArcData.Size.Height = b.CornerRadiusPx.TopRightY;
						if (Side.IsSame(NextEdge.Side))
							ArcData.Point = c.TopRightEnd;
						else
							ArcData.Point = c.GetTopRightArcPoint();
						sink.AddArc(ArcData);
					}
				}
				else
				{
					// Extends past the right bound by half the right border's width, matching the
					// extension at the left end.
					sink.AddLine(new Point(c.TopRightStart.X + NextEdge.Side.WidthPx / 2, c.TopRightStart.Y));
				}
			}
		}

		class RightBorderEdge : BorderEdge
		{
			public override Point GetFigureStart(ref BorderParams b, ref BorderCorners c)
			{
				if (b.RoundTopRight)
					return c.GetTopRightArcPoint();
				return new Point(c.TopRightEnd.X, c.TopRightEnd.Y + PreviousEdge.Side.WidthPx / 2);
			}

			public override void AddSegments(IPathSink sink, ref BorderParams b, ref BorderCorners c)
			{
				if (!Side.IsSame(PreviousEdge.Side) && b.RoundTopRight)
				{
					ArcData.Point = c.TopRightEnd;
					ArcData.Size.Width = b.CornerRadiusPx.TopRightX;
					ArcData.Size.Height = b.CornerRadiusPx.TopRightY;
					sink.AddArc(ArcData);
				}
				if (Side.IsSame(NextEdge.Side))
				{
					sink.AddLine(c.BottomRightStart);
					return;
				}
				if (b.RoundBottomRight)
				{
					sink.AddLine(c.BottomRightStart);
					ArcData.Point = c.GetBottomRightArcPoint();
					ArcData.Size.Width = b.CornerRadiusPx.BottomRightX;
					ArcData.Size.Height = b.CornerRadiusPx.BottomRightY;
					sink.AddArc(ArcData);
				}
				else
				{
					sink.AddLine(new Point(c.BottomRightStart.X, c.BottomRightStart.Y - NextEdge.Side.WidthPx / 2));
				}
			}
		}

		class BottomBorderEdge : BorderEdge
		{
			public override Point GetFigureStart(ref BorderParams b, ref BorderCorners c)
			{
				if (Side.IsSame(PreviousEdge.Side))
					return c.BottomRightStart;
				if (b.RoundBottomRight)
					return c.GetBottomRightArcPoint();
				return new Point(c.BottomRightEnd.X + PreviousEdge.Side.WidthPx / 2, c.BottomRightEnd.Y);
			}

			public override void AddSegments(IPathSink sink, ref BorderParams b, ref BorderCorners c)
			{
				if (b.RoundBottomRight)
				{
					ArcData.Point = c.BottomRightEnd;
					ArcData.Size.Width = b.CornerRadiusPx.BottomRightX;
					ArcData.Size.Height = b.CornerRadiusPx.BottomRightY;
					sink.AddArc(ArcData);
				}
				if (b.RoundBottomLeft || Side.IsSame(NextEdge.Side))
				{
					sink.AddLine(c.BottomLeftStart);
					if (b.RoundBottomLeft)
					{
						ArcData.Size.Width = b.CornerRadiusPx.BottomLeftX;
						ArcData.Size.Height = b.CornerRadiusPx.BottomLeftY;
						if (Side.IsSame(NextEdge.Side))
							ArcData.Point = c.BottomLeftEnd;
						else
							ArcData.Point = c.GetBottomLeftArcPoint();
						sink.AddArc(ArcData);
					}
				}
				else
				{
					sink.AddLine(new Point(c.BottomLeftStart.X - NextEdge.Side.WidthPx / 2, c.BottomLeftStart.Y));
				}
			}
		}

		private GlyphPathCache _glyphPathCache;

		private LeftBorderEdge _partLeft;
		private TopBorderEdge _partTop;
		private RightBorderEdge _partRight;
		private BottomBorderEdge _partBottom;

		protected C1TextLayout m_TextLayout;

		/// <summary>
		/// Initializes a new instance of the graphics object.
		/// </summary>
		public C1Graphics()
		{
			// The four edges are linked once into a ring that DrawBorders relies on for neighbour
			// lookups.
			_partLeft = new LeftBorderEdge();
			_partTop = new TopBorderEdge();
			_partRight = new RightBorderEdge();
			_partBottom = new BottomBorderEdge();
			_partLeft.PreviousEdge = _partBottom;
			_partLeft.NextEdge = _partTop;
			_partTop.PreviousEdge = _partLeft;
			_partTop.NextEdge = _partRight;
			_partRight.PreviousEdge = _partTop;
			_partRight.NextEdge = _partBottom;
			_partBottom.PreviousEdge = _partRight;
			_partBottom.NextEdge = _partLeft;
		}

		/// <summary>
		/// Clears the resources (if any) used by the graphics object.
		/// </summary>
		~C1Graphics()
		{
			Dispose(false);
		}

		/// <summary>
		/// Fills an ellipse with a brush.
		/// </summary>
		protected abstract void InternalFillEllipse(C1Brush brush, Rect bounds);

		/// <summary>
		/// Fills a path with a brush.
		/// </summary>
		protected abstract void InternalFillPath(C1Brush brush, IPath path);

		/// <summary>
		/// Fills a rectangle with a brush.
		/// </summary>
		protected abstract void InternalFillRectangle(C1Brush brush, Rect bounds);

		/// <summary>
		/// Draws a line.
		/// </summary>
		protected abstract void InternalDrawLine(double x1, double y1, double x2, double y2, Color lineColor, double lineWidth, PenStyle penStyle);

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		protected abstract void InternalDrawRectangle(Rect bounds, Color color, double lineWidth, PenStyle penStyle);

		/// <summary>
		/// Draws an ellipse.
		/// </summary>
		protected abstract void InternalDrawEllipse(Rect bounds, Color color, double lineWidth, PenStyle penStyle);

		/// <summary>
		/// Draws a path.
		/// </summary>
		protected abstract void InternalDrawPath(IPath path, Color color, double lineWidth, PenStyle penStyle);

		/// <summary>
		/// Applies a clipping region.
		/// </summary>
		protected abstract void InternalSetClip(IClipRegion clipRegion);

		/// <summary>
		/// Removes a clipping region.
		/// </summary>
		protected abstract void InternalRemoveClip(IClipRegion clipRegion);

		/// <summary>
		/// Draws a native image into the destination rectangle.
		/// </summary>
		protected abstract void InternalDrawImage(INativeImage image, Rect dstRect);

		/// <summary>
		/// Creates a native image from an image.
		/// </summary>
		protected abstract INativeImage InternalCreateImage(IImage image);

		/// <summary>
		/// Creates a native image from a bitmap.
		/// </summary>
		protected abstract INativeImage InternalCreateImage(GcBitmap image);

		/// <summary>
		/// Creates a clipping region from a path.
		/// </summary>
		public abstract IClipRegion CreateClipRegion(IPath graphicsPath);

		/// <summary>
		/// Creates a clipping region from a rectangle.
		/// </summary>
		public abstract IClipRegion CreateClipRegion(Rect bounds);

		/// <summary>
		/// Creates a new path.
		/// </summary>
		public abstract IPath CreatePath();

		/// <summary>
		/// Fills a rectangle with a solid color.
		/// </summary>
		public abstract void FillRectangle(Color color, Rect bounds);

		/// <summary>
		/// Fills an ellipse with a solid color.
		/// </summary>
		public abstract void FillEllipse(Color color, Rect bounds);

		/// <summary>
		/// Fills a path with a solid color.
		/// </summary>
		public abstract void FillPath(Color color, IPath path);

		/// <summary>
		/// Draws RTF text.
		/// </summary>
		public abstract void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, Color backColor);

		/// <summary>
		/// Creates a text layout.
		/// </summary>
		public abstract C1TextLayout CreateTextLayout();

		/// <summary>
		/// Draws a glyph run.
		/// </summary>
		public abstract void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap, Color foreColor, IC1TextRangeBase range, C1TextLayout textLayout, string text);

		/// <summary>
		/// Gets or sets the transform.
		/// </summary>
		public abstract C1.Interop.Matrix Transform { get; set; }

		/// <summary>
		/// Gets the horizontal resolution.
		/// </summary>
		public abstract double DpiX { get; }

		/// <summary>
		/// Gets the vertical resolution.
		/// </summary>
		public abstract double DpiY { get; }

		/// <summary>
		/// Gets or sets the native graphics.
		/// </summary>
		public virtual GcGraphics NativeGraphics { get; set; }

		/// <summary>
		/// Performs tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Destroy resources.
		/// </summary>
		/// <param name="disposing">True when disposing, false when finalizing.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only explicit disposal releases the text layout and glyph cache. The finalizer path
			// touches no managed objects.
			if (disposing)
			{
				if (m_TextLayout != null)
				{
					m_TextLayout.Dispose();
					m_TextLayout = null;
				}
				if (_glyphPathCache != null)
				{
					_glyphPathCache.Dispose();
					_glyphPathCache = null;
				}
			}
		}


		/// <summary>
		/// Registers a bookmark object with given bounds in the graphics output.
		/// </summary>
		/// <param name="bookmark">Name of the bookmark.</param>
		/// <param name="bounds">Bookmark bounds.</param>
		public virtual void WriteBookmark(String bookmark, Rect bounds)
		{
			// do nothing
		}

		/// <summary>
		/// Sets a hyperlink object (URL) with given bounds in the graphics output.
		/// </summary>
		/// <param name="hyperlink">Hyperlink string.</param>
		/// <param name="bounds">Hyperlink bounds.</param>
		public virtual void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
		{
			// do nothing
		}

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="bounds">The rectangle.</param>
		/// <param name="color">The color.</param>
		/// <param name="lineWidth">The line width.</param>
		/// <param name="dashPattern">The dash pattern.</param>
		public void DrawRectangle(Rect bounds, Color color, double lineWidth, float[] dashPattern)
		{
			// A line width of 0 is drawn as 1 here and in the other public draw methods. To draw
			// nothing, pass DashStyle.None or an invisible colour to the overloads that check
			// them.
			InternalDrawRectangle(bounds, color,
				lineWidth == 0 ? 1 : lineWidth, new PenStyle(dashPattern));
		}
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="bounds">The rectangle.</param>
		/// <param name="color">The color.</param>
		/// <param name="lineWidth">The line width.</param>
		/// <param name="style">The dash style.</param>
		public void DrawRectangle(Rect bounds, Color color, double lineWidth,
			DashStyle style = DashStyle.Solid)
		{
			InternalDrawRectangle(bounds, color,
				lineWidth == 0 ? 1 : lineWidth, new PenStyle(style));
		}
		public void DrawRectangle(Line line, double lineWidth, Rect bounds)
		{
			if (line.Style != DashStyle.None && line.Color.IsVisible())
			{
				InternalDrawRectangle(bounds, line.Color,
					lineWidth == 0 ? 1 : lineWidth, new PenStyle(line.Style));
			}
		}

		public void DrawEllipse(Rect bounds, Color color, double lineWidth, float[] dashPattern)
		{
			InternalDrawEllipse(bounds, color,
				lineWidth == 0 ? 1 : lineWidth, new PenStyle(dashPattern));
		}
		public void DrawEllipse(Rect bounds, Color color, double lineWidth, DashStyle style)
		{
			InternalDrawEllipse(bounds, color,
				lineWidth == 0 ? 1 : lineWidth, new PenStyle(style));
		}

		public void DrawPath(Line line, double lineWidth, IPath path)
		{
			if (line.Style != DashStyle.None && line.Color.IsVisible())
			{
				InternalDrawPath(path, line.Color,
					lineWidth == 0 ? 1 : lineWidth, new PenStyle(line.Style));
			}
		}

		public void DrawPath(IPath path, Color color, double lineWidth, DashStyle style)
		{
			InternalDrawPath(path, color, lineWidth == 0 ? 1 : lineWidth, new PenStyle(style));
		}

		public void DrawPath(IPath path, Color color, double lineWidth, float[] dashPattern)
		{
			InternalDrawPath(path, color, lineWidth == 0 ? 1 : lineWidth, new PenStyle(dashPattern));
		}

		public void DrawPath(IPath path, Color color, double lineWidth, PenStyle penStyle)
		{
			InternalDrawPath(path, color, lineWidth == 0 ? 1 : lineWidth, penStyle);
		}

		/// <summary>
		/// Draws a line with the specified color, width and style.
		/// </summary>
		/// <param name="x1">The x-coordinate of the start of the line.</param>
		/// <param name="y1">The y-coordinate of the start of the line.</param>
		/// <param name="x2">The x-coordinate of the end of the line.</param>
		/// <param name="y2">The y-coordinate of the end of the line.</param>
		/// <param name="lineColor">The color of the line.</param>
		/// <param name="lineWidth">The width of the line.</param>
		/// <param name="dashPattern">The dash pattern.</param>
		public void DrawLine(double x1, double y1, double x2, double y2, Color lineColor, double lineWidth, float[] dashPattern)
		{
			if (lineColor.IsVisible())
			{
				InternalDrawLine(x1, y1, x2, y2, lineColor,
					lineWidth == 0 ? 1 : lineWidth, new PenStyle(dashPattern));
			}
		}

		/// <summary>
		/// Draws a line with the specified color, width and style.
		/// </summary>
		/// <param name="x1">The x-coordinate of the start of the line.</param>
		/// <param name="y1">The y-coordinate of the start of the line.</param>
		/// <param name="x2">The x-coordinate of the end of the line.</param>
		/// <param name="y2">The y-coordinate of the end of the line.</param>
		/// <param name="lineColor">The color of the line.</param>
		/// <param name="lineWidth">The line width of the line.</param>
		/// <param name="lineStyle">The line style of the line.</param>
		public void DrawLine(double x1, double y1, double x2, double y2, Color lineColor, double lineWidth, DashStyle lineStyle)
		{
			if (lineStyle != DashStyle.None && lineColor.IsVisible())
			{
				InternalDrawLine(x1, y1, x2, y2, lineColor,
					lineWidth == 0 ? 1 : lineWidth, new PenStyle(lineStyle));
			}
		}

		/// <summary>
		/// Fast path: four identical sides with no rounded corners and a positive top width become
		/// one rectangle. Every other case is split into runs of matching edges.
		/// </summary>
		public void DrawBorders(BorderParams borders)
		{
			if (borders.Top.WidthPx > 0
				&& borders.IsAllSame()
				&& !borders.RoundTopLeft
				&& !borders.RoundTopRight
				&& !borders.RoundBottomRight
				&& !borders.RoundBottomLeft)
			{
				DrawRectangle(borders.Top.Line, borders.Top.WidthPx, borders.BoundsPx);
				return;
			}

			var c = getCorners(borders);

			// All four edges are reset before any is drawn, because linkPart reads the Drawn and
			// Side fields of neighbours. These edge objects are instance fields shared by every
			// call on this graphics object.
			_partTop.Initialize(ref borders, ref borders.Top);
			_partRight.Initialize(ref borders, ref borders.Right);
			_partBottom.Initialize(ref borders, ref borders.Bottom);
			_partLeft.Initialize(ref borders, ref borders.Left);
			if (_partTop.ShouldDraw())
				drawPart(_partTop, ref borders, ref c);
			if (_partRight.ShouldDraw())
				drawPart(_partRight, ref borders, ref c);
			if (_partBottom.ShouldDraw())
				drawPart(_partBottom, ref borders, ref c);
			if (_partLeft.ShouldDraw())
				drawPart(_partLeft, ref borders, ref c);
		}

		/// <summary>
		/// Fills a rectangle.
		/// </summary>
		/// <param name="brush">The brush.</param>
		/// <param name="bounds">The rectangle.</param>
		public void FillRectangle(C1Brush brush, Rect bounds)
		{
			// Solid brushes go to the colour overload implemented by the derived class. Any other
			// brush, including null, goes to InternalFillRectangle.
			if (brush is C1SolidBrush csb)
			{
				FillRectangle(csb.Color, bounds);
			}
			else
			{
				InternalFillRectangle(brush, bounds);
			}
		}

		/// <summary>
		/// Fills an ellipse.
		/// </summary>
		/// <param name="brush">The brush.</param>
		/// <param name="bounds">The rectangle.</param>
		public void FillEllipse(C1Brush brush, Rect bounds)
		{
			if (brush is C1SolidBrush csb)
			{
				FillEllipse(csb.Color, bounds);
			}
			else
			{
				InternalFillEllipse(brush, bounds);
			}
		}

		public void FillPath(C1Brush brush, IPath path)
		{
			if (brush is C1SolidBrush csb)
			{
				FillPath(csb.Color, path);
			}
			else
			{
				InternalFillPath(brush, path);
			}
		}

		/// <summary>
		/// Draws a background.
		/// </summary>
		/// <param name="bounds">The bounds.</param>
		/// <param name="clipBounds">The clip bounds.</param>
		/// <param name="background">The background.</param>
		public void DrawBackground(Rect bounds, Rect? clipBounds, IC1Background background)
		{
			// A visible colour takes precedence and the brush is not used. Rect is a struct, so
			// Intersect changes only this method's copy of bounds.
			Color color = background.GetColor();
			Rect imageBounds = bounds;
			if (color.IsVisible())
			{
				if (clipBounds != null)
				{
					bounds.Intersect((Rect)clipBounds);
				}
				FillRectangle(color, bounds);
			}
			else
			{
				var brush = background.GetBrush();
				if (brush != null && brush.IsVisible(bounds))
				{
					// These brushes fill the intersected rectangle directly instead of using a
					// clip region.
					if (brush.PreferringNoGradientMasking)
					{
						if (clipBounds != null)
						{
							bounds.Intersect(clipBounds.Value);
						}
						FillRectangle(brush, bounds);
					}
					else
					{
						// Other brushes fill the whole bounds under a clip, so only the clipped
						// part of the full-size fill shows.
						using (SetClip(clipBounds))
							FillRectangle(brush, bounds);
					}
				}
			}

			// The image is drawn over any fill.
			var img = background.GetImage();
			if (img != null)
			{
				var imgAlign = background.GetImageAlign();
				DrawImage(img, imageBounds, clipBounds, imgAlign);
			}
		}

		/// <summary>
		/// Sets the clipping region of this Graphics object to the Rect structure.
		/// </summary>
		/// <param name="clipRect">The structure to set as the new clipping region of this Graphics object.</param>
		/// <param name="containerRect">The container of the clipping region.</param>
		/// <returns>An object to restore the original clip.</returns>
		public Clip SetClip(Rect clipRect, Rect containerRect)
		{
			// When FC.Contains reports true, no region is created and Clip.Empty is returned.
			if (FC.Contains(containerRect, clipRect))
				return Clip.Empty;
			return SetClip(clipRect);
		}

		/// <summary>
		/// Sets the clipping region of this Graphics object to the specified rectangle.
		/// </summary>
		/// <param name="clipRect">The structure to set as the new clipping region of this Graphics object.</param>
		/// <returns>An object to restore the original clip.</returns>
		public Clip SetClip(Rect clipRect)
		{
			var clipRegion = CreateClipRegion(clipRect);
			InternalSetClip(clipRegion);
			return new Clip(this, clipRegion);
		}

		/// <summary>
		/// Sets the clipping region of this Graphics object to the specified rectangle or empty.
		/// </summary>
		/// <param name="clipRect">The structure to set as the new clipping region of this Graphics object.</param>
		/// <returns>An object to restore the original clip.</returns>
		public Clip SetClip(Rect? clipRect)
		{
			if (clipRect != null)
			{
				return SetClip(clipRect.Value);
			}
			return Clip.Empty;
		}

		/// <summary>
		/// Sets the clipping region to the specified path.
		/// </summary>
		/// <param name="clipPath">The structure to set as the new clipping region of this Graphics object.</param>
		/// <returns>An object to restore the original clip.</returns>
		public Clip SetClip(IPath clipPath)
		{
			if (clipPath != null)
			{
				return SetClip(CreateClipRegion(clipPath));
			}
			return Clip.Empty;
		}

		/// <summary>
		/// Sets the clipping region to the specified clip region.
		/// </summary>
		/// <param name="clipRegion">The new clipping region.</param>
		/// <returns>An object to restore the original clip.</returns>
		public Clip SetClip(IClipRegion clipRegion)
		{
			// Ownership of clipRegion passes to the returned Clip; disposing that Clip disposes
			// the region.
			if (clipRegion != null)
			{
				InternalSetClip(clipRegion);
				return new Clip(this, clipRegion);
			}
			return Clip.Empty;
		}

		/// <summary>
		/// Draws a image in the bounds respecting image align rules.
		/// </summary>
		/// <param name="native">The native image.</param>
		/// <param name="destBounds">The destination bounds.</param>
		/// <param name="clipBounds">The clip bounds.</param>
		/// <param name="align">The image align rules.</param>
		internal void DrawNativeImage(INativeImage native, Rect destBounds, Rect? clipBounds, IImageAlign align)
		{
			// Draws TileCountX × TileCountY copies of the image, each the layout's Extent in size,
			// stepping from the layout offset. With a zero count nothing is drawn.
			var s = Utils.ComputeImageLayout(native.GetSize(), align, destBounds);
			var doClippped = clipBounds != null
				&& needClip(destBounds, (Rect)clipBounds, s);

			// SetClip(null) returns Clip.Empty, so the using block is always safe to dispose.
			using (SetClip(doClippped ? clipBounds : null))
			{
				for (int i = 0; i < s.TileCountX; i++)
				{
					for (int j = 0; j < s.TileCountY; j++)
					{
						Rect imgBorder = new Rect(
							destBounds.X + s.OffsetX + i * s.Extent.Width,
							destBounds.Y + s.OffsetY + j * s.Extent.Height,
							s.Extent.Width,
							s.Extent.Height);
						InternalDrawImage(native, imgBorder);
					}
				}
			}
		}

		/// <summary>
		/// Draws an IImage in the bounds respecting image align rules.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="destBounds">The destination bounds.</param>
		/// <param name="clipBounds">The clip bounds.</param>
		/// <param name="align">The image align rules.</param>
		public void DrawImage(IImage image, Rect destBounds, Rect? clipBounds, IImageAlign align)
		{
			// Images with zero width or height return before a native image is created.
			if (image == null || image.Height == 0 || image.Width == 0)
				return;
			using (var native = InternalCreateImage(image))
			{
				if (native == null)
					return;
				DrawNativeImage(native, destBounds, clipBounds, align);
			}
		}

		/// <summary>
		/// Creates a rounded border path.
		/// </summary>
		/// <param name="borders">Define border params.</param>
		/// <returns>The border path.</returns>
		public IPath CreateRoundBordersPath(BorderParams borders)
		{
			// The caller owns the returned path. Square corners have Start equal to End, so their
			// arcs are skipped and the lines meet at the bounds corner.
			var corners = getCorners(borders);
			var path = CreatePath();
			using (var sink = path.Open())
			{
				ArcSegment arc = new ArcSegment();
				arc.ArcSize = ArcSize.Small;
				arc.RotationAngle = 0;
				arc.SweepDirection = SweepDirection.Clockwise;

				// One closed clockwise figure starting at TopLeftStart.
				sink.SetFillMode(FillMode.Alternate);

				sink.BeginFigure(corners.TopLeftStart, FigureBegin.Filled);

				if (borders.RoundTopLeft)
				{
					arc.Point = corners.TopLeftEnd;
					arc.Size.Width = borders.CornerRadiusPx.TopLeftX;
					arc.Size.Height = borders.CornerRadiusPx.TopLeftY;
					sink.AddArc(arc);
				}

				sink.AddLine(corners.TopRightStart);

				if (borders.RoundTopRight)
				{
					arc.Point = corners.TopRightEnd;
					arc.Size.Width = borders.CornerRadiusPx.TopRightX;
					arc.Size.Height = borders.CornerRadiusPx.TopRightY;
					sink.AddArc(arc);
				}

				sink.AddLine(corners.BottomRightStart);

				if (borders.RoundBottomRight)
				{
					arc.Point = corners.BottomRightEnd;
					arc.Size.Width = borders.CornerRadiusPx.BottomRightX;
					arc.Size.Height = borders.CornerRadiusPx.BottomRightY;
					sink.AddArc(arc);
				}

				sink.AddLine(corners.BottomLeftStart);

				if (borders.RoundBottomLeft)
				{
					arc.Point = corners.BottomLeftEnd;
					arc.Size.Width = borders.CornerRadiusPx.BottomLeftX;
					arc.Size.Height = borders.CornerRadiusPx.BottomLeftY;
					sink.AddArc(arc);
				}

				sink.AddLine(corners.TopLeftStart);

				sink.EndFigure(FigureEnd.Closed);
				sink.Close();
			}

			return path;
		}

		public virtual SmoothingMode GetSmoothingMode()
		{
			return SmoothingMode.None;
		}

		public virtual void SetSmoothingMode(SmoothingMode mode)
		{
			// do nothing
		}

		/// <summary>
		/// Drawing items.
		/// </summary>
		/// <param name="rf">Render fragment.</param>
		/// <param name="fdp">Fragment draw params.</param>
		/// <returns>Success.</returns>
		public virtual bool CustomDraw(RenderFragment rf, ref FragmentDrawParams fdp)
		{
			return false;
		}

		/// <summary>
		/// Gets text layout.
		/// </summary>
		public C1TextLayout TextLayout
		{
			get { return m_TextLayout; }
		}

		/// <summary>
		/// Gets or sets whether this context used for printing.
		/// </summary>
		public bool Printing { get; set; }

		/// <summary>
		/// Creates a rotation matrix around the specified center.
		/// </summary>
		/// <param name="cos">The cosine of the rotation angle.</param>
		/// <param name="sin">The sine of the rotation angle.</param>
		/// <param name="centerX">The x-coordinate of the rotation center.</param>
		/// <param name="centerY">The y-coordinate of the rotation center.</param>
		/// <returns>The rotation matrix.</returns>
		public static C1.Interop.Matrix GetRotatedMatrix(double cos, double sin, double centerX, double centerY)
		{
			// Rotates about (centerX, centerY) by adding the centre minus the rotated centre as
			// the offset, with x' = M11·x + M21·y + OffsetX. For 90° about (10,0), the offset is
			// (10,-10) and the centre maps to itself.
			return new C1.Interop.Matrix
			{
				M11 = cos,
				M21 = -sin,
				OffsetX = centerX - cos * centerX + sin * centerY,
				M12 = sin,
				M22 = cos,
				OffsetY = centerY - sin * centerX - cos * centerY
			};
		}

		/// <summary>
		/// Creates a rotation matrix around the specified center.
		/// </summary>
		/// <param name="angle">The rotation angle in degrees.</param>
		/// <param name="centerX">The x-coordinate of the rotation center.</param>
		/// <param name="centerY">The y-coordinate of the rotation center.</param>
		/// <returns>The rotation matrix.</returns>
		public static C1.Interop.Matrix GetRotatedMatrix(float angle, double centerX, double centerY)
		{
			// The angle is in degrees.
			double radians = angle * Math.PI / 180;
			return GetRotatedMatrix(Math.Cos(radians), Math.Sin(radians), centerX, centerY);
		}

		/// <summary>
		/// The first four assignments put each corner coordinate that lies on a bounds line in
		/// place. The branches below copy those values, so that order must stay.
		/// </summary>
		BorderCorners getCorners(BorderParams b)
		{
			var c = new BorderCorners();

			c.TopLeftStart.X = c.BottomLeftEnd.X = b.BoundsPx.Left;
			c.TopLeftEnd.Y = c.TopRightStart.Y = b.BoundsPx.Top;
			c.TopRightEnd.X = c.BottomRightStart.X = b.BoundsPx.Right;
			c.BottomRightEnd.Y = c.BottomLeftStart.Y = b.BoundsPx.Bottom;
			// Example: bounds at (0,0) with a top-left radius of (10,6) give TopLeftStart (0,6)
			// and TopLeftEnd (10,0).
			if (b.RoundTopLeft)
			{
				c.TopLeftStart.Y = b.BoundsPx.Top + b.CornerRadiusPx.TopLeftY;
				c.TopLeftEnd.X = b.BoundsPx.Left + b.CornerRadiusPx.TopLeftX;
			}
			else
			{
				c.TopLeftStart.Y = c.TopLeftEnd.Y;
				c.TopLeftEnd.X = c.TopLeftStart.X;
			}
			if (b.RoundTopRight)
			{
				c.TopRightStart.X = b.BoundsPx.Right - b.CornerRadiusPx.TopRightX;
				c.TopRightEnd.Y = b.BoundsPx.Top + b.CornerRadiusPx.TopRightY;
			}
			else
			{
				c.TopRightStart.X = c.TopRightEnd.X;
				c.TopRightEnd.Y = c.TopRightStart.Y;
			}
			if (b.RoundBottomRight)
			{
				c.BottomRightStart.Y = b.BoundsPx.Bottom - b.CornerRadiusPx.BottomRightY;
				c.BottomRightEnd.X = b.BoundsPx.Right - b.CornerRadiusPx.BottomRightX;
			}
			else
			{
				c.BottomRightStart.Y = c.BottomRightEnd.Y;
				c.BottomRightEnd.X = c.BottomRightStart.X;
			}
			if (b.RoundBottomLeft)
			{
				c.BottomLeftStart.X = b.BoundsPx.Left + b.CornerRadiusPx.BottomLeftX;
				c.BottomLeftEnd.Y = b.BoundsPx.Bottom - b.CornerRadiusPx.BottomLeftY;
			}
			else
			{
				c.BottomLeftStart.X = c.BottomLeftEnd.X;
				c.BottomLeftEnd.Y = c.BottomLeftStart.Y;
			}
			// The arc bounds are the bounding box of the whole ellipse, twice each radius. For
			// radius (10,6) at (0,0) the box is (0,0,20,12). A square corner gives a zero-size
			// box.
			c.TopLeftArcBounds = new Rect(c.TopLeftStart.X, c.TopLeftEnd.Y,
				(c.TopLeftEnd.X - c.TopLeftStart.X) * 2, (c.TopLeftStart.Y - c.TopLeftEnd.Y) * 2);
			c.TopRightArcBounds = new Rect(c.TopRightStart.X - (c.TopRightEnd.X - c.TopRightStart.X), c.TopRightStart.Y,
				(c.TopRightEnd.X - c.TopRightStart.X) * 2, (c.TopRightEnd.Y - c.TopRightStart.Y) * 2);
			c.BottomRightArcBounds = new Rect(c.BottomRightEnd.X - (c.BottomRightStart.X - c.BottomRightEnd.X), c.BottomRightStart.Y - (c.BottomRightEnd.Y - c.BottomRightStart.Y),
				(c.BottomRightStart.X - c.BottomRightEnd.X) * 2, (c.BottomRightEnd.Y - c.BottomRightStart.Y) * 2);
			c.BottomLeftArcBounds = new Rect(c.BottomLeftEnd.X, c.BottomLeftEnd.Y - (c.BottomLeftStart.Y - c.BottomLeftEnd.Y),
				(c.BottomLeftStart.X - c.BottomLeftEnd.X) * 2, (c.BottomLeftStart.Y - c.BottomLeftEnd.Y) * 2);
			return c;
		}

		/// <summary>
		/// Collects the longest run of adjacent edges that share the style of `a` and are not yet
		/// drawn. The run goes forward through NextEdge to plast and backward through PreviousEdge
		/// to pfirst. The forward loop stops before wrapping back to `a`. The backward loop stops
		/// at plast, so a run never holds an edge twice. With four matching sides and `a` = top,
		/// the run is top, right, bottom, left.
		/// </summary>
		void linkPart(BorderEdge a, out BorderEdge pfirst, out BorderEdge plast)
		{
			plast = a;
			while (plast.NextEdge != a)
			{
				if (plast.NextEdge.Drawn || !plast.Side.IsSame(plast.NextEdge.Side))
					break;
				plast = plast.NextEdge;
			}
			pfirst = a;
			while (pfirst.PreviousEdge != plast)
			{
				if (pfirst.PreviousEdge.Drawn || !pfirst.Side.IsSame(pfirst.PreviousEdge.Side))
					break;
				pfirst = pfirst.PreviousEdge;
			}
		}

		/// <summary>
		/// Returns false only when every tile, slightly enlarged, lies inside the clip rectangle.
		/// Then no clip region is set.
		/// </summary>
		bool needClip(Rect d, Rect c, Utils.ImageLayout s)
		{
			for (int i = 0; i < s.TileCountX; i++)
			{
				for (int j = 0; j < s.TileCountY; j++)
				{
					// Each tile is grown by one unit to the left and top; its right and bottom
					// edges stay put. A tile (10,10,50,50) is tested as (9,9,51,51).
					Rect imgBorder = new Rect(
						d.Left + s.OffsetX + i * s.Extent.Width - 1,
						d.Top + s.OffsetY + j * s.Extent.Height - 1,
						s.Extent.Width + 1,
						s.Extent.Height + 1);
					if (!c.Contains(imgBorder))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Strokes one run of matching edges as a single open figure. This joins the corners inside
		/// the run instead of overlapping two separate strokes there.
		/// </summary>
		void drawPart(BorderEdge partA, ref BorderParams b, ref BorderCorners c)
		{
			linkPart(partA, out var pfirst, out var plast);
			using (var path = CreatePath())
			using (var sink = path.Open())
			{
				// The figure is Hollow and left Open because borders are only stroked. Even a run
				// of all four edges ends at its start point without a closing segment.
				sink.BeginFigure(pfirst.GetFigureStart(ref b, ref c), FigureBegin.Hollow);
				var p = pfirst;
				while (true)
				{
					p.AddSegments(sink, ref b, ref c);

					// Marking the edge here makes the later ShouldDraw checks in DrawBorders skip
					// it. It also stops linkPart from pulling it into another run.
					p.Drawn = true;

					if (p == plast)
						break;
					p = p.NextEdge;
				}
				sink.EndFigure(FigureEnd.Open);
				sink.Close();
				// Every edge in the run has the same style, so the last edge's Line and width
				// serve for the whole figure.
				DrawPath(p.Side.Line, p.Side.WidthPx, path);
			}
		}

		static readonly Dictionary<PenLineCap, CapStyle> CapMap = new Dictionary<PenLineCap, CapStyle>
		{
			{ PenLineCap.Flat, CapStyle.Flat },
			{ PenLineCap.Round, CapStyle.Round },
			{ PenLineCap.Square, CapStyle.Square }
		};

		static readonly Dictionary<GrapeCity.Documents.Drawing.DashStyle, DashStyle> DashMap = new Dictionary<GrapeCity.Documents.Drawing.DashStyle, DashStyle>
		{
			{ GrapeCity.Documents.Drawing.DashStyle.Custom, DashStyle.None },  // dash array specified
			{ GrapeCity.Documents.Drawing.DashStyle.Dash, DashStyle.Dash },
			{ GrapeCity.Documents.Drawing.DashStyle.DashDot, DashStyle.DashDot },
			{ GrapeCity.Documents.Drawing.DashStyle.DashDotDot, DashStyle.DashDotDot },
			{ GrapeCity.Documents.Drawing.DashStyle.Dot, DashStyle.Dot },
			{ GrapeCity.Documents.Drawing.DashStyle.Solid, DashStyle.Solid }
		};

		static readonly Dictionary<PenLineJoin, LineJoin> JoinMap = new Dictionary<PenLineJoin, LineJoin>
		{
			{ PenLineJoin.Bevel, LineJoin.Bevel },
			{ PenLineJoin.Miter, LineJoin.Miter },
			{ PenLineJoin.Round, LineJoin.Round },
		};

		/// <summary>
		/// One cap style is used for the start, end and dash caps. The map lookups throw
		/// KeyNotFoundException for values missing from CapMap, DashMap or JoinMap.
		/// </summary>
		static PenStyle GetPenStyle(GrapeCity.Documents.Drawing.Pen gdiPen)
		{
			PenStyle cur = default;
			var cap = CapMap[gdiPen.LineCap];
			cur.DashCap = cap;
			cur.DashOffset = gdiPen.DashOffset;
			cur.DashPattern = gdiPen.DashPattern;
			cur.DashStyle = DashMap[gdiPen.DashStyle];
			cur.EndCap = cap;
			cur.LineJoin = JoinMap[gdiPen.LineJoin];
			cur.MiterLimit = gdiPen.MiterLimit;
			cur.StartCap = cap;
			return cur;
		}

		internal void DrawLine3(float x1, float y1, float x2, float y2, Color lineColor, float lineWidth, DashStyle lineStyle = DashStyle.Solid)
			=> DrawLine(x1, y1, x2, y2, lineColor, lineWidth, lineStyle);

		internal void DrawLine2(float x1, float y1, float x2, float y2, Color lineColor, float lineWidth, float[] dashPattern)
			=> DrawLine(x1, y1, x2, y2, lineColor, lineWidth, dashPattern);

		/// <summary>
		/// The pen's width goes straight to InternalDrawLine, without the zero-to-1 width
		/// substitution of the public draw methods.
		/// </summary>
		internal void DrawPenLine(PointF point1, PointF point2, GrapeCity.Documents.Drawing.Pen pen)
		{
			var cur = GetPenStyle(pen);
			InternalDrawLine(point1.X, point1.Y, point2.X, point2.Y,
				pen.Color.ColorIdentity(), pen.Width, cur);
		}

		internal void DrawDashedLine(PointF point1, PointF point2, Color color, float width, float[] dashPattern)
			=> DrawLine2(point1.X, point1.Y, point2.X, point2.Y, color.ColorIdentity(), width, dashPattern);

		internal void DrawRectangleF(RectangleF r, Color color)
			=> DrawRectangle((Rect)r.Identity(), color.ColorIdentity(), 1, DashStyle.Solid);

		internal void DrawRectangleWidthF(RectangleF r, Color color, float width)
			=> DrawRectangle((Rect)r.Identity(), color.ColorIdentity(), width, DashStyle.Solid);

		internal void DrawRectanglePen(RectangleF r, GrapeCity.Documents.Drawing.Pen pen)
		{
			var cur = GetPenStyle(pen);
			InternalDrawRectangle((Rect)r.Identity(), pen.Color.ColorIdentity(), pen.Width, cur);
		}

		internal void DrawDashedRectangle(RectangleF r, Color color, float width, float[] dashPattern)
			=> DrawRectangle((Rect)r.Identity(), color.ColorIdentity(), width, dashPattern);

		internal void FillRectangleF(RectangleF r, Color color)
			=> FillRectangle(color.ColorIdentity(), (Rect)r.Identity());

		internal void DrawTextLayout(C1TextLayout layout, PointF point)
		{
			layout.Draw(this, point.X, point.Y);
		}

		/// <summary>
		/// Converts pixel size to this device's units through the image resolution. A non-positive
		/// resolution counts as the device DPI, so the pixel size is kept. For example, 300 px at
		/// 150 dpi on a 96 dpi device gives 192.
		/// </summary>
		internal SizeF MeasureImage(IImage image)
		{
			float hres = image.HorizontalResolution <= 0 ? (float)DpiX : image.HorizontalResolution;
			float vres = image.VerticalResolution <= 0 ? (float)DpiY : image.VerticalResolution;
			return new SizeF(image.Width * (float)DpiX / hres, image.Height * (float)DpiY / vres);
		}

		/// <summary>
		/// With an opacity other than 1, a clone of the bitmap is changed, so the caller's bitmap
		/// stays untouched. The finally block disposes only that clone.
		/// </summary>
		internal void DrawBitmap(GcBitmap gcbm, RectangleF destBounds, RectangleF? clipBounds, ImageAlign imageAlign,
			float opacity = 1)
		{
			var newm = gcbm;
			if (opacity != 1)
			{
				newm = gcbm.Clone(false, false);
				unsafe
				{
					// Offset 3 is the alpha byte of each 4-byte pixel. Rounding adds 0.5: alpha
					// 255 at opacity 0.5 becomes 128, and alpha 200 becomes 100. For opacity in
					// 0..1 the result stays within 0..255.
					byte* p = (byte*)(void*)newm.RawData + 3;
					// Treats the pixel data as PixelWidth × PixelHeight contiguous 4-byte pixels.
					int count = newm.PixelWidth * newm.PixelHeight;
					for (int i = 0; i < count; i++, p += 4)
					{
						*p = (byte)(*p * opacity + 0.5f);
					}
				}
			}

			try
			{

				using (var native = InternalCreateImage(newm))
				{
					var clip = clipBounds.NullableIdentity();
					DrawNativeImage(native, (Rect)destBounds.Identity(),
						clip.HasValue ? (Rect)clip.Value : (Rect?)null, imageAlign);
				}
			}
			finally { if (newm != gcbm) newm.Dispose(); }
		}

		internal void FillEllipseF(RectangleF r, Color color) => FillEllipse(color.ColorIdentity(), (Rect)r.Identity());

		internal void DrawEllipseWidthF(RectangleF r, Color color, float width)
			=> DrawEllipse((Rect)r.Identity(), color.ColorIdentity(), width, DashStyle.Solid);

		internal void DrawEllipsePen(RectangleF r, GrapeCity.Documents.Drawing.Pen pen)
		{
			var cur = GetPenStyle(pen);
			InternalDrawEllipse((Rect)r.Identity(), pen.Color.ColorIdentity(), pen.Width, cur);
		}

		internal void DrawDashedEllipse(RectangleF r, Color color, float width, float[] dashPattern)
			=> DrawEllipse((Rect)r.Identity(), color.ColorIdentity(), width, dashPattern);

		internal void FillPathEx(PathEx path, Color color)
		{
			// Each PathEx helper closes the path before passing path.Path on.
			path.Close();
			FillPath(color.ColorIdentity(), path.Path);
		}

		internal void DrawDashedPath(PathEx path, Color color, float width, float[] dashPattern)
		{
			path.Close();
			DrawPath(path.Path, color.ColorIdentity(), width, dashPattern);
		}

		internal void DrawPathEx(PathEx path, Color color, float width, DashStyle dashStyle = DashStyle.Solid)
		{
			path.Close();
			DrawPath(path.Path, color.ColorIdentity(), width, dashStyle);
		}

		internal void DrawPathPen(PathEx path, GrapeCity.Documents.Drawing.Pen pen)
		{
			path.Close();
			var cur = GetPenStyle(pen);
			DrawPath(path.Path, pen.Color.ColorIdentity(), pen.Width, cur);
		}

		internal void FillQuadrilateral(Quadrilateral q, Color color)
		{
			// A fully transparent colour skips path creation. The outline runs B → C → D → A and
			// is closed.
			if (color.A != 0)
			{
				using (var path = CreatePath())
				{
					using (var sink = path.Open())
					{
						sink.BeginFigure((Point)q.B.Identity(), FigureBegin.Filled);
						sink.AddLine((Point)q.C.Identity());
						sink.AddLine((Point)q.D.Identity());
						sink.AddLine((Point)q.A.Identity());
						sink.EndFigure(FigureEnd.Closed);
						sink.Close();
						FillPath(color.ColorIdentity(), path);
					}
				}
			}
		}

		internal void DrawQuadrilateral(Quadrilateral q, Color color, float width, DashStyle dashStyle = DashStyle.Solid)
		{
			if (color.A != 0)
			{
				using (var path = CreatePath())
				{
					using (var sink = path.Open())
					{
						sink.BeginFigure((Point)q.B.Identity(), FigureBegin.Filled);
						sink.AddLine((Point)q.C.Identity());
						sink.AddLine((Point)q.D.Identity());
						sink.AddLine((Point)q.A.Identity());
						sink.EndFigure(FigureEnd.Closed);
						sink.Close();
						DrawPath(path, color.ColorIdentity(), width, dashStyle);
					}
				}
			}
		}

		internal IClipRegion CreateClipRegionFromPath(PathEx path)
			=> CreateClipRegion(path.Path);

		internal Clip SetClipFromPath(PathEx path) => SetClip(CreateClipRegionFromPath(path));

		internal Clip SetClipRectangle(RectangleF rectangle) => SetClip(CreateClipRegion((Rect)rectangle.Identity()));

		/// <summary>
		/// The returned Clip is discarded, so this clip stays until RemoveClip is called with the
		/// same region.
		/// </summary>
		internal void ApplyClip(IClipRegion clipRegion) => SetClip(clipRegion);

		/// <summary>
		/// Removes the region, then disposes it; the region cannot be used afterwards.
		/// </summary>
		internal void RemoveClip(IClipRegion clipRegion)
		{
			InternalRemoveClip(clipRegion);
			clipRegion.Dispose();
		}

		internal void FillRectangleBrush(RectangleF r, C1Brush brush) => FillRectangle(brush, (Rect)r.Identity());

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal Matrix3x2 GetTransformMatrix()
		{
			// Narrows the double components to float, which can lose precision for large offsets.
			var m = Transform;
			return new Matrix3x2(
				(float)m.M11, (float)m.M12,
				(float)m.M21, (float)m.M22,
				(float)m.OffsetX, (float)m.OffsetY);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		internal void SetTransformMatrix(Matrix3x2 m3x2)
			=> Transform = new C1.Interop.Matrix(
				m3x2.M11, m3x2.M12,
				m3x2.M21, m3x2.M22,
				m3x2.M31, m3x2.M32);

		/// <summary>
		/// Gets glyph path cache.
		/// </summary>
		/// <returns></returns>
		internal virtual IGlyphPathCache GetGlyphPathCache()
		{
			// Created on first use. After Dispose, a later call creates a new cache.
			return _glyphPathCache ??= new GlyphPathCache();
		}

		protected virtual void DrawGlyphs(GrapeCity.Documents.Text.Font font, ushort[] glyphs, float[] glyphAdvances,
			string[] glyphUtf16, int length, Color color, Matrix3x2 matrix)
		{
			GlyphsRenderer.DrawGlyphs(NativeGraphics, font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
		}

		protected virtual void DrawGlyphs(GrapeCity.Documents.Text.CffTable font, ushort[] glyphs, float[] glyphAdvances,
			string[] glyphUtf16, int length, Color color, Matrix3x2 matrix)
		{
			GlyphsRenderer.DrawGlyphs(NativeGraphics, font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
		}

		protected virtual void DrawVertGlyphs(GrapeCity.Documents.Text.Font font, ushort[] glyphs, float[] glyphAdvances,
			float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, Color color, Matrix3x2 matrix)
		{
			GlyphsRenderer.DrawVertGlyphs(NativeGraphics, font, glyphs, glyphAdvances,
				glyphVx, glyphVy, glyphUtf16, length, color, matrix);
		}

		protected virtual void DrawVertGlyphs(GrapeCity.Documents.Text.CffTable font, ushort[] glyphs, float[] glyphAdvances,
			float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, Color color, Matrix3x2 matrix)
		{
			GlyphsRenderer.DrawVertGlyphs(NativeGraphics, font, glyphs, glyphAdvances,
				glyphVx, glyphVy, glyphUtf16, length, color, matrix);
		}

		/// <summary>
		/// Gets graphics capabilities.
		/// </summary>
		internal GcGraphicsFeatures GraphicsFeatures => default;

		internal bool SupportsNativeLayers => false;

		internal float DpiXScale => (float)DpiX;

		/// <summary>
		/// Gets or sets the blend mode.
		/// </summary>
		internal BlendMode CurrentBlendMode { get => default; set { } }

		/// <summary>
		/// Returns an object that represents a context to create another <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/> for the same device.
		/// </summary>
		/// <param name="bounds">The requested clipping box.</param>
		/// <param name="doFilterOpacity">A flag that indicates whether the new <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/> may have per-pixel opacity mask alpha values (if True), or the new <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/> only have 0 or 1 alpha values (if False).</param>
		/// <param name="isolated">A flag that indicates whether or not to use isolated group semantics when rendering to the new <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/>.</param>
		/// <param name="knockout">A flag that indicates whether or not to use knockout shapes in the new <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/>'s.</param>
		/// <returns>The <see cref="GrapeCity.Documents.Drawing.GcTransparencyGroup"/> for this device context.</returns>
		internal virtual IGcTransparencyGroup CreateTransparencyGroup(System.Drawing.Rectangle bounds, bool doFilterOpacity,
			bool isolated, bool knockout)
		{
			return null;
		}

		internal virtual void ApplyTransparencyGroup(IGcTransparencyGroup group, System.Drawing.Rectangle bounds,
			System.Drawing.Point offset, float? opacity)
		{
		}

		/// <summary>
		/// Returns an object that represents a context to create another <see cref="GrapeCity.Documents.Drawing.GcTransparencyMask"/> for the same device.
		/// </summary>
		/// <param name="alphaSource">The <see cref="GrapeCity.Documents.Drawing.IGcTransparencyGroup"/> from which to derive the transparency mask.</param>
		/// <param name="type">The type of transparency mask.</param>
		/// <param name="bounds">The size of the transparency mask.</param>
		/// <returns>The <see cref="GrapeCity.Documents.Drawing.GcTransparencyMask"/> for this device context.</returns>
		internal virtual object CreateTransparencyMask(IGcTransparencyGroup alphaSource,
			TransparencyMaskType type, System.Drawing.Rectangle bounds)
		{
			return null;
		}

		internal virtual void ReleaseTransparencyMask(object transparencyMask)
		{
		}

		internal virtual void ReleaseTransparencyGroup()
		{
		}

	}
}
