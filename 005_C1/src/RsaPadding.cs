/*
 * Checks PKCS#1 v1.5 signatures. The signature is raised to the public exponent through RsaEngine,
 * fixed to the modulus length, and compared byte by byte with a block rebuilt from the expected
 * hash. The rebuilt block wraps the hash in a DER DigestInfo, whose algorithm OID is chosen from
 * the hash length and encoded here.
 */
using System;
using System.Globalization;

internal static class RsaPadding
{
    private static bool BytesEqual(byte[] first, byte[] second)
    {
        // Returns false when the lengths differ; otherwise it returns false at the first unequal
        // byte.
        bool equal = first.Length == second.Length;
        if (equal)
        {
            for (int i = 0; i < first.Length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
        }
        return equal;
    }

    public static byte[] ResizeToLength(byte[] data, int length)
    {
        byte[] result = new byte[length];
        // Longer input keeps its last length bytes, and shorter input is right-aligned behind
        // leading zeros.
        if (data.Length > length)
        {
            Buffer.BlockCopy(data, data.Length - length, result, 0, length);
        }
        else
        {
            Buffer.BlockCopy(data, 0, result, length - data.Length, data.Length);
        }
        return result;
    }

    public static byte[] RawRsaTransform(RsaEngine engine, byte[] data)
    {
        return engine.ModPowExponent(data);
    }

    public static bool VerifySignature(RsaEngine engine, byte[] hash, byte[] signature)
    {
        int length = engine.ModulusLength;
        // Fixing the result to ModulusLength bytes means the comparison is always made against a
        // full-length block.
        byte[] decrypted = ResizeToLength(RawRsaTransform(engine, signature), length);
        return BytesEqual(EncodePkcs1SignatureBlock(hash, length), decrypted);
    }

    public static byte[] EncodePkcs1SignatureBlock(byte[] hash, int length)
    {
        string oid = GetHashOid(hash.Length);
        if (oid == null)
        {
            throw new Exception("Unsupported hash length");
        }

        AsnElement digestInfo = new AsnElement((byte)0x30);
        AsnElement algorithm = new AsnElement((byte)0x30);
        algorithm.Add(new AsnElement(EncodeOid(oid)));
        algorithm.Add(new AsnElement((byte)0x05));
        digestInfo.Add(algorithm);
        AsnElement digest = new AsnElement((byte)0x04, hash);
        digestInfo.Add(digest);
        byte[] encoded = digestInfo.GetBytes();

        // At least eight FF bytes are written. If the modulus is too short for that, the block
        // exceeds length and the comparison fails on length. If encoded is 51 bytes and the
        // modulus is 256 bytes, 202 FF bytes result.
        int paddingLength = Math.Max(8, length - encoded.Length - 3);
        byte[] block = new byte[paddingLength + encoded.Length + 3];
        // The layout is 00 01 FF…FF 00 DigestInfo; bytes 0 and paddingLength+2 keep their default
        // zero.
        block[1] = 1;
        for (int i = 2; i < paddingLength + 2; i++)
        {
            block[i] = 0xFF;
        }
        Buffer.BlockCopy(encoded, 0, block, paddingLength + 3, encoded.Length);
        return block;
    }

    private static string GetHashOid(int hashLength)
    {
        // Digest length selects the algorithm: 20 is SHA-1, 28 is SHA-224, 32 is SHA-256, 48 is
        // SHA-384 and 64 is SHA-512. Any other length throws.
        switch (hashLength)
        {
            case 20:
                return "1.3.14.3.2.26";
            case 28:
                return "2.16.840.1.101.3.4.2.4";
            case 32:
                return "2.16.840.1.101.3.4.2.1";
            case 48:
                return "2.16.840.1.101.3.4.2.2";
            case 64:
                return "2.16.840.1.101.3.4.2.3";
            default:
                throw new NotSupportedException();
        }
    }

    private static byte[] EncodeOid(string oid)
    {
        if (oid == null)
        {
            throw new ArgumentNullException();
        }

        string[] parts = oid.Split(new char[] { '.' });
        uint[] values = new uint[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            values[i] = (uint)int.Parse(parts[i], CultureInfo.InvariantCulture);
        }

        byte[] buffer = new byte[values.Length * 5];
        int position = 0;
        if (values.Length < 2)
        {
            throw new Exception("Cryptography_InvalidOID");
        }

        // The first two arcs share one value, 40*first+second, so 2.16 gives 96, which is the
        // single byte 0x60.
        byte[] component = EncodeOidComponent(values[0] * 40u + values[1]);
        Array.Copy(component, 0, buffer, position, component.Length);
        position += component.Length;
        for (int i = 2; i < values.Length; i++)
        {
            component = EncodeOidComponent(values[i]);
            Buffer.BlockCopy(component, 0, buffer, position, component.Length);
            position += component.Length;
        }

        // The content length is written as a single byte, so it must fit the short form of at most
        // 127.
        if (position > 127)
        {
            throw new Exception("Cryptography_Config_EncodedOIDError");
        }

        byte[] result = new byte[position + 2];
        result[0] = 6;
        result[1] = (byte)position;
        Buffer.BlockCopy(buffer, 0, result, 2, position);
        return result;
    }

    private static byte[] EncodeOidComponent(uint value)
    {
        // Each arc is written in base 128, high group first, with the top bit set on every byte
        // except the last; 840 becomes 0x86 0x48.
        if (value < 128u)
        {
            return new byte[] { (byte)value };
        }
        if (value < 16384u)
        {
            return new byte[] { (byte)(value >> 7 | 128u), (byte)(value & 127u) };
        }
        if (value < 2097152u)
        {
            return new byte[] { (byte)(value >> 14 | 128u), (byte)(value >> 7 | 128u), (byte)(value & 127u) };
        }
        if (value < 268435456u)
        {
            return new byte[] { (byte)(value >> 21 | 128u), (byte)(value >> 14 | 128u), (byte)(value >> 7 | 128u), (byte)(value & 127u) };
        }
        return new byte[] { (byte)(value >> 28 | 128u), (byte)(value >> 21 | 128u), (byte)(value >> 14 | 128u), (byte)(value >> 7 | 128u), (byte)(value & 127u) };
    }
}
