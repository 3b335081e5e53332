/*
 * Holds a decimal value as up to 29 significant digits with a separate sign, so that the value is
 * 0.d1d2…dn × 10^exponent, plus flags for an empty or zero number. Values come in from a decimal
 * through SetDecimal or from the text parts of an ItemState through LoadParts. They go out as a
 * decimal through ToDecimal or as text parts through FormatTo. Both loaders leave the digits with
 * no leading or trailing zeros, and IsEqualTo relies on that to compare digit by digit. FormatTo
 * first rounds this instance in place through AdjustFractionDigits and Normalize, so the stored
 * value changes.
 */
using System;
using System.Text;
using System.Globalization;
using C1.Win.Ribbon;

/// <summary>
/// Represents a decimal number as a list of significant digits and an exponent.
/// </summary>
internal class DigitDecimal
{
    #region Constants
    /// <summary>
    /// Offset between a digit character and its numeric value; every conversion between the digits
    /// array and strings adds or subtracts it.
    /// </summary>
    private const int c_nBase = 48;
    #endregion // Constants

    #region Fields
    /// <summary>
    /// Count of valid entries at the start of digits; entries past it are ignored rather than
    /// cleared.
    /// </summary>
    private int size = 0;
	/// <summary>
	/// Power of ten applied to the fraction formed by the digits, so digits 1,2,3 with exponent 2
	/// mean 12.3.
	/// </summary>
	private int exponent = 0;
	private bool negative;
	private bool zero = false;
	/// <summary>
	/// One digit value per entry, most significant first; 29 is the most significant digits any
	/// loader keeps.
	/// </summary>
	private byte[] digits = new byte[29];
	/// <summary>
	/// Empty differs from zero: Reset makes the number empty, while SetZero makes it a non-empty
	/// zero; ToDecimal returns zero for both.
	/// </summary>
	private bool empty = true;
    #endregion // Fields

    #region Properties

    /// <summary>
    /// A new instance starts empty.
    /// </summary>
    internal DigitDecimal()
	{
	}

	// Gets whether this number is empty
	internal bool IsEmpty
	{
		get
		{
			return this.empty;
		}
	}

	// Gets whether this number is negative
	internal bool IsNegative
	{
		get
		{
			return this.negative;
		}
	}

	// Gets whether this number has been set to zero
	internal bool IsInvalid
	{
		get
		{
			// Set only by SetZero, which runs for a zero input and whenever rounding or
			// normalization leaves no digits.
			return this.zero;
		}
	}
	#endregion // Properties

    #region Methods

    // Clear this number
    internal void Reset()
	{
		this.empty = true;
		this.negative = false;
		this.zero = false;
		this.size = 0;
		// The digits array is left as is; a size of 0 makes its contents unused.
		this.exponent = 0;
	}

	// Set this number with a decimal
	internal void SetDecimal(decimal value)
	{
		if(value == Decimal.Zero)
		{
			// Zero gets its own state instead of an empty digit list with a sign.
			SetZero();
            return;
		}

		this.empty = false;
		this.zero = false;

        // Get sign.
		if(value > Decimal.Zero)
		{
			this.negative = false;
		}
		else
		{
			this.negative = true;
			// From here on the magnitude is positive; the sign lives only in the negative flag.
			value = -value;
		}

        // Convert the number into string: .ddddddddddddddddddddddddddddde+ee
        // and get the significant digits and exponent.
        string str = value.ToString(".00000000000000000000000000000e+00", CultureInfo.InvariantCulture);
		// The format gives a dot, 29 mantissa digits, then 'e' and a signed two-digit exponent,
		// e.g. 123.45 becomes .12345000000000000000000000000e+03, so the digits start at index 1.
		this.size = 29;
		for(int i=0; i<this.size; i++)
		{
			this.digits[i] = (byte)(str[i+1] - c_nBase);
		}

		// Characters 31 to 33 are the sign and exponent digits, such as "+03", which int.Parse
		// reads as 3, giving 0.12345 × 10^3.
		this.exponent = int.Parse(str.Substring(31, 3), CultureInfo.InvariantCulture);
        // Trailing zeros of the fixed-width mantissa are dropped so size counts only significant
        // digits; the first digit is nonzero because the format is scientific.
        while (this.size > 0 && this.digits[this.size - 1] == 0)
        {
            this.size--;
        }
    }

