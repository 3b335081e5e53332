/*
 * Validates semicolon-separated license keys against a product token. Validate splits the key,
 * checks the name and the token prefix, and then _ParseKeys dispatches on the term. "A1" and "A2"
 * decode through Base64Codec into an ActivationRecord, and "L2" goes through
 * LicenseFile.VerifyLicense and is mapped into one. The built-in Product key info supplies a
 * second token to try.
 */
using System;
using System.Text;
using System.Security.Cryptography;

static class LicenseValidator2
{
    private const int SHA1Size = 100;
    private const int SHA256Size = 1000;

    public static readonly KeyInfo Product = new KeyInfo("**", new Guid("7AE31A64-9A6B-4AA6-A0D4-D7C4E1DFF977"), "*", "*", "", "");

    /// <summary>
    /// Must be assigned before any "A1" key is parsed; otherwise _ParseKeysV16 throws and
    /// _ParseKeys returns null.
    /// </summary>
    public static Func<string, Guid> MachineIdProvider = null;

    // Convert license and parse information from key type
    public static ActivationRecord Validate(string key, Guid publicKeyToken, string prodModule, string name = null)
    {
        if (String.IsNullOrEmpty(key))
            return null;

        String[] parts = key.Split(';');
        String termX = "";
        String prodKey = "";
        String gid = "";
        String la = "";
        String lb = "";

        //prodkey publickeytoken la lb
        if (parts.Length == 4)
        {
            // Four parts mean an implicit "A1" term; five parts put the term first; any other
            // count gives null.
            termX = "A1";
            prodKey = parts[0];
            gid = parts[1];
            la = parts[2];
            lb = parts[3];
        }
        else
            if (parts.Length == 5)
        {
            termX = parts[0];
            prodKey = parts[1];
            gid = parts[2];
            la = parts[3];
            lb = parts[4];
        }
        else
            return null;

        // A missing name defaults to the key's product key; a supplied name must match it,
        // ignoring case.
        if (string.IsNullOrEmpty(name))
            name = prodKey;
        else if (String.Compare(name, prodKey, StringComparison.OrdinalIgnoreCase) != 0)
            return null;

        ActivationRecord ret = null;
        //Compare users based on id.
        Boolean isMatchId = String.Compare(publicKeyToken.ToString("N").Substring(0, 8), gid, StringComparison.OrdinalIgnoreCase) == 0;
        // gid must equal the first 8 hex digits of a token in "N" form. The caller's token is
        // tried first; the Product token with Product.p_a is tried only if that gave nothing.
        Boolean isMatchPSR = String.Compare(Product.p_b.ToString("N").Substring(0, 8), gid, StringComparison.OrdinalIgnoreCase) == 0;
        if (isMatchId)
            ret = _ParseKeys(la, lb, termX, publicKeyToken, prodModule, name);

        if (ret == null & isMatchPSR)
            ret = _ParseKeys(la, lb, termX, Product.p_b, Product.p_a, name);
        return ret;
    }

    /// <summary>
    /// Decodes both parts with BinaryTextCodec.m_b; an unknown term or any exception yields null.
    /// </summary>
    private static ActivationRecord _ParseKeys(String small, String large, String termX, Guid publicKeyToken, String prodModule, String prodKey)
    {
        try
        {
            byte[] keyA = BinaryTextCodec.m_b(small);
            byte[] keyB = BinaryTextCodec.m_b(large);

            switch (termX)
            {
                case "A1":
                    return _ParseKeysV16(keyA, keyB, publicKeyToken, prodModule, prodKey);
                case "A2":
                    return _ParseKeysSHA256(keyA, keyB, publicKeyToken, prodModule, prodKey);
                case "L2":
                    return _ParseKeysC1License2(keyA, keyB, publicKeyToken, prodModule);
                default:
                    return null;
            }
        }
        catch
        {
        }
        return null;
    }

    static ActivationRecord _ParseKeysV16(byte[] key1, byte[] key2, Guid publicKeyToken, String prodModule, String prodKey)
    {

        if (MachineIdProvider == null)
            throw new InvalidOperationException();

        // The machine id enters Base64Codec.m_f as "N" text; for "A2" the token itself takes that
        // place.
        Guid _id = MachineIdProvider(prodKey);

        if (Base64Codec.m_d(key1, key2))
            return ActivationRecord.Parse(Base64Codec.m_f(key1, prodKey, _id.ToString("N"), publicKeyToken, SHA1Size, HashAlgorithmName.SHA1));
        return null;
    }

    static ActivationRecord _ParseKeysSHA256(byte[] key1, byte[] key2, Guid publicKeyToken, String prodModule, String prodKey)
    {
        //CRC
        if (Base64Codec.m_d(key1, key2))
            return ActivationRecord.Parse(Base64Codec.m_f(key1, prodKey, publicKeyToken.ToString("N"), publicKeyToken, SHA256Size, HashAlgorithmName.SHA256));
        return null;
    }
    /// <summary>
    /// prodModule from _ParseKeys arrives here as name.
    /// </summary>
    private static ActivationRecord _ParseKeysC1License2(byte[] key1, byte[] key2, Guid publicKeyToken, String name)
    {
        String keyA = Encoding.UTF8.GetString(key1);
        String keyB = Encoding.UTF8.GetString(key2);
        ActivationRecord newInfo = null;
        _TryParseNewKey(keyA, keyB, publicKeyToken, name, out newInfo);
        return newInfo;
    }

    private static void _TryParseNewKey(String smallkey, String largekey, Guid publickey, String name, out ActivationRecord newInfo)
    {
        try
        {
            LicenseFile key_obj;
            // Fields are remapped: CustomerEmail gets the name, and Remarks and Checksum get the
            // owner name and email. Both times are set to now, while the decoded expiry stays in
            // Terms. A missing version becomes Base64Codec.m_h(0).
            if (LicenseFile.VerifyLicense("L2", smallkey, largekey, publickey, name, out key_obj) != ResultCode.Success || key_obj == null)
            {
                newInfo = null;
                return;
            }
            else
                newInfo = new ActivationRecord
                {
                    Sequence = 0,
                    IssuedAt = DateTimeOffset.Now,
                    MachineId = key_obj.MachineId,
                    ClientVersion = key_obj.ProductVersion ?? Base64Codec.m_h(0ul),
                    CustomerName = key_obj.CustomerName,
                    ProductId = publickey,
                    CustomerEmail = name,
                    LicenseId = key_obj.LicenseId,
                    ExpiresAt = DateTimeOffset.Now,
                    Terms = key_obj.Terms,
                    Remarks = key_obj.OwnerName,
                    Checksum = key_obj.OwnerEmail ?? ""
                };
        }
        catch
        {
            newInfo = null;
        }
    }
}
