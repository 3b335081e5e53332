/*
 * Declares the interfaces through which a date-time editor works with its text box, its format
 * settings and its per-field editing logic. IDateTimeEditor joins IEditorTextBox and
 * IDateTimeFormatSource into one contract, and its ApplyFormat takes an IDateTimeParseSource,
 * which adds parse and pre-validation settings to the same format members. IDateTimeFieldEditor
 * stands apart, with its own field selection, spin, commit, undo and key-handling members.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

internal interface IEditorTextBox
{
    string Text { get; set; }

    int SelectionLength { get; }

    void Select(int start, int length);

    void TabToNextControl(bool forward, bool wrap);

    void RefreshText(bool force);
}

internal interface IDateTimeEditor : IDateTimeFormatSource, IEditorTextBox
{
    bool IsEditing { get; set; }

    int SelectedFieldIndex { get; set; }

    bool AllowSpin { get; set; }

    bool IsNull { get; set; }

    bool ShortYear { get; set; }

    /// <summary>
    /// Spin methods here name the field to change, whereas the IDateTimeFieldEditor versions take
    /// no argument.
    /// </summary>
    void SpinUp(C1.Win.Calendar.DateEdit.DateTimeField field);

    void SpinDown(C1.Win.Calendar.DateEdit.DateTimeField field);

    void ApplyFormat(IDateTimeParseSource source);

    void SetText(string text);

    void SetValue(object value);

    void UpdateSelection();
}

internal interface IDateTimeFieldEditor
{
    bool HasValue { get; }

    bool ReadOnly { get; set; }

    bool AllowNull { get; set; }

    bool AutoAdvance { get; set; }

    bool Highlight { get; set; }

    bool IsNullText { get; set; }

    int CurrentFieldIndex { get; set; }

    DateTime GetDateTime();

    void SetDateTime(DateTime value, bool raiseEvents);

    void SpinUp();

    void SpinDown();

    void SelectNextField();

    void SelectPreviousField();

    void Clear();

    void SetFormat(C1.Win.Input.FormatType formatType, string customFormat);

    void SelectField(int index);

    bool FocusField(C1.Win.Calendar.DateEdit.DateTimeField field, bool select);

    void SetEditMode(bool editing);

    void SetNull(bool isNull);

    /// <summary>
    /// Commit, Undo and Validate each report their result as a bool.
    /// </summary>
    bool Commit();

    bool Undo();

    bool Validate();

    void HandleKeyDown(KeyEventArgs e);

    void HandleKeyPress(KeyPressEventArgs e);
}

internal interface IDateTimeFormatSource
{
    /// <summary>
    /// Typed as object, so the contract does not tie the value to DateTime.
    /// </summary>
    object Value { get; }

    C1.Win.Input.FormatType FormatType { get; }

    string CustomFormat { get; }

    C1.Win.Calendar.DateEdit.DateTimeField InitialField { get; }

    CultureInfo CultureInfo { get; }

    C1.Win.Calendar.DateEdit.CalendarSettings Calendar { get; }

    CultureInfo GetCulture();

    System.Globalization.Calendar GetCalendar();
}

internal interface IDateTimeParseSource : IDateTimeFormatSource
{
    C1.Win.Input.Validation.ParseInfo ParseInfo { get; }

    C1.Win.Input.Validation.PreValidation PreValidation { get; }
}
