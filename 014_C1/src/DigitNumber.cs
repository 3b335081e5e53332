/// <summary>
/// Stores a number as a sign, a run of base-10 or base-16 digits and a point position, so that the
/// value is 0.d1d2… times the base raised to Exponent. Values come in from a ulong, a decimal, a
/// double or parsed text pieces. ApplyFormat turns the digits into IntegerText, FractionText and
/// ExponentText for a NumericMaskBuilder, and ToValue turns them back into a numeric type.
/// Normalize, Round and TrimTrailingZeros keep Digits and Exponent in step. NegateFor flips the
/// sign, and for hex it rewrites the digits as a two's-complement pattern for the target width.
/// </summary>
internal class DigitNumber
{
	/// <summary>
	/// Digit values with the most significant first: 0–9, or 0–15 when IsHex. Only the first
	/// DigitCount entries count, and the array may be longer than that.
	/// </summary>
	internal byte[] Digits;

	internal int DigitCount;

	/// <summary>
	/// Point position: digits 1,2,5 mean 12.5 with Exponent 2, 12500 with Exponent 5 and 0.0125
	/// with Exponent -1.
	/// </summary>
	internal int Exponent;

	internal bool IsZero;

	internal bool IsNegative;

	internal bool IsHex;

	/// <summary>
	/// A power-of-base shift. The text constructor subtracts it from Exponent, and rounding and
	/// formatting add it back as Exponent + Scale.
	/// </summary>
	internal int Scale;

	internal bool ExponentNegative;

	internal string IntegerText = "";

	internal string FractionText = "";

	internal string ExponentText = "";

	/// <summary>
	/// Used by Clone, which sets every field itself.
	/// </summary>
	private DigitNumber()
	{
	}

	internal DigitNumber(ulong value, bool negative, bool hex)
	{
		if (value == 0L)
		{
			IsZero = true;
			Digits = new byte[0];
			IsHex = hex;
			return;
		}
		IsNegative = negative;
		if (!hex)
		{
			Digits = new byte[20];
			// Digits come out least significant first, and Reverse puts them in order. A ulong has
			// at most 20 decimal or 16 hex digits, which is why the arrays have those sizes.
			for (; value != 0L; value /= 10L)
			{
				Digits[DigitCount] = (byte)(value % 10);
				DigitCount++;
			}
		}
		else
		{
			Digits = new byte[16];
			IsHex = true;
			for (; value != 0L; value >>= 4)
			{
				Digits[DigitCount] = (byte)(value & 0xF);
				DigitCount++;
			}
		}
		// The point sits after the last digit. For 1230 this gives digits 1,2,3,0 and Exponent 4,
		// and trimming the trailing zero leaves 1,2,3.
		Exponent = DigitCount;
		Reverse();
		TrimTrailingZeros();
	}

	internal DigitNumber(decimal value)
	{
		// Compares with a zero decimal of scale 1, which equals every zero decimal.
		if (value == new decimal(0, 0, 0, isNegative: false, 1))
		{
			IsZero = true;
			Digits = new byte[0];
			return;
		}
		Digits = new byte[29];
		// The sign is removed first so that no minus sign shifts the character positions read
		// below.
		if (value < new decimal(0, 0, 0, isNegative: false, 1))
		{
			IsNegative = true;
			value = -value;
		}
		// Produces a point, 29 mantissa digits, 'e', a sign and two exponent digits. For 1230 this
		// is .12300000000000000000000000000e+04, so digits are read from index 1 and the signed
		// exponent from index 31.
		string s = value.ToString(".00000000000000000000000000000e+00", System.Globalization.CultureInfo.InvariantCulture);
		int digitZero = 48;
		DigitCount = 29;
		for (int i = 0; i < DigitCount; i++)
		{
			Digits[i] = (byte)(s[i + 1] - digitZero);
		}
		Exponent = int.Parse(s.Substring(31, 3), System.Globalization.CultureInfo.InvariantCulture);
		TrimTrailingZeros();
	}

