/*
 * A WinForms date-time text box that keeps a field-based editing element in step with the base
 * input editor's value, text, keys, mouse and selection, plus the editor element and drop-down
 * view that create it. The text box builds its element in the constructor and hands it most date
 * logic, while the host set through SetHost supplies format, culture, parse options,
 * pre-validation and the initial field; SetHost must run before any member that reads the host.
 * When the element's ignoreselect flag is false, key handling and spinning first re-render the
 * text from Value through SetTextValue. DateEditView creates a DateTimeFieldEditorElement, which
 * in turn creates this text box.
 */
using C1.Util.Win;
using C1.Win.Calendar.DateEdit;
using C1.Win.Input;
using C1.Win.Input.Base.Editors;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Validation;
using C1.Win.Themes;
using System;
using System.Globalization;
using System.Windows.Forms;

#nullable disable

internal class DateTimeFieldTextBox : InputTextEditor, IDateEditPropsHost, IDateEdit, IDateTimeFieldPropsHost
{
    /// <summary>
    /// Windows messages that WndProc looks at before passing every message on to the base handler.
    /// </summary>
    private const int WM_CUT = 0x0300;
    private const int EM_SETSEL = 0x00B1;
    private const int WM_CLEAR = 0x0303;
    /// <summary>
    /// Measured in DateTime ticks of 100 ns, so 3,000,000 ticks is 0.3 seconds; OnMouseDown uses it
    /// as a grace period after the control gets focus.
    /// </summary>
    private const long selectdelay = 3000000L;

    /// <summary>
    /// Supplies format type, custom format, parse info, pre-validation, culture, calendar and
    /// initial field; it is read without a null check.
    /// </summary>
    private IDateTimeFieldHost host;
    private DateTimeFieldElement textbox;
    /// <summary>
    /// Holds the last DateTime assigned through Value and takes precedence over base.Value in the
    /// getter; any non-DateTime assignment resets it to null.
    /// </summary>
    private DateTime? valuetime;
    private bool mousedown;
    private bool dblclick;
    /// <summary>
    /// True only while the explicit IDateTimeFieldPropsHost.Select runs, so WndProc does not report
    /// that call's own EM_SETSEL as a user field change.
    /// </summary>
    private bool selectcaller;
    private long enterticks;
    private long mousedownticks;
    /// <summary>
    /// Holds SkipReadOnly between HandleSettingText and HandleSetText, which must run as a pair.
    /// </summary>
    private bool savedSkipReadOnly;

    public DateTimeFieldTextBox()
    {
        this.textbox = new DateTimeFieldEditElement(this);
    }

    public void SetHost(IDateTimeFieldHost dm)
    {
        this.host = dm;
    }
    public void SetText(string s)
    {
        SetBaseText(s, true);
    }

    /// <summary>
    /// DateTime values come back unchanged and other IConvertible values are converted with the
    /// control's CultureInfo; in both cases convert is false. Null, DBNull, values that are not
    /// IConvertible and failed conversions fall through to a substitute date with convert set to
    /// true. For example, DBNull returns DateTime.Now unless the host's parse style includes
    /// NoCurrentDateDefault, in which case it returns DateTime.MinValue.
    /// </summary>
    private DateTime ConvertValueToDateTime(object value, out bool convert)
    {
        if (value is DateTime)
        {
            DateTime dt = (DateTime)value;
            convert = false;
            return dt;
        }
        else if (value is IConvertible && value != DBNull.Value)
        {
            try
            {
                convert = false;
                return Convert.ToDateTime(value, CultureInfo);
            }
            catch (Exception)
            {
            }
        }

        if ((this.host.ParseInfo.DateTimeStyle & DateTimeStyles.NoCurrentDateDefault) != DateTimeStyles.NoCurrentDateDefault)
        {
            convert = true;
            return DateTime.Now;
        }
        else
        {
            convert = true;
            return DateTime.MinValue;
        }
    }

    /// <summary>
    /// Renders any value into the element; the convert flag tells the element whether the date is a
    /// substitute rather than the real value.
    /// </summary>
    private void SetTextValue(object value)
    {
        bool convert;
        DateTime din = ConvertValueToDateTime(value, out convert);
        this.textbox.SetText(din, convert);
    }

