/*
 * Paints command bar items, menus, toolbars and their surroundings with GDI+, taking colors from
 * an Office2007Style descriptor: backgrounds, borders, separators, icons and images, text, arrows,
 * check marks and dock or bar fills. Each public Draw or Fill method takes a command link or bar
 * and resolves its style with ImageHelper.VS. Item methods then map the link's state to a toolbar
 * theme state through GetThemeState and ask the style for the matching button colors and brushes.
 * DrawThemedBorder is the shared primitive that fills and outlines a rectangle or rounded path,
 * and the private Get*Color helpers choose between per-bar overrides, style overrides and themed
 * defaults. A renderer instance holds only the styled control chosen by GetRendererFor; the
 * SysImages instance and the insert-marker pen are static and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using C1.Win.Command;

namespace C1.Win.Command
{
	#region CommandBarRendered
	/// <summary>
	/// Class CommandBarRenderer.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CommandBarRenderer
	{
		/// <summary>
		/// Fills r with brush and outlines it using the thickness, color and per-edge colors of
		/// border, with corners of the given radius. The graphics smoothing mode is saved first and
		/// put back before either of the two drawing paths returns.
		/// </summary>
		static internal void DrawThemedBorder(Graphics g, Rectangle r, Brush brush, VsdOffice2007.BtnColors.ThemedBorder border, int radius)
		{
			SmoothingMode oldMode = g.SmoothingMode;
			Rectangle area = r;
			// Fast rectangular path: it runs only for radius 0, a uniform thickness (Padding.All
			// is -1 when the sides differ) and no per-edge colors. Every other combination goes to
			// the anti-aliased path-based drawing below.
			if (radius == 0
				&& border.Thickness.All != -1 && border.BorderEdges.IsEmpty)
			{
				if (brush != null && !r.IsEmpty)
				{
					g.FillRectangle(brush, area);
				}
				if (border.Thickness.All != 0)
				{
					if (!border.Color.IsEmpty && border.Color != System.Drawing.Color.Transparent)
					{
						// Shrinks only when the color is visible, because DrawRectangle covers
						// Width+1 by Height+1 pixels; for r of 20x10 the outline then covers
						// exactly the 20x10 pixels of r.
						area.Height--;
						area.Width--;
					}
					if (!border.Color.IsEmpty && border.Thickness.All > 0)
					{
						Pen pen = new Pen(border.Color, border.Thickness.All);
						g.DrawRectangle(pen, area);
					}
				}
				g.SmoothingMode = oldMode;
				return;
			}
			// The path-based drawing works one pixel inside r, and the right and bottom edges are
			// pulled in further by their own thickness so the lines stay inside the area.
			area.Inflate(-1, -1);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			GraphicsPath path = new GraphicsPath();
			// The outline is traced clockwise: top line, top-right arc starting at 270°, right
			// line, bottom-right arc at 0°, bottom line, bottom-left arc at 90°, left line,
			// top-left arc at 180°. Each arc box is radius*2 square. With r at (0,0,20,10), radius
			// 3 and thickness 1, area is (1,1,18,8) and the top line runs from x=4 to x=15 at y=1.
			path.AddLine(area.Left + radius, area.Top, area.Right - radius - border.Thickness.Right, area.Top);
			if (radius > 0)
			{
				path.AddArc(area.Right - radius * 2 - border.Thickness.Right, area.Top, radius * 2, radius * 2, 270, 90);
			}
			path.AddLine(area.Right - border.Thickness.Right, area.Top + radius, area.Right - border.Thickness.Right, area.Bottom - border.Thickness.Bottom - radius);
			if (radius > 0)
			{
				path.AddArc(area.Right - radius * 2 - border.Thickness.Right, area.Bottom - border.Thickness.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
			}
			path.AddLine(area.Right - border.Thickness.Right - radius, area.Bottom - border.Thickness.Bottom, area.Left + border.Thickness.Left + radius, area.Bottom - border.Thickness.Bottom);
			if (radius > 0)
			{
				path.AddArc(area.Left, area.Bottom - radius * 2 - border.Thickness.Bottom, radius * 2, radius * 2, 90, 90);
			}
			path.AddLine(area.Left, area.Top + radius, area.Left, area.Bottom - border.Thickness.Bottom - radius);
			if (radius > 0)
			{
				path.AddArc(area.Left, area.Top, radius * 2, radius * 2, 180, 90);
			}
			path.CloseFigure();
			// The fill uses this same path, so the area outside the rounded corners stays
			// unpainted.
			g.FillPath(brush, path);
			// Every edge starts with border.Color; a non-empty entry in BorderEdges replaces the
			// color of that edge only.
			Color clrTop = border.Color, clrRight = border.Color, clrBottom = border.Color, clrLeft = border.Color;

			if (border.BorderEdges.Top != Color.Empty) clrTop = border.BorderEdges.Top;
			if (border.BorderEdges.Right != Color.Empty) clrRight = border.BorderEdges.Right;
			if (border.BorderEdges.Bottom != Color.Empty) clrBottom = border.BorderEdges.Bottom;
			if (border.BorderEdges.Left != Color.Empty) clrLeft = border.BorderEdges.Left;

			// Each edge is drawn only when its thickness is positive, together with the corner arc
			// that follows it going clockwise, so an edge of thickness 0 also leaves its next
			// corner undrawn.
			if (border.Thickness.Top > 0)
			{
				g.DrawLine(new Pen(clrTop, border.Thickness.Top), area.Left + radius, area.Top, area.Right - radius - border.Thickness.Right, area.Top);
				if (radius > 0)
				{
					g.DrawArc(new Pen(clrRight, border.Thickness.Top), area.Right - radius * 2 - border.Thickness.Right, area.Top, radius * 2, radius * 2, 270, 90);
				}
			}
			if (border.Thickness.Right > 0)
			{
				g.DrawLine(new Pen(clrRight, border.Thickness.Right), area.Right - border.Thickness.Right, area.Top + radius, area.Right - border.Thickness.Right, area.Bottom - border.Thickness.Bottom - radius);
				if (radius > 0)
				{
					g.DrawArc(new Pen(clrBottom, border.Thickness.Top), area.Right - border.Thickness.Right - radius * 2, area.Bottom - border.Thickness.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
				}
			}
			if (border.Thickness.Bottom > 0)
			{
				g.DrawLine(new Pen(clrBottom, border.Thickness.Bottom), area.Right - border.Thickness.Right - radius, area.Bottom - border.Thickness.Bottom, area.Left + border.Thickness.Left + radius, area.Bottom - border.Thickness.Bottom);
				if (radius > 0)
				{
					g.DrawArc(new Pen(clrLeft, border.Thickness.Top), area.Left, area.Bottom - border.Thickness.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
				}
			}
			if (border.Thickness.Left > 0)
			{

				g.DrawLine(new Pen(clrLeft, border.Thickness.Bottom), area.Left, area.Top + radius, area.Left, area.Bottom - border.Thickness.Bottom - radius);
				if (radius > 0)
				{
					g.DrawArc(new Pen(clrTop, border.Thickness.Left), area.Left, area.Top, radius * 2, radius * 2, 180, 90);
				}
			}
			g.SmoothingMode = oldMode;
		}

		/// <summary>
		/// One instance shared by every renderer; it supplies the arrow glyphs and the down-arrow
		/// width.
		/// </summary>
		static SysImages m_sysImages = new SysImages();
		/// <summary>
		/// SysImages.
		/// </summary>
		public static SysImages SysImages { get { return m_sysImages; } }

		/// <summary>
		/// Get CommandBarRenderer for the control
		/// </summary>
		/// <param name="c">c Control</param>
		/// <returns>The <see cref="CommandBarRenderer"/></returns>
		public static CommandBarRenderer GetRendererFor(Control c)
		{
			// Returns null when c has no master parent or that parent has no command holder.
			// Otherwise the style source is, in order: c's parent if it is a command bar, the
			// holder's main menu, or the first child of c that implements IC1StyledControl. The
			// result may still hold a null control when none of these match.
			Control parent = MiscHelper.MasterParent(c);
			if (parent == null)
				return null;

			C1CommandHolder ch = C1CommandHolder.CommandHolderByForm(parent);
			if (ch == null) return null;

			IC1StyledControl ctrl = null;
			if (c.Parent is IC1CommandBar)
				ctrl = (IC1CommandBar)c.Parent;
			else if (ch.MainMenu != null)
				ctrl = ch.MainMenu;
			else if (ctrl == null || c.Controls.IndexOf((Control)ctrl) < 0)
			{
				foreach (Control ctl2 in c.Controls)
				{
					if (ctl2 is IC1StyledControl)
					{
						ctrl = (IC1StyledControl)ctl2;
						break;
					}
				}
			}
			// A new renderer is built on each call; nothing is cached between controls.
			return new CommandBarRenderer() { m_ctrl = ctrl };
		}

		/// <summary>
		/// Drops the styled control reference; after this FillDockRegion returns without drawing.
		/// </summary>
		internal void ClearControlBar()
		{
			m_ctrl = null;
		}

		// Control containing the highlighted element
		IC1StyledControl m_ctrl;
		/// <summary>
		/// Control that defines Style properties.
		/// </summary>
		public IC1StyledControl ControlBar
		{
			get { return m_ctrl; }
		}

		//----------------------------------------------------------------
		// special dimensions for various elements
		//----------------------------------------------------------------


		/// <summary>
		/// GetArrowWidth.
		/// </summary>
		/// <returns>The <see cref="int"/></returns>
		public int GetArrowWidth()
		{
			// Taken from the shared SysImages down arrow, so it is the same for every bar.
			return SysImages.DownArrowWidth;
		}

		/// <summary>
		/// DrawMenuUpDown.
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="down">down bool.</param>
		public void DrawMenuUpDown(C1CommandLink cl, Rectangle r, Graphics g, bool down)
		{
			// Draws two stacked three-point chevrons, 3 pixels apart and centered on r
			// horizontally; down gives a V shape, otherwise an inverted V.
			VisualStyleDescriptor s = ImageHelper.VS(cl.BarReference);
			// The pen uses the disabled color for a disabled link, the highlight fore color when
			// the link is Hot, and the plain fore color otherwise.
			bool isOpen = cl.State == ItemStateEnum.Hot;
			Pen p = s.CreatePen(cl.Enabled ? isOpen ? s.ForeHiColor : s.ForeColor : s.ForeDisColor);
			Point[] arr = new Point[3];
			// y is both the half-width and the height of one chevron. For down with r at
			// (0,0,20,20) the points are (7,3), (10,6), (13,3), and then the same shape 3 pixels
			// lower.
			int y = 3;
			if (down)
			{
				arr[0].X = r.X + r.Width / 2 - y;
				arr[0].Y = r.Y + y;
				arr[1].X = arr[0].X + y;
				arr[1].Y = arr[0].Y + y;
				arr[2].X = arr[1].X + y;
				arr[2].Y = arr[0].Y;
				g.DrawLines(p, arr);
				// The translation is undone right after the second stroke so later drawing on g is
				// not shifted.
				g.TranslateTransform(0, y);
				g.DrawLines(p, arr);
				g.TranslateTransform(0, -y);
				return;
			}
			// draw up arrow
			arr[0].X = r.X + r.Width / 2 - y;
			// The up chevron starts at Y + 6 so that its apex at Y + 3 lines up with the top of
			// the down variant.
			arr[0].Y = r.Y + y * 2;
			arr[1].X = arr[0].X + y;
			arr[1].Y = arr[0].Y - y;
			arr[2].X = arr[1].X + y;
			arr[2].Y = arr[0].Y;
			g.DrawLines(p, arr);
			g.TranslateTransform(0, y);
			g.DrawLines(p, arr);
			g.TranslateTransform(0, -y);
		}

		/// <summary>
		/// Draw an insert marker
		/// </summary>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="horz">horz bool.</param>
		public void DrawInsertLine(Graphics g, Rectangle r, bool horz)
		{
			// With horz the marker is a rectangle 1 wide and r.Height tall at r's left edge;
			// otherwise it is r.Width wide and 1 tall at r's top. Both use the shared red pen in
			// m_pen.
			if (horz)
			{
				g.DrawRectangle(m_pen, r.X, r.Y, 1, r.Height);
			}
			else
			{
				g.DrawRectangle(m_pen, r.X, r.Y, r.Width, 1);
			}
		}

		//----------------------------------------------------------------
		// Move onto the control pixels, but never scale up
		protected Rectangle PreparePictureRect(Rectangle r, Size pictureSize)
		{
			// An empty rectangle is returned unchanged.
			if (r.IsEmpty) return r;
			r.Inflate(-1, -1);	// give a 1 pixel margin around button
			// for pictures, try to maintain the aspect ratio
			double scl = Math.Min((double)r.Width / pictureSize.Width, (double)r.Height / pictureSize.Height);
			if (scl > 1) scl = (int)scl;
			int wd = (int)Math.Min(r.Width, scl * pictureSize.Width);
			int hi = (int)Math.Min(r.Height, scl * pictureSize.Height);
			// Centering uses integer division, so an odd leftover puts the extra pixel on the
			// right or bottom side.
			r.Offset((r.Width - wd) / 2, (r.Height - hi) / 2);
			r.Width = wd;
			r.Height = hi;
			return r;
		}

		//----------------------------------------------------------------
		// Draw icon if present
		protected bool DrawCommandIcon(C1CommandLink cl, Graphics g, Rectangle r, bool pressed)
		{
			// Returns true when nothing more should be drawn: either r is empty or an icon was
			// painted. False means the command has an Image but no Icon, and DrawCommandPicture
			// then draws that image itself.
			if (r.IsEmpty)
				return true;
			Icon ic = (cl.Command).Icon;
			if (ic == null)
			{
				if (cl.Command.Image != null)
					return false;
				// A command with neither icon nor image draws the empty command's icon as a blank
				// placeholder.
				ic = C1Command.Empty.Icon;	// blank image
			}
			r = PreparePictureRect(r, ic.Size);
			// A pressed item shifts one pixel right and down so it looks pushed in.
			if (pressed)
				r.Offset(1, 1);
			DrawIcon(g, ic, r, cl.Enabled);
			return true;
		}

		//----------------------------------------------------------------
		// get rid of | at start and end of text
		protected string CaptionText(C1CommandLink cl)
		{
			string caption = cl.Text;
			// Removes the first and last characters and trims spaces; the caption needs at least
			// two characters, or Substring throws.
			return caption.Substring(1, caption.Length - 2).Trim();
		}
		//----------------------------------------------------------------
		// get text, correcting for hotkeys as necessary
		public string PrepareText(C1CommandLink cl)
		{
			// Without a bar the raw text is returned, because the hotkey format comes from the
			// bar's TextFormat.
			if (cl.Bar == null)
				return cl.Text;
			StringFormat sf = ((IC1CommandBar)cl.Bar).TextFormat;
			string s = cl.Text;
			if (s == null || s.Length == 0) return s;
			if (s.IndexOf('&') < 0) return s;
			// The text changes only when the format shows hotkey prefixes. Scanning from the end,
			// each '&&' pair is kept as a literal ampersand, the last single '&' is kept, and
			// every earlier single '&' is removed so only one underline shows. Example: "&File
			// &Open" becomes "File &Open", while "A&&B" stays as it is.
			if (sf.HotkeyPrefix == HotkeyPrefix.Show)
			{
				StringBuilder sb = new StringBuilder(s);
				int x = sb.Length - 1;
				bool once = true;
				while (x >= 0)
				{
					if (sb[x] == '&')
					{
						// Going backwards, an '&' with another '&' just before it is an escaped
						// pair, so both characters are stepped over together.
						if (x > 0 && sb[x - 1] == '&')
						{
							x -= 2;
						}
						else
						{
							if (once) once = false;
							else sb.Remove(x, 1);
							x--;
						}
					}
					else
						x--;
				}
				s = sb.ToString();
			}
			return s;

		}

		/// <summary>
		/// DrawIcon.
		/// </summary>
		/// <param name="g">g Graphics.</param>
		/// <param name="icon">icon Icon.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="enabled">enabled bool.</param>
		protected static void DrawIcon(Graphics g, Icon icon, Rectangle r, bool enabled)
		{
			// An enabled icon is drawn scaled into r. A disabled icon is converted to a bitmap,
			// drawn through the gray matrix, and the bitmap is disposed by the using block.
			if (enabled)
				g.DrawIcon(icon, r);
			else
			{
				using (Bitmap bm = icon.ToBitmap())
					DrawDisabledImage(g, r, bm);
			}
		}

		//----------------------------------------------------------------

		static float[][] m_ptsIm = new float[][] {
			new float[] {0.5f, 0.5f, 0.5f, 0.0f, 0.0f},
			new float[] {0.5f, 0.5f, 0.5f, 0.0f, 0.0f},
			new float[] {0.5f, 0.5f, 0.5f, 0.0f, 0.0f},
			new float[] {0.0f, 0.0f, 0.0f, 0.4f, 0.0f},
			new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
			};

		/// <summary>
		/// DrawDisabledImage.
		/// </summary>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="im">im Image.</param>
		protected internal static void DrawDisabledImage(Graphics g, Rectangle r, Image im)
		{
			// The m_ptsIm matrix sets red, green and blue each to half the sum of the input's red,
			// green and blue, and scales alpha by 0.4. Pure opaque red (255,0,0,255) therefore
			// draws as a gray of about 128 with alpha 102. The ImageAttributes object is disposed
			// after the single DrawImage call.
			ImageAttributes attr = new ImageAttributes();
			attr.SetColorMatrix(new ColorMatrix(m_ptsIm));
			g.DrawImage(im, r, 0, 0, im.Width, im.Height, GraphicsUnit.Pixel, attr);
			attr.Dispose();
		}

		/// <summary>
		/// Maps a link to a toolbar theme state, testing in this order: Normal and checked gives
		/// CHECKED; a Pressed state or a pressed command gives PRESSED; Open gives PRESSED; Hot
		/// gives HOTCHECKED or HOT, depending on the checked flag; any other state stays NORMAL. A
		/// disabled link is always DISABLED, whatever was chosen before.
		/// </summary>
		private static C1.Util.Win.TOOLBAR GetThemeState(C1CommandLink link)
		{
			C1.Util.Win.TOOLBAR state = C1.Util.Win.TOOLBAR.TS_NORMAL;
			if (link.State == ItemStateEnum.Normal && link.Command.Checked)
				state = C1.Util.Win.TOOLBAR.TS_CHECKED;
			else if (link.State == ItemStateEnum.Pressed || link.Command.Pressed)
				state = C1.Util.Win.TOOLBAR.TS_PRESSED;
			else if (link.State == ItemStateEnum.Open)
				state = C1.Util.Win.TOOLBAR.TS_PRESSED;
			else if (link.State == ItemStateEnum.Hot)
				state = link.Command.Checked ? C1.Util.Win.TOOLBAR.TS_HOTCHECKED : C1.Util.Win.TOOLBAR.TS_HOT;
			if (!link.Enabled)
				state = C1.Util.Win.TOOLBAR.TS_DISABLED;
			return state;
		}

		/// <summary>
		/// Compute the size of image+text
		/// </summary>
		/// <param name="bar">bar IC1CommandBar.</param>
		/// <param name="textHeight">textHeight int.</param>
		/// <returns>The <see cref="int"/></returns>
		public int GetItemSize(IC1CommandBar bar, int textHeight)
		{
			// A main menu sizes to text height plus its vertical padding plus 4. Other bars use
			// text height plus 10, but never less than the system menu height. Example: text 15
			// and padding 2+2 give 23 on a main menu, and max(25, MenuHeight) elsewhere.
			if (bar is C1MainMenu)
				return textHeight + ((C1MainMenu)bar).Padding.Vertical + 4;
			else
				return Math.Max(textHeight + 10, SystemInformation.MenuHeight);
		}

		/// <summary>
		/// Width of the dragging ball
		/// </summary>
		public int GetDragWidth()
		{
			// Fixed in pixels and not scaled by DPI, unlike GetExtArrowWidth.
			return 7;
		}

		/// <summary>
		/// Width of the delimiter between toolbar buttons
		/// </summary>
		/// <param name="bar">bar IC1CommandBar.</param>
		/// <returns>The <see cref="int"/></returns>
		public int GetDelimiterWidth(IC1CommandBar bar)
		{
			// 6 for toolbars and 3 for other bars; DrawMenuItemRegion and DrawCommandDelimiter
			// repeat these values inline.
			if (bar is C1ToolBar)
				return 6;
			else
				return 3;
		}
		/// <summary>
		/// Space between edge of toolbar and first/last button
		/// </summary>
		public int GetToolbarPadding()
		{
			return 1;
		}

		/// <summary>
		/// Width of the extension arrow region(ToolBarExtension))
		/// </summary>
		/// <returns>The <see cref="int"/></returns>
		public int GetExtArrowWidth()
		{
			// 12 pixels at 96 DPI, scaled linearly and truncated: 144 DPI gives 18 and 120 DPI
			// gives 15.
			return (int)(12 * DpiHelper.Dpi(null) / 96.0f);
		}

		/// <summary>
		/// Tells whether command menu should have side tabs
		/// </summary>
		public bool HasMenuTab()
		{
			return false;
		}

		/// <summary>
		/// Tells whether command menu should have shadow
		/// </summary>
		public bool HasMenuShadow()
		{
			// Like HasMenuTab and DependsOnThemes, this gives a fixed answer whatever the bar or
			// style.
			return true;
		}

		/// <summary>
		/// Tells whether drawing depends on XP Themes
		/// </summary>
		public bool DependsOnThemes()
		{
			return false;
		}

		/// <summary>
		/// Computes the available space for drawing the command
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="avail">avail Rectangle.</param>
		/// <returns>The <see cref="Rectangle"/></returns>
		public Rectangle GetOutOffset(C1CommandLink cl, Rectangle avail)
		{
			Rectangle r = avail;
			IC1CommandBar p = cl.BarReference;

			// The rectangle shrinks only across the bar's flow: top and bottom on a horizontal
			// bar, left and right on a vertical one. The inset is 2 pixels per side on toolbars
			// and 1 on other bars. Example: on a horizontal toolbar, avail (0,0,40,24) gives
			// (0,2,40,20).
			if (p.Horizontal)
				if (p is C1ToolBar)
					r = new Rectangle(avail.Left, avail.Top + 2, avail.Width, avail.Height - 4);
				else
					r = new Rectangle(avail.Left, avail.Top + 1, avail.Width, avail.Height - 2);
			else
				if (p is C1ToolBar)
					r = new Rectangle(avail.Left + 2, avail.Top, avail.Width - 4, avail.Height);
				else
					r = new Rectangle(avail.Left + 1, avail.Top, avail.Width - 2, avail.Height);
			return r;
		}

		/// <summary>
		/// Draw picture, or icon, (if any)
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		public void DrawCommandPicture(C1CommandLink cl, Graphics g, Rectangle r)
		{
			// The icon is tried first; only a command that has an Image and no Icon reaches the
			// image drawing below.
			if (r.IsEmpty)
				return;
			// icons are faster, easier to draw
			if (DrawCommandIcon(cl, g, r, false))
				return;
			Rectangle display = r;
			display.Inflate(-1, -1);	// give a 1 pixel margin around button
			// display goes by reference to GetIcons16Image, and the rectangle it holds afterwards
			// is where the whole image is drawn. The image is drawn grayed when the link is
			// disabled.
			Image im = ImageHelper.GetIcons16Image(cl.Command.Image, cl.Command.GetEffectiveTransparentColor(), ref display);
			if (cl.Enabled)
				g.DrawImage(im, display, 0, 0, im.Width, im.Height, GraphicsUnit.Pixel);
			else
				DrawDisabledImage(g, display, im);
		}

		/// <summary>
		/// Draw the command text
		/// </summary>
		/// <param name="commandLink">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		public void DrawCommandText(C1CommandLink commandLink, Graphics g, Rectangle r)
		{
			IC1CommandBar p = commandLink.BarReference;
			// menu is true for bars drawn like menus; menuCommand and mainMenu separate drop-down
			// menus from the main menu bar for the color choice below.
			bool menu = p.BarLikeMenu;
			bool menuCommand = p is C1CommandMenu;
			bool mainMenu = p is C1MainMenu;
			Font font = p.Font;
			// A default menu item is emphasized: bold if the bar font is not already bold,
			// otherwise underlined if it is not already underlined. A font that is both bold and
			// underlined keeps its style.
			if (menu && commandLink.DefaultItem)
			{
				// default item is bold or underline
				if (!p.Font.Bold)
					font = new Font(p.Font, FontStyle.Bold);
				else if (!p.Font.Underline)
					font = new Font(p.Font, FontStyle.Underline);
			}
			// The style descriptor has to be an Office2007Style; its button colors for the link's
			// theme state provide the fallback text color.
			Office2007Style ap = ImageHelper.VS(commandLink.BarReference) as Office2007Style;
			C1.Util.Win.TOOLBAR state = GetThemeState(commandLink);
			VsdOffice2007.BtnColors tc = ap.GetBtnColors(state);
			string text = PrepareText(commandLink);
			Color c = Color.Empty;
			// In custom page style, a main-menu item in normal state uses the menu's main text
			// color, and everything else uses the state's button text color. Otherwise drop-down
			// menus go through GetForeColor with the state text as fallback, the main menu and
			// toolbars through GetForeHiColor, and other menu-like bars use the state text.
			if (ap.IsCustomPageStyle)
			{
				c = mainMenu && state == C1.Util.Win.TOOLBAR.TS_NORMAL ? ap.MenuColor.MainText : tc.Text;
			} else
			{
				if (menuCommand) c = GetForeColor(commandLink, ap, tc.Text);
				else if (mainMenu) c = GetForeHiColor(commandLink, ap, Color.Empty);
				else if (menu) c = tc.Text;
				else c = GetForeHiColor(commandLink, ap, Color.Empty);
				// An empty color here means no override was found. Then a style ForeColor that
				// differs from its default is used, and otherwise the themed text color.
				if (c.IsEmpty) c = ap.ForeColor != ap.DefaultForeColor ? ap.ForeColor : tc.Text;
			}
			Brush fb = ap.CreateForeBrush(c);
			g.DrawString(text, font, fb, r, p.TextFormat);
			// The shortcut text goes into the same rectangle with the bar's ShortcutFormat. It
			// appears only on menu-like bars, for commands that have a shortcut and ShowShortcut
			// set.
			if (menu && commandLink.Command.Shortcut != Shortcut.None  && commandLink.Command.ShowShortcut)
			{
				g.DrawString(ShortcutHelper.GetShortcutDisplayText(commandLink.Command), font, (Brush)fb, r, p.ShortcutFormat);
			}
		}
		//----------------------------------------------------------------
		// Draw the caption text (in menubar)

		/// <summary>
		/// DrawCaptionText.
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		public void DrawCaptionText(C1CommandLink cl, Graphics g, Rectangle r)
		{
			// Fills r with the caption area color, then draws the caption without its first and
			// last characters in the menu item text color, using the shared toolbar string format.
			IC1CommandBar bar = cl.BarReference;
			Office2007Style s = ImageHelper.VS(cl.BarReference) as Office2007Style;
			Brush br = null;
			br = s.CreateBrush(s.MenuColor.CaptionArea);
			g.FillRectangle(br, r);
			br = s.CreateForeBrush(s.MenuColor.ItemText);
			g.DrawString(CaptionText(cl), bar.Font, br, r, BarAddIn.s_toolBarFormat);
		}

		//----------------------------------------------------------------
		// draw the command background

		/// <summary>
		/// Fill in the command rectangle. Highlight part for drop-downs.
		/// </summary>
		/// <param name="commandLink">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="arrowr">arrowr Rectangle.</param>
		public void DrawCommandRegion(C1CommandLink commandLink, Graphics g, Rectangle r, Rectangle arrowr)
		{
			// Nothing is drawn when the width or height is zero.
			if (r.Width == 0 || r.Height == 0)
				return;
			Office2007Style ap = ImageHelper.VS(commandLink.BarReference) as Office2007Style;
			C1.Util.Win.TOOLBAR state = GetThemeState(commandLink);
			// Custom page style has no separate hot-checked look and reuses the hot colors.
			if (ap.IsCustomPageStyle && state == C1.Util.Win.TOOLBAR.TS_HOTCHECKED) state = C1.Util.Win.TOOLBAR.TS_HOT;
			VsdOffice2007.BtnColors tc = ap.GetBtnColors(state);
			Brush br = null;
			// In custom page style the whole item is filled and outlined by DrawThemedBorder with
			// themed corners, and the method returns before reaching the drawing below.
			if (ap.IsCustomPageStyle)
			{
				br = ap.CreateTopDownBrush(tc, r, false);
				switch (commandLink.ArrowState)
				{
					case ArrowMode.None:
					default:
						DrawThemedBorder(g, r, br, tc.Border, tc.ThemedCorners);
						break;
					// ArrowMode.Byte is a split item whose arrow part is arrowr. For a parked
					// command menu being pressed, the border is drawn transparent and its color is
					// put back right after, so the change lasts for this one draw only.
					case ArrowMode.Byte:
						Color color = tc.Border.Color;
						if ( commandLink.Command is C1CommandMenu && commandLink.BarReference.BarIsParked && state == C1.Util.Win.TOOLBAR.TS_PRESSED)
							tc.Border.Color = Color.Transparent;
						DrawThemedBorder(g, r, br, tc.Border, tc.ThemedCorners);
						if (commandLink.Command is C1CommandMenu && commandLink.BarReference.BarIsParked && state == C1.Util.Win.TOOLBAR.TS_PRESSED)
							tc.Border.Color = color;
						// allr is the main part: r minus the arrow width, moved right past the
						// arrow for right to left. While Hot, the part under the mouse (the arrow
						// when OverArrow, otherwise the main part) gets the state brush, inset by
						// the border thickness, and the other part gets the lighter top-down
						// colors.
						Rectangle allr = r;
						allr.Width -= arrowr.Width;
						if (commandLink.Bar.RightToLeft == RightToLeft.Yes)
							allr.X += arrowr.Width;
						if (commandLink.OverArrow && state == C1.Util.Win.TOOLBAR.TS_HOT)
						{
							g.FillRectangle(br, new Rectangle(arrowr.X + tc.Border.Thickness.Left, arrowr.Y + tc.Border.Thickness.Top, arrowr.Width - tc.Border.Thickness.Left - tc.Border.Thickness.Right, arrowr.Height - tc.Border.Thickness.Top - tc.Border.Thickness.Bottom));
							br = ap.CreateBrush(tc.LightTopDownColors, tc.TopDownPositions, r, false);
							g.FillRectangle(br, allr);
						}
						else if (!commandLink.OverArrow && state == C1.Util.Win.TOOLBAR.TS_HOT)
						{
							g.FillRectangle(br, new Rectangle(allr.X + tc.Border.Thickness.Left, allr.Y + tc.Border.Thickness.Top, allr.Width - tc.Border.Thickness.Left - tc.Border.Thickness.Right, allr.Height - tc.Border.Thickness.Top - tc.Border.Thickness.Bottom));
							br = ap.CreateBrush(tc.LightTopDownColors, tc.TopDownPositions, r, false);
							g.FillRectangle(br, arrowr);
						}
						break;
					// Arrow mode paints no background here.
					case ArrowMode.Arrow:
						break;
				}
				return;
			}
			Color fc = Color.Empty;
			Brush pen = null;
			// A main-menu item in normal state gets a flat fill with the style's back color
			// override or the menu's main area color. Toolbars, command menus and highlighted
			// main-menu items get the state's top-down gradient.
			bool isMainMenu = commandLink.Bar is C1MainMenu && state == C1.Util.Win.TOOLBAR.TS_NORMAL;

			if (isMainMenu)
			{
				// always fill complete area for mainmenu
				if (ap.BackColor != ap.DefaultBackColor)
					br = ap.CreateBrush(ap.BackColor);
				else
					br = ap.CreateBrush(ap.MenuColor.MainArea);
			} else
			{
				// here for toolbars and commandmenu
				br = ap.CreateTopDownBrush(tc, r, false);
			}
			// For highlighted or checked states, fc is a customized highlight back color, or empty
			// when none is set. In other states, a style back color override is used. A non-empty
			// fc replaces the gradient with a flat fill.
			if (state == C1.Util.Win.TOOLBAR.TS_HOT || state == C1.Util.Win.TOOLBAR.TS_PRESSED || state == C1.Util.Win.TOOLBAR.TS_CHECKED || state == C1.Util.Win.TOOLBAR.TS_HOTCHECKED)
				fc = GetBackHiColor(commandLink, ap, Color.Empty);
			else if (ap.BackColor != ap.DefaultBackColor)
				fc = ap.BackColor;
			// half marks items that get an outline: any state other than normal or disabled, a
			// dragged link, or a checked command. These are inset by one pixel before filling, and
			// the outline is drawn at the end.
			bool half = state != C1.Util.Win.TOOLBAR.TS_NORMAL && state != C1.Util.Win.TOOLBAR.TS_DISABLED
						|| commandLink.State == ItemStateEnum.Dragged
						|| commandLink.Command.Checked;
			if (half) // draw a little smaller so sides appear flat
			{
				r.Inflate(-1, -1);
			}
			// set pen and brush for region, pen used for outline
			if (!fc.IsEmpty)
			{
				// brush is flat if back color is set
				br = ap.CreateBrush(fc);
				// The pen variable holds a brush that is later passed to DrawThemedBorder. It is a
				// two-stop gradient from fc to fc when an override exists, otherwise the state's
				// top-down colors.
				pen = ap.CreateBrush(fc, fc, r, false);
			} else
			{
				pen = ap.CreateBrush(tc.TopDownColors, tc.TopDownPositions, r, false);
			}
			switch (commandLink.ArrowState)
			{
				case ArrowMode.None:
				default:
					g.FillRectangle(br, r);
					break;
				case ArrowMode.Byte:
					// Split item outside custom page style: allr is the main part, shifted for
					// right to left and one pixel wider when the item is outlined. While Hot, the
					// hovered part gets the state brush and the other part the light colors; in
					// any other state the whole rectangle gets one fill.
					Rectangle allr = r;
					allr.Width -= arrowr.Width;
					if (commandLink.Bar.RightToLeft == RightToLeft.Yes)
						allr.X += arrowr.Width;
					if (half)
					// have to strike the color a little to cover whole button when drawing thin pen
					{
						allr.Width += 1;
					}
					if (commandLink.OverArrow && state == C1.Util.Win.TOOLBAR.TS_HOT)
					{
						g.FillRectangle(br, arrowr);
						br = ap.CreateBrush(tc.LightTopDownColors, tc.TopDownPositions, r, false);
						g.FillRectangle(br, allr);
					}
					else if (!commandLink.OverArrow && state == C1.Util.Win.TOOLBAR.TS_HOT)
					{
						g.FillRectangle(br, allr);
						br = ap.CreateBrush(tc.LightTopDownColors, tc.TopDownPositions, r, false);
						g.FillRectangle(br, arrowr);
					}
					else
						g.FillRectangle(br, r);
					break;
				case ArrowMode.Arrow:
					break;
			}
			// The outline uses radius 0. When tc.Border has uniform thickness and no per-edge
			// colors, DrawThemedBorder first fills r with the given brush and then outlines it.
			if (half)	// outline whole button
			{
				DrawThemedBorder(g, r, pen, tc.Border, 0);
			}
		}
		//----------------------------------------------------------------

		/// <summary>
		/// Draws the background highlight for a menu item.
		/// </summary>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="barSize">barSize int. - Width of image column part of menu</param>
		/// <param name="commandLink">cl commandLink.</param>
		public void DrawMenuItemRegion(C1CommandLink commandLink, Graphics g, Rectangle r, int barSize)
		{
			// Paints the image column on the item's leading side, an optional separator line
			// beside it, the hover or open highlight, and, for a pressed command, the check area
			// at CheckRect.
			Office2007Style vsd = ImageHelper.VS(commandLink.BarReference) as Office2007Style;
			Brush fb = null;
			// imgrect covers barSize pixels of the item's bounds: on the left, or on the right
			// when the bar is right to left.
			Rectangle imgrect = new Rectangle(commandLink.Bounds.X, commandLink.Bounds.Y, barSize, commandLink.Bounds.Height);
			if (commandLink.Bar.RightToLeft == RightToLeft.Yes)
				imgrect = new Rectangle(commandLink.Bounds.Right - barSize, commandLink.Bounds.Y, barSize, commandLink.Bounds.Height);
			// space above menu separator
			if (commandLink.Delimiter && !commandLink.VerticalSeparator)
			{
				// A delimiter link skips the separator strip at its top: 6 pixels on toolbars and
				// 3 elsewhere, the same values as GetDelimiterWidth.
				int dw = ((commandLink.BarReference is C1ToolBar) ? 6 : 3);
				imgrect.Y += dw;
				imgrect.Height -= dw;
			}
			// When IsRecentEnough is false and there is no back image, the column gets a lightened
			// bar color. With a back image shown in the image bar, the bar color is used through
			// CreateBrush, otherwise through CreateForeBrush. Every branch casts the bar to
			// C1CommandMenu.
			if (!commandLink.IsRecentEnough && vsd.BackImage == null)
				fb = vsd.CreateBrush(ControlPaint.LightLight(GetBarColor((C1CommandMenu)commandLink.Bar, vsd, ItemStateEnum.Normal)));
			else
				if (vsd.BackImage != null && vsd.BackImageInImageBar)
					fb = vsd.CreateBrush(GetBarColor((C1CommandMenu)commandLink.Bar, vsd, ItemStateEnum.Normal));
				else
					fb = vsd.CreateForeBrush(GetBarColor((C1CommandMenu)commandLink.Bar, vsd, ItemStateEnum.Normal));
			C1CommandMenu cm = commandLink.Bar as C1CommandMenu;
			// In a command menu that has rounded corners and no side caption, the first link and
			// the last link each get one rounded corner on their column; other links use the
			// default Corners value.
			if (cm != null && cm.SideCaption.IsEmpty() && cm.CornerRadius > 0)
			{
				C1.Framework.Corners corner = default(C1.Framework.Corners);
				if (commandLink.Links[0] == commandLink) corner = new C1.Framework.Corners(cm.CornerRadius, 0, 0, 0);
				else if (commandLink.Links[commandLink.Links.Count - 1] == commandLink) corner = new C1.Framework.Corners(0, 0, cm.CornerRadius, 0);
				GraphicsPath path = C1.Framework.DrawUtil.CreateRoundedRect(imgrect, corner);
				g.FillPath(fb, path);
			}
			else
				g.FillRectangle(fb, imgrect);
			// The column separator uses DrawRightLine on a rectangle one pixel wider for left to
			// right, and DrawLeftLine for right to left.
			if (commandLink.VerticalSeparator)
			{
				Rectangle rc2 = imgrect;
				if (commandLink.Bar.RightToLeft == RightToLeft.No)
				{
					rc2.Width += 1;
					BorderRenderer.DrawRightLine(g, rc2, vsd.CreatePen(vsd.MenuColor.Separator));
				} else
				{
					BorderRenderer.DrawLeftLine(g, rc2, vsd.CreatePen(vsd.MenuColor.Separator));
				}
			}
			// Custom page style always enters this block, so its items get themed colors in every
			// state; other styles highlight only Hot or Open links.
			if (commandLink.State == ItemStateEnum.Hot || commandLink.State == ItemStateEnum.Open || vsd.IsCustomPageStyle)
			{
				if (commandLink.Enabled)
				{
					if (!vsd.IsCustomPageStyle)
					{
						// A customized BackHiColor on the menu gives a flat highlight; otherwise
						// the selection gradient, sized to imgrect, is used.
						C1CommandMenu cmd = commandLink.Bar as C1CommandMenu;
						if (cmd != null && cmd.BackHiColor != vsd.DefaultBackHiColor)
							fb = vsd.CreateBrush(cmd.BackHiColor);
						else
							fb = vsd.CreateBrush(vsd.MenuColor.SelItemColors, vsd.MenuColor.SelItemPositions, imgrect, false);
						// The fill and the open bottom border are drawn one pixel inside r. Then r
						// is restored so the soft border outlines the full item.
						r.Inflate(-1, -1);
						g.FillRectangle(fb, r);
						BorderRenderer.DrawOpenBottomBorder(g, r, vsd.CreatePen(vsd.MenuColor.SelItemColors[0]));
						r.Inflate(1, 1);
						fb = vsd.CreateBrush(vsd.MenuColor.SelItemBorder, vsd.MenuColor.SelItemPositions, imgrect, false);
						using (Pen pen = new Pen(fb))
							BorderRenderer.DrawSoftBorder(g, r, pen, vsd.MenuColor.SelItemBorder[0], true);
					}
					else
					{
						C1.Util.Win.TOOLBAR state = GetThemeState(commandLink);
						if (vsd.IsCustomPageStyle && state == C1.Util.Win.TOOLBAR.TS_HOTCHECKED) state = C1.Util.Win.TOOLBAR.TS_HOT;
						VsdOffice2007.BtnColors tc = vsd.GetBtnColors(state);
						Rectangle r_tc = r;
						fb = vsd.CreateTopDownBrush(tc, r_tc, false);
						DrawThemedBorder(g, r, fb, tc.Border, tc.ThemedCorners);
					}
				} else
				{
					// A disabled item in other styles gets only the borders, without a highlight
					// fill.
					if (!vsd.IsCustomPageStyle)
					{
						r.Inflate(-1, -1);
						BorderRenderer.DrawOpenBottomBorder(g, r, vsd.CreatePen(vsd.MenuColor.SelItemColors[0]));
						r.Inflate(1, 1);
						fb = vsd.CreateBrush(vsd.MenuColor.SelItemBorder, vsd.MenuColor.SelItemPositions, imgrect, false);
						using (Pen pen = new Pen(fb))
							BorderRenderer.DrawSoftBorder(g, r, pen, vsd.MenuColor.SelItemBorder[0], true);
					}
					else
					{
						// A disabled item in custom page style shows only a hot outline over a
						// transparent fill. If the hot border has zero thickness, it is set to 1
						// pixel, and to gray if transparent, for this draw, and both values are
						// put back afterwards.
						if (commandLink.State == ItemStateEnum.Hot)
						{
							VsdOffice2007.BtnColors tc = vsd.GetBtnColors(C1.Util.Win.TOOLBAR.TS_HOT);
							fb = Brushes.Transparent;
							if (tc.Border.Thickness.All == 0)
							{
								tc.Border.Thickness = new Padding(1);
								Color colorOrig = tc.Border.Color;
								if (tc.Border.Color == Color.Transparent) tc.Border.Color = Color.Gray;
								DrawThemedBorder(g, r, fb, tc.Border, tc.ThemedCorners);
								tc.Border.Thickness = new Padding(0);
								tc.Border.Color = colorOrig;
							}
							else
							{
								DrawThemedBorder(g, r, fb, tc.Border, tc.ThemedCorners);
							}
						}
					}
				}
			}
			// A pressed command fills its check rectangle, inset by one pixel, with the check
			// highlight color, rounded by the theme's corner radius. It then outlines the full
			// rectangle with the check border color.
			if (commandLink.Command.Pressed)
			{
				r = commandLink.CheckRect;
				C1CommandMenu cmd = commandLink.Bar as C1CommandMenu;
				if (cmd != null)
					fb = vsd.CreateForeBrush(GetCheckHiColor(cmd, vsd, commandLink.State));
				else
					fb = vsd.CreateForeBrush(vsd.MenuColor.CheckArea);
				r.Inflate(-1, -1);
				C1.Util.Win.TOOLBAR state = GetThemeState(commandLink);
				if (vsd.IsCustomPageStyle && state == C1.Util.Win.TOOLBAR.TS_HOTCHECKED) state = C1.Util.Win.TOOLBAR.TS_HOT;
				VsdOffice2007.BtnColors tc = vsd.GetBtnColors(state);
				if (tc.ThemedCorners > 0)
				{
					GraphicsPath path = C1.Framework.DrawUtil.CreateRoundedRect(r, new C1.Framework.Corners(tc.ThemedCorners));
					g.FillPath(fb, path);
				}
				else
					g.FillRectangle(fb, r);
				r.Inflate(1, 1);
				Pen pen = vsd.CreatePen(vsd.MenuColor.CheckBorder);
				GraphicsPath pathBorder = C1.Framework.DrawUtil.CreateRoundedRect(r, new C1.Framework.Corners(tc.ThemedCorners));
				g.DrawPath(pen, pathBorder);
			}
		}
		//----------------------------------------------------------------
		// draw a command separator
		/// <summary>
		/// DrawCommandDelimiter.
		/// </summary>
		/// <param name="commandLink">commandLink C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		public void DrawCommandDelimiter(C1CommandLink commandLink, Graphics g)
		{
			// The separator strip lies at the start of the link bounds and is dim pixels deep: 6
			// on toolbars and 3 elsewhere.
			int dim = ((commandLink.BarReference is C1ToolBar) ? 6 : 3);
			Rectangle r = commandLink.Bounds;
			Office2007Style vsd = ImageHelper.VS(commandLink.BarReference) as Office2007Style;
			// On a horizontal bar the strip is vertical and dim wide; on a vertical bar it is
			// horizontal and dim tall.
			if (commandLink.BarReference.Horizontal)
			{
				r = new Rectangle(r.X, r.Y, dim, r.Height); // Width = padding in this case
			}
			else
			{
				r = new Rectangle(r.X, r.Y, r.Width, dim);	// Height = padding here
			}
			Pen p = vsd.CreatePen(vsd.MenuColor.Separator);
			Brush mb = null;
			bool isRight = commandLink.Bar.RightToLeft != RightToLeft.No;

			// For command menus the strip is split into the image column, sz wide, and the item
			// area. A single separator line is drawn and the method returns.
			if (commandLink.BarReference is C1CommandMenu)
			{
				bool tmp = ((C1CommandMenu)commandLink.BarReference).SeparateCheckBar;
				// sz is the image column width: the default item size, doubled when the menu has a
				// separate check bar. Example: item size 24 with a check bar gives 48.
				int sz = commandLink.BarReference.DefaultItemSize;
				if (tmp)
				{
					sz = sz * 2;
				}
				Rectangle rc = new Rectangle(r.X, r.Y, sz, dim);
				// In design mode a hot separator is shown with the selection gradient over its
				// whole bounds.
				if (commandLink.IsSeparator && commandLink.State == ItemStateEnum.Hot && commandLink.Bar.DesignMode)
				{
					mb = vsd.CreateBrush(vsd.MenuColor.SelItemColors, vsd.MenuColor.SelItemPositions, rc, false);
					g.FillRectangle(mb, commandLink.Bounds);
				}
				else
				{
					// Otherwise a vertical separator carries the image column color through the
					// strip. The rest of the strip, 3 pixels tall and starting after the column
					// (or at the left edge for right to left), is filled with the menu's solid
					// color.
					mb = vsd.CreateForeBrush(GetBarColor((C1CommandMenu)commandLink.BarReference, vsd, commandLink.State));
					if (commandLink.VerticalSeparator)
					{
						g.FillRectangle(mb, rc);
					}
					mb = vsd.CreateBrush(GetSolidColor((C1CommandMenu)commandLink.BarReference, vsd));
					g.FillRectangle(mb, r.X + (isRight ? 0 : sz), r.Y, r.Width - sz + 1, 3);
				}
				// The line is shortened by the bar's horizontal padding. A vertical separator
				// starts after the image column plus padding in left to right and loses sz more
				// width; other separators are indented by a quarter of the item size. Example:
				// width 200, padding 2 and sz 24 give a line from X+26 to X+200.
				r.Width -= commandLink.BarReference.PaddingH;
				if (commandLink.VerticalSeparator)
				{
					if (!isRight)
						r.X += sz + commandLink.BarReference.PaddingH;
					r.Width -= sz;
				}
				else
				{
					r.X += commandLink.BarReference.DefaultItemSize / 4;
					r.Width -= commandLink.BarReference.DefaultItemSize / 4;
				}
				// The line sits one pixel below the top of the strip.
				g.DrawLine(p, r.X, r.Y + 1, r.Right, r.Y + 1);
				return;
			}
			if (commandLink.IsSeparator && commandLink.State == ItemStateEnum.Hot && commandLink.Bar.DesignMode)
			{
				mb = vsd.CreateBrush(vsd.MenuColor.SelItemColors, vsd.MenuColor.SelItemPositions, r, false);
				g.FillRectangle(mb, commandLink.Bounds);
			}
			// Toolbars draw an etched pair of lines in the normal state's outer and inner border
			// colors, with the inner line offset by one pixel on both axes.
			VsdOffice2007.BtnColors tc = vsd.GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL);
			p = vsd.CreatePen(tc.OuterBorder);
			Pen p2 = vsd.CreatePen(tc.InnerBorder);
			if (commandLink.BarReference.Horizontal)
			{
				// draw separator line between commands
				g.DrawLine(p, r.X + 2, r.Y + 4, r.X + 2, r.Bottom - 4);
				g.DrawLine(p2, r.X + 3, r.Y + 5, r.X + 3, r.Bottom - 3);
			}
			else
			{
				// draw separator line between commands
				g.DrawLine(p, r.X + 4, r.Y + 2, r.Right - 4, r.Y + 2);
				g.DrawLine(p2, r.X + 5, r.Y + 3, r.Right - 3, r.Y + 3);
			}
		}

		/// <summary>
		/// DrawCommandDropDownArrow.
		/// </summary>
		/// <param name="cl">c1CommandLink C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="sep">sep bool.</param>
		public void DrawCommandDropDownArrow(C1CommandLink cl, Graphics g, Rectangle r, bool sep)
		{
			Office2007Style vsd = ImageHelper.VS(cl.BarReference) as Office2007Style;
			C1.Util.Win.TOOLBAR state = GetThemeState(cl);
			VsdOffice2007.BtnColors tc = vsd.GetBtnColors(state);

			// check for a strip on arrow
			if (sep)
			{
				// With sep, a divider in the outer border color runs down the arrow's leading
				// edge: the left side for left to right, otherwise the right side. It starts one
				// pixel below the top and ends two pixels above the bottom.
				if (cl.Bar.RightToLeft == RightToLeft.No)
					g.DrawLine(vsd.CreatePen(tc.OuterBorder), r.X, r.Y + 1, r.X, r.Bottom - 2);
				else
					g.DrawLine(vsd.CreatePen(tc.OuterBorder), r.Right, r.Y + 1, r.Right, r.Bottom - 2);
			}

			// The shadow arrow is drawn one pixel lower first, and then the arrow on top at the
			// original position.
			r.Offset(0, 1);
			SysImages.DrawDownArrow(g, tc.ArrowShadow, r);
			r.Offset(0, -1);
			SysImages.DrawDownArrow(g, tc.Arrow, r);
		}

		/// <summary>
		/// DrawSubMenuArrow.
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		public void DrawSubMenuArrow(C1CommandLink cl, Graphics g, Rectangle r)
		{
			Office2007Style vsd = ImageHelper.VS(cl.BarReference) as Office2007Style;
			// Right-to-left bars use the left-pointing submenu arrow.
			if (cl.Bar.RightToLeft == RightToLeft.No)
				SysImages.DrawSubmenuArrow(g, vsd.MenuColor.SubmenuArrow, r);
			else
				SysImages.DrawSubmenuArrowLeft(g, vsd.MenuColor.SubmenuArrow, r);
		}

		/// <summary>
		/// Draw dragger for toolbar
		/// </summary>
		/// <param name="bar">toolbar</param>
		/// <param name="g">Graphics</param>
		/// <param name="r">dragger rectangle</param>
		public void DrawToolBarDragger(C1ToolBar bar, Graphics g, Rectangle r)
		{
			// lines alternate light-shadow arranged diagonally
			bool horz = bar.Horizontal;
			// Draws 2x2 dots every 4 pixels: down the grip on a horizontal bar, across it on a
			// vertical one. Each dot is a light square offset by (1,1) under a dark square.
			Rectangle r0 = r;
			Point p = new Point(r.X + 3, r.Y + 4);

			// r0 is shortened by 4 on the stepping axis, and the loop stops once p leaves r0.
			// Example: a horizontal r of (0,0,7,24) gives r0 height 20 and dots at y = 4, 8, 12
			// and 16.
			if (horz) r0.Height -= 4;
			else
			{
				p = new Point(r.X + 4, r.Y + 3);
				r0.Width -= 4;
			}
			int x = horz ? 0 : 4, y = horz ? 4 : 0;
			Office2007Style ap = ImageHelper.VS(bar) as Office2007Style;
			VsdOffice2007.BtnColors tc = ap.GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL);
			Brush l = ap.CreateForeBrush(tc.InnerBorder);
			Brush d = ap.CreateForeBrush(tc.OuterBorder);
			while (r0.Contains(p))
			{
				g.FillRectangle(l, new Rectangle(p.X + 1, p.Y + 1, 2, 2));
				g.FillRectangle(d, new Rectangle(p.X, p.Y, 2, 2));
				p.Offset(x, y);
			}
		}

		/// <summary>
		/// draw a check-mark
		/// </summary>
		/// <param name="commandLink">menu command link</param>
		/// <param name="g">graphics</param>
		/// <param name="r">rectangle</param>
		public void DrawCheckMark(C1CommandLink commandLink, Graphics g, Rectangle r)
		{
			Office2007Style VS = ImageHelper.VS(commandLink.BarReference) as Office2007Style;
			Point[] pts = new Point[3];
			// The tick is sized from r.Width only. For width 16: x=2, y=2, s=8, and the points are
			// (L+5,T+8), (L+7,T+10), (L+11,T+6), a short down stroke followed by a longer up
			// stroke.
			int x = r.Width / 6;
			int y = r.Width / 8;
			int s = r.Width / 2;
			pts[1].X = r.Left + r.Width / 2 - r.Width / 10;
			pts[1].Y = r.Top + s + x;
			pts[0].X = pts[1].X - x;
			pts[0].Y = pts[1].Y - x;
			pts[2].X = pts[0].X + x * 2 + y;
			pts[2].Y = pts[1].Y - x - y;
			// The background repeats the pressed check area of DrawMenuItemRegion: check highlight
			// color, inset one pixel, rounded when the theme has corners.
			Brush fb = null;
			C1CommandMenu cm = commandLink.Bar as C1CommandMenu;
			if (cm != null)
				fb = VS.CreateForeBrush(GetCheckHiColor(cm, VS, commandLink.State));
			else
				fb = VS.CreateForeBrush(VS.MenuColor.CheckArea);
			r.Inflate(-1, -1);
			C1.Util.Win.TOOLBAR state = GetThemeState(commandLink);
			if (VS.IsCustomPageStyle && state == C1.Util.Win.TOOLBAR.TS_HOTCHECKED) state = C1.Util.Win.TOOLBAR.TS_HOT;
			VsdOffice2007.BtnColors tc = VS.GetBtnColors(state);
			if (tc.ThemedCorners > 0)
			{
				GraphicsPath path = C1.Framework.DrawUtil.CreateRoundedRect(r, new C1.Framework.Corners(tc.ThemedCorners));
				g.FillPath(fb, path);
			}
			else
				g.FillRectangle(fb, r);
			// The tick is stroked 2 pixels wide in the link's fore color, falling back to the
			// style's check mark color.
			g.DrawLines(VS.CreatePen(GetForeColor(commandLink, VS, VS.MenuColor.CheckMark), 2), pts);
		}

		/// <summary>
		/// draw a toolbar extension, or expansion arrow
		/// </summary>
		/// <param name="cl">command with extension</param>
		/// <param name="g">graphics</param>
		/// <param name="r">rectangle - size of extension</param>
		public void DrawToolBarExtension(C1CommandLink cl, Graphics g, Rectangle r)
		{
			// r serves as both the item rectangle and the arrow rectangle.
			DrawCommandRegion(cl, g, r, r);
			DrawBarExtension(cl, g, r, false);
		}

		//----------------------------------------------------------------
		// draw the >> arrow on extension, or on overflow button
		/// <summary>
		/// DrawBarExtension.
		/// </summary>
		/// <param name="cl">cl C1CommandLink.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="hi">hi bool.</param>
		protected void DrawBarExtension(C1CommandLink cl, Graphics g, Rectangle r, bool hi)
		{
			Office2007Style vs = ImageHelper.VS(cl.BarReference) as Office2007Style;
			C1.Util.Win.TOOLBAR state = GetThemeState(cl);
			VsdOffice2007.BtnColors tc = vs.GetBtnColors(state);
			Pen p = vs.CreatePen(tc.Arrow);
			Pen s = vs.CreatePen(tc.ArrowShadow);
			// The rectangle's shape picks the glyph layout: taller than wide gives the vertical
			// one. Each stroke is drawn with the shadow pen one pixel right or down, and again
			// with the arrow pen.
			bool vertical = r.Height > r.Width;

			if (vertical)
			{
				// Near the bottom edge: a short bar with a small down-pointing triangle under it.
				g.DrawLine(s, r.X + 4, r.Bottom - 9, r.X + 8, r.Bottom - 9);
				g.DrawLine(p, r.X + 3, r.Bottom - 10, r.X + 7, r.Bottom - 10);

				g.DrawLine(s, r.X + 4, r.Bottom - 6, r.X + 8, r.Bottom - 6);
				g.DrawLine(s, r.X + 5, r.Bottom - 5, r.X + 7, r.Bottom - 5);
				g.DrawLine(s, r.X + 6, r.Bottom - 5, r.X + 6, r.Bottom - 4);
				g.DrawLine(p, r.X + 3, r.Bottom - 7, r.X + 7, r.Bottom - 7);
				g.DrawLine(p, r.X + 4, r.Bottom - 6, r.X + 6, r.Bottom - 6);
				g.DrawLine(p, r.X + 5, r.Bottom - 6, r.X + 5, r.Bottom - 5);

				// An overflow link (MoreCommandLink) gets only this first glyph; an extension also
				// gets the two small marks below.
				if (cl is MoreCommandLink)
					return;

				// Right to left shifts parts of the two marks by one pixel.
				if (cl.Bar.RightToLeft == RightToLeft.No)
				{
					g.DrawLine(s, r.X + 3, r.Y + 6, r.X + 3, r.Y + 8);
					g.DrawLine(s, r.X + 3, r.Y + 7, r.X + 4, r.Y + 7);
					g.DrawLine(p, r.X + 2, r.Y + 5, r.X + 2, r.Y + 7);
					g.DrawLine(p, r.X + 2, r.Y + 6, r.X + 3, r.Y + 6);

					g.DrawLine(s, r.X + 7, r.Y + 6, r.X + 7, r.Y + 8);
					g.DrawLine(s, r.X + 7, r.Y + 7, r.X + 8, r.Y + 7);
					g.DrawLine(p, r.X + 6, r.Y + 5, r.X + 6, r.Y + 7);
					g.DrawLine(p, r.X + 6, r.Y + 6, r.X + 7, r.Y + 6);
				}
				else
				{
					g.DrawLine(s, r.X + 4, r.Y + 6, r.X + 4, r.Y + 8);
					g.DrawLine(s, r.X + 3, r.Y + 7, r.X + 4, r.Y + 7);
					g.DrawLine(p, r.X + 3, r.Y + 5, r.X + 3, r.Y + 7);
					g.DrawLine(p, r.X + 2, r.Y + 6, r.X + 3, r.Y + 6);

					g.DrawLine(s, r.X + 8, r.Y + 6, r.X + 8, r.Y + 8);
					g.DrawLine(s, r.X + 7, r.Y + 7, r.X + 8, r.Y + 7);
					g.DrawLine(p, r.X + 7, r.Y + 5, r.X + 7, r.Y + 7);
					g.DrawLine(p, r.X + 6, r.Y + 6, r.X + 7, r.Y + 6);
				}
			}
			else
			{
				// Horizontal layout: the bar and a right-pointing triangle sit at the right edge,
				// and the two marks near the left.
				g.DrawLine(s, r.Right - 9, r.Y + 4, r.Right - 9, r.Y + 8);
				g.DrawLine(p, r.Right - 10, r.Y + 3, r.Right - 10, r.Y + 7);

				g.DrawLine(s, r.Right - 6, r.Y + 4, r.Right - 6, r.Y + 8);
				g.DrawLine(s, r.Right - 5, r.Y + 5, r.Right - 5, r.Y + 7);
				g.DrawLine(s, r.Right - 5, r.Y + 6, r.Right - 4, r.Y + 6);
				g.DrawLine(p, r.Right - 7, r.Y + 3, r.Right - 7, r.Y + 7);
				g.DrawLine(p, r.Right - 6, r.Y + 4, r.Right - 6, r.Y + 6);
				g.DrawLine(p, r.Right - 6, r.Y + 5, r.Right - 5, r.Y + 5);

				if (cl is MoreCommandLink)
					return;

				g.DrawLine(s, r.X + 6, r.Y + 3, r.X + 8, r.Y + 3);
				g.DrawLine(s, r.X + 7, r.Y + 3, r.X + 7, r.Y + 4);
				g.DrawLine(p, r.X + 5, r.Y + 2, r.X + 7, r.Y + 2);
				g.DrawLine(p, r.X + 6, r.Y + 2, r.X + 6, r.Y + 3);

				g.DrawLine(s, r.X + 6, r.Y + 7, r.X + 8, r.Y + 7);
				g.DrawLine(s, r.X + 7, r.Y + 7, r.X + 7, r.Y + 8);
				g.DrawLine(p, r.X + 5, r.Y + 6, r.X + 7, r.Y + 6);
				g.DrawLine(p, r.X + 6, r.Y + 6, r.X + 6, r.Y + 7);
			}
		}
		//----------------------------------------------------------------
		// border color for menu bar
		/// <summary>
		/// GetBorderColor.
		/// </summary>
		/// <param name="bar">bar C1CommandMenu.</param>
		/// <returns>The <see cref="Color"/></returns>
		public Color GetBorderColor(C1CommandMenu bar)
		{
			Office2007Style b = ImageHelper.VS(bar) as Office2007Style;
			// A transparent menu border falls back to the style's back color.
			return (b.MenuColor.Border == Color.Transparent) ? b.BackColor : b.MenuColor.Border;
		}
		/// <summary>
		/// DrawMenuBarBorder.
		/// </summary>
		/// <param name="bar">bar C1CommandMenu.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="path">path GraphicsPath.</param>
		public void DrawMenuBarBorder(C1CommandMenu bar, Graphics g, Rectangle r, GraphicsPath path)
		{
			Office2007Style vs = ImageHelper.VS(bar) as Office2007Style;
			Pen p = vs.CreatePen((vs.MenuColor.Border == Color.Transparent) ? vs.BackColor : vs.MenuColor.Border);
			// A rounded border is traced on r reduced by one pixel in width and height; a square
			// border uses r as given. The passed path is then stroked with the same pen.
			if (bar.CornerRadius > 0)
			{
				GraphicsPath myPath = C1.Framework.DrawUtil.CreateRoundedRect(new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1), new C1.Framework.Corners(bar.CornerRadius));
				g.DrawPath(p, myPath);
			}
			else
				g.DrawRectangle(p, r);
			g.DrawPath(p, path);
		}

		/// <summary>
		/// Define the region of the doc control containing a toolbar
		/// </summary>
		/// <param name="c">c Control.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="g">g Graphics.</param>
		public void FillDockRegion(Control c, Rectangle r, Graphics g)
		{
			// Nothing is painted without a styled control whose descriptor is an Office2007Style.
			if (ControlBar == null || !(ControlBar.StyleDescriptor is Office2007Style))
				return;
			Office2007Style vsd = ImageHelper.VS(ControlBar) as Office2007Style;
			// use the menu color as the filler
			// only fill within the region occupied by the control
			if (ControlBar.Control != null && c.Width > 0 && c.Height > 0)
			{
				// r is filled with the main area color only when the styled control has an actual
				// control and c has a positive size.
				Brush br = vsd.CreateBrush(vsd.MenuColor.MainArea);
				g.FillRectangle(br, r);
			}
		}

		/// <summary>
		/// Tells if background should paint all surface oraround elements
		/// </summary>
		public bool SolidBackgound
		{
			get { return false; }
		}
		/// <summary>
		/// Draw the background for the toolbar region
		/// </summary>
		/// <param name="bar">bar Drawing.</param>
		/// <param name="r">r Rectangle.</param>
		/// <param name="g">g Graphics.</param>
		public void FillToolBarRegion(C1ToolBar bar, Rectangle r, Graphics g)
		{
			Office2007Style vsd = ImageHelper.VS(bar) as Office2007Style;
			// Drop-down menu toolbars fill the item area color one pixel inside r and draw a soft
			// border on the full r.
			if (bar.ToolBarStyle == ToolBarStyleEnum.DropDownMenu)
			{
				r.Inflate(-1, -1);
				Brush fb = vsd.CreateBrush(vsd.MenuColor.ItemArea);
				g.FillRectangle(fb, r);
				r.Inflate(1, 1);
				Color br = vsd.MenuColor.Border;
				BorderRenderer.DrawSoftBorder(g, r, vsd.CreatePen(br), br, true);	// border
				return;
			}
			else
			{
				VsdOffice2007.BtnColors tc = vsd.BarColors;
				Brush fb;

				// Other toolbars use the bar gradient when AutoSize and the flat main area color
				// otherwise. A style back color override takes precedence over both.
				// DrawThemedBorder then fills and outlines with the bar's themed corners.
				if (bar.AutoSize) fb = vsd.CreateTopDownBrush(tc, r, false);
				else fb = vsd.CreateBrush(vsd.MenuColor.MainArea);

				if (vsd.BackColor != vsd.DefaultBackColor)
					fb = vsd.CreateBrush(vsd.BackColor);	// background color override
				DrawThemedBorder(g, r, fb, tc.Border, tc.ThemedCorners);
			}
		}

		/// <summary>
		/// Draw the background for the main menu
		/// </summary>
		/// <param name="bar">Main menu bar</param>
		/// <param name="r">bar Bounds</param>
		/// <param name="g">Graphics</param>
		public void FillMainMenuRegion(C1MainMenu bar, Rectangle r, Graphics g)
		{
			Office2007Style vsd = ImageHelper.VS(bar) as Office2007Style;
			Brush fb = null;
			// A style back color override takes precedence over the menu's main area color.
			if (vsd.BackColor != vsd.DefaultBackColor)
				fb = vsd.CreateBrush(vsd.BackColor);	// background color override
			else
				fb = vsd.CreateBrush(vsd.MenuColor.MainArea);
			g.FillRectangle(fb, r);
		}

		/// <summary>
		/// Fill in the region for the menu bar and border
		/// </summary>
		/// <param name="bar">C1CommandMenu bar.</param>
		/// <param name="g">g Graphics.</param>
		/// <param name="path">path GraphicsPath.</param>
		public void FillMenuBarRegion(C1CommandMenu bar, Graphics g, GraphicsPath path)
		{
			Office2007Style vsd = ImageHelper.VS(bar) as Office2007Style;
			// The menu shape gets the menu's own back color when customized, otherwise the style's
			// item area color.
			Brush fb = vsd.CreateBrush(GetSolidColor(bar, vsd));
			g.FillPath(fb, path);
		}

		//=========================================================

		private Color GetBackHiColor(C1CommandLink link, VisualStyleDescriptor style, Color? fallback = default)
		{
			// A highlight back color is returned only when the style's BackHiColor is customized,
			// meaning neither SystemColors.Highlight nor its default. It is used as is for Hot and
			// darkened with ControlPaint.Dark at 0.1 for Pressed or Open. Any other case returns
			// fallback, or the style BackColor when fallback is null. Callers pass Color.Empty and
			// test IsEmpty to detect that no override exists.
			if (style.BackHiColor != System.Drawing.SystemColors.Highlight && style.BackHiColor != style.DefaultBackHiColor)
			{
				switch (link.State)
				{
					case ItemStateEnum.Hot:
						return style.BackHiColor;
					case ItemStateEnum.Pressed:
					case ItemStateEnum.Open:
						return ControlPaint.Dark(style.BackHiColor, 0.1f);
				}
			}
			return fallback ?? style.BackColor;
		}

		private Color GetForeHiColor(C1CommandLink link, VisualStyleDescriptor style, Color? fallback = default)
		{
			// Same pattern for the fore color: the style's customized ForeHiColor is returned for
			// Hot, Pressed or Open links, and only when the link is enabled; otherwise fallback,
			// or the style ForeColor.
			if (link.Enabled && style.ForeHiColor != System.Drawing.SystemColors.Highlight && style.ForeHiColor != style.DefaultForeHiColor)
			{
				switch (link.State)
				{
					case ItemStateEnum.Hot:
					case ItemStateEnum.Pressed:
					case ItemStateEnum.Open:
						return style.ForeHiColor;
				}
			}
			return fallback ?? style.ForeColor;
		}

		private Color GetForeColor(C1CommandLink link, VisualStyleDescriptor style, Color? fallback = default)
		{
			// A disabled link always takes the disabled color. A Normal link uses a bar ForeColor
			// that differs from the style default; a Hot, Pressed or Open link uses a customized
			// bar ForeHiColor. Otherwise the result is fallback or the style ForeColor. link.Bar
			// has to implement IC1StyledControl for these casts.
			if (!link.Enabled) return style.ForeDisColor;
			switch (link.State)
			{
				case ItemStateEnum.Normal:
					if (((IC1StyledControl)link.Bar).ForeColor != style.DefaultForeColor) return ((IC1StyledControl)link.Bar).ForeColor;
					break;
				case ItemStateEnum.Hot:
				case ItemStateEnum.Pressed:
				case ItemStateEnum.Open:
					if (((IC1StyledControl)link.Bar).ForeHiColor != System.Drawing.SystemColors.Highlight && ((IC1StyledControl)link.Bar).ForeHiColor != style.DefaultForeHiColor)
						return ((IC1StyledControl)link.Bar).ForeHiColor;
					break;
			}
			return fallback ?? style.ForeColor;
		}

		private Color GetSolidColor(C1CommandMenu menu, Office2007Style style)
		{
			// When menu is null, or its BackColor equals the style default, the style's item area
			// color is used.
			if (menu != null && menu.BackColor != style.DefaultBackColor)
				return menu.BackColor;
			else
				return style.MenuColor.ItemArea;
		}

		private Color GetBarColor(C1CommandMenu menu, Office2007Style style, ItemStateEnum state)
		{
			// Precedence: no menu gives the image bar color; a customized BackHiColor applies only
			// to Hot; then a customized BackColor; otherwise the image bar color.
			if (menu == null) return style.MenuColor.ImageBarArea;
			else if (state == ItemStateEnum.Hot && menu.BackHiColor != style.DefaultBackHiColor)
				return menu.BackHiColor;
			else if (menu.BackColor != style.DefaultBackColor)
				return menu.BackColor;
			else
				return style.MenuColor.ImageBarArea;
		}

		private Color GetCheckHiColor(C1CommandMenu menu, Office2007Style style, ItemStateEnum state)
		{
			// Same precedence as GetBarColor, except that the last fallback is the check area
			// color instead of the image bar color.
			if (menu == null) return style.MenuColor.ImageBarArea;
			else if (state == ItemStateEnum.Hot && menu.BackHiColor != style.DefaultBackHiColor)
				return menu.BackHiColor;
			else if (menu.BackColor != style.DefaultBackColor)
				return menu.BackColor;
			else
				return style.MenuColor.CheckArea;
		}

		/// <summary>
		/// A stock red pen shared by all instances for the insert marker.
		/// </summary>
		private static Pen m_pen = Pens.Red;
	}
	#endregion
}
