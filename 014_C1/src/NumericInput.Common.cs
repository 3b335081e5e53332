/*
 * Drives numeric editing for an owner editor. TryConfigure turns a FormatType, plus a custom
 * string when one is given, into a .NET numeric format string. It then checks the target type and
 * builds a NumericValueFormatter. SetValue, Commit, GetValue and the key and validation handlers
 * all forward to that formatter. IsEditing is the shared gate: configuring clears it, SetValue or
 * Commit sets it, and while it is false keystrokes pass through untouched and input counts as
 * valid.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;
using C1.Win.Input;

internal class NumericInputController
{
    private readonly INumericEditor _owner;

    private bool _enabled;
    /// <summary>
    /// Stays null until the first successful TryConfigure, so SetValue, Commit and GetValue must
    /// not run before one.
    /// </summary>
    private NumericValueFormatter _implicitUse;
    private NumericInputKeys _availableInputKeys = NumericInputKeys.Standard;

    internal NumericInputController(INumericEditor owner)
    { _owner = owner; }

    internal bool IsEditing
    {
        get { return _enabled; }
        set { _enabled = value; }
    }

    internal NumericValueFormatter Engine
    {
        get { return _implicitUse; }
        private set { _implicitUse = value; }
    }

    internal NumericInputKeys AllowedKeys
    {
        get { return _availableInputKeys; }
        set { _availableInputKeys = value; }
    }

    internal bool TryConfigure(FormatType ft, string formatString, Type targetType)
    {
        // Cleared first, so a failed configuration leaves the controller not editing while Engine
        // keeps any formatter an earlier successful call built.
        IsEditing = false;

        switch (ft)
        {
            // DefaultFormat discards the given string. CustomFormat keeps it and falls back to "G"
            // only when it is null or empty.
            case FormatType.DefaultFormat:
                formatString = "G";
                break;
            case FormatType.CustomFormat:
                if (string.IsNullOrEmpty(formatString))
                    formatString = "G";
                break;
            case FormatType.GeneralNumber:
                formatString = "g";
                break;
            case FormatType.Currency:
                formatString = "c";
                break;
            case FormatType.FixedPoint:
                formatString = "f";
                break;
            case FormatType.StandardNumber:
                formatString = "n";
                break;
            case FormatType.Percent:
                formatString = "p";
                break;
            case FormatType.Scientific:
                formatString = "e";
                break;
            case FormatType.RoundTrip:
                formatString = "r";
                break;
            case FormatType.Integer:
                formatString = "d";
                break;
            case FormatType.Hexadecimal:
                formatString = "X";
                break;
            // Any other FormatType value rejects configuration before the type is checked.
            default:
                return false;
        }

        // Only the eleven built-in integral, floating and decimal types pass; typeof(string) or
        // typeof(bool) returns false and leaves Engine unchanged.
        if (!(targetType == typeof(byte) || targetType == typeof(ushort) || targetType == typeof(uint) || targetType == typeof(ulong) || targetType == typeof(sbyte) || targetType == typeof(short) || targetType == typeof(int) || targetType == typeof(long) || targetType == typeof(decimal) || targetType == typeof(float) || targetType == typeof(double)))
            return false;

        Engine = new NumericValueFormatter(this, _owner, targetType, formatString);
        return true;
    }

    internal void SetValue(object toVal)
    {
        IsEditing = true;
        Engine.SetValues(toVal);
    }

    internal void Commit()
    {
        IsEditing = true;
        Engine.Clean();
    }

    internal object GetValue()
    {
        return Engine.GetValue();
    }

    internal void HandleKeyDown(KeyEventArgs e)
    {
        // Keys pressed with Ctrl, Alt or Shift are left to default handling.
        if (!IsEditing || e.Modifiers != Keys.None)
            return;

        Engine.OnPreviewKeyDown(e);
    }

    internal void HandleKeyPress(KeyPressEventArgs e)
    {
        if (!IsEditing)
            return;

        Engine.OnKeyPress(e);
        // Marked handled even when the engine ignores the character, so the control never inserts
        // typed text by itself while editing.
        e.Handled = true;
    }

    internal bool IsInputValid()
    {
        // Outside editing nothing is checked, so any input counts as valid.
        if (!IsEditing)
            return true;

        return Engine.ClipInsertion();
    }
}
