/*
 * Links one render input fragment in a document preview to a WinForms control hosted on the
 * preview pane. PlaceControl creates the control from the fragment's render input on first use,
 * forwards its focus, mouse, click and key events to the viewer as user actions, and sizes it to a
 * rectangle. Values are copied both ways through IValueProvider, and two counters stop a copy from
 * echoing back. The owning collection is set through IOwnedCollectionItem and leads to the viewer;
 * Dispose unhooks the handlers and releases the control.
 */
using C1.FenleVel;
using C1.FenleVel.Scripting;
using C1.Win.FenleVel;
using System;
using System.Drawing;
using System.Windows.Forms;

// this class represents a render input fragment in the preview
internal class FragmentControl : IOwnedCollectionItem, IDisposable
{
    /// <summary>
    /// Set only through IOwnedCollectionItem.Owner; while it is null, Viewer is null and the focus
    /// handlers do nothing.
    /// </summary>
    private RenderInputCollection _owner;
    private RenderInputFragment _fragment;
    private Control _control;
    /// <summary>
    /// Reentrancy counters: _valueChanging is nonzero while a control value is being written into
    /// the fragment, and _valueChangingFromControl is nonzero while a fragment value is being
    /// written into the control.
    /// </summary>
    private int _valueChanging;
    private int _valueChangingFromControl;

    public FragmentControl(RenderInputFragment fragment)
    {
        _fragment = fragment;
        // Attaches only if the render input implements IValueProvider; otherwise fragment changes
        // never reach the control.
        FragmentValueChanged += OnValueChanging;
    }

    ~FragmentControl()
    {
        // Managed members belong to the UI thread and may already be finalized, so nothing is
        // released here; callers release them through Dispose.
    }

    /// <summary>
    /// Mouse and click actions are queued on the viewer, while OnEntered and OnLeaved execute Enter
    /// and Leave at once; with no viewer the action is dropped.
    /// </summary>
    private void NotifyUserAction(UserActionEnum userAction)
    {
        if (Viewer != null)
            Viewer.QueueUserAction(userAction, RenderInput);
    }

    /// <summary>
    /// Example: the user edits the control, which raises ControlValueChanged; _valueChanging
    /// becomes 1 while FragmentValue is set, so the fragment's own ValueChanged reaches
    /// OnValueChanging and returns there instead of writing the value back into the control.
    /// </summary>
    private void OnControlValueChanging(object sender, EventArgs e)
    {
        if (_valueChangingFromControl != 0)
            return;

        _valueChanging++;
        FragmentValue = ControlValue;
        _valueChanging--;
    }

    private void OnValueChanging(object sender, EventArgs e)
    {
        if (_valueChanging != 0)
            return;

        _valueChangingFromControl++;
        ControlValue = FragmentValue;
        _valueChangingFromControl--;
    }

    private void OnEntered(object sender, EventArgs e)
    {
        // Makes this the collection's current item, clears the preview selection when the render
        // input asks for it, and shows its status text before running Enter.
        if (_owner != null)
        {
            _owner.CurrentItem = this;
            if (Viewer != null)
            {
                if (RenderInput.IsResetSelectionNeeded())
                    Viewer.Preview.SelectionClear();
                Viewer.Preview.StatusText = RenderInput.StatusText;
                Viewer.ExecuteUserAction(UserActionEnum.Enter, RenderInput);
            }
        }
    }

    private void OnLeaved(object sender, EventArgs e)
    {
        if (_owner != null)
        {
            // Clears CurrentItem only if it still points here, so a current item set by another
            // fragment is kept.
            if (_owner.CurrentItem == this)
                _owner.CurrentItem = null;
            if (Viewer != null)
                Viewer.ExecuteUserAction(UserActionEnum.Leave, RenderInput);
        }
    }

    private void OnMouseDown(object sender, MouseEventArgs e)
    {
        NotifyUserAction(UserActionEnum.MouseDown);
    }

    private void OnMouseUp(object sender, MouseEventArgs e)
    {
        NotifyUserAction(UserActionEnum.MouseUp);
    }

    private void OnMouseEnter(object sender, EventArgs e)
    {
        NotifyUserAction(UserActionEnum.MouseEnter);
    }

    private void OnMouseLeave(object sender, EventArgs e)
    {
        NotifyUserAction(UserActionEnum.MouseLeave);
    }

    private void OnClick(object sender, EventArgs e)
    {
        NotifyUserAction(UserActionEnum.Click);
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Plain Escape sends focus back to the preview pane and marks the key handled; modified
        // Escape passes through.
        if (e.Modifiers == Keys.None && e.KeyCode == Keys.Escape && Viewer != null)
        {
            Viewer.Preview.Focus();
            e.Handled = true;
        }
    }

