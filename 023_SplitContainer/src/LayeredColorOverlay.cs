/*
 * A hidden, non-activating, topmost layered popup that fills itself with one color at a fixed
 * alpha. The alpha is applied once when the handle is created, and background erasing is
 * suppressed so that OnPaint alone clears the window to the color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Win;

internal class LayeredColorOverlay : Control
{
	private const int WM_ERASEBKGND = 0x14;

	private Color _color;
	private byte _alpha;

	public LayeredColorOverlay(Color color, double opacity)
	{
		this._color = color;
		// For example, an opacity of 0.5 gives 127.5, which Math.Round rounds to the even value
		// 128.
		this._alpha = (byte)Math.Round(opacity * 255);
		this.SetStyle(ControlStyles.Selectable, false);
		this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		this.SetStyle(ControlStyles.UserPaint, true);
		this.SetStyle(ControlStyles.Opaque, true);
		this.Visible = false;
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		e.Graphics.Clear(this._color);
	}

	protected override CreateParams CreateParams
	{
		get
		{
			CreateParams c = base.CreateParams;
			c.Style = unchecked((int)0x80000000); // WS_POPUP
			c.ExStyle = 0x08080008; // WS_EX_NOACTIVATE | WS_EX_LAYERED | WS_EX_TOPMOST
			c.ClassStyle = 0x800; // CS_SAVEBITS
			return c;
		}
	}

	protected override void OnHandleCreated(EventArgs e)
	{
		base.OnHandleCreated(e);
		Win32.SetLayeredWindowAttributes(this.Handle, 0, this._alpha, Win32.LWA_ALPHA);
	}

	protected override void WndProc(ref Message m)
	{
		if (m.Msg != WM_ERASEBKGND)
		{
			base.WndProc(ref m);
			return;
		}
		// Returning 1 reports the background as erased, so nothing is drawn before OnPaint.
		m.Result = new IntPtr(1);
	}
}
