/*
 * Performs raw RSA public-key operations with BigInteger.ModPow, using a key imported as exponent
 * and modulus byte arrays and converted through BigIntegerConverter. Encrypt pads the data first,
 * choosing PKCS#1 v1.5 type 2 or OAEP with SHA-1 or SHA-256 by ProcessingPhase. VerifyHash hashes
 * the data with the local Sha256 and hands the signature to RsaPadding, which calls back into
 * ModPowExponent. ImportKey must run before any other operation, because it sets the modulus, the
 * exponent and the ModulusLength that every output length depends on.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;

internal class RsaEngine : IDisposable
{
    private BigInteger _modulus;
    private BigInteger _exponent;
    /// <summary>
    /// Expected modulus size in bits, 2048 by default. ImportKey rejects any modulus whose byte
    /// length times eight differs from it.
    /// </summary>
    private readonly int _keySize;

    public static RsaEngine Create()
    {
        return new RsaEngine();
    }

    public RsaEngine() : this(2048)
    {
    }

    public RsaEngine(int keySize)
    {
        _keySize = keySize;
    }

    /// <summary>
    /// Byte length of the imported modulus array, not of its numeric value. Every ciphertext and
    /// decoded signature is padded or cut to this length.
    /// </summary>
    public int ModulusLength { get; private set; }

    public byte[] Encrypt(byte[] data, ProcessingPhase padding)
    {
        int length = ModulusLength;
        byte[] padded;
        switch (padding)
        {
            case ProcessingPhase.Initial:
                padded = PadPkcs1(data, length);
                break;
            case ProcessingPhase.Active:
                padded = PadOaep(data, length, "SHA1");
                break;
            case ProcessingPhase.Complete:
                padded = PadOaep(data, length, "SHA256");
                break;
            default:
                throw new ArgumentException(string.Format("Unsupported padding mode: {0}", padding));
        }
        // Both padding schemes leave a zero first byte in the block, which keeps its value below
        // any modulus of the same length whose first byte is nonzero.
        return BigIntegerConverter.BigIntegerToBytes(
            BigInteger.ModPow(BigIntegerConverter.BytesToBigInteger(padded), _exponent, _modulus), length);
    }

    public byte[] ModPowExponent(byte[] data)
    {
        return BigIntegerConverter.BigIntegerToBytes(
            BigInteger.ModPow(BigIntegerConverter.BytesToBigInteger(data), _exponent, _modulus), ModulusLength);
    }

    public void ImportKey(ByteArrayPair key)
    {
        // Key holds the exponent and Salt holds the modulus. A leading zero byte in Salt still
        // counts toward ModulusLength, so a 2048-bit modulus must arrive as exactly 256 bytes.
        _exponent = BigIntegerConverter.BytesToBigInteger(key.Key);
        _modulus = BigIntegerConverter.BytesToBigInteger(key.Salt);
        ModulusLength = key.Salt.Length;
        if (ModulusLength * 8 != _keySize)
        {
            throw new ArgumentException(string.Format(
                "RSA modulus length ({0} bits) does not match expected key size {1} bits.", ModulusLength * 8, _keySize));
        }
    }

    private byte[] PadPkcs1(byte[] data, int length)
    {
        // The 11 bytes are the 00 02 header, the 00 separator and at least 8 padding bytes. With a
        // 256-byte modulus, up to 245 data bytes fit.
        if (data.Length > length - 11)
        {
            throw new ArgumentException(string.Format(
                "Data too large for RSA encryption with PKCS#1 padding. Maximum is {0} bytes.", length - 11));
        }

        byte[] block = new byte[length];
        int position = 0;
        block[position++] = 0;
        block[position++] = 2;

        int paddingLength = length - data.Length - 3;
        using (var rng = RandomNumberGenerator.Create())
        {
            byte[] single = new byte[1];
            int count = 0;
            // Padding bytes must be nonzero because the first zero after the header marks where
            // the data begins, so zero draws are discarded and drawn again. For 256 bytes and 32
            // data bytes, 221 nonzero bytes are drawn.
            while (count < paddingLength)
            {
                rng.GetBytes(single);
                if (single[0] == 0)
                {
                    continue;
                }
                block[position++] = single[0];
                count++;
            }
        }

        block[position++] = 0;
        Array.Copy(data, 0, block, position, data.Length);
        return block;
    }

    private byte[] PadOaep(byte[] data, int length, string hashName)
    {
        int hashLength = GetHashLength(hashName);
        // Room left after the leading zero, the masked seed, the label hash and the 0x01 marker.
        // With 256 bytes and SHA-256 this is 256 - 64 - 2 = 190.
        int maxLength = length - 2 * hashLength - 2;
        if (data.Length > maxLength)
        {
            throw new ArgumentException(string.Format(
                "Data too large for RSA encryption with OAEP padding. Maximum is {0} bytes.", maxLength));
        }

        byte[] seed = new byte[hashLength];
        using (var rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(seed);
        }

        // message is zero fill, then 0x01, then the data, right-aligned so that it exactly fills
        // the data block after the label hash.
        byte[] message = new byte[maxLength + 1];
        Array.Copy(data, 0, message, message.Length - data.Length, data.Length);
        message[message.Length - data.Length - 1] = 1;

        // Hash of an empty label, which heads the data block.
        byte[] labelHash = ComputeHash(new byte[0], hashName);
        byte[] dataBlock = new byte[length - hashLength - 1];
        Array.Copy(labelHash, 0, dataBlock, 0, hashLength);
        Array.Copy(message, 0, dataBlock, hashLength, message.Length);

        // The data block is masked from the random seed, and then the seed is masked from the
        // masked data, so decoding must undo them in reverse order.
        byte[] dataMask = GenerateMask(seed, dataBlock.Length, hashName);
        byte[] maskedData = new byte[dataBlock.Length];
        for (int i = 0; i < dataBlock.Length; i++)
        {
            maskedData[i] = (byte)(dataBlock[i] ^ dataMask[i]);
        }

        byte[] seedMask = GenerateMask(maskedData, hashLength, hashName);
        byte[] maskedSeed = new byte[seed.Length];
        for (int i = 0; i < seed.Length; i++)
        {
            maskedSeed[i] = (byte)(seed[i] ^ seedMask[i]);
        }

        byte[] result = new byte[length];
        result[0] = 0;
        Array.Copy(maskedSeed, 0, result, 1, maskedSeed.Length);
        Array.Copy(maskedData, 0, result, 1 + maskedSeed.Length, maskedData.Length);
        return result;
    }

    private byte[] GenerateMask(byte[] seed, int length, string hashName)
    {
        int hashLength = GetHashLength(hashName);
        byte[] mask = new byte[length];
        byte[] counter = new byte[4];
        // Hashes of seed||counter are concatenated until length bytes are covered. For 223 bytes
        // with SHA-256, counters 0 to 6 run and the last one copies only 31 bytes.
        for (int i = 0; i < Math.Ceiling((double)length / hashLength); i++)
        {
            // The counter is a four-byte big-endian integer appended after the seed.
            counter[0] = (byte)(i >> 24);
            counter[1] = (byte)(i >> 16);
            counter[2] = (byte)(i >> 8);
            counter[3] = (byte)i;

            byte[] input = new byte[seed.Length + 4];
            Array.Copy(seed, 0, input, 0, seed.Length);
            Array.Copy(counter, 0, input, seed.Length, 4);

            byte[] hash = ComputeHash(input, hashName);
            int count = Math.Min(hashLength, length - i * hashLength);
            Array.Copy(hash, 0, mask, i * hashLength, count);
        }
        return mask;
    }

    private int GetHashLength(string hashName)
    {
        switch (hashName.ToUpper())
        {
            case "SHA256":
                return 32;
            case "SHA1":
                return 20;
            default:
                throw new ArgumentException("Unsupported hash algorithm: " + hashName);
        }
    }

    private byte[] ComputeHash(byte[] data, string hashName)
    {
        if (hashName.ToUpper() == "SHA256")
        {
            return Sha256.ComputeHash(data);
        }
        if (hashName.ToUpper() == "SHA1")
        {
            using (var sha1 = SHA1.Create())
            {
                return sha1.ComputeHash(data);
            }
        }
        throw new NotSupportedException("Unsupported hash algorithm: " + hashName);
    }

    /// <summary>
    /// Accepts only ResultState.Enabled and DefaultOnly.Default. The data is hashed here with
    /// SHA-256, and the digest, not the data, is checked against the signature.
    /// </summary>
    public bool VerifyHash(byte[] data, byte[] signature, ResultState algorithm, DefaultOnly padding)
    {
        if (algorithm != ResultState.Enabled)
        {
            throw new ArgumentException(string.Format("Unsupported algorithm: {0}", algorithm));
        }
        if (padding != DefaultOnly.Default)
        {
            throw new ArgumentException(string.Format("Unsupported padding: {0}", padding));
        }
        byte[] hash = Sha256.ComputeHash(data);
        return VerifyHashedSignature(hash, signature, padding);
    }

    private bool VerifyHashedSignature(byte[] hash, byte[] signature, DefaultOnly padding)
    {
        if (padding != DefaultOnly.Default)
        {
            throw new ArgumentException("Unsupported padding");
        }
        return RsaPadding.VerifySignature(this, hash, signature);
    }

    /// <summary>
    /// Only suppresses finalization.
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}
