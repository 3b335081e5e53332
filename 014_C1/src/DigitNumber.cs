internal class DigitNumber
{
	internal byte[] Digits;

	internal int DigitCount;

	internal int Exponent;

	internal bool IsZero;

	internal bool IsNegative;

	internal bool IsHex;

	internal int Scale;

	internal bool ExponentNegative;

	internal string IntegerText = "";

	internal string FractionText = "";

	internal string ExponentText = "";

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
		// The digits were collected least significant first, so after the reverse they read as
		// 0.d1d2… × base^Exponent, with Exponent equal to the digit count.
		Exponent = DigitCount;
		Reverse();
		TrimTrailingZeros();
	}

	internal DigitNumber(decimal value)
	{
		// This is decimal zero written with scale 1. The == comparison treats it as equal to any
		// zero.
		if (value == new decimal(0, 0, 0, isNegative: false, 1))
		{
			IsZero = true;
			Digits = new byte[0];
			return;
		}
		Digits = new byte[29];
		if (value < new decimal(0, 0, 0, isNegative: false, 1))
		{
			IsNegative = true;
			value = -value;
		}
		// The invariant format yields "." followed by 29 mantissa digits, then "e" and a signed
		// exponent, so the exponent text starts at index 31. Digits are stored most significant
		// first, and the value is 0.d1d2… × 10^Exponent.
		string s = value.ToString(".00000000000000000000000000000e+00", System.Globalization.CultureInfo.InvariantCulture);
		int num = 48;
		DigitCount = 29;
		for (int i = 0; i < DigitCount; i++)
		{
			Digits[i] = (byte)(s[i + 1] - num);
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
		// Same layout as the decimal case with 17 digits, which is enough to round-trip a double.
		// The signed three-digit exponent starts at index 19.
		string s = value.ToString(".00000000000000000e+000", System.Globalization.CultureInfo.InvariantCulture);
		int num = 48;
		DigitCount = 17;
		for (int i = 0; i < DigitCount; i++)
		{
			Digits[i] = (byte)(s[i + 1] - num);
		}
		Exponent = int.Parse(s.Substring(19, 4), System.Globalization.CultureInfo.InvariantCulture);
		TrimTrailingZeros();
	}

	private void Reverse()
	{
		int num = 0;
		int num2 = DigitCount - 1;
		while (num < num2)
		{
			byte temp = Digits[num];
			Digits[num] = Digits[num2];
			Digits[num2] = temp;
			num++;
			num2--;
		}
	}

	private void TrimTrailingZeros()
	{
		while (DigitCount > 0 && Digits[DigitCount - 1] == 0)
		{
			DigitCount--;
		}
	}

	/// <summary>
	/// Builds from mask text. For decimal input the integer and fraction digits join into one run,
	/// and the point sits after IntegerText.Length + exponent - Scale digits. Hex input reads only
	/// the integer text. Any letter outside A–F is taken as lowercase.
	/// </summary>
	internal DigitNumber(bool negative, string integerText, string fractionText, string exponentText, bool exponentNegative, bool hex, int scale)
	{
		IntegerText = ((integerText != null) ? integerText : "");
		FractionText = ((fractionText != null) ? fractionText : "");
		ExponentText = ((exponentText != null) ? exponentText : "");
		ExponentNegative = exponentNegative;
		Scale = scale;
		int num = 48;
		IsNegative = negative;
		if (hex)
		{
			IsHex = true;
			DigitCount = IntegerText.Length;
			Digits = new byte[DigitCount];
			for (int i = 0; i < DigitCount; i++)
			{
				char c2 = IntegerText[i];
				if (c2 >= '0' && c2 <= '9')
				{
					Digits[i] = (byte)(c2 - num);
				}
				else if (c2 >= 'A' && c2 <= 'F')
				{
					Digits[i] = (byte)(c2 - 65 + 10);
				}
				else
				{
					Digits[i] = (byte)(c2 - 97 + 10);
				}
			}
			Exponent = DigitCount - Scale;
		}
		else
		{
			DigitCount = IntegerText.Length + FractionText.Length;
			Digits = new byte[DigitCount];
			int num2 = 0;
			int j = 0;
			while (j < IntegerText.Length)
			{
				Digits[num2] = (byte)(IntegerText[j] - num);
				j++;
				num2++;
			}
			int k = 0;
			while (k < FractionText.Length)
			{
				Digits[num2] = (byte)(FractionText[k] - num);
				k++;
				num2++;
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
			Exponent += IntegerText.Length - Scale;
		}
		Normalize();
	}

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

	/// <summary>
	/// Trims zeros at both ends. Each leading zero removed lowers Exponent by one, so the value
	/// stays the same. An empty result becomes zero with Exponent 0.
	/// </summary>
	internal void Normalize()
	{
		while (DigitCount > 0 && Digits[DigitCount - 1] == 0)
		{
			DigitCount--;
		}
		int num = 0;
		while (num < DigitCount && Digits[num] == 0)
		{
			num++;
		}
		if (num > 0)
		{
			for (int i = num; i < DigitCount; i++)
			{
				Digits[i - num] = Digits[i];
			}
			Exponent -= num;
			DigitCount -= num;
		}
		if (DigitCount == 0)
		{
			IsZero = true;
			Exponent = 0;
		}
	}

	/// <summary>
	/// Normalizes both operands in place, so this changes the receiver and the argument.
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
	/// Keeps the digits down to the given power of ten relative to Scale and rounds half up on the
	/// first digit dropped. A carry through all nines yields a leading 1 and one more exponent, as
	/// 999 becomes 1000. If the value lies wholly below the position, the result is zero.
	/// </summary>
	private void Round(int position)
	{
		if (Exponent + Scale < position)
		{
			DigitCount = 0;
			Exponent = position - Scale + 1;
		}
		else
		{
			DigitCount = Exponent + Scale - position;
			// Digits[DigitCount] is the first dropped digit, and the array still holds it because
			// only the count shrank.
			if (Digits[DigitCount] < 5)
			{
				return;
			}
			for (int num = DigitCount - 1; num >= 0; num--)
			{
				Digits[num]++;
				if (Digits[num] != 10)
				{
					return;
				}
				Digits[num] = 0;
			}
			// Every digit carried to zero, so the digits shift right one place to make room for
			// the leading 1. The line indexes Digits[DigitCount], so the array must have a spare
			// slot there.
			for (int num2 = DigitCount - 1; num2 >= 0; num2--)
			{
				Digits[num2 + 1] = Digits[num2];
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

	internal void ApplyFormat(NumericMaskBuilder builder)
	{
		int num = builder.SpareCountOne;
		int num2 = builder.SpareCountTwo;
		int num3 = builder.SpareCountThree;
		int y = builder.SpareCountFour;
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		IntegerText = "";
		FractionText = "";
		ExponentText = "";
		ExponentNegative = false;
		Scale = builder.ScaleFactor;
		int num4 = 48;
		if (y == 0)
		{
			int num5 = 0;
			// Digits before the point: Exponent counts integer places, and Scale moves the point
			// further. Example: digits 1,2,3 with Exponent 2 and Scale 0 give integer "12" and
			// fraction "3".
			int num7 = Exponent + Scale;
			if (IsHex)
			{
				int num6 = ((builder.FormatChar == 'X') ? 65 : 97);
				while (num5 < DigitCount && num5 < num7)
				{
					if (Digits[num5] < 10)
					{
						stringBuilder.Append((char)(num4 + Digits[num5]));
					}
					else
					{
						stringBuilder.Append((char)(num6 + Digits[num5] - 10));
					}
					num5++;
				}
			}
			else
			{
				// Rounds only when there are more fraction digits than the mask allows (num3).
				if (Exponent + Scale - DigitCount < -num3)
				{
					Round(-num3);
					num7 = Exponent + Scale;
				}
				while (num5 < DigitCount && num5 < num7)
				{
					stringBuilder.Append((char)(num4 + Digits[num5]));
					num5++;
				}
			}
			int num8 = stringBuilder.Length;
			// Pads trailing zeros when the value has fewer digits than integer places, as 12 with
			// Exponent 4 gives "1200".
			if (num5 != 0 && num7 > num8)
			{
				stringBuilder.Append('0', num7 - num8);
				num8 = num7;
			}
			// Left-pads to the minimum integer width num.
			if (num8 < num)
			{
				stringBuilder.Insert(0, new string('0', num - num8));
			}
			IntegerText = stringBuilder.ToString();
			stringBuilder.Length = 0;
			// A value below one needs leading fraction zeros. Exponent -2 with digit 5 gives
			// fraction "005".
			if (num7 < 0)
			{
				stringBuilder.Append('0', -num7);
			}
			while (num5 < DigitCount)
			{
				stringBuilder.Append((char)(num4 + Digits[num5]));
				num5++;
			}
			num8 = stringBuilder.Length;
			// Trailing zeros are removed, but never below the minimum fraction width num2.
			if (num8 > num2 && stringBuilder[num8 - 1] == '0')
			{
				do
				{
					num8--;
				}
				while (num8 > num2 && stringBuilder[num8 - 1] == '0');
				stringBuilder.Length = num8;
			}
			if (num8 < num2)
			{
				stringBuilder.Append('0', num2 - num8);
			}
			FractionText = stringBuilder.ToString();
			return;
		}
		int num9 = num + num3;
		if (DigitCount > num9)
		{
			// Round can add a leading digit when a carry runs through all nines, so the length is
			// checked and rounded a second time.
			Round(Exponent + Scale - num9);
		}
		if (DigitCount > num9)
		{
			Round(Exponent + Scale - num9);
		}
		int num10 = 0;
		while (num10 < DigitCount && num10 < num)
		{
			stringBuilder.Append((char)(num4 + Digits[num10]));
			num10++;
		}
		int num11 = stringBuilder.Length;
		if (num11 < num)
		{
			stringBuilder.Append('0', num - num11);
		}
		IntegerText = stringBuilder.ToString();
		stringBuilder.Length = 0;
		while (num10 < DigitCount)
		{
			stringBuilder.Append((char)(num4 + Digits[num10]));
			num10++;
		}
		num11 = stringBuilder.Length;
		if (num11 > num2 && stringBuilder[num11 - 1] == '0')
		{
			do
			{
				num11--;
			}
			while (num11 > num2 && stringBuilder[num11 - 1] == '0');
			stringBuilder.Length = num11;
		}
		if (num11 < num2)
		{
			stringBuilder.Append('0', num2 - num11);
		}
		FractionText = stringBuilder.ToString();
		// The exponent is set so that exactly num digits sit before the point. A zero value always
		// shows exponent 0.
		int num12 = ((DigitCount > 0) ? (Exponent + Scale - num) : 0);
		string format = "d" + y.ToString(System.Globalization.CultureInfo.InvariantCulture);
		if (num12 >= 0)
		{
			ExponentText = num12.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
			return;
		}
		num12 = -num12;
		ExponentNegative = true;
		ExponentText = num12.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
	}

	internal object ToValue(System.Type type)
	{
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		int num = 48;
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
			// Writes the digits as plain text with a decimal point at Exponent, adding zeros after
			// the digits when Exponent is larger than DigitCount.
			i = Exponent;
			if (i <= 0)
			{
				for (stringBuilder.Append('.'); i < 0; i++)
				{
					stringBuilder.Append('0');
				}
				for (int j = 0; j < DigitCount; j++)
				{
					stringBuilder.Append((char)(Digits[j] + num));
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
					stringBuilder.Append((char)(Digits[k] + num));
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
			stringBuilder.Append('.');
			for (int l = 0; l < DigitCount; l++)
			{
				stringBuilder.Append((char)(Digits[l] + num));
			}
			stringBuilder.Append('e');
			stringBuilder.Append(Exponent.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (type == typeof(double))
			{
				return double.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			}
			return float.Parse(stringBuilder.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		}
		// Integer targets keep only the whole part. Any digits past the point are cut off, not
		// rounded.
		ulong num2 = 0uL;
		i = Exponent;
		if (!IsHex)
		{
			for (int m = 0; m < DigitCount; m++)
			{
				if (i <= 0)
				{
					break;
				}
				num2 = num2 * 10 + Digits[m];
				i--;
			}
			while (i > 0)
			{
				num2 *= 10;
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
				num2 = (num2 << 4) + Digits[n];
				i--;
			}
			while (i > 0)
			{
				num2 <<= 4;
				i--;
			}
			if (IsNegative)
			{
				if (type == typeof(sbyte))
				{
					if (num2 > 255)
					{
						return sbyte.Parse(num2.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					// A negative hex value that fits the target width is sign-extended from that
					// width before it is negated, so hex "FF" for sbyte reads as -1 and negating
					// it gives 1.
					num2 |= 0xFFFFFFFFFFFFFF00uL;
				}
				else if (type == typeof(short))
				{
					if (num2 > 65535)
					{
						return short.Parse(num2.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					num2 |= 0xFFFFFFFFFFFF0000uL;
				}
				else if (type == typeof(int))
				{
					if (num2 > uint.MaxValue)
					{
						return int.Parse(num2.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
					}
					num2 |= 0xFFFFFFFF00000000uL;
				}
				// The lowest long value negates to itself, so it is left as is.
				if (num2 != 9223372036854775808uL)
				{
					num2 = (ulong)(0L - (long)num2);
				}
			}
		}
		if (type == typeof(ulong))
		{
			return num2;
		}
		if (IsNegative)
		{
			stringBuilder.Append('-');
		}
		stringBuilder.Append(num2.ToString(System.Globalization.CultureInfo.InvariantCulture));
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

	internal void NegateFor(System.Type type)
	{
		if (type == typeof(byte) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong))
		{
			return;
		}
		if (IsHex && !IsZero)
		{
			ulong num = 0uL;
			int num2 = Exponent;
			for (int i = 0; i < DigitCount; i++)
			{
				if (num2 <= 0)
				{
					break;
				}
				num = (num << 4) + Digits[i];
				num2--;
			}
			while (num2 > 0)
			{
				num <<= 4;
				num2--;
			}
			if (type == typeof(sbyte))
			{
				// Hex digits carry a two's-complement bit pattern, so negating means reading the
				// low bits as signed, negating, and storing the bits back. The lowest value of
				// each type returns early with the digits unchanged, because it has no positive
				// counterpart.
				sbyte num6 = (sbyte)(byte)num;
				if (num6 == sbyte.MinValue)
				{
					return;
				}
				num = (byte)(-num6);
			}
			else if (type == typeof(short))
			{
				short num3 = (short)(ushort)num;
				if (num3 == short.MinValue)
				{
					return;
				}
				num = (ushort)(-num3);
			}
			else if (type == typeof(int))
			{
				int num4 = (int)(uint)num;
				if (num4 == int.MinValue)
				{
					return;
				}
				num = (uint)(-num4);
			}
			else if (type == typeof(long))
			{
				long num5 = (long)num;
				if (num5 == long.MinValue)
				{
					return;
				}
				num = (ulong)(-num5);
			}
			DigitCount = 0;
			Digits = new byte[16];
			for (; num != 0L; num >>= 4)
			{
				Digits[DigitCount] = (byte)(num & 0xF);
				DigitCount = DigitCount + 1;
			}
			Exponent = DigitCount;
			Reverse();
			TrimTrailingZeros();
		}
		// The sign flag toggles for both decimal and hex values. Unsigned target types never reach
		// this line.
		IsNegative = !IsNegative;
	}
}
