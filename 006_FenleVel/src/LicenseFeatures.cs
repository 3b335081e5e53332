using System;
using System.Globalization;

internal class LicenseFeatures
{
  public readonly bool AllowOffline;

  public readonly bool AllowTrial;

  public readonly bool AllowExport;

  public readonly bool AllowUpdates;

  public readonly DateTimeOffset? ExpiresAt;

  public readonly int? MaxSeats;

  public LicenseFeatures(bool allowOffline, bool allowTrial, bool allowExport, bool allowUpdates, DateTimeOffset? expiresAt, int? maxSeats)
  {
    AllowOffline = allowOffline;
    AllowTrial = allowTrial;
    AllowExport = allowExport;
    AllowUpdates = allowUpdates;
    ExpiresAt = expiresAt;
    MaxSeats = maxSeats;
  }

  /// <summary>
  /// The input is three comma-separated hex fields: flag bits, expiry in Unix seconds, and maximum
  /// seats. An empty field gives null.
  /// </summary>
  public static LicenseFeatures Parse(string restrictions)
  {
    if (string.IsNullOrEmpty(restrictions))
      throw new ArgumentNullException();

    string[] nhw = restrictions.Split(',');

    if (nhw.Length != 3)
      throw new ArgumentException();

    try
    {
      int w = int.Parse(nhw[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      long? x = (nhw[1].Length == 0) ? (long?)null : long.Parse(nhw[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      int? v = (nhw[2].Length == 0) ? (int?)null : int.Parse(nhw[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture);

      // Bit 0 is offline, bit 1 trial, bit 2 export and bit 3 updates. Example: "5,,A" allows
      // offline and export, with no expiry and 10 seats.
      bool allowOffline = (w & 0x1) > 0;
      bool allowTrial = (w & 0x2) > 0;
      bool allowExport = (w & 0x4) > 0;
      bool allowUpdates = (w & 0x8) > 0;

      DateTimeOffset? expiresAt = x == null ? (DateTimeOffset?)null : DateTimeOffset.FromUnixTimeSeconds(x.Value);

      return new LicenseFeatures(allowOffline, allowTrial, allowExport, allowUpdates, expiresAt, v);
    }
    catch
    {
      throw new ArgumentException();
    }
  }
}
