/*
 * Turns the records of a Windows metafile into drawing on a C1PdfDocument. The base converter
 * parses records and calls the overridden Emf* hooks. These hooks pass shapes, text, images and
 * path commands to the document, or write raw PDF content operators (q/Q, re, m/l, W, W*, n)
 * themselves. Render stores the clip and transform settings before the base parse starts. Several
 * values carry over from one record to the next: the pending close-figure flag, a mask bitmap
 * waiting for its paired raster operation, a stack of SaveDC nesting, and the clip rectangle
 * passed between BeginPath and EndPath. Most drawing hooks wrap their output in a Clipper, which
 * saves graphics state with the current clip region and restores it on dispose.
 */
namespace C1.Win.Pdf
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Text;
    using System.IO;
    using System.Text;
    using System.Runtime.InteropServices;

	using C1.Util;
	using C1.Pdf;

    /// <summary>
    /// metafile converter.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PdfMetafileConverter : MetafileConverterBase
    {
        private C1PdfDocument _doc;
        /// <summary>
        /// Four-value transform used by ApplyTransform: [0] and [1] scale X and Y, [2] and [3]
        /// offset X and Y; null means no transform.
        /// </summary>
        private float[] _xform;
        /// <summary>
        /// When not empty, the first DIB whose target rectangle intersects this one is dropped and
        /// the rectangle is cleared, so at most one image is skipped per assignment.
        /// </summary>
        private RectangleF _rcSkipImage;
        /// <summary>
        /// Raw factors; the XFactor and YFactor properties multiply them by _pageScale before use,
        /// so these alone are not the effective scale.
        /// </summary>
        internal float _xFactor = 1;
        internal float _yFactor = 1;
        /// <summary>
        /// Set by SetFillMode and CloseFigure records and cleared by BeginPath; it tells FillStroke
        /// and MoveTo whether the current figure must be closed.
        /// </summary>
        private bool _closeFigure;
        /// <summary>
        /// Monochrome bitmap held back from a SRCAND or SRCPAINT call, waiting for the next
        /// same-size DIB that it masks; cleared after a DIB is drawn.
        /// </summary>
        private PdfImageDIB _mask;

        #region dllimport
        [DllImport("GDI32.DLL", EntryPoint = "SetStretchBltMode")]
        public static extern int SetStretchBltMode(IntPtr hdc, int iStretchMode);

        [DllImport("GDI32.DLL", EntryPoint = "StretchDIBits")]
        public static extern int StretchDIBits(
           IntPtr hdc,                       // handle to DC
		   int XDest,                       // x-coord of destination upper-left corner
		   int YDest,                       // y-coord of destination upper-left corner
		   int nDestWidth,                   // destination rectangle width
		   int nDestHeight,                  // destination rectangle height
		   int XSrc,                        // x-coord of source upper-left corner
		   int YSrc,                        // y-coord of source upper-left corner
		   int nSrcWidth,                   // source rectangle width
		   int nSrcHeight,                  // source rectangle height
		   IntPtr lpBits,     // bitmap bits
		   IntPtr lpBitsInfo,    // bitmap data
		   uint iUsage,     // usage options
		   int dwRop                 // raster operation code
		   );
		#endregion dllimport

		/// <summary>
		/// Only the depth matters: the pushed value is never read, and the count decides whether
		/// SaveDC/RestoreDC write q and Q.
		/// </summary>
		private Stack<EmfPlusRecordType> _savedDC = new Stack<EmfPlusRecordType>();

        /// <summary>
        /// Construct a metafile converter.
        /// This constructor shouldn't be used directly. Use <see cref="C1PdfDocument.ConvertMetafile(Metafile, RectangleF, bool, bool)"/> instead.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfMetafileConverter(C1PdfDocument doc)
        {
            _doc = doc;
			// Shares the document's reference device context with the base converter so
			// measurements match the document's own.
			_refDC = doc._refDC;
			_xFactor = 1;
            _yFactor = 1;
        }

		/// <summary>
		/// This skipImage only be used by pdf views.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public RectangleF SkipImageRect
		{
			get
			{
				return _rcSkipImage;
			}
			set
			{
				_rcSkipImage = value;
			}
		}

		internal void Render(Metafile meta, bool clipAllStrings, float[] xform)
		{
			// Same as the four-argument overload with parseEmfPlus set to true.
			Render(meta, clipAllStrings, xform, true);
		}

        internal void Render(Metafile meta, bool clipAllStrings, float[] xform, bool parseEmfPlus)
        {
            // Both values must be stored before the base Render runs, because the record hooks
            // read them during parsing.
            _clipAllStrings = clipAllStrings;
            _xform = xform;

            Render(meta, parseEmfPlus);
        }


        /// <summary>
        /// Gets or sets the horizontal conversion factor.
        /// </summary>
        protected override float XFactor
        {
			// Effective scale, e.g. _xFactor 2 with _pageScale 0.5 gives 1; the setter stores only
			// the raw factor.
			get { return _xFactor*_pageScale; }
			set { _xFactor = value; }
        }

        /// <summary>
        /// Gets or sets the vertical conversion factor.
        /// </summary>
		protected override float YFactor
        {
			get { return _yFactor*_pageScale; }
			set { _yFactor = value; }
        }

		/// <summary>
		/// Gives the document's CustomCallback the first look at a record; returns false when no
		/// callback is set.
		/// </summary>
		protected override bool CustomCallback(BinaryReader br, EmfPlusRecordType recordType, int flags)
		{
			var bret = false;
			if (_doc.CustomCallback != null)
            {
                bret = _doc.CustomCallback(_doc, this, recordType, flags, br);
                // Rewinds the record stream to its start after the callback, so the record data
                // can be read again from offset zero.
                if (br != null) br.BaseStream.Position = 0;
            }
			return bret;
		}

		protected override void EmfMoveTo(PointF pt)
        {
            // The point is not used; a pending close is applied only when no path is being built,
            // and the flag is cleared so the figure is closed once.
            if (_closeFigure && _doc.PathState == PdfPathState.None)
            {
                _doc.CloseFigure();
                _closeFigure = false;
            }
            _doc.RestartPath();
        }

		protected override void EmfSetFillMode(FillMode mode)
        {
            _doc.SetFillMode(mode);
            _closeFigure = true;
        }

		protected override void EmfPathCommand(EmfPlusRecordType recordType)
        {
            switch (recordType)
            {
                case EmfPlusRecordType.EmfBeginPath:
                    // A clip rectangle pending at BeginPath is moved onto the document for the
                    // length of the path; EndPath moves it back.
                    if (_clipRect != RectangleF.Empty)
                    {
                        _doc.ClipRectPath = _clipRect;
                        _clipRect = RectangleF.Empty;
                    }
                    _closeFigure = false;
                    _doc.BeginPath();
                    break;

                case EmfPlusRecordType.EmfEndPath:
                    // Setting StopPathClip here makes the next RestoreDC write "Q EMC" and clear
                    // the path clip rectangle.
                    if (_doc.ClipRectPath != RectangleF.Empty)
                    {
                        _clipRect = _doc.ClipRectPath;
                        _doc.StopPathClip = true;
                    }
                    _doc.EndPath();
                    break;

                case EmfPlusRecordType.EmfAbortPath:
                    // Abort runs FillStroke with fill, stroke and clip all off, so the path is
                    // ended without painting.
                    _doc.FillStroke(_closeFigure, false, false, false);
                    break;

                case EmfPlusRecordType.EmfCloseFigure:
                    _closeFigure = true;
                    break;

                case EmfPlusRecordType.EmfStrokePath:
                    _doc.SetResources(_pen);
                    _doc.FillStroke(_closeFigure, false, true, false);
                    break;

                case EmfPlusRecordType.EmfFillPath:
                    _doc.SetResources(_brush);
                    _doc.FillStroke(_closeFigure, true, false, false);
                    break;

                case EmfPlusRecordType.EmfStrokeAndFillPath:
                    _doc.SetResources(_pen, _brush);
                    _doc.FillStroke(_closeFigure, true, true, false);
                    break;

                case EmfPlusRecordType.EmfSelectClipPath:
                    // The last FillStroke flag makes the current path the clip instead of painting
                    // it.
                    _doc.FillStroke(_closeFigure, false, false, true);
                    break;
            }
        }

		protected override void EmfPlusSaveRestoreDC(EmfPlusRecordType recordType, BinaryReader br)
		{
			base.EmfPlusSaveRestoreDC(recordType, br);
			switch (recordType)
			{
				// The outermost SaveDC writes no q; only nested saves do, so a Save, Save,
				// Restore, Restore sequence writes exactly one q and one Q.
				case EmfPlusRecordType.EmfSaveDC:
					if (_savedDC.Count > 0)
					{
						_doc.Write("q\r\n");
					}
					_savedDC.Push(recordType);
					break;

				case EmfPlusRecordType.EmfRestoreDC:
					// A RestoreDC with nothing saved is ignored; otherwise one level is popped and
					// Q is written only if a level remains, matching the q written by the nested
					// save.
					if (_savedDC.Count > 0)
					{
						if (_doc.StopPathClip)
						{
							_doc.Write("Q EMC\r\n");
							_doc.StopPathClip = false;
							_doc.ClipRectPath = RectangleF.Empty;
						}
						_savedDC.Pop();
						if (_savedDC.Count > 0)
						{
							_doc.Write("Q ");
							_doc.Write("\r\n");
						}
					}
					break;
			}
		}

		protected override void EmfGdiComment(RectangleF rc, string comment)
        {
            // The comment's rectangle gets the optional transform, so bookmarks, links and targets
            // land where the content was drawn.
            rc = ApplyTransform(rc);

            // add a bookmark
            if (comment.StartsWith("%PDFHdr|"))
            {
                try
                {
                    // Format is "%PDFHdr|level|text"; fields past the third are joined back with
                    // '|', so "%PDFHdr|2|A|B" gives level 2 and text "A|B". A bad level or missing
                    // text throws and the comment is skipped.
                    var items = comment.Split(new char[] { '|' });
                    var level = int.Parse(items[1]);
                    var text = items[2];
                    for (var i = 3; i < items.Length; i++) text += "|" + items[i];
                    // Headers deeper than MaxHeaderBookmarkLevel are not bookmarked; the bookmark
                    // points at the rectangle's top.
                    if (level <= _doc.MaxHeaderBookmarkLevel) _doc.AddBookmark(text, level, rc.Y);
                }
                catch
                {
                    // just ignore it
                }
            }

            // add a link
            else if (comment.StartsWith("%PDFLink|"))
            {
                var items = comment.Split(new char[] { '|' });
                var link = items.Length > 1 ? items[1] : string.Empty;
                // An empty link or a bare "#" adds no link annotation.
                if (link.Length > 0 && link != "#")
                {
                    _doc.AddLink(link, rc);
                }
            }

            // add a target
            else if (comment.StartsWith("%PDFName|"))
            {
                var items = comment.Split(new char[] { '|' });
                var name = items.Length > 1 ? items[1] : string.Empty;
                if (name.Length > 0)
                {
                    _doc.AddTarget(name, rc);
                }
            }
        }

		/// <summary>
		/// Parse <see cref="RecordType.EmrExtTextOutA"/> or <see cref="RecordType.EmrExtTextOutW"/> or .<see cref="EmfPlusRecordType.DrawString"/>record.
		/// </summary>
		/// <remarks>
		/// Need pause path if has path operation code and in the middle of an path.
		/// Handler font drawing on path.
		/// Handler part of text(byte code)
		/// </remarks>
		/// <param name="pt">upper-left corner of the text</param>
		/// <param name="rc">background rectangle(optional)</param>
		/// <param name="rcl">clip rectangle(optional)</param>
		/// <param name="text">text to display</param>
		/// <param name="fOptions">flags</param>
		/// <param name="lpdx">Pointer to an array of values that indicate the distance between origins of adjacent character cells. 
		/// For example, lpDx[i] logical units separate the origins of character cell i and character cell i + 1.</param>
		protected override void EmfExtTextOut(PointF pt, RectangleF rc, RectangleF rcl, string text, int fOptions, int[] lpdx, PointF[] pscl)
        {
			// A half-built path is ended with no painting first, so text operators are not written
			// inside it.
			if (_doc.PathState != PdfPathState.None)
			{
				_doc.FillStroke(false, false, false);
			}
			var rotation = _metaFont.FontAngle;
            var font = C1PdfDocument.ToFont(_metaFont.Font, 1);

			// Switches the document to its older text measuring for this call only; it is reset
			// before the method returns.
			_doc._oldTextMeasure = true;

            // Bit 4 of the options is the ExtTextOut clip flag; clipping also needs clip points or
            // a non-empty rcl, and with points at least three are needed, e.g. two points turn
            // clipping off.
            bool rectClip = (fOptions & 4) != 0 && (((pscl != null) && (pscl.Length != 0)) || !rcl.IsEmpty);
            if (rectClip && pscl != null && pscl.Length != 0)
            {
                rectClip = pscl.Length > 2;
            }
             
			// Graphics state is saved when clipping or rotating, so the clip and rotation end at
			// the matching Q at the end of the method.
			var saved = rectClip || rotation != 0;
			if (saved)
            {
				_doc.Write("q\r\n");
            }

            if ((fOptions & 0x10) != 0)
			{
				// convert glyph indices to Unicode characters
				text = _doc.GetTextForGlyphs(text, font, lpdx);
			}

            // handle SYMBOL fonts
            if (text.Length > 0 && text[0] >= 0xF000 && text[0] <= 0xF0FF)
            {
                var sb = new StringBuilder();
                foreach (var c in text)
                {
                    if (c >= 0xF000 && c <= 0xF0FF)
                    {
                        sb.Append((char)(c & 0xFF));
                    }
                    else
                    {
                        sb.Append(c);
                    }
                }
                text = sb.ToString();
            }

            // The clip path is written only for rotations that are multiples of 90; other angles
            // still get the q/Q pair but no clip.
            if (rectClip && rotation % 90 == 0)
            {
                if (pscl != null && pscl.Length != 0)
                {
                    for (int i = 0; i < pscl.Length; i++)
                    {
                        PointF point = _doc.ConvertCoordinates(pscl[i]);
                        // Each clip point becomes a moveto (first) or lineto in PDF coordinates;
                        // "W n" then makes it the clip without painting.
                        _doc.Write("{0} {1} {2}\r\n", _doc.FmtDouble(point.X), _doc.FmtDouble(point.Y), i == 0 ? 'm' : 'l');
                    }
                    _doc.Write("W\r\nn\r\n");
                }
                else
                {
                    RectangleF clipRect = _doc.ConvertCoordinates(rcl);
                    _doc.Write("{0} {1} {2} {3} re\r\nW\r\nn\r\n", _doc.FmtDouble(clipRect.Left), _doc.FmtDouble(clipRect.Top), _doc.FmtDouble(clipRect.Width), _doc.FmtDouble(clipRect.Height));
                }
            }

            // set font
            var indexBeforeSetFont = _doc.CurrentFontIndex;
			_doc.SetFont(font, text);
            var indexAfterSetFont = _doc.CurrentFontIndex;

			// break text into blocks
			bool vertical = _doc.GetFontVertical(-1) && (Math.Abs(rotation-90) < 45 || Math.Abs(rotation-270) < 45);
			var blocks = _doc.GetFontBlocks(text, vertical);

			// adjust rotation and location for vertical flipping
			if (rotation != 0  && vertical)
			{
				// With a single block the rotation is changed so the vertical font draws upright:
				// near 270 it subtracts 270 (270 becomes 0), otherwise it adds 90 (90 becomes
				// 180).
				if (blocks.Count == 1)
				{
					if (rotation == 90 || rotation == 270)
					{
						if (XLTextLayout.IsVertical(blocks[0].Text))
						{
							// For vertical text at exactly 90 or 270 the origin moves a third of
							// the visible rectangle's width, right for 270 and left for 90; an
							// empty clip intersection falls back to the background rectangle.
							RectangleF rect = rcl.IsEmpty ? rc : RectangleF.Intersect(rc, rcl);
                            if (rect.IsEmpty)
                            {
								rect = rc;
                            }
							if (rotation == 270)
								pt = new PointF(pt.X + rect.Width / 3, pt.Y);
							else
								pt = new PointF(pt.X - rect.Width / 3, pt.Y);
						}
					}
					if (Math.Abs(rotation - 270) < 45)
						rotation -= 270;
					else
						rotation += 90;
				}
				else if (indexBeforeSetFont != indexAfterSetFont)
				{
					// text contains both horizontal and vertical parts, but font does not support it - switch to horizontal mode
					_doc.SetFontVertical(indexAfterSetFont, false);
					font = new Util.Font(font.Name, font.Size, font.Style);
					_doc.SetFont(font, text);
					blocks = _doc.GetFontBlocks(text, false);
				}
				else
				{
					// switch back to original font
					_doc.SetFontAsUsed(-1);

					font = new Util.Font(font.Name, font.Size, font.Style);
					_doc.SetFont(font, text);
					blocks = _doc.GetFontBlocks(text, false);
				}
			}

			// draw text
			if (text.Length > 0)
			{
				// get text alignment
				var align = HorizontalAlignment.Left;
				// Alignment bits as tested: both bits of 6 set mean center, bit 2 alone means
				// right, otherwise left.
				if ((_textAlign & 6) == 6)
					align = HorizontalAlignment.Center;
				else if ((_textAlign & 2) == 2)
					align = HorizontalAlignment.Right;
				// The right-to-left reading bit (0x100) switches on right-to-left output.
				var rtl = (_textAlign & 0x100) != 0;

				// get character widths, make sure they're positive
				float[] dx = null;
				if (lpdx != null)
				{
					var size = 0;
					float total = 0;
					dx = new float[lpdx.Length];
					for (int i = 0; i < lpdx.Length; i++)
					{
						// size tracks the smallest width seen so far, never below 1; a width of
						// zero or less drops all spacing unless the character is U+200E, or the
						// width is 0 while size is 1. E.g. {10, 9, 0} sets dx to null when the
						// third character is not U+200E.
						if (size == 0) size = lpdx[i];
						if (lpdx[i] <= 0 && lpdx[i] != size - 1 && text[i] != '\u200E')
						{
							dx = null;
							total = 0;
							break;
						}
						size = Math.Max(1, Math.Min(size, lpdx[i]));
						// Each advance is converted from metafile units with ConvertSize, and
						// dx[i] is filled in the same step.
						total += dx[i] = ConvertSize(new SizeF(lpdx[i], 0)).Width;
					}
				}
				// Unrotated, left-aligned, left-to-right text that starts near the left edge of a
				// rectangle tall enough for the font is centered vertically, e.g. Top 100, Height
				// 20, size 12 gives Y 104.
				if (!rtl && rotation == 0 && (_textAlign == 0) && pt.X > rc.X - font.Size/2 && pt.X < rc.X + font.Size &&  font.Size <= rc.Height)
				{
					pt = new PointF(pt.X, rc.Top + (rc.Height - font.Size)/2);
				}
				_doc.TextOut(blocks, _textBrush.Color, pt, align, rectClip, rtl, rotation, dx, _metaFont.WidthCoeff);
			}
			_doc._oldTextMeasure = false;
            if (saved)
            {
				_doc.Write("Q\r\n");
            }
        }

		protected override void EmfStretchDIBBits(BinaryReader br, IntPtr data, RectangleF rcImage, RectangleF rcClip, int dwRop, int offBmiSrc, int cbBmiSrc, int offBitsSrc, int cbBitsSrc)
        {
            // A skipped image is not drawn and the skip rectangle is cleared, so later images are
            // drawn as usual.
            if (!_rcSkipImage.IsEmpty && _rcSkipImage.IntersectsWith(rcImage))
            {
                _rcSkipImage = RectangleF.Empty; 
                return;
            }

            // PdfImageDIB reads the header and bits from a copy of the whole record buffer, using
            // the given offsets.
            var buf = ((MemoryStream)br.BaseStream).ToArray();
            var image = new PdfImageDIB(br, buf, offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc);
            if (!image.IsValid)
            {
                var bmi = image._bmi;
                var w = bmi.Width;
                var h = bmi.Height;

                // Skip SRCAND and SRCPAINT with masks
                if (bmi.BitCount == 1 && (dwRop == SRCAND || dwRop == SRCPAINT))
                {
                    return;
                }

                // A 32-bit SRCCOPY image is copied into a GcBitmap and drawn with the clip
                // rectangle.
                if (dwRop == SRCCOPY && bmi.BitCount == 32)
                {
                    using (var bmp = new GrapeCity.Documents.Imaging.GcBitmap(w, h, false))
                    {
                        image.SetBitmap(bmp);
                        _doc.DrawImage(bmp.ToImage(), rcImage, rcClip);
                    }
                    return;
                }

                // Other unparsed DIBs are drawn by GDI onto a Bitmap the size of the source, with
                // the metafile's stretch mode and raster operation, and that Bitmap is then placed
                // in the target rectangle.
                var bmpDC = new Bitmap(w, h);
                var g = Graphics.FromImage(bmpDC);
                try
                {
                    var hdc = g.GetHdc();
                    SetStretchBltMode(hdc, _stretchBltMode);
                    StretchDIBits(
                        hdc,
                        0, 0, w, h,
                        0, 0, w, h,
                        new IntPtr(data.ToInt64() + offBitsSrc - 8),
                        new IntPtr(data.ToInt64() + offBmiSrc - 8),
                        0,
                        dwRop
                    );
                    g.ReleaseHdc(hdc);
                }
                finally
                {
                    g?.Dispose();
                }
                _doc.DrawImage(bmpDC, rcImage, rcImage);
                return;
            }

            // The first monochrome SRCAND/SRCPAINT image is kept as a mask and nothing is drawn;
            // the next DIB decides how it is used.
            if (_mask == null && image.IsMonochrome && (dwRop == SRCAND || dwRop == SRCPAINT))
            {
                _mask = image;
                return;
            }

            // Without a pending mask, a mask-operation image one pixel wide or high is dropped.
            if (_mask == null && (image._bmi.biWidth == 1 || image._bmi.biHeight == 1) && (dwRop == SRCAND || dwRop == SRCPAINT))
            {
                // skip thin monochrome image (mask operation)
                return;
            }

            // check for masked image (drawn using two calls, with SCRAND and then ScRPAINT)
            if (_mask != null && image.Size == _mask.Size)
            {
                if (dwRop == SRCINVERT || dwRop == SRCAND)
                {
                    _mask.IsMask = true;
                    // The mask is added to the document first, and the stored copy is attached, so
                    // the image points at the document's instance.
                    var iImage = _doc.AddImage(_mask);
                    image.SetMask((PdfImageDIB)_doc.GetImageByIndex(iImage), dwRop == SRCAND);
                }
                if (dwRop == SRCPAINT && image.IsMonochrome)
                {
                    image = _mask; //  swap
                }
            }

            // handle flipping
            if (rcImage.Height < 0) image._vertRotate = true;
            if (rcImage.Width < 0) image._horzRotate = true;
            if (image.Mask is PdfImageDIB mask && (image._horzRotate || image._vertRotate))
            {
                // mask is assumed to be applied to non-rotated image, so it may need to be rotated here
                var mask2 = mask.Clone();
                mask2._vertRotate = image._vertRotate;
                mask2._horzRotate = image._horzRotate;
                image.Mask = mask2;
            }

            // regular DIB, draw it
            _doc.DrawImage(image, rcImage, rcClip);
            // Any pending mask is dropped once a DIB is drawn, whether or not it was used.
            _mask = null;
        }

		protected override void EmfFillRectangle(RectangleF rc)
        {
            // Every shape hook below paints inside a Clipper scope, so the current clip region
            // covers the shape and is removed afterwards.
            using (new Clipper(this))
            {
                _doc.FillRectangle(_brush, rc);
            }
        }

		protected override void EmfDrawLine(PointF pt1, PointF pt2)
        {
            using (new Clipper(this))
            {
                _doc.DrawLine(_pen, pt1, pt2);
            }
        }

		protected override void EmfDrawRectangle(RectangleF rc)
        {
            using (new Clipper(this))
            {
                // Rectangles, ellipses and round rectangles are filled with the current brush
                // first, then outlined with the pen on top.
                _doc.FillRectangle(_brush, rc);
                _doc.DrawRectangle(_pen, rc);
            }
        }

		protected override void EmfDrawEllipse(RectangleF rc)
        {
            using (new Clipper(this))
            {
                _doc.FillEllipse(_brush, rc);
                _doc.DrawEllipse(_pen, rc);
            }
        }

		protected override void EmfDrawRoundRectangle(RectangleF rc, SizeF corner)
        {
            using (new Clipper(this))
            {
                _doc.FillRectangle(_brush, rc, corner);
                _doc.DrawRectangle(_pen, rc, corner);
            }
        }

		protected override void EmfPieArc(RectangleF rc, float startAngle, float sweepAngle, bool pie, bool fill)
        {
            using (new Clipper(this))
            {
                if (pie)
                {
                    // A pie always draws its outline and is filled only when fill is set; an arc
                    // follows the same pattern.
                    if (fill) _doc.FillPie(_brush, rc, startAngle, sweepAngle);
                    _doc.DrawPie(_pen, rc, startAngle, sweepAngle);
                }
                else
                {
                    if (fill) _doc.FillArc(_brush, rc, startAngle, sweepAngle);
                    _doc.DrawArc(_pen, rc, startAngle, sweepAngle);
                }
            }
        }

		protected override void EmfPieArc(RectangleF rc, PointF ptlStart, PointF ptlEnd, bool pie, bool fill)
        {
            // Start and end points are turned into angles around the ellipse's center, scaling X
            // by height/width. E.g. rc (0,0,100,50), start (100,25), end (50,0): start 0, end -90;
            // counter-clockwise the end becomes 270 and the sweep is 270, clockwise the sweep is
            // -90.
            var radiusX = rc.Width / 2;
            var radiusY = rc.Height / 2;
            var centerX = rc.X + radiusX;
            var centerY = rc.Y + radiusY;
            var ratio = radiusY > 0 ? radiusY / radiusX : 1;
            var a1 = (float)Math.Atan2(ptlStart.Y - centerY, ratio * (ptlStart.X - centerX));
            var a2 = (float)Math.Atan2(ptlEnd.Y - centerY, ratio * (ptlEnd.X - centerX));
            var start = (float)Math.Round(a1 * 180 / Math.PI, 4);
            var end = (float)Math.Round(a2 * 180 / Math.PI, 4);
            if (_clockWiseArcs)
            {
                while (end > start) end -= 360;
            }
            else
            {
                while (end < start) end += 360;
            }
            // Identical start and end points mean a full 360-degree sweep.
            if (ptlStart.X == ptlEnd.X && ptlStart.Y == ptlEnd.Y)
            {
                end = start + 360;
            }
            EmfPieArc(rc, start, end - start, pie, fill);
        }

		protected override void EmfPolygon(PointF[] points, bool close)
        {
            using (new Clipper(this))
            {
                // Closed polygons are filled then outlined; open ones are drawn as connected lines
                // only.
                if (close)
                {
                    _doc.FillPolygon(_brush, points);
                    _doc.DrawPolygon(_pen, points);
                }
                else
                {
                    _doc.DrawLines(_pen, points);
                }
            }
        }

		protected override void EmfPolyBezier(PointF[] points)
        {
            using (new Clipper(this))
            {
                _doc.DrawBeziers(_pen, points);
            }
        }

		protected override void EmfPath(GraphicsPath path, bool close)
        {
            using (new Clipper(this))
            {
                if (close)
                {
                    _doc.FillPath(_brush, path);
                    // The extra argument to DrawPath is passed only for closed paths, after the
                    // fill.
                    _doc.DrawPath(_pen, path, true);
                }
                else
                {
                    _doc.DrawPath(_pen, path);
                }
            }
        }

		protected override void EmfPolyPolygon(PointF[][] points, bool close)
        {
            using (new Clipper(this))
            {
				// Length of the polygon whose points were last gathered into regPts; it is
				// compared with the next polygon's length to decide that a contained polygon needs
				// no separate drawing.
				int prevLen = -1;
				var count = points.GetLength(0);
                for (var i = 0; i < count; i++)
                {
                    var pointsn = points[i];
                    if (close)
                    {
                        bool drawn = false;
                        var regPts = new List<PointF>();
                        var rc = ClipRegion.GetBounds(pointsn);

                        // Each closed polygon is compared with every other polygon using point
                        // containment and bounding boxes, to decide whether it is skipped, written
                        // as a bare outline, or filled with another polygon cut out.
                        for (var j = 0; j < count; j++)
                        {
                            if (i != j)
                            {
                                if (ClipRegion.IsInside(points[j], pointsn))
                                {
									drawn = i == j+1 && pointsn.Length == prevLen;
                                }
                                else
                                {
                                    // For the next polygon in order, when IsInside holds for this
                                    // polygon against it, its points are kept to be cut out of
                                    // this polygon's fill.
                                    if (i == j - 1)
                                        if (ClipRegion.IsInside(pointsn, points[j]))
                                        {
                                            regPts.AddRange(points[j]);
											prevLen = pointsn.Length;
                                        }

                                    var rcn = ClipRegion.GetBounds(points[j]);
                                    if (!rc.Equals(rcn))
                                    {
                                        // When bounds differ and one contains the other by these
                                        // tests, this polygon's outline is written as
                                        // moveto/lineto commands with no painting operator, and
                                        // the polygon is marked drawn.
                                        if ((i == 0 && regPts.Count == 0 && rc.Contains(rcn)) || (i != j + 1 && rcn.Contains(rc)))
                                        {
                                            for (int m = 0; m < pointsn.Length; m++)
                                            {
                                                PointF pt = _doc.ConvertCoordinates(pointsn[m]);
                                                _doc.Write("{0} {1} {2}\r\n", _doc.FmtDouble(pt.X), _doc.FmtDouble(pt.Y), m == 0 ? 'm' : 'l');
                                            }
                                            drawn = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!drawn)
                        {
                            if (regPts.Count > 0)
                            {
                                // With collected points, both outlines become a clip using the
                                // even-odd rule (W*), so the kept polygon is cut out of the fill
                                // and stroke; q and Q limit that clip to this polygon.
                                _doc.Write("q\r\n");
                                for (var m = 0; m < pointsn.Length; m++)
                                {
                                    PointF pt = _doc.ConvertCoordinates(pointsn[m]);
                                    _doc.Write("{0} {1} {2}\r\n", _doc.FmtDouble(pt.X), _doc.FmtDouble(pt.Y), m == 0 ? 'm' : 'l');
                                }
                                for (var index = 0; index < regPts.Count; index++)
                                {
                                    PointF p = _doc.ConvertCoordinates(regPts[index]);
                                    _doc.Write("{0} {1} {2}\r\n", _doc.FmtDouble(p.X), _doc.FmtDouble(p.Y), index == 0 ? 'm' : 'l');
                                }
                                _doc.Write("W* n\r\n");
                            }

							_doc.FillPolygon(_brush, pointsn);
							_doc.DrawPolygon(_pen, pointsn);

							if (regPts.Count > 0)
							{
								_doc.Write("Q\r\n");
							}
						}
                    }
                    else
                    {
                        _doc.DrawLines(_pen, pointsn);
                    }
                }
            }
        }

		protected override void EmfDrawImage(RectangleF rc, Image img, GraphicsUnit unit)
        {
            using (new Clipper(this))
            {
                Metafile meta = img as Metafile;
                if (meta != null)
                {
                    // Nested metafiles are drawn through the document, passing whether the header
                    // type is anything other than plain EMF; other images are drawn into the same
                    // rectangle.
                    _doc.DrawMetafile(meta, rc, rc, meta.GetMetafileHeader().Type != MetafileType.Emf, unit);
                }
                else
                {
                    _doc.DrawImage(img, rc, rc);
                }
            }
        }

		protected override void EmfDrawString(string text, System.Drawing.Font font, Brush brush, RectangleF rc, StringFormat sf, float widthCoeff)
        {
            using (new Clipper(this))
            {
                // An empty rectangle means point placement at its location with the width
                // coefficient; otherwise the text is laid out in the rectangle without it.
                if (rc.IsEmpty)
                    _doc.DrawString(text, font, brush, rc.Location, sf, widthCoeff);
                else
                    _doc.DrawString(text, font, brush, rc, sf);
            }
        }

        #region ** Misc. members

		[EditorBrowsable(EditorBrowsableState.Never)]
		public RectangleF ApplyTransform(RectangleF rc)
        {
            // The rectangle is converted with ConvertCoordinates, scaled and offset by the
            // transform, then converted again; with no transform it is returned unchanged.
            if (_xform != null)
            {
                rc = _doc.ConvertCoordinates(rc);
                rc.X = rc.X * _xform[0] + _xform[2];
                rc.Y = rc.Y * _xform[1] + _xform[3];
                rc.Width *= _xform[0];
                rc.Height *= _xform[1];
                rc = _doc.ConvertCoordinates(rc);
            }
            return rc;
        }
        /// <summary>
        /// Scope object for a clip: its constructor writes q and the clip path, and Dispose writes
        /// the matching Q only if a q was written.
        /// </summary>
        internal class Clipper : IDisposable
        {
            private C1PdfDocument _doc;
            internal Clipper(PdfMetafileConverter owner)
            {
                _doc = null;
                // No clip region means nothing is written and Dispose does nothing.
                if (owner._clipRegion.IsEmpty == false)
                {
                    var rcRect = owner._clipRect;
                    var doc = owner._doc;
                    doc.Write("q\r\n");
                    // The document is stored right after q, so every later early return still gets
                    // its Q from Dispose.
                    _doc = doc;
                    // With no clip rectangle, the region's points become a polygon clip; otherwise
                    // the rectangle is used.
                    if (rcRect == RectangleF.Empty)
                    {
                        var pts = owner._clipRegion.GetPoints();
                        for (int i = 0; i < pts.Length; i++)
                        {
                            PointF pt = doc.ConvertCoordinates(pts[i]);
                            // Points beyond 14400 in either direction end the clip path early.
                            // The partial path is then discarded unclipped, and Dispose still writes the "Q".
                            if ((Math.Abs(pt.X) > 14400) || (Math.Abs(pt.Y) > 14400))
                            {
                                if (i > 0) doc.Write("n\r\n");
                                return;
                            }
                            doc.Write("{0} {1} {2}\r\n", doc.FmtDouble(pt.X), doc.FmtDouble(pt.Y), i == 0 ? 'm' : 'l');
                        }
                        doc.Write("W\r\nn\r\n");
                    }
                    else
                    {
                        RectangleF newRect = doc.ConvertCoordinates(rcRect);
                        if ((Math.Abs(newRect.Left) > 14400) || (Math.Abs(newRect.Top) > 14400)
                            || (Math.Abs(newRect.Width) > 14400) || (Math.Abs(newRect.Height) > 14400))
                            return;
                        // A rectangle past the 14400 range or starting left of or above -1 leaves
                        // the q open with no clip set.
                        if (newRect.Left < -1 || newRect.Top < -1) return;
                        doc.Write("{0} {1} {2} {3} re\r\nW\r\nn\r\n", doc.FmtDouble(newRect.Left), doc.FmtDouble(newRect.Top), doc.FmtDouble(newRect.Width), doc.FmtDouble(newRect.Height));
                    }
                    _doc = doc;
                }
            }
            void IDisposable.Dispose()
            {
                // Clearing _doc after writing Q makes a second Dispose write nothing.
                if (_doc != null)
                {
                    _doc.Write("Q\r\n");
                    _doc = null;
                }
            }
        }
        #endregion
    }
}
