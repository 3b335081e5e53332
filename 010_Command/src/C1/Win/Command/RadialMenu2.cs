/*
 * Draws and runs a round popup menu. Closed, it shows only a round navigation button; open, it
 * becomes a ring of sectors, one per child of the current root item, around that button. Mouse
 * handlers hit-test the cursor into the hub or into one band of a sector, keep the result in
 * shared hover fields, and repaint. A click then opens or closes the menu, runs a leaf item, or
 * swaps the root item to go into a submenu or back to its parent. Opening, closing and swapping
 * start a timer animation whose frames reach PaintContent as context; when animated, a closing
 * window shrinks back to button size only after the last frame. Colors, fonts and images come from
 * the RadialMenuStyle set by ApplyTheme, and the hovered item's tooltip is shown where
 * TooltipPlacement says.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Command.RadialMenu;
using C1.Win.Command.Styles.RadialMenu;
using C1.Win.SuperTooltip;
using C1.Win.Themes;

namespace C1.Win.Command
{
    /// <summary>
    /// Builds on PopupWindowBase. WindowBounds holds the window rectangle in screen coordinates,
    /// PaintContent receives all drawing, and the mouse overrides feed hit testing and clicks.
    /// </summary>
    internal class RadialMenu2 : PopupWindowBase, ISupportSuperTooltip
    {
        private const int DefaultButtonRadius = 28;
        private const int DefaultOuterRadius = 70;
        private const int DefaultRingWidth = 24;
        private const TooltipPosition DefaultTooltipDirection = TooltipPosition.Left;
        /// <summary>
        /// Timer interval in milliseconds between animation ticks.
        /// </summary>
        private const int AnimationInterval = 1;
        /// <summary>
        /// An open or close animation advances its progress by 1/20 per tick; a back animation,
        /// after entering or leaving a submenu, advances by 1/18.
        /// </summary>
        private const int AnimationSteps = 20;
        private const int BackAnimationSteps = 18;
        /// <summary>
        /// Degrees the sector ring turns while opening or closing.
        /// </summary>
        private const float RotationAngle = 80f;
        /// <summary>
        /// Added to each sector's start angle and taken from its sweep; at zero the sectors meet
        /// edge to edge.
        /// </summary>
        private const float SectorGap = 0f;

        /// <summary>
        /// Shared by all instances and set up once in the static constructor.
        /// </summary>
        private static readonly StringFormat _stringFormat;

        /// <summary>
        /// Receives sector clicks and custom tooltip placement requests.
        /// </summary>
        private RadialMenuController _controller;
        /// <summary>
        /// Item whose children are the sectors shown now; it is replaced when entering a submenu or
        /// going back.
        /// </summary>
        private IRadialMenuItem _rootItem;
        /// <summary>
        /// Menu center. It is shifted by OffsetLocation and by the Location setter, and read as
        /// client coordinates of AnchorControl when an anchor is set.
        /// </summary>
        private Point _center = Point.Empty;
        /// <summary>
        /// Screen point that _SetWindowBounds centers the window on and that _HitTest measures
        /// distances from; recomputed by _UpdateOrigin.
        /// </summary>
        private Point _origin = Point.Empty;
        /// <summary>
        /// Full radius of the open menu, including the border band.
        /// </summary>
        private int _radius;
        private int _buttonRadius = DefaultButtonRadius;
        /// <summary>
        /// Radius of the hub hit area, halfway between the button and OuterRadius: with the
        /// defaults, (28 + 70) / 2 = 49. Both the ButtonRadius and OuterRadius setters keep it in
        /// step.
        /// </summary>
        private int _hitRadius = (DefaultButtonRadius + DefaultOuterRadius) / 2;
        /// <summary>
        /// Edge between the InnerRing band and the outer bands in _HitTest, and the inner edge of
        /// each item's filled band in _DrawSector.
        /// </summary>
        private int _outerRadius = DefaultOuterRadius;
        private int _ringWidth = DefaultRingWidth;
        /// <summary>
        /// Extra margin around the menu. It is added to the window size and offsets the button and
        /// menu rectangles.
        /// </summary>
        private Padding _shadow = Padding.Empty;
        private PlacementType _placement;
        private Control _anchorControl;
        private bool _useAnimation = true;
        private bool _openOnMouseUp;
        private bool _isOpen;
        private bool _isAnimating;
        private TooltipPosition _tooltipDirection = DefaultTooltipDirection;
        private C1SuperTooltipBase _defaultTooltip = new C1SuperTooltipBase();
        /// <summary>
        /// Number of sector slots, recomputed from the root item on each paint.
        /// </summary>
        private int _sectorCount;
        /// <summary>
        /// Angle in degrees where the first slot starts. GDI+ measures angles clockwise from the +x
        /// axis.
        /// </summary>
        private float _startAngle;
        /// <summary>
        /// _hit, _hitRegion and _hitIndex hold the result of the last hit test and always change
        /// together; _hitIndex is -1 for a hub hit or no hit.
        /// </summary>
        private bool _hit;
        private HitRegion _hitRegion;
        private int _hitIndex = -1;
        /// <summary>
        /// True between mouse down and mouse up. It selects the Pressed styles.
        /// </summary>
        private bool _pressed;
        private Cursor _hoverCursor;
        private TooltipPlacementMode _tooltipPlacement = TooltipPlacementMode.Default;
        private Element _parentElement;
        private int _tooltipOffsetX;
        private int _tooltipOffsetY;

        /// <summary>
        /// Raised by the IsOpen setter after the state flips and the animation starts.
        /// StateChanging comes first and can cancel the change.
        /// </summary>
        public EventHandler StateChanged;
        public CancelEventHandler StateChanging;

        public RadialMenuStyle Style { get; set; }

        internal IRadialMenuItem RootItem
        {
            get
            {
                return _rootItem;
            }
        }

        /// <summary>
        /// Centers text on the point it is drawn at, both ways. Ampersand prefixes are dropped from
        /// the text rather than shown as underlines.
        /// </summary>
        static RadialMenu2()
        {
            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
            _stringFormat.HotkeyPrefix = HotkeyPrefix.Hide;
        }

        /// <summary>
        /// Center and origin both start at location, and the root item is attached first so its
        /// sectors are known. Radius is set before ButtonRadius because each setter checks the
        /// other, so radius must be at least the default button radius of 28. Since the menu is
        /// still closed, the ButtonRadius assignment sizes the window to the button. ApplyTheme
        /// comes last and supplies Style, which painting reads.
        /// </summary>
        public RadialMenu2(RadialMenuController controller, IRadialMenuItem rootItem, BaseThemeProvider themeProvider, Form documentWindow, bool topMost, Point location, int radius) : base(documentWindow, Rectangle.Empty, topMost)
        {
            _controller = controller;
            _origin = _center = new Point(location.X, location.Y);
            _shadow = Padding.Empty;
            _SetRootItem(rootItem);
            Radius = radius;
            ButtonRadius = DefaultButtonRadius;
            ApplyTheme(themeProvider.CurrentTheme);
        }

        /// <summary>
        /// Moves only _center; _origin, which places the window, keeps its value until
        /// _UpdateOrigin runs.
        /// </summary>
        protected override void OffsetLocation(int dx, int dy)
        {
            _center.Offset(dx, dy);
        }

        /// <summary>
        /// Gets or sets the radius of the menu.
        /// </summary>
        /// <value>
        /// The radius of the menu.
        /// </value>
        public int Radius
        {
            get
            {
                return _radius;
            }
            // Rejects values below the current button radius. While the menu is open the window is
            // resized at once. While it is closed the window stays button-sized until the next
            // opening, which calls _SetWindowBounds(Radius).
            set
            {
                if (value < _buttonRadius)
                {
                    throw new Exception("Radius must be greater than ButtonRadius.");
                }

                _radius = value;

                if (IsOpen)
                {
                    _SetWindowBounds(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the center of the menu.
        /// </summary>
        /// <value>
        /// The center of the menu in screen coordinates.
        /// </value>
        public Point Location
        {
            get
            {
                // With an anchor, _center is in the anchor's client coordinates and is converted
                // to screen coordinates here.
                return AnchorControl == null ? _center : AnchorControl.PointToScreen(_center);
            }
            set
            {
                // Offsets by the difference from the current _center, then recomputes _origin so
                // the next window placement uses the new point.
                OffsetGlobalCenter(value.X - _center.X, value.Y - _center.Y);
                _UpdateOrigin();
            }
        }

        /// <summary>
        /// Gets or sets the radius of the navigation button.
        /// </summary>
        /// <value>
        /// The radius of the navigation button.
        /// </value>
        /// <exception cref="System.Exception">Radius must be greater than ButtonRadius.</exception>
        public int ButtonRadius
        {
            get
            {
                return _buttonRadius;
            }
            // Rejects values above Radius, so to grow both set Radius first, and to shrink both
            // set ButtonRadius first. The hub hit radius is recomputed: 30 with OuterRadius 70
            // gives (30 + 70) / 2 = 50. A closed window is resized to the new button; an open one
            // keeps its full size.
            set
            {
                if (value > Radius)
                {
                    throw new Exception("Radius must be greater than ButtonRadius.");
                }

                _buttonRadius = value;
                _hitRadius = (_buttonRadius + _outerRadius) / 2;

                if (!IsOpen)
                {
                    _SetWindowBounds(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the ring.
        /// </summary>
        /// <value>
        /// The width of the ring.
        /// </value>
        public int RingWidth
        {
            get
            {
                return _ringWidth;
            }
            // Takes effect on the next paint. No range is checked; once the width reaches the
            // menu's half-width, _DrawSector skips every sector.
            set
            {
                _ringWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the outer radius.
        /// </summary>
        /// <value>
        /// The outer radius.
        /// </value>
        public int OuterRadius
        {
            get
            {
                return _outerRadius;
            }
            // Keeps _hitRadius halfway between the button and this radius. The change shows on the
            // next hit test and repaint.
            set
            {
                _outerRadius = value;
                _hitRadius = (_buttonRadius + _outerRadius) / 2;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip position.
        /// </summary>
        /// <value>
        /// The tooltip position.
        /// </value>
        public TooltipPosition TooltipDirection
        {
            get
            {
                return _tooltipDirection;
            }
            set
            {
                _tooltipDirection = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expanded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is expanded; otherwise, <c>false</c>.
        /// </value>
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            // Runs only on a real change, and StateChanging may cancel it before anything changes.
            // Opening grows the window to full Radius before animating, so every frame fits.
            // Closing leaves the window large until _Animate shrinks it to the button.
            // StateChanged fires right after the animation starts, not when it ends.
            set
            {
                if (value != _isOpen)
                {
                    var e = new CancelEventArgs(false);
                    StateChanging?.Invoke(this, e);
                    if (e.Cancel)
                    {
                        return;
                    }

                    _isOpen = value;

                    if (_isOpen)
                    {
                        _SetWindowBounds(Radius);
                    }

                    _Animate(false);

                    StateChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the window placement.
        /// </summary>
        /// <value>
        /// The window placement.
        /// </value>
        public PlacementType Placement
        {
            get
            {
                return _placement;
            }
            // Recomputes the origin only when the placement changes. The window itself moves on
            // its next _SetWindowBounds.
            set
            {
                if (value != _placement)
                {
                    _placement = value;
                    _UpdateOrigin();
                }
            }
        }

        /// <summary>
        /// Gets or sets the placement target.
        /// </summary>
        /// <value>
        /// The placement target.
        /// </value>
        public Control AnchorControl
        {
            get
            {
                return _anchorControl;
            }
            // A new anchor changes how _center is read by Location, so the origin is recomputed.
            set
            {
                if (value != _anchorControl)
                {
                    _anchorControl = value;
                    _UpdateOrigin();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether opening and closing are animated.
        /// </summary>
        public bool UseAnimation
        {
            get
            {
                return _useAnimation;
            }
            set
            {
                _useAnimation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether items are activated when the mouse button is pressed.
        /// </summary>
        public bool OpenOnMouseUp
        {
            get
            {
                return _openOnMouseUp;
            }
            // When true, _Click runs from OnMouseDown; when false, from OnMouseUp.
            set
            {
                _openOnMouseUp = value;
            }
        }

        public Cursor HoverCursor
        {
            get
            {
                return _hoverCursor;
            }
            // Assigned to Cursor.Current on every mouse move over the window.
            set
            {
                _hoverCursor = value;
            }
        }

        /// <summary>
        /// When false, _ResetTooltip still hides the current tooltip but shows no new one.
        /// </summary>
        public bool ShowToolTips { get; set; } = true;
        /// <summary>
        /// When set, used in place of the themed default tooltip, both for hiding and for showing.
        /// </summary>
        public C1SuperTooltipBase SuperTooltip { get; set; }
        /// <summary>
        /// Chooses how _ResetTooltip computes the tooltip's screen position. TooltipOffsetX and
        /// TooltipOffsetY apply in the Absolute, Relative and Mouse modes.
        /// </summary>
        public TooltipPlacementMode TooltipPlacement
        {
            get
            {
                return _tooltipPlacement;
            }
            set
            {
                _tooltipPlacement = value;
            }
        }

        public Element ParentElement
        {
            get
            {
                return _parentElement;
            }
            set
            {
                _parentElement = value;
            }
        }

        public int TooltipOffsetX
        {
            get
            {
                return _tooltipOffsetX;
            }
            set
            {
                _tooltipOffsetX = value;
            }
        }

        public int TooltipOffsetY
        {
            get
            {
                return _tooltipOffsetY;
            }
            set
            {
                _tooltipOffsetY = value;
            }
        }

        /// <summary>
        /// A root SectorCount of -1 means automatic: the sum of the children's SectorSpan values,
        /// so children spanning 1, 2 and 1 give 4 slots. Any other value is used as given, even if
        /// it differs from that sum.
        /// </summary>
        private int _GetSectorCount()
        {
            if (_rootItem.SectorCount == -1)
            {
                int result = 0;
                for (int i = 0; i < _rootItem.ItemCount; ++i)
                {
                    result += _rootItem.GetItem(i).SectorSpan;
                }

                return result;
            }
            else
            {
                return _rootItem.SectorCount;
            }
        }

        /// <summary>
        /// Default and any placement not listed use Location, which is in screen coordinates.
        /// UseScreenCenter uses the primary screen's center raised by 10 pixels: a 1920 by 1080
        /// screen gives (960, 530).
        /// </summary>
        private void _UpdateOrigin()
        {
            switch (_placement)
            {
                case PlacementType.Default:
                    _origin = Location;
                    break;
                case PlacementType.UseScreenCenter:
                    Rectangle bounds = Screen.PrimaryScreen.Bounds;
                    _origin = new Point(bounds.Width / 2, bounds.Height / 2 - 10);
                    break;
                default:
                    _origin = Location;
                    break;
            }
        }

        /// <summary>
        /// Returns the button rectangle in window-client coordinates. Open or animating, the window
        /// is 2 * Radius wide, so the button sits in its middle: Radius 70 and ButtonRadius 28 give
        /// (42, 42, 56, 56) plus the shadow margin. Closed, the window is only button-sized and the
        /// button starts at its corner.
        /// </summary>
        private Rectangle _GetButtonRect()
        {
            if (IsOpen || _isAnimating)
            {
                return new Rectangle(_radius - _buttonRadius + _shadow.Left, _radius - _buttonRadius + _shadow.Top, _buttonRadius * 2, _buttonRadius * 2);
            }

            return new Rectangle(_shadow.Left, _shadow.Top, _buttonRadius * 2, _buttonRadius * 2);
        }

        /// <summary>
        /// The full menu circle in window-client coordinates. It is used for painting and for the
        /// sector pies in _HitTest.
        /// </summary>
        private Rectangle _GetWindowRect()
        {
            return new Rectangle(_shadow.Left, _shadow.Top, _radius * 2, _radius * 2);
        }

        /// <summary>
        /// Centers the window on _origin in screen coordinates, with one extra pixel of width and
        /// height plus the shadow margin. Origin (500, 300) and radius 70 give (430, 230, 141, 141)
        /// with no shadow.
        /// </summary>
        private void _SetWindowBounds(int radius)
        {
            WindowBounds = new Rectangle(_origin.X - radius - _shadow.Left, _origin.Y - radius - _shadow.Top, radius * 2 + 1 + _shadow.Left + _shadow.Right, radius * 2 + 1 + _shadow.Top + _shadow.Bottom);
        }

        /// <summary>
        /// Without animation the final state is painted at once, and a closed menu shrinks to its
        /// button. Otherwise a timer steps progress up from 0, and _isAnimating stays true until
        /// progress reaches 1. Meanwhile hover tracking, clicks and repaints without frame data are
        /// held off by the callers.
        /// </summary>
        private void _Animate(bool back = false)
        {
            if (!UseAnimation)
            {
                if (!IsOpen)
                {
                    _SetWindowBounds(ButtonRadius);
                }

                InvalidateVisual(null);
                return;
            }

            _isAnimating = true;

            // Grows from the button to full size while turning the ring 80 degrees forward. At 0.5
            // with radii 28 and 70 this gives radius 49 and angle _startAngle - 40.
            Func<float, AnimationFrame> openFrame = new Func<float, AnimationFrame>((float complete) =>
            {
                return new AnimationFrame()
                {
                    Radius = (int)Math.Round(ButtonRadius + (Radius - ButtonRadius) * complete),
                    Angle = _startAngle - RotationAngle + RotationAngle * complete,
                    Thickness = _ringWidth,
                };
            });

            // Mirror of opening: the radius shrinks back to ButtonRadius while the ring keeps
            // turning, ending 80 degrees before _startAngle.
            Func<float, AnimationFrame> closeFrame = new Func<float, AnimationFrame>((float complete) =>
            {
                return new AnimationFrame()
                {
                    Radius = (int)Math.Round(Radius - (Radius - ButtonRadius) * complete),
                    Angle = _startAngle - RotationAngle * complete,
                    Thickness = _ringWidth,
                };
            });

            // Size and angle stay fixed while the band width pulses: 1.5, 1 and 1.5 times
            // RingWidth at progress 0, 0.5 and 1, which is 36, 24 and 36 for a width of 24.
            Func<float, AnimationFrame> backFrame = new Func<float, AnimationFrame>((float complete) =>
            {
                return new AnimationFrame()
                {
                    Radius = Radius,
                    Angle = _startAngle,
                    Thickness = (int)(_ringWidth + _ringWidth * 2 * Math.Pow(complete - 0.5, 2)),
                };
            });

            float progress = 0f;
            float pdelta = 1f / (back ? BackAnimationSteps : AnimationSteps);
            // Chooses by the state already stored. A back request on a closed menu still gets the
            // close frames.
            Func<float, AnimationFrame> t = _isOpen ? back ? backFrame : openFrame : closeFrame;

            var timer = new Timer();
            timer.Interval = AnimationInterval;
            // Each tick reads progress before advancing it, so the first tick paints progress 0
            // and the settled state is painted without frame data.
            timer.Tick += (s, e) =>
            {
                AnimationFrame frame = t.Invoke(progress);
                progress = Math.Min(1f, progress + pdelta);
                // On the last step a closed window shrinks to the button, and _Update(true)
                // hit-tests the cursor again and repaints the settled state.
                if (progress == 1f)
                {
                    timer.Stop();
                    _isAnimating = false;
                    if (!IsOpen)
                    {
                        _SetWindowBounds(ButtonRadius);
                    }

                    _Update(true);
                }
                else
                {
                    InvalidateVisual(frame);
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Takes Style as a RadialMenuStyle. The theme's tooltip colors and font, with a flat
        /// background, are copied to the default tooltip only when the style has a tooltip section;
        /// a SuperTooltip set by the user is left unchanged.
        /// </summary>
        internal void ApplyTheme(BaseStyle style)
        {
            if (style == null)
            {
                return;
            }

            Style = style as RadialMenuStyle;
            if (Style?.Tooltip != null)
            {
                _defaultTooltip.BackColor = Style.Tooltip.BackColor;
                _defaultTooltip.BackgroundGradient = BackgroundGradient.None;
                _defaultTooltip.BorderColor = Style.Tooltip.BorderColor;
                _defaultTooltip.ForeColor = Style.Tooltip.ForeColor;
                _defaultTooltip.Font = Style.Tooltip.Font;
            }

            if (!_isAnimating)
            {
                InvalidateVisual(null);
            }
        }

        /// <summary>
        /// Starts the first slot half a slot counter-clockwise from straight up, which is -90
        /// degrees, so that slot is centered at the top. Four slots give -90 - 45 = -135, so the
        /// first spans -135 to -45. With no slots the angle is 0.
        /// </summary>
        private void _UpdateSectorCount()
        {
            _sectorCount = _GetSectorCount();
            _startAngle = 0f;
            if (_sectorCount > 0)
            {
                _startAngle += -90f - 360f / _sectorCount / 2f;
            }
        }

        private void _SetRootItem(IRadialMenuItem item)
        {
            // Need to manually copy the root item's relations to its children.
            _rootItem = item;
            // Here _sectorCount serves only as the loop bound; _UpdateSectorCount then replaces it
            // with the slot count.
            _sectorCount = _rootItem.ItemCount;
            for (int i = 0; i < _sectorCount; ++i)
            {
                _rootItem.GetItem(i).Parent = _rootItem;
            }

            // The old hover data refers to the previous root's sectors, so it is cleared, which
            // also hides the tooltip and repaints.
            _UpdateSectorCount();
            _ClearHit();
        }

        /// <summary>
        /// Returns a child only for a hit in one of the three bands with an index inside the root's
        /// children; a hub hit or a miss gives null. The slot index from _HitTest goes straight to
        /// GetItem.
        /// </summary>
        private IRadialMenuItem _GetHitItem()
        {
            if (_hit && _hitIndex > -1 && _hitIndex < _rootItem.ItemCount && (_hitRegion & HitRegion.AnyRing) != 0)
            {
                return _rootItem.GetItem(_hitIndex);
            }

            return null;
        }

        private MenuAction _GetHitAction()
        {
            // Return nothing if not hit
            if (!_hit || !_rootItem.Enabled)
            {
                return MenuAction.None;
            }

            // Center is 1 and Hub is 3, so the Center region set by _HitTest passes this mask and
            // means Back.
            if ((_hitRegion & HitRegion.Hub) != 0)
            {
                return MenuAction.Back;
            }
            else
            {
                IRadialMenuItem item = _GetHitItem();
                if (item == null)
                {
                    return MenuAction.None;
                }

                // In the two inner bands a split button counts as a leaf even when it has
                // children; in the outer border band any item with children opens its submenu.
                if ((_hitRegion & HitRegion.InnerRings) != 0)
                {
                    return item.ItemCount != 0 && !item.IsSplitButton ? MenuAction.Submenu : MenuAction.Leaf;
                }
                else
                {
                    return item.ItemCount != 0 ? MenuAction.Submenu : MenuAction.Leaf;
                }
            }
        }

        /// <summary>
        /// Picks the style set from the menu state: Collapsed when closed, Top when open at the top
        /// level, and Nested inside a submenu. For Nested no back image is returned, so the style's
        /// own image is drawn. Within the set, a disabled root wins first, then a hub hit picks
        /// Pressed or Hot, and anything else gets Default.
        /// </summary>
        private NavigationButtonStateStyle _GetNavigationButtonStyle(out Image backImage)
        {
            Func<NavigationButtonStyle, NavigationButtonStateStyle> t = (NavigationButtonStyle styles) =>
            {
                return !_rootItem.Enabled ? styles.Disabled :
                            _hit ? (_hitRegion & HitRegion.Hub) == 0 ? styles.Default : !_pressed ? styles.Hot : styles.Pressed :
                            styles.Default;
            };

            if (!_isOpen)
            {
                backImage = _rootItem.Image;
                return t.Invoke(Style.NavigationButton.Collapsed);
            }
            else if (_rootItem.Parent == null)
            {
                backImage = _rootItem.Image;
                return t.Invoke(Style.NavigationButton.Top);
            }
            else
            {
                backImage = null;
                return t.Invoke(Style.NavigationButton.Nested);
            }
        }

        /// <summary>
        /// Disabled when either the item or the whole root is disabled. Otherwise a hovered item
        /// shows Pressed while the button is down and Hot when it is not.
        /// </summary>
        private RadialMenuItemStateStyle _GetItemStyle(IRadialMenuItem item, bool hover)
        {
            if (!_rootItem.Enabled || !item.Enabled)
            {
                return Style.Item.Disabled;
            }
            else
            {
                if (hover)
                {
                    return _pressed ? Style.Item.Pressed : Style.Item.Hot;
                }
                else
                {
                    return Style.Item.Default;
                }
            }
        }

        private RadialMenuWindowStateStyle _GetWindowStyle()
        {
            return _rootItem.Enabled ? Style.RadialMenuWindow.Default : Style.RadialMenuWindow.Disabled;
        }

        /// <summary>
        /// Hit-tests the current cursor position. Only a change in any hover field, or force,
        /// stores the result and sets off the tooltip reset and repaint.
        /// </summary>
        private void _Update(bool force)
        {
            HitRegion region;
            int index;
            bool newHit = _HitTest(Cursor.Position, out region, out index);

            // Refresh control if any changes were made to the over/down buttons
            if (force || newHit != _hit || region != _hitRegion || index != _hitIndex)
            {
                _hit = newHit;
                _hitRegion = region;
                _hitIndex = index;
                _OnHitChanged();
            }
        }

        /// <summary>
        /// Does nothing when nothing is hit, so repeated mouse leaves cause no repaint.
        /// </summary>
        private void _ClearHit()
        {
            if (_hit)
            {
                _hit = false;
                _hitRegion = HitRegion.None;
                _hitIndex = -1;
                _OnHitChanged();
            }
        }

        private void _OnHitChanged()
        {
            // Every hover change both moves the tooltip to the new item, or hides it, and
            // repaints.
            _ResetTooltip(_GetHitItem());
            InvalidateVisual(null);
        }

        /// <summary>
        /// Do actual window drawing here.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="context"></param>
        protected override void PaintContent(Graphics g, object context)
        {
            // Recomputed on each paint so changes to the root's children or spans appear.
            _UpdateSectorCount();

            // While animating, the context holds the AnimationFrame passed by the timer tick.
            if (_isAnimating)
            {
                _DrawAnimationFrame(g, (AnimationFrame)context);
            }
            else if (_isOpen)
            {
                _DrawOpen(g);
            }
            else
            {
                _DrawClosed(g);
            }
        }

        /// <summary>
        /// Returns how far from the center an item's content is placed, with stringRadius s and
        /// half sector angle h. Below 180 degrees it solves cos²h·x² − 2s·x + s² = 0. The smaller
        /// root reduces to s / (1 + sin h), the center of the largest circle that fits in the
        /// wedge. The result never goes below max: four 90-degree slots with s = 46 give 46 / 1.707
        /// ≈ 26.9, so max = 35 + 23 = 58 wins.
        /// </summary>
        private float _GetTextRadius(float stringRadius, float sectorAngle)
        {
            // The first term uses integer division: 70 / 2 gives 35 before half of stringRadius is
            // added.
            float max = Math.Max(ButtonRadius, OuterRadius) / 2 + stringRadius / 2f;

            if (sectorAngle >= 180)
            {
                return max;
            }
            else
            {
                double a = Math.Cos(Math.PI * (sectorAngle / 2f) / 180.0);
                a *= a;

                float b = -2f * stringRadius;
                float c = stringRadius * stringRadius;
                double d = b * b - 4 * a * c;
                double x = (-b - Math.Sqrt(d)) / (2 * a);
                return (float)Math.Max(x, max);
            }
        }

        /// <summary>
        /// Paints one frame at the frame's radius, centered on _origin relative to the window.
        /// Origin x 500, window x 430 and frame radius 49 give a left edge of 500 - 430 - 49 = 21.
        /// Unlike _DrawOpen it draws no full border ring and no button fill; only the button image
        /// goes on top.
        /// </summary>
        private void _DrawAnimationFrame(Graphics g, AnimationFrame frame)
        {
            // Draw background ellipse

            int radius = frame.Radius;
            RadialMenuWindowStateStyle windowStyle = _GetWindowStyle();
            Rectangle bounds = new Rectangle(
                _origin.X - WindowBounds.X - radius,
                _origin.Y - WindowBounds.Y - radius,
                radius * 2,
                radius * 2);
            _FillEllipse(g, windowStyle.BackColor, bounds);

            // Draw the sectors
            _sectorCount = _GetSectorCount();
            if (_sectorCount > 0)
            {
                // Every slot gets the same angle. An item spanning several slots gets that many
                // times the sweep, and the next start moves on by the same amount.
                float sectorAngle = 360.0f / _sectorCount;
                float sectorBaseAngle = frame.Angle + SectorGap;
                float textRadius = _GetTextRadius(bounds.Width / 2f - frame.Thickness, sectorAngle - SectorGap);

                for (int i = 0; i < _sectorCount; ++i)
                {
                    IRadialMenuItem item = _rootItem.GetItemByWeight(i, _sectorCount);

                    int sectorSpan = item != null ? item.SectorSpan : 1;
                    _DrawSector(
                        i, g, bounds,
                        frame.Thickness,
                        sectorBaseAngle,
                        sectorAngle - SectorGap,
                        textRadius,
                        sectorSpan);
                    sectorBaseAngle += sectorAngle * sectorSpan;
                }
            }

            NavigationButtonStateStyle navigationStyle = _GetNavigationButtonStyle(out Image backImage);
            // A root image takes precedence over the style's image.
            _DrawButtonImage(g, backImage ?? navigationStyle.Image);
        }

        private void _DrawClosed(Graphics g)
        {
            _DrawButton(g);
        }

        /// <summary>
        /// Fill first, then a full-circle border of the style's width at the button's edge, then
        /// the image centered on top.
        /// </summary>
        private void _DrawButton(Graphics g)
        {
            Rectangle bounds = _GetButtonRect();
            NavigationButtonStateStyle navigationStyle = _GetNavigationButtonStyle(out Image backImage);
            _FillEllipse(g, navigationStyle.BackColor, bounds);
            _FillRing(g, navigationStyle.BorderColor, bounds, bounds.Width / 2, Style.NavigationButton.BorderWidth, 0f, 360f);
            _DrawButtonImage(g, backImage ?? navigationStyle.Image);
        }

        private void _DrawOpen(Graphics g)
        {
            RadialMenuWindowStateStyle windowStyle = _GetWindowStyle();
            Rectangle bounds = _GetWindowRect();
            _FillEllipse(g, windowStyle.BackColor, bounds);

            _sectorCount = _GetSectorCount();
            if (_sectorCount > 0)
            {
                float sectorAngle = 360.0f / _sectorCount;
                float sectorBaseAngle = _startAngle + SectorGap;
                float textRadius = _GetTextRadius(bounds.Width / 2f - _ringWidth, sectorAngle - SectorGap);
                // The border band is a full ring at the window edge, drawn before the sectors so
                // their border arcs paint over it.
                _FillRing(g, windowStyle.BorderColor, bounds, bounds.Width / 2f, _ringWidth, 0f, 360f);

                for (int i = 0; i < _sectorCount; ++i)
                {
                    IRadialMenuItem item = _rootItem.GetItemByWeight(i, _sectorCount);

                    int sectorSpan = item != null ? item.SectorSpan : 1;
                    _DrawSector(i, g, bounds, _ringWidth, sectorBaseAngle, sectorAngle - SectorGap, textRadius, sectorSpan);
                    sectorBaseAngle += sectorAngle * sectorSpan;
                }
            }

            _DrawButton(g);
            // Runs on every open repaint, so the hovered item's tooltip is hidden and shown again
            // each time.
            _ResetTooltip(_GetHitItem());
        }

        /// <summary>
        /// Drawn at its own pixel size and centered in the button; an image larger than the button
        /// spills past its edge.
        /// </summary>
        private void _DrawButtonImage(Graphics g, Image image)
        {
            if (image != null)
            {
                Rectangle button = _GetButtonRect();
                Rectangle target = new Rectangle(button.X + (button.Width - image.Width) / 2, button.Y + (button.Height - image.Height) / 2, image.Width, image.Height);
                g.DrawImage(image, target);
            }
        }

        /// <summary>
        /// Same geometry and early exits as _FillRing, but the band becomes the Graphics clip
        /// instead of being filled. The caller resets the clip when done.
        /// </summary>
        private static void _ClipRing(Graphics g, RectangleF bounds, float radius, float thickness, float startAngle, float sweepAngle)
        {
            if (thickness == 0f || radius <= thickness)
            {
                return;
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                float inflate = radius - bounds.Width / 2f;
                bounds.Inflate(inflate, inflate);
                if (bounds.Width <= 0f)
                {
                    return;
                }

                path.StartFigure();
                path.AddArc(bounds, startAngle, sweepAngle);
                bounds.Inflate(-thickness, -thickness);
                path.AddArc(bounds, startAngle + sweepAngle, -sweepAngle);
                path.CloseFigure();
                g.SetClip(path);
            }
        }

        /// <summary>
        /// Fills an annular sector. Bounds are resized about their center until their half-width
        /// equals radius; the outer arc runs forward, the inner arc, thickness further in, runs
        /// back, and closing the figure joins them. Bounds 140 wide with radius 46 and thickness 22
        /// give an outer circle 92 wide and an inner one 48 wide. Zero thickness, or a thickness
        /// reaching the radius, draws nothing.
        /// </summary>
        private static void _FillRing(Graphics g, Color color, RectangleF bounds, float radius, float thickness, float startAngle, float sweepAngle)
        {
            if (thickness == 0f || radius <= thickness)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(color))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    float inflate = radius - bounds.Width / 2f;
                    bounds.Inflate(inflate, inflate);
                    if (bounds.Width <= 0f)
                    {
                        return;
                    }

                    path.StartFigure();
                    path.AddArc(bounds, startAngle, sweepAngle);
                    bounds.Inflate(-thickness, -thickness);
                    path.AddArc(bounds, startAngle + sweepAngle, -sweepAngle);
                    path.CloseFigure();
                    g.FillPath(brush, path);
                }
            }
        }

        private static void _FillEllipse(Graphics g, Color color, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillEllipse(brush, bounds);
            }
        }

        /// <summary>
        /// Returns a new bitmap of the same size in which every pixel takes the tint color and
        /// keeps its shape through its alpha. The image is drawn into a 32bpp ARGB bitmap, its
        /// bytes are copied out and rewritten, then copied into a second bitmap. The caller owns
        /// and disposes the result.
        /// </summary>
        private Image _TintImage(Image image, Color color)
        {
            int width = image.Width;
            int height = image.Height;
            PixelFormat format = PixelFormat.Format32bppArgb;
            // Rows of 32bpp pixels need no padding, so the byte count is width * height * 4.
            int length = width * height * 4;
            byte[] pixels = new byte[length];
            BitmapData data;
            using (Bitmap source = new Bitmap(width, height, format))
            {
                using (Graphics g = Graphics.FromImage(source))
                {
                    g.DrawImage(image, 0, 0, width, height);
                }

                data = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, format);
                Marshal.Copy(data.Scan0, pixels, 0, length);
                source.UnlockBits(data);
            }

            // Format32bppArgb stores each pixel as B, G, R, A in memory. The alpha is scaled by
            // the tint's alpha: 200 with a tint alpha of 128 becomes 200 * 128 / 255 = 100.
            for (int i = 0; i < length; i += 4)
            {
                pixels[i] = color.B;
                pixels[i + 1] = color.G;
                pixels[i + 2] = color.R;
                pixels[i + 3] = (byte)(pixels[i + 3] * color.A / 255);
            }

            Bitmap result = new Bitmap(width, height, format);
            data = result.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
            Marshal.Copy(pixels, 0, data.Scan0, length);
            result.UnlockBits(data);
            return result;
        }

        /// <summary>
        /// Paints one slot: the item band, its border arc, a checked or hover highlight, a submenu
        /// arrow, then image and text. index is the slot index; it is used both to look up the item
        /// by weight and to match the hover index.
        /// </summary>
        private void _DrawSector(int index, Graphics g, Rectangle bounds, int ringWidth, float startAngle, float sweepAngle, float textRadius, int sectorSpan)
        {
            // Skips circles no wider than the border band on both sides, as in early animation
            // frames.
            if (bounds.Width <= ringWidth * 2)
            {
                return;
            }

            int halfWidth = bounds.Width / 2;
            IRadialMenuItem item = _rootItem.GetItemByWeight(index, _sectorCount);
            if (item == null)
            {
                return;
            }

            // Only a hit in one of the bands on this slot marks it as hovered; a hub hit never
            // does.
            bool hover = _hit && _hitIndex == index && (_hitRegion & HitRegion.AnyRing) != 0;
            MenuAction action = _GetHitAction();
            // When another slot is hovered, its action must not give this one the hot expandable
            // border, so the action is cleared.
            if (action == MenuAction.Leaf || action == MenuAction.Submenu)
            {
                if (_hitIndex != index)
                {
                    action = MenuAction.None;
                }
            }

            RadialMenuItemStateStyle itemStyle = _GetItemStyle(item, hover);
            int padding = Style.Padding;
            // The item band runs from OuterRadius out to the border band, less padding. Half-width
            // 120, ring width 24, padding 2 and OuterRadius 50 give a band from 50 to 94. When
            // that outer edge is not beyond OuterRadius, the thickness is 0 and no band is drawn.
            _FillRing(g, itemStyle.BackColor, bounds, halfWidth - ringWidth - padding, Math.Max(0, halfWidth - ringWidth - padding - OuterRadius), startAngle, sweepAngle * sectorSpan);

            Color borderColor;
            // The hot expandable border shows only on the hovered slot when clicking it would open
            // its submenu; other items with children get the plain expandable border.
            if (action == MenuAction.Submenu)
            {
                borderColor = itemStyle.BorderStyle.HotExpandable.BorderColor;
            }
            else if (item.ItemCount > 0)
            {
                borderColor = itemStyle.BorderStyle.Expandable.BorderColor;
            }
            else
            {
                borderColor = itemStyle.BorderStyle.Default.BorderColor;
            }

            // The border arc is shortened by the gap, half at each end. A 90-degree slot with a
            // 4-degree gap starts 2 degrees in and sweeps 86 degrees, and that sweep is then
            // multiplied by the span.
            float gapAngle = (float)Style.BorderGapAngle;
            float borderStart = startAngle + gapAngle / 2f;
            float borderSweep = sweepAngle - gapAngle;
            _FillRing(g, borderColor, bounds, halfWidth, ringWidth, borderStart, borderSweep * sectorSpan);

            // Checked takes precedence over hover. The highlight runs inward from the item band's
            // outer edge, next to the border.
            int highlightRadius = halfWidth - ringWidth - padding;
            if (item.Checked)
            {
                _FillRing(g, itemStyle.CheckedHighlightColor, bounds, highlightRadius, itemStyle.CheckedHighlightWidth, borderStart, borderSweep * sectorSpan);
            }
            else if (hover)
            {
                _FillRing(g, itemStyle.HoveredHighlightColor, bounds, highlightRadius, itemStyle.HoveredHighlightWidth, borderStart, borderSweep * sectorSpan);
            }

            // Middle of the slot's whole span; both the arrow and the content are placed on this
            // angle.
            float centerAngle = startAngle + sweepAngle / 2f * sectorSpan;
            // Integer division: a ring width of 24 gives 3, so the arrow is 6 wide and 12 tall,
            // and a submenu image 9 pixels square.
            float arrowSize = ringWidth / 7;
            string text;
            if (item.ItemCount > 0)
            {
                // After moving to the circle's center and rotating to centerAngle, +x points out
                // through the middle of the slot. The last move puts the origin on the border
                // band's center line, and the triangle points outward along +x.
                g.TranslateTransform(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                g.RotateTransform(centerAngle);
                g.TranslateTransform((bounds.Width - ringWidth) / 2, 0f);
                if (Style.Item.SubMenuImage == null)
                {
                    PointF[] arrow = new PointF[]
                    {
                        new PointF(-arrowSize, -arrowSize * 2f),
                        new PointF(arrowSize, 0f),
                        new PointF(-arrowSize, arrowSize * 2f)
                    };
                    using (SolidBrush brush = new SolidBrush(itemStyle.SubmenuArrowColor))
                    {
                        g.FillPolygon(brush, arrow);
                    }
                }
                else
                {
                    int imageSize = (int)(arrowSize * 3f);
                    PointF imageOrigin = new PointF(-imageSize / 2, -imageSize / 2);
                    RectangleF imageRect = new RectangleF(imageOrigin, new SizeF(imageSize, imageSize));
                    using (Image tinted = _TintImage(Style.Item.SubMenuImage, itemStyle.SubmenuArrowColor))
                    {
                        g.DrawImage(tinted, imageRect);
                    }
                }

                g.ResetTransform();
            }

            // Text is left out of animation frames, so only images are drawn while a frame
            // animation runs.
            text = _isAnimating ? null : item.Text;
            if (!string.IsNullOrEmpty(text) || item.Image != null)
            {
                // Keeps content inside the item band so long text does not run into neighboring
                // slots or the border.
                _ClipRing(g, bounds, halfWidth - ringWidth - padding, halfWidth - ringWidth - padding - OuterRadius, startAngle, sweepAngle * sectorSpan);
                g.TranslateTransform(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2);
                g.TranslateTransform((float)(textRadius * Math.Cos(Math.PI * centerAngle / 180.0)), (float)(textRadius * Math.Sin(Math.PI * centerAngle / 180.0)));
                // Frames smaller than full size scale the content in proportion: half-width 49 of
                // radius 70 scales it by 0.7.
                if (halfWidth != _radius)
                {
                    float scale = (float)halfWidth / (float)_radius;
                    g.ScaleTransform(scale, scale);
                }

                // The image sits above the text, and the pair is centered on the placement point
                // with 2 pixels between them. An image 16 high and text 14 high give a total of
                // 32: the image covers -16 to 0, and the text, centered at 9, covers 2 to 16.
                SizeF textSize = string.IsNullOrEmpty(text) || itemStyle.Font == null ? SizeF.Empty : g.MeasureString(text, itemStyle.Font);
                SizeF imageSize = item.Image == null ? SizeF.Empty : (SizeF)item.Image.Size;
                int spacing = 2;
                int gap = !string.IsNullOrEmpty(text) && item.Image != null ? spacing : 0;
                SizeF totalSize = new SizeF(Math.Max(textSize.Width, imageSize.Width), textSize.Height + imageSize.Height + gap);
                if (item.Image != null)
                {
                    g.DrawImage(item.Image, (int)Math.Round(-imageSize.Width / 2f), (int)Math.Round(-totalSize.Height / 2f), (int)imageSize.Width, (int)imageSize.Height);
                }

                if (!textSize.IsEmpty)
                {
                    using (SolidBrush brush = new SolidBrush(itemStyle.ForeColor))
                    {
                        // _stringFormat centers the text on this point both horizontally and
                        // vertically.
                        g.DrawString(text, itemStyle.Font, brush, 0f, (int)Math.Round((totalSize.Height - textSize.Height) / 2f), _stringFormat);
                    }
                }
            }

            // Clears the transform and the clip set by _ClipRing so later drawing on g is not
            // affected.
            g.ResetTransform();
            g.ResetClip();
        }

        private void _ResetTooltip(IRadialMenuItem item)
        {
            // Remove the old tooltip window
            if ((SuperTooltip != null) && SuperTooltip.Active)
            {
                SuperTooltip.Hide();
            }
            else if ((_defaultTooltip != null) && _defaultTooltip.Active)
            {
                _defaultTooltip.Hide();
            }

            // A new tooltip is shown only when tooltips are on, an item is hovered and an owner
            // window exists, and then only if that item has tooltip text.
            if (!ShowToolTips || item == null || OwnerWindow == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(item.ToolTip))
            {
                return;
            }

            // Show the new tooltip window
            C1SuperTooltipBase toolTipWindow = _defaultTooltip;
            // A user-supplied SuperTooltip replaces the themed default.
            if (SuperTooltip != null)
            {
                toolTipWindow = SuperTooltip;
            }

            // position is built in screen coordinates; modes not listed below leave it at (0, 0).
            Point position = new Point(0, 0);
            switch (TooltipPlacement)
            {
                case TooltipPlacementMode.Absolute:
                    // Absolute uses the offsets themselves as a screen point.
                    position = new Point(TooltipOffsetX, TooltipOffsetY);
                    break;

                case TooltipPlacementMode.Relative:
                    // Relative measures the offsets from the anchor's client origin; without an
                    // anchor it behaves like Absolute.
                    position = new Point(TooltipOffsetX, TooltipOffsetY);
                    if (AnchorControl != null)
                    {
                        position = AnchorControl.PointToScreen(position);
                    }
                    break;

                case TooltipPlacementMode.Center:
                    if (AnchorControl == null)
                    {
                        // Without an anchor this takes half the width and height of the screen
                        // containing _center.
                        Rectangle b = Screen.GetBounds(_center);
                        position = new Point(b.Width / 2, b.Height / 2);
                    }
                    else
                    {
                        position = AnchorControl.PointToScreen(new Point(AnchorControl.Width / 2, AnchorControl.Height / 2));
                    }
                    break;

                case TooltipPlacementMode.Mouse:
                    position = new Point(Cursor.Position.X + TooltipOffsetX, Cursor.Position.Y + TooltipOffsetY);
                    break;

                case TooltipPlacementMode.Custom:
                    // The handler receives (0, 0), and whatever ScreenPoint it leaves behind is
                    // used.
                    var e = new CustomTooltipDisplayingEventArgs()
                    {
                        ScreenPoint = position
                    };
                    _controller.OnCustomTooltipDisplaying(e);
                    position = e.ScreenPoint;
                    break;

                case TooltipPlacementMode.Default:
                    // Right edge of the menu circle, level with its center.
                    position = new Point(_center.X + Radius, _center.Y);
                    break;
            }

            // OwnerWindow is cast to a Control and used as the tooltip's owner, so the screen
            // point is turned into its client point.
            toolTipWindow.Show(item.ToolTip, (Control)OwnerWindow, ((Control)OwnerWindow).PointToClient(position));
        }

        private bool _HitTest(Point pt, out HitRegion region, out int index)
        {
            // pt is in screen coordinates; point is the same position relative to the window.
            Point point = pt;
            point.Offset(-WindowBounds.Left, -WindowBounds.Top);

            using (GraphicsPath path = new GraphicsPath())
            {
                // The hub area is the button inflated to _hitRadius, larger than the button as
                // drawn: radii 28 and 70 inflate it by 21 into a circle 98 pixels wide. It is
                // tested before any sector, so it wins where they overlap.
                Rectangle button = _GetButtonRect();
                button.Inflate(_hitRadius - _buttonRadius, _hitRadius - _buttonRadius);
                path.AddEllipse(button);
                if (path.IsVisible(point))
                {
                    region = HitRegion.Center;
                    index = -1;
                    return true;
                }

                // Sectors count only while open; a closed menu reports hub hits only.
                if (IsOpen && _sectorCount > 0)
                {
                    // Squared distance from the menu center in screen coordinates, compared with
                    // squared radii so no square root is needed.
                    double mouseDistanceToCenter =
                        Math.Pow(pt.X - _origin.X, 2) +
                        Math.Pow(pt.Y - _origin.Y, 2);

                    // Note that the angle is clockwise
                    float sectorAngle = 360f / _sectorCount;
                    float sectorBaseAngle = _startAngle;
                    float sectorOffset = 0f;

                    for (int i = 0; i < _sectorCount; ++i)
                    {
                        IRadialMenuItem item = _rootItem.GetItemByWeight(i, _sectorCount);
                        int sectorSpan = item != null ? item.SectorSpan : 1;

                        path.Reset();
                        // Pies walk the slots in the same way as the drawing loops, each covering
                        // the whole menu circle over its slot span, so the first pie containing
                        // the point gives the index.
                        path.AddPie(_GetWindowRect(), sectorBaseAngle + sectorOffset, sectorAngle * sectorSpan);

                        if (path.IsVisible(point))
                        {
                            // Bands by distance: inside OuterRadius is InnerRing, inside the
                            // border band MiddleRing, and the border band itself OuterRing. Radius
                            // 100, RingWidth 24 and OuterRadius 50 give InnerRing at 40 pixels,
                            // MiddleRing at 60 and OuterRing at 80.
                            if (mouseDistanceToCenter < Math.Pow(_outerRadius, 2))
                            {
                                region = HitRegion.InnerRing;
                            }
                            else if (mouseDistanceToCenter < Math.Pow(_radius - _ringWidth, 2))
                            {
                                region = HitRegion.MiddleRing;
                            }
                            else
                            {
                                region = HitRegion.OuterRing;
                            }
                            index = i;
                            return true;
                        }
                        sectorOffset += sectorAngle * sectorSpan;
                    }
                }
            }

            // Not inside the ring
            region = HitRegion.None;
            index = -1;
            return false;
        }

        /// <summary>
        /// Acts on the stored hover state, not on the click position. It is ignored without a hit,
        /// while animating, or when the root is disabled. A closed menu opens on any hit, which can
        /// only be the hub.
        /// </summary>
        private void _Click()
        {
            if (!_hit || _isAnimating || !_rootItem.Enabled)
            {
                return;
            }

            if (IsOpen)
            {
                IRadialMenuItem item = _GetHitItem();
                MenuAction action = _GetHitAction();
                switch (action)
                {
                    case MenuAction.Back:
                        // Inside a submenu the current root may cancel leaving. If it does not,
                        // the parent becomes the root, the back pulse plays and the left item is
                        // notified. At the top level, Back closes the menu.
                        if (_rootItem.Parent != null)
                        {
                            CancelEventArgs e = new CancelEventArgs(false);
                            _rootItem.OnLeaving(e);
                            if (!e.Cancel)
                            {
                                IRadialMenuItem prev = _rootItem;
                                _SetRootItem(_rootItem.Parent);
                                _Animate(true);
                                prev.OnLeft();
                            }
                        }
                        else
                        {
                            IsOpen = false;
                        }
                        break;

                    case MenuAction.Leaf:
                        // Runs the item's own click, then the controller's sector-click handling.
                        if (item.Enabled)
                        {
                            item.PerformClick();
                            if (_controller != null)
                            {
                                _controller.DoSectorClick(item);
                            }
                        }
                        break;

                    case MenuAction.Submenu:
                        if (item.Enabled)
                        {
                            // The item may cancel entering. Its Parent is set so Back can return
                            // here, then it becomes the root and its children fill the ring.
                            CancelEventArgs e = new CancelEventArgs(false);
                            item.OnEntering(e);
                            if (!e.Cancel)
                            {
                                item.Parent = _rootItem;
                                _SetRootItem(item);
                                _Animate(true);
                                item.OnEntered();
                            }
                        }
                        break;
                }
            }
            else
            {
                IsOpen = !IsOpen;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Marks the press on the hovered item for styling. With OpenOnMouseUp set, the click
            // runs now instead of on release.
            _pressed = true;
            IRadialMenuItem item = _GetHitItem();
            if (item != null)
            {
                item.Pressed = _pressed;
            }

            if (OpenOnMouseUp)
            {
                _Click();
            }

            // Skipped while animating, when repaints come from the timer with frame data.
            if (!_isAnimating)
            {
                InvalidateVisual(null);
            }
        }

        protected override void OnMouseUp(MouseEventArgs a)
        {
            _pressed = false;
            IRadialMenuItem item = _GetHitItem();
            if (item != null)
            {
                item.Pressed = _pressed;
            }

            if (!OpenOnMouseUp)
            {
                _Click();
            }

            if (!_isAnimating)
            {
                InvalidateVisual(null);
            }

            // Converts the window-client location to a screen point and refreshes the hit state.
            bool newHit = _HitTest(new Point(a.X + WindowBounds.Left, a.Y + WindowBounds.Top), out HitRegion region, out int index);
            // Stored directly, without _OnHitChanged, so neither a tooltip change nor a repaint
            // follows. The next mouse move compares against these values.
            _hitRegion = region;
            _hitIndex = index;
            _hit = newHit;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Hover tracking pauses during an animation; the final tick calls _Update(true) to
            // catch up.
            if (!_isAnimating)
            {
                _Update(false);
            }

            Cursor.Current = HoverCursor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // During an animation the hover state is kept; the last tick recomputes it from the
            // cursor.
            if (!_isAnimating)
            {
                _ClearHit();
            }
        }

        /// <summary>
        /// Geometry of one animation frame: menu radius in pixels, start angle of the first slot in
        /// degrees, and border band width.
        /// </summary>
        private class AnimationFrame
        {
            public int Radius
            {
                get;
                set;
            }
            public float Angle
            {
                get;
                set;
            }
            public int Thickness
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Values are tested as bit masks. Hub (3) includes Center (1), InnerRings (12) combines
        /// InnerRing and MiddleRing, and AnyRing (28) covers all three bands.
        /// </summary>
        private enum HitRegion
        {
            None = 0,
            Center = 1,
            Rim = 2,
            Hub = 3,
            InnerRing = 4,
            MiddleRing = 8,
            OuterRing = 16,
            InnerRings = 12,
            AnyRing = 28
        }

        /// <summary>
        /// What a click on the current hit would do, as worked out by _GetHitAction.
        /// </summary>
        private enum MenuAction
        {
            None = 0,
            Back = 1,
            Leaf = 2,
            Submenu = 3
        }
    }
}
