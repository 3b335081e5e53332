/*
 * Two owner-drawn WinForms controls, a push button and a check box, paint themselves through a
 * renderer looked up from a style value. Each paint passes the renderer a ButtonState flag set,
 * colors, text, alignment and a scale factor. Mouse and space-key handlers keep a pressed flag
 * that PaintState turns into the Pressed flag, and they invalidate so the next paint shows the
 * change. The scaled SetBounds stores a new scale and resizes only when a coordinate or the scale
 * actually differs. The check box flips Checked itself on click unless SuppressToggle is set, and
 * reports each Checked change through ValueChanged for IValueProvider users.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using C1.FenleVel;
using Microsoft.Win32;

[ToolboxItem(false)]
internal class StyledButton : System.Windows.Forms.Button, IScalableControl
{
    /// <summary>
    /// Changed only by IncrementPressCount and DecrementPressCount.
    /// </summary>
    protected int m_iDesignMode = 0;
    /// <summary>
    /// True from a mouse-down or a plain space-key down until the matching up event.
    /// </summary>
    protected bool m_bDown = false;
    protected double m_dScale = 1.0f;
    protected FormsStyleEnum m_painter = FormsStyleEnum.System;

    public StyledButton()
    {
        // SystemEvents is static, so it keeps a reference to this button until Dispose removes the
        // handler. The handler here does nothing, and subclasses override it.
        SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
        // With both styles set, background erasing moves into WM_PAINT and OnPaint does the
        // drawing, which reduces flicker.
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // A new delegate instance still unsubscribes, because delegate removal matches on target
        // and method.
        SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
    }

	protected virtual void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e) { }
    
	protected void IncrementPressCount()
    {
        ++m_iDesignMode;
    }
    protected void DecrementPressCount()
    {
        --m_iDesignMode;
    }

    protected override void OnKeyDown(KeyEventArgs kevent)
    {
        // KeyData includes modifier bits, so Shift+Space, Ctrl+Space and Alt+Space do not set the
        // pressed look.
        if (kevent.KeyData == Keys.Space && kevent.Modifiers == Keys.None)
        {
            m_bDown = true;
            Invalidate();
        }
        base.OnKeyDown(kevent);
    }
    protected override void OnKeyUp(KeyEventArgs kevent)
    {
        if (kevent.KeyData == Keys.Space && kevent.Modifiers == Keys.None)
        {
            m_bDown = false;
            Invalidate();
        }
        base.OnKeyUp(kevent);
    }
    protected override void OnMouseDown(MouseEventArgs mevent)
    {
        // Any mouse button sets the pressed look, not only the left one.
        m_bDown = true;
        Invalidate();
        base.OnMouseDown(mevent);
    }
    protected override void OnMouseUp(MouseEventArgs mevent)
    {
        m_bDown = false;
        Invalidate();
        base.OnMouseUp(mevent);
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
        // Colors left at the control defaults are passed as Color.Empty, so the renderer can tell
        // them apart from colors set on this control.
        Renderer.DrawCaption(Handle, pevent.Graphics, ClientRectangle,
                        PaintState,
                        BackColor != Control.DefaultBackColor ? BackColor : Color.Empty,
                        ForeColor != Control.DefaultForeColor ? ForeColor : Color.Empty,
                        Text, Font, TextAlign, Scale);
    }

    protected void SetFormsStyle(FormsStyleEnum value)
    {
        m_painter = value;
        Invalidate();
        // Update repaints right away rather than waiting for the queued paint message.
        Update();
    }
    /// <summary>
    /// The renderer is looked up again on every access, so a style change needs no cached object to
    /// be reset.
    /// </summary>
    protected CheckBoxRenderer Renderer { get { return CheckBoxRenderer.GetStyle(m_painter); } }

    /// <summary>
    /// The flags combine. An enabled, focused button under the cursor during a click yields
    /// Focused, MouseOver and Pressed together.
    /// </summary>
    protected ButtonState PaintState
    {
        get
        {
            ButtonState state = ButtonState.Normal;

            if (!Enabled)
                state |= ButtonState.Disabled;
            if (Focused)
                state |= ButtonState.Focused;
            if (ControlUtils.IsCursorOver(this))
                state |= ButtonState.MouseOver;
            if(m_bDown)
                state |= ButtonState.Pressed;
            if(IsDefault)
                state |= ButtonState.Default;
            return state;
        }
    }

	// IScalableControl members
	public virtual void SetBounds(int x, int y, int width, int height, double dScale)
	{
        Rectangle rc = Bounds;
        // The 1e-6 tolerance ignores rounding noise. A scale of 1.0 against 1.0000001 with the
        // same rectangle does nothing, while 1.0 against 1.5 stores the scale and resizes.
        if (x != rc.X || y != rc.Y || width != rc.Width || height != rc.Height || Math.Abs(dScale-Scale) >= 0.000001)
        {
            // The scale is stored before the resize, so any layout or paint that the resize
            // triggers reads the new value.
            m_dScale = dScale;
            // This calls the four-argument Control.SetBounds overload, not this method.
            SetBounds(x, y, width, height);
        }
	}

	public double Scale { get { return m_dScale;}}

	public C1.FenleVel.FormsStyleEnum FormsStyle
	{
		get { return m_painter; }
		set
		{
			// Skipping an equal value avoids a needless synchronous repaint.
			if (m_painter == value) return;
            SetFormsStyle(value);
		}
	}

    public static Size MeasurePreferredSize(string text, Font font)
    {
        // A throwaway standard Button gives the framework's own preferred size for this text and
        // font, and the using block disposes it.
        using (Button button = new System.Windows.Forms.Button())
        {
            button.Text = text;
            button.Font = font;
            return button.PreferredSize;
        }
    }
}

[ToolboxItem(false)]
internal class StyledCheckBox : System.Windows.Forms.CheckBox, IValueProvider, IScalableControl
{
    protected int m_iDesignMode = 0;
    protected bool m_bDown = false;
	protected double m_dScale = 1.0f;
	protected FormsStyleEnum m_painter = FormsStyleEnum.System;
	protected C1.FenleVel.CheckMarkStyleEnum m_checkMarkStyle;
    /// <summary>
    /// Backing field of SuppressToggle. When it is true, clicks leave Checked unchanged.
    /// </summary>
    protected bool m_bHasIndeterminate = false;
    /// <summary>
    /// Delegate behind ValueChanged, invoked by RaiseValueChanged after every Checked change.
    /// </summary>
    protected EventHandler m_onValueChanged = null;

    public StyledCheckBox()
    {
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        // Turning AutoCheck off stops the base class toggling on click. OnClick does the toggling
        // instead, so SuppressToggle can block it.
        AutoCheck = false;
    }

    protected void IncrementPressCount()
    {
        ++m_iDesignMode;
    }
    protected void DecrementPressCount()
    {
        --m_iDesignMode;
    }

    protected override void OnKeyDown(KeyEventArgs kevent)
    {
        if (kevent.KeyData == Keys.Space && kevent.Modifiers == Keys.None)
        {
            m_bDown = true;
            Invalidate();
        }
        base.OnKeyDown(kevent);
    }
    protected override void OnKeyUp(KeyEventArgs kevent)
    {
        if (kevent.KeyData == Keys.Space && kevent.Modifiers == Keys.None)
        {
            m_bDown = false;
            Invalidate();
        }
        base.OnKeyUp(kevent);
    }
    protected override void OnMouseDown(MouseEventArgs mevent)
    {
        m_bDown = true;
        Invalidate();
        base.OnMouseDown(mevent);
    }
    protected override void OnMouseUp(MouseEventArgs mevent)
    {
        m_bDown = false;
        Invalidate();
        base.OnMouseUp(mevent);
    }

    protected void SetFormsStyle(FormsStyleEnum value)
    {
        m_painter = value;
        Invalidate();
        Update();
    }
    protected override void OnPaint(PaintEventArgs pevent)
    {
        // Unlike the button, this also passes the parent's back color along with the check
        // alignment and check-mark style.
        Renderer.DrawCheckMarkScaled(Handle, pevent.Graphics, ClientRectangle,
                        PaintState,
                        BackColor != Control.DefaultBackColor ? BackColor : Color.Empty,
                        ForeColor != Control.DefaultForeColor ? ForeColor : Color.Empty,
						Text, Font, Parent.BackColor, TextAlign, CheckAlign, CheckMarkStyle, Scale);
    }

    protected virtual void RaiseValueChanged()
    {
        // With no subscribers the delegate is null, and nothing is raised.
        if(m_onValueChanged != null) m_onValueChanged(this, EventArgs.Empty);
    }

    protected override void OnCheckedChanged(EventArgs eargs)
    {
        // Base runs first, so CheckedChanged subscribers are notified before ValueChanged
        // subscribers.
        base.OnCheckedChanged(eargs);
        RaiseValueChanged();
    }

    protected override void OnClick(EventArgs eargs)
    {
        // Checked reads true for Indeterminate, so the cycle is Unchecked to Checked, Checked to
        // Unchecked, and Indeterminate to Unchecked. The toggle comes before base.OnClick, so
        // Click handlers already see the new value.
        if(!SuppressToggle) Checked = !Checked;
        base.OnClick(eargs);
    }

    protected CheckBoxRenderer Renderer { get { return CheckBoxRenderer.GetStyle(m_painter); } }

    protected ButtonState PaintState
    {
        get
        {
            ButtonState state = ButtonState.Normal;

            if (!Enabled)
                state |= ButtonState.Disabled;
            if (Focused)
                state |= ButtonState.Focused;
            if (ControlUtils.IsCursorOver(this))
                state |= ButtonState.MouseOver;
            if (m_bDown)
                state |= ButtonState.Pressed;

            if (IsDefault)
                state |= ButtonState.Default;

            // Exactly one check flag is added to the shared flags, matching the current
            // CheckState.
            switch (CheckState)
            {
                case CheckState.Checked:        state |= ButtonState.Checked; break;
                case CheckState.Unchecked:      state |= ButtonState.Unchecked; break;
                case CheckState.Indeterminate:  state |= ButtonState.Indeterminate; break;
            }
            return state;
        }
    }

	// IScalableControl members
	public virtual void SetBounds(int x, int y, int width, int height, double dScale)
	{
        Rectangle rc = Bounds;
        if(x != rc.X || y != rc.Y || width != rc.Width || height != rc.Height || Math.Abs(dScale-Scale) >= 0.000001)
        {
            m_dScale = dScale;
            SetBounds(x, y, width, height);
        }
    }

    public static Size MeasurePreferredSize(string text, Font font, ContentAlignment textAlign, ContentAlignment checkAlign)
    {
        // The alignments are copied too, because check and text placement affect the preferred
        // size.
        using (CheckBox check = new System.Windows.Forms.CheckBox())
        {
            check.Text = text;
            check.Font = font;
            check.TextAlign = textAlign;
            check.CheckAlign = checkAlign;
            return check.PreferredSize;
        }
    }

    public bool SuppressToggle
    {
        get { return m_bHasIndeterminate; }
        set { m_bHasIndeterminate = value; }
    }

	public double Scale { get { return m_dScale;}}

	public FormsStyleEnum FormsStyle
	{
		get { return m_painter; }
		set
		{
			if (m_painter == value) return;
            SetFormsStyle(value);
		}
	}

	public C1.FenleVel.CheckMarkStyleEnum CheckMarkStyle
	{
		get { return m_checkMarkStyle; }
		set 
		{ 
			if (m_checkMarkStyle == value) return; 
			m_checkMarkStyle = value;
			Invalidate();
			Update();
		}
	}

    #region IValueProvider Members
    /// <summary>
    /// Custom accessors keep the handlers in m_onValueChanged, which is invoked from
    /// OnCheckedChanged.
    /// </summary>
    public event EventHandler ValueChanged
    {
        add { m_onValueChanged += value; }
        remove { m_onValueChanged -= value; }
    }

    /// <summary>
    /// As an explicit interface member, Value is reachable only through an IValueProvider
    /// reference.
    /// </summary>
    object IValueProvider.Value
    {
        get { return Checked; }
        // The unboxing cast throws InvalidCastException for a non-bool value and
        // NullReferenceException for null.
        set { Checked = (bool)value; }
    }
    #endregion
}
