/*
 * Translates a .NET numeric format string into an editing mask for a numeric input control. The
 * constructor fills Mask and MaskFlags side by side, one flag per mask character. Flag '0' marks
 * literal text, '1' an integer digit slot, '2' a fraction digit slot and '3' one slot standing for
 * the whole exponent. Digit counts, separators, grouping, exponent prefixes and decimal scaling
 * are recorded in the public fields. Standard one-letter formats are built from the culture's
 * NumberFormatInfo through small helpers. Custom formats are read in two passes: the first counts
 * placeholders and finds separators, the second emits the mask.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using C1.Win.Input.Localization;

internal class NumericMaskBuilder
{
    /// <summary>
    /// Names the flag characters written to MaskFlags: literal, integer digit, fraction digit and
    /// exponent. The builder writes the same characters as literals.
    /// </summary>
    internal const char ZeroMark = '0';
    internal const char OneMark = '1';
    internal const char TwoMark = '2';
    internal const char ThreeMark = '3';

    /// <summary>
    /// Bounds on integer digits, where Int32.MaxValue stands for no upper limit.
    /// </summary>
    internal int MinIntegerDigits;
    internal int MaxIntegerDigits;
    /// <summary>
    /// TotalDigitCount is the number of fraction slots, and RequiredDigitCount how many of them,
    /// counted from the separator, must be shown; custom ".0#0#" gives 4 and 3.
    /// </summary>
    internal int RequiredDigitCount;
    internal int TotalDigitCount;
    /// <summary>
    /// Exponent digits: 3 for 'e', 2 for 'g' and 'r', and for a custom format the count of '0'
    /// after the exponent marker.
    /// </summary>
    internal int ExponentDigits;
    /// <summary>
    /// Power-of-ten shift for display: 2 for percent, matching the ×100 of percent formatting, and
    /// minus 3 for each scaling comma in a custom format.
    /// </summary>
    internal int ScaleFactor;
    /// <summary>
    /// Lower-case letter of the standard format ('x' and 'X' keep their case), or '#' for a custom
    /// format.
    /// </summary>
    internal char FormatChar;

    /// <summary>
    /// True only when fraction slots exist; DecimalSeparator is assigned only in that case.
    /// </summary>
    internal bool HasFraction;
    internal string DecimalSeparator;
    /// <summary>
    /// Group sizes in NumberFormatInfo form, where a single 0 entry means no grouping.
    /// GroupSeparator is assigned only by the 'c', 'n' and 'p' branches and by grouping commas in a
    /// custom format.
    /// </summary>
    internal int[] GroupSizes;
    internal string GroupSeparator;

    /// <summary>
    /// Set for 'e', 'g', 'r' and for custom formats with a valid exponent marker. Each prefix holds
    /// the marker letter plus the sign text shown before the exponent digits.
    /// </summary>
    internal bool IsExponential;
    internal string PositiveExponentPrefix;
    internal string NegativeExponentPrefix;

    internal bool IsHex;

    internal int SpareCountOne;
    internal int SpareCountTwo;
    internal int SpareCountThree;
    internal int SpareCountFour;
    /// <summary>
    /// Significant digits of the value, set only by the 'g' and 'r' branches; for example 15 for
    /// double under "G".
    /// </summary>
    internal int TypeDigitWidth;

    /// <summary>
    /// True when the negative sign is shown ahead of the digits. It starts from frameWithSigns, and
    /// the standard branch only ever turns it on.
    /// </summary>
    internal bool NegativeSignFirst;

    /// <summary>
    /// Kept so the helpers and the second custom pass can read the signs and the percent symbol.
    /// </summary>
    private NumberFormatInfo numberFormat;

    /// <summary>
    /// Mask holds a '0' per digit slot plus the literal text around the slots. Every append or
    /// insert on Mask is paired with one of equal length on MaskFlags, so the two always line up
    /// index by index.
    /// </summary>
    internal StringBuilder Mask = new StringBuilder();
    internal StringBuilder MaskFlags = new StringBuilder();

    internal NumericMaskBuilder(string formatString, bool useStandardFormat, bool hasNegatives, Type targetType, NumberFormatInfo info, bool frameWithSigns)
    {
        // '#' identifies a custom format; each standard branch overwrites it.
        FormatChar = '#';

        string negSignSymbol = info.NegativeSign;
        string posSignSymbol = info.PositiveSign;

        numberFormat = info;

        NegativeSignFirst = frameWithSigns;

        ScaleFactor = 0;

        if (useStandardFormat)
        {
            // A standard format is a letter plus an optional precision, and -1 records that no
            // precision was given.
            char type = formatString[0];
            int formatSpecifier = -1;

            // A suffix that is not an integer makes int.Parse throw FormatException.
            if (formatString.Length > 1)
                formatSpecifier = int.Parse(formatString.Substring(1), CultureInfo.InvariantCulture);

            // A letter outside the cases below builds nothing: Mask stays empty and the
            // constructor returns.
            switch (type)
            {

                /*
                 * Currency
                 */
                case 'c':
                case 'C':
                    // Currency: one integer slot plus the given precision or the culture's
                    // currency decimals, with culture grouping. Affixes come from
                    // CurrencyNegativePattern when negatives are allowed, otherwise from
                    // CurrencyPositivePattern, so the mask is shaped for one sign only.
                    FormatChar = 'c';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                        formatSpecifier = info.CurrencyDecimalDigits;
                    AppendNumberDecimalBase(formatSpecifier, info.CurrencyDecimalSeparator);
                    GroupSizes = info.CurrencyGroupSizes;
                    GroupSeparator = info.CurrencyGroupSeparator;

                    String currencySymbol = info.CurrencySymbol;
                    String before = "";
                    String after = "";

                    // Patterns that put the sign before the digits set NegativeSignFirst; the
                    // parenthesised and trailing-sign patterns leave it as it was.
                    if (hasNegatives)
                    {
                        switch (info.CurrencyNegativePattern)
                        {
                            case 0:
                                before = "(" + currencySymbol;
                                after = ")";
                                break;
                            case 1:
                                before = negSignSymbol + currencySymbol;
                                NegativeSignFirst = true;
                                break;
                            case 2:
                                before = currencySymbol + negSignSymbol;
                                NegativeSignFirst = true;
                                break;
                            case 3:
                                before = currencySymbol;
                                after = negSignSymbol;
                                break;
                            case 4:
                                before = "(";
                                after = currencySymbol + ")";
                                break;
                            case 5:
                                before = negSignSymbol;
                                after = currencySymbol;
                                NegativeSignFirst = true;
                                break;
                            case 6:
                                after = negSignSymbol + currencySymbol;
                                break;
                            case 7:
                                after = currencySymbol + negSignSymbol;
                                break;
                            case 8:
                                before = negSignSymbol;
                                after = " " + currencySymbol;
                                NegativeSignFirst = true;
                                break;
                            case 9:
                                before = negSignSymbol + currencySymbol + " ";
                                NegativeSignFirst = true;
                                break;
                            case 10:
                                after = " " + currencySymbol + negSignSymbol;
                                break;
                            case 11:
                                before = currencySymbol + " ";
                                after = negSignSymbol;
                                break;
                            case 12:
                                before = currencySymbol + " " + negSignSymbol;
                                NegativeSignFirst = true;
                                break;
                            case 13:
                                after = negSignSymbol + " " + currencySymbol;
                                break;
                            case 14:
                                before = "(" + currencySymbol + " ";
                                after = ")";
                                break;
                            case 15:
                                before = "(";
                                after = " " + currencySymbol + ")";
                                break;
                        }
                    }

                    else
                    {
                        switch (info.CurrencyPositivePattern)
                        {
                            case 0:
                                before = currencySymbol;
                                break;
                            case 1:
                                after = currencySymbol;
                                break;
                            case 2:
                                before = currencySymbol + " ";
                                break;
                            case 3:
                                after = " " + currencySymbol;
                                break;
                        }
                    }

                    // Affixes are added after the digit slots, so they wrap them. Pattern 1 with
                    // "$", "-" and two decimals gives Mask "-$000" and MaskFlags "00122". The
                    // decimal separator never appears in Mask.
                    if (before.Length > 0)
                    {
                        this.Mask.Insert(0, before);
                        this.MaskFlags.Insert(0, new string('0', before.Length));
                    }
                    if (after.Length > 0)
                    {
                        this.Mask.Append(after);
                        this.MaskFlags.Append('0', after.Length);
                    }

                    IsExponential = false;
                    break;

                /*
                 * Integer
                 */
                case 'd':
                case 'D':
                    // Integer: the precision is the count of required digit slots, default 1. "D4"
                    // gives Mask "0000", MinIntegerDigits 4, no upper limit and no fraction.
                    FormatChar = 'd';
                    if (formatSpecifier == -1)
                        formatSpecifier = 1;

                    this.Mask.Append('0', formatSpecifier);
                    this.MaskFlags.Append('1', formatSpecifier);

                    MinIntegerDigits = formatSpecifier;
                    MaxIntegerDigits = Int32.MaxValue;

                    HasFraction = false;

                    // A single 0 group size, meaning no grouping.
                    this.GroupSizes = new int[1];

                    AppendPossibleNegative(hasNegatives);

                    IsExponential = false;
                    break;

                /*
                 * Scientific
                 */
                case 'e':
                case 'E':
                    // Scientific: one integer slot, then the precision as fraction slots (default
                    // 6), then one slot flagged '3' for a three-digit exponent. The letter's case
                    // picks "e" or "E" prefixes.
                    FormatChar = 'e';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                        formatSpecifier = 6;
                    AppendNumberDecimalBase(formatSpecifier, info.NumberDecimalSeparator);
                    this.GroupSizes = new int[1];

                    IsExponential = true;
                    SetExponentStrings(type == 'e');
                    ExponentDigits = 3;

                    this.Mask.Append('0');
                    this.MaskFlags.Append('3');

                    AppendPossibleNegative(hasNegatives);
                    break;

                /*
                 * Fixed Point
                 */
                case 'f':
                case 'F':
                    FormatChar = 'f';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                        formatSpecifier = info.NumberDecimalDigits;
                    AppendNumberDecimalBase(formatSpecifier, info.NumberDecimalSeparator);
                    this.GroupSizes = new int[1];

                    AppendPossibleNegative(hasNegatives);

                    IsExponential = false;
                    break;

                /*
                 * General
                 */
                case 'g':
                case 'G':
                    // General: TypeDigitWidth takes the type's significant digits when no
                    // precision is given, 29 for precision 0, and the precision otherwise; "G5" on
                    // int gives 5.
                    FormatChar = 'g';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                    {
                        if (targetType == typeof(byte) || targetType == typeof(sbyte))
                            TypeDigitWidth = 3;
                        else if (targetType == typeof(short) || targetType == typeof(ushort))
                            TypeDigitWidth = 5;
                        else if (targetType == typeof(int) || targetType == typeof(uint))
                            TypeDigitWidth = 10;
                        else if (targetType == typeof(long) || targetType == typeof(ulong))
                            TypeDigitWidth = 19;
                        else if (targetType == typeof(float))
                            TypeDigitWidth = 7;
                        else if (targetType == typeof(double))
                            TypeDigitWidth = 15;
                        else if (targetType == typeof(decimal))
                            TypeDigitWidth = 29;
                    }
                    else if (formatSpecifier == 0)
                        TypeDigitWidth = 29;
                    else
                    {
                        TypeDigitWidth = formatSpecifier;
                    }

                    // The mask does not depend on precision: 29 optional fraction slots
                    // (RequiredDigitCount 0) after the integer slot, then a two-digit exponent
                    // slot.
                    this.Mask.Append('0', 29);
                    this.MaskFlags.Append('2', 29);

                    RequiredDigitCount = 0;
                    TotalDigitCount = 29;

                    HasFraction = true;
                    DecimalSeparator = info.NumberDecimalSeparator;
                    this.GroupSizes = new int[1];

                    this.IsExponential = true;
                    SetExponentStrings(type == 'g');
                    this.ExponentDigits = 2;

                    this.Mask.Append('0');
                    this.MaskFlags.Append('3');

                    AppendPossibleNegative(hasNegatives);
                    break;

                /*
                 * Standard Number
                 */
                case 'n':
                case 'N':
                    // Standard number: fixed-point slots with the culture's group sizes and
                    // separator. Affixes from NumberNegativePattern are added only when negatives
                    // are allowed, and positive masks get no affix.
                    FormatChar = 'n';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                        formatSpecifier = info.NumberDecimalDigits;
                    AppendNumberDecimalBase(formatSpecifier, info.NumberDecimalSeparator);
                    this.GroupSizes = info.NumberGroupSizes;
                    this.GroupSeparator = info.NumberGroupSeparator;

                    String numberBefore = "";
                    String numberAfter = "";

                    if (hasNegatives)
                    {
                        switch (info.NumberNegativePattern)
                        {
                            // NumberFormatInfo.NumberNegativePattern:-
                            //
                            // 0 - (n)
                            // 1 - -n
                            // 2 - - n
                            // 3 - n-
                            // 4 - n -

                            case 0:
                                numberBefore = "(";
                                numberAfter = ")";
                                break;
                            case 1:
                                numberBefore = negSignSymbol;
                                NegativeSignFirst = true;
                                break;
                            case 2:
                                numberBefore = negSignSymbol + " ";
                                NegativeSignFirst = true;
                                break;
                            case 3:
                                numberAfter = negSignSymbol;
                                break;
                            case 4:
                                numberAfter = " " + negSignSymbol;
                                break;
                        }
                    }

                    if (numberBefore.Length > 0)
                    {
                        this.Mask.Insert(0, numberBefore);
                        this.MaskFlags.Insert(0, new string('0', numberBefore.Length));
                    }
                    if (numberAfter.Length > 0)
                    {
                        this.Mask.Append(numberAfter);
                        this.MaskFlags.Append('0', numberAfter.Length);
                    }

                    IsExponential = false;
                    break;

                /*
                 * Percent
                 */
                case 'p':
                case 'P':
                    // Percent: like standard number but with the percent separators, digits and
                    // group sizes. The pattern places the percent symbol and, for negatives, the
                    // sign around the digits.
                    FormatChar = 'p';
                    AppendStandardNumberBase();
                    if (formatSpecifier == -1)
                        formatSpecifier = info.PercentDecimalDigits;
                    AppendNumberDecimalBase(formatSpecifier, info.PercentDecimalSeparator);
                    this.GroupSizes = info.PercentGroupSizes;
                    this.GroupSeparator = info.PercentGroupSeparator;

                    String preSymbol = info.PercentSymbol;
                    String percentBefore = "";
                    String percentAfter = "";

                    if (hasNegatives)
                    {
                        switch (info.PercentNegativePattern)
                        {
                            case 0:
                                percentBefore = negSignSymbol;
                                percentAfter = " " + preSymbol;
                                NegativeSignFirst = true;
                                break;

                            case 1:
                                percentBefore = negSignSymbol;
                                percentAfter = preSymbol;
                                NegativeSignFirst = true;
                                break;

                            case 2:
                                percentBefore = negSignSymbol + preSymbol;
                                NegativeSignFirst = true;
                                break;
                        }
                    }

                    else
                    {
                        switch (info.PercentPositivePattern)
                        {
                            case 0:
                                percentAfter = " " + preSymbol;
                                break;

                            case 1:
                                percentAfter = preSymbol;
                                break;

                            case 2:
                                percentBefore = preSymbol;
                                break;
                        }
                    }
                    if (percentBefore.Length > 0)
                    {
                        this.Mask.Insert(0, percentBefore);
                        this.MaskFlags.Insert(0, new string('0', percentBefore.Length));
                    }
                    if (percentAfter.Length > 0)
                    {
                        this.Mask.Append(percentAfter);
                        this.MaskFlags.Append('0', percentAfter.Length);
                    }

                    // Values are shown multiplied by 100.
                    ScaleFactor = 2;

                    IsExponential = false;
                    break;

                /*
                 * Round Trip
                 */
                case 'r':
                case 'R':
                    // Round trip: accepted only for float and double, otherwise FormatException.
                    // Any precision in the string is ignored.
                    if (targetType != typeof(float) && targetType != typeof(double))
                        throw new FormatException(Strings.ExceptionMessages.InvalidRFormat);

                    FormatChar = 'r';
                    AppendStandardNumberBase();
                    // Digit slots are the type's significant digits plus 5, so 12 for float and 20
                    // for double. All are optional fraction slots, followed by a two-digit
                    // exponent slot.
                    formatSpecifier = (targetType == typeof(float)) ? 7 : 15;
                    TypeDigitWidth = formatSpecifier;
                    formatSpecifier += 5;

                    Mask.Append('0', formatSpecifier);
                    MaskFlags.Append('2', formatSpecifier);

                    RequiredDigitCount = 0;
                    TotalDigitCount = formatSpecifier;

                    HasFraction = true;
                    DecimalSeparator = info.NumberDecimalSeparator;
                    this.GroupSizes = new int[1];

                    this.IsExponential = true;
                    SetExponentStrings(type == 'r');
                    this.ExponentDigits = 2;

                    this.Mask.Append('0');
                    this.MaskFlags.Append('3');
                    AppendPossibleNegative(hasNegatives);
                    break;

                /*
                 * Hex
                 */
                case 'x':
                case 'X':
                    // Hex: only integral target types are accepted, otherwise FormatException.
                    if (targetType != typeof(byte) && targetType != typeof(sbyte) &&
                        targetType != typeof(short) && targetType != typeof(ushort) &&
                        targetType != typeof(int) && targetType != typeof(uint) &&
                        targetType != typeof(long) && targetType != typeof(ulong))
                        throw new FormatException(Strings.ExceptionMessages.InvalidXFormat);

                    FormatChar = type;

                    // The precision sets the required digit slots, default 1, and MaxIntegerDigits
                    // is capped at 16; "X4" gives four slots with minimum and maximum 4. No sign
                    // prefix is added even when negatives are allowed.
                    if (formatSpecifier == -1)
                    {
                        formatSpecifier = 1;
                        MaxIntegerDigits = 16;
                    }
                    else
                        MaxIntegerDigits = (formatSpecifier <= 16) ? formatSpecifier : 16;

                    this.Mask.Append('0', formatSpecifier);
                    this.MaskFlags.Append('1', formatSpecifier);

                    MinIntegerDigits = formatSpecifier;

                    HasFraction = false;
                    this.GroupSizes = new int[1];
                    IsExponential = false;
                    IsHex = true;
                    break;
            }
            // Standard formats are complete here; everything below handles custom formats.
            return;
        }

        //-----------------------------------------
        //	custom format
        //-----------------------------------------

        bool foundSpecialID = false;
        // First pass: walk the custom format, skipping escaped and quoted text. It finds the first
        // placeholder (specialStart), the last integer placeholder (sigBefore), the last
        // placeholder overall, the point, the exponent and the commas, and counts digits.
        bool wasLastCharEscape = false;
        bool insideSingleQuote = false;
        bool insideDoubleQuote = false;

        int specialStart = -1;

        int decimalStart = -1;
        int sigBefore = -1;
        int sigDigitIndex = -1;
        int exponentStart = -1;

        // Positions of commas that follow the first placeholder and precede the point; commas
        // elsewhere are not recorded.
        ArrayList groupChars = new ArrayList();

        int formLength = formatString.Length;
        for (int i = 0; i < formLength; i++)
        {
            char currChar = formatString[i];

            if (wasLastCharEscape)
                wasLastCharEscape = false;
            else if (currChar == '\\')
                wasLastCharEscape = true;
            else if (insideSingleQuote)
            {
                if (currChar == '\'')
                    insideSingleQuote = false;
            }
            else if (insideDoubleQuote)
            {
                if (currChar == '"')
                    insideDoubleQuote = false;
            }
            else if (currChar == '0' || currChar == '#')
            {
                if (specialStart == -1)
                    specialStart = i;
                if (decimalStart == -1)
                {
                    sigBefore = i;
                    // Before the point, MaxIntegerDigits counts every placeholder, while
                    // MinIntegerDigits counts from the first '0' onward; "#0#" gives maximum 3 and
                    // minimum 2.
                    if (currChar == '0' || MinIntegerDigits != 0)
                        ++MinIntegerDigits;
                    ++MaxIntegerDigits;
                }
                else
                {
                    // After the point, RequiredDigitCount becomes the position of the last '0';
                    // ".0#0#" gives 4 total and 3 required.
                    ++TotalDigitCount;
                    if (currChar == '0')
                        RequiredDigitCount = TotalDigitCount;
                }
                // The last placeholder anywhere, used below to tell whether any placeholder
                // follows the point.
                sigDigitIndex = i;
            }
            else if (currChar == ',' && specialStart != -1 && decimalStart == -1)
                groupChars.Add(i);
            else if (currChar == '.' && decimalStart == -1)
                decimalStart = i;
            else if ((currChar == 'e' || currChar == 'E') && exponentStart == -1 && i < formLength - 1)
            {
                // An 'e' or 'E' counts as the exponent only when followed by '0', or by '+' or '-'
                // and then '0'. Only the first such marker counts, and a failing one stays literal
                // text.
                if (formatString[i + 1] != '0' &&
                    (formatString[i + 1] != '+' && formatString[i + 1] != '-' || i >= formLength - 2 || formatString[i + 2] != '0'))
                    continue;

                exponentStart = i;

                string expSymbol = formatString.Substring(i, 1);

                ++i;

                // "E0" and "E-0" show no sign for positive exponents, while "E+0" shows the
                // positive sign; every form shows the negative sign. "E+000" gives prefixes "E+"
                // and "E-" and 3 exponent digits.
                if (formatString[i] == '0')
                    PositiveExponentPrefix = expSymbol;
                else
                {
                    if (formatString[i] == '+')
                        PositiveExponentPrefix = expSymbol + posSignSymbol;
                    else
                        PositiveExponentPrefix = expSymbol;
                    ++i;
                }

                NegativeExponentPrefix = expSymbol + negSignSymbol;

                while (i < formLength && formatString[i] == '0')
                {
                    ++ExponentDigits;
                    ++i;
                }
                // Steps back so the loop's increment lands on the first character after the
                // exponent zeros.
                --i;
            }
            else if (currChar == '\'')
                insideSingleQuote = true;
            else if (currChar == '"')
                insideDoubleQuote = true;
            else if (currChar == '%')
                foundSpecialID = true;
        }
        // Copy edited for the second pass. Positions found above stay valid in it until text is
        // inserted.
        StringBuilder invariantFormat = new StringBuilder(formatString);

        IsExponential = exponentStart != -1;

        // A fraction exists only if a placeholder follows the point, so "0." has none.
        if (decimalStart != -1 && sigDigitIndex > decimalStart)
        {
            DecimalSeparator = foundSpecialID ? info.PercentDecimalSeparator : info.NumberDecimalSeparator;
            HasFraction = true;
        }
        else
            HasFraction = false;

        // A '%' anywhere outside quotes selects percent separators and the ×100 scaling.
        if (foundSpecialID)
            ScaleFactor = 2;

        // Commas act only when placeholders exist and the first one precedes the point, or there
        // is no fraction. A comma between the first and last integer placeholders enables groups
        // of 3. A comma after the last integer placeholder divides by 1000: "0,," gives
        // ScaleFactor -6, and "0,%" gives 2 - 3 = -1.
        if (specialStart != -1)
        {
            if (!HasFraction || specialStart < decimalStart)
            {
                for (int i = 0; i < groupChars.Count; i++)
                {
                    int tempIndex = (int)groupChars[i];
                    if (tempIndex > specialStart && tempIndex < sigBefore)
                    {
                        GroupSizes = new int[1] { 3 };
                        GroupSeparator = foundSpecialID ? info.PercentGroupSeparator : info.NumberGroupSeparator;
                    }
                    else if (tempIndex > sigBefore)
                    {
                        if (!HasFraction || tempIndex < decimalStart)
                            ScaleFactor -= 3;
                    }
                }

                // Without a grouping comma, group sizes become a single 0, meaning no grouping.
                if (GroupSizes == null)
                    GroupSizes = new int[1];
            }
        }

        // With no integer placeholders, a fraction format allows unlimited optional integer
        // digits. A '#' is inserted before the point so the second pass emits one integer slot:
        // ".00" becomes "#.00", giving Mask "000" and MaskFlags "122". This insert must come
        // before the sign insert below, which would shift decimalStart.
        if (MaxIntegerDigits == 0)
        {
            if (HasFraction && !IsExponential)
            {
                MinIntegerDigits = 0;
                MaxIntegerDigits = Int32.MaxValue;
                invariantFormat.Insert(decimalStart, '#');
            }
            GroupSizes = new int[1];
        }

        // With an exponent, every integer placeholder becomes required.
        if (IsExponential)
            MinIntegerDigits = MaxIntegerDigits;

        // A leading sign is written into the copy, so the second pass emits it as literal text
        // ahead of everything.
        if (NegativeSignFirst)
            invariantFormat.Insert(0, negSignSymbol);
        else
        {
            // Otherwise the sign leads only if the format contains the culture's negative sign
            // before the first placeholder, the point and the exponent; "-0.00" sets it, "0.00-"
            // does not.
            int negIndex = formatString.IndexOf(negSignSymbol);
            NegativeSignFirst =
                (
                (negIndex != -1)
                &&
                (specialStart == -1 || negIndex < specialStart)
                &&
                (decimalStart == -1 || negIndex < decimalStart)
                &&
                (exponentStart == -1 || negIndex < exponentStart)
                );
        }

        // Second pass: emit Mask and MaskFlags from the copy, using the same escape and quote
        // rules as the first pass. Quoted and escaped characters become literals flagged '0'.
        formLength = invariantFormat.Length;
        if (formLength > 0)
        {
            wasLastCharEscape = false;
            insideSingleQuote = false;
            insideDoubleQuote = false;
            bool afterDecimal = false;

            exponentStart = -1;

            for (int i = 0; i < formLength; ++i)
            {
                char currChar = invariantFormat[i];
                if (wasLastCharEscape)
                {
                    wasLastCharEscape = false;
                    Mask.Append(currChar);
                    MaskFlags.Append('0');
                }
                else if (currChar == '\\')
                    wasLastCharEscape = true;
                else if (insideSingleQuote)
                {
                    if (currChar == '\'')
                        insideSingleQuote = false;
                    else
                    {
                        Mask.Append(currChar);
                        MaskFlags.Append('0');
                    }
                }
                else if (insideDoubleQuote)
                {
                    if (currChar == '"')
                        insideDoubleQuote = false;
                    else
                    {
                        Mask.Append(currChar);
                        MaskFlags.Append('0');
                    }
                }
                else if (currChar == '\'')
                    insideSingleQuote = true;
                else if (currChar == '"')
                    insideDoubleQuote = true;
                else if (currChar == '0' || currChar == '#')
                {
                    // Both '0' and '#' become a digit slot, and the flag shows whether a '.' came
                    // before. "#,##0.00" gives Mask "000000" and MaskFlags "111122"; the point
                    // itself is not emitted, and DecimalSeparator supplies its text.
                    Mask.Append('0');
                    if (!afterDecimal)
                        MaskFlags.Append('1');
                    else
                        MaskFlags.Append('2');
                }
                else if ((currChar == 'e' || currChar == 'E') && exponentStart == -1 && i < formLength - 1
                    && (invariantFormat[i + 1] == '0' || (invariantFormat[i + 1] == '+' || invariantFormat[i + 1] == '-') && i < formLength - 2 && invariantFormat[i + 2] == '0'))
                {
                    // The whole exponent block (marker, optional sign and zeros) collapses into
                    // one slot flagged '3'. The prefixes and ExponentDigits from the first pass
                    // describe it.
                    exponentStart = i;

                    ++i;

                    if (invariantFormat[i] != '0')
                        ++i;

                    while (i < formLength && invariantFormat[i] == '0')
                        ++i;

                    Mask.Append('0');
                    MaskFlags.Append('3');
                    --i;
                }
                else if (currChar == '.')
                    afterDecimal = true;
                else if (currChar == '%')
                {
                    // '%' becomes the culture's percent symbol, with one literal flag per
                    // character.
                    Mask.Append(numberFormat.PercentSymbol);
                    MaskFlags.Append('0', numberFormat.PercentSymbol.Length);
                }
                else if (currChar != ',')
                {
                    // Unquoted commas are dropped. Any other character, including a sign or an 'e'
                    // that failed the exponent test, is literal text.
                    Mask.Append(currChar);
                    MaskFlags.Append('0');
                }
            }
        }
    }

    #region Local methods

    /// <summary>
    /// One required integer slot with no upper limit. The standard branches call this first, so
    /// fraction slots, affixes and the sign are placed around it.
    /// </summary>
    private void AppendStandardNumberBase()
    {
        this.Mask.Append("0");
        this.MaskFlags.Append('1');

        MinIntegerDigits = 1;
        MaxIntegerDigits = Int32.MaxValue;
    }

    /// <summary>
    /// Adds the given count of fraction slots, all of them required. Zero or less means no fraction
    /// and leaves DecimalSeparator unset.
    /// </summary>
    private void AppendNumberDecimalBase(int decimalDigits, string decimalSeparator)
    {
        if (decimalDigits > 0)
        {
            this.Mask.Append('0', decimalDigits);
            this.MaskFlags.Append('2', decimalDigits);

            RequiredDigitCount = decimalDigits;
            TotalDigitCount = decimalDigits;

            HasFraction = true;

            this.DecimalSeparator = decimalSeparator;
        }
        else
        {
            HasFraction = false;
        }
    }

    /// <summary>
    /// Prefixes for standard formats show the sign for both positive and negative exponents, with
    /// the letter's case following the format letter.
    /// </summary>
    private void SetExponentStrings(bool lower)
    {
        if (lower)
        {
            PositiveExponentPrefix = "e" + numberFormat.PositiveSign;
            NegativeExponentPrefix = "e" + numberFormat.NegativeSign;
        }
        else
        {
            PositiveExponentPrefix = "E" + numberFormat.PositiveSign;
            NegativeExponentPrefix = "E" + numberFormat.NegativeSign;
        }
    }

    /// <summary>
    /// Called last in a branch, so the culture negative sign ends up in front of all slots, flagged
    /// as literal. "F2" with negatives gives Mask "-000" and MaskFlags "0122".
    /// </summary>
    private void AppendPossibleNegative(bool negative)
    {
        if (negative)
        {
            this.Mask.Insert(0, this.numberFormat.NegativeSign);
            this.MaskFlags.Insert(0, new string('0', this.numberFormat.NegativeSign.Length));
            NegativeSignFirst = true;
        }
    }

    #endregion
}
