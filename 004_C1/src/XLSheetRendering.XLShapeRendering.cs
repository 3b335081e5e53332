/*
 * Draws a picture shape into a given rectangle on the sheet renderer's rendering target; shapes
 * that are not pictures draw nothing. Render applies color mode, then brightness and contrast,
 * then rotation, then clipping, then a border, in that order. Rotations by whole quarter turns
 * rewrite the bitmap pixels themselves. Other angles push a transform around the rectangle's
 * center, which is popped before Render returns. DrawBorder widens the rectangle by half the
 * stroke before outlining it.
 */
using C1.Excel;
using C1.Util;
using GrapeCity.Documents.Imaging;
using System;
using System.Drawing;
using Vec2 = System.Numerics.Vector2;

internal class ShapeRenderer : IUsingRendering
{
    internal ShapeRenderer(XLShape shape, XLSheetRendering renderer)
    {
        SheetRendering = renderer;
        Shape = shape;
    }

    public IRendering Rendering => SheetRendering.Rendering;

    #region Member Objects

    internal XLSheetRendering SheetRendering { get; private set; }
    internal XLShape Shape { get; private set; }
    internal XLSheet Sheet => SheetRendering._sheet;
    internal C1XLBook Book => Sheet.Book;

    #endregion

    #region Rendering

    public void Render(RectangleF rect)
    {
        var p = Shape as XLPictureShape;
        if (p != null)
        {
            GrapeCity.Documents.Drawing.Image img = p.Image;

            // The sheet-wide black-and-white setting overrides the picture's own view type, so
            // grayscale is used only when that setting is off.
            if (SheetRendering.BlackAndWhite || p.ViewType == XLPictureViewType.BlackAndWhite)
                img = SvgRendering.ToBlackWhiteImage(img);
            else if (p.ViewType == XLPictureViewType.GrayScale)
                img = SvgRendering.ToGrayscaleImage(img);

            // Clip values are in twips and are converted once into rendering units.
            var l = SheetRendering._fromTwips(p.LeftClip);
            var t = SheetRendering._fromTwips(p.TopClip);
            var r = SheetRendering._fromTwips(p.RightClip);
            var b = SheetRendering._fromTwips(p.BottomClip);

            if (p.Contrast != 0.5f || p.Brightness != 0.5f)
            {
                // Maps the 0..1 setting onto -255..255 around a neutral 0.5, e.g. 0.75 gives 255 *
                // 0.25 / 0.5 = 127.5, which rounds to 128; the effect is skipped when both values
                // are exactly neutral.
                var brightness = (int)Math.Round(255.0f * (p.Brightness - 0.50f) / (1.0f - 0.50f));
                var contrast = (int)Math.Round(255.0f * (p.Contrast - 0.50f) / (1.0f - 0.50f));
                GcBitmap bmp = img.ToGcBitmap();
                bmp.ApplyEffect(BrightnessContrastEffect.Get(brightness, contrast));
                img = SvgRendering.ToImage(bmp);
            }

            float angle = p.Rotation;
            if (angle != 0)
            {
                // Any multiple of 90 takes this branch and turns one quarter step per 90 degrees,
                // clockwise for positive and counterclockwise for negative angles.
                if (Math.Abs(angle % 90) == 0)
                {
                    FlipRotateAction a =
                        angle > 0 ? FlipRotateAction.Rotate90 : FlipRotateAction.Rotate270;
                    // Whole turns are dropped, e.g. 450 gives 5 % 4 = 1 turn and -180 gives 2
                    // turns of Rotate270.
                    int turns = Math.Abs((int)(angle / 90)) % 4;
                    for (int i = 0; i < turns; i++)
                    {
                        GcBitmap bb = img.ToGcBitmap();
                        // The target swaps width and height, and each pass reads the bitmap
                        // produced by the previous pass.
                        GcBitmap bbb = new GcBitmap(bb.PixelHeight, bb.PixelWidth, true, 96, 96);

                        int w = bb.PixelWidth, h = bb.PixelHeight;
                        for (int y = 0; y < h; y++)
                        {
                            for (int x = 0; x < w; x++)
                            {
                                if (a == FlipRotateAction.Rotate90)
                                    bbb[h - y - 1, x] = bb[x, y];
                                else
                                    bbb[y, w - x - 1] = bb[x, y];
                            }
                        }
                        img = SvgRendering.ToImage(bbb);
                    }
                }
                else
                {
                    // Angles are folded into the range of plus or minus 90, e.g. 30 stays 30 while
                    // 120 gives (-120) % 90 = -30 degrees.
                    var radians = (float)((angle % 180 > 90 ? -angle % 90 : angle % 90) * Math.PI / 180.0);
                    var m1 = System.Numerics.Matrix3x2.CreateTranslation(new Vec2(GraphicsRendering.Snap(rect.X + rect.Width / 2.0f),
                        GraphicsRendering.Snap(rect.Y + rect.Height / 2.0f)));
                    var m2 = System.Numerics.Matrix3x2.CreateRotation(radians);
                    // Rotation is applied before translation, so the image turns about the snapped
                    // center of the rectangle; the rectangle is then redefined around the origin
                    // to match.
                    Rendering.PushTransform(System.Numerics.Matrix3x2.Multiply(m2, m1));
                    rect = new RectangleF(-rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height);
                }
            }

            if (l > 0 || t > 0 || r > 0 || b > 0)
            {
                SizeF size = SheetRendering.PhysicalToLogical(p.ImageSize);

                // The insets are in image-size coordinates and are scaled onto the drawn rectangle,
                // so the width shrinks by both the left and the right clip.
                float sx = rect.Width / size.Width, sy = rect.Height / size.Height;
                // Example: an image 100 wide drawn 200 wide gives sx = 2, so left and right clips
                // of 10 place the clip at rect.X + 20 with width 160.
                Rendering.PushClipRect(rect.X + l * sx, rect.Y + t * sy,
                    (size.Width - l - r) * sx, (size.Height - t - b) * sy);
                Rendering.DrawImage(img, rect.X, rect.Y, rect.Width, rect.Height);
                Rendering.PopClip();
            }
            else
            {
                Rendering.DrawImage(img, rect.X, rect.Y, rect.Width, rect.Height);
            }

            // set line style for border
            if (p.LineWidth > 0 && p.LineColor != Color.Transparent)
            {
                // The border uses the possibly rotated rectangle and is drawn after the clip is
                // popped, so it turns with the image but is never cut by the clip.
                DrawBorder(rect, p.LineWidth / 20.0f, p.DashedLineStyle, p.LineColor);
            }

            // This is the same condition as the push above; the two must stay in step or the
            // transform stack is left unbalanced.
            if (angle != 0 && Math.Abs(angle % 90) != 0)
            {
                Rendering.PopTransform();
            }
        }
    }


    internal void DrawBorder(RectangleF rect, float lineWidth, XLShapeDashedLineStyle dashStyle, Color lineColor)
    {
        // Moves each edge out by half the stroke so the stroke, centered on the path, lies outside
        // the image, e.g. width 2 widens each side by 1.
        float xx = lineWidth / 2.0f;
        float left = rect.Left - xx;
        float top = rect.Top - xx;
        float right = rect.Right + xx;
        float bottom = rect.Bottom + xx;
        var pen = XLSheetRendering.CreateBorderPen(lineWidth, dashStyle, lineColor);
        Rendering.SetStroke(pen);
        // A transparent fill keeps the image under the rectangle visible, so only the outline is
        // drawn.
        Rendering.SetFill(Color.Transparent);
        Rendering.DrawRect(left, top, (right - left), (bottom - top));
    }


    #endregion
}