	internal DigitNumber(double value)
	{
		if (value == 0.0)
		{
			IsZero = true;
			Digits = new byte[0];
			return;
		}
		Digits = new byte[17];
		if (value < 0.0)
		{
			IsNegative = true;
			value = 0.0 - value;
		}
		// Same layout with 17 digits and a three-digit exponent: 'e' is at index 18 and the signed
		// exponent fills indices 19 to 22.
		string s = value.ToString(".00000000000000000e+000", System.Globalization.CultureInfo.InvariantCulture);
		int digitZero = 48;
		DigitCount = 17;
		for (int i = 0; i < DigitCount; i++)
		{
			Digits[i] = (byte)(s[i + 1] - digitZero);
		}
		Exponent = int.Parse(s.Substring(19, 4), System.Globalization.CultureInfo.InvariantCulture);
		TrimTrailingZeros();
	}

	private void Reverse()
	{
		int left = 0;
		int right = DigitCount - 1;
		while (left < right)
		{
			byte temp = Digits[left];
			Digits[left] = Digits[right];
			Digits[right] = temp;
			left++;
			right--;
		}
	}

	/// <summary>
	/// The value is unchanged, because Exponent does not depend on DigitCount.
	/// </summary>
	private void TrimTrailingZeros()
	{
		while (DigitCount > 0 && Digits[DigitCount - 1] == 0)
		{
			DigitCount--;
		}
	}

	/// <summary>
	/// When hex is set, integerText holds every digit and the fraction and exponent text are not
	/// read. Normalize runs last to strip leading and trailing zeros and mark an empty result as
	/// zero.
	/// </summary>
	internal DigitNumber(bool negative, string integerText, string fractionText, string exponentText, bool exponentNegative, bool hex, int scale)
	{
		IntegerText = ((integerText != null) ? integerText : "");
		FractionText = ((fractionText != null) ? fractionText : "");
		ExponentText = ((exponentText != null) ? exponentText : "");
		ExponentNegative = exponentNegative;
		Scale = scale;
		int digitZero = 48;
		IsNegative = negative;
		if (hex)
		{
			IsHex = true;
			DigitCount = IntegerText.Length;
			Digits = new byte[DigitCount];
			for (int i = 0; i < DigitCount; i++)
			{
				char ch = IntegerText[i];
				if (ch >= '0' && ch <= '9')
				{
					Digits[i] = (byte)(ch - digitZero);
				}
				else if (ch >= 'A' && ch <= 'F')
				{
					// Upper-case letters map to 10–15, and any other character is treated as a
					// lower-case letter.
					Digits[i] = (byte)(ch - 65 + 10);
				}
				else
				{
					Digits[i] = (byte)(ch - 97 + 10);
				}
			}
			Exponent = DigitCount - Scale;
		}
		else
		{
			DigitCount = IntegerText.Length + FractionText.Length;
			Digits = new byte[DigitCount];
			int digitIndex = 0;
			int j = 0;
			while (j < IntegerText.Length)
			{
				Digits[digitIndex] = (byte)(IntegerText[j] - digitZero);
				j++;
				digitIndex++;
			}
			int k = 0;
			while (k < FractionText.Length)
			{
				Digits[digitIndex] = (byte)(FractionText[k] - digitZero);
				k++;
				digitIndex++;
			}
			if (ExponentText.Length == 0)
			{
				Exponent = 0;
			}
			else
			{
				Exponent = int.Parse(ExponentText, System.Globalization.CultureInfo.InvariantCulture);
				if (ExponentNegative)
				{
					Exponent = -Exponent;
				}
			}
			// Example: integer 12, fraction 5, exponent 3 and scale 0 give digits 1,2,5 and
			// Exponent 5, which is 12500. Text 150 with scale 2 gives Exponent 1, which is 1.5.
			Exponent += IntegerText.Length - Scale;
		}
		Normalize();
	}

