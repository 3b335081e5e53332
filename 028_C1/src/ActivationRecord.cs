/*
 * Turns a comma-separated activation key into a record of customer, machine, product, license and
 * expiry data. Parse splits the key and runs every field through Base64Codec.m_j via ConvertKey.
 * It then reads numbers as invariant-culture hex, times as Unix seconds and Guid fields from
 * Base64Codec.m_l bytes.
 */
using System;
using System.Globalization;

class ActivationRecord
{
    public int Sequence { get; set; }

    public DateTimeOffset IssuedAt { get; set; }

    public Guid MachineId { get; set; }

    public Version ClientVersion { get; set; }

    public string CustomerName { get; set; }

    public string CustomerEmail { get; set; }

    public Guid ProductId { get; set; }

    public Guid LicenseId { get; set; }

    public DateTimeOffset ExpiresAt { get; set; }

    public LicenseTerms Terms { get; set; }

    public string Remarks { get; set; }

    public string Checksum { get; set; }

    #region Methods
    public static ActivationRecord Parse(string key)
    {
        if (string.IsNullOrEmpty(key))
            return null;

        string[] parts = key.Split(',');
        if (parts.Length < 11)
            return null;

        try
        {
            // Field positions are fixed: 0 sequence, 1 issue time, 2 machine, 3 client version as
            // a hex ulong for Base64Codec.m_h, 4 name, 5 product, 6 email, 7 license, 8 expiry, 9
            // terms, 10 remarks, 11 checksum; note that the product comes before the email.
            return new ActivationRecord()
            {
                Sequence = int.Parse(ConvertKey(parts[0]), NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                IssuedAt = DateTimeOffset.FromUnixTimeSeconds(long.Parse(ConvertKey(parts[1]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
                MachineId = ReadGuid(parts[2]),
                ClientVersion = Base64Codec.m_h(ulong.Parse(ConvertKey(parts[3]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
                CustomerName = ConvertKey(parts[4]),
                ProductId = ReadGuid(parts[5]),
                CustomerEmail = ConvertKey(parts[6]),
                LicenseId = ReadGuid(parts[7]),
                ExpiresAt = DateTimeOffset.FromUnixTimeSeconds(long.Parse(ConvertKey(parts[8]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
                Terms = LicenseTerms.Parse(ConvertKey(parts[9])),
                Remarks = ConvertKey(parts[10]),
                Checksum = ConvertKey(parts[11])
            };
        }
        catch
        {
            // Any failure becomes null, so callers see one "not parsed" outcome; this covers bad
            // hex, a wrong Guid byte count and LicenseTerms.Parse throwing.
            return null;
        }
    }

    private static string ConvertKey(string key) => Base64Codec.m_j(key);

    private static Guid ReadGuid(string key) => new Guid(Base64Codec.m_l(key));

    #endregion Methods
}
