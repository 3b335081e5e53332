/*
 * Renders document drawing calls onto a GrapeCity GcGraphics surface. Each fill, stroke, image and
 * glyph call first re-applies the stored transform through BeginTransform, converts colors, pens,
 * rectangles and brushes to GrapeCity types, and then calls the native graphics. Paths are built
 * through PathSink, which writes every segment both to a native path and to a GDI+-style point and
 * type list; PathData can turn that list into a GraphicsPath, which is used to find bounds. Clip
 * regions are pushed and kept until removed. Created images are tracked and fonts are cached by
 * file name, and both are released on disposal. A native graphics object must be assigned before
 * anything is drawn or a path is created.
 */
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Document.Util;
using C1.Interop;
namespace C1.Win.Document.Util
{
	/// <summary>
	/// Export graphics backend whose state is the current transform, page scale factors, active
	/// clips, a font cache and the image wrappers it has created.
	/// </summary>
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1GcGraphics : C1DXExportGraphics
	{
		private const double DegreesToRadians = 0.017453292519943295;
		private const double TwoPi = 6.283185307179586;
		/// <summary>
		/// Font cache keyed by font file name, shared by DrawGlyphs and DrawGlyphRun so each font's
		/// data is built only once, and cleared on dispose.
		/// </summary>
		private Dictionary<string, GrapeCity.Documents.Text.Font> fonts;
		/// <summary>
		/// Every wrapper made by InternalCreateImage, kept so that Dispose can drop their image
		/// references.
		/// </summary>
		private List<INativeImage> images;
		/// <summary>
		/// Current transform, applied to the native graphics by BeginTransform, by the Transform
		/// setter and whenever NativeGraphics is reassigned.
		/// </summary>
		private C1.Util.DX.Matrix3x2 matrix;
		/// <summary>
		/// While nonzero, the Transform setter ignores any non-identity matrix.
		/// </summary>
		private float rotation;
		private double scaleX;
		private double scaleY;
		/// <summary>
		/// Maps each active clip region to the disposable token returned by PushClip; disposing
		/// that token pops the clip.
		/// </summary>
		private Dictionary<object, GrapeCity.Documents.Drawing.GcGraphics.Clip> clips = new Dictionary<object, GrapeCity.Documents.Drawing.GcGraphics.Clip>();

		/// <summary>
		/// Assigning a new surface immediately copies the stored matrix onto it, so a swapped
		/// surface keeps the current transform.
		/// </summary>
		[CLSCompliant(false)]
		public override GrapeCity.Documents.Drawing.GcGraphics NativeGraphics
		{ get { return base.NativeGraphics; } set { base.NativeGraphics = value; NativeGraphics.Transform = (new System.Numerics.Matrix3x2(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32)); } }

		internal C1GcGraphics(GrapeCity.Documents.Drawing.GcGraphics graphics = null)
			: this(graphics, false)
		{
		}

		/// <summary>
		/// The matrix is initialized before NativeGraphics is assigned because the NativeGraphics
		/// setter reads it; a null graphics leaves the surface unassigned.
		/// </summary>
		internal C1GcGraphics(GrapeCity.Documents.Drawing.GcGraphics graphics, bool callerOwns)
			: base(callerOwns)
		{
			this.fonts = new Dictionary<string, GrapeCity.Documents.Text.Font>();
			this.images = new List<INativeImage>();
			this.matrix = C1.Util.DX.Matrix3x2.Identity;
			this.scaleX = 1.0;
			this.scaleY = 1.0;
			if (graphics != null)
				this.NativeGraphics = graphics;
		}

		/// <summary>
		/// Drops only the leading zeros and keeps any later ones, so {0, 0, 2, 0, 3} becomes {2, 0,
		/// 3}. An all-zero array gives an empty array, and null gives null.
		/// </summary>
		private static float[] TrimLeadingZeros(float[] data)
		{
			if (data == null)
				return null;
			List<float> list = new List<float>();
			for (int i = 0; i < data.Length; i++)
			{
				if (list.Count != 0 || data[i] != 0)
					list.Add(data[i]);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Maps the five supported dash styles to GDI+ ones; any other value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static System.Drawing.Drawing2D.DashStyle ToDrawingDashStyle(DashStyle dashStyle)
		{
			switch (dashStyle)
			{
				case DashStyle.Solid:
					return System.Drawing.Drawing2D.DashStyle.Solid;
				case DashStyle.DashDot:
					return System.Drawing.Drawing2D.DashStyle.DashDot;
				case DashStyle.DashDotDot:
					return System.Drawing.Drawing2D.DashStyle.DashDotDot;
				case DashStyle.Dash:
					return System.Drawing.Drawing2D.DashStyle.Dash;
				case DashStyle.Dot:
					return System.Drawing.Drawing2D.DashStyle.Dot;
				default:
					throw new ArgumentOutOfRangeException(nameof(dashStyle));
			}
		}

		/// <summary>
		/// Same mapping as ToDrawingDashStyle, but to GrapeCity dash styles, and it throws for the
		/// same unmapped values.
		/// </summary>
		private static GrapeCity.Documents.Drawing.DashStyle ToGcDashStyle(DashStyle dashStyle)
		{
			switch (dashStyle)
			{
				case DashStyle.Solid:
					return GrapeCity.Documents.Drawing.DashStyle.Solid;
				case DashStyle.DashDot:
					return GrapeCity.Documents.Drawing.DashStyle.DashDot;
				case DashStyle.DashDotDot:
					return GrapeCity.Documents.Drawing.DashStyle.DashDotDot;
				case DashStyle.Dash:
					return GrapeCity.Documents.Drawing.DashStyle.Dash;
				case DashStyle.Dot:
					return GrapeCity.Documents.Drawing.DashStyle.Dot;
				default:
					throw new ArgumentOutOfRangeException(nameof(dashStyle));
			}
		}

		/// <summary>
		/// Multiplies by the factors set in PageScale; with scale (2, 0.5), the rect (10, 20, 30,
		/// 40) becomes (20, 10, 60, 20).
		/// </summary>
		private System.Drawing.RectangleF ScaleRect(Rect r)
		{
			return new System.Drawing.RectangleF((float)(r.X * this.scaleX), (float)(r.Y * this.scaleY), (float)(r.Width * this.scaleX), (float)(r.Height * this.scaleY));
		}

		private static System.Drawing.RectangleF RectToRectangleF(Rect r)
		{
			return new System.Drawing.RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
		}

		/// <summary>
		/// Base disposal runs first. Then the wrappers lose their image references and both caches
		/// are emptied. The cast in the loop holds because only GcImageWrapper instances are ever
		/// added to images.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				foreach (GcImageWrapper i in this.images)
				{
					if (i != null)
						i.ReleaseImage();
				}
				this.fonts.Clear();
				this.images.Clear();
			}
		}

		/// <summary>
		/// Common base for images created here; InternalDrawImage casts every INativeImage to this
		/// type to call DrawTo, so an image created elsewhere fails with InvalidCastException.
		/// </summary>
		private abstract class NativeImageBase : INativeImage, IDisposable
		{
			protected NativeImageBase()
			{
			}

			public abstract C1.Interop.Size GetSize();

			public abstract void Dispose();

			public abstract void DrawTo(GrapeCity.Documents.Drawing.GcGraphics graphics, C1.Interop.Rect rect);
		}

		private class GcImageWrapper : NativeImageBase
		{
			/// <summary>
			/// Pixel size taken once at construction; GetSize rescales it on each call.
			/// </summary>
			private C1.Interop.Size size;
			private GrapeCity.Documents.Drawing.IImage image;

			public GcImageWrapper(GrapeCity.Documents.Drawing.IImage graphics)
			{
				this.image = graphics;
				this.size = new C1.Interop.Size(this.image.Width, this.image.Height);
			}

			internal void ReleaseImage()
			{
				this.image = null;
			}

			/// <summary>
			/// Returns the size in 96-dpi units: pixels * 96 / resolution, rounded to 4 decimals. A
			/// 300-pixel width at 150 dpi gives 192. A resolution of 0 is treated as 96, and a
			/// released image reports 0 by 0.
			/// </summary>
			public override C1.Interop.Size GetSize()
			{
				if (this.image == null)
					return new C1.Interop.Size(0, 0);
				float hResolution = this.image.HorizontalResolution, vResolution = this.image.VerticalResolution;
				var oldWidth = this.size.Width;
				var oldHeight = this.size.Height;
				if (hResolution == 0)
					hResolution = 96;
				if (vResolution == 0)
					vResolution = 96;
				var newWidth = Math.Round((oldWidth * 96 / hResolution), 4);
				var newHeight = Math.Round((oldHeight * 96 / vResolution), 4);
				return new C1.Interop.Size(newWidth, newHeight);
			}

			public override void Dispose()
			{
			}

			/// <summary>
			/// Draws nothing once ReleaseImage has run. The destination rectangle is passed both as
			/// the target and as the clip, with the image stretched to fill it.
			/// </summary>
			public override void DrawTo(GrapeCity.Documents.Drawing.GcGraphics graphics, C1.Interop.Rect rect)
			{
				System.Drawing.RectangleF destRect = rect.ToRectangleF();
				if (this.image != null)
				{
					if (image is C1Image c1Image)
						graphics.DrawImage(c1Image.ToGcImage(), destRect, destRect, GrapeCity.Documents.Drawing.ImageAlign.StretchImage);
					else
						graphics.DrawImage(image, destRect, destRect, GrapeCity.Documents.Drawing.ImageAlign.StretchImage);
				}
			}
		}

		private class PathClipRegion : IClipRegion, IDisposable
		{
			private IPath path;

			public PathClipRegion(IPath graphicsPath)
			{
				this.path = graphicsPath;
			}

			/// <summary>
			/// Works only for paths made by CreatePath, since the stored IPath is cast to PathData.
			/// </summary>
			public C1.Win.Document.Util.C1GcGraphics.PathData Path
			{
				get
				{
					return (C1.Win.Document.Util.C1GcGraphics.PathData)path;
				}
			}

			public void Dispose()
			{
			}
		}

		private class RectClipRegion : IClipRegion, IDisposable
		{
			private Rect bounds;

			public RectClipRegion(Rect bounds)
			{
				this.bounds = bounds;
			}

			public Rect Bounds
			{
				get
				{
					return this.bounds;
				}
			}

			/// <summary>
			/// Clears the bounds; the rectangle is never pushed as a clip from here, since
			/// InternalSetClip does that.
			/// </summary>
			public void Dispose()
			{
				if (this.bounds != Rect.Empty)
					this.bounds = Rect.Empty;
			}
		}

		/// <summary>
		/// A solid brush fills the native path directly. Any other brush is rendered to an image
		/// covering the path's bounds and drawn through a clip set to that path.
		/// </summary>
		protected override void InternalFillPath(C1.Document.C1Brush brush, C1.Document.Util.IPath path)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
			{
				GrapeCity.Documents.Drawing.Brush nativeBrush = new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color);
				PathData GcPath_ = (PathData)path;
				this.NativeGraphics.FillPath(GcPath_.nativePath, nativeBrush);
			}
			else
			{
				PathData GcPath_ = (PathData)path;
				System.Drawing.RectangleF rf;
				// The bounds come from a GraphicsPath rebuilt from PathData's recorded points; a
				// new GraphicsPath is made on each Path access, so it is disposed here.
				using (System.Drawing.Drawing2D.GraphicsPath gp = GcPath_.Path)
					rf = gp.GetBounds();
				Rect bounds = new Rect(rf.X, rf.Y, rf.Width, rf.Height);
				GrapeCity.Documents.Drawing.IImage image = GetBrushImage(brush, new Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
				// Disposing the token from PushClip pops the clip once the image has been drawn.
				using (NativeGraphics.PushClip(GcPath_.nativePath))
					this.DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
			}
			EndTransform();

		}

