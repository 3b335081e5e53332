using System;
using System.Collections;

internal static class ProductCodeCodec
{
  public const int CodeLength = 16;

  public static readonly char Separator = '-';

  /// <summary>
  /// Returns the checksum part of <paramref name="serial"/> if it is valid or empty if <paramref name="serial"/>
  /// is format invalid.
  /// </summary>
  /// <param name="prefix"></param>
  /// <param name="serial"></param>
  /// <returns></returns>
  public static string ExtractPayload(string prefix, string serial)
  {
    string groupSeparator = ProductCodeCodec.Separator.ToString();
    serial = serial.Replace(groupSeparator, string.Empty);

    if (serial.Length != CodeLength + prefix.Length)
      return string.Empty;

    if (!serial.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
      return string.Empty;

    return serial.Substring(prefix.Length).ToUpperInvariant();
  }

  /// <summary>
  /// Returns empty unless the checksum is 16 characters and decodes to 10 bytes.
  /// </summary>
  public static string EncodeCode(string checksum, int key)
  {
    if (checksum.Length != CodeLength)
      return string.Empty;

    // Convert checksum to bits.
    byte[] bytes = HexConverter.Decode(checksum);

    if (bytes.Length != 10)
      return string.Empty;

    BitArray bits = new BitArray(bytes);

    // Only the low 20 bits of key are used, and they repeat across the 80 bits.
    BitArray repeatedKey = new BitArray(new int[] { key });

    for (int i = 0; i < 80; i++)
    {
      // Even bits become XNOR with the key bit and odd bits become XOR, so applying the same key
      // twice restores the input.
      bits[i] = i % 2 == 0 ? (bits[i] ? repeatedKey[i % 20] : !repeatedKey[i % 20])
          : (bits[i] ? !repeatedKey[i % 20] : repeatedKey[i % 20]);
    }

    byte[] xorred = new byte[10];
    bits.CopyTo(xorred, 0);
    return HexConverter.Encode(xorred);
  }
}
