using System;
using System.Collections;

internal static class CodeFormatter
{
    // code length in Base32 characters
    public const int CodeLength = 16;

    public static readonly char Separator = '-';

    // Returns the code part that follows the given prefix, with separators removed
    public static string ExtractSuffix(string prefix, string code)
    {
        // Separators are removed before checking, so "AB-CD" and "ABCD" are treated alike. An
        // empty result means the length check or the prefix check failed. The prefix is matched
        // ignoring case, and the suffix is returned upper-case.
        string aStr = Separator.ToString();
        code = code.Replace(aStr, string.Empty);

        // validate total lenth
        if (code.Length != CodeLength + prefix.Length)
        {
            return string.Empty;
        }

        // validate the prefix
        if (!code.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        {
            return string.Empty;
        }

        return code.Substring(prefix.Length).ToUpperInvariant();
    }
    // Scrambles the Base32 decoded code with the bits of the given value
    public static string ScrambleCode(string sUn, int value)
    {
        if (sUn.Length != CodeLength)
        {
            return string.Empty;
        }
        // Base32 is a symetric binary encoding, the *decode* method does *NOT* mean that it 
        // has decrypted something, but has returned the binary encoded code

        // decode Base32 string, which returns binary data
        byte[] bUn = Base32.Decode(sUn);

        // 16 Base32 characters carry 80 bits, which is 10 bytes. Any other decoded length is
        // rejected.
        if (bUn.Length != 10)
        {
            return string.Empty;
        }

        // Get bit arrays - BitArray is true/false array and by convention we say that false == 0, true = 1
        BitArray baSecret = new BitArray(bUn);
        BitArray baUnix = new BitArray(new[] { value });

        // Each of the 80 code bits is kept or flipped according to bit i % 20 of value, so only
        // the low 20 bits of value matter. Even positions keep the bit when the value bit is 1,
        // and odd positions keep it when the value bit is 0. Scrambling twice with the same value
        // restores the input.
        for (int i = 0; i < 8 * 10; i++)
        {
            if (i % 2 == 0)
            {
                baSecret[i] = baSecret[i] ? baUnix[i % 20] : !baUnix[i % 20];
            }
            else
            {
                baSecret[i] = baSecret[i] ? !baUnix[i % 20] : baUnix[i % 20];
            }
        }

        //convert back to bytes
        byte[] bTotp = new byte[10];
        baSecret.CopyTo(bTotp, 0);

        // encode back to Base32
        return Base32.Encode(bTotp);
    }
}