    /// <summary>
    /// With Default, an already selected field is kept, then the host's initial field is tried. Any
    /// other field is selected directly; a failed selection falls back to DayOfMonth.
    /// </summary>
    private bool CanSpin(DateTimeField field)
    {
        if (field == DateTimeField.Default)
        {
            if (this.textbox.HasSelectedField || this.textbox.SelectField(this.host.InitialField, false))
                return true;
        }
        else if (this.textbox.SelectField(field, false))
            return true;
        // Returns this fallback result unchanged, so false means no field could be selected and
        // the callers skip spinning.
        return this.textbox.SelectField(DateTimeField.DayOfMonth, false);
    }

    public override string SelectedText
    {
        get { return base.SelectedText; }
        set
        {
            // Clearing ignoreselect before the base setter means a later UpdateText call takes the
            // full reformat branch instead of only refreshing the mask.
            this.textbox.ignoreselect = false;
            base.SelectedText = value;
        }
    }

    public override object Value
    {
        get
        {
            DateTime? time = this.valuetime; 
            return time.HasValue ? time.GetValueOrDefault() : base.Value;
        }
        set 
        {
            // notSelect is raised only while the base setter runs in edit mode with ignoreselect
            // set, and it is reset right after.
            this.textbox.notSelect = this.textbox.ignoreselect && EditMode;
            if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                this.valuetime = new DateTime?(dt);
            }
            else
            {
                this.valuetime = null;
            }

            base.Value = value;
            this.textbox.notSelect = false;
        }
    }

    public override Type DataType
    {
        get { return base.DataType; }
        // Any type other than DateTime is ignored, so DataType cannot be moved away from dates.
        set
        {
            if (value == typeof(DateTime))
            {
                base.DataType = value;
            }
        }
    }

    protected override void OnTextChanged(EventArgs e)
    {
        // The base TextChanged event is raised only when the element reports that the change
        // should propagate.
        if (this.textbox.ProcessTextChanged())
            base.OnTextChanged(e);
    }

    /// <summary>
    /// Default parsing is used only when the element is not in ignoreselect mode.
    /// </summary>
    protected override bool IsDefaultPasing()
    {
        return !this.textbox.ignoreselect;
    }

    /// <summary>
    /// The date is read from the element rather than parsed from Text. Returning true with er set
    /// reports a failure: a FormatException replaces the message, and an InvalidCastException
    /// appends its text in parentheses to the existing message. When validate is true, the date is
    /// pre-validated as a string. Only a successful result reaches the base parser.
    /// </summary>
    protected override bool TypedParsing(ref object dataValue, ErrorInfo ibdef, bool validate, out ErrorReason er)
    {
        try
        {
            dataValue = this.textbox.GetDate();
            ibdef.ErrorMessage = this.host.PreValidation.ErrorMessage;
            if (validate)
            {
                if (!this.host.PreValidation.Validate(Convert.ToString(dataValue), ibdef))
                {
                    er = ErrorReason.PreValidation;
                    return true;
                }
            }
        }
        catch (FormatException ex)
        {
            ibdef.ErrorMessage = ex.Message;
            er = ErrorReason.TypeParsing;
            return true;
        }
        catch (InvalidCastException ex)
        {
            ibdef.ErrorMessage = ibdef.ErrorMessage + " (" + ex.Message + ")";
            er = ErrorReason.TypeParsing;
            return true;
        }
        return base.TypedParsing(ref dataValue, ibdef, validate, out er);
    }

    protected override bool UpdateValue()
    {
        // The format is refreshed before rendering so that the inner value is drawn with the
        // host's current FormatType and CustomFormat; the method always reports success.
        this.textbox.UpdateDateFormat(this.host.FormatType, this.host.CustomFormat);
        SetTextValue(GetInnerValue());
        return true;
    }

    public override void UpdateText()
    {
        // Null and DBNull go to the base text handling, and updates are skipped during
        // initialization.
        if (Value == null || Value is DBNull)
        {
            base.UpdateText();
            return;
        }

        if (Initialization) return;

        // InternalTextChanging is restored to its earlier value rather than cleared, so nested
        // calls keep the outer caller's state.
        bool bChanging = this.InternalTextChanging;
        this.InternalTextChanging = true;
        if (this.textbox.ignoreselect)
        {
            this.textbox.UpdateMask();
        }
        else
        {
            this.textbox.UpdateDateFormat(this.host.FormatType, this.host.CustomFormat);
            SetTextValue(GetInnerValue());
            this.textbox.ignoreselect = false;
        }
        this.InternalTextChanging = bChanging;
    }

    protected override void StopEditing()
    {
        this.textbox.ignoreselect = false;
        base.StopEditing();
    }

    protected override void WndProc(ref Message m)
    {
        switch (m.Msg)
        {
            case WM_CUT:
                if (!ReadOnly)
                    this.textbox.ProcessCut();
                break;

            case EM_SETSEL:
                if (!selectcaller)
                {
                    int selstart = Win32.LOWORDU(m.WParam);
                    // WParam carries the start and LParam the end of the selection, so this is a
                    // length: start 3 and end 5 give 2.
                    int selend = Win32.LOWORDU(m.LParam) - selstart;
                    if (selstart != this.SelectionStart)
                    {
                        // A moved selection start is passed to the element as a field change
                        // unless it is a select-all, meaning start 0 with the full text length.
                        if (selstart != 0 || selend != this.Text.Length)
                            this.textbox.OnSelectChange(selstart);
                    }
                }
                break;

            case WM_CLEAR:
                if (!ReadOnly)
                    this.textbox.ProcessClear();
                break;
        }

        base.WndProc(ref m);
    }

    protected override void HandleSettingText()
    {
        this.savedSkipReadOnly = this.textbox.SkipReadOnly;

        this.textbox.SkipReadOnly = false;
    }

    protected override void HandleSetText()
    {
        this.textbox.SkipReadOnly = this.savedSkipReadOnly;
    }

    protected override void ProcessKeyDown(KeyEventArgs e)
    {
        base.ProcessKeyDown(e);
        // host is cast to Control, so the host object must be a Control.
        if (e.Handled || IsDisposed || ((Control)this.host).IsDisposed)
            return;

        if (!this.textbox.ignoreselect)
            SetTextValue(Value);
        this.textbox.ProcessKeys(e);
    }

    protected override void ProcessKeyPress(KeyPressEventArgs e)
    {
        base.ProcessKeyPress(e);
        if (e.Handled || IsDisposed || ((Control)this.host).IsDisposed)
            return;

        switch (e.KeyChar)
        {
            // These control characters for copy, paste and cut are left out, so clipboard
            // shortcuts never reach the element's Keypress.
            case '\x0003': //control c
            case '\x0016': //control v
            case '\x0018': //control x
                break;
            default:
                if (!this.textbox.ignoreselect)
                    SetTextValue(Value);
                this.textbox.Keypress(e);
                break;
        }
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);
        // The entry time is compared with the mouse-down time in OnMouseDown.
        this.enterticks = DateTime.Now.Ticks;
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        this.mousedown = true;

        base.OnMouseDown(e);
        this.dblclick = false;
        this.mousedownticks = DateTime.Now.Ticks;
        // A double click selects all the text and sets dblclick so that OnMouseUp selects all
        // again. A single left click selects the field at the caret, unless the value is DBNull
        // and the click comes within 0.3 s of entering: entering at tick T and clicking at
        // T+1,000,000 with DBNull selects no field.
        if (!IsDisposed && this.textbox.ignoreselect && e.Button == MouseButtons.Left)
        {
            if (e.Clicks > 1)
            {
                SelectAll();
                this.dblclick = true;
                return;
            }

            if (this.textbox.ignoreselect && (!(Value is DBNull) || this.mousedownticks >= this.enterticks + selectdelay))
            {
                this.textbox.OnSelectChange(SelectionStart);
            }
        }
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Mouse-up is ignored unless this control saw the matching mouse-down.
        if (!this.mousedown)
            return;
        this.mousedown = false;
        base.OnMouseUp(e);

        if (!IsDisposed && this.textbox.ignoreselect && e.Button == MouseButtons.Left && this.dblclick)
        {
            SelectAll();
            this.dblclick = false;
        }
    }

    public override void UpdateSelection()
    {
        // For non-empty text, the host's initial field is tried first, and the base selection is
        // used only when that field cannot be selected.
        if ((Text != string.Empty) && (Text != null) && !this.textbox.SelectField(this.host.InitialField, true))
            base.UpdateSelection();
    }

    /// <summary>
    /// These explicit interface members forward straight to the host or to the element.
    /// </summary>
    CalendarSettings IDateEdit.Calendar
    {
        get { return this.host.Calendar; }
    }

    DateTimeField IDateEdit.InitialField
    {
        get { return this.host.InitialField; }
    }

    CultureInfo IDateEdit.GetCultureInfo()
    {
        return this.host.GetCultureInfo();
    }

    System.Globalization.Calendar IDateEdit.GetDateTimeFormatCalendar()
    {
        return this.host.GetDateTimeFormatCalendar();
    }

    int IDateEditPropsHost.CaretIndex
    {
        get { return this.textbox.CaretIndex; }
        set { this.textbox.CaretIndex = value; }
    }

    bool IDateEditPropsHost.FieldNameEdit
    {
        get { return this.textbox.FieldNameEdit; }
        set { this.textbox.FieldNameEdit = value; }
    }

    bool IDateEditPropsHost.SkipReadOnly
    {
        get { return this.textbox.SkipReadOnly; }
        set { this.textbox.SkipReadOnly = value; }
    }

    bool IDateEditPropsHost.IsModElem
    {
        get
        {
            return this.textbox.IsModElem;
        }
        set
        {
            this.textbox.IsModElem = value;
        }
    }

    /// <summary>
    /// SpinUp and SpinDown refresh the text from Value when not in ignoreselect mode, then spin
    /// only if CanSpin managed to select a field.
    /// </summary>
    void IDateEditPropsHost.SpinUp(DateTimeField field)
    {
        if (!this.textbox.ignoreselect)
            SetTextValue(this.Value);
        if (CanSpin(field))
            this.textbox.SpinUp();
    }

    void IDateEditPropsHost.SpinDown(DateTimeField field)
    {
        if (!this.textbox.ignoreselect)
            SetTextValue(this.Value);
        if (CanSpin(field))
            this.textbox.SpinDown();
    }

    /// <summary>
    /// If b already matches EditMode, the value is updated directly. Otherwise the control switches
    /// to the requested mode, updates, and restores the previous mode; for example, with EditMode
    /// false and b true the sequence is StartEditing, update, then StopEditing.
    /// </summary>
    void IDateTimeFieldPropsHost.SetText(bool b)
    {
        if (b == this.EditMode)
        {
            UpdateValueWithCurrentText();
            return;
        }

        bool bEdit = this.EditMode;
        this.ProcEditModeBeforeFormatUpdate(b);
        UpdateValueWithCurrentText();
        this.ProcEditModeBeforeFormatUpdate(bEdit);
    }

    /// <summary>
    /// This calls base.StartEditing and base.StopEditing directly, so the StopEditing override that
    /// clears ignoreselect is bypassed.
    /// </summary>
    private void ProcEditModeBeforeFormatUpdate(bool value)
    {
        if (value)
        {
            base.StartEditing(false, false);
        }
        else
        {
            base.StopEditing();
        }
    }

    void IDateTimeFieldPropsHost.Select(int start, int end)
    {
        selectcaller = true;
        Select(start, end);
        selectcaller = false;
    }

    public void SetValue(object value)
    {
        // In edit mode the value becomes a proposed value; outside edit mode it is assigned to
        // Value directly.
        if (EditMode)
            SetProposedValue(value);
        else
            Value = value;
    }

    internal DateTimeFieldElement DateTimeFieldElement
    {
        get { return this.textbox; }
    }

    /// <summary>
    /// These internal wrappers expose the protected editing calls to other code in the assembly.
    /// </summary>
    internal void PerformStartEditing(bool isInitByKeyboard, bool makeAllTextSelected)
    {
        StartEditing(isInitByKeyboard, makeAllTextSelected);
    }

    internal void PerformStopEditing()
    {
        StopEditing();
    }

    bool IDateEditPropsHost.ReadOnly
    {
        get { return ReadOnly; }
        set { ReadOnly = value; }
    }
}

internal class DateTimeFieldEditorElement : InputTextBoxElement
{
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="view">TextboxBase view</param>
    public DateTimeFieldEditorElement(ITextBoxBaseView view) : base(view)
    {
    }

    /// <summary>
    /// Create textbox element.
    /// </summary>
    /// <returns></returns>
    protected override TextBox CreateTextBoxControl()
    {
        // Supplies the date text box as the inner control of this editor element.
        return new DateTimeFieldTextBox();
    }
}

internal class DateEditView : DropDownEditorViewBase
{
    public DateEditView()
        : base(new ButtonsSettings(true, true, false, false))
    {
    }

    protected override IInputEditorElement GetEditorElement()
    {
        // The view creates its editor through DateTimeFieldEditorElement, which produces a
        // DateTimeFieldTextBox.
        return new DateTimeFieldEditorElement(this);
    }

    /// <summary>
    /// Applies the specified style.
    /// </summary>
    /// <param name="style">Style to apply.</param>
    public override void ApplyStyle(BaseStyle style)
    {
        // Only DateEditStyles are applied, and only through their Editor part; any other style is
        // ignored.
        var ds = style as DateEditStyles;
        if (ds != null)
            base.ApplyStyle(ds.Editor);
    }
}
