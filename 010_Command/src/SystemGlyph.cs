/*
 * Loads a system menu bitmap once, then draws it in any color, shrunk but never enlarged into the
 * target rectangle. The constructor takes the bottom-left pixel as background, finds the first
 * other pixel color, makes the background transparent and rotates the two reversed kinds; Draw
 * remaps that found color to the caller's color.
 */
using System;
using System.Drawing;
using C1.Util.Win;
using System.Drawing.Imaging;

internal class SystemGlyph
{
	/// <summary>
	/// Resource ids handed to Win32.LoadBitmap with a zero module handle; the two submenu kinds
	/// share one, as do the two combo arrow kinds.
	/// </summary>
	private const int OBM_CHECK = 32760;
	private const int OBM_MNARROW = 32739;
	private const int OBM_COMBO = 32738;

	internal enum GlyphKind
	{
		Check = 0,
		SubmenuArrow = 1,
		SubmenuArrowLeft = 2,
		DownArrow = 3,
		UpArrow = 4
	};

	Bitmap _Bitmap;
	Color _originalColor = Color.Black;

	/////////////////////////////////////////////////////////////////
	// 
	// Constructor
	// 
	internal SystemGlyph(GlyphKind kind)
	{
		IntPtr resourceId = IntPtr.Zero;
		switch (kind)
		{
			case GlyphKind.Check:
				resourceId = (IntPtr)OBM_CHECK;
				break;
			case GlyphKind.SubmenuArrow:
			// The left submenu arrow and the up arrow reuse the bitmaps of their partners and are
			// rotated 180 degrees below.
			case GlyphKind.SubmenuArrowLeft:
				resourceId = (IntPtr)OBM_MNARROW;
				break;
			case GlyphKind.DownArrow:
			case GlyphKind.UpArrow:
				resourceId = (IntPtr)OBM_COMBO;
				break;
		}

		// Retrieve system image.
		IntPtr hbmp = Win32.LoadBitmap(IntPtr.Zero, resourceId);
		_Bitmap = Bitmap.FromHbitmap(hbmp);
		Win32.DeleteObject(hbmp);


		// Figure out transparent color
		Color newMakeTransparent = _Bitmap.GetPixel(0, _Bitmap.Height - 1);

		// Figure out source color for remap
		FigureOutOriginalBitmapColor(newMakeTransparent);

		// Transparency
		_Bitmap.MakeTransparent(newMakeTransparent);

		// Rotate?
		if (kind == GlyphKind.UpArrow || kind == GlyphKind.SubmenuArrowLeft)
			_Bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
	}

	////////////////////////////////////////////////////////////////////////
	// Draw our kind of system Bitmap 
	internal void Draw(Graphics g, Color c, Rectangle r)
	{
		using (ImageAttributes attr = new ImageAttributes())
		{
			ColorMap[] colorMap = new ColorMap[1];
			colorMap[0] = new ColorMap();
			colorMap[0].OldColor = _originalColor;
			colorMap[0].NewColor = c;
			attr.SetRemapTable(colorMap);

			g.DrawImage(_Bitmap, PreserveAspectRatio(r),
						0, 0, _Bitmap.Width, _Bitmap.Height, GraphicsUnit.Pixel, attr);
		}
	}

	/////////////////////////////////////////////////////////////////
	// 
	// Helper for constructor. Must be called before transparentcolor
	// is set.
	// 
	private void FigureOutOriginalBitmapColor(Color transparent)
	{
		for (int i = 0; i < _Bitmap.Width; ++i)
		{
			for (int j = 0; j < _Bitmap.Height; ++j)
			{
				// Scans column by column; if every pixel matches the background, the last pixel
				// read stays as the color, which equals the background.
				_originalColor = _Bitmap.GetPixel(i, j);
				if (_originalColor != transparent)
					return;
			}
		}
	}



	/////////////////////////////////////////////////////////////////
	// 
	// Helper for Draw. Shrinks the rectangle to preserve
	// aspect ration. Does NOT stretch.
	// 
	private Rectangle PreserveAspectRatio(Rectangle r)
	{
		// Example: a 20x10 rectangle and a 16x16 bitmap give min(1.25, 0.625) = 0.625, so the
		// glyph is drawn 10x10 and shifted 5 pixels right; a 40x40 rectangle caps the factor at 1,
		// drawing 16x16 offset by 12.
		double scaleFactor = Math.Min((double)r.Width / _Bitmap.Width, (double)r.Height / _Bitmap.Height);
		if (scaleFactor > 1.0)
			scaleFactor = 1.0;

		int newWidth = (int)Math.Min(r.Width, scaleFactor * _Bitmap.Width);
		int newHeight = (int)Math.Min(r.Height, scaleFactor * _Bitmap.Height);
		r.Offset((r.Width - newWidth) / 2, (r.Height - newHeight) / 2);
		r.Width = newWidth;
		r.Height = newHeight;
		return r;
	}

	public int BitmapWidth
	{
		get { return _Bitmap.Width; }
	}
}
