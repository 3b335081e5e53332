using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

internal static class CryptoHelper
{
  private static string keyVariant = "";

  /// <summary>
  /// Chooses the RSA modulus by KeyVariant. Any variant not listed leaves the modulus empty.
  /// </summary>
  private static RSAParameters RsaParameters
  {
    get
    {
      string key = "";

      // Each case is keyed by the first two characters of its Base64 modulus.
      switch (KeyVariant)
      {
        case "UU":
          key = @"uuoVwN/8j+dc5zrn1W/c/ywBQ72bqh7DsOE+wUGQdoZ8PRXmBmE7VWlkys19R7syVi+sgsR/0hK8junTu7HLPZNS3CD6z5L6ozWuWlxUIlUlQTJ+vt7YFwtChf7cEk2jUeVWbNzTyoiCdC27ehKYFayoGMWhMFaFXC4FpdYqZK1C4nPlZbRrTbFIaf8oBvs79NvlqLruz+5pQ6CGr2MG3ZLd/D6OU1gdCTKhw/0DSpd1OXa/Bze6KsGwYr1y8yT7fRM6gDhTIEYjhT3W8GTfyYYv1mNerWFjgR7VWjxR0HTbYc+QnNvmLm4EW+pBiw/AIkS4eRZUOBPJ7APwseqQLQ==";
          break;

        case "1F":
          key = @"1FiknBAPBiCx6/iWySjA/YVC565sZxLeKpnNy+mabeYdCOgN8aMh3F00FKV03XgO/vcnV7I74EFsDbkJ40+KYhNIBLGO5mCBk8nyBI/DVc2tfBzUXSwBMa7Jlh9evNM8aFRqIFOexSEybs5fNNhcftZI2bvAskRrOaUm/PVvlOVNUZc2DUdBYAW+MzNYjZoLLwnRCEFdzI2ISpqL0NCtlWAD7MaU7Q02IrGs32iravM4xRBRmaIqQtgh+JL3UnBbjIA93WfE+1j8xmoKcBFUsDacFS7oEOeuhq+isDfQrF8gMIgvthNb/CTABgWllfrL93jf0dNLLHO6Rp9HFgYEOQ==";
          break;

        case "47":
          key = @"47Fr66YXGB1jARfIR7SfKlbJr92AZwZ+7sKpI5eEDkGpEuY5Xxy30wgsOOCfNbgUbdQcukvKPLAsVGgl9iobQEWBG1haAFaAN5slVz3tLReocFvtOAd2ngQUSLFmmmD5PXGpO5V+DMlwBFfZE1AVyolasEg6dbrg3yASHGrLvxv43MpMf3K/hjxiAbk/V37g1SJD5RMe3N48W60CfjzJ7HeV2fXQz2pwscj4v2t4Mg6G9DpqQ8ScR+rzuVrzjK9lxs4yMzh7XA9oxbtXKOpjgxzuqPHg00/WtlIaVbcR+RpwliLOdB0bwcNz/Uzoq1EBQJVz06tETmIFSCMru6ekSQ==";
          break;
      }

      return new RSAParameters
      {
        Modulus = Convert.FromBase64String(key),
        Exponent = Convert.FromBase64String("AQAB")
      };
    }
  }

  /// <summary>
  /// Shared static state that picks both the RSA and ECDSA public keys. Set it before any verify or
  /// encrypt call.
  /// </summary>
  public static string KeyVariant
  {
    get
    {
      return keyVariant;
    }

    set
    {
      keyVariant = value;
    }
  }

  /// <summary>
  /// Returns the first given characters of the hash of the <paramref name="str"/>.
  /// </summary>
  /// <param name="str"></param>
  /// <param name="count"></param>
  /// <returns></returns>
  public static string HashText(string str, int? count = null)
  {
    // SHA-256 gives 32 bytes, so the hex text is 64 characters. A count above 64 makes Substring
    // throw.
    var bytes = Encoding.UTF8.GetBytes(str);

    string result = HexConverter.Encode(SHA256.Create().ComputeHash(bytes));

    if (count != null)
      result = result.Substring(0, (int)count);

    return result;
  }

  private static RSA CreateRsa()
  {
    var rsa = RSA.Create();
    rsa.ImportParameters(RsaParameters);
    return rsa;
  }

  /// <summary>
  /// Splits the UTF-8 bytes into chunks of at most length bytes and RSA-encrypts each chunk on its
  /// own. length must fit the limit the padding allows for one RSA block. The hex blocks are joined
  /// with ';'. An empty string gives an empty result.
  /// </summary>
  public static string EncryptText(string str, int length, RSAEncryptionPadding padding)
  {
    var strings = new List<string>();
    using (var rsa = CreateRsa())
    {
      var bytes = Encoding.UTF8.GetBytes(str).ToList();
      // For 10 bytes and length 4 the chunks are 4, 4 and 2 bytes.
      for (int i = 0; i * length < bytes.Count; i++)
      {
        int count = Math.Min(length, bytes.Count - i * length);
        var encrypted = rsa.Encrypt(bytes.GetRange(i * length, count).ToArray(), padding);
        strings.Add(HexConverter.Encode(encrypted));
      }
    }

    return string.Join(";", strings);
  }

