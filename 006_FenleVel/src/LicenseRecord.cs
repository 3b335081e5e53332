using System;
using System.Globalization;

internal class LicenseRecord
{
  public int Edition { get; set; }

  public DateTimeOffset IssuedAt { get; set; }

  public Guid LicenseId { get; set; }

  public Version ProductVersion { get; set; }

  public string CustomerName { get; set; }

  public string CustomerEmail { get; set; }

  public Guid ProductId { get; set; }

  public Guid DeviceId { get; set; }

  public DateTimeOffset ExpiresAt { get; set; }

  public LicenseFeatures Features { get; set; }

  public string Token { get; set; }

  public string Comment { get; set; }

  /// <summary>
  /// The comma-separated fields are unpadded Base64 in a fixed order. Numbers inside them are hex
  /// and GUIDs are raw 16 bytes. Any failure returns null instead of throwing.
  /// </summary>
  public static LicenseRecord ParseRecord(string raw)
  {
    if (string.IsNullOrEmpty(raw))
      return null;

    string[] cce = raw.Split(',');

    if (cce.Length >= 11)
    {
      try
      {
        return new LicenseRecord
        {
          Edition = int.Parse(Unescaped(cce[0]), NumberStyles.HexNumber, CultureInfo.InvariantCulture),
          IssuedAt = DateTimeOffset.FromUnixTimeSeconds(long.Parse(Unescaped(cce[1]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
          LicenseId = Guid(cce[2]),
          ProductVersion = CryptoHelper.UnpackVersion(ulong.Parse(Unescaped(cce[3]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
          CustomerName = Unescaped(cce[4]),
          ProductId = Guid(cce[5]),
          CustomerEmail = Unescaped(cce[6]),
          DeviceId = Guid(cce[7]),
          ExpiresAt = DateTimeOffset.FromUnixTimeSeconds(long.Parse(Unescaped(cce[8]), NumberStyles.HexNumber, CultureInfo.InvariantCulture)),
          Features = LicenseFeatures.Parse(Unescaped(cce[9])),
          Token = Unescaped(cce[10]),
          Comment = Unescaped(cce[11]),
        };
      }
      catch
      {
        return null;
      }
    }
    else
      return null;
  }

  private static string Unescaped(string str)
  {
    return CryptoHelper.DecodeText(str);
  }

  private static Guid Guid(string str)
  {
    // Throws unless the field decodes to exactly 16 bytes.
    return new Guid(CryptoHelper.DecodeBase64Url(str));
  }

}
