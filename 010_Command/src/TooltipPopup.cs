/*
 * Shows hover tips for command links. When the target has a SuperTooltip attached to a reachable
 * control, the tip is passed to it. Otherwise a plain text tip is drawn in one shared borderless
 * topmost form. That form is driven by one static timer: it waits ShowDelay (ReshowDelay if a tip
 * is already up), shows the tip, then hides it after ShowDuration. s_lastSelectedEl remembers the
 * current target, so repeated calls for the same target do nothing until HideFor clears it.
 * Showing and hiding are marshaled to the form's own thread.
 */
using C1.Util.Win;
using C1.Win.Command;
using C1.Win.SuperTooltip;
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal class TooltipPopup : Form
{
	/// <summary>
	/// Target whose tip is current; ShowFor skips a target equal to it.
	/// </summary>
	private static object s_lastSelectedEl = null;

	# region " Const "

	private const int	MaxTipWidth = 250;	// the tip width max
	private const int   ShowDelay = 500;	// delay before the tip is shown
	private const int	ReshowDelay = 100;	// delay when another tip is already shown
	private const int	ShowDuration = 5000;	// time of showing the tip

	private const uint	SWP_NOSIZE = 0x0001;
	private const uint	SWP_NOMOVE = 0x0002;
	private const uint	SWP_NOZORDER = 0x0004;
	private const uint	SWP_NOACTIVATE = 0x0010;
	private const uint	SWP_SHOWWINDOW = 0x0040;
	private const uint	SWP_HIDEWINDOW = 0x0080;
	private const uint	SWP_NOOWNERZORDER = 0x0200;
	private const int	TTS_ALWAYSTIP = 0x0001;
	private const int	CS_SAVEBITS = 0x0800;
	private const int	WM_NCHITTEST = 0x0084;
	private const int	HTTRANSPARENT = -1;

	# endregion

	# region " Field's "

	private static string			s_text		= string.Empty;
	private static StringFormat		s_sf;
	/// <summary>
	/// s_t is declared before s_tooltip because static initializers run in textual order, and the
	/// TooltipPopup constructor already uses s_t.
	/// </summary>
	private static GuardedTimer		s_t			= new GuardedTimer();
	private static TooltipPopup		s_tooltip	= new TooltipPopup();

	/// <summary>Delegate for invoking</summary>
	private delegate void			VoidAction();
	private bool					_visible = false;

	#endregion

	# region " Ctor; Dispose "

	static TooltipPopup()
	{
		s_sf = StringFormat.GenericDefault.Clone() as StringFormat;
		s_sf.HotkeyPrefix	= HotkeyPrefix.Hide;
		s_sf.Trimming		= StringTrimming.None;
		s_sf.Alignment		= StringAlignment.Near;
		s_sf.LineAlignment	= StringAlignment.Center;
	}

	public TooltipPopup() 
	{
		// Custom double-buffered painting; OnPaint draws the border and text.
		SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
		SetStyle(ControlStyles.UserPaint, true);
		SetStyle(ControlStyles.AllPaintingInWmPaint, true);

		Size = Size.Empty;
		FormBorderStyle = FormBorderStyle.None;
		StartPosition = FormStartPosition.Manual;
		ShowInTaskbar = false;
		try
		{
			// Uses the system status-bar font, falling back to the default control font if the
			// query fails or throws.
			Win32.NONCLIENTMETRICS ncm = new Win32.NONCLIENTMETRICS();
			ncm.cbSize = (uint) Marshal.SizeOf(ncm);
			const uint SPI_GETNONCLIENTMETRICS = 0x0029;
			if (Win32.SystemParametersInfo(SPI_GETNONCLIENTMETRICS, 0, ref ncm, 0))
				Font = Font.FromLogFont(ncm.lfStatusFont);
			else
				Font = Control.DefaultFont;
		}
		catch
		{
			Font = Control.DefaultFont;
		}
		BackColor = SystemColors.Info;
		ForeColor = SystemColors.InfoText;
		Size = System.Drawing.Size.Empty;

		s_t.Enabled = false;
		s_t.Interval = ShowDelay;
		// The single shared instance subscribes to the static timer; Dispose removes the handler.
		s_t.Tick += new EventHandler(OnTimerTick);
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing)
		{
			s_t.Tick -= new EventHandler(OnTimerTick);
		}

		base.Dispose(disposing);
	}

	# endregion

	# region " Public API "

    public static void ShowFor(ISupportSuperTooltip sel, object current, string text)
    {
        if (s_lastSelectedEl == current)
            return;
        // A SuperTooltip is used only when a control can be found for the target. Otherwise the
        // plain tip is used, and empty, null or "-" text hides any tip.
        if (sel?.SuperTooltip != null)
        {
            Control curr = GetControlFromISupportSuperTooltip(sel);
            if (curr != null)
            {
                Point pos = GetTipPosition();
                sel.SuperTooltip.Show(text, curr, curr.PointToClient(pos));
                s_lastSelectedEl = current;
                return;
            }
        }
        if (text != null && text.Length > 0 && text != "-")
        {
            ShowText(text);
            s_lastSelectedEl = current;
            return;
        }
        HideFor(null);
    }

    public static void HideFor(ISupportSuperTooltip sel)
    {
        if (sel?.SuperTooltip != null)
            sel.SuperTooltip.Hide();
        else
            HideText();
        s_lastSelectedEl = null;
    }

    public static object ActiveTarget
    {
        get {  return s_lastSelectedEl;  }
        set {  s_lastSelectedEl = value;  }
    }

	/// <summary>
	/// Shows the tool-tip window with the given text.
	/// </summary>
	/// <param name="text">Text for displaying in the form of a tip</param>
	private static void ShowText(string text)
	{
		// Initially stops the timer.
		s_t.Enabled = false;

		// If the form is visible then accelerate the operation
		if(s_tooltip != null && s_tooltip._visible)
		{
			// A visible tip is hidden first and the next one appears after the shorter
			// ReshowDelay.
			HideText();
			s_t.Interval = ReshowDelay;
		}
		else
			s_t.Interval = ShowDelay;

		// Text is stored in a static field read by MeasureTip and OnPaint when the timer shows the
		// tip.
		s_text = text;

		// restart the timer
		s_t.Enabled = true;
	}

	/// <summary>
	/// Hides the tool-tip window if it's visible.
	/// </summary>
	private static void HideText()
	{
		s_t.Enabled = false;
		s_t.Interval = ShowDelay;
		if(s_tooltip != null && s_tooltip._visible)
		{
			s_tooltip.HideTip();
		}
	}

	# endregion

	# region " Invoke methods "

	/// <summary>
	/// The tool-tip window updates itself only from its own GUI thread.
	/// </summary>
	private void ShowTip()
	{
		// May be reached from the timer or another thread, so it re-invokes itself on the form's
		// thread.
		if(this.InvokeRequired)
		{
            this.Invoke(new VoidAction(ShowTip));
            return;
		}

		MeasureTip(s_text);
        PlaceAtCursor();

		// Size is already set by MeasureTip, so SWP_NOSIZE keeps it. The window is made topmost
		// and shown without taking activation.
		Win32.SetWindowPos(Handle, new IntPtr((int)Win32.SWP_HWND.HWND_TOPMOST), Left, Top, Width, Height, SWP_NOOWNERZORDER | SWP_SHOWWINDOW | SWP_NOACTIVATE | SWP_NOSIZE);
		Invalidate(ClientRectangle);
		_visible = true;
	}

	/// <summary>
	/// Hides the tool tip window
	/// </summary>
	private void HideTip()
	{
		if(InvokeRequired)
		{
			Invoke(new VoidAction(HideTip));
			return;
		}

		Win32.SetWindowPos(s_tooltip.Handle, IntPtr.Zero, Left, Top, Width, Height, SWP_HIDEWINDOW | SWP_NOACTIVATE | SWP_NOZORDER | SWP_NOMOVE | SWP_NOSIZE);
		s_tooltip._visible = false;
	}
	# endregion

	#region " Overrided Methode's "

	protected override CreateParams CreateParams
	{
		get 
		{
			CreateParams cp = base.CreateParams;
			// Uses the system tooltip window class with the always-tip style, saved-bits class
			// style and no extended style.
			cp.ClassName = "tooltips_class32";
			cp.Style = TTS_ALWAYSTIP;
			cp.ClassStyle |= CS_SAVEBITS;
			cp.ExStyle = 0;
			return cp;
		}
	}

	protected override void WndProc(ref Message m)
	{
		if (m.Msg == WM_NCHITTEST)
		{
			// Hit tests report transparent, so mouse input passes to the window beneath the tip.
			m.Result = new IntPtr(HTTRANSPARENT);
		}
		else
			base.WndProc(ref m);
	}

	/// <summary>
	/// Asks for sizes of tip-window
	/// </summary>
	private void MeasureTip(string text)
	{
		Graphics g = CreateGraphics();
		SizeF x = g.MeasureString(text, Font, MaxTipWidth, s_sf);
		g.Dispose();
		// Text wraps at MaxTipWidth (250) and gets 4 pixels of padding in each dimension; the form
		// is resized only when the size changed.
		Size nS = new Size((int)Math.Round(x.Width) + 4, (int)Math.Round(x.Height) + 4);
		if(nS != Size)
			Size = nS;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

        Rectangle r = e.ClipRectangle;
        // Shrinks by one pixel so the right and bottom border lines fall inside the clip; text is
        // shifted 2 pixels right off the border.
        r.Width -= 1;
        r.Height -= 1;
        e.Graphics.DrawRectangle(Pens.Black, r);
        r.Offset(2, 0);
        using (SolidBrush sb = new SolidBrush(ForeColor))
        {
            e.Graphics.DrawString(s_text, Font, sb, r, s_sf);
        }
	}
	#endregion

	#region " Event Handlers "

	private void OnTimerTick(object sender, EventArgs e)
	{
		s_t.Enabled = false;
		// The tick toggles the tip. A hidden tip is shown and the timer restarts for ShowDuration.
		// A shown tip is hidden, the interval resets to ShowDelay and the timer stays off.
		if(!_visible)
		{
			ShowTip();
			s_t.Interval = ShowDuration;
			s_t.Enabled = true;
		}
		else
		{
			HideTip();
			s_t.Interval = ShowDelay;
		}
	}

	#endregion

    // helper
    private void PlaceAtCursor()
    {
        Point pos = GetTipPosition();
        // Clamps the tip into the working area of the screen under the cursor: bottom and right
        // first, then left. It is moved to the top only when it lies wholly above the area.
        Rectangle wa = Screen.GetWorkingArea(pos); //screen of the current mouse position
        Rectangle rec = new Rectangle(pos, Size);
        // limit at the bottom
        if (rec.Top + Height > wa.Bottom)
            rec.Location = new Point(rec.Left, wa.Bottom - Height);
        // limit at the right
        if (rec.Left + Width > wa.Right)
            rec.Location = new Point(wa.Right - Width, rec.Top);
        // limit at the left
        if (rec.Left < wa.Left)
            rec.Location = new Point(wa.Left, rec.Top);
        // limit at the top
        if (rec.Bottom < wa.Top)
            rec.Location = new Point(rec.Left, wa.Top);
        Location = rec.Location;
    }

    /// <summary>
    /// Cursor pos
    /// </summary>
    private static Point GetTipPosition()
    {
        Point pos = System.Windows.Forms.Cursor.Position;
        // Places the tip below the cursor hot spot by two thirds of the cursor height, e.g. 21
        // pixels for a 32-pixel cursor.
        if (System.Windows.Forms.Cursor.Current != null)
            pos.Y += (System.Windows.Forms.Cursor.Current.Size.Height * 2) / 3;
        return pos;
    }

    /// <summary>
    /// Control GetControlFromISupportSuperTooltip
    /// </summary>
    private static Control GetControlFromISupportSuperTooltip(ISupportSuperTooltip sel)
    {
        if (sel is Control ctrl)
            return ctrl;
        
        // For a bar that is not itself a control, walks up ParentBar and returns the first
        // ancestor that is a control; a bar without a parent gives null.
        IBarInternal bar = sel as IBarInternal;
        if (bar != null)
        {
            while (bar != null && bar.ParentBar != null)
            {
                bar = bar.ParentBar;
                Control ctrlBar = bar as Control;
                if (ctrlBar != null)
                    return ctrlBar;
            }
        }
        return null;
    }
}
