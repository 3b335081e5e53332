/*
 * Wraps render fragments in adapters that draw them through a shared RenderContext. Create picks
 * the adapter from the fragment's runtime type, and for rectangle and line fragments also from the
 * type of its RenderObject. The base Render hands the fragment's children back to the context's
 * ReportRenderer, and the clipped overload nests that output in a Canvas element on the context's
 * XML writer.
 */
using System;
using System.Drawing;

using C1.FenleVel;

internal class FragmentAdapter
{
  protected RenderFragment fragment;
  protected RenderContext context;

  #region Constructors

  /// <summary>
  /// Type tests run in order and the first match wins. Rectangle fragments holding none of the five
  /// listed shapes, and line fragments holding neither a line nor a polygon, yield null, so callers
  /// must handle a missing adapter. Any fragment type not listed falls through to
  /// ShapeFragmentAdapter.
  /// </summary>
  static public FragmentAdapter Create(RenderFragment renderFragment, RenderContext renderContext)
  {
    if (renderFragment is C1.FenleVel.RenderTextFragmentBase)
      return new TextFragmentAdapter(renderFragment, renderContext);
    else if (renderFragment is C1.FenleVel.RenderTableFragment)
      return new TableFragmentAdapter(renderFragment, renderContext);
    else if (renderFragment is C1.FenleVel.RenderImageFragment)
      return new ImageFragmentAdapter(renderFragment, renderContext);
    else if (renderFragment is C1.FenleVel.RenderRectangleFragment)
    {
      // Check basic RectangleFragments: pie, arc, ellipse, round rectangle, rectangle
      if (renderFragment.RenderObject is C1.FenleVel.RenderPie)
        return new ShapeFragmentAdapter(renderFragment, renderContext);
      else if (renderFragment.RenderObject is C1.FenleVel.RenderArc)
        return new ShapeFragmentAdapter(renderFragment, renderContext);
      else if (renderFragment.RenderObject is C1.FenleVel.RenderEllipse)
        return new ShapeFragmentAdapter(renderFragment, renderContext);
      else if (renderFragment.RenderObject is C1.FenleVel.RenderRoundRectangle)
        return new ShapeFragmentAdapter(renderFragment, renderContext);
      else if (renderFragment.RenderObject is C1.FenleVel.RenderRectangle)
        return new RectangleFragmentAdapter(renderFragment, renderContext);
      else
        return null;
    }
    else if (renderFragment is C1.FenleVel.RenderLineFragment)
    {
      // Check basic Line fragments: line, polygon
      if (renderFragment.RenderObject is C1.FenleVel.RenderLine)
        return new LineFragmentAdapter(renderFragment, renderContext);
      else if (renderFragment.RenderObject is C1.FenleVel.RenderPolygon)
        return new PolygonFragmentAdapter(renderFragment, renderContext);
      else
        return null;
    }
    else if (renderFragment is C1.FenleVel.RenderAreaFragment)
      return new AreaFragmentAdapter(renderFragment, renderContext);
    else if (renderFragment is C1.FenleVel.RenderEmptyFragment)
      return new EmptyFragmentAdapter(renderFragment, renderContext);
    else
      return new ShapeFragmentAdapter(renderFragment, renderContext);
  }

  public FragmentAdapter(RenderFragment fragment, RenderContext context)
  {
    this.fragment = fragment;
    this.context = context;
  }
  #endregion

  #region Helper methods

  /// <summary>
  /// Children are drawn into rectB, and nothing happens when the fragment has none.
  /// </summary>
  protected void LayoutChildren(Rectangle rectA, Rectangle rectB)
  {
    if (fragment.HasChildren)
      context.ReportRenderer.RenderFragments(fragment.Children, rectB);
  }

  /// <summary>
  /// Unlike LayoutChildren, this hands the renderer Rectangle.Empty instead of a target area.
  /// </summary>
  protected void LayoutChildrenDefault(Rectangle rectA)
  {
    if (fragment.HasChildren)
      context.ReportRenderer.RenderFragments(fragment.Children, Rectangle.Empty);
  }
  protected void DrawFragment(System.Drawing.Graphics graphics, Rectangle rectA, object custom)
  {
    fragment.BeginRender(graphics, rectA, Rectangle.Empty, true, false, IntPtr.Zero);
  }
  #endregion
  #region Public members

  /// <summary>
  /// The base behaviour draws only the fragment's children, using rect as their target.
  /// </summary>
  public virtual void Render(Rectangle rect)
  {
    LayoutChildren(rect, rect);
  }

  /// <summary>
  /// When clip is non-empty, the context must be an XmlRenderContext or the cast throws
  /// InvalidCastException. The Canvas is opened before RenderClip and closed after Render, so both
  /// the clip and the content sit inside it. An empty clip writes neither.
  /// </summary>
  public virtual void Render(Rectangle rect, Rectangle clip)
  {
    if (!clip.IsEmpty)
    {
      ((XmlRenderContext)context).XmlWriter.WriteStartElement("Canvas");
      context.RenderClip((C1.FenleVel.RectangleD)clip);
    }
    Render(rect);
    if (!clip.IsEmpty)
      ((XmlRenderContext)context).XmlWriter.WriteEndElement();
  }

  /// <summary>
  /// Both style overloads leave all drawing to the context and pass along this adapter's fragment.
  /// </summary>
  public virtual void RenderWithBounds(RectangleD rect, DrawState state)
  {
    context.ApplyStyle(fragment, rect, state);
  }

  public virtual void RenderWithOffsets(Rectangle clipRect, OffsetsI offsets)
  {
    context.RenderStyleDrawing(fragment, clipRect, offsets);
  }

  #endregion
}
