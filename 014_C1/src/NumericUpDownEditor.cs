/*
 * Adapts an input text box to numeric editing with up/down stepping. A NumericInputController
 * built over this editor handles keystrokes, value extraction and text display while editing, and
 * calls back through the INumericEditor members. The owning NumericHost is captured when the
 * editor session is set; it supplies the culture and raises the up/down click event. A step parses
 * the current value, lets event handlers cancel it through Handled, then adds or subtracts
 * Increment, which is converted whenever it or DataType changes. Undo, cut and copy messages go to
 * the controller's engine while it is editing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.Input;
using C1.Win.Input.Base.Editors;
using C1.Win.Input.Localization;
using C1.Win.Input.Validation;

internal class NumericUpDownEditor : InputTextEditor, INumericEditor, IUpDownEditor, IEditorHost
{
    #region Fields ********************************************************

    /// <summary>
    /// Created in the constructor with this editor as its callback target, so it exists for every
    /// later member call.
    /// </summary>
    readonly NumericInputController _inputBusiness;
    /// <summary>
    /// Set only in SetEditorSession and null until then, so CultureInfo and the Step methods depend
    /// on a session having been set.
    /// </summary>
    NumericHost _ownerControl;

    /// <summary>
    /// Tracks whether the trimmed text starts with a minus sign; OnTextChanged updates it only for
    /// signed data types.
    /// </summary>
    bool _negative;
    /// <summary>
    /// _mouseDown lets OnMouseUp ignore an up event with no matching down; _dblClick carries a
    /// double-click from OnMouseDown to OnMouseUp so the whole text is selected again after the
    /// base mouse-up handling.
    /// </summary>
    bool _mouseDown = false;
    bool _dblClick = false;

    /// <summary>
    /// Step used by StepUp, StepDown and DoUpdown; starts as decimal one and is converted whenever
    /// DataType changes.
    /// </summary>
    object _increment = decimal.One;

    #endregion

    #region Constructor

    public NumericUpDownEditor()
    {
        _inputBusiness = new NumericInputController(this);
    }

    #endregion

    #region INumericEditor implementation

    int INumericEditor.GetMaxLength()
    {
        // A non-positive MaxLength maps to int.MaxValue rather than a zero limit, e.g. 0 gives
        // int.MaxValue and 10 gives 10.
        if (MaxLength <= 0)
            return int.MaxValue;
        return MaxLength;
    }

    void INumericEditor.ShowText(string value, bool empty)
    {
        SetBaseText(value, empty);
    }

    bool INumericEditor.HideInvalidData()
    {
        return false;
    }

    System.Globalization.CultureInfo INumericEditor.CultureInfo
    {
        get
        {
            // Read from the owning host, so it needs SetEditorSession to have run with a
            // NumericHost sender.
            return _ownerControl.CultureInfo;
        }
    }

    int INumericEditor.SelectionStart
    {
        get
        {
            return base.SelectionStart;
        }
    }

    void INumericEditor.SelectAll()
    {
        base.SelectAll();
    }

    void INumericEditor.Select(int start, int length)
    {
        base.Select(start, length);
    }

    #endregion

    #region IEditorHost implementation

    object IEditorHost.Tag
    {
        get
        {
            return base.Tag;
        }
        set
        {
            base.Tag = value;
        }
    }

    bool IEditorHost.TabStop
    {
        get
        {
            return base.TabStop;
        }
        set
        {
            base.TabStop = value;
        }
    }

    #endregion

    #region Properties *****************************************************rem

    public NumericInputController Behavior
    {
        get
        {
            return _inputBusiness;
        }
    }

    public object Increment
    {
        get
        {
            return _increment;
        }
        set
        {
            // Compares references, so assigning a new boxed value runs the checks below even when
            // it equals the current one.
            if (_increment != value)
            {
                // Values that NullValues treats as null are rejected with an InvalidCastException.
                if (NullValues.IsNull(value))
                    throw new InvalidCastException(Strings.ExceptionMessages.DBNullArg);

                Type valueType = value.GetType();
                Type dataType = base.DataType;
                // A value already of DataType, or any value when DataType is object, is stored as
                // is; otherwise it is converted with the editor's culture, e.g. an int increment
                // on a decimal editor goes through ValueConverter.ConvertType.
                if (valueType.Equals(dataType) || dataType.Equals(typeof(object)))
                {
                    _increment = value;
                    return;
                }
                _increment = value != null ? ValueConverter.ConvertType(value, dataType, CultureInfo) : null;
            }
        }
    }
    #endregion

    #region Public methods *************************************************rem

    /// <summary>
    /// When focused, the step applies to the text being edited through DoUpdown; otherwise the
    /// owner's up/down event is raised first and, unless a handler sets Handled, Increment is added
    /// to the committed Value. A null result from AdvanceValue leaves Value unchanged.
    /// </summary>
    public virtual void StepUp()
    {
        UpDownButtonClickEventArgs e = new UpDownButtonClickEventArgs(1, false);

        if (Focused)
        {
            DoUpdown(e);
        }
        else
        {
            _ownerControl.RaiseUpDownButtonClick(e);
            if (!e.Handled)
            {
                object newVal = AdvanceValue(Value, true, Increment);
                if (newVal != null)
                    Value = newVal;
            }
        }
    }

    /// <summary>
    /// Unlike StepUp it ignores focus and always steps the committed Value by the given step; a
    /// null step falls back to Increment inside AdvanceValue.
    /// </summary>
    public void StepUpBy(object step)
    {
        UpDownButtonClickEventArgs e = new UpDownButtonClickEventArgs(1, false);

        _ownerControl.RaiseUpDownButtonClick(e);
        if (!e.Handled)
        {
            object newVal = AdvanceValue(Value, true, step);
            if (newVal != null)
                Value = newVal;
        }
    }

    /// <summary>
    /// Mirrors StepUp with a delta of -1 and subtraction.
    /// </summary>
    public virtual void StepDown()
    {
        UpDownButtonClickEventArgs e = new UpDownButtonClickEventArgs(-1, false);

        if (Focused)
        {
            DoUpdown(e);
        }
        else
        {
            _ownerControl.RaiseUpDownButtonClick(e);

            if (!e.Handled)
            {
                object newVal = AdvanceValue(Value, false, Increment);
                if (newVal != null)
                    Value = newVal;
            }
        }
    }

    /// <summary>
    /// Mirrors StepUpBy with subtraction; the event reports a delta of -1 so handlers see the
    /// direction.
    /// </summary>
    public void StepDownBy(object step)
    {
        UpDownButtonClickEventArgs e = new UpDownButtonClickEventArgs(-1, false);

        _ownerControl.RaiseUpDownButtonClick(e);
        if (!e.Handled)
        {
            object newVal = AdvanceValue(Value, false, step);
            if (newVal != null)
                Value = newVal;
        }
    }

    #endregion

    #region Properties *****************************************************


    public override Type DataType
    {
        get
        {
            return base.DataType;
        }
        set
        {
            // Convert.ChangeType is tried first, with ValueConverter.ConvertType as the fallback;
            // if both throw, the exception propagates and base.DataType keeps its old type.
            // Increment is converted before base.DataType is set, so it already has the new type
            // when the base setter runs.
            if (!base.DataType.Equals(value))
            {
                try
                {
                    _increment = Convert.ChangeType(_increment, value, CultureInfo);
                }
                catch (Exception)
                {
                    _increment = _increment != null ? ValueConverter.ConvertType(_increment, value, CultureInfo) : null;
                }
                base.DataType = value;
            }
        }
    }
    #endregion

    #region Overridden methods *********************************************

    protected override void OnTextChanged(EventArgs e)
    {
        if (NumericTypes.IsSigned(DataType))
        {
            // The sign is read from the trimmed text, e.g. "  -5" counts as negative.
            bool signed = Text.Trim().StartsWith("-");
            if (_negative != signed)
                _negative = signed;
        }

        // TextChanged is passed on only when the controller judges the current input valid, so
        // invalid intermediate text raises no event.
        if (_inputBusiness.IsInputValid())
        {
            base.OnTextChanged(e);
        }
    }

    #region PreParse

    protected override bool InitEmptyAndReset(string currentText, bool empty, bool dataChanged, out bool clearOnEmpty, out ErrorReason errorReason)
    {
        // Empty text skips the base checks: no error, and clearOnEmpty is true only when the data
        // has not changed. Non-empty text is handled by the base.
        if (empty)
        {
            clearOnEmpty = !dataChanged;
            errorReason = ErrorReason.None;
            return empty;
        }

        return base.InitEmptyAndReset(currentText, empty, dataChanged, out clearOnEmpty, out errorReason);
    }
    protected override bool IsDefaultPasing()
    {
        // The base default parsing is used only while the controller is not editing.
        return !_inputBusiness.IsEditing;
    }

    /// <summary>
    /// Takes the value from the controller instead of parsing the text, then runs pre-validation on
    /// its string form when validate is set. Returning true signals an error whose reason is in
    /// requiredError; any exception becomes a ParsingError with its message appended in
    /// parentheses, e.g. "Bad value" becomes "Bad value (message)".
    /// </summary>
    protected override bool TypedParsing(ref object newData, ErrorInfo errInfo, bool validate, out ErrorReason requiredError)
    {
        try
        {
            newData = _inputBusiness.GetValue();
            // The pre-validation message is copied in first so a failed check below reports it.
            errInfo.ErrorMessage = Session.PreValidation.ErrorMessage;

            if (validate
                && !Session.PreValidation.Validate(Convert.ToString(newData), errInfo))
            {
                requiredError = ErrorReason.PreValidationError;
                return true;
            }
        }
        catch (Exception ex)
        {
            errInfo.ErrorMessage = errInfo.ErrorMessage + " (" + ex.Message + ")";
            requiredError = ErrorReason.ParsingError;
            return true;
        }
        requiredError = ErrorReason.None;
        return false;
    }

    #endregion

    public override void UpdateText()
    {
        // While the controller is editing, the text it shows is not replaced by reformatted text
        // from Value.
        if (!_inputBusiness.IsEditing)
            base.UpdateText();
    }

    protected override bool UpdateValue()
    {
        // The controller is reconfigured from the session's edit format and DataType; if that
        // fails, false is returned and nothing is pushed to it. A lone "-" is committed instead of
        // being passed as a value, because it holds no number yet.
        if (_inputBusiness.TryConfigure(Session.EditFormat.FormatType, Session.EditFormat.CustomFormat, DataType))
        {
            if (Text == "-")
                _inputBusiness.Commit();
            else
                _inputBusiness.SetValue(GetInnerValue());
            return true;
        }
        return false;
    }

    protected override void StopEditing()
    {
        // The controller leaves editing before the base cleanup, so later UpdateText and
        // IsDefaultPasing calls take the non-editing path.
        _inputBusiness.IsEditing = false;
        base.StopEditing();
    }

    internal override void SetEditorSession(EditorControl sender)
    {
        base.SetEditorSession(sender);
        // The field becomes null when the sender is not a NumericHost.
        _ownerControl = sender as NumericHost;
    }

    #region Windows messages handling

    protected override void WndProc(ref Message m)
    {
        // Undo, cut and copy are consumed when the matching Msg_ helper handles them; every other
        // message, and these when unhandled, reach the base window procedure.
        switch (m.Msg)
        {
            case 0x0304:  // WM_UNDO
                if (Msg_Undo())
                    return;
                break;
            case 0x0300:  // WM_CUT
                if (Msg_Cut())
                    return;
                break;
            case 0x0301:  // WM_COPY
                if (Msg_Copy())
                    return;
                break;
        }
        base.WndProc(ref m);
    }

    #endregion

    protected override void UpdateDataType(Type value)
    {
        // Only the seven listed numeric types are applied; any other type is ignored without
        // error.
        if (value.Equals(typeof(byte))
            || value.Equals(typeof(decimal))
            || value.Equals(typeof(double))
            || value.Equals(typeof(short))
            || value.Equals(typeof(int))
            || value.Equals(typeof(long))
            || value.Equals(typeof(float))
            )
        {
            try
            {
                DataType = value;
            }
            catch (Exception)
            {
                // If the first set throws, Value is cleared to DBNull and the set is retried with
                // no value present.
                Value = DBNull.Value;
                DataType = value;
            }
        }
    }

    protected override void ProcessKeyDown(KeyEventArgs e)
    {
        base.ProcessKeyDown(e);

        // Controller key handling runs only for keys the base left unhandled and outside setup
        // mode.
        if (!e.Handled && !Session.SetupMode)
        {
            _inputBusiness.HandleKeyDown(e);
        }
    }

    protected override void ProcessKeyPress(KeyPressEventArgs e)
    {
        base.ProcessKeyPress(e);

        if (!e.Handled)
        {
            // These three control characters are left to the base handling and are not passed to
            // the controller.
            switch (e.KeyChar)
            {
                case '\x16':
                case '\x03':
                case '\x18':
                    break;
                default:
                    _inputBusiness.HandleKeyPress(e);
                    break;
            }
        }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        _mouseDown = true;
        base.OnMouseDown(e);
        _dblClick = false;
        // A left double-click (Clicks greater than 1) while editing selects all the text and flags
        // _dblClick; the flag is cleared on every down, so a single click resets it.
        if (!IsDisposed && _inputBusiness.IsEditing
            && e.Button == MouseButtons.Left
            && e.Clicks > 1)
        {
            SelectAll();
            _dblClick = true;
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // An up event with no recorded down event is ignored.
        if (!_mouseDown)
            return;
        _mouseDown = false;
        base.OnMouseUp(e);
        if (!IsDisposed && _inputBusiness.IsEditing
            && e.Button == MouseButtons.Left && _dblClick)
        {
            SelectAll();
            _dblClick = false;
        }
    }
    #endregion

    #region Implementation *************************************************

    private object AdvanceValue(object curVal, bool inc, object step)
    {
        // A null step falls back to Increment. A null or DBNull current value returns null, which
        // callers read as no step.
        if (step == null)
            step = Increment;
        Type baseType = base.DataType;

        if (curVal is DBNull)
            return null;

        if (inc)
            return curVal != null ? ValueConverter.Add(curVal, baseType, step) : null;
        return curVal != null ? ValueConverter.Subtract(curVal, baseType, step) : null;
    }

    /// <summary>
    /// Works on the text being edited: it is parsed without validation, and a parse error or null
    /// result ends the step silently before the event is raised. After handlers, Increment is added
    /// for a positive Delta or subtracted for a negative one, while a zero Delta moves nothing. The
    /// result must pass pre-validation on its string form and then post-validation before it is
    /// proposed; a rejected step changes nothing.
    /// </summary>
    private void DoUpdown(UpDownButtonClickEventArgs e)
    {
        // A clone keeps this trial parse's errors out of the session's own error info.
        ErrorInfo pei = Session.ErrorInfo.Clone();
        object newData;

        if (ParseContent(Text, out newData, pei, false) != ErrorReason.None || NullValues.IsNull(newData))
            return;

        _ownerControl.RaiseUpDownButtonClick(e);

        if (e.Handled)
            return;

        object newText = null;

        Type baseType = base.DataType;

        if (e.Delta > 0)
            newText = newData != null ? ValueConverter.Add(newData, baseType, Increment) : null;

        else if (e.Delta < 0)
            newText = newData != null ? ValueConverter.Subtract(newData, baseType, Increment) : null;

        if (newText != null)
        {
            //check if new valid
            pei = Session.ErrorInfo.Clone();
            if (!Session.PreValidation.Validate(Convert.ToString(newText), pei))
                return;

            if (!Session.PostValidation.Validate(newText, pei))
                return;

            SetProposedValue(newText);
            // In right-to-left layout the caret is placed after the last character.
            if (RightToLeft == RightToLeft.Yes)
                Select(Text.Length, 0);
        }
    }

    private bool Msg_Undo()
    {
        // Undo and cut change the text, so they are handled only when the editor is not ReadOnly
        // and the controller is editing; returning false passes the message to the base.
        if (!ReadOnly && _inputBusiness.IsEditing)
        {
            _inputBusiness.Engine.Undo();
            return true;
        }
        return false;
    }

    private bool Msg_Cut()
    {
        if (!ReadOnly && _inputBusiness.IsEditing)
        {
            _inputBusiness.Engine.Cut();
            return true;
        }
        return false;
    }

    private bool Msg_Copy()
    {
        // Copy leaves the text unchanged, so only the editing state is checked.
        if (_inputBusiness.IsEditing)
        {
            _inputBusiness.Engine.Copy();
            return true;
        }
        return false;
    }
    #endregion
}
