using System;

/// <summary>
/// Serial keys end in 19 digits or wildcards, grouped 4-4-4-4-3, after an optional alphabetic
/// prefix.
/// </summary>
internal static class LicenseKey
{
  public static readonly char Wildcard = '*';

  public static readonly char Separator = '-';

  /// <summary>
  /// Validate the given serial checking common constraints.
  /// Remove separator characters and <paramref name="prefix"/>.
  /// Optionally add group separator characters and replace the control groups with wildcard characters.
  /// </summary>
  /// <param name="serial"></param>
  /// <param name="addSeparator"></param>
  /// <param name="fixControl"></param>
  /// <param name="prefix"></param>
  /// <returns>True if the given serial have the form.</returns>
  public static bool FormatKey(ref string serial, bool addSeparator = false, bool fixControl = false, string prefix = "")
  {
    // Separators are dropped before any length check, so grouping never affects validity.
    string raw = serial.Replace(Separator.ToString(), "");
    int length = raw.Length;

    if (length < 19)
    {
      return false;
    }

    if (!string.IsNullOrEmpty(prefix))
    {
      // With a prefix, the key must be exactly the prefix plus 19 characters.
      if (raw.Length != 19 + prefix.Length)
        return false;

      if (!raw.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
        return false;
    }

    // Only the trailing 19 characters are checked. Any leading part passes unchecked when no
    // prefix is given.
    for (int i = length - 19; i < length; i++)
    {
      if (!char.IsDigit(raw[i]) && raw[i] != Wildcard)
      {
        return false;
      }
    }

    // Example: "ab-1234-5678-9012-3456-789" with both flags becomes "AB-1234-5678-****-****-789".
    if (fixControl || addSeparator)
    {
      var separator = addSeparator ? Separator.ToString() : "";
      var firstPart = raw.Substring(0, length - 19).ToUpperInvariant();
      var d3 = raw.Substring(length - 19, 4);
      var d1 = raw.Substring(length - 15, 4);
      var d2 = fixControl ? new string(Wildcard, 4) : raw.Substring(length - 11, 4);
      var dm = fixControl ? new string(Wildcard, 4) : raw.Substring(length - 7, 4);
      var cn = raw.Substring(length - 3);

      if (string.IsNullOrEmpty(firstPart))
        raw = $"{d3}{separator}{d1}{separator}{d2}{separator}{dm}{separator}{cn}";
      else
        raw = $"{firstPart}{separator}{d3}{separator}{d1}{separator}{d2}{separator}{dm}{separator}{cn}";
    }

    serial = raw;
    return true;
  }

  public static KeyType GetKeyType(this string serial)
  {
    if (serial.Length < 19)
    {
      return KeyType.Unknown;
    }
    else
    {
      // The key type is the digit that starts the final 3-character group. A wildcard there gives
      // a value outside the digit range.
      return (KeyType)(serial[serial.Length - 3] - '0');
    }
  }

  /// <summary>
  /// Remove Checksum after validation with a empty prefix.
  /// </summary>
  /// <param name="serial"></param>
  /// <returns></returns>
  public static string TrimKeySuffix(string serial)
  {
    // The format result is ignored. On failure the serial stays as given and the last 19
    // characters are still cut.
    FormatKey(ref serial);
    return serial.Substring(0, serial.Length - 19);
  }
}
