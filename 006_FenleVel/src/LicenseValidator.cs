using System;
using System.Security.Cryptography;
using System.Text;

internal static class LicenseValidator
{
  /// <summary>
  /// Fallback identity tried when the license hash does not match the caller's product id.
  /// </summary>
  public static readonly ActivationPayload ProductInfo = new ActivationPayload("**", new Guid("7AE31A64-9A6B-4AA6-A0D4-D7C4E1DFF977"), "*", "*", "", "");
  private const int A1Iterations = 100;
  private const int A2Iterations = 1000;

  public static Func<string, Guid> DeviceIdProvider = null;

  /// <summary>
  /// Verify the given license with the given prefix,
  /// return the license record if license is valid.
  /// </summary>
  /// <param name="license"></param>
  /// <param name="expectedProcId"></param>
  /// <param name="expectedTheme"></param>
  /// <param name="prefix"></param>
  /// <returns></returns>
  public static LicenseRecord LoadLicense(string license, Guid expectedProcId, string expectedTheme, string prefix = null)
  {
    if (string.IsNullOrEmpty(license))
    {
      return null;
    }

    var parts = license.Split(';');
    var type = string.Empty;
    var licensePrefix = string.Empty;
    var hash = string.Empty;
    var parameters = string.Empty;
    var signed = string.Empty;
    if (parts.Length == 4)
    {
      type = "A1";
      licensePrefix = parts[0];
      hash = parts[1];
      parameters = parts[2];
      signed = parts[3];
    }
    else if (parts.Length == 5)
    {
      type = parts[0];
      licensePrefix = parts[1];
      hash = parts[2];
      parameters = parts[3];
      signed = parts[4];
    }

    // With no requested prefix, the license's own prefix is trusted and later used as a decryption
    // password.
    if (string.IsNullOrEmpty(prefix))
    {
      prefix = licensePrefix;
    }
    else if (string.Compare(prefix, licensePrefix, StringComparison.OrdinalIgnoreCase) != 0)
    {
      return null;
    }

    LicenseRecord result = null;

    // The hash field must equal the first 8 hex characters of the product GUID, ignoring case.
    var matchProcId =
        string.Compare(expectedProcId.ToString("N").Substring(0, 8), hash,
            StringComparison.OrdinalIgnoreCase) == 0;
    var matchMeProcId =
        string.Compare(ProductInfo.DeviceId.ToString("N").Substring(0, 8), hash,
            StringComparison.OrdinalIgnoreCase) == 0;

    if (matchProcId)
      result = DeserializeAndVerify(parameters, signed, type, expectedProcId, expectedTheme, prefix);

    // The fallback runs only when the first attempt produced nothing.
    if (result == null && matchMeProcId)
      result = DeserializeAndVerify(parameters, signed, type, ProductInfo.DeviceId, ProductInfo.HostName, prefix);

    return result;
  }

  private static LicenseRecord DeserializeAndVerify(string parameters, string signed, string type, Guid expectedLocality, string expectedName,
      string reqPrefix)
  {
    // Any exception while decoding, verifying or decrypting becomes null, including a missing
    // DeviceIdProvider.
    try
    {
      byte[] parametersRaw = HexConverter.Decode(parameters);
      byte[] signatureRaw = HexConverter.Decode(signed);

      switch (type)
      {
        case "A1":
          return DeserializeA1(parametersRaw, signatureRaw, expectedLocality, expectedName, reqPrefix);
        case "A2":
          return DeserializeA2(parametersRaw, signatureRaw, expectedLocality, expectedName, reqPrefix);
        case "L2":
          return DeserializeL2(parametersRaw, signatureRaw, expectedLocality, expectedName, reqPrefix);
        default:
          return null;
      }
    }
    catch { }

    return null;
  }

  private static LicenseRecord DeserializeA1(byte[] data, byte[] signature, Guid expectedLocality, string expectedName, string reqPrefix)
  {
    // A1 keys its AES key on a per-device id, so a provider must be set before A1 licenses load.
    if (DeviceIdProvider == null) throw new InvalidOperationException();
    var cc = DeviceIdProvider.Invoke(reqPrefix);
    // The signature is checked over the ciphertext before any decryption.
    if (CryptoHelper.VerifySignature(data, signature))
    {
      return LicenseRecord.ParseRecord(
          CryptoHelper.DecryptText(data, reqPrefix, cc.ToString("N"),
              expectedLocality, A1Iterations, HashAlgorithmName.SHA1)
      );
    }
    else
    {
      return null;
    }
  }

  private static LicenseRecord DeserializeA2(byte[] data, byte[] signature, Guid expectedLocality, string expectedName, string reqPrefix)
  {
    if (CryptoHelper.VerifySignature(data, signature))
    {
      return LicenseRecord.ParseRecord(
          CryptoHelper.DecryptText(data, reqPrefix, expectedLocality.ToString("N"),
              expectedLocality, A2Iterations, HashAlgorithmName.SHA256)
      );
    }
    else
    {
      return null;
    }
  }

  private static LicenseRecord DeserializeL2(byte[] data, byte[] signature, Guid expectedLocality, string expectedName, string reqPrefix)
  {
    // L2 payloads are hex-encoded UTF-8 text handed to LicenseFile.
    var parametersRaw = Encoding.UTF8.GetString(data);
    var signatureRaw = Encoding.UTF8.GetString(signature);
    LicenseRecord result = null;

    PerformL2Deserialization(parametersRaw, signatureRaw, expectedLocality, expectedName, ref result);
    return result;
  }

  private static void PerformL2Deserialization(string signed, string signature, Guid expectedLocality,
      string expectedName, ref LicenseRecord lic)
  {
    try
    {
      var status = LicenseFile.ValidateLine("L2", signed, signature, expectedLocality, expectedName, out var licenseFile);
      // The default status value means the line validated.
      if (status == default && licenseFile != null)
      {
        // IssuedAt and ExpiresAt are both set to the load time, and the other fields are mapped
        // from the license file.
        lic = new LicenseRecord
        {
          Edition = 0,
          IssuedAt = DateTimeOffset.Now,
          LicenseId = licenseFile.ProductGuid,
          ProductVersion = licenseFile.ProductVersion ?? CryptoHelper.UnpackVersion(0),
          CustomerName = licenseFile.Edition,
          ProductId = expectedLocality,
          CustomerEmail = expectedName,
          DeviceId = licenseFile.LicenseId,
          ExpiresAt = DateTimeOffset.Now,
          Features = licenseFile.Status,
          Token = licenseFile.MachineFingerprint,
          Comment = licenseFile.UserFingerprint ?? "",
        };
      }
      else
      {
        lic = null;
      }
    }
    catch
    {
      lic = null;
    }
  }
}