		/// <summary>
		/// Solid brushes use the native FillEllipse. Other brushes need an ellipse-shaped clip,
		/// which is built from four quarter arcs.
		/// </summary>
		protected override void InternalFillEllipse(C1.Document.C1Brush brush, C1.Interop.Rect bounds)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
				NativeGraphics.FillEllipse(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color));
			else
			{
				using (PathData path = new PathData(NativeGraphics))
				{
					using (var sink = path.Open())
					{
						// The figure starts at the left midpoint of the bounds, and the four
						// 90-degree arcs then go around the ellipse back to it.
						sink.BeginFigure(new Point(bounds.Left, bounds.Top + bounds.Height / 2), FigureBegin.Filled);
						sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 0, 90));
						sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 90, 180));
						sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 180, 270));
						sink.AddArc(EllipsePartShape.GetArcSegment(bounds, 270, 360));
						sink.EndFigure(FigureEnd.Closed);
						// Non-solid brushes are rendered to an image at 96 dpi, the size of the
						// bounds, and drawn over them, clipped to the ellipse.
						GrapeCity.Documents.Drawing.IImage image = GetBrushImage(brush, new Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
						using (NativeGraphics.PushClip(path.nativePath))
							this.DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
					}
				}
			}
			EndTransform();
		}

		/// <summary>
		/// For a non-solid brush the rendered image covers the bounds exactly, so no clip is pushed
		/// here, unlike the path and ellipse fills.
		/// </summary>
		protected override void InternalFillRectangle(C1.Document.C1Brush brush, C1.Interop.Rect bounds)
		{
			BeginTransform();
			if (brush is C1.Document.C1SolidBrush)
			{
				using (System.Drawing.SolidBrush SolidBrush = new System.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color))
					NativeGraphics.FillRectangle(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(((C1.Document.C1SolidBrush)brush).Color));
			}
			else
			{
				var image = GetBrushImage(brush, new Point(96, 96), new C1.Interop.Size(bounds.Width, bounds.Height));
				this.DrawImage(image, bounds, bounds, C1.Document.ImageAlign.Default);
			}
			EndTransform();
		}

		/// <summary>
		/// Builds a GDI+ pen, turns it into a GrapeCity pen through ToGcPen, and draws between the
		/// two points converted to single precision.
		/// </summary>
		protected override void InternalDrawLine(double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, PenStyle penStyle)
		{
			BeginTransform();
			System.Drawing.Pen pen = new System.Drawing.Pen(lineColor, (float)lineWidth);
			// A custom dash pattern takes precedence over the named style; without one, the style
			// must be one that ToDrawingDashStyle maps, or it throws.
			if (penStyle.DashPattern != null)
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				pen.DashPattern = penStyle.DashPattern;
			}
			else
			{
				pen.DashStyle = ToDrawingDashStyle(penStyle.DashStyle);
			}
			NativeGraphics.DrawLine(new System.Drawing.PointF(Convert.ToSingle(x1), Convert.ToSingle(y1)), new System.Drawing.PointF(Convert.ToSingle(x2), Convert.ToSingle(y2)), ToGcPen(pen, penStyle));
			EndTransform();
		}

		/// <summary>
		/// Same pen setup as InternalDrawLine, then strokes the ellipse inscribed in bounds.
		/// </summary>
		protected override void InternalDrawEllipse(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
		{
			BeginTransform();
			System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)lineWidth);
			if (penStyle.DashPattern != null)
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				pen.DashPattern = penStyle.DashPattern;
			}
			else
			{
				pen.DashStyle = ToDrawingDashStyle(penStyle.DashStyle);
			}
			GrapeCity.Documents.Drawing.Pen grapecityPen = ToGcPen(pen, penStyle);
			NativeGraphics.DrawEllipse(bounds.ToRectangleF(), grapecityPen);
			EndTransform();
		}

		/// <summary>
		/// Same pen setup as InternalDrawLine, then strokes the outline of bounds.
		/// </summary>
		protected override void InternalDrawRectangle(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
		{
			BeginTransform();
			System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)lineWidth);
			if (penStyle.DashPattern != null)
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				pen.DashPattern = penStyle.DashPattern;
			}
			else
			{
				pen.DashStyle = ToDrawingDashStyle(penStyle.DashStyle);
			}
			GrapeCity.Documents.Drawing.Pen grapeCityPen = ToGcPen(pen, penStyle);
			NativeGraphics.DrawRectangle(bounds.ToRectangleF(), grapeCityPen);
			EndTransform();
		}

		protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
		{
			BeginTransform();
			var pen = new System.Drawing.Pen(color, (float)lineWidth);
			if (penStyle.DashPattern != null)
			{
				pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
				pen.DashPattern = penStyle.DashPattern;
			}
			else
			{
				pen.DashStyle = ToDrawingDashStyle(penStyle.DashStyle);
			}
			// The path must be a PathData; any other IPath becomes null in the as-cast.
			NativeGraphics.DrawPath(((path as PathData)).nativePath, ToGcPen(pen, penStyle));
			EndTransform();
		}

		/// <summary>
		/// Pushes the stored matrix to the native graphics before a draw call; when the matrix is
		/// identity the native transform is left as it is.
		/// </summary>
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public void BeginTransform()
		{
			if (this.matrix != C1.Util.DX.Matrix3x2.Identity)
				this.NativeGraphics.Transform = new System.Numerics.Matrix3x2(this.matrix.M11, this.matrix.M12, this.matrix.M21, this.matrix.M22, this.matrix.M31, this.matrix.M32);
		}

		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public void EndTransform()
		{
		}

		/// <summary>
		/// Pushes the region onto the native clip stack and records the returned token so
		/// InternalRemoveClip can pop it. Adding a region that is already active throws from
		/// Dictionary.Add.
		/// </summary>
		protected override void InternalSetClip(IClipRegion clipRegion)
		{
			if (clipRegion is PathClipRegion ClipRegion)
			{
				var draPath = ClipRegion.Path;
				this.clips.Add(ClipRegion, NativeGraphics.PushClip(draPath.nativePath));
			}
			else if (clipRegion is RectClipRegion ClipRectRegion)
			{
				var rect = ClipRectRegion.Bounds;

				System.Drawing.PointF[] br_pts = new System.Drawing.PointF[5];
				br_pts[0] = rect.TopLeft.ToPointF();
				br_pts[1] = rect.TopRight.ToPointF();
				br_pts[2] = rect.BottomRight.ToPointF();
				br_pts[3] = rect.BottomLeft.ToPointF();
				br_pts[4] = rect.TopLeft.ToPointF();
				// The rectangle is made from the top-left corner, with width TopRight.X -
				// TopLeft.X and height BottomLeft.Y - TopLeft.Y.
				this.clips.Add(ClipRectRegion, NativeGraphics.PushClip(new System.Drawing.RectangleF(br_pts[0].X, br_pts[0].Y, br_pts[1].X - br_pts[0].X, br_pts[3].Y - br_pts[0].Y)));
			}
		}

		/// <summary>
		/// Pops the clip by disposing its token and forgets the region; a region that was never set
		/// throws KeyNotFoundException.
		/// </summary>
		protected override void InternalRemoveClip(IClipRegion clipRegion)
		{
			this.clips[clipRegion].Dispose();
			this.clips.Remove(clipRegion);
		}

		protected override void InternalDrawImage(INativeImage image, Rect dstRect)
		{
			BeginTransform();
			((NativeImageBase)image).DrawTo(NativeGraphics, dstRect);
			EndTransform();
		}

		/// <summary>
		/// Wraps the image and records the wrapper so Dispose can release it.
		/// </summary>
		[CLSCompliant(false)]
		protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
		{
			GcImageWrapper result = new GcImageWrapper(image);
			this.images.Add(result);
			return result;
		}

		/// <summary>
		/// Bitmap images cannot be wrapped by this backend and always throw.
		/// </summary>
		[CLSCompliant(false)]
		protected override INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Draws a DirectWrite glyph run with the stored transform and the glyph advances as given,
		/// using a font built from the run's font subset.
		/// </summary>
		protected override void DrawGlyphs(C1.Interop.Point pt, C1.Util.DX.DirectWrite.GlyphRun glyphRun, C1.Util.DX.DirectWrite.GlyphRunDescription glyphRunDescription,
				System.Drawing.Color color, C1.Util.DX.DirectWrite.MeasuringMode measuringMode, string fontName)
		{
			C1.Util.FontSubSet fontSubSet = DirectWriteFontSubSet.GetFontSubSet(glyphRun.FontFace, false);
			// When the subset read from the font face is invalid, a subset is looked up by family
			// name, bold and italic instead, and kept only if one is found.
			if (fontSubSet.IsInvalid)
			{
				bool bold = fontSubSet.FontBold, italic = fontSubSet.FontItalic;
				C1.Util.FontSubSet subSet = C1.Util.FontSubSet.GetFontSubSet(fontSubSet.FontName, bold, italic);
				if (subSet != null)
					fontSubSet = subSet;
			}
			short[] cb = glyphRun.Indices;
			float[] ca = glyphRun.Advances;
			fontName = string.IsNullOrEmpty(fontName) ? fontSubSet.FontFamilyName : fontName;

			// An identity matrix is passed as the identity transform.
			System.Numerics.Matrix3x2 matrix = (this.matrix != C1.Util.DX.Matrix3x2.Identity) ? new System.Numerics.Matrix3x2(this.matrix.M11, this.matrix.M12, this.matrix.M21, this.matrix.M22, this.matrix.M31, this.matrix.M32) : System.Numerics.Matrix3x2.Identity;

			GrapeCity.Documents.Text.Font gf;
			// On a cache miss, font data is built from the subset and cached under its file name
			// for later runs.
			if (!fonts.TryGetValue(fontSubSet.FontFileName, out gf))
			{
				gf = GrapeCity.Documents.Text.Font.FromArray(new C1.Util.FontBuilder().GetFontData(fontSubSet), false);
				fonts[fontSubSet.FontFileName] = gf;
			}

			// The native call takes unsigned glyph indices; each short is reinterpreted bit for
			// bit, so -1 becomes 65535.
			var list = new List<ushort>();
			foreach (short s in cb)
			{
				list.Add((ushort)s);
			}
			NativeGraphics.DrawGlyphs(gf, list.ToArray(), ca, null, cb.Length, color, matrix);

		}

		/// <summary>
		/// Draws a glyph run passed as unmanaged arrays. The font subset is matched to the
		/// requested weight and style, advances are converted to em units, and the glyphs are drawn
		/// through an em-scaling matrix composed with the current native transform.
		/// </summary>
		public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr charMap, System.Drawing.Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
		{
			// Locking on the FontSubSet type serializes the subset lookup and FontKey change with
			// any other code that locks the same object.
			lock (typeof(C1.Util.FontSubSet))
			{
				C1.Util.FontSubSet subSet = DirectWriteFontSubSet.GetFontSubSet(((TextRangeFormat)format).m_j(), true);
				// Oblique counts as italic, and only Medium, DemiBold, Bold and ExtraBold count as
				// bold; every other weight gives bold = false.
				bool italic = format.DWFontStyle == C1FontStyle.Italic || format.DWFontStyle == C1FontStyle.Oblique;
				bool bold = false;
				switch (format.DWFontWeight)
				{
					case C1FontWeight.Medium:
					case C1FontWeight.DemiBold:
					case C1FontWeight.Bold:
					case C1FontWeight.ExtraBold:
						bold = true;
						break;
				}
				// When the subset's style differs from the requested one, its key is replaced so
				// that the requested bold and italic flags apply.
				if (italic != subSet.FontItalic || bold != subSet.FontBold)
					subSet.FontKey = new C1.Util.FontKey(subSet.FontName, bold, italic);
				short[] glyphIndices_ = new short[glyphCount];
				// Copies glyphCount values from each native pointer, so both must point to at
				// least that many elements.
				System.Runtime.InteropServices.Marshal.Copy(glyphIndices, glyphIndices_, 0, glyphCount);
				float[] glyphAdvances_ = new float[glyphCount];
				System.Runtime.InteropServices.Marshal.Copy(glyphAdvances, glyphAdvances_, 0, glyphCount);
				System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(foreColor);

				// Scales glyph space by the em size and flips Y, then moves to the baseline
				// origin. With System.Numerics row vectors the left factor applies first, so the
				// scale is applied before the translation.
				System.Numerics.Matrix3x2 emScalarMatrix = System.Numerics.Matrix3x2.CreateScale(format.FontEmSize, -format.FontEmSize) * System.Numerics.Matrix3x2.CreateTranslation((float)baselineOriginX, (float)baselineOriginY);

				var glyphs = new List<ushort>();
				var chars = new List<string>();
				int index = 0;
				foreach (short s in glyphIndices_)
				{
					glyphs.Add((ushort)s);
					// Takes one character per glyph by index, so text must be at least glyphCount
					// characters long or this throws.
					chars.Add(text[index].ToString());
					if (glyphAdvances_ != null)
					{
						if (index < glyphAdvances_.Length)
						{
							// Advances are divided by the em size because emScalarMatrix
							// multiplies them back; with em 12, an advance of 6 becomes 0.5 and is
							// drawn as 6.
							glyphAdvances_[index] /= format.FontEmSize;
						}
					}
					index += 1;
				}

				GrapeCity.Documents.Text.Font f;
				// Uses the same font cache as DrawGlyphs, keyed by font file name.
				if (fonts.ContainsKey(subSet.FontFileName))
				{
					f = fonts[subSet.FontFileName];
				}
				else
				{
					f = GrapeCity.Documents.Text.Font.FromArray(new C1.Util.FontBuilder().GetFontData(subSet), false);
					fonts[subSet.FontFileName] = f;
				}

				// The em-scaling matrix comes first, so the current native transform is applied
				// after it.
				NativeGraphics.DrawGlyphs(f, glyphs.ToArray(), glyphAdvances_, chars.ToArray(), glyphCount, sb.Color, emScalarMatrix * NativeGraphics.Transform);
			}
		}

		/// <summary>
		/// Solid-color fill of a PathData's native path under the stored transform.
		/// </summary>
		public override void FillPath(System.Drawing.Color color, IPath path)
		{
			BeginTransform();
			PathData GcPath = (PathData)path;
			NativeGraphics.FillPath(GcPath.nativePath, new GrapeCity.Documents.Drawing.SolidBrush(color));
			EndTransform();
		}

		/// <summary>
		/// Stores the factors that ScaleRect multiplies into rectangle coordinates.
		/// </summary>
		public void PageScale(double sx, double sy)
		{
			scaleX = sx;
			scaleY = sy;
		}

		/// <summary>
		/// Clears both the stored matrix and the native transform, so that later BeginTransform
		/// calls, which skip identity, leave the surface untransformed.
		/// </summary>
		public void Reset()
		{
			this.matrix = C1.Util.DX.Matrix3x2.Identity;
			NativeGraphics.Transform = System.Numerics.Matrix3x2.Identity;
		}

		public override IClipRegion CreateClipRegion(IPath graphicsPath)
		{
			return new PathClipRegion(graphicsPath);
		}

		public override IClipRegion CreateClipRegion(Rect bounds)
		{
			return new RectClipRegion(bounds);
		}

		/// <summary>
		/// Needs NativeGraphics to be assigned, because the native path is created from it.
		/// </summary>
		public override IPath CreatePath()
		{
			return new PathData(NativeGraphics);
		}

		public override void FillEllipse(System.Drawing.Color color, Rect bounds)
		{
			BeginTransform();
			NativeGraphics.FillEllipse(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(color));
			EndTransform();
		}

		public override void FillRectangle(System.Drawing.Color color, Rect bounds)
		{
			BeginTransform();
			NativeGraphics.FillRectangle(bounds.ToRectangleF(), new GrapeCity.Documents.Drawing.SolidBrush(color));
			EndTransform();
		}

		// This property is inherited from C1DxExportGraphics
		public override C1.Interop.Matrix Transform
		{
			// Returns the stored matrix, not the native graphics transform.
			get
			{
				C1.Util.DX.Matrix3x2 local = this.matrix;
				return new C1.Interop.Matrix(local.M11, local.M12, local.M21, local.M22, local.M31, local.M32);
			}
			set
			{
				// The offsets map to M31 and M32 of the DX matrix, which is stored in single
				// precision.
				C1.Util.DX.Matrix3x2 matrix = new C1.Util.DX.Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
				// While a rotation is recorded, an identity matrix clears it and is then applied
				// like any other; non-identity matrices are dropped until then.
				if (this.rotation != 0f && matrix == C1.Util.DX.Matrix3x2.Identity)
					this.rotation = 0f;
				if (this.rotation == 0f)
				{
					this.matrix = matrix;
					NativeGraphics.Transform = new System.Numerics.Matrix3x2(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
				}
			}
		}

		public override void WriteBookmark(string bookmark, Rect bounds)
		{
		}

		public override void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
		{
			if (hyperlink.LinkTarget is C1.Document.C1LinkTarget)
			{
				string bm = ((C1.Document.C1LinkTarget)hyperlink.LinkTarget).Bookmark;
				return;
			}
			else if (hyperlink.LinkTarget is C1.Document.C1LinkTargetFile)
			{
				C1.Document.C1LinkTargetFile linkFile = (C1.Document.C1LinkTargetFile)hyperlink.LinkTarget;

				string LinkTargetFile = linkFile.FileName;
				string Directory = linkFile.Directory;

				if (Directory == null)
				{
					bool newPage = linkFile.Command.ToLower().Contains("open");
					return;
				}
				else
				{
					return;

				}
			}
		}

		/// <summary>
		/// Maps the unit X vector through the stored matrix and returns the angle between the X
		/// axis and the result.
		/// </summary>
		internal double RotationAngle
		{
			get
			{
				C1.Util.DX.Point2F point2F = new C1.Util.DX.Point2F(1f, 0f);
				C1.Util.DX.Point2F point2F2 = C1.Util.DX.Matrix3x2.TransformPoint(ref this.matrix, point2F);
				return C1.Util.DX.Vector2.AngleBetween(new C1.Util.DX.Vector2(1f, 0f), new C1.Util.DX.Vector2(point2F2.X, point2F2.Y));
			}
		}

		/// <summary>
		/// Copies color and width from the GDI+ pen. The dash style always comes from penStyle, so
		/// it must be one that ToGcDashStyle maps, even when a custom pattern is present; the
		/// pattern is copied only when penStyle has one.
		/// </summary>
		private GrapeCity.Documents.Drawing.Pen ToGcPen(System.Drawing.Pen pen, PenStyle penStyle)
		{
			GrapeCity.Documents.Drawing.Pen result = new GrapeCity.Documents.Drawing.Pen(pen.Color, pen.Width);
			result.DashStyle = ToGcDashStyle(penStyle.DashStyle);
			if (penStyle.DashPattern != null)
				result.DashPattern = pen.DashPattern;
			return result;
		}

		/// <summary>
		/// Holds a path in two parallel forms: the native GrapeCity path used for drawing and
		/// clipping, and a list of points with GDI+ point types that can be rebuilt as a
		/// GraphicsPath.
		/// </summary>
		private class PathData : IPath, IDisposable
		{
			/// <summary>
			/// Parallel to types; entry i of each describes the same point, and AddPoint keeps the
			/// two lists the same length.
			/// </summary>
			private List<Point> points;
			private List<byte> types;
			/// <summary>
			/// Native path written to by PathSink alongside the point list, and the one that fills,
			/// strokes and clips actually use.
			/// </summary>
			internal GrapeCity.Documents.Drawing.IPath nativePath;
			FillMode fillMode;
			bool isFilled;

			public byte[] PointTypes
			{
				get
				{

					return types.ToArray();
				}
			}
			public FillMode FillMode
			{
				get
				{
					return this.fillMode;
				}
				internal set
				{
					this.fillMode = value;
				}
			}

			public System.Drawing.PointF[] Points
			{
				get
				{
					System.Drawing.PointF[] array = new System.Drawing.PointF[this.points.Count];
					for (int i = 0; i < array.Length; i++)
					{
						array[i] = this.points[i].ToPointF();
					}
					return array;
				}
			}

			/// <summary>
			/// Builds a new GraphicsPath from the recorded points on each access, so each caller
			/// must dispose the one it gets.
			/// </summary>
			public System.Drawing.Drawing2D.GraphicsPath Path
			{
				get
				{
					return new System.Drawing.Drawing2D.GraphicsPath(this.Points,
							this.PointTypes,
							this.FillMode == FillMode.Winding ? System.Drawing.Drawing2D.FillMode.Winding : System.Drawing.Drawing2D.FillMode.Alternate);
				}
			}

			public bool IsFilled
			{ get { return this.isFilled; } internal set { this.isFilled = value; } }

			/// <summary>
			/// Creates the native path from the given graphics, so graphics must not be null.
			/// </summary>
			public PathData(GrapeCity.Documents.Drawing.GcGraphics graphics)
			{
				this.points = new List<Point>();
				this.types = new List<byte>();
				nativePath = graphics.CreatePath();
			}

			public IPathSink Open()
			{
				return new PathSink(this);
			}

			public Rect GetBounds(C1.Interop.Matrix matrix)
			{
				throw new NotSupportedException();
			}

			/// <summary>
			/// Empties the point lists and disposes the native path; the PathData cannot be drawn
			/// afterwards.
			/// </summary>
			public void Dispose()
			{

				this.points.Clear();
				this.types.Clear();
				nativePath.Dispose();
			}

			public void AddPoint(Point p, byte t)
			{
				this.points.Add(p);
				this.types.Add(t);
			}

			/// <summary>
			/// Sets the GDI+ close-subpath flag (0x80) on the last point type: a line type 1
			/// becomes 129 and a Bezier type 3 becomes 131.
			/// </summary>
			public void MarkFigureClosed()
			{
				// Paths with two entries or fewer are left unchanged.
				if (this.types.Count > 2)
				{
					int last = this.types.Count - 1;
					if (this.types[last] == 1)
					{
						this.types[last] = 129;
						return;
					}
					else if (this.types[last] == 3)
					{
						this.types[last] = 131;
					}
				}
			}
		}

		/// <summary>
		/// Writes each segment to both PathData's point list and its native path, and tracks the
		/// current point and the pending point type.
		/// </summary>
		private class PathSink : IPathSink, IDisposable
		{
			/// <summary>
			/// The figure's start point, which a closed EndFigure appends as a final line point.
			/// </summary>
			private Point figureStart;
			private Point currentPoint;
			private PathData path;

			private GrapeCity.Documents.Drawing.IPath nativePath;
			private const double DegreesToRadians = 0.017453292519943295;
			private const double TwoPi = 6.283185307179586;
			/// <summary>
			/// Type written with the next start point: 0 right after BeginFigure, which opens a new
			/// subpath, then 1 after a line and 3 during a Bezier.
			/// </summary>
			private byte pointType;

			/// <summary>
			/// Shares the PathData's native path; disposing this sink clears only the sink's own
			/// reference to it.
			/// </summary>
			public PathSink(PathData path)
			{
				this.path = path;
				nativePath = path.nativePath;
			}

			/// <summary>
			/// Recorded on PathData too, so that the Path property reproduces winding or alternate
			/// filling.
			/// </summary>
			public void SetFillMode(FillMode value)
			{
				this.path.FillMode = value;
				this.nativePath?.SetFillMode(value);
			}

			public void BeginFigure(Point startPoint, FigureBegin figureBegin)
			{
				Point point = startPoint;
				// Resetting to 0 makes the first segment of the figure write its start point as a
				// GDI+ start point.
				this.pointType = 0;
				this.figureStart = (this.currentPoint = point);
				this.path.IsFilled = (figureBegin == FigureBegin.Filled);
				this.nativePath?.BeginFigure(startPoint.ToPointF());
			}

			public void EndFigure(FigureEnd figureEnd)
			{
				if (figureEnd != FigureEnd.Open)
				{
					// A closed figure adds its start point as a final line point and then flags
					// that point as closing the subpath.
					if (figureEnd == FigureEnd.Closed)
					{
						this.path.AddPoint(this.figureStart, 1);
						this.path.MarkFigureClosed();
					}
				}
				else
				{
					this.path.MarkFigureClosed();
					this.pointType = 0;
				}
				this.nativePath?.EndFigure(figureEnd);
			}

			/// <summary>
			/// Returns the counterclockwise angle from vector (p1, p2) to (p3, p4), in [0, 2π).
			/// From (1, 0) to (0, 1) it gives π/2; from (0, 1) to (1, 0) it gives 2π - π/2 = 3π/2.
			/// </summary>
			private static double VectorAngle(double p1, double p2, double p3, double p4)
			{
				double fromAngle = Math.Atan2(p2, p1);
				double toAngle = Math.Atan2(p4, p3);
				if (toAngle >= fromAngle)
				{
					return toAngle - fromAngle;
				}
				return 6.283185307179586 - (fromAngle - toAngle);
			}

			/// <summary>
			/// Approximates an endpoint-form elliptical arc with cubic Beziers for the point list,
			/// and passes the original arc unchanged to the native path.
			/// </summary>
			public void AddArc(ArcSegment arc)
			{
				Point lastPoint = this.currentPoint;
				Point pt = arc.Point;
				double width = arc.Size.Width;
				double height = arc.Size.Height;
				// An arc ending where it starts adds nothing to either path.
				if (lastPoint == pt)
				{
					return;
				}
				// With both radii zero, only a line point to the end is recorded; the method
				// returns before the native path or the current point are touched.
				if (width == 0.0 && height == 0.0)
				{
					this.path.AddPoint(pt, 1);
					return;
				}
				// Converts an endpoint-form arc (start, end, radii, rotation, size and sweep
				// flags) to center form. The end point is first rotated into the ellipse's own
				// axes, halved around the chord midpoint, and held in rotatedX/rotatedY.
				double sin = Math.Sin(arc.RotationAngle * 0.017453292519943295);
				double cos = Math.Cos(arc.RotationAngle * 0.017453292519943295);
				double rotatedX = cos * (lastPoint.X - pt.X) / 2.0 + sin * (lastPoint.Y - pt.Y) / 2.0;
				double rotatedY = -sin * (lastPoint.X - pt.X) / 2.0 + cos * (lastPoint.Y - pt.Y) / 2.0;
				// If botComp is negative, the radii are too small to span the chord. They are then
				// scaled up by the same factor until the ellipse just fits, and the center lands
				// on the chord midpoint (centerScale = 0).
				double botComp = width * width * height * height - width * width * rotatedY * rotatedY - height * height * rotatedX * rotatedX;
				float radiusX = (float)width;
				float radiusY = (float)height;
				double centerScale;
				// Example: from (0, 0) to (4, 0) with radii 1, rotatedX is -2 and botComp is 1 - 4
				// = -3. The scale is then sqrt(1 + 3) = 2, which makes the radii 2, exactly half
				// the chord.
				if (botComp < 0.0)
				{
					float radiusScale = (float)Math.Sqrt(1.0 - botComp / (width * width * height * height));
					radiusX *= radiusScale;
					radiusY *= radiusScale;
					centerScale = 0.0;
				}
				else
				{
					// Of the two ellipses through both points, the sign selects the one whose
					// center matches the large and sweep flags.
					centerScale = ((arc.ArcSize == ArcSize.Large && arc.SweepDirection == SweepDirection.Clockwise) || (arc.ArcSize == ArcSize.Small && arc.SweepDirection == SweepDirection.Counterclockwise) ? -1.0 : 1.0) * Math.Sqrt(botComp / (width * width * rotatedY * rotatedY + height * height * rotatedX * rotatedX));
				}
				double rotatedCenterX = centerScale * radiusX * rotatedY / radiusY;
				double rotatedCenterY = -centerScale * radiusY * rotatedX / radiusX;
				double centerX = cos * rotatedCenterX - sin * rotatedCenterY + (lastPoint.X + pt.X) / 2.0;
				double centerY = sin * rotatedCenterX + cos * rotatedCenterY + (lastPoint.Y + pt.Y) / 2.0;
				// Example: from (0, 0) to (2, 0) with radii 1, rotation 0 and a clockwise sweep
				// gives rotatedX = -1 and botComp = 0. The center is then (1, 0), startAngle is π
				// and sweep is π.
				double startAngle = PathSink.VectorAngle(1.0, 0.0, (rotatedX - rotatedCenterX) / radiusX, (rotatedY - rotatedCenterY) / radiusY);
				double sweep = PathSink.VectorAngle((rotatedX - rotatedCenterX) / radiusX, (rotatedY - rotatedCenterY) / radiusY, (-rotatedX - rotatedCenterX) / radiusX, (-rotatedY - rotatedCenterY) / radiusY);
				// VectorAngle returns a nonnegative sweep, so a counterclockwise arc has 2π taken
				// off and is swept with a negative angle.
				if (arc.SweepDirection == SweepDirection.Counterclockwise && sweep > 0.0)
				{
					sweep -= 6.283185307179586;
				}
				else if (arc.SweepDirection == SweepDirection.Clockwise && sweep < 0.0)
				{
					sweep += 6.283185307179586;
				}
				// Splits the sweep into pieces of at most 90 degrees so each Bezier stays
				// accurate; a sweep of π gives 2 pieces of π/2, and 0.9π gives 2 pieces of 0.45π.
				int pieces = (int)Math.Ceiling(Math.Abs(sweep / 1.5707963267948966));
				double pieceAngle = sweep / (double)pieces;
				// This is the Bezier tangent length per unit radius for a piece of angle pieceAngle:
				// 4/3 * sin^2(a/4) / sin(a/2), which equals 4/3 * tan(a/4). For a = pi/2 it is
				// about 0.5523, the usual quarter-circle factor.
				double tangentFactor = (4.0 / 3.0) * Math.Sin(pieceAngle / 4.0) * Math.Sin(pieceAngle / 4.0) / Math.Sin(pieceAngle / 2.0);
				double xprevious = lastPoint.X;
				double yprevious = lastPoint.Y;
				for (int i = 0; i < pieces; i++)
				{
					double cosStart = Math.Cos(startAngle);
					double sinStart = Math.Sin(startAngle);
					double endAngle = startAngle + pieceAngle;
					double cosEnd = Math.Cos(endAngle);
					double sinEnd = Math.Sin(endAngle);
					double endX = cos * radiusX * cosEnd - sin * radiusY * sinEnd + centerX;
					double endY = sin * radiusX * cosEnd + cos * radiusY * sinEnd + centerY;
					// The first control point lies along the tangent at the start angle, and the
					// second lies back along the tangent at the end angle. Both tangents are
					// scaled by tangentFactor.
					double startTangentX = tangentFactor * (-cos * radiusX * sinStart - sin * radiusY * cosStart);
					double startTangentY = tangentFactor * (-sin * radiusX * sinStart + cos * radiusY * cosStart);
					double endTangentX = tangentFactor * (cos * radiusX * sinEnd + sin * radiusY * cosEnd);
					double endTangentY = tangentFactor * (sin * radiusX * sinEnd - cos * radiusY * cosEnd);
					Point startPoint = new Point((float)xprevious, (float)yprevious);
					// A piece's start point is written only when it is not already the current
					// point ending a line.
					if (this.currentPoint != startPoint || this.pointType != 1)
					{
						this.path.AddPoint(startPoint, this.pointType);
					}
					this.pointType = 3;
					this.path.AddPoint(new Point((float)(xprevious + startTangentX), (float)(yprevious + startTangentY)), this.pointType);
					this.path.AddPoint(new Point((float)(endX + endTangentX), (float)(endY + endTangentY)), this.pointType);
					this.path.AddPoint(new Point((float)endX, (float)endY), this.pointType);
					// After each piece the pending type is 1, so a later segment's start point is
					// recorded as a line point.
					this.pointType = 1;
					startAngle = endAngle;
					xprevious = (float)endX;
					yprevious = (float)endY;
				}
				// The current point is updated only after all pieces, using the float-rounded end
				// of the last piece.
				this.currentPoint = new Point((float)xprevious, (float)yprevious);
				this.nativePath.AddArc(new GrapeCity.Documents.Drawing.ArcSegment
				{
					ArcSize = arc.ArcSize,
					Point = arc.Point.ToPointF(),
					RotationAngle = arc.RotationAngle,
					Size = new System.Drawing.SizeF((float)arc.Size.Width, (float)arc.Size.Height),
					SweepDirection = arc.SweepDirection,
				});
			}

			/// <summary>
			/// The first line after BeginFigure writes the current point with type 0, which starts
			/// a new subpath, and then writes the end point as a line point.
			/// </summary>
			public void AddLine(Point p)
			{
				Point point = p;
				if (this.currentPoint != point || this.pointType != 1)
				{
					this.path.AddPoint(this.currentPoint, this.pointType);
				}
				this.pointType = 1;
				this.path.AddPoint(point, this.pointType);
				this.currentPoint = point;
				this.nativePath.AddLine(p.ToPointF());
			}

			/// <summary>
			/// Writes the start point as AddLine does, then the two control points and the end
			/// point, all as Bezier type 3.
			/// </summary>
			public void AddBeizer(Point p1, Point p2, Point p3)
			{
				Point point = p1;
				if (this.currentPoint != point || this.pointType != 1)
				{
					this.path.AddPoint(this.currentPoint, this.pointType);
				}
				this.pointType = 3;
				this.path.AddPoint(p1, this.pointType);
				this.path.AddPoint(p2, this.pointType);
				this.path.AddPoint(p3, this.pointType);
				this.currentPoint = p3;
				this.nativePath.AddBezier(p1.ToPointF(), p2.ToPointF(), p3.ToPointF());
			}

			/// <summary>
			/// Records the current point and the two given points, all with type 3, while the
			/// native path receives a true quadratic segment.
			/// </summary>
			public void AddQuadraticBeizer(Point p1, Point p2)
			{
				this.pointType = 3;
				this.path.AddPoint(this.currentPoint, this.pointType);
				this.path.AddPoint(p1, this.pointType);
				this.path.AddPoint(p2, this.pointType);
				this.currentPoint = p2;
				this.nativePath.AddQuadraticBezier(p1.ToPointF(), p2.ToPointF());
			}

			/// <summary>
			/// Flags the last recorded point as closing the subpath and closes the native figure.
			/// </summary>
			public void Close()
			{
				this.path.MarkFigureClosed();
				this.nativePath.Close();
			}


			/// <summary>
			/// Only the sink's own native path reference is cleared; the PathData and its native
			/// path stay usable.
			/// </summary>
			public void Dispose()
			{
				this.nativePath = null;
			}
		}
	}
}
