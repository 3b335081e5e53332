/*
 * Implements ISimpleDrawer on top of a GDI+ Graphics, drawing lines, circles, point symbols,
 * images and aligned text onto the device. Most shapes are first tested against the visible clip
 * bounds, and most drawing calls swallow their exceptions. Unit conversions between points, pixels
 * and the page unit drive both font sizing and the size of off-screen bitmaps. DrawViaBuffer ties
 * these together: a nested buffer owns a second SimpleGraphicsDrawer translated to the visible
 * part of the target rectangle, the caller's DrawMethod paints into it, and the bitmap is then
 * drawn back onto this device.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using DrawGp;

namespace Evdania.Gui.Controls.CrossSectionChart
{
  /// <summary>
  ///   Can draw simple graphics on provided graphics device
  /// </summary>
  internal sealed class SimpleGraphicsDrawer : ISimpleDrawer
  {
    #region Classes

    /// <summary>
    /// Wraps a GDI+ container: the constructor calls BeginContainer, and Dispose calls
    /// EndContainer, which restores the clip, transform and quality settings changed in between.
    /// Dispose nulls both fields, so a second call does nothing.
    /// </summary>
    private class GraphicsContainerToken : IOperationToken
    {
      private GraphicsContainer m_container;
      private Graphics m_graphics;

      public GraphicsContainerToken(Graphics graphics)
      {
        m_graphics = graphics;
        m_container = m_graphics.BeginContainer();
      }

      public void Dispose()
      {
        if (m_container != null)
          m_graphics?.EndContainer(m_container);

        m_graphics = null;
        m_container = null;
      }
    }

    /// <summary>
    /// Works out which part of an output rectangle lies inside the parent drawer's visible bounds
    /// and prepares a transparent bitmap of that size. This base form never sets Drawer, so it only
    /// yields a blank bitmap.
    /// </summary>
    private class BackgroundDrawingBuffer : ISimpleDrawingBuffer
    {
      private SimpleGraphicsDrawer m_parentDrawer;
      private Rectangle m_outputRectangle;

      public BackgroundDrawingBuffer(SimpleGraphicsDrawer parentDrawer, Rectangle rectangle)
      {
        m_parentDrawer = parentDrawer;
        m_outputRectangle = rectangle;
        // Computed once here, so later clip changes on the parent do not update it.
        VisibleRectanglePart = FindVisibleAreaBoundary();
      }

      public virtual void InitializeBuffer(IFogBitmap bufferBitmap)
      {
        InitializeBufferBitmap(bufferBitmap);
      }

      public Rectangle VisibleRectanglePart { get; private set; }
      public ISimpleDrawer Drawer { get; protected set; }

      private Rectangle FindVisibleAreaBoundary()
      {
        var graphicsBounds = Rectangle.Round(m_parentDrawer.GetVisibleBoundsRectangle());
        Rectangle visibleRectangle = new Rectangle();

        // With no overlap the default empty rectangle is returned, which InitializeBufferBitmap
        // treats as nothing to draw. Example: output (0,0,200,100) against bounds (50,0,400,300)
        // gives (50,0,150,100).
        if (m_outputRectangle.IntersectsWith(graphicsBounds))
        {
          visibleRectangle = Rectangle.Intersect(m_outputRectangle, graphicsBounds);
        }

        return visibleRectangle;
      }

      private void InitializeBufferBitmap(IFogBitmap bufferBitmap)
      {
        // An invisible area gets no bitmap: the supplied one is disposed and the method returns.
        if (VisibleRectanglePart.IsEmpty)
        {
          bufferBitmap.Dispose();
          return;
        }

        // The visible size is in page units, so it is converted to device pixels before the bitmap
        // is created.
        Size visibleRectangleSize = m_parentDrawer.AdjustBitmapSizeForGraphics(VisibleRectanglePart.Size);
        bufferBitmap.CreateTransparentBitmap(visibleRectangleSize, m_parentDrawer.Graphics);
      }
      
      #region IDisposable implementation
      public virtual void Dispose()
      {
        VisibleRectanglePart = Rectangle.Empty;
        m_outputRectangle = Rectangle.Empty;
        m_parentDrawer = null;
      }
      #endregion
    }

    /// <summary>
    /// Adds a working Drawer over the prepared bitmap, so a DrawMethod can paint into it using the
    /// same coordinates as the parent drawer.
    /// </summary>
    private class SimpleDrawingBuffer : BackgroundDrawingBuffer
    {
      public SimpleDrawingBuffer(SimpleGraphicsDrawer parentDrawer, Rectangle rectangle)
        : base(parentDrawer, rectangle)
      {
      }

      public override void InitializeBuffer(IFogBitmap bufferBitmap)
      {
        base.InitializeBuffer(bufferBitmap);
        
        if (bufferBitmap.Bitmap != null)
        {
          // The new Graphics belongs to the nested drawer and is released when that drawer is
          // disposed.
          var graphics = Graphics.FromImage(bufferBitmap.Bitmap);
          // Translating by the negative visible origin maps parent coordinates onto the bitmap.
          // With VisibleRectanglePart at (50,20), a point drawn at (50,20) lands on bitmap pixel
          // (0,0).
          Drawer = new SimpleGraphicsDrawer(graphics);
          ((SimpleGraphicsDrawer)Drawer).Graphics.TranslateTransform(-VisibleRectanglePart.X, -VisibleRectanglePart.Y);
        }
      }
      
      #region IDisposable implementation
      /// <summary>
      /// Disposing the nested drawer also disposes the Graphics made over the bitmap. DrawViaBuffer
      /// leaves its using block, and so runs this, before it draws the bitmap back.
      /// </summary>
      public override void Dispose()
      {
        ((SimpleGraphicsDrawer)Drawer)?.Graphics.ResetTransform();
        ((SimpleGraphicsDrawer)Drawer)?.Dispose();
        Drawer = null;
        base.Dispose();
      }
      #endregion
    }
    #endregion

    #region ctor

    ///<summary>
    ///  <para>Initializes a new instance of the <see cref="SimpleGraphicsDrawer"/> class</para>
    ///</summary>
    ///<param name="graphics">Device context for drawing</param>
    public SimpleGraphicsDrawer(Graphics graphics)
    {
      // The supplied Graphics becomes owned by this drawer: its smoothing mode is changed here,
      // and Dispose disposes it.
      Graphics = graphics;
      Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      ScaleSymbolsAccordingToUnits = true;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Symbols should scale in real coordinate system
    /// </summary>
    public bool ScaleSymbolsAccordingToUnits { get; set; }

    /// <summary>
    /// Device context for drawing
    /// </summary>
    public Graphics Graphics { get; set; }

    /// <summary>
    /// Compared with 1 in DrawFromBufferBitmap to choose between a recoloured and a plain blit of
    /// the buffer.
    /// </summary>
    private float Transparency { get; set; }

    #endregion

    #region Public methods
    
    /// <summary>
    /// Clipping to the visible bounds is left to DrawingLine, which receives them together with the
    /// line setting.
    /// </summary>
    public void DrawLine(Point start, Point end, IFOGLineSetting setting)
    {
      var drawer = new DrawingLine(start, end);
      drawer.Draw(Graphics, GetVisibleBoundsRectangle(), setting);
    }

    /// <summary>
    /// The symbol size is used as the circle radius. Passing an IAreaSetting selects the overload
    /// that fills the circle and then outlines it.
    /// </summary>
    public void DrawPoint(Point location, int symbolSize, IAreaSetting setting)
    {
      DrawCircle(location, symbolSize, setting);
    }

    public void DrawCircle(Point location, int radius, IFOGLineSetting setting)
    {
      try
      {
        // A zero radius draws a dot sized by the pen width, and any other radius draws an outline.
        // Exceptions, including one from a null setting, are swallowed.
        if (radius != 0)
          DrawRealCircle(radius, location, setting.Width);
        else
          DrawRealPoint(location, setting);
      }
      catch
      {
      }
    }

    private void DrawRealCircle(int radius, Point location, int width)
    {
      // The container keeps the smoothing change local, so every exit path must call EndContainer,
      // as the early return below does.
      var gc = Graphics.BeginContainer();
      Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      var circleRect = new Rectangle(location.X - radius, location.Y - radius, 2 * radius, 2 * radius);

      // Circles whose bounding box does not touch the visible bounds are skipped. Example:
      // location (10,10) with radius 5 gives the box (5,5,10,10).
      if (!RectangleFitsGraphics(circleRect))
      {
        Graphics.EndContainer(gc);
        return;
      }

      // The outline is stroked with a solid black pen of the given width.
      using (var blackPen = new Pen(Color.Black, width))
      {
        blackPen.DashStyle = DashStyle.Solid;
        Graphics.DrawEllipse(blackPen, circleRect);
      }

      Graphics.EndContainer(gc);
    }

    private void DrawRealPoint(Point location, IFOGLineSetting setting)
    {
      // Only the centre is tested, so a wide dot centred just outside the visible bounds is not
      // drawn at all.
      if (!PointFitsGraphics(location.X, location.Y))
        return;

      using (var blackPen = new Pen(setting.Color, setting.Width))
      {
        blackPen.DashStyle = DashStyle.Solid;
        // A one-unit horizontal stroke centred on the location; the pen width sets its vertical
        // thickness.
        Graphics.DrawLine(blackPen, location.X - 0.5f, location.Y, location.X + 0.5f, location.Y);
      }
    }

    /// <summary>
    /// Fills the disc only; the outline comes from the IFOGLineSetting overload.
    /// </summary>
    private void DrawCircle(Point location, int radius, Color color)
    {
      try
      {
        var circleRect = new Rectangle(location.X - radius, location.Y - radius, 2 * radius, 2 * radius);

        if (RectangleFitsGraphics(circleRect))
        {
          using (var brush = new SolidBrush(color))
          {
            Graphics.FillEllipse(brush, circleRect);
          }
        }
      }
      catch
      {
      }
    }

    public void DrawCircle(Point location, int radius, IAreaSetting setting)
    {
      // The disc is filled with the border colour first, and the border setting is applied
      // afterwards, so the fill does not cover the outline.
      DrawCircle(location, radius, setting.Border.Color);
      DrawCircle(location, radius, setting.Border);
    }

    public void DrawImage(Image image, Rectangle rectangle)
    {
      try
      {
        // Images get no visibility test, and failures such as a null or disposed image are
        // swallowed.
        Graphics.DrawImage(image, rectangle);
      }
      catch
      {
      }
    }

    private ITextBinding CreateDefaultTextBinding(Point location)
    {
      // Centring on both axes makes the location the middle of the text.
      return new TextBinding(location, StringAlignment.Center, StringAlignment.Center);
    }

    private void DrawString(ITextBinding binding, string text, ITextSetting setting)
    {
      DrawHorizontalString(binding, text, setting);
    }

    public void DrawHorizontalString(Point location, string text, ITextSetting setting)
    {
      DrawHorizontalString(CreateDefaultTextBinding(location), text, setting);
    }

    public void DrawHorizontalString(ITextBinding binding, string text, ITextSetting setting)
    {
      // Null or empty text draws nothing and is not measured.
      if (string.IsNullOrEmpty(text)) return;

      try
      {
        StringFormat format = GetHorizontalStringFormat(binding);

        // The visibility test runs before any font or brush is created, so text off screen costs
        // only one measurement.
        if (IsStringInvisible(text, binding.Location, setting, format))
          return;

        // The rounded copy is disposed here, and the caller's font is left untouched.
        using (var font = CopyFontRoundingFontSize(setting.Font))
        using (var brush = new SolidBrush(setting.Color))
        {
          DrawStringInternal(text, font, brush, binding.Location, format);
        }
      }
      catch
      {
      }
    }

    private void DrawStringInternal(string text, Font font, Brush brush, Point location, StringFormat stringFormat)
    {
      // The container restores the previous TextRenderingHint after drawing; meanwhile glyphs are
      // drawn grid-fitted at one bit per pixel, without anti-aliasing.
      GraphicsContainer gc = Graphics.BeginContainer();
      Graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
      Graphics.DrawString(text, font, brush, location.X, location.Y, stringFormat);
      Graphics.EndContainer(gc);
    }

    private static StringFormat GetHorizontalStringFormat(ITextBinding binding)
    {
      // NoClip lets glyphs extend past the layout point. The binding supplies both alignments,
      // with LineAlignment being the vertical one.
      return new StringFormat
             {
               FormatFlags = StringFormatFlags.NoClip,
               LineAlignment = binding.VerticalAlignment,
               Alignment = binding.HorizontalAlignment
             };
    }

    private Size GetStringSize(string text, ITextSetting setting)
    {
      return GetStringSize(text, setting.Font);
    }

    private bool IsStringInvisible(string text, Point location, ITextSetting setting, StringFormat stringFormat)
    {
      Rectangle stringRect = GetStringExtent(text, location, setting, stringFormat);

      // Text counts as visible when its centre, its bottom-right corner or its top-left corner
      // lies inside the visible bounds; no other points are tested. Example: extent (80,45,40,10)
      // tests (100,50), (120,55) and (80,45).
      return !(
          PointFitsGraphics((stringRect.Right + stringRect.Left) / 2, (stringRect.Bottom + stringRect.Top) / 2) ||
          PointFitsGraphics(stringRect.Right, stringRect.Bottom) ||
          PointFitsGraphics(stringRect.Left, stringRect.Top)
        );
    }

    private Rectangle GetStringExtent(string text, Point location, ITextSetting setting, StringFormat stringFormat)
    {
      Size stringSize = GetStringSize(text, setting);
      // FormatFlags is compared for equality with DirectionVertical alone. Formats built by
      // GetHorizontalStringFormat carry NoClip, so width stays horizontal and height vertical.
      int xFromCenter = stringFormat.FormatFlags != StringFormatFlags.DirectionVertical ? stringSize.Width : stringSize.Height;
      int yFromCenter = stringFormat.FormatFlags != StringFormatFlags.DirectionVertical ? stringSize.Height : stringSize.Width;

      // Example: location (100,50) and size 40x10, centred both ways, give stringX 80 and stringY
      // 45.
      int stringX = GetTextNearCoordinate(location.X, xFromCenter, stringFormat.Alignment);
      int stringY = GetTextNearCoordinate(location.Y, yFromCenter, stringFormat.LineAlignment);

      return new Rectangle(stringX, stringY, stringSize.Width, stringSize.Height);
    }

    private int GetTextNearCoordinate(int originalCoordinate, int textDimention, StringAlignment stringAlignment)
    {
      // Near keeps the coordinate, Center subtracts half the size using integer division (41 gives
      // 20), and Far subtracts the whole size.
      if (stringAlignment == StringAlignment.Center)
      {
        originalCoordinate -= textDimention / 2;
      }
      else if (stringAlignment == StringAlignment.Far)
      {
        originalCoordinate -= textDimention;
      }

      return originalCoordinate;
    }

    public Size GetStringSize(string text, Font font)
    {
      // This 1x1 size is returned whenever measuring fails or there is no way to measure.
      var extents = new Size(1, 1);
      try
      {
        if (Graphics != null)
        {
          using (var realFont = CopyFontRoundingFontSize(font))
          {
            GraphicsContainer cont = Graphics.BeginContainer();
            Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            // Measured with the rounded font, an anti-aliased hint and the typographic format,
            // from RenderingOrigin. ToSize truncates, so a width of 40.9 becomes 40.
            extents = Graphics.MeasureString(text, realFont, Graphics.RenderingOrigin, StringFormat.GenericTypographic).ToSize();
            Graphics.EndContainer(cont);
          }
        }
        else
        {
          try
          {
            // Without a device, a temporary bitmap supplies a Graphics whose page unit matches the
            // font, and the unrounded font is measured.
            using (var bitmap = Bitmaps.GetTransparentBitmap(null))
            using (var g = global::System.Drawing.Graphics.FromImage(bitmap))
            {
              g.PageUnit = font.Unit;
              extents = g.MeasureString(text, font).ToSize();
            }
          }
          catch
          {
          }
        }
      }
      catch
      {
      }

      return extents;
    }

    private Font CopyFontRoundingFontSize(Font font)
    {
      Font realFont;
      try
      {
        FontStyle style = font.Style;
        string name = font.Name;
        // Math.Round uses banker's rounding, so 10.5 becomes 10 and 11.5 becomes 12.
        float size = (float)Math.Round(font.Size);
        // With unit scaling on, the font keeps its own unit. Otherwise its size is read in the
        // device's page unit, so a 10 point font becomes 10 units of PageUnit.
        GraphicsUnit unit = ScaleSymbolsAccordingToUnits ? font.Unit : Graphics.PageUnit;
        // GDI+ fonts cannot be created in Display units, so that unit is mapped to Pixel.
        unit = (unit == GraphicsUnit.Display) ? GraphicsUnit.Pixel : unit;
        try
        {
          realFont = new Font(name, size, style, unit);
        }
        catch (Exception)
        {
          realFont = new Font(name, size, style, unit);
        }
      }
      catch (Exception)
      {
        // Any failure, such as a null font, falls back to 10-unit Tahoma, in points or pixels
        // depending on the same scaling flag.
        realFont = ScaleSymbolsAccordingToUnits
                     ? new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Point)
                     : new Font("Tahoma", 10, FontStyle.Regular, GraphicsUnit.Pixel);
      }

      // The caller owns the returned font and must dispose it.
      return realFont;
    }

    public bool PointFitsGraphics(float x, float y)
    {
      // RectangleF.Contains includes the left and top edges but excludes the right and bottom
      // ones.
      return GetVisibleBoundsRectangle().Contains(x, y);
    }

    public bool RectangleFitsGraphics(Rectangle rect)
    {
      RectangleF vis = GetVisibleBoundsRectangle();
      // The visible bounds are rounded to whole units before the overlap test, and edges that only
      // touch do not count as intersecting.
      return rect.IntersectsWith(Rectangle.Round(vis));
    }

    public RectangleF GetVisibleBoundsRectangle()
    {
      // Both factors stay 1 here, so the clip rectangle below is returned as it is.
      var koeffX = 1.0f;
      var koeffY = 1.0f;

      // VisibleClipBounds is given in world coordinates, so it follows any translation applied to
      // this Graphics, such as a buffer drawer's.
      var clip = SubAreaUtils.CloneRectangle(Graphics.VisibleClipBounds);

      return (koeffX != 1.0f || koeffY != 1.0f)
                 ? RectangleF.FromLTRB(clip.Left / koeffX, clip.Top / koeffY, clip.Right / koeffX, clip.Bottom / koeffY)
                 : clip;
    }

    public float CalculatePixelsInUnit(bool byX)
    {
      // Uses the device resolution and the current page unit. PageScale is not included; callers
      // multiply it in, as AdjustBitmapSizeForGraphics does.
      return CalculatePixelsInUnit(Graphics.PageUnit, Graphics.DpiX, Graphics.DpiY, byX);
    }

    /// <summary>
    /// How many pixels in one unit. GraphicsUnit.Display, GraphicsUnit.Pixel and GraphicsUnit.World are not adjusted.
    /// </summary>
    public float CalculatePixelsInUnit(GraphicsUnit unit, float dpiX, float dpiY, bool byX)
    {
      float k = 1.0f;

      // Example at 96 dpi: Inch gives 96, Point gives 96/72 = 1.333 and Millimeter gives 96/25 =
      // 3.84. Units not listed, such as Document, keep 1.
      if (unit == GraphicsUnit.Display || unit == GraphicsUnit.Pixel || unit == GraphicsUnit.World)
      {
        k = 1.0f;
      }
      else if (unit == GraphicsUnit.Inch)
      {
        k = byX ? dpiX : dpiY;
      }
      else if (unit == GraphicsUnit.Point)
      {
        k = byX ? dpiX / 72.0f : dpiY / 72.0f;
      }
      else if (unit == GraphicsUnit.Millimeter)
      {
        k = byX ? dpiX / 25.0f : dpiY / 25.0f;
      }

      return k;
    }

    public float PointsPerUnit
    {
      get
      {
        // The two resolutions are averaged, so 96 by 120 dpi counts as 108.
        var dpi = (Graphics.DpiX + Graphics.DpiY) / 2;
        return CalculatePointsInUnit(Graphics.PageUnit, dpi);
      }
    }

    public int ConvertFromPointsToUnits(float valueInPoints)
    {
      // Truncates toward zero. With Pixel units at 96 dpi, 12 points is 12 / 0.75 = 16, and 10
      // points is 13.33, giving 13.
      return (int)(valueInPoints / PointsPerUnit);
    }

    /// <summary>
    /// How many points in one unit.
    /// </summary>
    private static float CalculatePointsInUnit(GraphicsUnit unit, float dpi)
    {
      float k = 1.0f;

      // At 96 dpi one pixel counts as 0.75 points; millimetres are fixed at 2.88 points.
      if (unit == GraphicsUnit.Display || unit == GraphicsUnit.Pixel || unit == GraphicsUnit.World)
      {
        k = 72.0f / dpi;
      }
      else if (unit == GraphicsUnit.Inch)
      {
        k = 72;
      }
      else if (unit == GraphicsUnit.Point)
      {
        k = 1.0f;
      }
      else if (unit == GraphicsUnit.Millimeter)
      {
        k = 2.88f;
      }

      return k;
    }
    #endregion

    #region Public methods
    public void CopyAttributesFrom(ISimpleDrawer drawer)
    {
      // Settings are copied only from another SimpleGraphicsDrawer; any other drawer is ignored.
      // Clip and transform are not among the copied settings.
      if (drawer is SimpleGraphicsDrawer)
      {
        var realDrawer = ((SimpleGraphicsDrawer)drawer);
        Graphics.CompositingQuality = realDrawer.Graphics.CompositingQuality;
        Graphics.InterpolationMode = realDrawer.Graphics.InterpolationMode;
        Graphics.PageScale = realDrawer.Graphics.PageScale;
        Graphics.PageUnit = realDrawer.Graphics.PageUnit;
        Graphics.PixelOffsetMode = realDrawer.Graphics.PixelOffsetMode;
        Graphics.RenderingOrigin = realDrawer.Graphics.RenderingOrigin;
        Graphics.SmoothingMode = realDrawer.Graphics.SmoothingMode;
        Graphics.TextContrast = realDrawer.Graphics.TextContrast;
        Graphics.TextRenderingHint = realDrawer.Graphics.TextRenderingHint;
      }
    }

    public IOperationToken RequestOutputClipingWithIntersection(RectangleF clipRectangle)
    {
      // The container is opened before the clip is set, so disposing the token restores the
      // earlier clip. Callers must dispose it to end the clipping.
      var token = new GraphicsContainerToken(Graphics);
      SetGraphicsClipWithIntersection(clipRectangle);
      return token;
    }

    private void DrawFromBufferBitmap(Rectangle rectangle, IFogBitmap bufferBitmap)
    {
      try
      {
        // The matrix zeroes red, green and blue, keeps alpha and adds 0.5 to each colour channel,
        // so every pixel is drawn mid-grey with its original alpha.
        if (Transparency != 1)
        {
          ImageAttributes imgAttributes = new ImageAttributes();
          ColorMatrix clrMatrix = new ColorMatrix(new[]
                                                  {
                                                    new[] {0f, 0f, 0f, 0f, 0.0f},
                                                    new[] {0f, 0f, 0f, 0f, 0.0f},
                                                    new[] {0f, 0f, 0f, 0f, 0.0f},
                                                    new[] {0f, 0f, 0f, 1f, 0.0f},
                                                    new[] {0.5f, 0.5f, 0.5f, 0f, 1f}
                                                  });
          imgAttributes.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
          Bitmaps.DrawBitmap(Graphics, rectangle, bufferBitmap.Bitmap, imgAttributes);
        }
        else
        {
          Bitmaps.DrawBitmap(Graphics, rectangle, bufferBitmap.Bitmap);
        }
      }
      catch (Exception)
      {

      }
    }

    private void SetGraphicsClipWithIntersection(RectangleF newClip)
    {
      RectangleF visibleBounds = GetVisibleBoundsRectangle();
      // The new clip can only narrow the visible area. With no overlap the intersection is empty,
      // and nothing drawn afterwards appears.
      RectangleF intersection = RectangleF.Intersect(visibleBounds, newClip);
      Graphics.SetClip(intersection, CombineMode.Replace);
    }

    private ISimpleDrawingBuffer CreateDrawingBuffer(Rectangle rectangle, IFogBitmap bufferBitmap)
    {
      var graphicsBuffer = new SimpleDrawingBuffer(this, rectangle);
      graphicsBuffer.InitializeBuffer(bufferBitmap);
      // Null tells DrawViaBuffer that no bitmap is available to draw into.
      return (bufferBitmap.Bitmap != null) ? graphicsBuffer : null;
    }

    private ISimpleDrawingBuffer CreateEmptyBuffer(Rectangle rectangle, IFogBitmap bufferBitmap)
    {
      // This buffer has no Drawer. It only creates a blank transparent bitmap, or disposes the
      // supplied one when nothing is visible.
      var graphicsBuffer = new BackgroundDrawingBuffer(this, rectangle);
      graphicsBuffer.InitializeBuffer(bufferBitmap);
      return graphicsBuffer;
    }

    private Size AdjustBitmapSizeForGraphics(Size suggestedBitmapSize)
    {
      int outputWidth = 1;
      int outputHeight = 1;
      try
      {
        var pixelsInUnitX = Graphics.PageScale * CalculatePixelsInUnit(true);
        var pixelsInUnitY = Graphics.PageScale * CalculatePixelsInUnit(false);

        // Ceiling rounds partial pixels up: 100 points at PageScale 1 and 96 dpi is 133.33 pixels,
        // so 134. Any failure leaves the size at 1x1.
        outputWidth = (int)Math.Ceiling(suggestedBitmapSize.Width * pixelsInUnitX);
        outputHeight = (int)Math.Ceiling(suggestedBitmapSize.Height * pixelsInUnitY);
      }
      catch (Exception)
      {
        // ignored
      }

      return new Size(outputWidth, outputHeight);
    }

    ///<summary>
    /// Draw indirectly
    ///</summary>
    ///<param name="doDrawing">DrawMethod object</param>
    ///<param name="bufferBitmap">Frame buffer</param>
    ///<param name="bufferBitmapIsObsolete">True to recalculate bitmap</param>
    public void DrawViaBuffer(DrawMethod doDrawing, IFogBitmap bufferBitmap, bool bufferBitmapIsObsolete, Rectangle rectangle)
    {
      // The bitmap size is compared in device pixels. A change of page unit, scale or resolution
      // therefore forces a redraw even when the rectangle is unchanged.
      Size suggestedSize = AdjustBitmapSizeForGraphics(rectangle.Size);

      Rectangle drawingRectangle;

      // The cached bitmap is reused only when it is not marked obsolete and already has the
      // suggested pixel size.
      if (bufferBitmapIsObsolete || !bufferBitmap.IsSameSize(suggestedSize.Width, suggestedSize.Height))
      {
        if (doDrawing == null)
        {
          // Without a drawing method the bitmap is reset to a blank transparent one, or disposed
          // when nothing is visible.
          drawingRectangle = CreateEmptyBuffer(rectangle, bufferBitmap).VisibleRectanglePart;
        }
        else
        {
          using (var subGraphics = CreateDrawingBuffer(rectangle, bufferBitmap))
          {
            // With no bitmap nothing can be drawn, so the method returns without blitting.
            if (subGraphics == null) return;

            drawingRectangle = subGraphics.VisibleRectanglePart;
            // The delegate draws in this drawer's coordinates, and the buffer's translation maps
            // them onto the bitmap. Leaving the using block disposes the buffer's Graphics before
            // the blit below.
            doDrawing(subGraphics.Drawer);
          }
        }
      }
      else
      {
        // A reused bitmap is drawn into the whole rectangle, whereas a freshly rendered one is
        // placed only on the visible part it was rendered for.
        drawingRectangle = rectangle;
      }

      if (bufferBitmap.Bitmap != null)
      {
        DrawFromBufferBitmap(drawingRectangle, bufferBitmap);
      }
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
      // Disposes the Graphics given to the constructor, so the drawer cannot be used afterwards.
      Graphics.Dispose();     
    }
    #endregion
  }
}
