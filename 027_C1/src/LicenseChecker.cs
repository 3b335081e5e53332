/*
 * Turns a semicolon-separated license key into a LicenseRecord, or null when it cannot be matched
 * or verified. ResolveLicense splits the key into fields, checks the owner against the first name
 * field, and compares the first eight hex digits of the app GUID and of DefaultProduct's GUID with
 * the key's GUID field. It then tries VerifyKey for the app and, only if that yields null, for
 * DefaultProduct. VerifyKey decodes both parts with Base32Codec.m_b and dispatches by algorithm
 * name, turning any exception into null. A1 keys need GuidFactory to be assigned first.
 */
using System;
using System.Linq;
using System.Text;

internal static class LicenseChecker
{
    private const int publicKeyLength = 100;
    private const int signatureLength = 1000;

    /// <summary>
    /// Fallback identity for the second verification attempt in ResolveLicense, which passes its
    /// p_b GUID and p_a in place of the caller's app GUID and brand.
    /// </summary>
    public static readonly ProductInfo DefaultProduct = new ProductInfo("**", new Guid("7AE31A64-9A6B-4AA6-A0D4-D7C4E1DFF977"), "*", "*", "", "");

    /// <summary>
    /// Gets or sets a callback that calculates a GUID from the key owner.
    /// </summary>
    public static Func<string, Guid> GuidFactory = null;

    /// <summary>
    /// When owner is given, it must equal the key's first name field, ignoring case, or the result
    /// is null.
    /// </summary>
    public static LicenseRecord ResolveLicense(string key, Guid appGuid, string brand, string owner = null)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }

        string[] parts = key.Split(';');
        string algorithm = string.Empty;
        string brandHash = string.Empty;
        string appGuidHash = string.Empty;
        string publicKey = string.Empty;
        string signature = string.Empty;

        // Four fields mean an implicit "A1" algorithm. Any other count leaves every field empty,
        // so the empty GUID field matches neither eight-digit prefix and the method returns null.
        if (parts.Length == 4)
        {
            algorithm = "A1";
            brandHash = parts[0];
            appGuidHash = parts[1];
            publicKey = parts[2];
            signature = parts[3];
        }
        else if (parts.Length == 5)
        {
            algorithm = parts[0];
            brandHash = parts[1];
            appGuidHash = parts[2];
            publicKey = parts[3];
            signature = parts[4];
        }

        if (string.IsNullOrEmpty(owner))
        {
            owner = brandHash;
        }
        else if (string.Compare(owner, brandHash, StringComparison.OrdinalIgnoreCase) != 0)
        {
            return null;
        }

        LicenseRecord item = null;

        // ToString("N") yields 32 hex digits with no dashes. For a GUID starting "0123abcd-", the
        // field must read "0123ABCD" or "0123abcd".
        bool isTestKey = string.Compare(appGuid.ToString("N").Substring(0, 8), appGuidHash, StringComparison.OrdinalIgnoreCase) == 0;
        bool isProdKey = string.Compare(DefaultProduct.p_b.ToString("N").Substring(0, 8), appGuidHash, StringComparison.OrdinalIgnoreCase) == 0;

        if (isTestKey)
        {
            item = VerifyKey(publicKey, signature, algorithm, appGuid, brand, owner);
        }

        // Both flags can be true. The product attempt still runs only when the app attempt gave
        // null.
        if (item == null && isProdKey)
        {
            item = VerifyKey(publicKey, signature, algorithm, DefaultProduct.p_b, DefaultProduct.p_a, owner);
        }

        return item;
    }

    private static LicenseRecord VerifyKey(string publicKeyString, string signatureString, string algorithm, Guid appGuid, string brand, string owner)
    {
        // Decoding errors, and the exception VerifyA1 throws when GuidFactory is unset, all end as
        // a null result.
        try
        {
            byte[] publicKey = Base32Codec.m_b(publicKeyString);
            byte[] signature = Base32Codec.m_b(signatureString);

            // An algorithm name other than these three falls through to null.
            switch (algorithm)
            {
                case "A1":
                    return VerifyA1(publicKey, signature, appGuid, brand, owner);

                case "A2":
                    return VerifyA2(publicKey, signature, appGuid, brand, owner);

                case "L2":
                    return VerifyL2(publicKey, signature, appGuid, brand, owner);
            }
        }
        catch
        {
        }

        return null;
    }

    private static LicenseRecord VerifyA1(byte[] publicKey, byte[] signature, Guid appGuid, string brand, string owner)
    {
        if (GuidFactory == null)
        {
            throw new InvalidOperationException();
        }

        // A1 derives its GUID string from the owner through the callback, while A2 uses the app
        // GUID. They also differ in the length constant and hash algorithm they pass on.
        Guid g = GuidFactory(owner);

        if (LicenseCrypto.m_d(publicKey, signature))
        {
            return LicenseRecord.m_a(LicenseCrypto.m_f(publicKey, owner, g.ToString("N"), appGuid, publicKeyLength, System.Security.Cryptography.HashAlgorithmName.SHA1));
        }

        return null;
    }

    private static LicenseRecord VerifyA2(byte[] publicKey, byte[] signature, Guid appGuid, string brand, string owner)
    {
        if (LicenseCrypto.m_d(publicKey, signature))
        {
            return LicenseRecord.m_a(LicenseCrypto.m_f(publicKey, owner, appGuid.ToString("N"), appGuid, signatureLength, System.Security.Cryptography.HashAlgorithmName.SHA256));
        }

        return null;
    }

    private static LicenseRecord VerifyL2(byte[] publicKey, byte[] signature, Guid appGuid, string brand, string owner)
    {
        // L2 treats the decoded bytes as UTF-8 text and receives its record through the ref
        // parameter.
        string publicKeyHex = System.Text.Encoding.UTF8.GetString(publicKey);
        string signatureHex = System.Text.Encoding.UTF8.GetString(signature);

        LicenseRecord item = null;

        ReadL2License(publicKeyHex, signatureHex, appGuid, brand, ref item);

        return item;
    }

    private static void ReadL2License(string publicKey, string signature, Guid appGuid, string brand, ref LicenseRecord item)
    {
        try
        {
            // Only the S_License_Present status together with non-null data builds a record.
            if (LicenseResponse.m_m("L2", publicKey, signature, appGuid, brand, out LicenseResponse licenseData) != licensestatus.S_License_Present || licenseData == null)
            {
                item = null;
                return;
            }

            // Both timestamps take the current time. The optional fields fall back to
            // LicenseCrypto.m_h(0) and an empty string.
            item = new LicenseRecord
            {
                p_a = 0,
                p_b = DateTimeOffset.Now,
                p_c = licenseData.p_b,
                p_d = licenseData.p_d ?? LicenseCrypto.m_h(0),
                p_e = licenseData.p_c,
                p_g = appGuid,
                p_f = brand,
                p_h = licenseData.p_h,
                p_i = DateTimeOffset.Now,
                p_j = licenseData.p_g,
                p_k = licenseData.p_e,
                p_l = licenseData.p_f ?? ""
            };
        }
        catch
        {
            item = null;
        }
    }
}
