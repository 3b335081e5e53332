using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

internal static class KeyUtilities
{
    public const int KeyLength = 16;
    public readonly static char Separator = '-';

    /// <summary>
    /// Extracts the part of a license key that follows the brand prefix.
    /// </summary>
    /// <param name="licenseKey">the license key</param>
    /// <param name="brand">the name of the brand</param>
    /// <returns>the key part after the brand in upper case if the key matches; otherwise empty string</returns>
    public static string ExtractSegment(string brand, string licenseKey)
    {
        // Remove the dash
        string dash = Separator.ToString();
        // Dashes are removed before the length check, so dash placement in the key is never
        // checked.
        licenseKey = licenseKey.Replace(dash, string.Empty);

        // After dashes are removed, the key must be exactly the brand plus 16 characters. For
        // example, brand "AB" needs 18.
        if (licenseKey.Length != KeyLength + brand.Length)
        {
            return string.Empty;
        }

        if (!licenseKey.StartsWith(brand, StringComparison.OrdinalIgnoreCase))
        {
            return string.Empty;
        }

        // Remove the brand prefix
        return licenseKey.Substring(brand.Length).ToUpperInvariant();
    }

    /// <summary>
    /// Returns an empty string unless the key is 16 characters that decode to exactly 10 bytes (80
    /// bits).
    /// </summary>
    public static string ApplyBitMask(string key, int checksum)
    {
        if (key.Length != KeyLength)
        {
            return string.Empty;
        }

        byte[] keyBytes = Base32Codec.m_b(key);

        if (keyBytes.Length != 10)
        {
            return string.Empty;
        }

        BitArray keyBits = new BitArray(keyBytes);
        // Only the low 20 bits of the checksum are used, repeating every 20 key bits.
        BitArray valueBits = new BitArray(new int[] { checksum });
        for (int i = 0; i < 80; i++)
        {
            // Even bits keep their value where the checksum bit is set and flip where it is clear.
            // Odd bits do the reverse.
            keyBits[i] = i % 2 == 0 ? (keyBits[i] ? valueBits[i % 20] : !valueBits[i % 20]) : (keyBits[i] ? !valueBits[i % 20] : valueBits[i % 20]);
        }

        byte[] re8TailBytes = new byte[10];
        keyBits.CopyTo(re8TailBytes, 0);

        return Base32Codec.m_a(re8TailBytes);
    }
}
