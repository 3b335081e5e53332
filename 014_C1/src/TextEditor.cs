/*
 * Holds two editors that sit between a host control and the base input editors. TranslatableEditor
 * works with its TranslationOptions owner: when translation is on it stays out of edit mode, shows
 * the translated text, parses the underlying Value instead of the shown text and lets the
 * translator see keys first. MaskedTextEditor hands control to its MaskHost owner's MaskInfo
 * whenever masked mode is on, for empty detection, mask and regex checks, key handling, undo, cut,
 * copy, tab and auto-tab. Both take their owner in SetEditorSession, which must run before any
 * member that reads it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.Input;
using C1.Win.Input.Base.Editors;
using C1.Win.Input.Formating;
using C1.Win.Input.Localization;
using C1.Win.Input.Validation;

internal class TranslatableEditor : InputDropDownTextEditor, ITranslatableEditor
{
    #region Fields ********************************************************

    /// <summary>
    /// Set from the session sender; null when the sender is not TranslationOptions.
    /// </summary>
    private TranslationOptions _options;

    #endregion

    #region Properties ****************************************************rem

    protected override bool EditMode
    {
        get
        {
            // While TranslateValue is on the editor never reports edit mode, so SetEditedValue
            // assigns Value directly.
            return (base.EditMode && !_options.TranslateValue);
        }
    }

    private bool TranslatingText
    {
        get
        {
            // Translated text is shown only when translation is on and a formatter is present.
            return _options.TranslateValue && _options.HasFormatter;
        }
    }

    #endregion

    #region ITranslatableEditor methods

    void ITranslatableEditor.SetBaseText(string val)
    {
        // Uses the same flag value that UpdateText passes when it shows translated text.
        SetBaseText(val, true);
    }

    #endregion

    #region Helper methods ************************************************

    protected override bool ShouldHandleEscape()
    {
        return true;
    }

    internal override void SetEditorSession(EditorControl sender)
    {
        base.SetEditorSession(sender);
        _options = sender as TranslationOptions;
    }

    public override void UpdateText()
    {
        bool translating = TranslatingText;
        // During initialization, or without translation, the base formatting is used.
        if (!Initialization && translating)
        {
            SetBaseText(_options.GetTranslatedText(), translating);
            return;
        }
        base.UpdateText();
    }

    protected override void StartEditing(bool selectText = true, bool notify = true)
    {
        // With translation on nothing happens, so no edit session starts.
        if (!_options.TranslateValue)
        {
            base.StartEditing(selectText, notify);
        }
    }

    protected override ErrorReason ParseContent(string text, out object value, ErrorInfo errorInfo, bool validate = true)
    {
        if (TranslatingText)
        {
            // When translating, the current Value's string form is parsed instead of the displayed
            // translated text; a null Value gives null text.
            text = Value?.ToString();
        }
        return base.ParseContent(text, out value, errorInfo, validate);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        // The translator sees each key before the base handlers do; OnKeyPress keeps the same
        // order.
        _options.Translator.HandleKeyDown(e);
        base.OnKeyDown(e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        _options.Translator.HandleKeyPress(e);
        base.OnKeyPress(e);
    }

    protected override void SetClipboardText(string text)
    {
        base.SetClipboardText(text);
        // After the clipboard text is set, the translator is resynced to the current Text.
        _options.Translator.SyncText(Text);
    }

    public void SetEditedValue(object value)
    {
        // In edit mode the value becomes a proposed value; otherwise it is assigned to Value
        // directly.
        if (EditMode)
        {
            SetProposedValue(value);
            return;
        }
        Value = value;
    }

    public bool HasValueChanged(object value)
    {
        // Null values, and empty text when EmptyAsNull is on, are compared as they are; other
        // values are first converted with ChangeType so both sides are in the editor's type.
        bool isNull = NullValues.IsNull(value) || EmptyAsNull && value.ToString().Length == 0;
        object newValue = value;
        if (!isNull)
        {
            newValue = ChangeType(value);
        }
        return !NullValues.ValuesEqual(GetInnerValue(), newValue);
    }

    #endregion
}

internal class MaskedTextEditor : C1.Win.Input.Base.Editors.InputTextEditor, IMaskedTextEditor
{
    #region Fields ****************************************************

    /// <summary>
    /// Members read its MaskInfo directly, so SetEditorSession must have run with a MaskHost
    /// sender.
    /// </summary>
    private MaskHost _owner;

    #endregion

    #region IMaskedTextEditor methods

    public void ShowText(string val)
    {
        SetBaseText(val, true);
    }

    public void SetTextWithoutEvents(string val)
    {
        // InternalTextChanging is raised around the set, and its prior value is restored even if
        // SetBaseText throws, so a nested call keeps the outer state.
        bool changing = InternalTextChanging;
        InternalTextChanging = true;
        try
        {
            SetBaseText(val, false);
        }
        finally
        {
            InternalTextChanging = changing;
        }
    }

    #endregion

    #region Implementation ************************************************

    internal override void SetEditorSession(EditorControl sender)
    {
        base.SetEditorSession(sender);
        _owner = sender as MaskHost;
    }

    #region Properties *****************************************************

    public override string SelectedText
    {
        get
        {
            return base.SelectedText;
        }
        set
        {
            // In masked mode the assigned text is entered through SetTextByEnterChar and the whole
            // text is then validated; otherwise the base setter replaces the selection.
            if (_owner.MaskInfo.IsMaskedMode())
            {
                SetTextByEnterChar(value);
                ValidateText();
            }
            else
            {
                base.SelectedText = value;
            }
        }
    }

    #endregion

    #region Overridden methods *********************************************

    protected override void OnCultureInfoChanged(EventArgs e)
    {
        // Refreshes literal character info for the new culture; the base handler is not called.
        if (_owner.MaskInfo != null)
            _owner.MaskInfo.RefreshLiteralCharInfo();
    }

    protected override void OnTextChanged(EventArgs e)
    {
        // Auto-tab is checked before TextChanged handlers run.
        HandleAutoTab();
        base.OnTextChanged(e);
    }
    /// <summary>
    /// Recomputes emptiness instead of using the passed flag: plain text is empty when null or
    /// empty, masked text when MaskInfo reports empty content. The passed dataChanged is replaced
    /// by the session's EmptyAsNull. With edit info the cases are checked in order: empty with
    /// EmptyAsNull marks the data as changed, and empty without free-format literals clears it;
    /// both then continue to the base. A mask reformats the content or reports an EditMaskError,
    /// and a regex must match the whole text.
    /// </summary>
    protected override bool InitEmptyAndReset(string currentText, bool empty, bool dataChanged, out bool clearOnEmpty, out ErrorReason errorReason)
    {
        MaskInfo mi = _owner.MaskInfo;
        if (!mi.IsMaskedMode())
        {
            empty = String.IsNullOrEmpty(currentText);
        }
        else
        {
            empty = mi.IsEmptyContent(currentText);
        }

        dataChanged = Session.ParseInfo.EmptyAsNull;
        clearOnEmpty = false;

        if (mi.HasEditInfo)
        {
            if (empty && mi.EmptyAsNull)
            {
                dataChanged = true;
            }
            else if (empty
                && mi.GetLiteralDisplayMode() != LiteralDisplayMode.FreeFormatEntry)
            {
                dataChanged = false;
                clearOnEmpty = true;
            }
            else if (mi.Mask)
            {
                string etext = null;
                try
                {
                    // An exception while extracting or masking the content leaves etext null,
                    // which is reported as an edit-mask error below.
                    etext = mi.ApplyEditMask(
                        mi.GetContent(currentText, true, 
                        mi.GetLiteralDisplayMode() != LiteralDisplayMode.FreeFormatEntry,
                        mi.PromptChar));
                }
                catch (Exception)
                {
                }

                if (etext == null)
                {
                    Session.ErrorInfo.ErrorMessage = mi.ErrorMessage;

                    string mask = mi.UseRegexp ? mi.RegexpEditMask : mi.EditMask;

                    // MaskInfo's own message takes precedence; only when it is empty is a message
                    // built from the text and the regex or plain edit mask.
                    if (String.IsNullOrEmpty(Session.ErrorInfo.ErrorMessage))
                        Session.ErrorInfo.ErrorMessage = string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Strings.ExceptionMessages.EditMaskError, currentText, mask);

                    errorReason = ErrorReason.EditMaskError;
                    return empty;
                }
                // The result is whether the stored form of the masked text is empty, independent
                // of the earlier empty flag.
                currentText = mi.GetStoredText(etext);
                errorReason = ErrorReason.None;
                return String.IsNullOrEmpty(currentText);
            }
            else if (mi.HasRegex)
            {
                try
                {
                    // Empty text skips matching and returns the computed empty flag.
                    if (currentText == "")
                    {
                        errorReason = ErrorReason.None;
                        return empty;
                    }
                    System.Text.RegularExpressions.Match match = mi.RegEx.Match(currentText);
                    // The match must cover the whole text, e.g. the pattern \d+ on "12a" matches
                    // only "12", so "12a" is rejected.
                    if (match.Success && match.Value == currentText)
                    {
                        ShowText(currentText);
                        errorReason = ErrorReason.None;
                        return empty;
                    }
                    Session.ErrorInfo.ErrorMessage = mi.ErrorMessage;
                    if (String.IsNullOrEmpty(Session.ErrorInfo.ErrorMessage))
                        Session.ErrorInfo.ErrorMessage = string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Strings.ExceptionMessages.EditMaskError, currentText, mi.RegexpEditMask);

                    errorReason = ErrorReason.EditMaskError;
                    return empty;
                }
                catch (ArgumentException)
                {
                    // An ArgumentException from the regex is reported in the same way as a
                    // mismatch.
                    Session.ErrorInfo.ErrorMessage = mi.ErrorMessage;
                    if (String.IsNullOrEmpty(Session.ErrorInfo.ErrorMessage))
                        Session.ErrorInfo.ErrorMessage = string.Format(
                            System.Globalization.CultureInfo.CurrentCulture, 
                            Strings.ExceptionMessages.EditMaskError, currentText, mi.RegexpEditMask);

                    errorReason = ErrorReason.EditMaskError;
                    return empty;
                }
            }
        }

        return base.InitEmptyAndReset(currentText, empty, dataChanged, out clearOnEmpty, out errorReason);
    }

    protected override string ParseTypedContent(Type dataType, string currentText)
    {
        // For DateTime with a custom format and literals not saved, the displayed Text replaces
        // the passed text; for other types except bool, with a custom format and literals saved,
        // literals are removed from the stored text. Any other case returns the text unchanged.
        if (dataType.Equals(typeof(DateTime))
                && Session.ParseInfo.FormatType == FormatType.CustomFormat
                && !_owner.MaskInfo.SaveLiterals)
        {
            currentText = Text;
        }
        else if (!dataType.Equals(typeof(DateTime))
                        && !dataType.Equals(typeof(bool))
                        && Session.ParseInfo.FormatType == FormatType.CustomFormat
                        && _owner.MaskInfo.SaveLiterals)
        {
            currentText = _owner.MaskInfo.RemoveLiteralsFromStore(currentText);
        }

        return currentText;
    }


    public override bool UpdateValueWithCurrentText()
    {
        // Outside edit mode, mask content is reset with false before the value is updated from the
        // text.
        if (!EditMode && _owner.MaskInfo.HasEditInfo)
            _owner.MaskInfo.ResetContent(false);

        return base.UpdateValueWithCurrentText();
    }

    /// <summary>
    /// Mask content is reset for validation, and its saved reset state is restored before
    /// ValidatedText runs. ValueBeforeEdit is captured before ValidatingText so that ValidatedText
    /// receives the earlier value.
    /// </summary>
    public override void ValidateText()
    {
        bool savedResetState = _owner.MaskInfo.ContentResetState;
        _owner.MaskInfo.ResetContent(false);

        CancelEventArgs validateArg = new CancelEventArgs();
        object lastValue = ValueBeforeEdit;
        bool validate = ValidatingText(validateArg);

        _owner.MaskInfo.ResetContent(savedResetState);
        ValidatedText(validate, validateArg, lastValue);
    }

    protected override bool IsSetTextPaste()
    {
        // IsSetTextPaste also reports true whenever masked mode is on.
        return base.IsSetTextPaste() || _owner.MaskInfo.IsMaskedMode();
    }

    public override void UpdateText()
    {
        // In masked mode UpdateText leaves the text unchanged.
        if (!_owner.MaskInfo.IsMaskedMode())
            base.UpdateText();
    }

    protected override bool UpdateValue()
    {
        object val = GetInnerValue();
        // Only with edit info is the text rebuilt: a non-null value is formatted with the
        // session's edit format, and a null value resets the mask content with its default
        // argument. Without edit info false is returned and nothing changes.
        if (_owner.MaskInfo.HasEditInfo)
        {
            _owner.MaskInfo.ResetContent(false);
            if (!NullValues.IsNull(val))
            {
                SetBaseText(Session.EditFormat.Format(val), false);
            }
            else
            {
                _owner.MaskInfo.ResetContent();
            }
            return true;
        }
        return false;
    }

    protected override void StopEditing()
    {
        // Mask content is reset with true before the base cleanup.
        _owner.MaskInfo.ResetContent(true);
        base.StopEditing();
    }

    /// <summary>
    /// MaskInfo starts and ends its initialization before the base does, in both BeginInit and
    /// EndInit.
    /// </summary>
    public override void BeginInit()
    {
        ((ISupportInitialize)_owner.MaskInfo).BeginInit();
        base.BeginInit();
    }
    public override void EndInit()
    {
        ((ISupportInitialize)_owner.MaskInfo).EndInit();
        base.EndInit();
    }

    protected override bool IsInputKey(Keys keyData)
    {
        bool result = base.IsInputKey(keyData);
        if (!result && !IsDisposed)
        {
            // Masking with 0xFFFF keeps only the key code, so Tab with no Alt or Control (Shift
            // allowed) is an input key when AcceptsTab is on and masked mode is active.
            if (((int)keyData & 0x0000FFFF) == (int)Keys.Tab
                && ((int)keyData & (int)(Keys.Alt | Keys.Control)) == 0)
            {
                result = AcceptsTab && _owner.MaskInfo.IsMaskedMode();
            }
        }
        return (result);
    }

    protected override void ProcessKeyDown(KeyEventArgs e)
    {
        base.ProcessKeyDown(e);

        if (!e.Handled && !IsDisposed)
        {
            _owner.MaskInfo.ProcessKeyDown(e);
        }
    }

    protected override bool HandleKeyPressTab()
    {
        // In masked mode a pending TabDirection moves focus forward when positive and backward
        // when negative, and it is cleared to 0 even if TabToNextControl throws. True is returned
        // in masked mode even when no direction is pending.
        if (_owner.MaskInfo.IsMaskedMode())
        {
            if (TabDirection != 0)
            {
                try
                {
                    TabToNextControl(TabDirection > 0, false);
                }
                finally
                {
                    TabDirection = 0;
                }
            }
            return true;
        }

        return false;
    }

    protected override void ProcessKeyPress(KeyPressEventArgs e)
    {
        base.ProcessKeyPress(e);

        if (!e.Handled && !IsDisposed)
        {
            // These three control characters stay with the base handling; other unhandled
            // characters go to MaskInfo.
            switch (e.KeyChar)
            {
                case '\x16':
                case '\x03':
                case '\x18':
                    break;
                default:
                    _owner.MaskInfo.ProcessKeyPress(e);
                    break;
            }
        }
    }

    protected override void OnReadOnlyChanged(EventArgs e)
    {
        // Mask content is reset with the new ReadOnly state before the base event.
        _owner.MaskInfo.ResetContent(ReadOnly);
        base.OnReadOnlyChanged(e);
    }

    /// <summary>
    /// Saved by HandleSettingText and restored by HandleSetText; the two must run as a pair around
    /// a text set, or auto-tab and optional skipping stay off.
    /// </summary>
    bool autoTab;
    bool skipOptional;
    protected override void HandleSettingText()
    {
        // Auto-tab and optional skipping are turned off while text is being set.
        autoTab = _owner.MaskInfo.AutoTabWhenFilled;
        _owner.MaskInfo.AutoTabWhenFilled = false;
        skipOptional = _owner.MaskInfo.SkipOptional;
        _owner.MaskInfo.SkipOptional = false;
    }

    protected override void HandleSetText()
    {
        _owner.MaskInfo.AutoTabWhenFilled = autoTab;
        _owner.MaskInfo.SkipOptional = skipOptional;
    }

    protected override void WndProc(ref Message m)
    {
        MaskInfo mi = _owner.MaskInfo;
        // In masked mode undo, cut and copy go to MaskInfo and the message is consumed; otherwise
        // the base handles them.
        switch (m.Msg)
        {
            case 0x0304:  // WM_UNDO
                if (mi != null&& mi.IsMaskedMode())
                {
                    mi.Undo();
                    return;
                }
                break;
            case 0x0300:  // WM_CUT
                if (mi != null && mi.IsMaskedMode())
                {
                    mi.Cut();
                    return;
                }
                break;
            case 0x0301:  // WM_COPY
                if (mi != null && mi.IsMaskedMode())
                {
                    mi.Copy();
                    return;
                }
                break;
        }

        base.WndProc(ref m);
        // Auto-tab is checked only after the base has processed a character message.
        if (m.Msg == 0x0102)  // WM_CHAR
        {
            HandleAutoTab();
        }
    }

    protected override void StartImeComposition()
    {
        // MaskInfo is told when IME composition starts here and when it ends in EndImeComposition.
        this._owner.MaskInfo.ImeComposition = true;
        base.StartImeComposition();
    }

    protected override void EndImeComposition()
    {
        this._owner.MaskInfo.ImeComposition = false;
        base.EndImeComposition();
    }

    /// <summary>
    /// Moves focus forward once the text fills MaxLength. This needs ExitOnLastChar, a positive
    /// MaxLength and no IME character composition; in masked mode there must also be no regex and
    /// the caret must be at the end. Length is counted in characters or, through StringByteHelper,
    /// in bytes according to MaxLengthUnit, e.g. with MaxLength 5 in characters the fifth character
    /// typed tabs away. The value is committed from the text before tabbing, and only while
    /// focused.
    /// </summary>
    void HandleAutoTab()
    {
        if (!IsImeCharComposition && _owner.ExitOnLastChar && MaxLength > 0)
        {
            if (!_owner.MaskInfo.IsMaskedMode()
                || (!_owner.MaskInfo.HasRegex && SelectionStart == Text.Length))
            {
                if (MaxLengthUnit == LengthUnit.Character && Text.Length == MaxLength
                    || MaxLengthUnit == LengthUnit.Byte && StringByteHelper.GetByteCount(Text) == MaxLength)
                {
                    if (this.Focused)
                    {
                        UpdateValueWithCurrentText();
                        TabToNextControl(true, false);
                    }
                }
            }
        }
    }
    #endregion

    #endregion
}
