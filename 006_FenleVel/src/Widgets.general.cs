/*
 * Styled Windows Forms widgets drawn through CheckBoxRenderer styles. DropDownComboBox puts a
 * drawn drop button and a borderless topmost popup form holding an owner-drawn list over an
 * inherited edit area. Its button click, an Alt+Up/Down key or a mouse down in DropDownList style
 * calls EndUpdate to place and show the popup. Moving the mouse over the list selects items while
 * the list is suspended, and mouse-up, Enter or Space then call CommitSelection and HideDropDown.
 * StyledControlBase forwards child mouse events and lays out again when user preferences change,
 * StyledRadioButton reports its checked state as a value, and StyledEditControl repaints on focus
 * and hover.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.FenleVel;
using Microsoft.Win32;
using C1.Util.Win;

/// <summary>
/// Combo box whose item list lives in the list box of a separate popup form, so IsInitialized,
/// UseInsetBounds and SelectedItemText all read and write that list.
/// </summary>
[ToolboxItem( false )]
internal class DropDownComboBox : ValueTextBox
{
    private DropButton _button;
    private DropDownForm _listBox;
    /// <summary>
    /// int.MinValue means no width was set, and the popup then takes the control's own width.
    /// </summary>
    private int _dropDownWidth = int.MinValue;
    /// <summary>
    /// Upper limit on visible popup rows; EndUpdate lowers it to the item count and keeps at least
    /// one row.
    /// </summary>
    private int _dropDownRows = 8;
    /// <summary>
    /// Simple is never stored here, because the PasswordChar setter turns it into DropDown.
    /// </summary>
    private ComboBoxStyle _dropDownStyle = ComboBoxStyle.DropDown;

    public DropDownComboBox()
    {
    }

    /// <summary>
    /// Goes through _listBox, which is created in InitializeComponent and set to null in Dispose.
    /// </summary>
    private DropDownForm.DropDownListBox Control
    {
        get
        {
            return _listBox.ListBox;
        }
    }

    /// <summary>
    /// Splits the area into a button strip on the right and the text area to its left. The strip is
    /// the system scroll bar width times ScaleFactor wide and spans the full height. For example,
    /// with a 120x22 client area, a 17-pixel scroll bar and scale 2, the strip is 34 wide at X 86,
    /// and the outer rectangle keeps X 0 and width 86. With UseInsetBounds the style first scales
    /// the client rectangle.
    /// </summary>
    protected void CalculateLayout( out Rectangle outer, out Rectangle inner )
    {
        Rectangle full;
        if( base.UseInsetBounds )
            full = CheckBoxRenderer.GetStyle( this.FormsStyle ).ScaleRectangle( this.ClientRectangle, ( (StyledControlBase)this ).ScaleFactor );
        else
            full = this.ClientRectangle;
        inner = new Rectangle();
        inner.Width = Utils.Round( SystemInformation.VerticalScrollBarWidth * ( (StyledControlBase)this ).ScaleFactor );
        inner.Height = full.Height;
        inner.X = full.Right - inner.Width;
        inner.Y = full.Top;
        outer = full;
        outer.Width -= inner.Width;
    }

    /// <summary>
    /// The button and popup are created before base.InitializeComponent runs. base.EndUpdate is
    /// named explicitly because this class's own EndUpdate opens the popup, and the finally block
    /// balances BeginUpdate even when creation throws.
    /// </summary>
    protected override void InitializeComponent()
    {
        BeginUpdate();
        try
        {
            _button = new DropButton( this );
            _button.Parent = this;
            this.SubscribeChildEvents( _button );
            _listBox = new DropDownForm( this );
            base.InitializeComponent();
        }
        finally
        {
            base.EndUpdate();
        }
    }

    /// <summary>
    /// Handlers are removed before the button is disposed, and both fields are set to null so a
    /// second Dispose call skips them.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
        base.Dispose( disposing );
        if( _button != null )
        {
            this.UnsubscribeChildEvents( _button );
            _button.Dispose();
            _button = null;
        }
        if( _listBox != null )
        {
            _listBox.Dispose();
            _listBox = null;
        }
    }

    protected override void UpdateLayout()
    {
        Rectangle outer, inner;
        this.CalculateLayout( out outer, out inner );
        _button.SetBounds( inner.X, inner.Y, inner.Width, inner.Height );

        // The item height is measured again because a style or scale change alters the measured
        // font height.
        base.IsUpdating.m_d( outer, ( (StyledControlBase)this ).ScaleFactor );
        this.Control.ItemHeight = this.Control.MeasureItemHeight();
        this.Refresh();
    }

    protected override void ProcessKeyDown( KeyEventArgs e )
    {
        if( e.Handled )
            return;

        // The test is for exactly Alt, so Alt+Shift+Down does nothing here. Alt+Up and Alt+Down
        // both toggle: they open the popup when it is absent or hidden and close it when it is
        // shown.
        if( e.Modifiers == Keys.Alt )
        {
            if( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down )
            {
                e.Handled = true;

                if( _listBox == null || !_listBox.Visible )
                    this.EndUpdate();
                else
                    this.HideDropDown();
            }
        }
    }

    /// <summary>
    /// Default colours are passed as Color.Empty so the style picks its own colours. The shown text
    /// is always the selected item's text, and the flag passed after the rectangle is true only in
    /// DropDownList style.
    /// </summary>
    protected override void OnPaint( PaintEventArgs pevent )
    {
        Rectangle outer, inner;
        this.CalculateLayout( out outer, out inner );
        CheckBoxRenderer.GetStyle( this.FormsStyle ).DrawText( this.Handle, pevent.Graphics, this.ClientRectangle, CurrentVisualState,
                                    this.BackColor == System.Windows.Forms.Control.DefaultBackColor ? Color.Empty : this.BackColor,
                                    this.ForeColor == System.Windows.Forms.Control.DefaultForeColor ? Color.Empty : this.ForeColor,
                                    SelectedItemText, this.Font, outer,
                                    _dropDownStyle == ComboBoxStyle.DropDownList, ( (StyledControlBase)this ).ScaleFactor, base.UseInsetBounds );
    }

    protected override void OnBackColorChanged( EventArgs e )
    {
        base.OnBackColorChanged( e );
        // Keeps the popup list in the same colours as the control.
        if( this.Control != null )
            this.Control.BackColor = this.BackColor;
    }

    protected override void OnForeColorChanged( EventArgs e )
    {
        base.OnForeColorChanged( e );
        if( this.Control != null )
            this.Control.ForeColor = this.ForeColor;
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
        // In DropDownList style there is no visible edit box, so a click anywhere on the control
        // focuses it and opens the popup.
        if( _dropDownStyle == ComboBoxStyle.DropDownList )
        {
            this.Focus();
            this.EndUpdate();
        }
        base.OnMouseDown( e );
    }

    protected override void OnEnabledChanged( EventArgs e )
    {
        _button.Enabled = this.Enabled;
        base.OnEnabledChanged( e );
    }

    protected override string GetValue()
    {
        return TextValue;
    }

    protected override void SetValue( object newValue )
    {
        // A value that is not a string arrives as null and is matched against the item texts like
        // any other value.
        this.TextValue = newValue as string;
    }

    /// <summary>
    /// Opens the popup below the control. Its width is the control width, or the set width times
    /// ScaleFactor. Its row count is clamped to at least 1 and at most min(_dropDownRows, item
    /// count), so 8 rows with 3 items gives 3 and no items gives 1. The height is rows times the
    /// measured item height plus 2.
    /// </summary>
    internal new void EndUpdate()
    {
        if( base.ScaleFactor )
            return;
        int w = ( _dropDownWidth == int.MinValue ) ? this.Size.Width : Utils.Round( _dropDownWidth * ( (StyledControlBase)this ).ScaleFactor );
        int rows = Math.Max( 1, Math.Min( _dropDownRows, this.IsInitialized.Count ) );
        int height = rows * this.Control.MeasureItemHeight() + 2;

        Rectangle fullRect;
        // With several monitors the whole virtual screen bounds the popup; otherwise the primary
        // working area does.
        if( SystemInformation.MonitorCount > 1 )
            fullRect = SystemInformation.VirtualScreen;
        else
            fullRect = SystemInformation.WorkingArea;
        // Location is in parent coordinates, so the parent converts the bottom-left corner to
        // screen coordinates.
        Point p = new Point( this.Location.X, this.Bottom );
        p = this.Parent.PointToScreen( p );
        // Shifts left by the overflow: X 1800 with width 200 and a right edge of 1920 moves to
        // 1720.
        if( p.X + w > fullRect.Right )
            p.X -= ( p.X + w - fullRect.Right );
        // Flips the popup above the control. With Bottom at 1000, a control height of 22, a list
        // height of 150 and a bottom edge of 1040, Y becomes 828, so the list ends at 978, the
        // control's top.
        if( p.Y + height > fullRect.Bottom )
            p.Y = p.Y - this.Height - height;

        // Suspending keeps the SelectedIndex set below from committing back into the control
        // through OnSelectedIndexChanged.
        Control.Suspend();
        try
        {
            if( _dropDownStyle == ComboBoxStyle.DropDown )
            {
                // In DropDown style the first item whose text equals the edit text is preselected.
                // If nothing matches, the earlier selection stays.
                for( int i = 0; i < IsInitialized.Count; i++ )
                {
                    if( IsInitialized[i].ToString() == base.IsUpdating.Text )
                    {
                        Control.SelectedIndex = i;
                        break;
                    }
                }
            }
        }
        finally
        {
            Control.Resume();
        }

        _listBox.SetBounds( p.X, p.Y, w, height );
        _listBox.Show();
        _listBox.SetBounds( p.X, p.Y, w, height );

        // Scrolls so the selected row is the last visible one. With 8 rows and index 12, TopIndex
        // becomes 5 and rows 5 to 12 show.
        if( Control.SelectedIndex >= 0 && Control.SelectedIndex >= rows )
            Control.TopIndex = Control.SelectedIndex - rows + 1;

        if( _dropDownStyle == ComboBoxStyle.DropDownList )
            Refresh();
    }

    /// <summary>
    /// Called on popup deactivation, Escape, Alt+Up/Down, list mouse-up and Enter or Space. Focus
    /// goes back to the inner control reached through base.IsUpdating.
    /// </summary>
    internal void HideDropDown()
    {
        if( _listBox == null )
            return;
        _listBox.Hide();
        base.IsUpdating.Focus();
        Refresh();
    }

    /// <summary>
    /// Copies the selected item's text into the inner control. Only DropDownList style raises
    /// OnValueChanged here. An index of -1 or one beyond the items changes nothing.
    /// </summary>
    internal void CommitSelection()
    {
        if( Control.SelectedIndex >= 0 && Control.SelectedIndex < this.IsInitialized.Count )
        {
            base.IsUpdating.Text = this.IsInitialized[Control.SelectedIndex].ToString();
            if( _dropDownStyle == ComboBoxStyle.DropDownList )
                OnValueChanged();
            Refresh();
        }
    }

    /// <summary>
    /// Sizes the control with a throwaway TextBox. The height is at least the scroll bar thumb
    /// height, and the width adds the scroll bar width for the button. Empty or null text gives 24
    /// plus that width, for example 41 with a 17-pixel scroll bar.
    /// </summary>
    public static Size MeasureTextSize( string s, Font font, bool showBorder )
    {
        Size result = new Size();
        using( TextBox textBox = new TextBox() )
        {
            textBox.Text = s;
            textBox.Font = font;
            if( showBorder )
                textBox.BorderStyle = BorderStyle.Fixed3D;
            else
                textBox.BorderStyle = BorderStyle.None;
            result.Height = Math.Max( textBox.PreferredSize.Height, SystemInformation.VerticalScrollBarThumbHeight );
            if( s == null || s.Length <= 0 )
                result.Width = 24 + SystemInformation.VerticalScrollBarWidth;
            else
                result.Width = textBox.PreferredSize.Width + SystemInformation.VerticalScrollBarWidth;
        }
        return result;
    }

    /// <summary>
    /// Counts the control as focused when the control, the inner control, the popup list or the
    /// button has focus.
    /// </summary>
    public override bool Focused
    {
        get
        {
            if( base.Focused )
                return true;
            if( base.IsUpdating != null && base.IsUpdating.Focused )
                return true;
            if( this.Control != null && this.Control.Focused )
                return true;
            if( _button != null && _button.Focused )
                return true;
            return false;
        }
    }

    /// <summary>
    /// Popup width in unscaled units. The getter shows the control width while unset, and setting
    /// int.MinValue brings that default back.
    /// </summary>
    public new int Renderer
    {
        get
        {
            if( _dropDownWidth != int.MinValue )
                return _dropDownWidth;
            return this.Size.Width;
        }
        set
        {
            _dropDownWidth = value;
        }
    }

    /// <summary>
    /// Maximum number of visible popup rows, read by EndUpdate.
    /// </summary>
    public new int ScaleFactor
    {
        get
        {
            return _dropDownRows;
        }
        set
        {
            _dropDownRows = value;
        }
    }

    /// <summary>
    /// Drop-down style. Only DropDownList makes the control itself selectable and hides the inner
    /// control. Changing back to DropDown shows the inner control again and moves focus into it if
    /// the control has focus.
    /// </summary>
    public new ComboBoxStyle PasswordChar
    {
        get
        {
            return _dropDownStyle;
        }
        set
        {
            if( value == ComboBoxStyle.Simple )
                value = ComboBoxStyle.DropDown;
            if( _dropDownStyle == value )
                return;
            _dropDownStyle = value;
            this.SetStyle( ControlStyles.Selectable, _dropDownStyle == ComboBoxStyle.DropDownList );
            base.IsUpdating.Visible = _dropDownStyle == ComboBoxStyle.DropDown;
            if( base.IsUpdating.Visible && this.Focused )
                base.IsUpdating.Focus();
            Refresh();
        }
    }

    /// <summary>
    /// The popup list's own Items, so items added here appear in the popup directly.
    /// </summary>
    public new ListBox.ObjectCollection IsInitialized
    {
        get
        {
            return Control.Items;
        }
    }

    /// <summary>
    /// Selected index, where -1 means no selection and anything below -1 or at or beyond the item
    /// count throws. Setting the current value returns before any event. Otherwise the change is
    /// made while suspended so it is not committed twice, DropDown style copies the item text into
    /// the inner control, and OnValueChanged is raised.
    /// </summary>
    public new int UseInsetBounds
    {
        get
        {
            return Control.SelectedIndex;
        }
        set
        {
            if( Control.SelectedIndex == value )
                return;
            if( value < -1 || value >= IsInitialized.Count )
                throw new ArgumentOutOfRangeException( "SelectedIndex" );

            Control.Suspend();
            try
            {
                Control.SelectedIndex = value;
            }
            finally
            {
                Control.Resume();
            }
            if( _dropDownStyle == ComboBoxStyle.DropDown )
                base.IsUpdating.Text = SelectedItemText;
            Refresh();
            OnValueChanged();
        }
    }

    /// <summary>
    /// Empty string when nothing is selected.
    /// </summary>
    public string SelectedItemText
    {
        get
        {
            if( UseInsetBounds >= 0 && UseInsetBounds < IsInitialized.Count )
                return IsInitialized[UseInsetBounds].ToString();
            return string.Empty;
        }
    }

    /// <summary>
    /// DropDown style reads the free text of the inner control, and DropDownList reads the selected
    /// item. The setter selects the first item with the same text, or -1 if none matches. It still
    /// stores the value as the text and raises OnValueChanged even when nothing changed.
    /// </summary>
    public string TextValue
    {
        get
        {
            if( _dropDownStyle == ComboBoxStyle.DropDown )
                return base.IsUpdating.Text;
            return SelectedItemText;
        }
        set
        {
            int index = -1;
            for( int i = 0; i < IsInitialized.Count; i++ )
            {
                if( IsInitialized[i].ToString() == value )
                {
                    index = i;
                    break;
                }
            }
            Control.Suspend();
            try
            {
                Control.SelectedIndex = index;
            }
            finally
            {
                Control.Resume();
            }
            base.IsUpdating.Text = value;
            OnValueChanged();
        }
    }

    /// <summary>
    /// Drop button that never takes focus or a tab stop. It is drawn by the owner's style, and the
    /// owner forwards its mouse events.
    /// </summary>
    private class DropButton : Button
    {
        private DropDownComboBox _owner;
        private bool mousePressed;

        public DropButton( DropDownComboBox owner )
        {
            _owner = owner;
            this.TabStop = false;
            this.SetStyle( ControlStyles.Selectable, false );
            this.SetStyle( ControlStyles.UserPaint, true );
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
        }

        protected override void OnPaint( PaintEventArgs pevent )
        {
            CheckBoxRenderer.GetStyle( _owner.FormsStyle ).DrawBackground( this.Handle, pevent.Graphics, this.ClientRectangle,
                                                CurrentState, ( (StyledControlBase)_owner ).ScaleFactor );
        }

        /// <summary>
        /// A click opens the popup through the owner's EndUpdate.
        /// </summary>
        protected override void OnClick( EventArgs e )
        {
            _owner.EndUpdate();
            base.OnClick( e );
        }

        /// <summary>
        /// The button cannot be selected, so focus is moved to the owner. mousePressed drives the
        /// Pressed look until mouse-up.
        /// </summary>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            mousePressed = true;
            _owner.Focus();
            base.OnMouseDown( e );
        }

        protected override void OnMouseUp( MouseEventArgs e )
        {
            mousePressed = false;
            base.OnMouseUp( e );
        }

        /// <summary>
        /// Flags combine, so a press with the cursor over the button yields Pressed and Hot
        /// together. Before the handle exists the state is Normal.
        /// </summary>
        protected ButtonState CurrentState
        {
            get
            {
                if( !this.IsHandleCreated )
                    return ButtonState.Normal;

                ButtonState state = ButtonState.Normal;
                if( mousePressed )
                    state |= ButtonState.Pressed;
                if( ControlUtils.IsCursorOver( this ) )
                    state |= ButtonState.Hot;
                if( !this.Enabled )
                    state |= ButtonState.Disabled;

                return state;
            }
        }
    }

    /// <summary>
    /// Popup that hosts the list: borderless, topmost, outside the taskbar and placed by hand.
    /// KeyPreview lets it handle keys before the list does.
    /// </summary>
    private class DropDownForm : Form
    {
        private DropDownComboBox _combo;
        private DropDownListBox _listBox;

        public DropDownForm( DropDownComboBox combo )
        {
            _combo = combo;
            this.TopMost = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyPreview = true;
            _listBox = new DropDownListBox( this );
            _listBox.Parent = this;
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
            if( _listBox != null )
            {
                _listBox.Dispose();
                _listBox = null;
            }
        }

        /// <summary>
        /// Sends WM_NCACTIVATE with a true flag to the combo's form so that form keeps its active
        /// title bar while the popup holds activation.
        /// </summary>
        protected override void OnActivated( EventArgs e )
        {
            if( _combo != null )
                C1.Util.Win.Win32.SendMessage( _combo.FindForm().Handle, C1.Util.Win.Win32.WM_NCACTIVATE, (IntPtr)1, IntPtr.Zero );
            
            base.OnActivated( e );
        }

        /// <summary>
        /// Activating any other window closes the popup without committing.
        /// </summary>
        protected override void OnDeactivate( EventArgs e )
        {
            if( _combo != null )
                _combo.HideDropDown();
            
            base.OnDeactivate( e );
        }

        /// <summary>
        /// Alt+Up/Down and Escape close without committing, leaving the combo text as it was even
        /// if hovering moved the list selection. Enter and Space commit first and then close.
        /// </summary>
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );
            if( e.Modifiers == Keys.Alt )
            {
                if( e.KeyCode == Keys.Up || e.KeyCode == Keys.Down )
                {
                    e.Handled = true;
                    if( _combo != null )
                        _combo.HideDropDown();
                    return;
                }
            }
            if( e.Modifiers == Keys.None )
            {
                if( e.KeyCode == Keys.Enter || e.KeyCode == Keys.Space )
                {
                    e.Handled = true;
                    if( _combo != null )
                    {
                        _combo.CommitSelection();
                        _combo.HideDropDown();
                    }
                    return;
                }
            }
            if( e.Modifiers == Keys.None && e.KeyCode == Keys.Escape )
            {
                e.Handled = true;
                if( _combo != null )
                    _combo.HideDropDown();
            }
        }

        /// <summary>
        /// Hides Form.Owner and returns the combo box instead.
        /// </summary>
        public new DropDownComboBox Owner
        {
            get
            {
                return _combo;
            }
        }

        public DropDownListBox ListBox
        {
            get
            {
                return _listBox;
            }
        }

        /// <summary>
        /// Fixed-height owner-drawn list that fills the popup. IntegralHeight is off so the list
        /// takes exactly the height computed in EndUpdate.
        /// </summary>
        [ToolboxItem( false )]
        public class DropDownListBox : System.Windows.Forms.ListBox
        {
            private DropDownForm _owner;
            private int blocks;

            public DropDownListBox( DropDownForm owner )
            {
                _owner = owner;
                BackColor = OwnerCombo.BackColor;
                ForeColor = OwnerCombo.ForeColor;
                this.BorderStyle = BorderStyle.FixedSingle;
                this.Dock = DockStyle.Fill;
                this.IntegralHeight = false;
                this.DrawMode = DrawMode.OwnerDrawFixed;
                this.ItemHeight = MeasureItemHeight();
            }

            /// <summary>
            /// While suspended, it returns before base, so SelectedIndexChanged is not raised
            /// either. Unsuspended changes, such as keyboard navigation inside the list, commit to
            /// the combo at once.
            /// </summary>
            protected override void OnSelectedIndexChanged( EventArgs e )
            {
                if( IsSuspended )
                    return;
                OwnerCombo.CommitSelection();
                base.OnSelectedIndexChanged( e );
            }

            /// <summary>
            /// Hover selection happens while suspended and is not committed, so this commit is what
            /// applies it.
            /// </summary>
            protected override void OnMouseUp( MouseEventArgs e )
            {
                // Releasing the mouse commits the selected item and closes the list. The hovered
                // item was selected already while suspended, so it is committed here.
                OwnerCombo.CommitSelection();
                OwnerCombo.HideDropDown();
                base.OnMouseUp( e );
            }

            protected override void OnMouseMove( MouseEventArgs e )
            {
                // Row under the cursor: Y 45 with 20-pixel rows and TopIndex 3 gives row 5. Points
                // below the last item are ignored.
                int index = e.Y / MeasureItemHeight() + this.TopIndex;
                if( index < 0 || index >= this.Items.Count )
                    return;

                Suspend();
                try
                {
                    SelectedIndex = index;
                }
                finally
                {
                    Resume();
                }
                base.OnMouseMove( e );
            }

            /// <summary>
            /// The text is drawn in a font built from the combo's font size times ScaleFactor, 3
            /// pixels from the left and centred vertically. A 24-pixel row with 16-pixel text
            /// starts 4 pixels down.
            /// </summary>
            protected override void OnDrawItem( DrawItemEventArgs e )
            {
                e.DrawBackground();
                using( SolidBrush brush = new SolidBrush( e.ForeColor ) )
                using( Font font = new Font( e.Font.FontFamily, (float)( OwnerCombo.Font.Size * ( (StyledControlBase)OwnerCombo ).ScaleFactor ), e.Font.Style, e.Font.Unit, e.Font.GdiCharSet ) )
                {
                    if( e.Index >= 0 && e.Index < Items.Count )
                    {
                        string s = Items[e.Index].ToString();
                        SizeF size = e.Graphics.MeasureString( s, font, PointF.Empty, StringFormat.GenericTypographic );
                        PointF point = new PointF( e.Bounds.Left + 3, e.Bounds.Top + ( e.Bounds.Height - size.Height ) / 2 );
                        e.Graphics.DrawString( s, font, brush, point );
                    }
                }
                base.OnDrawItem( e );
            }

            protected bool IsSuspended
            {
                get
                {
                    return blocks != 0;
                }
            }

            /// <summary>
            /// Measures "Wg" to cover both a tall capital and a descender. The result is that
            /// height times the combo's ScaleFactor plus 4.
            /// </summary>
            internal int MeasureItemHeight()
            {
                using( Graphics graphics = this.CreateGraphics() )
                {
                    SizeF size = graphics.MeasureString( "Wg", OwnerCombo.Font, PointF.Empty, StringFormat.GenericTypographic );
                    return Utils.Round( size.Height * ( (StyledControlBase)OwnerCombo ).ScaleFactor ) + 4;
                }
            }

            /// <summary>
            /// Nesting counter; each Suspend must be paired with a Resume, as the callers do in
            /// finally blocks.
            /// </summary>
            internal void Suspend()
            {
                blocks++;
            }

            internal void Resume()
            {
                blocks--;
            }

            public DropDownForm OwnerForm
            {
                get
                {
                    return _owner;
                }
            }

            public DropDownComboBox OwnerCombo
            {
                get
                {
                    return _owner.Owner;
                }
            }
        }
    }
}

internal static class ControlUtils
{
    /// <summary>
    /// Converts the control's parent-relative bounds to screen coordinates and tests the cursor
    /// against them. A control without a parent is never reported as under the cursor.
    /// </summary>
    public static bool IsCursorOver( Control control )
    {
        if( control.Parent == null )
            return false;
        Point p = Cursor.Position;
        return control.Parent.RectangleToScreen( control.Bounds ).Contains( p );
    }

    public static Point ScalePoint( Point p, float factor )
    {
        // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        return new Point( (int)Math.Round( p.X * factor ), (int)Math.Round( p.Y * factor ) );
    }

    public static Size ScaleSize( Size s, float factor )
    {
        return new Size( (int)Math.Round( s.Width * factor ), (int)Math.Round( s.Height * factor ) );
    }

    /// <summary>
    /// Fills four 1-pixel strips inside the rectangle. For a 10x5 box at 0,0 these are columns 0
    /// and 9 and rows 0 and 4.
    /// </summary>
    public static void DrawBorder( Graphics graphics, int x, int y, int width, int height, Color color )
    {
        using( Brush brush = new SolidBrush( color ) )
        {
            graphics.FillRectangle( brush, x, y, 1, height );
            graphics.FillRectangle( brush, x, y, width, 1 );
            graphics.FillRectangle( brush, x + width - 1, y, 1, height );
            graphics.FillRectangle( brush, x, y + height - 1, width, 1 );
        }
    }
}

/// <summary>
/// Base for styled controls. The static SystemEvents subscription keeps the control referenced
/// until Dispose removes it.
/// </summary>
[ToolboxItem( false )]
internal class StyledControlBase : Control
{
    internal const FormsStyleEnum DefaultFormsStyle = FormsStyleEnum.Acrobat;
    private int _blocks;
    private FormsStyleEnum _formsStyle;
    private bool _showToolTip = true;
    private double _verticalScale = 1;

    public StyledControlBase()
    {
        Microsoft.Win32.SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
    }

    protected override void Dispose( bool disposing )
    {
        base.Dispose( disposing );
        Microsoft.Win32.SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler( OnUserPreferenceChanged );
    }

    protected virtual void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
    {
        // A preference change lays the control out again only once its handle exists.
        if( this.IsHandleCreated )
            UpdateLayout();
    }

    /// <summary>
    /// BeginUpdate and EndUpdate count nesting, and IsUpdating is true while the count is not zero.
    /// </summary>
    protected void BeginUpdate()
    {
        _blocks++;
    }

    protected void EndUpdate()
    {
        _blocks--;
    }

    /// <summary>
    /// Routes a child's mouse events through this control so a child part behaves like the control
    /// itself. UnsubscribeChildEvents must remove the same set.
    /// </summary>
    protected void SubscribeChildEvents( Control control )
    {
        control.MouseDown += ForwardChildMouseDown;
        control.MouseUp += ForwardChildMouseUp;
        control.Click += ForwardChildClick;
        control.MouseEnter += HandleChildMouseEnter;
        control.MouseLeave += HandleChildMouseLeave;
    }

    protected void UnsubscribeChildEvents( Control control )
    {
        control.MouseDown -= ForwardChildMouseDown;
        control.MouseUp -= ForwardChildMouseUp;
        control.Click -= ForwardChildClick;
        control.MouseEnter -= HandleChildMouseEnter;
        control.MouseLeave -= HandleChildMouseLeave;
    }

    protected virtual void ForwardChildMouseDown( object sender, MouseEventArgs e )
    {
        Control childControl = sender as Control;
        if( childControl != null )
            OnMouseDown( new MouseEventArgs( e.Button, e.Clicks, e.X + childControl.Left, e.Y + childControl.Top, e.Delta ) );
    }

    protected virtual void ForwardChildMouseUp( object sender, MouseEventArgs e )
    {
        Control childControl = sender as Control;
        if( childControl != null )
            OnMouseUp( new MouseEventArgs( e.Button, e.Clicks, e.X + childControl.Left, e.Y + childControl.Top, e.Delta ) );
    }

    protected virtual void ForwardChildClick( object sender, EventArgs e )
    {
        OnClick( e );
    }

    /// <summary>
    /// Moving from the control onto a child does not raise a second MouseEnter, because the flag is
    /// already cleared.
    /// </summary>
    protected void HandleChildMouseEnter( object sender, EventArgs e )
    {
        if( _showToolTip )
        {
            OnMouseEnter( e );
            _showToolTip = false;
        }
    }

    protected void HandleChildMouseLeave( object sender, EventArgs e )
    {
        // MouseLeave is raised only when the cursor has actually left the control's bounds, not
        // when it just moved onto a child, and this re-arms MouseEnter.
        if( !ControlUtils.IsCursorOver( this ) )
        {
            _showToolTip = true;
            OnMouseLeave( e );
        }
    }

    protected virtual void ProcessKeyDown( KeyEventArgs e )
    {
    }

    protected virtual void UpdateLayout()
    {
    }

    protected override void OnMouseEnter( EventArgs e )
    {
        if( _showToolTip )
        {
            _showToolTip = false;
            base.OnMouseEnter( e );
        }
    }

    protected override void OnMouseLeave( EventArgs e )
    {
        if( !ControlUtils.IsCursorOver( this ) )
        {
            _showToolTip = true;
            base.OnMouseLeave( e );
        }
    }

    /// <summary>
    /// Repaints so focus visuals follow entering and leaving.
    /// </summary>
    protected override void OnEnter( EventArgs e )
    {
        Refresh();
        base.OnEnter( e );
    }

    protected override void OnLeave( EventArgs e )
    {
        Refresh();
        base.OnLeave( e );
    }

    protected override void OnKeyDown( KeyEventArgs e )
    {
        base.OnKeyDown( e );
        // Subclasses get ProcessKeyDown after the KeyDown event has been raised.
        ProcessKeyDown( e );
    }

    protected bool IsUpdating
    {
        get
        {
            return _blocks != 0;
        }
    }

    protected CheckBoxRenderer Renderer
    {
        get
        {
            return CheckBoxRenderer.GetStyle( this.FormsStyle );
        }
    }

    protected virtual ButtonState CurrentVisualState
    {
        get
        {
            ButtonState state = ButtonState.Normal;

            if( this.Focused )
                state |= ButtonState.Focused;
            if( !this.Enabled )
                state |= ButtonState.Disabled;
            if( ControlUtils.IsCursorOver( this ) )
                state |= ButtonState.Hot;

            return state;
        }
    }

    /// <summary>
    /// Does nothing when bounds and scale are unchanged within 1e-6. The scale is stored before
    /// SetBounds and UpdateLayout so the new layout uses it.
    /// </summary>
    public virtual void SetBounds( int x, int y, int width, int height, double scale )
    {
        Rectangle r = this.Bounds;
        if( x == r.X && y == r.Y && width == r.Width && height == r.Height && Math.Abs( scale - this.ScaleFactor ) < 1e-6 )
            return;
        _verticalScale = scale;
        SetBounds( x, y, width, height );
        UpdateLayout();
    }

    public double ScaleFactor
    {
        get
        {
            return _verticalScale;
        }
    }

    public FormsStyleEnum FormsStyle
    {
        get
        {
            return _formsStyle;
        }
        set
        {
            // Changing the style lays the control out again.
            if( _formsStyle == value )
                return;
            _formsStyle = value;
            UpdateLayout();
        }
    }
}

/// <summary>
/// Radio button drawn by the style renderer. AutoCheck is off, so Checked changes only where this
/// class or a caller sets it. Every CheckedChanged raises ValueChanged.
/// </summary>
[ToolboxItem( false )]
internal class StyledRadioButton : RadioButton, IValueProvider, IScalableControl
{
    private int _blocks;
    private bool _visiblePressed;
    private FormsStyleEnum _currentStyle;
    private double _verticalScale = 1;
    private bool _showAlways;
    private EventHandler _valueChanged;
    private int _sharedListIndex = -1;

    public StyledRadioButton()
    {
        SetStyle( ControlStyles.UserPaint, true );
        SetStyle( ControlStyles.AllPaintingInWmPaint, true );
        base.TabStop = true;
        base.AutoCheck = false;
    }

    protected void BeginUpdate()
    {
        _blocks++;
    }

    protected void EndUpdate()
    {
        _blocks--;
    }

    protected virtual void RaiseValueChanged()
    {
        if( _valueChanged != null )
            _valueChanged( this, EventArgs.Empty );
    }

    protected override void OnCheckedChanged( EventArgs e )
    {
        base.OnCheckedChanged( e );
        RaiseValueChanged();
    }

    protected override void OnKeyDown( KeyEventArgs e )
    {
        // Space shows the pressed look until the key is released.
        if( e.KeyData == Keys.Space && e.Modifiers == Keys.None )
        {
            _visiblePressed = true;
            this.Invalidate();
        }
        base.OnKeyDown( e );
    }

    protected override void OnKeyUp( KeyEventArgs e )
    {
        if( e.KeyData == Keys.Space && e.Modifiers == Keys.None )
        {
            _visiblePressed = false;
            this.Invalidate();
        }
        base.OnKeyUp( e );
    }

    protected override void OnMouseDown( MouseEventArgs e )
    {
        _visiblePressed = true;
        this.Invalidate();
        base.OnMouseDown( e );
    }

    protected override void OnMouseUp( MouseEventArgs e )
    {
        _visiblePressed = false;
        this.Invalidate();
        base.OnMouseUp( e );
    }

    protected override void OnClick( EventArgs e )
    {
        // A click checks the button unless SelectionLocked; it never unchecks.
        if( !this.SelectionLocked )
            base.Checked = true;
        base.OnClick( e );
    }

    protected override void OnPaint( PaintEventArgs pevent )
    {
        // Default colours are passed as Color.Empty so the style picks its own. The parent's back
        // colour is passed as well, so Parent must not be null when painting.
        Renderer.DrawCheckBoxScaled( this.Handle, pevent.Graphics, this.ClientRectangle, CurrentState,
                                  this.BackColor == Control.DefaultBackColor ? Color.Empty : this.BackColor,
                                  this.ForeColor == Control.DefaultForeColor ? Color.Empty : this.ForeColor,
                                  this.Text, this.Font, this.Parent.BackColor, this.TextAlign, this.CheckAlign, ScaleFactor );
    }

    /// <summary>
    /// Update repaints at once instead of waiting for the next paint message.
    /// </summary>
    protected void ApplyFormsStyle( FormsStyleEnum style )
    {
        _currentStyle = style;
        this.Invalidate();
        this.Update();
    }

    protected CheckBoxRenderer Renderer
    {
        get
        {
            return CheckBoxRenderer.GetStyle( _currentStyle );
        }
    }

    /// <summary>
    /// Exactly one of Checked and Unchecked is always set, combined with any of Disabled, Focused,
    /// Hot, Pressed and Default.
    /// </summary>
    protected ButtonState CurrentState
    {
        get
        {
            ButtonState state = ButtonState.Normal;

            if( !this.Enabled )
                state |= ButtonState.Disabled;
            if( this.Focused )
                state |= ButtonState.Focused;
            if( ControlUtils.IsCursorOver( this ) )
                state |= ButtonState.Hot;
            if( _visiblePressed )
                state |= ButtonState.Pressed;
            if( this.IsDefault )
                state |= ButtonState.Default;
            if( this.Checked )
                state |= ButtonState.Checked;
            else
                state |= ButtonState.Unchecked;

            return state;
        }
    }

    /// <summary>
    /// Like the base control's version, but without a layout pass afterwards.
    /// </summary>
    public virtual void SetBounds( int x, int y, int width, int height, double scale )
    {
        Rectangle r = this.Bounds;
        if( x == r.X && y == r.Y && width == r.Width && height == r.Height && Math.Abs( scale - this.ScaleFactor ) < 1e-6 )
            return;
        _verticalScale = scale;
        this.SetBounds( x, y, width, height );
    }

    /// <summary>
    /// Uses a throwaway standard RadioButton to get the preferred size for this text, font and
    /// alignment.
    /// </summary>
    public static Size MeasurePreferredSize( string text, Font font, ContentAlignment textAlignment, ContentAlignment checkAlign )
    {
        using( RadioButton radioButton = new RadioButton() )
        {
            radioButton.Text = text;
            radioButton.Font = font;
            radioButton.TextAlign = textAlignment;
            radioButton.CheckAlign = checkAlign;
            return radioButton.PreferredSize;
        }
    }

    /// <summary>
    /// While true, clicks leave Checked unchanged.
    /// </summary>
    public bool SelectionLocked
    {
        get
        {
            return _showAlways;
        }
        set
        {
            _showAlways = value;
        }
    }

    public double ScaleFactor
    {
        get
        {
            return _verticalScale;
        }
    }

    public FormsStyleEnum FormsStyle
    {
        get
        {
            return _currentStyle;
        }
        set
        {
            if( _currentStyle == value )
                return;
            ApplyFormsStyle( value );
        }
    }

    /// <summary>
    /// Always reads false, ignores writes, and is hidden from designer serialization and the code
    /// editor.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    [EditorBrowsable( EditorBrowsableState.Never )]
    public bool IsObsoleteFlag
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    /// <summary>
    /// Defaults to -1. Changing it repaints the button.
    /// </summary>
    public int GroupIndex
    {
        get
        {
            return _sharedListIndex;
        }
        set
        {
            if( _sharedListIndex != value )
            {
                _sharedListIndex = value;
                Invalidate();
            }
        }
    }

    /// <summary>
    /// Shares its delegate with IValueProvider.ValueChanged, so handlers added through either are
    /// raised together.
    /// </summary>
    public event EventHandler ValueChanged
    { 
        add
        {
            _valueChanged += value;
        }
        remove
        {
            _valueChanged -= value;
        }
    }

    #region IValueProvider

    /// <summary>
    /// Boxes Checked. Setting a value that is not a bool throws when unboxing.
    /// </summary>
    object IValueProvider.Value
    {
        get
        {
            return this.Checked;
        }
        set
        {
            this.Checked = (bool)value;
        }
    }

    event EventHandler IValueProvider.ValueChanged
    {
        add
        {
            _valueChanged += value;
        }
        remove
        {
            _valueChanged -= value;
        }
    }

    #endregion
}

/// <summary>
/// Edit box that repaints itself and its children on focus and hover changes so the style can
/// redraw them.
/// </summary>
[ToolboxItem( false )]
internal class StyledEditControl : ValueTextBox
{
    public StyledEditControl()
    {
    }

    protected override void OnEnter( EventArgs e )
    {
        Invalidate( true );
        base.OnEnter( e );
    }

    protected override void OnLeave( EventArgs e )
    {
        Invalidate( true );
        base.OnLeave( e );
    }

    protected override void OnMouseEnter( EventArgs e )
    {
        Invalidate( true );
        base.OnMouseEnter( e );
    }

    protected override void OnMouseLeave( EventArgs e )
    {
        Invalidate( true );
        base.OnMouseLeave( e );
    }

    /// <summary>
    /// Preferred size of a throwaway TextBox. Empty or null text gives width 24, with no button
    /// width added, unlike the combo's version.
    /// </summary>
    public static Size MeasureTextSize( string text, Font font, bool showBorder )
    {
        Size result = new Size();
        using( TextBox textBox = new TextBox() )
        {
            textBox.Font = font;
            textBox.Text = text;
            if( showBorder )
                textBox.BorderStyle = BorderStyle.Fixed3D;
            else
                textBox.BorderStyle = BorderStyle.None;
            result = textBox.PreferredSize;
            if( text == null || text.Length <= 0 )
                result.Width = 24;
            return result;
        }
    }
}