	/// <summary>
	/// The new Digits array is sized to DigitCount and filled by the loop below, so a change to
	/// either copy does not reach the other.
	/// </summary>
	internal DigitNumber Clone()
	{
		DigitNumber number = new DigitNumber
		{
			Digits = new byte[DigitCount],
			DigitCount = DigitCount,
			IsZero = IsZero,
			IsNegative = IsNegative,
			Exponent = Exponent,
			IsHex = IsHex,
			IntegerText = IntegerText,
			FractionText = FractionText,
			ExponentText = ExponentText,
			ExponentNegative = ExponentNegative,
			Scale = Scale
		};
		for (int i = 0; i < DigitCount; i++)
		{
			number.Digits[i] = Digits[i];
		}
		return number;
	}

	internal void Normalize()
	{
		while (DigitCount > 0 && Digits[DigitCount - 1] == 0)
		{
			DigitCount--;
		}
		// Each leading zero removed moves the point one place left: digits 0,0,5 with Exponent 1
		// become 5 with Exponent -1, still 0.05.
		int leadingZeros = 0;
		while (leadingZeros < DigitCount && Digits[leadingZeros] == 0)
		{
			leadingZeros++;
		}
		if (leadingZeros > 0)
		{
			for (int i = leadingZeros; i < DigitCount; i++)
			{
				Digits[i - leadingZeros] = Digits[i];
			}
			Exponent -= leadingZeros;
			DigitCount -= leadingZeros;
		}
		if (DigitCount == 0)
		{
			IsZero = true;
			Exponent = 0;
		}
	}

