using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Security;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Input.Base.Editors;
using C1.Win.Input;
using C1.Win.Input.Localization;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Validation;

#pragma warning disable 1591

namespace C1.Win.Input.Base.Editors
{
    #region InputTextEditor

    [
    EditorBrowsable(EditorBrowsableState.Never),
    ToolboxItem(false)
    ]
    /// <summary>
    /// Represents the text editor base class.
    /// </summary>
    public class InputTextEditor : TextEditorBase, IEditorHost
    {
        // View to expose IEditor interface
        private ITextBoxBaseView editorView;

        // Handling IME composition start/end
        private int compositionStarted;

        // True if the editor has been set up by Initialize
        private bool initializedByHost;

        // Key press filtering and clipboard text filtering
        private readonly KeyPressFilter inputTextEditorKeyProcessor;

        // Current value and the value last assigned to the editor
        private object innerValue = DBNull.Value;
        private object associatedValue = DBNull.Value;

        // Value before edit kept when the value is reset to null
        private object oldValueBeforeEdit;

        // Text for which the value has already been parsed
        private string formatTextInvalid;

        // Prevents recursive parsing in the Value getter
        private bool allowComplexFormats;

        // True if the binding was set up at design time
        private bool designMode;

        private PropertyDescriptor propertyDescriptor;

        private bool trimStart;
        private bool trimEnd = true;

        private bool internalTextChanged;
        private bool base_modified;
        private bool wasUnfocused = true;
        private bool inEditingModeFromImport;
        private bool ignoreTextChanged;

        private bool IsSkipPropertyChange;
        private bool IsValueChangedOnSkip;
        private bool ResetBindingValue;

        /// <summary>
        /// Specifies that ESC key handling is needed. It's True by default.
        /// </summary>
        public bool AcceptsEscape { get; set; } = true;

        // DataMember name for the Binding
        private string dataMember = String.Empty;

        /// <summary>
        /// Constructor. Creates an instance of InputTextEditor.
        /// </summary>
        public InputTextEditor()
        {
            // Bound editors are disabled by default when the source has no current row.
            disableOnNoData = true;
            AcceptsReturn = false;
            Multiline = false;
            inputTextEditorKeyProcessor = new KeyPressFilter(this);
        }

        void IEditorHost.SetEditorSession(EditorControl session)
        {
            SetEditorSession(session);
        }

        internal virtual void SetEditorSession(EditorControl session)
        {
            Session = session;
        }

        // Handling ESC key processing only if text can be changed,
        //  i.e. there is nonempty PatternString for validation supporting it.
        private bool Esc_IsAllowed()
        {
            // Only the validation types listed below make Escape meaningful. Any other type
            // disables it.
            switch (Session.PreValidation.Validation)
            {
                case PreValidationType.ExactList:
                case PreValidationType.Wildcards:
                case PreValidationType.RegexPattern:
                    return !string.IsNullOrEmpty(Session.PreValidation.PatternString);
                case PreValidationType.PreValidatingEvent:
                    return true;
            }
            return false;
        }

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether a text is selected and how the caret should be placed on a editor's first accessing.
        /// </summary>
        public InitialSelection InitialSelection { get; set; }

