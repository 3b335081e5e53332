/*
 * Wraps a device context in a drawing surface that offers clipping, pen and brush drawing, pixel
 * copies, text output and page-unit mapping. Operations reach the context through the
 * DeviceContext property, which raises a notification before handing the context out, and most
 * calls delegate straight to the context or to the pen or brush passed in. Page unit and scale are
 * turned into viewport and window extents, and the extents last written are remembered. A change
 * made to the context from outside therefore turns the page unit into Complex for good. A GDI+
 * Graphics can be wrapped with its transform, unit, scale and clip copied across, and Dispose
 * restores the context and releases what that wrapping took.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Framework.Drawing.Gdi.DeviceContexts;
using C1.Framework.Internal;
using C1.Framework.Mathematics;

namespace C1.Framework.Drawing.Gdi
{
	public sealed class Graphics : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Raises _deviceHandleOccurred on every read, so a single method call can trigger it
		/// several times; DeviceTransform, for example, reads the context more than once.
		/// </summary>
		public DeviceContext DeviceContext
		{
			get
			{
				if(_deviceHandleOccurred != null)
					_deviceHandleOccurred(this, EventArgs.Empty);
				return _deviceContext;
			}
		}

		/// <summary>
		/// Shared instance built on a DummyDeviceContext; being static, nothing in this class ever
		/// disposes it.
		/// </summary>
		public static readonly Graphics Default = new Graphics(new DummyDeviceContext());

		/// <summary>
		/// Snapshots the window extent, viewport extent and mapping mode so PageUnit can later tell
		/// whether something else changed them; a null context fails with NullReferenceException at
		/// the first property read.
		/// </summary>
		public Graphics(DeviceContext deviceContext)
		{
			_deviceContext = deviceContext;
			_savedWindowExtent = deviceContext.WindowExtent;
			_savedViewportExtent = deviceContext.ViewportExtent;
			_savedMappingMode = deviceContext.MappingMode;
		}

		/// <summary>
		/// The finalizer passes false, so it neither raises _ownerfinalized nor disposes the device
		/// context.
		/// </summary>
		~Graphics()
		{
			Dispose(false);
		}

		/// <summary>
		/// The callback runs before the context is disposed, so any state it restores is written to
		/// a context that is still usable.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(_ownerfinalized != null)
					_ownerfinalized(this, EventArgs.Empty);

				DeviceContext.Dispose();
			}
		}
		public Rectangle ClipBound
		{
			get
			{
				return DeviceContext.GetClippingBox();
			}
		}

		/// <summary>
		/// Copies the device clipping region and attaches DeviceTransform to it, leaving the
		/// transform null when it is the identity.
		/// </summary>
		public Region GetClip()
		{
			Region result = new Region(DeviceContext.ClippingRegion);
			TransformMatrix transform = DeviceTransform;

			if(transform == TransformMatrix.Unit)
				result.Transform = null;
			else
				result.Transform = transform;

			return result;
		}

		/// <summary>
		/// The convenience overloads differ only in the CombineMode they pass: Intersect, Exclude
		/// or Replace.
		/// </summary>
		public void IntersectClip(Rectangle rectangle)
		{
			SetClip(rectangle, CombineMode.Intersect);
		}

		public void IntersectClip(Region region)
		{
			SetClip(region, CombineMode.Intersect);
		}

		public void ExcludeClip(Rectangle rectangle)
		{
			SetClip(rectangle, CombineMode.Exclude);
		}

		public void ExcludeClip(Region region)
		{
			SetClip(region, CombineMode.Exclude);
		}

		public void SetClip(Region region)
		{
			SetClip(region, CombineMode.Replace);
		}

		public void SetClip(Rectangle rectangle)
		{
			SetClip(rectangle, CombineMode.Replace);
		}

		/// <summary>
		/// Rectangles go to the context as given, without the DeviceTransform mapping that the
		/// Region overload applies.
		/// </summary>
		public void SetClip(Rectangle rectangle, CombineMode combineMode)
		{
			DeviceContext.Clip(rectangle, combineMode);
		}

		public void SetClip(Region region, CombineMode combineMode)
		{
			// With an identity device transform the region handle is handed over directly;
			// otherwise the region is rebuilt piece by piece in transformed space, so a rotation
			// or shear yields a non-rectangular clip.
			TransformMatrix transform = DeviceTransform;
			if(transform == TransformMatrix.Unit)
			{
				DeviceContext.SetClippingRegion(region.BaseHandle, combineMode);
				return;
			}

			using(Region transformedRegion = new Region(region.BaseHandle))
			{
				// Scan must run before MakeEmpty, because the emptied region is then refilled with
				// the transformed polygons.
				var rects = Region.Scan(transformedRegion);
				transformedRegion.MakeEmpty();
				foreach(var rect in rects)
				{
					// Corners are listed top-left, bottom-left, bottom-right, top-right; under a
					// scale of 2, rect (0,0,10,5) becomes the polygon (0,0),(0,10),(20,10),(20,0).
					Point[] points = new Point[4]
					{
														 rect.Location,
														 new Point(rect.Left, rect.Bottom),
														 new Point(rect.Right, rect.Bottom),
														 new Point(rect.Right, rect.Top),
													 };
					for(int i = 0; i < 4; i++)
					{
						Coordinate point = points[i];
						points[i] = transform.Transform(point);
					}
					using(Region polygonRegion = Region.CreatePolygonRegion(points))
						transformedRegion.Union(polygonRegion);
				}
				DeviceContext.SetClippingRegion(transformedRegion.BaseHandle, combineMode);
			}
		}

		public void TranslateClip(int dx, int dy)
		{
			DeviceContext.TranslateClippingRegion(dx, dy);
		}

		/// <summary>
		/// Drawing methods hand the context to the pen, which selects its handle around the call;
		/// fill methods pass it to the brush.
		/// </summary>
		public void DrawLine(Pen pen, Point startPoint, Point endPoint)
		{
			pen.PaintLine(DeviceContext, startPoint, endPoint);
		}

		public void DrawBezier(Pen pen, Point startPoint, Point controlPoint1, Point controlPoint2, Point endPoint)
		{
			pen.PaintBezier(DeviceContext, startPoint, controlPoint1, controlPoint2, endPoint);
		}

		public void DrawRectangle(Pen pen, Rectangle rectangle)
		{
			pen.PaintRectangle(DeviceContext, rectangle);
		}

		public void DrawEllipse(Pen pen, Rectangle rectangle)
		{
			pen.PaintEllipse(DeviceContext, rectangle);
		}

		public void DrawArc(Pen pen, Rectangle rectangle, float startAngle, float sweepAngle)
		{
			pen.PaintArc(DeviceContext, rectangle, startAngle, sweepAngle);
		}

		public void DrawLines(Pen pen, Point[] points)
		{
			pen.PaintPolyLine(DeviceContext, points);
		}

		public void DrawBeziers(Pen pen, Point[] points)
		{
			pen.PaintPolyBezier(DeviceContext, points);
		}

		public void FillRectangle(Brush brush, Rectangle rectangle)
		{
			brush.FillRectangle(DeviceContext, rectangle);
		}

		public void FillEllipse(Brush brush, Rectangle rectangle)
		{
			brush.FillEllipse(DeviceContext, rectangle);
		}

		public void FillPie(Brush brush, Rectangle rectangle, float startAngle, float sweepAngle)
		{
			brush.FillPie(DeviceContext, rectangle, startAngle, sweepAngle);
		}

		public void FillPolygon(Brush brush, Point[] points)
		{
			brush.FillPolygon(DeviceContext, points);
		}

		public void FillRegion(Brush brush, Region region)
		{
			brush.FillRegion(DeviceContext, region);
		}

		/// <summary>
		/// Reads pixels from the other Graphics' context with a plain source copy; passing this for
		/// both sides copies within one surface, as Scroll does.
		/// </summary>
		public void Copy(Graphics graphics, Rectangle destRectangle, Point srcPoint)
		{
			DeviceContext.Copy(graphics.DeviceContext, destRectangle, srcPoint, RasterOperationCode.SourceCopy);
		}

		public void Copy(Graphics graphics, Rectangle destRectangle, Rectangle srcRectangle)
		{
			DeviceContext.Copy(graphics.DeviceContext, destRectangle, srcRectangle, RasterOperationCode.SourceCopy);
		}

		/// <summary>
		/// Builds a GDI+ Graphics over the same device handle; the caller owns and must dispose the
		/// returned object.
		/// </summary>
		public static global::System.Drawing.Graphics ToGdiplusGraphics(Graphics graphics)
		{
			return global::System.Drawing.Graphics.FromHdc(graphics.DeviceContext.Handle);
		}

		public static Graphics FromGdiplusGraphics(global::System.Drawing.Graphics gdiplusGraphics)
		{
			// (100,100) is converted from page to device space; it comes back unchanged only when
			// the page mapping leaves coordinates as they are.
			global::System.Drawing.Point[] points = new global::System.Drawing.Point[] {
																					new global::System.Drawing.Point(100, 100),
																					new global::System.Drawing.Point(0, 0),
																				};
			gdiplusGraphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, points);
			float gdiplusGraphicsPageScale = gdiplusGraphics.PageScale;
			System.Drawing.GraphicsUnit gdiplusGraphicsPageUnit = gdiplusGraphics.PageUnit;
			TransformMatrix gdiplusGraphicsTransform = gdiplusGraphics.Transform;
			// All GDI+ state is read before the wrapper is created; afterwards the GDI+ object is
			// reached only through the wrapper.
			RectangleF gdiplusGraphicsClipBounds = gdiplusGraphics.ClipBounds;
			Graphics graphics = new Graphics(new GdiplusGraphicDeviceContext(gdiplusGraphics));

			// Any difference causes the mapping to be copied onto the wrapper, after saving the
			// context state so Dispose can undo it.
			if(points[0] != new global::System.Drawing.Point(100, 100) || gdiplusGraphicsPageUnit != System.Drawing.GraphicsUnit.Pixel ||
				gdiplusGraphicsPageScale != 0.0f || gdiplusGraphicsTransform != TransformMatrix.Unit)
			{
				DeviceContextState state = graphics.DeviceContext.Save();
				graphics.Transform = gdiplusGraphicsTransform;
				graphics.PageUnit = (GraphicsUnit)gdiplusGraphicsPageUnit;
				graphics.PageScale = gdiplusGraphicsPageScale;
				// Only the clip bounds are used, truncated to integers: (10.7, 5.2, 20.9, 8.5)
				// becomes (10, 5, 20, 8), intersected with the existing clip.
				graphics.SetClip(new Rectangle((int)gdiplusGraphicsClipBounds.X, (int)gdiplusGraphicsClipBounds.Y, (int)gdiplusGraphicsClipBounds.Width, (int)gdiplusGraphicsClipBounds.Height), CombineMode.Intersect);
				// Runs from Dispose and restores the context state saved above.
				graphics._ownerfinalized = delegate
											{
												graphics.DeviceContext.Restore(state);
											};
			}
			return graphics;
		}

		/// <summary>
		/// Same as the single-argument overload, except that when keptClipRegion is true the actual
		/// GDI+ clip region, not just its bounding box, is carried over.
		/// </summary>
		public static Graphics FromGdiplusGraphics(global::System.Drawing.Graphics gdiplusGraphics, bool keptClipRegion)
		{
			if(!keptClipRegion)
				return FromGdiplusGraphics(gdiplusGraphics);

			global::System.Drawing.Point[] points = new global::System.Drawing.Point[] {
																					new global::System.Drawing.Point(100, 100),
																					new global::System.Drawing.Point(0, 0),
																				};
			gdiplusGraphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, points);
			float gdiplusGraphicsPageScale = gdiplusGraphics.PageScale;
			System.Drawing.GraphicsUnit gdiplusGraphicsPageUnit = gdiplusGraphics.PageUnit;
			TransformMatrix gdiplusGraphicsTransform = gdiplusGraphics.Transform;
			bool useTransform = points[0] != new global::System.Drawing.Point(100, 100) || gdiplusGraphicsPageUnit != System.Drawing.GraphicsUnit.Pixel ||
												  gdiplusGraphicsPageScale != 0.0f || gdiplusGraphicsTransform != TransformMatrix.Unit;
			global::System.Drawing.Region gdiPlusRegion = null;
			IntPtr regionHandle = IntPtr.Zero;
			Region region = null;

			if(useTransform)
			{
				// The clip is fetched and turned into a native region handle while the GDI+ object
				// is still used directly, before the wrapper exists.
				gdiPlusRegion = gdiplusGraphics.Clip;
				regionHandle = gdiPlusRegion.GetHrgn(gdiplusGraphics);
				region = new Region(regionHandle);
			}
			Graphics graphics = new Graphics(new GdiplusGraphicDeviceContext(gdiplusGraphics));
			if(useTransform)
			{
				DeviceContextState state = graphics.DeviceContext.Save();
				graphics.Transform = gdiplusGraphicsTransform;
				graphics.PageUnit = (GraphicsUnit)gdiplusGraphicsPageUnit;
				graphics.PageScale = gdiplusGraphicsPageScale;
				graphics.SetClip(region, CombineMode.Intersect);
				// Order on disposal: restore the context, free the wrapping Region, release the
				// handle obtained from GetHrgn, then dispose the GDI+ region.
				graphics._ownerfinalized = (sender, e) =>
										   {
											   graphics.DeviceContext.Restore(state);
											   region.Dispose();
											   gdiPlusRegion.ReleaseHrgn(regionHandle);
											   gdiPlusRegion.Dispose();

										   };
			}
			return graphics;
		}

		public void Scroll(int dx, int dy, Rectangle rectangle)
		{
			// An empty rectangle or a zero offset does nothing.
			if(rectangle.IsEmpty || (dx == 0 && dy == 0))
				return;
			// Clipping to the rectangle keeps shifted pixels inside it; for rectangle
			// (10,10,100,50) with dy 5, content copies to (10,15) and its last 5 rows fall outside
			// the clip. The saved state then restores the clip.
			DeviceContextState state = DeviceContext.Save();
			IntersectClip(rectangle);
			Copy(this, new Rectangle(rectangle.X + dx, rectangle.Y + dy, rectangle.Width, rectangle.Height), rectangle.Location);
			DeviceContext.Restore(state);
		}

		public void TranslateTransform(int dx, int dy)
		{
			// Moving the window origin by the negated offset shifts drawing: origin (0,0) with dx
			// 10 becomes (-10,0), so logical x 0 lands 10 device units to the right.
			Point point = DeviceContext.WindowOrigin;
			point.Offset(-dx, -dy);
			DeviceContext.WindowOrigin = point;
		}

		public TransformMatrix Transform
		{
			get
			{
				TransformMatrix result = TransformMatrix.Unit;
				// In compatible mode the world transform is not read, so only the window origin
				// contributes; origin (-10,-20) yields a translation of (10,20).
				if(DeviceContext.GraphicsMode != GraphicsMode.Compatible)
				{
					float[] worldTransform = DeviceContext.WorldTransform;
					result = new TransformMatrix(worldTransform[0], worldTransform[1], worldTransform[2], worldTransform[3], worldTransform[4], worldTransform[5]);
				}
				Point windowOrigin = DeviceContext.WindowOrigin;
				result.Translate(-windowOrigin.X, -windowOrigin.Y);
				return result;
			}
			set
			{
				TransformMatrix resetTransform = TransformMatrix.Unit;
				int width = (int)value.Dx;
				int height = (int)value.Dy;
				// A matrix equal to the one built from its own truncated Dx and Dy is applied
				// through the window origin alone in compatible mode; any other matrix switches to
				// advanced mode with a world transform and a zero window origin.
				if(value == new TransformMatrix(width, height))
				{
					// The world transform is reset to identity first, since GDI will not return to
					// compatible mode while a non-identity world transform is set.
					if(DeviceContext.GraphicsMode != GraphicsMode.Compatible)
						DeviceContext.WorldTransform = new[] { resetTransform.M11, resetTransform.M12, resetTransform.M21, resetTransform.M22, resetTransform.Dx, resetTransform.Dy };
					DeviceContext.GraphicsMode = GraphicsMode.Compatible;
					DeviceContext.WindowOrigin = new Point(-width, -height);
				}
				else
				{
					DeviceContext.GraphicsMode = GraphicsMode.Advance;
					DeviceContext.WorldTransform = new[] { value.M11, value.M12, value.M21, value.M22, value.Dx, value.Dy };
					DeviceContext.WindowOrigin = Point.Empty;
				}
			}
		}

		/// <summary>
		/// Extends Transform with the viewport-to-window extent ratio and the negated viewport
		/// origin; for example, viewport extent 96 over window extent 1 scales by 96. GetClip and
		/// SetClip(Region) use it.
		/// </summary>
		internal TransformMatrix DeviceTransform
		{
			get
			{
				TransformMatrix result = Transform;
				DeviceContext worldTransoform = DeviceContext;
				Fraction<int> horizontalScale, verticalScale;

				var p = worldTransoform.WindowOrigin;
				horizontalScale = new Fraction<int>(worldTransoform.ViewportExtent.Width, worldTransoform.WindowExtent.Width);
				verticalScale = new Fraction<int>(worldTransoform.ViewportExtent.Height, worldTransoform.WindowExtent.Height);
				result.Scale(horizontalScale, verticalScale);
				p = worldTransoform.ViewportOrigin;
				result.Translate(-p.X, -p.Y);

				return result;
			}
		}

		/// <summary>
		/// True only when the mapping mode and both extents still match the values recorded at
		/// construction or at the last recalculation.
		/// </summary>
		private bool MappingModeNotChanged()
		{
			DeviceContext deviceContext = DeviceContext;
			Size windowExtent = deviceContext.WindowExtent;
			MappingMode mappingMode = deviceContext.MappingMode;
			Size viewportExtent = deviceContext.ViewportExtent;

			if(mappingMode == _savedMappingMode &&
				windowExtent == _savedWindowExtent &&
				viewportExtent == _savedViewportExtent)
				return true;

			return false;
		}


		/// <summary>
		/// Turns _pageMode and _pageScale into extents: Display and Pixel switch to the text
		/// mapping mode, measured units multiply the scale by DPI, and Complex or unknown units
		/// throw NotSupportedException.
		/// </summary>
		private void RecalculateMappingMode()
		{
			Fraction<int> pageScale = _pageScale;
			Fraction<int> horizontalScale = pageScale;
			Fraction<int> verticalScale = pageScale;
			// The ratio of the last recorded extents, which the new scale is multiplied by.
			Fraction<int> dimensionScaleX = new Fraction<int>(_savedViewportExtent.Width, _savedWindowExtent.Width);
			Fraction<int> dimensionScaleY = new Fraction<int>(_savedViewportExtent.Height, _savedWindowExtent.Height);
			DeviceContext.MappingMode = MappingMode.Anisotropic;
			switch(_pageMode)
			{
				case GraphicsUnit.Display:
				case GraphicsUnit.Pixel:
					DeviceContext.MappingMode = MappingMode.Text;
					break;
				case GraphicsUnit.Inch:
					Fraction<int> dpiX = DpiX;
					Fraction<int> dpiY = DpiY;
					// With scale 1, 96 DPI and equal recorded extents, Inch gives 96/1: one
					// logical unit spans 96 pixels.
					horizontalScale *= dpiX;
					horizontalScale.Simplify();
					verticalScale *= dpiY;
					verticalScale.Simplify();
					break;
				case GraphicsUnit.Millimeter:
					Fraction<int> millimeterScaleX = MeasureConversionTable.InchPerMillimeter * DpiX;
					Fraction<int> millimeterScaleY = MeasureConversionTable.InchPerMillimeter * DpiY;
					horizontalScale *= millimeterScaleX;
					horizontalScale.Simplify();
					verticalScale *= millimeterScaleY;
					verticalScale.Simplify();
					break;
				case GraphicsUnit.Document:
					Fraction<int> documentScaleX = MeasureConversionTable.InchPerDocument * DpiX;
					Fraction<int> documentScaleY = MeasureConversionTable.InchPerDocument * DpiY;
					horizontalScale *= documentScaleX;
					horizontalScale.Simplify();
					verticalScale *= documentScaleY;
					verticalScale.Simplify();
					break;
				case GraphicsUnit.Point:
					Fraction<int> pointScaleX = MeasureConversionTable.InchPerPoint * DpiX;
					Fraction<int> pointScaleY = MeasureConversionTable.InchPerPoint * DpiY;
					horizontalScale *= pointScaleX;
					horizontalScale.Simplify();
					verticalScale *= pointScaleY;
					verticalScale.Simplify();
					break;
				case GraphicsUnit.Complex:
				default:
					throw new NotSupportedException();
			}
			Fraction<int> windowExtentX = horizontalScale * dimensionScaleX;
			windowExtentX.Simplify();
			Fraction<int> windowExtentY = verticalScale * dimensionScaleY;
			windowExtentY.Simplify();
			// The simplified numerator becomes the viewport extent and the denominator the window
			// extent, so 96/1 gives viewport 96 and window 1.
			DeviceContext.ViewportExtent = new Size(windowExtentX.Numerator, windowExtentY.Numerator);
			DeviceContext.WindowExtent = new Size(windowExtentX.Denominator, windowExtentY.Denominator);

			// Recording what was written keeps MappingModeNotChanged true until something outside
			// this class alters the context.
			_savedWindowExtent = DeviceContext.WindowExtent;
			_savedViewportExtent = DeviceContext.ViewportExtent;
			_savedMappingMode = DeviceContext.MappingMode;
		}

		/// <summary>
		/// Once an outside change is detected the unit becomes Complex permanently: the getter
		/// keeps returning it, and both PageUnit and PageScale setters throw.
		/// </summary>
		public GraphicsUnit PageUnit
		{
			get
			{
				if(_pageMode != GraphicsUnit.Complex)
				{
					if(MappingModeNotChanged())
						return _pageMode;
					_pageMode = GraphicsUnit.Complex;
				}
				return GraphicsUnit.Complex;
			}
			set
			{
				if(PageUnit == GraphicsUnit.Complex)
					throw new NotSupportedException();
				if(_pageMode != value)
				{
					_pageMode = value;
					RecalculateMappingMode();
				}
			}
		}

		/// <summary>
		/// Reports 0 while the unit is Complex; assigning the current value skips recalculation.
		/// </summary>
		public float PageScale
		{
			get
			{
				if(PageUnit == GraphicsUnit.Complex)
					return 0.0f;
				return _pageScale;
			}
			set
			{
				if(PageUnit == GraphicsUnit.Complex)
					throw new NotSupportedException();
				if(_pageScale != value)
				{
					_pageScale = value;
					RecalculateMappingMode();
				}
			}
		}

		/// <summary>
		/// Both come from the context's pixels-per-inch and feed the unit conversions in
		/// RecalculateMappingMode.
		/// </summary>
		public float DpiX { get { return DeviceContext.PixelsPerInchX; } }
		public float DpiY { get { return DeviceContext.PixelsPerInchY; } }

		public void DrawString(string s, Font font, Brush brush, Point point, StringFormat format)
		{
			// Anchoring at a point lays the text out in its measured size.
			Size size = MeasureString(s, font, new Size(int.MaxValue, int.MaxValue), format);
			DrawString(s, font, brush, new Rectangle(point, size), format);
		}

		/// <summary>
		/// The font is selected for the duration of the call and the previously selected one is put
		/// back at the end.
		/// </summary>
		public void DrawString(string s, Font font, Brush brush, Rectangle layoutRectangle, StringFormat format)
		{
			TextFormat tf = ToTextFormat(format);
			IntPtr hPrevFont = DeviceContext.SelectObject(font.Handle);
			// GDI applies vertical centring and bottom alignment only to single-line text, so
			// multi-line text is moved by hand: for height 100 and text 40 high, Center moves Y
			// down by 30, and Far sets Y to Bottom minus 40.
			if((format.FormatFlags & StringFormatFlags.MultiLine) != 0 && format.LineAlignment != StringAlignment.Near)
			{
				Size size = DeviceContext.MeasureText(s, layoutRectangle.Size, tf);
				switch(format.LineAlignment)
				{
					case StringAlignment.Center:
						layoutRectangle.Y += (layoutRectangle.Height - size.Height) / 2;
						break;
					case StringAlignment.Far:
						layoutRectangle.Y = layoutRectangle.Bottom - size.Height;
						break;
				}
			}
			// Only SolidBrush and ColorBrush are supported; the text takes the brush colour, the
			// previous text colour is put back afterwards, and any other brush throws
			// NotSupportedException.
			if(brush is SolidBrush)
			{
				Color prevTextColor = DeviceContext.SetForegroundColor(((SolidBrush)brush).Color);
				DeviceContext.DrawText(s, layoutRectangle, tf);
				DeviceContext.ForegroundColor = prevTextColor;
			}
			else if(brush is ColorBrush)
			{
				Color prevTextColor = DeviceContext.SetForegroundColor(((ColorBrush)brush).Color);
				DeviceContext.DrawText(s, layoutRectangle, tf);
				DeviceContext.ForegroundColor = prevTextColor;
			}
			else
				throw new NotSupportedException();
			DeviceContext.SelectObject(hPrevFont);
		}

		/// <summary>
		/// The font is selected only while measuring; layoutArea bounds wrapping, and
		/// DrawString(Point) passes int.MaxValue both ways to get the unconstrained size.
		/// </summary>
		public Size MeasureString(string s, Font font, Size layoutArea, StringFormat format)
		{
			TextFormat tf = ToTextFormat(format);
			IntPtr hPrevFont = DeviceContext.SelectObject(font.Handle);
			Size size = DeviceContext.MeasureText(s, layoutArea, tf);
			DeviceContext.SelectObject(hPrevFont);
			return size;
		}

		/// <summary>
		/// Maps StringFormat settings onto TextFormat flags; vertical text and any tab unit other
		/// than Character throw NotSupportedException.
		/// </summary>
		private TextFormat ToTextFormat(StringFormat format)
		{
			TextFormat tf = TextFormat.Default;

			if((format.FormatFlags & StringFormatFlags.Vertical) != 0)
				throw new NotSupportedException();

			switch(format.Alignment)
			{
				case StringAlignment.Near:
					tf |= TextFormat.Default;
					break;
				case StringAlignment.Center:
					tf |= TextFormat.HorizontalCenter;
					break;
				case StringAlignment.Far:
					tf |= TextFormat.Right;
					break;
			}

			switch(format.LineAlignment)
			{
				case StringAlignment.Near:
					tf |= TextFormat.Default;
					break;
				case StringAlignment.Center:
					tf |= TextFormat.VerticalCenter;
					break;
				case StringAlignment.Far:
					tf |= TextFormat.Bottom;
					break;
			}

			// Multi-line text wraps at words unless NoWrap is set; without WordWrap, breaking
			// inside full-width characters is also suppressed. Everything else is forced onto a
			// single line.
			if((format.FormatFlags & StringFormatFlags.MultiLine) != 0)
			{
				if((format.FormatFlags & StringFormatFlags.NoWrap) == 0)
				{
					tf |= TextFormat.WordBreak;
					if((format.FormatFlags & StringFormatFlags.WordWrap) == 0)
						tf |= TextFormat.NoFullWidthCharacterBreak;
				}
			}
			else
				tf |= TextFormat.SingleLine;

			if((format.FormatFlags & StringFormatFlags.LineLimit) != 0)
				tf |= TextFormat.EditControl;

			if((format.FormatFlags & StringFormatFlags.NoClip) != 0)
				tf |= TextFormat.NoClip;

			if((format.FormatFlags & StringFormatFlags.ExpandTabs) != 0)
			{
				tf |= TextFormat.ExpandTabs;
				int firstTabOffset;
				TabUnit unit;
				int[] tabStops = format.GetTabStops(out firstTabOffset, out unit);
				if(unit == TabUnit.Character)
				{
					// One tab stop under 255 with a zero first offset is packed from bit 8 upward;
					// a stop of 4 adds 4 << 8 = 0x400 next to the TabStop flag. Other layouts keep
					// the default tab spacing.
					if(tabStops != null && tabStops.Length == 1 && tabStops[0] < byte.MaxValue && firstTabOffset == 0)
						tf = (TextFormat)((int)tf | (int)TextFormat.TabStop | (tabStops[0] << 8));
				}
				else
					throw new NotSupportedException();
			}

			if((format.FormatFlags & StringFormatFlags.ExpandTabs) != 0)
				tf |= TextFormat.RightToLeft;

			// Show adds no flag, leaving prefix processing on.
			switch(format.HotkeyPrefix)
			{
				case HotkeyPrefix.None:
					tf |= TextFormat.NoPrefix;
					break;
				case HotkeyPrefix.Hide:
					tf |= TextFormat.HidePrefix;
					break;
			}

			// Character and Word trimming add no flag, so they behave like None.
			switch(format.Trimming)
			{
				case StringTrimming.EllipsisWord:
					tf |= TextFormat.WordEllipsis;
					break;
				case StringTrimming.EllipsisPath:
					tf |= TextFormat.PathEllipsis;
					break;
				case StringTrimming.EllipsisCharacter:
					tf |= TextFormat.EndEllipsis;
					break;
				case StringTrimming.None:
				case StringTrimming.Character:
				case StringTrimming.Word:
					break;
			}

			return tf;
		}

		#region Private Members

		private DeviceContext _deviceContext;
		/// <summary>
		/// Raised by every read of DeviceContext.
		/// </summary>
		private EventHandler _deviceHandleOccurred;
		/// <summary>
		/// Called by Dispose(true) before the context is disposed; FromGdiplusGraphics sets it to
		/// undo the changes it made.
		/// </summary>
		private EventHandler _ownerfinalized;
		/// <summary>
		/// Defaults are Pixel units at scale 1; Complex marks a mapping that was changed from
		/// outside.
		/// </summary>
		private GraphicsUnit _pageMode = GraphicsUnit.Pixel;
		private float _pageScale = 1.0f;
		/// <summary>
		/// Extents and mapping mode last known to have been set by this class, compared by
		/// MappingModeNotChanged.
		/// </summary>
		private Size _savedWindowExtent;
		private Size _savedViewportExtent;
		private MappingMode _savedMappingMode;

		#endregion
	}
}
