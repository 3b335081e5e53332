using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using C1.Framework;

namespace C1.Win.Sizer
{
	/// <summary>
	/// Defines styles for elements.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Style : IVisualStyle
	{
		/// <summary>
		/// Holds the background color, gradient settings and brush. BackBrush, BackColor and every
		/// gradient property read and write through it.
		/// </summary>
		private BackgroundBrushProvider _backBrushProvider = new BackgroundBrushProvider();

		/// <summary>
		/// Initializes a new instance of the <see cref="Style"/> class. 
		/// </summary>
		public Style()
		{
			// Keep these in step with the DefaultValue attributes: the designer omits a property
			// from serialization when its value equals that default.
			BorderBrush = Brushes.Black;
			BackImageScaling = ImageScaling.TileStretch;
			Border = Padding = Padding.Empty;
			Corners = Corners.Empty;
		}

		/// <summary>
		///  Gets or sets the brush used to paint the element background.
		/// </summary>
		[Category("Background"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush BackBrush
		{
			get { return _backBrushProvider.Brush; }
			set { _backBrushProvider.Brush = value; }
		}
		/// <summary>
		/// Gets or sets the background image for the element.
		/// </summary>
		[Category("Background"), DefaultValue(null), Description("Gets or sets the background image for the element.")]
		public Image BackImage { get; set; }
		/// <summary>
		/// Gets or sets the alignment used to render the background image.
		/// </summary>
		[Category("Background"), DefaultValue(ImageAlignment.LeftTop), Description("Gets or sets the alignment used to render the background image.")]
		public ImageAlignment BackImageAlignment { get; set; }
		/// <summary>
		/// Gets or sets the scaling used to render the background image.
		/// </summary>
		[Category("Background"), DefaultValue(ImageScaling.TileStretch), Description("Gets or sets the scaling used to render the background image.")]
		public ImageScaling BackImageScaling { get; set; }
		/// <summary>
		///  Gets or sets the brush used to paint the element border.
		/// </summary>
		[Category("Background"), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush BorderBrush { get; set; }
		/// <summary>
		/// Gets or sets the thickness of the padding between the element edges and its content.
		/// </summary>
		[Category("Layout"), DefaultValue(typeof(Padding), "0"), Description("Gets or sets the thickness of the padding between the element edges and its content.")]
		public Padding Padding { get; set; }
		/// <summary>
		/// Gets or sets the thickness of the border around the element.
		/// </summary>
		[Category("Border"), DefaultValue(typeof(Padding), "0"), Description("Gets or sets the thickness of the border around the element.")]
		public Padding Border { get; set; }
		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
		[Category("Border"), DefaultValue(typeof(Color), "Black"), Description("Gets or sets the border color.")]
		public Color BorderColor
		{
			// A null, gradient or texture brush reads back as Transparent.
			get { return ToColor(BorderBrush); }
			// Setting Transparent stores a null brush; see ToBrush.
			set { BorderBrush = ToBrush(value); }
		}
		/// <summary>
		/// Gets or sets the radii of the element corners.
		/// </summary>
		[Category("Border"), DefaultValue(typeof(Corners), "0"), Description("Gets or sets the radii of the element corners.")]
		public Corners Corners { get; set; }
		/// <summary>
		/// Gets or sets how images should be aligned within the element.
		/// </summary>
		[Category("Image"), DefaultValue(ImageAlignment.LeftTop), Description("Gets or sets how images should be aligned within the element.")]
		public ImageAlignment ImageAlignment { get; set; }
		/// <summary>
		/// Gets or sets how images should be scaled within the element.
		/// </summary>
		[Category("Image"), DefaultValue(ImageScaling.Clip), Description("Gets or sets how images should be scaled within the element.")]
		public ImageScaling ImageScaling { get; set; }

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		[Category("Background"), DefaultValue(typeof(Color), "Transparent"), Description("Gets or sets the background color.")]
		public Color BackColor
		{
			get { return _backBrushProvider.BackColor; }
			set { _backBrushProvider.BackColor = value; }
		}
		/// <summary>
		/// Gets or sets the type of gradient used to paint the background.
		/// </summary>
		[Category("Gradient"), DefaultValue(GradientMode.None), Description("Gets or sets the type of gradient used to paint the background.")]
		public GradientMode GradientMode
		{
			get { return _backBrushProvider.GradientMode; }
			set { _backBrushProvider.GradientMode = value; }
		}
		/// <summary>
		/// Gets or sets the <see cref="Blend"/> object used to paint the background gradient.
		/// </summary>
		[Category("Gradient"), DefaultValue(null), Description("Gets or sets the Blend object used to paint the background gradient.")]
		[TypeConverter(typeof(BlendConverter))]
		public Blend GradientBlend
		{
			get { return _backBrushProvider.Blend; }
			set { _backBrushProvider.Blend = value; }
		}
		/// <summary>
		/// Gets or sets the <see cref="Point"/> that represents the center of a radial gradient background in percentage units.
		/// </summary>
		[Category("Gradient"), DefaultValue(typeof(Point), "50,50"), Description("Gets or sets the Point that represents the center of a radial gradient background in percentage units.")]
		[TypeConverter(typeof(PointConverter))]
		public Point GradientCenter
		{
			get { return _backBrushProvider.Center; }
			set { _backBrushProvider.Center = value; }
		}
		/// <summary>
		/// Gets or sets the secondary color used to build the background gradient.
		/// </summary>
		[Category("Gradient"), DefaultValue(typeof(Color), "Transparent"), Description("Gets or sets the secondary color used to build the background gradient.")]
		public Color BackColor2
		{
			get { return _backBrushProvider.GradientColor; }
			set { _backBrushProvider.GradientColor = value; }
		}
		/// <summary>
		/// Gets or sets whether to apply gamma correction to the background gradient.
		/// </summary>
		[Category("Gradient"), DefaultValue(true), Description("Gets or sets whether to apply gamma correction to the background gradient.")]
		public bool GammaCorrection
		{
			get { return _backBrushProvider.GammaCorrection; }
			set { _backBrushProvider.GammaCorrection = value; }
		}

		/// <summary>
		/// Creates a copy of this <see cref="Style"/>.
		/// </summary>
		/// <returns>A copy of this <see cref="Style"/>.</returns>
		public Style Clone()
		{
			// MemberwiseClone leaves BackImage and BorderBrush shared with the original. Only the
			// brush provider is replaced by its own Clone, so the copy does not hold the same
			// provider object.
			Style s = (Style) MemberwiseClone();
			s._backBrushProvider = _backBrushProvider.Clone();
			return s;
		}

		/// <summary>
		/// Renders the style on a <see cref="Graphics"/> surface, on a <see cref="Rectangle"/> surface.
		/// </summary>
		/// <param name="g">The surface on which to render the style.</param>
		/// <param name="r">The rendering rectangle.</param>
		public void Render(Graphics g, Rectangle r)
		{
			// draw border
			if (!IsEmpty(Border))
			{
				// The ring is filled before the rect is deflated. A null BorderBrush still
				// reserves the Border thickness, because the deflate below runs either way.
				if (BorderBrush != null)
				{
					using (GraphicsPath path = GetPathBgnd(r))
					{
						g.FillPath(BorderBrush, path);
					}
				}

				// finally, potentially smaller content rect
				r = Deflate(r, Border);
			}

			// If the border leaves no content area, background and image are skipped.
			if (r.Width > 0 && r.Height > 0)
			{
				// draw background
				Brush brush = _backBrushProvider.GetBrush(r);
				if (brush != null)
				{
					// r is already the content rect. GetPathInner shrinks the corner radii by
					// Border, so the background meets the inner edge of the ring.
					using (GraphicsPath path = GetPathInner(r))
					{
						g.FillPath(brush, path);
					}
				}

				// draw image
				if (BackImage != null)
				{
					// Square corners need no extra clip, since DrawBackImage already confines
					// oversized images to r.
					if (Corners.IsEmpty) // unclipped rect
						DrawBackImage(g, BackImage, r, BackImageScaling, BackImageAlignment);
					else // clip image to path
					{
						// g.Clip returns a copy, so keeping it lets the rounded-corner clip be
						// undone after the image is drawn.
						var clip = g.Clip;
						using (GraphicsPath path = GetPathInner(r))
						{
							using (Region region = new Region(path))
							{
								g.IntersectClip(region);
								DrawBackImage(g, BackImage, r, BackImageScaling, BackImageAlignment);
								g.Clip = clip;
							}
						}
					}
				}
			}
		}

		// draw image into rect
		internal static void DrawBackImage(Graphics g, Image img, Rectangle r, ImageScaling scaling, ImageAlignment alignment)
		{
			SizeF ratio = new SizeF(1, 1);
			Size size;
			Rectangle dest;
			switch (scaling)
			{
				case ImageScaling.Hide:
					return;
				// Stretch fills r exactly and ignores the aspect ratio.
				case ImageScaling.Stretch:
					g.DrawImage(img, r);
					return;
				case ImageScaling.TileStretch:
				case ImageScaling.TileStretchHorizontal:
				case ImageScaling.TileStretchVertical:
					DrawSliced(g, img, r, scaling);
					return;
				case ImageScaling.Tile:
					{
						using (var tb = new TextureBrush(img, WrapMode.Tile))
						{
							// Moves the texture origin to the rect's corner so tiles start at r
							// rather than at the surface origin.
							tb.TranslateTransform(r.X, r.Y);
							g.FillRectangle(tb, r);
						}
						return;
					}
				case ImageScaling.Scale:
					size = img.Size;
					if (size.Width > 0 && size.Height > 0)
					{
						// Uniform scale keeps the aspect ratio. Example: a 200x100 image in a
						// 100x100 rect gives ratio 0.5 and a 100x50 destination before alignment.
						// A zero-size image keeps ratio 1.
						ratio.Width = ratio.Height = Math.Min((float)r.Width / size.Width, (float)r.Height / size.Height);
					}
					break;
				case ImageScaling.Clip:
					break;
				// Unrecognized scaling values draw nothing.
				default:
					return;
			}
			// Clip and Scale arrive here. dest starts at r's origin, is sized by the ratio rounded
			// to the nearest pixel, then positioned by Align.
			dest = r;
			// resize
			dest.Width = (int)(img.Width * ratio.Width + 0.5f);
			dest.Height = (int)(img.Height * ratio.Height + 0.5f);
			// position
			dest = Align(r, dest, alignment);
			// An image larger than r, or pushed past it by alignment, is drawn through a clip to
			// r, so it never paints outside the element.
			if (r.Contains(dest))
			{
				g.DrawImage(img, dest);
			}
			else
			{
				// clip image
				// metafile cannot be drawn clipped to exact bounds on some OS
				if (img is Metafile)
				{
					img = new Bitmap(img);
				}
				Region oldClip = g.Clip;
				g.IntersectClip(r);
				g.DrawImage(img, dest);
				g.Clip = oldClip;
			}
		}

		/// <summary>
		/// Outline of the full rect with undiminished corner radii.
		/// </summary>
		internal GraphicsPath CreateOuterPath(Rectangle r)
		{
			GraphicsPath path = new GraphicsPath();
			LayPath(path, r, Padding.Empty);
			return path;
		}
		GraphicsPath GetPathInner(Rectangle r)
		{
			GraphicsPath path = new GraphicsPath();
			LayPath(path, r, Border);
			return path;
		}
		/// <summary>
		/// Border ring: the outer outline plus the inner outline as a second figure. GraphicsPath
		/// fills in Alternate mode by default, so the inner figure becomes a hole. CloseFigure
		/// keeps the two outlines from being joined. When the border consumes the whole rectangle,
		/// only the outer figure is added and the border fills everything.
		/// </summary>
		GraphicsPath GetPathBgnd(Rectangle r)
		{
			GraphicsPath path = CreateOuterPath(r);
			r = Deflate(r, Border);
			if (r.Width > 0 && r.Height > 0)
			{
				path.CloseFigure();
				LayPath(path, r, Border);
			}
			return path;
		}

		/// <summary>
		/// Lays one closed outline clockwise from the top-left corner: top edge, top-right arc,
		/// right edge, bottom-right arc, bottom edge, bottom-left arc, left edge, top-left arc.
		/// Each corner radius is reduced by the matching padding sides, so an inner outline laid
		/// with Border follows the outer curve. A corner whose box comes out empty gets no arc, and
		/// its two edges meet at the corner point.
		/// </summary>
		private void LayPath(GraphicsPath path, Rectangle rect, Padding padding)
		{
			Corners corners = Corners;
			Rectangle ltRect = GetCornerRect(rect, corners.LeftTop - padding.Left, corners.LeftTop - padding.Top);
			Rectangle rtRect = GetCornerRect(rect, corners.RightTop - padding.Right, corners.RightTop - padding.Top);
			Rectangle lbRect = GetCornerRect(rect, corners.LeftBottom - padding.Left, corners.LeftBottom - padding.Bottom);
			Rectangle rbRect = GetCornerRect(rect, corners.RightBottom - padding.Right, corners.RightBottom - padding.Bottom);
			rtRect.X = rect.Right - rtRect.Width;
			rbRect.X = rect.Right - rbRect.Width;
			lbRect.Y = rect.Bottom - lbRect.Height;
			rbRect.Y = rect.Bottom - rbRect.Height;
			path.AddLine(ltRect.X + ltRect.Width / 2, ltRect.Y, rtRect.X + rtRect.Width / 2, rtRect.Y);
			// Right- and bottom-side arcs are one pixel narrower or shorter, so they end on the
			// last pixel inside the exclusive Right and Bottom. The size guards keep those reduced
			// sizes positive.
			if (rtRect.Width > 1 && rtRect.Height > 0)
				path.AddArc(rtRect.X, rtRect.Y, rtRect.Width - 1, rtRect.Height, 270, 90);
			path.AddLine(rtRect.Right, rtRect.Y + rtRect.Height / 2, rbRect.Right, rbRect.Bottom - rbRect.Height / 2);
			if (rbRect.Width > 1 && rbRect.Height > 1)
				path.AddArc(rbRect.X, rbRect.Y, rbRect.Width - 1, rbRect.Height - 1, 0, 90);
			path.AddLine(rbRect.Right - rbRect.Width / 2, rbRect.Bottom, lbRect.X + lbRect.Width / 2, lbRect.Bottom);
			if (lbRect.Width > 0 && lbRect.Height > 1)
				path.AddArc(lbRect.X, lbRect.Y, lbRect.Width, lbRect.Height - 1, 90, 90);
			path.AddLine(lbRect.X, lbRect.Bottom - lbRect.Height / 2, ltRect.X, ltRect.Y + ltRect.Height / 2);
			if (ltRect.Width > 0 && ltRect.Height > 0)
				path.AddArc(ltRect.X, ltRect.Y, ltRect.Width, ltRect.Height, 180, 90);
		}

		/// <summary>
		/// The corner value is a radius, so the ellipse box is twice it, capped at half the
		/// rectangle side and never negative. Example: a 100x40 rect with radius 30 gives a 50x20
		/// box, and radius 5 inside a 2-pixel border gives 6x6.
		/// </summary>
		private static Rectangle GetCornerRect(Rectangle rect, int x, int y)
		{
			rect.Width = Math.Max(0, Math.Min(rect.Width / 2, 2 * x));
			rect.Height = Math.Max(0, Math.Min(rect.Height / 2, 2 * y));
			return rect;
		}

		private static bool IsEmpty(Padding p)
		{
			return p.Left == 0 && p.Right == 0 && p.Top == 0 && p.Bottom == 0;
		}

		private static Rectangle Deflate(Rectangle r, Padding p)
		{
			r.X += p.Left;
			r.Y += p.Top;
			r.Width -= p.Left + p.Right;
			r.Height -= p.Top + p.Bottom;
			return r;
		}

		private static Image GetImage(byte[] imageData)
		{
			if (imageData == null) return null;

			int index = 0;
			if (imageData[0] == 21 && imageData[1] == 28 && imageData.Length >= 80)
			{
				index = 78; // skip 78 bytes
				if (imageData[index] != 'B' || imageData[index + 1] != 'M')
				{
					// look for bitmap signature
					index = imageData[2] + imageData[14];
					for (; index < imageData.Length - 1; index++)
					{
						if (imageData[index] == 'B' && imageData[index + 1] == 'M') break;
					}
				}
				if (imageData[index] != 'B' || imageData[index + 1] != 'M') return null;
			}
			// get image from MemoryStream (can only be closed by GC)
			try
			{
				MemoryStream ms = new MemoryStream(imageData, index, imageData.Length - index);
				return Image.FromStream(ms);
			}
			catch { } // invalid image data

			return null;
		}

		/// <summary>
		/// dw and dh go negative when the image is larger than the frame, so right, bottom and
		/// center alignment then shift it left or up and the overflow is cropped. Odd differences
		/// truncate: frame 101 with dest 50 gives an offset of 25, leaving 26 pixels on the right.
		/// </summary>
		private static Rectangle Align(Rectangle frame, Rectangle dest, ImageAlignment align)
		{
			var dw = frame.Width - dest.Width;
			var dh = frame.Height - dest.Height;
			switch (align)
			{
				case ImageAlignment.LeftTop: // top-left
					break;
				case ImageAlignment.CenterTop: // top-center
					dest.Offset(dw / 2, 0);
					break;
				case ImageAlignment.RightTop: // top-right
					dest.Offset(dw, 0);
					break;
				case ImageAlignment.LeftCenter: // middle-left
					dest.Offset(0, dh / 2);
					break;
				case ImageAlignment.RightCenter: // middle-right
					dest.Offset(dw, dh / 2);
					break;
				case ImageAlignment.CenterCenter: // middle-center
					dest.Offset(dw / 2, dh / 2);
					break;
				case ImageAlignment.LeftBottom: // bottom-left
					dest.Offset(0, dh);
					break;
				case ImageAlignment.RightBottom: // bottom-right
					dest.Offset(dw, dh);
					break;
				case ImageAlignment.CenterBottom: // bottom-center
					dest.Offset(dw / 2, dh);
					break;
			}
			return dest;
		}

		private static void DrawSliced(Graphics g, Image img, Rectangle r, ImageScaling scaling)
		{
			// Nine-slice drawing. Edge slices are a third of the smaller of the image and the
			// target, and at least 1 pixel. Example: a 90x60 image into a 300x30 rect gives 30x10
			// edges. Source and destination slices share these sizes, so corners are copied
			// unscaled, edges stretch along their length and the center stretches both ways.
			Size edges = new Size(Math.Max(1, Math.Min(img.Width / 3, r.Width / 3)), Math.Max(1, Math.Min(img.Height / 3, r.Height / 3)));
			switch (scaling)
			{
				// Horizontal mode drops the top and bottom rows, leaving left, middle and right
				// columns drawn at full height. Vertical mode keeps only the top, middle and
				// bottom rows.
				case ImageScaling.TileStretchHorizontal:
					edges.Height = 0;
					break;
				case ImageScaling.TileStretchVertical:
					edges.Width = 0;
					break;
			}
			if (edges.Height > 0 && edges.Width > 0)
			{
				// draw 4 corners
				Rectangle bnds = new Rectangle(r.Location, edges);
				Rectangle srcBnds = new Rectangle(Point.Empty, edges);
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
				bnds.X = r.Right - edges.Width;
				srcBnds.X = img.Width - edges.Width;
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
				bnds = new Rectangle(new Point(r.X, r.Bottom - edges.Height), edges);
				srcBnds = new Rectangle(new Point(0, img.Height - edges.Height), edges);
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
				bnds.X = r.Right - edges.Width;
				srcBnds.X = img.Width - edges.Width;
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
			}
			if (edges.Height > 0)
			{
				// draw upper and lower edges
				Rectangle bnds = new Rectangle(r.X + edges.Width, r.Y, r.Width - 2 * edges.Width, edges.Height);
				Rectangle srcBnds = new Rectangle(edges.Width, 0, img.Width - 2 * edges.Width, edges.Height);
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
				bnds.Y = r.Bottom - edges.Height;
				srcBnds.Y = img.Height - edges.Height;
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
			}
			if (edges.Width > 0)
			{
				// draw left and right edges
				Rectangle bnds = new Rectangle(r.X, r.Y + edges.Height, edges.Width, r.Height - 2 * edges.Height);
				Rectangle srcBnds = new Rectangle(0, edges.Height, edges.Width, img.Height - 2 * edges.Height);
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
				bnds.X = r.Right - edges.Width;
				srcBnds.X = img.Width - edges.Width;
				g.DrawImage(img, bnds, srcBnds, GraphicsUnit.Pixel);
			}
			// draw center
			Rectangle bnds2 = new Rectangle(r.X + edges.Width, r.Y + edges.Height, r.Width - 2 * edges.Width, r.Height - 2 * edges.Height);
			Rectangle srcBnds2 = new Rectangle(edges.Width, edges.Height, img.Width - 2 * edges.Width, img.Height - 2 * edges.Height);
			g.DrawImage(img, bnds2, srcBnds2, GraphicsUnit.Pixel);
		}

		internal static Color ToColor(Brush b)
		{
			SolidBrush sb = b as SolidBrush;
			if (sb != null)
				return sb.Color;
			return Color.Transparent;
		}

		internal static Brush ToBrush(Color color)
		{
			// Color equality also compares name and known-color state, so only Color.Transparent
			// itself maps to null. Color.FromArgb(0, 255, 255, 255) still yields a SolidBrush.
			if (!Object.Equals(color, Color.Transparent))
				return new SolidBrush(color);
			return null;
		}

		private static Image GetDisabledImage(Image img)
		{
			Bitmap bmp = new Bitmap(img);
			using (var g = Graphics.FromImage(bmp))
			{
				ControlPaint.DrawImageDisabled(g, img, 0, 0, Color.Transparent);
			}
			return bmp;
		}
	}
}
