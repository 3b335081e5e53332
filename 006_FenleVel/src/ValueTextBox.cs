/*
 * Wraps an inner text box in a styled control that draws its own border, places the inner box in
 * its client area and exposes the text as a value with a change event. Key presses from either
 * control go to ProcessKeyDown, and text changes raise ValueChanged unless an update is in
 * progress. Changes to font, colors, cursor and enabled state are passed down to the inner box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.FenleVel;

[ToolboxItem(false)]
internal class ValueTextBox : StyledControlBase, IValueProvider, IScalableControl
{
    private InnerTextBox m_textBox;
    private bool m_isInitialized;
    private bool m_useInsetBounds;

    public ValueTextBox()
        : base()
    {
       // InitializeComponent must run first because UpdateLayout positions m_textBox.
       InitializeComponent();
       UpdateLayout();
    }
    /// <summary>
    /// Runs inside BeginUpdate and EndUpdate. The inner box takes the current colors before this
    /// control's back color is set to the window color. The outer control is not selectable, so
    /// OnEnter passes focus to the inner box.
    /// </summary>
    protected virtual void InitializeComponent()
    {
        BeginUpdate();
        try
        {
            // Setup the inner textbox
            m_textBox = new InnerTextBox();
            m_textBox.Parent = this;

            m_textBox.KeyDown += new KeyEventHandler(OnEditorKeyDown);
            m_textBox.TextChanged += new EventHandler(OnEditorTextChanged);

            m_textBox.BackColor = BackColor;
            m_textBox.ForeColor = ForeColor;

            SubscribeChildEvents(m_textBox);

            // Setup this control
            BackColor = System.Drawing.SystemColors.Window;
            TabStop = true;

            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        finally
        {
            EndUpdate();
        }
    }

    protected virtual void OnValueChanged()
    {
        if (ValueChanged != null)
            ValueChanged(this, EventArgs.Empty);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        ProcessKeyDown(e);
    }

    protected void OnEditorKeyDown(object sender, KeyEventArgs e)
    {
        ProcessKeyDown(e);
    }
    protected void OnEditorTextChanged(object sender, EventArgs e)
    {
        // Text set while updating, such as between BeginUpdate and EndUpdate, raises no
        // ValueChanged.
        if (IsUpdating) return;
        OnValueChanged();
    }


    protected virtual string GetValue()
    {
        return Text;
    }

    protected virtual void SetValue(object value)
    {
        // The as cast turns any non-string value into null text.
        Text = value as string;
    }

    protected override void OnEnter(EventArgs e)
    {
        m_textBox.Focus();
        base.OnEnter(e);
    }

    /// <summary>
    /// Base disposal runs first, and then the inner box is detached and disposed. The null check
    /// lets a second call pass through.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (m_textBox != null)
        {
            UnsubscribeChildEvents(m_textBox);
            m_textBox.KeyDown -= new KeyEventHandler(OnEditorKeyDown);
            m_textBox.KeyUp -= new KeyEventHandler(OnEditorTextChanged);
            m_textBox.Dispose();
            m_textBox = null;
        }
    }

    protected override void OnFontChanged(EventArgs e)
    {
        // While updating, the new font is not passed to the inner box and the base handler does
        // not run.
        if (IsUpdating) return;
        m_textBox.Font = Font;
        base.OnFontChanged(e);
    }

    protected override void OnForeColorChanged(EventArgs e)
    {
        if (IsUpdating) return;
        m_textBox.ForeColor = ForeColor;
        base.OnForeColorChanged(e);
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        // A disabled control shows gray text; enabling it restores the control's foreground color.
        if (Enabled)
            m_textBox.ForeColor = ForeColor;
        else
            m_textBox.ForeColor = SystemColors.GrayText;
    }

    protected override void OnCursorChanged(EventArgs e)
    {
        m_textBox.Cursor = Cursor;
        base.OnCursorChanged(e);
    }

    /// <summary>
    /// Default colors are passed to the renderer as Color.Empty so that it picks its own.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        // draw border and background
        this.Renderer.DrawTextBoxBorder(Handle, e.Graphics, ClientRectangle, CurrentVisualState,
                BackColor == Control.DefaultBackColor ? Color.Empty : BackColor,
                ForeColor == Control.DefaultForeColor ? Color.Empty : ForeColor,
                ScaleFactor, UseInsetBounds);
    }

    /// <summary>
    /// With inset bounds, the renderer's padding keeps the inner box inside the border; otherwise
    /// the box fills the client area. Setting UseInsetBounds does not trigger a relayout; the new
    /// value takes effect on the next call here.
    /// </summary>
    protected override void UpdateLayout()
    {
        Rectangle textClientRect;
        if (m_useInsetBounds)
        {
            textClientRect = this.Renderer.GetTextBoxContentPadding(ClientRectangle, ScaleFactor);
        }
        else
        {
            textClientRect = ClientRectangle;
        }

        m_textBox.SetBoundsClient(textClientRect, ScaleFactor);
        Refresh();
    }

    protected override ButtonState CurrentVisualState 
    { 
        get 
        {
            ButtonState state = base.CurrentVisualState;
            // Read-only adds a flag so the border is drawn in its read-only style.
            if (ReadOnly) 
                state |= ButtonState.ReadOnlyStyle;
            return state;
        } 
    }

    protected InnerTextBox InnerTextBox
    {
        get { return m_textBox; }
    }

    /// <summary>
    /// The control counts as focused when the inner box has focus.
    /// </summary>
    public override bool Focused
    {
        get
        {
            if (base.Focused)
                return true;
            if (m_textBox != null && m_textBox.Focused)
                return true;
            return false;
        }
    }

    public string Text
    {
        get { return m_textBox.Text; }
        set
        {
            m_textBox.Text = value;
        }
    }

    public bool ReadOnly
    {
        get { return m_textBox.ReadOnly; }
        set
        {
            if (m_textBox.ReadOnly == value) return;
            m_textBox.ReadOnly = value;
            // Refresh redraws the border for the new read-only state.
            Refresh();
        }
    }

    public char PasswordChar
    {
        get { return m_textBox.PasswordChar; }
        set { m_textBox.PasswordChar = value; }
    }

    public bool IsInitialized
    {
        get { return m_isInitialized; }
        set { m_isInitialized = value; }
    }

    public bool UseInsetBounds
    {
        get { return m_useInsetBounds; }
        set { m_useInsetBounds = value; }
    }

    public event EventHandler ValueChanged;

    #region IValueProvider Members

    /// <summary>
    /// The value is the text, and setting it goes through SetValue.
    /// </summary>
    object IValueProvider.Value
    {
        get { return this.GetValue(); }
        set { this.SetValue(value); }
    }

    event EventHandler IValueProvider.ValueChanged
    {
        add { this.ValueChanged += value; }
        remove { this.ValueChanged -= value; }
    }
    #endregion
}