	// Set this number with decimal components: prefix.digits(zeroes)Eexponent
	internal void LoadParts(ItemState specs, bool isFixedDecimal)
	{
		// Caption supplies the digits before the point, Tooltip those after it and Description the
		// unsigned exponent text; IsHot negates the exponent and IsOpen marks a negative number.
		string digits = specs.Caption;
		int digitsSize = digits.Length;
		int exponent1 = specs.Tooltip.Length;
		// Only in fixed-decimal mode do three blank parts give an empty number; otherwise they end
		// up as zero through Normalize.
		if(isFixedDecimal &&
			digitsSize == 0 && exponent1 == 0 && specs.Description.Length == 0)
		{
			Reset();
			return;
		}

		this.empty = false;
		this.zero = false;
		this.negative = specs.IsOpen;
		int exponent2;

		// Get significant digits and convert hex to decimal.
		if(specs.IsCompact)
		{
			// A short negative hex string is padded with F to 16 digits, so "FF" reads as the
			// 64-bit value -1, which is then negated to give the digits "1".
			if(this.negative && digitsSize < 16)
			{
				digits = new string('F', 16 - digitsSize) + digits;
			}
			long hexValue = long.Parse(digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
			// Int64.MinValue cannot be negated, so it stays as is and its unsigned cast yields
			// 9223372036854775808.
			if(this.negative && hexValue != Int64.MinValue)
			{
				hexValue = -hexValue;
			}
			digits = ((ulong)hexValue).ToString(CultureInfo.InvariantCulture);
			digitsSize = digits.Length;
		}

		this.exponent = 0;
		if(specs.Description.Length > 0)
		{
			// int.Parse throws on exponent text that is not an integer.
			this.exponent = int.Parse(specs.Description, CultureInfo.InvariantCulture);
			if(specs.IsHot)
			{
				this.exponent = -this.exponent;
			}
		}

		// Get number of signigicant digits
		if( digitsSize + exponent1 <= 29 )
		{
			this.size = digitsSize + exponent1;
		}
		else
		{
			// Past 29 digits, fraction digits are dropped first; if the integer part alone exceeds
			// 29, its extra low digits are dropped and the exponent grows by their count so the
			// magnitude holds, truncating rather than rounding.
			this.size = 29;
			if(digitsSize <= 29)
			{
				exponent1 = 29 - digitsSize;
			}
			else
			{
				this.exponent = this.exponent + (digitsSize - 29);
				digitsSize = 29;
				exponent1 = 0;
			}
		}

		// Merge significant digits
		exponent2 = 0;
		// Integer digits and then fraction digits are copied into one run.
		for(int i=0; i<digitsSize; i++)
		{
			this.digits[exponent2] = (byte)(digits[i] - c_nBase);
			exponent2++;
		}
		for(int i=0; i<exponent1; i++)
		{
			this.digits[exponent2] = (byte)(specs.Tooltip[i] - c_nBase);
			exponent2++;
		}
		// The exponent becomes the parsed exponent plus the count of integer digits, minus Depth;
		// e.g. Caption "12", Tooltip "345", no exponent and Depth 0 give 0.12345 × 10^2 = 12.345.
		this.exponent = this.exponent + digitsSize - specs.Depth;

		// Normalize removes leading zeros of the integer part, such as in "007", and trailing
		// fraction zeros.
		Normalize();
	}

	// Negate this number
	internal bool TryNegate()
	{
		// Zero and empty numbers keep no sign, so negating them does nothing and reports false.
		if(this.zero == false && this.empty == false)
		{
			this.negative = !this.negative;
			return true;
		}
		return false;
	}

	// Convert this number into a decimal
	internal decimal ToDecimal()
	{
		if(this.zero || this.empty)
		{
			return Decimal.Zero;
		}

		// The text is built without an exponent so decimal parsing can read it directly.
		int position = this.exponent;
		StringBuilder str = new StringBuilder();
		if(this.negative)
		{
			str.Append('-');
		}
		// A non-positive exponent gives a leading point and -exponent zeros, e.g. digits 5 with
		// exponent -2 give ".005".
		if(position <= 0)
		{
			str.Append('.');
			for(; position < 0; position++)
			{
				str.Append('0');
			}
			for(int i=0; i<this.size; i++)
			{
				str.Append((char)(this.digits[i] + c_nBase));
			}
		}
		else
		{
			// The point goes after exponent digits, and zeros fill when digits run out before it:
			// digits 12345 with exponent 2 give "12.345", digits 12 with exponent 4 give "1200".
			for(int i=0; i<this.size; i++)
			{
				if(position == 0)
				{
					str.Append('.');
				}
				str.Append((char)(this.digits[i] + c_nBase));
				position--;
			}
			for(; position > 0; position--)
			{
				str.Append('0');
			}
		}

		string text = str.ToString();
		decimal result;
		if(Decimal.TryParse(text, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out result))
		{
			return result;
		}
		// When the decimal parse fails, a double inside the open range RibbonConst.cg to
		// RibbonConst.ch is converted instead; anything else saturates to the decimal limit
		// matching the sign.
		double approximation;
		if(Double.TryParse(text, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out approximation)
			&& approximation > RibbonConst.cg && approximation < RibbonConst.ch)
		{
			return Convert.ToDecimal(approximation);
		}
		if(!this.negative)
		{
			return Decimal.MaxValue;
		}
		return Decimal.MinValue;
	}

	// Compare with another number
	internal bool IsEqualTo(DigitDecimal value)
	{
		// Empty matches only empty, and zero matches only zero.
		if(this.empty || value.empty)
		{
			return this.empty && value.empty;
		}

		if(this.zero || value.zero)
		{
            return this.zero && value.zero;
		}

		// Comparing digit by digit works only because every loader keeps the digits normalized, so
		// each value has one representation.
		if (this.negative != value.negative || this.size != value.size
            || this.exponent != value.exponent)
        {
            return false;
        }

        for (int i = 0; i < this.size; i++)
        {
            if (this.digits[i] != value.digits[i])
            {
                return false;
            }
        }
        return true;
	}

	// Copy to decimal components
	internal void FormatTo(ItemSource format, ItemState specs)
	{
		// The target is reset first, so an early return leaves it in its reset state.
		specs.ResetFrom(format, true);

		if(format.p_i || this.empty)
		{
			return;
		}

		// format.p_h shifts the decimal point: the value is written as if multiplied by 10^p_h.
		int exponent = this.exponent + format.p_h;
		int precision = format.p_e;

        StringBuilder str = new StringBuilder();
        int i = 0;
		// Plain notation is used when format.p_k is off, or when format.p_l is on and the shifted
		// exponent lies in -3..format.p_g; everything else goes to exponent notation below.
		if(format.p_k == false || (format.p_l && exponent > -4 && exponent <= format.p_g ) )
		{
            #region format output
            if (format.p_u)
            {
                string decimalFormat = format.p_t ? "X" : "x";
                // ToLong takes the integer part of the shifted value, truncating any fraction.
                long hexvalue = this.ToLong(exponent);
                // The narrowest of 64, 32, 16 or 8 bits that fits both the value and the p_c width
                // is used, so a negative value prints in two's complement of that width; -1 with
                // p_c at most 2 prints as ff.
                if (format.p_c > 8 || hexvalue < Int32.MinValue || hexvalue > Int32.MaxValue)
                {
                    str.Append(hexvalue.ToString(decimalFormat, CultureInfo.InvariantCulture));
                }
                else
                {
                    int i32 = (int)hexvalue;
                    if (format.p_c > 4 || i32 < Int16.MinValue || i32 > Int16.MaxValue)
                    {
                        str.Append(i32.ToString(decimalFormat, CultureInfo.InvariantCulture));
                    }
                    else if (format.p_c > 2 || i32 < SByte.MinValue || i32 > SByte.MaxValue)
                    {
                        Int16 i16 = (Int16)i32;
                        str.Append(i16.ToString(decimalFormat, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        SByte i8 = (SByte)i32;
                        str.Append(i8.ToString(decimalFormat, CultureInfo.InvariantCulture));
                    }
                }
            }
            else
            {
                if (format.p_l)
                {
                    // With p_l the number is rounded to p_g significant digits; otherwise it is
                    // rounded to p_d digits after the shifted point. Either way the stored digits
                    // of this instance change.
                    AdjustFractionDigits(format.p_g - this.exponent, true);
                }
                else
                {
                    AdjustFractionDigits(format.p_d + format.p_h, false);
                }
                // Rounding can carry into a new leading digit, so the shifted exponent is taken
                // again.
                exponent = this.exponent + format.p_h;
                for (; i < this.size && i < exponent; i++)
                {
                    str.Append((char)(c_nBase + this.digits[i]));
                }
                // When the digits end before the point, zeros fill the rest of the integer part; a
                // value below one leaves the caption empty until the padding below.
                if (i != 0 && str.Length < exponent)
                {
                    str.Append('0', exponent - str.Length);
                }
            }
            // Left padding with zeros brings the integer part up to the p_c width in both hex and
            // decimal output.
            if (str.Length < format.p_c)
            {
                str.Insert(0, new string('0', format.p_c - str.Length));
            }

            specs.Caption = str.ToString();
            if (!format.p_u)
            {
                str.Length = 0;
                // A negative exponent puts zeros between the point and the first digit, e.g.
                // digits 5 with exponent -1 give the fraction "05".
                if (exponent < 0)
                {
                    str.Append('0', -exponent);
                }
                for (; i < this.size; i++)
                {
                    str.Append((char)(c_nBase + this.digits[i]));
                }
                int nLength = str.Length;
                // Trailing zeros are trimmed only down to precision digits, and shorter fractions
                // are padded up to it.
                if (nLength > precision)
                {
                    for (; nLength > precision && str[nLength - 1] == '0'; nLength--);
                    str.Length = nLength;
                }
                else if (nLength < precision)
                {
                    str.Append('0', precision - nLength);
                }
                specs.Tooltip = str.ToString();
            }
            #endregion // format output
        }
        else
        {
            // before is the count of significant digits the exponent notation may show.
            int before;
            if (format.p_l)
            {
                before = format.p_g;
            }
            else
            {
                before = format.p_c + format.p_d;
            }
            if (this.size > before)
            {
                AdjustFractionDigits(before - this.exponent, true);
                exponent = this.exponent + format.p_h;
            }
            // The first p_c digits form the mantissa's integer part, padded on the right with
            // zeros.
            for (; i < this.size && i < format.p_c; i++)
            {
                str.Append((char)(c_nBase + this.digits[i]));
            }
            int nLength = str.Length;
            if (nLength < format.p_c)
            {
                str.Append('0', format.p_c - nLength);
            }
            specs.Caption = str.ToString();

            str.Length = 0;
            for (; i < this.size; i++)
            {
                str.Append((char)(c_nBase + this.digits[i]));
            }
            nLength = str.Length;
            if (nLength > precision)
            {
                for (; nLength > precision && str[nLength - 1] == '0'; nLength--) ;
                str.Length = nLength;
            }
            else if (nLength < precision)
            {
                str.Append('0', precision - nLength);
            }
            specs.Tooltip = str.ToString();

            // The printed exponent is what remains once p_c digits stand before the point; e.g.
            // digits 12345 with shifted exponent 3 and p_c 1 give Caption "1", Tooltip "2345" and
            // exponent 2. A zero number prints exponent 0.
            int add = 0;
            if (this.size > 0)
            {
                add = exponent - format.p_c;
            }
            // The "d" format pads the exponent to at least p_f digits.
            string s = "d" + format.p_f.ToString(CultureInfo.InvariantCulture);
            if (add < 0)
            {
                add = -add;
                specs.IsHot = true;
            }
            specs.Description = add.ToString(s, CultureInfo.InvariantCulture);
        }
        // Reached only past the early return, so an empty number leaves the sign of the reset
        // target.
        specs.IsOpen = this.negative;
    }

    // Get the given number of leading digits as an integer
    private long ToLong(int to)
    {
        // A zero number gives 0 for any value of to.
        if (this.zero)
        {
            return 0;
        }
        ulong longValue = 0;
        // The first to digits build the integer, and the loop below appends a zero for each place
        // left, e.g. digits 123 with to 5 give 12300; a to of 0 or less gives 0.
        for (int i = 0; i < this.size; i++)
        {
            if (to > 0)
            {
                longValue = longValue * 10 + this.digits[i];
                to--;
                continue;
            }
            break;
        }

        for (; to > 0; to--)
        {
            longValue *= 10;
        }
        long retVal = (long)longValue;
        // A magnitude of exactly 2^63 already casts to Int64.MinValue, so it is not negated.
        if (this.negative && longValue < 9223372036854775808UL)
        {
            retVal = -retVal;
        }
        return retVal;
    }

    // Adjust number of fraction digits
    private void AdjustFractionDigits(int adjustment, bool roundUp)
    {
        // When the cut point lies more than one place before the first digit, every digit is
        // dropped and nothing can round up, so the number becomes zero.
        if (this.exponent + adjustment < 0)
        {
            SetZero();
            return;
        }
        // Keeps exponent + adjustment digits and rounds half up on the first dropped digit. When
        // the cut point is just before the first digit, size becomes 0 and a first digit of 5 or
        // more rounds up to a single 1, e.g. 0.05 rounded to one fraction digit gives 0.1.
        if (this.size > this.exponent + adjustment)
        {
            this.size = this.exponent + adjustment;
            if (this.digits[this.size] >= 5)
            {
                bool carry = true;
                // Carries the increment leftward; each 9 becomes 0 and passes the carry on.
                for (int i = this.size - 1; i >= 0; i--)
                {
                    this.digits[i]++;
                    if (this.digits[i] < 10)
                    {
                        carry = false;
                        break;
                    }
                    this.digits[i] = 0;
                }
                // A carry out of the top digit means every kept digit was 9. The digits shift
                // right behind a new leading 1 and the exponent grows, e.g. 9.99 kept to two
                // significant digits becomes 10.
                if (carry)
                {
                    for (int i = this.size - 1; i >= 0; i--)
                    {
                        this.digits[i + 1] = this.digits[i];
                    }
                    this.digits[0] = 1;
                    this.size++;
                    this.exponent++;

                    // In significant-digit mode the extra leading digit would raise the kept count
                    // by one, so the cut is repeated one place shorter; the digit it drops is 0,
                    // so it never rounds again.
                    if (roundUp)
                    {
                        AdjustFractionDigits(adjustment - 1, false);
                    }
                }
            }
            // Removes zeros left by the cut or the carry; if none remain the number becomes zero.
            Normalize();
        }
    }

    // Remove useless digits and normalize exponent
    private void Normalize()
    {
        while (this.size > 0 && this.digits[this.size - 1] == 0)
        {
            this.size--;
        }

        int zeroHead;
        // Leading zeros are shifted out, each one lowering the exponent, e.g. digits 0,1,2 with
        // exponent 3 become 1,2 with exponent 2.
        for (zeroHead = 0; zeroHead < this.size && this.digits[zeroHead] == 0; zeroHead++) ;
        if (zeroHead > 0)
        {
            for (int i = zeroHead; i < this.size; i++)
            {
                this.digits[i - zeroHead] = this.digits[i];
            }
            this.exponent -= zeroHead;
            this.size -= zeroHead;
        }

        // No digits left means the value is zero, so the number takes the zero state rather than
        // the empty one.
        if (this.size == 0)
        {
            SetZero();
        }
    }

    // Set as zero
    private void SetZero()
    {
        this.size = 0;
        this.exponent = 0;
        this.empty = false;
        this.negative = false;
        this.zero = true;
    }
    #endregion // Methods
}