        /// <summary>
        /// Returns the default value for the InitialSelection property, <see cref="C1.Win.Input.InitialSelection.SelectAll"></see>
        /// </summary>
        public InitialSelection DefaultInitialSelection
        {
            get
            {
                return InitialSelection.SelectAll;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether an empty value is treated as null.
        /// </summary>
        public bool EmptyAsNull { get; set; }

        // CultureInfo used for text input and display.
        private CultureInfo dataCulture;

        /// <summary>
        /// Gets or sets the culture information used for text input and display.
        /// </summary>
        public CultureInfo CultureInfo
        {
            get
            {
                return dataCulture ?? CultureInfo.CurrentCulture;
            }
            set
            {
                if (dataCulture != value)
                {
                    // A null culture is refused. The getter falls back to the current culture only
                    // while none has been set.
                    dataCulture = value ?? throw new ArgumentNullException("CultureInfo");
                    OnCultureInfoChanged(EventArgs.Empty);
                    UpdateText();
                }
            }
        }

        private object dataSource;

        /// <summary>
        /// Gets or sets the data source...
        /// </summary>
        public object DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                if (value != dataSource)
                {
                    // Setting the data source rebinds using the current member. A null source also
                    // clears the member.
                    UpdateDataSource(value, dataMember);

                    if (value == null)
                    {
                        dataMember = String.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the data member...
        /// </summary>
        public string DataMember
        {
            get
            {
                return dataMember;
            }
            set
            {
                if (dataSource != null)
                {
                    string oldMember = dataMember;
                    // If the new member cannot be bound, the binding is rebuilt with the previous
                    // member.
                    try
                    {
                        UpdateDataSource(dataSource, value);
                    }
                    catch (Exception)
                    {
                        UpdateDataSource(dataSource, oldMember);
                    }
                }
                else
                {
                    dataMember = value;
                }
            }
        }

        private Type dataType = typeof(string);

        /// <summary>
        /// Gets or sets the type of the data...
        /// </summary>
        public virtual Type DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                if (value != dataType)
                {
                    // Switching to object keeps the stored values as they are. Any other type
                    // converts the current value and the pre-edit value, and it fails if they
                    // cannot be converted.
                    if (!value.Equals(typeof(object)))
                    {
                        if (!NullValues.IsNull(innerValue))
                        {
                            // The parse cache is cleared because text parsed under the old type is
                            // no longer valid.
                            formatTextInvalid = null;
                            innerValue = ValueConverter.ChangeType(innerValue,
                                value, CultureInfo);
                            associatedValue = innerValue;
                        }

                        if (EditMode && !NullValues.IsNull(ValueBeforeEdit))
                        {
                            ValueBeforeEdit = ValueConverter.ChangeType(ValueBeforeEdit,
                                value, CultureInfo);
                        }

                        oldValueBeforeEdit = null;
                    }

                    Session.ErrorInfo.SetDataType(value);
                    dataType = value;

                    // All integer types except int share the long pattern, float shares the double
                    // pattern, and object and Uri share the string pattern.
                    if (value.Equals(typeof(int)))
                    {
                        Session.PostValidation.SetPatternByType(typeof(int), Initialization);
                    }
                    else
                        if (value.Equals(typeof(long)) || value.Equals(typeof(byte)) ||
                        value.Equals(typeof(short)) || value.Equals(typeof(sbyte)) ||
                        value.Equals(typeof(ushort)) || value.Equals(typeof(uint)))
                    {
                        Session.PostValidation.SetPatternByType(typeof(long), Initialization);
                    }
                    else
                        if (value.Equals(typeof(double)) || value.Equals(typeof(float)))
                    {
                        Session.PostValidation.SetPatternByType(typeof(double), Initialization);
                    }
                    else
                        if (value.Equals(typeof(string)) || value.Equals(typeof(object)) ||
                        value.Equals(typeof(Uri)))
                    {
                        Session.PostValidation.SetPatternByType(typeof(string), Initialization);
                    }
                    else
                    {
                        Session.PostValidation.SetPatternByType(value, Initialization);
                    }

                    Session.OnDataTypeChanged(EventArgs.Empty);
                    UpdateText();
                }
            }
        }

        // Even non-typed text editor can have Value property but with no setter anyway.
        /// <summary>
        /// Gets or sets the value of the editor.
        /// </summary>
        public virtual object Value
        {
            get
            {
                // Reading Value while the user has unparsed edits parses the current text on
                // demand. allowComplexFormats blocks re-entry if parsing reads Value again.
                if (EditMode && InternalModified && !allowComplexFormats)
                {
                    if (IsDisposed)
                        throw new ObjectDisposedException(GetType().Name);

                    allowComplexFormats = true;
                    try
                    {
                        string refreshText = Text;
                        // cache refreshText as textInvalid field to check it every time at FormatText method
                        // there is only one way to broke this flow: to reassign Value in ParseContent
                        if (formatTextInvalid == null || refreshText == null ||
                            formatTextInvalid != refreshText)
                        {
                            ErrorInfo errinfo = Session.ErrorInfo.GetInstanceForParsing();
                            var err = ParseContent(out object newValue, errinfo);

                            if (err == ErrorReason.None)
                            {
                                formatTextInvalid = refreshText;

                                // If the text now parses to null but a value existed before
                                // editing, that value is remembered in oldValueBeforeEdit.
                                // UpdateValueWithCurrentText can then restore it.
                                if (NullValues.IsNull(newValue) &&
                                    !NullValues.IsNull(ValueBeforeEdit))
                                {
                                    oldValueBeforeEdit = ValueBeforeEdit;
                                }
                            }
                            else if (errinfo.ErrorAction == ErrorAction.ThrowException)
                            {
                                throw new ValidationException(this, err, refreshText,
                                    newValue, errinfo.ErrorMessage, null);
                            }
                        }
                    }
                    finally
                    {
                        allowComplexFormats = false;
                    }
                }

                // Even after a successful parse, the getter returns innerValue and not the newly
                // parsed value. Committing the parsed value is left to validation.
                return innerValue;
            }
            set
            {
                // A value counts as null when NullValues says so. With EmptyAsNull it also counts
                // as null when its text is empty, so "" becomes DBNull.
                bool setDbNull = NullValues.IsNull(value) ||
                    this.EmptyAsNull && value.ToString().Length == 0;

                // While design-time binding is active, only null assignments are accepted.
                // Non-null values are ignored.
                if (designMode && !setDbNull)
                {
                    return;
                }

                object newValue = value;

                if (!setDbNull)
                {
                    newValue = ChangeType(value);
                }

                // modified compares against innerValue, the value currently shown. The branch test
                // below compares against associatedValue, the last assigned value. The two can
                // differ while the user is editing.
                bool modified = NullValues.AreValuesModified(innerValue, newValue);
                bool initValueDbNull = NullValues.IsNull(associatedValue);

                // The update runs when exactly one side is null, or when both are non-null and
                // differ by reference or by their ToString text. For example, boxed 5 and another
                // boxed 5 are different references but give the same text, so they count as equal.
                if ((setDbNull ^ initValueDbNull) ||
                    (!setDbNull && (newValue != associatedValue ||
                    !newValue.ToString().Equals(associatedValue.ToString()))))
                {
                    if (!setDbNull)
                    {
                        innerValue = newValue;
                    }
                    else
                    {
                        // Before the value is cleared, the last non-null value is kept in
                        // oldValueBeforeEdit. In edit mode this is the value from before editing;
                        // otherwise it is the current value.
                        if (EditMode)
                        {
                            if (!NullValues.IsNull(ValueBeforeEdit))
                            {
                                oldValueBeforeEdit = ValueBeforeEdit;
                            }
                        }
                        else if (!NullValues.IsNull(innerValue))
                        {
                            oldValueBeforeEdit = innerValue;
                        }

                        innerValue = DBNull.Value;
                    }

                    associatedValue = innerValue;

                    if (EditMode)
                    {
                        // Editing is restarted so that ValueBeforeEdit and the edit-format text
                        // are refreshed from the new value.
                        StopEditing();
                        StartEditing();

                        if (modified)
                        {
                            OnValueChanged(EventArgs.Empty);
                        }
                    }
                    else
                    {
                        if (!modified)
                        {
                            InternalModified = false;
                        }

                        UpdateText();

                        if (modified)
                        {
                            OnValueChanged(EventArgs.Empty);
                        }
                    }

                    // Caching the formatted text lets the Value getter skip reparsing until the
                    // user changes the text again.
                    formatTextInvalid = Text;
                }
                else
                    if (InternalModified)
                {
                    // when don't change references check changing manually
                    innerValue = value;

                    if (EditMode)
                    {
                        StopEditing();
                        StartEditing();
                    }
                    else
                    {
                        UpdateText();
                    }

                    if (modified)
                    {
                        OnValueChanged(EventArgs.Empty);
                    }

                    formatTextInvalid = Text;

                    if (!modified)
                    {
                        InternalModified = false;
                    }
                }
            }
        }

        private bool disableOnNoData;

        /// <summary>
        /// Gets or sets a value indicating whether to disable the editor when there are no rows in the data source.
        /// </summary>
        public bool DisableOnNoData
        {
            get
            {
                return disableOnNoData;
            }
            set
            {
                if (disableOnNoData != value)
                {
                    disableOnNoData = value;

                    if (Session.Visible && !Session.designMode)
                    {
                        GetBindingManager();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the focus leaves the editor when the Left Arrow key or the Right Arrow key is pressed at the edge of the text.
        /// </summary>
        public ExitOnLeftRightKey ExitOnLeftRightKey { get; set; }

        public bool ErrorState { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether to trim the spaces at the start of the text.
        /// </summary>
        public bool TrimStart
        {
            get
            {
                return trimStart;
            }
            set
            {
                trimStart = value;
                UpdateText();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to trim the spaces at the end of the text.
        /// </summary>
        public bool TrimEnd
        {
            get
            {
                return trimEnd;
            }
            set
            {
                trimEnd = value;
                UpdateText();
            }
        }

        private int maxLength = 32767;
        LengthUnit maxLengthUnit;

        /// <summary>
        /// Gets or sets number of characters that user can enter into a edit control.
        /// </summary>
        public override int MaxLength
        {
            get
            {
                return maxLength;
            }
            set
            {
                // A negative length is refused. Assigning a length also recalculates the effective
                // limit, which in Byte mode depends on the current text.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("MaxLength",
                        Strings.ExceptionMessages.MaxLengthCantBeLess0);

                maxLength = value;
                UpdateMaxLength();
            }
        }

        /// <summary>
        /// Gets or sets the unit of measurement used to calculate the length of the input value.
        /// </summary>
        public LengthUnit MaxLengthUnit
        {
            get
            {
                return maxLengthUnit;
            }
            set
            {
                maxLengthUnit = value;
                UpdateMaxLength();
            }
        }

        /// <summary>
        /// Gets or sets the value that determines max line count of the multiline text editor.
        /// </summary>
        public int MaxLineCount { get; set; } = 0;

        /// <summary>
        /// Gets or sets the value that indicates wether the editor is case sensitive.
        /// </summary>
        public bool CaseSensitive { get; set; } = false;

        private FormatType formatType;

        /// <summary>
        /// Gets or specifies the formatting settings to use for the fields that make up the value of MaskedEdit controls.
        /// </summary>
        public FormatType FormatType
        {
            get
            {
                return formatType;
            }
            set
            {
                formatType = value;
                UpdateText();
            }
        }

        private string format = string.Empty;

        /// <summary>
        /// Gets or sets the format string used to format how the value of fields are displayed.
        /// </summary>
        public string CustomFormat
        {
            get
            {
                return format;
            }
            set
            {
                format = value ?? string.Empty;
                UpdateText();
            }
        }

        private string customNullText = string.Empty;

        /// <summary>
        /// Gets or sets the string value returned for a null string value.
        /// </summary>
        public string NullText
        {
            get
            {
                return customNullText;
            }
            set
            {
                customNullText = value ?? string.Empty;
                UpdateText();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text has been internally modified through changes
        /// that do not result in the TextChanged event being raised.
        /// </summary>
        public bool InternalModified
        {
            get
            {
                return base_modified;
            }

            set
            {
                // The flags change only outside internal text updates. Clearing them also clears
                // the base Modified flag.
                if (!InternalTextChanging && internalTextChanged != value)
                {
                    internalTextChanged = value;
                }

                if (!InternalTextChanging && base_modified != value)
                {
                    base_modified = value;

                    if (value == false)
                    {
                        base.Modified = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether an Input Method Editor (IME) is currently composing text.
        /// </summary>
        public bool IsImeCharComposition
        {
            get
            {
                return this.compositionStarted != 0;
            }
        }

        /// <summary>
        /// Gets or sets allowed char categories for the editor.
        /// </summary>
        public CharCategories CharCategories { get; set; }

        #endregion

        #region Common implementation for ISupportInitialize

        /// <summary>
        /// Signals the editor that initialization is starting.
        /// </summary>
        public virtual void BeginInit()
        {
            Initialization = true;
        }

        public virtual void EndInit()
        {
            Initialization = false;

            // A bound editor validates when it loses focus. The text is formatted once
            // initialization has ended.
            if (!NullValues.IsNull(dataSource))
            {
                CausesValidation = true;
            }

            UpdateText();
        }
        #endregion

        #region Parsing and Validation

        /// <summary>
        /// Parses the current text into the strongly typed value.
        /// </summary>
        /// <param name="parsedValue">Value to witch text must be parsed.</param>
        /// <param name="errorInfo">The reference to error info object to complete.</param>
        /// <returns>The ErrorReason value.</returns>
        public ErrorReason ParseContent(out object parsedValue, ErrorInfo errorInfo)
        {
            return ParseContent(this.Text, out parsedValue, errorInfo, true);
        }

        /// <summary>
        /// Validates the value represented by the current text.
        /// </summary>
        public virtual void ValidateText()
        {
            CancelEventArgs args = new CancelEventArgs();
            object innerValueBeforeEdit = ValueBeforeEdit;
            bool prevcancel = ValidatingText(args);

            ValidatedText(prevcancel, args, innerValueBeforeEdit);
        }
        /// <inheritdoc/>
        protected bool ValidatingText(CancelEventArgs e)
        {
            if (!UpdateValueWithCurrentText())
            {
                e.Cancel = true;
            }

            // The cancel state is captured before the Validating handlers run, so callers can tell
            // a parse failure from a handler's cancel.
            bool canceledByHandler = e.Cancel;

            base.OnValidating(e);

            return canceledByHandler;
        }
        /// <inheritdoc/>
        protected void ValidatedText(bool oldcancel, CancelEventArgs e, object beforeEdit)
        {
            // The error path runs only when a Validating handler cancelled after parsing
            // succeeded. Parse failures were already reported inside UpdateValueWithCurrentText.
            if (e.Cancel && !oldcancel)
            {
                object newValue = this.Value;
                ErrorInfo errinfo = Session.ErrorInfo.GetInstanceForParsing();
                CheckValidationResult(ErrorReason.PreValidationError, ref newValue, errinfo);
            }

            if (e.Cancel)
            {
                // When validation is cancelled, the pre-edit value captured before parsing is put
                // back, because parsing may have restarted editing and replaced it.
                this.ValueBeforeEdit = beforeEdit;
                return;
            }

            base.OnValidated(EventArgs.Empty);
        }

        // Update Value propery using raw text with possible error checking.
        /// <summary>
        /// Updates the value using text raw value with possible error checking.
        /// </summary>
        /// <returns>True if there are no error or errors are undone.</returns>
        public virtual bool UpdateValueWithCurrentText()
        {
            ErrorInfo errInfo = Session.ErrorInfo.GetInstanceForParsing();
            ErrorReason errorReason = ParseContent(Text, out object parsedValue, errInfo, true);

            object value;
            bool tmpEditMode;

            // The loop runs again only when assigning Value throws DataSourceException. The
            // data-source error is then sent back through CheckValidationResult, whose ErrorAction
            // decides whether to retry with a substitute value or to stop.
            while (true)
            {
                if (!CheckValidationResult(errorReason, ref parsedValue, errInfo))
                {
                    return false;
                }

                value = null;
                tmpEditMode = EditMode;

                // Edit mode is left before the assignment because the Value setter restarts
                // editing when EditMode is set. Leaving it also means a nested OnValidating sees a
                // non-editing editor.
                if (tmpEditMode)
                {
                    // This picks the value to keep in oldValueBeforeEdit: the pre-edit value when
                    // the text parsed to null, otherwise whatever was already stored there.
                    if (NullValues.IsNull(parsedValue) && !NullValues.IsNull(ValueBeforeEdit))
                    {
                        value = ValueBeforeEdit;
                    }
                    else
                    {
                        value = this.oldValueBeforeEdit;
                    }

                    StopEditing(); // OnValidating can be raised, so we need this
                }

                try
                {
                    if (!Object.Equals(Value, parsedValue))
                    {
                        Value = parsedValue;
                    }
                }
                catch (DataSourceException exc)
                {
                    // When the data source rejects the value, editing is restored with the
                    // modified flag still set, so the user's text is not treated as committed.
                    if (tmpEditMode)
                    {
                        this.oldValueBeforeEdit = value;
                        StartEditing();
                        InternalModified = true;
                    }

                    errorReason = ErrorReason.DataSourceError;
                    parsedValue = exc.Value;
                    errInfo = Session.ErrorInfo.GetInstanceForParsing();

                    if (string.IsNullOrEmpty(errInfo.ErrorMessage))
                    {
                        errInfo.ErrorMessage = exc.Message;
                    }

                    errInfo.InnerException = exc.InnerException;
                    continue;
                }

                break;
            }

            if (tmpEditMode)
            {
                this.oldValueBeforeEdit = value;
                // Editing resumes without overwriting ValueBeforeEdit. The modified flag is
                // cleared only if nothing is still pending.
                StartEditing(!InternalModified, false);
            }

            return true;
        }

        // Check parsing and validation result and call error event if error is detected
        /// <summary>
        /// Checks the result of a parsing and validation.
        /// </summary>
        /// <param name="reason">The result of parsing and validation.</param>
        /// <param name="parsedValue">The correct value if parsing was successful.</param>
        /// <param name="errorInfo">The error settings used to report the error.</param>
        /// <returns>True if parsing and validation are successful.</returns>
        public bool CheckValidationResult(ErrorReason reason, ref object parsedValue,
            ErrorInfo errorInfo)
        {
            // ErrorState is reset on every check and set again only when the default error
            // provider shows an error.
            this.ErrorState = false;
            var errpr = errorInfo.provider;

            if (reason == ErrorReason.None)
            {
                if (errpr.isDefault)
                {
                    errpr.SetError(this, string.Empty);
                }
                return true;
            }

            if (errorInfo == null)
            {
                errorInfo = Session.ErrorInfo.GetInstanceForParsing();
            }

            if (string.IsNullOrEmpty(errorInfo.ErrorMessage))
            {
                errorInfo.ErrorMessage = string.Format(CultureInfo.CurrentCulture,
                    Strings.ExceptionMessages.ValidationError,
                    reason);
            }

            ValidationErrorEventArgs args = new ValidationErrorEventArgs(reason,
                this.Text, parsedValue, errorInfo);

            Session.OnValidationError(args);

            if (errorInfo.BeepOnError)
            {
                Win32.MessageBeep(-1);
                Thread.Sleep(200);
            }

            if (errpr.isDefault)
            {
                errpr.SetError(this, errorInfo.ErrorMessage);
                ErrorState = true;
            }

            if (errorInfo.ShowErrorMessage)
            {
                string cap = errorInfo.ErrorMessageCaption;

                if (cap.Length == 0)
                {
                    cap = Strings.ExceptionMessages.ValidatonErrorCaption;
                }

                MessageBox.Show(errorInfo.ErrorMessage, cap,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (errorInfo.ErrorAction == ErrorAction.NotLoseFocus)
            {
                return false;
            }
            else
                if (errorInfo.ErrorAction == ErrorAction.ThrowException)
            {
                throw new ValidationException(this, args.Reason, args.Text,
                    args.Value, errorInfo.ErrorMessage, errorInfo.InnerException);
            }
            else
                if (!EditMode || errorInfo.CanLoseFocus)
            {
                if (errorInfo.ErrorAction == ErrorAction.SetValueOnError)
                {
                    parsedValue = errorInfo.ValueOnError;
                }
                else
                {
                    parsedValue = ValueBeforeEdit;
                }

                return true;
            }
            else
            {
                // Otherwise the editor itself is reset to the fallback value. The Value setter
                // restarts editing and would overwrite ValueBeforeEdit, so it is saved here and
                // restored afterwards. The text is then fully selected so the user can retype.
                object oldBeforeEdit = ValueBeforeEdit;

                if (errorInfo.ErrorAction == ErrorAction.SetValueOnError)
                {
                    Value = errorInfo.ValueOnError;
                }
                else
                {
                    Value = ValueBeforeEdit;
                }

                ValueBeforeEdit = oldBeforeEdit;
                Select(0, Text.Length);
                return false;
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Occurs when the collection of data sources has been changed.
        /// </summary>
        /// <param name="e">The object that contains data about the event.</param>
        public void UpdateDataBinding(CollectionChangeEventArgs e)
        {
            if (e.Action == CollectionChangeAction.Remove)
            {
                Binding b = e.Element as Binding;

                if (b != null)
                {
                    BindingManagerBase bmb = b.BindingManagerBase;

                    if (!Session.designMode && bmb != null)
                    {
                        CurrencyManager cm = bmb as CurrencyManager;
                        if (cm != null)
                        {
                            cm.ItemChanged -= new ItemChangedEventHandler(BindingItemChanged);
                        }
                        else
                        {
                            bmb.PositionChanged -= new System.EventHandler(BindingPositionChanged);
                        }
                    }
                }
            }

            propertyDescriptor = null;
            Binding binding = Session.DataBindings["Value"];

            if (binding != null)
            {
                // A removal or change of some other binding is ignored. With no binding left,
                // design mode and the member are reset.
                if (e.Element != null && !e.Element.Equals(binding))
                {
                    return;
                }

                designMode = Session.designMode;
                dataSource = binding.DataSource;
                dataMember = binding.BindingMemberInfo.BindingMember;
                BindingManagerBase result = GetBindingManager();

                if (result != null)
                {
                    if (!Session.designMode)
                    {
                        AddBindingManagerServices(result);
                    }
                    else
                    {
                        // At design time the data type follows the bound property's type.
                        if (DesignPropertyDescriptor != null)
                        {
                            UpdateDataType(DesignPropertyDescriptor.PropertyType);
                        }
                    }
                }
            }
            else
            {
                designMode = false;
                dataMember = "";
            }
        }

        // Set text from Value as formatted string without raising events
        // (if event delegate can find control focussed and reparse text)
        /// <summary>
        /// Updates the text enabling the changed property value to invoke UI update.
        /// </summary>
        public virtual void UpdateText()
        {
            if (!Initialization)
            {
                // The previous flag is saved and restored rather than cleared, so nested calls
                // from StartEditing and SetProposedValue keep their own suppression.
                bool tempInternalTextChanging = InternalTextChanging;
                InternalTextChanging = true;

                try
                {
                    string displayedText;

                    if (EditMode)
                    {
                        displayedText = Session.EditFormat.Format(innerValue);
                    }
                    else
                    {
                        displayedText = Session.DisplayFormat.Format(innerValue);
                    }

                    if (displayedText != Text)
                    {
                        // The text is not reset while the user has typed only "-" and the value
                        // formats as "0", so typing a negative number can continue.
                        if (!(Text == "-" && displayedText == "0"))
                            base.Text = displayedText;
                    }
                }
                finally
                {
                    InternalTextChanging = tempInternalTextChanging;
                }
            }
        }

        // use it to pass focus to next control from KeyDown event
        /// <summary>
        /// Transfers focus to the next control from KeyDown event.
        /// </summary>
        /// <param name="forward">True to move forward in the tab order; false to move backward in the tab order.</param>
        /// <param name="postpone">True to postpone transfering.</param>
        public void TabToNextControl(bool forward, bool postpone)
        {
            // A postponed tab only records the direction, +1 forward and -1 backward, for later
            // processing.
            if (postpone)
            {
                TabDirection = forward ? 1 : -1;
            }
            else
            {
                ProcessDialogKey(forward ? Keys.Tab : Keys.Shift | Keys.Tab);
            }
        }

        /// <summary>
        /// Updates controls that are bound to the DataSource.
        /// </summary>
        public void VisibleStateUpdated()
        {
            if (Visible && !DesignMode)
            {
                {
                    BindingManagerBase result = GetBindingManager();
                    if (result != null)
                    {
                        AddBindingManagerServices(result);
                    }
                }
            }
        }

        /// <summary>
        /// Applies InitialSelection selection options relative to a text.
        /// </summary>
        public virtual void UpdateSelection()
        {
            if (!string.IsNullOrEmpty(Text))
            {
                switch (InitialSelection)
                {
                    case InitialSelection.SelectAll:
                        SelectAll();
                        break;
                    case InitialSelection.CaretAtStart:
                        // With right-to-left layout, start and end are swapped, so the caret lands
                        // at the visual start or end.
                        if (RightToLeft != RightToLeft.Yes)
                        {
                            Select(0, 0);
                        }
                        else
                        {
                            Select(Text.Length, 0);
                        }
                        break;
                    case InitialSelection.CaretAtEnd:
                        if (RightToLeft != RightToLeft.Yes)
                        {
                            Select(Text.Length, 0);
                        }
                        else
                        {
                            Select(0, 0);
                        }
                        break;
                    case InitialSelection.Default:
                        break;
                }

                // Multiline text is scrolled so the caret placed here can be seen.
                if (Multiline && InitialSelection != InitialSelection.Default)
                {
                    ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Host setup turns off the tab stop and auto-size. It applies only the attributes present,
        /// then places the caret at the end and sets the value last, so the value is formatted with
        /// the final settings.
        /// </summary>
        public void Initialize(object value, IDictionary attrs)
        {
            AutoSize = false;
            TabStop = false;

            if (attrs.Contains("AcceptEscape"))
            {
                AcceptsEscape = (bool)attrs["AcceptEscape"];
            }

            if (attrs.Contains("AcceptReturn"))
            {
                AcceptsReturn = (bool)attrs["AcceptReturn"];
            }

            if (attrs.Contains("AcceptTab"))
            {
                AcceptsTab = (bool)attrs["AcceptTab"];
            }

            if (attrs.Contains("DataType"))
            {
                DataType = (Type)attrs["DataType"];
            }

            if (attrs.Contains("Format"))
            {
                CustomFormat = (string)attrs["Format"];

                // A non-empty format switches to custom formatting. An empty one falls back to
                // default formatting unless formatting is left to an event.
                if (CustomFormat != null && CustomFormat.Length > 0)
                {
                    FormatType = FormatType.CustomFormat;
                }
                else
                    if (FormatType != FormatType.UseEvent)
                {
                    FormatType = FormatType.DefaultFormat;
                }
            }

            if (attrs.Contains("MaxLength"))
            {
                MaxLength = (int)attrs["MaxLength"];
            }

            if (attrs.Contains("ReadOnly"))
            {
                ReadOnly = (bool)attrs["ReadOnly"];
            }

            if (attrs.Contains("WordWrap"))
            {
                WordWrap = (bool)attrs["WordWrap"];
            }

            if (attrs.Contains("EmptyAsNull"))
            {
                EmptyAsNull = (bool)attrs["EmptyAsNull"];
            }

            InitialSelection = InitialSelection.CaretAtEnd;
            initializedByHost = true;
            Value = value;
        }

        // Determine is the given KeyEventArgs are key pressed that will leave the Editor.
        /// <summary>
        /// Determines is the given <see cref="T:System.Windows.Forms.KeyEventArgs"></see> is a key pressed that will leave the Editor.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArg"></see> of the event.</param>
        /// <returns>Returns true if key is handled and editor is ready to leave; otherwise false.</returns>
        public bool HandleFinishEdit(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    if (!AcceptsTab)
                    {
                        return true;
                    }
                    // When Tab is accepted, it leaves the editor only when the caret cannot move
                    // further in that direction or when all the text is selected.
                    if (e.Modifiers == 0)
                    {
                        return !CanGoRight(true, true);
                    }
                    if (e.Modifiers == Keys.Shift)
                    {
                        return !CanGoLeft(true, true);
                    }
                    return true;

                case Keys.Next:
                case Keys.Prior:
                    return true;

                case Keys.Enter:
                    // In a multiline editor, Ctrl+Enter and Shift+Enter stay in the editor. Any
                    // other Enter finishes editing.
                    if (Multiline && (e.Modifiers == Keys.Control ||
                        e.Modifiers == Keys.Shift))
                    {
                        return false;
                    }
                    return true;

                case Keys.Escape:
                    return true;

                case Keys.Left:
                    return !e.Shift && !CanGoLeft(false, false);

                case Keys.Right:
                    return !e.Shift && !CanGoRight(false, false);

                case Keys.Up:
                    if (!Multiline)
                    {
                        // In a single-line editor with up/down buttons, Up and Down stay in the
                        // editor and act as buttons. Without the buttons they leave.
                        if (EditorView.ButtonsSettings.UpDownButton.Visible)
                        {
                            return false;
                        }
                        return true;
                    }

                    // In a multiline editor, Up leaves the editor only from the first line.
                    return Win32.SendMessage(Handle, 0xc9, // EM_LINEFROMCHAR
                        (IntPtr)SelectionStart, IntPtr.Zero) == 0;

                case Keys.Down:
                    if (!Multiline)
                    {
                        if (EditorView.ButtonsSettings.UpDownButton.Visible)
                        {
                            return false;
                        }
                        return true;
                    }
                    // Down leaves the editor only from the last line.
                    return (Win32.SendMessage(Handle, 0xc9, // EM_LINEFROMCHAR
                        (IntPtr)SelectionStart, IntPtr.Zero) >= GetRowCount() - 1);
                default:
                    return false;
            }
        }

        private void BindingItemChanged(object sender, ItemChangedEventArgs e)
        {
            GetBindingManager();
        }

        private void BindingPositionChanged(object sender, EventArgs e)
        {
            GetBindingManager();
        }
        #endregion

        #region Declarations & Properties

        /// <summary>Gets or sets the tab direction.</summary>
        /// <returns>The direction of the tab.</returns>
        protected int TabDirection { get; set; } = 0;

        /// <summary>Gets a value indicating whether the editor is being initialized.</summary>
        protected bool Initialization { get; private set; } = false;

        private ITextBoxBaseView EditorView
        {
            get
            {
                if (editorView == null)
                {
                    // The view is taken from Tag on first use and cached. It stays null if Tag
                    // holds no view.
                    editorView = Tag as ITextBoxBaseView;
                }

                return editorView;
            }
        }

        internal EditorControl Session { get; private set; }

        /// <summary>
        /// Gets or sets a Boolean value indicating if the editor was disabled by data binding logic.
        /// </summary>
        public bool DisabledAfterBinding { get; set; } = false;

        /// <summary>True if text editor has been switched to edit mode</summary>
        protected virtual bool EditMode { get; private set; } = false;

        /// <summary>Stores value (old value) for Text Editor before switching to edit mode</summary>
        protected object ValueBeforeEdit { get; set; }

        private PropertyDescriptor DesignPropertyDescriptor
        {
            get
            {
                if (propertyDescriptor == null)
                {
                    Binding binding = Session.DataBindings["Value"];
                    if (binding != null)
                    {
                        CurrencyManager cm = binding.BindingManagerBase as CurrencyManager;

                        if (cm != null)
                        {
                            PropertyDescriptorCollection pdc = cm.GetItemProperties();
                            propertyDescriptor = pdc[binding.BindingMemberInfo.BindingField];
                        }
                    }
                }

                return propertyDescriptor;
            }
        }

        private bool inputTextChanging;
        /// <summary>Gets or sets the internal text changing indicator.</summary>
        /// <returns>The internal text changing indicator.</returns>
        protected internal bool InternalTextChanging
        {
            get
            {
                return inputTextChanging;
            }
            set
            {
                inputTextChanging = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>Sets the proposed value.</summary>
        /// <param name="value">New value.</param>
        public virtual void SetProposedValue(object value)
        {
            if (EditMode)
            {
                object valueBeforeEdit = ValueBeforeEdit;
                bool tempInternalTextChanging = InternalTextChanging;
                // Raising InternalTextChanging keeps OnTextChanged from treating the text rewrite
                // done by the Value setter as user typing.
                InternalTextChanging = true;

                try
                {
                    // In edit mode the Value setter calls StopEditing and then StartEditing, which
                    // overwrites ValueBeforeEdit with the new value. The saved copy is put back in
                    // the finally block so that Escape still reverts to the value from before this
                    // proposal.
                    Value = value;
                }
                finally
                {
                    ValueBeforeEdit = valueBeforeEdit;
                    InternalTextChanging = tempInternalTextChanging;
                }

                // Only sets Modified when the proposed value differs from the value captured
                // before the assignment. Reassigning the same value inside edit mode therefore
                // leaves the modified flag as it was.
                if (!object.Equals(valueBeforeEdit, innerValue))
                {
                    Modified = true;
                }
            }
        }

        /// <summary>Determines is left can be pressed.</summary>
        /// <param name="tab">True if tab is pressed; false otherwise.</param>
        /// <param name="endWhenAllSelected">True to return End handle all selected; false to return no end handle all selected.</param>
        /// <returns>True if left key can be pressed; false otherwise.</returns>
        protected virtual bool CanGoLeft(bool tab, bool endWhenAllSelected)
        {
            // When the whole text is selected, the result depends only on endWhenAllSelected.
            // Otherwise Tab never moves within the text, and Left moves unless the caret is at 0
            // with nothing selected.
            if (SelectionLength > 0 && SelectionLength == TextLength)
            {
                return !endWhenAllSelected;
            }

            return !tab && (SelectionStart > 0 || SelectionLength > 0);
        }

        /// <summary>Determines is right can be pressed.</summary>
        /// <param name="tab">True if tab is pressed; false otherwise.</param>
        /// <param name="endWhenAllSelected">True to return End handle all selected; false to return no end handle all selected.</param>
        /// <returns>True if left key can be pressed; false otherwise.</returns>
        protected virtual bool CanGoRight(bool tab, bool endWhenAllSelected)
        {
            if (SelectionLength > 0 && SelectionLength == TextLength)
            {
                return !endWhenAllSelected;
            }

            // Right can move while the caret is before the end or while text is selected.
            return !tab && (SelectionStart < TextLength || SelectionLength > 0);
        }

        /// <summary>Starts the editing.</summary>
        /// <param name="clearModified">True to clear modified state.</param>
        /// <param name="updateValueBeforeEdit">True to update the value before edit.</param>
        protected virtual void StartEditing(bool clearModified = true, bool updateValueBeforeEdit = true)
        {
            // Entering edit mode does nothing when already editing or read-only. ValueBeforeEdit
            // is captured only on the first entry.
            if (!EditMode && !ReadOnly)
            {
                if (updateValueBeforeEdit)
                    ValueBeforeEdit = innerValue;

                EditMode = true;

                bool tempInternalTextChanging = InternalTextChanging;
                InternalTextChanging = true;

                try
                {
                    // A subclass can fill the text itself through UpdateValue. If it does not, the
                    // text is formatted from the value using the edit format.
                    if (!UpdateValue())
                    {
                        UpdateText();
                    }
                }
                finally
                {
                    InternalTextChanging = tempInternalTextChanging;
                }

                if (clearModified)
                {
                    Modified = false;
                }
            }
        }

        /// <summary>Gets the inner value.</summary>
        /// <returns>The inner value.</returns>
        protected object GetInnerValue()
        {
            return innerValue;
        }

        /// <summary>Changes value to instance of DataType or object if dataType is not supported by Convert.ChangeType.</summary>
        /// <param name="value">Value to change its type.</param>
        /// <returns>Changed value or value if conversion is not supported.</returns>
        protected object ChangeType(object value)
        {
            if (value == null)
            {
                return null;
            }

            // Values that already have DataType, or any value when DataType is object, pass
            // through unchanged.
            if (value.GetType() == DataType || DataType == typeof(object))
            {
                return value;
            }

            // For string data the value is formatted using the edit or display format that matches
            // the current mode, unless formatting is left to an event.
            if (DataType == typeof(string) && FormatType != FormatType.UseEvent)
            {
                if (EditMode)
                {
                    return Session.EditFormat.Format(value);
                }
                else
                {
                    return Session.DisplayFormat.Format(value);
                }
            }
            else
            {
                return ValueConverter.ChangeType(value, DataType, CultureInfo);
            }
        }

        private void HandleEnter()
        {
            wasUnfocused = false;
            // The modified flag is not cleared on entry, so edits kept after a refused validation
            // survive the focus return.
            StartEditing(false);

            // The typed-text flag is kept only when focus comes back after a refused validation.
            // Otherwise it starts cleared.
            if (!inEditingModeFromImport)
            {
                internalTextChanged = false;
            }

            inEditingModeFromImport = false;

            UpdateSelection();
        }

        private void HandleLeave()
        {
            StopEditing();
            UpdateText();
            ErrorState = false;
        }

        // Update the general parameters of the editor when data bindings are changed.
        private void UpdateDataSource(object source, string dataMd)
        {
            // The cached property descriptor is dropped, because it belongs to the binding being
            // replaced.
            propertyDescriptor = null;
            Binding oldBinding = Session.DataBindings["Value"];

            if (oldBinding != null)
            {
                Session.DataBindings.Remove(oldBinding);
            }

            // A binding is created only when both source and member are set. Otherwise the source
            // is just stored and stays unbound.
            if (!NullValues.IsNull(source) && !string.IsNullOrEmpty(dataMd))
            {
                Session.DataBindings.Add(new Binding("Value", source, dataMd));
                GetBindingManager();
            }
            else
            {
                dataSource = source;
            }
        }

        // Adjust the base MaxLength for full-width characters
        private void UpdateMaxLength()
        {
            // In Byte mode each full-width character already in the text lowers the character
            // limit by one, because it takes two bytes. For example, MaxLength 10 with text "ＡＢc"
            // gives 8. The loop stops once the limit drops below 2.
            int ml = MaxLength;

            if (MaxLengthUnit == LengthUnit.Byte)
            {
                string tmpText = Text;

                for (int i = 0; i < tmpText.Length; i++)
                {
                    if (CharHelper.IsFullWidth(tmpText[i]))
                    {
                        ml--;
                    }

                    if (ml < 2)
                    {
                        break;
                    }
                }
            }

            base.MaxLength = ml;
        }

        // Subscribe to the notifications of the binding manager
        private void AddBindingManagerServices(BindingManagerBase bindingManager)
        {
            CurrencyManager cm = bindingManager as CurrencyManager;
            if (cm != null)
            {
                // The handler is removed before it is added, so repeated calls never subscribe
                // twice.
                cm.ItemChanged -= BindingItemChanged;
                cm.ItemChanged += new ItemChangedEventHandler(BindingItemChanged);
            }
            else
            {
                bindingManager.PositionChanged -= new EventHandler(BindingPositionChanged);
                bindingManager.PositionChanged += new EventHandler(BindingPositionChanged);
            }
        }

        // Returns the binding manager of the Value binding and updates the enabled state
        private BindingManagerBase GetBindingManager()
        {
            Binding binding = this.Session.DataBindings["Value"];

            if (binding != null)
            {
                BindingManagerBase result = binding.BindingManagerBase;

                if (result != null)
                {
                    bool isThisBound = this.Session.Enabled;

                    if (this.disableOnNoData)
                    {
                        // An empty source or a missing current row disables the enabled session,
                        // outside design mode. The editor re-enables only a session that this code
                        // disabled itself.
                        if (result.Count == 0 || result.Position == -1)
                        {
                            if (!this.Session.designMode)
                            {
                                if (isThisBound)
                                {
                                    DisabledAfterBinding = true;
                                    Session.IEnabledSet(false);
                                }

                                return result;
                            }
                        }
                    }

                    if (!isThisBound && DisabledAfterBinding)
                    {
                        DisabledAfterBinding = false;
                        Session.IEnabledSet(true);
                    }

                    return result;
                }
            }

            return null;
        }

        private void SetSkipPropertyChange()
        {
            IsSkipPropertyChange = true;
            IsValueChangedOnSkip = false;
        }

        private void ResetSkipPropertyChange()
        {
            IsSkipPropertyChange = false;

            if (IsValueChangedOnSkip)
            {
                // To raise the value changed again with updated display value.
                OnValueChanged(EventArgs.Empty);
            }
        }

        private bool IsOverMaxLineCount()
        {
            // A line count of 0 disables the limit.
            if (MaxLineCount == 0)
            {
                return false;
            }

            // Lines.Length counts the lines already present, so an Enter at the limit would add
            // one line too many.
            return Lines.Length >= MaxLineCount;
        }

        /// <summary>Raises the CultureInfoChanged event.</summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected virtual void OnCultureInfoChanged(System.EventArgs e)
        {
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            IsValueChangedOnSkip = true;

            // ResetBindingValue blocks re-entry when a ValueChanged handler assigns Value again.
            // IsValueChangedOnSkip records that a change happened during a skipped key press.
            if (!ResetBindingValue && !IsSkipPropertyChange)
            {
                ResetBindingValue = true;
                this.Session.OnValueChanged(e);

                ResetBindingValue = false;
            }
        }

        protected virtual void UpdateDataType(Type propertyType)
        {
            // If the current value cannot be converted to the new type, it is cleared first and
            // the type change is retried.
            try
            {
                this.DataType = propertyType;
            }
            catch (Exception)
            {
                Value = DBNull.Value;
                this.DataType = propertyType;
            }
        }

        protected virtual bool InitEmptyAndReset(string text, bool empty, bool setDbNull,
            out bool resetValue, out ErrorReason errorReason)
        {
            // With EmptyAsNull set and any trimming on, text made only of spaces counts as empty.
            empty |= setDbNull && ((this.TrimStart || this.TrimEnd) && text.TrimEnd().Length == 0);
            resetValue = false;
            errorReason = ErrorReason.None;

            return empty;
        }

        /// <summary>Determines whether the default parsing is used while parsing the content.</summary>
        /// <returns>True if the default parsing is used; false otherwise.</returns>
        protected virtual bool IsDefaultPasing()
        {
            return true;
        }

        protected virtual bool TypedParsing(ref object parsedValue, ErrorInfo errorInfo, bool raiseEvents, out ErrorReason errorReason)
        {
            errorReason = ErrorReason.None;
            return false;
        }

        /// <summary>Parses the editor content into parsedValue and return the ErrorReason value.</summary>
        /// <param name="text">Text to parse.</param>
        /// <param name="parsedValue">Value to which the text must be parsed.</param>
        /// <param name="errorInfo">The <see cref="ErrorInfo"></see> object to fill.</param>
        /// <param name="raiseEvents">True to raise the Validation event; false to not raise it.</param>
        /// <returns> The <see cref="ErrorReason"></see> value.</returns>
        protected virtual ErrorReason ParseContent(string text, out object parsedValue,
            ErrorInfo errorInfo, bool raiseEvents = true)
        {
            if (Session.disposed)
                throw new ObjectDisposedException(Session.GetType().Name);

            parsedValue = null;

            bool emptyAsNull = Session.ParseInfo.EmptyAsNull;
            bool empty = InitEmptyAndReset(text, string.IsNullOrEmpty(text), emptyAsNull, out bool resetValue, out ErrorReason errrsn);
            if (errrsn != ErrorReason.None)
            {
                return errrsn;
            }

            // Empty text becomes DBNull with EmptyAsNull. With a reset request it becomes the
            // pre-edit value instead.
            if (empty && (emptyAsNull || resetValue))
            {
                if (emptyAsNull)
                {
                    parsedValue = DBNull.Value;
                }
                else
                {
                    parsedValue = ValueBeforeEdit;
                }
            }
            else
                if (IsDefaultPasing())
            {
                if (Session.ParseInfo.IsTextDbNull(text, CultureInfo))
                {
                    parsedValue = DBNull.Value;
                }
                else
                {
                    // Each validation stage first puts its own message in errorInfo, so a failure
                    // reports the message of the stage that failed.
                    errorInfo.ErrorMessage = Session.PreValidation.ErrorMessage;

                    // With raiseEvents false, pre- and post-validation are skipped and only
                    // parsing runs.
                    if (raiseEvents && !Session.PreValidation.Validate(text, errorInfo))
                    {
                        return ErrorReason.PreValidationError;
                    }

                    errorInfo.ErrorMessage = Session.ParseInfo.ErrorMessage;

                    try
                    {
                        Type typ = this.DataType;
                        text = ParseTypedContent(typ, text);

                        if (!Session.ParseInfo.Parse(text, typ, out parsedValue, errorInfo))
                        {
                            return ErrorReason.ParsingError;
                        }
                    }
                    catch (FormatException exc)
                    {
                        errorInfo.ErrorMessage = exc.Message;
                        return ErrorReason.ParsingError;
                    }
                    catch (InvalidCastException exc)
                    {
                        // The cast failure text is appended to the parser's own message.
                        errorInfo.ErrorMessage += " (" + exc.Message + ")";
                        return ErrorReason.ParsingError;
                    }
                }
            }
            else
            {
                ErrorReason errorReason;
                if (TypedParsing(ref parsedValue, errorInfo, raiseEvents, out errorReason))
                {
                    return errorReason;
                }
            }

            errorInfo.ErrorMessage = Session.PostValidation.ErrorMessage;
            if (raiseEvents && !Session.PostValidation.Validate(parsedValue, errorInfo))
            {
                return ErrorReason.PostValidationError;
            }

            return ErrorReason.None;
        }

        protected virtual string ParseTypedContent(System.Type dataType, string text)
        {
            // A DateTime with a custom format is parsed from the control text and not from the
            // text passed in.
            if (dataType.Equals(typeof(DateTime)) &&
                Session.ParseInfo.FormatType == FormatType.CustomFormat)
            {
                return this.Text;
            }
            return text;
        }

        // Reset edit mode
        /// <summary>Leaves the edit mode.</summary>
        protected virtual void StopEditing()
        {
            EditMode = false;
        }

        // Determine value exporting mode
        protected virtual bool UpdateValue()
        {
            return false;
        }

        // Determines whether the Escape key is processed
        protected virtual bool ShouldHandleEscape()
        {
            return true;
        }

        // Value for AcceptsEscape (default by the Escape key)
        protected virtual bool HandleAcceptsEscape()
        {
            return this.AcceptsEscape;
        }

        /// <summary>Processes a key down event arg.</summary>
        /// <param name="e">The key event args to process.</param>
        protected virtual void ProcessKeyDown(KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (!e.Handled && !this.ReadOnly)
            {
                bool visibleUpDownButtons = EditorView.ButtonsSettings.UpDownButton.Visible;
                bool visibleModalButtons = EditorView.ButtonsSettings.ModalButton.Visible;
                bool visibleCustomButtons = EditorView.ButtonsSettings.CustomButton.Visible;

                bool interceptKeyForUpDown = EditorView.ButtonsSettings.UpDownButton.InterceptKeys;

                // With interception on, plain Up and Down act as the up/down buttons and do not
                // move the caret.
                if (interceptKeyForUpDown && visibleUpDownButtons)
                {
                    if (e.KeyData == Keys.Up)
                    {
                        this.Session.OnUpDownButtonClick(new UpDownButtonClickEventArgs(+1, false));
                        e.Handled = true;
                    }
                    else
                        if (e.KeyData == Keys.Down)
                    {
                        this.Session.OnUpDownButtonClick(new UpDownButtonClickEventArgs(-1, false));
                        e.Handled = true;
                    }
                }

                // With interception off and visible up/down buttons, arrow keys return early and
                // skip the edge-exit logic below.
                if (!interceptKeyForUpDown && visibleUpDownButtons)
                {
                    if (e.KeyData == Keys.Up || e.KeyData == Keys.Down)
                    {
                        return;
                    }
                }

                if (visibleModalButtons && e.KeyData == (Keys.Control | Keys.Enter))
                {
                    this.Session.OnModalButtonClick(EventArgs.Empty);
                    e.Handled = true;
                }

                if (visibleCustomButtons && e.KeyData == (Keys.Control | Keys.Alt | Keys.Enter))
                {
                    this.Session.OnCustomButtonClick(EventArgs.Empty);
                    e.Handled = true;
                }
            }

            // Handling Left and Right keys manually because
            // InputEditor has parent control and can raise event when Left key is pressed
            // while text edit caret at leftmost position
            if (!e.Handled)
            {
                if (!IsDisposed)
                {
                    // Left exits only from a collapsed caret at position 0. Right exits whenever
                    // the caret starts at the end.
                    if (e.KeyCode == Keys.Left && SelectionStart == 0 && SelectionLength == 0)
                    {
                        if (ExitOnLeftRightKey == ExitOnLeftRightKey.Both ||
                            ExitOnLeftRightKey == ExitOnLeftRightKey.Left)
                        {
                            TabToNextControl(false, false);
                            e.Handled = true;
                        }
                    }

                    if (e.KeyCode == Keys.Right && SelectionStart == Text.Length)
                    {
                        if (ExitOnLeftRightKey == ExitOnLeftRightKey.Both ||
                            ExitOnLeftRightKey == ExitOnLeftRightKey.Right)
                        {
                            TabToNextControl(true, false);
                            e.Handled = true;
                        }
                    }

                    if (e.Handled)
                    {
                        return;
                    }

                    // The modifier state is recorded so that KeyPressFilter can interpret the
                    // following key press.
                    inputTextEditorKeyProcessor.UpdateModifierState(e);
                }
            }
        }

        /// <summary>Processes a key press event args.</summary>
        /// <param name="e">The key event args to process.</param>
        protected virtual void ProcessKeyPress(KeyPressEventArgs e)
        {
            // In Byte mode, when exactly one byte of room is left, a full-width key is refused,
            // because it would need two bytes.
            int remainLength = MaxLength - this.SelectionLength;

            if (MaxLengthUnit == LengthUnit.Byte)
            {
                if (remainLength > 0)
                {
                    if ((remainLength - StringByteHelper.GetLengthByte(Text)) == 1)
                    {
                        if (StringByteHelper.IsFullWidthChar(e.KeyChar))
                        {
                            e.Handled = true;
                        }
                    }
                }
            }

            if (!e.Handled)
            {
                switch (e.KeyChar)
                {
                    // Escape is swallowed here so it is not inserted as a control character.
                    // Reverting is done in PreProcessMessage.
                    case (char)Keys.Escape:
                        e.Handled = true;
                        break;

                    // Ctrl+A arrives as character 1. It is turned into select-all, because a
                    // single-line TextBox does not do this by itself.
                    case '\u0001': // Ctrl+A
                        this.SelectAll();
                        e.Handled = true;
                        break;

                    default:
                        break;
                }
            }
        }

        protected virtual void ProcessKeyUp(KeyEventArgs e)
        {
            this.inputTextEditorKeyProcessor.ResetModifierState(e);
        }
        #endregion

        #region Multicompositional editors support

        protected virtual void StartImeComposition()
        {
            // The counter is reset at the start of each composition, so a mismatched count from an
            // earlier composition does not carry over.
            this.compositionStarted = 0;
        }

        protected virtual void EndImeComposition()
        {
        }
        #endregion

        #region General

        /// <summary>Sets the base text.</summary>
        /// <param name="text">The text you want to set.</param>
        /// <param name="raiseTextChanged">True to raise the text changed event; false otherwise.</param>
        protected void SetBaseText(string text, bool raiseTextChanged)
        {
            // Setting the same text is a no-op and raises no events.
            if (base.Text == text)
            {
                return;
            }

            // The earlier suppression is kept, so a nested call never re-enables TextChanged
            // early.
            bool oldIgnore = this.ignoreTextChanged;
            if (!raiseTextChanged)
                this.ignoreTextChanged = true;

            base.Text = text;

            if (!raiseTextChanged && !oldIgnore)
                this.ignoreTextChanged = false;
        }

        /// <summary>
        /// Gets or sets the current text in the editor.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // With no session, while text is changing internally, or during initialization,
                // the text is written straight through. The comparison below then finds nothing
                // changed, so validation is skipped.
                if (this.Session == null ||
                    this.InternalTextChanging || this.Initialization)
                {
                    base.Text = value;
                }

                // An external text assignment is validated right away and then reformatted from
                // the resulting value, so the shown text always comes from Value.
                if (base.Text != value)
                {
                    base.Text = value;
                    ValidateText();
                    UpdateText();
                }
            }
        }

        /// <summary>Gets or sets text from selection.</summary>
        /// <returns>The text of the selection.</returns>
        public override string SelectedText
        {
            get
            {
                return base.SelectedText;
            }
            set
            {
                // Inserting text through SelectedText is validated at once, like a full Text
                // assignment.
                base.SelectedText = value;
                ValidateText();
            }
        }

        /// <summary>Raises the TextChanged event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Only text changes made while editing, and not made by the editor itself, mark the
            // editor as modified.
            if (!InternalTextChanging && EditMode)
            {
                Modified = true;
                internalTextChanged = true;
            }

            if (!ignoreTextChanged)
            {
                base.OnTextChanged(e);
            }

            // In Byte mode the effective limit depends on how many full-width characters the
            // current text holds, so it is recomputed on every change.
            UpdateMaxLength();
        }

        /// <summary>Determines if the message needs to be pre-processed and processes the message if required.</summary>
        /// <param name="m">The message to process, passed by reference.</param>
        /// <returns>True if the message has been pre-processed and processing should stop; otherwise, false.</returns>
        public override bool PreProcessMessage(ref Message m)
        {
            // This handles a plain Escape key-down before the control's normal key processing, so
            // no modifier key may be held.
            if (!IsDisposed && ShouldHandleEscape() && m.Msg == 256 &&
                (int)m.WParam == 27 && ModifierKeys == Keys.None)
            {
                // Revert the changes made since editing started
                if (NullValues.AreValuesModified(Value, ValueBeforeEdit) ||
                    internalTextChanged ||
                    (NullValues.IsNull(Value) && !String.IsNullOrEmpty(Text)))
                {
                    ErrorState = false;

                    if (EditMode)
                    {
                        // Edit mode is left first so that the Value setter does not restart
                        // editing and overwrite ValueBeforeEdit before the revert.
                        StopEditing();

                        Value = ValueBeforeEdit;
                        StartEditing();
                    }

                    SelectAll();
                }

                // Returning true consumes Escape, so a form's CancelButton does not also react to
                // it.
                if (HandleAcceptsEscape())
                {
                    return true;
                }
            }

            return base.PreProcessMessage(ref m);
        }

        /// <summary>Raises the EnabledChanged event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Disabling the editor while editing commits the leave. Enabling it again while it
            // still holds focus resumes editing.
            if (!Enabled && EditMode)
            {
                HandleLeave();
            }

            if (Enabled && !EditMode && !wasUnfocused)
            {
                StartEditing();
            }
        }

        /// <summary>Raises the Enter event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnEnter(System.EventArgs e)
        {
            base.OnEnter(e);

            {
                HandleEnter();
            }
        }

        /// <summary>Raises the Leave event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            wasUnfocused = true;
        }

        /// <summary>Raises the GotFocus event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            // HandleEnter runs here only when the previous focus loss was real. This avoids
            // running it twice after OnEnter, and it avoids resetting after a validation kept
            // focus.
            if (wasUnfocused)
            {
                HandleEnter();
            }

            base.OnGotFocus(e);
            this.EditorView.OnGotFocus(e);
        }
        /// <summary>Raises the <see cref="E:MouseEnter"/> event.</summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.EditorView.OnMouseEnter(e);
        }
        /// <summary>Raises the <see cref="E:MouseLeave"/> event.</summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.EditorView.OnMouseLeave(e);
        }
        /// <summary>Raises the <see cref="E:LostFocus"/> event.</summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.EditorView.OnLostFocus(e);
        }
        /// <summary>Raises the <see cref="E:Validating"/> event.</summary>
        /// <param name="e">A CancelEventArgs that contains the event data.</param>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (!DisabledAfterBinding)
            {
                object valueBeforeEdit = ValueBeforeEdit;

                // Parse and show error message only if tab key pressed or control lost focus
                if (!e.Cancel && EditMode && InternalModified)
                {
                    // A lone minus sign over a zero value is left as is
                    if (!0.Equals(ValueBeforeEdit) || (Text != "-"))
                    {
                        if (UpdateValueWithCurrentText() == false)
                        {
                            inEditingModeFromImport = true;
                            e.Cancel = true;
                        }
                    }
                }

                // A cancel that already exists here comes from a parse failure. Only a cancel
                // added afterwards by a Validating handler is reported below as a pre-validation
                // error.
                bool canceledByHandler = e.Cancel;
                base.OnValidating(e);
                bool same = false;

                object parsedValue = Value;
                ErrorInfo errinfo = Session.ErrorInfo.GetInstanceForParsing();

                if (e.Cancel && !canceledByHandler)
                {
                    same = CheckValidationResult(ErrorReason.PreValidationError, ref parsedValue, errinfo);
                }

                if (e.Cancel)
                {
                    // If the error settings allow leaving, the cancel is lifted when the check
                    // succeeded, and the fallback value is applied.
                    if (errinfo.CanLoseFocus)
                    {
                        e.Cancel = !same;
                        Value = parsedValue;
                    }

                    ValueBeforeEdit = valueBeforeEdit;
                    // Marking the editor as focused makes the next GotFocus skip HandleEnter, so
                    // the pending edit and its selection are kept.
                    wasUnfocused = false;

                    // Revert to old text if text editor already lost focus
                    // and it's not current active control.
                    {
                        // Focus may already have moved to another input control of this kind that
                        // entered edit mode. That editor is taken out of edit mode, because focus
                        // is being held back here.
                        Form frm = FindForm();

                        if (frm != null)
                        {
                            C1TextBoxBase icont = frm.ActiveControl as C1TextBoxBase;

                            if (icont != null)
                            {
                                // The inner editor is assumed to be the first child of the active
                                // input control.
                                InputTextEditor ieditor = icont.Controls[0] as InputTextEditor;

                                if (ieditor != null && ieditor.EditMode && ieditor != this)
                                {
                                    ieditor.HandleLeave();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>Raises the <see cref="E:OnValidated"/> event.</summary>
        /// <param name="e">An System.EventArgs that contains the event data.</param>
        protected override void OnValidated(EventArgs e)
        {
            if (!DisabledAfterBinding)
            {
                base.OnValidated(e);

                // Editing ends here only after focus has really left. Validation triggered while
                // the control keeps focus leaves edit mode on.
                if (wasUnfocused && EditMode)
                {
                    HandleLeave();

                    if (base.HideSelection)
                    {
                        UpdateSelection();
                    }
                }
            }
        }
        /// <summary>Raises the ReadOnlyChanged event.</summary>
        /// <param name="e">EventArgs that contains the event data.</param>
        protected override void OnReadOnlyChanged(System.EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // Becoming read-only ends editing. Leaving read-only mode while focused starts it
            // again.
            if (ReadOnly)
            {
                if (EditMode)
                {
                    HandleLeave();
                }
                else
                {
                    StopEditing();
                }
            }
            else
                if (this.Focused)
            {
                StartEditing();
            }
        }
        protected override void OnModifiedChanged(EventArgs e)
        {
            // The TextBox modified flag is mirrored into InternalModified. Its setter does nothing
            // while the editor changes the text itself.
            InternalModified = Modified;

            base.OnModifiedChanged(e);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            {
                if (!this.EditorView.ButtonsSettings.UpDownButton.Visible ||
                    this.ReadOnly)
                {
                    base.OnMouseWheel(e);
                    return;
                }

                // With up/down buttons visible and the editor writable, the wheel steps the value:
                // down steps -1, up steps +1. It does not scroll.
                if (e.Delta < 0)
                {
                    this.Session.OnUpDownButtonClick(new UpDownButtonClickEventArgs(-1, false));
                }
                else
                {
                    this.Session.OnUpDownButtonClick(new UpDownButtonClickEventArgs(1, false));
                }
            }
        }

        /// <summary>
        /// Passes a Windows message to the window procedure of the editor.
        /// </summary>
        /// <param name="m"> Passed by reference Windows message.</param>
        public void RaiseWndProc(ref Message m)
        {
            this.WndProc(ref m);
        }

        /// <summary>Processes Windows messages.</summary>
        /// <param name="m">The Windows <see cref="T:System.Windows.Forms.Message"></see> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // The session sees every message first, including pastes that return early below.
            Session.InternalWndProc(ref m);
            switch (m.Msg)
            {
                case 0x010D: // WM_IME_STARTCOMPOSITION
                    StartImeComposition();
                    break;
                case 0x010E: // WM_IME_ENDCOMPOSITION
                    EndImeComposition();
                    break;

                // The IME counter goes up for each IME character and down for each WM_CHAR
                // produced from it. IsImeCharComposition is true while some are still unmatched.
                case 0x286:  // WM_IME_CHAR
                    this.compositionStarted++;
                    break;

                case 0x102:  // WM_CHAR
                    if (this.compositionStarted > 0)
                    {
                        this.compositionStarted--;
                    }
                    break;

                // Pastes are handled in full here, so the base control never inserts unfiltered
                // clipboard text.
                case 0x302:  // WM_PASTE
                    PasteFromClipboard();
                    return;

                // A replace-selection request with WParam -1 has its text filtered and shortened
                // to fit before the base control sees it.
                case 0xC2:   // EM_REPLACESEL
                    AdjustWndProcClipboard(ref m);
                    break;

                default:
                    break;
            }

            base.WndProc(ref m);
        }

        /// <summary>Indicates whether the specified key is a regular input key or a special key that requires preprocessing.</summary>
        /// <param name="keyData">The key data.</param>
        /// <returns>True if the specified key is a regular input key; false otherwise.</returns>
        protected override bool IsInputKey(Keys keyData)
        {
            IView db = this.Parent as IView;

            if (db != null)
            {
                switch (keyData)
                {
                    case Keys.Tab:
                    case Keys.Shift | Keys.Tab:
                        if (!base.AcceptsTab)
                        {
                            // With a parent view and AcceptsTab off, the parent view decides first
                            // whether Tab is an input key.
                            return db.IsInputKey(this, keyData) || base.IsInputKey(keyData);
                        }
                        break;

                    case Keys.Enter:
                        if (!AcceptsReturn)
                        {
                            // With AcceptsReturn off, Enter is an input key only when the parent
                            // view does not claim it and the base TextBox would take it.
                            return !db.IsInputKey(this, keyData) && base.IsInputKey(keyData);
                        }
                        break;

                    case Keys.Control | Keys.Enter:
                        if (Multiline)
                        {
                            return true;
                        }
                        break;

                    case Keys.Escape:
                        if (AcceptsEscape)
                        {
                            return db.IsInputKey(this, keyData) || base.IsInputKey(keyData);
                        }
                        break;
                }
            }

            return base.IsInputKey(keyData);
        }
        /// <summary>Raises the KeyDown event.</summary>
        /// <param name="e">KeyEventArgs that contains the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (e.KeyData == Keys.Tab || e.KeyData == (Keys.Shift | Keys.Tab))
            {
                // avoid handling the tab char in OnKeyPress when AcceptsTab is false
                if (!AcceptsTab)
                {
                    e.SuppressKeyPress = true;
                }
            }

            base.OnKeyDown(e);
            ProcessKeyDown(e);
        }

        /// <summary>Raises the KeyPress event.</summary>
        /// <param name="e">+KeyPressEventArgs that contains the event data.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Enter)
            {
                // Prevent MultiLine TextBox from adding new line after max line count.
                if (this.IsOverMaxLineCount())
                {
                    e.Handled = true;
                    return;
                }
            }

            inputTextEditorKeyProcessor.OnKeyPress(e);

            if (e.Handled)
            {
                return;
            }

            if (e.KeyChar == (char)Keys.Tab)
            {
                e.Handled = HandleKeyPressTab();
            }

            if (e.Handled == false)
            {
                // ValueChanged is held back while the key is processed. ResetSkipPropertyChange
                // raises it once afterwards if a change happened during the key press.
                SetSkipPropertyChange();

                try
                {
                    if (!IsDisposed)
                    {
                        base.OnKeyPress(e);
                    }

                    if (!IsDisposed)
                    {
                        ProcessKeyPress(e);
                    }

                    // Processing allowed here to avoid indirect
                    //  modification of IsInputChar from event handler
                    if (e.Handled == false && initializedByHost)
                    {
                        if ((e.KeyChar == (char)Keys.Enter && (!Multiline || ModifierKeys != Keys.Shift)) ||
                            (e.KeyChar == (char)Keys.Escape || e.KeyChar == (char)Keys.Tab))
                        {
                            e.Handled = true;
                        }
                    }
                }
                finally
                {
                    ResetSkipPropertyChange();
                }
            }
        }

        protected virtual bool HandleKeyPressTab()
        {
            return false;
        }

        /// <summary>Raises the KeyUp event.</summary>
        /// <param name="e">KeyEventArgs that contains the event data.</param>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (!this.IsDisposed)
            {
                base.OnKeyUp(e);
                ProcessKeyUp(e);
            }
        }

        #endregion

        #region Methods for InputText
        // Returns the number of lines in the editor.
        private int GetRowCount()
        {
            // This returns the line count the native control reports.
            return Win32.SendMessage(Handle, 0xba /* EM_GETLINECOUNT */, IntPtr.Zero, IntPtr.Zero);
        }

        private void AdjustWndProcClipboard(ref Message m)
        {
            // WParam -1 marks the request this editor filters. Focus is taken first so editing has
            // started.
            if ((int)m.WParam == -1)
            {
                if (!this.Focused)
                {
                    Focus();
                }
                string text = Marshal.PtrToStringUni(m.LParam);
                text = inputTextEditorKeyProcessor.FilterText(text);
                // The replacement string is newly allocated and given to the base control through
                // LParam.
                m.LParam = Marshal.StringToHGlobalUni(this.ReplaceLineChar(text));
            }
        }

        private void PasteFromClipboard()
        {
            IDataObject data = Clipboard.GetDataObject();

            // Nothing is pasted into a read-only editor or when the clipboard holds no data
            // object.
            if (ReadOnly || data == null)
            {
                return;
            }

            if (!this.Focused)
            {
                Focus();
            }

            string clipboardText = ParseClipboardData(data);
            SetClipboardText(clipboardText);
        }

        /// <summary>
        /// Returns a legal string for the clipboard data passed.
        /// </summary>
        /// <param name="data">Contents of the clipboard.</param>
        /// <returns>A legal clipboard text string.</returns>
        protected virtual string ParseClipboardData(IDataObject data)
        {
            string tempText = String.Empty;

            // Unicode text is preferred over ANSI text. A missing string becomes empty before
            // filtering.
            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                tempText = (string)data.GetData(DataFormats.UnicodeText);
            }
            else
            {
                if (data.GetDataPresent(DataFormats.Text))
                {
                    tempText = (string)data.GetData(DataFormats.Text);
                }
            }

            if (tempText == null)
            {
                tempText = String.Empty;
            }

            return inputTextEditorKeyProcessor.FilterText(tempText);
        }

        /// <summary>
        /// Inserts the clipboard text into the editor.
        /// </summary>
        /// <param name="clipboardText">Legal contents of the clipboard.</param>
        protected virtual void SetClipboardText(string clipboardText)
        {
            if (this.IsSetTextPaste())
            {
                this.SetTextByEnterChar(clipboardText);
                return;
            }
            base.SelectedText = this.ReplaceLineChar(clipboardText);
        }

        protected virtual bool IsSetTextPaste()
        {
            // Non-string types are pasted by typing each character, so key filtering and the
            // type's input rules apply. String types insert the text directly.
            return this.DataType != typeof(string);
        }

        protected virtual void SetTextByEnterChar(string text)
        {
            bool changed = text != base.Text;

            if (text != null)
            {
                if (!this.Focused)
                {
                    this.HandleEnter();
                }

                // While characters are fed in, TextChanged is suppressed. It is raised once at the
                // end, and only if the final text differs from the text before the paste.
                this.ignoreTextChanged = true;
                this.HandleSettingText();

                try
                {
                    // Feed each character as WM_CHAR to the base window procedure.
                    for (int i = 0; i < text.Length; i++)
                    {
                        int keyChar = text[i];

                        // Enter characters in the pasted text are skipped.
                        if (keyChar != (char)Keys.Enter)
                        {
                            Message m = Message.Create(this.Handle, 0x0102, new System.IntPtr(keyChar), new System.IntPtr(0));
                            base.WndProc(ref m);
                        }
                    }
                }
                finally
                {
                    this.HandleSetText();
                    this.ignoreTextChanged = false;
                }

                if (changed)
                {
                    base.OnTextChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Provides subclasses a place to ensure stuff before text is set by SetTextByEnterChar.
        /// </summary>
        protected virtual void HandleSettingText()
        {
        }

        /// <summary>
        /// Provides subclasses a place to ensure stuff after text is set by SetTextByEnterChar.
        /// </summary>
        protected virtual void HandleSetText()
        {
        }

        private string ReplaceLineChar(string text)
        {
            // A single-line editor keeps only the part of the text before the first new line.
            int crIndex = text.IndexOf(Environment.NewLine);

            if (!Multiline && crIndex != -1)
                text = text.Substring(0, crIndex);

            if (this.MaxLength > 0)
            {
                int curLength = this.Text.Length;
                int prevLength = this.SelectedText.Length;
                // Room left is MaxLength minus the current length plus the selection about to be
                // replaced. For example, MaxLength 10, text length 8 and 3 selected characters
                // give 5. In Byte mode the same sum is done in bytes.
                int maxLength = StringByteHelper.GetLength(text, 0, this.MaxLength - curLength + prevLength);

                if (this.MaxLengthUnit == LengthUnit.Byte)
                {
                    curLength = StringByteHelper.GetLengthByte(this.Text);
                    prevLength = StringByteHelper.GetLengthByte(this.SelectedText);

                    maxLength = this.MaxLength - curLength + prevLength;
                }
                text = StringByteHelper.SliceInLength(text, maxLength);
            }

            return text;
        }
        #endregion

        #region Private implementation of IEditorHost
        object IEditorHost.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        bool IEditorHost.TabStop
        {
            get
            {
                return this.TabStop;
            }
            set
            {
                this.TabStop = value;
            }
        }
        #endregion
    }
    #endregion
}