	/// <summary>
	/// Both operands are normalized in place first, so this call changes the stored state of both.
	/// Two zeros compare equal whatever their sign or base.
	/// </summary>
	internal bool IsEqualTo(DigitNumber other)
	{
		Normalize();
		other.Normalize();
		if (DigitCount != other.DigitCount)
		{
			return false;
		}
		if (IsZero && other.IsZero)
		{
			return true;
		}
		if (IsHex ^ other.IsHex || IsNegative ^ other.IsNegative || Exponent != other.Exponent)
		{
			return false;
		}
		for (int i = 0; i < DigitCount; i++)
		{
			if (Digits[i] != other.Digits[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Rounds half up so that the last kept digit has place value 10^position after scaling. The
	/// digit at index i has place Exponent + Scale - 1 - i.
	/// </summary>
	private void Round(int position)
	{
		// Every digit lies below the kept place, so the number becomes an unsigned zero.
		if (Exponent + Scale < position)
		{
			DigitCount = 0;
			Exponent = position - Scale + 1;
		}
		else
		{
			// Keeps the digits whose place is at or above position. Digits[DigitCount] is then the
			// first dropped digit, and it decides the rounding.
			DigitCount = Exponent + Scale - position;
			if (Digits[DigitCount] < 5)
			{
				return;
			}
			// Adds one to the last kept digit and carries left. For 0.195 at position -2 it keeps
			// 1,9, sees the 5, turns the 9 into 0 and the 1 into 2, and gives 0.20.
			for (int i = DigitCount - 1; i >= 0; i--)
			{
				Digits[i]++;
				if (Digits[i] != 10)
				{
					return;
				}
				Digits[i] = 0;
			}
			// Every kept digit carried to 0, so the digits shift right, a 1 goes in front and the
			// point moves. For 9.99 at position -1 this gives 1,0,0 with Exponent 2. With no digit
			// kept, 0.6 at position 0 becomes 1 the same way.
			for (int i = DigitCount - 1; i >= 0; i--)
			{
				Digits[i + 1] = Digits[i];
			}
			Digits[0] = 1;
			DigitCount++;
			Exponent++;
		}
		if (DigitCount == 0)
		{
			IsZero = true;
			IsNegative = false;
		}
	}

	/// <summary>
	/// The decimal paths may call Round, so the stored digits can change during this call.
	/// </summary>
	internal void ApplyFormat(NumericMaskBuilder builder)
	{
		int minIntegerDigits = builder.SpareCountOne;
		int minFractionDigits = builder.SpareCountTwo;
		int maxFractionDigits = builder.SpareCountThree;
		int exponentDigits = builder.SpareCountFour;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		IntegerText = "";
		FractionText = "";
		ExponentText = "";
		ExponentNegative = false;
		Scale = builder.ScaleFactor;
		int digitZero = 48;
		if (exponentDigits == 0)
		{
			int digitIndex = 0;
			// The number of digits before the point after scaling. It is zero or negative below 1,
			// where its magnitude counts the zeros right after the point.
			int integerPlaces = Exponent + Scale;
			if (IsHex)
			{
				int letterBase = ((builder.FormatChar == 'X') ? 65 : 97);
				while (digitIndex < DigitCount && digitIndex < integerPlaces)
				{
					if (Digits[digitIndex] < 10)
					{
						stringBuilder.Append((char)(digitZero + Digits[digitIndex]));
					}
					else
					{
						stringBuilder.Append((char)(letterBase + Digits[digitIndex] - 10));
					}
					digitIndex++;
				}
			}
			else
			{
				// Rounds only when there are more fraction digits than the mask allows (maxFractionDigits).
				if (Exponent + Scale - DigitCount < -maxFractionDigits)
				{
					Round(-maxFractionDigits);
					integerPlaces = Exponent + Scale;
				}
				while (digitIndex < DigitCount && digitIndex < integerPlaces)
				{
					stringBuilder.Append((char)(digitZero + Digits[digitIndex]));
					digitIndex++;
				}
			}
			int length = stringBuilder.Length;
			// The digits ran out before the point, for example 12000 stored as 1,2 with Exponent
			// 5, so zeros fill the remaining integer places. This is skipped when no integer digit
			// was written.
			if (digitIndex != 0 && integerPlaces > length)
			{
				stringBuilder.Append('0', integerPlaces - length);
				length = integerPlaces;
			}
			// Left-pads to the minimum integer width minIntegerDigits.
			if (length < minIntegerDigits)
			{
				stringBuilder.Insert(0, new string('0', minIntegerDigits - length));
			}
			IntegerText = stringBuilder.ToString();
			stringBuilder.Length = 0;
			// Zeros go between the point and the first digit: digit 5 with Exponent -2 gives
			// fraction 005.
			if (integerPlaces < 0)
			{
				stringBuilder.Append('0', -integerPlaces);
			}
			while (digitIndex < DigitCount)
			{
				stringBuilder.Append((char)(digitZero + Digits[digitIndex]));
				digitIndex++;
			}
			length = stringBuilder.Length;
			// Trailing zeros are removed, but never below the minimum fraction width minFractionDigits.
			if (length > minFractionDigits && stringBuilder[length - 1] == '0')
			{
				do
				{
					length--;
				}
				while (length > minFractionDigits && stringBuilder[length - 1] == '0');
				stringBuilder.Length = length;
			}
			if (length < minFractionDigits)
			{
				stringBuilder.Append('0', minFractionDigits - length);
			}
			FractionText = stringBuilder.ToString();
			return;
		}
		int maxDigits = minIntegerDigits + maxFractionDigits;
		if (DigitCount > maxDigits)
		{
			Round(Exponent + Scale - maxDigits);
		}
		// A carry in the first Round leaves one extra trailing 0, and rounding again at the new
		// position drops it. With room for 2 digits, 9.99 becomes 1,0,0 with Exponent 2, then 1,0.
		if (DigitCount > maxDigits)
		{
			Round(Exponent + Scale - maxDigits);
		}
		int index = 0;
		// The first minIntegerDigits digits form the integer part whatever the exponent, and
		// displayExponent below makes up the difference.
		while (index < DigitCount && index < minIntegerDigits)
		{
			stringBuilder.Append((char)(digitZero + Digits[index]));
			index++;
		}
		int textLength = stringBuilder.Length;
		// Missing digits are padded on the right, since the exponent carries the shift: digit 5
		// with three integer places gives 500.
		if (textLength < minIntegerDigits)
		{
			stringBuilder.Append('0', minIntegerDigits - textLength);
		}
		IntegerText = stringBuilder.ToString();
		stringBuilder.Length = 0;
		while (index < DigitCount)
		{
			stringBuilder.Append((char)(digitZero + Digits[index]));
			index++;
		}
		textLength = stringBuilder.Length;
		if (textLength > minFractionDigits && stringBuilder[textLength - 1] == '0')
		{
			do
			{
				textLength--;
			}
			while (textLength > minFractionDigits && stringBuilder[textLength - 1] == '0');
			stringBuilder.Length = textLength;
		}
		if (textLength < minFractionDigits)
		{
			stringBuilder.Append('0', minFractionDigits - textLength);
		}
		FractionText = stringBuilder.ToString();
		// The exponent is set so that exactly minIntegerDigits digits sit before the point. A zero value always
		// shows exponent 0.
		int displayExponent = ((DigitCount > 0) ? (Exponent + Scale - minIntegerDigits) : 0);
		// The "d" format sets the minimum exponent width. ExponentText holds the absolute value,
		// and the sign goes in ExponentNegative.
		string format = "d" + exponentDigits.ToString(System.Globalization.CultureInfo.InvariantCulture);
		if (displayExponent >= 0)
		{
			ExponentText = displayExponent.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
			return;
		}
		displayExponent = -displayExponent;
		ExponentNegative = true;
		ExponentText = displayExponent.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Any type other than decimal, double, float, ulong and the smaller integer types is returned
	/// as a long. Integer results drop the fraction digits, and the Parse calls throw
	/// OverflowException when the value does not fit.
	/// </summary>
	internal object ToValue(System.Type type)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		int digitZero = 48;
		int i;
		if (type == typeof(decimal))
		{
			if (IsZero)
			{
				return decimal.Zero;
			}
			if (IsNegative)
			{
				stringBuilder.Append('-');
			}
			// Digits 5 with Exponent -2 give .005, and digits 1,2,5 give 12.5 with Exponent 2 and
			// 12500 with Exponent 5.
			i = Exponent;
			if (i <= 0)
			{
				for (stringBuilder.Append('.'); i < 0; i++)
				{
					stringBuilder.Append('0');
				}
				for (int j = 0; j < DigitCount; j++)
				{
					stringBuilder.Append((char)(Digits[j] + digitZero));
				}
			}
			else
			{
				for (int k = 0; k < DigitCount; k++)
				{
					if (i == 0)
					{
						stringBuilder.Append('.');
					}
					stringBuilder.Append((char)(Digits[k] + digitZero));
					i--;
				}
				while (i > 0)
				{
					stringBuilder.Append('0');
					i--;
				}
			}
			return decimal.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(double) || type == typeof(float))
		{
			if (IsZero)
			{
				if (type == typeof(double))
				{
					return 0.0;
				}
				return 0f;
			}
			if (IsNegative)
			{
				stringBuilder.Append('-');
			}
			// Scientific text such as .125e5 matches the internal 0.d1d2… form directly.
			stringBuilder.Append('.');
			for (int l = 0; l < DigitCount; l++)
			{
				stringBuilder.Append((char)(Digits[l] + digitZero));
			}
			stringBuilder.Append('e');
			stringBuilder.Append(Exponent.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (type == typeof(double))
			{
				return double.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			}
			return float.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		// Only places before the point are accumulated, and each remaining integer place
		// multiplies by the base. So 1,2,5 gives 12 with Exponent 2 and 12500 with Exponent 5.
		ulong magnitude = 0uL;
		i = Exponent;
		if (!IsHex)
		{
			for (int m = 0; m < DigitCount; m++)
			{
				if (i <= 0)
				{
					break;
				}
				magnitude = magnitude * 10 + Digits[m];
				i--;
			}
			while (i > 0)
			{
				magnitude *= 10;
				i--;
			}
		}
		else
		{
			for (int n = 0; n < DigitCount; n++)
			{
				if (i <= 0)
				{
					break;
				}
				magnitude = (magnitude << 4) + Digits[n];
				i--;
			}
			while (i > 0)
			{
				magnitude <<= 4;
				i--;
			}
			// Negative hex digits hold the two's-complement pattern for the target width, as
			// NegateFor writes it. The pattern is sign-extended to 64 bits and negated to get the
			// magnitude, so FF for sbyte becomes 1 and is printed as -1.
			if (IsNegative)
			{
				if (type == typeof(sbyte))
				{
					// A pattern wider than the type is parsed as a positive number, which throws
					// OverflowException.
					if (magnitude > 255)
					{
						return sbyte.Parse(magnitude.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					magnitude |= 0xFFFFFFFFFFFFFF00uL;
				}
				else if (type == typeof(short))
				{
					if (magnitude > 65535)
					{
						return short.Parse(magnitude.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					magnitude |= 0xFFFFFFFFFFFF0000uL;
				}
				else if (type == typeof(int))
				{
					if (magnitude > uint.MaxValue)
					{
						return int.Parse(magnitude.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					magnitude |= 0xFFFFFFFF00000000uL;
				}
				// The pattern 8000000000000000 keeps its value, since its magnitude already reads
				// 9223372036854775808 and with the minus sign long.Parse gives long.MinValue.
				if (magnitude != 9223372036854775808uL)
				{
					magnitude = (ulong)(0L - (long)magnitude);
				}
			}
		}
		// ulong gets the magnitude with no sign applied.
		if (type == typeof(ulong))
		{
			return magnitude;
		}
		// Sign and magnitude are parsed as text, so a non-zero negative value for an unsigned type
		// throws OverflowException.
		if (IsNegative)
		{
			stringBuilder.Append('-');
		}
		stringBuilder.Append(magnitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
		if (type == typeof(byte))
		{
			return byte.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(sbyte))
		{
			return sbyte.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(ushort))
		{
			return ushort.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(short))
		{
			return short.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(uint))
		{
			return uint.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		if (type == typeof(int))
		{
			return int.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		return long.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Unsigned targets are left unchanged, sign included. For decimal digits only IsNegative
	/// flips.
	/// </summary>
	internal void NegateFor(System.Type type)
	{
		if (type == typeof(byte) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong))
		{
			return;
		}
		// Rebuilds the integer part of the hex digits as bits and negates them in two's complement
		// within the target width, then rewrites the digits. For short, 1 becomes FFFF with
		// Exponent 4.
		if (IsHex && !IsZero)
		{
			ulong bits = 0uL;
			int places = Exponent;
			for (int i = 0; i < DigitCount; i++)
			{
				if (places <= 0)
				{
					break;
				}
				bits = (bits << 4) + Digits[i];
				places--;
			}
			while (places > 0)
			{
				bits <<= 4;
				places--;
			}
			if (type == typeof(sbyte))
			{
				// The width's minimum value negates to itself, so the number returns unchanged and
				// IsNegative is not flipped.
				sbyte signedValue = (sbyte)(byte)bits;
				if (signedValue == sbyte.MinValue)
				{
					return;
				}
				bits = (byte)(-signedValue);
			}
			else if (type == typeof(short))
			{
				short signedValue = (short)(ushort)bits;
				if (signedValue == short.MinValue)
				{
					return;
				}
				bits = (ushort)(-signedValue);
			}
			else if (type == typeof(int))
			{
				int signedValue = (int)(uint)bits;
				if (signedValue == int.MinValue)
				{
					return;
				}
				bits = (uint)(-signedValue);
			}
			else if (type == typeof(long))
			{
				long signedValue = (long)bits;
				if (signedValue == long.MinValue)
				{
					return;
				}
				bits = (ulong)(-signedValue);
			}
			// Digits are rebuilt as in the ulong constructor: least significant first, then
			// reversed and trimmed.
			DigitCount = 0;
			Digits = new byte[16];
			for (; bits != 0L; bits >>= 4)
			{
				Digits[DigitCount] = (byte)(bits & 0xF);
				DigitCount = DigitCount + 1;
			}
			Exponent = DigitCount;
			Reverse();
			TrimTrailingZeros();
		}
		IsNegative = !IsNegative;
	}
}