  public static bool VerifySignature(byte[] data, byte[] signature)
  {
    using (var rsa = CreateRsa())
    {
      // The signature covers the bytes exactly as given, so callers pass the still-encrypted
      // record.
      return rsa.VerifyData(data, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    }
  }

  /// <summary>
  /// The IV and the key come from different passwords with the same salt and rounds. A 16-byte IV
  /// and a 32-byte key give AES-256.
  /// </summary>
  private static Aes CreateAes(string password1, string password2, Guid salt, int rounds, HashAlgorithmName hashName)
  {
    var aes = Aes.Create();
    var bytes = salt.ToByteArray();
    aes.IV = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password1), bytes, rounds, hashName, 16);
    aes.Key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password2), bytes, rounds, hashName, 32);
    return aes;
  }

  /// <summary>
  /// Reads the whole plaintext as text with StreamReader's default UTF-8 decoding. A wrong key or
  /// IV normally makes the padding check throw rather than return garbage.
  /// </summary>
  public static string DecryptText(byte[] encrypted, string password1, string password2, Guid salt, int iterations, HashAlgorithmName hashName)
  {
    string result = null;
    using (var aes = CreateAes(password1, password2, salt, iterations, hashName))
    using (var decryptor = aes.CreateDecryptor())
    using (var inStream = new MemoryStream(encrypted))
    using (var cryptoStream = new CryptoStream(inStream, decryptor, CryptoStreamMode.Read))
    using (var sr = new StreamReader(cryptoStream))
      result = sr.ReadToEnd();
    return result;
  }

  public static ulong PackVersion(Version version)
  {
    if (version == null)
      return 0;

    long major = (version.Major < 0) ? 0 : (long)version.Major;
    ulong minor = (ulong)((version.Minor < 0) ? 0 : version.Minor);
    ulong build = (ulong)((version.Build < 0) ? 0 : version.Build);
    ulong revision = (ulong)((version.Revision < 0) ? 0 : version.Revision);

    return ((ulong)major & 0xFFFF) | ((minor & 0xFFFF) << 16) | ((build & 0xFFFF) << 32) | ((revision & 0xFFFF) << 48);
  }

  /// <summary>
  /// Inverse of PackVersion. It always returns four defined components, so a packed 1.2 comes back
  /// as 1.2.0.0.
  /// </summary>
  public static Version UnpackVersion(ulong ulong_version)
  {
    return new Version((int)(ulong_version & 0xFFFF), (int)((ulong_version >> 16) & 0xFFFF), (int)((ulong_version >> 32) & 0xFFFF), (int)((ulong_version >> 48) & 0xFFFF));
  }

  /// <summary>
  /// Base64 encode a UTF-8 encoded string without padding
  /// </summary>
  /// <param name="str"></param>
  /// <returns></returns>
  public static string EncodeText(string str)
  {
    if (string.IsNullOrEmpty(str))
    {
      return string.Empty;
    }

    return EncodeBase64Url(Encoding.UTF8.GetBytes(str));
  }

  /// <summary>
  /// Base64 decode to a UTF-8 encoded string without padding
  /// </summary>
  /// <param name="str"></param>
  /// <returns></returns>
  public static string DecodeText(string str)
  {
    if (string.IsNullOrEmpty(str))
    {
      return string.Empty;
    }

    var bytes = DecodeBase64Url(str);
    return Encoding.UTF8.GetString(bytes);
  }

  /// <summary>
  /// Return the Base64 encoded string of the given bytes without padding
  /// </summary>
  /// <param name="bytes"></param>
  /// <returns></returns>
  public static string EncodeBase64Url(byte[] bytes)
  {
    // Strips the trailing '=' padding. DecodeBase64Url restores it before decoding.
    return Convert.ToBase64String(bytes).TrimEnd('=');
  }

  /// <summary>
  /// Decode the given Base64 string, handles missing padding
  /// </summary>
  /// <param name="str"></param>
  /// <returns></returns>
  public static byte[] DecodeBase64Url(string str)
  {
    if (string.IsNullOrEmpty(str))
      return new byte[0];

    // Pads to a multiple of 4, so "QQ" becomes "QQ==". A length of 4n+1 stays invalid and
    // FromBase64String throws.
    if (str.Length % 4 != 0)
    {
      var pad = 4 - str.Length % 4;
      str += new string('=', pad);
    }

    return Convert.FromBase64String(str);
  }

  /// <summary>
  /// SubjectPublicKeyInfo keys chosen by KeyVariant. For "47" and for unlisted variants the text is
  /// not a usable key, so CreateEcdsa throws.
  /// </summary>
  private static string EcdsaPublicKey
  {
    get
    {
      string result;
      switch (KeyVariant)
      {
        case "PZ":
          result = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEzgZ7pO3W4HIFwQ5DkgMi5eg24AZTDsjE3yEuZSyOI68uSkjXFE/4U0LVKiPM3ZlJpu+Rg/fRjrffzVLDUYDSfw==";
          break;
        case "UU":
          result = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEll6u5l1+AIRxqxPuGAi9s3tW4aAktv/xfnTPo9mxz6EZ0u6iEfSIv9DATP936Cfb6wppTTURm0tpIoDwRTI0dw==";
          break;
        case "1F":
          result = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEFQ2dHwAnX4SYTusl3814DfIiC1mr8CMgVxgoM0Mdt3tSsWmKceEv5GW5pXCSxXlB/a0Sa2nMhN+lhBM5VUE0tw==";
          break;
        case "47":
          result = "notImplement";
          break;
        default:
          result = "";
          break;
      }
      return result;
    }
  }

  private static ECDsa CreateEcdsa()
  {
    var ecDsa = ECDsa.Create();
    int bytesRead;
    ecDsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(EcdsaPublicKey), out bytesRead);
    return ecDsa;
  }

  internal static bool VerifyEcdsaSignature(byte[] data, byte[] signature)
  {
    using (var ecDsa = CreateEcdsa())
    {
        return ecDsa.VerifyData(data, signature, HashAlgorithmName.SHA256);
    }
  }

  /// <summary>
  /// PBKDF2 with HMAC-SHA256 that produces its output as a stream. Bytes left over from one block
  /// carry into the next GetBytes call, so consecutive calls continue one derived sequence.
  /// </summary>
  internal class Pbkdf2Stream
  {
    private readonly byte[] password;

    private readonly byte[] salt;

    private readonly int iterations;

    private uint blockNumber;

    private byte[] blockBytes;

    private int unusedBlockByteCount;

    private HashAlgorithm algorithm = SHA256.Create();

    public Pbkdf2Stream(string password, byte[] salt, int iterations)
    {
      this.password = Encoding.UTF8.GetBytes(password);
      this.salt = salt ?? throw new ArgumentNullException("salt");
      this.iterations = iterations;

      // PBKDF2 block indices start at 1, not 0.
      blockNumber = 1;

      blockBytes = new byte[0];
      unusedBlockByteCount = 0;
    }

    public byte[] GetBytes(int count)
    {
      if (count <= 0)
        throw new ArgumentException("Count must be positive");

      byte[] result = new byte[count];

      int index = 0;
      while (index < count)
      {
        // Fetches the next 32-byte block only once the current one is used up.
        if (unusedBlockByteCount == blockBytes.Length)
        {
          blockBytes = GetBlock();
          unusedBlockByteCount = 0;
        }

        int numberOfBytesToCopy = Math.Min(blockBytes.Length - unusedBlockByteCount, count - index);

        Array.Copy(blockBytes, unusedBlockByteCount, result, index, numberOfBytesToCopy);
        unusedBlockByteCount += numberOfBytesToCopy;
        index += numberOfBytesToCopy;
      }

      return result;
    }

    private byte[] GetBlock()
    {
      byte[] buffer = new byte[salt.Length + 4];

      Array.Copy(salt, 0, buffer, 0, salt.Length);

      // Appends the block index to the salt as a big-endian 32-bit value.
      buffer[salt.Length] = (byte)(blockNumber >> 24);
      buffer[salt.Length + 1] = (byte)(blockNumber >> 16);
      buffer[salt.Length + 2] = (byte)(blockNumber >> 8);
      buffer[salt.Length + 3] = (byte)blockNumber;

      blockNumber++;

      byte[] hmac = Hmac(password, buffer);
      byte[] tBlock = new byte[hmac.Length];
      Array.Copy(hmac, tBlock, hmac.Length);

      // The first HMAC counts as iteration 1, so iterations of 1 or less returns that HMAC
      // unchanged.
      for (int i = 1; i < iterations; i++)
      {
        hmac = Hmac(password, hmac);

        for (int j = 0; j < hmac.Length; j++)
        {
          tBlock[j] ^= hmac[j];
        }
      }

      return tBlock;
    }

    private byte[] Hmac(byte[] key, byte[] value)
    {
      byte[] realKey;

      if (key.Length > 64)
      {
        realKey = algorithm.ComputeHash(key);
      }
      else
      {
        // HMAC block size is 64 bytes. Shorter keys are zero-padded to that size.
        realKey = new byte[64];
        Array.Copy(key, realKey, key.Length);
      }

      byte[] innerKey = new byte[64];
      // 0x36 and 0x5C are the HMAC inner and outer pad bytes.
      for (int i = 0; i < 64; i++)
        innerKey[i] = (byte)(realKey[i] ^ 0x36);

      byte[] message = new byte[innerKey.Length + value.Length];

      Array.Copy(innerKey, 0, message, 0, innerKey.Length);
      Array.Copy(value, 0, message, innerKey.Length, value.Length);

      byte[] hash = algorithm.ComputeHash(message);

      byte[] outerKey = new byte[64];
      for (int i = 0; i < 64; i++)
        outerKey[i] = (byte)(realKey[i] ^ 0x5C);

      byte[] finalHash = new byte[outerKey.Length + hash.Length];

      Array.Copy(outerKey, 0, finalHash, 0, outerKey.Length);
      Array.Copy(hash, 0, finalHash, outerKey.Length, hash.Length);

      return algorithm.ComputeHash(finalHash);
    }
  }
}
