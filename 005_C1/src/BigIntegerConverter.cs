/*
 * Translates between big-endian unsigned byte arrays and BigInteger, whose own byte form is
 * little-endian two's complement. RsaEngine uses both directions: padded blocks become numbers for
 * ModPow, and results come back as arrays of a fixed, modulus-sized length.
 */
using System;
using System.Numerics;

internal class BigIntegerConverter
{
    // converts big-endian unsigned bytes to a non-negative value
    public static BigInteger BytesToBigInteger(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            return new BigInteger(new byte[1]);
        }

        byte[] bytes = new byte[data.Length];
        Array.Copy(data, 0, bytes, 0, data.Length);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
        }

        // data[0] is the most significant byte. If its top bit is set, an extra zero high byte
        // stops BigInteger from reading the value as negative: {0x80} becomes {0x80,0x00}, which
        // is 128 rather than -128.
        if ((data[0] & 0x80) != 0)
        {
            byte[] extended = new byte[bytes.Length + 1];
            Array.Copy(bytes, 0, extended, 0, bytes.Length);
            extended[extended.Length - 1] = 0;
            bytes = extended;
        }

        return new BigInteger(bytes);
    }

    // converts a value to big-endian bytes of the given length
    public static byte[] BigIntegerToBytes(BigInteger value, int length)
    {
        byte[] bytes = value.ToByteArray();
        // Drops the sign byte that ToByteArray adds for values like 128 ({0x80,0x00}). Zero's
        // single byte is dropped as well, and the padding below puts it back.
        if (bytes.Length != 0 && bytes[bytes.Length - 1] == 0)
        {
            Array.Resize(ref bytes, bytes.Length - 1);
        }

        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
        }

        if (bytes.Length < length)
        {
            byte[] padded = new byte[length];
            Array.Copy(bytes, 0, padded, length - bytes.Length, bytes.Length);
            return padded;
        }

        // Keeps the low-order bytes, so a value wider than length loses its high bytes.
        if (bytes.Length > length)
        {
            byte[] trimmed = new byte[length];
            Array.Copy(bytes, bytes.Length - length, trimmed, 0, length);
            return trimmed;
        }

        return bytes;
    }
}
