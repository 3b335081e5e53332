/*
 * Paints a docking tab control with GDI+: the tab strip background and border, the tab items in
 * rectangle, sloping or Office365 shape, page captions with pin, close and list buttons, unpinned
 * (auto-hide) tabs and the scroll arrow buttons. The renderer is bound to one IDockingTab at
 * construction, and most colors, fonts, corner radii and state styles come from that tab's Style,
 * with control-level or page-level overrides used first when they are set. Tab-item drawing picks
 * a path by tab shape, and each path paints the background frame, then the image, then the text,
 * then the close button, so later parts overlay earlier ones. Private helpers map page flags
 * (enabled, pressed, selected, hot) to a State key in a fixed priority order and look up the
 * matching style. One BoxRenderer instance is reused for every themed box and divider.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Command.Docking.Drawing;
using C1.Win.Command.Docking.Style;

namespace C1.Win.Command
{
  /// <summary>
  /// Serves as its own IDockingTabPageRenderer through PageRenderer. Apart from the bound tab and
  /// the box renderer it keeps no state between calls, so the paint methods can be called in any
  /// order.
  /// </summary>
  internal class TabPageRenderer : DockingRendererBase, IDockingTabPageRenderer
  {
    /// <summary>
    /// Draws the themed boxes and dividers for frames, buttons and captions; created once in the
    /// constructor and shared by all paint calls.
    /// </summary>
    private readonly BoxRenderer _boxRenderer;
    /// <summary>
    /// Source of the style set and of control-wide flags (Enabled, Alignment, RightToLeft,
    /// HotPage). Some methods read these flags from here rather than from the dockingTab argument
    /// they are passed.
    /// </summary>
    private readonly IDockingTab _dockingTab;
    /// <summary>
    /// Rejects null because every style lookup later dereferences the bound tab.
    /// </summary>
    public TabPageRenderer(IDockingTab dockingTab)
    {
      if (dockingTab == null)
      {
        throw new ArgumentNullException("dockingTab");
      }
      _dockingTab = dockingTab;
      _boxRenderer = new BoxRenderer();
    }

    /// <summary>
    /// Read from the tab on each access, so a style change on the tab shows on the next paint
    /// without a new renderer.
    /// </summary>
    public IDockingTabStyle DockingStyle
    {
      get
      {
        return _dockingTab.Style;
      }
    }

    public IDockingTab DockingTab
    {
      get
      {
        return _dockingTab;
      }
    }

    public IDockingTabPageRenderer PageRenderer
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// A style spacing of -1 means "use the parent's Indent". Example: Spacing -1 and Indent 4 give
    /// 4; Spacing 2 gives 2 whatever the Indent is.
    /// </summary>
    public int GetTabSpacing(C1DockingTab parent)
    {
      int tabSpacing = DockingStyle.Tab.Spacing;
      if (tabSpacing == -1)
      {
        tabSpacing = parent.Indent;
      }

      return tabSpacing;
    }

    /// <summary>
    /// Applies the same -1 fallback to the parent's Indent as GetTabSpacing.
    /// </summary>
    public int GetTabSpacingForPage(C1DockingTab parent)
    {
      int tabSpacing = DockingStyle.Tab.Spacing;
      if (tabSpacing == -1)
      {
        tabSpacing = parent.Indent;
      }

      return tabSpacing;
    }

    /// <summary>
    /// Sloping tabs move their content sideways by half the tab height so it clears the slanted
    /// edge; height 20 gives (10, 0), other shapes give (0, 0). The bound tab must be a
    /// C1DockingTab or the cast throws InvalidCastException.
    /// </summary>
    public Point GetSlopingTabOffset(int height)
    {
      if (((C1DockingTab)DockingTab).TabShape == TabShape.Sloping)
        return new Point(height / 2, 0);
      else
        return new Point();
    }

    /// <summary>
    /// Sloping tabs overlap their neighbours by half their height, capped at 15 pixels: height 20
    /// gives -10, height 40 gives -min(15, 20) = -15. Other shapes use the style's TabsSpacing.
    /// </summary>
    public int GetTabOverlap(int height)
    {
      if (((C1DockingTab)DockingTab).TabShape == TabShape.Sloping)
        return -Math.Min(15, height / 2);

      return DockingStyle.TabArea.TabsSpacing;
    }

    /// <summary>
    /// Rectangle tabs always have square corners; every other shape takes the style's tab corner
    /// radius.
    /// </summary>
    public int GetTabCorner(C1DockingTab dockingTab)
    {
      if (dockingTab.TabShape == TabShape.Rectangle)
      {
        return 0;
      }

      return DockingStyle.Corners.Tab;
    }

    /// <summary>
    /// Resolves the tab-area color in steps: an explicitly set TabAreaBackColor wins, otherwise the
    /// style's TabArea.BackColor. If that is empty, the parent control's BackColor is used when
    /// TabAreaBackColor still equals the style back color and a parent exists; otherwise a
    /// lightened control BackColor.
    /// </summary>
    public Color GetTabAreaColor(C1DockingTab dockingTab)
    {
      Color tabAreaBackColor = dockingTab.ShouldSerializeTabAreaBackColor() ? dockingTab.TabAreaBackColor : DockingStyle.TabArea.BackColor;

      if (!tabAreaBackColor.IsEmpty)
      {
        return tabAreaBackColor;
      }

      return dockingTab.TabAreaBackColor == dockingTab.GetStyleBackColor() && dockingTab.Parent != null
        ? dockingTab.Parent.BackColor
        : ControlPaint.Light(dockingTab.BackColor);
    }

    public Rectangle GetTabBounds(C1DockingTab dockingTab, Rectangle bounds)
    {
      return CommonResources.GetTabInnerRectangle(dockingTab, bounds);
    }

    /// <summary>
    /// Always returns false and draws nothing for the page background.
    /// </summary>
    public bool DrawPageBackground(C1DockingTabPage page, Graphics g, Rectangle bounds)
    {
      return false;
    }

    /// <summary>
    /// The caption state is computed once and shared so background, text and trail image use the
    /// same style; the order matters because each step paints over the one before.
    /// </summary>
    public void DrawTabCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool check)
    {
      CaptionState state = page.GetCaptionState();
      DrawCaptionBackground(g, page, state);
      DrawCaption(g, page, state);
      DrawTrail(g, page, state);
    }

    /// <summary>
    /// Draws the button box first and the pin glyph on top; pinnedState picks both the built-in
    /// image and the custom image from the current style descriptor, and a custom image, when set,
    /// is used in place of the built-in one.
    /// </summary>
    public void DrawPinButton(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot, bool pinnedState, bool pressed)
    {
      CaptionState captionState = page.GetCaptionState();
      ICaptionStyle captionStyle = GetCaptionStyle(page, captionState);
      IBoxStyle buttonStyle = GetButtonStyle(captionStyle.Button, page.Enabled, hot, selected);

      using (Brush inner = buttonStyle.GetBackgroundBrush(page.PinArea))
      {
        _boxRenderer.DrawThemedBox(g, page.PinArea, inner, buttonStyle.BorderColor, DockingStyle.Corners.Button, true);
      }

      // The built-in image is only a fallback used when the style descriptor has no custom image.
      Image img = pinnedState ? CommonResources.PinOnImage : CommonResources.PinOffImage;
      Image customImg = pinnedState ? dockingTab.CurrentStyleDescriptor.PinOnImage : dockingTab.CurrentStyleDescriptor.PinOffImage;

      DrawImage(page, g, page.PinArea, img, customImg, dockingTab.PaintHelper);
    }

    /// <summary>
    /// Same box-then-glyph sequence as the pin button, placed in CaptionCloseArea and using the
    /// close images.
    /// </summary>
    public void DrawCloseButtonOnCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot,
      bool pressed)
    {
      CaptionState captionState = page.GetCaptionState();
      ICaptionStyle captionStyle = GetCaptionStyle(page, captionState);
      IBoxStyle buttonStyle = GetButtonStyle(captionStyle.Button, page.Enabled, hot, selected);
      using (Brush inner = buttonStyle.GetBackgroundBrush(page.PinArea))
      {
        _boxRenderer.DrawThemedBox(g, page.CaptionCloseArea, inner, buttonStyle.BorderColor, DockingStyle.Corners.Button, true);
      }

      DrawImage(page, g, page.CaptionCloseArea, CommonResources.CloseImage, dockingTab.CurrentStyleDescriptor.CloseImage, dockingTab.PaintHelper);
    }

    /// <summary>
    /// Same box-then-glyph sequence, placed in ListArea; the built-in glyph is the check image.
    /// </summary>
    public void DrawListButtonOnCaption(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool selected, bool hot,
     bool pressed)
    {
      CaptionState captionState = page.GetCaptionState();
      ICaptionStyle captionStyle = GetCaptionStyle(page, captionState);
      IBoxStyle buttonStyle = GetButtonStyle(captionStyle.Button, page.Enabled, hot, selected);

      using (Brush inner = buttonStyle.GetBackgroundBrush(page.ListArea))
      {
        _boxRenderer.DrawThemedBox(g, page.ListArea, inner, buttonStyle.BorderColor, DockingStyle.Corners.Button, true);
      }

      DrawImage(page, g, page.ListArea, CommonResources.CheckImage, dockingTab.CurrentStyleDescriptor.ListImage, dockingTab.PaintHelper);
    }

    /// <summary>
    /// Fills the path DrawUtil.CreateBorderPath builds for the bounds with a thickness of 1; the
    /// integer rounding is cast straight to the Corners enum.
    /// </summary>
    public void FillRoundedPath(Graphics g, Rectangle bounds, Color color, int rounding)
    {
      Rectangle borderBounds;
      borderBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);

      using (GraphicsPath gp = DrawUtil.CreateBorderPath((Corners)rounding, false, borderBounds, new Thickness(1)))
      {
        using (SolidBrush brush = new SolidBrush(color))
        {
          g.FillPath(brush, gp);
        }
      }
    }

    /// <summary>
    /// Works in two phases. When the outer corners are rounded and there is no background image,
    /// the areas outside the rounded outline are painted with the tab-area color so the corners
    /// blend into the tab area. Then, unless BorderStyle is None, the border is drawn as a filled
    /// rounded path or as per-side straight lines.
    /// </summary>
    public void DrawTabBorder(C1DockingTab dockingTab, Graphics g, Rectangle bounds)
    {
      int rounding = dockingTab.CurrentStyleDescriptor.Corners.Outer;
      if (rounding != 0 && !DockingTab.HasBackgroundImage)
      {
        // Region of the bounds minus the rounded outline, leaving only the small corner pieces to
        // be filled.
        Region r = new Region(bounds);
        using (GraphicsPath gp = DrawUtil.CreatePath((Corners)rounding, false, bounds))
        {
          r.Exclude(gp);
        }

        // The clip is saved and restored so the corner fill does not limit what is drawn
        // afterwards.
        Region saveClip = g.Clip;
        g.Clip = r;
        Color backColor = GetTabAreaColor(dockingTab);
        if (!backColor.IsEmpty && backColor != Color.Transparent)
        {
          using (SolidBrush backBrush = new SolidBrush(backColor))
          {
            g.FillRectangle(backBrush, bounds);
          }
        }
        g.Clip = saveClip;
      }

      if (dockingTab.BorderStyle == BorderStyle.None)
      {
        return;
      }

      C1DockingTabPage selectedPage = dockingTab.SelectedTab;
      // With no selected page the Disabled caption state picks the border color.
      CaptionState captionState = selectedPage == null ? CaptionState.Disabled : selectedPage.GetCaptionState();
      Color borderColor = DockingStyle.BorderColor[captionState];
      if (rounding != 0)
      {
        if (borderColor != Color.Empty)
        {
          FillRoundedPath(g, bounds, borderColor, rounding);
        }
      }
      else
      {
        ButtonBorderStyle leftBorder;
        ButtonBorderStyle topBorder;
        ButtonBorderStyle rightBorder;
        ButtonBorderStyle bottomBorder;
        int tabPagesVisibleCount = dockingTab.TabPages.VisibleCount;
        // When no tab strip shows (no visible pages, or one page with ShowSingleTab off) there is
        // no side to leave open: FixedSingle draws all four sides, the other style only right and
        // bottom.
        if (tabPagesVisibleCount == 0 || tabPagesVisibleCount == 1 && !dockingTab.ShowSingleTab)
        {
          if (dockingTab.BorderStyle == BorderStyle.FixedSingle)
          {
            bottomBorder = rightBorder = topBorder = leftBorder = ButtonBorderStyle.Solid;
          }
          else
          {
            topBorder = leftBorder = ButtonBorderStyle.None;
            bottomBorder = rightBorder = ButtonBorderStyle.Solid;
          }
        }
        else if (dockingTab.BorderStyle == BorderStyle.FixedSingle)
        {
          // With tabs showing, the side facing the tab strip is left open so the selected tab
          // joins the page; for Alignment Top the top is None and the other three are Solid.
          leftBorder = dockingTab.Alignment == TabAlignment.Left ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
          topBorder = dockingTab.Alignment == TabAlignment.Top ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
          rightBorder = dockingTab.Alignment == TabAlignment.Right ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
          bottomBorder = dockingTab.Alignment == TabAlignment.Bottom ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
        }
        else
        {
          // The remaining style, Fixed3D, never draws left or top, and also drops the right or
          // bottom side when the tabs sit there.
          leftBorder = topBorder = ButtonBorderStyle.None;
          rightBorder = dockingTab.Alignment == TabAlignment.Right ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
          bottomBorder = dockingTab.Alignment == TabAlignment.Bottom ? ButtonBorderStyle.None : ButtonBorderStyle.Solid;
        }

        if (borderColor != Color.Empty)
        {
          ControlPaint.DrawBorder(g, bounds, borderColor, 1, leftBorder, borderColor, 1, topBorder, borderColor, 1,
            rightBorder, borderColor, 1, bottomBorder);
        }
      }
    }

    /// <summary>
    /// The box style treats selected as hot and never as pressed, while the glyph is drawn pressed
    /// when selected and the mouse is down. The background brush belongs to this method and is
    /// disposed after the box is drawn.
    /// </summary>
    public void DrawCloseButton(C1DockingTab dockingTab, Graphics g, Rectangle bounds, bool selected, bool hot = true)
    {
      IBoxStyle btnStyle = GetButtonStyle(DockingStyle.TabArea.Button, DockingTab.Enabled, selected, false);
      Brush inner = btnStyle.GetBackgroundBrush(bounds);
      _boxRenderer.DrawThemedBox(g, bounds, inner, btnStyle.BorderColor, DockingStyle.Corners.Button, true);
      inner?.Dispose();
      DrawImage(g, bounds, CommonResources.CloseImage, dockingTab.CurrentStyleDescriptor.CloseImage, selected, selected && dockingTab.IsMouseDown, dockingTab.PaintHelper);
    }

    public void DrawListButton(C1DockingTab dockingTab, Graphics g, Rectangle bounds, bool selected)
    {
      // Same as DrawCloseButton with the list images, except the box style is also pressed when
      // selected and the mouse is down.
      IBoxStyle btnStyle = GetButtonStyle(DockingStyle.TabArea.Button, DockingTab.Enabled, selected, selected && dockingTab.IsMouseDown);
      Brush inner = btnStyle.GetBackgroundBrush(bounds);
      _boxRenderer.DrawThemedBox(g, bounds, inner, btnStyle.BorderColor, DockingStyle.Corners.Button, true);
      inner?.Dispose();
      DrawImage(g, bounds, CommonResources.CheckImage, dockingTab.CurrentStyleDescriptor.ListImage, selected, selected && dockingTab.IsMouseDown, dockingTab.PaintHelper);
    }

    /// <summary>
    /// The first rectangle gets the primary arrow glyph and the second the alternate one; reversed
    /// is handed to both so their scroll tests swap.
    /// </summary>
    public void DrawPageButtons(C1DockingTab dockingTab, Graphics g, Rectangle leftButtonDockRect,
      Rectangle rightButtonDockRect, bool leftHot, bool rightHot, bool reversed)
    {
      DrawArrowButton(dockingTab, g, leftButtonDockRect, leftHot, reversed);
      DrawSecondArrowButton(dockingTab, g, rightButtonDockRect, rightHot, reversed);
    }

    /// <summary>
    /// Paints one unpinned (auto-hide) tab: hidden pages are skipped, the box is shaped by the
    /// master dock side, and image and text are drawn only where their rectangles are not empty.
    /// </summary>
    public void DrawTabPage(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, int index, int referenceIndex, bool unpinned)
    {
      if (!page.TabVisible)
      {
        return;
      }

      DrawAutoHide(g, page, dockingTab.MasterDock.Dock);
      if (!page.ImageRect.IsEmpty)
      {
        DrawUnpinnedTabImage(dockingTab, g, page, page.ImageRect);
      }

      if (!page.TextRect.IsEmpty)
      {
        DrawTabText(dockingTab, g, page, page.TextRect, index, unpinned);
      }
    }

    /// <summary>
    /// The shape comes from the control when explicitly set, otherwise from the style. Sloping and
    /// Office365 tabs are drawn entirely by their own methods; the remaining shapes draw a frame
    /// with its outer border.
    /// </summary>
    public void DrawTabItem(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, int index, int referenceIndex)
    {
      TabShape tabShape = dockingTab.ShouldSerializeTabShape() ? dockingTab.TabShape : DockingStyle.Tab.TabShape;
      if (tabShape == TabShape.Sloping)
      {
        DrawSlopingTab(dockingTab, g, page, index, referenceIndex);
        return;
      }

      if (tabShape == TabShape.Office365)
      {
        DrawOffice365Tab(dockingTab, g, page, index, referenceIndex);
        return;
      }

      // The first character's size is measured so text is skipped when the text rectangle is
      // narrower than one character; with empty text the size stays zero and any non-empty
      // rectangle passes.
      StringFormat format = dockingTab.GetTabStringFormat();
      Size firstCharSize = default(Size);
      if (!string.IsNullOrEmpty(page.Text))
      {
        firstCharSize = dockingTab.MeasureTextSize(page.Text.Substring(0, 1), g, format);
      }

      DrawFrame(g, page, true);
      if (!page.ImageRect.IsEmpty)
      {
        DrawTabImage(dockingTab, g, page, page.ImageRect, index, referenceIndex);
      }

      if (!page.TextRect.IsEmpty && page.Text != null && page.TextRect.Width >= firstCharSize.Width)
      {
        DrawTabString(dockingTab, g, page, page.TextRect);
      }

      if (!page.TabCloseArea.IsEmpty && page.ShowCloseButtonOnTab)
      {
        DrawCloseButton(dockingTab, g, page.TabCloseArea, page.CloseTabHot, page.IsSelected);
      }
    }

    /// <summary>
    /// Only selected or hot tabs get a frame. Other tabs get a divider unless they are last or the
    /// next tab is hot or selected, so no divider touches a highlighted tab. Example with tabs 0..2
    /// and tab 1 selected: tab 0 has no divider because tab 1 is selected, tab 2 has none because
    /// it is last.
    /// </summary>
    public void DrawOffice365Tab(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, int index, int referenceIndex)
    {
      StringFormat format = dockingTab.GetTabStringFormat();
      Size firstCharSize = default(Size);
      if (!string.IsNullOrEmpty(page.Text))
      {
        firstCharSize = dockingTab.MeasureTextSize(page.Text.Substring(0, 1), g, format);
      }

      if (page.IsSelected || page.IsHot)
      {
        DrawFrame(g, page, false);
      }
      else if (dockingTab.TabPages.Count != index + 1 && !dockingTab.TabPages[index + 1].IsHot && !dockingTab.TabPages[index + 1].IsSelected)
      {
        DrawTabDivider(g, page);
      }

      if (!page.ImageRect.IsEmpty)
      {
        DrawTabImage(dockingTab, g, page, page.ImageRect, index, referenceIndex);
      }

      if (!page.TextRect.IsEmpty && page.Text != null && page.TextRect.Width >= firstCharSize.Width)
      {
        DrawTabString(dockingTab, g, page, page.TextRect);
      }

      if (!page.TabCloseArea.IsEmpty && page.ShowCloseButtonOnTab)
      {
        DrawCloseButton(dockingTab, g, page.TabCloseArea, page.CloseTabHot, page.IsSelected);
      }
    }

    /// <summary>
    /// Draws the thin separator line after an unhighlighted Office365 tab, using the same margin
    /// shrinking as DrawFrame.
    /// </summary>
    private void DrawTabDivider(Graphics g, C1DockingTabPage page)
    {
      ITabStyle tabStyle = GetTabStyle(page);
      Color borderColor = tabStyle.BorderColor;
      if (borderColor == Color.Empty && page.IsSelected)
      {
        borderColor = DockingStyle.BorderColor[page.GetCaptionState()];
      }

      Rectangle rectangle = page.TabRectangle;
      Point margin = tabStyle.TabMargin;
      // TabMargin X runs along the strip and Y across it, so Left and Right swap them. Example for
      // Top with margin (2,3) and tab (0,0,50,20): (2,3,48,17). Right and Bottom only shrink the
      // size and keep the origin.
      if (margin != Point.Empty)
      {
        switch (page.Owner.Alignment)
        {
          case TabAlignment.Left:
            rectangle = new Rectangle(rectangle.X + margin.Y, rectangle.Y + margin.X, rectangle.Width - margin.Y, rectangle.Height - margin.X);
            break;
          case TabAlignment.Right:
            rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - margin.Y, rectangle.Height - margin.X);
            break;
          case TabAlignment.Bottom:
            rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - margin.X, rectangle.Height - margin.Y);
            break;
          default:
            rectangle = new Rectangle(rectangle.X + margin.X, rectangle.Y + margin.Y, rectangle.Width - margin.X, rectangle.Height - margin.Y);
            break;
        }
      }

      _boxRenderer.DrawThemedDivider(g, rectangle, borderColor, DockingTab.Alignment, DockingTab.RightToLeft);
    }

    /// <summary>
    /// Picks the selected or unselected outline first, then draws image, text and close button in
    /// the same way as rectangle tabs.
    /// </summary>
    public void DrawSlopingTab(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, int index, int referenceIndex)
    {
      StringFormat format = dockingTab.GetTabStringFormat();
      Size firstCharSize = default(Size);
      if (!string.IsNullOrEmpty(page.Text))
      {
        firstCharSize = dockingTab.MeasureTextSize(page.Text.Substring(0, 1), g, format);
      }

      if (index == dockingTab.SelectedIndex)
      {
        DrawSelectedSlopingTab(dockingTab, g, page, index == referenceIndex);
      }
      else
      {
        DrawUnselectedSlopingTab(dockingTab, g, page, index, referenceIndex);
      }

      if (!page.ImageRect.IsEmpty)
      {
        DrawTabImage(dockingTab, g, page, page.ImageRect, index, referenceIndex);
      }

      if (!page.TextRect.IsEmpty && page.Text != null && page.TextRect.Width >= firstCharSize.Width)
      {
        DrawTabString(dockingTab, g, page, page.TextRect);
      }

      if (!page.TabCloseArea.IsEmpty && page.ShowCloseButtonOnTab)
      {
        DrawCloseButton(dockingTab, g, page.TabCloseArea, page.CloseTabHot, page.IsSelected);
      }
    }

    /// <summary>
    /// The selected tab is stretched toward the page, 2 pixels for Top and Left, 1 pixel moved back
    /// for Bottom and Right, so it covers the baseline and merges with the page. The slope starts
    /// at the full tab depth and is clamped in CreateSlopingTabPath.
    /// </summary>
    protected void DrawSelectedSlopingTab(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, bool isCurrent)
    {
      ITabStyle tabStyle = GetTabStyle(page);
      Color borderColor = tabStyle.BorderColor;
      if (borderColor == Color.Empty && page.IsSelected)
      {
        borderColor = DockingStyle.BorderColor[page.GetCaptionState()];
      }

      Brush brush = GetTabBackBrush(page, tabStyle);
      Rectangle rectangle = page.TabRectangle;
      switch (dockingTab.Alignment)
      {
        case TabAlignment.Top:
          rectangle.Height += 2;
          break;
        case TabAlignment.Left:
          rectangle.Width += 2;
          break;
        case TabAlignment.Bottom:
          rectangle.Height += 1;
          rectangle.Y -= 1;
          break;
        case TabAlignment.Right:
          rectangle.Width += 1;
          rectangle.X -= 1;
          break;
      }

      bool horizontal = dockingTab.Alignment == TabAlignment.Top || dockingTab.Alignment == TabAlignment.Bottom;
      int slope = horizontal ? rectangle.Height : rectangle.Width;
      GraphicsPath path = CreateSlopingTabPath(dockingTab, rectangle, slope);
      g.FillPath(brush, path);
      using (Pen pen = new Pen(borderColor, 0.5f))
      {
        g.DrawPath(pen, path);
      }
    }

    /// <summary>
    /// Unselected tabs keep their rectangle and ask for a slope 2 pixels deeper than the tab; the
    /// clamping in CreateSlopingTabPath still limits it.
    /// </summary>
    protected void DrawUnselectedSlopingTab(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, int index, int referenceIndex)
    {
      ITabStyle tabStyle = GetTabStyle(page);
      Color borderColor = tabStyle.BorderColor;
      if (borderColor == Color.Empty && page.IsSelected)
      {
        borderColor = DockingStyle.BorderColor[page.GetCaptionState()];
      }

      Brush brush = GetTabBackBrush(page, tabStyle);
      Rectangle rectangle = page.TabRectangle;
      bool horizontal = dockingTab.Alignment == TabAlignment.Top || dockingTab.Alignment == TabAlignment.Bottom;
      int slope = horizontal ? rectangle.Height : rectangle.Width;
      slope += 2;
      GraphicsPath path = CreateSlopingTabPath(dockingTab, rectangle, slope);
      g.FillPath(brush, path);
      using (Pen pen = new Pen(borderColor, 0.5f))
      {
        g.DrawPath(pen, path);
      }
    }

    /// <summary>
    /// Builds an open outline: slanted leading edge, a Bezier into the far edge, a flat edge, a
    /// 6-pixel rounded far corner, then down to the page side. The page-side edge is not added, so
    /// FillPath closes it implicitly while DrawPath leaves it unstroked. The slope is clamped to a
    /// third of the tab length and then to half its depth.
    /// </summary>
    private GraphicsPath CreateSlopingTabPath(C1DockingTab dockingTab, Rectangle bounds, int slope)
    {
      Point topLeft = new Point(bounds.Left, bounds.Top);
      Point bottomLeft = new Point(bounds.Left, bounds.Bottom);
      Point topRight = new Point(bounds.Right, bounds.Top);
      Point bottomRight = new Point(bounds.Right, bounds.Bottom);
      bool horizontal = dockingTab.Alignment == TabAlignment.Top || dockingTab.Alignment == TabAlignment.Bottom;

      int length = horizontal ? bounds.Width : bounds.Height;
      // Example for a Top tab 60x20 with slope 20: the length clamp gives min(20, 60/3 = 20) = 20,
      // then the half-depth clamp gives 10.
      if (slope > length / 3)
      {
        slope = length / 3;
      }

      int halfDepth = (horizontal ? bounds.Height : bounds.Width) / 2;
      if (slope > halfDepth)
      {
        slope = halfDepth;
      }

      int curve = 2;
      int arc = 6;
      GraphicsPath path = new GraphicsPath();
      switch (dockingTab.Alignment)
      {
        case TabAlignment.Top:
        {
          int startX = bottomLeft.X;
          int startY = bottomLeft.Y;
          int endY = topLeft.Y + curve;
          // The slanted line climbs at 2:1 but stops where the Bezier begins. Example with bounds
          // (0,0,60,20) and slope 10: endY = 2, (20-2)/2 = 9, slope - curve = 8, so endX = 8; the
          // Bezier ends at (12,0), the flat edge runs to 54, the arc ends at (60,3) and the last
          // line drops to (60,20).
          int endX = Math.Min(startX + (startY - endY) / 2, topLeft.X + slope - curve);
          path.AddLine(startX, startY, endX, endY);
          path.AddBezier(endX, endY, topLeft.X + slope - curve / 2, topLeft.Y + curve / 2, topLeft.X + slope, topLeft.Y + curve / 4,
            topLeft.X + slope + curve, topLeft.Y);
          path.AddLine(topLeft.X + slope + curve, topLeft.Y, topRight.X - arc, topRight.Y);
          path.AddArc(new Rectangle(topRight.X - arc, topRight.Y, arc, arc), 270f, 90f);
          path.AddLine(topRight.X, topRight.Y + arc / 2, bottomRight.X, bottomRight.Y);
          break;
        }
        case TabAlignment.Left:
        {
          int startX = bottomRight.X;
          int startY = bottomRight.Y;
          int endX = bottomLeft.X + curve;
          // Mirrors the Top case onto the left edge; endX - startX is negative, so Math.Max picks
          // the point closer to the bottom end.
          int endY = Math.Max(startY + (endX - startX) / 2, bottomLeft.Y - slope + curve);
          path.AddLine(startX, startY, endX, endY);
          path.AddBezier(endX, endY, bottomLeft.X + curve / 2, bottomLeft.Y - slope + curve / 2, bottomLeft.X + curve / 4, bottomLeft.Y - slope,
            bottomLeft.X, bottomLeft.Y - slope - curve);
          path.AddLine(bottomLeft.X, bottomLeft.Y - slope - curve, topLeft.X, topLeft.Y + arc / 2);
          path.AddArc(new Rectangle(topLeft.X, topLeft.Y, arc, arc), 180f, 90f);
          path.AddLine(topLeft.X + arc / 2, topLeft.Y, topRight.X, topRight.Y);
          break;
        }
        case TabAlignment.Bottom:
        {
          // For Bottom, the page-side points move down 1 pixel, and the outline is traced from the
          // right side back to the slanted edge.
          topLeft.Y += 1;
          topRight.Y += 1;
          path.AddLine(topRight.X, topRight.Y, bottomRight.X, bottomRight.Y - arc / 2);
          path.AddArc(new Rectangle(bottomRight.X - arc, bottomRight.Y - arc, arc, arc), 0f, 90f);
          path.AddLine(bottomRight.X - arc / 2, bottomRight.Y, bottomLeft.X + slope + curve, bottomLeft.Y);
          int endY = bottomLeft.Y - curve;
          int startX = topLeft.X;
          int startY = topLeft.Y;
          int endX = Math.Min(startX - (startY - endY) / 2, bottomLeft.X + slope - curve);
          path.AddBezier(bottomLeft.X + slope + curve, bottomLeft.Y, bottomLeft.X + slope, bottomLeft.Y - curve / 4,
            bottomLeft.X + slope - curve / 2, bottomLeft.Y - curve / 2, endX, endY);
          path.AddLine(endX, endY, startX, startY);
          break;
        }
        case TabAlignment.Right:
        {
          // For Right, the page-side points move 1 pixel right before the outline is traced from
          // the top.
          topLeft.X += 1;
          bottomLeft.X += 1;
          int startX = topLeft.X;
          int startY = topLeft.Y;
          int endX = topRight.X - curve;
          int endY = Math.Min(startY + (endX - startX) / 2, topRight.Y + slope - curve);
          path.AddLine(startX, startY, endX, endY);
          path.AddBezier(endX, endY, topRight.X - curve / 2, topRight.Y + slope - curve / 2, topRight.X - curve / 4, topRight.Y + slope,
            topRight.X, topRight.Y + slope + curve);
          path.AddLine(topRight.X, topRight.Y + slope + curve, bottomRight.X, bottomRight.Y - arc / 2);
          path.AddArc(new Rectangle(bottomRight.X - arc, bottomRight.Y - arc, arc, arc), 0f, 90f);
          path.AddLine(bottomRight.X - arc / 2, bottomRight.Y, bottomLeft.X, bottomLeft.Y);
          break;
        }
      }

      return path;
    }

    /// <summary>
    /// Draws the same border as DrawTabBorder.
    /// </summary>
    public void DrawTabFrame(C1DockingTab dockingTab, Graphics g, Rectangle bounds, DockStyle dock)
    {
      DrawTabBorder(dockingTab, g, bounds);
    }

    public void DrawFocusRect(Graphics g, Rectangle bounds)
    {
      ControlPaint.DrawFocusRectangle(g, bounds);
    }

    /// <summary>
    /// Draws the line between tab strip and page in the border color of the selected page's caption
    /// state, or nothing when that color is empty. It is inset by the outer corner radius at both
    /// ends; Right and Bottom lines also move in 1 pixel when the corners are rounded. Example for
    /// Top with bounds (0,0,200,100) and outer 4: (4,0) to (196,0).
    /// </summary>
    public void DrawTabBaseLine(C1DockingTab dockingTab, Graphics g, Rectangle bounds, Rectangle tabBounds)
    {
      C1DockingTabPage selectedPage = dockingTab.SelectedTab;
      CaptionState captionState = selectedPage == null ? CaptionState.Disabled : selectedPage.GetCaptionState();
      Color borderColor = DockingStyle.BorderColor[captionState];
      if (borderColor == Color.Empty)
      {
        return;
      }

      Point start;
      Point end;
      int outer = dockingTab.CurrentStyleDescriptor.Corners.Outer;
      int offset = outer > 0 ? 1 : 0;
      switch (dockingTab.Alignment)
      {
        case TabAlignment.Left:
          start = new Point(bounds.Left, bounds.Top + outer);
          end = new Point(bounds.Left, bounds.Bottom - outer);
          break;
        case TabAlignment.Right:
          start = new Point(bounds.Right - offset, bounds.Top + outer);
          end = new Point(bounds.Right - offset, bounds.Bottom - outer);
          break;
        case TabAlignment.Top:
          start = new Point(bounds.Left + outer, bounds.Top);
          end = new Point(bounds.Right - outer, bounds.Top);
          break;
        default:
          start = new Point(bounds.Left + outer, bounds.Bottom - offset);
          end = new Point(bounds.Right - outer, bounds.Bottom - offset);
          break;
      }

      using (Pen pen = new Pen(borderColor))
      {
        g.DrawLine(pen, start, end);
      }
    }

    /// <summary>
    /// Fills only tabBounds, and only when there is no background image, so such an image stays
    /// visible.
    /// </summary>
    public void FillTabArea(C1DockingTab dockingTab, Graphics g, Rectangle bounds, Rectangle tabBounds)
    {
      if (!DockingTab.HasBackgroundImage)
      {
        Color backColor = GetTabAreaColor(dockingTab);
        if (!backColor.IsEmpty && backColor != Color.Transparent)
        {
          using (SolidBrush backBrush = new SolidBrush(backColor))
          {
            g.FillRectangle(backBrush, tabBounds);
          }
        }
      }
    }

    /// <summary>
    /// The button counts as pressed only when it is hot and the mouse is down. With the Office365
    /// shape the box's bottom border is left out.
    /// </summary>
    public void DrawArrowButton(C1DockingTab parent, Graphics g, Rectangle r, bool hot, bool reversed)
    {
      IBoxStyle btnStyle = GetButtonStyle(DockingStyle.TabArea.Button, this.DockingTab.Enabled, hot, hot && parent.IsMouseDown);
      Brush inner = btnStyle.GetBackgroundBrush(r);
      bool drawBottomBorder = !(DockingStyle.Tab.TabShape == TabShape.Office365);

      _boxRenderer.DrawThemedBox(g, r, inner, btnStyle.BorderColor, DockingStyle.Corners.Button, drawBottomBorder);

      inner?.Dispose();

      using (SolidBrush arrBrush = new SolidBrush(btnStyle.ForeColor))
      using (Pen pen = new Pen(arrBrush))
        DrawArrowGlyph(parent, g, r, pen, arrBrush, reversed);
    }

    public void DrawSecondArrowButton(C1DockingTab parent, Graphics g, Rectangle r, bool hot, bool reversed)
    {
      IBoxStyle btnStyle = GetButtonStyle(DockingStyle.TabArea.Button, DockingTab.Enabled, hot, hot && parent.IsMouseDown);
      Brush inner = btnStyle.GetBackgroundBrush(r);
      bool drawBottomBorder = !(DockingStyle.Tab.TabShape == TabShape.Office365);
      _boxRenderer.DrawThemedBox(g, r, inner, btnStyle.BorderColor, DockingStyle.Corners.Button, drawBottomBorder);
      inner?.Dispose();

      using (SolidBrush arrBrush = new SolidBrush(btnStyle.ForeColor))
      using (Pen pen = new Pen(arrBrush))
        DrawArrowGlyphAlt(parent, g, r, pen, arrBrush, reversed);
    }

    /// <summary>
    /// Centers a 9x5 down arrow for vertical strips or a 5x9 right arrow for horizontal ones and
    /// fills it when scrolling that way is possible, otherwise outlines it. Reversed switches the
    /// test to CanScrollRight. Example for horizontal r (0,0,17,15): arrowRect (6,3,5,9).
    /// </summary>
    internal static void DrawArrowGlyph(C1DockingTab parent, Graphics g, Rectangle r, Pen pen, Brush brush, bool reversed)
    {
      Rectangle arrowRect;
      Point[] arrows;
      if (!parent.IsHorizontal)
      {
        arrowRect = new Rectangle(r.Left + (r.Width - 9) / 2, r.Top + (r.Height - 5) / 2, 9, 5);
        arrows = CommonResources.GetArrowPointsDown(arrowRect);
        if (parent.CanScrollLeft())
        {
          g.FillPolygon(brush, CommonResources.GetArrowPointsDown(arrowRect));
        }
        else
        {
          g.DrawPolygon(pen, CommonResources.GetArrowPointsDown(arrowRect));
        }
      }
      else
      {
        arrowRect = new Rectangle(r.Left + (r.Width - 5) / 2, r.Top + (r.Height - 9) / 2, 5, 9);
        arrows = CommonResources.GetArrowPointsRight(arrowRect);
        if (reversed)
        {
          if (parent.CanScrollRight())
          {
            g.FillPolygon(brush, arrows);
          }
          else
          {
            g.DrawPolygon(pen, arrows);
          }
        }
        else if (parent.CanScrollLeft())
        {
          g.FillPolygon(brush, arrows);
        }
        else
        {
          g.DrawPolygon(pen, arrows);
        }
      }
      // A second pass outlines the points again and fills them when the reversed-aware test allows
      // scrolling; for vertical strips this test can differ from the first pass, so the arrow ends
      // filled if either test allows it.
      g.DrawPolygon(pen, arrows);
      if (reversed)
      {
        if (parent.CanScrollRight())
        {
          g.FillPolygon(brush, arrows);
          return;
        }
      }
      else if (parent.CanScrollLeft())
      {
        g.FillPolygon(brush, arrows);
        return;
      }
    }
    /// <summary>
    /// Mirror of DrawArrowGlyph: an up arrow for vertical strips and a left arrow for horizontal
    /// ones, with the CanScrollLeft and CanScrollRight tests swapped.
    /// </summary>
    internal static void DrawArrowGlyphAlt(C1DockingTab parent, Graphics g, Rectangle r, Pen pen, Brush brush, bool reversed)
    {
      Rectangle arrowRect;
      Point[] arrows;

      if (!parent.IsHorizontal)
      {
        arrowRect = new Rectangle(r.Left + (r.Width - 9) / 2, r.Top + (r.Height - 5) / 2, 9, 5);
        arrows = CommonResources.GetArrowPointsUp(arrowRect);
        if (parent.CanScrollRight())
        {
          g.FillPolygon(brush, CommonResources.GetArrowPointsUp(arrowRect));
        }
        else
        {
          g.DrawPolygon(pen, CommonResources.GetArrowPointsUp(arrowRect));
        }
      }
      else
      {
        arrowRect = new Rectangle(r.Left + (r.Width - 5) / 2, r.Top + (r.Height - 9) / 2, 5, 9);
        arrows = CommonResources.GetArrowPointsLeft(arrowRect);
        if (reversed)
        {
          if (parent.CanScrollLeft())
          {
            g.FillPolygon(brush, arrows);
          }
          else
          {
            g.DrawPolygon(pen, arrows);
          }
        }
        else if (parent.CanScrollRight())
        {
          g.FillPolygon(brush, arrows);
        }
        else
        {
          g.DrawPolygon(pen, arrows);
        }
      }
      g.DrawPolygon(pen, arrows);
      if (reversed)
      {
        if (parent.CanScrollLeft())
        {
          g.FillPolygon(brush, arrows);
          return;
        }
      }
      else if (parent.CanScrollRight())
      {
        g.FillPolygon(brush, arrows);
      }
    }
    /// <summary>
    /// Right-to-left tabs get right-aligned text; color and font come from the caption style of the
    /// given state.
    /// </summary>
    private void DrawCaption(Graphics g, IDockingTabPage page, CaptionState state)
    {
      Rectangle textRect = page.CaptionTextRect;
      StringFormat format = this.DockingTab.RightToLeft ? CommonResources.RightStringFormat : CommonResources.LeftStringFormat;
      ICaptionStyle style = this.DockingTab.Style.Caption[state];

      using (SolidBrush brush = new SolidBrush(style.ForeColor))
      {
        g.DrawString(page.CaptionText, style.Font, brush, textRect, format);
      }
    }

    /// <summary>
    /// Skips work when the trail rectangle has no area or the style has no trail image. A rectangle
    /// taller than the image is centered on it: height 20 with a 12-pixel image moves down 4 and
    /// becomes 12 high.
    /// </summary>
    private void DrawTrail(Graphics g, C1DockingTabPage page, CaptionState state)
    {
      Rectangle rect = page.CaptionTrailRect;
      Image img = this.DockingTab.Style.Caption[state].TrailImage;
      if (rect.Height <= 0 || rect.Width <= 0 || img == null)
      {
        return;
      }

      Size imgSize = img.Size;
      if (rect.Height > imgSize.Height)
      {
        int diff = (rect.Height - imgSize.Height) / 2;
        rect = new Rectangle(rect.Left, rect.Top + diff, rect.Width, imgSize.Height);
      }

      // for correct behavior when img width > rect.Width, need to use such special method
      using (Bitmap trailBuffer = new Bitmap(rect.Width, rect.Height))
      {
        using (Graphics trailGr = Graphics.FromImage(trailBuffer))
        {
          using (TextureBrush trailImg = new TextureBrush(img, WrapMode.Tile))
          {
            // The texture brush tiles from the bitmap's own origin, so the pattern starts at the
            // left edge of the trail rectangle and not at the device origin.
            trailGr.FillRectangle(trailImg, new Rectangle(new Point(0, 0), rect.Size));
            g.DrawImage(trailBuffer, rect);
          }
        }
      }
    }

    /// <summary>
    /// The ImageList transparent color applies only when the page uses an image index.
    /// ImageHelper.GetImage can change imageRect by reference, and the whole source image is scaled
    /// into the final rectangle.
    /// </summary>
    protected virtual void DrawTabImage(C1DockingTab dockingTab, Graphics g, C1DockingTabPage page, Rectangle rect, int index, int referenceIndex)
    {
      Rectangle imageRect = rect;
      Color transp = page.ImageIndex >= 0 && dockingTab.ImageList != null
        ? dockingTab.ImageList.TransparentColor
        : Color.Empty;
      Image img = ImageHelper.GetImage(page.Image, transp, ref imageRect);

      if (img != null && !imageRect.IsEmpty)
      {
        g.DrawImage(img, imageRect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
      }
    }

    /// <summary>
    /// Draws unpinned tab text with a non-clipping format for unpinned tabs and a non-wrapping one
    /// otherwise, aligned by the style's Unpinned.TextAlignment, in the control font.
    /// </summary>
    protected virtual void DrawTabText(C1DockingTab parent, Graphics g, C1DockingTabPage page, Rectangle imgRect, int index, bool unpinned)
    {
      if (!imgRect.IsEmpty)
      {
        StringFormat sf = unpinned ? CommonResources.NoClipStringFormat : CommonResources.NoWrapStringFormat;
        sf.Alignment = this.DockingStyle.Unpinned.TextAlignment;
        string txt = page.Text;
        Font font = parent.Font;
        using (SolidBrush brush = new SolidBrush(GetUnpinnedStyle(page).ForeColor))
        {
          MeasureAndDrawString(g, txt, font, brush, imgRect, sf);
        }
      }
    }

    /// <summary>
    /// Button glyph helper: a custom image is recolored through the ImageRenderer, otherwise the
    /// built-in image is tinted through ImageStore; both use the fore color of the enabled tab-area
    /// button style for the hot and pressed flags.
    /// </summary>
    private void DrawImage(Graphics g, Rectangle outerRect, Image img, Image normalImage, bool hot, bool pressed, ImageRenderer renderer)
    {
      IBoxStyle btnStylePinned = GetButtonStyle(DockingStyle.TabArea.Button, true, hot, pressed);

      if (normalImage == null)
      {
        CommonResources.DrawImageCentered(g, ImageStore.GetImage(img, Color.Transparent, btnStylePinned.ForeColor, ref outerRect), outerRect, false);
      }
      else
      {
        CommonResources.DrawImageCentered(g, renderer.GetColoredImage(normalImage, btnStylePinned.ForeColor, true), outerRect, false);
      }
    }

    /// <summary>
    /// Caption glyph helper: same choice between custom and built-in image, tinted with the caption
    /// style's fore color instead of a button color.
    /// </summary>
    private void DrawImage(C1DockingTabPage page, Graphics g, Rectangle outerRect, Image img, Image normalImage, ImageRenderer renderer)
    {
      CaptionState captionState = page.GetCaptionState();
      Color foreColor = GetCaptionStyle(page, captionState).ForeColor;
      if (normalImage == null)
      {
        CommonResources.DrawImageCentered(g, ImageStore.GetImage(img, Color.Transparent, foreColor, ref outerRect), outerRect, false);
      }
      else
      {
        CommonResources.DrawImageCentered(g, renderer.GetColoredImage(normalImage, foreColor, true), outerRect, false);
      }
    }

    /// <summary>
    /// The border falls back to the caption-state border color only for a selected page whose tab
    /// style has none. After the margin shrink, rounded outer corners move Bottom and Right tabs 1
    /// pixel toward the page so they overlap the page edge.
    /// </summary>
    private void DrawFrame(Graphics g, C1DockingTabPage page, bool drawOutBorder = true)
    {
      ITabStyle tabStyle = GetTabStyle(page);
      Color borderColor = tabStyle.BorderColor;
      if (borderColor == Color.Empty && page.IsSelected)
      {
        borderColor = DockingStyle.BorderColor[page.GetCaptionState()];
      }
      Brush inner = GetTabBackBrush(page, tabStyle);
      Rectangle rectangle = page.TabRectangle;
      Point point = tabStyle.TabMargin;
      bool drawBottomBorder = !(DockingStyle.Tab.TabShape == TabShape.Office365);

      if (point != Point.Empty)
      {
        switch (page.Owner.Alignment)
        {
          case TabAlignment.Left:
            rectangle = new Rectangle(rectangle.X + point.Y, rectangle.Y + point.X, rectangle.Width - point.Y, rectangle.Height - point.X);
            break;
          case TabAlignment.Right:
            rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - point.Y, rectangle.Height - point.X);
            break;
          case TabAlignment.Bottom:
            rectangle = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - point.X, rectangle.Height - point.Y);
            break;
          default:
            rectangle = new Rectangle(rectangle.X + point.X, rectangle.Y + point.Y, rectangle.Width - point.X, rectangle.Height - point.Y);
            break;
        }
      }

      if (page.Owner.CurrentStyleDescriptor.Corners.Outer > 0)
      {
        switch (page.Owner.Alignment)
        {
          case TabAlignment.Bottom:
            rectangle.Y -= 1;
            break;
          case TabAlignment.Right:
            rectangle.X -= 1;
            break;
        }
      }

      this._boxRenderer.DrawThemedBox(g, rectangle, inner, borderColor, tabStyle.BorderColor2, tabStyle.BorderColor3,
        GetTabCorner(page.Owner), this.DockingTab.Alignment,
        drawOutBorder, drawBottomBorder);

      inner?.Dispose();
    }

    /// <summary>
    /// Maps the dock side to a tab alignment and builds an enlarged rectangle reaching toward the
    /// docked edge; for Right, TabRect (5,10,20,60) becomes (0,10,25,60). That rectangle and the
    /// out border are used only for a selected page with the Office365 shape.
    /// </summary>
    private void DrawAutoHide(Graphics g, IDockingTabPage page, DockStyle stretchSide)
    {
      ITabStyle tabStyle = GetUnpinnedStyle(page);
      Rectangle rectangle = page.TabRect;

      bool drawBottomBorder = !(DockingStyle.Tab.TabShape == TabShape.Office365);

      bool applyBorders = page.Selected && !drawBottomBorder;
      Rectangle drawing = rectangle;

      Brush brush = tabStyle.GetBackgroundBrush(rectangle);
      TabAlignment alignment;
      switch (stretchSide)
      {
        case DockStyle.Left:
          alignment = TabAlignment.Left;
          drawing.Width += 2;
          break;
        case DockStyle.Top:
          alignment = TabAlignment.Top;
          drawing.Height += 2;
          break;
        case DockStyle.Right:
          alignment = TabAlignment.Right;
          drawing.Width += drawing.X;
          drawing.X = 0;
          break;
        default:
          alignment = TabAlignment.Bottom;
          drawing.Height += 2;
          drawing.Y = 0;
          break;
      }

      if (applyBorders)
      {
        rectangle = drawing;
      }

      this._boxRenderer.DrawThemedBox(g, rectangle, brush, tabStyle.BorderColor, tabStyle.BorderColor2, tabStyle.BorderColor3,
        DockingStyle.Corners.Unpinned, alignment, applyBorders, true);
      brush?.Dispose();
    }

    /// <summary>
    /// Caption boxes are always drawn with Top alignment, no outer border and a bottom border,
    /// using the caption corner radius.
    /// </summary>
    private void DrawCaptionBackground(Graphics g, IDockingTabPage page, CaptionState state)
    {
      ICaptionStyle captionStyle = GetCaptionStyle(page, state);
      using (Brush inner = captionStyle.GetBackgroundBrush(page.CaptionRect))
      {
        this._boxRenderer.DrawThemedBox(g, page.CaptionRect, inner, captionStyle.BorderColor, Color.Empty,
          Color.Empty, DockingStyle.Corners.Caption, TabAlignment.Top, false, true);
      }
    }

    /// <summary>
    /// Same image lookup and scaling as DrawTabImage, used for unpinned tabs.
    /// </summary>
    private void DrawUnpinnedTabImage(C1DockingTab parent, Graphics g, C1DockingTabPage page, Rectangle imgRect)
    {
      Rectangle rect = imgRect;
      Color transparentColor = page.ImageIndex >= 0 && parent.ImageList != null
        ? parent.ImageList.TransparentColor
        : Color.Empty;
      Image img = ImageHelper.GetImage(page.Image, transparentColor, ref rect);
      if (img != null && !rect.IsEmpty)
      {
        g.DrawImage(img, rect, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel);
      }
    }
    /// <summary>
    /// The control's TabTextAlignment wins over the style when set, and mnemonics are removed
    /// before drawing. Text is drawn upside down for VerticalLeft, or for Auto with Left alignment:
    /// the graphics are rotated 180 degrees about the rectangle center and the rectangle is
    /// re-centered on the origin. Example: (10,20,16,60) rotates about (18,50) and becomes
    /// (-8,-30,16,60).
    /// </summary>
    private void DrawTabString(C1DockingTab parent, Graphics g, C1DockingTabPage page, Rectangle tabStringRect)
    {
      if (tabStringRect.IsEmpty)
      {
        return;
      }

      StringFormat format = parent.GetTabStringFormat();
      format.Alignment = parent.ShouldSerializeTabTextAlignment()
        ? parent.TabTextAlignment
        : DockingStyle.Tab.TextAlignment;
      string str = CommonResources.StripMnemonics(page.Text, format);
      bool vert = this.DockingTab.TextDirection == TabTextDirectionEnum.VerticalLeft ||
        (this.DockingTab.TextDirection == TabTextDirectionEnum.Auto && this.DockingTab.Alignment == TabAlignment.Left);

      ITabStyle tabStyle = GetTabStyle(page);
      Font font = tabStyle.Font;

      // The bold font replaces the style font only for the selected page when SelectedTabBold is
      // on.
      if (page.IsSelected && parent.SelectedTabBold)
      {
        font = parent.BoldFont;
      }

      GraphicsContainer c = null;
      if (vert)
      {
        c = RotateGraphics(g, tabStringRect);
        tabStringRect = new Rectangle(-tabStringRect.Width / 2, -tabStringRect.Height / 2, tabStringRect.Width,
          tabStringRect.Height);
      }

      using (SolidBrush fgBrush = new SolidBrush(GetFontColor(page, tabStyle)))
      {
        MeasureAndDrawString(g, str, font, fgBrush, tabStringRect, format);
      }

      // Ends the container from RotateGraphics, restoring the transform before any other drawing.
      if (vert)
      {
        g.EndContainer(c);
      }
    }
    /// <summary>
    /// Priority: the page's selected fore color (for a selected page), then its normal fore color,
    /// then the style fore color. A custom normal color also applies to a selected page that has no
    /// custom selected color.
    /// </summary>
    private Color GetFontColor(C1DockingTabPage page, ITabStyle style = null)
    {
      if (style == null)
      {
        style = GetTabStyle(page);
      }

      Color foreColor = Color.Empty;
      if (!page.TabForeColorIsDefault)
      {
        foreColor = page.TabForeColor;
      }

      if (page.IsSelected && !page.TabForeColorSelectedIsDefault)
      {
        foreColor = page.TabForeColorSelected;
      }

      if (foreColor != Color.Empty)
      {
        return foreColor;
      }

      return style.ForeColor;
    }

    /// <summary>
    /// A page color is used only when it is non-empty and differs from the page's BackColor;
    /// otherwise the style builds a brush over TabRectangle. The caller owns the brush.
    /// </summary>
    internal Brush GetTabBackBrush(C1DockingTabPage page, ITabStyle style = null)
    {
      if (style == null)
      {
        style = GetTabStyle(page);
      }

      Color backColor = page.IsSelected ? page.TabBackColorSelected : page.TabBackColor;
      if (page.BackColor != backColor && backColor != Color.Empty)
      {
        return new SolidBrush(backColor);
      }

      return style.GetBackgroundBrush(page.TabRectangle);
    }

    /// <summary>
    /// Saves the graphics state and rotates about the rectangle center; the caller must pass the
    /// container to EndContainer.
    /// </summary>
    private GraphicsContainer RotateGraphics(Graphics g, Rectangle rect)
    {
      int x = rect.X + rect.Width / 2;
      int y = rect.Y + rect.Height / 2;

      var graphic = g.BeginContainer();
      g.TranslateTransform(x, y);
      g.RotateTransform(180);
      return graphic;
    }

    /// <summary>
    /// Only for vertical text: counts the characters that fit and, when text is cut and more than 3
    /// fit, keeps count-1 of them plus an ellipsis and turns trimming off. Example: 20 characters
    /// with 10 fitting become 9 characters and an ellipsis. The format is changed in place.
    /// </summary>
    private void MeasureAndDrawString(Graphics g, string str, Font font, Brush brush, Rectangle rect, StringFormat format)
    {
      if ((format.FormatFlags & StringFormatFlags.DirectionVertical) != 0)
      {

        format.Trimming = StringTrimming.Character;
        g.MeasureString(str, font, rect.Size, format, out int count, out int _);

        string ellipsis = '…'.ToString();
        if (count < str.Length && count > 3)
        {
          str = str.Substring(0, count - 1) + ellipsis;
          format.Trimming = StringTrimming.None;
        }
      }

      g.DrawString(str, font, brush, rect, format);
    }

    /// <summary>
    /// Priority: disabled, then pressed, then hot, then normal; a disabled button never shows hot
    /// or pressed.
    /// </summary>
    private IBoxStyle GetButtonStyle(IButtonStyles buttons, bool skinEnabled, bool hot, bool pressed)
    {
      State state = State.Normal;
      if (!skinEnabled)
      {
        state = State.Disabled;
      }
      else if (pressed)
      {
        state = State.Pressed;
      }
      else if (hot)
      {
        state = State.Hot;
      }

      return buttons[state];
    }

    /// <summary>
    /// Priority: disabled, pressed, selected and hot, selected, hot, normal; the first match picks
    /// the state key.
    /// </summary>
    internal ITabStyle GetTabStyle(IDockingTabPage page)
    {
      if (!page.Enabled)
      {
        return this.DockingStyle.Tab[State.Disabled];
      }

      if (page.PressedTab)
      {
        return this.DockingStyle.Tab[State.Pressed];
      }

      if (page.Selected && page.HotTab)
      {
        return this.DockingStyle.Tab[State.SelectedHot];
      }

      if (page.Selected)
      {
        return this.DockingStyle.Tab[State.Selected];
      }

      if (page.HotTab)
      {
        return this.DockingStyle.Tab[State.Hot];
      }

      return this.DockingStyle.Tab[State.Normal];
    }

    /// <summary>
    /// Pressed comes from the control-wide ElementPressed flag, so while it is set every enabled
    /// unpinned page gets the Pressed style. Hot is a reference match against the control's
    /// HotPage.
    /// </summary>
    internal ITabStyle GetUnpinnedStyle(IDockingTabPage page)
    {
      if (!page.Enabled)
      {
        return this.DockingStyle.Unpinned[State.Disabled];
      }

      if (this.DockingTab.ElementPressed)
      {
        return this.DockingStyle.Unpinned[State.Pressed];
      }
      if (this.DockingTab.HotPage == page && page.Selected)
      {
        return this.DockingStyle.Unpinned[State.SelectedHot];
      }

      if (page.Selected)
      {
        return this.DockingStyle.Unpinned[State.Selected];
      }

      if (this.DockingTab.HotPage == page)
      {
        return this.DockingStyle.Unpinned[State.Hot];
      }

      return this.DockingStyle.Unpinned[State.Normal];
    }

    /// <summary>
    /// The result depends only on the caption state; the page is not consulted.
    /// </summary>
    internal ICaptionStyle GetCaptionStyle(IDockingTabPage page, CaptionState style)
    {
      return this.DockingStyle.Caption[style];
    }

    /// <summary>
    /// Buttons on captions follow the caption style's button set, disabled when the page is
    /// disabled.
    /// </summary>
    internal IBoxStyle GetCaptionButtonStyle(IDockingTabPage page, CaptionState style, bool hot, bool pressed)
    {
      ICaptionStyle captionStyle = this.DockingStyle.Caption[style];
      return GetButtonStyle(captionStyle.Button, page.Enabled, hot, pressed);
    }
  }
}
