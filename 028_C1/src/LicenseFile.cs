/*
 * Reads license data made of a header line, a checksummed descriptor line and then numbered
 * signature lines. The header must name the product. The descriptor's customer must match the
 * product key, and the secret comes from the product code and an optional scramble seed. Signature
 * lines are tried until one decodes to an expiry month. VerifyLicense runs the same decoding and
 * date check on two strings, and both paths rebuild Terms with the decoded expiry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Security.Cryptography;

class LicenseFile
{
    public string Scheme { get; set; }

    public Guid MachineId { get; set; }

    public string CustomerName { get; set; }

    public Version ProductVersion { get; set; }

    public string OwnerName { get; set; }

    public string OwnerEmail { get; set; }

    public LicenseTerms Terms { get; set; }

    public Guid LicenseId { get; set; }

    public LicenseEdition Edition { get; set; }

    public string ProductCode { get; set; }

    public int SequenceNumber { get; set; }

    public string RawLicense { get; set; }

    public string Payload { get; set; }

    /// <summary>
    /// Only the "L2" header type, after upper-casing, has a body reader; other types give
    /// InvalidKey. Header errors are returned unchanged, while exceptions thrown in the body become
    /// UnexpectedError.
    /// </summary>
    internal static ResultCode Read(StreamReader reader, string type, string secretKey, int op, KeyInfo keyInfo, out LicenseFile info)
    {
        info = null;

        ResultCode result = LicenseResult_ReadLicenseFileHeader(reader, type, out string keyType);
        if (result != ResultCode.Success)
        { return result; }

        try
        {
            if (keyType == "L2")
                result = LicenseResult_ReadLicenseFileBody(reader, type, secretKey, op, keyInfo, out info);
            else
                result = ResultCode.InvalidKey;
        }
        catch { result = ResultCode.UnexpectedError; }

        return result;
    }

    private static ResultCode LicenseResult_ReadLicenseFileHeader(StreamReader reader, string productKey, out string keyType)
    {
        keyType = "";
        // The header must be exactly "type:code"; end of stream or any other count of pieces gives
        // InvalidKey.
        string[] line = reader.ReadLine()?.Split(':');
        if (line is null || line.Length != 2)
        { return ResultCode.InvalidKey; }

        keyType = line[0];
        string k = line[1];
        if (string.IsNullOrEmpty(k)|| string.IsNullOrEmpty(k))
        { return ResultCode.InvalidKey; }
        keyType = keyType.ToUpperInvariant();
        // Both codes are normalized the same way before an ordinal, case-sensitive comparison.
        TextNormalizer.m_a(ref productKey, true, true, "");
        TextNormalizer.m_a(ref k, true, true, "");

        if (string.CompareOrdinal(productKey,k) != 0)
            return ResultCode.IncorrectProdCode;
        return ResultCode.Success;
    }

    /// <summary>
    /// Order matters here. The descriptor line is read first, and only then does ReadAllLines hand
    /// the remaining lines to the signature search. The secret is also narrowed by the product code
    /// before it is scrambled.
    /// </summary>
    private static ResultCode LicenseResult_ReadLicenseFileBody(StreamReader reader, string productKey,
        string secretKey, int op, KeyInfo keyInfo, out LicenseFile info)
    {
        //read data XX:XX;XX
        string reader_fileBody = reader.ReadLine();
        if (string.IsNullOrEmpty(reader_fileBody))
        {
            info = null;
            return ResultCode.InvalidKey;
        }

        ResultCode res = LicenseResult_FileDecode(reader_fileBody, out info);
        if (res != ResultCode.Success || info == null) return res;

        if (!MatchMoudlesName(info.CustomerName, productKey))
        {
            return ResultCode.IncorrectProdCode;
        }
        // secretKey is replaced by the code that follows the product code in it; an empty result
        // means the prefix or length did not fit.
        if (!LicenseKey_IsMatch_Type(info.ProductCode, ref secretKey))
        {
            return ResultCode.SecretKeyError;
        }

        try
        {
            // A negative op leaves the secret as it is; any exception while scrambling is reported
            // as SecretKeyError.
            if (op >= 0)
            {
                secretKey = KeyFormat.ScrambleKey(secretKey, op);
            }
        }
        catch
        {
            return ResultCode.SecretKeyError;
        }
        //Parse the data section and get the list of encrypted license data.
        res = LicenseResult_ParseLicenseKeyBody(ReadAllLines(reader), secretKey, info, keyInfo);
        if (res != ResultCode.Success)
        {
            return res;
        }
        return ResultCode.Success;
    }

    /// <summary>
    /// Lazily yields the lines left in the reader, so the signature search reads only as far as it
    /// needs.
    /// </summary>
    private static IEnumerable<string> ReadAllLines(StreamReader reader)
    {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            yield return line;
        }
    }

    private static Boolean MatchMoudlesName(string infoName, string productKey)
    {
        return TextNormalizer.m_a(ref infoName, true, true, "")
            && TextNormalizer.m_a(ref productKey, true, true, "")
            && string.Compare(infoName, productKey, StringComparison.OrdinalIgnoreCase) == 0;
    }

    private static Boolean LicenseKey_IsMatch_Type(string v_ProdId, ref string type)
    {
        type = KeyFormat.ExtractCode(v_ProdId, type);
        return !string.IsNullOrEmpty(type);
    }

    /// <summary>
    /// Decodes "prefix:part1;part2" and ignores the prefix. part1 must pass Base64Codec.m_n against
    /// part2; only then is its UTF-8 text split into nine comma-separated fields.
    /// </summary>
    private static ResultCode LicenseResult_FileDecode(string info, out LicenseFile v_decode)
    {
        v_decode = null;
        if (string.IsNullOrEmpty(info))
        {
            return ResultCode.InvalidKey;
        }

        string[] keylist = info.Split(new char[] { ':', ';' });
        if (keylist.Length != 3)
        {
            return ResultCode.InvalidKey;
        }

        byte[] part1 = BinaryTextCodec.m_b(keylist[1]);
        byte[] part2 = BinaryTextCodec.m_b(keylist[2]);

        //Determine the CRC (context) matches the previous CRC.
        if (!Base64Codec.m_n(part1, part2))
        {
            return ResultCode.ChecksumError;
        }

        string[] listdecodeByte = Encoding.UTF8.GetString(part1).Split(',');
        if (listdecodeByte.Length != 9)
        {
            return ResultCode.InvalidKey;
        }

        // Fields are, in order: license Guid ("N" form), product code, customer, machine Guid,
        // numeric edition, temporary flag, packed version, owner name and owner email. A field
        // that fails to parse throws to the caller.
        Guid licenseId = Guid.ParseExact(listdecodeByte[0], "N");
        string prodCode = listdecodeByte[1];
        string customer = listdecodeByte[2];
        Guid hid_ID = Guid.ParseExact(listdecodeByte[3], "N");

        LicenseEdition v = (LicenseEdition)int.Parse(
            listdecodeByte[4],
            NumberStyles.Integer,
            CultureInfo.InvariantCulture);
        // "T", in any case, marks a temporary key; it is stored as the first feature flag of the
        // terms.
        Boolean isTempKey = string.Compare("T", listdecodeByte[5], StringComparison.OrdinalIgnoreCase) == 0;

        Version compVer = null;
        // "U" means no version. Otherwise four 16-bit fields are packed high to low; for example,
        // 281483566841860 (0x0001000200030004) unpacks to 1.2.3.4.
        if (string.Compare("U", listdecodeByte[6], StringComparison.OrdinalIgnoreCase) != 0)
        {
            UInt64 ver = UInt64.Parse(listdecodeByte[6], NumberStyles.Integer, CultureInfo.InvariantCulture);
            compVer = new Version((int)((ver >> 48) & 0xFFFF), (int)((ver >> 32) & 0xFFFF), (int)((ver >> 16) & 0xFFFF), (int)(ver & 0xFFFF));
        }
        string ownerName = _DecodeName(listdecodeByte[7]);
        string ownerEmail = _DecodeName(listdecodeByte[8]);

        // The Terms built here hold the current time only as a placeholder expiry; the signature
        // check later rebuilds them with the decoded month or with null.
        v_decode = new LicenseFile
        {
            RawLicense = info,
            Scheme = "L2",
            LicenseId = licenseId,
            ProductCode = prodCode,
            CustomerName = customer,
            MachineId = hid_ID,
            Edition = v,
            ProductVersion = compVer,
            OwnerName = ownerName,
            OwnerEmail = ownerEmail,
            Terms = new LicenseTerms(isTempKey, false, false, false, DateTimeOffset.UtcNow, null)
        };
        return ResultCode.Success;
    }
    //String conversion for simplicity
    static string _DecodeName(string v) { return Base64Codec.m_j(v); }

    /// <summary>
    /// The slot comes from KeySlots for the key info and edition. Only lines whose number leaves
    /// that remainder are kept, and they are tried from last to first, so the latest matching line
    /// that decodes wins.
    /// </summary>
    private static ResultCode LicenseResult_ParseLicenseKeyBody(IEnumerable<string> licenses, string licenseCode,
    LicenseFile v_decode, KeyInfo keyInfo)
    {
        LicenseEdition edition = v_decode.Edition;
        int modulus = SHA256Size;
        int slot = KeySlots.m_c(KeySlots.m_a(keyInfo), edition);

        List<string> list = _FindMatchSignatureKeys(licenses, modulus, slot);

        # region find signature key matching licensing code.
        if (list.Count == 0)
        {
            return ResultCode.LicenseSignatureError;
        }

        for (Int32 i = list.Count - 1; i >= 0; i--)
        {
            String signKey = list[i];
            String BinKeyString = string.Empty;
            DateTimeOffset? binCode = null;
            try
            {
                // test if lincense key pass validation
                BinKeyString = Base64Codec.m_f(BinaryTextCodec.m_b(signKey), v_decode.CustomerName, licenseCode,
                    v_decode.LicenseId, 1000, HashAlgorithmName.SHA256);
                //check if passed through verification.
                binCode = _ConvertToDateTimeOffset(BinKeyString, v_decode.LicenseId, modulus, slot);
            }
            catch { }
            // A line that throws or decodes to no date is skipped; SecretKeyError comes only when
            // no candidate works.
            if (!binCode.HasValue)
                continue;
            // Year 9999 marks a license with no expiry, which is stored as a null ExpiresAt.
            if (binCode.Value.Year == 9999)
            {
                //  Set as a free license
                binCode = null;
            }
            LicenseTerms terms = v_decode.Terms;
            v_decode.SequenceNumber = slot;
            v_decode.Terms = new LicenseTerms(terms.HasBaseFeature, terms.HasExtendedFeature, terms.HasAdvancedFeature, terms.HasPremiumFeature, binCode, terms.Seats);

            v_decode.Payload = BinKeyString;
            //return output.
            return ResultCode.Success;
        }

        return ResultCode.SecretKeyError;

        #endregion find signature key matching licensing code.
    }

    /// <summary>
    /// Bytes 0 to 15 hold the license Guid and bytes 16 to 19 an integer, and the first 20 bytes
    /// must pass m_n against the rest. The integer must leave remainder slot; the quotient is
    /// yyyymm. With modulus 100 and slot 5, 99991205 gives 999912, so year 9999 and month 12, the
    /// no-expiry marker. Any failure returns null, including a month outside 1 to 12.
    /// </summary>
    private static DateTimeOffset? _ConvertToDateTimeOffset(String secretKey, Guid publicKeyToken, int modulus, int slot)
    {
        try
        {
            byte[] key = Base64Codec.m_l(secretKey);
            if (key.Length <= 20)
                return null;

            // The first 20 bytes pass the check sum.
            if (!Base64Codec.m_n(_ReadBytes(key, 0, 20), _ReadBytes(key, 20, key.Length - 20)))
                return null;

            //license file gid
            if (new Guid(_ReadBytes(key, 0, 16)) != publicKeyToken)
                return null;
            int count = BitConverter.ToInt32(key, 16);
            if (count % modulus != slot)
                return null;
            count = count / modulus;
            int year = count / 100;
            int mon = count % 100;
            return new DateTimeOffset(CultureInfo.InvariantCulture.Calendar.ToDateTime(year, mon, 1, 0, 0, 0, 0));
        }
        catch
        {
        }
        return null;
    }

    /// <summary>
    /// Copies up to length bytes, and shortens the count when it would run past the end.
    /// </summary>
    static Byte[] _ReadBytes(Byte[] src, int offset, int length)
    {
        if (offset + length > src.Length)
            length = src.Length - offset;
        var ret = new Byte[length];
        Array.Copy(src, offset, ret, 0, length);
        return ret;
    }
    /// <summary>
    /// This modulus splits a signature number into a yyyymm part and a slot remainder.
    /// </summary>
    private static Int32 SHA256Size { get { return 100; } }

    private static List<string> _FindMatchSignatureKeys(IEnumerable<string> licenses, int modulus, int slot)
    {
        //build time
        DateTime now = DateTime.Now;
        int now_year = CultureInfo.InvariantCulture.Calendar.GetYear(now);
        int now_month = CultureInfo.InvariantCulture.Calendar.GetMonth(now);
        // The current local month as yyyymm; for example, year Y and month 7 give Y*100+7.
        int l_time = (now_year * 100) + now_month;

        var findKeys = new List<string>();
        // Scanning stops at the first line that lacks exactly one colon, has a non-integer number,
        // or whose yyyymm part lies after the current month; later lines are never examined.
        foreach (var signKey in licenses)
        {
            if (signKey == null)
                // No more keys
                break;
            //check
            String[] keyA = signKey.Split(':');
            if (keyA.Length != 2)
                break; // Invalid

            // Parsing known keys
            int key;
            if (!int.TryParse(keyA[0], out key))
                break;
            // time > current;
            if ((key / modulus) > l_time)
                break;
            if ((key % modulus) == slot)
                findKeys.Add(keyA[1]);
        }
        return findKeys;
    }

    /// <summary>
    /// licenseKeyA is decoded like the descriptor line, and licenseKeyB is checked directly as the
    /// signed date block. The slot comes from the token and name rather than from KeyInfo, and a
    /// failed date check gives VerificationFailed.
    /// </summary>
    internal static ResultCode VerifyLicense(string keyType, string licenseKeyA, string licenseKeyB, Guid publicKeyToken, string name, out LicenseFile info)
    {
        if (String.Compare(keyType, "L2", StringComparison.OrdinalIgnoreCase) != 0)
        {
            info = null;
            return ResultCode.InvalidKey;
        }

        ResultCode result = LicenseResult_FileDecode(licenseKeyA, out info);
        if (result != ResultCode.Success || info == null)
            return result;

        LicenseEdition edition = info.Edition;
        int modulus = SHA256Size;
        int slot = KeySlots.m_c(KeySlots.m_b(publicKeyToken, name), edition);

        DateTimeOffset? binCode = _ConvertToDateTimeOffset(licenseKeyB, info.LicenseId, modulus, slot);
        if (binCode.HasValue)
        {
            if (binCode.Value.Year == 9999)
            {
                //  Set as a free license
                binCode = null;
            }
            LicenseTerms terms = info.Terms;
            info.SequenceNumber = slot;
            info.Terms = new LicenseTerms(terms.HasBaseFeature, terms.HasExtendedFeature, terms.HasAdvancedFeature, terms.HasPremiumFeature, binCode, terms.Seats);
            return ResultCode.Success;
        }

        return ResultCode.VerificationFailed;
    }
}
