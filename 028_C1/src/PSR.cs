/*
 * KeyFormat strips a product prefix from a dashed 16-character code and can scramble that code
 * with a numeric seed. LicenseTerms keeps feature flags, expiry and seat count, and parses them
 * from text.
 */
using System;
using System.Collections;
using System.Globalization;

static class KeyFormat
{
    #region License Key
    public const int KeyLength = 16;

    public static readonly char Separator = '-';
    #endregion License Key

    #region Method
    /// <summary>
    /// Removes every '-' and requires the product prefix, matched ignoring case, followed by
    /// exactly 16 characters. For example, prefix "AB" needs 18 characters, and the last 16 are
    /// returned upper-cased. Anything else returns empty.
    /// </summary>
    public static string ExtractCode(string keyType, string key)
    {
        string fileDelimiter = Separator.ToString();
        key = key.Replace(fileDelimiter, string.Empty);
        if (key.Length != (KeyLength + keyType.Length))
            return string.Empty;
        if (!key.StartsWith(keyType, StringComparison.OrdinalIgnoreCase))
            return string.Empty;
        //remove the product code
        return key.Substring(keyType.Length).ToUpperInvariant();
    }

    /// <summary>
    /// Needs 16 characters that decode to 10 bytes (80 bits); otherwise it returns empty. Bit i is
    /// combined with seed bit i%20, so only the low 20 bits of op matter. Even positions keep the
    /// seed bit when the key bit is set and invert it otherwise, and odd positions do the opposite.
    /// For example, key bit 0 with seed bit 1 gives 0 at an even i and 1 at an odd i.
    /// </summary>
    public static string ScrambleKey(string str, int op)
    {
        if (str.Length != KeyLength)
            return string.Empty;
        byte[] by = BinaryTextCodec.m_b(str);
        if (by.Length != 10)
            return string.Empty;
        BitArray keyBits = new BitArray(by);
        BitArray seedBits = new BitArray(new int[] { op });
        for (int i = 0; i < 80; i++)
        {
            if (i % 2 == 0)
                keyBits[i] = keyBits[i] ? seedBits[i % 20] : !seedBits[i % 20];
            else
                keyBits[i] = keyBits[i] ? !seedBits[i % 20] : seedBits[i % 20];
        }

        by = new byte[10];
        keyBits.CopyTo(by, 0);
        return BinaryTextCodec.m_a(by);
    }
    #endregion Method
}

class LicenseTerms
{
    public readonly bool HasBaseFeature;
    public readonly bool HasExtendedFeature;
    public readonly bool HasAdvancedFeature;
    public readonly bool HasPremiumFeature;
    public readonly DateTimeOffset? ExpiresAt;
    public readonly int? Seats;

    public LicenseTerms(bool hasBaseFeature, bool hasExtendedFeature, bool hasAdvancedFeature, bool hasPremiumFeature, DateTimeOffset? expiresAt, int? seats)
    {
        HasBaseFeature = hasBaseFeature;
        HasExtendedFeature = hasExtendedFeature;
        HasAdvancedFeature = hasAdvancedFeature;
        HasPremiumFeature = hasPremiumFeature;
        ExpiresAt = expiresAt;
        Seats = seats;
    }

    /// <summary>
    /// Reads "flags,seconds,seats" in hex: flag bits 1, 2, 4 and 8 set the four features, and an
    /// empty second or third field gives null. For example, "5,,A" gives base and advanced
    /// features, no expiry and 10 seats. Empty text throws ArgumentNullException; any other problem
    /// throws ArgumentException.
    /// </summary>
    public static LicenseTerms Parse(string text)
    {
        if (string.IsNullOrEmpty(text))
            throw new ArgumentNullException();

        string[] parts = text.Split(',');
        if (parts.Length != 3)
            throw new ArgumentException();

        try
        {
            int flags = int.Parse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            long? seconds = parts[1].Length != 0
                ? long.Parse(parts[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : (long?)null;
            int? seats = parts[2].Length != 0
                ? int.Parse(parts[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : (int?)null;

            return new LicenseTerms(
                (flags & 1) > 0,
                (flags & 2) > 0,
                (flags & 4) > 0,
                (flags & 8) > 0,
                seconds.HasValue ? DateTimeOffset.FromUnixTimeSeconds(seconds.Value) : (DateTimeOffset?)null,
                seats);
        }
        catch
        {
            throw new ArgumentException();
        }
    }
}
