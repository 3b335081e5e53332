using System;
using System.Linq;
using System.Text;

internal static class ChecksumCalculator
{
  public static int ComputeRequestChecksum(this ActivationPayload payload)
  {
    return ComputeChecksum(payload.DeviceId, payload.HostName);
  }

  /// <summary>
  /// Shift-xor over the GUID bytes and then the UTF-8 name, kept below 997 after each byte. After
  /// the final +2 the result is in 2..998. A null name throws.
  /// </summary>
  public static int ComputeChecksum(Guid g, string s)
  {
    int result = 0;
    foreach (byte inData in g.ToByteArray().Concat(Encoding.UTF8.GetBytes(s)))
    {
      result <<= 1;
      result ^= inData;

      if (result >= 997)
      {
        result %= 997;
      }
    }

    result += 2;

    return result;
  }

  /// <summary>
  /// n must be in 1..999, otherwise the result is 0. The level value is the modulus, so a zero
  /// level divides by zero. Example: n=100, m=7 gives (14+2)%7 = 2.
  /// </summary>
  public static int ComputeCheckDigit(int n, ProductLevel level)
  {
    if (n <= 0 || n >= 1_000)
    {
      return 0;
    }

    int m = (int)level;

    return ((n / m) + n % m) % m;
  }
}
