/*
 * Draws and drives a circular menu: a navigation button that, when expanded, is surrounded by a
 * ring of item sectors. Sector angles come from the active item collection and from each item's
 * sector span. Property setters keep the window bounds and placement in step with the radii, and
 * IsExpanded starts a timer-driven animation that grows or shrinks the circle. Mouse handlers
 * update the hit state through CheckZones, which feeds item styling, tooltips and InvokeOperation;
 * a click there runs an item, enters a submenu or steps back to the parent. RenderFrame picks the
 * animated, open or closed drawing path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Win.Command;
using C1.Win.Command.RadialMenu;
using C1.Win.Command.Styles.RadialMenu;
using C1.Win.SuperTooltip;
using C1.Win.Themes;

/// <summary>
/// Internal class used to provide data, event handling,
/// and rendering of a radial menu.
/// </summary>
internal partial class RadialMenuView : RadialMenuControlBase, ISupportSuperTooltip
{
   #region ** fields
   /// <summary>
   /// Text layout shared by every instance; CalcItemSector draws each label centred on a point with
   /// it.
   /// </summary>
   private static readonly StringFormat s_textFormat;

   private C1RadialMenu m_menu;
   private RadialMenuItem m_items;
   private RadialMenuStyle m_radialMenuStyle;
   /// <summary>
   /// Menu anchor point; client coordinates of HostControl when one is set, otherwise used directly
   /// as a screen point.
   /// </summary>
   private Point m_screenPosition;
   /// <summary>
   /// Screen-space centre of the expanded circle; UpdateWindowBounds and the distance test in
   /// CheckZones measure from it.
   /// </summary>
   private Point m_nativeMenuPosition;
   /// <summary>
   /// Screen rectangle of the menu window; CheckZones subtracts its corner to turn screen points
   /// into window coordinates.
   /// </summary>
   private Rectangle m_windowBounds;
   private System.Windows.Forms.Padding m_padding;
   private int m_rmRadius;
   private int m_btnRadius;
   /// <summary>
   /// Radius of the clickable button zone, kept halfway between the button and inner radii by both
   /// setters.
   /// </summary>
   private int m_midRadius;
   private int m_innerRadius;
   private int m_ringWidth;
   private PlacementType m_placementType;
   private Control m_placementTarget;
   private bool m_animationEnabled;
   private bool m_openOnMouseDown;
   private bool m_open;
   private bool m_animationOngoing;
   private TooltipPosition m_tooltipPosition;
   private C1SuperTooltip m_flyoutTooltip;
   /// <summary>
   /// Total sector count of the active collection after span expansion, refreshed by
   /// CalcSectorAngles and the draw methods.
   /// </summary>
   private int m_rmItemCount;
   /// <summary>
   /// Start angle of the first sector, in GDI+ degrees (clockwise from the positive x axis).
   /// </summary>
   private float m_pStartAngle;
   private bool m_mouseOver;
   private HitArea m_hitArea;
   /// <summary>
   /// Loop index of the hit sector from CheckZones, or -1 for the button or no hit.
   /// </summary>
   private int m_hitIndex;
   /// <summary>
   /// True between mouse down and mouse up; selects the Pressed styles.
   /// </summary>
   private bool m_hotPress;
   private Cursor m_defCur;
   private TooltipPlacementMode m_ttp;
   private C1.Framework.Element m_rootShape;
   private int m_toolTipOffsetX;
   private int m_toolTipOffsetY;
   #endregion // ** fields

   /// <summary>
   /// Occurs after the expanded state of the menu has changed.
   /// </summary>
   internal event EventHandler ExpandedChanged;

   #region ** constructor
   static RadialMenuView()
   {
      // HotkeyPrefix.Hide keeps an ampersand in item text from being drawn, and no mnemonic
      // underline appears.
      s_textFormat = new StringFormat();
      s_textFormat.Alignment = StringAlignment.Center;
      s_textFormat.LineAlignment = StringAlignment.Center;
      s_textFormat.HotkeyPrefix = HotkeyPrefix.Hide;
   }
   #endregion // ** constructor

   #region ** properties
   public RadialMenuStyle Style
   {
      get { return this.m_radialMenuStyle; }
      set { this.m_radialMenuStyle = value; }
   }

   internal RadialMenuItem CurrentMenu
   {
      get
      {
         return this.m_items;
      }
   }

   /// <summary>
   /// Moving the canvas shifts only the stored anchor; the native position is recomputed by
   /// CalcPosition when Location is set.
   /// </summary>
   protected override void OffsetCanvas(int dx, int dy)
   {
      this.m_screenPosition.Offset(dx, dy);
   }

   /// <summary>
   /// Gets/sets radial menu full radius. When this value is changed while the menu is expanded,
   /// the bounds of the underlying window are updated as well.
   /// </summary>
   public int Radius
   {
      get
      {
         return this.m_rmRadius;
      }
      set
      {
         // Radius may equal ButtonRadius but not be smaller, so the opening animation never
         // shrinks the circle.
         if (value < this.m_btnRadius)
            throw new Exception("Radius must be greater than ButtonRadius.");
         this.m_rmRadius = value;
         // Only an expanded menu is sized to the full radius; a collapsed one keeps button-sized
         // bounds.
         if (this.IsExpanded)
            this.UpdateWindowBounds(value);
      }
   }
   public Point Location
   {
      get
      {
         // Without a host, m_screenPosition is already a screen point; with one it is converted
         // from the host's client coordinates.
         if (this.HostControl == null)
            return this.m_screenPosition;
         else
            return this.HostControl.PointToScreen(this.m_screenPosition);
      }
      set
      {
         // MoveBy receives only the difference from the current anchor; CalcPosition then
         // refreshes the native centre from the new Location.
         base.MoveBy(value.X - this.m_screenPosition.X, value.Y - this.m_screenPosition.Y);
         this.CalcPosition();
      }
   }
   /// <summary>
   /// Gets/sets button radius.
   /// </summary>
   public int ButtonRadius
   {
      get
      {
         return this.m_btnRadius;
      }
      set
      {
         // The check runs against the current Radius, so setting ButtonRadius before Radius can
         // throw when Radius is still smaller.
         if (value > this.Radius)
            throw new Exception("Radius must be greater than ButtonRadius.");
         this.m_btnRadius = value;

         // set mid-radius to something between button and inner radius
         this.m_midRadius = (this.m_btnRadius + this.m_innerRadius) / 2;

         // While collapsed the window is only as large as the button, so it follows the new button
         // radius immediately. Example: button radius 20 at centre (500,400) with no padding gives
         // bounds (480,380,41,41).
         if (!this.IsExpanded)
            this.UpdateWindowBounds(value);
      }
   }
   /// <summary>
   /// Gets/sets the width of the ring that holds the menu items.
   /// </summary>
   public int RingWidth
   {
      get
      {
         return this.m_ringWidth;
      }
      set
      {
         this.m_ringWidth = value;
      }
   }
   /// <summary>
   /// Gets/sets radial menu inner radius.
   /// </summary>
   public int InnerRadius
   {
      get
      {
         return this.m_innerRadius;
      }
      set
      {
         // Changing this radius moves the button hit zone, because CheckZones inflates the button
         // circle to the mid radius.
         this.m_innerRadius = value;

         // set mid-radius to something between button and inner radius
         this.m_midRadius = (this.m_btnRadius + this.m_innerRadius) / 2;
      }
   }

   public TooltipPosition TooltipPosition
   {
      get
      {
         return this.m_tooltipPosition;
      }
      set
      {
         this.m_tooltipPosition = value;
      }
   }

   /// <summary>
   /// Gets/sets whether the menu is expanded. The change can be canceled by the handler of the changing event.
   /// </summary>
   public bool IsExpanded
   {
      get
      {
         return this.m_open;
      }
      set
      {
         // Setting the same value does nothing, so neither event fires.
         if (value != this.m_open)
         {
            CancelEventArgs e = new CancelEventArgs(false);
            // Handlers can veto through Cancel; the state, bounds and animation stay untouched
            // when they do.
            this.ExpandedChanging?.Invoke(this, e);
            if (e.Cancel)
               return;
            // m_open must change before Animate, which chooses the opening or closing frames from
            // it.
            this.m_open = value;
            // The window grows to the full radius before the opening animation so every frame
            // fits; shrinking back to the button radius waits until a closing animation ends.
            if (this.m_open)
               this.UpdateWindowBounds(this.Radius);
            this.Animate(false);
            // Raised right after the animation starts, so with animation enabled the menu is still
            // moving when handlers run.
            this.ExpandedChanged?.Invoke(this, EventArgs.Empty);
         }
      }
   }

   /// <summary>
   /// Gets/sets placement type.
   /// </summary>
   public PlacementType Placement
   {
      get
      {
         return this.m_placementType;
      }
      set
      {
         if (value != this.m_placementType)
         {
            this.m_placementType = value;
            // The native centre depends on the placement, so it is recomputed on every change.
            this.CalcPosition();
         }
      }
   }
   /// <summary>
   /// Gets/sets the control the menu position is relative to.
   /// </summary>
   public Control HostControl
   {
      get
      {
         return this.m_placementTarget;
      }
      set
      {
         if (value != this.m_placementTarget)
         {
            this.m_placementTarget = value;
            // Location depends on the host's coordinate system, so the native centre is recomputed
            // when the host changes.
            this.CalcPosition();
         }
      }
   }

   /// <summary>
   /// Gets/sets value that determines whether expanding and collapsing is animated.
   /// </summary>
   public bool AnimationEnabled
   {
      get
      {
         return this.m_animationEnabled;
      }
      set
      {
         this.m_animationEnabled = value;
      }
   }
   /// <summary>
   /// Gets/sets value that determines whether the menu reacts when the mouse button is pressed
   /// rather than when it is released.
   /// </summary>
   public bool OpenOnMouseDown
   {
      get
      {
         return this.m_openOnMouseDown;
      }
      set
      {
         this.m_openOnMouseDown = value;
      }
   }

   /// <summary>
   /// Cursor shown while the mouse moves over the menu.
   /// </summary>
   public Cursor HoverCursor
   {
      get
      {
         return this.m_defCur;
      }
      set
      {
         this.m_defCur = value;
      }
   }
   /// <summary>
   /// Determines where tooltips are shown on hover above menu items.
   /// </summary>
   public TooltipPlacementMode TooltipPlacement
   {
      get
      {
         return this.m_ttp;
      }
      set
      {
         this.m_ttp = value;
      }
   }

   public C1.Framework.Element Owner
   {
      get
      {
         return this.m_rootShape;
      }
      set
      {
         this.m_rootShape = value;
      }
   }

   /// <summary>
   /// Gets/sets x offset of the tooltip.
   /// Applies only in Absolute/Relative/Mouse placement mode.
   /// </summary>
   public int TooltipOffsetX
   {
      get
      {
         return this.m_toolTipOffsetX;
      }
      set
      {
         this.m_toolTipOffsetX = value;
      }
   }
   /// <summary>
   /// Gets/sets y offset of the tooltip.
   /// Applies only in Absolute/Relative/Mouse placement mode.
   /// </summary>
   public int TooltipOffsetY
   {
      get
      {
         return this.m_toolTipOffsetY;
      }
      set
      {
         this.m_toolTipOffsetY = value;
      }
   }
   #endregion // ** properties

   #region ** sizing and layout
   private int GetTotalSectorSpans()
   {
      // Get total sectors of the active collection, considering their SectorSpan property.
      if (this.m_items.SectorCount == -1)
      {
         int totalSectors = 0;
         // A SectorCount of -1 means the ring is sized by the items themselves. Example: spans 1,
         // 2 and 1 give 4 sectors, so each sector covers 90 degrees and the middle item takes 180.
         for (int i = 0; i < this.m_items.ItemCount; i++)
            totalSectors += this.m_items.GetItem(i).SectorSpan;
         return totalSectors;
      }
      return this.m_items.SectorCount;
   }

   /// <summary>
   /// Calculates native menu position
   /// </summary>
   private void CalcPosition()
   {
      // Both the default placement and any other placement except UseScreenCenter take the current
      // Location.
      if (this.m_placementType == default(PlacementType))
      {
         this.m_nativeMenuPosition = this.Location;
      }
      else if (this.m_placementType == PlacementType.UseScreenCenter)
      {
         // Uses the primary screen's size as a point, 10 pixels above its centre, whatever screen
         // the host is on.
         Rectangle screenBounds = Screen.PrimaryScreen.Bounds;
         this.m_nativeMenuPosition = new Point(screenBounds.Width / 2,
            screenBounds.Height / 2 - 10);
      }
      else
         this.m_nativeMenuPosition = this.Location;
   }
   /// <summary>
   /// Calculates radial menu button rectangle based on the expanded state and button radius
   /// </summary>
   private Rectangle CalcButtonRectangle()
   {
      // Expanded, or mid-animation, the window is sized for the full radius, so the button sits at
      // the circle centre. Example: radius 100, button radius 20 and no padding give
      // (80,80,40,40); collapsed it gives (0,0,40,40).
      if (this.IsExpanded || this.m_animationOngoing)
         return new Rectangle(
            this.m_rmRadius - this.m_btnRadius + this.m_padding.Left,
            this.m_rmRadius - this.m_btnRadius + this.m_padding.Top,
            this.m_btnRadius * 2,
            this.m_btnRadius * 2);
      else
         return new Rectangle(
            this.m_padding.Left,
            this.m_padding.Top,
            this.m_btnRadius * 2,
            this.m_btnRadius * 2);
   }
   /// <summary>
   /// Calculates the rectangle of the whole menu based on radial menu radius.
   /// </summary>
   private Rectangle CalcCenterRect()
   {
      // Window-relative square enclosing the full circle; CheckZones builds sector pies from it
      // and DrawOfOpenState fills it.
      return new Rectangle(
            this.m_padding.Left,
            this.m_padding.Top,
            this.m_rmRadius * 2,
            this.m_rmRadius * 2);
   }

   /// <summary>
   /// Updates the bounds of the underlying window for the given radius.
   /// </summary>
   private void UpdateWindowBounds(int radius)
   {
      // Centres the window on the native position. The extra pixel lets a circle of diameter 2r
      // cover its last row and column. Example: centre (500,400), radius 100 and no padding give
      // (400,300,201,201).
      this.m_windowBounds = new Rectangle(
         this.m_nativeMenuPosition.X - radius - this.m_padding.Left,
         this.m_nativeMenuPosition.Y - radius - this.m_padding.Top,
         radius * 2 + 1 + this.m_padding.Left + this.m_padding.Right,
         radius * 2 + 1 + this.m_padding.Top + this.m_padding.Bottom);
   }
   #endregion // ** sizing and layout

   #region ** animation
   /// <summary>
   /// Animates expanding, collapsing or switching between menus.
   /// </summary>
   /// <param name="bounce">True to animate a change of the active menu.</param>
   private void Animate(bool bounce = false)
   {
      // Without animation, bounds and drawing change at once, and the hit state is left as it was.
      if (!this.AnimationEnabled)
      {
         if (!this.IsExpanded)
            this.UpdateWindowBounds(this.ButtonRadius);
         this.Redraw(null);
         return;
      }

      // While this flag is set, mouse moves, leaves and invocations are ignored and RenderFrame
      // draws AnimationFrame objects.
      this.m_animationOngoing = true;

      // Grows the radius linearly from the button radius to Radius while the start angle swings 80
      // degrees into place. Example: button radius 20, Radius 100 at half progress give radius 60
      // and start angle m_pStartAngle - 40.
      Func<float, AnimationFrame> opening = complete => new AnimationFrame
      {
         Radius = (int)Math.Round((double)(this.ButtonRadius + (this.Radius - this.ButtonRadius) * complete)),
         StartAngle = this.m_pStartAngle - 80f + 80f * complete,
         RingWidth = this.m_ringWidth
      };
      // Mirror of opening: the radius shrinks back to the button radius while the sectors turn 80
      // degrees away.
      Func<float, AnimationFrame> closing = complete => new AnimationFrame
      {
         Radius = (int)Math.Round((double)(this.Radius - (this.Radius - this.ButtonRadius) * complete)),
         StartAngle = this.m_pStartAngle - 80f * complete,
         RingWidth = this.m_ringWidth
      };
      // Keeps the radius and angle fixed and swells the ring with a parabola in progress. Example:
      // ring width 30 gives 45 at the start, 30 at the midpoint and 45 again at the end.
      Func<float, AnimationFrame> bouncing = complete => new AnimationFrame
      {
         Radius = this.Radius,
         StartAngle = this.m_pStartAngle,
         RingWidth = (int)(this.m_ringWidth + this.m_ringWidth * 2 * Math.Pow(complete - 0.5, 2d))
      };

      float progress = 0f;
      // 20 steps for open and close, 18 for a submenu switch. Each tick adds this delta to
      // progress.
      float pdelta = 1f / (bounce ? 18 : 20);
      // A closing menu always uses the closing frames, even when bounce is requested.
      Func<float, AnimationFrame> frames = this.m_open ? (bounce ? bouncing : opening) : closing;

      Timer t = new Timer();
      t.Interval = 1;
      t.Tick += (sender, args) =>
      {
         // The frame is computed from the progress before this tick's step, so the first drawn
         // frame is at progress 0.
         AnimationFrame frame = frames(progress);
         // Math.Min clamps accumulated float error, so progress lands exactly on 1 and the
         // equality test below can succeed.
         progress = Math.Min(1f, progress + pdelta);
         // The last frame is not drawn; UpdateHitState(true) forces a hit-state change that
         // redraws the static open or closed state and refreshes the tooltip.
         if (progress == 1f)
         {
            t.Stop();
            this.m_animationOngoing = false;
            // A closed menu shrinks its window only after the last closing frame, so the shrinking
            // circle is never clipped.
            if (!this.IsExpanded)
               this.UpdateWindowBounds(this.ButtonRadius);
            this.UpdateHitState(true);
            return;
         }
         this.Redraw(frame);
      };
      t.Start();
   }
   #endregion // ** animation

   #region ** styles
   internal void ApplyStyle(BaseStyle style)
   {
      if (style == null)
         return;

      // A style of any other type leaves Style null, and the tooltip block below is skipped.
      this.Style = style as RadialMenuStyle;
      if (this.Style?.Tooltip != null)
      {
         this.m_flyoutTooltip.BackColor = this.Style.Tooltip.BackColor;
         this.m_flyoutTooltip.BackgroundGradient = BackgroundGradient.None;
         this.m_flyoutTooltip.BorderColor = this.Style.Tooltip.BorderColor;
         this.m_flyoutTooltip.ForeColor = this.Style.Tooltip.ForeColor;
         this.m_flyoutTooltip.Font = this.Style.Tooltip.Font;
      }

      // During an animation the timer redraws anyway, so no extra frame is pushed.
      if (!this.m_animationOngoing)
         this.Redraw(null);
   }

   private NavigationButtonStateStyle GetNavigationButtonStyle(out Image image)
   {
      // Disabled wins over everything. Hot or Pressed apply only while the mouse is over the
      // button area; otherwise the Default state is used.
      Func<NavigationButtonStyle, NavigationButtonStateStyle> getStateStyle = styles =>
         !this.m_items.Enabled ? styles.Disabled
         : this.m_mouseOver ? ((this.m_hitArea & HitArea.AnyButton) == 0 ? styles.Default : !this.m_hotPress ? styles.Hot : styles.Pressed)
         : styles.Default;

      // The collapsed button and the top-level open button show the collection image. A nested
      // menu's button gets null, so callers fall back to the style image.
      if (!this.m_open)
      {
         image = this.m_items.Image;
         return getStateStyle(this.Style.NavigationButton.Collapsed);
      }
      if (this.m_items.ParentItem == null)
      {
         image = this.m_items.Image;
         return getStateStyle(this.Style.NavigationButton.Top);
      }
      image = null;
      return getStateStyle(this.Style.NavigationButton.Nested);
   }

   private RadialMenuItemStateStyle GetItemStateStyle(RadialMenuItem item, bool hotItem)
   {
      // A disabled collection disables every item style, whatever each item's own Enabled value
      // is.
      if (!this.m_items.Enabled || !item.Enabled)
         return this.Style.Item.Disabled;
      if (hotItem)
      {
         if (this.m_hotPress)
            return this.Style.Item.Pressed;
         return this.Style.Item.Hot;
      }
      return this.Style.Item.Default;
   }

   private RadialMenuWindowStateStyle GetWindowStateStyle()
   {
      if (this.m_items.Enabled)
         return this.Style.RadialMenuWindow.Default;
      return this.Style.RadialMenuWindow.Disabled;
   }
   #endregion // ** styles

   #region ** active collection and hit state
   private void CalcSectorAngles()
   {
      // Get total sectors of the active collection
      this.m_rmItemCount = this.GetTotalSectorSpans();

      // Get initial angle
      this.m_pStartAngle = 0;

      // Centres the first sector on the top of the circle, since -90 degrees points up in GDI+.
      // Example: 4 sectors give -90 - 45 = -135, so sector 0 spans -135 to -45. With no sectors
      // the start stays at 0.
      if (this.m_rmItemCount > 0)
      {
         this.m_pStartAngle += -90f - 360f / this.m_rmItemCount / 2f;
      }
   }

   private void ChangeActiveMenu(RadialMenuItem menu)
   {
      // Every child is pointed back at its new collection, so the button of a submenu can later
      // return to it through ParentItem.
      this.m_items = menu;
      this.m_rmItemCount = this.m_items.ItemCount;
      for (int i = 0; i < this.m_rmItemCount; i++)
         this.m_items.GetItem(i).ParentItem = this.m_items;
      // CalcSectorAngles replaces the item count set above with the span-expanded sector count.
      this.CalcSectorAngles();
      // Stale hover indexes from the previous collection would point at the wrong items, so the
      // hit state is cleared.
      this.ClearHitState();
   }

   private RadialMenuItem GetActiveItem()
   {
      // The index is bounds-checked against ItemCount because CheckZones reports a loop index over
      // sectors, not an item position.
      if (this.m_mouseOver && this.m_hitIndex > -1 && this.m_hitIndex < this.m_items.ItemCount
         && (this.m_hitArea & HitArea.AnyItem) != 0)
         return this.m_items.GetItem(this.m_hitIndex);
      return null;
   }

   private ItemState GetItemState()
   {
      // A disabled collection yields None, which makes InvokeOperation do nothing while the menu
      // is open.
      if (!this.m_mouseOver || !this.m_items.Enabled)
         return ItemState.None;

      if ((this.m_hitArea & HitArea.AnyButton) != 0)
         return ItemState.Button;

      RadialMenuItem item = this.GetActiveItem();
      if (item == null)
         return ItemState.None;

      if ((this.m_hitArea & HitArea.Expander) != 0)
      {
         // The expander of any item with children opens its submenu. Elsewhere in a sector, a
         // split button invokes the item instead of opening its submenu.
         if (item.ItemCount != 0)
            return ItemState.Expandable;
         return ItemState.Item;
      }
      // A sector click opens a submenu only for items with children that are not split buttons.
      if (item.ItemCount != 0 && !item.IsSplitButton)
         return ItemState.Expandable;
      return ItemState.Item;
   }

   private void UpdateHitState(bool force)
   {
      HitArea area;
      int index;
      // Uses the live cursor position, so it can also be called from the animation timer, where
      // there is no mouse event.
      bool hit = this.CheckZones(Cursor.Position, out area, out index);
      // force lets the end of an animation redraw even when the cursor stays in the same zone.
      if (force || hit != this.m_mouseOver || area != this.m_hitArea || index != this.m_hitIndex)
      {
         this.m_mouseOver = hit;
         this.m_hitArea = area;
         this.m_hitIndex = index;
         this.OnHitStateChanged();
      }
   }

   private void ClearHitState()
   {
      // Only a change from hovered to not hovered triggers the tooltip hide and the redraw.
      if (this.m_mouseOver)
      {
         this.m_mouseOver = false;
         this.m_hitArea = HitArea.None;
         this.m_hitIndex = -1;
         this.OnHitStateChanged();
      }
   }

   private void OnHitStateChanged()
   {
      // ShowTooltip first hides any visible tooltip, so a null active item just removes it.
      this.ShowTooltip(this.GetActiveItem());
      this.Redraw(null);
   }

   /// <summary>
   /// Checks if the point is within the radial menu button or any item's sector.
   /// </summary>
   /// <param name="pt">Point to be checked</param>
   /// <param name="area">Returns the area hit</param>
   /// <param name="itemHit">Returns which sector of the radial menu is hit</param>
   /// <returns></returns>
   private bool CheckZones(Point pt, out HitArea area, out int itemHit)
   {
      // Offset the point to the coordinates of the menu window.
      Point offsetPnt = pt;
      // The window offset turns a screen point into the window coordinates used by the button and
      // pie paths.
      offsetPnt.Offset(-this.m_windowBounds.Left, -this.m_windowBounds.Top);

      using (GraphicsPath buttonPath = new GraphicsPath())
      {
         Rectangle buttonRect = this.CalcButtonRectangle();
         // Example: button radius 20 and mid radius 30 inflate each side by 10, giving a clickable
         // circle of radius 30 around the button.
         buttonRect.Inflate(this.m_midRadius - this.m_btnRadius, this.m_midRadius - this.m_btnRadius);
         buttonPath.AddEllipse(buttonRect);

         // The button zone is tested first, so it wins over any sector drawn underneath it.
         if (buttonPath.IsVisible(offsetPnt))
         {
            area = HitArea.Button;
            itemHit = -1;
            return true;
         }
         else if (this.IsExpanded && this.m_rmItemCount > 0)
         {
            // The ring distance is measured in screen coordinates from the native centre,
            // independently of the pie test.
            double distToCentSqr = Math.Pow(pt.X - this.m_nativeMenuPosition.X, 2) + Math.Pow(pt.Y - this.m_nativeMenuPosition.Y, 2);

            // Equal angular share per sector. An item spanning several sectors gets a
            // proportionally wider pie.
            float deltaa = 360f / this.m_rmItemCount;
            float alpha = this.m_pStartAngle;
            float theta = 0;
            for (int i = 0; i < this.m_rmItemCount; i++)
            {
               // get sector count of an item
               RadialMenuItem subItem = this.m_items.GetSectorItem(i, this.m_rmItemCount);
               // A missing sector item counts as a span of 1 so the angles still advance.
               int subItemSectorCount = subItem != null ? subItem.SectorSpan : 1;

               // check the point to see if it lies inside the item's sector
               buttonPath.Reset();
               // theta accumulates the sweeps already passed, so each pie begins where the
               // previous one ended.
               buttonPath.AddPie(this.CalcCenterRect(), alpha + theta, deltaa * subItemSectorCount);
               if (buttonPath.IsVisible(offsetPnt))
               {
                  // Example: Radius 100, ring width 30 and inner radius 40 classify distance 35 as
                  // Inner, 50 as Ring and 80 as Outer.
                  if (distToCentSqr < Math.Pow(this.m_innerRadius, 2))
                  {
                     area = HitArea.Inner;
                  }
                  else if (distToCentSqr < Math.Pow(this.m_rmRadius - this.m_ringWidth, 2))
                  {
                     area = HitArea.Ring;
                  }
                  else
                  {
                     area = HitArea.Outer;
                  }

                  // Reports the loop index, which GetActiveItem bounds-checks against the item
                  // count.
                  itemHit = i;
                  return true;
               }

               theta += deltaa * subItemSectorCount;
            }
         }
      }
      // Reached for a collapsed menu outside the button, for no sectors, or for a point outside
      // every pie.
      area = HitArea.None;
      itemHit = -1;
      return false;
   }
   #endregion // ** active collection and hit state

   #region ** operational member methods
   /// <summary>
   /// Invokes the currently pressed item or opens the appropriate menu.
   /// </summary>
   private void InvokeOperation()
   {
      // Order of guards: no hit, a running animation or a disabled collection all make a click do
      // nothing.
      if (!this.m_mouseOver)
         return;

      if (this.m_animationOngoing)
         return;

      if (!this.m_items.Enabled)
         return;

      // While open, each branch returns. Only a collapsed menu reaches the toggle after the
      // switch, which expands it.
      if (this.IsExpanded)
      {
         RadialMenuItem subItem = this.GetActiveItem();
         ItemState itemState = this.GetItemState();
         switch (itemState)
         {
            case ItemState.Button:
               // In a submenu the button goes back one level instead of collapsing; at the top
               // level it collapses the menu.
               if (this.m_items.ParentItem != null)
               {
                  var e = new CancelEventArgs(false);
                  // Closing is cancelable and raised before the switch; Closed fires on the old
                  // collection after the switch and the bounce have started.
                  this.m_items.RaiseClosing(e);
                  if (!e.Cancel)
                  {
                     RadialMenuItem cur = this.m_items;
                     this.ChangeActiveMenu(this.m_items.ParentItem);

                     // Animate switching back to the parent menu.
                     this.Animate(true);

                     // cur keeps the submenu so Closed is raised on it after m_items already
                     // points at the parent.
                     cur.RaiseClosed();
                  }
               }
               else
                  this.IsExpanded = false;
               return;

            case ItemState.Item:
               // Click the item and notify the menu.
               if (subItem.Enabled)
               {
                  // PerformClick runs the item first, then the owning menu is notified, when one
                  // is attached.
                  subItem.PerformClick();
                  if (this.m_menu != null)
                     this.m_menu.RaiseItemClick(subItem);
               }
               return;

            case ItemState.Expandable:
               if (subItem.Enabled)
               {
                  // Allow handling of the submenu opening.
                  var e = new CancelEventArgs(false);
                  // Opening handlers can veto entering the submenu; nothing changes if they do.
                  subItem.RaiseOpening(e);
                  if (e.Cancel)
                     return;
                  // Change scope to the submenu of the pressed item.
                  subItem.ParentItem = this.m_items;
                  // ParentItem is set just before this so the submenu button can return to the
                  // current collection.
                  this.ChangeActiveMenu(subItem);

                  // Animate switching to the submenu.
                  this.Animate(true);

                  // raise opened event
                  subItem.RaiseOpened();
               }
               return;

            default:
               return;
         }
      }
      // Switch menu's expanded state.
      this.IsExpanded = !this.IsExpanded;
   }
   #endregion // ** operational member methods

   #region ** mouse handling
   /// <summary>
   /// Marks the active item as pressed and, in open-on-mouse-down mode, invokes the operation.
   /// </summary>
   /// <param name="e"></param>
   protected override void HandleMouseDown(MouseEventArgs e)
   {
      // Marks the pressed state before invoking, so an item drawn during the invocation shows its
      // Pressed style.
      this.m_hotPress = true;

      RadialMenuItem item = this.GetActiveItem();
      if (item != null)
         item.Pressed = this.m_hotPress;

      // In this mode the action happens on press, and the matching mouse up only clears the
      // pressed state.
      if (this.OpenOnMouseDown)
         this.InvokeOperation();

      // While an animation runs, the timer owns drawing.
      if (!this.m_animationOngoing)
         this.Redraw(null);
   }
   /// <summary>
   /// Releases the pressed state and, unless in open-on-mouse-down mode, invokes the operation.
   /// </summary>
   /// <param name="e"></param>
   protected override void HandleMouseUp(MouseEventArgs e)
   {
      this.m_hotPress = false;

      RadialMenuItem item = this.GetActiveItem();
      if (item != null)
         item.Pressed = this.m_hotPress;

      // Default mode: the action happens on release, over whatever zone the last move recorded.
      if (!this.OpenOnMouseDown)
         this.InvokeOperation();

      if (!this.m_animationOngoing)
         this.Redraw(null);

      HitArea area;
      int index;
      // Refreshes the area and hover flag with this event's location after the invocation.
      // m_hitIndex is left unchanged.
      bool hit = this.CheckZones(e.Location, out area, out index);
      this.m_hitArea = area;
      this.m_mouseOver = hit;
   }

   protected override void HandleMouseMove(MouseEventArgs e)
   {
      // Hit tracking pauses during animation, because zones move each frame; the final forced
      // update catches up.
      if (!this.m_animationOngoing)
         this.UpdateHitState(false);

      // Ensure that the cursor will not be overridden after leaving the control.
      Cursor.Current = this.HoverCursor;
   }

   protected override void HandleMouseLeave(EventArgs e)
   {
      // Hover is kept during animation; UpdateHitState at the end of the animation corrects it.
      if (!this.m_animationOngoing)
         this.ClearHitState();
   }
   #endregion // ** mouse handling

   #region ** drawing
   protected override void RenderFrame(Graphics g, object frame)
   {
      // Angles are recomputed on every frame, so changes to item spans show up on the next draw
      // without a separate refresh.
      this.CalcSectorAngles();

      if (this.m_animationOngoing)
      {
         // Only while animating is the frame argument used, and it must then be an AnimationFrame.
         this.DrawZoomFrame(g, (AnimationFrame)frame);
      }
      else if (this.m_open)
      {
         this.DrawOfOpenState(g);
      }
      else
      {
         this.DrawOfClosedState(g);
      }
   }

   private float CalcAngleFromRadius(float radius, float currentAngle)
   {
      // Floor for the label distance: halfway between the larger of the button and inner radii and
      // the given radius. Example: button 20, inner 40 and radius 70 give 40 / 2 + 35 = 55.
      float touchingCircleRadius = Math.Max(this.ButtonRadius, this.InnerRadius) / 2 + radius / 2f;

      // With one or two sectors the wedge is too wide for the formula below, so the floor is used.
      if (currentAngle >= 180)
      {
         return touchingCircleRadius;
      }

      // The quadratic's root simplifies to radius / (1 + sin(angle/2)), the centre distance of the
      // largest circle that fits inside the wedge.
      double cosHalfRadianAngle = Math.Cos(Math.PI * (currentAngle / 2) / 180);
      cosHalfRadianAngle *= cosHalfRadianAngle;

      // setup the subsitutions/simplifications
      float b = -2 * radius;
      // Example: radius 70 and a 90 degree sector give 70 / 1.707 = about 41, so the floor of 55
      // above is returned.
      float c = radius * radius;

      // perform the subsitution
      double discriminant = (b * b) - (4 * cosHalfRadianAngle * c);

      // The smaller root is taken, and the floor keeps content clear of the central button.
      return (float)Math.Max((-b - Math.Sqrt(discriminant)) / (2 * cosHalfRadianAngle), touchingCircleRadius);
   }

   private void DrawZoomFrame(Graphics g, AnimationFrame frame)
   {
      // All geometry of the frame follows its animated radius rather than Radius.
      int styleRadius = frame.Radius;

      RadialMenuWindowStateStyle radialMenuWindowStyle = this.GetWindowStateStyle();
      // The rectangle is centred in the window. The window corner lies Radius plus left padding
      // away from the native centre, so a smaller frame radius is inset evenly.
      Rectangle rmRect = new Rectangle(
            this.m_nativeMenuPosition.X - this.m_windowBounds.X - styleRadius,
            this.m_nativeMenuPosition.Y - this.m_windowBounds.Y - styleRadius,
            styleRadius * 2,
            styleRadius * 2);

      // background
      FillEllipse(g, radialMenuWindowStyle.BackColor, rmRect);

      // Get sector count of radial menu.
      this.m_rmItemCount = this.GetTotalSectorSpans();

      // Drawing mirrors DrawOfOpenState but uses the frame's start angle and ring width. The outer
      // ring band and tooltip are skipped.
      if (this.m_rmItemCount > 0)
      {
         float rmAngelDeg = 360f / this.m_rmItemCount;
         float startAngelDeg = frame.StartAngle;

         float itemContentDistance = this.CalcAngleFromRadius(rmRect.Width / 2f - frame.RingWidth, rmAngelDeg - 0);

         for (int itemDrawIndex = 0; itemDrawIndex < this.m_rmItemCount; ++itemDrawIndex)
         {
            RadialMenuItem item = this.m_items.GetSectorItem(itemDrawIndex, this.m_rmItemCount);
            int itemSectorCount = item != null ? item.SectorSpan : 1;

            this.CalcItemSector(itemDrawIndex, g, rmRect, frame.RingWidth, startAngelDeg, rmAngelDeg - 0, itemContentDistance, itemSectorCount);

            startAngelDeg += rmAngelDeg * itemSectorCount;
         }
      }

      Image buttonImage;
      // Zoom frames draw only the button image, not its background or border.
      NavigationButtonStateStyle buttonStyle = this.GetNavigationButtonStyle(out buttonImage);

      // radial menu button
      this.DrawButtonImage(g, buttonImage ?? buttonStyle.Image);
   }

   private void DrawOfClosedState(Graphics g)
   {
      this.DrawNavigationButton(g);
   }

   private void DrawNavigationButton(Graphics g)
   {
      // Collapsed and open states share this drawing, and the rectangle moves with the expanded
      // state.
      Rectangle rect = this.CalcButtonRectangle();

      Image image;
      NavigationButtonStateStyle buttonStyle = this.GetNavigationButtonStyle(out image);

      // background
      FillEllipse(g, buttonStyle.BackColor, rect);
      // border
      FillPieWithBorder(g, buttonStyle.BorderColor, rect, rect.Width / 2, this.Style.NavigationButton.BorderWidth, 0, 360);

      // image
      this.DrawButtonImage(g, image ?? buttonStyle.Image);
   }

   private void DrawOfOpenState(Graphics g)
   {
      RadialMenuWindowStateStyle radialMenuWindowStyle = this.GetWindowStateStyle();

      Rectangle nativeMenuRect = this.CalcCenterRect();

      // Window background first; sectors, ring and button are painted over it in that order.
      FillEllipse(g, radialMenuWindowStyle.BackColor, nativeMenuRect);

      // Get total sectors of the active collection
      this.m_rmItemCount = this.GetTotalSectorSpans();
      // With zero sectors only the background and the button are drawn.
      if (this.m_rmItemCount > 0)
      {
         float rmAngelDeg = 360f / this.m_rmItemCount;
         float startAngelDeg = this.m_pStartAngle;

         float itemContentDistance = this.CalcAngleFromRadius(nativeMenuRect.Width / 2f - this.m_ringWidth, rmAngelDeg - 0);

         // The full 360 degree ring of width m_ringWidth is painted once; the highlight and border
         // colours per item go on top of it in CalcItemSector.
         FillPieWithBorder(g, radialMenuWindowStyle.BorderColor, nativeMenuRect, nativeMenuRect.Width / 2f, this.m_ringWidth, 0, 360);

         // Draw each item in the collection.
         for (int itemDrawIndex = 0; itemDrawIndex < this.m_rmItemCount; ++itemDrawIndex)
         {
            RadialMenuItem item = this.m_items.GetSectorItem(itemDrawIndex, this.m_rmItemCount);
            int itemSectorCount = item != null ? item.SectorSpan : 1;

            this.CalcItemSector(itemDrawIndex, g, nativeMenuRect, this.m_ringWidth, startAngelDeg, rmAngelDeg - 0, itemContentDistance, itemSectorCount);

            startAngelDeg += rmAngelDeg * itemSectorCount;
         }
      }

      this.DrawNavigationButton(g);
      this.ShowTooltip(this.GetActiveItem());
   }

   /// <summary>
   /// The image keeps its native size and is centred in the button rectangle, not scaled to fit.
   /// </summary>
   private void DrawButtonImage(Graphics g, Image image)
   {
      if (image != null)
      {
         Rectangle rect = this.CalcButtonRectangle();

         Rectangle drawRectangle = new Rectangle(
            rect.X + ((rect.Width - image.Width) / 2),
            rect.Y + ((rect.Height - image.Height) / 2),
            image.Width, image.Height);

         g.DrawImage(image, drawRectangle);
      }
   }

   private static void SetClip(Graphics g, RectangleF rect, float outerRadius, float innerRadius, float startAngle, float sweepAngle)
   {
      // The fourth argument is the thickness of the band, not a radius. Zero thickness, or a band
      // as wide as the whole radius, leaves the clip unchanged.
      if (innerRadius == 0 || outerRadius <= innerRadius)
      {
         return;
      }

      using (GraphicsPath path = new GraphicsPath())
      {
         // The rectangle is a value copy, so inflating it to the outer radius does not affect the
         // caller. Example: width 200 and outer radius 70 shrink it by 30 on each side.
         float inflate = outerRadius - (rect.Width / 2f);
         rect.Inflate(inflate, inflate);

         if (rect.Width <= 0)
         {
            return;
         }

         path.StartFigure();
         path.AddArc(rect, startAngle, sweepAngle);
         // The inner arc is traced backwards at radius outer minus thickness, which closes the
         // figure into an annular sector.
         rect.Inflate(-innerRadius, -innerRadius);
         path.AddArc(rect, startAngle + sweepAngle, -sweepAngle);
         path.CloseFigure();

         // The clip stays in place until the caller resets it.
         g.SetClip(path);
      }
   }

   private static void FillPieWithBorder(Graphics g, Color color, RectangleF rect, float outerRadius, float innerRadius, float startAngle, float sweepAngle)
   {
      // Same band geometry as SetClip. Example: rect width 200, outer radius 100 and thickness 30
      // fill the band from radius 70 to 100.
      if (innerRadius == 0 || outerRadius <= innerRadius)
      {
         return;
      }

      using (SolidBrush fillBrush = new SolidBrush(color))
      {

         using (GraphicsPath path = new GraphicsPath())
         {
            float inflate = outerRadius - (rect.Width / 2f);
            // Inflating with the difference centres a circle of the outer radius on the
            // rectangle's centre.
            rect.Inflate(inflate, inflate);

            if (rect.Width <= 0)
            {
               return;
            }

            path.StartFigure();
            path.AddArc(rect, startAngle, sweepAngle);
            rect.Inflate(-innerRadius, -innerRadius);
            // Reversing the sweep on the inner arc keeps the outline continuous so FillPath fills
            // only the band.
            path.AddArc(rect, startAngle + sweepAngle, -sweepAngle);
            path.CloseFigure();

            g.FillPath(fillBrush, path);
         }
      }
   }

   private static void FillEllipse(Graphics g, Color color, Rectangle rect)
   {
      // Empty rectangles are skipped, which matters for zoom frames whose radius can reach zero.
      if (rect.Width <= 0 || rect.Height <= 0)
      {
         return;
      }

      using (SolidBrush brush = new SolidBrush(color))
      {
         g.FillEllipse(brush, rect);
      }
   }

   private static void FillRectangle(Graphics g, Color color, Rectangle rect)
   {
      if (rect.Width <= 0 || rect.Height <= 0)
      {
         return;
      }

      using (SolidBrush brush = new SolidBrush(color))
      {
         g.FillRectangle(brush, rect);
      }
   }
   #endregion // ** drawing

   #region ** image calculation
   /// <summary>
   /// Creates an image of the same size as the specified one, filled with the given color.
   /// </summary>
   /// <param name="image"></param>
   /// <returns></returns>
   private Image ResizeImage(Image image, Color color)
   {
      // Copy first
      int width = image.Width;
      // Every pixel gets the given colour, alpha included, so the result is a solid block the size
      // of the source image rather than a recoloured shape.
      int height = image.Height;
      // 32-bit ARGB keeps the stride equal to width times 4, which the byte count and the copies
      // below rely on.
      var format = PixelFormat.Format32bppArgb;

      int totalBytes = width * height * 4;
      byte[] argbValues = new byte[totalBytes];

      using (Bitmap bitmap = new Bitmap(width, height, format))
      {
         using (Graphics gfx = Graphics.FromImage(bitmap))
         {
            gfx.DrawImage(image, 0, 0, width, height);
         }
         //Get the bytes
         var bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, format);
         // Copies the rendered pixels out. The loop below overwrites every byte, so only the size
         // of the copy is used.
         Marshal.Copy(bitmapData.Scan0, argbValues, 0, totalBytes);
         bitmap.UnlockBits(bitmapData);
      }

      //Then re-color
      for (int num = 0; num < totalBytes; num += 4)
      {
         // Format32bppArgb pixels sit in memory as blue, green, red, alpha on little-endian
         // machines, so the bytes are written in that order.
         argbValues[num + 0] = color.B;
         argbValues[num + 1] = color.G;
         argbValues[num + 2] = color.R;
         argbValues[num + 3] = color.A;
      }

      //Create new bitmap and return it
      Bitmap newBitmap = new Bitmap(width, height, format);
      // The caller owns the returned bitmap; CalcItemSector disposes it after drawing.
      var newBitmapData = newBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
      Marshal.Copy(argbValues, 0, newBitmapData.Scan0, totalBytes);
      newBitmap.UnlockBits(newBitmapData);
      return newBitmap;
   }

   private void CalcItemSector(int itemIndex, Graphics g, Rectangle rect, int centRadius, float startAngleDeg, float sweepAngleDeg, float itemContentDistance, int sectorCount)
   {
      // centRadius is the ring width. If the ring fills the whole circle there is no room for item
      // content.
      if (rect.Width <= centRadius * 2)
      {
         return;
      }

      int radiusRect = rect.Width / 2;
      // The loop index is mapped to an item through GetSectorItem; a null result draws nothing for
      // that sector.
      RadialMenuItem menuItem = this.m_items.GetSectorItem(itemIndex, this.m_rmItemCount);

      if (menuItem != null)
      {
         // Hot only when the mouse is over an item zone of this very sector.
         bool hotItem = this.m_mouseOver && (this.m_hitIndex == itemIndex) && (this.m_hitArea & HitArea.AnyItem) != 0;
         // The item state is computed for the hovered sector as a whole. Other sectors fall back
         // to None so only the hovered one gets the hot expandable border.
         ItemState state = this.GetItemState();
         if ((state == ItemState.Item || state == ItemState.Expandable) &&
            this.m_hitIndex != itemIndex)
         {
            state = ItemState.None;
         }

         RadialMenuItemStateStyle itemStateStyle = this.GetItemStateStyle(menuItem, hotItem);

         int padding = this.Style.Padding;

         // Item background band: from InnerRadius out to the ring's inner edge minus style
         // padding. A thickness of 0 skips it.
         FillPieWithBorder(g, itemStateStyle.BackColor,
             rect, radiusRect - centRadius - padding, Math.Max(0, radiusRect - centRadius - padding - this.InnerRadius),
             startAngleDeg, sweepAngleDeg);

         Color highlightColor;
         // Hot expandable beats plain expandable, which beats the default border colour.
         if (state == ItemState.Expandable)
         {
            highlightColor = itemStateStyle.BorderStyle.HotExpandable.BorderColor;
         }
         else if (menuItem.ItemCount > 0)
         {
            highlightColor = itemStateStyle.BorderStyle.Expandable.BorderColor;
         }
         else
         {
            highlightColor = itemStateStyle.BorderStyle.Default.BorderColor;
         }

         float borderGapAngle = (float)this.Style.BorderGapAngle;

         // The gap is split across both ends. Example: a 90 degree sector and a 4 degree gap draw
         // the border from start + 2 over 86 degrees.
         float outerBorderGapAngle = startAngleDeg + (borderGapAngle / 2);
         float outerBorderSweepAngle = sweepAngleDeg - (borderGapAngle);
         // The border fills the outer ring, radius radiusRect with thickness equal to the ring
         // width.
         FillPieWithBorder(g, highlightColor,
             rect, radiusRect, centRadius,
             outerBorderGapAngle, outerBorderSweepAngle * sectorCount);

         // Despite the name this is the outer radius of the highlight strip: the edge of the item
         // background band.
         int highlightStripWidth = radiusRect - centRadius - padding;

         if (menuItem.Checked)
         {
            // Checked takes priority over hover, so a hovered checked item shows only the checked
            // strip.
            FillPieWithBorder(g, itemStateStyle.CheckedHighlightColor,
               rect, highlightStripWidth, itemStateStyle.CheckedHighlightWidth,
               outerBorderGapAngle, outerBorderSweepAngle * sectorCount);
         }
         else if (hotItem)
         {
            FillPieWithBorder(g, itemStateStyle.HoveredHighlightColor,
               rect, highlightStripWidth, itemStateStyle.HoveredHighlightWidth,
               outerBorderGapAngle, outerBorderSweepAngle * sectorCount);
         }

         // Mid-angle of the item across all its sectors. Both the arrow and the label are placed
         // along it.
         float labelSubmenuAngle = startAngleDeg + sweepAngleDeg / 2 * sectorCount;
         // Integer division of the ring width. Example: a ring width of 30 gives an arrow size of
         // 4.
         float subMenuArrowSize = centRadius / 7;

         if (menuItem.ItemCount > 0)
         {
            // Subitems indicator
            g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
            // After rotating, the x axis points along the item's mid-angle, and the next
            // translation moves to the middle of the outer ring.
            g.RotateTransform(labelSubmenuAngle);
            g.TranslateTransform((rect.Width - centRadius) / 2, 0);

            if (this.Style.Item.SubMenuImage == null)
            {
               // If no image set, use default triangle.

               PointF[] subMenuTriangle = new PointF[]
               {
                  new PointF(-subMenuArrowSize, - (subMenuArrowSize * 2)),
                  new PointF(subMenuArrowSize, 0),
                  new PointF(-subMenuArrowSize, subMenuArrowSize * 2)
               };
               // Default triangle points outward along the rotated x axis, as wide as twice the
               // arrow size in each direction. Example: size 4 spans -8 to 8.
               using (SolidBrush submenuIndicatorBrush = new SolidBrush(itemStateStyle.SubmenuArrowColor))
               {
                  g.FillPolygon(submenuIndicatorBrush, subMenuTriangle);
               }
            }
            else
            {
               // A custom arrow image is recoloured and drawn in a square of three arrow sizes
               // centred on the ring. Example: size 4 gives 12 pixels.
               int imageSideLength = (int)(subMenuArrowSize * 3);
               PointF arrowPos = new PointF(-(imageSideLength / 2), -(imageSideLength / 2));
               RectangleF arrowBounds = new RectangleF(arrowPos, new SizeF(imageSideLength, imageSideLength));

               using (Image coloredImage = this.ResizeImage(this.Style.Item.SubMenuImage, itemStateStyle.SubmenuArrowColor))
               {
                  g.DrawImage(coloredImage, arrowBounds);
               }
            }

            g.ResetTransform();
         }

         // Item content.
         string itemText = this.m_animationOngoing ? null : menuItem.Text;
         // Text is suppressed during animation, so zoom frames show only item images.
         if (!string.IsNullOrEmpty(itemText)
            || menuItem.Image != null)
         {
            // Clipping to the item band keeps long text or large images inside the sector.
            SetClip(g, rect,
               radiusRect - centRadius - padding, radiusRect - centRadius - padding - this.InnerRadius,
               startAngleDeg, sweepAngleDeg * sectorCount);

            g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);

            // Offset label from center, towards middle radius.
            float labelX = itemContentDistance * (float)Math.Cos(Math.PI * labelSubmenuAngle / 180);
            // Polar-to-Cartesian placement at the content distance along the item's mid-angle.
            float labelY = itemContentDistance * (float)Math.Sin(Math.PI * labelSubmenuAngle / 180);
            g.TranslateTransform(labelX, labelY);

            // Zoom frames draw at a smaller radius, so content is scaled proportionally. Example:
            // frame radius 50 against Radius 100 scales by 0.5.
            if (radiusRect != this.m_rmRadius)
            {
               float styleScaleFactor = (float)radiusRect / (float)this.m_rmRadius;
               g.ScaleTransform(styleScaleFactor, styleScaleFactor);
            }
            // Without a font the text is treated as absent and is not drawn.
            SizeF textSize = string.IsNullOrEmpty(itemText) || itemStateStyle.Font == null ? SizeF.Empty : g.MeasureString(itemText, itemStateStyle.Font);
            SizeF imageSize = (menuItem.Image == null) ? SizeF.Empty : (SizeF)menuItem.Image.Size;

            const int spaceBetweenTextAndImage = 2;
            // The 2 pixel gap applies only when both an image and text are present.
            int spacingApplied = !string.IsNullOrEmpty(itemText) && menuItem.Image != null ? spaceBetweenTextAndImage : 0;
            var bounds = new SizeF(Math.Max(textSize.Width, imageSize.Width), textSize.Height + imageSize.Height + spacingApplied);

            // The image's top edge sits at minus half the stacked height, so the image and text
            // block is centred vertically on the anchor.
            if (menuItem.Image != null)
               g.DrawImage(menuItem.Image, (int)Math.Round(-imageSize.Width / 2), (int)Math.Round(-bounds.Height / 2), (int)imageSize.Width, (int)imageSize.Height);

            if (!textSize.IsEmpty)
            {
               using (SolidBrush itemTextBrush = new SolidBrush(itemStateStyle.ForeColor))
               {
                  // Centre alignment places the text's middle at this y. Example: image 16, text
                  // 14 and gap 2 give height 32; the image covers -16 to 0 and the text centre is
                  // at 9, covering 2 to 16.
                  g.DrawString(itemText, itemStateStyle.Font, itemTextBrush, 0,
                     (float)Math.Round((bounds.Height - textSize.Height) / 2), s_textFormat);
               }
            }
         }
         // Transforms and clip are reset for every drawn item, whether or not content was drawn.
         g.ResetTransform();
         g.ResetClip();
      }
   }
   #endregion ** image calculation

   #region ** tooltip show
   /// <summary>
   /// Show tooltip for the item under the mouse
   /// </summary>
   /// <param name="item">Item under the mouse</param>
   private void ShowTooltip(RadialMenuItem item)
   {
      // Any visible tooltip is hidden first, so each call replaces the previous one or just clears
      // it.
      if (this.SuperTooltip != null && this.SuperTooltip.Active)
         this.SuperTooltip.Hide();
      else if (this.m_flyoutTooltip != null && this.m_flyoutTooltip.Active)
         this.m_flyoutTooltip.Hide();
      // Nothing is shown without a menu window, because the location is converted into its client
      // coordinates.
      if (!this.ShowToolTips || item == null || this.MenuWindow == null)
         return;

      if (string.IsNullOrEmpty(item.ToolTip))
         return;

      // The assigned SuperTooltip is preferred over the internal flyout tooltip.
      C1SuperTooltipBase tt = this.m_flyoutTooltip;
      if (this.SuperTooltip != null)
         tt = this.SuperTooltip;

      Point location = new Point(0, 0);

      switch (this.TooltipPlacement)
      {
         case TooltipPlacementMode.Absolute:
            // Absolute mode uses the offsets as a screen point.
            location = new Point(this.TooltipOffsetX, this.TooltipOffsetY);
            break;
         case TooltipPlacementMode.Relative:
            location = new Point(this.TooltipOffsetX, this.TooltipOffsetY);
            // Relative mode treats the offsets as host client coordinates, falling back to screen
            // coordinates without a host.
            if (this.HostControl != null)
               location = this.HostControl.PointToScreen(location);
            break;
         case TooltipPlacementMode.Center:
            if (this.HostControl == null)
            {
               // in screen
               Rectangle screenBounds = Screen.GetBounds(this.m_screenPosition);
               // Uses the width and height of the screen holding the anchor, not that screen's
               // origin, so on a secondary monitor the point is measured from the primary origin.
               location = new Point(screenBounds.Width / 2, screenBounds.Height / 2);
            }
            else
            {
               // to screen
               location = this.HostControl.PointToScreen(new Point(this.HostControl.Width / 2, this.HostControl.Height / 2));
            }
            break;
         case TooltipPlacementMode.Mouse:
            location = new Point(Cursor.Position.X + this.TooltipOffsetX, Cursor.Position.Y + this.TooltipOffsetY);
            break;
         case TooltipPlacementMode.Custom:
            {
               CustomTooltipDisplayingEventArgs e = new CustomTooltipDisplayingEventArgs();
               e.ScreenPoint = location;
               // Handlers receive (0,0) and may replace it with any screen point.
               this.m_menu.RaiseCustomTooltipDisplaying(e);
               location = e.ScreenPoint;
            }
            break;
         case TooltipPlacementMode.Default:
            // Default mode places the tooltip one Radius to the right of the anchor point.
            location = new Point(this.m_screenPosition.X + this.Radius, this.m_screenPosition.Y);
            break;
      }

      // All modes compute screen points, which are converted to the menu window's client
      // coordinates for Show.
      tt.Show(item.ToolTip, this.MenuWindow, this.MenuWindow.PointToClient(location));
   }
   #endregion // ** tooltip show

   #region ** class AnimationFrame
   /// <summary>
   /// Snapshot of radius, start angle and ring width for one animation tick; DrawZoomFrame draws
   /// from it instead of the live fields.
   /// </summary>
   private class AnimationFrame
   {
      private int m_radius;
      private float m_startAngle;
      private int m_ringWidth;

      public int Radius
      {
         get { return this.m_radius; }
         set { this.m_radius = value; }
      }
      public float StartAngle
      {
         get { return this.m_startAngle; }
         set { this.m_startAngle = value; }
      }
      public int RingWidth
      {
         get { return this.m_ringWidth; }
         set { this.m_ringWidth = value; }
      }
   }
   #endregion // ** class AnimationFrame
}
