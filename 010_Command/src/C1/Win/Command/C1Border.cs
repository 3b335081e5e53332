/*
 * Holds a control's border settings (style, width, which edges show, and a light and a dark color)
 * and paints the border either as one-pixel polylines or as filled bands. Setters act only on a
 * real change: Style and Width go through m_VerifyWidth, which clamps the width and calls
 * m_CalcColors; the colors call m_CalcColors directly; the edges call m_VerifyEdge. m_CalcColors
 * rebuilds the pens and brushes, then relays out and invalidates the owning control. Layout code
 * reserves room with InnerBounds and GetSizeWithBorder, and Draw builds its shapes from four
 * helpers that return outer and inner corner point lists for the top-left and bottom-right bands.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using C1.Win.Command.Localization;
using ArrayList = System.Collections.ArrayList;

namespace C1.Win.Command
{
    /// <summary>
    /// Defines the Border element for <see cref="C1.Win.Command.StatusBar"/>, <see cref="C1.Win.Command.C1ToolBar"/> and <see cref="C1.Win.Command.C1DockingTabPage"/>. 
    /// </summary>
    /// <remarks>
    /// <para>The border lets you specify the width of an object's border, choose a border style, and either apply a default border or a custom border to the control.</para> 
    /// </remarks>
    /// <seealso cref="C1.Win.Command.StatusBar.Border"/>
    /// <seealso cref="C1.Win.Command.C1ToolBar.Border"/>
    /// <seealso cref="C1.Win.Command.C1DockingTabPage.Border"/>
    [TypeConverter(typeof(BorderTypeConverter))]
    public class C1Border
    {
        /// <summary>
        /// ResetToDefaults and IsEmpty treat None as the default, and IsFrameOff makes a None
        /// border draw nothing and take no room.
        /// </summary>
        private BorderStyleEnum style;
        /// <summary>
        /// Thickness in pixels. m_VerifyWidth raises it to at least 2 for Groove and Ridge and at
        /// least 1 for Inset, Outset and Flat; other styles get no minimum.
        /// </summary>
        private int width = 2;
        private bool left = true, top = true, right = true, bottom = true;
        /// <summary>
        /// Control that is relaid out, refreshed and invalidated after changes; while it is null,
        /// no notification happens.
        /// </summary>
        private Control parent;
        /// <summary>
        /// pen1 and brush1 paint with LightColor, pen2 and brush2 with DarkColor; m_CalcColors
        /// disposes and recreates all four.
        /// </summary>
        private Pen pen1 = null;
        private Pen pen2 = null;
        private Brush brush1 = null;
        private Brush brush2 = null;
        /// <summary>
        /// Color.Empty means the getter falls back to the matching system color, and IsEmpty counts
        /// it as a default.
        /// </summary>
        private Color color1 = Color.Empty;
        private Color color2 = Color.Empty;

        /// <summary>
        /// Initializes a new instance of the C1Border class.
        /// </summary>
        public C1Border()
        {
            parent = null;
            // Builds the pens and brushes before any Draw call; with no parent, nothing is laid
            // out.
            m_CalcColors();
        }

        /// <summary>
        /// Initializes a new instance of the C1Border class with specified control specified. 
        /// </summary>
        public C1Border(Control parent)
        {
            this.parent = parent;
            // Besides building pens, this relays out and refreshes the given parent through
            // m_VerifyEdge, and invalidates it.
            m_CalcColors();
        }


        /// <summary>
        /// Gets or sets the border style. 
        /// </summary>
        [
        C1Description("C1Border.Style", "Gets or sets the border style."),
        DefaultValue(BorderStyleEnum.None)
        ]
        public BorderStyleEnum Style
        {
            get { return style; }
            set
            {
                // Switching to Groove or Ridge while Width is 1 raises Width to 2 in the same
                // step.
                if (style != value)
                {
                    style = value;
                    m_VerifyWidth();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border width in pixels.
        /// </summary>
        [
        C1Description("C1Border.Width", "Gets or sets the border width in pixels."),
        DefaultValue(2)
        ]
        public int Width
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    // The clamp runs after the assignment, so setting 0 on an Inset border stores
                    // 1 and setting 1 on a Ridge border stores 2.
                    width = value;
                    m_VerifyWidth();
                }
            }
        }

        /// <summary>
        /// Determines whether the border has a left edge.
        /// </summary>
        [
        C1Description("C1Border.LeftEdge", "Determines whether the border has a left edge."),
        DefaultValue(true)
        ]
        public bool LeftEdge
        {
            get { return left; }
            // Edge setters only relay out and refresh the parent; they neither reclamp the width
            // nor rebuild the pens.
            set { if (left != value) { left = value; m_VerifyEdge(); } }
        }

        /// <summary>
        /// Determines whether the border has a top edge.
        /// </summary>
        [
        C1Description("C1Border.TopEdge", "Determines whether the border has a top edge."),
        DefaultValue(true)
        ]
        public bool TopEdge
        {
            get { return top; }
            set { if (top != value) { top = value; m_VerifyEdge(); } }
        }

        /// <summary>
        /// Determines whether the border has a right edge.
        /// </summary>
        [
        C1Description("C1Border.RightEdge", "Determines whether the border has a right edge."),
        DefaultValue(true)
        ]
        public bool RightEdge
        {
            get { return right; }
            set { if (right != value) { right = value; m_VerifyEdge(); } }
        }

        /// <summary>
        /// Determines whether the border has a bottom edge.
        /// </summary>
        [
        C1Description("C1Border.BottomEdge", "Determines whether the border has a bottom edge."),
        DefaultValue(true)
        ]
        public bool BottomEdge
        {
            get { return bottom; }
            set { if (bottom != value) { bottom = value; m_VerifyEdge(); } }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        [
        C1Description("C1Border.LightColor", "Gets or sets the color of the border."),
        DefaultValue(typeof(Color), "ControlLightLight")
        ]
        public Color LightColor
        {
            get
            {
                return (color1 != Color.Empty) ? color1 : SystemColors.ControlLightLight;
            }
            set
            {
                if (!(color1.Equals(value)))
                {
                    // Storing the system color as Empty keeps the border tracking the system
                    // palette and lets IsEmpty report the default; setting ControlLightLight
                    // stores Empty, and the getter still returns ControlLightLight.
                    if (value.IsEmpty || value.Equals(SystemColors.ControlLightLight))
                        color1 = Color.Empty;
                    else
                        color1 = value;

                    m_CalcColors();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        [
        C1Description("C1Border.DarkColor", "Gets or sets the color of the border."),
        DefaultValue(typeof(Color), "ControlDarkDark")
        ]
        public Color DarkColor
        {
            get
            {
                return color2 != Color.Empty ? color2 : SystemColors.ControlDarkDark;
            }
            set
            {
                if (color2 != value)
                {
                    // As with LightColor, an empty color or ControlDarkDark is stored as Empty.
                    if (value.IsEmpty || value.Equals(SystemColors.ControlDarkDark))
                        color2 = Color.Empty;
                    else
                        color2 = value;

                    m_CalcColors();
                }
            }
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Rectangle InnerBounds(Rectangle bounds)
        {
            // A border that is off takes no room, so the full bounds are the client area.
            if (IsFrameOff())
                return bounds;

            int x = bounds.Left;
            int y = bounds.Top;
            int columns = bounds.Width;
            int rows = bounds.Height;
            // Each enabled edge removes width pixels, and the left and top edges also shift the
            // origin. With bounds (0,0,100,50) and width 2, all edges give (2,2,96,46); the left
            // edge alone gives (2,0,98,50).
            if (left)
            {
                columns -= width;
                x += width;
            }
            if (right)
                columns -= width;
            if (top)
            {
                rows -= width;
                y += width;
            }
            if (bottom)
                rows -= width;
            return new Rectangle(x, y, columns, rows);
        }

        /// <summary>
        /// Sets full border around toolbar or removes border. 
        /// </summary>
        /// <param name="framed"> 
        ///  <para>Determines whether the element has a border around it.</para>
        ///  <para>If <b>true</b>, sets the full border around the toolbar,</para> 
        ///  <para>if<b>false</b> no border is produced.</para> 
        /// </param> 
        [C1Description("C1Border.FrameIt", "Sets full border around toolbar or removes border.")]
        public void FrameIt(bool framed)
        {
            left = framed;
            top = framed;
            right = framed;
            bottom = framed;
            // Framing a border that has no style promotes it to Ridge so it becomes visible;
            // unframing keeps the style and relies on all edges being off for IsFrameOff.
            if (framed && style == BorderStyleEnum.None)
                style = BorderStyleEnum.Ridge;
            // The edge fields were written directly, bypassing their setters, so this call does
            // the clamping (Ridge needs at least 2) and, through m_CalcColors, the pen rebuild and
            // parent relayout.
            m_VerifyWidth();
            if (parent != null)
            {
                parent.PerformLayout();
                parent.Refresh();
            }
        }

        /// <summary>
        /// Tell if border is full and visible.
        /// </summary>
        /// <returns> 
        /// <para><b>True</b> if border is on, </para> 
        /// <para><b>false</b> if border is off.</para> 
        /// </returns>
        [C1Description("C1Border.IsFrameOn", "Checks if border is full and visible.")]
        public bool IsFrameOn()
        {
            // Not the negation of IsFrameOff: a styled border with only some edges on returns
            // false from both.
            return left && top && right && bottom && style != BorderStyleEnum.None;
        }

        /// <summary>
        /// Tells if border is not visible.
        /// </summary>
        /// <returns> 
        /// <para><b>True</b> if border is off, </para> 
        /// <para><b>false</b> if border is on.</para> 
        /// </returns>
        [C1Description("C1Border.IsFrameOff", "Checks if border is not visible.")]
        public bool IsFrameOff()
        {
            return
                (!left && !top && !right && !bottom) ||
                (style == BorderStyleEnum.None);
        }

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Size GetSizeWithBorder(Size preferredClientSize)
        {
            if (IsFrameOff())
                return preferredClientSize;

            // Only the right and bottom edges add width here. For a 100x50 client with width 2 and
            // all edges, the result is 102x52.
            Size totalSize = preferredClientSize;
            if (right)
                totalSize.Width += width;
            if (bottom)
                totalSize.Height += width;

            return totalSize;
        }

        /// <summary>
        /// Fields are written directly, so m_CalcColors runs once here and notifies the parent
        /// once, instead of once per setter.
        /// </summary>
        internal void ResetToDefaults()
        {
            style = BorderStyleEnum.None;
            width = 2;
            left = true;
            top = true;
            right = true;
            bottom = true;
            color1 = Color.Empty;
            color2 = Color.Empty;
            m_CalcColors();
        }

        /// <summary>
        /// True only when every field equals what ResetToDefaults writes; the colors qualify only
        /// while stored as Empty.
        /// </summary>
        internal bool IsEmpty()
        {
            return
                style == BorderStyleEnum.None &&
                width == 2 &&
                left == true &&
                top == true &&
                right == true &&
                bottom == true &&
                color1.IsEmpty &&
                color2.IsEmpty;
        }

        internal Control Owner
        {
            get { return parent; }
            // Rebuilding the pens here also relays out and invalidates the new owner.
            set { parent = value; m_CalcColors(); }
        }

        protected internal virtual void Draw(Rectangle r, Graphics g)
        {
            if (IsFrameOff())
                return;

            // Groove, Ridge and any width-1 border are drawn as one-pixel polylines; otherwise the
            // top-left and bottom-right bands are filled as polygons.
            bool thickBorder = (style == BorderStyleEnum.Groove || style == BorderStyleEnum.Ridge) || width == 1;

            Point[] pts = null;
            if (thickBorder)
            {
                // Left side
                pts = GetLeftSidePts(r, thickBorder);
                // Outer top-left corner: dark for Groove, Inset and Flat, light for Outset and
                // Ridge.
                if (pts != null)
                {
                    if (style == BorderStyleEnum.Groove || style == BorderStyleEnum.Inset || style == BorderStyleEnum.Flat)
                        g.DrawLines(pen2, pts);
                    else if (style == BorderStyleEnum.Outset || style == BorderStyleEnum.Ridge)
                        g.DrawLines(pen1, pts);
                }
                // Top side
                pts = GetTopSidePts(r, thickBorder);
                // Inner top-left line on the band's last pixel; drawn only for Groove (light) and
                // Ridge (dark).
                if (pts != null)
                {
                    if (style == BorderStyleEnum.Groove)
                        g.DrawLines(pen1, pts);
                    else if (style == BorderStyleEnum.Ridge)
                        g.DrawLines(pen2, pts);
                }
                // Right side
                pts = GetRightSidePts(r, thickBorder);
                // Inner bottom-right corner, width pixels in from the right and bottom; drawn only
                // for Groove (dark) and Ridge (light).
                if (pts != null)
                {
                    if (style == BorderStyleEnum.Groove)
                        g.DrawLines(pen2, pts);
                    else if (style == BorderStyleEnum.Ridge)
                        g.DrawLines(pen1, pts);
                }
                // Bottom side
                pts = GetBottomSidePts(r, thickBorder);
                // Outer bottom-right: light for Groove and Inset, dark for Ridge, Outset and Flat.
                // For Groove at width 2 with r (0,0,10,10), the lines are outer top-left
                // (0,9)-(0,0)-(9,0), inner top-left (1,7)-(1,1)-(7,1), inner bottom-right
                // (2,8)-(8,8)-(8,2) and outer bottom-right (9,0)-(9,9)-(0,9).
                if (pts != null)
                {
                    if (style == BorderStyleEnum.Groove || style == BorderStyleEnum.Inset)
                        g.DrawLines(pen1, pts);
                    else if (style == BorderStyleEnum.Ridge || style == BorderStyleEnum.Outset || style == BorderStyleEnum.Flat)
                        g.DrawLines(pen2, pts);
                }
            }
            else
            {
                // The outer points run from bottom-left to top-right and GetTopSidePts returns the
                // inner edge in reverse, so joining them traces the outline of the L-shaped band;
                // both helpers return null under the same edge conditions.
                Point[] pts1 = GetLeftSidePts(r, thickBorder);
                if (pts1 != null)
                {
                    Point[] pts2 = GetTopSidePts(r, thickBorder);
                    pts = new Point[pts1.Length + pts2.Length];
                    for (int i = 0; i < pts1.Length; i++)
                        pts[i] = pts1[i];
                    for (int i = 0; i < pts2.Length; i++)
                        pts[pts1.Length + i] = pts2[i];
                    // Outset fills the top-left band light; Inset and Flat fill it dark.
                    if (style == BorderStyleEnum.Outset)
                        g.FillPolygon(brush1, pts);
                    else
                        g.FillPolygon(brush2, pts);
                }
                // GetRightSidePts gives the inner corner from left to top and GetBottomSidePts the
                // outer corner from top to left, so together they outline the bottom-right band.
                pts1 = GetRightSidePts(r, thickBorder);
                if (pts1 != null)
                {
                    Point[] pts2 = GetBottomSidePts(r, thickBorder);
                    pts = new Point[pts1.Length + pts2.Length];
                    for (int i = 0; i < pts1.Length; i++)
                        pts[i] = pts1[i];
                    for (int i = 0; i < pts2.Length; i++)
                        pts[pts1.Length + i] = pts2[i];
                    // Inset fills the bottom-right band light; Outset and Flat fill it dark.
                    if (style == BorderStyleEnum.Inset)
                        g.FillPolygon(brush1, pts);
                    else
                        g.FillPolygon(brush2, pts);
                }
            }
        }

        /// <summary>
        /// Returns the outer edge along the left and top as a 3-point corner, a 2-point line when
        /// only one of those edges is on, or null when neither is on.
        /// </summary>
        private Point[] GetLeftSidePts(Rectangle r, bool b)
        {
            Point[] pts = null;
            // In line mode, the line stops on the last pixel inside r (r.Bottom-1 or r.Right-1)
            // where a bottom or right edge exists; in polygon mode, it reaches r.Bottom or
            // r.Right.
            int more = b ? 1 : 0;
            if (left && top)
            {
                pts = new Point[3];
                pts[0].X = r.Left;
                pts[0].Y = r.Bottom - (bottom ? more : 0);
                pts[1].X = r.Left;
                pts[1].Y = r.Top;
                pts[2].X = r.Right - (right ? more : 0);
                pts[2].Y = r.Top;
            }
            else if (left)
            {
                pts = new Point[2];
                pts[0].X = r.Left;
                pts[0].Y = r.Bottom - (bottom ? more : 0);
                pts[1].X = r.Left;
                pts[1].Y = r.Top;
            }
            else if (top)
            {
                pts = new Point[2];
                pts[0].X = r.Left;
                pts[0].Y = r.Top;
                pts[1].X = r.Right - (right ? more : 0);
                pts[1].Y = r.Top;
            }
            return pts;
        }

        /// <summary>
        /// Returns the inner edge of the top-left band, ordered from top-right to bottom-left,
        /// under the same edge conditions as GetLeftSidePts.
        /// </summary>
        private Point[] GetTopSidePts(Rectangle r, bool b)
        {
            Point[] pts = null;
            // In line mode, the inner line sits on the band's last pixel (offset width-1, which is
            // 1 for width 2); in polygon mode, it sits on the band's inner boundary (offset
            // width).
            int width1 = this.width;
            if (b)
                width1--;

            // Both branches yield width, so with r (0,0,10,10) and width 2 the inner edge ends at
            // 7, the row or column just before the bottom or right band begins.
            int more = b ? this.width : width1;

            if (left && top)
            {
                pts = new Point[3];
                pts[2].X = r.Left + width1;
                pts[2].Y = r.Bottom - 1 - (bottom ? more : 0);
                pts[1].X = r.Left + width1;
                pts[1].Y = r.Top + width1;
                pts[0].X = r.Right - 1 - (right ? more : 0);
                pts[0].Y = r.Top + width1;
            }
            else if (left)
            {
                pts = new Point[2];
                pts[1].X = r.Left + width1;
                pts[1].Y = r.Bottom - 1 - (bottom ? more : 0);
                pts[0].X = r.Left + width1;
                pts[0].Y = r.Top;
            }
            else if (top)
            {
                pts = new Point[2];
                pts[1].X = r.Left;
                pts[1].Y = r.Top + width1;
                pts[0].X = r.Right - 1 - (right ? more : 0);
                pts[0].Y = r.Top + width1;
            }
            return pts;
        }

        /// <summary>
        /// Returns the inner edge of the bottom-right band, ordered from left to top, width pixels
        /// in from r.Right and r.Bottom; the same points serve both drawing modes.
        /// </summary>
        private Point[] GetRightSidePts(Rectangle r, bool b)
        {
            Point[] pts = null;
            if (bottom && right)
            {
                pts = new Point[3];
                // When a left edge exists, the line starts past the left band (x = r.Left +
                // width), so the two bands meet without overlapping.
                pts[0].X = r.Left + (left ? width : 0);
                pts[0].Y = r.Bottom - width;
                pts[1].X = r.Right - width;
                pts[1].Y = r.Bottom - width;
                pts[2].X = r.Right - width;
                pts[2].Y = r.Top + (top ? width : 0);
            }
            else if (bottom)
            {
                pts = new Point[2];
                pts[0].X = r.Left + (left ? width : 0);
                pts[0].Y = r.Bottom - width;
                pts[1].X = r.Right - 1;
                pts[1].Y = r.Bottom - width;
            }
            else if (right)
            {
                pts = new Point[2];
                pts[0].X = r.Right - width;
                pts[0].Y = r.Bottom - 1;
                pts[1].X = r.Right - width;
                pts[1].Y = r.Top + (top ? width : 0);
            }
            return pts;
        }

        /// <summary>
        /// Returns the outer bottom-right edge from top-right to bottom-left; line mode puts it on
        /// the last pixel row and column (r.Right-1, r.Bottom-1), and polygon mode puts it on
        /// r.Right and r.Bottom.
        /// </summary>
        private Point[] GetBottomSidePts(Rectangle r, bool b)
        {
            Point[] pts = null;
            int more = b ? 1 : 0;

            if (bottom && right)
            {
                pts = new Point[3];
                pts[2].X = r.Left;
                pts[2].Y = r.Bottom - more;
                pts[1].X = r.Right - more;
                pts[1].Y = r.Bottom - more;
                pts[0].X = r.Right - more;
                pts[0].Y = r.Top;
            }
            else if (bottom)
            {
                pts = new Point[2];
                pts[1].X = r.Left;
                pts[1].Y = r.Bottom - more;
                pts[0].X = r.Right - more;
                pts[0].Y = r.Bottom - more;
            }
            else if (right)
            {
                pts = new Point[2];
                pts[1].X = r.Right - more;
                pts[1].Y = r.Bottom - more;
                pts[0].X = r.Right - more;
                pts[0].Y = r.Top;
            }
            return pts;
        }

        /// <summary>
        /// The old GDI objects are disposed before they are replaced, so repeated rebuilds do not
        /// pile up undisposed pens and brushes.
        /// </summary>
        private void m_CalcColors()
        {
            if (pen1 != null) pen1.Dispose();
            if (pen2 != null) pen2.Dispose();
            if (brush1 != null) brush1.Dispose();
            if (brush2 != null) brush2.Dispose();
            pen1 = new Pen(LightColor);
            pen2 = new Pen(DarkColor);
            brush1 = new SolidBrush(LightColor);
            brush2 = new SolidBrush(DarkColor);
            // After the rebuild, the parent is relaid out, then invalidated so it repaints with
            // the new pens.
            m_VerifyEdge();
            if (parent == null)
                return;
            parent.Invalidate();
        }

        private void m_VerifyWidth()
        {
            // Groove and Ridge need 2 pixels, one for each tone; a smaller width is raised to 2.
            if ((style == BorderStyleEnum.Groove ||
                style == BorderStyleEnum.Ridge) &&
                width < 2)
                width = 2;
            if ((style == BorderStyleEnum.Inset ||
                style == BorderStyleEnum.Outset ||
                style == BorderStyleEnum.Flat) &&
                width < 1)
                width = 1;

            m_CalcColors();
        }

        private void m_VerifyEdge()
        {
            if (parent == null)
                return;
            parent.PerformLayout();
            parent.Refresh();

            // A toolbar owner also runs m_CalcMetrics after the relayout.
            if (parent is C1ToolBar)
                ((C1ToolBar)parent).m_CalcMetrics();
        }

        /// <summary>
        /// Lets the property grid expand a border into its properties, and shows one fixed
        /// localized caption in place of a value summary.
        /// </summary>
        public class BorderTypeConverter : ExpandableObjectConverter
        {
            protected string Text
            {
                get { return Strings.C1BorderDisplayName; }
            }

            public override bool GetPropertiesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override object ConvertTo(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture, object value, Type type)
            {
                // Every border converts to the same text whatever its settings; other target types
                // go to the base converter.
                if (type == typeof(string))
                    return Text;
                return base.ConvertTo(context, culture, value, type);
            }
        }
    }
}