    // IDisposable
    public void Dispose()
    {
        if (_control != null)
        {
            // Detaching the parent removes the control from the preview pane's Controls.
            _control.Parent = null;
            _control.Enter -= OnEntered;
            _control.Leave -= OnLeaved;
            _control.Click -= OnClick;
            _control.MouseEnter -= OnMouseEnter;
            _control.MouseLeave -= OnMouseLeave;
            _control.MouseDown -= OnMouseDown;
            _control.MouseUp -= OnMouseUp;
            _control.KeyDown -= OnKeyDown;
            // Must run before _control is set to null, because the accessor finds the provider
            // through _control.
            ControlValueChanged -= OnControlValueChanging;

            if (Viewer != null)
                Viewer.Preview.ToolTip.SetToolTip(_control, null);
            _control.Dispose();
            _control = null;
            if (_owner != null && _owner.CurrentItem == this)
                _owner.CurrentItem = null;
        }
        if (_fragment != null)
        {
            // Removed while _fragment is still set, because the accessor reaches the provider
            // through RenderInput, which reads _fragment.
            FragmentValueChanged -= OnValueChanging;
            _fragment = null;
        }
    }

    /// <summary>
    /// Can be called again on later layouts: the control is created and wired only the first time,
    /// its bounds are set on every call, and it is added to the pane only when it has no parent.
    /// </summary>
    public void PlaceControl(FenleVelPane preview, Rectangle rect)
    {
        if (_control == null)
        {
            _control = RenderInput.CreateControl(Fragment);
            _control.Enter += OnEntered;
            _control.Leave += OnLeaved;
            _control.Click += OnClick;
            _control.MouseEnter += OnMouseEnter;
            _control.MouseLeave += OnMouseLeave;
            _control.MouseDown += OnMouseDown;
            _control.MouseUp += OnMouseUp;
            _control.KeyDown += OnKeyDown;
            ControlValueChanged += OnControlValueChanging;

            preview.ToolTip.SetToolTip(_control, RenderInput.ToolTip);
        }

        // Controls implementing IScalableControl also get the pane's zoom factor; any other
        // control takes the rectangle as given.
        if (_control is IScalableControl)
            ((IScalableControl)_control).SetBounds(rect.X, rect.Y, rect.Width, rect.Height, preview.ZoomFactor);
        else
            _control.Bounds = rect;

        if (_control.Parent == null)
            preview.Controls.Add(_control);
    }

    public RenderInputCollection Host
    {
        get { return _owner; }
    }
    public Control HostedControl
    {
        get { return _control; }
    }
    public C1DocumentPreviewHandler Viewer
    {
        // Null whenever no owning collection is set.
        get { return _owner != null ? _owner.HostOwner : null; }
    }
    public RenderInputBase RenderInput
    {
        get { return _fragment.RenderObject; }
    }
    public RenderInputFragment Fragment
    {
        get { return _fragment; }
    }
    public C1Page Page
    {
        get { return _fragment.PageArea.Page; }
    }
    public int PageIndex
    {
        get { return Page.Index; }
    }
    public RectangleD InnerBounds
    {
        get { return _fragment.InnerBoundsOnPage; }
    }
    /// <summary>
    /// Reads null, and ignores writes, when the render input does not implement IValueProvider.
    /// </summary>
    public object FragmentValue
    {
        get
        {
            IValueProvider valueProvider = RenderInput as IValueProvider;
            return valueProvider != null ? valueProvider.Value : null;
        }
        set
        {
            IValueProvider valueProvider = RenderInput as IValueProvider;
            if (valueProvider != null)
                valueProvider.Value = value;
        }
    }

    public event EventHandler FragmentValueChanged
    {
        add
        {
            IValueProvider valueProvider = RenderInput as IValueProvider;
            if (valueProvider != null)
                valueProvider.ValueChanged += value;
        }
        remove
        {
            IValueProvider valueProvider = RenderInput as IValueProvider;
            if (valueProvider != null)
                valueProvider.ValueChanged -= value;
        }
    }

    /// <summary>
    /// Also reads null and ignores writes before PlaceControl has created the control or after
    /// Dispose.
    /// </summary>
    public object ControlValue
    {
        get
        {
            IValueProvider valueProvider = _control as IValueProvider;
            return valueProvider != null ? valueProvider.Value : null;
        }
        set
        {
            IValueProvider valueProvider = _control as IValueProvider;
            if (valueProvider != null)
                valueProvider.Value = value;
        }
    }

    public event EventHandler ControlValueChanged
    {
        add
        {
            IValueProvider valueProvider = _control as IValueProvider;
            if (valueProvider != null)
                valueProvider.ValueChanged += value;

        }
        remove
        {
            IValueProvider valueProvider = _control as IValueProvider;
            if (valueProvider != null)
                valueProvider.ValueChanged -= value;
        }
    }
    object IOwnedCollectionItem.Owner
    {
        get { return _owner; }
        set { _owner = (RenderInputCollection)value; }
    }
}
