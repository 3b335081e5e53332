using System.Collections.Generic;
using System.Linq;

// A customized 'Base32 encoding', and some helper methods for normal string/byte encoding.
internal static class Base32Encoder
{
    // Converts the supplied string using UTF8 encoding and encodes it using Base32Encoder encoding.
    public static string EncodeText(string ascii)
    {
        // Null and empty input both give an empty string rather than an exception.
        if (string.IsNullOrEmpty(ascii))
            return string.Empty;
        return ToBase32(System.Text.Encoding.UTF8.GetBytes(ascii));
    }

    // Restores a string from Base32Encoder encoding and then runs UTF8 decoding.
    public static string DecodeText(string encoded)
    {
        if (string.IsNullOrEmpty(encoded))
            return string.Empty;
        byte[] bytes = FromBase32(encoded);
        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    // Converts the supplied byte[] into a base-32 string.
    public static string ToBase32(byte[] data)
    {
        // Bits are taken least-significant first and packed five per output character; the last
        // character is padded with zero bits. Example: 1 byte is 8 bits, giving 1 full group plus
        // 3 leftover bits, so 2 characters.
        int totalBits = data.Length * 8;
        int leftoverBits = totalBits % 5;
        int totalBytes = (totalBits / 5) + ((leftoverBits > 0) ? 1 : 0);
        var points = new byte[totalBytes];
        for (int i = 0; i < totalBits; i++)
        {
            bool isSetBit = IsSetBit(data[i / 8], i % 8);
            points[i / 5] = SetBit(points[i / 5], i % 5, isSetBit);
        }
        var buf = new System.Text.StringBuilder();
        for (int i = 0; i < points.Length; i++)
        {
            buf.Append(Base32Chars[points[i]]);
        }
        return buf.ToString();
    }

    // Converts the supplied base-32 string, back into a byte[]
    public static byte[] FromBase32(string encoded)
    {
        // Integer division drops the padding bits, so 2 characters (10 bits) give back 1 byte; a
        // character outside the alphabet and the Ambiguous map throws KeyNotFoundException.
        int totalBytes = (encoded.Length * 5) / 8;
        var buf = new byte[totalBytes];
        int totalBits = totalBytes * 8;
        for (int i = 0; i < totalBits; i++)
        {
            char c = encoded[i / 5];
            // Lookup is case-sensitive, so only upper-case letters are accepted and mapped.
            if (Ambiguous.ContainsKey(c))
                c = Ambiguous[c];
            bool isSetBit = IsSetBit(Base32CharValues[c], i % 5);
            buf[i / 8] = SetBit(buf[i / 8], i % 8, isSetBit);
        }
        return buf;
    }

    // Bit values in a byte 0-7: 1, 2, 4, 8, 16, 32, 64, 128
    static readonly byte[] bitValues = new byte[] { 1, 2, 4, 8, 16, 32, 64, 128 };

    /// <summary>
    /// 32 symbols, one per 5-bit value 0 to 31; the order defines the value of each character.
    /// </summary>
    static readonly char[] Base32Chars = new char[]
    {
        '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
        'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'J', 'K',
        'M', 'N', 'P', 'Q', 'R', 'S', 'T', 'V', 'W', 'X',
        'Y', 'Z',
    };

    // I removed the following characters from the encoding, because they are ambiguous in some fonts.
    // However, if they are detected, we map them to a similar char that is not ambiguous.
    static readonly Dictionary<char, char> Ambiguous = new Dictionary<char, char>()
    {
        { 'I', '1' },
        { 'L', '1' },
        { 'O', '0' },
        { 'U', 'V' }
    };

    // produces a Dictionary whose keys are each char, and values are the 5 bits that make up the char
    static readonly Dictionary<char, byte> Base32CharValues = Base32Chars
        .Select((value, i) => new { value, i })
        .ToDictionary(item => item.value, item => (byte)item.i);

    // gets the bit value for the given by at the given bit index
    static bool IsSetBit(byte b, int index)
    {
        return (b & bitValues[index]) != 0;
    }

    // modifies the gien byte, setting the bit at the given index to true or false depending on 'isSet' value.
    static byte SetBit(byte b, int index, bool isSet)
    {
        return (isSet) ? (byte)(b | bitValues[index]) : b;
    }
}
